/*
 * Maps a cart-rule table and six related tables to plain objects that LinqToDB reads and writes,
 * and that also raise change notifications for anything bound to them. Each class keeps one
 * private field per column, and each Column attribute names that field through Storage. Each
 * public setter compares the incoming value with the stored one and acts only when they differ: it
 * raises PropertyChanging, writes the field, then raises PropertyChanged with the property's own
 * name. PsCartRule is the main row, keyed by an identity column. Five of the other classes pair a
 * cart-rule id with a second id in a composite key, and PsCartRuleProductRule has its own identity
 * key. Instances share no state except each class's static changing-event arguments.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Main cart-rule row, keyed only by IDCartRule. The other classes in this file refer to a rule
    /// by holding the same unsigned id value in their own id_cart_rule column; no navigation
    /// property joins them, so any join is written by the caller.
    /// </summary>
    [LinqToDB.Mapping.TableAttribute]
    public class PsCartRule : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region member

        /// <summary>
        /// Columns declared tinyint(1) unsigned are held as byte. The (1) is only a display width,
        /// so both the column and the field hold 0 to 255, and no setter in this class narrows that
        /// range.
        /// </summary>
        private byte _active;
        private byte _carrierRestriction;
        private byte _cartRuleRestriction;
        /// <summary>
        /// A new object starts with null here. The setter accepts null like any other value, and
        /// going from null to a string counts as a change that raises both events.
        /// </summary>
        private string _code;
        private byte _countryRestriction;
        /// <summary>
        /// Every DateTime field starts at DateTime.MinValue on a new object, because the
        /// constructor assigns nothing.
        /// </summary>
        private DateTime _dateAdd;
        private DateTime _dateFrom;
        private DateTime _dateTo;
        private DateTime _dateUpd;
        /// <summary>
        /// This is the only column in this class mapped without CanBeNull = false, so a null here
        /// is expected to round-trip as a database NULL.
        /// </summary>
        private string _description;
        /// <summary>
        /// Columns declared as signed tinyint(1) are held as sbyte, which ranges from -128 to 127.
        /// This differs from the unsigned byte flags above, so the two kinds cannot be assigned to
        /// each other without a cast.
        /// </summary>
        private sbyte _freeShipping;
        private uint _giftProduct;
        private uint _giftProductAttribute;
        private byte _groupRestriction;
        private byte _highlight;
        /// <summary>
        /// Backing field for the identity key. On a new object it holds 0 until a value is set or
        /// the row is read back.
        /// </summary>
        private uint _idCartRule;
        private uint _idCustomer;
        /// <summary>
        /// Money amounts use decimal to match the decimal(17,2) columns. That leaves 15 digits
        /// before the point and 2 after, for example 123456789012345.67.
        /// </summary>
        private decimal _minimumAmount;
        private uint _minimumAmountCurrency;
        private sbyte _minimumAmountShipping;
        private sbyte _minimumAmountTax;
        private byte _partialUse;
        private uint _priority;
        private byte _productRestriction;
        private uint _quantity;
        private uint _quantityPerUser;
        private decimal _reductionAmount;
        private uint _reductionCurrency;
        private byte _reductionExcludeSpecial;
        /// <summary>
        /// Matches decimal(5,2), which holds at most 999.99. The C# decimal can hold far more and
        /// more decimal places; the setter checks neither.
        /// </summary>
        private decimal _reductionPercent;
        /// <summary>
        /// This is the only signed int id-like field in the class. Unlike the uint fields, it can
        /// hold negative values, from -2147483648 upward.
        /// </summary>
        private int _reductionProduct;
        private byte _reductionTax;
        private byte _shopRestriction;

        #endregion member

        #region Contructeur

        /// <summary>
        /// The constructor leaves every field at its type default: 0 for numbers, null for strings
        /// and DateTime.MinValue for dates. Nothing raises events until a setter is used.
        /// </summary>
        public PsCartRule()
        {
        }

        #endregion Contructeur

        #region property

        /// <summary>
        /// Storage points this column at the _active field rather than at the property itself.
        /// CanBeNull = false declares the column non-nullable, and DebuggerNonUserCode marks the
        /// accessors as non-user code for the debugger.
        /// </summary>
        [Column(Storage = "_active", Name = "active", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte Active
        {
            get { return _active; }
            set
            {
                // Writing the value already stored returns without raising either event. Repeated
                // identical writes from a binding therefore stay silent.
                if (_active != value)
                {
                    // PropertyChanging is raised before the field is written, so a handler that
                    // reads Active at that point still sees the old value. PropertyChanged is
                    // raised only after the write, when the getter returns the new value.
                    SendPropertyChanging();
                    _active = value;
                    // The literal must match the property name exactly. If the property is renamed
                    // without updating this string, listeners keyed on the name stop seeing
                    // updates.
                    SendPropertyChanged("Active");
                }
            }
        }

        /// <summary>
        /// Follows the same byte flag pattern as Active, including the equality guard and the event
        /// order.
        /// </summary>
        [Column(Storage = "_carrierRestriction", Name = "carrier_restriction", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte CarrierRestriction
        {
            get { return _carrierRestriction; }
            set
            {
                if (_carrierRestriction != value)
                {
                    SendPropertyChanging();
                    _carrierRestriction = value;
                    SendPropertyChanged("CarrierRestriction");
                }
            }
        }

        [Column(Storage = "_cartRuleRestriction", Name = "cart_rule_restriction", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte CartRuleRestriction
        {
            get { return _cartRuleRestriction; }
            set
            {
                if (_cartRuleRestriction != value)
                {
                    SendPropertyChanging();
                    _cartRuleRestriction = value;
                    SendPropertyChanged("CartRuleRestriction");
                }
            }
        }

        /// <summary>
        /// varchar(254) is not enforced here. A longer string is stored in the field and raises
        /// events like any other, and any length limit applies only when the value reaches the
        /// database.
        /// </summary>
        [Column(Storage = "_code", Name = "code", DbType = "varchar(254)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Code
        {
            get { return _code; }
            set
            {
                // String != compares content ordinally. A different string object with the same
                // characters is not a change, while "ABC" replacing "abc" is a change and raises
                // both events.
                if (_code != value)
                {
                    SendPropertyChanging();
                    _code = value;
                    SendPropertyChanged("Code");
                }
            }
        }

        [Column(Storage = "_countryRestriction", Name = "country_restriction", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte CountryRestriction
        {
            get { return _countryRestriction; }
            set
            {
                if (_countryRestriction != value)
                {
                    SendPropertyChanging();
                    _countryRestriction = value;
                    SendPropertyChanged("CountryRestriction");
                }
            }
        }

        /// <summary>
        /// This date and the three below are mapped as non-nullable datetime. None of the setters
        /// derives one date from another, so DateUpd does not move when other properties change.
        /// </summary>
        [Column(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
        public DateTime DateAdd
        {
            get { return _dateAdd; }
            set
            {
                // DateTime equality compares ticks only and ignores Kind. Replacing a value with
                // the same instant marked Utc instead of Local therefore raises no events.
                if (_dateAdd != value)
                {
                    SendPropertyChanging();
                    _dateAdd = value;
                    SendPropertyChanged("DateAdd");
                }
            }
        }

        [Column(Storage = "_dateFrom", Name = "date_from", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
        public DateTime DateFrom
        {
            get { return _dateFrom; }
            set
            {
                // No check ties DateFrom to DateTo. Either can be set to a moment after the other
                // without error.
                if (_dateFrom != value)
                {
                    SendPropertyChanging();
                    _dateFrom = value;
                    SendPropertyChanged("DateFrom");
                }
            }
        }

        [Column(Storage = "_dateTo", Name = "date_to", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
        public DateTime DateTo
        {
            get { return _dateTo; }
            set
            {
                if (_dateTo != value)
                {
                    SendPropertyChanging();
                    _dateTo = value;
                    SendPropertyChanged("DateTo");
                }
            }
        }

        [Column(Storage = "_dateUpd", Name = "date_upd", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
        public DateTime DateUpd
        {
            get { return _dateUpd; }
            set
            {
                if (_dateUpd != value)
                {
                    SendPropertyChanging();
                    _dateUpd = value;
                    SendPropertyChanged("DateUpd");
                }
            }
        }

        /// <summary>
        /// Text column that may be null. As with Code, the equality guard treats null to null as no
        /// change and null to empty as a change.
        /// </summary>
        [Column(Storage = "_description", Name = "description", DbType = "text")]
        [DebuggerNonUserCode]
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    SendPropertyChanging();
                    _description = value;
                    SendPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Signed flag held as sbyte. The guard compares the numeric value, so switching from 1 to
        /// -1 is a change.
        /// </summary>
        [Column(Storage = "_freeShipping", Name = "free_shipping", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public sbyte FreeShipping
        {
            get { return _freeShipping; }
            set
            {
                if (_freeShipping != value)
                {
                    SendPropertyChanging();
                    _freeShipping = value;
                    SendPropertyChanged("FreeShipping");
                }
            }
        }

        /// <summary>
        /// The gift product id is an unsigned int, so it cannot be negative. A value of 0 is an
        /// ordinary value here, and nothing in this class treats it specially.
        /// </summary>
        [Column(Storage = "_giftProduct", Name = "gift_product", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint GiftProduct
        {
            get { return _giftProduct; }
            set
            {
                if (_giftProduct != value)
                {
                    SendPropertyChanging();
                    _giftProduct = value;
                    SendPropertyChanged("GiftProduct");
                }
            }
        }

        /// <summary>
        /// Held alongside GiftProduct as a second unsigned id. The two are set independently, and
        /// nothing here keeps them consistent.
        /// </summary>
        [Column(Storage = "_giftProductAttribute", Name = "gift_product_attribute", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint GiftProductAttribute
        {
            get { return _giftProductAttribute; }
            set
            {
                if (_giftProductAttribute != value)
                {
                    SendPropertyChanging();
                    _giftProductAttribute = value;
                    SendPropertyChanged("GiftProductAttribute");
                }
            }
        }

        /// <summary>
        /// Byte flag following the same guard-then-notify pattern as the other restriction
        /// properties.
        /// </summary>
        [Column(Storage = "_groupRestriction", Name = "group_restriction", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte GroupRestriction
        {
            get { return _groupRestriction; }
            set
            {
                if (_groupRestriction != value)
                {
                    SendPropertyChanging();
                    _groupRestriction = value;
                    SendPropertyChanged("GroupRestriction");
                }
            }
        }

        [Column(Storage = "_highlight", Name = "highlight", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte Highlight
        {
            get { return _highlight; }
            set
            {
                if (_highlight != value)
                {
                    SendPropertyChanging();
                    _highlight = value;
                    SendPropertyChanged("Highlight");
                }
            }
        }

        /// <summary>
        /// IsPrimaryKey with IsIdentity marks this as the database-generated key. It is the only
        /// key column in this class, so rows are identified by this value alone.
        /// </summary>
        [Column(Storage = "_idCartRule", Name = "id_cart_rule", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCartRule
        {
            get { return _idCartRule; }
            set
            {
                // Assigning an id directly still raises both events. Code that copies a row's id
                // into a new object will therefore notify listeners as well.
                if (_idCartRule != value)
                {
                    SendPropertyChanging();
                    _idCartRule = value;
                    SendPropertyChanged("IDCartRule");
                }
            }
        }

        /// <summary>
        /// Unsigned customer id, with no default other than 0 on a new object.
        /// </summary>
        [Column(Storage = "_idCustomer", Name = "id_customer", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCustomer
        {
            get { return _idCustomer; }
            set
            {
                if (_idCustomer != value)
                {
                    SendPropertyChanging();
                    _idCustomer = value;
                    SendPropertyChanged("IDCustomer");
                }
            }
        }

        /// <summary>
        /// Stored with two decimal places in the column, while the property keeps whatever scale is
        /// assigned.
        /// </summary>
        [Column(Storage = "_minimumAmount", Name = "minimum_amount", DbType = "decimal(17,2)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public decimal MinimumAmount
        {
            get { return _minimumAmount; }
            set
            {
                // Decimal equality ignores scale, so replacing 10.5m with 10.50m is not a change
                // and raises no events, even though the two values print differently.
                if (_minimumAmount != value)
                {
                    SendPropertyChanging();
                    _minimumAmount = value;
                    SendPropertyChanged("MinimumAmount");
                }
            }
        }

        /// <summary>
        /// Unsigned id stored next to MinimumAmount. Nothing here converts amounts between
        /// currencies.
        /// </summary>
        [Column(Storage = "_minimumAmountCurrency", Name = "minimum_amount_currency", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint MinimumAmountCurrency
        {
            get { return _minimumAmountCurrency; }
            set
            {
                if (_minimumAmountCurrency != value)
                {
                    SendPropertyChanging();
                    _minimumAmountCurrency = value;
                    SendPropertyChanged("MinimumAmountCurrency");
                }
            }
        }

        /// <summary>
        /// This signed flag and MinimumAmountTax below use sbyte, while the other flags in this
        /// class use byte.
        /// </summary>
        [Column(Storage = "_minimumAmountShipping", Name = "minimum_amount_shipping", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public sbyte MinimumAmountShipping
        {
            get { return _minimumAmountShipping; }
            set
            {
                if (_minimumAmountShipping != value)
                {
                    SendPropertyChanging();
                    _minimumAmountShipping = value;
                    SendPropertyChanged("MinimumAmountShipping");
                }
            }
        }

        [Column(Storage = "_minimumAmountTax", Name = "minimum_amount_tax", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public sbyte MinimumAmountTax
        {
            get { return _minimumAmountTax; }
            set
            {
                if (_minimumAmountTax != value)
                {
                    SendPropertyChanging();
                    _minimumAmountTax = value;
                    SendPropertyChanged("MinimumAmountTax");
                }
            }
        }

        /// <summary>
        /// Byte flag, 0 to 255, using the same setter pattern as the rest.
        /// </summary>
        [Column(Storage = "_partialUse", Name = "partial_use", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte PartialUse
        {
            get { return _partialUse; }
            set
            {
                if (_partialUse != value)
                {
                    SendPropertyChanging();
                    _partialUse = value;
                    SendPropertyChanged("PartialUse");
                }
            }
        }

        /// <summary>
        /// Unsigned, so the lowest value is 0. Comparisons between rules by priority happen outside
        /// this class.
        /// </summary>
        [Column(Storage = "_priority", Name = "priority", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint Priority
        {
            get { return _priority; }
            set
            {
                if (_priority != value)
                {
                    SendPropertyChanging();
                    _priority = value;
                    SendPropertyChanged("Priority");
                }
            }
        }

        [Column(Storage = "_productRestriction", Name = "product_restriction", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte ProductRestriction
        {
            get { return _productRestriction; }
            set
            {
                if (_productRestriction != value)
                {
                    SendPropertyChanging();
                    _productRestriction = value;
                    SendPropertyChanged("ProductRestriction");
                }
            }
        }

        /// <summary>
        /// Being uint, this count cannot hold a negative number. Subtracting 1 from 0 wraps to
        /// 4294967295 in an unchecked context, or throws OverflowException in a checked one, before
        /// the value ever reaches this setter.
        /// </summary>
        [Column(Storage = "_quantity", Name = "quantity", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint Quantity
        {
            get { return _quantity; }
            set
            {
                if (_quantity != value)
                {
                    SendPropertyChanging();
                    _quantity = value;
                    SendPropertyChanged("Quantity");
                }
            }
        }

        /// <summary>
        /// This is an unsigned count like Quantity, and the setter enforces no relation between the
        /// two.
        /// </summary>
        [Column(Storage = "_quantityPerUser", Name = "quantity_per_user", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint QuantityPerUser
        {
            get { return _quantityPerUser; }
            set
            {
                if (_quantityPerUser != value)
                {
                    SendPropertyChanging();
                    _quantityPerUser = value;
                    SendPropertyChanged("QuantityPerUser");
                }
            }
        }

        /// <summary>
        /// Amount column with the same decimal(17,2) shape as MinimumAmount, so the same scale
        /// rules apply.
        /// </summary>
        [Column(Storage = "_reductionAmount", Name = "reduction_amount", DbType = "decimal(17,2)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public decimal ReductionAmount
        {
            get { return _reductionAmount; }
            set
            {
                // The same scale-insensitive decimal comparison as MinimumAmount applies. Writing
                // 5m over 5.00m raises nothing.
                if (_reductionAmount != value)
                {
                    SendPropertyChanging();
                    _reductionAmount = value;
                    SendPropertyChanged("ReductionAmount");
                }
            }
        }

        /// <summary>
        /// Unsigned id paired with ReductionAmount, set independently of it.
        /// </summary>
        [Column(Storage = "_reductionCurrency", Name = "reduction_currency", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint ReductionCurrency
        {
            get { return _reductionCurrency; }
            set
            {
                if (_reductionCurrency != value)
                {
                    SendPropertyChanging();
                    _reductionCurrency = value;
                    SendPropertyChanged("ReductionCurrency");
                }
            }
        }

        /// <summary>
        /// Byte flag using the same change guard as the other flags.
        /// </summary>
        [Column(Storage = "_reductionExcludeSpecial", Name = "reduction_exclude_special", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte ReductionExcludeSpecial
        {
            get { return _reductionExcludeSpecial; }
            set
            {
                if (_reductionExcludeSpecial != value)
                {
                    SendPropertyChanging();
                    _reductionExcludeSpecial = value;
                    SendPropertyChanged("ReductionExcludeSpecial");
                }
            }
        }

        /// <summary>
        /// decimal(5,2) keeps at most two decimals and three integer digits. For example, 12.345 is
        /// stored in the field as given, but the column scale holds only two places.
        /// </summary>
        [Column(Storage = "_reductionPercent", Name = "reduction_percent", DbType = "decimal(5,2)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public decimal ReductionPercent
        {
            get { return _reductionPercent; }
            set
            {
                // The scale-insensitive comparison applies here too. Setting 20m over 20.00m
                // raises no events.
                if (_reductionPercent != value)
                {
                    SendPropertyChanging();
                    _reductionPercent = value;
                    SendPropertyChanged("ReductionPercent");
                }
            }
        }

        /// <summary>
        /// Declared int(10), where the 10 is a display width; the field is a signed int. Negative
        /// values are accepted here, unlike the unsigned ids in this class.
        /// </summary>
        [Column(Storage = "_reductionProduct", Name = "reduction_product", DbType = "int(10)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int ReductionProduct
        {
            get { return _reductionProduct; }
            set
            {
                if (_reductionProduct != value)
                {
                    SendPropertyChanging();
                    _reductionProduct = value;
                    SendPropertyChanged("ReductionProduct");
                }
            }
        }

        /// <summary>
        /// Byte flag; its events carry the name "ReductionTax".
        /// </summary>
        [Column(Storage = "_reductionTax", Name = "reduction_tax", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte ReductionTax
        {
            get { return _reductionTax; }
            set
            {
                if (_reductionTax != value)
                {
                    SendPropertyChanging();
                    _reductionTax = value;
                    SendPropertyChanged("ReductionTax");
                }
            }
        }

        /// <summary>
        /// This is the last mapped column of PsCartRule and follows the same pattern as the other
        /// byte flags.
        /// </summary>
        [Column(Storage = "_shopRestriction", Name = "shop_restriction", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte ShopRestriction
        {
            get { return _shopRestriction; }
            set
            {
                if (_shopRestriction != value)
                {
                    SendPropertyChanging();
                    _shopRestriction = value;
                    SendPropertyChanged("ShopRestriction");
                }
            }
        }

        #endregion property

        #region attribut

        /// <summary>
        /// Both events stay null until something subscribes. The senders below check for that
        /// before raising.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter in this class routes through here before writing its field. Being protected
        /// virtual, a subclass can override it to add or suppress the pre-change notification for
        /// all properties at once.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // With no subscribers the event field is null. This check skips raising the event in
            // that case instead of invoking a null delegate.
            if ((PropertyChanging != null))
            {
                // The same static args object is passed for every property. Handlers therefore
                // cannot tell from the arguments which property is about to change, only that one
                // is.
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Called after the field is written, with the name each setter passes as a literal.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                // A new PropertyChangedEventArgs is created on each call because it carries the
                // specific property name, unlike the shared changing args.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Static, so one instance serves every PsCartRule object. It is created once when the
        /// class is first used and never replaced.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        #endregion attribut
    }

    /// <summary>
    /// Table des transporteurs autorisés pour le panier.
    /// </summary>
    [LinqToDB.Mapping.TableAttribute]
    public class PsCartRuleCarrier : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region member

        /// <summary>
        /// Link row allowing one carrier id for one cart-rule id. Both fields are key columns, so
        /// the pair identifies the row.
        /// </summary>
        private uint _idCarrier;
        private uint _idCartRule;

        #endregion member

        #region Contructeur

        /// <summary>
        /// Leaves both ids at 0 until they are set.
        /// </summary>
        public PsCartRuleCarrier()
        {
        }

        #endregion Contructeur

        #region property

        /// <summary>
        /// Both properties carry IsPrimaryKey and neither is an identity, so the key is the
        /// composite of the two ids and both values come from the caller.
        /// </summary>
        [Column(Storage = "_idCarrier", Name = "id_carrier", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCarrier
        {
            get { return _idCarrier; }
            set
            {
                // Changing either key field raises the events like any other property. The guard
                // still skips identical writes.
                if (_idCarrier != value)
                {
                    SendPropertyChanging();
                    _idCarrier = value;
                    SendPropertyChanged("IDCarrier");
                }
            }
        }

        [Column(Storage = "_idCartRule", Name = "id_cart_rule", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCartRule
        {
            get { return _idCartRule; }
            set
            {
                if (_idCartRule != value)
                {
                    SendPropertyChanging();
                    _idCartRule = value;
                    SendPropertyChanged("IDCartRule");
                }
            }
        }

        #endregion property

        #region attribut

        /// <summary>
        /// PsCartRuleCarrier declares its own events and helpers, so its subscribers are
        /// independent of those on the other classes.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The pre-change hook for this class, with the same null check and shared args as in
        /// PsCartRule.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raises PropertyChanged with a new args object carrying the property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared across all PsCartRuleCarrier objects only; each class in this file has its own
        /// copy.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        #endregion attribut
    }

    /// <summary>
    /// Permet de gérer les combinaisons de bons de réduction pour le panier.
    /// </summary>
    [LinqToDB.Mapping.TableAttribute]
    public class PsCartRuleCombination : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region member

        /// <summary>
        /// Holds two cart-rule ids that together form the key. The key is the ordered pair, so (1,
        /// 2) and (2, 1) are distinct as far as this class and its mapping go.
        /// </summary>
        private uint _idCartRule1;
        private uint _idCartRule2;

        #endregion member

        #region Contructeur

        /// <summary>
        /// Both ids start at 0.
        /// </summary>
        public PsCartRuleCombination()
        {
        }

        #endregion Contructeur

        #region property

        /// <summary>
        /// First half of the composite key. Nothing here requires it to be smaller than, or
        /// different from, IDCartRule2.
        /// </summary>
        [Column(Storage = "_idCartRule1", Name = "id_cart_rule_1", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCartRule1
        {
            get { return _idCartRule1; }
            set
            {
                if (_idCartRule1 != value)
                {
                    SendPropertyChanging();
                    _idCartRule1 = value;
                    SendPropertyChanged("IDCartRule1");
                }
            }
        }

        /// <summary>
        /// Second half of the composite key, using the same setter pattern.
        /// </summary>
        [Column(Storage = "_idCartRule2", Name = "id_cart_rule_2", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCartRule2
        {
            get { return _idCartRule2; }
            set
            {
                if (_idCartRule2 != value)
                {
                    SendPropertyChanging();
                    _idCartRule2 = value;
                    SendPropertyChanged("IDCartRule2");
                }
            }
        }

        #endregion property

        #region attribut

        /// <summary>
        /// These events are used only by the two setters above, through the helpers below.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The pre-change hook for PsCartRuleCombination, with the same null check and shared args
        /// as in PsCartRule.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Sends the name of whichever id changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// One changing-args instance shared by all PsCartRuleCombination objects.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        #endregion attribut
    }

    /// <summary>
    /// Table des pays concernés par le bon de réduction.
    /// </summary>
    [LinqToDB.Mapping.TableAttribute]
    public class PsCartRuleCountry : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region member

        /// <summary>
        /// Link row between a cart-rule id and a country id, keyed on both.
        /// </summary>
        private uint _idCartRule;
        private uint _idCountry;

        #endregion member

        #region Contructeur

        /// <summary>
        /// Both ids start at 0.
        /// </summary>
        public PsCartRuleCountry()
        {
        }

        #endregion Contructeur

        #region property

        /// <summary>
        /// Part of the composite key with IDCountry. Setting it on a loaded object changes which
        /// key the object carries in memory.
        /// </summary>
        [Column(Storage = "_idCartRule", Name = "id_cart_rule", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCartRule
        {
            get { return _idCartRule; }
            set
            {
                if (_idCartRule != value)
                {
                    SendPropertyChanging();
                    _idCartRule = value;
                    SendPropertyChanged("IDCartRule");
                }
            }
        }

        /// <summary>
        /// The other half of the key; the row is unique per (cart rule, country) pair.
        /// </summary>
        [Column(Storage = "_idCountry", Name = "id_country", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCountry
        {
            get { return _idCountry; }
            set
            {
                if (_idCountry != value)
                {
                    SendPropertyChanging();
                    _idCountry = value;
                    SendPropertyChanged("IDCountry");
                }
            }
        }

        #endregion property

        #region attribut

        /// <summary>
        /// Events specific to PsCartRuleCountry.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called before either id is written.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Called after either id is written.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared by all PsCartRuleCountry objects.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        #endregion attribut
    }

    /// <summary>
    /// Groupes clients éligibles au bon de réduction.
    /// </summary>
    [LinqToDB.Mapping.TableAttribute]
    public class PsCartRuleGroup : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region member

        /// <summary>
        /// Link row between a cart-rule id and a group id, keyed on both, so each pair can appear
        /// once.
        /// </summary>
        private uint _idCartRule;
        private uint _idGroup;

        #endregion member

        #region Contructeur

        /// <summary>
        /// Both ids start at 0.
        /// </summary>
        public PsCartRuleGroup()
        {
        }

        #endregion Contructeur

        #region property

        /// <summary>
        /// First half of the composite key, alongside IDGroup.
        /// </summary>
        [Column(Storage = "_idCartRule", Name = "id_cart_rule", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCartRule
        {
            get { return _idCartRule; }
            set
            {
                if (_idCartRule != value)
                {
                    SendPropertyChanging();
                    _idCartRule = value;
                    SendPropertyChanged("IDCartRule");
                }
            }
        }

        /// <summary>
        /// Second half of the composite key.
        /// </summary>
        [Column(Storage = "_idGroup", Name = "id_group", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDGroup
        {
            get { return _idGroup; }
            set
            {
                if (_idGroup != value)
                {
                    SendPropertyChanging();
                    _idGroup = value;
                    SendPropertyChanged("IDGroup");
                }
            }
        }

        #endregion property

        #region attribut

        /// <summary>
        /// Events specific to PsCartRuleGroup.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The pre-change hook used by both setters of this class.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the property name passed by the caller.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared by all PsCartRuleGroup objects.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        #endregion attribut
    }

    /// <summary>
    /// Nom des bons de réduction selon la langue.
    /// </summary>
    [LinqToDB.Mapping.TableAttribute]
    public class PsCartRuleLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region member

        /// <summary>
        /// Key fields plus one text value. There is one name per (cart rule, language) pair, so a
        /// rule shown in three languages needs three objects.
        /// </summary>
        private uint _idCartRule;
        private uint _idLang;
        private string _name;

        #endregion member

        #region Contructeur

        /// <summary>
        /// Ids start at 0 and Name starts as null.
        /// </summary>
        public PsCartRuleLang()
        {
        }

        #endregion Contructeur

        #region property

        /// <summary>
        /// First half of the composite key, alongside IDLang.
        /// </summary>
        [Column(Storage = "_idCartRule", Name = "id_cart_rule", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCartRule
        {
            get { return _idCartRule; }
            set
            {
                if (_idCartRule != value)
                {
                    SendPropertyChanging();
                    _idCartRule = value;
                    SendPropertyChanged("IDCartRule");
                }
            }
        }

        /// <summary>
        /// Second half of the composite key. Together with IDCartRule it selects exactly one name.
        /// </summary>
        [Column(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDLang
        {
            get { return _idLang; }
            set
            {
                if (_idLang != value)
                {
                    SendPropertyChanging();
                    _idLang = value;
                    SendPropertyChanged("IDLang");
                }
            }
        }

        /// <summary>
        /// Declared non-nullable varchar(254), but the field starts as null and the setter accepts
        /// null or longer strings without checks.
        /// </summary>
        [Column(Storage = "_name", Name = "name", DbType = "varchar(254)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Name
        {
            get { return _name; }
            set
            {
                // Ordinal string comparison decides whether events fire, so a case-only edit
                // counts as a change.
                if (_name != value)
                {
                    SendPropertyChanging();
                    _name = value;
                    SendPropertyChanged("Name");
                }
            }
        }

        #endregion property

        #region attribut

        /// <summary>
        /// Events specific to PsCartRuleLang.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called before any of the three fields is written.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Called after the write, carrying "IDCartRule", "IDLang" or "Name".
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared by all PsCartRuleLang objects.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        #endregion attribut
    }

    /// <summary>
    /// Règles produit rattachées à un groupe de règles des bons de réduction.
    /// </summary>
    [LinqToDB.Mapping.TableAttribute]
    public class PsCartRuleProductRule : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region member

        /// <summary>
        /// Unlike the link classes above, this row has a single identity key. The group id is an
        /// ordinary column, so many rows can carry the same group id.
        /// </summary>
        private uint _idProductRule;
        private uint _idProductRuleGroup;

        #endregion member

        #region Contructeur

        /// <summary>
        /// Both ids start at 0. The identity key stays 0 on a new object until it is set or read
        /// back.
        /// </summary>
        public PsCartRuleProductRule()
        {
        }

        #endregion Contructeur

        #region property

        /// <summary>
        /// Only this column is the key, and it is database-generated like IDCartRule in PsCartRule.
        /// </summary>
        [Column(Storage = "_idProductRule", Name = "id_product_rule", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDProductRule
        {
            get { return _idProductRule; }
            set
            {
                if (_idProductRule != value)
                {
                    SendPropertyChanging();
                    _idProductRule = value;
                    SendPropertyChanged("IDProductRule");
                }
            }
        }

        /// <summary>
        /// A plain non-key column. Duplicates across rows are allowed by this mapping, which is
        /// what lets several product rules share one group.
        /// </summary>
        [Column(Storage = "_idProductRuleGroup", Name = "id_product_rule_group", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDProductRuleGroup
        {
            get { return _idProductRuleGroup; }
            set
            {
                if (_idProductRuleGroup != value)
                {
                    SendPropertyChanging();
                    _idProductRuleGroup = value;
                    SendPropertyChanged("IDProductRuleGroup");
                }
            }
        }

        #endregion property

        #region attribut

        /// <summary>
        /// Events specific to PsCartRuleProductRule.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The pre-change hook for both setters of this class.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Sends "IDProductRule" or "IDProductRuleGroup" after the field changes.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared by all PsCartRuleProductRule objects, created once for the class.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        #endregion attribut
    }
}
