/*
 * Maps one row of the supply order detail table onto a LinqToDB entity whose properties report
 * every effective change. Each column sits in a private field named by the Storage setting of its
 * ColumnAttribute. Each public setter compares the incoming value with that field and, only when
 * they differ, raises PropertyChanging, writes the field and then raises PropertyChanged with the
 * property's name. Every setter funnels through the two protected Send methods at the end of the
 * class, which are the only place events leave the object. No property derives its value from
 * another: prices, rates, quantities and identifiers are all stored exactly as assigned.
 */
namespace ZALTALOR.Model.Prestashop
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// With no arguments the attribute gives no table name, schema or database, so LinqToDB's
    /// naming defaults for this class decide which table is addressed.
    /// </summary>
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsSupplyOrderDetail : INotifyPropertyChanging, INotifyPropertyChanged
    {        
        /// <summary>
        /// One static args object with an empty property name serves every PropertyChanging raise
        /// from every instance, so nothing is allocated per change. A listener learns only that
        /// something on the sender is about to change, not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// The nullable decimal fields start as null because the constructor assigns nothing. Their
        /// columns are decimal(20,6), so the database keeps at most six digits after the point, and
        /// a value such as 0.1234567 assigned here can come back from a reload with fewer digits
        /// than the field held.
        /// </summary>
        private System.Nullable<decimal> _discountRate;
        
        private System.Nullable<decimal> _discountValueTe;
        
        /// <summary>
        /// The string fields also start as null. The setters do not check length, so a string
        /// longer than the column's varchar size, such as a 14-character value for ean13, is
        /// accepted here and only meets the limit in the database.
        /// </summary>
        private string _ean13;
        
        private System.Nullable<decimal> _exchangeRate;
        
        /// <summary>
        /// The uint fields start at 0. The int unsigned columns and uint share the range 0 to
        /// 4294967295, so values pass between them without a sign conversion.
        /// </summary>
        private uint _idCurrency;
        
        private uint _idProduct;
        
        private uint _idProductAttribute;
        
        private uint _idSupplyOrder;
        
        /// <summary>
        /// Holds the primary key; on a freshly constructed object it is 0 until a value is assigned
        /// or a row is loaded.
        /// </summary>
        private uint _idSupplyOrderDetail;
        
        private string _isbn;
        
        private string _name;
        
        private System.Nullable<decimal> _priceTe;
        
        private System.Nullable<decimal> _priceTI;
        
        private System.Nullable<decimal> _priceWithDiscountTe;
        
        private System.Nullable<decimal> _priceWithOrderDiscountTe;
        
        private uint _quantityExpected;
        
        private uint _quantityReceived;
        
        private string _reference;
        
        private string _supplierReference;
        
        private System.Nullable<decimal> _taxRate;
        
        private System.Nullable<decimal> _taxValue;
        
        private System.Nullable<decimal> _taxValueWithOrderDiscount;
        
        private System.Nullable<decimal> _unitPriceTe;
        
        private string _upc;

        /// <summary>
        /// Leaves every field at its CLR default, so a new object has null strings, null decimals
        /// and zero identifiers and quantities, and no events are raised during construction.
        /// </summary>
        public PsSupplyOrderDetail()
        {
        }
        
        /// <summary>
        /// Storage names the backing field, which LinqToDB uses to read and write this column
        /// instead of the property, so values it loads into an object do not go through the setter
        /// and raise no change events.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_discountRate", Name="discount_rate", DbType="decimal(20,6)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<decimal> DiscountRate
        {
            get
            {
                return this._discountRate;
            }
            set
            {
                // The lifted != on nullable decimals treats two nulls as equal and null as unequal
                // to 0, so assigning null over null does nothing while assigning 0 over null
                // raises both events. Decimal equality ignores trailing zeros: with 1.5 stored,
                // assigning 1.50 compares equal, the field keeps 1.5 and no event fires.
                if ((this._discountRate != value))
                {
                    // PropertyChanging fires before the write, so a handler reading the property
                    // still sees the old value; PropertyChanged fires after it, when the getter
                    // already returns the new one. Reordering these three steps would show
                    // handlers the wrong value.
                    this.SendPropertyChanging();
                    this._discountRate = value;
                    this.SendPropertyChanged("DiscountRate");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_discountValueTe", Name="discount_value_te", DbType="decimal(20,6)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<decimal> DiscountValueTe
        {
            get
            {
                return this._discountValueTe;
            }
            set
            {
                if ((this._discountValueTe != value))
                {
                    this.SendPropertyChanging();
                    this._discountValueTe = value;
                    this.SendPropertyChanged("DiscountValueTe");
                }
            }
        }
        
        /// <summary>
        /// Unlike name, reference and supplier_reference, this column has no CanBeNull=false, so
        /// the mapper treats null as a valid value for it.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_ean13", Name="ean13", DbType="varchar(13)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string Ean13
        {
            get
            {
                return this._ean13;
            }
            set
            {
                // String != compares content ordinally, so assigning a different string object
                // with the same characters raises nothing, while null and the empty string count
                // as different and do raise both events.
                if ((this._ean13 != value))
                {
                    this.SendPropertyChanging();
                    this._ean13 = value;
                    // The event name follows the property spelling "Ean13", not the column name
                    // "ean13".
                    this.SendPropertyChanged("Ean13");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_exchangeRate", Name="exchange_rate", DbType="decimal(20,6)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<decimal> ExchangeRate
        {
            get
            {
                return this._exchangeRate;
            }
            set
            {
                if ((this._exchangeRate != value))
                {
                    this.SendPropertyChanging();
                    this._exchangeRate = value;
                    this.SendPropertyChanged("ExchangeRate");
                }
            }
        }
        
        /// <summary>
        /// On the uint columns CanBeNull=false matches the property type, which has no null; an
        /// unset value reads as 0 rather than null.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idCurrency", Name="id_currency", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDCurrency
        {
            get
            {
                return this._idCurrency;
            }
            set
            {
                // Assigning the identifier the field already holds is a no-op, so code that
                // reassigns identical keys triggers no events.
                if ((this._idCurrency != value))
                {
                    this.SendPropertyChanging();
                    this._idCurrency = value;
                    this.SendPropertyChanged("IDCurrency");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProduct", Name="id_product", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDProduct
        {
            get
            {
                return this._idProduct;
            }
            set
            {
                if ((this._idProduct != value))
                {
                    this.SendPropertyChanging();
                    this._idProduct = value;
                    this.SendPropertyChanged("IDProduct");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProductAttribute", Name="id_product_attribute", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDProductAttribute
        {
            get
            {
                return this._idProductAttribute;
            }
            set
            {
                if ((this._idProductAttribute != value))
                {
                    this.SendPropertyChanging();
                    this._idProductAttribute = value;
                    this.SendPropertyChanged("IDProductAttribute");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idSupplyOrder", Name="id_supply_order", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDSupplyOrder
        {
            get
            {
                return this._idSupplyOrder;
            }
            set
            {
                if ((this._idSupplyOrder != value))
                {
                    this.SendPropertyChanging();
                    this._idSupplyOrder = value;
                    this.SendPropertyChanged("IDSupplyOrder");
                }
            }
        }
        
        /// <summary>
        /// IsPrimaryKey marks the column LinqToDB uses to find the row for updates and deletes, and
        /// IsIdentity marks it as generated by the database, which LinqToDB leaves out of ordinary
        /// inserts.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idSupplyOrderDetail", Name="id_supply_order_detail", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDSupplyOrderDetail
        {
            get
            {
                return this._idSupplyOrderDetail;
            }
            // The setter is public, so a loaded object can have its key changed; a later update by
            // key then targets the row with the new value, not the row it was read from.
            set
            {
                if ((this._idSupplyOrderDetail != value))
                {
                    this.SendPropertyChanging();
                    this._idSupplyOrderDetail = value;
                    this.SendPropertyChanged("IDSupplyOrderDetail");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_isbn", Name="isbn", DbType="varchar(32)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string Isbn
        {
            get
            {
                return this._isbn;
            }
            set
            {
                if ((this._isbn != value))
                {
                    this.SendPropertyChanging();
                    this._isbn = value;
                    this.SendPropertyChanged("Isbn");
                }
            }
        }
        
        /// <summary>
        /// The attribute declares name non-nullable, but the setter accepts null like every other
        /// string setter here; CanBeNull only describes the column to the mapper. The same holds
        /// for reference and supplier_reference.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_name", Name="name", DbType="varchar(128)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if ((this._name != value))
                {
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_priceTe", Name="price_te", DbType="decimal(20,6)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<decimal> PriceTe
        {
            get
            {
                return this._priceTe;
            }
            set
            {
                if ((this._priceTe != value))
                {
                    this.SendPropertyChanging();
                    this._priceTe = value;
                    this.SendPropertyChanged("PriceTe");
                }
            }
        }
        
        /// <summary>
        /// The property and the event name use the capitalisation PriceTI while the column is
        /// price_ti, so a listener filtering on PropertyName must match the property spelling.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_priceTI", Name="price_ti", DbType="decimal(20,6)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<decimal> PriceTI
        {
            get
            {
                return this._priceTI;
            }
            set
            {
                if ((this._priceTI != value))
                {
                    this.SendPropertyChanging();
                    this._priceTI = value;
                    this.SendPropertyChanged("PriceTI");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_priceWithDiscountTe", Name="price_with_discount_te", DbType="decimal(20,6)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<decimal> PriceWithDiscountTe
        {
            get
            {
                return this._priceWithDiscountTe;
            }
            set
            {
                if ((this._priceWithDiscountTe != value))
                {
                    this.SendPropertyChanging();
                    this._priceWithDiscountTe = value;
                    this.SendPropertyChanged("PriceWithDiscountTe");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_priceWithOrderDiscountTe", Name="price_with_order_discount_te", DbType="decimal(20,6)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<decimal> PriceWithOrderDiscountTe
        {
            get
            {
                return this._priceWithOrderDiscountTe;
            }
            set
            {
                if ((this._priceWithOrderDiscountTe != value))
                {
                    this.SendPropertyChanging();
                    this._priceWithOrderDiscountTe = value;
                    this.SendPropertyChanged("PriceWithOrderDiscountTe");
                }
            }
        }
        
        /// <summary>
        /// Expected and received quantities are independent: neither setter reads the other, so any
        /// pair, such as 5 expected and 7 received, is stored. Neither can go below 0 because both
        /// are uint.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_quantityExpected", Name="quantity_expected", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint QuantityExpected
        {
            get
            {
                return this._quantityExpected;
            }
            set
            {
                if ((this._quantityExpected != value))
                {
                    this.SendPropertyChanging();
                    this._quantityExpected = value;
                    this.SendPropertyChanged("QuantityExpected");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_quantityReceived", Name="quantity_received", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint QuantityReceived
        {
            get
            {
                return this._quantityReceived;
            }
            set
            {
                if ((this._quantityReceived != value))
                {
                    this.SendPropertyChanging();
                    this._quantityReceived = value;
                    this.SendPropertyChanged("QuantityReceived");
                }
            }
        }
        
        /// <summary>
        /// reference and supplier_reference are both non-null varchar(32) columns kept in separate
        /// fields; setting one never touches the other.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_reference", Name="reference", DbType="varchar(32)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string Reference
        {
            get
            {
                return this._reference;
            }
            set
            {
                if ((this._reference != value))
                {
                    this.SendPropertyChanging();
                    this._reference = value;
                    this.SendPropertyChanged("Reference");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_supplierReference", Name="supplier_reference", DbType="varchar(32)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string SupplierReference
        {
            get
            {
                return this._supplierReference;
            }
            set
            {
                if ((this._supplierReference != value))
                {
                    this.SendPropertyChanging();
                    this._supplierReference = value;
                    this.SendPropertyChanged("SupplierReference");
                }
            }
        }
        
        /// <summary>
        /// The three tax columns are nullable and, like the prices, are stored as assigned; no
        /// setter recomputes a tax value when a rate or price changes.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_taxRate", Name="tax_rate", DbType="decimal(20,6)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<decimal> TaxRate
        {
            get
            {
                return this._taxRate;
            }
            set
            {
                if ((this._taxRate != value))
                {
                    this.SendPropertyChanging();
                    this._taxRate = value;
                    this.SendPropertyChanged("TaxRate");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_taxValue", Name="tax_value", DbType="decimal(20,6)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<decimal> TaxValue
        {
            get
            {
                return this._taxValue;
            }
            set
            {
                if ((this._taxValue != value))
                {
                    this.SendPropertyChanging();
                    this._taxValue = value;
                    this.SendPropertyChanged("TaxValue");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_taxValueWithOrderDiscount", Name="tax_value_with_order_discount", DbType="decimal(20,6)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<decimal> TaxValueWithOrderDiscount
        {
            get
            {
                return this._taxValueWithOrderDiscount;
            }
            set
            {
                if ((this._taxValueWithOrderDiscount != value))
                {
                    this.SendPropertyChanging();
                    this._taxValueWithOrderDiscount = value;
                    this.SendPropertyChanged("TaxValueWithOrderDiscount");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_unitPriceTe", Name="unit_price_te", DbType="decimal(20,6)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<decimal> UnitPriceTe
        {
            get
            {
                return this._unitPriceTe;
            }
            set
            {
                if ((this._unitPriceTe != value))
                {
                    this.SendPropertyChanging();
                    this._unitPriceTe = value;
                    this.SendPropertyChanged("UnitPriceTe");
                }
            }
        }
        
        /// <summary>
        /// upc is the narrowest string column at varchar(12); as with the others, the setter does
        /// not enforce the width.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_upc", Name="upc", DbType="varchar(12)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string Upc
        {
            get
            {
                return this._upc;
            }
            set
            {
                if ((this._upc != value))
                {
                    this.SendPropertyChanging();
                    this._upc = value;
                    this.SendPropertyChanged("Upc");
                }
            }
        }
        
        /// <summary>
        /// With no subscribers on either event the Send methods below skip raising, and the setters
        /// still update their fields.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Takes no property name because the shared empty-name args are always passed; overriding
        /// it in a subclass intercepts the pre-change step of every setter.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Receives the literal name the setter passes, which is the property name rather than the
        /// column name, and builds a new args object only when a handler is attached.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
