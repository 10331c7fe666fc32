/*
 * Maps one row of a product-supplier table to a LinqToDB entity with seven columns. The key is a
 * database-generated id rather than the product id. Each setter raises PropertyChanging, stores
 * the value, then raises PropertyChanged with the property's name, and does all three only when
 * the value actually differs. Product, attribute, supplier and currency ids are plain non-nullable
 * columns, so the same product may appear in many rows.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// No table name is given, so LinqToDB's default naming decides which table this maps to.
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

        /// <summary>
        /// Passes the shared args with an empty property name, so listeners cannot tell which
        /// property is changing; does nothing when unsubscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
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
        /// <summary>
        /// Backing fields named in each column's Storage; the ids and price start at 0 and the
        /// reference at null.
        /// </summary>
        private uint _idCurrency;
        private uint _idProduct;
        private uint _idProductAttribute;
        private uint _idProductSupplier;
        private uint _idSupplier;
        private decimal _productSupplierPriceTe;
        private string _productSupplierReference;

        [Column(Storage="_idCurrency", Name="id_currency", DbType="int unsigned", CanBeNull=false)]
        public uint IDCurrency
        {
            get
            {
                return this._idCurrency;
            }
            set
            {
                if ((_idCurrency != value))
                {
                    this.SendPropertyChanging();
                    this._idCurrency = value;
                    this.SendPropertyChanged("IDCurrency");
                }
            }
        }

        /// <summary>
        /// Not a key here, unlike in the other product tables, so several rows can share one
        /// product id.
        /// </summary>
        [Column(Storage="_idProduct", Name="id_product", DbType="int unsigned", CanBeNull=false)]
        public uint IDProduct
        {
            get
            {
                return this._idProduct;
            }
            set
            {
                if ((_idProduct != value))
                {
                    this.SendPropertyChanging();
                    this._idProduct = value;
                    this.SendPropertyChanged("IDProduct");
                }
            }
        }

        /// <summary>
        /// Non-nullable unsigned id that defaults to 0 on a new object.
        /// </summary>
        [Column(Storage="_idProductAttribute", Name="id_product_attribute", DbType="int unsigned", CanBeNull=false)]
        public uint IDProductAttribute
        {
            get
            {
                return this._idProductAttribute;
            }
            set
            {
                if ((_idProductAttribute != value))
                {
                    this.SendPropertyChanging();
                    this._idProductAttribute = value;
                    this.SendPropertyChanged("IDProductAttribute");
                }
            }
        }

        /// <summary>
        /// Sole primary key. IsIdentity marks it as generated by the database, so LinqToDB leaves
        /// it out of an ordinary insert, and a new object keeps 0 here until the value is read
        /// back.
        /// </summary>
        [Column(Storage="_idProductSupplier", Name="id_product_supplier", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
        public uint IDProductSupplier
        {
            get
            {
                return this._idProductSupplier;
            }
            set
            {
                // The setter still accepts and announces any value, even though the column is an
                // identity.
                if ((_idProductSupplier != value))
                {
                    this.SendPropertyChanging();
                    this._idProductSupplier = value;
                    this.SendPropertyChanged("IDProductSupplier");
                }
            }
        }

        [Column(Storage="_idSupplier", Name="id_supplier", DbType="int unsigned", CanBeNull=false)]
        public uint IDSupplier
        {
            get
            {
                return this._idSupplier;
            }
            set
            {
                if ((_idSupplier != value))
                {
                    this.SendPropertyChanging();
                    this._idSupplier = value;
                    this.SendPropertyChanged("IDSupplier");
                }
            }
        }

        /// <summary>
        /// Decimal with six fractional digits; the setter neither rounds nor checks the sign.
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
        /// Nullable varchar(32). The setter does not check length, so a longer string reaches the
        /// database as is.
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
                // Content comparison: null to "" raises both events, and the same text in a new
                // string instance raises none.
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
