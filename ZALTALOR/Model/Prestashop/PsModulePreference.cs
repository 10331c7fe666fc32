using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Representation of the <c>ps_module_preference</c> table in the <c>prestashop</c> database
    /// </summary>
    [Table]
    public class PsModulePreference : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Favorite and Interest map nullable tinyint(1) columns to sbyte?: null stands for a NULL
        /// column, otherwise values from -128 to 127 round-trip.
        /// </summary>
        private sbyte? _favorite;
        /// <summary>
        /// Not part of the key in this mapping; only id_module_preference identifies a row.
        /// </summary>
        private int _idEmployee;
        /// <summary>
        /// Identity key: linq2db leaves it out of inserts and the database assigns it.
        /// </summary>
        private int _idModulePreference;
        private sbyte? _interest;
        /// <summary>
        /// Module is a plain string, not a numeric id; it starts as null but maps a non-nullable
        /// column, so set it before saving.
        /// </summary>
        private string _module;

        /// <inheritdoc cref="PropertyChanging" />
        public PsModulePreference()
        {
        }

        /// <summary>
        /// Database field <c>ps_module_preference.favorite</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>true</c>)
        /// </summary>
        [Column(Storage = "_favorite", Name = "favorite", DbType = "tinyint(1)")]
        [DebuggerNonUserCode]
        public sbyte? Favorite
        {
            get { return _favorite; }
            set
            {
                // Lifted != treats null and null as equal and null against any number as
                // different, so clearing a set value raises both events.
                if (_favorite != value)
                {
                    // Raised before the write so listeners can still read the old value.
                    SendPropertyChanging();
                    _favorite = value;
                    SendPropertyChanged("Favorite");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module_preference.id_employee</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>false</c>)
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
        /// Database field <c>ps_module_preference.id_module_preference</c> (Is mandatory: <c>false</c>, Is indentity: <c>true</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idModulePreference", Name = "id_module_preference", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public int IDModulePreference
        {
            get { return _idModulePreference; }
            set
            {
                if (_idModulePreference != value)
                {
                    SendPropertyChanging();
                    _idModulePreference = value;
                    SendPropertyChanged("IDModulePreference");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module_preference.interest</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>true</c>)
        /// </summary>
        [Column(Storage = "_interest", Name = "interest", DbType = "tinyint(1)")]
        [DebuggerNonUserCode]
        public sbyte? Interest
        {
            get { return _interest; }
            set
            {
                // The same null-aware comparison as Favorite: going from 0 to null counts as a
                // change.
                if (_interest != value)
                {
                    SendPropertyChanging();
                    _interest = value;
                    SendPropertyChanged("Interest");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module_preference.module</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_module", Name = "module", DbType = "varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Module
        {
            get { return _module; }
            set
            {
                // String != compares contents; an equal string raises nothing.
                if (_module != value)
                {
                    SendPropertyChanging();
                    _module = value;
                    SendPropertyChanged("Module");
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
