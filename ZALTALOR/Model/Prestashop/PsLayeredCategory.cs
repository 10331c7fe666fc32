/*
 * Maps one row with a key generated by the database, a category id, a shop id, an optional value
 * id and three unsigned settings: filter type, show limit and position. Only IDLayeredCategory is
 * marked as key, so nothing in this mapping stops two rows from sharing a category and shop. As
 * elsewhere, each setter raises PropertyChanging before and PropertyChanged after a real change
 * and stays silent on an equal value.
 */
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{ 
	[Table]
	public class PsLayeredCategory : INotifyPropertyChanging, INotifyPropertyChanged
	{


		#region FilterShowLimit

		private uint _filterShowLimit;

		/// <summary>
		/// Unsigned columns map to uint, so negative values cannot be assigned. The setter applies
		/// no range check, so 0 is stored as given.
		/// </summary>
		[Column      (Storage="_filterShowLimit", Name="filter_show_limit", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint FilterShowLimit
		{
			get { return _filterShowLimit; }
			set { if (_filterShowLimit != value) { SendPropertyChanging(); _filterShowLimit = value; SendPropertyChanged("FilterShowLimit"); } }
		}

		#endregion


		#region FilterType

		private uint _filterType;

		[Column      (Storage="_filterType", Name="filter_type", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint FilterType
		{
			get { return _filterType; }
			set { if (_filterType != value) { SendPropertyChanging(); _filterType = value; SendPropertyChanged("FilterType"); } }
		}

		#endregion


		#region IDCategory

		private uint _idCategory;

		[Column      (Storage="_idCategory", Name="id_category", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDCategory
		{
			get { return _idCategory; }
			set { if (_idCategory != value) { SendPropertyChanging(); _idCategory = value; SendPropertyChanged("IDCategory"); } }
		}

		#endregion


		#region IDLayeredCategory

		private uint _idLayeredCategory;

		/// <summary>
		/// The key sits in the middle of the class. LinqToDB finds it by the IsPrimaryKey flag, not
		/// by position, and skips it on insert because it is an identity column.
		/// </summary>
		[Column      (Storage="_idLayeredCategory", Name="id_layered_category", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDLayeredCategory
		{
			get { return _idLayeredCategory; }
			set { if (_idLayeredCategory != value) { SendPropertyChanging(); _idLayeredCategory = value; SendPropertyChanged("IDLayeredCategory"); } }
		}

		#endregion


		#region IDShop

		private uint _idShop;

		[Column      (Storage="_idShop", Name="id_shop", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDShop
		{
			get { return _idShop; }
			set { if (_idShop != value) { SendPropertyChanging(); _idShop = value; SendPropertyChanged("IDShop"); } }
		}

		#endregion


		#region IDValue

		private uint? _idValue;

		/// <summary>
		/// id_value is the only column here that may be null, hence uint?. Comparing null with a
		/// stored 0 counts as a change and raises both events.
		/// </summary>
		[Column      (Storage="_idValue", Name="id_value", DbType="int unsigned")]
		[DebuggerNonUserCode]
		public uint? IDValue
		{
			get { return _idValue; }
			set { if (_idValue != value) { SendPropertyChanging(); _idValue = value; SendPropertyChanged("IDValue"); } }
		}

		#endregion


		#region Position

		private uint _position;

		[Column      (Storage="_position", Name="position", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint Position
		{
			get { return _position; }
			// Setting Position from 3 to 3 raises nothing. Setting it from 3 to 4 raises
			// PropertyChanging, stores 4, then raises PropertyChanged with "Position".
			set { if (_position != value) { SendPropertyChanging(); _position = value; SendPropertyChanged("Position"); } }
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
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
