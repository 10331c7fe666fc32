/*
 * Maps a shop URL row: an identity key, the owning shop id, two domain strings, two URI path
 * strings and two tinyint(1) flags. Setters notify listeners through PropertyChanging and
 * PropertyChanged only when the assigned value differs from the stored one; an equal assignment
 * does nothing. Column names and SQL types come from the ColumnAttribute on each property, while
 * Storage names the private field that backs that column.
 */
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public class PsShopUrl: INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Both sbyte flag fields start at 0 on a new instance.
		/// </summary>
		private sbyte _active;
		private string _domain;
		private string _domainSsl;
		/// <summary>
		/// Holds the id_shop value; nothing in this class checks that it refers to an existing
		/// shop.
		/// </summary>
		private uint _idShop;
		private uint _idShopURL;
		private sbyte _main;
		private string _physicalUri;
		private string _virtualUri;
		public PsShopUrl()
		{
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_active", Name = "active", DbType = "tinyint(1)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public sbyte Active
		{
			get
			{
				return _active;
			}
			set
			{
				if ((_active != value))
				{
					SendPropertyChanging();
					_active = value;
					SendPropertyChanged("Active");
				}
			}
		}
		/// <summary>
		/// Domain and DomainSsl are separate columns of the same varchar(150) type; setting one
		/// never changes the other.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_domain", Name = "domain", DbType = "varchar(150)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string Domain
		{
			get
			{
				return _domain;
			}
			set
			{
				if ((_domain != value))
				{
					SendPropertyChanging();
					_domain = value;
					SendPropertyChanged("Domain");
				}
			}
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_domainSsl", Name = "domain_ssl", DbType = "varchar(150)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string DomainSsl
		{
			get
			{
				return _domainSsl;
			}
			set
			{
				if ((_domainSsl != value))
				{
					SendPropertyChanging();
					_domainSsl = value;
					SendPropertyChanged("DomainSsl");
				}
			}
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDShop
		{
			get
			{
				return _idShop;
			}
			set
			{
				if ((_idShop != value))
				{
					SendPropertyChanging();
					_idShop = value;
					SendPropertyChanged("IDShop");
				}
			}
		}
		/// <summary>
		/// Identity primary key assigned by the database on insert; uint matches the int unsigned
		/// column range of 0 to 4294967295.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idShopURL", Name = "id_shop_url", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDShopURL
		{
			get
			{
				return _idShopURL;
			}
			set
			{
				if ((_idShopURL != value))
				{
					SendPropertyChanging();
					_idShopURL = value;
					SendPropertyChanged("IDShopURL");
				}
			}
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_main", Name = "main", DbType = "tinyint(1)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public sbyte Main
		{
			get
			{
				return _main;
			}
			set
			{
				if ((_main != value))
				{
					SendPropertyChanging();
					_main = value;
					SendPropertyChanged("Main");
				}
			}
		}
		/// <summary>
		/// PhysicalUri and VirtualUri each store the string exactly as given, with no trimming,
		/// slash handling or length check against varchar(64).
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_physicalUri", Name = "physical_uri", DbType = "varchar(64)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string PhysicalUri
		{
			get
			{
				return _physicalUri;
			}
			set
			{
				if ((_physicalUri != value))
				{
					SendPropertyChanging();
					_physicalUri = value;
					SendPropertyChanged("PhysicalUri");
				}
			}
		}
		[global::LinqToDB.Mapping.ColumnAttribute(Storage = "_virtualUri", Name = "virtual_uri", DbType = "varchar(64)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string VirtualUri
		{
			get
			{
				return _virtualUri;
			}
			set
			{
				if ((_virtualUri != value))
				{
					SendPropertyChanging();
					_virtualUri = value;
					SendPropertyChanged("VirtualUri");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanging()
		{
			var local = PropertyChanging;
			if ((local != null))
			{
				// PropertyChanging uses the shared empty-name args, while PropertyChanged below
				// builds a new args object naming the property on each call.
				local.Invoke(this, emptyChangingEventArgs);
			}
		}
		protected virtual void SendPropertyChanged(string propertyName)
		{
			var local = PropertyChanged;
			if ((local != null))
			{
				local.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
