/*
 * Maps a content page's text for one language and shop, keyed jointly by IDCms, IDLang and IDShop.
 * Setters notify only on a real change, raising PropertyChanging before the write and
 * PropertyChanged with the name after. Content is a longtext column while the other text columns
 * are bounded varchar.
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
	public class PsCmsLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsCmsLang()
		{

		}
		private string _content;
		/// <summary>
		/// A longtext column maps to string, and the setter does no length check, so any size is
		/// held in memory as given.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="content", Storage="_content", DbType="longtext")]
		[DebuggerNonUserCode]
		public string Content
		{
			get
			{
				return this._content;
			}
			set
			{
				// Comparison is by string contents, so re-assigning identical page text raises no
				// events, even when that text is long.
				if ((this._content != value))
				{
					this.SendPropertyChanging();
					this._content = value;
					this.SendPropertyChanged("Content");
				}
			}
		}

		private uint _idCms;
		/// <summary>
		/// IDCms is one of three key columns and none is an identity, so a row is identified only
		/// once IDCms, IDLang and IDShop are all set by the caller.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="id_cms", Storage="_idCms", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDCms
		{
			get
			{
				return this._idCms;
			}
			set
			{
				if ((this._idCms != value))
				{
					this.SendPropertyChanging();
					this._idCms = value;
					this.SendPropertyChanged("IDCms");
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
		/// <summary>
		/// Unlike meta_title in PsCmsCategoryLang, this column is marked CanBeNull=false, as is
		/// LinkRewrite, yet both fields start null after construction.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Name="meta_title", Storage="_metaTitle", DbType="varchar(128)", CanBeNull=false)]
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

		/// <summary>
		/// This shared, empty-named instance means PropertyChanging gives no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before each write, and only when a handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raised after each write with the property's name; a subclass can override it to
		/// intercept every change.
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
