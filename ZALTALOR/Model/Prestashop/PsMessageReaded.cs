/*
 * Records that an employee has read a message, together with the time, as a row keyed by the
 * employee id and the message id. Setters notify listeners around each real change in the order
 * Changing, assign, Changed, and LinqToDB fills the fields by their Storage names.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsMessageReaded : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private System.DateTime _dateAdd;
		/// <summary>
		/// DateAdd lies outside the key; only the id pair decides which row this object stands for.
		/// </summary>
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

		private uint _idEmployee;

		/// <summary>
		/// A required uint key part, unlike the nullable IDEmployee of PsMessage; neither key
		/// column is an identity, so the caller sets both before insert.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idEmployee", Name="id_employee", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDEmployee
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

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idMessage", Name="id_message", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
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

		public PsMessageReaded()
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
		/// Shared by all instances, so Changing events here never name the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
		#endregion
	}
}
