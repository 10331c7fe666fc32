/*
 * Maps one order state row to an object through LinqToDB column attributes, with id_order_state as
 * its database-generated key and the other columns as flags, a color and a module name. Each
 * property setter compares the new value with its backing field. Only when they differ does it
 * raise PropertyChanging, store the value, then raise PropertyChanged with the property name, so
 * listeners see each real edit once and repeated assignments of the same value stay silent.
 * Storage names the backing field for each column, so LinqToDB fills fields directly when reading
 * rows instead of going through the setters.
 */
namespace ZALTALOR.Model.Prestashop
{
	using System;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Diagnostics;



	/// <summary>
	/// The attribute gives no table name, so LinqToDB derives it from the class name.
	/// </summary>
	[global::LinqToDB.Mapping.TableAttribute()]
	public class PsOrderState : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// Backing field for the varchar(32) color column; it may hold null because the mapping
		/// does not set CanBeNull=false.
		/// </summary>
		private string _color;

		private byte _deleted;

		private byte _delivery;

		private byte _hidden;

		private uint _idOrderState;

		private byte? _invoice;

		private sbyte _logable;

		private string _moduleName;

		private byte _paid;

		private byte _pdfDelivery;

		private byte _pdfInvoice;

		private byte _sendEmail;

		private byte _shipped;

		private byte _unremovable;

		public PsOrderState()
		{
		}

		/// <summary>
		/// Storage points LinqToDB at _color, so rows read from the database fill the field
		/// directly and raise no change events.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_color", Name="color", DbType="varchar(32)")]
		[DebuggerNonUserCode()]
		public string Color
		{
			get
			{
				return this._color;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string, or null over
				// null, returns without raising any event.
				if ((this._color != value))
				{
					this.SendPropertyChanging();
					this._color = value;
					this.SendPropertyChanged("Color");
				}
			}
		}

		/// <summary>
		/// Flag columns such as deleted are tinyint(1) unsigned mapped to byte, so any value from 0
		/// to 255 can be stored; nothing in this class limits it to 0 or 1.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_deleted", Name="deleted", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public byte Deleted
		{
			get
			{
				return this._deleted;
			}
			set
			{
				if ((this._deleted != value))
				{
					// PropertyChanging fires before the field is written, so its handlers still
					// read the old Deleted value; PropertyChanged follows the write.
					this.SendPropertyChanging();
					this._deleted = value;
					this.SendPropertyChanged("Deleted");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_delivery", Name="delivery", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public byte Delivery
		{
			get
			{
				return this._delivery;
			}
			set
			{
				if ((this._delivery != value))
				{
					this.SendPropertyChanging();
					this._delivery = value;
					this.SendPropertyChanged("Delivery");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_hidden", Name="hidden", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public byte Hidden
		{
			get
			{
				return this._hidden;
			}
			set
			{
				if ((this._hidden != value))
				{
					this.SendPropertyChanging();
					this._hidden = value;
					this.SendPropertyChanged("Hidden");
				}
			}
		}

		/// <summary>
		/// This is the only key column and is marked as an identity, so the database assigns it on
		/// insert; a new object holds 0 until it is set.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idOrderState", Name="id_order_state", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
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

		/// <summary>
		/// Unlike the other flags, invoice lacks CanBeNull=false and is a nullable byte, so null is
		/// a separate state from 0.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_invoice", Name="invoice", DbType="tinyint(1) unsigned")]
		[DebuggerNonUserCode()]
		public byte? Invoice
		{
			get
			{
				return this._invoice;
			}
			set
			{
				// The lifted comparison treats null and 0 as different: setting 0 on a new object,
				// whose field starts as null, raises both events, while setting null again raises
				// none.
				if ((this._invoice != value))
				{
					this.SendPropertyChanging();
					this._invoice = value;
					this.SendPropertyChanged("Invoice");
				}
			}
		}

		/// <summary>
		/// This is the only signed flag: tinyint(1) without unsigned maps to sbyte, with a range of
		/// -128 to 127.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_logable", Name="logable", DbType="tinyint(1)", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public sbyte Logable
		{
			get
			{
				return this._logable;
			}
			set
			{
				if ((this._logable != value))
				{
					this.SendPropertyChanging();
					this._logable = value;
					this.SendPropertyChanged("Logable");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_moduleName", Name="module_name", DbType="varchar(255)")]
		[DebuggerNonUserCode()]
		public string ModuleName
		{
			get
			{
				return this._moduleName;
			}
			set
			{
				if ((this._moduleName != value))
				{
					this.SendPropertyChanging();
					this._moduleName = value;
					this.SendPropertyChanged("ModuleName");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_paid", Name="paid", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public byte Paid
		{
			get
			{
				return this._paid;
			}
			set
			{
				if ((this._paid != value))
				{
					this.SendPropertyChanging();
					this._paid = value;
					this.SendPropertyChanged("Paid");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_pdfDelivery", Name="pdf_delivery", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public byte PdfDelivery
		{
			get
			{
				return this._pdfDelivery;
			}
			set
			{
				if ((this._pdfDelivery != value))
				{
					this.SendPropertyChanging();
					this._pdfDelivery = value;
					this.SendPropertyChanged("PdfDelivery");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_pdfInvoice", Name="pdf_invoice", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public byte PdfInvoice
		{
			get
			{
				return this._pdfInvoice;
			}
			set
			{
				if ((this._pdfInvoice != value))
				{
					this.SendPropertyChanging();
					this._pdfInvoice = value;
					this.SendPropertyChanged("PdfInvoice");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_sendEmail", Name="send_email", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public byte SendEmail
		{
			get
			{
				return this._sendEmail;
			}
			set
			{
				if ((this._sendEmail != value))
				{
					this.SendPropertyChanging();
					this._sendEmail = value;
					this.SendPropertyChanged("SendEmail");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_shipped", Name="shipped", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public byte Shipped
		{
			get
			{
				return this._shipped;
			}
			set
			{
				if ((this._shipped != value))
				{
					this.SendPropertyChanging();
					this._shipped = value;
					this.SendPropertyChanged("Shipped");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_unremovable", Name="unremovable", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public byte Unremovable
		{
			get
			{
				return this._unremovable;
			}
			set
			{
				if ((this._unremovable != value))
				{
					this.SendPropertyChanging();
					this._unremovable = value;
					this.SendPropertyChanged("Unremovable");
				}
			}
		}

		/// <summary>
		/// Raised before each real write, always with the same static args object, for every
		/// property.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Virtual so a subclass can change how notices go out; it invokes handlers only when at
		/// least one is attached and reuses the static args instead of allocating per call.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// The setters pass their own property names as string literals, so renaming a property
		/// means updating that literal as well, or listeners keyed on the name stop matching.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// A single static instance is shared by all objects and all properties of this class, so
		/// every PropertyChanging notice carries this same object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
