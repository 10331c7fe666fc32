/*
 * Describes one currency row for LinqToDB. It holds an identity key, ISO code, name, a conversion
 * rate and two unsigned flags, Active and Deleted. Properties map to columns through Column
 * attributes, with Storage naming each private field. Each setter raises PropertyChanging, stores
 * the value and raises PropertyChanged, unless the value equals the one already held.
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
    public class PsCurrency : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private byte _active;

        /// <summary>
        /// decimal(13,6) allows 13 digits with 6 after the point, so the largest value is
        /// 9999999.999999. The C# decimal can hold more, and nothing here limits it.
        /// </summary>
        private decimal _conversionRate;

        /// <summary>
        /// Deleted is a flag column alongside Active. Setting it changes a stored number and does
        /// not remove the row.
        /// </summary>
        private byte _deleted;

        private uint _idCurrency;

        private string _isoCode;

        private string _name;

        /// <summary>
        /// Leaves the rate at 0, both flags at 0 and both strings at null.
        /// </summary>
        public PsCurrency()
        {
        }

        [Column(Storage = "_active", Name = "active", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte Active
        {
            get
            {
                return this._active;
            }
            set
            {
                if ((this._active != value))
                {
                    this.SendPropertyChanging();
                    this._active = value;
                    this.SendPropertyChanged("Active");
                }
            }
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
                // Decimal equality is numeric, so assigning 1.50m over 1.5m counts as no change.
                // Neither event fires, and the stored scale stays as it was.
                if ((this._conversionRate != value))
                {
                    this.SendPropertyChanging();
                    this._conversionRate = value;
                    this.SendPropertyChanged("ConversionRate");
                }
            }
        }

        [Column(Storage = "_deleted", Name = "deleted", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte Deleted
        {
            get
            {
                return this._deleted;
            }
            set
            {
                if ((this._deleted != value))
                {
                    this.SendPropertyChanging();
                    this._deleted = value;
                    this.SendPropertyChanged("Deleted");
                }
            }
        }

        /// <summary>
        /// Marked as the identity primary key, so its value is meant to come from the database on
        /// insert.
        /// </summary>
        [Column(Storage = "_idCurrency", Name = "id_currency", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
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

        /// <summary>
        /// Up to three characters fit the column, and the setter does not check the length.
        /// </summary>
        [Column(Storage = "_isoCode", Name = "iso_code", DbType = "varchar(3)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string IsoCode
        {
            get
            {
                return this._isoCode;
            }
            set
            {
                if ((this._isoCode != value))
                {
                    this.SendPropertyChanging();
                    this._isoCode = value;
                    this.SendPropertyChanged("IsoCode");
                }
            }
        }

        /// <summary>
        /// varchar(64) is only declared in the mapping, so a longer name passes through the setter
        /// unchanged.
        /// </summary>
        [Column(Storage = "_name", Name = "name", DbType = "varchar(64)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if ((this._name != value))
                {
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Listeners get the shared empty-name arguments rather than the property that is
                // changing.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            // The local copy keeps a handler removed on another thread from causing a null call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
