/*
 * Holds one manufacturer row: identity key, name, active flag and add and update dates. Each value
 * is kept in a private field that LinqToDB fills by its Storage name and is exposed through a
 * setter that fires change events only when the value differs. Changing is raised before the field
 * is written and Changed after, with the same empty-name args object for every Changing event.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsManufacturer : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Active is an sbyte flag rather than a bool, so any value from -128 to 127 is accepted
		/// and compared numerically; going from 1 to 2 counts as a change.
		/// </summary>
		private sbyte _active;
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_active", Name="active", DbType="tinyint(1)", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public sbyte Active
		{
			get
			{
				return this._active;
			}
			set
			{
				if ((this._active != value))
				{
					this.SendPropertyChanging();
					this._active = value;
					this.SendPropertyChanged("Active");
				}
			}
		}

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
		/// Nothing in this class moves DateUpd when other properties change; it changes only when
		/// assigned.
		/// </summary>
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

		private uint _idManufacturer;

		/// <summary>
		/// Identity primary key: leave it at 0 for a new row and let the database generate it.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idManufacturer", Name="id_manufacturer", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDManufacturer
		{
			get
			{
				return this._idManufacturer;
			}
			set
			{
				if ((this._idManufacturer != value))
				{
					this.SendPropertyChanging();
					this._idManufacturer = value;
					this.SendPropertyChanged("IDManufacturer");
				}
			}
		}

		private string _name;

		/// <summary>
		/// String comparison is ordinal and case-sensitive, so going from "abc" to "ABC" raises
		/// both events.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_name", Name="name", DbType="varchar(64)", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}

		public PsManufacturer()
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

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#region Static members
		/// <summary>
		/// Static, so one object is shared by all PsManufacturer instances and is created once when
		/// the type initializes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
		#endregion
	}
}
