using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{ 
	/// <summary>
	/// Per-language values for an attribute group. The composite key (IDAttributeGroup, IDLang)
	/// allows one row per group and language, and neither part is generated.
	/// </summary>
	[Table]
	public class PsLayeredIndexableAttributeGroupLangValue : INotifyPropertyChanging, INotifyPropertyChanged
	{


		#region IDAttributeGroup

		private int _idaTtributeGroup;

		[Column      (Storage="_idaTtributeGroup", Name="id_attribute_group", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public int IDAttributeGroup
		{
			get { return _idaTtributeGroup; }
			set { if (_idaTtributeGroup != value) { SendPropertyChanging(); _idaTtributeGroup = value; SendPropertyChanged("IDAttributeGroup"); } }
		}

		#endregion


		#region IDLang

		private int _idlAng;

		[Column      (Storage="_idlAng", Name="id_lang", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public int IDLang
		{
			get { return _idlAng; }
			set { if (_idlAng != value) { SendPropertyChanging(); _idlAng = value; SendPropertyChanged("IDLang"); } }
		}

		#endregion


		#region MetaTitle

		private string _metaTitle;

		/// <summary>
		/// Nullable varchar(128), unlike the two key columns.
		/// </summary>
		[Column      (Storage="_metaTitle", Name="meta_title", DbType="varchar(128)")]
		[DebuggerNonUserCode]
		public string MetaTitle
		{
			get { return _metaTitle; }
			set { if (_metaTitle != value) { SendPropertyChanging(); _metaTitle = value; SendPropertyChanged("MetaTitle"); } }
		}

		#endregion


		#region URLName

		private string _urlnAme;

		/// <summary>
		/// Same limits as MetaTitle: up to 128 characters, and null is allowed.
		/// </summary>
		[Column      (Storage="_urlnAme", Name="url_name", DbType="varchar(128)")]
		[DebuggerNonUserCode]
		public string URLName
		{
			get { return _urlnAme; }
			// Null counts as a value of its own here, so replacing text with null, or null with
			// text, raises both events.
			set { if (_urlnAme != value) { SendPropertyChanging(); _urlnAme = value; SendPropertyChanged("URLName"); } }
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
