namespace ZALTALOR.Model.Prestashop
{
	using System;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Diagnostics;



	/// <summary>
	/// View count of one page for one date range in one shop. Setters raise events only on a real
	/// change.
	/// </summary>
	[global::LinqToDB.Mapping.TableAttribute()]
	public class PsPageViewed : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private uint _counter;

		private uint _iddAteRange;

		private uint _idpAge;

		private uint _idsHop;

		private uint _idsHopGroup;

		public PsPageViewed()
		{
		}

		/// <summary>
		/// Unsigned 32-bit: it cannot go negative, and adding 1 to 4,294,967,295 wraps to 0 in C#'s
		/// default unchecked context.
		/// </summary>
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
				if ((this._counter != value))
				{
					this.SendPropertyChanging();
					this._counter = value;
					this.SendPropertyChanged("Counter");
				}
			}
		}

		/// <summary>
		/// The key is date range, page and shop. Shop group is not part of it, so two rows
		/// differing only in group would collide.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_iddAteRange", Name="id_date_range", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDDateRange
		{
			get
			{
				return this._iddAteRange;
			}
			set
			{
				if ((this._iddAteRange != value))
				{
					this.SendPropertyChanging();
					this._iddAteRange = value;
					this.SendPropertyChanged("IDDateRange");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idpAge", Name="id_page", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDPage
		{
			get
			{
				return this._idpAge;
			}
			set
			{
				if ((this._idpAge != value))
				{
					this.SendPropertyChanging();
					this._idpAge = value;
					this.SendPropertyChanged("IDPage");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idsHop", Name="id_shop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDShop
		{
			get
			{
				return this._idsHop;
			}
			set
			{
				if ((this._idsHop != value))
				{
					this.SendPropertyChanging();
					this._idsHop = value;
					this.SendPropertyChanged("IDShop");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idsHopGroup", Name="id_shop_group", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDShopGroup
		{
			get
			{
				return this._idsHopGroup;
			}
			set
			{
				if ((this._idsHopGroup != value))
				{
					this.SendPropertyChanging();
					this._idsHopGroup = value;
					this.SendPropertyChanged("IDShopGroup");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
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

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
