/*
 * Maps one row of a two-column link table through LinqToDB and tells subscribers about real
 * changes to it. Each setter compares the new value with its backing field. Only when they differ
 * does it raise PropertyChanging, store the value and then raise PropertyChanged with the property
 * name.
 */
using System;
using LinqToDB.Mapping;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
  [Table]
  public class PsTaxRulesGroupShop : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
  {
    private uint _idShop;

    private uint _idTaxRulesGroup;

    public PsTaxRulesGroupShop()
    {
    }

    /// <summary>
    /// Storage names the backing field, so the library can fill _idShop directly without this
    /// setter. Together with IDTaxRulesGroup it forms a composite key that picks the row for
    /// updates and deletes.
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
        // If the value is unchanged, for example 5 assigned over 5, no event is raised.
        if (_idShop != value)
        {
          SendPropertyChanging();
          _idShop = value;
          SendPropertyChanged("IDShop");
        }
      }
    }

    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idTaxRulesGroup", Name = "id_tax_rules_group", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
    [DebuggerNonUserCode()]
    public uint IDTaxRulesGroup
    {
      get
      {
        return _idTaxRulesGroup;
      }

      set
      {
        if (_idTaxRulesGroup != value)
        {
          SendPropertyChanging();
          _idTaxRulesGroup = value;
          SendPropertyChanged("IDTaxRulesGroup");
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

    /// <summary>
    /// One shared args object with an empty property name serves every Changing event, so a
    /// listener cannot learn from it which property is about to change.
    /// </summary>
    private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs("");
  }
}
