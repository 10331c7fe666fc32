using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Where a connection came from: referrer, request URI and search keywords.
	/// </summary>
	[Table]
	public class PsConnectionsSource: INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.DateTime _dateAdd;

		private string _httprEferEr;

		private uint _idcOnnections;

		private uint _idcOnnectionsSource;

		private string _keywords;

		private string _requestUri;

		public PsConnectionsSource()
		{
		}

		[Column(Storage="_dateAdd", Name="date_add", DbType="datetime", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public System.DateTime DateAdd
		{
			get
			{
				return this._dateAdd;
			}
			set
			{
				if ((this._dateAdd != value))
				{
					this.SendPropertyChanging();
					this._dateAdd = value;
					this.SendPropertyChanged("DateAdd");
				}
			}
		}

		[Column(Storage="_httprEferEr", Name="http_referer", DbType="varchar(255)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string HTTPReferER
		{
			get
			{
				return this._httprEferEr;
			}
			set
			{
				if ((this._httprEferEr != value))
				{
					this.SendPropertyChanging();
					this._httprEferEr = value;
					this.SendPropertyChanged("HTTPReferER");
				}
			}
		}

		/// <summary>
		/// Not part of the key, so this mapping lets several source rows point to the same
		/// connection.
		/// </summary>
		[Column(Storage="_idcOnnections", Name="id_connections", DbType="int unsigned", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDConnections
		{
			get
			{
				return this._idcOnnections;
			}
			set
			{
				if ((this._idcOnnections != value))
				{
					this.SendPropertyChanging();
					this._idcOnnections = value;
					this.SendPropertyChanged("IDConnections");
				}
			}
		}

		/// <summary>
		/// The database generates this key on insert. It is 0 on a new object until it is read
		/// back.
		/// </summary>
		[Column(Storage="_idcOnnectionsSource", Name="id_connections_source", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDConnectionsSource
		{
			get
			{
				return this._idcOnnectionsSource;
			}
			set
			{
				if ((this._idcOnnectionsSource != value))
				{
					this.SendPropertyChanging();
					this._idcOnnectionsSource = value;
					this.SendPropertyChanged("IDConnectionsSource");
				}
			}
		}

		/// <summary>
		/// Nullable and capped at 255 characters by the column, like the referrer and the request
		/// URI.
		/// </summary>
		[Column(Storage="_keywords", Name="keywords", DbType="varchar(255)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string Keywords
		{
			get
			{
				return this._keywords;
			}
			set
			{
				if ((this._keywords != value))
				{
					this.SendPropertyChanging();
					this._keywords = value;
					this.SendPropertyChanged("Keywords");
				}
			}
		}

		[Column(Storage="_requestUri", Name="request_uri", DbType="varchar(255)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string RequestUri
		{
			get
			{
				return this._requestUri;
			}
			set
			{
				// String comparison is ordinal, so a change of case alone counts as a change, and
				// so does null versus an empty string.
				if ((this._requestUri != value))
				{
					this.SendPropertyChanging();
					this._requestUri = value;
					this.SendPropertyChanged("RequestUri");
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
