using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Table          : 'ps_link_block'
	/// Primary Key    : 'id_link_block'
	/// Column count   : 4
	/// Foreign keys   : 0
	/// Simple props   : 4 
	/// Compose props  : 0 
	/// Enums          : 0 
	/// De.view comuns : 0 
	/// Views          : 0 
	/// </summary>
	[Table]
	public class PsLinkBlock : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared across instances, so PropertyChanging reports an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs		emptyChangingEventArgs	= new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// The text column holds at most 65,535 bytes, and it accepts null.
		/// </summary>
		private String	_content;			// text, null
		/// <summary>
		/// Nullable, because id_hook may be empty in the database.
		/// </summary>
		private UInt32?	_idHook;			// int(1) unsigned, null
		/// <summary>
		/// Identity key. The database assigns the number on insert, so the value held before insert
		/// does not choose the key.
		/// </summary>
		private UInt32	_idLinkBlock;		// int(10) unsigned, not null, PK, identity
		/// <summary>
		/// Unsigned, so Position can never be negative.
		/// </summary>
		private UInt32	_position;			// int(10) unsigned, not null

		#region Properties
		/// <summary>
		/// Getter Type: string<br />
		/// DB Type: text (65,535), null
		/// </summary>	
		[Column(Storage = "_content", Name = @"content", DbType = @"text", CanBeNull = true, IsIdentity = false)]
		[DebuggerNonUserCode]
		public String Content
		{
			get { return _content; }
			set
			{
				if (_content != value)
				{
					// Raised before the write, so handlers still see the old content.
					SendPropertyChanging();
					_content = value;
					SendPropertyChanged("Content");
				}
			}
		}

		/// <summary>
		/// Getter Type: uint?<br />
		/// DB Type: int unsigned (1, 10) unsigned, null
		/// </summary>	
		[Column(Storage = "_idHook", Name = @"id_hook", DbType = @"int(1) unsigned", CanBeNull = true, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32? IDHook
		{
			get { return _idHook; }
			set
			{
				// Lifted != treats null against null as equal and null against any number as
				// different, so clearing or setting the hook is notified.
				if (_idHook != value)
				{
					SendPropertyChanging();
					_idHook = value;
					SendPropertyChanged("IDHook");
				}
			}
		}

		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null, PK, identity
		/// </summary>	
		[Column(Storage = "_idLinkBlock", Name = @"id_link_block", DbType = @"int unsigned", IsPrimaryKey = true, CanBeNull = false, IsIdentity = true)]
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
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null
		/// </summary>	
		[Column(Storage = "_position", Name = @"position", DbType = @"int unsigned", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 Position
		{
			get { return _position; }
			set
			{
				if (_position != value)
				{
					SendPropertyChanging();
					_position = value;
					SendPropertyChanged("Position");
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
			// The name string must match the property name exactly.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion // INotifyPropertyChanged Members
	}
}
