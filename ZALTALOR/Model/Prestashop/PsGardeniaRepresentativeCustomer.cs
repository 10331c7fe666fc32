/*
 * Maps the GARDENIA link table between representatives and customers to a LinqToDB object that
 * holds only the two key columns. Each setter raises PropertyChanging, writes the field and raises
 * PropertyChanged, but only when the value differs.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Link between a representative and a customer (GARDENIA module).
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsGardeniaRepresentativeCustomer : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsGardeniaRepresentativeCustomer() { }

        private uint _id_gardenia_representative;
        /// <summary>
        /// Together with IDCustomer this forms a composite key, and neither part is generated. Each
        /// representative and customer pair can appear once, while one representative may link to
        /// many customers and one customer to many representatives.
        /// </summary>
        [Column(Name = @"id_gardenia_representative", Storage = "_id_gardenia_representative", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDGardeniaRepresentative { get { return _id_gardenia_representative; } set { if (_id_gardenia_representative != value) { SendPropertyChanging(); _id_gardenia_representative = value; SendPropertyChanged(@"IDGardeniaRepresentative"); } } }

        private uint _id_customer;
        /// <summary>
        /// A row is identified by both key parts at once, so a changed IDCustomer points the object
        /// at a different pair.
        /// </summary>
        [Column(Name = @"id_customer", Storage = "_id_customer", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDCustomer { get { return _id_customer; } set { if (_id_customer != value) { SendPropertyChanging(); _id_customer = value; SendPropertyChanged(@"IDCustomer"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // The local copy stops an unsubscribe on another thread from nulling the delegate
            // between the check and the call.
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
