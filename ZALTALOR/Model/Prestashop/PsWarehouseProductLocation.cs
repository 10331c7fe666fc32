/*
 * Maps one row that records a location for a product, product attribute and warehouse through
 * LinqToDB. An identity column is the sole key. The three ids are ordinary columns, and Location
 * may be null. Setters notify only on an actual change: PropertyChanging comes before the field
 * write and PropertyChanged after it, named for the property.
 */
using System;
using LinqToDB.Mapping;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
  [Table]
  public class PsWarehouseProductLocation : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
  {
    private uint _idProduct;

    private uint _idProductAttribute;

    private uint _idWarehouse;

    private uint _idWarehouseProductLocation;

    private string _location;

    public PsWarehouseProductLocation()
    {
    }

    /// <summary>
    /// IDProduct, IDProductAttribute and IDWarehouse are not key columns. As far as this mapping is
    /// concerned, the same combination may appear in several rows, each told apart by
    /// IDWarehouseProductLocation.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idProduct", Name = "id_product", DbType = "int unsigned", CanBeNull = false)]
    [DebuggerNonUserCode()]
    public uint IDProduct
    {
      get
      {
        return _idProduct;
      }

      set
      {
        if (_idProduct != value)
        {
          SendPropertyChanging();
          _idProduct = value;
          SendPropertyChanged("IDProduct");
        }
      }
    }

    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idProductAttribute", Name = "id_product_attribute", DbType = "int unsigned", CanBeNull = false)]
    [DebuggerNonUserCode()]
    public uint IDProductAttribute
    {
      get
      {
        return _idProductAttribute;
      }

      set
      {
        if (_idProductAttribute != value)
        {
          SendPropertyChanging();
          _idProductAttribute = value;
          SendPropertyChanged("IDProductAttribute");
        }
      }
    }

    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idWarehouse", Name = "id_warehouse", DbType = "int unsigned", CanBeNull = false)]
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

    /// <summary>
    /// The database assigns this identity value. LinqToDB omits it on a plain insert and uses it to
    /// find the row on update and delete, so leave it unchanged after loading.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idWarehouseProductLocation", Name = "id_warehouse_product_location", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
    [DebuggerNonUserCode()]
    public uint IDWarehouseProductLocation
    {
      get
      {
        return _idWarehouseProductLocation;
      }

      set
      {
        if (_idWarehouseProductLocation != value)
        {
          SendPropertyChanging();
          _idWarehouseProductLocation = value;
          SendPropertyChanged("IDWarehouseProductLocation");
        }
      }
    }

    /// <summary>
    /// Without CanBeNull, the library's default for string applies and null is allowed. The
    /// 64-character limit exists only in the mapping.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_location", Name = "location", DbType = "varchar(64)")]
    [DebuggerNonUserCode()]
    public string Location
    {
      get
      {
        return _location;
      }

      set
      {
        // Null to null compares equal and raises nothing; null to "" raises both events.
        if ((_location != value))
        {
          SendPropertyChanging();
          _location = value;
          SendPropertyChanged("Location");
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
    /// The static initializer runs before any instance exists, so the shared args object is ready
    /// for the first setter call.
    /// </summary>
    private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs("");
  }
}
