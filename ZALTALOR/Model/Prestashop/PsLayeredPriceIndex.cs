using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Table          : 'ps_layered_price_index'
	/// Primary Key    : 'id_currency, id_product, id_shop'
	/// Column count   : 5
	/// Foreign keys   : 0
	/// Simple props   : 5 
	/// Compose props  : 0 
	/// Enums          : 0 
	/// De.view comuns : 0 
	/// Views          : 0 
	/// </summary>
	[Table]
	public class PsLayeredPriceIndex : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance, so PropertyChanging reports an empty property name for every
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs		emptyChangingEventArgs	= new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Row of ps_layered_price_index, keyed by currency, product and shop together. The same
		/// product can therefore hold separate price bounds for each currency and each shop.
		/// </summary>
		private Int32	_idCurrency;		// int(10) unsigned, not null, PK
		private Int32	_idProduct;			// int(10) unsigned, not null, PK
		private Int32	_idShop;			// int(10) unsigned, not null, PK
		/// <summary>
		/// Prices are held as whole numbers; this type keeps no fractional part.
		/// </summary>
		private Int32	_priceMax;			// int(10) unsigned, not null
		/// <summary>
		/// No code here checks that PriceMin stays at or below PriceMax; each setter works on its
		/// own value.
		/// </summary>
		private Int32	_priceMin;			// int(10) unsigned, not null

		#region Properties
		/// <summary>
		/// Getter Type: int(10) unsigned<br />
		/// DB Type: int (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idCurrency", Name = @"id_currency", DbType = @"int", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public Int32 IDCurrency
		{
			get { return _idCurrency; }
			set
			{
				if (_idCurrency != value)
				{
					SendPropertyChanging();
					_idCurrency = value;
					SendPropertyChanged("IDCurrency");
				}
			}
		}

		/// <summary>
		/// Getter Type: int(10) unsigned<br />
		/// DB Type: int (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idProduct", Name = @"id_product", DbType = @"int", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public Int32 IDProduct
		{
			get { return _idProduct; }
			set
			{
				if (_idProduct != value)
				{
					SendPropertyChanging();
					_idProduct = value;
					SendPropertyChanged("IDProduct");
				}
			}
		}

		/// <summary>
		/// Getter Type: int(10) unsigned<br />
		/// DB Type: int (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idShop", Name = @"id_shop", DbType = @"int", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public Int32 IDShop
		{
			get { return _idShop; }
			set
			{
				if (_idShop != value)
				{
					SendPropertyChanging();
					_idShop = value;
					SendPropertyChanged("IDShop");
				}
			}
		}

		/// <summary>
		/// Getter Type: int(10) unsigned<br />
		/// DB Type: int (None, 10) unsigned, not null
		/// </summary>	
		[Column(Storage = "_priceMax", Name = @"price_max", DbType = @"int", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public Int32 PriceMax
		{
			get { return _priceMax; }
			set
			{
				// Equal values raise no events.
				if (_priceMax != value)
				{
					// Raised before the write, so handlers see the old value.
					SendPropertyChanging();
					_priceMax = value;
					// The notified names "PriceMax" and "PriceMin" match the property names letter
					// for letter, including case. Bindings depend on that match.
					SendPropertyChanged("PriceMax");
				}
			}
		}

		/// <summary>
		/// Getter Type: int(10) unsigned<br />
		/// DB Type: int (None, 10) unsigned, not null
		/// </summary>	
		[Column(Storage = "_priceMin", Name = @"price_min", DbType = @"int", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public Int32 PriceMin
		{
			get { return _priceMin; }
			set
			{
				if (_priceMin != value)
				{
					SendPropertyChanging();
					_priceMin = value;
					SendPropertyChanged("PriceMin");
				}
			}
		}
		#endregion

		#region Associations

		#endregion

		#region INotifyPropertyChanging Members

		/// <summary>
		/// Occurs when a value is changing.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Used to notify that a property value is changing.
		/// </summary>
		/// <remarks>
		/// This member is not intended to be used directly;
		/// it is called by property setters before
		/// making a change in a property value.
		/// </remarks>
		protected virtual void SendPropertyChanging()
		{
			// No subscribers, no call.
			if (PropertyChanging != null)
				PropertyChanging(this, emptyChangingEventArgs);
		}

		#endregion // INotifyPropertyChanging Members

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Used to notify that a property value has already changed.
		/// 
		/// This member is not intended to be used directly;
		/// it is called by property setters after
		/// a change has been made to a property value.
		/// </summary>
		/// <param name="propertyName"></param>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// A new event argument is created for each change, carrying the property name.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion // INotifyPropertyChanged Members
	}
}
