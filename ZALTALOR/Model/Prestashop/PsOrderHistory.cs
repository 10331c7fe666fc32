/*
 * Maps one order-history row to a LinqToDB entity, with each property tied to a column and backed
 * by the private field that its Storage setting names. Every setter runs the same steps. It
 * compares the new value with the stored one. Only if they differ does it raise PropertyChanging,
 * assign the field, and then raise PropertyChanged with the property's name. Handlers on the first
 * event therefore still read the old value, and assigning an equal value raises no event.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public partial class PsOrderHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private System.DateTime _dateAdd;
		private uint _idEmployee;
		private uint _idOrder;
		private uint _idOrderHistory;
		private uint _idOrderState;

		public PsOrderHistory()
		{
			// OnCreated is a partial hook: if no other part of this partial class implements it,
			// the call does nothing.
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
				// DateTime inequality compares only ticks and ignores Kind, so a value that
				// differs from the stored one only in Kind counts as equal and is neither stored
				// nor announced.
				if ((this._dateAdd != value))
				{
					this.SendPropertyChanging();
					this._dateAdd = value;
					this.SendPropertyChanged("DateAdd");
				}
			}
		}

        [Column(Storage = "_idEmployee", Name = "id_employee", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public uint IDEmployee
		{
			get
			{
				return this._idEmployee;
			}

			set
			{
				if ((this._idEmployee != value))
				{
					this.SendPropertyChanging();
					this._idEmployee = value;
					this.SendPropertyChanged("IDEmployee");
				}
			}
		}

        [Column(Storage = "_idOrder", Name = "id_order", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public uint IDOrder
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
        /// This is the primary key and is flagged as an identity, so the database produces it; a
        /// newly constructed instance holds 0 here until something assigns it.
        /// </summary>
        [Column(Storage = "_idOrderHistory", Name = "id_order_history", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
		public uint IDOrderHistory
		{
			get
			{
				return this._idOrderHistory;
			}

			set
			{
				if ((this._idOrderHistory != value))
				{
					this.SendPropertyChanging();
					this._idOrderHistory = value;
					this.SendPropertyChanged("IDOrderHistory");
				}
			}
		}

        [Column(Storage = "_idOrderState", Name = "id_order_state", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
		public uint IDOrderState
		{
			get
			{
				return this._idOrderState;
			}

			set
			{
				if ((this._idOrderState != value))
				{
					this.SendPropertyChanging();
					this._idOrderState = value;
					this.SendPropertyChanged("IDOrderState");
				}
			}
		}

        #region Extensibility Method Definitions
        partial void OnCreated();
        #endregion

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Every PropertyChanging event from this class carries the same shared argument,
				// whose property name is empty, so a handler cannot tell from it which property is
				// about to change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Because this field is static, one instance serves every object of the class, and it is
		/// initialized before any constructor or setter can use it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
