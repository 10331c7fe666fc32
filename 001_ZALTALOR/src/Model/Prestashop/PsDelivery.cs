using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// One delivery price row. Every setter returns early when the value is unchanged, so
	/// reassigning the same value raises no events.
	/// </summary>
	[Table]
	public class PsDelivery : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idcArrier;
		private uint _iddElivery;
		private uint? _idrAngePrice;
		private uint? _idrAngeWeight;
		private uint? _idsHop;
		private uint? _idsHopGroup;
		private uint _idzOne;
		private decimal _price;

		public PsDelivery()
		{
		}

		[Column("id_carrier", DbType = "int unsigned", CanBeNull = false, Storage = "_idcArrier")]
		[DebuggerNonUserCode]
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
					// Raised before the field is written, so a PropertyChanging listener still
					// reads the old value.
					SendPropertyChanging();

					_idcArrier = value;
					SendPropertyChanged("IDCarrier");
				}
			}
		}

		/// <summary>
		/// Identity key: the database assigns it on insert.
		/// </summary>
		[Column("id_delivery", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false, Storage = "_iddElivery")]
		[DebuggerNonUserCode]
		public uint IDDelivery
		{
			get
			{
				return _iddElivery;
			}
			set
			{
				if (_iddElivery != value)
				{
					SendPropertyChanging();
					_iddElivery = value;
					SendPropertyChanged("IDDelivery");
				}
			}
		}

		[Column("id_range_price", DbType = "int unsigned", CanBeNull = true, Storage = "_idrAngePrice")]
		[DebuggerNonUserCode]
		public uint? IDRangePrice
		{
			get
			{
				return _idrAngePrice;
			}
			set
			{
				uint? nullable = _idrAngePrice;
				uint? nullable2 = value;

				// Compares presence as well as value, so null and 0 differ. With old null and new
				// 0, both defaults are 0 but HasValue differs, so the change is raised. The single
				// & evaluates both sides and gives the same result as &&.
				if (!(nullable.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable.HasValue == nullable2.HasValue))
				{
					SendPropertyChanging();
					_idrAngePrice = value;
					SendPropertyChanged("IDRangePrice");
				}
			}
		}

		[Column("id_range_weight", DbType = "int unsigned", CanBeNull = true, Storage = "_idrAngeWeight")]
		[DebuggerNonUserCode]
		public uint? IDRangeWeight
		{
			get
			{
				return _idrAngeWeight;
			}
			set
			{
				uint? nullable = _idrAngeWeight;
				uint? nullable2 = value;

				if (!(nullable.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable.HasValue == nullable2.HasValue))
				{
					SendPropertyChanging();
					_idrAngeWeight = value;
					SendPropertyChanged("IDRangeWeight");
				}
			}
		}

		[Column("id_shop", DbType = "int unsigned", CanBeNull = true, Storage = "_idsHop")]
		[DebuggerNonUserCode]
		public uint? IDShop
		{
			get
			{
				return _idsHop;
			}
			set
			{
				uint? nullable = _idsHop;
				uint? nullable2 = value;

				if (!(nullable.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable.HasValue == nullable2.HasValue))
				{
					SendPropertyChanging();
					_idsHop = value;
					SendPropertyChanged("IDShop");
				}
			}
		}

		[Column("id_shop_group", DbType = "int unsigned", CanBeNull = true, Storage = "_idsHopGroup")]
		[DebuggerNonUserCode]
		public uint? IDShopGroup
		{
			get
			{
				return _idsHopGroup;
			}
			set
			{
				uint? nullable = _idsHopGroup;
				uint? nullable2 = value;

				if (!(nullable.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable.HasValue == nullable2.HasValue))
				{
					SendPropertyChanging();
					_idsHopGroup = value;
					SendPropertyChanged("IDShopGroup");
				}
			}
		}

		[Column("id_zone", DbType = "int unsigned", CanBeNull = false, Storage = "_idzOne")]
		[DebuggerNonUserCode]
		public uint IDZone
		{
			get
			{
				return _idzOne;
			}
			set
			{
				if (_idzOne != value)
				{
					SendPropertyChanging();
					_idzOne = value;
					SendPropertyChanged("IDZone");
				}
			}
		}

		/// <summary>
		/// decimal(20,6) keeps six fractional digits, so finer values do not round-trip unchanged.
		/// </summary>
		[Column("price", DbType = "decimal(20,6)", CanBeNull = false, Storage = "_price")]
		[DebuggerNonUserCode]
		public decimal Price
		{
			get
			{
				return _price;
			}
			set
			{
				if (_price != value)
				{
					SendPropertyChanging();
					_price = value;
					SendPropertyChanged("Price");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// An empty property name means an unspecified property. One instance serves every row
		/// because it carries no per-change data.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		protected virtual void SendPropertyChanging()
		{
			// Copying the handler first means an unsubscribe between the null check and the call
			// cannot cause a null reference.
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
