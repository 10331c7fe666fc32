/*
 * Maps a LinqToDB table that pairs an alias string with a search string and an active flag, under
 * a database-generated unsigned id. Each setter checks for a real change before raising
 * PropertyChanging, writing the field and raising PropertyChanged. Equal reassignments therefore
 * leave listeners untouched.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsAlias : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private sbyte _active;

        private string _alias;

        private uint _idAlias;

        private string _search;

        public PsAlias()
        {
        }

        /// <summary>
        /// The active flag is a tinyint(1) held as sbyte, not bool. The setter accepts any sbyte,
        /// and callers test it numerically.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_active", Name = "active", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public sbyte Active
        {
            get
            {
                return this._active;
            }
            set
            {
                if ((this._active != value))
                {
                    this.SendPropertyChanging();
                    this._active = value;
                    this.SendPropertyChanged("Active");
                }
            }
        }

        /// <summary>
        /// Declared non-null with a varchar(255) limit. The setter does not enforce either rule and
        /// compares only string content.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_alias", Name = "alias", DbType = "varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Alias
        {
            get
            {
                return this._alias;
            }
            set
            {
                if ((this._alias != value))
                {
                    this.SendPropertyChanging();
                    this._alias = value;
                    this.SendPropertyChanged("Alias");
                }
            }
        }

        /// <summary>
        /// Identity primary key, produced by the database on insert and 0 on a fresh object. The
        /// unsigned column maps to uint.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idAlias", Name = "id_alias", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDAlias
        {
            get
            {
                return this._idAlias;
            }
            set
            {
                if ((this._idAlias != value))
                {
                    this.SendPropertyChanging();
                    this._idAlias = value;
                    this.SendPropertyChanged("IDAlias");
                }
            }
        }

        /// <summary>
        /// Stored and compared like Alias, and the two are assigned independently, so changing one
        /// never raises events for the other.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_search", Name = "search", DbType = "varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Search
        {
            get
            {
                return this._search;
            }
            set
            {
                if ((this._search != value))
                {
                    this.SendPropertyChanging();
                    this._search = value;
                    this.SendPropertyChanged("Search");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the handler to a local first means a concurrent unsubscribe cannot turn the
        /// invocation into a null call.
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
        /// The changed event needs the property name, so a new args object is made per call.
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
        /// A static args instance with an empty name, shared by every instance and every property
        /// for PropertyChanging.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
