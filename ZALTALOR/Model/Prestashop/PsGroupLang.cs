/*
 * Holds one row of a table keyed jointly by id_group and id_lang, with a name column, and maps it
 * for LinqToDB. Each property setter compares the new value with its backing field. Only when they
 * differ does it raise PropertyChanging, store the value, then raise PropertyChanged with the
 * property's name. So change tracking and bindings see every real edit, but not a reassignment of
 * the same value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// The attribute gives no table name, so the table name comes from LinqToDB's default mapping
    /// for this class.
    /// </summary>
    [LinqToDB.Mapping.Table]
    public class PsGroupLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private uint _idGroup;
        private uint _idLang;
        private string _name;

        public PsGroupLang()
        {
        }


        /// <summary>
        /// Forms the primary key together with IDLang. The pair identifies a row, so the same group
        /// id can appear once per language id.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idGroup", Name = "id_group", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDGroup
        {
            get
            {
                return this._idGroup;
            }
            set
            {
                if ((this._idGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idGroup = value;
                    this.SendPropertyChanged("IDGroup");
                }
            }
        }

        [LinqToDB.Mapping.Column(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDLang
        {
            get
            {
                return this._idLang;
            }
            set
            {
                if ((this._idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        /// <summary>
        /// varchar(32) limits the column to 32 characters, but the setter does no length check, so
        /// a longer string reaches the database as is.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_name", Name = "name", DbType = "varchar(32)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // String != compares contents. Assigning an equal string held in another instance,
                // or null over null, raises no events.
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


        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                // The shared args carry an empty property name, so PropertyChanging handlers are
                // not told which property is about to change.
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }


        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// One static instance for the class, reused by every object and every setter, so raising
        /// PropertyChanging allocates nothing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

    }
}
