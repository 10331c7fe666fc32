/*
 * Maps one row of a log table for LinqToDB. Each column has a private backing field, which
 * LinqToDB reads and writes through the Storage name, and a public property whose setter notifies
 * listeners only when the value really changes. Every setter runs three steps in a fixed order:
 * SendPropertyChanging, then the assignment, then SendPropertyChanged with the property's name, so
 * a handler of the first event still sees the old value. The two events are the only outward
 * state, and one static args object is shared by every instance for all Changing events.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// No Name is given to TableAttribute, so LinqToDB takes the table name from the class name.
	/// </summary>
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsLog : INotifyPropertyChanging, INotifyPropertyChanged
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
				// DateTime's != compares ticks only, so a value with the same ticks but a
				// different Kind (Local instead of Utc, say) raises no event and is not stored,
				// and the old Kind stays.
				if ((this._dateAdd != value))
				{
					this.SendPropertyChanging();
					this._dateAdd = value;
					this.SendPropertyChanged("DateAdd");
				}
			}
		}

		private System.DateTime _dateUpd;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_dateUpd", Name="date_upd", DbType="datetime", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.DateTime DateUpd
		{
			get
			{
				return this._dateUpd;
			}
			set
			{
				if ((this._dateUpd != value))
				{
					this.SendPropertyChanging();
					this._dateUpd = value;
					this.SendPropertyChanged("DateUpd");
				}
			}
		}

		/// <summary>
		/// Null stands for a log row with no error code; every other column here except
		/// id_employee, object_id and object_type is mapped as required.
		/// </summary>
		private System.Nullable<int> _errorCode;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_errorCode", Name="error_code", DbType="int")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<int> ErrorCode
		{
			get
			{
				return this._errorCode;
			}
			set
			{
				// The comparison is lifted over Nullable: assigning 0 over null counts as a change
				// and fires both events, while assigning null over null fires neither.
				if ((this._errorCode != value))
				{
					this.SendPropertyChanging();
					this._errorCode = value;
					this.SendPropertyChanged("ErrorCode");
				}
			}
		}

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

		private uint _idLog;

		/// <summary>
		/// Identity primary key: the database generates id_log, and LinqToDB leaves identity
		/// columns out of a plain insert, so a value set here before insert is not sent.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idLog", Name="id_log", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDLog
		{
			get
			{
				return this._idLog;
			}
			set
			{
				if ((this._idLog != value))
				{
					this.SendPropertyChanging();
					this._idLog = value;
					this.SendPropertyChanged("IDLog");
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
				// Strings compare by value, not by reference, so assigning an equal copy raises
				// nothing, but null and the empty string count as different and do raise the
				// events.
				if ((this._message != value))
				{
					this.SendPropertyChanging();
					this._message = value;
					this.SendPropertyChanged("Message");
				}
			}
		}

		private System.Nullable<uint> _objectID;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_objectID", Name="object_id", DbType="int unsigned")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<uint> ObjectID
		{
			get
			{
				return this._objectID;
			}
			set
			{
				if ((this._objectID != value))
				{
					this.SendPropertyChanging();
					this._objectID = value;
					this.SendPropertyChanged("ObjectID");
				}
			}
		}

		private string _objectType;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_objectType", Name="object_type", DbType="varchar(32)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string ObjectType
		{
			get
			{
				return this._objectType;
			}
			set
			{
				if ((this._objectType != value))
				{
					this.SendPropertyChanging();
					this._objectType = value;
					this.SendPropertyChanged("ObjectType");
				}
			}
		}

		private sbyte _severity;

		/// <summary>
		/// sbyte matches a signed tinyint; the (1) is only a display width, so the column still
		/// takes -128 to 127 and the setter accepts all of them.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_severity", Name="severity", DbType="tinyint(1)", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public sbyte Severity
		{
			get
			{
				return this._severity;
			}
			set
			{
				if ((this._severity != value))
				{
					this.SendPropertyChanging();
					this._severity = value;
					this.SendPropertyChanged("Severity");
				}
			}
		}

		/// <summary>
		/// Leaves every field at its default: numbers 0, strings and nullables null, dates
		/// DateTime.MinValue. No events fire, because no setter runs.
		/// </summary>
		public PsLog()
		{
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanging with the shared empty-name args, so handlers learn that
		/// something on this object is about to change but not which property; with no subscribers
		/// it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the Changing side, this allocates fresh args for each call, carrying the exact
		/// name string the setter passed.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#region Static members
		/// <summary>
		/// One instance is reused by every PsLog and every property; an empty property name
		/// conventionally means the change may touch any property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
		#endregion
	}
}
