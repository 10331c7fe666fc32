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
		/// One instance is shared by every PropertyChanging notice here. Its property name is
		/// empty, so listeners cannot tell which field is changing from this event alone.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private uint _idcArrierReference;
		
		private uint _idpRoduct;
		
		private uint _idsHop;
		public PsProductCarrier()
		{
			OnCreated();
		}
		
		/// <summary>
		/// All three columns form the key, so a product has one row per carrier reference per shop.
		/// A repeated triple is the same row.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idcArrierReference", Name="id_carrier_reference", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDCarrierReference
		{
			get
			{
				return this._idcArrierReference;
			}
			set
			{
				// Setting the current value raises nothing. Only a real change notifies listeners
				// and calls the hooks.
				if ((this._idcArrierReference != value))
				{
					this.OnIDCarrierReferenceChanging(value);
                    this.SendPropertyChanging();
					this._idcArrierReference = value;
                    this.SendPropertyChanged("IDCarrierReference");
					this.OnIDCarrierReferenceChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idpRoduct", Name="id_product", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDProduct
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
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idsHop", Name="id_shop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDShop
		{
			get
			{
				return this._idsHop;
			}
			set
			{
				if ((this._idsHop != value))
				{
					this.OnIDShopChanging(value);
                    this.SendPropertyChanging();
					this._idsHop = value;
                    this.SendPropertyChanged("IDShop");
					this.OnIDShopChanged();
				}
			}
		}
		/// <summary>
		/// With no subscribers, SendPropertyChanging and SendPropertyChanged do nothing, and a
		/// setter just stores the value.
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
