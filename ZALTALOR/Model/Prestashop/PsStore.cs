/*
 * Maps one store row to a LinqToDB entity with change notification. It covers address, contact,
 * opening hours, coordinates and timestamps. Each setter compares the new value with its field and
 * raises PropertyChanging, assigns and raises PropertyChanged only on a real change. Columns whose
 * attribute lacks CanBeNull = false accept null: Address2, Email, Fax, Hours, IDState, Latitude,
 * Longitude, Note and Phone. The two protected Send methods are the only source of the events.
 */
using System;
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// No table name is given, so LinqToDB's default naming supplies it, while each column name is
    /// spelled out below.
    /// </summary>
    [Table]
    public class PsStore : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// A byte, not a bool, so any value from 0 to 255 can be assigned and compared.
        /// </summary>
        private byte _active;

        private string _address1;

        private string _address2;

        private string _city;

        private System.DateTime _dateAdd;

        private System.DateTime _dateUpd;

        private string _email;

        private string _fax;

        private string _hours;

        private uint _idCountry;

        private Nullable<uint> _idState;

        private uint _idStore;

        private Nullable<decimal> _latitude;

        private Nullable<decimal> _longitude;

        private string _name;

        private string _note;

        private string _phone;

        private string _postCode;

        public PsStore()
        {
        }

        [Column(Storage = "_active", Name = "active", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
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

        /// <summary>
        /// Mapped as non-nullable varchar(128), while Address2 below is nullable with the same
        /// length.
        /// </summary>
        [Column(Storage = "_address1", Name = "address1", DbType = "varchar(128)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Address1
        {
            get
            {
                return this._address1;
            }
            set
            {
                // Ordinal string comparison: a case change alone raises events, and re-assigning
                // equal text raises none.
                if ((this._address1 != value))
                {
                    this.SendPropertyChanging();
                    this._address1 = value;
                    this.SendPropertyChanged("Address1");
                }
            }
        }

        [Column(Storage = "_address2", Name = "address2", DbType = "varchar(128)")]
        [DebuggerNonUserCode]
        public string Address2
        {
            get
            {
                return this._address2;
            }
            set
            {
                if ((this._address2 != value))
                {
                    this.SendPropertyChanging();
                    this._address2 = value;
                    this.SendPropertyChanged("Address2");
                }
            }
        }

        [Column(Storage = "_city", Name = "city", DbType = "varchar(64)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string City
        {
            get
            {
                return this._city;
            }
            set
            {
                if ((this._city != value))
                {
                    this.SendPropertyChanging();
                    this._city = value;
                    this.SendPropertyChanged("City");
                }
            }
        }

        /// <summary>
        /// DateTime equality compares ticks only, so changing just the Kind raises no events.
        /// </summary>
        [Column(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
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
        /// Nothing in this class updates DateUpd when other properties change; callers must set it.
        /// </summary>
        [Column(Storage = "_dateUpd", Name = "date_upd", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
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

        [Column(Storage = "_email", Name = "email", DbType = "varchar(128)")]
        [DebuggerNonUserCode]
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

        [Column(Storage = "_fax", Name = "fax", DbType = "varchar(16)")]
        [DebuggerNonUserCode]
        public string Fax
        {
            get
            {
                return this._fax;
            }
            set
            {
                if ((this._fax != value))
                {
                    this.SendPropertyChanging();
                    this._fax = value;
                    this.SendPropertyChanged("Fax");
                }
            }
        }

        /// <summary>
        /// Mapped as text with no declared length, unlike the bounded varchar columns.
        /// </summary>
        [Column(Storage = "_hours", Name = "hours", DbType = "text")]
        [DebuggerNonUserCode]
        public string Hours
        {
            get
            {
                return this._hours;
            }
            set
            {
                if ((this._hours != value))
                {
                    this.SendPropertyChanging();
                    this._hours = value;
                    this.SendPropertyChanged("Hours");
                }
            }
        }

        /// <summary>
        /// Required uint, while IDState below is nullable.
        /// </summary>
        [Column(Storage = "_idCountry", Name = "id_country", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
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

        [Column(Storage = "_idState", Name = "id_state", DbType = "int unsigned")]
        [DebuggerNonUserCode]
        public Nullable<uint> IDState
        {
            get
            {
                return this._idState;
            }
            set
            {
                // Lifted comparison on uint?: setting 0 over null raises events, because null and
                // 0 are different values.
                if ((this._idState != value))
                {
                    this.SendPropertyChanging();
                    this._idState = value;
                    this.SendPropertyChanged("IDState");
                }
            }
        }

        /// <summary>
        /// Identity primary key; LinqToDB leaves it out of plain inserts and the database supplies
        /// it.
        /// </summary>
        [Column(Storage = "_idStore", Name = "id_store", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDStore
        {
            get
            {
                return this._idStore;
            }
            set
            {
                if ((this._idStore != value))
                {
                    this.SendPropertyChanging();
                    this._idStore = value;
                    this.SendPropertyChanged("IDStore");
                }
            }
        }

        /// <summary>
        /// decimal(13,8) allows five integer and eight fractional digits: 48.85661234 fits, while
        /// 123456.1 needs six integer digits and does not.
        /// </summary>
        [Column(Storage = "_latitude", Name = "latitude", DbType = "decimal(13,8)")]
        [DebuggerNonUserCode]
        public Nullable<decimal> Latitude
        {
            get
            {
                return this._latitude;
            }
            set
            {
                if ((this._latitude != value))
                {
                    this.SendPropertyChanging();
                    this._latitude = value;
                    this.SendPropertyChanged("Latitude");
                }
            }
        }

        /// <summary>
        /// Same precision and nullability as Latitude, so -122.41941550 fits.
        /// </summary>
        [Column(Storage = "_longitude", Name = "longitude", DbType = "decimal(13,8)")]
        [DebuggerNonUserCode]
        public Nullable<decimal> Longitude
        {
            get
            {
                return this._longitude;
            }
            set
            {
                if ((this._longitude != value))
                {
                    this.SendPropertyChanging();
                    this._longitude = value;
                    this.SendPropertyChanged("Longitude");
                }
            }
        }

        /// <summary>
        /// Non-nullable varchar(128) in the mapping; the setter checks neither null nor length.
        /// </summary>
        [Column(Storage = "_name", Name = "name", DbType = "varchar(128)", CanBeNull = false)]
        [DebuggerNonUserCode]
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

        [Column(Storage = "_note", Name = "note", DbType = "text")]
        [DebuggerNonUserCode]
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

        /// <summary>
        /// Same varchar(16) size as Fax.
        /// </summary>
        [Column(Storage = "_phone", Name = "phone", DbType = "varchar(16)")]
        [DebuggerNonUserCode]
        public string Phone
        {
            get
            {
                return this._phone;
            }
            set
            {
                if ((this._phone != value))
                {
                    this.SendPropertyChanging();
                    this._phone = value;
                    this.SendPropertyChanged("Phone");
                }
            }
        }

        /// <summary>
        /// The property is PostCode but the column is postcode; the Name setting, not the property
        /// name, decides the SQL column.
        /// </summary>
        [Column(Storage = "_postCode", Name = "postcode", DbType = "varchar(12)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string PostCode
        {
            get
            {
                return this._postCode;
            }
            set
            {
                if ((this._postCode != value))
                {
                    this.SendPropertyChanging();
                    this._postCode = value;
                    this.SendPropertyChanged("PostCode");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes the shared static arguments object, so which property is changing is not
        /// reported.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// New arguments on each call, naming the property passed by the setter.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared by every PsStore instance and initialized before first use, whatever its position
        /// in the class.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
