/*
 * Maps one product-in-category row for linq2db, which fills the private fields through Storage
 * when loading rows. The setters raise PropertyChanging before and PropertyChanged after each real
 * change of a value.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Places a product in a category, keyed on the pair. Position is not part of the key, so
	/// changing it updates the existing row.
	/// </summary>
	[Table]
	public class PsCategoryProduct : INotifyPropertyChanging, INotifyPropertyChanged
	{
		[DebuggerNonUserCode]
		[Column("id_category", IsPrimaryKey=true, Storage="_idCategory", DbType="int unsigned", CanBeNull=false)]
		public uint IDCategory
		{
			get { return this._idCategory; }
			set 
			{ 
				// Assigning the value already held returns without raising either event.
				if (this._idCategory != value)
				{
					// PropertyChanging goes out before the field is written, so a handler still
					// reads the old id. Changing a key does not move the stored row, because an
					// update or delete through this object matches on the current key values.
					this.SendPropertyChanging();
					this._idCategory = value;
					this.SendPropertyChanged("IDCategory");
				}
			}
		}
		private uint _idCategory;
		
		[DebuggerNonUserCode]
		[Column("id_product", IsPrimaryKey=true, Storage="_idProduct", DbType="int unsigned", CanBeNull=false)]
		public uint IDProduct
		{
			get { return this._idProduct; }
			set 
			{ 
				if (this._idProduct != value)
				{
					this.SendPropertyChanging();
					this._idProduct = value;
					this.SendPropertyChanged("IDProduct");
				}
			}
		}
		private uint _idProduct;
		
		/// <summary>
		/// Setting one Position leaves the other products in the category unchanged; nothing here
		/// renumbers them.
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
		
		public PsCategoryProduct()
		{
		}

#pragma warning disable 0067
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 0067
		
		/// <summary>
		/// Every call passes the same static args with an empty property name, so listeners learn
		/// only that some property is about to change.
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
				// Unlike the changing event, each call builds new args that carry the property
				// name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
}
