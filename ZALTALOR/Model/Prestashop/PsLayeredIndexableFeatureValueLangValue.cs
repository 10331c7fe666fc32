using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Table          : 'ps_layered_indexable_feature_value_lang_value'
	/// Primary Key    : 'id_feature_value, id_lang'
	/// Column count   : 4
	/// Foreign keys   : 0
	/// Simple props   : 4 
	/// Compose props  : 0 
	/// Enums          : 0 
	/// De.view comuns : 0 
	/// Views          : 0 
	/// </summary>
	[Table]
	public class PsLayeredIndexableFeatureValueLangValue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared across instances, so PropertyChanging always reports an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs		emptyChangingEventArgs	= new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Row of ps_layered_indexable_feature_value_lang_value. The key is IDFeatureValue plus
		/// IDLang: one row per feature value and language.
		/// </summary>
		private Int32	_idFeatureValue;	// int(10) unsigned, not null, PK
		private Int32	_idLang;			// int(10) unsigned, not null, PK
		private String	_metaTitle;			// varchar(128), null
		/// <summary>
		/// Both text columns here accept null.
		/// </summary>
		private String	_urlName;			// varchar(128), null

		#region Properties
		/// <summary>
		/// Getter Type: int(10) unsigned<br />
		/// DB Type: int (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idFeatureValue", Name = @"id_feature_value", DbType = @"int", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public Int32 IDFeatureValue
		{
			get { return _idFeatureValue; }
			set
			{
				// Setting the value already held raises no events.
				if (_idFeatureValue != value)
				{
					// Changing fires before the assignment and Changed after it, so handlers see
					// the old value first and then the new one.
					SendPropertyChanging();
					_idFeatureValue = value;
					SendPropertyChanged("IDFeatureValue");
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
					SendPropertyChanging();
					_metaTitle = value;
					SendPropertyChanged("MetaTitle");
				}
			}
		}

		/// <summary>
		/// Getter Type: string<br />
		/// DB Type: varchar(128), null
		/// </summary>	
		[Column(Storage = "_urlName", Name = @"url_name", DbType = @"varchar(128)", CanBeNull = true, IsIdentity = false)]
		[DebuggerNonUserCode]
		public String URLName
		{
			get { return _urlName; }
			set
			{
				// String comparison is by content, and null against null counts as equal.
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
			// Skipped when there are no subscribers.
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
			// The string must match the property name exactly for bindings to refresh.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion // INotifyPropertyChanged Members
	}
}
