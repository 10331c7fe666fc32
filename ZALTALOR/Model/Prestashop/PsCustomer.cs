/*
 * Maps one customer row to a class whose properties mirror the table's columns through LinqToDB
 * Column attributes, each giving the backing field, column name and database type. Every setter
 * follows one pattern: compare with the stored field, and only on a difference raise
 * PropertyChanging, write the field, then raise PropertyChanged with the property's name.
 * Assigning an equal value is therefore silent. The changing event always reuses one static args
 * object, while the changed event builds new args on each call. ToString joins the first and last
 * names for display.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using System;
using System.ComponentModel;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsCustomer : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every instance and every SendPropertyChanging call; it is built with
        /// String.Empty instead of a property name, so PropertyChanging listeners cannot tell which
        /// property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Concatenation treats a null name as empty: FirstName "X" with LastName null gives "X "
        /// with a trailing space, and both set to "X" and "Y" gives "X Y".
        /// </summary>
        public override string ToString()
        {
            return FirstName + " " + LastName;
        }

        #region Private Fields
        /// <summary>
        /// Backing fields are written only by the setters below within this class; each Column
        /// attribute names its field as Storage for the mapper.
        /// </summary>
        private byte _active;

        private string _ape;

        /// <summary>
        /// Nullable like _idLang, _newsletterDateAdd and _resetPasswordValidity; among the
        /// value-typed columns, exactly these four omit CanBeNull = false.
        /// </summary>
        private System.Nullable<System.DateTime> _birthday;

        private string _company;

        private System.DateTime _dateAdd;

        private System.DateTime _dateUpd;

        /// <summary>
        /// Signed sbyte matches the signed tinyint(1) column, as with _isGuest, while _active,
        /// _newsletter, _optIn and _showPublicPrices use byte for tinyint(1) unsigned.
        /// </summary>
        private sbyte _deleted;

        private string _email;

        private string _firstName;

        private uint _idCustomer;

        private uint _idDefaultGroup;

        private uint _idGender;

        private System.Nullable<uint> _idLang;

        private uint _idRisk;

        private uint _idShop;

        private uint _idShopGroup;

        private string _ipRegistrationNewsletter;

        private sbyte _isGuest;

        private string _lastName;

        private System.DateTime _lastPasswdGen;

        private uint _maxPaymentDays;

        private byte _newsletter;

        private System.Nullable<System.DateTime> _newsletterDateAdd;

        private string _note;

        private byte _optIn;

        /// <summary>
        /// decimal keeps the exact digits of the decimal(20,6) column instead of a floating-point
        /// approximation.
        /// </summary>
        private decimal _outstandingAllowAmount;

        private string _passwd;

        private string _resetPasswordToken;

        private System.Nullable<System.DateTime> _resetPasswordValidity;

        private string _secureKey;

        private byte _showPublicPrices;

        private string _siret;

        private string _website;
        #endregion

        /// <summary>
        /// Leaves every field at its default: 0 for numbers, DateTime.MinValue for the non-nullable
        /// dates, null for strings and nullable fields, and raises no events.
        /// </summary>
        public PsCustomer()
        {
        }

        /// <summary>
        /// CanBeNull = false on a byte column; setting 1 while the field already holds 1 skips both
        /// events, while going from 0 to 1 raises Changing, stores 1, then raises Changed with
        /// "Active".
        /// </summary>
        [Column(Storage = "_active", Name = "active", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public byte Active
        {
            get
            {
                return this._active;
            }
            set
            {
                // This guard is repeated in every setter; without it each assignment, even of the
                // same value, would raise both events.
                if ((this._active != value))
                {
                    // Changing is raised before the field is written, so a PropertyChanging
                    // handler still reads the old value through the getter.
                    this.SendPropertyChanging();
                    this._active = value;
                    // Changed follows the write, so handlers read the new value; the string must
                    // match the property name for name-based listeners.
                    this.SendPropertyChanged("Active");
                }
            }
        }

        /// <summary>
        /// varchar(5) is only declared for the mapper; the setter accepts a string of any length or
        /// null, leaving length to the database.
        /// </summary>
        [Column(Storage = "_ape", Name = "ape", DbType = "varchar(5)")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public string Ape
        {
            get
            {
                return this._ape;
            }
            set
            {
                // String != compares contents ordinally, so assigning a different string instance
                // with the same characters raises nothing, while a null field against any non-null
                // string counts as a change.
                if ((this._ape != value))
                {
                    this.SendPropertyChanging();
                    this._ape = value;
                    this.SendPropertyChanged("Ape");
                }
            }
        }

        /// <summary>
        /// Mapped as date rather than datetime; the C# value still carries a time of day, and the
        /// setter compares it in full.
        /// </summary>
        [Column(Storage = "_birthday", Name = "birthday", DbType = "date")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<System.DateTime> Birthday
        {
            get
            {
                return this._birthday;
            }
            set
            {
                // Lifted != on Nullable<DateTime>: null against null is equal and skips events,
                // null against a value differs, and two values compare by tick count alone, so the
                // same ticks with a different Kind are no change.
                if ((this._birthday != value))
                {
                    this.SendPropertyChanging();
                    this._birthday = value;
                    this.SendPropertyChanged("Birthday");
                }
            }
        }

        /// <summary>
        /// Optional varchar(64) column; null and any string pass through unchanged, with no
        /// trimming.
        /// </summary>
        [Column(Storage = "_company", Name = "company", DbType = "varchar(64)")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public string Company
        {
            get
            {
                return this._company;
            }
            set
            {
                if ((this._company != value))
                {
                    this.SendPropertyChanging();
                    this._company = value;
                    this.SendPropertyChanged("Company");
                }
            }
        }

        /// <summary>
        /// Since the field is not nullable, a new instance holds DateTime.MinValue here until
        /// something assigns it.
        /// </summary>
        [Column(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public System.DateTime DateAdd
        {
            get
            {
                return this._dateAdd;
            }
            set
            {
                if ((this._dateAdd != value))
                {
                    this.SendPropertyChanging();
                    this._dateAdd = value;
                    this.SendPropertyChanged("DateAdd");
                }
            }
        }

        /// <summary>
        /// Same shape as DateAdd; setting it to the value it already holds, such as re-assigning an
        /// unchanged timestamp, raises no event.
        /// </summary>
        [Column(Storage = "_dateUpd", Name = "date_upd", DbType = "datetime", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public System.DateTime DateUpd
        {
            get
            {
                return this._dateUpd;
            }
            set
            {
                if ((this._dateUpd != value))
                {
                    this.SendPropertyChanging();
                    this._dateUpd = value;
                    this.SendPropertyChanged("DateUpd");
                }
            }
        }

        /// <summary>
        /// Signed tinyint(1) maps to sbyte, so the property accepts -128 to 127; nothing here
        /// restricts it to 0 or 1.
        /// </summary>
        [Column(Storage = "_deleted", Name = "deleted", DbType = "tinyint(1)", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public sbyte Deleted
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
        /// Required varchar(128); CanBeNull = false describes the column, but the setter itself
        /// does not reject null.
        /// </summary>
        [Column(Storage = "_email", Name = "email", DbType = "varchar(128)", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public string Email
        {
            get
            {
                return this._email;
            }
            set
            {
                if ((this._email != value))
                {
                    this.SendPropertyChanging();
                    this._email = value;
                    this.SendPropertyChanged("Email");
                }
            }
        }

        /// <summary>
        /// Required varchar(255) that ToString places before LastName.
        /// </summary>
        [Column(Storage = "_firstName", Name = "firstname", DbType = "varchar(255)", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public string FirstName
        {
            get
            {
                return this._firstName;
            }
            set
            {
                if ((this._firstName != value))
                {
                    this.SendPropertyChanging();
                    this._firstName = value;
                    this.SendPropertyChanged("FirstName");
                }
            }
        }

        /// <summary>
        /// The only member marked IsPrimaryKey and IsIdentity, so it is the database-generated key
        /// the mapper identifies rows by; it stays 0 on a new instance until a value is assigned or
        /// read back.
        /// </summary>
        [Column(Storage = "_idCustomer", Name = "id_customer", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public uint IDCustomer
        {
            get
            {
                return this._idCustomer;
            }
            set
            {
                if ((this._idCustomer != value))
                {
                    this.SendPropertyChanging();
                    this._idCustomer = value;
                    this.SendPropertyChanged("IDCustomer");
                }
            }
        }

        /// <summary>
        /// The int unsigned column maps to uint, so values from 0 to 4294967295 fit without sign
        /// conversion.
        /// </summary>
        [Column(Storage = "_idDefaultGroup", Name = "id_default_group", DbType = "int unsigned", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public uint IDDefaultGroup
        {
            get
            {
                return this._idDefaultGroup;
            }
            set
            {
                if ((this._idDefaultGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idDefaultGroup = value;
                    this.SendPropertyChanged("IDDefaultGroup");
                }
            }
        }

        /// <summary>
        /// The uint field has no null state, so a new instance holds 0 here rather than an absent
        /// value.
        /// </summary>
        [Column(Storage = "_idGender", Name = "id_gender", DbType = "int unsigned", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public uint IDGender
        {
            get
            {
                return this._idGender;
            }
            set
            {
                if ((this._idGender != value))
                {
                    this.SendPropertyChanging();
                    this._idGender = value;
                    this.SendPropertyChanged("IDGender");
                }
            }
        }

        /// <summary>
        /// One of the nullable columns; the lifted comparison treats null and 0 as different, so
        /// changing null to 0 raises both events.
        /// </summary>
        [Column(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<uint> IDLang
        {
            get
            {
                return this._idLang;
            }
            set
            {
                if ((this._idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        /// <summary>
        /// Required uint like the other ids; the setter does no range or lookup check.
        /// </summary>
        [Column(Storage = "_idRisk", Name = "id_risk", DbType = "int unsigned", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public uint IDRisk
        {
            get
            {
                return this._idRisk;
            }
            set
            {
                if ((this._idRisk != value))
                {
                    this.SendPropertyChanging();
                    this._idRisk = value;
                    this.SendPropertyChanged("IDRisk");
                }
            }
        }

        /// <summary>
        /// Assigning both IDShop and IDShopGroup raises two separate Changing and Changed pairs,
        /// one per setter, in the order the caller assigns them.
        /// </summary>
        [Column(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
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

        [Column(Storage = "_idShopGroup", Name = "id_shop_group", DbType = "int unsigned", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public uint IDShopGroup
        {
            get
            {
                return this._idShopGroup;
            }
            set
            {
                if ((this._idShopGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idShopGroup = value;
                    this.SendPropertyChanged("IDShopGroup");
                }
            }
        }

        /// <summary>
        /// varchar(15) is declared; the setter stores whatever string it is given without checking
        /// its length or format.
        /// </summary>
        [Column(Storage = "_ipRegistrationNewsletter", Name = "ip_registration_newsletter", DbType = "varchar(15)")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public string IPRegistrationNewsletter
        {
            get
            {
                return this._ipRegistrationNewsletter;
            }
            set
            {
                if ((this._ipRegistrationNewsletter != value))
                {
                    this.SendPropertyChanging();
                    this._ipRegistrationNewsletter = value;
                    this.SendPropertyChanged("IPRegistrationNewsletter");
                }
            }
        }

        /// <summary>
        /// sbyte for a signed tinyint(1), like Deleted; values other than 0 and 1 are accepted by
        /// the setter.
        /// </summary>
        [Column(Storage = "_isGuest", Name = "is_guest", DbType = "tinyint(1)", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public sbyte IsGuest
        {
            get
            {
                return this._isGuest;
            }
            set
            {
                if ((this._isGuest != value))
                {
                    this.SendPropertyChanging();
                    this._isGuest = value;
                    this.SendPropertyChanged("IsGuest");
                }
            }
        }

        /// <summary>
        /// ToString reads this on each call, so a display built from ToString gets no notification
        /// of its own when LastName changes; only the "LastName" event is raised.
        /// </summary>
        [Column(Storage = "_lastName", Name = "lastname", DbType = "varchar(255)", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public string LastName
        {
            get
            {
                return this._lastName;
            }
            set
            {
                if ((this._lastName != value))
                {
                    this.SendPropertyChanging();
                    this._lastName = value;
                    this.SendPropertyChanged("LastName");
                }
            }
        }

        /// <summary>
        /// The only column mapped as timestamp rather than datetime; on the C# side it is an
        /// ordinary non-nullable DateTime.
        /// </summary>
        [Column(Storage = "_lastPasswdGen", Name = "last_passwd_gen", DbType = "timestamp", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public System.DateTime LastPasswdGen
        {
            get
            {
                return this._lastPasswdGen;
            }
            set
            {
                if ((this._lastPasswdGen != value))
                {
                    this.SendPropertyChanging();
                    this._lastPasswdGen = value;
                    this.SendPropertyChanged("LastPasswdGen");
                }
            }
        }

        /// <summary>
        /// Unsigned count held as uint; 0 is both the default and a valid stored value, so the two
        /// cannot be told apart after construction.
        /// </summary>
        [Column(Storage = "_maxPaymentDays", Name = "max_payment_days", DbType = "int unsigned", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public uint MaxPaymentDays
        {
            get
            {
                return this._maxPaymentDays;
            }
            set
            {
                if ((this._maxPaymentDays != value))
                {
                    this.SendPropertyChanging();
                    this._maxPaymentDays = value;
                    this.SendPropertyChanged("MaxPaymentDays");
                }
            }
        }

        /// <summary>
        /// byte for tinyint(1) unsigned, range 0 to 255; the setter does not limit it to 0 or 1.
        /// </summary>
        [Column(Storage = "_newsletter", Name = "newsletter", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public byte Newsletter
        {
            get
            {
                return this._newsletter;
            }
            set
            {
                if ((this._newsletter != value))
                {
                    this.SendPropertyChanging();
                    this._newsletter = value;
                    this.SendPropertyChanged("Newsletter");
                }
            }
        }

        /// <summary>
        /// Nullable datetime; assigning null over a stored date raises both events, and assigning
        /// null again afterwards raises none.
        /// </summary>
        [Column(Storage = "_newsletterDateAdd", Name = "newsletter_date_add", DbType = "datetime")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<System.DateTime> NewsletterDateAdd
        {
            get
            {
                return this._newsletterDateAdd;
            }
            set
            {
                if ((this._newsletterDateAdd != value))
                {
                    this.SendPropertyChanging();
                    this._newsletterDateAdd = value;
                    this.SendPropertyChanged("NewsletterDateAdd");
                }
            }
        }

        /// <summary>
        /// Mapped to text, the only string column here without a declared length.
        /// </summary>
        [Column(Storage = "_note", Name = "note", DbType = "text")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public string Note
        {
            get
            {
                return this._note;
            }
            set
            {
                if ((this._note != value))
                {
                    this.SendPropertyChanging();
                    this._note = value;
                    this.SendPropertyChanged("Note");
                }
            }
        }

        [Column(Storage = "_optIn", Name = "optin", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public byte OptIn
        {
            get
            {
                return this._optIn;
            }
            set
            {
                if ((this._optIn != value))
                {
                    this.SendPropertyChanging();
                    this._optIn = value;
                    this.SendPropertyChanged("OptIn");
                }
            }
        }

        /// <summary>
        /// Decimal != compares numeric value, not scale, so replacing 10.5m with 10.50m raises no
        /// event even though the printed form differs.
        /// </summary>
        [Column(Storage = "_outstandingAllowAmount", Name = "outstanding_allow_amount", DbType = "decimal(20,6)", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public decimal OutstandingAllowAmount
        {
            get
            {
                return this._outstandingAllowAmount;
            }
            set
            {
                if ((this._outstandingAllowAmount != value))
                {
                    this.SendPropertyChanging();
                    this._outstandingAllowAmount = value;
                    this.SendPropertyChanged("OutstandingAllowAmount");
                }
            }
        }

        /// <summary>
        /// Required varchar(60); the setter stores the string exactly as given and compares it
        /// ordinally with the old one.
        /// </summary>
        [Column(Storage = "_passwd", Name = "passwd", DbType = "varchar(60)", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public string Passwd
        {
            get
            {
                return this._passwd;
            }
            set
            {
                if ((this._passwd != value))
                {
                    this.SendPropertyChanging();
                    this._passwd = value;
                    this.SendPropertyChanged("Passwd");
                }
            }
        }

        /// <summary>
        /// Optional varchar(40); null is a legal value, and setting null over null is silent.
        /// </summary>
        [Column(Storage = "_resetPasswordToken", Name = "reset_password_token", DbType = "varchar(40)")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public string ResetPasswordToken
        {
            get
            {
                return this._resetPasswordToken;
            }
            set
            {
                if ((this._resetPasswordToken != value))
                {
                    this.SendPropertyChanging();
                    this._resetPasswordToken = value;
                    this.SendPropertyChanged("ResetPasswordToken");
                }
            }
        }

        /// <summary>
        /// Nullable datetime using the same lifted comparison as Birthday.
        /// </summary>
        [Column(Storage = "_resetPasswordValidity", Name = "reset_password_validity", DbType = "datetime")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<System.DateTime> ResetPasswordValidity
        {
            get
            {
                return this._resetPasswordValidity;
            }
            set
            {
                if ((this._resetPasswordValidity != value))
                {
                    this.SendPropertyChanging();
                    this._resetPasswordValidity = value;
                    this.SendPropertyChanged("ResetPasswordValidity");
                }
            }
        }

        /// <summary>
        /// Required column, yet a new instance starts with null here, so a value must be assigned
        /// before the row meets CanBeNull = false.
        /// </summary>
        [Column(Storage = "_secureKey", Name = "secure_key", DbType = "varchar(32)", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public string SecureKey
        {
            get
            {
                return this._secureKey;
            }
            set
            {
                if ((this._secureKey != value))
                {
                    this.SendPropertyChanging();
                    this._secureKey = value;
                    this.SendPropertyChanged("SecureKey");
                }
            }
        }

        [Column(Storage = "_showPublicPrices", Name = "show_public_prices", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [System.Diagnostics.DebuggerNonUserCode()]
        public byte ShowPublicPrices
        {
            get
            {
                return this._showPublicPrices;
            }
            set
            {
                if ((this._showPublicPrices != value))
                {
                    this.SendPropertyChanging();
                    this._showPublicPrices = value;
                    this.SendPropertyChanged("ShowPublicPrices");
                }
            }
        }

        /// <summary>
        /// Optional varchar(14) stored as a string, so leading zeros in the value are kept as
        /// typed.
        /// </summary>
        [Column(Storage = "_siret", Name = "siret", DbType = "varchar(14)")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public string Siret
        {
            get
            {
                return this._siret;
            }
            set
            {
                if ((this._siret != value))
                {
                    this.SendPropertyChanging();
                    this._siret = value;
                    this.SendPropertyChanged("Siret");
                }
            }
        }

        /// <summary>
        /// Optional varchar(128); no format check happens on assignment.
        /// </summary>
        [Column(Storage = "_website", Name = "website", DbType = "varchar(128)")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public string Website
        {
            get
            {
                return this._website;
            }
            set
            {
                if ((this._website != value))
                {
                    this.SendPropertyChanging();
                    this._website = value;
                    this.SendPropertyChanged("Website");
                }
            }
        }

        /// <summary>
        /// Raised before a field changes, always with the shared args whose name is String.Empty.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised after a field changes, with the property's own name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a subclass can intercept the pre-change notification; the null test skips
        /// the call when no handler is attached.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds fresh PropertyChangedEventArgs on each call, unlike SendPropertyChanging; virtual
        /// like its counterpart.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
