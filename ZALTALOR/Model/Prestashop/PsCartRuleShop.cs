/*
 * Maps the pairing of a cart rule with a shop; IDCartRule and IDShop are both part of the primary
 * key, so one row exists per rule per shop and updates locate the row by both values. Assigning
 * either property raises change events only when the new uint differs from the stored one.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsCartRuleShop : INotifyPropertyChanging, INotifyPropertyChanged
	{
		[DebuggerNonUserCode]
		[Column("id_cart_rule", IsPrimaryKey=true, Storage="_idCartRule", DbType="int unsigned", CanBeNull=false)]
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
		
		[DebuggerNonUserCode]
		[Column("id_shop", IsPrimaryKey=true, Storage="_idShop", DbType="int unsigned", CanBeNull=false)]
		public uint IDShop
		{
			get { return this._idShop; }
			set 
			{ 
				if (this._idShop != value)
				{
					this.SendPropertyChanging();
					this._idShop = value;
					this.SendPropertyChanged("IDShop");
				}
			}
		}
		private uint _idShop;
		
		public PsCartRuleShop()
		{
		}

#pragma warning disable 0067
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 0067
		
		/// <summary>
		/// Changing is raised before the field is overwritten, so handlers still read the old
		/// value; with no subscribers the call does nothing.
		/// </summary>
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
