/*
 * Holds one cart id from the pre-order table, with the usual change notification on its setter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Pre-order cart (module table cart_preorder).
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsCartPreOrder : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsCartPreOrder() { }

        private uint _id_cart;
        /// <summary>
        /// This is the primary key without IsIdentity, so the value is set by whoever inserts the
        /// row, and the mapping identifies a row by it alone.
        /// </summary>
        [Column(Name = @"id_cart", Storage = "_id_cart", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true)]
        [DebuggerNonUserCode]
        public uint IDCart { get { return _id_cart; } set { if (_id_cart != value) { SendPropertyChanging(); _id_cart = value; SendPropertyChanged(@"IDCart"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // The handler is copied to a local before the null check, so a concurrent unsubscribe
            // cannot leave a null delegate to invoke.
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
        /// One shared args instance with an empty property name serves every PropertyChanging event
        /// of every instance.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
