/*
 * Maps a per-language text row keyed jointly by info id and language id, and LinqToDB treats the
 * two IsPrimaryKey columns together as the row identity. Neither is an identity column, so both
 * values come from the caller and default to 0 if never set.
 */
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{ 
	[Table]
	public class PsInfoLang : INotifyPropertyChanging, INotifyPropertyChanged
	{


		#region IDInfo

		private uint _idInfo;

		[Column      (Storage="_idInfo", Name="id_info", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDInfo
		{
			get { return _idInfo; }
			set { if (_idInfo != value) { SendPropertyChanging(); _idInfo = value; SendPropertyChanged("IDInfo"); } }
		}

		#endregion


		#region IDLang

		private uint _idLang;

		[Column      (Storage="_idLang", Name="id_lang", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDLang
		{
			get { return _idLang; }
			set { if (_idLang != value) { SendPropertyChanging(); _idLang = value; SendPropertyChanged("IDLang"); } }
		}

		#endregion


		#region Text

		private string _text;

		/// <summary>
		/// The text column is declared non-null, but the setter accepts null. Strings are compared
		/// by value, so reassigning equal text raises no events.
		/// </summary>
		[Column      (Storage="_text", Name="text", DbType="text", CanBeNull=false)]
		[DebuggerNonUserCode]
		public string Text
		{
			get { return _text; }
			set { if (_text != value) { SendPropertyChanging(); _text = value; SendPropertyChanged("Text"); } }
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

		/// <summary>
		/// PropertyChanged gets a fresh args object naming the changed property, unlike the shared
		/// nameless args used for PropertyChanging.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
