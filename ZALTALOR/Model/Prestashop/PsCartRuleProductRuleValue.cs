/*
 * Maps a link row that pairs an item ID with a product rule ID; both are unsigned and together
 * form a composite primary key, so the same pair can appear only once in the table. Setters raise
 * PropertyChanging and then PropertyChanged only when the value actually changes, and LinqToDB
 * writes loaded values straight into the backing fields named by Storage.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsCartRuleProductRuleValue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		[DebuggerNonUserCode]
		[Column("id_item", IsPrimaryKey=true, Storage="_idItem", DbType="int unsigned", CanBeNull=false)]
		public uint IDItem
		{
			get { return this._idItem; }
			set 
			{ 
				if (this._idItem != value)
				{
					this.SendPropertyChanging();
					this._idItem = value;
					this.SendPropertyChanged("IDItem");
				}
			}
		}
		private uint _idItem;
		
		[DebuggerNonUserCode]
		[Column("id_product_rule", IsPrimaryKey=true, Storage="_idProductRule", DbType="int unsigned", CanBeNull=false)]
		public uint IDProductRule
		{
			get { return this._idProductRule; }
			set 
			{ 
				if (this._idProductRule != value)
				{
					this.SendPropertyChanging();
					this._idProductRule = value;
					this.SendPropertyChanged("IDProductRule");
				}
			}
		}
		private uint _idProductRule;
		
		public PsCartRuleProductRuleValue()
		{
		}

#pragma warning disable 0067
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 0067
		
		protected virtual void SendPropertyChanging() 
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		#region Private Members

		/// <summary>
		/// One static instance serves every PropertyChanging call on every row, and it carries no
		/// property name, so subscribers learn only that some column of this row is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
		#endregion
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
}
