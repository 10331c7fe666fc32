/*
 * Maps an order-message row to a LinqToDB entity with a creation date and an identity key. Each
 * setter raises PropertyChanging, assigns, and raises PropertyChanged with the property's name,
 * but only when the value actually changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public partial class PsOrderMessage : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private System.DateTime _dateAdd;
		private uint _idOrderMessage;

		public PsOrderMessage()
		{
			// OnCreated is a partial hook and is a no-op unless another part of the class supplies
			// a body.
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
				if ((this._dateAdd != value))
				{
					this.SendPropertyChanging();
					this._dateAdd = value;
					this.SendPropertyChanged("DateAdd");
				}
			}
		}

        /// <summary>
        /// This is the identity primary key, so the database supplies it and a fresh instance reads
        /// 0.
        /// </summary>
        [Column(Storage = "_idOrderMessage", Name = "id_order_message", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
		public uint IDOrderMessage
		{
			get
			{
				return this._idOrderMessage;
			}
			set
			{
				if ((this._idOrderMessage != value))
				{
					this.SendPropertyChanging();
					this._idOrderMessage = value;
					this.SendPropertyChanged("IDOrderMessage");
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

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
