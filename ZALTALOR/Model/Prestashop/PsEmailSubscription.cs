/*
 * Maps a newsletter email subscription row for LinqToDB: an address, an active flag, a referer, a
 * registration IP, an optional add date, and shop and shop-group ids, keyed by an identity id.
 * Every setter skips values equal to the current one; otherwise it raises PropertyChanging, writes
 * the backing field, then raises PropertyChanged with the property name. Columns point LinqToDB at
 * the backing fields through Storage, so rows loaded from the database raise no events.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsEmailSubscription : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private sbyte _active;
		private string _email;
		private string _httpReferer;
		private int _id;
		private uint _idShop;
		private uint _idShopGroup;
		private string _ipRegistrationNewsletter;
		private DateTime? _newsletterDateAdd;

		public PsEmailSubscription()
		{
		}

		/// <summary>
		/// A tinyint(1) column read as sbyte; the setter stores any sbyte it is given and does not
		/// limit it to 0 or 1.
		/// </summary>
		[Column("active", DbType = "tinyint(1)", CanBeNull = false, Storage = "_active")]
		[DebuggerNonUserCode]
		public sbyte Active
		{
			get
			{
				return _active;
			}
			set
			{
				if (_active != value)
				{
					SendPropertyChanging();
					_active = value;
					SendPropertyChanged("Active");
				}
			}
		}

		[Column("email", DbType = "varchar(255)", CanBeNull = false, Storage = "_email")]
		[DebuggerNonUserCode]
		public string Email
		{
			get
			{
				return _email;
			}
			set
			{
				// String == compares ordinally, and null and "" count as different, so replacing
				// null with "" raises both events.
				if (!(_email == value))
				{
					SendPropertyChanging();
					_email = value;
					SendPropertyChanged("Email");
				}
			}
		}

		[Column("http_referer", DbType = "varchar(255)", CanBeNull = true, Storage = "_httpReferer")]
		[DebuggerNonUserCode]
		public string HTTPReferer
		{
			get
			{
				return _httpReferer;
			}
			set
			{
				if (!(_httpReferer == value))
				{
					SendPropertyChanging();
					_httpReferer = value;
					SendPropertyChanged("HTTPReferer");
				}
			}
		}

		/// <summary>
		/// Identity key declared int(6); in MySQL the 6 is a display width, not a limit on the
		/// stored value.
		/// </summary>
		[Column("id", DbType = "int(6)", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false, Storage = "_id")]
		[DebuggerNonUserCode]
		public int ID
		{
			get
			{
				return _id;
			}
			set
			{
				if (_id != value)
				{
					SendPropertyChanging();
					_id = value;
					SendPropertyChanged("ID");
				}
			}
		}

		[Column("id_shop", DbType = "int unsigned", CanBeNull = false, Storage = "_idShop")]
		[DebuggerNonUserCode]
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

		[Column("id_shop_group", DbType = "int unsigned", CanBeNull = false, Storage = "_idShopGroup")]
		[DebuggerNonUserCode]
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
		/// varchar(15) holds at most a dotted IPv4 address; the setter itself applies no length
		/// check.
		/// </summary>
		[Column("ip_registration_newsletter", DbType = "varchar(15)", CanBeNull = false, Storage = "_ipRegistrationNewsletter")]
		[DebuggerNonUserCode]
		public string IPRegistrationNewsletter
		{
			get
			{
				return _ipRegistrationNewsletter;
			}
			set
			{
				if (!(_ipRegistrationNewsletter == value))
				{
					SendPropertyChanging();
					_ipRegistrationNewsletter = value;
					SendPropertyChanged("IPRegistrationNewsletter");
				}
			}
		}

		[Column("newsletter_date_add", DbType = "datetime", CanBeNull = true, Storage = "_newsletterDateAdd")]
		[DebuggerNonUserCode]
		public DateTime? NewsletterDateAdd
		{
			get
			{
				return _newsletterDateAdd;
			}
			set
			{
				DateTime? newsletterDateAdd = _newsletterDateAdd;
				DateTime? newsletterDateAdd2 = value;
				// Short-circuit form of the nullable test. Two nulls are equal without reading any
				// date. Two values are compared with DateTime ==, which looks at ticks and ignores
				// Kind.
				if (!(newsletterDateAdd.HasValue == newsletterDateAdd2.HasValue && (!newsletterDateAdd.HasValue || newsletterDateAdd.GetValueOrDefault() == newsletterDateAdd2.GetValueOrDefault())))
				{
					SendPropertyChanging();
					_newsletterDateAdd = value;
					SendPropertyChanged("NewsletterDateAdd");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// One empty-name args instance is shared across all instances, so PropertyChanging never
		/// identifies the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		protected virtual void SendPropertyChanging()
		{
			// The local copy keeps the null check and the call on the same delegate even if
			// handlers change concurrently.
			PropertyChangingEventHandler propertyChanging = PropertyChanging;
			if (propertyChanging != null)
			{
				propertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
