using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Table          : 'ps_layered_indexable_feature'
	/// Primary Key    : 'id_feature'
	/// Column count   : 2
	/// Foreign keys   : 0
	/// Simple props   : 2 
	/// Compose props  : 0 
	/// Enums          : 0 
	/// De.view comuns : 0 
	/// Views          : 0 
	/// </summary>
	[Table]
	public class PsLayeredIndexableFeature : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance, so PropertyChanging carries an empty property name for every
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs		emptyChangingEventArgs	= new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Row of ps_layered_indexable_feature, keyed by IDFeature alone, so each feature has one
		/// indexable setting.
		/// </summary>
		private Int32	_idFeature;			// int(10) unsigned, not null, PK
		/// <summary>
		/// SByte matches the signed tinyint column, with a range of -128 to 127.
		/// </summary>
		private SByte	_indexable;			// tinyint(1), not null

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
		/// Getter Type: sbyte<br />
		/// DB Type: tinyint (1, 3)
		/// </summary>	
		[Column(Storage = "_indexable", Name = @"indexable", DbType = @"tinyint(1)", CanBeNull = false, IsIdentity = false)]
		[DebuggerNonUserCode]
		public SByte Indexable
		{
			get { return _indexable; }
			set
			{
				// Equal values raise no events.
				if (_indexable != value)
				{
					// Changing is raised before the write and Changed after it, so handlers can
					// compare the old and new values.
					SendPropertyChanging();
					_indexable = value;
					SendPropertyChanged("Indexable");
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
			// Skipped when nobody has subscribed.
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
			// A new PropertyChangedEventArgs is created for each change because it carries the
			// property name.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion // INotifyPropertyChanged Members
	}
}
