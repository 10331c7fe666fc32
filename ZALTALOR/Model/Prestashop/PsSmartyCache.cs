/*
 * Maps one entry of a template cache table, keyed by a 40-character id_smarty_cache string, with a
 * name, an optional cache_id, the longtext content and a modified timestamp. Setters raise
 * PropertyChanging and PropertyChanged around each real change and do nothing when given an equal
 * value.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsSmartyCache: INotifyPropertyChanging, INotifyPropertyChanged
	{
		private string _cacheID;
		private string _content;
		private string _idSmartyCache;
		private DateTime _modified;
		private string _name;
		public PsSmartyCache()
		{
		}
		/// <summary>
		/// The only column in this class without CanBeNull = false, so cache_id may be NULL and a
		/// null string maps to it.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_cacheID", Name = "cache_id", DbType = "varchar(254)")]
		[DebuggerNonUserCode()]
		public string CacheID
		{
			get
			{
				return _cacheID;
			}
			set
			{
				if ((_cacheID != value))
				{
					SendPropertyChanging();
					_cacheID = value;
					SendPropertyChanged("CacheID");
				}
			}
		}
		/// <summary>
		/// Content maps to longtext; when old and new strings have the same length the setter's !=
		/// compares them character by character, so assigning large equal content costs a full
		/// scan.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_content", Name = "content", DbType = "longtext", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string Content
		{
			get
			{
				return _content;
			}
			set
			{
				if ((_content != value))
				{
					SendPropertyChanging();
					_content = value;
					SendPropertyChanged("Content");
				}
			}
		}
		/// <summary>
		/// Primary key without IsIdentity, so the caller must supply it; char(40) is a fixed-width
		/// column.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idSmartyCache", Name = "id_smarty_cache", DbType = "char(40)", IsPrimaryKey = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string IDSmartyCache
		{
			get
			{
				return _idSmartyCache;
			}
			set
			{
				if ((_idSmartyCache != value))
				{
					SendPropertyChanging();
					_idSmartyCache = value;
					SendPropertyChanged("IDSmartyCache");
				}
			}
		}
		/// <summary>
		/// The timestamp column is read and written as DateTime; equality ignores Kind, so only a
		/// change in ticks raises events.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_modified", Name = "modified", DbType = "timestamp", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public DateTime Modified
		{
			get
			{
				return _modified;
			}
			set
			{
				if ((_modified != value))
				{
					SendPropertyChanging();
					_modified = value;
					SendPropertyChanged("Modified");
				}
			}
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_name", Name = "name", DbType = "char(40)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if ((_name != value))
				{
					SendPropertyChanging();
					_name = value;
					SendPropertyChanged("Name");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanging()
		{
			var local = PropertyChanging;
			if ((local != null))
			{
				local.Invoke(this, emptyChangingEventArgs);
			}
		}
		protected virtual void SendPropertyChanged(string propertyName)
		{
			var local = PropertyChanged;
			if ((local != null))
			{
				local.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
