/*
 * Maps a condition row holding text columns for request, operator, value, result and calculation
 * detail, plus a Validated flag and two timestamps. The key combines IDCondition, a
 * database-generated identity, with IDPsCondition, which the caller sets. Every setter ignores
 * equal values; otherwise PropertyChanging fires before the write and PropertyChanged fires with
 * the property's name after. Unlike the content-page tables, its ids are signed int.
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
	public class PsCondition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsCondition()
		{

		}
		private string _calculationDetail;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="calculation_detail", Storage="_calculationDetail", DbType="varchar(64)")]
		[DebuggerNonUserCode]
		public string CalculationDetail
		{
			get
			{
				return this._calculationDetail;
			}
			set
			{
				if ((this._calculationDetail != value))
				{
					this.SendPropertyChanging();
					this._calculationDetail = value;
					this.SendPropertyChanged("CalculationDetail");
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
				// DateTime comparison ignores Kind, so re-assigning the same ticks as Utc instead
				// of Local raises nothing.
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

		private int _idCondition;
		/// <summary>
		/// This is a signed int identity, so a new object reads 0 until the database-generated
		/// value is assigned.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_condition", Storage="_idCondition", DbType="int", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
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

		private int _idPsCondition;
		/// <summary>
		/// Paired with IDCondition in the composite key, it is not generated, so leaving it unset
		/// writes 0.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_ps_condition", Storage="_idPsCondition", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public int IDPsCondition
		{
			get
			{
				return this._idPsCondition;
			}
			set
			{
				if ((this._idPsCondition != value))
				{
					this.SendPropertyChanging();
					this._idPsCondition = value;
					this.SendPropertyChanged("IDPsCondition");
				}
			}
		}

		private string _operator;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="operator", Storage="_operator", DbType="varchar(32)")]
		[DebuggerNonUserCode]
		public string Operator
		{
			get
			{
				return this._operator;
			}
			set
			{
				if ((this._operator != value))
				{
					this.SendPropertyChanging();
					this._operator = value;
					this.SendPropertyChanged("Operator");
				}
			}
		}

		private string _request;
		/// <summary>
		/// Request is a text column with no length given, and the setter stores the string as
		/// given, without parsing or validation.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="request", Storage="_request", DbType="text")]
		[DebuggerNonUserCode]
		public string Request
		{
			get
			{
				return this._request;
			}
			set
			{
				if ((this._request != value))
				{
					this.SendPropertyChanging();
					this._request = value;
					this.SendPropertyChanged("Request");
				}
			}
		}

		private string _result;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="result", Storage="_result", DbType="varchar(64)")]
		[DebuggerNonUserCode]
		public string Result
		{
			get
			{
				return this._result;
			}
			set
			{
				if ((this._result != value))
				{
					this.SendPropertyChanging();
					this._result = value;
					this.SendPropertyChanged("Result");
				}
			}
		}

		private byte _validated;
		/// <summary>
		/// A tinyint(1) unsigned column maps to byte, so the property accepts 0 to 255; nothing
		/// here limits it to 0 and 1.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="validated", Storage="_validated", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode]
		public byte Validated
		{
			get
			{
				return this._validated;
			}
			set
			{
				if ((this._validated != value))
				{
					this.SendPropertyChanging();
					this._validated = value;
					this.SendPropertyChanged("Validated");
				}
			}
		}

		private string _value;
		/// <summary>
		/// Value, Operator, Result and CalculationDetail are all plain strings with no checks in
		/// their setters, and none is marked CanBeNull=false.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="value", Storage="_value", DbType="varchar(64)")]
		[DebuggerNonUserCode]
		public string Value
		{
			get
			{
				return this._value;
			}
			set
			{
				if ((this._value != value))
				{
					this.SendPropertyChanging();
					this._value = value;
					this.SendPropertyChanged("Value");
				}
			}
		}


		/// <summary>
		/// A single empty-named instance is reused for every change on every object of this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called by every setter before the field is written, so handlers can still read the old
		/// value.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Called after the write with a new EventArgs naming the property; overriding it in a
		/// subclass affects all nine properties.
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
