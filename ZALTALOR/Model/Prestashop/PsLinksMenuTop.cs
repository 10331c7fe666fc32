using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Table          : 'ps_linksmenutop'
	/// Primary Key    : 'id_linksmenutop'
	/// Column count   : 3
	/// Foreign keys   : 0
	/// Simple props   : 3 
	/// Compose props  : 0 
	/// Enums          : 0 
	/// De.view comuns : 0 
	/// Views          : 0 
	/// </summary>
	[Table]
	public class PsLinksMenuTop : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance, so PropertyChanging carries an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs		emptyChangingEventArgs	= new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Identity key. The database assigns it on insert, so the value held before insert does
		/// not choose the key.
		/// </summary>
		private UInt32	_idLinksMenuTop;	// int(10) unsigned, not null, PK, identity
		/// <summary>
		/// IDShop is outside the key, so each menu link row names exactly one shop.
		/// </summary>
		private UInt32	_idShop;			// int(10) unsigned, not null
		/// <summary>
		/// SByte matches the signed tinyint column, with a range of -128 to 127.
		/// </summary>
		private SByte	_newWindow;			// tinyint(1), not null

		#region Properties
		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null, PK, identity
		/// </summary>	
		[Column(Storage = "_idLinksMenuTop", Name = @"id_linksmenutop", DbType = @"int unsigned", IsPrimaryKey = true, CanBeNull = false, IsIdentity = true)]
		[DebuggerNonUserCode]
		public UInt32 IDLinksMenuTop
		{
			get { return _idLinksMenuTop; }
			set
			{
				// Assigning the value already held raises no events.
				if (_idLinksMenuTop != value)
				{
					// Raised before the write, so handlers still see the old value.
					SendPropertyChanging();
					_idLinksMenuTop = value;
					SendPropertyChanged("IDLinksMenuTop");
				}
			}
		}

		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null
		/// </summary>	
		[Column(Storage = "_idShop", Name = @"id_shop", DbType = @"int unsigned", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 IDShop
		{
			get { return _idShop; }
			set
			{
				if (_idShop != value)
				{
					SendPropertyChanging();
					_idShop = value;
					SendPropertyChanged("IDShop");
				}
			}
		}

		/// <summary>
		/// Getter Type: sbyte<br />
		/// DB Type: tinyint (1, 3), not null
		/// </summary>	
		[Column(Storage = "_newWindow", Name = @"new_window", DbType = @"tinyint(1)", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public SByte NewWindow
		{
			get { return _newWindow; }
			set
			{
				if (_newWindow != value)
				{
					SendPropertyChanging();
					_newWindow = value;
					SendPropertyChanged("NewWindow");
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
			// The name must match the property name exactly for bindings to refresh.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion // INotifyPropertyChanged Members
	}
}
