/*
 * Maps one database row describing a specific price rule to a LinqToDB entity that tells listeners
 * about its changes. Each property reads and writes a private backing field, and the Storage
 * argument of each Column attribute names that field. A setter given a value different from the
 * current one raises PropertyChanging, stores the value, then raises PropertyChanged with the
 * property's name; an equal value raises nothing. Both events go through the two protected virtual
 * Send methods, so a subclass can reroute every notification in one place.
 */
using LinqToDB.Data;
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// No table name is given, so LinqToDB takes it from the class name; renaming the class changes
	/// the table it maps to.
	/// </summary>
	[Table]
	public class PsSpecificPriceRule : INotifyPropertyChanging, INotifyPropertyChanged
	{
        /// <summary>
        /// Backing fields hold the column values; writing one directly bypasses the setter and so
        /// raises neither event.
        /// </summary>
        private DateTime _from;
        private uint _fromQuantity;
        private uint _idCountry;
        private uint _idCurrency;
        private uint _idGroup;
        private uint _idShop;
        private uint _idSpecificPriceRule;
        private string _name;
        private decimal? _price;
        private decimal _reduction;
        private sbyte _reductionTax;
        private DateTime _to;

        /// <summary>
        /// The parameterless constructor lets the mapper create instances; every field starts at
        /// its type default: zero, null, or DateTime.MinValue for the two dates.
        /// </summary>
        public PsSpecificPriceRule() { }

		[Column(Storage = "_from", Name = "from", DbType = "datetime", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public DateTime From
		{
			get
			{
				return _from;
			}
			set
			{
				// DateTime equality compares ticks only, so assigning the same instant with a
				// different Kind counts as no change and raises nothing.
				if ((_from != value))
				{
					// Changing fires while the old value is still stored and Changed fires after
					// the store, so a listener can observe both the before and after states.
					SendPropertyChanging();
					_from = value;
					SendPropertyChanged("From");
				}
			}
		}

		/// <summary>
		/// The mediumint unsigned column tops out at 16777215, while the uint property itself
		/// accepts values up to 4294967295.
		/// </summary>
		[Column(Storage = "_fromQuantity", Name = "from_quantity", DbType = "mediumint unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint FromQuantity
		{
			get
			{
				return _fromQuantity;
			}
			set
			{
				if ((_fromQuantity != value))
				{
					SendPropertyChanging();
					_fromQuantity = value;
					SendPropertyChanged("FromQuantity");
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

		[Column(Storage = "_idCurrency", Name = "id_currency", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDCurrency
		{
			get
			{
				return _idCurrency;
			}
			set
			{
				if ((_idCurrency != value))
				{
					SendPropertyChanging();
					_idCurrency = value;
					SendPropertyChanged("IDCurrency");
				}
			}
		}

		[Column(Storage = "_idGroup", Name = "id_group", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDGroup
		{
			get
			{
				return _idGroup;
			}
			set
			{
				if ((_idGroup != value))
				{
					SendPropertyChanging();
					_idGroup = value;
					SendPropertyChanged("IDGroup");
				}
			}
		}

		[Column(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", CanBeNull = false)]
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
		/// This property is the primary key and is flagged as identity, so LinqToDB leaves it out
		/// of plain inserts and the database assigns it.
		/// </summary>
		[Column(Storage = "_idSpecificPriceRule", Name = "id_specific_price_rule", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDSpecificPriceRule
		{
			get
			{
				return _idSpecificPriceRule;
			}
			set
			{
				if ((_idSpecificPriceRule != value))
				{
					SendPropertyChanging();
					_idSpecificPriceRule = value;
					SendPropertyChanged("IDSpecificPriceRule");
				}
			}
		}

		[Column(Storage = "_name", Name = "name", DbType = "varchar(255)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				// String != compares characters, so a different string object with the same text
				// raises no events, while going from null to an empty string counts as a change.
				if ((_name != value))
				{
					SendPropertyChanging();
					_name = value;
					SendPropertyChanged("Name");
				}
			}
		}

		/// <summary>
		/// Without CanBeNull = false, null is a legal value here; the lifted != treats null against
		/// any number as different, so going from null to 0 raises both events.
		/// </summary>
		[Column(Storage = "_price", Name = "price", DbType = "decimal(20,6)")]
		[DebuggerNonUserCode()]
		public decimal? Price
		{
			get
			{
				return _price;
			}
			set
			{
				if ((_price != value))
				{
					SendPropertyChanging();
					_price = value;
					SendPropertyChanged("Price");
				}
			}
		}

		[Column(Storage = "_reduction", Name = "reduction", DbType = "decimal(20,6)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public decimal Reduction
		{
			get
			{
				return _reduction;
			}
			set
			{
				if ((_reduction != value))
				{
					SendPropertyChanging();
					_reduction = value;
					SendPropertyChanged("Reduction");
				}
			}
		}

		/// <summary>
		/// This tinyint(1) column comes through as sbyte rather than bool, so the setter accepts
		/// any value from -128 to 127.
		/// </summary>
		[Column(Storage = "_reductionTax", Name = "reduction_tax", DbType = "tinyint(1)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public sbyte ReductionTax
		{
			get
			{
				return _reductionTax;
			}
			set
			{
				if ((_reductionTax != value))
				{
					SendPropertyChanging();
					_reductionTax = value;
					SendPropertyChanged("ReductionTax");
				}
			}
		}

		[Column(Storage = "_to", Name = "to", DbType = "datetime", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public DateTime To
		{
			get
			{
				return _to;
			}
			set
			{
				if ((_to != value))
				{
					SendPropertyChanging();
					_to = value;
					SendPropertyChanged("To");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			// Copying the delegate to a local means a handler removed on another thread between
			// the null check and the call cannot cause a null dereference.
			PropertyChangingEventHandler handler = PropertyChanging;
			if ((handler != null))
			{
				// One shared args object with an empty property name is reused, so Changing
				// listeners are not told which property is about to change.
				handler(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if ((handler != null))
			{
				// Unlike the Changing path, each call allocates new args carrying the name the
				// setter passed.
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Because this field is static, one instance serves every object of the class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
