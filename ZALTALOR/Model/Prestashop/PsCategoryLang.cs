/*
 * Maps per-language, per-shop text for a category: a description, a link rewrite, meta fields and
 * a name, keyed by IDCategory, IDLang and IDShop together, so one row holds a category's text for
 * one language in one shop. Setters raise PropertyChanging then PropertyChanged only on a real
 * change; string setters compare by value, so reassigning equal text, or null over null, raises
 * nothing. A new instance starts with all IDs at 0 and every string null, including Name and
 * LinkRewrite, whose columns are declared non-null.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsCategoryLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// No CanBeNull is given, so LinqToDB treats this text column as nullable and null is
		/// stored as SQL NULL.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("description", Storage="_description", DbType="text")]
		public string Description
		{
			get { return this._description; }
			set 
			{ 
				if ((this._description != value))
				{
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		private string _description;
		
		[DebuggerNonUserCode]
		[Column("id_category", IsPrimaryKey=true, Storage="_idCategory", DbType="int unsigned", CanBeNull=false)]
		public uint IDCategory
		{
			get { return this._idCategory; }
			set 
			{ 
				if (this._idCategory != value)
				{
					this.SendPropertyChanging();
					this._idCategory = value;
					this.SendPropertyChanged("IDCategory");
				}
			}
		}
		private uint _idCategory;
		
		[DebuggerNonUserCode]
		[Column("id_lang", IsPrimaryKey=true, Storage="_idLang", DbType="int unsigned", CanBeNull=false)]
		public uint IDLang
		{
			get { return this._idLang; }
			set 
			{ 
				if (this._idLang != value)
				{
					this.SendPropertyChanging();
					this._idLang = value;
					this.SendPropertyChanged("IDLang");
				}
			}
		}
		private uint _idLang;
		
		[DebuggerNonUserCode]
		[Column("id_shop", IsPrimaryKey=true, Storage="_idShop", DbType="int unsigned", CanBeNull=false)]
		public uint IDShop
		{
			get { return this._idShop; }
			set 
			{ 
				if (this._idShop != value)
				{
					this.SendPropertyChanging();
					this._idShop = value;
					this.SendPropertyChanged("IDShop");
				}
			}
		}
		private uint _idShop;
		
		/// <summary>
		/// varchar(128) limits the stored text, but the setter does not check length, so a longer
		/// value is accepted here and only the database decides what happens on write.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("link_rewrite", Storage="_linkRewrite", DbType="varchar(128)", CanBeNull=false)]
		public string LinkRewrite
		{
			get { return this._linkRewrite; }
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
		private string _linkRewrite;
		
		/// <summary>
		/// Nullable like Description, but varchar(255) rather than text, so the database bounds its
		/// length.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("meta_description", Storage="_metaDescription", DbType="varchar(255)")]
		public string MetaDescription
		{
			get { return this._metaDescription; }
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
		private string _metaDescription;
		
		[DebuggerNonUserCode]
		[Column("meta_title", Storage="_metaTitle", DbType="varchar(128)")]
		public string MetaTitle
		{
			get { return this._metaTitle; }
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
		private string _metaTitle;
		
		/// <summary>
		/// Name shares the 128-character limit of LinkRewrite and MetaTitle and, like LinkRewrite,
		/// is declared non-null.
		/// </summary>
		[DebuggerNonUserCode]
		[Column("name", Storage="_name", DbType="varchar(128)", CanBeNull=false)]
		public string Name
		{
			get { return this._name; }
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
		private string _name;
		
		public PsCategoryLang()
		{
		}

#pragma warning disable 0067
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 0067
		
		protected virtual void SendPropertyChanging() 
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		#region Private Members

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
		#endregion
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}
}
