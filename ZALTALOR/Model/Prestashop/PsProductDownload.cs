/*
 * Holds one row describing a downloadable file attached to a product: its stored and displayed
 * file names, when it was added, when it expires, how many days it stays accessible and how many
 * downloads it allows, plus active and shareable flags. The key is id_product_download alone,
 * marked as an identity column, while id_product is an ordinary column, so nothing in this mapping
 * stops one product from having several such rows. Setters only act on a real change and then run
 * the Changing hook, PropertyChanging, the store, PropertyChanged with the name and the Changed
 * hook, in that order.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public partial class PsProductDownload : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Single static instance for all PropertyChanging raises; its property name is empty.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Flag stored as an unsigned tinyint; the byte type admits 0 to 255 and the class does not
		/// narrow it.
		/// </summary>
		private byte _active;
		
		/// <summary>
		/// Not nullable, so a new instance holds DateTime's default value until DateAdd is set.
		/// </summary>
		private System.DateTime _dateAdd;
		
		private System.Nullable<System.DateTime> _dateExpiration;
		
		private string _displayFilename;
		
		private string _filename;
		
		private uint _idProduct;
		
		private uint _idProductDownload;
		
		private byte _isShareable;
		
		/// <summary>
		/// Null here means the column is empty, which differs from 0; the nullable comparison
		/// treats null and 0 as different, so moving from null to 0 raises both events.
		/// </summary>
		private System.Nullable<uint> _nbDaysAccessible;
		
		private System.Nullable<uint> _nbDownloadable;
		public PsProductDownload()
		{
			OnCreated();
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_active", Name="active", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public byte Active
		{
			get
			{
				return this._active;
			}
			set
			{
				if ((this._active != value))
				{
					this.OnActiveChanging(value);
                    this.SendPropertyChanging();
					this._active = value;
                    this.SendPropertyChanged("Active");
					this.OnActiveChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_dateAdd", Name="date_add", DbType="datetime", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public System.DateTime DateAdd
		{
			get
			{
				return this._dateAdd;
			}
			set
			{
				if ((this._dateAdd != value))
				{
					this.OnDateAddChanging(value);
                    this.SendPropertyChanging();
					this._dateAdd = value;
                    this.SendPropertyChanged("DateAdd");
					this.OnDateAddChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable with no CanBeNull=false, unlike date_add, so a download row may carry no
		/// expiration.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_dateExpiration", Name="date_expiration", DbType="datetime")]
		[DebuggerNonUserCode()]
		public System.Nullable<System.DateTime> DateExpiration
		{
			get
			{
				return this._dateExpiration;
			}
			set
			{
				if ((this._dateExpiration != value))
				{
					this.OnDateExpirationChanging(value);
                    this.SendPropertyChanging();
					this._dateExpiration = value;
                    this.SendPropertyChanged("DateExpiration");
					this.OnDateExpirationChanged();
				}
			}
		}
		
		/// <summary>
		/// The C# string has no 255-character limit and this setter does not check the length.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_displayFilename", Name="display_filename", DbType="varchar(255)")]
		[DebuggerNonUserCode()]
		public string DisplayFilename
		{
			get
			{
				return this._displayFilename;
			}
			set
			{
				// String != compares contents, so assigning an equal string from another instance
				// raises nothing, while null against "" counts as a change.
				if ((this._displayFilename != value))
				{
					this.OnDisplayFilenameChanging(value);
                    this.SendPropertyChanging();
					this._displayFilename = value;
                    this.SendPropertyChanged("DisplayFilename");
					this.OnDisplayFilenameChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_filename", Name="filename", DbType="varchar(255)")]
		[DebuggerNonUserCode()]
		public string Filename
		{
			get
			{
				return this._filename;
			}
			set
			{
				if ((this._filename != value))
				{
					this.OnFilenameChanging(value);
                    this.SendPropertyChanging();
					this._filename = value;
                    this.SendPropertyChanged("Filename");
					this.OnFilenameChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProduct", Name="id_product", DbType="int unsigned", CanBeNull=false)]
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
		/// IsIdentity marks the value as supplied by the database, so the mapper leaves this column
		/// out of inserts and the database assigns it.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProductDownload", Name="id_product_download", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false, IsIdentity=true)]
		[DebuggerNonUserCode()]
		public uint IDProductDownload
		{
			get
			{
				return this._idProductDownload;
			}
			set
			{
				// Though the database assigns this id, the setter still lets it change and raises
				// events like any other property.
				if ((this._idProductDownload != value))
				{
					this.OnIDProductDownloadChanging(value);
                    this.SendPropertyChanging();
					this._idProductDownload = value;
                    this.SendPropertyChanged("IDProductDownload");
					this.OnIDProductDownloadChanged();
				}
			}
		}
		
		/// <summary>
		/// IsShareable is a byte flag like Active, not a bool, so code reading it compares against
		/// a number.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_isShareable", Name="is_shareable", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[DebuggerNonUserCode()]
		public byte IsShareable
		{
			get
			{
				return this._isShareable;
			}
			set
			{
				if ((this._isShareable != value))
				{
					this.OnIsShareableChanging(value);
                    this.SendPropertyChanging();
					this._isShareable = value;
                    this.SendPropertyChanged("IsShareable");
					this.OnIsShareableChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_nbDaysAccessible", Name="nb_days_accessible", DbType="int unsigned")]
		[DebuggerNonUserCode()]
		public System.Nullable<uint> NBDaysAccessible
		{
			get
			{
				return this._nbDaysAccessible;
			}
			set
			{
				if ((this._nbDaysAccessible != value))
				{
					this.OnNBDaysAccessibleChanging(value);
                    this.SendPropertyChanging();
					this._nbDaysAccessible = value;
                    this.SendPropertyChanged("NBDaysAccessible");
					this.OnNBDaysAccessibleChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable unsigned like NBDaysAccessible, so the column takes 0 up to uint's maximum or
		/// no value at all.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_nbDownloadable", Name="nb_downloadable", DbType="int unsigned")]
		[DebuggerNonUserCode()]
		public System.Nullable<uint> NBDownloadable
		{
			get
			{
				return this._nbDownloadable;
			}
			set
			{
				if ((this._nbDownloadable != value))
				{
					this.OnNBDownloadableChanging(value);
                    this.SendPropertyChanging();
					this._nbDownloadable = value;
                    this.SendPropertyChanged("NBDownloadable");
					this.OnNBDownloadableChanged();
				}
			}
		}
		/// <summary>
		/// Subscribers receive this object as sender; PropertyChanging carries an empty name and
		/// PropertyChanged carries names such as "Filename".
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		partial void OnCreated();
		partial void OnActiveChanging(byte value);
		partial void OnActiveChanged();
		partial void OnDateAddChanging(System.DateTime value);
		partial void OnDateAddChanged();
		partial void OnDateExpirationChanging(System.Nullable<System.DateTime> value);
		partial void OnDateExpirationChanged();
		partial void OnDisplayFilenameChanging(string value);
		partial void OnDisplayFilenameChanged();
		partial void OnFilenameChanging(string value);
		partial void OnFilenameChanged();
		partial void OnIDProductChanging(uint value);
		partial void OnIDProductChanged();
		partial void OnIDProductDownloadChanging(uint value);
		partial void OnIDProductDownloadChanged();
		partial void OnIsShareableChanging(byte value);
		partial void OnIsShareableChanged();
		partial void OnNBDaysAccessibleChanging(System.Nullable<uint> value);
		partial void OnNBDaysAccessibleChanged();
		partial void OnNBDownloadableChanging(System.Nullable<uint> value);
		partial void OnNBDownloadableChanged();
		
		/// <summary>
		/// The null check comes first because raising an event with no subscribers would throw a
		/// NullReferenceException.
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
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
