/*
 * Maps the GARDENIA representative config table to a LinqToDB object that exposes only its
 * generated key. Assigning a new key value raises PropertyChanging, stores it and raises
 * PropertyChanged, while assigning the current value raises nothing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Representative settings (GARDENIA module).
    /// Only the key is mapped: the program reads nothing else from this table.
    /// </summary>
    [Table]
    public class PsGardeniaRepresentativeConfig : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsGardeniaRepresentativeConfig() { }

        private uint _id_gardenia_representative_config;
        /// <summary>
        /// IsIdentity lets the database fill this key on insert, so a new row need not set it.
        /// </summary>
        [Column(Name = @"id_gardenia_representative_config", Storage = "_id_gardenia_representative_config", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint IDGardeniaRepresentativeConfig { get { return _id_gardenia_representative_config; } set { if (_id_gardenia_representative_config != value) { SendPropertyChanging(); _id_gardenia_representative_config = value; SendPropertyChanged(@"IDGardeniaRepresentativeConfig"); } } }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            var handler = PropertyChanging;
            if (handler != null)
            {
                handler(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds new args for each call so the event carries the name passed by the setter.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Static and shared by all instances, so PropertyChanging never allocates and never names
        /// a property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
