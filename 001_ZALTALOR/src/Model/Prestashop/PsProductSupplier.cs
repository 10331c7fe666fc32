using System;
using System.ComponentModel;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Keyed only by the generated IDProductSupplier. The mapping does not make a product,
    /// attribute and supplier combination unique, so two rows for the same link can coexist.
    /// </summary>
    [Table]
    public class PsProductSupplier : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsProductSupplier()
        {

        }

        #region INotifyPropertyChanging and INotifyPropertyChanged

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                // The empty property name gives no member, so listeners must re-read whatever they
                // need.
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

        static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        #endregion
        private uint _idcUrrency;
        private uint _idpRoduct;
        private uint _idpRoductAttribute;
        private uint _idpRoductSupplier;
        private uint _idsUpplier;
        private decimal _productSupplierPriceTe;
        private string _productSupplierReference;

        [Column(Storage="_idcUrrency", Name="id_currency", DbType="int unsigned", CanBeNull=false)]
        public uint IDCurrency
        {
            get
            {
                return this._idcUrrency;
            }
            set
            {
                if ((_idcUrrency != value))
                {
                    this.SendPropertyChanging();
                    this._idcUrrency = value;
                    this.SendPropertyChanged("IDCurrency");
                }
            }
        }

        [Column(Storage="_idpRoduct", Name="id_product", DbType="int unsigned", CanBeNull=false)]
        public uint IDProduct
        {
            get
            {
                return this._idpRoduct;
            }
            set
            {
                if ((_idpRoduct != value))
                {
                    this.SendPropertyChanging();
                    this._idpRoduct = value;
                    this.SendPropertyChanged("IDProduct");
                }
            }
        }

        /// <summary>
        /// Not nullable, so every row carries an attribute id. A new instance holds 0 until it is
        /// set.
        /// </summary>
        [Column(Storage="_idpRoductAttribute", Name="id_product_attribute", DbType="int unsigned", CanBeNull=false)]
        public uint IDProductAttribute
        {
            get
            {
                return this._idpRoductAttribute;
            }
            set
            {
                if ((_idpRoductAttribute != value))
                {
                    this.SendPropertyChanging();
                    this._idpRoductAttribute = value;
                    this.SendPropertyChanged("IDProductAttribute");
                }
            }
        }

        /// <summary>
        /// Identity column: linq2db leaves it out of inserts and the database assigns it. A value
        /// set before insert is not written. InsertWithIdentity returns the new id.
        /// </summary>
        [Column(Storage="_idpRoductSupplier", Name="id_product_supplier", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
        public uint IDProductSupplier
        {
            get
            {
                return this._idpRoductSupplier;
            }
            set
            {
                if ((_idpRoductSupplier != value))
                {
                    this.SendPropertyChanging();
                    this._idpRoductSupplier = value;
                    this.SendPropertyChanged("IDProductSupplier");
                }
            }
        }

        [Column(Storage="_idsUpplier", Name="id_supplier", DbType="int unsigned", CanBeNull=false)]
        public uint IDSupplier
        {
            get
            {
                return this._idsUpplier;
            }
            set
            {
                if ((_idsUpplier != value))
                {
                    this.SendPropertyChanging();
                    this._idsUpplier = value;
                    this.SendPropertyChanged("IDSupplier");
                }
            }
        }

        /// <summary>
        /// Six decimal places and up to 14 digits before the point. 2.0000004 is stored as
        /// 2.000000.
        /// </summary>
        [Column(Storage="_productSupplierPriceTe", Name="product_supplier_price_te", DbType="decimal(20,6)", CanBeNull=false)]
        public decimal ProductSupplierPriceTe
        {
            get
            {
                return this._productSupplierPriceTe;
            }
            set
            {
                if ((_productSupplierPriceTe != value))
                {
                    this.SendPropertyChanging();
                    this._productSupplierPriceTe = value;
                    this.SendPropertyChanged("ProductSupplierPriceTe");
                }
            }
        }

        /// <summary>
        /// Nullable and at most 32 characters. What happens to longer strings depends on MySQL's
        /// SQL mode: they are either rejected or truncated.
        /// </summary>
        [Column(Storage="_productSupplierReference", Name="product_supplier_reference", DbType="varchar(32)")]
        public string ProductSupplierReference
        {
            get
            {
                return this._productSupplierReference;
            }
            set
            {
                // Ordinal value comparison: null to "" and changes of case both raise events.
                if ((_productSupplierReference != value))
                {
                    this.SendPropertyChanging();
                    this._productSupplierReference = value;
                    this.SendPropertyChanged("ProductSupplierReference");
                }
            }
        }
    }
}
