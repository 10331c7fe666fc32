/*
 * Maps a weight-range row: a lower and an upper decimal bound, a carrier id, and a
 * database-generated key. Its shape matches PsRangePrice, but the key column is id_range_weight.
 * Each setter skips equal values. On a real change it notifies PropertyChanging listeners first,
 * then stores the value, then notifies PropertyChanged listeners with the property name.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.Table]
	public class PsRangeWeight : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private decimal _delimiter1;
		private decimal _delimiter2;
		private uint _idCarrier;
		private uint _idRangeWeight;

		/// <summary>
		/// The column is decimal(20,6), which holds six fractional digits. A value such as
		/// 1.2345678m fits the C# type, but this setter stores it without rounding.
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
				// Comparison is by numeric value. Replacing 2m with 2.000m counts as no change, so
				// listeners hear nothing and the old scale stays.
				if ((_delimiter1 != value))
				{
					SendPropertyChanging();
					_delimiter1 = value;
					SendPropertyChanged("Delimiter1");
				}
			}
		}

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
		/// IDCarrier is not part of the key, so many weight ranges can point at one carrier id.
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
		/// The database fills this identity key on insert. Before that, a new instance reads 0.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_idRangeWeight", Name="id_range_weight", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDRangeWeight
		{
			get
			{
				return _idRangeWeight;
			}
			set
			{
				if ((_idRangeWeight != value))
				{
					SendPropertyChanging();
					_idRangeWeight = value;
					SendPropertyChanged("IDRangeWeight");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Protected and virtual, so a subclass can replace how changing is reported. The null test
		/// skips the call when no handler is attached.
		/// </summary>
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
