/*
 * Maps one row of the so_delivery table through linq2db column attributes and raises change
 * notifications from every property setter. Each setter compares the new value with its backing
 * field and, only when they differ, calls SendPropertyChanging, stores the value and then calls
 * SendPropertyChanged with the property name; assigning an equal value raises nothing. The Storage
 * names in the Column attributes point at the private fields, so the mapping reads and writes
 * those fields directly.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Delivery point chosen for a cart (module table so_delivery), keyed on id_cart.
    /// </summary>
    [Table]
    public class PsSoDelivery : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Needed to create instances without arguments; every string starts null and IDCart starts
        /// at 0.
        /// </summary>
        public PsSoDelivery() { }

        private uint _id_cart;
        /// <summary>
        /// IDCart is the only key column, so a cart has at most one delivery row.
        /// </summary>
        [Column(Name = @"id_cart", Storage = "_id_cart", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDCart { get { return _id_cart; } set { if (_id_cart != value) { SendPropertyChanging(); _id_cart = value; SendPropertyChanged(@"IDCart"); } } }

        private string _libelle;
        [Column(Name = @"libelle", Storage = "_libelle", DbType = @"varchar(255)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Libelle { get { return _libelle; } set { if (_libelle != value) { SendPropertyChanging(); _libelle = value; SendPropertyChanged(@"Libelle"); } } }

        private string _firstName;
        [Column(Name = @"firstname", Storage = "_firstName", DbType = @"varchar(255)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string FirstName { get { return _firstName; } set { if (_firstName != value) { SendPropertyChanging(); _firstName = value; SendPropertyChanged(@"FirstName"); } } }

        private string _lastName;
        [Column(Name = @"lastname", Storage = "_lastName", DbType = @"varchar(255)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string LastName { get { return _lastName; } set { if (_lastName != value) { SendPropertyChanging(); _lastName = value; SendPropertyChanged(@"LastName"); } } }

        private string _company;
        [Column(Name = @"company", Storage = "_company", DbType = @"varchar(255)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Company { get { return _company; } set { if (_company != value) { SendPropertyChanging(); _company = value; SendPropertyChanged(@"Company"); } } }

        private string _telephone;
        /// <summary>
        /// Like the other text columns telephone may be null, but it allows only 32 characters
        /// against 255 for the rest.
        /// </summary>
        [Column(Name = @"telephone", Storage = "_telephone", DbType = @"varchar(32)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Telephone { get { return _telephone; } set { if (_telephone != value) { SendPropertyChanging(); _telephone = value; SendPropertyChanged(@"Telephone"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Copying the delegate to a local first means a handler removed by another thread
            // between the null check and the call cannot turn the call into a null invocation.
            var handler = PropertyChanging;
            if (handler != null)
            {
                // One static args object with an empty property name is reused for every changing
                // notification, so listeners cannot tell from it which property is about to
                // change.
                handler(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                // Unlike the changing notification, a new args object is created per change and
                // names the property, for example "Telephone".
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
