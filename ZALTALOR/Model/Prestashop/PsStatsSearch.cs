/*
 * Maps one logged search row to a LinqToDB entity: when it was added, the shop and shop group ids,
 * the keywords, and the number of results. Setters notify before and after a real change and do
 * nothing when the same value is assigned again.
 */
using LinqToDB.Data;
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsStatsSearch : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// If DateAdd is never set it stays DateTime.MinValue, because the column is declared not
        /// nullable and nothing here assigns a default.
        /// </summary>
        private DateTime _dateAdd;
        private uint _idShop;
        private uint _idShopGroup;
        private uint _idStatsSearch;
        private string _keywords;
        private int _results;

        /// <summary>
        /// The parameterless constructor is what lets the mapper create rows.
        /// </summary>
        public PsStatsSearch() { }

		[Column(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public DateTime DateAdd
		{
			get
			{
				return _dateAdd;
			}
			set
			{
				if ((_dateAdd != value))
				{
					SendPropertyChanging();
					_dateAdd = value;
					SendPropertyChanged("DateAdd");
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

		[Column(Storage = "_idShopGroup", Name = "id_shop_group", DbType = "int unsigned", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDShopGroup
		{
			get
			{
				return _idShopGroup;
			}
			set
			{
				if ((_idShopGroup != value))
				{
					SendPropertyChanging();
					_idShopGroup = value;
					SendPropertyChanged("IDShopGroup");
				}
			}
		}

		/// <summary>
		/// The column is named id_statssearch, spelled differently from the property, so the
		/// mapping depends on Name and would break if Name were removed.
		/// </summary>
		[Column(Storage = "_idStatsSearch", Name = "id_statssearch", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		[DebuggerNonUserCode()]
		public uint IDStatsSearch
		{
			get
			{
				return _idStatsSearch;
			}
			set
			{
				if ((_idStatsSearch != value))
				{
					SendPropertyChanging();
					_idStatsSearch = value;
					SendPropertyChanged("IDStatsSearch");
				}
			}
		}

		/// <summary>
		/// Keywords is non-null varchar(255); the setter does not trim or limit the text.
		/// </summary>
		[Column(Storage = "_keywords", Name = "keywords", DbType = "varchar(255)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public string Keywords
		{
			get
			{
				return _keywords;
			}
			set
			{
				if ((_keywords != value))
				{
					SendPropertyChanging();
					_keywords = value;
					SendPropertyChanged("Keywords");
				}
			}
		}

		/// <summary>
		/// int(6) is a display width only; the signed int property matches the signed column, so
		/// negative counts are accepted.
		/// </summary>
		[Column(Storage = "_results", Name = "results", DbType = "int(6)", CanBeNull = false)]
		[DebuggerNonUserCode()]
		public int Results
		{
			get
			{
				return _results;
			}
			set
			{
				if ((_results != value))
				{
					SendPropertyChanging();
					_results = value;
					SendPropertyChanged("Results");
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
				// Changing listeners get the shared args with an empty name.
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

		/// <summary>
		/// A single static args instance is used by every PsStatsSearch object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
