/*
 * Maps a link row that pairs a language with a shop. The row holds no data beyond its composite
 * key of two signed ints, and each key setter notifies subscribers only when the value actually
 * differs.
 */
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{ 
	[Table]
	public class PsLangShop : INotifyPropertyChanging, INotifyPropertyChanged
	{


		#region IDLang

		private int _idLang;

		[Column      (Storage="_idLang", Name="id_lang", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public int IDLang
		{
			get { return _idLang; }
			set { if (_idLang != value) { SendPropertyChanging(); _idLang = value; SendPropertyChanged("IDLang"); } }
		}

		#endregion


		#region IDShop

		private int _idShop;

		/// <summary>
		/// Both columns carry IsPrimaryKey, so a row is identified by the pair. Changing either key
		/// on a loaded object changes which row a later update by key addresses.
		/// </summary>
		[Column      (Storage="_idShop", Name="id_shop", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public int IDShop
		{
			get { return _idShop; }
			set { if (_idShop != value) { SendPropertyChanging(); _idShop = value; SendPropertyChanged("IDShop"); } }
		}

		#endregion
		#region INotifyPropertyChanging
        
		public event PropertyChangingEventHandler    PropertyChanging;
		
		/// <summary>
		/// SendPropertyChanging is virtual, so a subclass can replace how the before-change notice
		/// is raised.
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
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
