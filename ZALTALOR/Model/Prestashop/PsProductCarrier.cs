/*
 * Represents one link between a product, a shop and a carrier reference; all three unsigned
 * columns are primary key parts and there is no other data, so a row only records that the
 * combination exists. Setters raise PropertyChanging, store the field and raise PropertyChanged,
 * with Changing and Changed hooks around them, and do nothing when the value is unchanged.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public partial class PsProductCarrier : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances; its empty name tells PropertyChanging listeners only that
		/// something on the object is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private uint _idCarrierReference;
		
		private uint _idProduct;
		
		private uint _idShop;
		public PsProductCarrier()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Because every column is part of the key, changing any one of these properties in memory
		/// changes which row this object stands for.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idCarrierReference", Name="id_carrier_reference", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDCarrierReference
		{
			get
			{
				return this._idCarrierReference;
			}
			set
			{
				if ((this._idCarrierReference != value))
				{
					this.OnIDCarrierReferenceChanging(value);
                    this.SendPropertyChanging();
					this._idCarrierReference = value;
                    this.SendPropertyChanged("IDCarrierReference");
					this.OnIDCarrierReferenceChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProduct", Name="id_product", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDProduct
		{
			get
			{
				return this._idProduct;
			}
			set
			{
				if ((this._idProduct != value))
				{
					this.OnIDProductChanging(value);
                    this.SendPropertyChanging();
					this._idProduct = value;
                    this.SendPropertyChanged("IDProduct");
					this.OnIDProductChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idShop", Name="id_shop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDShop
		{
			get
			{
				return this._idShop;
			}
			set
			{
				if ((this._idShop != value))
				{
					this.OnIDShopChanging(value);
                    this.SendPropertyChanging();
					this._idShop = value;
                    this.SendPropertyChanged("IDShop");
					this.OnIDShopChanged();
				}
			}
		}
		/// <summary>
		/// OnCreated runs inside the constructor, before anyone can subscribe to these events, so
		/// any property it sets is reported to no one.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		partial void OnCreated();
		partial void OnIDCarrierReferenceChanging(uint value);
		partial void OnIDCarrierReferenceChanged();
		partial void OnIDProductChanging(uint value);
		partial void OnIDProductChanged();
		partial void OnIDShopChanging(uint value);
		partial void OnIDShopChanged();
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raises only when a handler is attached; with no listeners a set just stores the field
		/// and runs the hooks.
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
