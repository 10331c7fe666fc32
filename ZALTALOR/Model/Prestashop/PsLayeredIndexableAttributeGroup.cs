/*
 * Maps one attribute group row for LinqToDB, with an int key and a tinyint(1) column held as
 * sbyte. Setters raise PropertyChanging before writing the backing field and PropertyChanged after
 * it. They skip both when the value is unchanged, so assigning the current value notifies no one.
 */
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{ 
	/// <summary>
	/// One row per attribute group. The key is not generated, so inserting the same
	/// IDAttributeGroup twice collides on the key.
	/// </summary>
	[Table]
	public class PsLayeredIndexableAttributeGroup : INotifyPropertyChanging, INotifyPropertyChanged
	{


		#region IDAttributeGroup

		private int _idAttributeGroup;

		/// <summary>
		/// Signed int key: the setter passes negative values through without a check.
		/// </summary>
		[Column      (Storage="_idAttributeGroup", Name="id_attribute_group", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public int IDAttributeGroup
		{
			get { return _idAttributeGroup; }
			set { if (_idAttributeGroup != value) { SendPropertyChanging(); _idAttributeGroup = value; SendPropertyChanged("IDAttributeGroup"); } }
		}

		#endregion


		#region Indexable

		private sbyte _indexable;

		/// <summary>
		/// tinyint(1) read as sbyte: a number, not a bool.
		/// </summary>
		[Column      (Storage="_indexable", Name="indexable", DbType="tinyint(1)", CanBeNull=false)]
		[DebuggerNonUserCode]
		public sbyte Indexable
		{
			get { return _indexable; }
			// The setter does not limit the value to 0 or 1. Assigning 2 stores 2 and raises both
			// events, and any sbyte from -128 to 127 is accepted.
			set { if (_indexable != value) { SendPropertyChanging(); _indexable = value; SendPropertyChanged("Indexable"); } }
		}

		#endregion
		#region INotifyPropertyChanging
        
		public event PropertyChangingEventHandler    PropertyChanging;
		
		protected virtual void SendPropertyChanging()
		{
			var handler = PropertyChanging;
			if (handler != null) handler(this, emptyChangingEventArgs);
		}
		
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		#endregion
		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler     PropertyChanged;

		protected virtual void SendPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			// A new args object is built on every call and carries the name the setter passed,
			// such as "Indexable".
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
