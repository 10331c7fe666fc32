/*
 * Maps a saved layered-filter row: a key generated by the database, a name, a nullable text column
 * of filters, a category count and the date the row was added. System is imported for the DateTime
 * column. Setters raise PropertyChanging before and PropertyChanged after a real change, and stay
 * silent when the new value equals the old.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{ 
	[Table]
	public class PsLayeredFilter : INotifyPropertyChanging, INotifyPropertyChanged
	{


		#region DateAdd

		private DateTime _dateAdd;

		[Column      (Storage="_dateAdd", Name="date_add", DbType="datetime", CanBeNull=false)]
		[DebuggerNonUserCode]
		public DateTime DateAdd
		{
			get { return _dateAdd; }
			// DateTime != compares ticks only. Replacing a Local value with a Utc value of the
			// same ticks therefore raises no events and leaves the stored Kind unchanged.
			set { if (_dateAdd != value) { SendPropertyChanging(); _dateAdd = value; SendPropertyChanged("DateAdd"); } }
		}

		#endregion


		#region Filters

		private string _filters;

		/// <summary>
		/// Filters lacks CanBeNull=false, so the column admits null, unlike Name.
		/// </summary>
		[Column      (Storage="_filters", Name="filters", DbType="text")]
		[DebuggerNonUserCode]
		public string Filters
		{
			get { return _filters; }
			set { if (_filters != value) { SendPropertyChanging(); _filters = value; SendPropertyChanged("Filters"); } }
		}

		#endregion


		#region IDLayeredFilter

		private uint _idLayeredFilter;

		[Column      (Storage="_idLayeredFilter", Name="id_layered_filter", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDLayeredFilter
		{
			get { return _idLayeredFilter; }
			set { if (_idLayeredFilter != value) { SendPropertyChanging(); _idLayeredFilter = value; SendPropertyChanged("IDLayeredFilter"); } }
		}

		#endregion


		#region Name

		private string _name;

		/// <summary>
		/// The setter does not enforce varchar(64): a longer name reaches the database unchanged,
		/// and what happens then depends on the server.
		/// </summary>
		[Column      (Storage="_name", Name="name", DbType="varchar(64)", CanBeNull=false)]
		[DebuggerNonUserCode]
		public string Name
		{
			get { return _name; }
			set { if (_name != value) { SendPropertyChanging(); _name = value; SendPropertyChanged("Name"); } }
		}

		#endregion


		#region NCategories

		private uint _nCategories;

		/// <summary>
		/// NCategories is a stored count and is not computed from anything in this class, so
		/// whoever sets it keeps it in step.
		/// </summary>
		[Column      (Storage="_nCategories", Name="n_categories", DbType="int unsigned", CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint NCategories
		{
			get { return _nCategories; }
			set { if (_nCategories != value) { SendPropertyChanging(); _nCategories = value; SendPropertyChanged("NCategories"); } }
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
