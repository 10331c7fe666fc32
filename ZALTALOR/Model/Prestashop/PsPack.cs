/*
 * Maps one pack component row through LinqToDB: the three id columns together form the composite
 * primary key, and quantity is the only non-key column. Each setter raises PropertyChanging,
 * writes the field and raises PropertyChanged with the property name, and only does so when the
 * value actually changes.
 */
namespace ZALTALOR.Model.Prestashop
{
	using System;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Diagnostics;



	[global::LinqToDB.Mapping.TableAttribute()]
	public class PsPack : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private uint _idProductAttributeItem;

		private uint _idProductItem;

		private uint _idProductPack;

		private uint _quantity;

		public PsPack()
		{
		}

		/// <summary>
		/// This is one of three IsPrimaryKey columns, and LinqToDB identifies a row by all three
		/// together, so changing any of them on a loaded object changes which row an update or
		/// delete by object targets.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProductAttributeItem", Name="id_product_attribute_item", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDProductAttributeItem
		{
			get
			{
				return this._idProductAttributeItem;
			}
			set
			{
				if ((this._idProductAttributeItem != value))
				{
					this.SendPropertyChanging();
					this._idProductAttributeItem = value;
					this.SendPropertyChanged("IDProductAttributeItem");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProductItem", Name="id_product_item", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDProductItem
		{
			get
			{
				return this._idProductItem;
			}
			set
			{
				if ((this._idProductItem != value))
				{
					this.SendPropertyChanging();
					this._idProductItem = value;
					this.SendPropertyChanged("IDProductItem");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProductPack", Name="id_product_pack", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDProductPack
		{
			get
			{
				return this._idProductPack;
			}
			set
			{
				if ((this._idProductPack != value))
				{
					this.SendPropertyChanging();
					this._idProductPack = value;
					this.SendPropertyChanged("IDProductPack");
				}
			}
		}

		/// <summary>
		/// Stored as uint, from 0 to 4294967295; the setter accepts any value in that range,
		/// including 0.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_quantity", Name="quantity", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint Quantity
		{
			get
			{
				return this._quantity;
			}
			set
			{
				if ((this._quantity != value))
				{
					this.SendPropertyChanging();
					this._quantity = value;
					this.SendPropertyChanged("Quantity");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Handlers receive the shared static args rather than a new allocation per call.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Carries the literal name from the setter: for example, Quantity going from 1 to 2 raises
		/// it with "Quantity", while setting 2 again raises nothing.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
