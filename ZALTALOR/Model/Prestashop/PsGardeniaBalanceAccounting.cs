/*
 * Maps one row of the GARDENIA balance accounting table to an object LinqToDB can load and save,
 * with one property per column. Each setter returns early when the value is unchanged. Otherwise
 * it raises PropertyChanging, writes the backing field, then raises PropertyChanged with the
 * property's name, so listeners see the old value first and the new one after. Storage on each
 * Column names the field the mapper uses.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Accounting entry of a customer copied from Sage for the GARDENIA balance page.
    /// </summary>
    [Table]
    public class PsGardeniaBalanceAccounting : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsGardeniaBalanceAccounting() { }

        private uint _id_gardenia_balance_accounting;
        /// <summary>
        /// IsIdentity makes the database assign this key on insert. The unsigned int(10) column
        /// fits uint, from 0 to 4294967295.
        /// </summary>
        [Column(Name = @"id_gardenia_balance_accounting", Storage = "_id_gardenia_balance_accounting", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint IDGardeniaBalanceAccounting { get { return _id_gardenia_balance_accounting; } set { if (_id_gardenia_balance_accounting != value) { SendPropertyChanging(); _id_gardenia_balance_accounting = value; SendPropertyChanged(@"IDGardeniaBalanceAccounting"); } } }

        private uint _id_customer;
        /// <summary>
        /// Not part of the key, so one customer may own many accounting entries.
        /// </summary>
        [Column(Name = @"id_customer", Storage = "_id_customer", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCustomer { get { return _id_customer; } set { if (_id_customer != value) { SendPropertyChanging(); _id_customer = value; SendPropertyChanged(@"IDCustomer"); } } }

        private DateTime _date_add;
        /// <summary>
        /// DateTime equality compares ticks only, so assigning the same instant with another
        /// DateTimeKind raises no events.
        /// </summary>
        [Column(Name = @"date_add", Storage = "_date_add", DbType = @"datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
        public DateTime DateAdd { get { return _date_add; } set { if (_date_add != value) { SendPropertyChanging(); _date_add = value; SendPropertyChanged(@"DateAdd"); } } }

        private DateTime _date_term;
        [Column(Name = @"date_term", Storage = "_date_term", DbType = @"datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
        public DateTime DateTerm { get { return _date_term; } set { if (_date_term != value) { SendPropertyChanging(); _date_term = value; SendPropertyChanged(@"DateTerm"); } } }

        private decimal _credit_amount;
        /// <summary>
        /// Both amounts are non-null, and one never assigned keeps decimal's default 0 and is saved
        /// as 0. Decimal equality ignores scale, so setting 10.5m over 10.50m raises no events.
        /// </summary>
        [Column(Name = @"credit_amount", Storage = "_credit_amount", DbType = @"decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public decimal CreditAmount { get { return _credit_amount; } set { if (_credit_amount != value) { SendPropertyChanging(); _credit_amount = value; SendPropertyChanged(@"CreditAmount"); } } }

        private decimal _debit_amount;
        [Column(Name = @"debit_amount", Storage = "_debit_amount", DbType = @"decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public decimal DebitAmount { get { return _debit_amount; } set { if (_debit_amount != value) { SendPropertyChanging(); _debit_amount = value; SendPropertyChanged(@"DebitAmount"); } } }

        private string _description;
        /// <summary>
        /// Description, InvoiceNumber and Lettering may be null. String != compares text and
        /// handles null, so replacing null with an empty string counts as a change, while equal
        /// text from another instance does not.
        /// </summary>
        [Column(Name = @"description", Storage = "_description", DbType = @"varchar(255)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Description { get { return _description; } set { if (_description != value) { SendPropertyChanging(); _description = value; SendPropertyChanged(@"Description"); } } }

        private string _invoice_number;
        [Column(Name = @"invoice_number", Storage = "_invoice_number", DbType = @"varchar(255)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string InvoiceNumber { get { return _invoice_number; } set { if (_invoice_number != value) { SendPropertyChanging(); _invoice_number = value; SendPropertyChanged(@"InvoiceNumber"); } } }

        private string _lettering;
        [Column(Name = @"lettering", Storage = "_lettering", DbType = @"varchar(255)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Lettering { get { return _lettering; } set { if (_lettering != value) { SendPropertyChanging(); _lettering = value; SendPropertyChanged(@"Lettering"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Runs before the field is written, so PropertyChanging listeners still read the old
        /// value.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // The local copy keeps the null check and the call on one delegate, so an unsubscribe
            // on another thread in between cannot throw.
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
        /// One shared, nameless instance serves every PropertyChanging call, so raising it
        /// allocates nothing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
