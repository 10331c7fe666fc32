/*
 * Maps a row that ties two decimal bounds to a carrier id under a database-generated key. Each
 * property writes its private field only when the value actually differs. The write is bracketed
 * by a changing notification with an empty name and a changed notification carrying the property
 * name. The Storage names in the column attributes point the mapper at those private fields.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.Table]
	public class PsRangePrice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private decimal _delimiter1;
		private decimal _delimiter2;
		private uint _idCarrier;
		private uint _idRangePrice;

		/// <summary>
		/// decimal(20,6) allows up to 14 digits before the point and 6 after it. The C# decimal can
		/// hold more, and this setter neither rounds nor range-checks.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_delimiter1", Name="delimiter1", DbType="decimal(20,6)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public decimal Delimiter1
		{
			get
			{
				return _delimiter1;
			}
			set
			{
				// Decimal equality ignores scale. With 5.0m stored, assigning 5.00m compares
				// equal, so no events fire and the field keeps the value with one decimal place.
				if ((_delimiter1 != value))
				{
					SendPropertyChanging();
					_delimiter1 = value;
					SendPropertyChanged("Delimiter1");
				}
			}
		}

		/// <summary>
		/// Nothing here relates Delimiter2 to Delimiter1. The two bounds are set independently, and
		/// either may be assigned first.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_delimiter2", Name="delimiter2", DbType="decimal(20,6)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public decimal Delimiter2
		{
			get
			{
				return _delimiter2;
			}
			set
			{
				if ((_delimiter2 != value))
				{
					SendPropertyChanging();
					_delimiter2 = value;
					SendPropertyChanged("Delimiter2");
				}
			}
		}

		/// <summary>
		/// IDCarrier is an ordinary column outside the key, so several range rows may carry the
		/// same carrier id.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_idCarrier", Name="id_carrier", DbType="int unsigned", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDCarrier
		{
			get
			{
				return _idCarrier;
			}
			set
			{
				if ((_idCarrier != value))
				{
					SendPropertyChanging();
					_idCarrier = value;
					SendPropertyChanged("IDCarrier");
				}
			}
		}

		/// <summary>
		/// This is the only key column, and the database assigns it. Its DbType, int unsigned,
		/// matches the uint property, so values run from 0 to 4294967295.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_idRangePrice", Name="id_range_price", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDRangePrice
		{
			get
			{
				return _idRangePrice;
			}
			set
			{
				if ((_idRangePrice != value))
				{
					SendPropertyChanging();
					_idRangePrice = value;
					SendPropertyChanged("IDRangePrice");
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
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((PropertyChanged != null))
				PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		private static readonly global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs("");
	}
}
