/*
 * Maps one message row that ties a customer, an order, an optional cart and an optional employee
 * to its text, a private flag and a creation date. LinqToDB works on the private fields named by
 * Storage. The public setters run compare, PropertyChanging, assign and PropertyChanged in that
 * order, and skip all of it when the value is unchanged.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Maps one customer or order message. Read marks for it are in PsMessageReaded, keyed by
	/// id_message together with id_employee.
	/// </summary>
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsMessage : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private System.DateTime _dateAdd;
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_dateAdd", Name="date_add", DbType="datetime", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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
		/// id_cart is optional: null means no cart, and the lifted != treats null as different from
		/// every number, including 0.
		/// </summary>
		private System.Nullable<uint> _idCart;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idCart", Name="id_cart", DbType="int unsigned")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<uint> IDCart
		{
			get
			{
				return this._idCart;
			}
			set
			{
				if ((this._idCart != value))
				{
					this.SendPropertyChanging();
					this._idCart = value;
					this.SendPropertyChanged("IDCart");
				}
			}
		}

		/// <summary>
		/// id_customer is required and not nullable in C#; if it is never set, it stays 0 and that
		/// 0 is what gets written.
		/// </summary>
		private uint _idCustomer;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idCustomer", Name="id_customer", DbType="int unsigned", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDCustomer
		{
			get
			{
				return this._idCustomer;
			}
			set
			{
				if ((this._idCustomer != value))
				{
					this.SendPropertyChanging();
					this._idCustomer = value;
					this.SendPropertyChanged("IDCustomer");
				}
			}
		}

		/// <summary>
		/// Nullable, unlike IDCustomer and IDOrder; null leaves the row without an employee id.
		/// </summary>
		private System.Nullable<uint> _idEmployee;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idEmployee", Name="id_employee", DbType="int unsigned")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<uint> IDEmployee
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

		private uint _idMessage;

		/// <summary>
		/// Identity key assigned by the database; LinqToDB leaves it out of plain inserts and
		/// matches on it for key-based updates and deletes.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idMessage", Name="id_message", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDMessage
		{
			get
			{
				return this._idMessage;
			}
			set
			{
				if ((this._idMessage != value))
				{
					this.SendPropertyChanging();
					this._idMessage = value;
					this.SendPropertyChanged("IDMessage");
				}
			}
		}

		private uint _idOrder;

		/// <summary>
		/// id_order is a plain uint, so the mapping has no null case for it, and 0 is the value
		/// when none is set.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idOrder", Name="id_order", DbType="int unsigned", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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

		private string _message;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_message", Name="message", DbType="text", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Message
		{
			get
			{
				return this._message;
			}
			set
			{
				// Message text is compared by value, so assigning identical text again raises
				// nothing.
				if ((this._message != value))
				{
					this.SendPropertyChanging();
					this._message = value;
					this.SendPropertyChanged("Message");
				}
			}
		}

		private byte _private;

		/// <summary>
		/// Private is a byte for an unsigned tinyint, taking 0 to 255, and the setter stores any of
		/// these.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_private", Name="private", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public byte Private
		{
			get
			{
				return this._private;
			}
			set
			{
				if ((this._private != value))
				{
					this.SendPropertyChanging();
					this._private = value;
					this.SendPropertyChanged("Private");
				}
			}
		}

		/// <summary>
		/// Starts with IDCart and IDEmployee null, the other ids at 0, Message null and Private at
		/// 0.
		/// </summary>
		public PsMessage()
		{
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Does nothing without subscribers; otherwise it sends the static empty-name args shared
		/// by all PsMessage instances.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Creates new args on each call, so each PropertyChanged names the one property that
		/// changed.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#region Static members
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
		#endregion
	}
}
