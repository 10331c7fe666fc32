/*
 * Describes one row of a per-shop currency table for LinqToDB. It is keyed by the pair id_currency
 * and id_shop and carries a conversion_rate column of its own. Properties map to columns through
 * Column attributes whose Storage names the backing field. Each setter raises PropertyChanging,
 * assigns, then raises PropertyChanged, and does nothing when the value has not changed.
 */
using System;
using System.Data;
using System.ComponentModel;
using LinqToDB.Mapping;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;


namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsCurrencyShop : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// decimal(13,6) leaves 7 digits before the point and 6 after, for example 1234567.123456.
        /// </summary>
        private decimal _conversionRate;

        private uint _idCurrency;

        private uint _idShop;

        /// <summary>
        /// All three fields start at 0.
        /// </summary>
        public PsCurrencyShop()
        {
        }

        [Column(Storage = "_conversionRate", Name = "conversion_rate", DbType = "decimal(13,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public decimal ConversionRate
        {
            get
            {
                return this._conversionRate;
            }
            set
            {
                // 2.000000m and 2m compare equal, so replacing one with the other fires no events
                // and keeps the old scale.
                if ((this._conversionRate != value))
                {
                    this.SendPropertyChanging();
                    this._conversionRate = value;
                    this.SendPropertyChanged("ConversionRate");
                }
            }
        }

        /// <summary>
        /// One half of the composite key, so the same currency id may appear once per shop id.
        /// </summary>
        [Column(Storage = "_idCurrency", Name = "id_currency", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDCurrency
        {
            get
            {
                return this._idCurrency;
            }
            set
            {
                if ((this._idCurrency != value))
                {
                    this.SendPropertyChanging();
                    this._idCurrency = value;
                    this.SendPropertyChanged("IDCurrency");
                }
            }
        }

        [Column(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDShop
        {
            get
            {
                return this._idShop;
            }
            set
            {
                if ((this._idShop != value))
                {
                    this.SendPropertyChanging();
                    this._idShop = value;
                    this.SendPropertyChanged("IDShop");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Every notification reuses the same static arguments with an empty name.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            // Taking a local copy of the event means the delegate tested for null is the one that
            // gets invoked.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
