/*
 * Maps one product row for LinqToDB: each column is a property over a private field, tagged with
 * column name, SQL type and nullability. Every mapped setter compares the new value with the
 * stored one and, only if they differ, raises PropertyChanging, writes the field, then raises
 * PropertyChanged with the property's name, so listeners see a before and an after. A few members
 * sit outside the mapping: two public fields, the GARDENIA_Stock reference, and Name, ComboText
 * and ToString, which look up the localized name through PsProductLangRepository with the global
 * language and current shop on every call.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsProduct : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region "Champs propriétaires + propriétés"

        /// <summary>
        /// Public fields with no Column attribute and no notification; they start at zero and
        /// false, and assigning them raises no events.
        /// </summary>
        public decimal ecotaxe_htsage = new decimal();
        public bool taxe_famillesage = new bool();

        /// <summary>
        /// Backing fields for the mapped properties, each named in its column's Storage setting;
        /// the Nullable ones match the columns that omit CanBeNull = false.
        /// </summary>
        private byte _active;
        private uint _additionalDeliveryTimes;
        private decimal _additionalShippingCost;
        private sbyte _advancedStockManagement;
        private System.Nullable<DateTime> _availableDate;
        private sbyte _availableForOrder;
        private System.Nullable<uint> _cacheDefaultAttribute;
        private sbyte _cacheHasAttachments;
        private sbyte _cacheIsPack;
        private sbyte _customizable;
        private System.DateTime _dateAdd;
        private System.DateTime _dateUpd;
        private decimal _depth;
        private string _ean13;
        private decimal _ecotax;
        private decimal _height;
        private System.Nullable<uint> _idCategoryDefault;
        private System.Nullable<uint> _idManufacturer;
        private uint _idProduct;
        private uint _idShopDefault;
        private System.Nullable<uint> _idSupplier;
        private uint _idTaxRulesGroup;
        private uint _idTypeRedirected;
        private sbyte _indexed;
        private string _isbn;
        private string _mpn;
        private sbyte _isVirtual;
        private string _location;
        private uint _minimalQuantity;
        private byte _onlineOnly;
        private byte _onSale;
        private uint _outOfStock;
        private string _productType;
        private uint _packStockType;
        private decimal _price;
        private int _quantity;
        private System.Nullable<sbyte> _quantityDiscount;
        private string _reference;
        private sbyte _showCondition;
        private sbyte _showPrice;
        private uint _state;
        private string _supplierReference;
        private sbyte _textFields;
        private decimal _unitPriceRatio;
        private string _unity;
        private string _upc;
        private sbyte _uploadableFiles;
        private decimal _weight;
        private decimal _wholesalePrice;
        private decimal _width;

        /// <summary>
        /// Queries the repository on every read with no caching: it first checks that a language
        /// row exists for this IdProduct, the global language and the current shop's IdShop, then
        /// reads that row and returns its Name. Each read therefore costs two repository calls, and
        /// ComboText and ToString pay the same cost.
        /// </summary>
        public string Name
        {
            get
            {
                // Stays empty when the existence check fails, so a product without a row in the
                // current language and shop yields an empty string rather than null.
                string _retour = string.Empty;

                PsProductLangRepository _repository = new PsProductLangRepository();
                // Checking first means ReadProductLang is only reached when a row exists; the id
                // is passed as int, and the same language and shop values go to both calls.
                if (_repository.ExistProductLang((int)this.IdProduct, ZALTALOR.Core.Global.Lang, ZALTALOR.Core.Global.CurrentShop.IdShop))
                {
                    _retour = _repository.ReadProductLang((int)this.IdProduct,
                        ZALTALOR.Core.Global.Lang,
                        ZALTALOR.Core.Global.CurrentShop.IdShop).Name;
                }

                return _retour;
            }
        }

        /// <summary>
        /// Example: IdProduct 42 with a language row named Lamp gives "42 - Lamp"; without a row it
        /// gives "42 - ".
        /// </summary>
        public string ComboText
        {
            get
            {
                return IdProduct.ToString() + " - " + Name;
            }
        }

        /// <summary>
        /// Plain reference with no Column attribute; setting GARDENIA_Stock raises neither
        /// PropertyChanging nor PropertyChanged.
        /// </summary>
        private PsGardeniaStock gardenia_stock;
        public PsGardeniaStock GARDENIA_Stock
        {
            get { return gardenia_stock; }
            set { gardenia_stock = value; }
        }

        /// <summary>
        /// Goes through Name, so every call, for instance from a list control displaying the
        /// object, triggers the repository lookups.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// All fields keep their defaults: zero numbers, null strings and nullables,
        /// DateTime.MinValue for the two non-nullable dates, and IdProduct 0 until it is assigned
        /// or loaded.
        /// </summary>
        public PsProduct()
        {
        }

        #endregion

        #region Colonnes base de données

        /// <summary>
        /// Maps the unsigned tinyint(1) column to byte, so the C# range is 0 to 255; the (1) is
        /// only a display width. The setter shape here (compare, PropertyChanging, assign,
        /// PropertyChanged with a literal name) repeats in every mapped property below.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_active", Name = "active", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte Active
        {
            get
            {
                return this._active;
            }
            set
            {
                // Assigning the current value returns without events, so rebinding an unchanged
                // value does not report the entity as modified.
                if ((this._active != value))
                {
                    // Raised before the assignment, so a PropertyChanging handler still reads the
                    // old value through the getter.
                    this.SendPropertyChanging();
                    this._active = value;
                    // The literal must match the property name for bindings to refresh; renaming
                    // the property without updating the string breaks that silently.
                    this.SendPropertyChanged("Active");
                }
            }
        }

        /// <summary>
        /// int unsigned maps to uint, range 0 to 4294967295, and the column is non-nullable, so
        /// there is no null case to handle.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_additionalDeliveryTimes", Name = "additional_delivery_times", DbType = "int unsigned", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint AdditionalDeliveryTimes
        {
            get
            {
                return this._additionalDeliveryTimes;
            }
            set
            {
                if ((this._additionalDeliveryTimes != value))
                {
                    this.SendPropertyChanging();
                    this._additionalDeliveryTimes = value;
                    this.SendPropertyChanged("AdditionalDeliveryTimes");
                }
            }
        }

        /// <summary>
        /// decimal(20,2) allows 18 digits before the point and 2 after; the C# decimal accepts more
        /// scale, so a value such as 4.999 fits the property but not the column's two decimals.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_additionalShippingCost", Name = "additional_shipping_cost", DbType = "decimal(20,2)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public decimal AdditionalShippingCost
        {
            get
            {
                return this._additionalShippingCost;
            }
            set
            {
                // Decimal comparison ignores trailing zeros: with 5.0 stored, assigning 5.00
                // counts as equal, so no events fire and the stored 5.0 keeps its scale.
                if ((this._additionalShippingCost != value))
                {
                    this.SendPropertyChanging();
                    this._additionalShippingCost = value;
                    this.SendPropertyChanged("AdditionalShippingCost");
                }
            }
        }

        /// <summary>
        /// Signed tinyint(1) maps to sbyte, range -128 to 127; the display width does not limit
        /// values to 0 and 1.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_advancedStockManagement", Name = "advanced_stock_management", DbType = "tinyint(1)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte AdvancedStockManagement
        {
            get
            {
                return this._advancedStockManagement;
            }
            set
            {
                if ((this._advancedStockManagement != value))
                {
                    this.SendPropertyChanging();
                    this._advancedStockManagement = value;
                    this.SendPropertyChanged("AdvancedStockManagement");
                }
            }
        }

        /// <summary>
        /// The only nullable date: a NULL available_date loads as null, and since the lifted !=
        /// treats two nulls as equal, assigning null over null raises no events.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_availableDate", Name = "available_date", DbType = "date")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Nullable<System.DateTime> AvailableDate
        {
            get
            {
                return this._availableDate;
            }
            set
            {
                if ((this._availableDate != value))
                {
                    this.SendPropertyChanging();
                    this._availableDate = value;
                    this.SendPropertyChanged("AvailableDate");
                }
            }
        }

        /// <summary>
        /// Non-nullable, so a new PsProduct holds 0 here until a value is set or loaded.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_availableForOrder", Name = "available_for_order", DbType = "tinyint(1)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte AvailableForOrder
        {
            get
            {
                return this._availableForOrder;
            }
            set
            {
                if ((this._availableForOrder != value))
                {
                    this.SendPropertyChanging();
                    this._availableForOrder = value;
                    this.SendPropertyChanged("AvailableForOrder");
                }
            }
        }

        /// <summary>
        /// Nullable uint: the lifted comparison treats null and 0 as different, so switching
        /// between them raises both events.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_cacheDefaultAttribute", Name = "cache_default_attribute", DbType = "int unsigned")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Nullable<uint> CacheDefaultAttribute
        {
            get
            {
                return this._cacheDefaultAttribute;
            }
            set
            {
                if ((this._cacheDefaultAttribute != value))
                {
                    this.SendPropertyChanging();
                    this._cacheDefaultAttribute = value;
                    this.SendPropertyChanged("CacheDefaultAttribute");
                }
            }
        }

        /// <summary>
        /// Same signed flag mapping as AdvancedStockManagement, non-nullable with default 0.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_cacheHasAttachments", Name = "cache_has_attachments", DbType = "tinyint(1)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte CacheHasAttachments
        {
            get
            {
                return this._cacheHasAttachments;
            }
            set
            {
                if ((this._cacheHasAttachments != value))
                {
                    this.SendPropertyChanging();
                    this._cacheHasAttachments = value;
                    this.SendPropertyChanged("CacheHasAttachments");
                }
            }
        }

        /// <summary>
        /// Its events carry the property name CacheIsPack, not the column name cache_is_pack; every
        /// mapped property follows this rule.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_cacheIsPack", Name = "cache_is_pack", DbType = "tinyint(1)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte CacheIsPack
        {
            get
            {
                return this._cacheIsPack;
            }
            set
            {
                if ((this._cacheIsPack != value))
                {
                    this.SendPropertyChanging();
                    this._cacheIsPack = value;
                    this.SendPropertyChanged("CacheIsPack");
                }
            }
        }

        /// <summary>
        /// tinyint(2) differs from the tinyint(1) columns only in display width; the C# range is
        /// still -128 to 127.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_customizable", Name = "customizable", DbType = "tinyint(2)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte Customizable
        {
            get
            {
                return this._customizable;
            }
            set
            {
                if ((this._customizable != value))
                {
                    this.SendPropertyChanging();
                    this._customizable = value;
                    this.SendPropertyChanged("Customizable");
                }
            }
        }

        /// <summary>
        /// Non-nullable datetime holding DateTime.MinValue on a new instance. DateTime equality
        /// compares ticks only, so a value differing just in Kind counts as unchanged and raises
        /// nothing.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime DateAdd
        {
            get
            {
                return this._dateAdd;
            }
            set
            {
                if ((this._dateAdd != value))
                {
                    this.SendPropertyChanging();
                    this._dateAdd = value;
                    this.SendPropertyChanged("DateAdd");
                }
            }
        }

        /// <summary>
        /// Nothing in this class refreshes DateUpd when another property changes; it moves only
        /// when assigned or loaded.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_dateUpd", Name = "date_upd", DbType = "datetime", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime DateUpd
        {
            get
            {
                return this._dateUpd;
            }
            set
            {
                if ((this._dateUpd != value))
                {
                    this.SendPropertyChanging();
                    this._dateUpd = value;
                    this.SendPropertyChanged("DateUpd");
                }
            }
        }

        /// <summary>
        /// decimal(20,6) gives 14 integer digits and 6 decimals, the same shape as Height, Width,
        /// Weight, Price, WholesalePrice and UnitPriceRatio.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_depth", Name = "depth", DbType = "decimal(20,6)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public decimal Depth
        {
            get
            {
                return this._depth;
            }
            set
            {
                if ((this._depth != value))
                {
                    this.SendPropertyChanging();
                    this._depth = value;
                    this.SendPropertyChanged("Depth");
                }
            }
        }

        /// <summary>
        /// Strings compare by value with !=, so an equal string raises no events, while null and ""
        /// count as different; the varchar(13) length is not checked here.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_ean13", Name = "ean13", DbType = "varchar(13)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Ean13
        {
            get
            {
                return this._ean13;
            }
            set
            {
                if ((this._ean13 != value))
                {
                    this.SendPropertyChanging();
                    this._ean13 = value;
                    this.SendPropertyChanged("Ean13");
                }
            }
        }

        /// <summary>
        /// decimal(17,6) leaves 11 integer digits, fewer than the 14 of the decimal(20,6) columns;
        /// nothing here keeps it in step with the unmapped ecotaxe_htsage field.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_ecotax", Name = "ecotax", DbType = "decimal(17,6)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public decimal Ecotax
        {
            get
            {
                return this._ecotax;
            }
            set
            {
                if ((this._ecotax != value))
                {
                    this.SendPropertyChanging();
                    this._ecotax = value;
                    this.SendPropertyChanged("Ecotax");
                }
            }
        }

        /// <summary>
        /// Same decimal(20,6) shape and change rules as Depth.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_height", Name = "height", DbType = "decimal(20,6)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public decimal Height
        {
            get
            {
                return this._height;
            }
            set
            {
                if ((this._height != value))
                {
                    this.SendPropertyChanging();
                    this._height = value;
                    this.SendPropertyChanged("Height");
                }
            }
        }

        /// <summary>
        /// A NULL id_category_default loads as null rather than 0, so callers need HasValue before
        /// reading Value.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idCategoryDefault", Name = "id_category_default", DbType = "int unsigned")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Nullable<uint> IDCategoryDefault
        {
            get
            {
                return this._idCategoryDefault;
            }
            set
            {
                if ((this._idCategoryDefault != value))
                {
                    this.SendPropertyChanging();
                    this._idCategoryDefault = value;
                    this.SendPropertyChanged("IDCategoryDefault");
                }
            }
        }

        /// <summary>
        /// Nullable like IDCategoryDefault and IDSupplier, whereas IDShopDefault and
        /// IDTaxRulesGroup are non-nullable and start at 0.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idManufacturer", Name = "id_manufacturer", DbType = "int unsigned")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Nullable<uint> IDManufacturer
        {
            get
            {
                return this._idManufacturer;
            }
            set
            {
                if ((this._idManufacturer != value))
                {
                    this.SendPropertyChanging();
                    this._idManufacturer = value;
                    this.SendPropertyChanged("IDManufacturer");
                }
            }
        }

        /// <summary>
        /// Primary key and identity: the database assigns it on insert, so a new PsProduct reports
        /// 0 until then, and Name, ComboText and ToString look up with that 0. Its events use
        /// IdProduct, while the neighbouring ids use the IDXxx spelling.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idProduct", Name = "id_product", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IdProduct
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
                    this.SendPropertyChanged("IdProduct");
                }
            }
        }

        /// <summary>
        /// Non-nullable uint that starts at 0 on a new instance.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idShopDefault", Name = "id_shop_default", DbType = "int unsigned", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IDShopDefault
        {
            get
            {
                return this._idShopDefault;
            }
            set
            {
                if ((this._idShopDefault != value))
                {
                    this.SendPropertyChanging();
                    this._idShopDefault = value;
                    this.SendPropertyChanged("IDShopDefault");
                }
            }
        }

        /// <summary>
        /// Nullable uint; as with the other nullable ids, null versus 0 counts as a change.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idSupplier", Name = "id_supplier", DbType = "int unsigned")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Nullable<uint> IDSupplier
        {
            get
            {
                return this._idSupplier;
            }
            set
            {
                if ((this._idSupplier != value))
                {
                    this.SendPropertyChanging();
                    this._idSupplier = value;
                    this.SendPropertyChanged("IDSupplier");
                }
            }
        }

        /// <summary>
        /// Non-nullable uint column; no null case.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idTaxRulesGroup", Name = "id_tax_rules_group", DbType = "int unsigned", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IDTaxRulesGroup
        {
            get
            {
                return this._idTaxRulesGroup;
            }
            set
            {
                if ((this._idTaxRulesGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idTaxRulesGroup = value;
                    this.SendPropertyChanged("IDTaxRulesGroup");
                }
            }
        }

        /// <summary>
        /// Shares its column name with the id_type_redirected field of Product_Redirection, but
        /// nothing here copies values between the two types.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_idTypeRedirected", Name = "id_type_redirected", DbType = "int unsigned", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IDTypeRedirected
        {
            get
            {
                return this._idTypeRedirected;
            }
            set
            {
                if ((this._idTypeRedirected != value))
                {
                    this.SendPropertyChanging();
                    this._idTypeRedirected = value;
                    this.SendPropertyChanged("IDTypeRedirected");
                }
            }
        }

        /// <summary>
        /// Signed tinyint(1) held as sbyte like the other flag columns.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_indexed", Name = "indexed", DbType = "tinyint(1)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte Indexed
        {
            get
            {
                return this._indexed;
            }
            set
            {
                if ((this._indexed != value))
                {
                    this.SendPropertyChanging();
                    this._indexed = value;
                    this.SendPropertyChanged("Indexed");
                }
            }
        }

        /// <summary>
        /// varchar(32) mapped to string; null is allowed because CanBeNull is not set to false, and
        /// length is left to the database.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_isbn", Name = "isbn", DbType = "varchar(32)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
        /// varchar(40), the widest of the code columns apart from Unity; same string comparison
        /// rules as Ean13.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_mpn", Name = "mpn", DbType = "varchar(40)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Mpn
        {
            get
            {
                return this._mpn;
            }
            set
            {
                if ((this._mpn != value))
                {
                    this.SendPropertyChanging();
                    this._mpn = value;
                    this.SendPropertyChanged("Mpn");
                }
            }
        }

        /// <summary>
        /// Signed flag like Indexed, non-nullable.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_isVirtual", Name = "is_virtual", DbType = "tinyint(1)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte IsVirtual
        {
            get
            {
                return this._isVirtual;
            }
            set
            {
                if ((this._isVirtual != value))
                {
                    this.SendPropertyChanging();
                    this._isVirtual = value;
                    this.SendPropertyChanged("IsVirtual");
                }
            }
        }

        /// <summary>
        /// varchar(64) string; null and empty are distinct values for the change check.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_location", Name = "location", DbType = "varchar(64)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Location
        {
            get
            {
                return this._location;
            }
            set
            {
                if ((this._location != value))
                {
                    this.SendPropertyChanging();
                    this._location = value;
                    this.SendPropertyChanged("Location");
                }
            }
        }

        /// <summary>
        /// uint, so negative minimums cannot be expressed; default 0 on a new instance.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_minimalQuantity", Name = "minimal_quantity", DbType = "int unsigned", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint MinimalQuantity
        {
            get
            {
                return this._minimalQuantity;
            }
            set
            {
                if ((this._minimalQuantity != value))
                {
                    this.SendPropertyChanging();
                    this._minimalQuantity = value;
                    this.SendPropertyChanged("MinimalQuantity");
                }
            }
        }

        /// <summary>
        /// Unsigned tinyint(1) as byte like Active, so negative values cannot be represented,
        /// unlike the sbyte flags.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_onlineOnly", Name = "online_only", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte OnlineOnly
        {
            get
            {
                return this._onlineOnly;
            }
            set
            {
                if ((this._onlineOnly != value))
                {
                    this.SendPropertyChanging();
                    this._onlineOnly = value;
                    this.SendPropertyChanged("OnlineOnly");
                }
            }
        }

        /// <summary>
        /// Same byte mapping as OnlineOnly and Active.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_onSale", Name = "on_sale", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte OnSale
        {
            get
            {
                return this._onSale;
            }
            set
            {
                if ((this._onSale != value))
                {
                    this.SendPropertyChanging();
                    this._onSale = value;
                    this.SendPropertyChanged("OnSale");
                }
            }
        }

        /// <summary>
        /// int unsigned held as uint, default 0.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_outOfStock", Name = "out_of_stock", DbType = "int unsigned", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint OutOfStock
        {
            get
            {
                return this._outOfStock;
            }
            set
            {
                if ((this._outOfStock != value))
                {
                    this.SendPropertyChanging();
                    this._outOfStock = value;
                    this.SendPropertyChanged("OutOfStock");
                }
            }
        }

        /// <summary>
        /// The only mapped column with no DbType, so LinqToDB derives the database type from the
        /// string property.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_productType", Name = "product_Type")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ProductType
        {
            get
            {
                return this._productType;
            }
            set
            {
                if ((this._productType != value))
                {
                    this.SendPropertyChanging();
                    this._productType = value;
                    this.SendPropertyChanged("ProductType");
                }
            }
        }

        /// <summary>
        /// uint column, non-nullable, default 0.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_packStockType", Name = "pack_stock_type", DbType = "int unsigned", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint PackStockType
        {
            get
            {
                return this._packStockType;
            }
            set
            {
                if ((this._packStockType != value))
                {
                    this.SendPropertyChanging();
                    this._packStockType = value;
                    this.SendPropertyChanged("PackStockType");
                }
            }
        }

        /// <summary>
        /// decimal(20,6); nothing here derives Price from WholesalePrice or UnitPriceRatio, each is
        /// set on its own.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_price", Name = "price", DbType = "decimal(20,6)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public decimal Price
        {
            get
            {
                return this._price;
            }
            set
            {
                if ((this._price != value))
                {
                    this.SendPropertyChanging();
                    this._price = value;
                    this.SendPropertyChanged("Price");
                }
            }
        }

        /// <summary>
        /// Signed int, unlike the uint counts, so negative quantities are representable; int(10) is
        /// a display width and the range is -2147483648 to 2147483647.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_quantity", Name = "quantity", DbType = "int(10)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                if ((this._quantity != value))
                {
                    this.SendPropertyChanging();
                    this._quantity = value;
                    this.SendPropertyChanged("Quantity");
                }
            }
        }

        /// <summary>
        /// Nullable sbyte: a NULL quantity_discount loads as null, distinct from 0 for the change
        /// check.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_quantityDiscount", Name = "quantity_discount", DbType = "tinyint(1)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Nullable<sbyte> QuantityDiscount
        {
            get
            {
                return this._quantityDiscount;
            }
            set
            {
                if ((this._quantityDiscount != value))
                {
                    this.SendPropertyChanging();
                    this._quantityDiscount = value;
                    this.SendPropertyChanged("QuantityDiscount");
                }
            }
        }

        /// <summary>
        /// varchar(32) string, separate from the lowercase reference members of ProductResume and
        /// ProductUpdate.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_reference", Name = "reference", DbType = "varchar(32)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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

        /// <summary>
        /// Signed tinyint(1) flag held as sbyte.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_showCondition", Name = "show_condition", DbType = "tinyint(1)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte ShowCondition
        {
            get
            {
                return this._showCondition;
            }
            set
            {
                if ((this._showCondition != value))
                {
                    this.SendPropertyChanging();
                    this._showCondition = value;
                    this.SendPropertyChanged("ShowCondition");
                }
            }
        }

        /// <summary>
        /// Same sbyte flag mapping as ShowCondition.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_showPrice", Name = "show_price", DbType = "tinyint(1)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte ShowPrice
        {
            get
            {
                return this._showPrice;
            }
            set
            {
                if ((this._showPrice != value))
                {
                    this.SendPropertyChanging();
                    this._showPrice = value;
                    this.SendPropertyChanged("ShowPrice");
                }
            }
        }

        /// <summary>
        /// uint column, non-nullable, default 0.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_state", Name = "state", DbType = "int unsigned", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint State
        {
            get
            {
                return this._state;
            }
            set
            {
                if ((this._state != value))
                {
                    this.SendPropertyChanging();
                    this._state = value;
                    this.SendPropertyChanged("State");
                }
            }
        }

        /// <summary>
        /// varchar(32) like Reference; the two are independent and never copied into each other
        /// here.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_supplierReference", Name = "supplier_reference", DbType = "varchar(32)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
        /// tinyint(4) is still a signed byte column, so the sbyte range -128 to 127 applies.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_textFields", Name = "text_fields", DbType = "tinyint(4)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte TextFields
        {
            get
            {
                return this._textFields;
            }
            set
            {
                if ((this._textFields != value))
                {
                    this.SendPropertyChanging();
                    this._textFields = value;
                    this.SendPropertyChanged("TextFields");
                }
            }
        }

        /// <summary>
        /// decimal(20,6) with the same decimal equality rule as the other measures: 2.5 and 2.50
        /// compare equal.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_unitPriceRatio", Name = "unit_price_ratio", DbType = "decimal(20,6)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public decimal UnitPriceRatio
        {
            get
            {
                return this._unitPriceRatio;
            }
            set
            {
                if ((this._unitPriceRatio != value))
                {
                    this.SendPropertyChanging();
                    this._unitPriceRatio = value;
                    this.SendPropertyChanged("UnitPriceRatio");
                }
            }
        }

        /// <summary>
        /// varchar(255), the widest string column here.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_unity", Name = "unity", DbType = "varchar(255)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Unity
        {
            get
            {
                return this._unity;
            }
            set
            {
                if ((this._unity != value))
                {
                    this.SendPropertyChanging();
                    this._unity = value;
                    this.SendPropertyChanged("Unity");
                }
            }
        }

        /// <summary>
        /// varchar(12), one shorter than Ean13; length is not enforced by the setter.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_upc", Name = "upc", DbType = "varchar(12)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
        /// Same tinyint(4) mapping and sbyte range as TextFields.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_uploadableFiles", Name = "uploadable_files", DbType = "tinyint(4)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte UploadableFiles
        {
            get
            {
                return this._uploadableFiles;
            }
            set
            {
                if ((this._uploadableFiles != value))
                {
                    this.SendPropertyChanging();
                    this._uploadableFiles = value;
                    this.SendPropertyChanged("UploadableFiles");
                }
            }
        }

        /// <summary>
        /// decimal(20,6) like the dimension columns.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_weight", Name = "weight", DbType = "decimal(20,6)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public decimal Weight
        {
            get
            {
                return this._weight;
            }
            set
            {
                if ((this._weight != value))
                {
                    this.SendPropertyChanging();
                    this._weight = value;
                    this.SendPropertyChanged("Weight");
                }
            }
        }

        /// <summary>
        /// Independent of Price; assigning one never notifies for the other.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_wholesalePrice", Name = "wholesale_price", DbType = "decimal(20,6)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public decimal WholesalePrice
        {
            get
            {
                return this._wholesalePrice;
            }
            set
            {
                if ((this._wholesalePrice != value))
                {
                    this.SendPropertyChanging();
                    this._wholesalePrice = value;
                    this.SendPropertyChanged("WholesalePrice");
                }
            }
        }

        /// <summary>
        /// Last of the dimension columns, same decimal(20,6) shape as Depth and Height.
        /// </summary>
        [LinqToDB.Mapping.Column(Storage = "_width", Name = "width", DbType = "decimal(20,6)", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public decimal Width
        {
            get
            {
                return this._width;
            }
            set
            {
                if ((this._width != value))
                {
                    this.SendPropertyChanging();
                    this._width = value;
                    this.SendPropertyChanged("Width");
                }
            }
        }

        #endregion

        #region Notification
        /// <summary>
        /// PropertyChanging fires before a mapped field changes and PropertyChanged after it, once
        /// per actual change.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Reuses the single static emptyChangingEventArgs, so listeners get an empty property name
        /// and learn which property changed only from the following PropertyChanged.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Creates new args for each call, carrying the name literal passed by the setter.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Static, so one instance with an empty property name is shared by all PsProduct objects
        /// and every changing event.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        #endregion
    }

}
