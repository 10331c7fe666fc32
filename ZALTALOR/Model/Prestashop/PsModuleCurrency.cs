using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Representation of the <c>ps_module_currency</c> table in the <c>prestashop</c> database
    /// </summary>
    [Table]
    public class PsModuleCurrency : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// The key is id_currency, id_module and id_shop together. id_currency is a signed int
        /// while the other two are unsigned, so it can hold negative values they cannot.
        /// </summary>
        private int _idCurrency;
        private uint _idModule;
        private uint _idShop;

        /// <inheritdoc cref="PropertyChanging" />
        public PsModuleCurrency()
        {
        }

        /// <summary>
        /// Database field <c>ps_module_currency.id_currency</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idCurrency", Name = "id_currency", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public int IDCurrency
        {
            get { return _idCurrency; }
            set
            {
                // An equal value raises neither event, so the row is not reported as changed.
                if (_idCurrency != value)
                {
                    // Raised before the write so listeners can still read the old currency.
                    SendPropertyChanging();
                    _idCurrency = value;
                    SendPropertyChanged("IDCurrency");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module_currency.id_module</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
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
        /// Database field <c>ps_module_currency.id_shop</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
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
