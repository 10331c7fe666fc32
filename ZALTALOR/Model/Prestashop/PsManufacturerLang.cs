/*
 * Maps per-language text for a manufacturer, namely description, short description, meta title and
 * meta description, stored under a composite key of language id and manufacturer id. LinqToDB
 * moves column values through the private fields named by Storage. Application code goes through
 * setters that raise PropertyChanging, write the field, then raise PropertyChanged, and skip all
 * three when the new value equals the old one.
 */
using System.ComponentModel;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsManufacturerLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Unlike the key columns, the four text columns are not marked CanBeNull=false, so null is
		/// a normal value for them and a new object starts with all four null.
		/// </summary>
		private string _description;
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_description", Name="description", DbType="text")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}

		private uint _idLang;

		/// <summary>
		/// One half of the composite key. Neither key part is an identity, so both must be assigned
		/// before insert, and each language and manufacturer pair identifies exactly one row.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idLang", Name="id_lang", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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

		private uint _idManufacturer;

		/// <summary>
		/// The other key part; changing it on a loaded object makes a later key-based update or
		/// delete target a different row.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idManufacturer", Name="id_manufacturer", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDManufacturer
		{
			get
			{
				return this._idManufacturer;
			}
			set
			{
				if ((this._idManufacturer != value))
				{
					this.SendPropertyChanging();
					this._idManufacturer = value;
					this.SendPropertyChanged("IDManufacturer");
				}
			}
		}

		private string _metaDescription;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_metaDescription", Name="meta_description", DbType="varchar(255)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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
		/// The varchar(128) and varchar(255) caps are not enforced by the setters.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_metaTitle", Name="meta_title", DbType="varchar(128)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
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

		private string _shortDescription;

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_shortDescription", Name="short_description", DbType="text")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string ShortDescription
		{
			get
			{
				return this._shortDescription;
			}
			set
			{
				if ((this._shortDescription != value))
				{
					this.SendPropertyChanging();
					this._shortDescription = value;
					this.SendPropertyChanged("ShortDescription");
				}
			}
		}

		public PsManufacturerLang()
		{
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no handler attached, PropertyChanging is null and the call is skipped; the args
		/// always carry an empty name rather than "MetaTitle" or similar.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Builds new PropertyChangedEventArgs for each call, carrying the name string passed by
		/// the setter.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#region Static members
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
		#endregion
	}
}
