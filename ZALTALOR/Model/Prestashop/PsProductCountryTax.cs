/*
 * Maps a row assigning one tax to a product for one country. The key is id_country plus
 * id_product, and id_tax is an ordinary column, so each product has at most one tax per country in
 * this table. Unlike the other mappings here, all three ids are signed int. Setters follow the
 * check, Changing hook, PropertyChanging, store, PropertyChanged, Changed hook order.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public partial class PsProductCountryTax : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _idCountry;
		
		private int _idProduct;
		
		private int _idTax;
		public PsProductCountryTax()
		{
			OnCreated();
		}
		
		/// <summary>
		/// DbType int matches the signed C# int, so values from -2147483648 to 2147483647 map
		/// without conversion.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idCountry", Name="id_country", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public int IDCountry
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
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProduct", Name="id_product", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public int IDProduct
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
		/// No IsPrimaryKey here: changing IDTax leaves the row's identity, its country and product,
		/// as it is.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idTax", Name="id_tax", DbType="int", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public int IDTax
		{
			get
			{
				return this._idTax;
			}
			set
			{
				if ((this._idTax != value))
				{
					// OnIDTaxChanging sees the new value before any event fires, and
					// OnIDTaxChanged runs only after PropertyChanged has reached its listeners.
					this.OnIDTaxChanging(value);
                    this.SendPropertyChanging();
					this._idTax = value;
                    this.SendPropertyChanged("IDTax");
					this.OnIDTaxChanged();
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		partial void OnCreated();
		partial void OnIDCountryChanging(int value);
		partial void OnIDCountryChanged();
		partial void OnIDProductChanging(int value);
		partial void OnIDProductChanged();
		partial void OnIDTaxChanging(int value);
		partial void OnIDTaxChanged();
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
