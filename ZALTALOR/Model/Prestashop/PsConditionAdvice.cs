/*
 * Maps a pairing of a condition id with an advice id, which together form the primary key, along
 * with a byte Display column. Setters raise PropertyChanging before and PropertyChanged after each
 * real change and nothing for an equal value.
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
	[Table]
	public class PsConditionAdvice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsConditionAdvice()
		{

		}
		private byte _display;
		/// <summary>
		/// Maps tinyint(1) unsigned to byte, so any value from 0 to 255 passes the setter.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="display", Storage="_display", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode]
		public byte Display
		{
			get
			{
				return this._display;
			}
			set
			{
				if ((this._display != value))
				{
					this.SendPropertyChanging();
					this._display = value;
					this.SendPropertyChanged("Display");
				}
			}
		}

		private int _idAdvice;
		/// <summary>
		/// Neither key is an identity, so both ints come from the caller, and an unset one is
		/// stored as 0.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_advice", Storage="_idAdvice", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public int IDAdvice
		{
			get
			{
				return this._idAdvice;
			}
			set
			{
				if ((this._idAdvice != value))
				{
					this.SendPropertyChanging();
					this._idAdvice = value;
					this.SendPropertyChanged("IDAdvice");
				}
			}
		}

		private int _idCondition;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_condition", Storage="_idCondition", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public int IDCondition
		{
			get
			{
				return this._idCondition;
			}
			set
			{
				if ((this._idCondition != value))
				{
					this.SendPropertyChanging();
					this._idCondition = value;
					this.SendPropertyChanged("IDCondition");
				}
			}
		}


		/// <summary>
		/// Shared by all instances, it carries an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Runs before each write when subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Runs after each write, naming the property.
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
