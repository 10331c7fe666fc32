/*
 * Describes one cache server entry: an identity id, host address, port and weight, mapped for
 * LinqToDB through the private fields named by Storage. Setters fire PropertyChanging, store the
 * value, then fire PropertyChanged, and do nothing at all when the assigned value is already held.
 */
using System.ComponentModel;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsMemcachedServers : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idMemcachedServer;
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idMemcachedServer", Name="id_memcached_server", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint IDMemcachedServer
		{
			get
			{
				return this._idMemcachedServer;
			}
			set
			{
				if ((this._idMemcachedServer != value))
				{
					this.SendPropertyChanging();
					this._idMemcachedServer = value;
					this.SendPropertyChanged("IDMemcachedServer");
				}
			}
		}

		private string _ip;

		/// <summary>
		/// The host is kept as a varchar(254) string; the setter does no parsing or format check,
		/// so any text is stored.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_ip", Name="ip", DbType="varchar(254)", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public string IP
		{
			get
			{
				return this._ip;
			}
			set
			{
				if ((this._ip != value))
				{
					this.SendPropertyChanging();
					this._ip = value;
					this.SendPropertyChanged("IP");
				}
			}
		}

		private uint _port;

		/// <summary>
		/// Port is a uint, so anything from 0 to 4294967295 is accepted; the setter checks no
		/// range.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_port", Name="port", DbType="int unsigned", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint Port
		{
			get
			{
				return this._port;
			}
			set
			{
				if ((this._port != value))
				{
					this.SendPropertyChanging();
					this._port = value;
					this.SendPropertyChanged("Port");
				}
			}
		}

		private uint _weight;

		/// <summary>
		/// Weight is an unsigned number that defaults to 0; like Port it is compared numerically,
		/// so only a different number fires events.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_weight", Name="weight", DbType="int unsigned", CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCode()]
		public uint Weight
		{
			get
			{
				return this._weight;
			}
			set
			{
				if ((this._weight != value))
				{
					this.SendPropertyChanging();
					this._weight = value;
					this.SendPropertyChanged("Weight");
				}
			}
		}

		/// <summary>
		/// IP starts null, and Port and Weight start at 0 until they are set or loaded.
		/// </summary>
		public PsMemcachedServers()
		{
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Sends the property name the setter gives, for example "Port".
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#region Static members
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
		#endregion
	}
}
