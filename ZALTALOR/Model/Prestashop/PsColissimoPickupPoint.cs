/*
 * Maps one pickup point row to an object for LinqToDB. The row holds an identifier, a company
 * name, three address lines, city, zipcode, country name and two-character iso_country, product
 * code, network, and add and update timestamps. Every property follows one setter pattern: compare
 * with the backing field and, only on a change, raise PropertyChanging, store the value, then
 * raise PropertyChanged with the property's name. Listeners can therefore see that a value is
 * about to change, and afterwards which property changed.
 */
using System;
using System.Linq.Expressions;
using LinqToDB.Mapping;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop {
	/// <summary>
	/// No table name is given, so LinqToDB derives it from the class name.
	/// </summary>
	[Table]
	public class PsColissimoPickupPoint : INotifyPropertyChanging, INotifyPropertyChanged {
		/// <summary>
		/// Each Column attribute names its backing field as a Storage string, so renaming one of
		/// these fields requires changing that string too.
		/// </summary>
		private int _idColissimoPickupPoint;
		private string _colissimoId;
		private string _companyName;
		private string _address1;
		private string _address2;
		private string _address3;
		private string _city;
		private string _zipcode;
		private string _country;
		private string _isoCountry;
		private string _productCode;
		private string _network;
		private DateTime _dateAdd;
		private DateTime _dateUpd;

		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over these accessors when only user code is
		/// being debugged.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_idColissimoPickupPoint", Name="id_colissimo_pickup_point", DbType="int(10)")]
		public int IdColissimoPickupPoint {
		    get {
				return this._idColissimoPickupPoint;
		    }
		    set {
				// For a new object this field is 0, so assigning 0 raises no events, while any
				// other id raises both.
				if ((this._idColissimoPickupPoint != value)) {
				    SendPropertyChanging();
				    this._idColissimoPickupPoint = value;
				    SendPropertyChanged("IdColissimoPickupPoint");
				}
		    }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_colissimoId", Name="colissimo_id", DbType="varchar(8)")]
		public string ColissimoId {
			get {
				return this._colissimoId;
			}
			set {
				if ((this._colissimoId != value)) {
				SendPropertyChanging();
				this._colissimoId = value;
				SendPropertyChanged("ColissimoId");
				}
			}
		}

		/// <summary>
		/// The mapped column name is written as company_Name, with a capital N, exactly as it
		/// stands here.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_companyName", Name="company_Name", DbType="varchar(64)")]
		public string CompanyName {
			get {
				return this._companyName;
			}
			set {
				if ((this._companyName != value)) {
				SendPropertyChanging();
				this._companyName = value;
				SendPropertyChanged("CompanyName");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_address1", Name="address1", DbType="varchar(120)")]
		public string Address1 {
			get {
				return this._address1;
			}
			set {
				if ((this._address1 != value)) {
				SendPropertyChanging();
				this._address1 = value;
				SendPropertyChanged("Address1");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_address2", Name="address2", DbType="varchar(120)")]
		public string Address2 {
			get {
				return this._address2;
			}
			set {
				if ((this._address2 != value)) {
				SendPropertyChanging();
				this._address2 = value;
				SendPropertyChanged("Address2");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_address3", Name="address3", DbType="varchar(120)")]
		public string Address3 {
			get {
				return this._address3;
			}
			set {
				if ((this._address3 != value)) {
				SendPropertyChanging();
				this._address3 = value;
				SendPropertyChanged("Address3");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_city", Name="city", DbType="varchar(80)")]
		public string City {
			get {
				return this._city;
			}
			set {
				if ((this._city != value)) {
				SendPropertyChanging();
				this._city = value;
				SendPropertyChanged("City");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_zipcode", Name="zipcode", DbType="varchar(10)")]
		public string Zipcode {
			get {
				return this._zipcode;
			}
			set {
				if ((this._zipcode != value)) {
				SendPropertyChanging();
				this._zipcode = value;
				SendPropertyChanged("Zipcode");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_country", Name="country", DbType="varchar(64)")]
		public string Country {
			get {
				return this._country;
			}
			set {
				if ((this._country != value)) {
					SendPropertyChanging();
					this._country = value;
					SendPropertyChanged("Country");
				}
			}
		}

		/// <summary>
		/// DbType declares varchar(2), but the setter does not check length, so a longer string is
		/// kept in memory unchanged.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_isoCountry", Name="iso_country", DbType="varchar(2)")]
		public string IsoCountry {
			get {
				return this._isoCountry;
			}
			set {
				if ((this._isoCountry != value)) {
				SendPropertyChanging();
				this._isoCountry = value;
				SendPropertyChanged("IsoCountry");
				}
			}
		}

		/// <summary>
		/// The same holds for product_code: varchar(3) is declared, yet any length is accepted by
		/// the setter.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_productCode", Name="product_code", DbType="varchar(3)")]
		public string ProductCode {
			get {
				return this._productCode;
			}
			set {
				if ((this._productCode != value)) {
				SendPropertyChanging();
				this._productCode = value;
				SendPropertyChanged("ProductCode");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_network", Name="network", DbType="varchar(10)")]
		public string Network {
			get {
				return this._network;
			}
			set {
				if ((this._network != value)) {
				SendPropertyChanging();
				this._network = value;
				SendPropertyChanged("Network");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_dateAdd", Name="date_add", DbType="datetime")]
		public DateTime DateAdd {
			get {
				return this._dateAdd;
			}
			set {
				// DateTime inequality compares only Ticks and ignores Kind. A value with the same
				// ticks but a different Kind therefore counts as equal, raises no events, and
				// leaves the old Kind stored.
				if ((this._dateAdd != value)) {
					SendPropertyChanging();
					this._dateAdd = value;
					SendPropertyChanged("DateAdd");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_dateUpd", Name="date_upd", DbType="datetime")]
		public DateTime DateUpd {
			get {
				return this._dateUpd;
			}
			set {
				if ((this._dateUpd != value)) {
					SendPropertyChanging();
					this._dateUpd = value;
					SendPropertyChanged("DateUpd");
				}
			}
		}

		/// <summary>
		/// Raised before the backing field is written, so handlers still read the old value.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Raised after the backing field is written, so handlers read the new value and learn
		/// which property changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The null check skips the raise when no handler is attached, because invoking a null
		/// delegate throws NullReferenceException. Being virtual, this can be overridden in a
		/// subclass to change or suppress notifications.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				// Passes the shared arguments with an empty property name, so handlers of this
				// event cannot tell which property is about to change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// One static instance is reused for every raise in every object of this class. It can be
		/// shared because PropertyName is read-only.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
