/*
 * Maps a row that pairs an order invoice with an order payment to a LinqToDB entity, together with
 * the order id. Its three uint properties follow the same pattern: compare, and only on a change
 * raise PropertyChanging, assign, then raise PropertyChanged with the property name. Unlike the
 * other entities here, none of its columns is an identity, so the caller supplies every value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public partial class PsOrderInvoicePayment : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private uint _idOrder;
		private uint _idOrderInvoice;
		private uint _idOrderPayment;

		public PsOrderInvoicePayment()
		{
			OnCreated();
		}

        /// <summary>
        /// id_order is mapped but is not part of the key, so two rows with the same invoice and
        /// payment ids cannot differ only by order.
        /// </summary>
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
        /// IDOrderInvoice and IDOrderPayment together form a composite primary key; neither is
        /// generated, so both default to 0 on a new instance until assigned.
        /// </summary>
        [Column(Storage = "_idOrderInvoice", Name = "id_order_invoice", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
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

        [Column(Storage = "_idOrderPayment", Name = "id_order_payment", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
		public uint IDOrderPayment
		{
			get
			{
				return this._idOrderPayment;
			}
			set
			{
				if ((this._idOrderPayment != value))
				{
					this.SendPropertyChanging();
					this._idOrderPayment = value;
					this.SendPropertyChanged("IDOrderPayment");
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
				// As in the other entities, the shared empty-named args leave handlers unable to
				// tell which of the three properties is changing.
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
