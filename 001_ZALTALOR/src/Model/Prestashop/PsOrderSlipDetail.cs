using LinqToDB.Mapping ;

namespace ZALTALOR.Model.Prestashop
{
	[Table ]
	public partial class PsOrderSlipDetail : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// One product line of a credit slip. It is keyed by slip and order detail together, so
		/// each order detail appears at most once per slip. Every amount is a nullable
		/// decimal(20,6).
		/// </summary>
		private System.Nullable < decimal > _amountTaxExCl ;
		private System.Nullable < decimal > _amountTaxInCl ;
		private uint _idOrderDetail ;
		private uint _idOrderSlip ;
		private uint _productQuantity ;
		private System.Nullable < decimal > _totalPriceTaxExCl ;
		private System.Nullable < decimal > _totalPriceTaxInCl ;
		private System.Nullable < decimal > _unitPriceTaxExCl ;
		private System.Nullable < decimal > _unitPriceTaxInCl ;

		public PsOrderSlipDetail ()
		{
			OnCreated() ;
		}

		/// <summary>
		/// Null is a distinct state from 0 and compares unequal to it in the setter.
		/// </summary>
		[Column (Storage = "_amountTaxExCl" , Name = "amount_tax_excl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > AmountTaxExCl
		{
			get { return this._amountTaxExCl ; }
			set
			{
				// 2.50m and 2.5m compare equal, so that reassignment raises nothing, while null to
				// 0 does raise.
				if ( this._amountTaxExCl != value )
				{
					this.OnAmountTaxExClChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._amountTaxExCl = value ;
					this.SendPropertyChanged ( "AmountTaxExCl" ) ;
					this.OnAmountTaxExClChanged () ;
				}
			}
		}
		[Column (Storage = "_amountTaxInCl" , Name = "amount_tax_incl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > AmountTaxInCl
		{
			get { return this._amountTaxInCl ; }
			set
			{
				if ( this._amountTaxInCl != value )
				{
					this.OnAmountTaxInClChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._amountTaxInCl = value ;
					this.SendPropertyChanged ( "AmountTaxInCl" ) ;
					this.OnAmountTaxInClChanged () ;
				}
			}
		}
		/// <summary>
		/// Part of the composite key with IDOrderSlip. Changing it on a loaded object changes which
		/// row an update by key refers to.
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
		/// int unsigned maps to uint, 0 to 4,294,967,295, so no negative quantity can be held.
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
		/// decimal(20,6) holds up to 99,999,999,999,999.999999.
		/// </summary>
		[Column (Storage = "_totalPriceTaxExCl" , Name = "total_price_tax_excl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > TotalPriceTaxExCl
		{
			get { return this._totalPriceTaxExCl ; }
			set
			{
				if ( this._totalPriceTaxExCl != value )
				{
					// The hook name starts with "Ontotal". An implementing part must use exactly
					// this spelling.
					this.OntotalPriceTaxExClChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._totalPriceTaxExCl = value ;
					this.SendPropertyChanged ( "TotalPriceTaxExCl" ) ;
					this.OntotalPriceTaxExClChanged () ;
				}
			}
		}
		[Column (Storage = "_totalPriceTaxInCl" , Name = "total_price_tax_incl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > TotalPriceTaxInCl
		{
			get { return this._totalPriceTaxInCl ; }
			set
			{
				if ( this._totalPriceTaxInCl != value )
				{
					this.OntotalPriceTaxInClChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._totalPriceTaxInCl = value ;
					this.SendPropertyChanged ( "TotalPriceTaxInCl" ) ;
					this.OntotalPriceTaxInClChanged () ;
				}
			}
		}
		/// <summary>
		/// Nothing here links unit and total prices. Setting 3 units at 2.000000 does not set the
		/// total to 6.000000; each setter stores its own value as given.
		/// </summary>
		[Column (Storage = "_unitPriceTaxExCl" , Name = "unit_price_tax_excl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > UnitPriceTaxExCl
		{
			get { return this._unitPriceTaxExCl ; }
			set
			{
				if ( this._unitPriceTaxExCl != value )
				{
					this.OnUnitPriceTaxExClChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._unitPriceTaxExCl = value ;
					this.SendPropertyChanged ( "UnitPriceTaxExCl" ) ;
					this.OnUnitPriceTaxExClChanged () ;
				}
			}
		}
		[Column (Storage = "_unitPriceTaxInCl" , Name = "unit_price_tax_incl" , DbType = "decimal(20,6)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.Nullable < decimal > UnitPriceTaxInCl
		{
			get { return this._unitPriceTaxInCl ; }
			set
			{
				if ( this._unitPriceTaxInCl != value )
				{
					this.OnUnitPriceTaxInClChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._unitPriceTaxInCl = value ;
					this.SendPropertyChanged ( "UnitPriceTaxInCl" ) ;
					this.OnUnitPriceTaxInClChanged () ;
				}
			}
		}

		#region Attachment handling

		#region AmountTaxExCl

		partial void OnAmountTaxExClChanging ( System.Nullable < decimal > value ) ;
		partial void OnAmountTaxExClChanged () ;

		#endregion
		#region AmountTaxInCl

		partial void OnAmountTaxInClChanging ( System.Nullable < decimal > value ) ;
		partial void OnAmountTaxInClChanged () ;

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
		#region TotalPriceTaxExCl

		partial void OntotalPriceTaxExClChanging ( System.Nullable < decimal > value ) ;
		partial void OntotalPriceTaxExClChanged () ;

		#endregion
		#region TotalPriceTaxInCl

		partial void OntotalPriceTaxInClChanging ( System.Nullable < decimal > value ) ;
		partial void OntotalPriceTaxInClChanged () ;

		#endregion
		#region UnitPriceTaxExCl

		partial void OnUnitPriceTaxExClChanging ( System.Nullable < decimal > value ) ;
		partial void OnUnitPriceTaxExClChanged () ;

		#endregion
		#region UnitPriceTaxInCl

		partial void OnUnitPriceTaxInClChanging ( System.Nullable < decimal > value ) ;
		partial void OnUnitPriceTaxInClChanged () ;

		#endregion
		#endregion

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged ;

		protected virtual void SendPropertyChanging ()
        {
			var propertyChanging = this.PropertyChanging ;
			// The shared args carry an empty name, so listeners are not told which property
			// changed.
			propertyChanging?.Invoke ( this , emptyChangingEventArgs ) ;
		}

		protected virtual void SendPropertyChanged ( string propertyName )
        {
			var propertyChanged = this.PropertyChanged ;
			propertyChanged?.Invoke ( this , new System.ComponentModel.PropertyChangedEventArgs ( propertyName ) ) ;
		}

		#region OnCreated definition

		partial void OnCreated () ;

		#endregion

		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs ( string.Empty ) ;
	}
}
