/*
 * Maps one database row with from, to, price, reduction and id_ columns to a LinqToDB entity, plus
 * a ReductionType string that sits outside the change-notification scheme. Every column-mapped
 * setter runs the same sequence. It returns early if the value is unchanged, calls a partial
 * Changing hook with the incoming value, raises PropertyChanging, stores the value, raises
 * PropertyChanged with the property name, and calls a partial Changed hook. Both events go through
 * the shared SendPropertyChanging and SendPropertyChanged helpers, so listeners first get a
 * nameless changing event and then a named changed event. ToString joins most fields into one
 * readable line.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public partial class PsSpecificPrice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		#region ReductionType

		/// <summary>
		/// Has no initializer, so it stays null until assigned; ToString then appends nothing after
		/// the ReductionType label.
		/// </summary>
		string _ReductionType;

		/// <summary>
		/// These constants hold the two values named by the setter's comment, so callers can assign
		/// them without retyping the strings.
		/// </summary>
		public const string _ReductionType_Amount  = "amount";
		public const string _ReductionType_Percentage = "percentage";

		public string ReductionType
		{
			get
			{
				return _ReductionType;
			}
			// Stores the value as given. Unlike the mapped properties below, it raises neither
			// PropertyChanging nor PropertyChanged and has no partial hooks, so bound listeners
			// are not told when it changes.
			set
			{
				//le type doit etre amount ou percentage
				_ReductionType=value;
			}
		}

		#endregion

		/// <summary>
		/// Each value goes through its own ToString, so dates and decimals follow the current
		/// culture. For example, IdProduct 12 and Price 9.5 give text starting "IdProduct : 12 /
		/// IDProductAttribute : " with " / Price : 9.5" further on. IDCart, IDCountry, IDCurrency,
		/// IDShop and IDShopGroup are not included.
		/// </summary>
		public override string ToString()
		{
			return "IdProduct : " + this.IdProduct.ToString() + " / IDProductAttribute : " + this.IDProductAttribute.ToString() +
				   " / IDGroup : " + this.IDGroup.ToString() + " / IDCustomer : " + this.IDCustomer.ToString() +
				   " / IDSpecificPrice : " + this.IDSpecificPrice.ToString() + " / IDSpecificPriceRule : " + this.IDSpecificPriceRule.ToString() +
				   " / From : " + this.From.ToString() + " / To : " + this.To.ToString() + " / FromQuantity : " + this.FromQuantity.ToString() +
				   " / Price : " + this.Price.ToString() + " / Reduction : " + this.Reduction.ToString() +
				   " / ReductionTax : " + this.ReductionTax.ToString() +
				   "  / ReductionType : " + this.ReductionType
				   ;
		}

		/// <summary>
		/// Leaves every field at its default: numbers at 0, From and To at DateTime.MinValue, and
		/// ReductionType null.
		/// </summary>
		public PsSpecificPrice()
		{
		}

		private DateTime _from;

		/// <summary>
		/// The column is non-nullable datetime, which matches the non-nullable DateTime property,
		/// so an unset date is DateTime.MinValue rather than null.
		/// </summary>
		[Column(Storage="_from", Name="from", DbType="datetime", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public DateTime From
		{
			get
			{
				return this._from;
			}
			set
			{
				// The equality guard means reassigning the current value fires no hooks and no
				// events, so listeners only hear about real changes.
				if ((this._from != value))
				{
					// The hook runs before the store, so an implementation sees the old value in
					// _from and the new one in its parameter.
					this.OnFromChanging(value);
					this.SendPropertyChanging();
					this._from = value;
					this.SendPropertyChanged("From");
					this.OnFromChanged();
				}
			}
		}
		
		private uint _fromQuantity;

		/// <summary>
		/// A mediumint unsigned column holds 0 to 16777215, a narrower range than uint's 0 to
		/// 4294967295.
		/// </summary>
		[Column(Storage="_fromQuantity", Name="from_quantity", DbType="mediumint unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint FromQuantity
		{
			get
			{
				return this._fromQuantity;
			}
			set
			{
				if ((this._fromQuantity != value))
				{
					this.OnFromQuantityChanging(value);
					this.SendPropertyChanging();
					this._fromQuantity = value;
					this.SendPropertyChanged("FromQuantity");
					this.OnFromQuantityChanged();
				}
			}
		}
		
		private uint _idCart;

		[Column(Storage="_idCart", Name="id_cart", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDCart
		{
			get
			{
				return this._idCart;
			}
			set
			{
				if ((this._idCart != value))
				{
					this.OnIDCartChanging(value);
					this.SendPropertyChanging();
					this._idCart = value;
					this.SendPropertyChanged("IDCart");
					this.OnIDCartChanged();
				}
			}
		}
		
		private uint _idCountry;

		/// <summary>
		/// As with the other id_ columns, int unsigned has the same 0 to 4294967295 range as uint,
		/// so every value fits on both sides.
		/// </summary>
		[Column(Storage="_idCountry", Name="id_country", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDCountry
		{
			get
			{
				return this._idCountry;
			}
			set
			{
				if ((this._idCountry != value))
				{
					this.OnIDCountryChanging(value);
					this.SendPropertyChanging();
					this._idCountry = value;
					this.SendPropertyChanged("IDCountry");
					this.OnIDCountryChanged();
				}
			}
		}
		
		private uint _idCurrency;

		[Column(Storage="_idCurrency", Name="id_currency", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDCurrency
		{
			get
			{
				return this._idCurrency;
			}
			set
			{
				if ((this._idCurrency != value))
				{
					this.OnIDCurrencyChanging(value);
					this.SendPropertyChanging();
					this._idCurrency = value;
					this.SendPropertyChanged("IDCurrency");
					this.OnIDCurrencyChanged();
				}
			}
		}
		
		private uint _idCustomer;

		[Column(Storage="_idCustomer", Name="id_customer", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDCustomer
		{
			get
			{
				return this._idCustomer;
			}
			set
			{
				if ((this._idCustomer != value))
				{
					this.OnIDCustomerChanging(value);
					this.SendPropertyChanging();
					this._idCustomer = value;
					this.SendPropertyChanged("IDCustomer");
					this.OnIDCustomerChanged();
				}
			}
		}
		
		private uint _idGroup;

		[Column(Storage="_idGroup", Name="id_group", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDGroup
		{
			get
			{
				return this._idGroup;
			}
			set
			{
				if ((this._idGroup != value))
				{
					this.OnIDGroupChanging(value);
					this.SendPropertyChanging();
					this._idGroup = value;
					this.SendPropertyChanged("IDGroup");
					this.OnIDGroupChanged();
				}
			}
		}
		
		private uint _idProduct;

		[Column(Storage="_idProduct", Name="id_product", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IdProduct
		{
			get
			{
				return this._idProduct;
			}
			set
			{
				if ((this._idProduct != value))
				{
					this.OnIdProductChanging(value);
					this.SendPropertyChanging();
					this._idProduct = value;
					this.SendPropertyChanged("IdProduct");
					this.OnIdProductChanged();
				}
			}
		}
		
		private uint _idProductAttribute;

		[Column(Storage="_idProductAttribute", Name="id_product_attribute", DbType="int unsigned", CanBeNull=false)]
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
		
		private uint _idShop;

		[Column(Storage="_idShop", Name="id_shop", DbType="int unsigned", CanBeNull=false)]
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
		
		private uint _idShopGroup;

		[Column(Storage="_idShopGroup", Name="id_shop_group", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDShopGroup
		{
			get
			{
				return this._idShopGroup;
			}
			set
			{
				if ((this._idShopGroup != value))
				{
					this.OnIDShopGroupChanging(value);
					this.SendPropertyChanging();
					this._idShopGroup = value;
					this.SendPropertyChanged("IDShopGroup");
					this.OnIDShopGroupChanged();
				}
			}
		}
		
		private uint _idSpecificPrice;

		/// <summary>
		/// This is the primary key and an identity column, so the database generates it and
		/// LinqToDB leaves it out of inserts; an instance built with new keeps 0 here until it is
		/// set.
		/// </summary>
		[Column(Storage="_idSpecificPrice", Name="id_specific_price", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDSpecificPrice
		{
			get
			{
				return this._idSpecificPrice;
			}
			set
			{
				if ((this._idSpecificPrice != value))
				{
					this.OnIDSpecificPriceChanging(value);
					this.SendPropertyChanging();
					this._idSpecificPrice = value;
					this.SendPropertyChanged("IDSpecificPrice");
					this.OnIDSpecificPriceChanged();
				}
			}
		}
		
		private uint _idSpecificPriceRule;

		[Column(Storage="_idSpecificPriceRule", Name="id_specific_price_rule", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDSpecificPriceRule
		{
			get
			{
				return this._idSpecificPriceRule;
			}
			set
			{
				if ((this._idSpecificPriceRule != value))
				{
					this.OnIDSpecificPriceRuleChanging(value);
					this.SendPropertyChanging();
					this._idSpecificPriceRule = value;
					this.SendPropertyChanged("IDSpecificPriceRule");
					this.OnIDSpecificPriceRuleChanged();
				}
			}
		}
		
		private decimal _price;

		/// <summary>
		/// decimal(20,6) keeps six fractional digits, so a value such as 1.2345678 has more
		/// precision than the column holds.
		/// </summary>
		[Column(Storage="_price", Name="price", DbType="decimal(20,6)", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public decimal Price
		{
			get
			{
				return this._price;
			}
			set
			{
				// Decimal equality ignores scale: with 1.0 stored, assigning 1.00 compares equal,
				// so nothing is stored and the old scale remains.
				if ((this._price != value))
				{
					this.OnPriceChanging(value);
					this.SendPropertyChanging();
					this._price = value;
					this.SendPropertyChanged("Price");
					this.OnPriceChanged();
				}
			}
		}
		
		private decimal _reduction;

		[Column(Storage="_reduction", Name="reduction", DbType="decimal(20,6)", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public decimal Reduction
		{
			get
			{
				return this._reduction;
			}
			set
			{
				if ((this._reduction != value))
				{
					this.OnReductionChanging(value);
					this.SendPropertyChanging();
					this._reduction = value;
					this.SendPropertyChanged("Reduction");
					this.OnReductionChanged();
				}
			}
		}
		
		private sbyte _reductionTax;

		/// <summary>
		/// tinyint(1) is read into sbyte, whose range is -128 to 127; ToString prints it as a
		/// number, such as 0 or 1.
		/// </summary>
		[Column(Storage="_reductionTax", Name="reduction_tax", DbType="tinyint(1)", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public sbyte ReductionTax
		{
			get
			{
				return this._reductionTax;
			}
			set
			{
				if ((this._reductionTax != value))
				{
					this.OnReductionTaxChanging(value);
					this.SendPropertyChanging();
					this._reductionTax = value;
					this.SendPropertyChanged("ReductionTax");
					this.OnReductionTaxChanged();
				}
			}
		}
		
		private DateTime _to;

		[Column(Storage="_to", Name="to", DbType="datetime", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public DateTime To
		{
			get
			{
				return this._to;
			}
			set
			{
				// DateTime equality compares ticks only, so assigning the same instant with a
				// different Kind is treated as unchanged and the stored Kind stays.
				if ((this._to != value))
				{
					this.OnToChanging(value);
					this.SendPropertyChanging();
					this._to = value;
					this.SendPropertyChanged("To");
					this.OnToChanged();
				}
			}
		}

		#region INCC

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// A single static instance with an empty property name is reused for every changing event,
		/// so PropertyChanging never says which property is about to change; only PropertyChanged
		/// carries the name.
		/// </summary>
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Declared protected virtual so a subclass can replace how the changing notification is
		/// raised; every mapped setter calls it just before its store.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call builds new args from the literal string the setter passes. These strings must
		/// match the property names, so renaming a property means updating its string too, or
		/// name-based bindings stop updating.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Each mapped property has one Changing and one Changed hook. When no other part of the
		/// partial class implements a hook, its call and argument are dropped, so the setters cost
		/// nothing extra.
		/// </summary>
		partial void OnFromChanging(DateTime value);
		partial void OnFromChanged();
		partial void OnFromQuantityChanging(uint value);
		partial void OnFromQuantityChanged();
		partial void OnIDCartChanging(uint value);
		partial void OnIDCartChanged();
		partial void OnIDCountryChanging(uint value);
		partial void OnIDCountryChanged();
		partial void OnIDCurrencyChanging(uint value);
		partial void OnIDCurrencyChanged();
		partial void OnIDCustomerChanging(uint value);
		partial void OnIDCustomerChanged();
		partial void OnIDGroupChanging(uint value);
		partial void OnIDGroupChanged();
		partial void OnIdProductChanging(uint value);
		partial void OnIdProductChanged();
		partial void OnIDProductAttributeChanging(uint value);
		partial void OnIDProductAttributeChanged();
		partial void OnIDShopChanging(uint value);
		partial void OnIDShopChanged();
		partial void OnIDShopGroupChanging(uint value);
		partial void OnIDShopGroupChanged();
		partial void OnIDSpecificPriceChanging(uint value);
		partial void OnIDSpecificPriceChanged();
		partial void OnIDSpecificPriceRuleChanging(uint value);
		partial void OnIDSpecificPriceRuleChanged();
		partial void OnPriceChanging(decimal value);
		partial void OnPriceChanged();
		partial void OnReductionChanging(decimal value);
		partial void OnReductionChanged();
		partial void OnReductionTaxChanging(sbyte value);
		partial void OnReductionTaxChanged();
		partial void OnToChanging(DateTime value);
		partial void OnToChanged();

		#endregion
	}
}
