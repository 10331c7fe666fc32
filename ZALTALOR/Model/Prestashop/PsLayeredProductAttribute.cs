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
		private UInt32	_idAttribute;		// int(10) unsigned, not null, PK
		/// <summary>
		/// IDAttributeGroup is outside the key, so a given attribute, product and shop holds
		/// exactly one group value.
		/// </summary>
		private UInt32	_idAttributeGroup;	// int(10) unsigned, not null
		private UInt32	_idProduct;			// int(10) unsigned, not null, PK
		private UInt32	_idShop;			// int(10) unsigned, not null, PK

		#region Properties
		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idAttribute", Name = @"id_attribute", DbType = @"int unsigned", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 IDAttribute
		{
			get { return _idAttribute; }
			set
			{
				// Assigning the value already held raises no events.
				if (_idAttribute != value)
				{
					// Changing comes before the write and Changed after it, so handlers see both
					// states.
					SendPropertyChanging();
					_idAttribute = value;
					SendPropertyChanged("IDAttribute");
				}
			}
		}

		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null
		/// </summary>	
		[Column(Storage = "_idAttributeGroup", Name = @"id_attribute_group", DbType = @"int unsigned", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 IDAttributeGroup
		{
			get { return _idAttributeGroup; }
			set
			{
				// A change of group is notified like any key field.
				if (_idAttributeGroup != value)
				{
					SendPropertyChanging();
					_idAttributeGroup = value;
					SendPropertyChanged("IDAttributeGroup");
				}
			}
		}

		/// <summary>
		/// Getter Type: uint<br />
		/// DB Type: int unsigned (None, 10) unsigned, not null, PK
		/// </summary>	
		[Column(Storage = "_idProduct", Name = @"id_product", DbType = @"int unsigned", IsPrimaryKey = true, CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public UInt32 IDProduct
		{
			get { return _idProduct; }
			set
			{
				if (_idProduct != value)
				{
					SendPropertyChanging();
					_idProduct = value;
					SendPropertyChanged("IDProduct");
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
