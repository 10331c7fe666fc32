using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Maps one customer or order message. Read marks for it are in PsMessageReadEd, keyed by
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

		private System.Nullable<uint> _idcArt;

		/// <summary>
		/// Nullable, so a message need not belong to a cart. IDCustomer and IDOrder are NOT NULL,
		/// so they stay 0 when left unset.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idcArt", Name="id_cart", DbType="int unsigned")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<uint> IDCart
		{
			get
			{
				return this._idcArt;
			}
			set
			{
				if ((this._idcArt != value))
				{
					this.SendPropertyChanging();
					this._idcArt = value;
					this.SendPropertyChanged("IDCart");
				}
			}
		}

		private uint _idcUstomer;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idcUstomer", Name="id_customer", DbType="int unsigned", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDCustomer
		{
			get
			{
				return this._idcUstomer;
			}
			set
			{
				if ((this._idcUstomer != value))
				{
					this.SendPropertyChanging();
					this._idcUstomer = value;
					this.SendPropertyChanged("IDCustomer");
				}
			}
		}

		private System.Nullable<uint> _ideMployee;

		/// <summary>
		/// Nullable; null means no employee is recorded on the message.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_ideMployee", Name="id_employee", DbType="int unsigned")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<uint> IDEmployee
		{
			get
			{
				return this._ideMployee;
			}
			set
			{
				if ((this._ideMployee != value))
				{
					this.SendPropertyChanging();
					this._ideMployee = value;
					this.SendPropertyChanged("IDEmployee");
				}
			}
		}

		private uint _idmEssage;

		/// <summary>
		/// Identity key assigned by the database on insert; read marks refer to it.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idmEssage", Name="id_message", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDMessage
		{
			get
			{
				return this._idmEssage;
			}
			set
			{
				if ((this._idmEssage != value))
				{
					this.SendPropertyChanging();
					this._idmEssage = value;
					this.SendPropertyChanged("IDMessage");
				}
			}
		}

		private uint _idoRder;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idoRder", Name="id_order", DbType="int unsigned", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDOrder
		{
			get
			{
				return this._idoRder;
			}
			set
			{
				if ((this._idoRder != value))
				{
					this.SendPropertyChanging();
					this._idoRder = value;
					this.SendPropertyChanged("IDOrder");
				}
			}
		}

		private string _message;

		/// <summary>
		/// NOT NULL text column, so the message body must be set before insert.
		/// </summary>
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
		/// An unsigned tinyint(1) flag held as byte; its range is 0 to 255 despite the display
		/// width.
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

		public PsMessage()
		{
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Builds new args for each change, carrying the property name, unlike the shared nameless
		/// Changing args.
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
