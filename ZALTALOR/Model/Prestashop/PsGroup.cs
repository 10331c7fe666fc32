/*
 * Maps a customer-group row for LinqToDB: creation and update timestamps, an identity id, a price
 * display method, a reduction and a show-prices flag. Every setter compares against its backing
 * field. Only on a difference does it raise PropertyChanging with the shared empty args, write the
 * field, and raise PropertyChanged naming the property. Storage points LinqToDB at the fields, so
 * loading a row sets them without notifications.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsGroup : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private DateTime _dateAdd;
		private DateTime _dateUpd;
		private uint _idGroup;
		private sbyte _priceDisplayMethod;
		private decimal _reduction;
		private byte _showPrices;

		public PsGroup()
		{
		}

		/// <summary>
		/// DateTime != compares ticks only, so a value with the same ticks but a different Kind
		/// (Local versus Utc) counts as unchanged and is not stored.
		/// </summary>
		[Column("date_add", DbType = "datetime", CanBeNull = false, Storage = "_dateAdd")]
		[DebuggerNonUserCode]
		public DateTime DateAdd
		{
			get
			{
				return _dateAdd;
			}
			set
			{
				if (_dateAdd != value)
				{
					SendPropertyChanging();
					_dateAdd = value;
					SendPropertyChanged("DateAdd");
				}
			}
		}

		[Column("date_upd", DbType = "datetime", CanBeNull = false, Storage = "_dateUpd")]
		[DebuggerNonUserCode]
		public DateTime DateUpd
		{
			get
			{
				return _dateUpd;
			}
			// The setter only stores the value; nothing in this class updates DateUpd when other
			// properties change.
			set
			{
				if (_dateUpd != value)
				{
					SendPropertyChanging();
					_dateUpd = value;
					SendPropertyChanged("DateUpd");

				}
			}
		}

		[Column("id_group", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false, Storage = "_idGroup")]
		[DebuggerNonUserCode]
		public uint IDGroup
		{
			get
			{
				return _idGroup;
			}
			set
			{
				if (_idGroup != value)
				{
					SendPropertyChanging();
					_idGroup = value;
					SendPropertyChanged("IDGroup");
				}
			}
		}

		/// <summary>
		/// A tinyint(4) column held as sbyte, which covers the column's whole signed range from
		/// -128 to 127.
		/// </summary>
		[Column("price_display_method", DbType = "tinyint(4)", CanBeNull = false, Storage = "_priceDisplayMethod")]
		[DebuggerNonUserCode]
		public sbyte PriceDisplayMethod
		{
			get
			{
				return _priceDisplayMethod;
			}
			set
			{
				if (_priceDisplayMethod != value)
				{
					SendPropertyChanging();
					_priceDisplayMethod = value;
					SendPropertyChanged("PriceDisplayMethod");
				}
			}
		}

		/// <summary>
		/// decimal != ignores scale, so setting 5.00 over a stored 5.0 counts as no change and
		/// raises no events; the column keeps two fractional digits.
		/// </summary>
		[Column("reduction", DbType = "decimal(17,2)", CanBeNull = false, Storage = "_reduction")]
		[DebuggerNonUserCode]
		public decimal Reduction
		{
			get
			{
				return _reduction;
			}
			set
			{
				if (_reduction != value)
				{
					SendPropertyChanging();
					_reduction = value;
					SendPropertyChanged("Reduction");
				}
			}
		}

		/// <summary>
		/// An unsigned tinyint held as byte, so the value can range from 0 to 255; the setter does
		/// not limit it to 0 or 1.
		/// </summary>
		[Column("show_prices", DbType = "tinyint(1) unsigned", CanBeNull = false, Storage = "_showPrices")]
		[DebuggerNonUserCode]
		public byte ShowPrices
		{
			get
			{
				return _showPrices;
			}
			set
			{
				if (_showPrices != value)
				{
					SendPropertyChanging();
					_showPrices = value;
					SendPropertyChanged("ShowPrices");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler propertyChanging = PropertyChanging;
			if (propertyChanging != null)
			{
				propertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
