using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Table          : 'ps_layered_indexable_attribute_lang_value'
	/// Primary Key    : 'id_attribute, id_lang'
	/// Column count   : 4
	/// Foreign keys   : 0
	/// Simple props   : 4 
	/// Compose props  : 0 
	/// Enums          : 0 
	/// De.view comuns : 0 
	/// Views          : 0 
	/// </summary>
	[Table]
	public class PsLayeredIndexableAttributeLangValue : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every instance and every property, so PropertyChanging always reports an empty
		/// property name. Listeners learn that something is about to change, not which property.
		/// Reusing one instance avoids an allocation per change.
		/// </summary>
		private static PropertyChangingEventArgs		emptyChangingEventArgs	= new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Row of ps_layered_indexable_attribute_lang_value. IDAttribute and IDLang together form
		/// the key, so there is at most one row per attribute and language.
		/// </summary>
		private Int32	_idAttribute;		// int(10) unsigned, not null, PK
		private Int32	_idLang;			// int(10) unsigned, not null, PK
		private String	_metaTitle;			// varchar(128), null
		private String	_urlName;			// varchar(128), null

		#region Properties
		/// <summary>
		/// Getter Type: int(10) unsigned<br />
		/// DB Type: int (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idAttribute", Name = @"id_attribute", DbType = @"int", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public Int32 IDAttribute
		{
			get { return _idAttribute; }
			set
			{
				// Assigning the current value raises no events, so re-assigning loaded data does
				// not look like an edit.
				if (_idAttribute != value)
				{
					// Raised before the field is written, so handlers can still read the old
					// value.
					SendPropertyChanging();
					_idAttribute = value;
					SendPropertyChanged("IDAttribute");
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
				// String != compares contents. Equal text in a new string, or null replacing null,
				// raises nothing.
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
			// With no subscribers the notification is skipped.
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
			// The name passed in must match the property name exactly, or bound interfaces will
			// not refresh that property.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion // INotifyPropertyChanged Members
	}
}
