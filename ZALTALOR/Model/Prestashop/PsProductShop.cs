/*
 * Maps one row of a per-shop product table to a LinqToDB entity, keyed on the pair of product id
 * and shop id. Every one of its 27 properties follows the same setter pattern. The setter compares
 * the new value with the private field and returns quietly when they are equal. Otherwise it
 * raises PropertyChanging, stores the value, and raises PropertyChanged with the property's name.
 * Column attributes tie each property to its backing field, column name and SQL type, and say
 * whether nulls are allowed. The C# types follow the SQL ones: unsigned tinyint to byte, signed
 * tinyint to sbyte, unsigned int to uint, decimal to decimal.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Without a Name on the attribute, LinqToDB applies its default naming to find the table.
    /// </summary>
    [Table]
    public class PsProductShop : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsProductShop()
        {

        }

        #region INotifyPropertyChanging and INotifyPropertyChanged

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses the shared args whose property name is empty, so a listener cannot tell which
        /// property is about to change; skipped entirely when nothing is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds new args on each call; the name passed in is the literal each setter supplies,
        /// which matches its property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A single static instance is reused for every PropertyChanging event this class raises,
        /// so those events allocate nothing.
        /// </summary>
        static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        #endregion
        /// <summary>
        /// Each field is named in a column's Storage. The empty constructor leaves all of them at
        /// their defaults: zero for numbers, null for the nullable and string fields, and
        /// default(DateTime) for the two non-nullable dates.
        /// </summary>
        private byte _active;
        private decimal _additionalShippingCost;
        private sbyte _advancedStockManagement;
        private DateTime? _availableDate;
        private sbyte _availableForOrder;
        private uint? _cacheDefaultAttribute;
        private sbyte _customizable;
        private DateTime _dateAdd;
        private DateTime _dateUpd;
        private decimal _ecotax;
        private uint? _idCategoryDefault;
        private uint _idProduct;
        private uint _idShop;
        private uint _idTaxRulesGroup;
        private uint _idTypeRedirected;
        private sbyte _indexed;
        private uint _minimalQuantity;
        private byte _onlineOnly;
        private byte _onSale;
        private uint _packStockType;
        private decimal _price;
        private sbyte _showCondition;
        private sbyte _showPrice;
        private sbyte _textFields;
        private decimal _unitPriceRatio;
        private string _unity;
        private sbyte _uploadableFiles;
        private decimal _wholesalePrice;

        /// <summary>
        /// An unsigned tinyint maps to byte, so the property accepts 0 through 255. The (1) is only
        /// a display width, and nothing in the setter limits the value to 0 or 1.
        /// </summary>
        [Column(Storage="_active", Name="active", DbType="tinyint(1) unsigned", CanBeNull=false)]
        public byte Active
        {
            get
            {
                return this._active;
            }
            set
            {
                if ((_active != value))
                {
                    this.SendPropertyChanging();
                    this._active = value;
                    this.SendPropertyChanged("Active");
                }
            }
        }

        /// <summary>
        /// The column keeps two digits after the point while a C# decimal can carry more. For
        /// example, 4.999 is stored in the field as given, since the setter does no rounding.
        /// </summary>
        [Column(Storage="_additionalShippingCost", Name="additional_shipping_cost", DbType="decimal(20,2)", CanBeNull=false)]
        public decimal AdditionalShippingCost
        {
            get
            {
                return this._additionalShippingCost;
            }
            set
            {
                // Decimal equality ignores scale: going from 1.0m to 1.00m compares equal, so no
                // events fire even though the written form differs.
                if ((_additionalShippingCost != value))
                {
                    this.SendPropertyChanging();
                    this._additionalShippingCost = value;
                    this.SendPropertyChanged("AdditionalShippingCost");
                }
            }
        }

        /// <summary>
        /// A signed tinyint maps to sbyte, which gives a range of -128 to 127 with no further check
        /// in the setter.
        /// </summary>
        [Column(Storage="_advancedStockManagement", Name="advanced_stock_management", DbType="tinyint(1)", CanBeNull=false)]
        public sbyte AdvancedStockManagement
        {
            get
            {
                return this._advancedStockManagement;
            }
            set
            {
                if ((_advancedStockManagement != value))
                {
                    this.SendPropertyChanging();
                    this._advancedStockManagement = value;
                    this.SendPropertyChanged("AdvancedStockManagement");
                }
            }
        }

        /// <summary>
        /// Nullable date column with no time part; null means no date is stored.
        /// </summary>
        [Column(Storage="_availableDate", Name="available_date", DbType="date")]
        public DateTime? AvailableDate
        {
            get
            {
                return this._availableDate;
            }
            set
            {
                // Lifted DateTime? comparison: null replaced by null raises nothing, while null
                // replaced by a date raises both events.
                if ((_availableDate != value))
                {
                    this.SendPropertyChanging();
                    this._availableDate = value;
                    this.SendPropertyChanged("AvailableDate");
                }
            }
        }

        [Column(Storage="_availableForOrder", Name="available_for_order", DbType="tinyint(1)", CanBeNull=false)]
        public sbyte AvailableForOrder
        {
            get
            {
                return this._availableForOrder;
            }
            set
            {
                if ((_availableForOrder != value))
                {
                    this.SendPropertyChanging();
                    this._availableForOrder = value;
                    this.SendPropertyChanged("AvailableForOrder");
                }
            }
        }

        /// <summary>
        /// Nullable unsigned int: the column has no CanBeNull=false, so null passes through to the
        /// database as is.
        /// </summary>
        [Column(Storage="_cacheDefaultAttribute", Name="cache_default_attribute", DbType="int unsigned")]
        public uint? CacheDefaultAttribute
        {
            get
            {
                return this._cacheDefaultAttribute;
            }
            set
            {
                if ((_cacheDefaultAttribute != value))
                {
                    this.SendPropertyChanging();
                    this._cacheDefaultAttribute = value;
                    this.SendPropertyChanged("CacheDefaultAttribute");
                }
            }
        }

        /// <summary>
        /// The (2) is a display width, so the type stays a signed tinyint mapped to sbyte like the
        /// tinyint(1) columns.
        /// </summary>
        [Column(Storage="_customizable", Name="customizable", DbType="tinyint(2)", CanBeNull=false)]
        public sbyte Customizable
        {
            get
            {
                return this._customizable;
            }
            set
            {
                if ((_customizable != value))
                {
                    this.SendPropertyChanging();
                    this._customizable = value;
                    this.SendPropertyChanged("Customizable");
                }
            }
        }

        /// <summary>
        /// Non-nullable datetime. An object built with the empty constructor holds
        /// default(DateTime) here until something assigns it.
        /// </summary>
        [Column(Storage="_dateAdd", Name="date_add", DbType="datetime", CanBeNull=false)]
        public DateTime DateAdd
        {
            get
            {
                return this._dateAdd;
            }
            set
            {
                if ((_dateAdd != value))
                {
                    this.SendPropertyChanging();
                    this._dateAdd = value;
                    this.SendPropertyChanged("DateAdd");
                }
            }
        }

        /// <summary>
        /// Here date_upd is a non-nullable datetime with a time part, unlike the nullable date
        /// column of the same name in PsProductSale.
        /// </summary>
        [Column(Storage="_dateUpd", Name="date_upd", DbType="datetime", CanBeNull=false)]
        public DateTime DateUpd
        {
            get
            {
                return this._dateUpd;
            }
            set
            {
                if ((_dateUpd != value))
                {
                    this.SendPropertyChanging();
                    this._dateUpd = value;
                    this.SendPropertyChanged("DateUpd");
                }
            }
        }

        /// <summary>
        /// Six fractional digits in the column, so an amount such as 0.123456 fits without loss.
        /// </summary>
        [Column(Storage="_ecotax", Name="ecotax", DbType="decimal(17,6)", CanBeNull=false)]
        public decimal Ecotax
        {
            get
            {
                return this._ecotax;
            }
            set
            {
                if ((_ecotax != value))
                {
                    this.SendPropertyChanging();
                    this._ecotax = value;
                    this.SendPropertyChanged("Ecotax");
                }
            }
        }

        /// <summary>
        /// Nullable like CacheDefaultAttribute; a null id reaches the column as null.
        /// </summary>
        [Column(Storage="_idCategoryDefault", Name="id_category_default", DbType="int unsigned")]
        public uint? IDCategoryDefault
        {
            get
            {
                return this._idCategoryDefault;
            }
            set
            {
                if ((_idCategoryDefault != value))
                {
                    this.SendPropertyChanging();
                    this._idCategoryDefault = value;
                    this.SendPropertyChanged("IDCategoryDefault");
                }
            }
        }

        /// <summary>
        /// First half of the composite primary key; LinqToDB needs both IDProduct and IDShop to
        /// identify a row.
        /// </summary>
        [Column(Storage="_idProduct", Name="id_product", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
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
        /// Second half of the composite key, so the same product id may appear once per shop id.
        /// </summary>
        [Column(Storage="_idShop", Name="id_shop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        public uint IDShop
        {
            get
            {
                return this._idShop;
            }
            set
            {
                // Key properties raise change events like any other property, and nothing here
                // stops a key from being changed on a loaded object.
                if ((_idShop != value))
                {
                    this.SendPropertyChanging();
                    this._idShop = value;
                    this.SendPropertyChanged("IDShop");
                }
            }
        }

        /// <summary>
        /// Non-nullable unsigned id; an unset object sends 0 for this column.
        /// </summary>
        [Column(Storage="_idTaxRulesGroup", Name="id_tax_rules_group", DbType="int unsigned", CanBeNull=false)]
        public uint IDTaxRulesGroup
        {
            get
            {
                return this._idTaxRulesGroup;
            }
            set
            {
                if ((_idTaxRulesGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idTaxRulesGroup = value;
                    this.SendPropertyChanged("IDTaxRulesGroup");
                }
            }
        }

        /// <summary>
        /// Another non-nullable unsigned int column whose default on a new object is 0.
        /// </summary>
        [Column(Storage="_idTypeRedirected", Name="id_type_redirected", DbType="int unsigned", CanBeNull=false)]
        public uint IDTypeRedirected
        {
            get
            {
                return this._idTypeRedirected;
            }
            set
            {
                if ((_idTypeRedirected != value))
                {
                    this.SendPropertyChanging();
                    this._idTypeRedirected = value;
                    this.SendPropertyChanged("IDTypeRedirected");
                }
            }
        }

        [Column(Storage="_indexed", Name="indexed", DbType="tinyint(1)", CanBeNull=false)]
        public sbyte Indexed
        {
            get
            {
                return this._indexed;
            }
            set
            {
                if ((_indexed != value))
                {
                    this.SendPropertyChanging();
                    this._indexed = value;
                    this.SendPropertyChanged("Indexed");
                }
            }
        }

        /// <summary>
        /// An unsigned int, so negative values cannot occur, but nothing here rejects 0.
        /// </summary>
        [Column(Storage="_minimalQuantity", Name="minimal_quantity", DbType="int unsigned", CanBeNull=false)]
        public uint MinimalQuantity
        {
            get
            {
                return this._minimalQuantity;
            }
            set
            {
                if ((_minimalQuantity != value))
                {
                    this.SendPropertyChanging();
                    this._minimalQuantity = value;
                    this.SendPropertyChanged("MinimalQuantity");
                }
            }
        }

        /// <summary>
        /// Unsigned tinyint mapped to byte, with the same 0 to 255 range as Active.
        /// </summary>
        [Column(Storage="_onlineOnly", Name="online_only", DbType="tinyint(1) unsigned", CanBeNull=false)]
        public byte OnlineOnly
        {
            get
            {
                return this._onlineOnly;
            }
            set
            {
                if ((_onlineOnly != value))
                {
                    this.SendPropertyChanging();
                    this._onlineOnly = value;
                    this.SendPropertyChanged("OnlineOnly");
                }
            }
        }

        /// <summary>
        /// Same byte mapping and range as OnlineOnly.
        /// </summary>
        [Column(Storage="_onSale", Name="on_sale", DbType="tinyint(1) unsigned", CanBeNull=false)]
        public byte OnSale
        {
            get
            {
                return this._onSale;
            }
            set
            {
                if ((_onSale != value))
                {
                    this.SendPropertyChanging();
                    this._onSale = value;
                    this.SendPropertyChanged("OnSale");
                }
            }
        }

        /// <summary>
        /// A plain unsigned int column, not nullable, defaulting to 0 on a new object.
        /// </summary>
        [Column(Storage="_packStockType", Name="pack_stock_type", DbType="int unsigned", CanBeNull=false)]
        public uint PackStockType
        {
            get
            {
                return this._packStockType;
            }
            set
            {
                if ((_packStockType != value))
                {
                    this.SendPropertyChanging();
                    this._packStockType = value;
                    this.SendPropertyChanged("PackStockType");
                }
            }
        }

        /// <summary>
        /// Decimal with six fractional digits, which is finer than the two kept by
        /// additional_shipping_cost.
        /// </summary>
        [Column(Storage="_price", Name="price", DbType="decimal(20,6)", CanBeNull=false)]
        public decimal Price
        {
            get
            {
                return this._price;
            }
            set
            {
                if ((_price != value))
                {
                    this.SendPropertyChanging();
                    this._price = value;
                    this.SendPropertyChanged("Price");
                }
            }
        }

        /// <summary>
        /// Signed tinyint mapped to sbyte, like AvailableForOrder.
        /// </summary>
        [Column(Storage="_showCondition", Name="show_condition", DbType="tinyint(1)", CanBeNull=false)]
        public sbyte ShowCondition
        {
            get
            {
                return this._showCondition;
            }
            set
            {
                if ((_showCondition != value))
                {
                    this.SendPropertyChanging();
                    this._showCondition = value;
                    this.SendPropertyChanged("ShowCondition");
                }
            }
        }

        /// <summary>
        /// Also a signed tinyint flag column mapped to sbyte.
        /// </summary>
        [Column(Storage="_showPrice", Name="show_price", DbType="tinyint(1)", CanBeNull=false)]
        public sbyte ShowPrice
        {
            get
            {
                return this._showPrice;
            }
            set
            {
                if ((_showPrice != value))
                {
                    this.SendPropertyChanging();
                    this._showPrice = value;
                    this.SendPropertyChanged("ShowPrice");
                }
            }
        }

        /// <summary>
        /// A tinyint(4) is still one byte, so sbyte holds its whole signed range; the 4 is only a
        /// display width.
        /// </summary>
        [Column(Storage="_textFields", Name="text_fields", DbType="tinyint(4)", CanBeNull=false)]
        public sbyte TextFields
        {
            get
            {
                return this._textFields;
            }
            set
            {
                if ((_textFields != value))
                {
                    this.SendPropertyChanging();
                    this._textFields = value;
                    this.SendPropertyChanged("TextFields");
                }
            }
        }

        /// <summary>
        /// Six-decimal column like Price; the setter applies no range or sign check.
        /// </summary>
        [Column(Storage="_unitPriceRatio", Name="unit_price_ratio", DbType="decimal(20,6)", CanBeNull=false)]
        public decimal UnitPriceRatio
        {
            get
            {
                return this._unitPriceRatio;
            }
            set
            {
                if ((_unitPriceRatio != value))
                {
                    this.SendPropertyChanging();
                    this._unitPriceRatio = value;
                    this.SendPropertyChanged("UnitPriceRatio");
                }
            }
        }

        /// <summary>
        /// The only string column in this class. Without CanBeNull=false it may be null, which is
        /// also the field's starting value.
        /// </summary>
        [Column(Storage="_unity", Name="unity", DbType="varchar(255)")]
        public string Unity
        {
            get
            {
                return this._unity;
            }
            set
            {
                // String != compares contents, so assigning an equal string from another instance
                // raises nothing, while null to "" counts as a change.
                if ((_unity != value))
                {
                    this.SendPropertyChanging();
                    this._unity = value;
                    this.SendPropertyChanged("Unity");
                }
            }
        }

        /// <summary>
        /// A tinyint(4) mapped to sbyte, matching TextFields.
        /// </summary>
        [Column(Storage="_uploadableFiles", Name="uploadable_files", DbType="tinyint(4)", CanBeNull=false)]
        public sbyte UploadableFiles
        {
            get
            {
                return this._uploadableFiles;
            }
            set
            {
                if ((_uploadableFiles != value))
                {
                    this.SendPropertyChanging();
                    this._uploadableFiles = value;
                    this.SendPropertyChanged("UploadableFiles");
                }
            }
        }

        /// <summary>
        /// Six-decimal price column, mapped the same way as Price.
        /// </summary>
        [Column(Storage="_wholesalePrice", Name="wholesale_price", DbType="decimal(20,6)", CanBeNull=false)]
        public decimal WholesalePrice
        {
            get
            {
                return this._wholesalePrice;
            }
            set
            {
                if ((_wholesalePrice != value))
                {
                    this.SendPropertyChanging();
                    this._wholesalePrice = value;
                    this.SendPropertyChanged("WholesalePrice");
                }
            }
        }
    }
}
