using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Representation of the <c>ps_module_carrier</c> table in the <c>prestashop</c> database
    /// </summary>
    [Table]
    public class PsModuleCarrier : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// The key is id_module, id_reference and id_shop together; changing any of them makes the
        /// object denote another row.
        /// </summary>
        private uint _idModule;
        /// <summary>
        /// id_reference is a signed int while the other two key parts are unsigned, so negative
        /// values are representable here but not there.
        /// </summary>
        private int _idReference;
        private uint _idShop;

        /// <inheritdoc cref="PropertyChanging" />
        public PsModuleCarrier()
        {
        }

        /// <summary>
        /// Database field <c>ps_module_carrier.id_module</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idModule", Name = "id_module", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDModule
        {
            get { return _idModule; }
            set
            {
                // An equal value raises neither event, so the row is not reported as changed.
                if (_idModule != value)
                {
                    // Raised before the write so listeners can still read the old key part.
                    SendPropertyChanging();
                    _idModule = value;
                    SendPropertyChanged("IDModule");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module_carrier.id_reference</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
        /// </summary>
        [Column(Storage = "_idReference", Name = "id_reference", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public int IDReference
        {
            get { return _idReference; }
            set
            {
                if (_idReference != value)
                {
                    // Same before and after order as the other keys, so listeners see a consistent
                    // old and new reference.
                    SendPropertyChanging();
                    _idReference = value;
                    SendPropertyChanged("IDReference");
                }
            }
        }

        /// <summary>
        /// Database field <c>ps_module_carrier.id_shop</c> (Is mandatory: <c>false</c>, Is indentity: <c>false</c>, Is key column: <c>true</c>, Is nullable: <c>false</c>)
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
        /// Shared empty-named instance: listeners cannot tell which key part is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(System.String.Empty);

    }
}
