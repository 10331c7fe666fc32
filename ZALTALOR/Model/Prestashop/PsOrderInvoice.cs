/*
 * Maps one order-invoice row to a LinqToDB entity, covering its dates, numbers, free text and many
 * decimal totals, each in its own column. Every setter calls SendPropertyChanging, assigns the
 * backing field and calls SendPropertyChanged, but only when the incoming value differs from the
 * stored one. Observers see the old value during PropertyChanging and the new one during
 * PropertyChanged. Only DeliveryDate, Note and ShopAddress map to columns declared nullable; every
 * other column carries CanBeNull = false.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public partial class PsOrderInvoice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private System.DateTime _dateAdd;
		/// <summary>
		/// DeliveryDate is the only nullable value-type field here; a new instance starts with it
		/// null, while _dateAdd starts at DateTime.MinValue.
		/// </summary>
		private System.Nullable<System.DateTime> _deliveryDate;
		private int _deliveryNumber;
		private int _idOrder;
		private uint _idOrderInvoice;
		private string _note;
		private int _number;
		private uint _shippingTaxComputationMethod;
		private string _shopAddress;
		/// <summary>
		/// The decimal fields start at 0. The columns hold at most 20 digits, 6 of them after the
		/// point, which leaves 14 before it.
		/// </summary>
		private decimal _totalDiscountTaxExcl;
		private decimal _totalDiscountTaxIncl;
		private decimal _totalPaidTaxExcl;
		private decimal _totalPaidTaxIncl;
		private decimal _totalProducts;
		private decimal _totalProductsWT;
		private decimal _totalShippingTaxExcl;
		private decimal _totalShippingTaxIncl;
		private decimal _totalWrappingTaxExcl;
		private decimal _totalWrappingTaxIncl;
		
		public PsOrderInvoice()
		{
			// OnCreated runs after field initialization; if no other part of the class implements
			// it, the call has no effect.
			OnCreated();
		}

        [Column(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public System.DateTime DateAdd
		{
			get
			{
				return this._dateAdd;
			}
			set
			{
				// Equality on DateTime checks ticks only, so an assignment that changes only the
				// Kind is skipped and the stored Kind stays as it was.
				if ((this._dateAdd != value))
				{
					this.SendPropertyChanging();
					this._dateAdd = value;
					this.SendPropertyChanged("DateAdd");
				}
			}
		}
		
        /// <summary>
        /// The column carries no CanBeNull = false, unlike date_add, which is why the property is
        /// typed Nullable&lt;DateTime&gt;.
        /// </summary>
        [Column(Storage = "_deliveryDate", Name = "delivery_date", DbType = "datetime")]
        [DebuggerNonUserCode()]
		public System.Nullable<System.DateTime> DeliveryDate
		{
			get
			{
				return this._deliveryDate;
			}
			set
			{
				// Lifted != on Nullable<DateTime> treats null and a value as different but two
				// nulls as equal. Setting null over null does nothing, while setting a date over
				// null stores it and raises both events.
				if ((this._deliveryDate != value))
				{
					this.SendPropertyChanging();
					this._deliveryDate = value;
					this.SendPropertyChanged("DeliveryDate");
				}
			}
		}


        [Column(Storage = "_deliveryNumber", Name = "delivery_number", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public int DeliveryNumber
		{
			get
			{
				return this._deliveryNumber;
			}
			set
			{
				if ((this._deliveryNumber != value))
				{
					this.SendPropertyChanging();
					this._deliveryNumber = value;
					this.SendPropertyChanged("DeliveryNumber");
				}
			}
		}
		
        [Column(Storage = "_idOrder", Name = "id_order", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public int IDOrder
		{
			get
			{
				return this._idOrder;
			}
			set
			{
				if ((this._idOrder != value))
				{
					this.SendPropertyChanging();
					this._idOrder = value;
					this.SendPropertyChanged("IDOrder");
				}
			}
		}
		
        /// <summary>
        /// This is the primary key and is flagged as an identity, so its value comes from the
        /// database; until then the property reads 0.
        /// </summary>
        [Column(Storage = "_idOrderInvoice", Name = "id_order_invoice", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
		public uint IDOrderInvoice
		{
			get
			{
				return this._idOrderInvoice;
			}
			set
			{
				if ((this._idOrderInvoice != value))
				{
					this.SendPropertyChanging();
					this._idOrderInvoice = value;
					this.SendPropertyChanged("IDOrderInvoice");
				}
			}
		}

        /// <summary>
        /// Note and ShopAddress are the two text columns that allow null, and their fields are null
        /// on a new instance.
        /// </summary>
        [Column(Storage = "_note", Name = "note", DbType = "text")]
        [DebuggerNonUserCode()]
		public string Note
		{
			get
			{
				return this._note;
			}
			set
			{
				// String != compares contents, not references, so a different string object with
				// the same characters is ignored. Null and the empty string count as different.
				if ((this._note != value))
				{
					this.SendPropertyChanging();
					this._note = value;
					this.SendPropertyChanged("Note");
				}
			}
		}


        [Column(Storage = "_number", Name = "number", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public int Number
		{
			get
			{
				return this._number;
			}
			set
			{
				if ((this._number != value))
				{
					this.SendPropertyChanging();
					this._number = value;
					this.SendPropertyChanged("Number");
				}
			}
		}

        /// <summary>
        /// This column is stored as unsigned int, so it cannot hold negative values; the meaning of
        /// its numbers is not defined here.
        /// </summary>
        [Column(Storage = "_shippingTaxComputationMethod", Name = "shipping_tax_computation_method", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public uint ShippingTaxComputationMethod
		{
			get
			{
				return this._shippingTaxComputationMethod;
			}
			set
			{
				if ((this._shippingTaxComputationMethod != value))
				{
					this.SendPropertyChanging();
					this._shippingTaxComputationMethod = value;
					this.SendPropertyChanged("ShippingTaxComputationMethod");
				}
			}
		}
		
        [Column(Storage = "_shopAddress", Name = "shop_address", DbType = "text")]
        [DebuggerNonUserCode()]
		public string ShopAddress
		{
			get
			{
				return this._shopAddress;
			}
			set
			{
				if ((this._shopAddress != value))
				{
					this.SendPropertyChanging();
					this._shopAddress = value;
					this.SendPropertyChanged("ShopAddress");
				}
			}
		}

        /// <summary>
        /// Worked range for decimal(20,6): 12345678901234.123456 fits in 14 integer and 6
        /// fractional digits, while a value with 15 digits before the point exceeds the column.
        /// </summary>
        [Column(Storage = "_totalDiscountTaxExcl", Name = "total_discount_tax_excl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public decimal TotalDiscountTaxExcl
		{
			get
			{
				return this._totalDiscountTaxExcl;
			}
			set
			{
				if ((this._totalDiscountTaxExcl != value))
				{
					this.SendPropertyChanging();
					this._totalDiscountTaxExcl = value;
					this.SendPropertyChanged("TotalDiscountTaxExcl");
				}
			}
		}
		
        [Column(Storage = "_totalDiscountTaxIncl", Name = "total_discount_tax_incl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public decimal TotalDiscountTaxIncl
		{
			get
			{
				return this._totalDiscountTaxIncl;
			}
			set
			{
				if ((this._totalDiscountTaxIncl != value))
				{
					this.SendPropertyChanging();
					this._totalDiscountTaxIncl = value;
					this.SendPropertyChanged("TotalDiscountTaxIncl");
				}
			}
		}


        /// <summary>
        /// The paid totals come in an excl and incl pair like the other totals; this class stores
        /// both as given and computes neither from the other.
        /// </summary>
        [Column(Storage = "_totalPaidTaxExcl", Name = "total_paid_tax_excl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public decimal TotalPaidTaxExcl
		{
			get
			{
				return this._totalPaidTaxExcl;
			}
			set
			{
				if ((this._totalPaidTaxExcl != value))
				{
					this.SendPropertyChanging();
					this._totalPaidTaxExcl = value;
					this.SendPropertyChanged("TotalPaidTaxExcl");
				}
			}
		}
		
        [Column(Storage = "_totalPaidTaxIncl", Name = "total_paid_tax_incl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public decimal TotalPaidTaxIncl
		{
			get
			{
				return this._totalPaidTaxIncl;
			}
			set
			{
				if ((this._totalPaidTaxIncl != value))
				{
					this.SendPropertyChanging();
					this._totalPaidTaxIncl = value;
					this.SendPropertyChanged("TotalPaidTaxIncl");
				}
			}
		}
		
        /// <summary>
        /// The getter and setter return and store exactly what was assigned; no rounding to the
        /// column's six decimals happens in this class.
        /// </summary>
        [Column(Storage = "_totalProducts", Name = "total_products", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public decimal TotalProducts
		{
			get
			{
				return this._totalProducts;
			}
			set
			{
				if ((this._totalProducts != value))
				{
					this.SendPropertyChanging();
					this._totalProducts = value;
					this.SendPropertyChanged("TotalProducts");
				}
			}
		}
		
        [Column(Storage = "_totalProductsWT", Name = "total_products_wt", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public decimal TotalProductsWT
		{
			get
			{
				return this._totalProductsWT;
			}
			set
			{
				if ((this._totalProductsWT != value))
				{
					this.SendPropertyChanging();
					this._totalProductsWT = value;
					this.SendPropertyChanged("TotalProductsWT");
				}
			}
		}
		
        [Column(Storage = "_totalShippingTaxExcl", Name = "total_shipping_tax_excl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public decimal TotalShippingTaxExcl
		{
			get
			{
				return this._totalShippingTaxExcl;
			}
			set
			{
				if ((this._totalShippingTaxExcl != value))
				{
					this.SendPropertyChanging();
					this._totalShippingTaxExcl = value;
					this.SendPropertyChanged("TotalShippingTaxExcl");
				}
			}
		}
		
        [Column(Storage = "_totalShippingTaxIncl", Name = "total_shipping_tax_incl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public decimal TotalShippingTaxIncl
		{
			get
			{
				return this._totalShippingTaxIncl;
			}
			set
			{
				if ((this._totalShippingTaxIncl != value))
				{
					this.SendPropertyChanging();
					this._totalShippingTaxIncl = value;
					this.SendPropertyChanged("TotalShippingTaxIncl");
				}
			}
		}
		
        [Column(Storage = "_totalWrappingTaxExcl", Name = "total_wrapping_tax_excl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public decimal TotalWrappingTaxExcl
		{
			get
			{
				return this._totalWrappingTaxExcl;
			}
			set
			{
				if ((this._totalWrappingTaxExcl != value))
				{
					this.SendPropertyChanging();
					this._totalWrappingTaxExcl = value;
					this.SendPropertyChanged("TotalWrappingTaxExcl");
				}
			}
		}

        [Column(Storage = "_totalWrappingTaxIncl", Name = "total_wrapping_tax_incl", DbType = "decimal(20,6)", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public decimal TotalWrappingTaxIncl
		{
			get
			{
				return this._totalWrappingTaxIncl;
			}
			set
			{
				if ((this._totalWrappingTaxIncl != value))
				{
					this.SendPropertyChanging();
					this._totalWrappingTaxIncl = value;
					this.SendPropertyChanged("TotalWrappingTaxIncl");
				}
			}
		}
		
		#region Extensibility Method Definitions

		partial void OnCreated();

		#endregion

		/// <summary>
		/// Both events are plain field-like events with no subscribers at first, so setters raise
		/// nothing until a handler is attached.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// The same static PropertyChangingEventArgs with an empty name is passed on every
				// call, so handlers cannot learn from it which property is changing.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Setters pass their own property name as a literal, so renaming a property without
		/// updating its string would send a stale name to handlers.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, a new PropertyChangedEventArgs is created for every
				// notification, carrying the name that the setter passed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Being static, this field is initialized once for the type, before any instance exists,
		/// and is shared by all PsOrderInvoice objects.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
