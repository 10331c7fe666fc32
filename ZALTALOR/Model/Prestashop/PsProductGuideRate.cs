/*
 * Maps, for LinqToDB, one rate value given to a product for one guide rate entry. Its generated
 * key is reused by the shop and language classes in their own keys. The rate is stored as free
 * text of up to 255 characters, not as a number, so any parsing or comparison happens outside this
 * class. Each setter compares with the old value, raises PropertyChanging, stores, and raises
 * PropertyChanged with its own name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Value of a DWF guide rate for a product.
    /// </summary>
    [Table]
    public class PsProductGuideRate : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsProductGuideRate() { }

        private uint _id_product_guide_rate;
        /// <summary>
        /// Identity column: the database assigns it when the row is inserted.
        /// </summary>
        [Column(Name = @"id_product_guide_rate", Storage = "_id_product_guide_rate", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint IdProductGuideRate { get { return _id_product_guide_rate; } set { if (_id_product_guide_rate != value) { SendPropertyChanging(); _id_product_guide_rate = value; SendPropertyChanged(@"IdProductGuideRate"); } } }

        private uint _id_dwfproductguiderates;
        /// <summary>
        /// Points to the guide rate entry this value belongs to. It is not part of the key, so
        /// nothing in this mapping stops two rows for the same entry and product.
        /// </summary>
        [Column(Name = @"id_dwfproductguiderates", Storage = "_id_dwfproductguiderates", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IdDwfproductguiderates { get { return _id_dwfproductguiderates; } set { if (_id_dwfproductguiderates != value) { SendPropertyChanging(); _id_dwfproductguiderates = value; SendPropertyChanged(@"IdDwfproductguiderates"); } } }

        private uint _id_product;
        [Column(Name = @"id_product", Storage = "_id_product", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IdProduct { get { return _id_product; } set { if (_id_product != value) { SendPropertyChanging(); _id_product = value; SendPropertyChanged(@"IdProduct"); } } }

        private uint _id_shop_default;
        [Column(Name = @"id_shop_default", Storage = "_id_shop_default", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IdShopDefault { get { return _id_shop_default; } set { if (_id_shop_default != value) { SendPropertyChanging(); _id_shop_default = value; SendPropertyChanged(@"IdShopDefault"); } } }

        private string _rate;
        /// <summary>
        /// The setter's != on strings is ordinal and case-sensitive, so a change of case alone
        /// counts as a change and raises both events.
        /// </summary>
        [Column(Name = @"rate", Storage = "_rate", DbType = @"varchar(255)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Rate { get { return _rate; } set { if (_rate != value) { SendPropertyChanging(); _rate = value; SendPropertyChanged(@"Rate"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // The local copy of the delegate avoids a null call if the last subscriber leaves
            // after the test.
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

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
