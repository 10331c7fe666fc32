using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Representation of the <c>ps_module</c> table in the <c>prestashop</c> database
    /// </summary>
    [Table]
    public class PsModule : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Active maps tinyint(1) to byte, so values from 0 to 255 round-trip; the mapping does not
        /// limit it to two states.
        /// </summary>
        private byte _active;
        /// <summary>
        /// Identity key: linq2db leaves it out of inserts and the database assigns it.
        /// </summary>
        private uint _idModule;
        private string _name;
        private string _version;

        /// <inheritdoc cref="PropertyChanging" />
        public PsModule()
        {
        }

        /// <summary>
        /// Database field <c>ps_module.active</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_active", Name = "active", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte Active
        {
            get { return _active; }
            set
            {
                // An equal value raises neither event, so the record is not reported as changed.
                if (_active != value)
                {
                    // Raised before the write so listeners can read the old value.
                    SendPropertyChanging();
                    _active = value;
                    SendPropertyChanged("Active");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module.id_module</c> (Is mandatory: <c>false</c>, Is indentity: <c>true</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idModule", Name = "id_module", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDModule
        {
            get { return _idModule; }
            set
            {
                if (_idModule != value)
                {
                    SendPropertyChanging();
                    _idModule = value;
                    // The literal must match the property name; a rename that misses it silently
                    // breaks listeners that filter by name.
                    SendPropertyChanged("IDModule");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module.name</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_name", Name = "name", DbType = "varchar(64)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Name
        {
            get { return _name; }
            set
            {
                // Name and Version start as null after construction, but both columns are
                // non-nullable, so set them before saving.
                if (_name != value)
                {
                    SendPropertyChanging();
                    _name = value;
                    SendPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module.version</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>false</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_version", Name = "version", DbType = "varchar(8)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Version
        {
            get { return _version; }
            set
            {
                // Length is not checked here: a 9-character string exceeds varchar(8) and is
                // passed to the database unchanged.
                if (_version != value)
                {
                    SendPropertyChanging();
                    _version = value;
                    SendPropertyChanged("Version");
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
        /// Shared by all instances; its empty name means listeners cannot tell which field is about
        /// to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(System.String.Empty);

    }
}
