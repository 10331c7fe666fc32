using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Table          : 'ps_link_block_lang'
	/// Primary Key    : 'id_link_block, id_lang'
	/// Column count   : 3
	/// Foreign keys   : 0
	/// Simple props   : 3 
	/// Compose props  : 0 
	/// Enums          : 0 
	/// De.view comuns : 0 
	/// Views          : 0 
	/// </summary>
	[Table]
	public class PsLinkBlockLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance, so PropertyChanging reports an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs		emptyChangingEventArgs	= new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Row of ps_link_block_lang, keyed by IDLinkBlock and IDLang: one name and one custom
		/// content per block and language.
		/// </summary>
		private String	_customContent;		// text, null
		private UInt32	_idLang;			// int(10) unsigned, not null, PK
		private UInt32	_idLinkBlock;		// int(10) unsigned, not null, PK
		/// <summary>
		/// Name is limited to 40 characters by varchar(40) and is mapped as not nullable.
		/// </summary>
		private String	_name;				// varchar(40), not null

		#region Properties
		/// <summary>
		/// Getter Type: string<br />
		/// DB Type: text (65,535), null
		/// </summary>	
		[Column(Storage = "_customContent", Name = @"custom_content", DbType = @"text", CanBeNull = true, IsIdentity = false)]
		[DebuggerNonUserCode]
		public String CustomContent
		{
			get { return _customContent; }
			set
			{
				// Text compares by content; equal strings, or null replacing null, raise no
				// events.
				if (_customContent != value)
				{
					// Changing fires before the write, so handlers see the old value.
					SendPropertyChanging();
					_customContent = value;
					SendPropertyChanged("CustomContent");
				}
			}
		}

		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idLang", Name = @"id_lang", DbType = @"int unsigned", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 IDLang
		{
			get { return _idLang; }
			set
			{
				// Changing a key field on a loaded object makes key-based operations address
				// another row.
				if (_idLang != value)
				{
					SendPropertyChanging();
					_idLang = value;
					SendPropertyChanged("IDLang");
				}
			}
		}

		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idLinkBlock", Name = @"id_link_block", DbType = @"int unsigned", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 IDLinkBlock
		{
			get { return _idLinkBlock; }
			set
			{
				if (_idLinkBlock != value)
				{
					SendPropertyChanging();
					_idLinkBlock = value;
					SendPropertyChanged("IDLinkBlock");
				}
			}
		}

		/// <summary>
		/// Getter Type: string<br />
		/// DB Type: varchar (None, 40), not null
		/// </summary>	
		[Column(Storage = "_name", Name = @"name", DbType = @"varchar(40)", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public String Name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					SendPropertyChanging();
					_name = value;
					SendPropertyChanged("Name");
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
			// Skipped without subscribers.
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
			// A new event argument is created for each change, carrying the name.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion // INotifyPropertyChanged Members
	}
}
