/*
 * Maps rows of ps_gls_cart_carrier to objects. Each row links a cart, customer and carrier to a
 * gls_product choice, an optional parcel_shop_id, and an address with phones, country and
 * working-day text. All fifteen properties share one setter pattern: compare with the backing
 * field, raise PropertyChanging, assign, then raise PropertyChanged with the property name, doing
 * nothing when the value is unchanged. LinqToDB reads and writes the backing fields named in
 * Storage, so loading rows raises no events.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Linq;
using LinqToDB.Mapping;
using LinqToDB.DataProvider;




namespace ZALTALOR.Model.Prestashop {
	/// <summary>
	/// Database       : 
	/// Schema         : 
	/// Table          : ps_gls_cart_carrier.cs
	/// Class          : PsGlsCartCarrier
	/// Base Class     : None
	/// Implements     : INotifyPropertyChanging, INotifyPropertyChanged
	/// Constructor    : None
	/// </summary>
	[Table]
	public partial class PsGlsCartCarrier : INotifyPropertyChanging , INotifyPropertyChanged
	{

		#region Properties

		private UInt32 _idCart;
		/// <summary>
		/// The column carries neither NotNull nor Nullable. As a value type, UInt32 cannot hold
		/// null on the C# side, and an unset cart id stays 0.
		/// </summary>
		[Column(Storage = "_idCart", Name = "id_cart", DbType = "int(10) unsigned"), DebuggerNonUserCode]
		public UInt32 IdCart
		{
			get
			{
				return _idCart;
			}
			set
			{
				// Example: IdCart 0 set to 42 raises PropertyChanging, stores 42, then raises
				// PropertyChanged with "IdCart"; setting 42 again raises nothing.
				if (_idCart != value)
				{
					this.SendPropertyChanging();
					_idCart = value;
					this.SendPropertyChanged("IdCart");
				}
			}
		}
		
		private UInt32 _idCustomer;
		[Column(Storage = "_idCustomer", Name = "id_customer", DbType = "int(10) unsigned"), DebuggerNonUserCode]
		public UInt32 IdCustomer
		{
			get
			{
				return _idCustomer;
			}
			set
			{
				if (_idCustomer != value)
				{
					this.SendPropertyChanging();
					_idCustomer = value;
					this.SendPropertyChanged("IdCustomer");
				}
			}
		}
		
		private UInt32 _idCarrier;
		[Column(Storage = "_idCarrier", Name = "id_carrier", DbType = "int(10)"), DebuggerNonUserCode]
		public UInt32 IdCarrier
		{
			get
			{
				return _idCarrier;
			}
			set
			{
				if (_idCarrier != value)
				{
					this.SendPropertyChanging();
					_idCarrier = value;
					this.SendPropertyChanged("IdCarrier");
				}
			}
		}
		
		private string _glsProduct;
		/// <summary>
		/// Nullable strings such as this one stay null until set. String != compares text, so null
		/// to null or an equal string raises no events.
		/// </summary>
		[Column(Storage = "_glsProduct", Name = "gls_product", DbType = "varchar (255)"), Nullable, DebuggerNonUserCode]
		public string GLSProduct
		{
			get
			{
				return _glsProduct;
			}
			set
			{
				if (_glsProduct != value)
				{
					this.SendPropertyChanging();
					_glsProduct = value;
					this.SendPropertyChanged("GLSProduct");
				}
			}
		}
		
		private string _parcelShopId;
		[Column(Storage = "_parcelShopId", Name = "parcel_shop_id", DbType = "varchar (255)"), Nullable, DebuggerNonUserCode]
		public string ParcelShopId
		{
			get
			{
				return _parcelShopId;
			}
			set
			{
				if (_parcelShopId != value)
				{
					this.SendPropertyChanging();
					_parcelShopId = value;
					this.SendPropertyChanged("ParcelShopId");
				}
			}
		}
		
		private string _name;
		[Column(Storage = "_name", Name = "name", DbType = "varchar (255)"), Nullable, DebuggerNonUserCode]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if (_name != value)
				{
					this.SendPropertyChanging();
					_name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		private string _address1;
		/// <summary>
		/// Address1 and City are NotNull, unlike the neighbouring text columns, so the mapping
		/// expects a value in both. Their fields still start as null until assigned.
		/// </summary>
		[Column(Storage = "_address1", Name = "address1", DbType = "varchar(255)"), NotNull, DebuggerNonUserCode]
		public string Address1
		{
			get
			{
				return _address1;
			}
			set
			{
				if (_address1 != value)
				{
					this.SendPropertyChanging();
					_address1 = value;
					this.SendPropertyChanged("Address1");
				}
			}
		}
		
		private string _address2;
		[Column(Storage = "_address2", Name = "address2", DbType = "varchar(255)"), Nullable, DebuggerNonUserCode]
		public string Address2
		{
			get
			{
				return _address2;
			}
			set
			{
				if (_address2 != value)
				{
					this.SendPropertyChanging();
					_address2 = value;
					this.SendPropertyChanged("Address2");
				}
			}
		}
		
		private string _postCode;
		[Column(Storage = "_postCode", Name = "postcode", DbType = "varchar(255)"), Nullable, DebuggerNonUserCode]
		public string PostCode
		{
			get
			{
				return _postCode;
			}
			set
			{
				if (_postCode != value)
				{
					this.SendPropertyChanging();
					_postCode = value;
					this.SendPropertyChanged("PostCode");
				}
			}
		}
		
		private string _city;
		[Column(Storage = "_city", Name = "city", DbType = "varchar(255)"), NotNull, DebuggerNonUserCode]
		public string City
		{
			get
			{
				return _city;
			}
			set
			{
				if (_city != value)
				{
					this.SendPropertyChanging();
					_city = value;
					this.SendPropertyChanged("City");
				}
			}
		}
		
		private string _phone;
		[Column(Storage = "_phone", Name = "phone", DbType = "varchar(255)"), Nullable, DebuggerNonUserCode]
		public string Phone
		{
			get
			{
				return _phone;
			}
			set
			{
				if (_phone != value)
				{
					this.SendPropertyChanging();
					_phone = value;
					this.SendPropertyChanged("Phone");
				}
			}
		}
		
		private string _phoneMobile;
		[Column(Storage = "_phoneMobile", Name = "phone_mobile", DbType = "varchar(255)"), Nullable, DebuggerNonUserCode]
		public string PhoneMobile
		{
			get
			{
				return _phoneMobile;
			}
			set
			{
				if (_phoneMobile != value)
				{
					this.SendPropertyChanging();
					_phoneMobile = value;
					this.SendPropertyChanged("PhoneMobile");
				}
			}
		}
		
		private string _customerPhoneMobile;
		/// <summary>
		/// CustomerPhoneMobile is a separate column from PhoneMobile, and each raises its own
		/// property name, so a handler can tell which phone changed.
		/// </summary>
		[Column(Storage = "_customerPhoneMobile", Name = "customer_phone_mobile", DbType = "varchar(255)"), Nullable, DebuggerNonUserCode]
		public string CustomerPhoneMobile
		{
			get
			{
				return _customerPhoneMobile;
			}
			set
			{
				if (_customerPhoneMobile != value)
				{
					this.SendPropertyChanging();
					_customerPhoneMobile = value;
					this.SendPropertyChanged("CustomerPhoneMobile");
				}
			}
		}
		
		private UInt32 _idCountry;
		/// <summary>
		/// The property is spelled IDCountry, and that exact spelling is what PropertyChanged
		/// reports and what bindings must use.
		/// </summary>
		[Column(Storage = "_idCountry", Name = "id_country", DbType = "int(10) unsigned"), NotNull, DebuggerNonUserCode]
		public UInt32 IDCountry
		{
			get
			{
				return _idCountry;
			}
			set
			{
				if (_idCountry != value)
				{
					this.SendPropertyChanging();
					_idCountry = value;
					this.SendPropertyChanged("IDCountry");
				}
			}
		}
		
		private string _parcelShopWorkingDay;
		/// <summary>
		/// Mapped as text and Nullable; the class stores the string as given and does not parse it.
		/// </summary>
		[Column(Storage = "_parcelShopWorkingDay", Name = "parcel_shop_working_day", DbType = "text"), Nullable, DebuggerNonUserCode]
		public string ParcelShopWorkingDay
		{
			get
			{
				return _parcelShopWorkingDay;
			}
			set
			{
				if (_parcelShopWorkingDay != value)
				{
					this.SendPropertyChanging();
					_parcelShopWorkingDay = value;
					this.SendPropertyChanged("ParcelShopWorkingDay");
				}
			}
		}

		#endregion

		#region INotifyPropertyChanging Members
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		public event PropertyChangingEventHandler PropertyChanging;
		/// <summary>
		/// Every changing event shares this static args instance, so the event does not say which
		/// of the fifteen properties is about to change; PropertyChanged carries the name.
		/// </summary>
		protected virtual void SendPropertyChanging() { if (PropertyChanging != null) PropertyChanging(this, emptyChangingEventArgs); }
		#endregion

		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Virtual and protected so a subclass can override notification. Each setter calls it only
		/// after the field holds the new value, so handlers read the updated property.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			// With no subscriber the event is null and the call is skipped.
			if (PropertyChanged != null)
			{
			PropertyChanged( this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

	}
}
