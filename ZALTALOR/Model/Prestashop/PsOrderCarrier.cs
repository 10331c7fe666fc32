/*
 * Maps one carrier entry of an order: the order and carrier it belongs to, an optional invoice,
 * shipping cost with and without tax, weight, tracking number and the time it was added. Each
 * setter compares the new value with the stored one. Only when they differ does it raise
 * PropertyChanging, store the value and raise PropertyChanged with the property name. Bound
 * listeners therefore see the old value first and the new one after, and repeated equal
 * assignments stay silent.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

#pragma warning disable CS1591

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute()]
	public class PsOrderCarrier : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// A non-nullable DateTime, so a new instance holds DateTime.MinValue until it is set or
		/// loaded.
		/// </summary>
		private System.DateTime _dateAdd;
		private uint _idCarrier;
		private uint _idOrder;
		private int _idOrderCarrier;
		private uint? _idOrderInvoice;
		private decimal? _shippingCostTaxExcl;
		private decimal? _shippingCostTaxIncl;
		private string _trackingNumber;
		private decimal? _weight;

		public PsOrderCarrier()
		{
		}

		/// <summary>
		/// DateTime equality compares ticks only, so assigning the same instant with a different
		/// Kind raises no events.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.DateTime DateAdd
		{
			get { return _dateAdd; }
			set
			{
				if (_dateAdd != value)
				{
					this.SendPropertyChanging();
					_dateAdd = value;
					this.SendPropertyChanged("DateAdd");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idCarrier", Name = "id_carrier", DbType = "int unsigned", CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDCarrier
		{
			get { return _idCarrier; }
			set
			{
				if (_idCarrier != value)
				{
					this.SendPropertyChanging();
					_idCarrier = value;
					this.SendPropertyChanged("IDCarrier");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idOrder", Name = "id_order", DbType = "int unsigned", CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDOrder
		{
			get { return _idOrder; }
			set
			{
				if (_idOrder != value)
				{
					this.SendPropertyChanging();
					_idOrder = value;
					this.SendPropertyChanged("IDOrder");
				}
			}
		}

		/// <summary>
		/// Unlike the other IDs, this key is a signed int mapped to an int column. It is the
		/// identity column, so the database generates it on insert.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idOrderCarrier", Name = "id_order_carrier", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public int IDOrderCarrier
		{
			get { return _idOrderCarrier; }
			set
			{
				if (_idOrderCarrier != value)
				{
					this.SendPropertyChanging();
					_idOrderCarrier = value;
					this.SendPropertyChanged("IDOrderCarrier");
				}
			}
		}

		/// <summary>
		/// Lifted comparison on uint? means going from null to 5, or from 5 to null, counts as a
		/// change. Going from null to null does not, so clearing an already empty invoice link
		/// raises no events.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idOrderInvoice", Name = "id_order_invoice", DbType = "int unsigned")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint? IDOrderInvoice
		{
			get { return _idOrderInvoice; }
			set
			{
				if (_idOrderInvoice != value)
				{
					this.SendPropertyChanging();
					_idOrderInvoice = value;
					this.SendPropertyChanged("IDOrderInvoice");
				}
			}
		}

		/// <summary>
		/// decimal(20,6) keeps six decimal places. The setter compares decimals by value, so
		/// replacing 4.5 with 4.500000 raises no events even though the scale differs.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_shippingCostTaxExcl", Name = "shipping_cost_tax_excl", DbType = "decimal(20,6)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public decimal? ShippingCostTaxExcl
		{
			get { return _shippingCostTaxExcl; }
			set
			{
				if (_shippingCostTaxExcl != value)
				{
					this.SendPropertyChanging();
					_shippingCostTaxExcl = value;
					this.SendPropertyChanged("ShippingCostTaxExcl");
				}
			}
		}

		/// <summary>
		/// Tax-included and tax-excluded costs are stored side by side. Nothing here derives one
		/// from the other, so each has to be set on its own.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_shippingCostTaxIncl", Name = "shipping_cost_tax_incl", DbType = "decimal(20,6)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public decimal? ShippingCostTaxIncl
		{
			get { return _shippingCostTaxIncl; }
			set
			{
				if (_shippingCostTaxIncl != value)
				{
					this.SendPropertyChanging();
					_shippingCostTaxIncl = value;
					this.SendPropertyChanged("ShippingCostTaxIncl");
				}
			}
		}

		/// <summary>
		/// Nullable by mapping. The setter neither trims the text nor limits it to the 64
		/// characters of the column.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_trackingNumber", Name = "tracking_number", DbType = "varchar(64)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string TrackingNumber
		{
			get { return _trackingNumber; }
			set
			{
				if ((_trackingNumber != value))
				{
					this.SendPropertyChanging();
					_trackingNumber = value;
					this.SendPropertyChanged("TrackingNumber");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_weight", Name = "weight", DbType = "decimal(20,6)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public decimal? Weight
		{
			get { return _weight; }
			set
			{
				if (_weight != value)
				{
					this.SendPropertyChanging();
					_weight = value;
					this.SendPropertyChanged("Weight");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called before the field is written, so handlers still see the old value. The local copy
		/// keeps the null check and the call on the same delegate.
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
		/// Creates new PropertyChangedEventArgs on each change, carrying the literal name each
		/// setter passes. Renaming a property therefore needs that literal updated too.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ((handler != null))
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}

#pragma warning restore 1591
