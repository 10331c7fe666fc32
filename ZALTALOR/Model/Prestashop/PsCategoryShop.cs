/*
 * Maps a category's position within a shop, keyed by IDCategory and IDShop together, so each
 * category has one position per shop. Setters raise change events only when the new value differs
 * from the stored one.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsCategoryShop : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// The key columns here are signed int, while PsCategory.IDCategory and the other shop IDs
		/// in these mappings are uint, so comparing or joining them needs a cast; an int holds IDs
		/// only up to 2147483647.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("id_category", IsPrimaryKey=true, Storage="_idCategory", DbType="int", CanBeNull=false)]
		public int IDCategory
		{
			get { return this._idCategory; }
			set 
			{ 
				if (this._idCategory != value)
				{
					this.SendPropertyChanging();
					this._idCategory = value;
					this.SendPropertyChanged("IDCategory");
				}
			}
		}
		private int _idCategory;
		
		[DebuggerNonUserCode]
		[Column("id_shop", IsPrimaryKey=true, Storage="_idShop", DbType="int", CanBeNull=false)]
		public int IDShop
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
		private int _idShop;
		
		/// <summary>
		/// Position stays unsigned, from 0 to 4294967295, and is not part of the key, so changing
		/// it updates the existing row rather than pointing at a different one.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("position", Storage="_position", DbType="int unsigned", CanBeNull=false)]
		public uint Position
		{
			get { return this._position; }
			set 
			{ 
				if (this._position != value)
				{
					this.SendPropertyChanging();
					this._position = value;
					this.SendPropertyChanged("Position");
				}
			}
		}
		private uint _position;
		
		public PsCategoryShop()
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
