using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Representation of the <c>ps_meta</c> table in the <c>prestashop</c> database
    /// </summary>
    [Table]
    public class PsMeta : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Every field starts at its CLR default after the empty constructor: 0 for the numbers and
        /// null for Page. Setters raise events only on a differing value, so assigning those
        /// defaults to a new instance reports no change.
        /// </summary>
        private byte _configurable;
        /// <summary>
        /// Identity key: linq2db leaves identity columns out of inserts, so the database supplies
        /// this value when the row is added.
        /// </summary>
        private uint _idMeta;
        private string _page;

        /// <inheritdoc cref="PropertyChanging" />
        public PsMeta()
        {
        }

        /// <summary>
        /// Database field <c>ps_meta.configurable</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_configurable", Name = "configurable", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte Configurable
        {
            // The tinyint(1) column is mapped to byte, so any value from 0 to 255 is kept as is,
            // not just two states.
            get { return _configurable; }
            set
            {
                // An equal value leaves the record untouched and raises neither event.
                if (_configurable != value)
                {
                    // Raised before the write so listeners can still read the old value.
                    SendPropertyChanging();
                    _configurable = value;
                    // The literal must match the property name; renaming the property without
                    // updating it breaks listeners that filter by name.
                    SendPropertyChanged("Configurable");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_meta.id_meta</c> (Is mandatory: <c>false</c>, Is indentity: <c>true</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idMeta", Name = "id_meta", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDMeta
        {
            get { return _idMeta; }
            set
            {
                if (_idMeta != value)
                {
                    SendPropertyChanging();
                    _idMeta = value;
                    SendPropertyChanged("IDMeta");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_meta.page</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_page", Name = "page", DbType = "varchar(64)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Page
        {
            get { return _page; }
            set
            {
                // String != compares contents, so reassigning an equal string raises nothing,
                // while null and an empty string count as different.
                if (_page != value)
                {
                    SendPropertyChanging();
                    _page = value;
                    SendPropertyChanged("Page");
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
            // Copying the handler first means an unsubscribe between the check and the call cannot
            // cause a null invocation.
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
        /// One shared instance with an empty name serves every changing notification, so listeners
        /// learn that this record is about to change, not which field.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(System.String.Empty);

    }
}
