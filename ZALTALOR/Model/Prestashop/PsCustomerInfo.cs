/*
 * Maps the customer info table for LinqToDB by its single key, id_customer, and notifies listeners
 * through PropertyChanging and PropertyChanged when the key is set to a new value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Additional customer information (module table customer_info).
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsCustomerInfo : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsCustomerInfo() { }

        private uint _id_customer;
        /// <summary>
        /// Primary key without IsIdentity, so the database does not assign it and the caller sets
        /// the customer id; DebuggerNonUserCode lets the debugger step over the accessors when only
        /// user code is debugged.
        /// </summary>
        [Column(Name = @"id_customer", Storage = "_id_customer", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDCustomer { get { return _id_customer; } set { if (_id_customer != value) { SendPropertyChanging(); _id_customer = value; SendPropertyChanged(@"IDCustomer"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            var handler = PropertyChanging;
            if (handler != null)
            {
                // Raised before the field changes, so a listener that reads IDCustomer at this
                // point still sees the old value.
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
