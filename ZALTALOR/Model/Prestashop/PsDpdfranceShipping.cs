/*
 * Maps one shipping row to a LinqToDB object with change notification. The row holds customer,
 * cart and carrier ids, a service code, relay id, delivery company, two address lines, postcode,
 * city, country id and a gsm_dest number. All four integer columns are Nullable<int> and every
 * column is marked CanBeNull=true, so any member may hold null. The setters share one pattern:
 * skip when the value is equal, otherwise raise PropertyChanging, store the value, then raise
 * PropertyChanged with the property name.
 */
using System;
using System.Linq.Expressions;
using LinqToDB.Mapping;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop {
	/// <summary>
	/// No table name is given, so LinqToDB takes the table name from the class name.
	/// </summary>
	[Table]
	public class PsDpdfranceShipping : INotifyPropertyChanging, INotifyPropertyChanged {
		/// <summary>
		/// Integer ids are nullable here, unlike the non-nullable ints of the pickup point classes,
		/// so code reading them must handle null.
		/// </summary>
		private global::System.Nullable<int> _id_customer;
		private global::System.Nullable<int> _id_cart;
		private global::System.Nullable<int> _id_carrier;
		private string _service;
		private string _relay_id;
		private string _company;
		private string _address1;
		private string _address2;
		private string _postcode;
		private string _city;
		private global::System.Nullable<int> _id_country;
		private string _gsm_dest;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_id_customer", Name="id_customer", DbType="int(10)", CanBeNull=true)]
		public global::System.Nullable<int> IdCustomer {
		    get {
				return this._id_customer;
		    }
		    set {
		    	// Inequality on Nullable<int> is lifted: null against null is equal, but null
		    	// against 0 differs. Setting 0 on a null field therefore raises both events, while
		    	// setting null on a null field raises none.
		    	if(this._id_customer != value) {
		    		this.SendPropertyChanging();
					this._id_customer = value;
					this.SendPropertyChanged("IdCustomer");
		    	}
		    }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_id_cart", Name="id_cart", DbType="int(10)", CanBeNull=true)]
		public global::System.Nullable<int> IdCart {
		    get {
				return this._id_cart;
		    }
		    set {
		    	if(this._id_cart != value) {
		    		this.SendPropertyChanging();
					this._id_cart = value;
					this.SendPropertyChanged("IdCart");
		    	}
		    }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_id_carrier", Name="id_carrier", DbType="int(5)", CanBeNull=true)]
		public global::System.Nullable<int> IdCarrier {
		    get {
				return this._id_carrier;
		    }
		    set {
		    	if(this._id_carrier != value) {
		    		this.SendPropertyChanging();
					this._id_carrier = value;
					this.SendPropertyChanged("IdCarrier");
		    	}
		    }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_service", Name="service", DbType="varchar(3)", CanBeNull=true)]
		public string Service {
			get {
				return this._service;
			}
			set {
				if ((this._service != value)) {
					this.SendPropertyChanging();
					this._service = value;
					this.SendPropertyChanged("Service");
				}
			}
		}

		/// <summary>
		/// relay_id is declared varchar(8) and company varchar(23). The setters do not check length
		/// or trim, so over-long strings stay in memory as given.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_relay_id", Name="relay_id", DbType="varchar(8)", CanBeNull=true)]
		public string RelayId {
			get {
				return this._relay_id;
			}
			set {
				if ((this._relay_id != value)) {
				this.SendPropertyChanging();
				this._relay_id = value;
				this.SendPropertyChanged("RelayId");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_company", Name="company", DbType="varchar(23)", CanBeNull=true)]
		public string Company {
			get {
				return this._company;
			}
			set {
				if ((this._company != value)) {
				this.SendPropertyChanging();
				this._company = value;
				this.SendPropertyChanged("Company");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_address1", Name="address1", DbType="varchar(128)", CanBeNull=true)]
		public string Address1 {
			get {
				return this._address1;
			}
			set {
				if ((this._address1 != value)) {
				this.SendPropertyChanging();
				this._address1 = value;
				this.SendPropertyChanged("Address1");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_address2", Name="address2", DbType="varchar(128)", CanBeNull=true)]
		public string Address2 {
			get {
				return this._address2;
			}
			set {
				if ((this._address2 != value)) {
				this.SendPropertyChanging();
				this._address2 = value;
				this.SendPropertyChanged("Address2");
				}
			}
		}

		/// <summary>
		/// Postcode is text, not a number, so leading zeros and letters are kept exactly as
		/// assigned.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_postcode", Name="postcode", DbType="varchar(10)", CanBeNull=true)]
		public string Postcode {
			get {
				return this._postcode;
			}
			set {
				if ((this._postcode != value)) {
				this.SendPropertyChanging();
				this._postcode = value;
				this.SendPropertyChanged("Postcode");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_city", Name="city", DbType="varchar(100)", CanBeNull=true)]
		public string City {
			get {
				return this._city;
			}
			set {
				if ((this._city != value)) {
				this.SendPropertyChanging();
				this._city = value;
				this.SendPropertyChanged("City");
				}
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_id_country", Name="id_country", DbType="int(11)", CanBeNull=true)]
		public global::System.Nullable<int> IdCountry {
		    get {
				return this._id_country;
		    }
		    set {
		    	if(this._id_country != value) {
		    		this.SendPropertyChanging();
					this._id_country = value;
					this.SendPropertyChanged("IdCountry");
		    	}
		    }
		}

		/// <summary>
		/// gsm_dest is declared varchar(14). The setter stores any string unchanged, with no format
		/// or length check.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_gsm_dest", Name="gsm_dest", DbType="varchar(14)", CanBeNull=true)]
		public string GsmDest {
			get {
				return this._gsm_dest;
			}
			set {
				if ((this._gsm_dest != value)) {
				this.SendPropertyChanging();
				this._gsm_dest = value;
				this.SendPropertyChanged("GsmDest");
				}
			}
		}

		/// <summary>
		/// Raised before a field changes, so handlers still see the old value.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Raised after the field is written, carrying the name of the changed property.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises only when a handler is attached, since invoking a null delegate throws
		/// NullReferenceException. Being virtual, it can be overridden in a subclass.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				// The shared arguments carry an empty property name, so this event does not say
				// which property is changing.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// A single static instance serves every raise of PropertyChanging in all objects of this
		/// class. It can be shared because its PropertyName is read-only.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
