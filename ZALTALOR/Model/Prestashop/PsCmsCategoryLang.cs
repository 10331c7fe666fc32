/*
 * Maps per-language, per-shop text for a content category, with one row for each combination of
 * IDCmsCategory, IDLang and IDShop, which together form the composite primary key. Every property
 * follows the same guarded setter: an equal value raises nothing, otherwise PropertyChanging
 * fires, the field is written, then PropertyChanged fires with the property's name. Three text
 * columns are marked CanBeNull=false and the others are not.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using LinqToDB;
using LinqToDB.Mapping;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsCmsCategoryLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsCmsCategoryLang()
		{

		}
		private string _description;
		/// <summary>
		/// Description is not marked CanBeNull=false, unlike LinkRewrite and Name, and is a text
		/// column with no length given.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="description", Storage="_description", DbType="text")]
		[DebuggerNonUserCode]
		public string Description
		{
			get
			{
				return this._description;
			}
			set
			{
				// String != compares contents, so assigning an equal but separate string raises no
				// events, while changing null to an empty string counts as a change.
				if ((this._description != value))
				{
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}

		private uint _idCmsCategory;
		/// <summary>
		/// This is the first of three key columns and, unlike IDCmsCategory in PsCmsCategory, it is
		/// not an identity, so the caller must set all three; any left unset is written as 0.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_cms_category", Storage="_idCmsCategory", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDCmsCategory
		{
			get
			{
				return this._idCmsCategory;
			}
			set
			{
				if ((this._idCmsCategory != value))
				{
					this.SendPropertyChanging();
					this._idCmsCategory = value;
					this.SendPropertyChanged("IDCmsCategory");
				}
			}
		}

		private uint _idLang;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_lang", Storage="_idLang", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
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
					this.SendPropertyChanging();
					this._idLang = value;
					this.SendPropertyChanged("IDLang");
				}
			}
		}

		private uint _idShop;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_shop", Storage="_idShop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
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
					this.SendPropertyChanging();
					this._idShop = value;
					this.SendPropertyChanged("IDShop");
				}
			}
		}

		private string _linkRewrite;
		/// <summary>
		/// The column is declared non-null and varchar(128), yet the constructor sets nothing, so a
		/// fresh object holds null here until assigned; the setter checks neither null nor length.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="link_rewrite", Storage="_linkRewrite", DbType="varchar(128)", CanBeNull=false)]
		[DebuggerNonUserCode]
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
					this.SendPropertyChanging();
					this._linkRewrite = value;
					this.SendPropertyChanged("LinkRewrite");
				}
			}
		}

		private string _metaDescription;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="meta_description", Storage="_metaDescription", DbType="varchar(255)")]
		[DebuggerNonUserCode]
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
					this.SendPropertyChanging();
					this._metaDescription = value;
					this.SendPropertyChanged("MetaDescription");
				}
			}
		}

		private string _metaTitle;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="meta_title", Storage="_metaTitle", DbType="varchar(128)")]
		[DebuggerNonUserCode]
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
					this.SendPropertyChanging();
					this._metaTitle = value;
					this.SendPropertyChanged("MetaTitle");
				}
			}
		}

		private string _name;
		[global::LinqToDB.Mapping.ColumnAttribute(Name="name", Storage="_name", DbType="varchar(128)", CanBeNull=false)]
		[DebuggerNonUserCode]
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}


		/// <summary>
		/// A single empty-named instance is shared by all objects of this class, so no allocation
		/// happens per change, and PropertyChanging handlers never learn the property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called by each setter before the write; it is skipped when nobody subscribes.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Called after the write with the property name; a subclass override changes notification
		/// for all eight properties.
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
#pragma warning restore 1591
