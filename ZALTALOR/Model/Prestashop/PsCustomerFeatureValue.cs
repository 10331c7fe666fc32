/*
 * Maps the customer feature value table for LinqToDB with only its identity key, and raises the
 * standard change events when that key is given a different value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Value of a customer feature.
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsCustomerFeatureValue : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsCustomerFeatureValue() { }

        private uint _id_customer_feature_value;
        /// <summary>
        /// IsIdentity marks the id as generated by the database on insert, so inserts are expected
        /// to let the database assign it; the uint type matches the unsigned int(10) column.
        /// </summary>
        [Column(Name = @"id_customer_feature_value", Storage = "_id_customer_feature_value", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint IDCustomerFeatureValue { get { return _id_customer_feature_value; } set { if (_id_customer_feature_value != value) { SendPropertyChanging(); _id_customer_feature_value = value; SendPropertyChanged(@"IDCustomerFeatureValue"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Copying the delegate to a local before the null test means an unsubscribe on another
            // thread between the test and the call cannot leave a null to invoke.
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
