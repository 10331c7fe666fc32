using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Representation of the <c>ps_module_country</c> table in the <c>prestashop</c> database
    /// </summary>
    [Table]
    public class PsModuleCountry : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// The key is id_country, id_module and id_shop together, all unsigned; changing any of
        /// them makes the object denote another row.
        /// </summary>
        private uint _idCountry;
        private uint _idModule;
        private uint _idShop;

        /// <inheritdoc cref="PropertyChanging" />
        public PsModuleCountry()
        {
        }

        /// <summary>
        /// Database field <c>ps_module_country.id_country</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idCountry", Name = "id_country", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCountry
        {
            get { return _idCountry; }
            set
            {
                // An equal value raises neither event, so the row is not reported as changed.
                if (_idCountry != value)
                {
                    // Raised before the write so listeners can still read the old country.
                    SendPropertyChanging();
                    _idCountry = value;
                    SendPropertyChanged("IDCountry");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module_country.id_module</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idModule", Name = "id_module", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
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
                    // The literal must match the property name; listeners filtering by name depend
                    // on it.
                    SendPropertyChanged("IDModule");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module_country.id_shop</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDShop
        {
            get { return _idShop; }
            set
            {
                if (_idShop != value)
                {
                    SendPropertyChanging();
                    _idShop = value;
                    SendPropertyChanged("IDShop");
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
        /// Shared empty-named instance: listeners learn that the row will change, not which key
        /// part.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(System.String.Empty);

    }
}
