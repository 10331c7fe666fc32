/*
 * Maps the GARDENIA customer outstanding table, one row per customer, to a LinqToDB object.
 * Setters raise no events for an equal value. Otherwise PropertyChanging fires, the backing field
 * is written, and PropertyChanged fires with the property name. Storage on each Column tells the
 * mapper which field backs the column.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Allowed and current outstanding of a customer, written by
    /// Core.Module.GARDENIACustomerOutstanding.
    /// </summary>
    [Table]
    public class PsGardeniaCustomerOutstanding : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsGardeniaCustomerOutstanding() { }

        private uint _id_customer;
        /// <summary>
        /// The key is set by the caller rather than generated, so writing a second row for the same
        /// customer clashes with the primary key.
        /// </summary>
        [Column(Name = @"id_customer", Storage = "_id_customer", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDCustomer { get { return _id_customer; } set { if (_id_customer != value) { SendPropertyChanging(); _id_customer = value; SendPropertyChanged(@"IDCustomer"); } } }

        private decimal _outstanding_allowed;
        /// <summary>
        /// OutstandingAllowed and Outstanding are separate non-null decimal(20,6) columns. Decimal
        /// equality ignores trailing zeros, so 100m and 100.00m count as the same and raise no
        /// events.
        /// </summary>
        [Column(Name = @"outstanding_allowed", Storage = "_outstanding_allowed", DbType = @"decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public decimal OutstandingAllowed { get { return _outstanding_allowed; } set { if (_outstanding_allowed != value) { SendPropertyChanging(); _outstanding_allowed = value; SendPropertyChanged(@"OutstandingAllowed"); } } }

        private decimal _outstanding;
        [Column(Name = @"outstanding", Storage = "_outstanding", DbType = @"decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public decimal Outstanding { get { return _outstanding; } set { if (_outstanding != value) { SendPropertyChanging(); _outstanding = value; SendPropertyChanged(@"Outstanding"); } } }

        private DateTime _date_upd;
        /// <summary>
        /// A non-null datetime. Comparing DateTime values uses ticks alone, so only a different
        /// instant raises events.
        /// </summary>
        [Column(Name = @"date_upd", Storage = "_date_upd", DbType = @"datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
        public DateTime DateUpd { get { return _date_upd; } set { if (_date_upd != value) { SendPropertyChanging(); _date_upd = value; SendPropertyChanged(@"DateUpd"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Reading the event once into a local protects the call from an unsubscribe racing on
            // another thread.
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
