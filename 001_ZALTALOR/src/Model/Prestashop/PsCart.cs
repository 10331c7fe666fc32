using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Database table: <c>ps_cart</c>
	/// </summary>
	[Table("ps_cart")]
	public class PsCart : INotifyPropertyChanged, INotifyPropertyChanging
	{
		/// <summary>
		/// Database column: <c>allow_seperated_package</c>, Type: <c>tinyint(1) unsigned</c>
		/// </summary>
		[Column("allow_seperated_package", Storage="_allowSepErAteDpAckage", DbType="tinyint(1) unsigned", CanBeNull=false)]
		public byte AllowSEPerAteDPackage
		{
			get
			{
				return _allowSepErAteDpAckage;
			}
			set 
			{
				// The events fire only when the value really changes. Assigning the current value
				// again raises neither notification. Every setter below follows this pattern.
				if (_allowSepErAteDpAckage != value)
				{
					// Changing is raised before the field is written and Changed after it, so a
					// Changing listener still reads the old value through the getter.
					SendPropertyChanging();
					_allowSepErAteDpAckage = value;
					SendPropertyChanged("AllowSEPerAteDPackage");
				}
			}
		}

		/// <summary>
		/// Database column: <c>checkout_session_data</c>, Type: <c>mediumtext</c>
		/// </summary>
		[Column("checkout_session_data", Storage="_checkoutSessionData", DbType="mediumtext")]
		public string CheckoutSessionData
		{
			get
			{
				return _checkoutSessionData;
			}
			set 
			{
				// String != compares contents, so a different instance with equal text raises no
				// events. Null and an empty string count as different.
				if (_checkoutSessionData != value)
				{
					SendPropertyChanging();
					_checkoutSessionData = value;
					SendPropertyChanged("CheckoutSessionData");
				}
			}
		}

		/// <summary>
		/// Database column: <c>date_add</c>, Type: <c>datetime</c>
		/// </summary>
		[Column("date_add", Storage="_dateAdd", DbType="datetime", CanBeNull=false)]
		public DateTime DateAdd
		{
			get
			{
				return _dateAdd;
			}
			set 
			{
				// DateTime equality compares ticks only. A value that differs only in Kind is
				// treated as unchanged and is not stored.
				if (_dateAdd != value)
				{
					SendPropertyChanging();
					_dateAdd = value;
					SendPropertyChanged("DateAdd");
				}
			}
		}

		/// <summary>
		/// Database column: <c>date_upd</c>, Type: <c>datetime</c>
		/// </summary>
		[Column("date_upd", Storage="_dateUpd", DbType="datetime", CanBeNull=false)]
		public DateTime DateUpd
		{
			get
			{
				return _dateUpd;
			}
			set 
			{
				if (_dateUpd != value)
				{
					SendPropertyChanging();
					_dateUpd = value;
					SendPropertyChanged("DateUpd");
				}
			}
		}

		/// <summary>
		/// Database column: <c>delivery_option</c>, Type: <c>text</c>
		/// </summary>
		[Column("delivery_option", Storage="_deliveryOption", DbType="text", CanBeNull=false)]
		public string DeliveryOption
		{
			get
			{
				return _deliveryOption;
			}
			// The column is mapped as non-nullable, unlike checkout_session_data and gift_message,
			// but the setter itself accepts null.
			set 
			{
				if (_deliveryOption != value)
				{
					SendPropertyChanging();
					_deliveryOption = value;
					SendPropertyChanged("DeliveryOption");
				}
			}
		}

		/// <summary>
		/// Database column: <c>gift</c>, Type: <c>tinyint(1) unsigned</c>
		/// </summary>
		[Column("gift", Storage="_gift", DbType="tinyint(1) unsigned", CanBeNull=false)]
		public byte Gift
		{
			get
			{
				return _gift;
			}
			set 
			{
				if (_gift != value)
				{
					SendPropertyChanging();
					_gift = value;
					SendPropertyChanged("Gift");
				}
			}
		}

		/// <summary>
		/// Database column: <c>gift_message</c>, Type: <c>text</c>
		/// </summary>
		[Column("gift_message", Storage="_giftMessage", DbType="text")]
		public string GiftMessage
		{
			get
			{
				return _giftMessage;
			}
			set 
			{
				if (_giftMessage != value)
				{
					SendPropertyChanging();
					_giftMessage = value;
					SendPropertyChanged("GiftMessage");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_address_delivery</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_address_delivery", Storage="_idaDdressDelivery", DbType="int unsigned", CanBeNull=false)]
		public uint IDAddressDelivery
		{
			get
			{
				return _idaDdressDelivery;
			}
			set 
			{
				if (_idaDdressDelivery != value)
				{
					SendPropertyChanging();
					_idaDdressDelivery = value;
					SendPropertyChanged("IDAddressDelivery");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_address_invoice</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_address_invoice", Storage="_idaDdressInvoice", DbType="int unsigned", CanBeNull=false)]
		public uint IDAddressInvoice
		{
			get
			{
				return _idaDdressInvoice;
			}
			set 
			{
				if (_idaDdressInvoice != value)
				{
					SendPropertyChanging();
					_idaDdressInvoice = value;
					SendPropertyChanged("IDAddressInvoice");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_carrier</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_carrier", Storage="_idcArrier", DbType="int unsigned", CanBeNull=false)]
		public uint IDCarrier
		{
			get
			{
				return _idcArrier;
			}
			set 
			{
				if (_idcArrier != value)
				{
					SendPropertyChanging();
					_idcArrier = value;
					SendPropertyChanged("IDCarrier");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_cart</c>, Type: <c>int unsigned</c>
		/// </summary>
		[PrimaryKey, Identity]
		[Column("id_cart", Storage="_idcArt", DbType="int unsigned", CanBeNull=false)]
		public uint IDCart
		{
			get
			{
				return _idcArt;
			}
			// This key is an identity column, so the database assigns it on insert. Updates and
			// deletes find the row by the value held here.
			set 
			{
				if (_idcArt != value)
				{
					SendPropertyChanging();
					_idcArt = value;
					SendPropertyChanged("IDCart");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_currency</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_currency", Storage="_idcUrrency", DbType="int unsigned", CanBeNull=false)]
		public uint IDCurrency
		{
			get
			{
				return _idcUrrency;
			}
			set 
			{
				if (_idcUrrency != value)
				{
					SendPropertyChanging();
					_idcUrrency = value;
					SendPropertyChanged("IDCurrency");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_customer</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_customer", Storage="_idcUstomer", DbType="int unsigned", CanBeNull=false)]
		public uint IDCustomer
		{
			get
			{
				return _idcUstomer;
			}
			set 
			{
				if (_idcUstomer != value)
				{
					SendPropertyChanging();
					_idcUstomer = value;
					SendPropertyChanged("IDCustomer");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_guest</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_guest", Storage="_idgUest", DbType="int unsigned", CanBeNull=false)]
		public uint IDGuest
		{
			get
			{
				return _idgUest;
			}
			set 
			{
				if (_idgUest != value)
				{
					SendPropertyChanging();
					_idgUest = value;
					SendPropertyChanged("IDGuest");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_lang</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_lang", Storage="_idlAng", DbType="int unsigned", CanBeNull=false)]
		public uint IDLang
		{
			get
			{
				return _idlAng;
			}
			set 
			{
				if (_idlAng != value)
				{
					SendPropertyChanging();
					_idlAng = value;
					SendPropertyChanged("IDLang");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_shop</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_shop", Storage="_idsHop", DbType="int unsigned", CanBeNull=false)]
		public uint IDShop
		{
			get
			{
				return _idsHop;
			}
			set 
			{
				if (_idsHop != value)
				{
					SendPropertyChanging();
					_idsHop = value;
					SendPropertyChanged("IDShop");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_shop_group</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_shop_group", Storage="_idsHopGroup", DbType="int unsigned", CanBeNull=false)]
		public uint IDShopGroup
		{
			get
			{
				return _idsHopGroup;
			}
			set 
			{
				if (_idsHopGroup != value)
				{
					SendPropertyChanging();
					_idsHopGroup = value;
					SendPropertyChanged("IDShopGroup");
				}
			}
		}

		/// <summary>
		/// Database column: <c>mobile_theme</c>, Type: <c>tinyint(1)</c>
		/// </summary>
		[Column("mobile_theme", Storage="_mobileTheme", DbType="tinyint(1)", CanBeNull=false)]
		public sbyte MobileTheme
		{
			get
			{
				return _mobileTheme;
			}
			// Signed, unlike the other tinyint(1) flags, which are mapped as unsigned byte.
			set 
			{
				if (_mobileTheme != value)
				{
					SendPropertyChanging();
					_mobileTheme = value;
					SendPropertyChanged("MobileTheme");
				}
			}
		}

		/// <summary>
		/// Database column: <c>recyclable</c>, Type: <c>tinyint(1) unsigned</c>
		/// </summary>
		[Column("recyclable", Storage="_recyclable", DbType="tinyint(1) unsigned", CanBeNull=false)]
		public byte Recyclable
		{
			get
			{
				return _recyclable;
			}
			set 
			{
				if (_recyclable != value)
				{
					SendPropertyChanging();
					_recyclable = value;
					SendPropertyChanged("Recyclable");
				}
			}
		}

		/// <summary>
		/// Database column: <c>secure_key</c>, Type: <c>varchar(32)</c>
		/// </summary>
		[Column("secure_key", Storage="_secureKey", DbType="varchar(32)", CanBeNull=false)]
		public string SecureKey
		{
			get
			{
				return _secureKey;
			}
			// The setter does not check the varchar(32) length.
			set 
			{
				if (_secureKey != value)
				{
					SendPropertyChanging();
					_secureKey = value;
					SendPropertyChanged("SecureKey");
				}
			}
		}

		#region Associations

		#endregion

		#region Events
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual so a derived class can change or suppress the notification. Every setter calls
		/// it without a property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// Copying the delegate to a local keeps the null check and the call on the same
			// instance. A handler removed by another thread in between cannot then cause a
			// NullReferenceException.
			PropertyChangingEventHandler handler = PropertyChanging;
			if (handler != null)
				handler(this, emptyChangingEventArgs);
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		#region Privates
		/// <summary>
		/// One shared instance serves every property, so a Changing listener is never told which
		/// property is about to change. It learns that only from the Changed event that follows.
		/// </summary>
		private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		/// <summary>
		/// Fields start at their type defaults: ids 0, dates DateTime.MinValue, strings null. No
		/// notification is raised for these initial values.
		/// </summary>
		private byte   _allowSepErAteDpAckage;
		private string _checkoutSessionData;
		private DateTime _dateAdd;
		private DateTime _dateUpd;
		private string _deliveryOption;
		private byte   _gift;
		private string _giftMessage;
		private uint   _idaDdressDelivery;
		private uint   _idaDdressInvoice;
		private uint   _idcArrier;
		private uint   _idcArt;
		private uint   _idcUrrency;
		private uint   _idcUstomer;
		private uint   _idgUest;
		private uint   _idlAng;
		private uint   _idsHop;
		private uint   _idsHopGroup;
		private sbyte  _mobileTheme;
		private byte   _recyclable;
		private string _secureKey;
		#endregion
	}
}
