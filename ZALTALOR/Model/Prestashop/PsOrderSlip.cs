/*
 * Maps one order-slip row for LinqToDB: money amounts, a conversion rate, two dates, customer and
 * order ids, two unsigned bytes, a signed flag and four optional tax-split totals, keyed by a
 * database-generated id. A setter acts only when the new value differs; it then calls its
 * OnXChanging hook with the new value, raises PropertyChanging, stores the field, raises
 * PropertyChanged with the property's name and calls OnXChanged. The four Total properties are the
 * only nullable ones, and their hooks are spelled with a lowercase t after On, so any implementing
 * declaration must use that exact spelling.
 */
using LinqToDB.Mapping ;

namespace ZALTALOR.Model.Prestashop
{
	[Table ]
	public partial class PsOrderSlip : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// decimal(10,2) keeps at most 8 digits before the point and 2 after, so the column tops
		/// out at 99999999.99, while the C# decimal itself can hold far more digits.
		/// </summary>
		private decimal _amount ;
		/// <summary>
		/// decimal(13,6) leaves 7 integer digits and 6 fractional ones, so a rate such as 1.234567
		/// fits exactly while a seventh decimal place does not.
		/// </summary>
		private decimal _conversionRate ;
		private System.DateTime _dateAdd ;
		private System.DateTime _dateUpd ;
		private uint _idCustomer ;
		private uint _idOrder ;
		private uint _idOrderSlip ;
		/// <summary>
		/// A byte matches the unsigned tinyint column's 0 to 255 range; the (1) is only a display
		/// width.
		/// </summary>
		private byte _orderSlipType ;
		/// <summary>
		/// The only signed tinyint in this class, so it maps to sbyte with a range of -128 to 127,
		/// unlike the unsigned byte columns beside it.
		/// </summary>
		private sbyte _partial ;
		/// <summary>
		/// Another unsigned byte, mapped from tinyint(3) unsigned; the decimal(10,2) amount sits
		/// separately in _shippingCostAmount.
		/// </summary>
		private byte _shippingCost ;
		private decimal _shippingCostAmount ;
		/// <summary>
		/// The four totals are decimal(20,6), up to 14 integer digits and 6 fractional, and
		/// nullable in both field and column; they start as null, meaning no value, which is
		/// distinct from 0.
		/// </summary>
		private System.Nullable < decimal > _totalProductsTaxExcl ;
		private System.Nullable < decimal > _totalProductsTaxIncl ;
		private System.Nullable < decimal > _totalShippingTaxExcl ;
		private System.Nullable < decimal > _totalShippingTaxIncl ;

		/// <summary>
		/// OnCreated runs before any object initializer, so it sees zero amounts and ids, the
		/// default DateTime in both dates and null in the four totals.
		/// </summary>
		public PsOrderSlip ()
		{
			OnCreated() ;
		}

