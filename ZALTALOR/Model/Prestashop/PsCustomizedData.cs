/*
 * Maps a ps_customized_data row to a change-notifying object; each setter raises PropertyChanging,
 * writes its field and raises PropertyChanged only when the value differs. Rows are keyed by
 * id_customization, type and index together, and each carries a value string with a price and a
 * weight.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Database table <i>ps_customized_data</i>. 
	/// </summary>
	[Table()]
	public class PsCustomizedData : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint    _idCustomization; // int unsigned
		private int     _idModule;        // int(10)
		private int     _index;           // int(3)
		private decimal _price;           // decimal(20,6)
		private sbyte   _type;            // tinyint(1)
		private string  _value;           // varchar(255)
		private decimal _weight;          // decimal(20,6)

		#region Columns mapping
		/// <summary>
		/// One of three key columns; rows sharing an IDCustomization differ by Type and Index, so
		/// several entries can belong to the same customization id.
		/// </summary>
		[Column("id_customization", Storage="_idCustomization", IsPrimaryKey=true, CanBeNull=false, DbType = "int unsigned")]
		public uint IDCustomization { get { return _idCustomization; }
			set { if (_idCustomization != value) { SendPropertyChanging(); _idCustomization = value;  SendPropertyChanged("IDCustomization"); }}}

		[Column("id_module", Storage="_idModule", CanBeNull=false, DbType="int(10)")]
		public int IDModule { get { return _idModule; }
			set { if (_idModule != value) { SendPropertyChanging(); _idModule = value;  SendPropertyChanged("IDModule"); }}}

		/// <summary>
		/// The column is named index; int(3) only sets a display width, so the C# int holds the
		/// full int range.
		/// </summary>
		[Column("index", Storage="_index", IsPrimaryKey=true, CanBeNull=false, DbType="int(3)")]
		public int Index { get { return _index; }
			set { if (_index != value) { SendPropertyChanging(); _index = value;  SendPropertyChanged("Index"); }}}

		/// <summary>
		/// decimal(20,6) keeps six digits after the point, so 4.5 is stored as 4.500000; decimal
		/// equality is by value, so setting 4.500000 over 4.5 raises no events.
		/// </summary>
		[Column("price", Storage="_price", CanBeNull=false, DbType="decimal(20,6)")]
		public decimal Price { get { return _price; }
			set { if (_price != value) { SendPropertyChanging(); _price = value;  SendPropertyChanged("Price"); }}}

		[Column("type", Storage="_type", IsPrimaryKey=true, CanBeNull=false, DbType="tinyint(1)")]
		public sbyte Type { get { return _type; }
			set { if (_type != value) { SendPropertyChanging(); _type = value;  SendPropertyChanged("Type"); }}}

		[Column("value", Storage="_value", CanBeNull=false, DbType="varchar(255)")]
		public string Value { get { return _value; }
			set { if (_value != value) { SendPropertyChanging(); _value = value;  SendPropertyChanged("Value"); }}}

		[Column("weight", Storage="_weight", CanBeNull=false, DbType="decimal(20,6)")]
		public decimal Weight { get { return _weight; }
			set { if (_weight != value) { SendPropertyChanging(); _weight = value;  SendPropertyChanged("Weight"); }}}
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
		/// Shares one static args instance across all properties, so the changing event names no
		/// property.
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
