/*
 * Maps a tax line for an order-slip detail in LinqToDB: the detail id, the tax id and unit and
 * total amounts. It implements neither change-notification interface, so setters only call the
 * partial OnXChanging and OnXChanged hooks around the store, and no column is marked as primary
 * key.
 */
using LinqToDB.Mapping ;

namespace ZALTALOR.Model.Prestashop
{
	[Table ]
	public partial class PsOrderSlipDetailTax
	{
		private uint _idOrderSlipDetail ;
		private uint _idTax ;
		private decimal _totalAmount ;
		private decimal _unitAmount ;

		/// <summary>
		/// OnCreated sees all four fields at zero.
		/// </summary>
		public PsOrderSlipDetailTax ()
		{
			OnCreated() ;
		}

		[Column (Storage = "_idOrderSlipDetail" , Name = "id_order_slip_detail" , DbType = "int unsigned" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public uint IDOrderSlipDetail
		{
			get { return this._idOrderSlipDetail ; }
			set
			{
				// Assigning the current value skips both hooks; any other value runs
				// OnIDOrderSlipDetailChanging with the new value while the field is still old,
				// stores it, then runs OnIDOrderSlipDetailChanged.
				if ( this._idOrderSlipDetail != value )
				{
					this.OnIDOrderSlipDetailChanging ( value ) ;
					this._idOrderSlipDetail = value ;
					this.OnIDOrderSlipDetailChanged () ;
				}
			}
		}
		[Column (Storage = "_idTax" , Name = "id_tax" , DbType = "int unsigned" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public uint IDTax
		{
			get { return this._idTax ; }
			set
			{
				if ( this._idTax != value )
				{
					this.OnIDTaxChanging ( value ) ;
					this._idTax = value ;
					this.OnIDTaxChanged () ;
				}
			}
		}
		/// <summary>
		/// decimal(16,6) allows 10 integer digits and 6 fractional; TotalAmount is stored as given,
		/// not computed from UnitAmount.
		/// </summary>
		[Column (Storage = "_totalAmount" , Name = "total_amount" , DbType = "decimal(16,6)" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public decimal TotalAmount
		{
			get { return this._totalAmount ; }
			set
			{
				if ( this._totalAmount != value )
				{
					this.OnTotalAmountChanging ( value ) ;
					this._totalAmount = value ;
					this.OnTotalAmountChanged () ;
				}
			}
		}
		[Column (Storage = "_unitAmount" , Name = "unit_amount" , DbType = "decimal(16,6)" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public decimal UnitAmount
		{
			get { return this._unitAmount ; }
			set
			{
				if ( this._unitAmount != value )
				{
					this.OnUnitAmountChanging ( value ) ;
					this._unitAmount = value ;
					this.OnUnitAmountChanged () ;
				}
			}
		}

		#region Attachment handling

		#region IDOrderSlipDetail

		partial void OnIDOrderSlipDetailChanging ( uint value ) ;
		partial void OnIDOrderSlipDetailChanged () ;

		#endregion
		#region IDTax

		partial void OnIDTaxChanging ( uint value ) ;
		partial void OnIDTaxChanged () ;

		#endregion
		#region TotalAmount

		partial void OnTotalAmountChanging ( decimal value ) ;
		partial void OnTotalAmountChanged () ;

		#endregion
		#region UnitAmount

		partial void OnUnitAmountChanging ( decimal value ) ;
		partial void OnUnitAmountChanged () ;

		#endregion
		#endregion

		#region OnCreated definition

		partial void OnCreated () ;

		#endregion
	}
}
