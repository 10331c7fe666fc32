/*
 * Maps one row linking a shop to a warehouse through LinqToDB. The two unsigned ids together form
 * the primary key. The setters raise change notifications only when a value really changes, with
 * the Changing event before the write and the Changed event after it.
 */
using System;
using LinqToDB.Mapping;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
  [Table]
  public class PsWarehouseShop : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
  {
    private uint _idShop;

    private uint _idWarehouse;

    public PsWarehouseShop()
    {
    }

    /// <summary>
    /// IDShop and IDWarehouse are both marked as key, so LinqToDB matches rows on the pair when it
    /// updates or deletes.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
    [DebuggerNonUserCode()]
    public uint IDShop
    {
      get
      {
        return _idShop;
      }

      set
      {
        if (_idShop != value)
        {
          // Raising Changing before the assignment lets handlers read the old value through the
          // getter. Changed then reports the new one.
          SendPropertyChanging();
          _idShop = value;
          SendPropertyChanged("IDShop");
        }
      }
    }

    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idWarehouse", Name = "id_warehouse", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
    [DebuggerNonUserCode()]
    public uint IDWarehouse
    {
      get
      {
        return _idWarehouse;
      }

      set
      {
        if (_idWarehouse != value)
        {
          SendPropertyChanging();
          _idWarehouse = value;
          SendPropertyChanged("IDWarehouse");
        }
      }
    }

    public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected virtual void SendPropertyChanging()
    {
      System.ComponentModel.PropertyChangingEventHandler handler = PropertyChanging;
      if ((handler != null))
      {
        // The args name no property, so listeners get no detail about which id is changing.
        handler(this, emptyChangingEventArgs);
      }
    }

    protected virtual void SendPropertyChanged(String propertyName)
    {
      System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
      if ((handler != null))
      {
        handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs("");
  }
}
