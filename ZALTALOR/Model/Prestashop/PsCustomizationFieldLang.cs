/*
 * Maps a ps_customization_field_lang row to a change-notifying object holding one name per
 * combination of customization field, language and shop. Those three ids form the composite
 * primary key, and the name is a non-null varchar(255).
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Database table <i>ps_customization_field_lang</i>. 
	/// </summary>
	[Table()]
	public class PsCustomizationFieldLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint   _idCustomizationField; // int unsigned
		private uint   _idLang;               // int unsigned
		private uint   _idShop;               // int unsigned
		private string _name;                 // varchar(255)

		#region Columns mapping
		/// <summary>
		/// First of three key columns; a row is identified only by field, language and shop
		/// together, so two objects with the same field id but different IDLang stand for different
		/// rows.
		/// </summary>
		[Column("id_customization_field", Storage="_idCustomizationField", IsPrimaryKey=true, CanBeNull=false, DbType="int unsigned")]
		public uint IDCustomizationField { get { return _idCustomizationField; }
			set { if (_idCustomizationField != value) { SendPropertyChanging(); _idCustomizationField = value;  SendPropertyChanged("IDCustomizationField"); }}}

		[Column("id_lang", Storage="_idLang", IsPrimaryKey=true, CanBeNull=false, DbType="int unsigned")]
		public uint IDLang { get { return _idLang; }
			set { if (_idLang != value) { SendPropertyChanging(); _idLang = value;  SendPropertyChanged("IDLang"); }}}

		[Column("id_shop", Storage="_idShop", IsPrimaryKey=true, CanBeNull=false, DbType="int unsigned")]
		public uint IDShop { get { return _idShop; }
			set { if (_idShop != value) { SendPropertyChanging(); _idShop = value;  SendPropertyChanged("IDShop"); }}}

		[Column("name", Storage="_name", CanBeNull=false, DbType="varchar(255)")]
		public string Name { get { return _name; }
			// String comparison is by content, so setting the same text again raises no events;
			// the setter does not check the 255-character limit.
			set { if (_name != value) { SendPropertyChanging(); _name = value;  SendPropertyChanged("Name"); }}}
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

		/// <summary>
		/// Sends fresh args naming the changed property, for example "Name", after the backing
		/// field already holds the new value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			var handler = PropertyChanged;

			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
