/*
 * Maps a row of ps_tab_advice for LinqToDB, a link table whose whole primary key is the pair of
 * advice id and tab id. Both setters raise PropertyChanging before and PropertyChanged after
 * storing a different value, and stay silent when the value is unchanged.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	[Table("ps_tab_advice")]
	public class PsTabAdvice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsTabAdvice()
		{
		}
		
		#region IDAdvice

		int _idAdvice;
		
		[Column("id_advice", Storage="_idAdvice", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDAdvice
		{
			get
			{
				return _idAdvice;
			}
			set
			{
                // Equal values return early, so assigning 5 over 5 raises neither event.
                if (_idAdvice != value)
				{
					SendPropertyChanging();
					_idAdvice = value;
					SendPropertyChanged("IDAdvice");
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
		
		public event PropertyChangingEventHandler  PropertyChanging;
		public event PropertyChangedEventHandler   PropertyChanged;

        /// <summary>
        /// Every changing notification reuses one static args object with an empty property name,
        /// so handlers cannot tell which property is about to change; only PropertyChanged carries
        /// the name.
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
