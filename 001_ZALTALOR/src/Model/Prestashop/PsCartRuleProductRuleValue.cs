using System;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Keyed on IDItem and IDProductRule together, so an item can appear once for each product
	/// rule.
	/// </summary>
	[Table]
	public class PsCartRuleProductRuleValue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Storage names the private field by string, so renaming the field means changing this
		/// string too.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("id_item", IsPrimaryKey=true, Storage="_idiTem", DbType="int unsigned", CanBeNull=false)]
		public uint IDItem
		{
			get { return this._idiTem; }
			set 
			{ 
				if (this._idiTem != value)
				{
					// Changing a key property does not move the row: an update or delete through
					// this object matches on the current values of both keys.
					this.SendPropertyChanging();
					this._idiTem = value;
					this.SendPropertyChanged("IDItem");
				}
			}
		}
		private uint _idiTem;
		
		[DebuggerNonUserCode]
		[Column("id_product_rule", IsPrimaryKey=true, Storage="_idpRoductRule", DbType="int unsigned", CanBeNull=false)]
		public uint IDProductRule
		{
			get { return this._idpRoductRule; }
			set 
			{ 
				if (this._idpRoductRule != value)
				{
					this.SendPropertyChanging();
					this._idpRoductRule = value;
					this.SendPropertyChanged("IDProductRule");
				}
			}
		}
		private uint _idpRoductRule;
		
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
