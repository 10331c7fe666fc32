/*
 * Maps one translation row through LinqToDB: a key, a domain, a language id, an optional theme and
 * the translated text. An identity column is the row's only key. Every setter follows the same
 * path. An unchanged value is ignored; otherwise PropertyChanging fires, the field is written, and
 * PropertyChanged fires with the property name. Both events are raised through the two virtual
 * Send methods, so a subclass can change notification for all six properties at once.
 */
using System;
using LinqToDB.Mapping;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
  [Table]
  public class PsTranslation : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
  {
    private string _domain;

    private int _idLang;

    private int _idTranslation;

    private string _key;

    private string _theme;

    private string _translation;

    public PsTranslation()
    {
    }

    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_domain", Name = "domain", DbType = "varchar(80)", CanBeNull = false)]
    [DebuggerNonUserCode()]
    public string Domain
    {
      get
      {
        return _domain;
      }

      set
      {
        if ((_domain != value))
        {
          SendPropertyChanging();
          _domain = value;
          SendPropertyChanged("Domain");
        }
      }
    }

    /// <summary>
    /// IDLang is a signed int, unlike the unsigned id columns in the other classes here. Values
    /// from those cannot be assigned without a cast.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idLang", Name = "id_lang", DbType = "int", CanBeNull = false)]
    [DebuggerNonUserCode()]
    public int IDLang
    {
      get
      {
        return _idLang;
      }

      set
      {
        if (_idLang != value)
        {
          SendPropertyChanging();
          _idLang = value;
          SendPropertyChanged("IDLang");
        }
      }
    }

    /// <summary>
    /// IsIdentity tells LinqToDB that the database generates this value. A plain insert leaves the
    /// column out, so a value set here beforehand is not written. InsertWithIdentity returns the
    /// generated number instead.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idTranslation", Name = "id_translation", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
    [DebuggerNonUserCode()]
    public int IDTranslation
    {
      get
      {
        return _idTranslation;
      }

      set
      {
        if (_idTranslation != value)
        {
          SendPropertyChanging();
          _idTranslation = value;
          SendPropertyChanged("IDTranslation");
        }
      }
    }

    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_key", Name = "key", DbType = "text", CanBeNull = false)]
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
    /// Theme carries no CanBeNull flag, so the library's default for a string column applies.
    /// Domain, Key and Translation are declared not null.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_theme", Name = "theme", DbType = "varchar(32)")]
    [DebuggerNonUserCode()]
    public string Theme
    {
      get
      {
        return _theme;
      }

      set
      {
        if ((_theme != value))
        {
          SendPropertyChanging();
          _theme = value;
          SendPropertyChanged("Theme");
        }
      }
    }

    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_translation", Name = "translation", DbType = "text", CanBeNull = false)]
    [DebuggerNonUserCode()]
    public string Translation
    {
      get
      {
        return _translation;
      }

      set
      {
        // Comparison is by string value, so rewriting the same text causes no notification.
        if ((_translation != value))
        {
          SendPropertyChanging();
          _translation = value;
          SendPropertyChanged("Translation");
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

    /// <summary>
    /// The method is virtual: an override here changes what every setter in the class reports after
    /// a write.
    /// </summary>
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
