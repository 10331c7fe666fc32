/*
 * Maps a LinqToDB table of attribute rows, each with a color string, a position, a
 * database-generated id and the id of its attribute group. The group id matches PsAttributeGroup's
 * key in column name and type, but no association is mapped, so any link has to be made in
 * queries. Setters raise the changing and changed events only when a value really changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsAttribute : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private string _color;

        private uint _idAttribute;

        private uint _idAttributeGroup;

        private int _position;

        public PsAttribute()
        {
        }

        /// <summary>
        /// A non-null varchar(32) column. The setter compares content only and does not check the
        /// length.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_color", Name = "color", DbType = "varchar(32)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Color
        {
            get
            {
                return this._color;
            }
            set
            {
                if ((this._color != value))
                {
                    this.SendPropertyChanging();
                    this._color = value;
                    this.SendPropertyChanged("Color");
                }
            }
        }

        /// <summary>
        /// Identity primary key filled by the database on insert. It is 0 on a new object until
        /// loaded or assigned.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idAttribute", Name = "id_attribute", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDAttribute
        {
            get
            {
                return this._idAttribute;
            }
            set
            {
                if ((this._idAttribute != value))
                {
                    this.SendPropertyChanging();
                    this._idAttribute = value;
                    this.SendPropertyChanged("IDAttribute");
                }
            }
        }

        /// <summary>
        /// A plain column with the same name and unsigned type as PsAttributeGroup's identity key.
        /// No relation attribute ties the two together in this mapping.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idAttributeGroup", Name = "id_attribute_group", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDAttributeGroup
        {
            get
            {
                return this._idAttributeGroup;
            }
            set
            {
                if ((this._idAttributeGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idAttributeGroup = value;
                    this.SendPropertyChanged("IDAttributeGroup");
                }
            }
        }

        /// <summary>
        /// Signed int, so negative positions are accepted. The setter does not compare positions
        /// across rows or keep them unique.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_position", Name = "position", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int Position
        {
            get
            {
                return this._position;
            }
            set
            {
                if ((this._position != value))
                {
                    this.SendPropertyChanging();
                    this._position = value;
                    this.SendPropertyChanged("Position");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is captured in a local before the null test, so a concurrent unsubscribe
        /// cannot cause a null invocation.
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
        /// New args on each call carry the name of the property that changed.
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
        /// Shared across all instances with an empty name, so PropertyChanging allocates nothing
        /// per change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
