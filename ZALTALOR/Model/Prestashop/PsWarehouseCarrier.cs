/*
 * Maps one row of a link table between carriers and warehouses through LinqToDB. The row holds
 * only the two unsigned ids, which together make up the key. Each setter raises PropertyChanging,
 * writes the field and raises PropertyChanged only when the new value differs from the stored one.
 */
using System;
using LinqToDB.Mapping;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
  [Table]
  public class PsWarehouseCarrier : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
  {
    private uint _idCarrier;

    private uint _idWarehouse;

    public PsWarehouseCarrier()
    {
    }

    /// <summary>
    /// This is one half of a composite primary key with IDWarehouse. Changing either id on a loaded
    /// object changes which row the key points to.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idCarrier", Name = "id_carrier", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
    [DebuggerNonUserCode()]
    public uint IDCarrier
    {
      get
      {
        return _idCarrier;
      }

      set
      {
        // An equal value exits here without raising either event.
        if (_idCarrier != value)
        {
          SendPropertyChanging();
          _idCarrier = value;
          SendPropertyChanged("IDCarrier");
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
        // Every Changing notification reuses the same static args with an empty name.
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
