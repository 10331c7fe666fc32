/*
 * Maps a per-language row for an attribute group, keyed jointly by attribute group id and language
 * id. It carries an optional URL name and meta title, each sized at 128 characters by its column
 * type. The database generates neither key. Each setter acts only on a real change: it raises
 * PropertyChanging, writes the field, then raises PropertyChanged with its own name.
 */
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{ 
	[Table]
	public class PsLayeredIndexableAttributeGroupLangValue : INotifyPropertyChanging, INotifyPropertyChanged
	{


		#region IDAttributeGroup

		private int _idAttributeGroup;

		/// <summary>
		/// The two IsPrimaryKey columns form the row identity together. A key that is never
		/// assigned stays 0 and is written as 0 on insert.
		/// </summary>
		[Column      (Storage="_idAttributeGroup", Name="id_attribute_group", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public int IDAttributeGroup
		{
			get { return _idAttributeGroup; }
			set { if (_idAttributeGroup != value) { SendPropertyChanging(); _idAttributeGroup = value; SendPropertyChanged("IDAttributeGroup"); } }
		}

		#endregion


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


		#region MetaTitle

		private string _metaTitle;

		[Column      (Storage="_metaTitle", Name="meta_title", DbType="varchar(128)")]
		[DebuggerNonUserCode]
		public string MetaTitle
		{
			get { return _metaTitle; }
			set { if (_metaTitle != value) { SendPropertyChanging(); _metaTitle = value; SendPropertyChanged("MetaTitle"); } }
		}

		#endregion


		#region URLName

		private string _urlName;

		/// <summary>
		/// Both strings may be null. Setting null over null raises no events, while setting "" over
		/// null does.
		/// </summary>
		[Column      (Storage="_urlName", Name="url_name", DbType="varchar(128)")]
		[DebuggerNonUserCode]
		public string URLName
		{
			get { return _urlName; }
			set { if (_urlName != value) { SendPropertyChanging(); _urlName = value; SendPropertyChanged("URLName"); } }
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
		/// Being static, this one args object is shared by all instances and is created once,
		/// before the class is first used.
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
