/*
 * Describes one country row for LinqToDB. It holds flags, a currency id, a zone id, an ISO code, a
 * dialling prefix and a postcode format. id_country is the identity primary key, while id_currency
 * and id_zone are plain unsigned columns with no relation declared here. Each property maps to a
 * column through its Column attribute, with Storage naming the private field. Every setter checks
 * for a real change before raising PropertyChanging, assigning, and raising PropertyChanged with
 * its own name. Flags come in two forms: Active is unsigned and uses byte, while the others are
 * signed and use sbyte.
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
    public class PsCountry : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// The column is tinyint(1) unsigned, mapped to byte, so the field holds 0 to 255.
        /// </summary>
        private byte _active;

        /// <summary>
        /// int(10) only sets a display width. The column still holds a signed 32-bit value, as does
        /// this int.
        /// </summary>
        private int _callPrefix;

        /// <summary>
        /// The column is a signed tinyint(1) mapped to sbyte, so any value from -128 to 127 fits,
        /// not just 0 and 1.
        /// </summary>
        private sbyte _containsStates;

        private sbyte _displayTaxLabel;

        private uint _idCountry;

        private uint _idCurrency;

        private uint _idZone;

        private string _isoCode;

        private sbyte _needIdentificationNumber;

        private sbyte _needZipCode;

        private string _zipCodeFormat;

        /// <summary>
        /// All flags and ids start at 0, and the three strings start at null.
        /// </summary>
        public PsCountry()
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

        [Column(Storage = "_callPrefix", Name = "call_prefix", DbType = "int(10)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int CallPrefix
        {
            get
            {
                return this._callPrefix;
            }
            set
            {
                // Changing 33 to 44 raises each event once, and writing 44 again raises neither.
                if ((this._callPrefix != value))
                {
                    this.SendPropertyChanging();
                    this._callPrefix = value;
                    this.SendPropertyChanged("CallPrefix");
                }
            }
        }

        [Column(Storage = "_containsStates", Name = "contains_states", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public sbyte ContainsStates
        {
            get
            {
                return this._containsStates;
            }
            set
            {
                if ((this._containsStates != value))
                {
                    this.SendPropertyChanging();
                    this._containsStates = value;
                    this.SendPropertyChanged("ContainsStates");
                }
            }
        }

        [Column(Storage = "_displayTaxLabel", Name = "display_tax_label", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public sbyte DisplayTaxLabel
        {
            get
            {
                return this._displayTaxLabel;
            }
            set
            {
                if ((this._displayTaxLabel != value))
                {
                    this.SendPropertyChanging();
                    this._displayTaxLabel = value;
                    this.SendPropertyChanged("DisplayTaxLabel");
                }
            }
        }

        /// <summary>
        /// As an identity column, id_country is meant to be filled by the database. A new object
        /// keeps 0 here until a value is assigned.
        /// </summary>
        [Column(Storage = "_idCountry", Name = "id_country", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDCountry
        {
            get
            {
                return this._idCountry;
            }
            set
            {
                if ((this._idCountry != value))
                {
                    this.SendPropertyChanging();
                    this._idCountry = value;
                    this.SendPropertyChanged("IDCountry");
                }
            }
        }

        /// <summary>
        /// Holds a currency id as a bare number. Nothing in this class checks it against any
        /// currency row.
        /// </summary>
        [Column(Storage = "_idCurrency", Name = "id_currency", DbType = "int unsigned", CanBeNull = false)]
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
        /// Like IDCurrency, this is an unsigned id that nothing here validates.
        /// </summary>
        [Column(Storage = "_idZone", Name = "id_zone", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDZone
        {
            get
            {
                return this._idZone;
            }
            set
            {
                if ((this._idZone != value))
                {
                    this.SendPropertyChanging();
                    this._idZone = value;
                    this.SendPropertyChanged("IDZone");
                }
            }
        }

        /// <summary>
        /// varchar(3) fits codes of up to three characters. The setter accepts longer strings and
        /// leaves the length to the database.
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

        [Column(Storage = "_needIdentificationNumber", Name = "need_identification_number", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public sbyte NeedIdentificationNumber
        {
            get
            {
                return this._needIdentificationNumber;
            }
            set
            {
                if ((this._needIdentificationNumber != value))
                {
                    this.SendPropertyChanging();
                    this._needIdentificationNumber = value;
                    this.SendPropertyChanged("NeedIdentificationNumber");
                }
            }
        }

        /// <summary>
        /// Same signed tinyint(1) form as the other need flags, so the stored value is not limited
        /// to 0 or 1.
        /// </summary>
        [Column(Storage = "_needZipCode", Name = "need_zip_code", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public sbyte NeedZipCode
        {
            get
            {
                return this._needZipCode;
            }
            set
            {
                if ((this._needZipCode != value))
                {
                    this.SendPropertyChanging();
                    this._needZipCode = value;
                    this.SendPropertyChanged("NeedZipCode");
                }
            }
        }

        /// <summary>
        /// Stored as text of at most 12 characters. This class neither interprets nor applies the
        /// format.
        /// </summary>
        [Column(Storage = "_zipCodeFormat", Name = "zip_code_format", DbType = "varchar(12)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string ZipCodeFormat
        {
            get
            {
                return this._zipCodeFormat;
            }
            set
            {
                if ((this._zipCodeFormat != value))
                {
                    this.SendPropertyChanging();
                    this._zipCodeFormat = value;
                    this.SendPropertyChanged("ZipCodeFormat");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Sends the shared empty-name arguments, so a handler cannot tell which of the
                // eleven properties is about to change.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            // The handler is read once into a local, so a concurrent unsubscribe cannot turn the
            // checked delegate into null before the call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
