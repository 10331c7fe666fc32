/*
 * Maps one row of a content-category table to a LinqToDB entity whose properties wrap private
 * fields named by each column's Storage. Each setter compares the new value with its field. Only
 * when they differ does it raise PropertyChanging, store the value, then raise PropertyChanged
 * with the property's name, so subscribers see the old value first and the new one after. Both
 * events go through the two protected virtual Send methods at the end of the class.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using LinqToDB;
using LinqToDB.Mapping;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// With no Name given, LinqToDB derives the table name from the class name.
	/// </summary>
	[Table]
	public class PsCmsCategory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Leaves every field at its default: 0 for the numbers and DateTime.MinValue for both
		/// dates.
		/// </summary>
		public PsCmsCategory()
		{

		}
		private byte _active;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="active", Storage="_active", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode]
		public byte Active
		{
			get
			{
				return this._active;
			}
			set
			{
				// Equal values skip the whole block: setting Active to 1 when it already holds 1
				// raises neither event.
				if ((this._active != value))
				{
					this.SendPropertyChanging();
					this._active = value;
					this.SendPropertyChanged("Active");
				}
			}
		}

		private System.DateTime _dateAdd;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="date_add", Storage="_dateAdd", DbType="datetime", CanBeNull=false)]
		[DebuggerNonUserCode]
		public System.DateTime DateAdd
		{
			get
			{
				return this._dateAdd;
			}
			set
			{
				// DateTime inequality compares ticks only, so assigning the same instant with a
				// different Kind counts as no change and raises no events.
				if ((this._dateAdd != value))
				{
					this.SendPropertyChanging();
					this._dateAdd = value;
					this.SendPropertyChanged("DateAdd");
				}
			}
		}

		private System.DateTime _dateUpd;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="date_upd", Storage="_dateUpd", DbType="datetime", CanBeNull=false)]
		[DebuggerNonUserCode]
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

		private uint _idCmsCategory;
		/// <summary>
		/// This is the sole primary key, and IsIdentity marks it as generated by the database, so a
		/// new object holds 0 here until the value is assigned.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_cms_category", Storage="_idCmsCategory", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDCmsCategory
		{
			get
			{
				return this._idCmsCategory;
			}
			set
			{
				if ((this._idCmsCategory != value))
				{
					this.SendPropertyChanging();
					this._idCmsCategory = value;
					this.SendPropertyChanged("IDCmsCategory");
				}
			}
		}

		private uint _idParent;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_parent", Storage="_idParent", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDParent
		{
			get
			{
				return this._idParent;
			}
			set
			{
				if ((this._idParent != value))
				{
					this.SendPropertyChanging();
					this._idParent = value;
					this.SendPropertyChanged("IDParent");
				}
			}
		}

		private byte _levelDepth;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="level_depth", Storage="_levelDepth", DbType="tinyint(3) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode]
		public byte LevelDepth
		{
			get
			{
				return this._levelDepth;
			}
			set
			{
				if ((this._levelDepth != value))
				{
					this.SendPropertyChanging();
					this._levelDepth = value;
					this.SendPropertyChanged("LevelDepth");
				}
			}
		}

		private uint _position;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="position", Storage="_position", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint Position
		{
			get
			{
				return this._position;
			}
			set
			{
				if ((this._position != value))
				{
					this.SendPropertyChanging();
					this._position = value;
					this.SendPropertyChanged("Position");
				}
			}
		}


		/// <summary>
		/// One instance with an empty property name is shared by every PsCmsCategory, so a
		/// PropertyChanging handler cannot tell which property is about to change; only
		/// PropertyChanged carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Runs before the field is written, so handlers still read the old value; it does nothing
		/// when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Runs after the write with the literal property name and creates new EventArgs on each
		/// raise; overriding it in a subclass affects every property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
