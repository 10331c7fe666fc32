/*
 * Maps a row that links a customer feature to a shop for LinqToDB, with only its two key columns,
 * and raises change notifications when either key is set to a new value. Each setter first checks
 * for a real change, then fires PropertyChanging, stores the value and fires PropertyChanged with
 * the property name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Customer feature per shop.
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsCustomerFeatureShop : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsCustomerFeatureShop() { }

        private uint _id_customer_feature;
        /// <summary>
        /// Together with id_shop this forms a composite primary key, so a row is identified by the
        /// pair, for example feature 3 in shop 1.
        /// </summary>
        [Column(Name = @"id_customer_feature", Storage = "_id_customer_feature", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDCustomerFeature { get { return _id_customer_feature; } set { if (_id_customer_feature != value) { SendPropertyChanging(); _id_customer_feature = value; SendPropertyChanged(@"IDCustomerFeature"); } } }

        private uint _id_shop;
        [Column(Name = @"id_shop", Storage = "_id_shop", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDShop { get { return _id_shop; } set { if (_id_shop != value) { SendPropertyChanging(); _id_shop = value; SendPropertyChanged(@"IDShop"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            var handler = PropertyChanging;
            if (handler != null)
            {
                // The same static args object is passed for every change of every instance, so
                // raising this event allocates nothing.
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
