/*
 * Maps one page-view row within a visit to a LinqToDB table. The connection id, page id and start
 * time together form the key, and the end time is optional. Setters skip equal values, and
 * otherwise wrap the store in PropertyChanging before and PropertyChanged after.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsConnectionsPage : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private uint _idConnections;

		private uint _idPage;

		private System.Nullable<System.DateTime> _timeEnd;

		private System.DateTime _timeStart;

		public PsConnectionsPage()
		{
		}

		/// <summary>
		/// This is one of three key parts. The same connection and page may have several rows as
		/// long as their start times differ, for example one at 10:00:00 and another at 10:05:00.
		/// </summary>
		[Column(Storage="_idConnections", Name="id_connections", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDConnections
		{
			get
			{
				return this._idConnections;
			}
			set
			{
				if ((this._idConnections != value))
				{
					this.SendPropertyChanging();
					this._idConnections = value;
					this.SendPropertyChanged("IDConnections");
				}
			}
		}

		[Column(Storage="_idPage", Name="id_page", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDPage
		{
			get
			{
				return this._idPage;
			}
			set
			{
				if ((this._idPage != value))
				{
					this.SendPropertyChanging();
					this._idPage = value;
					this.SendPropertyChanged("IDPage");
				}
			}
		}

		/// <summary>
		/// May be null. The setter does not compare it with TimeStart, so an end before the start
		/// is stored as given.
		/// </summary>
		[Column(Storage="_timeEnd", Name="time_end", DbType="datetime")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<System.DateTime> TimeEnd
		{
			get
			{
				return this._timeEnd;
			}
			set
			{
				if ((this._timeEnd != value))
				{
					this.SendPropertyChanging();
					this._timeEnd = value;
					this.SendPropertyChanged("TimeEnd");
				}
			}
		}

		/// <summary>
		/// As part of the key, changing TimeStart on a loaded object changes which row an update or
		/// delete by key will match. DateTime equality here compares ticks only.
		/// </summary>
		[Column(Storage="_timeStart", Name="time_start", DbType="datetime", IsPrimaryKey=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.DateTime TimeStart
		{
			get
			{
				return this._timeStart;
			}
			set
			{
				if ((this._timeStart != value))
				{
					this.SendPropertyChanging();
					this._timeStart = value;
					this.SendPropertyChanged("TimeStart");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler handler = this.PropertyChanging;
			if ((handler != null))
			{
				handler(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ((handler != null))
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
