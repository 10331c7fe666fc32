/*
 * Maps one order-slip detail row for LinqToDB: a product quantity plus six optional tax-excluded
 * and tax-included amounts and prices, keyed by the order slip and order detail together. Setters
 * act only on a real change, calling the OnXChanging hook with the new value, raising
 * PropertyChanging, storing the field, raising PropertyChanged with the property's name and
 * calling OnXChanged. The two TotalPrice properties have hooks spelled Ontotal, unlike the rest,
 * and an implementing declaration must match that spelling.
 */
using LinqToDB.Mapping ;

namespace ZALTALOR.Model.Prestashop
{
	[Table ]
	public partial class PsOrderSlipDetail : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// All six nullable amounts are decimal(20,6), 14 integer digits and 6 fractional, and
		/// start as null, which the column also allows; null is not the same as 0.
		/// </summary>
		private System.Nullable < decimal > _amountTaxExcl ;
		private System.Nullable < decimal > _amountTaxIncl ;
		private uint _idOrderDetail ;
		private uint _idOrderSlip ;
		private uint _productQuantity ;
		private System.Nullable < decimal > _totalPriceTaxExcl ;
		private System.Nullable < decimal > _totalPriceTaxIncl ;
		private System.Nullable < decimal > _unitPriceTaxExcl ;
		private System.Nullable < decimal > _unitPriceTaxIncl ;

		/// <summary>
		/// OnCreated runs before any object initializer, seeing zero keys and quantity and null in
		/// every amount.
		/// </summary>
		public PsOrderSlipDetail ()
		{
			OnCreated() ;
		}

