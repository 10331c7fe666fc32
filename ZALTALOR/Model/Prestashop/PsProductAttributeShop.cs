/*
 * Holds one row of per-shop product attribute data, keyed by the pair id_product_attribute and
 * id_shop, so the same attribute can carry a different price, weight, ecotax, minimal quantity and
 * availability date in each shop. id_product is an ordinary column here and takes no part in the
 * key. Each setter compares the new value with its field and, only when they differ, runs its
 * Changing hook, the PropertyChanging event, the store, the PropertyChanged event with the
 * property name and finally its Changed hook; a PropertyChanging handler therefore still sees the
 * old value.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public partial class PsProductAttributeShop : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Created once for the type and reused, with an empty name, for every PropertyChanging
		/// raise on any instance.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Nullable because available_date has no CanBeNull=false, so a row may leave it empty.
		/// </summary>
		private System.Nullable<System.DateTime> _availableDate;
		
		private System.Nullable<byte> _defaultOn;
		
		private decimal _ecotax;
		
		private uint _idProduct;
		
		private uint _idProductAttribute;
		
		private uint _idShop;
		
		private uint _minimalQuantity;
		
		private decimal _price;
		
		private decimal _unitPriceImpact;
		
		private decimal _weight;
		
		private decimal _wholesalePrice;
		public PsProductAttributeShop()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The column type is date, so a time of day carried by this DateTime has no place in the
		/// column.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_availableDate", Name="available_date", DbType="date")]
		[DebuggerNonUserCode()]
		public System.Nullable<System.DateTime> AvailableDate
		{
			get
			{
				return this._availableDate;
			}
			set
			{
				// The lifted comparison treats two nulls as equal and null against a date as
				// different, so setting null over null raises nothing while setting a date over
				// null raises both events.
				if ((this._availableDate != value))
				{
					this.OnAvailableDateChanging(value);
                    this.SendPropertyChanging();
					this._availableDate = value;
                    this.SendPropertyChanged("AvailableDate");
					this.OnAvailableDateChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_defaultOn", Name="default_on", DbType="tinyint(1) unsigned")]
		[DebuggerNonUserCode()]
		public System.Nullable<byte> DefaultOn
		{
			get
			{
				return this._defaultOn;
			}
			set
			{
				// A byte accepts 0 to 255; nothing in this setter narrows the value further.
				if ((this._defaultOn != value))
				{
					this.OnDefaultOnChanging(value);
                    this.SendPropertyChanging();
					this._defaultOn = value;
                    this.SendPropertyChanged("DefaultOn");
					this.OnDefaultOnChanged();
				}
			}
		}
		
		/// <summary>
		/// decimal(17,6) leaves 11 digits before the point and 6 after, narrower than the
		/// decimal(20,6) columns below.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_ecotax", Name="ecotax", DbType="decimal(17,6)", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public decimal Ecotax
		{
			get
			{
				return this._ecotax;
			}
			set
			{
				// Decimal equality ignores trailing zeros, so writing 1.00 over a stored 1.0
				// counts as unchanged and the stored value keeps its scale of 1.0.
				if ((this._ecotax != value))
				{
					this.OnEcotaxChanging(value);
                    this.SendPropertyChanging();
					this._ecotax = value;
                    this.SendPropertyChanged("Ecotax");
					this.OnEcotaxChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProduct", Name="id_product", DbType="int unsigned", CanBeNull=false)]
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
		
		/// <summary>
		/// id_product_attribute and id_shop are both marked IsPrimaryKey, so the two together
		/// identify a row; changing either in memory makes this object stand for a different key.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProductAttribute", Name="id_product_attribute", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDProductAttribute
		{
			get
			{
				return this._idProductAttribute;
			}
			set
			{
				if ((this._idProductAttribute != value))
				{
					this.OnIDProductAttributeChanging(value);
                    this.SendPropertyChanging();
					this._idProductAttribute = value;
                    this.SendPropertyChanged("IDProductAttribute");
					this.OnIDProductAttributeChanged();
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
		/// uint cannot go below zero, so a negative minimal quantity cannot be assigned without an
		/// explicit cast.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_minimalQuantity", Name="minimal_quantity", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint MinimalQuantity
		{
			get
			{
				return this._minimalQuantity;
			}
			set
			{
				if ((this._minimalQuantity != value))
				{
					this.OnMinimalQuantityChanging(value);
                    this.SendPropertyChanging();
					this._minimalQuantity = value;
                    this.SendPropertyChanged("MinimalQuantity");
					this.OnMinimalQuantityChanged();
				}
			}
		}
		
		/// <summary>
		/// decimal(20,6) allows 14 digits before the point and 6 after, so 12345678901234.123456 is
		/// the widest value the column fits.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_price", Name="price", DbType="decimal(20,6)", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public decimal Price
		{
			get
			{
				return this._price;
			}
			set
			{
				if ((this._price != value))
				{
					// The hook receives the incoming value while the field still holds the old
					// one, so an implementation can compare the two before the change lands.
					this.OnPriceChanging(value);
                    this.SendPropertyChanging();
					this._price = value;
                    this.SendPropertyChanged("Price");
					this.OnPriceChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_unitPriceImpact", Name="unit_price_impact", DbType="decimal(20,6)", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public decimal UnitPriceImpact
		{
			get
			{
				return this._unitPriceImpact;
			}
			set
			{
				if ((this._unitPriceImpact != value))
				{
					this.OnUnitPriceImpactChanging(value);
                    this.SendPropertyChanging();
					this._unitPriceImpact = value;
                    this.SendPropertyChanged("UnitPriceImpact");
					this.OnUnitPriceImpactChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_weight", Name="weight", DbType="decimal(20,6)", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public decimal Weight
		{
			get
			{
				return this._weight;
			}
			set
			{
				if ((this._weight != value))
				{
					this.OnWeightChanging(value);
                    this.SendPropertyChanging();
					this._weight = value;
                    this.SendPropertyChanged("Weight");
					this.OnWeightChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_wholesalePrice", Name="wholesale_price", DbType="decimal(20,6)", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public decimal WholesalePrice
		{
			get
			{
				return this._wholesalePrice;
			}
			set
			{
				if ((this._wholesalePrice != value))
				{
					this.OnWholesalePriceChanging(value);
                    this.SendPropertyChanging();
					this._wholesalePrice = value;
                    this.SendPropertyChanged("WholesalePrice");
					this.OnWholesalePriceChanged();
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Partial hooks that no other part of the class gives a body reduce to calls that do
		/// nothing, so every setter works with none of them implemented.
		/// </summary>
		partial void OnCreated();
		partial void OnAvailableDateChanging(System.Nullable<System.DateTime> value);
		partial void OnAvailableDateChanged();
		partial void OnDefaultOnChanging(System.Nullable<byte> value);
		partial void OnDefaultOnChanged();
		partial void OnEcotaxChanging(decimal value);
		partial void OnEcotaxChanged();
		partial void OnIDProductChanging(uint value);
		partial void OnIDProductChanged();
		partial void OnIDProductAttributeChanging(uint value);
		partial void OnIDProductAttributeChanged();
		partial void OnIDShopChanging(uint value);
		partial void OnIDShopChanged();
		partial void OnMinimalQuantityChanging(uint value);
		partial void OnMinimalQuantityChanged();
		partial void OnPriceChanging(decimal value);
		partial void OnPriceChanged();
		partial void OnUnitPriceImpactChanging(decimal value);
		partial void OnUnitPriceImpactChanged();
		partial void OnWeightChanging(decimal value);
		partial void OnWeightChanged();
		partial void OnWholesalePriceChanging(decimal value);
		partial void OnWholesalePriceChanged();
		
		/// <summary>
		/// Protected and virtual, so a derived class can change how PropertyChanging is raised for
		/// every setter at once.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is made per raise because each one carries the name of the property
		/// that changed, such as "Price".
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
