/*
 * Maps one row of ps_cart_product for LinqToDB. The row is keyed by five uint columns: cart,
 * product, product attribute, delivery address and customization. Quantity, shop and the add date
 * are ordinary columns. Each setter does nothing when the value is unchanged; otherwise it raises
 * PropertyChanging, assigns, and raises PropertyChanged. No key column is an identity, so the
 * caller supplies all five before an insert.
 */
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Database table: <c>ps_cart_product</c>
	/// </summary>
	[Table("ps_cart_product")]
	public class PsCartProduct : INotifyPropertyChanged, INotifyPropertyChanging
	{
		/// <summary>
		/// Database column: <c>date_add</c>, Type: <c>datetime</c>
		/// </summary>
		[Column("date_add", Storage="_dateAdd", DbType="datetime", CanBeNull=false)]
		public DateTime DateAdd
		{
			get
			{
				return _dateAdd;
			}
			set 
			{
				if (_dateAdd != value)
				{
					SendPropertyChanging();
					_dateAdd = value;
					SendPropertyChanged("DateAdd");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_address_delivery</c>, Type: <c>int unsigned</c>
		/// </summary>
		[PrimaryKey, NotNull]
		[Column("id_address_delivery", Storage="_idAddressDelivery", DbType="int unsigned", CanBeNull=false)]
		public uint IDAddressDelivery
		{
			// This is one of the five PrimaryKey properties, and LinqToDB matches rows on all five
			// together. Two lines that differ only here, for example address 3 versus 4 with the
			// same cart and product, are separate rows.
			get
			{
				return _idAddressDelivery;
			}
			set 
			{
				if (_idAddressDelivery != value)
				{
					SendPropertyChanging();
					_idAddressDelivery = value;
					SendPropertyChanged("IDAddressDelivery");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_cart</c>, Type: <c>int unsigned</c>
		/// </summary>
		[PrimaryKey, NotNull]
		[Column("id_cart", Storage="_idCart", DbType="int unsigned", CanBeNull=false)]
		public uint IDCart
		{
			get
			{
				return _idCart;
			}
			set 
			{
				if (_idCart != value)
				{
					SendPropertyChanging();
					_idCart = value;
					SendPropertyChanged("IDCart");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_customization</c>, Type: <c>int unsigned</c>
		/// </summary>
		[PrimaryKey, NotNull]
		[Column("id_customization", Storage="_idCustomization", DbType="int unsigned", CanBeNull=false)]
		public uint IDCustomization
		{
			get
			{
				return _idCustomization;
			}
			// Customization is part of the key too. An instance left unset holds 0 here and
			// addresses the row whose customization id is 0.
			set 
			{
				if (_idCustomization != value)
				{
					SendPropertyChanging();
					_idCustomization = value;
					SendPropertyChanged("IDCustomization");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_product</c>, Type: <c>int unsigned</c>
		/// </summary>
		[PrimaryKey, NotNull]
		[Column("id_product", Storage="_idProduct", DbType="int unsigned", CanBeNull=false)]
		public uint IDProduct
		{
			get
			{
				return _idProduct;
			}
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
		/// Database column: <c>id_product_attribute</c>, Type: <c>int unsigned</c>
		/// </summary>
		[PrimaryKey, NotNull]
		[Column("id_product_attribute", Storage="_idProductAttribute", DbType="int unsigned", CanBeNull=false)]
		public uint IDProductAttribute
		{
			get
			{
				return _idProductAttribute;
			}
			set 
			{
				if (_idProductAttribute != value)
				{
					SendPropertyChanging();
					_idProductAttribute = value;
					SendPropertyChanged("IDProductAttribute");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_shop</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("id_shop", Storage="_idShop", DbType="int unsigned", CanBeNull=false)]
		public uint IDShop
		{
			get
			{
				return _idShop;
			}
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
		/// Database column: <c>quantity</c>, Type: <c>int unsigned</c>
		/// </summary>
		[Column("quantity", Storage="_quantity", DbType="int unsigned", CanBeNull=false)]
		public uint Quantity
		{
			get
			{
				return _quantity;
			}
			// Quantity is a uint, so a negative count cannot be represented. In unchecked code, 0
			// - 1 wraps to 4294967295, and the setter stores and reports that like any other
			// change.
			set 
			{
				if (_quantity != value)
				{
					SendPropertyChanging();
					_quantity = value;
					SendPropertyChanged("Quantity");
				}
			}
		}

		#region Associations

		#endregion

		#region Events
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The delegate is copied before the null check so a handler removed between the check and
		/// the call cannot fault. The shared args object carries an empty property name; the
		/// specific name comes only with PropertyChanged.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler handler = PropertyChanging;
			if (handler != null)
				handler(this, emptyChangingEventArgs);
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		#region Privates
		private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		/// <summary>
		/// LinqToDB fills these fields directly through each Storage argument, bypassing the
		/// setters and their events. All key fields default to 0 on a new instance.
		/// </summary>
		private DateTime _dateAdd;
		private uint _idAddressDelivery;
		private uint _idCart;
		private uint _idCustomization;
		private uint _idProduct;
		private uint _idProductAttribute;
		private uint _idShop;
		private uint _quantity;
		#endregion
	}
}
