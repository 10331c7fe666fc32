/*
 * Maps one web service account row through LinqToDB: an identity key, an access key, a class name,
 * a description, two signed-byte flag columns and an optional module name. No method ties the
 * columns to one another. Each property is set on its own through the same pattern. Equal values
 * are dropped; a different value raises PropertyChanging, is stored, and then raises
 * PropertyChanged with the property's name. Both events go through virtual methods that subclasses
 * can override.
 */
using System;
using LinqToDB.Mapping;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
  [Table]
  public class PsWebServiceAccount : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
  {
    private sbyte _active;

    private string _className;

    private string _description;

    private int _idWebServiceAccount;

    private sbyte _isModule;

    private string _key;

    private string _moduleName;

    public PsWebServiceAccount()
    {
    }

    /// <summary>
    /// tinyint(2) maps to sbyte, which allows -128 to 127. The (2) is a display width and does not
    /// narrow that range, and the setter accepts any sbyte.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_active", Name = "active", DbType = "tinyint(2)", CanBeNull = false)]
    [DebuggerNonUserCode()]
    public sbyte Active
    {
      get
      {
        return _active;
      }

      set
      {
        if (_active != value)
        {
          SendPropertyChanging();
          _active = value;
          SendPropertyChanged("Active");
        }
      }
    }

    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_className", Name = "class_name", DbType = "varchar(50)", CanBeNull = false)]
    [DebuggerNonUserCode()]
    public string ClassName
    {
      get
      {
        return _className;
      }

      set
      {
        if ((_className != value))
        {
          SendPropertyChanging();
          _className = value;
          SendPropertyChanged("ClassName");
        }
      }
    }

    /// <summary>
    /// Description has no CanBeNull flag, so the library's string default applies and null may be
    /// stored.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_description", Name = "description", DbType = "text")]
    [DebuggerNonUserCode()]
    public string Description
    {
      get
      {
        return _description;
      }

      set
      {
        if ((_description != value))
        {
          SendPropertyChanging();
          _description = value;
          SendPropertyChanged("Description");
        }
      }
    }

    /// <summary>
    /// The database generates this identity key. LinqToDB leaves it out of a plain insert, and
    /// InsertWithIdentity returns the new value.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idWebServiceAccount", Name = "id_webservice_account", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
    [DebuggerNonUserCode()]
    public int IDWebServiceAccount
    {
      get
      {
        return _idWebServiceAccount;
      }

      set
      {
        if (_idWebServiceAccount != value)
        {
          SendPropertyChanging();
          _idWebServiceAccount = value;
          SendPropertyChanged("IDWebServiceAccount");
        }
      }
    }

    /// <summary>
    /// IsModule and ModuleName are independent properties: setting one does not change the other.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_isModule", Name = "is_module", DbType = "tinyint(2)", CanBeNull = false)]
    [DebuggerNonUserCode()]
    public sbyte IsModule
    {
      get
      {
        return _isModule;
      }

      set
      {
        if (_isModule != value)
        {
          SendPropertyChanging();
          _isModule = value;
          SendPropertyChanged("IsModule");
        }
      }
    }

    /// <summary>
    /// The 32-character limit is declared only in the mapping; the setter stores any string it is
    /// given.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_key", Name = "key", DbType = "varchar(32)", CanBeNull = false)]
    [DebuggerNonUserCode()]
    public string Key
    {
      get
      {
        return _key;
      }

      set
      {
        if ((_key != value))
        {
          SendPropertyChanging();
          _key = value;
          SendPropertyChanged("Key");
        }
      }
    }

    /// <summary>
    /// Like Description, ModuleName keeps the library's default nullability for string.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_moduleName", Name = "module_name", DbType = "varchar(50)")]
    [DebuggerNonUserCode()]
    public string ModuleName
    {
      get
      {
        return _moduleName;
      }

      set
      {
        if ((_moduleName != value))
        {
          SendPropertyChanging();
          _moduleName = value;
          SendPropertyChanged("ModuleName");
        }
      }
    }

    public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// This method is parameterless and is called before the field changes. A handler that reads
    /// the property at that moment still gets the old value.
    /// </summary>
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

    private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs("");
  }
}
