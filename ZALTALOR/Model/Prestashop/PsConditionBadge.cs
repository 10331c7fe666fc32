/*
 * Maps a link row to a LinqToDB table, with IDBadge and IDCondition together forming the key. Each
 * setter ignores a value equal to the current one. Otherwise it raises PropertyChanging, stores
 * the value, then raises PropertyChanged with the property's name, so listeners see the old value
 * first and the new one after.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsConditionBadge: INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _idBadge;

		private int _idCondition;

		public PsConditionBadge()
		{
		}

		/// <summary>
		/// Both columns carry IsPrimaryKey, so neither is unique on its own. Badge 3 may appear
		/// with conditions 1 and 2, and an update or delete by key matches on both values together.
		/// </summary>
		[Column(Storage="_idBadge", Name="id_badge", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public int IDBadge
		{
			get
			{
				return this._idBadge;
			}
			set
			{
				if ((this._idBadge != value))
				{
					this.SendPropertyChanging();
					this._idBadge = value;
					this.SendPropertyChanged("IDBadge");
				}
			}
		}

		[Column(Storage="_idCondition", Name="id_condition", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The shared empty-name args tell listeners that a change is coming without naming the
		/// property. Copying the delegate to a local keeps the null check and the call on the same
		/// subscriber list.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler handler = this.PropertyChanging;
			if ((handler != null))
			{
				handler(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ((handler != null))
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
