/*
 * Maps a page view counter row through LinqToDB, keyed by date range, page and shop together, with
 * id_shop_group and counter as plain columns. Each setter raises notifications only when the value
 * differs from the stored one, PropertyChanging before the write and PropertyChanged after it.
 */
namespace ZALTALOR.Model.Prestashop
{
	using System;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Diagnostics;



	[global::LinqToDB.Mapping.TableAttribute()]
	public class PsPageViewed : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// The count is held as a uint and the setter only stores it, so any increment happens in
		/// calling code; an unchecked addition past 4294967295 wraps to 0.
		/// </summary>
		private uint _counter;

		private uint _idDateRange;

		private uint _idPage;

		private uint _idShop;

		private uint _idShopGroup;

		public PsPageViewed()
		{
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_counter", Name="counter", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint Counter
		{
			get
			{
				return this._counter;
			}
			set
			{
				// Equal values return early: writing 5 over 5 raises no events, while going from 5
				// to 6 raises both.
				if ((this._counter != value))
				{
					this.SendPropertyChanging();
					this._counter = value;
					this.SendPropertyChanged("Counter");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idDateRange", Name="id_date_range", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDDateRange
		{
			get
			{
				return this._idDateRange;
			}
			set
			{
				if ((this._idDateRange != value))
				{
					this.SendPropertyChanging();
					this._idDateRange = value;
					this.SendPropertyChanged("IDDateRange");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idPage", Name="id_page", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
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
		/// This is the third part of the composite key; id_shop_group is not part of it, so two
		/// rows with the same range, page and shop cannot differ only by shop group.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idShop", Name="id_shop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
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

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idShopGroup", Name="id_shop_group", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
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

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raised once per actual change, always with the shared static args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// One instance is reused for every property and every object of this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
