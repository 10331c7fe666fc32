/*
 * Maps a row pairing a server string with a getvar string under a database-generated key, and
 * raises change notifications from each setter. Each setter guards with an inequality test, so
 * repeated assignments of the same value stay silent. On a change, the order is changing event,
 * field write, then changed event carrying the property name.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.Table]
	public class PsSearchEngine : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private string _getvar;
		private uint _idSearchEngine;
		private string _server;

		/// <summary>
		/// This maps column getvar. The string passed to SendPropertyChanged repeats the property
		/// name, so renaming Getvar means changing that string too.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_getvar", Name="getvar", DbType="varchar(16)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public string Getvar
		{
			get
			{
				return _getvar;
			}
			set
			{
				if ((_getvar != value))
				{
					SendPropertyChanging();
					_getvar = value;
					SendPropertyChanged("Getvar");
				}
			}
		}

		/// <summary>
		/// The database assigns this identity key. Its uint type matches DbType int unsigned.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_idSearchEngine", Name="id_search_engine", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDSearchEngine
		{
			get
			{
				return _idSearchEngine;
			}
			set
			{
				if ((_idSearchEngine != value))
				{
					SendPropertyChanging();
					_idSearchEngine = value;
					SendPropertyChanged("IDSearchEngine");
				}
			}
		}

		/// <summary>
		/// The column is varchar(64) and non-nullable in the mapping. The setter checks neither
		/// length nor null.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_server", Name="server", DbType="varchar(64)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public string Server
		{
			get
			{
				return _server;
			}
			set
			{
				// String inequality is ordinal and case-sensitive, so changing only letter case
				// counts as a change and raises both events.
				if ((_server != value))
				{
					SendPropertyChanging();
					_server = value;
					SendPropertyChanged("Server");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
				PropertyChanging(this, emptyChangingEventArgs);
		}
		/// <summary>
		/// Each call allocates fresh event args. The changing path instead reuses a single static
		/// instance.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((PropertyChanged != null))
				PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		private static readonly global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs("");
	}
}
