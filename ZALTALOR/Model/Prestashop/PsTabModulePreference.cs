/*
 * Maps a row of ps_tab_module_preference for LinqToDB, holding an employee id, a tab id and a
 * module name under its own generated key. Its setters share one notification sequence: compare
 * with the field, and only on a difference raise PropertyChanging, store, then raise
 * PropertyChanged naming the property. None of the employee, tab or module columns is part of the
 * key, so nothing here makes their combination unique.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	[Table("ps_tab_module_preference")]
	public class PsTabModulePreference : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsTabModulePreference()
		{
		}
		
		#region IDEmployee

		int _idEmployee;
		
		[Column("id_employee", Storage="_idEmployee", DbType="int", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDEmployee
		{
			get
			{
				return _idEmployee;
			}
			set
			{
                if (_idEmployee != value)
				{
					SendPropertyChanging();
					_idEmployee = value;
					SendPropertyChanged("IDEmployee");
				}
			}
		}
		
		#endregion
		
		#region IDTab

		int _idTab;
		
		[Column("id_tab", Storage="_idTab", DbType="int", CanBeNull=false)]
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
		
		#region IDTabModulePreference

		int _idTabModulePreference;
		
		/// <summary>
		/// The only primary key column, and an identity, so the database assigns it on insert. A
		/// new object's default of 0 is not a stored id until a value is read back.
		/// </summary>
		[Column("id_tab_module_preference", Storage="_idTabModulePreference", DbType="int", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDTabModulePreference
		{
			get
			{
				return _idTabModulePreference;
			}
			set
			{
                if (_idTabModulePreference != value)
				{
					SendPropertyChanging();
					_idTabModulePreference = value;
					SendPropertyChanged("IDTabModulePreference");
				}
			}
		}
		
		#endregion
		
		#region Module

		string _module;
		
		/// <summary>
		/// Holds the raw module string, declared up to 255 characters; the setter does no trimming
		/// or length check.
		/// </summary>
		[Column("module", Storage="_module", DbType="varchar(255)", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public string Module
		{
			get
			{
				return _module;
			}
			set
			{
                if (_module != value)
				{
					SendPropertyChanging();
					_module = value;
					SendPropertyChanged("Module");
				}
			}
		}
		
		#endregion
		
		public event PropertyChangingEventHandler  PropertyChanging;
		public event PropertyChangedEventHandler   PropertyChanged;

        /// <summary>
        /// Raises PropertyChanging with a shared args object whose property name is empty. Because
        /// the method is virtual, derived classes can override it.
        /// </summary>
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
