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
		/// <summary>
		/// The three ids together form the key, giving one name per field, language and shop. None
		/// is an identity, so all three must be set before an insert.
		/// </summary>
		private uint   _idcUstomizationField; // int unsigned
		private uint   _idlAng;               // int unsigned
		private uint   _idsHop;               // int unsigned
		private string _name;                 // varchar(255)

		#region Columns mapping
		[Column("id_customization_field", Storage="_idcUstomizationField", IsPrimaryKey=true, CanBeNull=false, DbType="int unsigned")]
		public uint IDCustomizationField { get { return _idcUstomizationField; }
			set { if (_idcUstomizationField != value) { SendPropertyChanging(); _idcUstomizationField = value;  SendPropertyChanged("IDCustomizationField"); }}}

		[Column("id_lang", Storage="_idlAng", IsPrimaryKey=true, CanBeNull=false, DbType="int unsigned")]
		public uint IDLang { get { return _idlAng; }
			set { if (_idlAng != value) { SendPropertyChanging(); _idlAng = value;  SendPropertyChanged("IDLang"); }}}

		[Column("id_shop", Storage="_idsHop", IsPrimaryKey=true, CanBeNull=false, DbType="int unsigned")]
		public uint IDShop { get { return _idsHop; }
			set { if (_idsHop != value) { SendPropertyChanging(); _idsHop = value;  SendPropertyChanged("IDShop"); }}}

		/// <summary>
		/// Mapped as required, up to 255 characters.
		/// </summary>
		[Column("name", Storage="_name", CanBeNull=false, DbType="varchar(255)")]
		public string Name { get { return _name; }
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

		protected virtual void SendPropertyChanged(String propertyName)
		{
			var handler = PropertyChanged;

			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