		[Column (Storage = "_amountTaxExcl" , Name = "amount_tax_excl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > AmountTaxExcl
		{
			get { return this._amountTaxExcl ; }
			set
			{
				// decimal? comparison: null over null and 3.00 over 3 count as no change, while 0
				// over null is a change and raises both events.
				if ( this._amountTaxExcl != value )
				{
					// The hook sees the new value while _amountTaxExcl still holds the old one,
					// before any PropertyChanging handler runs.
					this.OnAmountTaxExclChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._amountTaxExcl = value ;
					this.SendPropertyChanged ( "AmountTaxExcl" ) ;
					this.OnAmountTaxExclChanged () ;
				}
			}
		}
		[Column (Storage = "_amountTaxIncl" , Name = "amount_tax_incl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > AmountTaxIncl
		{
			get { return this._amountTaxIncl ; }
			set
			{
				if ( this._amountTaxIncl != value )
				{
					this.OnAmountTaxInclChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._amountTaxIncl = value ;
					this.SendPropertyChanged ( "AmountTaxIncl" ) ;
					this.OnAmountTaxInclChanged () ;
				}
			}
		}
		/// <summary>
		/// One of two IsPrimaryKey columns, neither an identity; a row is identified by the pair
		/// with IDOrderSlip, so the caller sets both before inserting, and order detail 7 with slip
		/// 2 is a different row from order detail 8 with slip 2.
		/// </summary>
		[Column (Storage = "_idOrderDetail" , Name = "id_order_detail" , DbType = "int unsigned" , IsPrimaryKey = true , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public uint IDOrderDetail
		{
			get { return this._idOrderDetail ; }
			set
			{
				if ( this._idOrderDetail != value )
				{
					this.OnIDOrderDetailChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._idOrderDetail = value ;
					this.SendPropertyChanged ( "IDOrderDetail" ) ;
					this.OnIDOrderDetailChanged () ;
				}
			}
		}
		[Column (Storage = "_idOrderSlip" , Name = "id_order_slip" , DbType = "int unsigned" , IsPrimaryKey = true , CanBeNull = false )]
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
		/// <summary>
		/// uint, so never negative; in C#'s default unchecked arithmetic 2u - 3 wraps to
		/// 4294967295.
		/// </summary>
		[Column (Storage = "_productQuantity" , Name = "product_quantity" , DbType = "int unsigned" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public uint ProductQuantity
		{
			get { return this._productQuantity ; }
			set
			{
				if ( this._productQuantity != value )
				{
					this.OnProductQuantityChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._productQuantity = value ;
					this.SendPropertyChanged ( "ProductQuantity" ) ;
					this.OnProductQuantityChanged () ;
				}
			}
		}
		/// <summary>
		/// Total and unit prices share the decimal(20,6) type; nothing here ties a total to a unit
		/// price times ProductQuantity, each is stored as assigned.
		/// </summary>
		[Column (Storage = "_totalPriceTaxExcl" , Name = "total_price_tax_excl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > TotalPriceTaxExcl
		{
			get { return this._totalPriceTaxExcl ; }
			set
			{
				if ( this._totalPriceTaxExcl != value )
				{
					this.OntotalPriceTaxExclChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._totalPriceTaxExcl = value ;
					this.SendPropertyChanged ( "TotalPriceTaxExcl" ) ;
					this.OntotalPriceTaxExclChanged () ;
				}
			}
		}
		[Column (Storage = "_totalPriceTaxIncl" , Name = "total_price_tax_incl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > TotalPriceTaxIncl
		{
			get { return this._totalPriceTaxIncl ; }
			set
			{
				if ( this._totalPriceTaxIncl != value )
				{
					this.OntotalPriceTaxInclChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._totalPriceTaxIncl = value ;
					this.SendPropertyChanged ( "TotalPriceTaxIncl" ) ;
					this.OntotalPriceTaxInclChanged () ;
				}
			}
		}
		[Column (Storage = "_unitPriceTaxExcl" , Name = "unit_price_tax_excl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > UnitPriceTaxExcl
		{
			get { return this._unitPriceTaxExcl ; }
			set
			{
				if ( this._unitPriceTaxExcl != value )
				{
					this.OnUnitPriceTaxExclChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._unitPriceTaxExcl = value ;
					this.SendPropertyChanged ( "UnitPriceTaxExcl" ) ;
					this.OnUnitPriceTaxExclChanged () ;
				}
			}
		}
		[Column (Storage = "_unitPriceTaxIncl" , Name = "unit_price_tax_incl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > UnitPriceTaxIncl
		{
			get { return this._unitPriceTaxIncl ; }
			set
			{
				if ( this._unitPriceTaxIncl != value )
				{
					this.OnUnitPriceTaxInclChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._unitPriceTaxIncl = value ;
					this.SendPropertyChanged ( "UnitPriceTaxIncl" ) ;
					this.OnUnitPriceTaxInclChanged () ;
				}
			}
		}

		#region Attachment handling

		#region AmountTaxExcl

		partial void OnAmountTaxExclChanging ( System.Nullable < decimal > value ) ;
		partial void OnAmountTaxExclChanged () ;

		#endregion
		#region AmountTaxIncl

		partial void OnAmountTaxInclChanging ( System.Nullable < decimal > value ) ;
		partial void OnAmountTaxInclChanged () ;

		#endregion
		#region IDOrderDetail

		partial void OnIDOrderDetailChanging ( uint value ) ;
		partial void OnIDOrderDetailChanged () ;

		#endregion
		#region IDOrderSlip

		partial void OnIDOrderSlipChanging ( uint value ) ;
		partial void OnIDOrderSlipChanged () ;

		#endregion
		#region ProductQuantity

		partial void OnProductQuantityChanging ( uint value ) ;
		partial void OnProductQuantityChanged () ;

		#endregion
		#region TotalPriceTaxExcl

		partial void OntotalPriceTaxExclChanging ( System.Nullable < decimal > value ) ;
		partial void OntotalPriceTaxExclChanged () ;

		#endregion
		#region TotalPriceTaxIncl

		partial void OntotalPriceTaxInclChanging ( System.Nullable < decimal > value ) ;
		partial void OntotalPriceTaxInclChanged () ;

		#endregion
		#region UnitPriceTaxExcl

		partial void OnUnitPriceTaxExclChanging ( System.Nullable < decimal > value ) ;
		partial void OnUnitPriceTaxExclChanged () ;

		#endregion
		#region UnitPriceTaxIncl

		partial void OnUnitPriceTaxInclChanging ( System.Nullable < decimal > value ) ;
		partial void OnUnitPriceTaxInclChanged () ;

		#endregion
		#endregion

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged ;

		protected virtual void SendPropertyChanging ()
        {
			var propertyChanging = this.PropertyChanging ;
			// The args passed carry an empty PropertyName, so handlers cannot tell which of the
			// nine properties is changing.
			propertyChanging?.Invoke ( this , emptyChangingEventArgs ) ;
		}

		protected virtual void SendPropertyChanged ( string propertyName )
        {
			var propertyChanged = this.PropertyChanged ;
			// Reads the event once into a local so the test and the call use the same delegate;
			// each setter's literal name, such as "UnitPriceTaxIncl", reaches handlers unchanged.
			propertyChanged?.Invoke ( this , new System.ComponentModel.PropertyChangedEventArgs ( propertyName ) ) ;
		}

		#region OnCreated definition

		partial void OnCreated () ;

		#endregion

		/// <summary>
		/// Static and shared, so no allocation occurs per PropertyChanging notice.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs ( string.Empty ) ;
	}
}
