using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Link row between an advice and a tab. Both ids form the key, so a pair appears once, and
	/// updates or deletes match on both. Neither column is an identity, so both must be set before
	/// insert.
	/// </summary>
	[Table("ps_tab_advice")]
	public class PsTabAdvice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsTabAdvice()
		{
		}
		
		#region IDAdvice

		int _idaDvice;
		
		[Column("id_advice", Storage="_idaDvice", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDAdvice
		{
			get
			{
				return _idaDvice;
			}
			set
			{
                // No events when the value is unchanged. Changing fires before the write.
                if (_idaDvice != value)
				{
					SendPropertyChanging();
					_idaDvice = value;
					SendPropertyChanged("IDAdvice");
				}
			}
		}
		
		#endregion
		
		#region IDTab

		int _idtAb;
		
		[Column("id_tab", Storage="_idtAb", DbType="int", IsPrimaryKey=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public int IDTab
		{
			get
			{
				return _idtAb;
			}
			set
			{
                if (_idtAb != value)
				{
					SendPropertyChanging();
					_idtAb = value;
					SendPropertyChanged("IDTab");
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
