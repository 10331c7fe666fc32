/*
 * Maps a row of ps_tab_lang for LinqToDB: a composite key of id_lang and id_tab plus a required
 * name. Every setter follows one pattern. It skips when the new value equals the field; otherwise
 * it raises PropertyChanging, assigns, and raises PropertyChanged with the property name.
 * Listeners therefore see the old value, then the new one, in that order.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	[Table("ps_tab_lang")]
	public class PsTabLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsTabLang()
		{
		}
		
		#region IDLang

		int _idLang;
		
		[Column("id_lang", Storage="_idLang", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDLang
		{
			get
			{
				return _idLang;
			}
			set
			{
                if (_idLang != value)
				{
					SendPropertyChanging();
					_idLang = value;
					SendPropertyChanged("IDLang");
				}
			}
		}
		
		#endregion
		
		#region IDTab

		int _idTab;
		
		[Column("id_tab", Storage="_idTab", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDTab
		{
			get
			{
				return _idTab;
			}
			set
			{
                if (_idTab != value)
				{
					SendPropertyChanging();
					_idTab = value;
					SendPropertyChanged("IDTab");
				}
			}
		}
		
		#endregion
		
		#region Name

		string _name;
		
		/// <summary>
		/// CanBeNull=false and varchar(128) describe the column only; the setter accepts null or
		/// longer strings, and whether they are rejected is left to the database.
		/// </summary>
		[Column("name", Storage="_name", DbType="varchar(128)", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
                // String != compares contents, so assigning an equal but distinct string instance
                // raises no events.
                if (_name != value)
				{
					SendPropertyChanging();
					_name = value;
					SendPropertyChanged("Name");
				}
			}
		}
		
		#endregion
		
		public event PropertyChangingEventHandler  PropertyChanging;
		public event PropertyChangedEventHandler   PropertyChanged;

        protected virtual void SendPropertyChanging()
		{
            if (PropertyChanging != null)
                PropertyChanging(this, emptyChangingEventArgs);
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
