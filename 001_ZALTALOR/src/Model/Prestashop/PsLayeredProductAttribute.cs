using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Table          : 'ps_layered_product_attribute'
	/// Primary Key    : 'id_attribute, id_product, id_shop'
	/// Column count   : 4
	/// Foreign keys   : 0
	/// Simple props   : 4 
	/// Compose props  : 0 
	/// Enums          : 0 
	/// De.view comuns : 0 
	/// Views          : 0 
	/// </summary>
	[Table]
	public class PsLayeredProductAttribute : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared across instances, so PropertyChanging always reports an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs		emptyChangingEventArgs	= new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Row of ps_layered_product_attribute, keyed by attribute, product and shop. UInt32 fields
		/// match the unsigned columns, which range from 0 to 4,294,967,295.
		/// </summary>
		private UInt32	_idaTtribute;		// int(10) unsigned, not null, PK
		/// <summary>
		/// IDAttributeGroup is outside the key, so a given attribute, product and shop holds
		/// exactly one group value.
		/// </summary>
		private UInt32	_idaTtributeGroup;	// int(10) unsigned, not null
		private UInt32	_idpRoduct;			// int(10) unsigned, not null, PK
		private UInt32	_idsHop;			// int(10) unsigned, not null, PK

		#region Properties
		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idaTtribute", Name = @"id_attribute", DbType = @"int unsigned", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 IDAttribute
		{
			get { return _idaTtribute; }
			set
			{
				// Assigning the value already held raises no events.
				if (_idaTtribute != value)
				{
					// Changing comes before the write and Changed after it, so handlers see both
					// states.
					SendPropertyChanging();
					_idaTtribute = value;
					SendPropertyChanged("IDAttribute");
				}
			}
		}

		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null
		/// </summary>	
		[Column(Storage = "_idaTtributeGroup", Name = @"id_attribute_group", DbType = @"int unsigned", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 IDAttributeGroup
		{
			get { return _idaTtributeGroup; }
			set
			{
				// A change of group is notified like any key field.
				if (_idaTtributeGroup != value)
				{
					SendPropertyChanging();
					_idaTtributeGroup = value;
					SendPropertyChanged("IDAttributeGroup");
				}
			}
		}

		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idpRoduct", Name = @"id_product", DbType = @"int unsigned", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 IDProduct
		{
			get { return _idpRoduct; }
			set
			{
				if (_idpRoduct != value)
				{
					SendPropertyChanging();
					_idpRoduct = value;
					SendPropertyChanged("IDProduct");
				}
			}
		}

		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idsHop", Name = @"id_shop", DbType = @"int unsigned", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 IDShop
		{
			get { return _idsHop; }
			set
			{
				if (_idsHop != value)
				{
					SendPropertyChanging();
					_idsHop = value;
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
			// The name must match the property exactly for bound interfaces to refresh.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion // INotifyPropertyChanged Members
	}
}
