/*
 * Maps the customer feature table by its generated key alone, with change notification on its one
 * setter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Customer feature (module table customer_feature).
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsCustomerFeature : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsCustomerFeature() { }

        private uint _id_customer_feature;
        /// <summary>
        /// IsIdentity: the database assigns the id on insert, so a new object keeps 0 until a row
        /// is read back.
        /// </summary>
        [Column(Name = @"id_customer_feature", Storage = "_id_customer_feature", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint IDCustomerFeature { get { return _id_customer_feature; } set { if (_id_customer_feature != value) { SendPropertyChanging(); _id_customer_feature = value; SendPropertyChanged(@"IDCustomerFeature"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Local copy of the delegate: an unsubscribe between the check and the call cannot
            // cause a null invocation.
            var handler = PropertyChanging;
            if (handler != null)
            {
                // Listeners get an empty property name, so they cannot tell from the args which
                // property is changing; here only IDCustomerFeature can change.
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
