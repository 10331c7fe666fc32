/*
 * Maps an order row for LinqToDB. Each column-bound property keeps its value in the private field
 * named by the attribute's Storage value, and announces real changes through
 * INotifyPropertyChanging and INotifyPropertyChanged. Every column setter follows the same order:
 * compare with the current value and return quietly if equal, raise PropertyChanging with a shared
 * nameless argument, store, then raise PropertyChanged with the property's name. Three extra
 * string properties carry no Column attribute and raise no events. Two small classes at the end
 * hold an order id with a state, and an order id with a reference, as plain public fields without
 * mapping attributes.
 */
using System;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    using global::LinqToDB.Mapping;

    [Table]
    public class PsOrders : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every instance and every property, and built with an empty name, so a
        /// PropertyChanging handler learns only that something on the sender is about to change,
        /// not what.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        private decimal _carrierTaxRate;
        private decimal _conversionRate;
        private uint _currentState;
        /// <summary>
        /// Until they are assigned, the DateTime fields of a new instance hold DateTime.MinValue,
        /// and the numeric fields hold zero.
        /// </summary>
        private DateTime _dateAdd;
        private DateTime _dateUpd;
        private DateTime _deliveryDate;
        private uint _deliveryNumber;
        private byte _gift;
        /// <summary>
        /// _giftMessage, _module and _reference back the only columns here without CanBeNull =
        /// false, and they start as null. _payment and _secureKey also start as null even though
        /// their columns are declared not nullable, so a fresh instance differs from that
        /// declaration until both are set.
        /// </summary>
        private string _giftMessage;
        private uint _idAddressDelivery;
        private uint _idAddressInvoice;
        private uint _idCarrier;
        private uint _idCart;
        private uint _idCurrency;
        private uint _idCustomer;
        private uint _idLang;
        private uint _idOrder;
        private uint _idShop;
        private uint _idShopGroup;
        private DateTime _invoiceDate;
        private uint _invoiceNumber;
        private sbyte _mobileTheme;
        private string _module;
        private string _payment;
        private byte _recyclable;
        private string _reference;
        private sbyte _roundMode;
        private sbyte _roundType;
        private string _secureKey;
        private decimal _totalDiscounts;
        private decimal _totalDiscountsTaxExcl;
        private decimal _totalDiscountsTaxIncl;
        private decimal _totalPaid;
        private decimal _totalPaidReal;
        private decimal _totalPaidTaxExcl;
        private decimal _totalPaidTaxIncl;
        private decimal _totalProducts;
        private decimal _totalProductsWT;
        private decimal _totalShipping;
        private decimal _totalShippingTaxExcl;
        private decimal _totalShippingTaxIncl;
        private decimal _totalWrapping;
        private decimal _totalWrappingTaxExcl;
        private decimal _totalWrappingTaxIncl;
        private uint _valid;
        /// <summary>
        /// These three start as empty strings rather than null, so reading them on a fresh instance
        /// never yields null unless null is assigned.
        /// </summary>
        private string cart_URL = string.Empty;
        private string mail_Invoice_numbers = string.Empty;
        private string tracking_Number = string.Empty;

        /// <summary>
        /// Unlike the mapped properties below, these three have no Column attribute, no equality
        /// check and no events, so assigning them never notifies listeners.
        /// </summary>
        public string Cart_URL
        {
            get => this.cart_URL;
            set => this.cart_URL = value;
        }
        public string Mail_Invoice_numbers
        {
            get => this.mail_Invoice_numbers;
            set => this.mail_Invoice_numbers = value;
        }

        public string Tracking_Number
        {
            get => this.tracking_Number;
            set => this.tracking_Number = value;
        }


        /// <summary>
        /// Builds a fixed French label followed by the order id; for example, order 42 gives
        /// "Commande numéro : 42", and a fresh instance gives the label followed by 0.
        /// </summary>
        public override string ToString()
        {
            return "Commande numéro : " + this._idOrder.ToString();
        }


        public PsOrders()
        {
        }

        /// <summary>
        /// decimal(10,3) keeps three digits after the point and seven before it, so 19.6 is stored
        /// as 19.600 and 12345678.5 exceeds the column's range.
        /// </summary>
        [Column(Storage = "_carrierTaxRate", Name = "carrier_tax_rate", DbType = "decimal(10,3)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal CarrierTaxRate
        {
            get => this._carrierTaxRate;
            set
            {
                // Decimal comparison is by numeric value, so assigning 5.0m when 5.00m is stored
                // counts as no change and raises neither event.
                if ((this._carrierTaxRate != value))
                {
                    // PropertyChanging fires before the field is written, so a handler that reads
                    // the property still sees the old value. PropertyChanged fires after the
                    // write, when the getter already returns the new one.
                    this.SendPropertyChanging();
                    this._carrierTaxRate = value;
                    this.SendPropertyChanged("CarrierTaxRate");
                }
            }
        }

        /// <summary>
        /// decimal(13,6) allows seven digits before the point and six after it; a rate such as
        /// 1.234567 fits exactly, while a seventh decimal does not.
        /// </summary>
        [Column(Storage = "_conversionRate", Name = "conversion_rate", DbType = "decimal(13,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal ConversionRate
        {
            get => this._conversionRate;
            set
            {
                if ((this._conversionRate != value))
                {
                    this.SendPropertyChanging();
                    this._conversionRate = value;
                    this.SendPropertyChanged("ConversionRate");
                }
            }
        }

        /// <summary>
        /// The column is an unsigned int, which matches the 0 to 4294967295 range of uint, so no
        /// conversion can go negative. The idorder class below carries the same column under its
        /// database name.
        /// </summary>
        [Column(Storage = "_currentState", Name = "current_state", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint CurrentState
        {
            get => this._currentState;
            set
            {
                if ((this._currentState != value))
                {
                    this.SendPropertyChanging();
                    this._currentState = value;
                    this.SendPropertyChanged("CurrentState");
                }
            }
        }

        /// <summary>
        /// DateTime inequality compares ticks only and ignores Kind. Replacing a Local value with a
        /// Utc value that has the same ticks therefore raises no events and keeps the old Kind.
        /// </summary>
        [Column(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public DateTime DateAdd
        {
            get => this._dateAdd;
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

        [Column(Storage = "_dateUpd", Name = "date_upd", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public DateTime DateUpd
        {
            get => this._dateUpd;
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
        /// The column is declared not nullable and the type cannot be null, so an order with no
        /// delivery yet still holds a date; on a fresh instance that date is DateTime.MinValue.
        /// </summary>
        [Column(Storage = "_deliveryDate", Name = "delivery_date", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public DateTime DeliveryDate
        {
            get => this._deliveryDate;
            set
            {
                if ((this._deliveryDate != value))
                {
                    this.SendPropertyChanging();
                    this._deliveryDate = value;
                    this.SendPropertyChanged("DeliveryDate");
                }
            }
        }

        [Column(Storage = "_deliveryNumber", Name = "delivery_number", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint DeliveryNumber
        {
            get => this._deliveryNumber;
            set
            {
                if ((this._deliveryNumber != value))
                {
                    this.SendPropertyChanging();
                    this._deliveryNumber = value;
                    this.SendPropertyChanged("DeliveryNumber");
                }
            }
        }

        /// <summary>
        /// The column is an unsigned tinyint, which matches byte's 0 to 255. The property treats
        /// the value as a number, not a bool, so any value in that range is accepted.
        /// </summary>
        [Column(Storage = "_gift", Name = "gift", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte Gift
        {
            get => this._gift;
            set
            {
                if ((this._gift != value))
                {
                    this.SendPropertyChanging();
                    this._gift = value;
                    this.SendPropertyChanged("Gift");
                }
            }
        }

        /// <summary>
        /// String inequality compares contents, so assigning a different string object with the
        /// same characters raises nothing. Going from null to the empty string does count as a
        /// change and raises both events.
        /// </summary>
        [Column(Storage = "_giftMessage", Name = "gift_message", DbType = "text")]
        [DebuggerNonUserCode()]
        public string GiftMessage
        {
            get => this._giftMessage;
            set
            {
                if ((this._giftMessage != value))
                {
                    this.SendPropertyChanging();
                    this._giftMessage = value;
                    this.SendPropertyChanged("GiftMessage");
                }
            }
        }

        /// <summary>
        /// The delivery and invoice address ids are separate columns with independent setters.
        /// Nothing here requires them to match or to differ.
        /// </summary>
        [Column(Storage = "_idAddressDelivery", Name = "id_address_delivery", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDAddressDelivery
        {
            get => this._idAddressDelivery;
            set
            {
                if ((this._idAddressDelivery != value))
                {
                    this.SendPropertyChanging();
                    this._idAddressDelivery = value;
                    this.SendPropertyChanged("IDAddressDelivery");
                }
            }
        }

        [Column(Storage = "_idAddressInvoice", Name = "id_address_invoice", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDAddressInvoice
        {
            get => this._idAddressInvoice;
            set
            {
                if ((this._idAddressInvoice != value))
                {
                    this.SendPropertyChanging();
                    this._idAddressInvoice = value;
                    this.SendPropertyChanged("IDAddressInvoice");
                }
            }
        }

        [Column(Storage = "_idCarrier", Name = "id_carrier", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDCarrier
        {
            get => this._idCarrier;
            set
            {
                if ((this._idCarrier != value))
                {
                    this.SendPropertyChanging();
                    this._idCarrier = value;
                    this.SendPropertyChanged("IDCarrier");
                }
            }
        }

        /// <summary>
        /// The cart id has no checks beyond the equality test; zero, the default, is accepted like
        /// any other value.
        /// </summary>
        [Column(Storage = "_idCart", Name = "id_cart", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDCart
        {
            get => this._idCart;
            set
            {
                if ((this._idCart != value))
                {
                    this.SendPropertyChanging();
                    this._idCart = value;
                    this.SendPropertyChanged("IDCart");
                }
            }
        }

        [Column(Storage = "_idCurrency", Name = "id_currency", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDCurrency
        {
            get => this._idCurrency;
            set
            {
                if ((this._idCurrency != value))
                {
                    this.SendPropertyChanging();
                    this._idCurrency = value;
                    this.SendPropertyChanged("IDCurrency");
                }
            }
        }

        [Column(Storage = "_idCustomer", Name = "id_customer", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDCustomer
        {
            get => this._idCustomer;
            set
            {
                if ((this._idCustomer != value))
                {
                    this.SendPropertyChanging();
                    this._idCustomer = value;
                    this.SendPropertyChanged("IDCustomer");
                }
            }
        }

        [Column(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDLang
        {
            get => this._idLang;
            set
            {
                if ((this._idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        /// <summary>
        /// This is the only primary-key column of the class and is marked as an identity, so the
        /// database supplies it for new rows. ToString reads its backing field directly.
        /// </summary>
        [Column(Storage = "_idOrder", Name = "id_order", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDOrder
        {
            get => this._idOrder;
            set
            {
                if ((this._idOrder != value))
                {
                    this.SendPropertyChanging();
                    this._idOrder = value;
                    this.SendPropertyChanged("IDOrder");
                }
            }
        }

        /// <summary>
        /// Unsigned here, whereas the promotion-shop mapping declares its id_shop as a signed int.
        /// Values copied between the two classes need an explicit conversion.
        /// </summary>
        [Column(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDShop
        {
            get => this._idShop;
            set
            {
                if ((this._idShop != value))
                {
                    this.SendPropertyChanging();
                    this._idShop = value;
                    this.SendPropertyChanged("IDShop");
                }
            }
        }

        /// <summary>
        /// Shop group and shop ids are stored independently, and no check ties one to the other.
        /// </summary>
        [Column(Storage = "_idShopGroup", Name = "id_shop_group", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDShopGroup
        {
            get => this._idShopGroup;
            set
            {
                if ((this._idShopGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idShopGroup = value;
                    this.SendPropertyChanged("IDShopGroup");
                }
            }
        }

        /// <summary>
        /// Like the other dates it cannot be null; a fresh instance reports DateTime.MinValue until
        /// a value is assigned.
        /// </summary>
        [Column(Storage = "_invoiceDate", Name = "invoice_date", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public DateTime InvoiceDate
        {
            get => this._invoiceDate;
            set
            {
                if ((this._invoiceDate != value))
                {
                    this.SendPropertyChanging();
                    this._invoiceDate = value;
                    this.SendPropertyChanged("InvoiceDate");
                }
            }
        }

        /// <summary>
        /// Stored as an unsigned int alongside DeliveryNumber. The two numbers have no link beyond
        /// sharing the same column type.
        /// </summary>
        [Column(Storage = "_invoiceNumber", Name = "invoice_number", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint InvoiceNumber
        {
            get => this._invoiceNumber;
            set
            {
                if ((this._invoiceNumber != value))
                {
                    this.SendPropertyChanging();
                    this._invoiceNumber = value;
                    this.SendPropertyChanged("InvoiceNumber");
                }
            }
        }

        /// <summary>
        /// A signed tinyint mapped to sbyte, so the property accepts -128 to 127, while the
        /// unsigned Gift and Recyclable columns use byte.
        /// </summary>
        [Column(Storage = "_mobileTheme", Name = "mobile_theme", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public sbyte MobileTheme
        {
            get => this._mobileTheme;
            set
            {
                if ((this._mobileTheme != value))
                {
                    this.SendPropertyChanging();
                    this._mobileTheme = value;
                    this.SendPropertyChanged("MobileTheme");
                }
            }
        }

        /// <summary>
        /// Nullable varchar(255). The neighbouring Payment column has the same size but is declared
        /// not nullable.
        /// </summary>
        [Column(Storage = "_module", Name = "module", DbType = "varchar(255)")]
        [DebuggerNonUserCode()]
        public string Module
        {
            get => this._module;
            set
            {
                if ((this._module != value))
                {
                    this.SendPropertyChanging();
                    this._module = value;
                    this.SendPropertyChanged("Module");
                }
            }
        }

        [Column(Storage = "_payment", Name = "payment", DbType = "varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Payment
        {
            get => this._payment;
            set
            {
                if ((this._payment != value))
                {
                    this.SendPropertyChanging();
                    this._payment = value;
                    this.SendPropertyChanged("Payment");
                }
            }
        }

        [Column(Storage = "_recyclable", Name = "recyclable", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte Recyclable
        {
            get => this._recyclable;
            set
            {
                if ((this._recyclable != value))
                {
                    this.SendPropertyChanging();
                    this._recyclable = value;
                    this.SendPropertyChanged("Recyclable");
                }
            }
        }

        /// <summary>
        /// varchar(9) caps the column at nine characters, but the setter does not check length, so
        /// the property itself accepts a longer string. The order_payment class below also holds a
        /// reference next to an order id.
        /// </summary>
        [Column(Storage = "_reference", Name = "reference", DbType = "varchar(9)")]
        [DebuggerNonUserCode()]
        public string Reference
        {
            get => this._reference;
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
        /// RoundMode and RoundType are both signed tinyints held as sbyte, and they are set
        /// independently of each other.
        /// </summary>
        [Column(Storage = "_roundMode", Name = "round_mode", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public sbyte RoundMode
        {
            get => this._roundMode;
            set
            {
                if ((this._roundMode != value))
                {
                    this.SendPropertyChanging();
                    this._roundMode = value;
                    this.SendPropertyChanged("RoundMode");
                }
            }
        }

        [Column(Storage = "_roundType", Name = "round_type", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public sbyte RoundType
        {
            get => this._roundType;
            set
            {
                if ((this._roundType != value))
                {
                    this.SendPropertyChanging();
                    this._roundType = value;
                    this.SendPropertyChanged("RoundType");
                }
            }
        }

        /// <summary>
        /// varchar(32) and not nullable in the mapping. The property still starts as null and has
        /// no length check of its own.
        /// </summary>
        [Column(Storage = "_secureKey", Name = "secure_key", DbType = "varchar(32)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string SecureKey
        {
            get => this._secureKey;
            set
            {
                if ((this._secureKey != value))
                {
                    this.SendPropertyChanging();
                    this._secureKey = value;
                    this.SendPropertyChanged("SecureKey");
                }
            }
        }

        /// <summary>
        /// Every total column here is decimal(20,6): fourteen digits before the point and six after
        /// it, so 1234.5 is stored as 1234.500000.
        /// </summary>
        [Column(Storage = "_totalDiscounts", Name = "total_discounts", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalDiscounts
        {
            get => this._totalDiscounts;
            set
            {
                if ((this._totalDiscounts != value))
                {
                    this.SendPropertyChanging();
                    this._totalDiscounts = value;
                    this.SendPropertyChanged("TotalDiscounts");
                }
            }
        }

        /// <summary>
        /// The plain, tax-excluded and tax-included discount totals each have their own setter.
        /// Nothing recomputes one from the others, and each assignment raises its own pair of
        /// events.
        /// </summary>
        [Column(Storage = "_totalDiscountsTaxExcl", Name = "total_discounts_tax_excl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalDiscountsTaxExcl
        {
            get => this._totalDiscountsTaxExcl;
            set
            {
                if ((this._totalDiscountsTaxExcl != value))
                {
                    this.SendPropertyChanging();
                    this._totalDiscountsTaxExcl = value;
                    this.SendPropertyChanged("TotalDiscountsTaxExcl");
                }
            }
        }

        [Column(Storage = "_totalDiscountsTaxIncl", Name = "total_discounts_tax_incl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalDiscountsTaxIncl
        {
            get => this._totalDiscountsTaxIncl;
            set
            {
                if ((this._totalDiscountsTaxIncl != value))
                {
                    this.SendPropertyChanging();
                    this._totalDiscountsTaxIncl = value;
                    this.SendPropertyChanged("TotalDiscountsTaxIncl");
                }
            }
        }

        /// <summary>
        /// TotalPaid, TotalPaidReal, TotalPaidTaxExcl and TotalPaidTaxIncl are four independent
        /// columns. Setting one leaves the other three unchanged.
        /// </summary>
        [Column(Storage = "_totalPaid", Name = "total_paid", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalPaid
        {
            get => this._totalPaid;
            set
            {
                if ((this._totalPaid != value))
                {
                    this.SendPropertyChanging();
                    this._totalPaid = value;
                    this.SendPropertyChanged("TotalPaid");
                }
            }
        }

        [Column(Storage = "_totalPaidReal", Name = "total_paid_real", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalPaidReal
        {
            get => this._totalPaidReal;
            set
            {
                if ((this._totalPaidReal != value))
                {
                    this.SendPropertyChanging();
                    this._totalPaidReal = value;
                    this.SendPropertyChanged("TotalPaidReal");
                }
            }
        }

        [Column(Storage = "_totalPaidTaxExcl", Name = "total_paid_tax_excl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalPaidTaxExcl
        {
            get => this._totalPaidTaxExcl;
            set
            {
                if ((this._totalPaidTaxExcl != value))
                {
                    this.SendPropertyChanging();
                    this._totalPaidTaxExcl = value;
                    this.SendPropertyChanged("TotalPaidTaxExcl");
                }
            }
        }

        [Column(Storage = "_totalPaidTaxIncl", Name = "total_paid_tax_incl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalPaidTaxIncl
        {
            get => this._totalPaidTaxIncl;
            set
            {
                if ((this._totalPaidTaxIncl != value))
                {
                    this.SendPropertyChanging();
                    this._totalPaidTaxIncl = value;
                    this.SendPropertyChanged("TotalPaidTaxIncl");
                }
            }
        }

        /// <summary>
        /// TotalProducts and TotalProductsWT are separate stored values with no derivation between
        /// them in this class.
        /// </summary>
        [Column(Storage = "_totalProducts", Name = "total_products", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalProducts
        {
            get => this._totalProducts;
            set
            {
                if ((this._totalProducts != value))
                {
                    this.SendPropertyChanging();
                    this._totalProducts = value;
                    this.SendPropertyChanged("TotalProducts");
                }
            }
        }

        [Column(Storage = "_totalProductsWT", Name = "total_products_wt", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalProductsWT
        {
            get => this._totalProductsWT;
            set
            {
                if ((this._totalProductsWT != value))
                {
                    this.SendPropertyChanging();
                    this._totalProductsWT = value;
                    this.SendPropertyChanged("TotalProductsWT");
                }
            }
        }

        /// <summary>
        /// The shipping totals follow the same plain, tax-excluded and tax-included pattern as
        /// discounts and payments. Each one is stored only as assigned.
        /// </summary>
        [Column(Storage = "_totalShipping", Name = "total_shipping", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalShipping
        {
            get => this._totalShipping;
            set
            {
                if ((this._totalShipping != value))
                {
                    this.SendPropertyChanging();
                    this._totalShipping = value;
                    this.SendPropertyChanged("TotalShipping");
                }
            }
        }

        [Column(Storage = "_totalShippingTaxExcl", Name = "total_shipping_tax_excl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalShippingTaxExcl
        {
            get => this._totalShippingTaxExcl;
            set
            {
                if ((this._totalShippingTaxExcl != value))
                {
                    this.SendPropertyChanging();
                    this._totalShippingTaxExcl = value;
                    this.SendPropertyChanged("TotalShippingTaxExcl");
                }
            }
        }

        [Column(Storage = "_totalShippingTaxIncl", Name = "total_shipping_tax_incl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalShippingTaxIncl
        {
            get => this._totalShippingTaxIncl;
            set
            {
                if ((this._totalShippingTaxIncl != value))
                {
                    this.SendPropertyChanging();
                    this._totalShippingTaxIncl = value;
                    this.SendPropertyChanged("TotalShippingTaxIncl");
                }
            }
        }

        /// <summary>
        /// Wrapping totals use the same decimal(20,6) column type and the same independent setters
        /// as the other totals.
        /// </summary>
        [Column(Storage = "_totalWrapping", Name = "total_wrapping", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalWrapping
        {
            get => this._totalWrapping;
            set
            {
                if ((this._totalWrapping != value))
                {
                    this.SendPropertyChanging();
                    this._totalWrapping = value;
                    this.SendPropertyChanged("TotalWrapping");
                }
            }
        }

        [Column(Storage = "_totalWrappingTaxExcl", Name = "total_wrapping_tax_excl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalWrappingTaxExcl
        {
            get => this._totalWrappingTaxExcl;
            set
            {
                if ((this._totalWrappingTaxExcl != value))
                {
                    this.SendPropertyChanging();
                    this._totalWrappingTaxExcl = value;
                    this.SendPropertyChanged("TotalWrappingTaxExcl");
                }
            }
        }

        [Column(Storage = "_totalWrappingTaxIncl", Name = "total_wrapping_tax_incl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal TotalWrappingTaxIncl
        {
            get => this._totalWrappingTaxIncl;
            set
            {
                if ((this._totalWrappingTaxIncl != value))
                {
                    this.SendPropertyChanging();
                    this._totalWrappingTaxIncl = value;
                    this.SendPropertyChanged("TotalWrappingTaxIncl");
                }
            }
        }

        /// <summary>
        /// Declared int(1) unsigned but mapped to uint, so the property admits the full unsigned
        /// int range, not just 0 and 1.
        /// </summary>
        [Column(Storage = "_valid", Name = "valid", DbType = "int(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint Valid
        {
            get => this._valid;
            set
            {
                if ((this._valid != value))
                {
                    this.SendPropertyChanging();
                    this._valid = value;
                    this.SendPropertyChanged("Valid");
                }
            }
        }

        /// <summary>
        /// Both events stay null until a handler subscribes, which is why the two raise methods
        /// check for null before invoking.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every mapped setter calls this method and SendPropertyChanged, so an override in a
        /// subclass changes the notifications for all columns at once.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing event, this method creates new event args on each call, carrying the
        /// name string the setter passes. A setter's literal name must therefore stay in step with
        /// its property's name, or listeners filtering by name will miss the change.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    /// <summary>
    /// Plain public fields with no mapping attributes or events. Their names equal the Name values
    /// of the IDOrder and CurrentState columns above.
    /// </summary>
    public class idorder
    {
        public uint id_order;
        public uint current_state;
    }
    /// <summary>
    /// The reference starts as an empty string, not null, unlike PsOrders.Reference, which starts
    /// as null.
    /// </summary>
    public class order_payment
    {
        public uint id_order;
        public string reference = string.Empty;
    }
}
