/*
 * Represents one sample product row as a LINQ to DB entity. It links a product and product
 * attribute to a sample, with a cart limit, pricing fields, a file reference, an active flag and
 * add and update dates. Each property maps to a column through a Column attribute that names its
 * backing field via Storage, and every column except Amount and Price is marked non-nullable. All
 * setters share one path: compare with the stored value, and only when it differs raise
 * PropertyChanging, write the field, and raise PropertyChanged with the property's name. No setter
 * checks range or sign, so that equality guard is the only logic.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Sample product entity, mapped to a table named after the class. All properties use the same
    /// pattern: compare, raise changing, write, raise changed.
    /// </summary>
    [global::LinqToDB.Mapping.TableAttribute]
    public class PsWkSampleProduct: INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Every id field reads 0 on a new object, since the empty constructor sets nothing.
        /// </summary>
        private int _idSampleProduct;

        private int _idProduct;

        private int _idProductAttribute;

        /// <summary>
        /// The quantity, price type and price tax fields are plain ints over unsigned columns. Only
        /// non-negative values match the column.
        /// </summary>
        private int _maxCartQty;

        /// <summary>
        /// PriceType and PriceTax are stored as plain numbers with no enum or check in this class,
        /// so any int passes the setter.
        /// </summary>
        private int _priceType;

        private int _priceTax;

        private decimal _amount;

        /// <summary>
        /// Price keeps two decimals, for example 4.90.
        /// </summary>
        private decimal _price;

        /// <summary>
        /// SampleFile's column holds up to 512 characters, and the setter does not trim the value
        /// or check its length.
        /// </summary>
        private string _sampleFile;

        /// <summary>
        /// Bool over a tinyint(1) column: 0 reads as false and 1 as true.
        /// </summary>
        private bool _active;

        /// <summary>
        /// Both dates start at default(DateTime) and their columns reject NULL. Assign them before
        /// inserting.
        /// </summary>
        private System.DateTime _dateAdd;

        private System.DateTime _dateUpd;

        /// <summary>
        /// The constructor leaves every field at its default: the ids and other ints are 0, both
        /// decimals are 0, Active is false, SampleFile is null and both dates are
        /// DateTime.MinValue.
        /// </summary>
        public PsWkSampleProduct() {}

        /// <summary>
        /// The primary key, and the only column marked as one in this entity.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idSampleProduct", Name = "id_sample_product", DbType = "int(10) unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDSampleProduct
        {
            get
            {
                return this._idSampleProduct;
            }
            set
            {
                if ((this._idSampleProduct != value))
                {
                    // PropertyChanging fires while IDSampleProduct still holds the old key, and
                    // PropertyChanged fires after the new one is stored, so a handler can read
                    // both states. Every setter below repeats this order.
                    this.SendPropertyChanging();
                    this._idSampleProduct = value;
                    this.SendPropertyChanged("IDSampleProduct");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idProduct", Name = "id_product", DbType = "int(10)  unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDProduct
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

        /// <summary>
        /// IDProductAttribute is stored independently of IDProduct, and the setter does not check
        /// that the pair exists.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idProductAttribute", Name = "id_product_attribute", DbType = "int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDProductAttribute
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

        /// <summary>
        /// The setter accepts any int, including negatives, and applies no clamp before the field
        /// is written.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_maxCartQty", Name = "max_cart_qty", DbType = "int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int MaxCartQty
        {
            get
            {
                return this._maxCartQty;
            }
            set
            {
                if ((this._maxCartQty != value))
                {
                    this.SendPropertyChanging();
                    this._maxCartQty = value;
                    this.SendPropertyChanged("MaxCartQty");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_priceType", Name = "price_type", DbType = "int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int PriceType
        {
            get
            {
                return this._priceType;
            }
            set
            {
                if ((this._priceType != value))
                {
                    this.SendPropertyChanging();
                    this._priceType = value;
                    this.SendPropertyChanged("PriceType");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_priceTax", Name = "price_tax", DbType = "int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int PriceTax
        {
            get
            {
                return this._priceTax;
            }
            set
            {
                if ((this._priceTax != value))
                {
                    this.SendPropertyChanging();
                    this._priceTax = value;
                    this.SendPropertyChanged("PriceTax");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_amount", Name = "amount", DbType = "varchar(17,2)")]
        [DebuggerNonUserCode()]
        public decimal Amount
        {
            get
            {
                return this._amount;
            }
            set
            {
                if ((this._amount != value))
                {
                    this.SendPropertyChanging();
                    this._amount = value;
                    this.SendPropertyChanged("Amount");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_price", Name = "price", DbType = "decimal(17,2)")]
        [DebuggerNonUserCode()]
        public decimal Price
        {
            get
            {
                return this._price;
            }
            set
            {
                // Decimal comparison is by value, so 4.9m and 4.90m are equal and raise nothing.
                if ((this._price != value))
                {
                    this.SendPropertyChanging();
                    this._price = value;
                    this.SendPropertyChanged("Price");
                }
            }
        }

        /// <summary>
        /// The column is declared non-null, but a C# string defaults to null. Assign a value, even
        /// an empty one, before saving.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_sampleFile", Name = "sample_file", DbType = "varchar(512)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string SampleFile
        {
            get
            {
                return this._sampleFile;
            }
            set
            {
                // String comparison is by content, so reassigning an equal path raises nothing.
                // Null and an empty string differ, so switching between them raises both events.
                if ((this._sampleFile != value))
                {
                    this.SendPropertyChanging();
                    this._sampleFile = value;
                    this.SendPropertyChanged("SampleFile");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_active", Name = "active", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public bool Active
        {
            get
            {
                return this._active;
            }
            set
            {
                // Toggling Active raises events only when the flag actually flips.
                if ((this._active != value))
                {
                    this.SendPropertyChanging();
                    this._active = value;
                    this.SendPropertyChanged("Active");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public System.DateTime DateAdd
        {
            get
            {
                return this._dateAdd;
            }
            set
            {
                // DateTime inequality compares ticks and ignores Kind, so a local and a UTC value
                // with equal ticks count as unchanged.
                if ((this._dateAdd != value))
                {
                    this.SendPropertyChanging();
                    this._dateAdd = value;
                    this.SendPropertyChanged("DateAdd");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_dateUpd", Name = "date_upd", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public System.DateTime DateUpd
        {
            get
            {
                return this._dateUpd;
            }
            set
            {
                // DateUpd changes only through this setter. Nothing here refreshes it when other
                // properties change, so callers set it themselves.
                if ((this._dateUpd != value))
                {
                    this.SendPropertyChanging();
                    this._dateUpd = value;
                    this.SendPropertyChanged("DateUpd");
                }
            }
        }

        /// <summary>
        /// Subscribers receive an empty property name, so a handler that wants the old value of one
        /// column cannot tell which column is about to change.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised after each write that actually changes a value, with the exact property name,
        /// such as "DateUpd".
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reuses one shared empty-name argument object for every changing notification.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // With no handlers attached the call is skipped. Otherwise the shared argument
                // object is passed unchanged to every handler.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Sends the changed property's name so bindings can refresh just that value.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Each call allocates a fresh argument object holding the name the setter passed.
                // For example, toggling Active from false to true produces one Changing event and
                // one Changed event carrying "Active".
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Because it is static, one argument object is shared by every sample product instance. It
        /// exists before any setter runs, since the type's static initializer runs first.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
