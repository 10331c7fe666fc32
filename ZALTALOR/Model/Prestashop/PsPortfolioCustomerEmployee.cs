/*
 * Maps the link table between customers and employees for LinqToDB. Each row pairs one customer
 * with one employee, and the two key columns together form the primary key, so a pair appears at
 * most once. Setters raise PropertyChanging before a real change of value and PropertyChanged
 * after it, through the shared helpers at the end of the class.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Customer portfolio of an employee (module table portfolio_customer_employee).
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsPortfolioCustomerEmployee : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsPortfolioCustomerEmployee() { }

        private uint _id_customer;
        /// <summary>
        /// Part of a composite key with IDEmployee; neither column alone identifies a row.
        /// </summary>
        [Column(Name = @"id_customer", Storage = "_id_customer", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDCustomer { get { return _id_customer; } set { if (_id_customer != value) { SendPropertyChanging(); _id_customer = value; SendPropertyChanged(@"IDCustomer"); } } }

        private uint _id_employee;
        [Column(Name = @"id_employee", Storage = "_id_employee", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDEmployee { get { return _id_employee; } set { if (_id_employee != value) { SendPropertyChanging(); _id_employee = value; SendPropertyChanged(@"IDEmployee"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null test and the call cannot cause a null reference.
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