		[Column (Storage = "_amount" , Name = "amount" , DbType = "decimal(10,2)" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public decimal Amount
		{
			get { return this._amount ; }
			set
			{
				// decimal != compares numeric value and ignores scale, so assigning 10.50m over
				// 10.5m counts as no change and raises nothing, and the stored scale stays the old
				// one.
				if ( this._amount != value )
				{
					this.OnAmountChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._amount = value ;
					this.SendPropertyChanged ( "Amount" ) ;
					this.OnAmountChanged () ;
				}
			}
		}
		[Column (Storage = "_conversionRate" , Name = "conversion_rate" , DbType = "decimal(13,6)" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public decimal ConversionRate
		{
			get { return this._conversionRate ; }
			set
			{
				if ( this._conversionRate != value )
				{
					this.OnConversionRateChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._conversionRate = value ;
					this.SendPropertyChanged ( "ConversionRate" ) ;
					this.OnConversionRateChanged () ;
				}
			}
		}
		[Column (Storage = "_dateAdd" , Name = "date_add" , DbType = "datetime" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.DateTime DateAdd
		{
			get { return this._dateAdd ; }
			set
			{
				if ( this._dateAdd != value )
				{
					this.OnDateAddChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._dateAdd = value ;
					this.SendPropertyChanged ( "DateAdd" ) ;
					this.OnDateAddChanged () ;
				}
			}
		}
		[Column (Storage = "_dateUpd" , Name = "date_upd" , DbType = "datetime" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.DateTime DateUpd
		{
			get { return this._dateUpd ; }
			set
			{
				if ( this._dateUpd != value )
				{
					this.OnDateUpdChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._dateUpd = value ;
					this.SendPropertyChanged ( "DateUpd" ) ;
					this.OnDateUpdChanged () ;
				}
			}
		}
		[Column (Storage = "_idCustomer" , Name = "id_customer" , DbType = "int unsigned" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public uint IDCustomer
		{
			get { return this._idCustomer ; }
			set
			{
				if ( this._idCustomer != value )
				{
					this.OnIDCustomerChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._idCustomer = value ;
					this.SendPropertyChanged ( "IDCustomer" ) ;
					this.OnIDCustomerChanged () ;
				}
			}
		}
		[Column (Storage = "_idOrder" , Name = "id_order" , DbType = "int unsigned" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public uint IDOrder
		{
			get { return this._idOrder ; }
			set
			{
				if ( this._idOrder != value )
				{
					this.OnIDOrderChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._idOrder = value ;
					this.SendPropertyChanged ( "IDOrder" ) ;
					this.OnIDOrderChanged () ;
				}
			}
		}
		/// <summary>
		/// IsIdentity: the database generates this key, and LinqToDB leaves it out of a plain
		/// insert.
		/// </summary>
		[Column (Storage = "_idOrderSlip" , Name = "id_order_slip" , DbType = "int unsigned" , IsPrimaryKey = true , IsIdentity = true , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public uint IDOrderSlip
		{
			get { return this._idOrderSlip ; }
			set
			{
				if ( this._idOrderSlip != value )
				{
					this.OnIDOrderSlipChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._idOrderSlip = value ;
					this.SendPropertyChanged ( "IDOrderSlip" ) ;
					this.OnIDOrderSlipChanged () ;
				}
			}
		}
		[Column (Storage = "_orderSlipType" , Name = "order_slip_type" , DbType = "tinyint(1) unsigned" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public byte OrderSlipType
		{
			get { return this._orderSlipType ; }
			set
			{
				if ( this._orderSlipType != value )
				{
					this.OnOrderSlipTypeChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._orderSlipType = value ;
					this.SendPropertyChanged ( "OrderSlipType" ) ;
					this.OnOrderSlipTypeChanged () ;
				}
			}
		}
		[Column (Storage = "_partial" , Name = "partial" , DbType = "tinyint(1)" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public sbyte Partial
		{
			get { return this._partial ; }
			set
			{
				if ( this._partial != value )
				{
					this.OnPartialChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._partial = value ;
					this.SendPropertyChanged ( "Partial" ) ;
					this.OnPartialChanged () ;
				}
			}
		}
		[Column (Storage = "_shippingCost" , Name = "shipping_cost" , DbType = "tinyint(3) unsigned" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public byte ShippingCost
		{
			get { return this._shippingCost ; }
			set
			{
				if ( this._shippingCost != value )
				{
					this.OnShippingCostChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._shippingCost = value ;
					this.SendPropertyChanged ( "ShippingCost" ) ;
					this.OnShippingCostChanged () ;
				}
			}
		}
		[Column (Storage = "_shippingCostAmount" , Name = "shipping_cost_amount" , DbType = "decimal(10,2)" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public decimal ShippingCostAmount
		{
			get { return this._shippingCostAmount ; }
			set
			{
				if ( this._shippingCostAmount != value )
				{
					this.OnShippingCostAmountChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._shippingCostAmount = value ;
					this.SendPropertyChanged ( "ShippingCostAmount" ) ;
					this.OnShippingCostAmountChanged () ;
				}
			}
		}
		[Column (Storage = "_totalProductsTaxExcl" , Name = "total_products_tax_excl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > TotalProductsTaxExcl
		{
			get { return this._totalProductsTaxExcl ; }
			set
			{
				// The lifted != on decimal? treats two nulls as equal and null as unequal to any
				// number: null over null raises nothing, 0 over null raises both events, and 2.50
				// over 2.5 raises nothing.
				if ( this._totalProductsTaxExcl != value )
				{
					// The hook sees the new value, possibly null, while the field still holds the
					// old one.
					this.OntotalProductsTaxExclChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._totalProductsTaxExcl = value ;
					this.SendPropertyChanged ( "TotalProductsTaxExcl" ) ;
					this.OntotalProductsTaxExclChanged () ;
				}
			}
		}
		[Column (Storage = "_totalProductsTaxIncl" , Name = "total_products_tax_incl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > TotalProductsTaxIncl
		{
			get { return this._totalProductsTaxIncl ; }
			set
			{
				if ( this._totalProductsTaxIncl != value )
				{
					this.OntotalProductsTaxInclChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._totalProductsTaxIncl = value ;
					this.SendPropertyChanged ( "TotalProductsTaxIncl" ) ;
					this.OntotalProductsTaxInclChanged () ;
				}
			}
		}
		[Column (Storage = "_totalShippingTaxExcl" , Name = "total_shipping_tax_excl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > TotalShippingTaxExcl
		{
			get { return this._totalShippingTaxExcl ; }
			set
			{
				if ( this._totalShippingTaxExcl != value )
				{
					this.OntotalShippingTaxExclChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._totalShippingTaxExcl = value ;
					this.SendPropertyChanged ( "TotalShippingTaxExcl" ) ;
					this.OntotalShippingTaxExclChanged () ;
				}
			}
		}
		[Column (Storage = "_totalShippingTaxIncl" , Name = "total_shipping_tax_incl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > TotalShippingTaxIncl
		{
			get { return this._totalShippingTaxIncl ; }
			set
			{
				if ( this._totalShippingTaxIncl != value )
				{
					this.OntotalShippingTaxInclChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._totalShippingTaxIncl = value ;
					this.SendPropertyChanged ( "TotalShippingTaxIncl" ) ;
					this.OntotalShippingTaxInclChanged () ;
				}
			}
		}

		#region Attachment handling

		#region Amount

		partial void OnAmountChanging ( decimal value ) ;
		partial void OnAmountChanged () ;

		#endregion
		#region ConversionRate

		partial void OnConversionRateChanging ( decimal value ) ;
		partial void OnConversionRateChanged () ;

		#endregion
		#region DateAdd

		partial void OnDateAddChanging ( System.DateTime value ) ;
		partial void OnDateAddChanged () ;

		#endregion
		#region DateUpd

		partial void OnDateUpdChanging ( System.DateTime value ) ;
		partial void OnDateUpdChanged () ;

		#endregion
		#region IDCustomer

		partial void OnIDCustomerChanging ( uint value ) ;
		partial void OnIDCustomerChanged () ;

		#endregion
		#region IDOrder

		partial void OnIDOrderChanging ( uint value ) ;
		partial void OnIDOrderChanged () ;

		#endregion
		#region IDOrderSlip

		partial void OnIDOrderSlipChanging ( uint value ) ;
		partial void OnIDOrderSlipChanged () ;

		#endregion
		#region OrderSlipType

		partial void OnOrderSlipTypeChanging ( byte value ) ;
		partial void OnOrderSlipTypeChanged () ;

		#endregion
		#region Partial

		partial void OnPartialChanging ( sbyte value ) ;
		partial void OnPartialChanged () ;

		#endregion
		#region ShippingCost

		partial void OnShippingCostChanging ( byte value ) ;
		partial void OnShippingCostChanged () ;

		#endregion
		#region ShippingCostAmount

		partial void OnShippingCostAmountChanging ( decimal value ) ;
		partial void OnShippingCostAmountChanged () ;

		#endregion
		#region TotalProductsTaxExcl

		partial void OntotalProductsTaxExclChanging ( System.Nullable < decimal > value ) ;
		partial void OntotalProductsTaxExclChanged () ;

		#endregion
		#region TotalProductsTaxIncl

		partial void OntotalProductsTaxInclChanging ( System.Nullable < decimal > value ) ;
		partial void OntotalProductsTaxInclChanged () ;

		#endregion
		#region TotalShippingTaxExcl

		partial void OntotalShippingTaxExclChanging ( System.Nullable < decimal > value ) ;
		partial void OntotalShippingTaxExclChanged () ;

		#endregion
		#region TotalShippingTaxIncl

		partial void OntotalShippingTaxInclChanging ( System.Nullable < decimal > value ) ;
		partial void OntotalShippingTaxInclChanged () ;

		#endregion
		#endregion

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged ;

		protected virtual void SendPropertyChanging ()
        {
			// Copying the event to a local means the null test and the call see the same delegate
			// list; the args sent carry an empty PropertyName.
			var propertyChanging = this.PropertyChanging ;
			propertyChanging?.Invoke ( this , emptyChangingEventArgs ) ;
		}

		protected virtual void SendPropertyChanged ( string propertyName )
        {
			var propertyChanged = this.PropertyChanged ;
			// Each setter passes its own literal, such as "ShippingCostAmount", so renaming a
			// property means updating that literal too.
			propertyChanged?.Invoke ( this , new System.ComponentModel.PropertyChangedEventArgs ( propertyName ) ) ;
		}

		#region OnCreated definition

		partial void OnCreated () ;

		#endregion

		/// <summary>
		/// One static args object serves every instance's PropertyChanging.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs ( string.Empty ) ;
	}
}
