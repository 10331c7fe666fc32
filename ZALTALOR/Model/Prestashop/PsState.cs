/*
 * Maps a state or region row to a LinqToDB entity holding its country and zone ids, ISO code,
 * name, active flag and tax behaviour value. Every setter raises PropertyChanging, stores, then
 * raises PropertyChanged, and skips all three when the value is unchanged.
 */
using LinqToDB.Data;
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// The table name is taken from the class name.
	/// </summary>
	[Table]
	public class PsState : INotifyPropertyChanging, INotifyPropertyChanged
	{
        private sbyte _active;
        private uint _idCountry;
        private uint _idState;
        private uint _idZone;
        private string _isoCode;
        private string _name;
        private short _taxBehavior;

        public PsState() { }

		/// <summary>
		/// This tinyint(1) flag is typed sbyte, so the setter accepts any value from -128 to 127
		/// and callers decide how to read it as on or off.
		/// </summary>
		[Column(Storage = "_active", Name = "active", DbType = "tinyint(1)", CanBeNull = false)]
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

		[Column(Storage = "_idCountry", Name = "id_country", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDCountry
		{
			get
			{
				return _idCountry;
			}
			set
			{
				if ((_idCountry != value))
				{
					SendPropertyChanging();
					_idCountry = value;
					SendPropertyChanged("IDCountry");
				}
			}
		}

		/// <summary>
		/// The primary key is an identity column generated by the database on insert.
		/// </summary>
		[Column(Storage = "_idState", Name = "id_state", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDState
		{
			get
			{
				return _idState;
			}
			set
			{
				if ((_idState != value))
				{
					SendPropertyChanging();
					_idState = value;
					SendPropertyChanged("IDState");
				}
			}
		}

		/// <summary>
		/// Zone and country ids are plain numbers; no association or check against other tables is
		/// declared in this class.
		/// </summary>
		[Column(Storage = "_idZone", Name = "id_zone", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDZone
		{
			get
			{
				return _idZone;
			}
			set
			{
				if ((_idZone != value))
				{
					SendPropertyChanging();
					_idZone = value;
					SendPropertyChanged("IDZone");
				}
			}
		}

		/// <summary>
		/// The ISO code column is limited to seven characters by the database, not by the setter.
		/// </summary>
		[Column(Storage = "_isoCode", Name = "iso_code", DbType = "varchar(7)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string IsoCode
		{
			get
			{
				return _isoCode;
			}
			set
			{
				// String comparison is by content, so equal text does not notify.
				if ((_isoCode != value))
				{
					SendPropertyChanging();
					_isoCode = value;
					SendPropertyChanged("IsoCode");
				}
			}
		}

		[Column(Storage = "_name", Name = "name", DbType = "varchar(64)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if ((_name != value))
				{
					SendPropertyChanging();
					_name = value;
					SendPropertyChanged("Name");
				}
			}
		}

		/// <summary>
		/// The (1) in smallint(1) is a MySQL display width, not a range limit, and short covers the
		/// full smallint range of -32768 to 32767.
		/// </summary>
		[Column(Storage = "_taxBehavior", Name = "tax_behavior", DbType = "smallint(1)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public short TaxBehavior
		{
			get
			{
				return _taxBehavior;
			}
			set
			{
				if ((_taxBehavior != value))
				{
					SendPropertyChanging();
					_taxBehavior = value;
					SendPropertyChanged("TaxBehavior");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler handler = PropertyChanging;
			if ((handler != null))
			{
				// The args object is shared and carries no property name.
				handler(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if ((handler != null))
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
