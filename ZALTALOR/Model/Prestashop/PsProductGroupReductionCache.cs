/*
 * Maps a row holding a reduction figure for a product within a group, keyed by id_group plus
 * id_product so each pair has one value. Setters raise PropertyChanging and PropertyChanged around
 * the store, wrapped by the Changing and Changed hooks, and skip all of it when the value is
 * equal.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public partial class PsProductGroupReductionCache : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused across every instance and setter; its empty name is all PropertyChanging
		/// listeners learn about which property moves.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private uint _idGroup;
		
		private uint _idProduct;
		
		private decimal _reduction;
		public PsProductGroupReductionCache()
		{
			OnCreated();
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idGroup", Name="id_group", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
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
		
		/// <summary>
		/// decimal(4,3) keeps one digit before the point and three after, so the column spans
		/// -9.999 to 9.999; 0.25 fits, while a C# value such as 12.5 does not.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_reduction", Name="reduction", DbType="decimal(4,3)", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public decimal Reduction
		{
			get
			{
				return this._reduction;
			}
			set
			{
				// Equal decimals with different scale, such as 0.250 and 0.25, compare equal here
				// and raise nothing.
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
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		partial void OnCreated();
		partial void OnIDGroupChanging(uint value);
		partial void OnIDGroupChanged();
		partial void OnIDProductChanging(uint value);
		partial void OnIDProductChanged();
		partial void OnReductionChanging(decimal value);
		partial void OnReductionChanged();
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a fresh PropertyChangedEventArgs each time because the name differs per property,
		/// for instance "Reduction".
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
