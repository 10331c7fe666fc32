using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Table          : 'ps_layered_indexable_feature_lang_value'
	/// Primary Key    : 'id_feature, id_lang'
	/// Column count   : 4
	/// Foreign keys   : 0
	/// Simple props   : 4 
	/// Compose props  : 0 
	/// Enums          : 0 
	/// De.view comuns : 0 
	/// Views          : 0 
	/// </summary>
	[Table]
	public class PsLayeredIndexableFeatureLangValue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared across instances, so PropertyChanging always reports an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs		emptyChangingEventArgs	= new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Row of ps_layered_indexable_feature_lang_value, keyed by IDFeature and IDLang: one meta
		/// title and URL name per feature and language.
		/// </summary>
		private Int32	_idFeature;			// int(10) unsigned, not null, PK
		private Int32	_idLang;			// int(10) unsigned, not null, PK
		private String	_metaTitle;			// varchar(128), null
		/// <summary>
		/// Unlike MetaTitle, URLName is mapped as not nullable, so a row should carry a value here
		/// before it is written.
		/// </summary>
		private String	_urlName;			// varchar(128), not null

		#region Properties
		/// <summary>
		/// Getter Type: int(10) unsigned<br />
		/// DB Type: int (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idFeature", Name = @"id_feature", DbType = @"int", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public Int32 IDFeature
		{
			get { return _idFeature; }
			set
			{
				if (_idFeature != value)
				{
					SendPropertyChanging();
					_idFeature = value;
					SendPropertyChanged("IDFeature");
				}
			}
		}

		/// <summary>
		/// Getter Type: int(10) unsigned<br />
		/// DB Type: int (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idLang", Name = @"id_lang", DbType = @"int", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public Int32 IDLang
		{
			get { return _idLang; }
			set
			{
				// Key fields notify like any other field. Changing one on a loaded object makes
				// key-based operations address a different row.
				if (_idLang != value)
				{
					SendPropertyChanging();
					_idLang = value;
					SendPropertyChanged("IDLang");
				}
			}
		}

		/// <summary>
		/// Getter Type: string<br />
		/// DB Type: varchar (None, 128)
		/// </summary>	
		[Column(Storage = "_metaTitle", Name = @"meta_title", DbType = @"varchar(128)", CanBeNull = true, IsIdentity = false)]
		[DebuggerNonUserCode]
		public String MetaTitle
		{
			get { return _metaTitle; }
			set
			{
				if (_metaTitle != value)
				{
					// Raised before the write, so handlers still see the old value.
					SendPropertyChanging();
					_metaTitle = value;
					SendPropertyChanged("MetaTitle");
				}
			}
		}

		/// <summary>
		/// Getter Type: string<br />
		/// DB Type: varchar (None, 128), not null
		/// </summary>	
		[Column(Storage = "_urlName", Name = @"url_name", DbType = @"varchar(128)", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public String URLName
		{
			get { return _urlName; }
			set
			{
				// Equal strings, or null replacing null, raise no events.
				if (_urlName != value)
				{
					SendPropertyChanging();
					_urlName = value;
					SendPropertyChanged("URLName");
				}
			}
		}
		#endregion

		#region Associations

		#endregion

		#region INotifyPropertyChanging Members

		/// <summary>
		/// Occurs when a value is changing.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Used to notify that a property value is changing.
		/// </summary>
		/// <remarks>
		/// This member is not intended to be used directly;
		/// it is called by property setters before
		/// making a change in a property value.
		/// </remarks>
		protected virtual void SendPropertyChanging()
		{
			// No subscribers, no call.
			if (PropertyChanging != null)
				PropertyChanging(this, emptyChangingEventArgs);
		}

		#endregion // INotifyPropertyChanging Members

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Used to notify that a property value has already changed.
		/// 
		/// This member is not intended to be used directly;
		/// it is called by property setters after
		/// a change has been made to a property value.
		/// </summary>
		/// <param name="propertyName"></param>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// If a property is renamed, the name string passed here must be changed with it.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion // INotifyPropertyChanged Members
	}
}
