using LinqToDB.Mapping;
using System;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// The table name comes from the class name, as no Name is given.
    /// </summary>
    [Table]
    public class PsZone : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsZone()
        {
        }

        private byte _active;

        private uint _idZone;

        private string _name;

        /// <summary>
        /// The byte covers the full 0–255 range of the unsigned tinyint column. Nothing here limits
        /// the value to 0 or 1.
        /// </summary>
        [Column(Storage = "_active", Name = "active", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public byte Active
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
        /// Identity key assigned by the database on insert. linq2db does not send a value set here
        /// beforehand.
        /// </summary>
        [Column(Storage = "_idZone", Name = "id_zone", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDZone
        {
            get
            {
                return this._idZone;
            }
            set
            {
                if ((this._idZone != value))
                {
                    this.SendPropertyChanging();
                    this._idZone = value;
                    this.SendPropertyChanged("IDZone");
                }
            }
        }

        /// <summary>
        /// The column is non-null and up to 64 characters, but the field starts as null and nothing
        /// checks its length, so set it before saving.
        /// </summary>
        [Column(Storage = "_name", Name = "name", DbType = "varchar(64)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if ((this._name != value))
                {
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Listeners get an empty property name here; the changed property is named only in the
        /// later PropertyChanged event.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
