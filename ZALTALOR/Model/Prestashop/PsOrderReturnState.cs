/*
 * Maps an order-return state row for LinqToDB: an identity key and an optional colour string, with
 * setters that, only when the value changes, call partial hooks before and after the store and
 * raise PropertyChanging and PropertyChanged around it.
 */
using LinqToDB.Mapping ;

namespace ZALTALOR.Model.Prestashop
{
	[Table ]
	public partial class PsOrderReturnState : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Null until assigned; Color is the only column in this class without CanBeNull = false,
		/// and varchar(32) holds at most 32 characters.
		/// </summary>
		private string _color ;
		private uint _idOrderReturnState ;

		public PsOrderReturnState ()
		{
			OnCreated() ;
		}

		[Column (Storage = "_color" , Name = "color" , DbType = "varchar(32)" )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public string Color
		{
			get { return this._color ; }
			set
			{
				// Equal string contents count as no change, so assigning a different string object
				// with the same text raises nothing.
				if ( this._color != value )
				{
					this.OnColorChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._color = value ;
					this.SendPropertyChanged ( "Color" ) ;
					this.OnColorChanged () ;
				}
			}
		}
		/// <summary>
		/// The database generates this identity key, and LinqToDB leaves it out of a plain insert.
		/// </summary>
		[Column (Storage = "_idOrderReturnState" , Name = "id_order_return_state" , DbType = "int unsigned" , IsPrimaryKey = true , IsIdentity = true , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public uint IDOrderReturnState
		{
			get { return this._idOrderReturnState ; }
			set
			{
				if ( this._idOrderReturnState != value )
				{
					this.OnIDOrderReturnStateChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._idOrderReturnState = value ;
					this.SendPropertyChanged ( "IDOrderReturnState" ) ;
					this.OnIDOrderReturnStateChanged () ;
				}
			}
		}

		#region Attachment handling

		#region Color

		partial void OnColorChanging ( string value ) ;
		partial void OnColorChanged () ;

		#endregion
		#region IDOrderReturnState

		partial void OnIDOrderReturnStateChanging ( uint value ) ;
		partial void OnIDOrderReturnStateChanged () ;

		#endregion
		#endregion

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged ;

		protected virtual void SendPropertyChanging ()
        {
			var propertyChanging = this.PropertyChanging ;
			// Handlers receive args with an empty PropertyName, not "Color" or
			// "IDOrderReturnState".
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
