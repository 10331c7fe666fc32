/*
 * Maps a LinqToDB table that stores one format string per country id. The class raises the
 * standard changing and changed events around each assignment that actually alters a value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsAddressFormat : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private string _format;

        private uint _idCountry;

        public PsAddressFormat()
        {
        }

        /// <summary>
        /// The != test on strings compares content, not references. Assigning an equal string built
        /// elsewhere therefore raises no events. The varchar(255) length is not checked by the
        /// setter.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_format", Name = "format", DbType = "varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Format
        {
            get
            {
                return this._format;
            }
            set
            {
                if ((this._format != value))
                {
                    this.SendPropertyChanging();
                    this._format = value;
                    this.SendPropertyChanged("Format");
                }
            }
        }

        /// <summary>
        /// This is the only primary key column, so the table holds at most one format row for each
        /// country id.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idCountry", Name = "id_country", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDCountry
        {
            get
            {
                return this._idCountry;
            }
            set
            {
                if ((this._idCountry != value))
                {
                    this.SendPropertyChanging();
                    this._idCountry = value;
                    this.SendPropertyChanged("IDCountry");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is read into a local first, so a subscriber removed on another thread
        /// between the check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            PropertyChangingEventHandler propertyChangingEvent = this.PropertyChanging;
            if ((propertyChangingEvent != null))
            {
                propertyChangingEvent(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// The changed event carries the property name, so each call allocates a fresh args object.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler propertyChangedEvent = this.PropertyChanged;
            if ((propertyChangedEvent != null))
            {
                propertyChangedEvent(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A single args object with an empty name is reused by every instance for
        /// PropertyChanging, which avoids an allocation for each change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
