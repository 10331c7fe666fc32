/*
 * Maps one row of a timezone table, an unsigned id key and a name, through LinqToDB with change
 * notification. The setters raise PropertyChanging before the field is written, so a handler
 * reading the property still sees the old value. They raise PropertyChanged after the write,
 * carrying the property's name.
 */
using System;
using LinqToDB.Mapping;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
  [Table]
  public class PsTimezone : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
  {
    private uint _idTimeZone;

    private string _name;

    public PsTimezone()
    {
    }

    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idTimeZone", Name = "id_timezone", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
    [DebuggerNonUserCode()]
    public uint IDTimeZone
    {
      get
      {
        return _idTimeZone;
      }

      set
      {
        if (_idTimeZone != value)
        {
          SendPropertyChanging();
          _idTimeZone = value;
          SendPropertyChanged("IDTimeZone");
        }
      }
    }

    /// <summary>
    /// The 32-character limit is declared only to the mapping. The property itself accepts a string
    /// of any length, and null.
    /// </summary>
    [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_name", Name = "name", DbType = "varchar(32)", CanBeNull = false)]
    [DebuggerNonUserCode()]
    public string Name
    {
      get
      {
        return _name;
      }

      set
      {
        // String != compares text, so assigning an equal string held in a new instance raises
        // nothing. Replacing null with "" counts as a change and raises both events.
        if ((_name != value))
        {
          SendPropertyChanging();
          _name = value;
          SendPropertyChanged("Name");
        }
      }
    }

    public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected virtual void SendPropertyChanging()
    {
      // The delegate is copied to a local first, so an unsubscribe on another thread between the
      // check and the call cannot leave a null delegate to invoke.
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
