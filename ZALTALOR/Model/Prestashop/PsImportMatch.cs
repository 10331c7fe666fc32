/*
 * Maps one row of an import-match table to a LinqToDB entity, with each of its four columns behind
 * a notifying property. Every setter follows the same order: it compares the new value with the
 * stored field, raises PropertyChanging, writes the field, then raises PropertyChanged with the
 * property name. Assigning an equal value raises nothing.
 */
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{ 
	[Table]
	public class PsImportMatch : INotifyPropertyChanging, INotifyPropertyChanged
	{


		#region IDImportMatch

		private int _idImportMatch;

		/// <summary>
		/// IsIdentity marks the key as generated by the database, so LinqToDB leaves it out of
		/// inserts, and Storage points the mapper at the backing field.
		/// </summary>
		[Column      (Storage="_idImportMatch", Name="id_import_match", DbType="int(10)", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public int IDImportMatch
		{
			get { return _idImportMatch; }
			set { if (_idImportMatch != value) { SendPropertyChanging(); _idImportMatch = value; SendPropertyChanged("IDImportMatch"); } }
		}

		#endregion


		#region Match

		private string _match;

		[Column      (Storage="_match", Name="match", DbType="text", CanBeNull=false)]
		[DebuggerNonUserCode]
		public string Match
		{
			get { return _match; }
			set { if (_match != value) { SendPropertyChanging(); _match = value; SendPropertyChanged("Match"); } }
		}

		#endregion


		#region Name

		private string _name;

		[Column      (Storage="_name", Name="name", DbType="varchar(32)", CanBeNull=false)]
		[DebuggerNonUserCode]
		public string Name
		{
			get { return _name; }
			set { if (_name != value) { SendPropertyChanging(); _name = value; SendPropertyChanged("Name"); } }
		}

		#endregion


		#region Skip

		private int _skip;

		/// <summary>
		/// In MySQL, int(2) is only a display width and does not narrow the int range the column
		/// stores.
		/// </summary>
		[Column      (Storage="_skip", Name="skip", DbType="int(2)", CanBeNull=false)]
		[DebuggerNonUserCode]
		public int Skip
		{
			get { return _skip; }
			set { if (_skip != value) { SendPropertyChanging(); _skip = value; SendPropertyChanged("Skip"); } }
		}

		#endregion
		#region INotifyPropertyChanging
        
		public event PropertyChangingEventHandler    PropertyChanging;
		
		protected virtual void SendPropertyChanging()
		{
			var handler = PropertyChanging;
			if (handler != null) handler(this, emptyChangingEventArgs);
		}
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging call, so
		/// handlers learn that this row is about to change but not which column.
		/// </summary>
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
