/*
 * Maps one product combination row for LinqToDB and carries, beside the table columns, a stock
 * object attached by the program. Every mapped setter compares the old and new value. Only when
 * they differ does it raise PropertyChanging, store the value, then raise PropertyChanged with the
 * property name, so assigning the same value twice notifies once. DateUpd follows the same pattern
 * but is read and written only where the date_upd mapping is added at run time. GARDENIA_Stock
 * bypasses notification entirely.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// One combination (declinaison) of a product, table product_attribute. date_upd is not a
    /// PrestaShop column: Create() maps DateUpd only when the shop table has it.
    /// </summary>
    [Table]
    public class PsProductAttribute : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsProductAttribute() { }

        private uint _id_product_attribute;
        /// <summary>
        /// IsIdentity marks the key as generated by the database, so a new row's value is set by
        /// the insert, and a value assigned here before insertion is not the one stored.
        /// </summary>
        [Column(Name = @"id_product_attribute", Storage = "_id_product_attribute", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint IDProductAttribute { get { return _id_product_attribute; } set { if (_id_product_attribute != value) { SendPropertyChanging(); _id_product_attribute = value; SendPropertyChanged(@"IDProductAttribute"); } } }

        private uint _id_product;
        /// <summary>
        /// Foreign key to the parent product; many combinations can share the same IDProduct.
        /// </summary>
        [Column(Name = @"id_product", Storage = "_id_product", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDProduct { get { return _id_product; } set { if (_id_product != value) { SendPropertyChanging(); _id_product = value; SendPropertyChanged(@"IDProduct"); } } }

        private string _reference;
        /// <summary>
        /// The reference and code fields are nullable strings. The setter does not check the
        /// declared lengths (64 here, 13 for ean13, 12 for upc); only the database enforces them
        /// when the row is written.
        /// </summary>
        [Column(Name = @"reference", Storage = "_reference", DbType = @"varchar(64)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Reference { get { return _reference; } set { if (_reference != value) { SendPropertyChanging(); _reference = value; SendPropertyChanged(@"Reference"); } } }

        private string _supplier_reference;
        [Column(Name = @"supplier_reference", Storage = "_supplier_reference", DbType = @"varchar(64)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string SupplierReference { get { return _supplier_reference; } set { if (_supplier_reference != value) { SendPropertyChanging(); _supplier_reference = value; SendPropertyChanged(@"SupplierReference"); } } }

        private string _ean13;
        [Column(Name = @"ean13", Storage = "_ean13", DbType = @"varchar(13)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Ean13 { get { return _ean13; } set { if (_ean13 != value) { SendPropertyChanging(); _ean13 = value; SendPropertyChanged(@"Ean13"); } } }

        private string _isbn;
        [Column(Name = @"isbn", Storage = "_isbn", DbType = @"varchar(32)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Isbn { get { return _isbn; } set { if (_isbn != value) { SendPropertyChanging(); _isbn = value; SendPropertyChanged(@"Isbn"); } } }

        private string _upc;
        [Column(Name = @"upc", Storage = "_upc", DbType = @"varchar(12)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Upc { get { return _upc; } set { if (_upc != value) { SendPropertyChanging(); _upc = value; SendPropertyChanged(@"Upc"); } } }

        private string _mpn;
        [Column(Name = @"mpn", Storage = "_mpn", DbType = @"varchar(40)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Mpn { get { return _mpn; } set { if (_mpn != value) { SendPropertyChanging(); _mpn = value; SendPropertyChanged(@"Mpn"); } } }

        private decimal _wholesale_price;
        /// <summary>
        /// Money and weight columns keep six decimal places, and the C# decimal holds them without
        /// binary rounding, so a value such as 12.345678 reads back exactly.
        /// </summary>
        [Column(Name = @"wholesale_price", Storage = "_wholesale_price", DbType = @"decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public decimal WholesalePrice { get { return _wholesale_price; } set { if (_wholesale_price != value) { SendPropertyChanging(); _wholesale_price = value; SendPropertyChanged(@"WholesalePrice"); } } }

        private decimal _price;
        [Column(Name = @"price", Storage = "_price", DbType = @"decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public decimal Price { get { return _price; } set { if (_price != value) { SendPropertyChanging(); _price = value; SendPropertyChanged(@"Price"); } } }

        private decimal _ecotax;
        [Column(Name = @"ecotax", Storage = "_ecotax", DbType = @"decimal(17,6)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public decimal Ecotax { get { return _ecotax; } set { if (_ecotax != value) { SendPropertyChanging(); _ecotax = value; SendPropertyChanged(@"Ecotax"); } } }

        private decimal _weight;
        [Column(Name = @"weight", Storage = "_weight", DbType = @"decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public decimal Weight { get { return _weight; } set { if (_weight != value) { SendPropertyChanging(); _weight = value; SendPropertyChanged(@"Weight"); } } }

        private decimal _unit_price_impact;
        /// <summary>
        /// The column type is not unsigned, so negative values are accepted here and by the
        /// database.
        /// </summary>
        [Column(Name = @"unit_price_impact", Storage = "_unit_price_impact", DbType = @"decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public decimal UnitPriceImpact { get { return _unit_price_impact; } set { if (_unit_price_impact != value) { SendPropertyChanging(); _unit_price_impact = value; SendPropertyChanged(@"UnitPriceImpact"); } } }

        private byte? _default_on;
        /// <summary>
        /// A nullable byte over a tinyint(1), so null, 0 and 1 are three distinct states; a test
        /// such as DefaultOn == 1 is false for null.
        /// </summary>
        [Column(Name = @"default_on", Storage = "_default_on", DbType = @"tinyint(1) unsigned", CanBeNull = true)]
        [DebuggerNonUserCode]
        public byte? DefaultOn { get { return _default_on; } set { if (_default_on != value) { SendPropertyChanging(); _default_on = value; SendPropertyChanged(@"DefaultOn"); } } }

        private uint _minimal_quantity;
        /// <summary>
        /// Unsigned, so a negative quantity cannot be stored; 0 is accepted by this setter.
        /// </summary>
        [Column(Name = @"minimal_quantity", Storage = "_minimal_quantity", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint MinimalQuantity { get { return _minimal_quantity; } set { if (_minimal_quantity != value) { SendPropertyChanging(); _minimal_quantity = value; SendPropertyChanged(@"MinimalQuantity"); } } }

        private DateTime? _available_date;
        /// <summary>
        /// The column type is date, so the database keeps only the day part; a time of day set here
        /// does not survive a round trip.
        /// </summary>
        [Column(Name = @"available_date", Storage = "_available_date", DbType = @"date", CanBeNull = true)]
        [DebuggerNonUserCode]
        public DateTime? AvailableDate { get { return _available_date; } set { if (_available_date != value) { SendPropertyChanging(); _available_date = value; SendPropertyChanged(@"AvailableDate"); } } }

        /// <summary>
        /// Not nullable: when the column is not mapped, this stays at DateTime.MinValue, the
        /// default of a new instance, rather than null.
        /// </summary>
        private DateTime _dateUpd;
        /// <summary>
        /// No Column attribute: the mapping is added by DataClassesPrestashop.Create() when the column exists.
        /// </summary>
        [DebuggerNonUserCode]
        public DateTime DateUpd { get { return _dateUpd; } set { if (_dateUpd != value) { SendPropertyChanging(); _dateUpd = value; SendPropertyChanged(@"DateUpd"); } } }

        /// <summary>
        /// Not a column: the stock totals of the GARDENIA module gathered for this combination.
        /// </summary>
        private PsGardeniaStock gardenia_stock;
        /// <summary>
        /// A plain property with no change notification and no column, so assigning it never raises
        /// PropertyChanging or PropertyChanged and nothing is saved to the database.
        /// </summary>
        public PsGardeniaStock GARDENIA_Stock
        {
            get { return gardenia_stock; }
            set { gardenia_stock = value; }
        }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Local copy of the delegate, so that a subscriber leaving between the test and the
            // call cannot turn it into a null invocation.
            var handler = PropertyChanging;
            if (handler != null)
            {
                handler(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// One shared argument object with an empty property name serves every PropertyChanging
        /// call, so listeners of this event are not told which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
