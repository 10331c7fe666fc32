/*
 * Maps a lazy template-cache row whose primary key spans three string columns: template_hash,
 * cache_id and compile_id. A row is identified only by all three together, so two rows may share
 * any one or two of them. filepath and last_update are the non-key data. Setters raise
 * PropertyChanging and PropertyChanged only on a real change.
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
	public class PsSmartyLazyCache: INotifyPropertyChanging, INotifyPropertyChanged
	{
		private string _cacheID;
		private string _compileID;
		private string _filePath;
		private DateTime _lastUpdate;
		private string _templateHash;
		public PsSmartyLazyCache()
		{
		}
		/// <summary>
		/// Part of the composite key; like the other two key columns it is null on a new instance
		/// until set.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_cacheID", Name = "cache_id", DbType = "varchar(255)", IsPrimaryKey = true, CanBeNull = false)]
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
		/// Key column limited to varchar(32) by the mapping; the setter does not check the length.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_compileID", Name = "compile_id", DbType = "varchar(32)", IsPrimaryKey = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string CompileID
		{
			get
			{
				return _compileID;
			}
			set
			{
				if ((_compileID != value))
				{
					SendPropertyChanging();
					_compileID = value;
					SendPropertyChanged("CompileID");
				}
			}
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_filePath", Name = "filepath", DbType = "varchar(255)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string FilePath
		{
			get
			{
				return _filePath;
			}
			set
			{
				if ((_filePath != value))
				{
					SendPropertyChanging();
					_filePath = value;
					SendPropertyChanged("FilePath");
				}
			}
		}
		/// <summary>
		/// Non-nullable DateTime, so an unset instance carries default(DateTime) rather than null.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_lastUpdate", Name = "last_update", DbType = "datetime", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public DateTime LastUpdate
		{
			get
			{
				return _lastUpdate;
			}
			set
			{
				if ((_lastUpdate != value))
				{
					SendPropertyChanging();
					_lastUpdate = value;
					SendPropertyChanged("LastUpdate");
				}
			}
		}
		/// <summary>
		/// Third key column; changing any of the three key properties changes which row the
		/// object's key identifies.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_templateHash", Name = "template_hash", DbType = "varchar(32)", IsPrimaryKey = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string TemplateHash
		{
			get
			{
				return _templateHash;
			}
			set
			{
				if ((_templateHash != value))
				{
					SendPropertyChanging();
					_templateHash = value;
					SendPropertyChanged("TemplateHash");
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
				// Runs synchronously on the setter's thread, before the field is assigned.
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
