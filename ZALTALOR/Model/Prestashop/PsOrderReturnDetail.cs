/*
 * Maps one order-return detail row for LinqToDB: a product quantity identified by the return, the
 * order detail and the customization together. Its setters follow the same guarded sequence as the
 * other notifying classes here: hook with the new value, PropertyChanging, store, PropertyChanged
 * with the property's name, then the after-hook.
 */
using LinqToDB.Mapping ;

namespace ZALTALOR.Model.Prestashop
{
	[Table ]
	public partial class PsOrderReturnDetail : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private uint _idCustomization ;
		private uint _idOrderDetail ;
		private uint _idOrderReturn ;
		private uint _productQuantity ;

		/// <summary>
		/// OnCreated runs before any object initializer, while all four fields are still zero.
		/// </summary>
		public PsOrderReturnDetail ()
		{
			OnCreated() ;
		}

		/// <summary>
		/// This is one of three IsPrimaryKey columns, none an identity, so the key is the
		/// combination and the caller supplies all three; taking customization, order detail and
		/// return in that order, rows (0, 15, 4) and (0, 16, 4) are distinct.
		/// </summary>
		[Column (Storage = "_idCustomization" , Name = "id_customization" , DbType = "int unsigned" , IsPrimaryKey = true , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public uint IDCustomization
		{
			get { return this._idCustomization ; }
			set
			{
				if ( this._idCustomization != value )
				{
					this.OnIDCustomizationChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._idCustomization = value ;
					this.SendPropertyChanged ( "IDCustomization" ) ;
					this.OnIDCustomizationChanged () ;
				}
			}
		}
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
		[Column (Storage = "_idOrderReturn" , Name = "id_order_return" , DbType = "int unsigned" , IsPrimaryKey = true , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public uint IDOrderReturn
		{
			get { return this._idOrderReturn ; }
			set
			{
				if ( this._idOrderReturn != value )
				{
					this.OnIDOrderReturnChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._idOrderReturn = value ;
					this.SendPropertyChanged ( "IDOrderReturn" ) ;
					this.OnIDOrderReturnChanged () ;
				}
			}
		}
		/// <summary>
		/// As uint the quantity cannot be negative; in C#'s default unchecked arithmetic 0u - 1
		/// wraps to 4294967295 instead.
		/// </summary>
		[Column (Storage = "_productQuantity" , Name = "product_quantity" , DbType = "int unsigned" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public uint ProductQuantity
		{
			get { return this._productQuantity ; }
			set
			{
				// Only a real change notifies: setting 3 over 3 runs neither hook nor event, while
				// setting 4 over 3 runs all five steps.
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

		#region Attachment handling

		#region IDCustomization

		partial void OnIDCustomizationChanging ( uint value ) ;
		partial void OnIDCustomizationChanged () ;

		#endregion
		#region IDOrderDetail

		partial void OnIDOrderDetailChanging ( uint value ) ;
		partial void OnIDOrderDetailChanged () ;

		#endregion
		#region IDOrderReturn

		partial void OnIDOrderReturnChanging ( uint value ) ;
		partial void OnIDOrderReturnChanged () ;

		#endregion
		#region ProductQuantity

		partial void OnProductQuantityChanging ( uint value ) ;
		partial void OnProductQuantityChanged () ;

		#endregion
		#endregion

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged ;

		protected virtual void SendPropertyChanging ()
        {
			var propertyChanging = this.PropertyChanging ;
			// The shared empty-named args mean PropertyChanging handlers cannot tell which of the
			// four properties is changing.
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

		/// <summary>
		/// Static, so every instance reuses the one args object for PropertyChanging.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs ( string.Empty ) ;
	}
}
