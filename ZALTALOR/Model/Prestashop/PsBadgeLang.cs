/*
 * Maps a per-language row of badge text through LinqToDB, keyed by the badge id together with the
 * language id. The three text columns may be NULL. Each setter compares the new value with the
 * backing field and, on a difference, raises PropertyChanging, stores the value, then raises
 * PropertyChanged with the property's name.
 */
using System;
using System.ComponentModel;
using System.Data;
using LinqToDB.Common;
using LinqToDB.Mapping;

#nullable disable

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute]
    public class PsBadgeLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// All strings start as null and both ids as 0.
        /// </summary>
        public PsBadgeLang()
        {
        }

        private string _description;
        
        /// <summary>
        /// No CanBeNull=false here, so a missing description maps to null both in the column and in
        /// the property.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_description", Name="description", DbType="varchar(255)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // Content comparison means null and "" count as different: switching between them
                // raises both events even though both mean no text.
                if ((_description != value))
                {
                    this.SendPropertyChanging();
                    this._description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        private string _groupName;
        
        /// <summary>
        /// Like Description, this column may be NULL and its varchar(255) limit is not checked in
        /// the setter.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_groupName", Name="group_name", DbType="varchar(255)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                if ((_groupName != value))
                {
                    this.SendPropertyChanging();
                    this._groupName = value;
                    this.SendPropertyChanged("GroupName");
                }
            }
        }

        private int _idBadge;
        
        /// <summary>
        /// IDBadge and IDLang are both marked IsPrimaryKey, so each badge has at most one row per
        /// language.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idBadge", Name="id_badge", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int IDBadge
        {
            get
            {
                return _idBadge;
            }
            set
            {
                if ((_idBadge != value))
                {
                    this.SendPropertyChanging();
                    this._idBadge = value;
                    this.SendPropertyChanged("IDBadge");
                }
            }
        }

        private int _idLang;
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idLang", Name="id_lang", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int IDLang
        {
            get
            {
                return _idLang;
            }
            set
            {
                if ((_idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        private string _name;
        
        /// <summary>
        /// Capped at 64 characters in the column, a tighter limit than the other two text fields.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_name", Name="name", DbType="varchar(64)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if ((_name != value))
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
        /// Invoked once per real change; setting an equal value never reaches here.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// A new args object is built on each call, carrying the name passed in.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A single args object with an empty name, reused for every changing notice from every
        /// instance.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
