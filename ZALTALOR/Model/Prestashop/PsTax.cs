/*
 * Maps one ps_tax row for linq2db. Each setter compares the new value with its field and returns
 * silently when they are equal. Otherwise it calls SendPropertyChanging, writes the field, then
 * calls SendPropertyChanged with the property name, so listeners see the change bracketed in that
 * order.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Data;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Tax rate record. IDTax is a database-generated key, assigned only on insert. Active and
	/// Deleted are unsigned tinyint(1) flags held as byte.
	/// </summary>
	[Table("ps_tax")]
    public class PsTax : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public PsTax()
		{
		}
		
		#region Active

		/// <summary>
		/// The setter accepts any byte from 0 to 255, so a value such as 2 is kept and written as
		/// given; nothing narrows it to 0 or 1.
		/// </summary>
		byte _active;
		
		[Column("active", Storage="_active", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public byte Active
		{
			get
			{
				return _active;
			}
			set
			{
                if (_active != value)
				{
					SendPropertyChanging();
					_active = value;
					SendPropertyChanged("Active");
				}
			}
		}
		
		#endregion
		
		#region Deleted

		byte _deleted;
		
		[Column("deleted", Storage="_deleted", DbType="tinyint(1) unsigned", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public byte Deleted
		{
			get
			{
				return _deleted;
			}
			set
			{
                // Equal values skip both events; because Changing runs before the assignment, a
                // handler reading Deleted there still gets the old flag.
                if (_deleted != value)
				{
					SendPropertyChanging();
					_deleted = value;
					SendPropertyChanged("Deleted");
				}
			}
		}
		
		#endregion
		
		#region IDTax

		uint _idTax;
		
		/// <summary>
		/// As the sole key, IDTax is what updates and deletes match on, so it must hold the
		/// generated value before either is issued.
		/// </summary>
		[Column("id_tax", Storage="_idTax", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public uint IDTax
		{
			get
			{
				return _idTax;
			}
			set
			{
                if (_idTax != value)
				{
					SendPropertyChanging();
					_idTax = value;
					SendPropertyChanged("IDTax");
				}
			}
		}
		
		#endregion
		
		#region Rate

		decimal _rate;
		
		/// <summary>
		/// decimal(10,3) keeps three decimal places and seven integer digits, e.g. 20.000 or 5.500.
		/// Decimal inequality compares value, not scale, so setting 20.0m over 20.000m raises no
		/// events.
		/// </summary>
		[Column("rate", Storage="_rate", DbType="decimal(10,3)", CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode]
		public decimal Rate
		{
			get
			{
				return _rate;
			}
			set
			{
                if (_rate != value)
				{
					SendPropertyChanging();
					_rate = value;
					SendPropertyChanged("Rate");
				}
			}
		}
		
		#endregion
		
		public event PropertyChangingEventHandler  PropertyChanging;
		public event PropertyChangedEventHandler   PropertyChanged;

        protected virtual void SendPropertyChanging()
		{
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanging != null)
                PropertyChanging(this, emptyChangingEventArgs);
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
            // A fresh args object is built per call, carrying the name passed in, e.g. "Rate".
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		
		/// <summary>
		/// Static, so one instance is created once and shared by every PsTax object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
