using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Representation of the <c>ps_module_history</c> table in the <c>prestashop</c> database
    /// </summary>
    [Table]
    public class PsModuleHistory : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Unassigned dates stay at DateTime.MinValue after construction, and the non-nullable
        /// columns receive that value if it is never set.
        /// </summary>
        private DateTime _dateAdd;
        private DateTime _dateUpd;
        /// <summary>
        /// Identity key: linq2db leaves it out of inserts and the database assigns it.
        /// </summary>
        private int _id;
        private int _idEmployee;
        /// <summary>
        /// id_module is a signed int here while PsModule.IDModule is uint, so comparing the two
        /// needs a conversion.
        /// </summary>
        private int _idModule;

        /// <inheritdoc cref="PropertyChanging" />
        public PsModuleHistory()
        {
        }

        /// <summary>
        /// Database field <c>ps_module_history.date_add</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
        public DateTime DateAdd
        {
            get { return _dateAdd; }
            set
            {
                // DateTime != compares ticks only and ignores Kind, so changing only between local
                // and UTC with the same ticks raises no event.
                if (_dateAdd != value)
                {
                    // Raised before the write so listeners can still read the old date.
                    SendPropertyChanging();
                    _dateAdd = value;
                    SendPropertyChanged("DateAdd");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module_history.date_upd</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_dateUpd", Name = "date_upd", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
        public DateTime DateUpd
        {
            get { return _dateUpd; }
            set
            {
                // The same tick-only comparison applies: a value differing only in Kind is not
                // reported as a change.
                if (_dateUpd != value)
                {
                    SendPropertyChanging();
                    _dateUpd = value;
                    SendPropertyChanged("DateUpd");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module_history.id</c> (Is mandatory: <c>false</c>, Is indentity: <c>true</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_id", Name = "id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public int ID
        {
            get { return _id; }
            set
            {
                // Assigning the identity by hand raises the usual events; the database assigns it
                // on insert.
                if (_id != value)
                {
                    SendPropertyChanging();
                    _id = value;
                    SendPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module_history.id_employee</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idEmployee", Name = "id_employee", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int IDEmployee
        {
            get { return _idEmployee; }
            set
            {
                if (_idEmployee != value)
                {
                    SendPropertyChanging();
                    _idEmployee = value;
                    SendPropertyChanged("IDEmployee");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module_history.id_module</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idModule", Name = "id_module", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int IDModule
        {
            get { return _idModule; }
            set
            {
                if (_idModule != value)
                {
                    SendPropertyChanging();
                    _idModule = value;
                    SendPropertyChanged("IDModule");
                }
            }
        }

        /// <inheritdoc cref="PropertyChanging" />
        public event PropertyChangingEventHandler PropertyChanging;
        /// <inheritdoc cref="PropertyChanging" />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method to mark the beginning of a field change (be it a simple field or a foreign key one)
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // Copying the handler first guards against an unsubscribe between the null check and
            // the call.
            var propertyChanging = PropertyChanging;
            if (null != propertyChanging)
                propertyChanging(this, emptyChangingEventArgs);
        }

        /// <summary>
        /// Method to mark the end of a field change (be it a simple field or a foreign key one)
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            var propertyChanged = PropertyChanged;
            if (null != propertyChanged)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared empty-named instance: listeners learn that the row will change, not which field.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(System.String.Empty);

    }
}
