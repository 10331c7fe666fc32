/*
 * Maps a ps_customization_field row to an object with five column properties that raise
 * PropertyChanging before and PropertyChanged after each real change. id_customization_field is
 * the identity primary key. The other four columns are non-null, and the three tinyint(1) columns
 * are held as signed bytes.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Database table <i>ps_customization_field</i>. 
	/// </summary>
	[Table()]
	public class PsCustomizationField : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint  _idCustomizationField; // int unsigned
		private uint  _idProduct;            // int unsigned
		/// <summary>
		/// Signed bytes from tinyint(1): the setters accept -128 to 127, so nothing here limits
		/// IsModule, Required or Type to 0 and 1.
		/// </summary>
		private sbyte _isModule;             // tinyint(1)
		private sbyte _required;             // tinyint(1)
		private sbyte _type;                 // tinyint(1)

		#region Columns mapping
		/// <summary>
		/// Identity primary key, so the database supplies the value and it alone identifies the
		/// row.
		/// </summary>
		[Column("id_customization_field", Storage="_idCustomizationField", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false, DbType = "int unsigned")]
		public uint IDCustomizationField { get { return _idCustomizationField; }
			set { if (_idCustomizationField != value) { SendPropertyChanging(); _idCustomizationField = value;  SendPropertyChanged("IDCustomizationField"); }}}

		/// <summary>
		/// Unsigned here, while PsCustomization.IDProduct is a signed int, so comparing the two
		/// needs a conversion.
		/// </summary>
		[Column("id_product", Storage="_idProduct", CanBeNull=false, DbType="int unsigned")]
		public uint IDProduct { get { return _idProduct; }
			set { if (_idProduct != value) { SendPropertyChanging(); _idProduct = value;  SendPropertyChanged("IDProduct"); }}}

		[Column("is_module", Storage="_isModule", CanBeNull=false, DbType="tinyint(1)")]
		public sbyte IsModule { get { return _isModule; }
			set { if (_isModule != value) { SendPropertyChanging(); _isModule = value;  SendPropertyChanged("IsModule"); }}}

		[Column("required", Storage="_required", CanBeNull=false, DbType="tinyint(1)")]
		public sbyte Required { get { return _required; }
			set { if (_required != value) { SendPropertyChanging(); _required = value;  SendPropertyChanged("Required"); }}}

		[Column("type", Storage="_type", CanBeNull=false, DbType="tinyint(1)")]
		public sbyte Type { get { return _type; }
			set { if (_type != value) { SendPropertyChanging(); _type = value;  SendPropertyChanged("Type"); }}}
		#endregion

		#region INotifyPropertyChanging Members

		/// <summary>
		/// Occurs before a property value is changed.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Empty changing event args instance. Optimization to reduce number of argument instances.
		/// </summary>
		private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Sends the shared empty-name args, so changing handlers know only that some column of
		/// this row is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging() 
		{
			var handler = PropertyChanging;
			if (handler != null)
				handler(this, emptyChangingEventArgs);
		}

		#endregion

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Occurs after a property value is changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanged(String propertyName)
		{
			var handler = PropertyChanged;

			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
