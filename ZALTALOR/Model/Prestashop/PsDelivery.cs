/*
 * Maps one delivery-price row for LinqToDB: a carrier and a zone, optional price-range,
 * weight-range, shop and shop-group references, and a price. Each property setter compares the new
 * value with its backing field. Only when they differ does it raise PropertyChanging, store the
 * value, then raise PropertyChanged with the property's name, so listeners see each edit in that
 * order. Each column names its backing field as Storage, so LinqToDB fills loaded rows through the
 * fields and loading raises no events.
 */
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsDelivery : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idCarrier;
		private uint _idDelivery;
		private uint? _idRangePrice;
		private uint? _idRangeWeight;
		private uint? _idShop;
		private uint? _idShopGroup;
		private uint _idZone;
		private decimal _price;

		public PsDelivery()
		{
		}

		/// <summary>
		/// Required carrier reference. Because of the equality check, assigning the value already
		/// held does nothing and raises no events.
		/// </summary>
		[Column("id_carrier", DbType = "int unsigned", CanBeNull = false, Storage = "_idCarrier")]
		[DebuggerNonUserCode]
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
		/// Primary key marked as identity, so LinqToDB treats it as assigned by the database rather
		/// than supplied on insert; a new instance reads 0 until it is set.
		/// </summary>
		[Column("id_delivery", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false, Storage = "_idDelivery")]
		[DebuggerNonUserCode]
		public uint IDDelivery
		{
			get
			{
				return _idDelivery;
			}
			set
			{
				if (_idDelivery != value)
				{
					SendPropertyChanging();
					_idDelivery = value;
					SendPropertyChanged("IDDelivery");
				}
			}
		}

		[Column("id_range_price", DbType = "int unsigned", CanBeNull = true, Storage = "_idRangePrice")]
		[DebuggerNonUserCode]
		public uint? IDRangePrice
		{
			get
			{
				return _idRangePrice;
			}
			set
			{
				uint? nullable = _idRangePrice;
				uint? nullable2 = value;

				// Old and new count as equal only when both have the same number and both have, or
				// both lack, a value. For example, old null and new 0 both give GetValueOrDefault
				// 0 but differ in HasValue, so the change is raised. The non-short-circuit &
				// evaluates both sides.
				if (!(nullable.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable.HasValue == nullable2.HasValue))
				{
					SendPropertyChanging();
					_idRangePrice = value;
					SendPropertyChanged("IDRangePrice");
				}
			}
		}

		[Column("id_range_weight", DbType = "int unsigned", CanBeNull = true, Storage = "_idRangeWeight")]
		[DebuggerNonUserCode]
		public uint? IDRangeWeight
		{
			get
			{
				return _idRangeWeight;
			}
			set
			{
				uint? nullable = _idRangeWeight;
				uint? nullable2 = value;

				if (!(nullable.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable.HasValue == nullable2.HasValue))
				{
					SendPropertyChanging();
					_idRangeWeight = value;
					SendPropertyChanged("IDRangeWeight");
				}
			}
		}

		[Column("id_shop", DbType = "int unsigned", CanBeNull = true, Storage = "_idShop")]
		[DebuggerNonUserCode]
		public uint? IDShop
		{
			get
			{
				return _idShop;
			}
			set
			{
				uint? nullable = _idShop;
				uint? nullable2 = value;

				if (!(nullable.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable.HasValue == nullable2.HasValue))
				{
					SendPropertyChanging();
					_idShop = value;
					SendPropertyChanged("IDShop");
				}
			}
		}

		[Column("id_shop_group", DbType = "int unsigned", CanBeNull = true, Storage = "_idShopGroup")]
		[DebuggerNonUserCode]
		public uint? IDShopGroup
		{
			get
			{
				return _idShopGroup;
			}
			set
			{
				uint? nullable = _idShopGroup;
				uint? nullable2 = value;

				if (!(nullable.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable.HasValue == nullable2.HasValue))
				{
					SendPropertyChanging();
					_idShopGroup = value;
					SendPropertyChanged("IDShopGroup");
				}
			}
		}

		[Column("id_zone", DbType = "int unsigned", CanBeNull = false, Storage = "_idZone")]
		[DebuggerNonUserCode]
		public uint IDZone
		{
			get
			{
				return _idZone;
			}
			set
			{
				if (_idZone != value)
				{
					SendPropertyChanging();
					_idZone = value;
					SendPropertyChanged("IDZone");
				}
			}
		}

		/// <summary>
		/// Stored as decimal(20,6), so the database column keeps six fractional digits.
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
		/// Shared by every instance and every change. Its property name is empty, so
		/// PropertyChanging handlers learn only that some property is about to change, not which
		/// one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		protected virtual void SendPropertyChanging()
		{
			// Copying the delegate before the null check means a handler removed on another thread
			// between the check and the call cannot cause a null invocation.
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
				// A new args object per call carries the name passed by the setter, which must
				// match the property name exactly for bindings to refresh.
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
