/*
 * Maps one order-return row for LinqToDB: each column has a private field, named as the Storage of
 * its Column attribute, and a public property over it. A setter acts only when the new value
 * differs from the stored one; it then calls the property's OnXChanging hook with the new value,
 * raises PropertyChanging, stores the field, raises PropertyChanged with the property's name and
 * finally calls OnXChanged. The hooks and OnCreated are declared without bodies, so they do
 * nothing unless another part of this partial class implements them.
 */
using LinqToDB.Mapping ;

namespace ZALTALOR.Model.Prestashop
{
	[Table ]
	public partial class PsOrderReturn : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private System.DateTime _dateAdd ;
		private System.DateTime _dateUpd ;
		private uint _idCustomer ;
		private uint _idOrder ;
		private uint _idOrderReturn ;
		private string _question ;
		/// <summary>
		/// A byte covers the whole 0 to 255 range of the unsigned tinyint column; the (1) in its
		/// type is a display width, not a limit on the stored value.
		/// </summary>
		private byte _state ;

		/// <summary>
		/// OnCreated runs inside the constructor, before any object-initializer assignments, so an
		/// implementation sees every field at its default: zero for the ids and State, null for
		/// Question and the default DateTime for both dates.
		/// </summary>
		public PsOrderReturn ()
		{
			OnCreated() ;
		}

		/// <summary>
		/// Storage points LinqToDB at _dateAdd itself, so it can read and write the field directly;
		/// values set that way skip this setter, its hooks and its events.
		/// </summary>
		[Column (Storage = "_dateAdd" , Name = "date_add" , DbType = "datetime" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public System.DateTime DateAdd
		{
			get { return this._dateAdd ; }
			set
			{
				// DateTime != compares ticks only, so assigning a value with the same ticks but a
				// different Kind counts as no change and raises nothing.
				if ( this._dateAdd != value )
				{
					// The hook gets the new value while _dateAdd still holds the old one, and it
					// runs before any PropertyChanging handler.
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
		/// IsIdentity tells LinqToDB the database generates this key, so a plain insert leaves the
		/// column out and the database assigns the number.
		/// </summary>
		[Column (Storage = "_idOrderReturn" , Name = "id_order_return" , DbType = "int unsigned" , IsPrimaryKey = true , IsIdentity = true , CanBeNull = false )]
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
		[Column (Storage = "_question" , Name = "question" , DbType = "text" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public string Question
		{
			get { return this._question ; }
			set
			{
				// string != compares contents, so re-assigning an equal string raises nothing,
				// while going from null to an empty string is a change; the field is null after
				// construction although the column is mapped with CanBeNull = false.
				if ( this._question != value )
				{
					this.OnQuestionChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._question = value ;
					this.SendPropertyChanged ( "Question" ) ;
					this.OnQuestionChanged () ;
				}
			}
		}
		[Column (Storage = "_state" , Name = "state" , DbType = "tinyint(1) unsigned" , CanBeNull = false )]
		[System.Diagnostics.DebuggerNonUserCode ]
		public byte State
		{
			get { return this._state ; }
			set
			{
				if ( this._state != value )
				{
					this.OnStateChanging ( value ) ;
					this.SendPropertyChanging () ;
					this._state = value ;
					this.SendPropertyChanged ( "State" ) ;
					this.OnStateChanged () ;
				}
			}
		}

		#region Attachment handling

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
		#region IDOrderReturn

		partial void OnIDOrderReturnChanging ( uint value ) ;
		partial void OnIDOrderReturnChanged () ;

		#endregion
		#region Question

		partial void OnQuestionChanging ( string value ) ;
		partial void OnQuestionChanged () ;

		#endregion
		#region State

		partial void OnStateChanging ( byte value ) ;
		partial void OnStateChanged () ;

		#endregion
		#endregion

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged ;

		/// <summary>
		/// Reads the event field into a local once, so the test and the call use the same delegate
		/// even if a handler is removed meanwhile; with no subscribers nothing happens.
		/// </summary>
		protected virtual void SendPropertyChanging ()
        {
			var propertyChanging = this.PropertyChanging ;
			// Every PropertyChanging notice carries the shared args with an empty PropertyName, so
			// handlers are not told which property is about to change.
			propertyChanging?.Invoke ( this , emptyChangingEventArgs ) ;
		}

		protected virtual void SendPropertyChanged ( string propertyName )
        {
			var propertyChanged = this.PropertyChanged ;
			// Fresh args each time carry the name the setter passed, such as "State", so
			// PropertyChanged handlers do learn which property changed.
			propertyChanged?.Invoke ( this , new System.ComponentModel.PropertyChangedEventArgs ( propertyName ) ) ;
		}

		#region OnCreated definition

		partial void OnCreated () ;

		#endregion

		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs ( string.Empty ) ;
	}
}
