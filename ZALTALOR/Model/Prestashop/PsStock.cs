/*
 * Maps one stock row to a LinqToDB entity, keyed by an identity id, that ties a product and
 * product attribute to a warehouse with physical and usable quantities, a unit price and product
 * codes. Setters compare first and raise PropertyChanging and PropertyChanged around the store
 * only on a real change.
 */
using LinqToDB.Data;
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsStock : INotifyPropertyChanging, INotifyPropertyChanged
	{
        /// <summary>
        /// Backing fields are set directly by the mapper through Storage, so loading a row from the
        /// database raises no change events.
        /// </summary>
        private string _ean13;
        private uint _idProduct;
        private uint _idProductAttribute;
        private uint _idStock;
        private uint _idWarehouse;
        private string _isbn;
        private uint _physicalQuantity;
        private decimal? _priceTe;
        private string _reference;
        private string _upc;
        private uint _usableQuantity;

        public PsStock() { }

		/// <summary>
		/// Ean13, Isbn and Upc lack CanBeNull = false, so null is valid for them, unlike Reference.
		/// </summary>
		[Column(Storage = "_ean13", Name = "ean13", DbType = "varchar(13)")]
		[DebuggerNonUserCode()]
		public string Ean13
		{
			get
			{
				return _ean13;
			}
			set
			{
				if ((_ean13 != value))
				{
					SendPropertyChanging();
					_ean13 = value;
					SendPropertyChanged("Ean13");
				}
			}
		}

		/// <summary>
		/// The product id and product attribute id are stored independently; nothing here requires
		/// the attribute to belong to the product.
		/// </summary>
		[Column(Storage = "_idProduct", Name = "id_product", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDProduct
		{
			get
			{
				return _idProduct;
			}
			set
			{
				if ((_idProduct != value))
				{
					SendPropertyChanging();
					_idProduct = value;
					SendPropertyChanged("IDProduct");
				}
			}
		}

		[Column(Storage = "_idProductAttribute", Name = "id_product_attribute", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDProductAttribute
		{
			get
			{
				return _idProductAttribute;
			}
			set
			{
				if ((_idProductAttribute != value))
				{
					SendPropertyChanging();
					_idProductAttribute = value;
					SendPropertyChanged("IDProductAttribute");
				}
			}
		}

		/// <summary>
		/// The primary key is an identity column, so its value comes from the database on insert.
		/// </summary>
		[Column(Storage = "_idStock", Name = "id_stock", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDStock
		{
			get
			{
				return _idStock;
			}
			set
			{
				if ((_idStock != value))
				{
					SendPropertyChanging();
					_idStock = value;
					SendPropertyChanged("IDStock");
				}
			}
		}

		[Column(Storage = "_idWarehouse", Name = "id_warehouse", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDWarehouse
		{
			get
			{
				return _idWarehouse;
			}
			set
			{
				if ((_idWarehouse != value))
				{
					SendPropertyChanging();
					_idWarehouse = value;
					SendPropertyChanged("IDWarehouse");
				}
			}
		}

		[Column(Storage = "_isbn", Name = "isbn", DbType = "varchar(32)")]
		[DebuggerNonUserCode()]
		public string Isbn
		{
			get
			{
				return _isbn;
			}
			set
			{
				if ((_isbn != value))
				{
					SendPropertyChanging();
					_isbn = value;
					SendPropertyChanged("Isbn");
				}
			}
		}

		/// <summary>
		/// Physical and usable quantities are separate unsigned columns; the class does not keep
		/// usable at or below physical.
		/// </summary>
		[Column(Storage = "_physicalQuantity", Name = "physical_quantity", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint PhysicalQuantity
		{
			get
			{
				return _physicalQuantity;
			}
			set
			{
				if ((_physicalQuantity != value))
				{
					SendPropertyChanging();
					_physicalQuantity = value;
					SendPropertyChanged("PhysicalQuantity");
				}
			}
		}

		/// <summary>
		/// PriceTe is nullable, so null and 0 are distinct states, and moving between them raises
		/// both events.
		/// </summary>
		[Column(Storage = "_priceTe", Name = "price_te", DbType = "decimal(20,6)")]
		[DebuggerNonUserCode()]
		public decimal? PriceTe
		{
			get
			{
				return _priceTe;
			}
			set
			{
				if ((_priceTe != value))
				{
					SendPropertyChanging();
					_priceTe = value;
					SendPropertyChanged("PriceTe");
				}
			}
		}

		/// <summary>
		/// Reference is a non-null varchar(32) column, so a null assigned here passes the setter
		/// but is refused by the column.
		/// </summary>
		[Column(Storage = "_reference", Name = "reference", DbType = "varchar(32)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string Reference
		{
			get
			{
				return _reference;
			}
			set
			{
				if ((_reference != value))
				{
					SendPropertyChanging();
					_reference = value;
					SendPropertyChanged("Reference");
				}
			}
		}

		[Column(Storage = "_upc", Name = "upc", DbType = "varchar(12)")]
		[DebuggerNonUserCode()]
		public string Upc
		{
			get
			{
				return _upc;
			}
			set
			{
				if ((_upc != value))
				{
					SendPropertyChanging();
					_upc = value;
					SendPropertyChanged("Upc");
				}
			}
		}

		/// <summary>
		/// UsableQuantity is a uint, so it cannot hold a negative stock count.
		/// </summary>
		[Column(Storage = "_usableQuantity", Name = "usable_quantity", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint UsableQuantity
		{
			get
			{
				return _usableQuantity;
			}
			set
			{
				if ((_usableQuantity != value))
				{
					SendPropertyChanging();
					_usableQuantity = value;
					SendPropertyChanged("UsableQuantity");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			// Copying the handler to a local avoids a race between the null check and the
			// invocation.
			PropertyChangingEventHandler handler = PropertyChanging;
			if ((handler != null))
			{
				handler(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if ((handler != null))
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// One static args object with an empty name is shared across all stock rows.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
