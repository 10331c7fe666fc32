/*
 * Maps a ps_date_range row, an identity id with start and end datetimes, to an object that raises
 * PropertyChanging before and PropertyChanged after any change to a column.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Database table <i>ps_date_range</i>. 
	/// </summary>
	[Table()]
	public class PsDateRange : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint     _idDateRange; // int unsigned
		private DateTime _timeEnd;     // datetime
		private DateTime _timeStart;   // datetime

		#region Columns mapping
		/// <summary>
		/// Identity primary key, so the database assigns the value and it identifies the row.
		/// </summary>
		[Column("id_date_range", Storage="_idDateRange", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false, DbType="int unsigned")]
		public uint IDDateRange { get { return _idDateRange; }
			set { if (_idDateRange != value) { SendPropertyChanging(); _idDateRange = value;  SendPropertyChanged("IDDateRange"); }}}

		[Column("time_end", Storage="_timeEnd", CanBeNull=false, DbType="datetime")]
		public DateTime TimeEnd { get { return _timeEnd; }
			set { if (_timeEnd != value) { SendPropertyChanging(); _timeEnd = value;  SendPropertyChanged("TimeEnd"); }}}

		/// <summary>
		/// Each setter checks only its own field and nothing here compares TimeStart with TimeEnd,
		/// so callers setting both decide their order; DateTime equality ignores Kind, so a Utc and
		/// a Local value with the same ticks raise no events.
		/// </summary>
		[Column("time_start", Storage="_timeStart", CanBeNull=false, DbType="datetime")]
		public DateTime TimeStart { get { return _timeStart; }
			set { if (_timeStart != value) { SendPropertyChanging(); _timeStart = value;  SendPropertyChanged("TimeStart"); }}}
		#endregion

		#region INotifyPropertyChanging Members

		/// <summary>
		/// Occurs before a property value is changed.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Empty changing event args instance. Optimization to reduce number of argument instances.
		/// </summary>
		private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		protected virtual void SendPropertyChanging() 
		{
			var handler = PropertyChanging;
			if (handler != null)
				handler(this, emptyChangingEventArgs);
		}

		#endregion

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Occurs after a property value is changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Reports the name literal passed by the setter, so renaming TimeStart or TimeEnd means
		/// changing that string too.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			var handler = PropertyChanged;

			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
