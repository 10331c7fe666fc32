/*
 * Maps a LinqToDB table of attribute groups, each with a type string, a color-group flag, a
 * position and a database-generated unsigned id. PsAttribute refers to this id by its own
 * IDAttributeGroup column. Each setter compares the new value with the old before raising
 * PropertyChanging, storing the value and raising PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsAttributeGroup : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private string _groupType;

        private uint _idAttributeGroup;

        private sbyte _isColorGroup;

        private int _position;

        public PsAttributeGroup()
        {
        }

        /// <summary>
        /// Non-null varchar(255). The group type is free text here, and the setter checks only
        /// whether its content changed.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_groupType", Name = "group_type", DbType = "varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string GroupType
        {
            get
            {
                return this._groupType;
            }
            set
            {
                if ((this._groupType != value))
                {
                    this.SendPropertyChanging();
                    this._groupType = value;
                    this.SendPropertyChanged("GroupType");
                }
            }
        }

        /// <summary>
        /// Identity primary key assigned by the database on insert. PsAttribute rows carry this
        /// same value in their IDAttributeGroup column.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idAttributeGroup", Name = "id_attribute_group", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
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
        /// A tinyint(1) flag held as sbyte rather than bool, so the setter accepts any value from
        /// -128 to 127 and callers test it numerically.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_isColorGroup", Name = "is_color_group", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public sbyte IsColorGroup
        {
            get
            {
                return this._isColorGroup;
            }
            set
            {
                if ((this._isColorGroup != value))
                {
                    this.SendPropertyChanging();
                    this._isColorGroup = value;
                    this.SendPropertyChanged("IsColorGroup");
                }
            }
        }

        /// <summary>
        /// A signed int with no uniqueness or ordering kept by the setter. Two groups may hold the
        /// same position.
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
        /// Copying the handler into a local means the null test and the invocation always use the
        /// same delegate, even if subscribers change on another thread.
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
        /// A fresh args object per call, since it carries the property name.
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
        /// One static args object with an empty property name is shared by every instance, so
        /// PropertyChanging does not allocate per change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
