/*
 * Maps one visit row to a LinqToDB table, with a generated key, the guest, page, shop and shop
 * group ids, a start time, an optional referrer and an optional numeric address. Every setter uses
 * one guard: equal values are ignored, and new ones raise PropertyChanging, are stored, then raise
 * PropertyChanged. The id columns here are plain uint rather than nullable, so an unset id reads
 * as 0.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsConnections: INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.DateTime _dateAdd;

		private string _httpReferer;

		private uint _idConnections;

		private uint _idGuest;

		private uint _idPage;

		private uint _idShop;

		private uint _idShopGroup;

		private System.Nullable<long> _ipAddress;

		public PsConnections()
		{
		}

		[Column(Storage="_dateAdd", Name="date_add", DbType="datetime", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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
		/// Optional, with a 255-character column; the setter stores whatever string it is given,
		/// including null, without trimming.
		/// </summary>
		[Column(Storage="_httpReferer", Name="http_referer", DbType="varchar(255)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string HTTPReferer
		{
			get
			{
				return this._httpReferer;
			}
			set
			{
				if ((this._httpReferer != value))
				{
					this.SendPropertyChanging();
					this._httpReferer = value;
					this.SendPropertyChanged("HTTPReferer");
				}
			}
		}

		/// <summary>
		/// IsIdentity leaves this key to the database. A freshly constructed object holds 0 here
		/// until a stored value is loaded or assigned.
		/// </summary>
		[Column(Storage="_idConnections", Name="id_connections", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDConnections
		{
			get
			{
				return this._idConnections;
			}
			set
			{
				if ((this._idConnections != value))
				{
					this.SendPropertyChanging();
					this._idConnections = value;
					this.SendPropertyChanged("IDConnections");
				}
			}
		}

		[Column(Storage="_idGuest", Name="id_guest", DbType="int unsigned", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDGuest
		{
			get
			{
				return this._idGuest;
			}
			set
			{
				if ((this._idGuest != value))
				{
					this.SendPropertyChanging();
					this._idGuest = value;
					this.SendPropertyChanged("IDGuest");
				}
			}
		}

		[Column(Storage="_idPage", Name="id_page", DbType="int unsigned", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDPage
		{
			get
			{
				return this._idPage;
			}
			set
			{
				if ((this._idPage != value))
				{
					this.SendPropertyChanging();
					this._idPage = value;
					this.SendPropertyChanged("IDPage");
				}
			}
		}

		/// <summary>
		/// Not nullable, so a new object starts with 0 for shop, as for group, guest and page.
		/// Assigning 0 to a fresh object raises no events because the values already match.
		/// </summary>
		[Column(Storage="_idShop", Name="id_shop", DbType="int unsigned", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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

		[Column(Storage="_idShopGroup", Name="id_shop_group", DbType="int unsigned", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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
		/// Kept as a nullable 64-bit integer. The setter does no parsing or range check, so any
		/// long, including a negative one, is stored and null means none.
		/// </summary>
		[Column(Storage="_ipAddress", Name="ip_address", DbType="bigint(20)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<long> IPAddress
		{
			get
			{
				return this._ipAddress;
			}
			set
			{
				if ((this._ipAddress != value))
				{
					this.SendPropertyChanging();
					this._ipAddress = value;
					this.SendPropertyChanged("IPAddress");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Fires before the field changes, with the shared empty-name args, so listeners can
		/// capture the old state of the row.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler handler = this.PropertyChanging;
			if ((handler != null))
			{
				handler(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Fires after the store with the property's name, letting listeners react to the one
		/// column that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ((handler != null))
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
