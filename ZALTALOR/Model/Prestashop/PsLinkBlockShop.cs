using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Table          : 'ps_link_block_shop'
	/// Primary Key    : 'id_link_block, id_shop'
	/// Column count   : 2
	/// Foreign keys   : 0
	/// Simple props   : 2 
	/// Compose props  : 0 
	/// Enums          : 0 
	/// De.view comuns : 0 
	/// Views          : 0 
	/// </summary>
	[Table]
	public class PsLinkBlockShop : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared across instances, so PropertyChanging always reports an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs		emptyChangingEventArgs	= new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Row of ps_link_block_shop. Both columns form the key and nothing else is stored, so a
		/// row only links a block to a shop. A block shown in three shops takes three rows.
		/// </summary>
		private UInt32	_idLinkBlock;		// int(10) unsigned, not null, PK
		private UInt32	_idShop;			// int(10) unsigned, not null, PK

		#region Properties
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
				// Equal values raise no events.
				if (_idLinkBlock != value)
				{
					// Changing comes before the write and Changed after it.
					SendPropertyChanging();
					_idLinkBlock = value;
					SendPropertyChanged("IDLinkBlock");
				}
			}
		}

		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idShop", Name = @"id_shop", DbType = @"int unsigned", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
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
			// The name string must match the property name.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion // INotifyPropertyChanged Members
	}
}
