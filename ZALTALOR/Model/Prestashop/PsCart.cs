/*
 * Maps one row of the ps_cart table for LinqToDB and reports every effective change to listeners
 * through INotifyPropertyChanging and INotifyPropertyChanged. Each column property wraps a private
 * backing field, and that field is named in the property's Column Storage argument. A setter
 * compares the incoming value with the field and acts only when they differ: it raises
 * PropertyChanging, stores the value, then raises PropertyChanged with the property's name. Every
 * setter goes through the two protected Send methods, and all instances share one static
 * changing-args object. IDCart is the identity primary key, so the database assigns it on insert.
 */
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
		[Column("allow_seperated_package", Storage="_allowSeperatedPackage", DbType="tinyint(1) unsigned", CanBeNull=false)]
		public byte AllowSeperatedPackage
		{
			get
			{
				return _allowSeperatedPackage;
			}
			// Every setter in this class follows this order. The equality check comes first, so
			// assigning the value already held (for example 1 over 1) raises no events.
			// PropertyChanging fires while the field still holds the old value, and
			// PropertyChanged fires after the assignment. The byte can hold the full 0 to 255
			// range even though the column is tinyint(1).
			set 
			{
				if (_allowSeperatedPackage != value)
				{
					SendPropertyChanging();
					_allowSeperatedPackage = value;
					SendPropertyChanged("AllowSeperatedPackage");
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
				// String != compares contents, so assigning an equal string raises nothing. Null
				// and an empty string count as different, so either one replacing the other raises
				// both events. Unlike DeliveryOption, this column is not mapped with
				// CanBeNull=false.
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
				// DateTime equality compares ticks only. A value with the same ticks but a
				// different Kind counts as unchanged, so no events fire and the old Kind is kept.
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
			set 
			{
				// The mapping declares this column non-nullable, but the backing field starts as
				// null on a new instance.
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
		[Column("id_address_delivery", Storage="_idAddressDelivery", DbType="int unsigned", CanBeNull=false)]
		public uint IDAddressDelivery
		{
			get
			{
				return _idAddressDelivery;
			}
			set 
			{
				// The delivery and invoice address ids are independent uint columns. Both default
				// to 0, and the setter accepts any uint without relating one to the other.
				if (_idAddressDelivery != value)
				{
					SendPropertyChanging();
					_idAddressDelivery = value;
					SendPropertyChanged("IDAddressDelivery");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_address_invoice</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_address_invoice", Storage="_idAddressInvoice", DbType="int unsigned", CanBeNull=false)]
		public uint IDAddressInvoice
		{
			get
			{
				return _idAddressInvoice;
			}
			set 
			{
				if (_idAddressInvoice != value)
				{
					SendPropertyChanging();
					_idAddressInvoice = value;
					SendPropertyChanged("IDAddressInvoice");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_carrier</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_carrier", Storage="_idCarrier", DbType="int unsigned", CanBeNull=false)]
		public uint IDCarrier
		{
			get
			{
				return _idCarrier;
			}
			set 
			{
				if (_idCarrier != value)
				{
					SendPropertyChanging();
					_idCarrier = value;
					SendPropertyChanged("IDCarrier");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_cart</c>, Type: <c>int unsigned</c>
		/// </summary>
		[PrimaryKey, Identity]
		[Column("id_cart", Storage="_idCart", DbType="int unsigned", CanBeNull=false)]
		public uint IDCart
		{
			get
			{
				return _idCart;
			}
			// This property is marked PrimaryKey and Identity. LinqToDB leaves identity columns
			// out of the INSERT statements it generates, so a value set here before insert is not
			// sent. Updates and deletes locate the row by this value, so changing it on a loaded
			// object points those statements at a different row.
			set 
			{
				if (_idCart != value)
				{
					SendPropertyChanging();
					_idCart = value;
					SendPropertyChanged("IDCart");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_currency</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_currency", Storage="_idCurrency", DbType="int unsigned", CanBeNull=false)]
		public uint IDCurrency
		{
			get
			{
				return _idCurrency;
			}
			set 
			{
				if (_idCurrency != value)
				{
					SendPropertyChanging();
					_idCurrency = value;
					SendPropertyChanged("IDCurrency");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_customer</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_customer", Storage="_idCustomer", DbType="int unsigned", CanBeNull=false)]
		public uint IDCustomer
		{
			get
			{
				return _idCustomer;
			}
			set 
			{
				if (_idCustomer != value)
				{
					SendPropertyChanging();
					_idCustomer = value;
					SendPropertyChanged("IDCustomer");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_guest</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_guest", Storage="_idGuest", DbType="int unsigned", CanBeNull=false)]
		public uint IDGuest
		{
			get
			{
				return _idGuest;
			}
			set 
			{
				if (_idGuest != value)
				{
					SendPropertyChanging();
					_idGuest = value;
					SendPropertyChanged("IDGuest");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_lang</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_lang", Storage="_idLang", DbType="int unsigned", CanBeNull=false)]
		public uint IDLang
		{
			get
			{
				return _idLang;
			}
			set 
			{
				if (_idLang != value)
				{
					SendPropertyChanging();
					_idLang = value;
					SendPropertyChanged("IDLang");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_shop</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_shop", Storage="_idShop", DbType="int unsigned", CanBeNull=false)]
		public uint IDShop
		{
			get
			{
				return _idShop;
			}
			set 
			{
				if (_idShop != value)
				{
					SendPropertyChanging();
					_idShop = value;
					SendPropertyChanged("IDShop");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_shop_group</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_shop_group", Storage="_idShopGroup", DbType="int unsigned", CanBeNull=false)]
		public uint IDShopGroup
		{
			get
			{
				return _idShopGroup;
			}
			set 
			{
				if (_idShopGroup != value)
				{
					SendPropertyChanging();
					_idShopGroup = value;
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
			// Unlike the other flag columns, this one is a signed tinyint(1) mapped to sbyte, so
			// it holds -128 to 127 rather than 0 to 255.
			get
			{
				return _mobileTheme;
			}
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
			set 
			{
				// The column is varchar(32) and non-nullable. The setter applies no length or null
				// check, so those limits are enforced only when the database receives the value.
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
		/// The delegate is copied into a local before the null check, so a handler removed on
		/// another thread between the check and the call cannot cause a null dereference. The
		/// method passes the shared args object, whose property name is empty, so handlers learn
		/// only that some property is about to change; the specific name arrives afterwards through
		/// PropertyChanged. It is virtual, so a subclass can intercept the notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler handler = PropertyChanging;
			if (handler != null)
				handler(this, emptyChangingEventArgs);
		}

		/// <summary>
		/// This uses the same local-copy guard. A new args object is built for each call and
		/// carries the literal passed by the setter, so each literal must match its property name
		/// for name-based listeners to react.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		#region Privates
		/// <summary>
		/// One readonly instance serves every PsCart and every changing notification. It can be
		/// shared because it carries no per-call data.
		/// </summary>
		private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		/// <summary>
		/// LinqToDB's Storage setting points the mapper at these fields, so values it loads bypass
		/// the setters and raise no events. On a new instance the numbers default to 0, the
		/// DateTime fields to DateTime.MinValue, and the strings to null.
		/// </summary>
		private byte   _allowSeperatedPackage;
		private string _checkoutSessionData;
		private DateTime _dateAdd;
		private DateTime _dateUpd;
		private string _deliveryOption;
		private byte   _gift;
		private string _giftMessage;
		private uint   _idAddressDelivery;
		private uint   _idAddressInvoice;
		private uint   _idCarrier;
		private uint   _idCart;
		private uint   _idCurrency;
		private uint   _idCustomer;
		private uint   _idGuest;
		private uint   _idLang;
		private uint   _idShop;
		private uint   _idShopGroup;
		private sbyte  _mobileTheme;
		private byte   _recyclable;
		private string _secureKey;
		#endregion
	}
}
