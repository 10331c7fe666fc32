/*
 * Holds one row of per-language product text: name, link_rewrite, long and short descriptions,
 * meta title and description, and availability and delivery messages. The key is id_lang,
 * id_product and id_shop together, so a product can carry a separate text set for each language in
 * each shop. Only name and link_rewrite are declared CanBeNull=false; every other text column may
 * be empty in the database and maps to a string that may be null. Each setter, when the value
 * differs, calls its Changing hook, raises PropertyChanging, stores the field, raises
 * PropertyChanged with the property name and then calls its Changed hook.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public partial class PsProductLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Static and shared: every PropertyChanging raise from every instance passes this same
		/// object with an empty name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing fields start as null strings and 0 ids; _linkRewrite and _name stay null until
		/// set even though their columns are not nullable.
		/// </summary>
		private string _availableLater;
		
		private string _availableNow;
		
		private string _deliveryInStock;
		
		private string _deliveryOutStock;
		
		private string _description;
		
		private string _descriptionShort;
		
		private uint _idLang;
		
		private uint _idProduct;
		
		private uint _idShop;
		
		private string _linkRewrite;
		
		private string _metaDescription;
		
		private string _metaTitle;
		
		private string _name;
		/// <summary>
		/// OnCreated runs after the field initializers and before any object initializer, so a hook
		/// body can set defaults that callers then override.
		/// </summary>
		public PsProductLang()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Storage points the mapper at _availableLater, so values loaded from the database go
		/// straight into the field without firing events or hooks.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_availableLater", Name="available_later", DbType="varchar(255)")]
		[DebuggerNonUserCode()]
		public string AvailableLater
		{
			get
			{
				return this._availableLater;
			}
			set
			{
				// Value equality on strings: "x" over "x" does nothing, while null over "" or ""
				// over null fires both events.
				if ((this._availableLater != value))
				{
					this.OnAvailableLaterChanging(value);
                    this.SendPropertyChanging();
					this._availableLater = value;
                    this.SendPropertyChanged("AvailableLater");
					this.OnAvailableLaterChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_availableNow", Name="available_now", DbType="varchar(255)")]
		[DebuggerNonUserCode()]
		public string AvailableNow
		{
			get
			{
				return this._availableNow;
			}
			set
			{
				if ((this._availableNow != value))
				{
					this.OnAvailableNowChanging(value);
                    this.SendPropertyChanging();
					this._availableNow = value;
                    this.SendPropertyChanged("AvailableNow");
					this.OnAvailableNowChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_deliveryInStock", Name="delivery_in_stock", DbType="varchar(255)")]
		[DebuggerNonUserCode()]
		public string DeliveryInStock
		{
			get
			{
				return this._deliveryInStock;
			}
			set
			{
				if ((this._deliveryInStock != value))
				{
					this.OnDeliveryInStockChanging(value);
                    this.SendPropertyChanging();
					this._deliveryInStock = value;
                    this.SendPropertyChanged("DeliveryInStock");
					this.OnDeliveryInStockChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_deliveryOutStock", Name="delivery_out_stock", DbType="varchar(255)")]
		[DebuggerNonUserCode()]
		public string DeliveryOutStock
		{
			get
			{
				return this._deliveryOutStock;
			}
			set
			{
				if ((this._deliveryOutStock != value))
				{
					this.OnDeliveryOutStockChanging(value);
                    this.SendPropertyChanging();
					this._deliveryOutStock = value;
                    this.SendPropertyChanged("DeliveryOutStock");
					this.OnDeliveryOutStockChanged();
				}
			}
		}
		
		/// <summary>
		/// text columns carry no declared length here, unlike the varchar(255) columns above, and
		/// the setter adds no length check either.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_description", Name="description", DbType="text")]
		[DebuggerNonUserCode()]
		public string Description
		{
			get
			{
				return this._description;
			}
			set
			{
				if ((this._description != value))
				{
					this.OnDescriptionChanging(value);
                    this.SendPropertyChanging();
					this._description = value;
                    this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_descriptionShort", Name="description_short", DbType="text")]
		[DebuggerNonUserCode()]
		public string DescriptionShort
		{
			get
			{
				return this._descriptionShort;
			}
			set
			{
				if ((this._descriptionShort != value))
				{
					this.OnDescriptionShortChanging(value);
                    this.SendPropertyChanging();
					this._descriptionShort = value;
                    this.SendPropertyChanged("DescriptionShort");
					this.OnDescriptionShortChanged();
				}
			}
		}
		
		/// <summary>
		/// One of the three key columns with id_product and id_shop; a different IDLang in memory
		/// points this object at another language's row.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idLang", Name="id_lang", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDLang
		{
			get
			{
				return this._idLang;
			}
			set
			{
				if ((this._idLang != value))
				{
					this.OnIDLangChanging(value);
                    this.SendPropertyChanging();
					this._idLang = value;
                    this.SendPropertyChanged("IDLang");
					this.OnIDLangChanged();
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
		/// CanBeNull=false on a reference type: nothing in the setter rejects null, so the non-null
		/// rule rests on the database column.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_linkRewrite", Name="link_rewrite", DbType="varchar(128)", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public string LinkRewrite
		{
			get
			{
				return this._linkRewrite;
			}
			set
			{
				if ((this._linkRewrite != value))
				{
					this.OnLinkRewriteChanging(value);
                    this.SendPropertyChanging();
					this._linkRewrite = value;
                    this.SendPropertyChanged("LinkRewrite");
					this.OnLinkRewriteChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_metaDescription", Name="meta_description", DbType="varchar(255)")]
		[DebuggerNonUserCode()]
		public string MetaDescription
		{
			get
			{
				return this._metaDescription;
			}
			set
			{
				if ((this._metaDescription != value))
				{
					this.OnMetaDescriptionChanging(value);
                    this.SendPropertyChanging();
					this._metaDescription = value;
                    this.SendPropertyChanged("MetaDescription");
					this.OnMetaDescriptionChanged();
				}
			}
		}
		
		/// <summary>
		/// varchar(128) like name and link_rewrite, half the length of meta_description's 255.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_metaTitle", Name="meta_title", DbType="varchar(128)")]
		[DebuggerNonUserCode()]
		public string MetaTitle
		{
			get
			{
				return this._metaTitle;
			}
			set
			{
				if ((this._metaTitle != value))
				{
					this.OnMetaTitleChanging(value);
                    this.SendPropertyChanging();
					this._metaTitle = value;
                    this.SendPropertyChanged("MetaTitle");
					this.OnMetaTitleChanged();
				}
			}
		}
		
		/// <summary>
		/// The other non-nullable text column besides LinkRewrite; the setter still accepts null
		/// without complaint.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_name", Name="name", DbType="varchar(128)", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				// The comparison happens before any hook, so setting the same name twice calls
				// OnNameChanging only once.
				if ((this._name != value))
				{
					this.OnNameChanging(value);
                    this.SendPropertyChanging();
					this._name = value;
                    this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		/// <summary>
		/// PropertyChanging reports no name, so a listener wanting an old value must read the
		/// property inside that handler, before the store.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Hooks come in Changing and Changed pairs per property; Changing gets the incoming value
		/// before the store, Changed takes no argument and runs after PropertyChanged.
		/// </summary>
		partial void OnCreated();
		partial void OnAvailableLaterChanging(string value);
		partial void OnAvailableLaterChanged();
		partial void OnAvailableNowChanging(string value);
		partial void OnAvailableNowChanged();
		partial void OnDeliveryInStockChanging(string value);
		partial void OnDeliveryInStockChanged();
		partial void OnDeliveryOutStockChanging(string value);
		partial void OnDeliveryOutStockChanged();
		partial void OnDescriptionChanging(string value);
		partial void OnDescriptionChanged();
		partial void OnDescriptionShortChanging(string value);
		partial void OnDescriptionShortChanged();
		partial void OnIDLangChanging(uint value);
		partial void OnIDLangChanged();
		partial void OnIDProductChanging(uint value);
		partial void OnIDProductChanged();
		partial void OnIDShopChanging(uint value);
		partial void OnIDShopChanged();
		partial void OnLinkRewriteChanging(string value);
		partial void OnLinkRewriteChanged();
		partial void OnMetaDescriptionChanging(string value);
		partial void OnMetaDescriptionChanged();
		partial void OnMetaTitleChanging(string value);
		partial void OnMetaTitleChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		
		/// <summary>
		/// Both senders are virtual, so a subclass can change how notifications are raised for all
		/// thirteen properties at once.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// With no handler attached the PropertyChanged field is null and the raise is skipped,
			// so no event args are built for the name.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
