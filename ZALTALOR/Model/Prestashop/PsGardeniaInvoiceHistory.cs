/*
 * Maps one invoice history row of the GARDENIA module to a LinqToDB object with a generated key,
 * the customer, the invoice number and two file fields. Setters compare before writing and raise
 * PropertyChanging and then PropertyChanged only on a real change, so listeners see the old value
 * and then the new one. Storage binds each column to its backing field.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Invoice file published to a customer by the GARDENIA module.
    /// </summary>
    [Table]
    public class PsGardeniaInvoiceHistory : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsGardeniaInvoiceHistory() { }

        private uint _id_gardenia_invoice_history;
        /// <summary>
        /// IsIdentity lets the database generate this key on insert.
        /// </summary>
        [Column(Name = @"id_gardenia_invoice_history", Storage = "_id_gardenia_invoice_history", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint IDGardeniaInvoiceHistory { get { return _id_gardenia_invoice_history; } set { if (_id_gardenia_invoice_history != value) { SendPropertyChanging(); _id_gardenia_invoice_history = value; SendPropertyChanged(@"IDGardeniaInvoiceHistory"); } } }

        private uint _id_customer;
        /// <summary>
        /// Not a key, so a customer can have many invoice rows.
        /// </summary>
        [Column(Name = @"id_customer", Storage = "_id_customer", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCustomer { get { return _id_customer; } set { if (_id_customer != value) { SendPropertyChanging(); _id_customer = value; SendPropertyChanged(@"IDCustomer"); } } }

        private string _invoice_number;
        /// <summary>
        /// The column is non-null, yet a new object starts with a null string, so InvoiceNumber
        /// must be assigned before the row is inserted.
        /// </summary>
        [Column(Name = @"invoice_number", Storage = "_invoice_number", DbType = @"varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string InvoiceNumber { get { return _invoice_number; } set { if (_invoice_number != value) { SendPropertyChanging(); _invoice_number = value; SendPropertyChanged(@"InvoiceNumber"); } } }

        private string _file;
        /// <summary>
        /// File and FileName may be null. The setter's string comparison treats null and an empty
        /// string as different, so switching between them raises both events.
        /// </summary>
        [Column(Name = @"file", Storage = "_file", DbType = @"varchar(255)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string File { get { return _file; } set { if (_file != value) { SendPropertyChanging(); _file = value; SendPropertyChanged(@"File"); } } }

        private string _file_name;
        [Column(Name = @"file_name", Storage = "_file_name", DbType = @"varchar(255)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string FileName { get { return _file_name; } set { if (_file_name != value) { SendPropertyChanging(); _file_name = value; SendPropertyChanged(@"FileName"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            var handler = PropertyChanging;
            if (handler != null)
            {
                // All instances share one nameless args object for PropertyChanging.
                handler(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                // Each PropertyChanged call builds fresh args carrying the literal name given by
                // the setter.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
