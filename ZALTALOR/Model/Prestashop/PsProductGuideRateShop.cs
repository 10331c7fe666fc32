/*
 * Maps, for LinqToDB, the presence of a product guide rate in one shop. The two key columns are
 * the whole row, so the pair is unique and carries no other data. Setters raise the change events
 * only around a real change of value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Shop row of a product guide rate.
    /// </summary>
    [Table]
    public class PsProductGuideRateShop : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsProductGuideRateShop() { }

        private uint _id_product_guide_rate;
        /// <summary>
        /// Takes the generated key of the PsProductGuideRate row; it is not generated here.
        /// </summary>
        [Column(Name = @"id_product_guide_rate", Storage = "_id_product_guide_rate", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IdProductGuideRate { get { return _id_product_guide_rate; } set { if (_id_product_guide_rate != value) { SendPropertyChanging(); _id_product_guide_rate = value; SendPropertyChanged(@"IdProductGuideRate"); } } }

        private uint _id_shop;
        /// <summary>
        /// Together with IdProductGuideRate it forms the primary key, so inserting the same pair
        /// twice fails on the key.
        /// </summary>
        [Column(Name = @"id_shop", Storage = "_id_shop", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IdShop { get { return _id_shop; } set { if (_id_shop != value) { SendPropertyChanging(); _id_shop = value; SendPropertyChanged(@"IdShop"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            var handler = PropertyChanging;
            if (handler != null)
            {
                // The static empty-name argument is reused for every call, so no allocation
                // happens here.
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
