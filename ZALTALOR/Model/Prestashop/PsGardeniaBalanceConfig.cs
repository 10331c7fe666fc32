/*
 * Maps the GARDENIA balance config table to a LinqToDB object that holds only its key. The key
 * setter follows the usual pattern: it raises no events when the value is unchanged, and otherwise
 * raises PropertyChanging, writes the field, then raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Balance page settings of the GARDENIA module.
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsGardeniaBalanceConfig : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsGardeniaBalanceConfig() { }

        private uint _id_gardenia_balance_config;
        /// <summary>
        /// The database assigns this key on insert because of IsIdentity, so a new row need not set
        /// it. The value is a uint from 0 to 4294967295.
        /// </summary>
        [Column(Name = @"id_gardenia_balance_config", Storage = "_id_gardenia_balance_config", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint IDGardeniaBalanceConfig { get { return _id_gardenia_balance_config; } set { if (_id_gardenia_balance_config != value) { SendPropertyChanging(); _id_gardenia_balance_config = value; SendPropertyChanged(@"IDGardeniaBalanceConfig"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Copied to a local so that a listener removed on another thread between the check and
            // the call cannot cause a NullReferenceException.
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
