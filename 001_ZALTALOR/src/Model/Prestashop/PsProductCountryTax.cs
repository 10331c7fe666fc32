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
		
		/// <summary>
		/// One instance is shared by every PropertyChanging notice here. Its name is empty, so the
		/// field is only known from the PropertyChanged that follows.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _idcOuntry;
		
		private int _idpRoduct;
		
		private int _idtAx;
		public PsProductCountryTax()
		{
			OnCreated();
		}
		
		/// <summary>
		/// With IDProduct this forms the key, so a product has at most one tax id per country.
		/// These ids are signed int, unlike the uint ids of the other tables here, so values above
		/// int.MaxValue cannot be held.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idcOuntry", Name="id_country", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public int IDCountry
		{
			get
			{
				return this._idcOuntry;
			}
			set
			{
				if ((this._idcOuntry != value))
				{
					this.OnIDCountryChanging(value);
                    this.SendPropertyChanging();
					this._idcOuntry = value;
                    this.SendPropertyChanged("IDCountry");
					this.OnIDCountryChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idpRoduct", Name="id_product", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public int IDProduct
		{
			get
			{
				return this._idpRoduct;
			}
			set
			{
				if ((this._idpRoduct != value))
				{
					this.OnIDProductChanging(value);
                    this.SendPropertyChanging();
					this._idpRoduct = value;
                    this.SendPropertyChanged("IDProduct");
					this.OnIDProductChanged();
				}
			}
		}
		
		/// <summary>
		/// id_tax is outside the key. Changing it alters the tax of the same country and product
		/// row rather than adding another row.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idtAx", Name="id_tax", DbType="int", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public int IDTax
		{
			get
			{
				return this._idtAx;
			}
			set
			{
				if ((this._idtAx != value))
				{
					this.OnIDTaxChanging(value);
                    this.SendPropertyChanging();
					this._idtAx = value;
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
