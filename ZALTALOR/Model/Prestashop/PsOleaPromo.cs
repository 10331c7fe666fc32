/*
 * Maps the Olea promo table to a LinqToDB object that exposes only its generated key. Setting
 * IDOleaPromo to a new value raises PropertyChanging, stores it and raises PropertyChanged, while
 * an equal value raises nothing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Promotion of the Olea promo module; PsOleaPromoShop holds its shops.
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsOleaPromo : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsOleaPromo() { }

        private int _id_oleapromo;
        /// <summary>
        /// Unlike most keys here this one is a signed int, matching the signed int(10) column, and
        /// the database assigns it on insert through IsIdentity.
        /// </summary>
        [Column(Name = @"id_oleapromo", Storage = "_id_oleapromo", DbType = @"int(10)", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public int IDOleaPromo { get { return _id_oleapromo; } set { if (_id_oleapromo != value) { SendPropertyChanging(); _id_oleapromo = value; SendPropertyChanged(@"IDOleaPromo"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Copying the delegate first keeps a concurrent unsubscribe from causing a
            // NullReferenceException between the check and the call.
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
