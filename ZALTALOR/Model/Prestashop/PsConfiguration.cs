/*
 * Maps one setting row to a LinqToDB table: a database-generated key, a name, a text value,
 * optional shop and shop-group ids, and two timestamps. Every setter follows one pattern. An
 * unchanged value returns at once, and a new one is bracketed by PropertyChanging before the store
 * and PropertyChanged after it. No code here fills DateAdd or DateUpd, so whoever creates or edits
 * a row sets them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsConfiguration: INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every object of this class and reused for each changing event,
		/// since its empty property name carries no per-call data.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.DateTime _dateAdd;

		private System.DateTime _dateUpd;

		private uint _idConfiguration;

		private System.Nullable<uint> _idShop;

		private System.Nullable<uint> _idShopGroup;

		private string _name;

		private string _value;

		public PsConfiguration()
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
				// DateTime comparison looks only at ticks. Assigning the same clock value with a
				// different Kind therefore raises no events and keeps the stored Kind.
				if ((this._dateAdd != value))
				{
					this.SendPropertyChanging();
					this._dateAdd = value;
					this.SendPropertyChanged("DateAdd");
				}
			}
		}

		[Column(Storage="_dateUpd", Name="date_upd", DbType="datetime", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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
		/// IsIdentity marks this key as generated by the database, so a new row's value comes from
		/// there rather than from this object. The setter still accepts any value and raises events
		/// for it.
		/// </summary>
		[Column(Storage="_idConfiguration", Name="id_configuration", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDConfiguration
		{
			get
			{
				return this._idConfiguration;
			}
			set
			{
				if ((this._idConfiguration != value))
				{
					this.SendPropertyChanging();
					this._idConfiguration = value;
					this.SendPropertyChanged("IDConfiguration");
				}
			}
		}

		[Column(Storage="_idShop", Name="id_shop", DbType="int unsigned")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<uint> IDShop
		{
			get
			{
				return this._idShop;
			}
			set
			{
				// The comparison is lifted to nullables: null against null is no change, but null
				// against 0 is one, so setting IDShop from null to 0 raises both events.
				if ((this._idShop != value))
				{
					this.SendPropertyChanging();
					this._idShop = value;
					this.SendPropertyChanged("IDShop");
				}
			}
		}

		[Column(Storage="_idShopGroup", Name="id_shop_group", DbType="int unsigned")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<uint> IDShopGroup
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
		/// The column is declared non-null and at most 254 characters, but the setter checks
		/// neither, so a null or longer name is stored as given.
		/// </summary>
		[Column(Storage="_name", Name="name", DbType="varchar(254)", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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

		[Column(Storage="_value", Name="value", DbType="text")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Value
		{
			get
			{
				return this._value;
			}
			set
			{
				if ((this._value != value))
				{
					this.SendPropertyChanging();
					this._value = value;
					this.SendPropertyChanged("Value");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler handler = this.PropertyChanging;
			if ((handler != null))
			{
				handler(this, emptyChangingEventArgs);
			}
		}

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
