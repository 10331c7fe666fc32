/*
 * Maps one row of a LinqToDB table to a change-notifying object with three unsigned integer
 * columns, keyed by a database-generated IDProductRuleGroup. Each setter compares the new value
 * with its backing field and, only when they differ, raises PropertyChanging, stores the value,
 * then raises PropertyChanged with the property's name, so reassigning an equal value raises
 * nothing. The column attributes name the backing fields as Storage, so LinqToDB fills the fields
 * directly when reading rows and no events fire during loading.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsCartRuleProductRuleGroup : INotifyPropertyChanging, INotifyPropertyChanged
	{
		[DebuggerNonUserCode]
		[Column("id_cart_rule", Storage="_idCartRule", DbType="int unsigned", CanBeNull=false)]
		public uint IDCartRule
		{
			get { return this._idCartRule; }
			set 
			{ 
				if (this._idCartRule != value)
				{
					this.SendPropertyChanging();
					this._idCartRule = value;
					this.SendPropertyChanged("IDCartRule");
				}
			}
		}
		private uint _idCartRule;
		
		/// <summary>
		/// IsIdentity marks this key as generated by the database; LinqToDB leaves identity columns
		/// out of a plain insert, so a value set here before inserting is not written.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("id_product_rule_group", IsPrimaryKey=true, IsIdentity=true, Storage="_idProductRuleGroup", DbType="int unsigned", CanBeNull=false)]
		public uint IDProductRuleGroup
		{
			get { return this._idProductRuleGroup; }
			set 
			{ 
				if (this._idProductRuleGroup != value)
				{
					this.SendPropertyChanging();
					this._idProductRuleGroup = value;
					this.SendPropertyChanged("IDProductRuleGroup");
				}
			}
		}
		private uint _idProductRuleGroup;
		
		/// <summary>
		/// int unsigned maps to uint, so Quantity ranges from 0 to 4294967295 and can never hold a
		/// negative count.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("quantity", Storage="_quantity", DbType="int unsigned", CanBeNull=false)]
		public uint Quantity
		{
			get { return this._quantity; }
			set 
			{ 
				if (this._quantity != value)
				{
					this.SendPropertyChanging();
					this._quantity = value;
					this.SendPropertyChanged("Quantity");
				}
			}
		}
		private uint _quantity;
		
		public PsCartRuleProductRuleGroup()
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
