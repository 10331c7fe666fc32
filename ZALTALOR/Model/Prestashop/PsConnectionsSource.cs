/*
 * Maps one referral-source row to a LinqToDB table. Each row has its own generated key and points
 * at a visit through IDConnections, along with the referrer, the request path, search keywords and
 * a time. Setters compare before writing and raise PropertyChanging and PropertyChanged only
 * around a real change.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsConnectionsSource: INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.DateTime _dateAdd;

		private string _httpReferer;

		private uint _idConnections;

		private uint _idConnectionsSource;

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

		/// <summary>
		/// Optional and limited to 255 characters by the column; the setter neither checks nor
		/// shortens the string.
		/// </summary>
		[Column(Storage="_httpReferer", Name="http_referer", DbType="varchar(255)")]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string HTTPReferer
		{
			get
			{
				return this._httpReferer;
			}
			set
			{
				if ((this._httpReferer != value))
				{
					this.SendPropertyChanging();
					this._httpReferer = value;
					this.SendPropertyChanged("HTTPReferer");
				}
			}
		}

		/// <summary>
		/// Not part of the key, so many source rows may share one connection id; nothing here
		/// checks that the id exists.
		/// </summary>
		[Column(Storage="_idConnections", Name="id_connections", DbType="int unsigned", CanBeNull=false)]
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

		/// <summary>
		/// The sole key, generated by the database through IsIdentity, so two rows with identical
		/// data still get distinct ids.
		/// </summary>
		[Column(Storage="_idConnectionsSource", Name="id_connections_source", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDConnectionsSource
		{
			get
			{
				return this._idConnectionsSource;
			}
			set
			{
				if ((this._idConnectionsSource != value))
				{
					this.SendPropertyChanging();
					this._idConnectionsSource = value;
					this.SendPropertyChanged("IDConnectionsSource");
				}
			}
		}

		/// <summary>
		/// Optional text of up to 255 characters. Null and "" differ under the string comparison,
		/// so switching between them raises events.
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

		/// <summary>
		/// Stored as plain text of up to 255 characters; no URI parsing or validation happens in
		/// the setter.
		/// </summary>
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

		/// <summary>
		/// A new args object is built per call, carrying the literal name each setter passes, which
		/// must match its property name.
		/// </summary>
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
