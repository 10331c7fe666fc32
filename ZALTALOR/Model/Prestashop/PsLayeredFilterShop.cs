/*
 * Maps one row that links a layered filter to a shop for LinqToDB, keeping both key parts in
 * private fields that the column attributes name as storage. Each setter compares the new value
 * with the stored one and, only when they differ, raises PropertyChanging, writes the field, then
 * raises PropertyChanged with the property name.
 */
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{ 
	/// <summary>
	/// Links a filter to a shop. The composite key (IDLayeredFilter, IDShop) allows each pair once.
	/// </summary>
	[Table]
	public class PsLayeredFilterShop : INotifyPropertyChanging, INotifyPropertyChanged
	{


		#region IDLayeredFilter

		private uint _idLayeredFilter;

		/// <summary>
		/// Not an identity column, so the caller copies the filter id in before insert.
		/// </summary>
		[Column      (Storage="_idLayeredFilter", Name="id_layered_filter", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDLayeredFilter
		{
			get { return _idLayeredFilter; }
			set { if (_idLayeredFilter != value) { SendPropertyChanging(); _idLayeredFilter = value; SendPropertyChanged("IDLayeredFilter"); } }
		}

		#endregion


		#region IDShop

		private uint _idShop;

		/// <summary>
		/// Like IDLayeredFilter, this key part is not generated, so a record left unset carries 0
		/// here.
		/// </summary>
		[Column      (Storage="_idShop", Name="id_shop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDShop
		{
			get { return _idShop; }
			set { if (_idShop != value) { SendPropertyChanging(); _idShop = value; SendPropertyChanged("IDShop"); } }
		}

		#endregion
		#region INotifyPropertyChanging
        
		public event PropertyChangingEventHandler    PropertyChanging;
		
		/// <summary>
		/// Runs before the field is written, so a listener can still read the old value from the
		/// record.
		/// </summary>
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
			// A new args object is built on every call, holding the name passed by the setter.
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
