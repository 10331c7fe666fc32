/*
 * Maps a supplier row for linq2db: an identity key, a name, an active flag and two timestamps,
 * each held in the private field that its Column Storage setting names. Every setter skips equal
 * values. Otherwise it brackets the assignment with PropertyChanging and PropertyChanged, as the
 * other row classes here do, so listeners learn of each edit in that order.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsSupplier: INotifyPropertyChanging, INotifyPropertyChanged
	{
        /// <summary>
        /// Built once and reused by every setter, so raising PropertyChanging allocates nothing and
        /// never names the property; only PropertyChanged carries a name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs (String.Empty);
				
        private sbyte    _active;
        private DateTime _dateAdd;
        private DateTime _dateUpd;
        private uint     _idSupplier;
        private string   _name;

        #region Colonnes de la table

        /// <summary>
        /// tinyint(1) is read into a signed byte rather than a bool, so code must compare against
        /// numeric values; the setter passes any sbyte through unchecked.
        /// </summary>
        [Column(Storage="_active", Name="active", DbType="tinyint(1)", CanBeNull=false)]
        [DebuggerNonUserCode()]
        public sbyte Active
        {
            get
            {
                return this._active;
            }
            set
            {
                if ((this._active != value))
                {
                    this.SendPropertyChanging();
                    this._active = value;
                    this.SendPropertyChanged ("Active");
                }
            }
        }

        /// <summary>
        /// DateTime inequality compares ticks only, so a value that differs just in Kind counts as
        /// unchanged and raises no event.
        /// </summary>
        [Column(Storage="_dateAdd", Name="date_add", DbType="datetime", CanBeNull=false)]
        [DebuggerNonUserCode()]
        public DateTime DateAdd
        {
            get
            {
                return this._dateAdd;
            }
            set
            {
                if ((this._dateAdd != value))
                {
                    this.SendPropertyChanging();
                    this._dateAdd = value;
                    this.SendPropertyChanged ("DateAdd");
                }
            }
        }

        [Column(Storage="_dateUpd", Name="date_upd", DbType="datetime", CanBeNull=false)]
        [DebuggerNonUserCode()]
        public DateTime DateUpd
        {
            get
            {
                return this._dateUpd;
            }
            set
            {
                if ((this._dateUpd != value))
                {
                    this.SendPropertyChanging();
                    this._dateUpd = value;
                    this.SendPropertyChanged ("DateUpd");
                }
            }
        }

        /// <summary>
        /// Marked as both primary key and identity, so linq2db treats the value as produced by the
        /// database on insert.
        /// </summary>
        [Column(Storage="_idSupplier", Name="id_supplier", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
        [DebuggerNonUserCode()]
        public uint IDSupplier
        {
            get
            {
                return this._idSupplier;
            }
            set
            {
                if ((this._idSupplier != value))
                {
                    this.SendPropertyChanging();
                    this._idSupplier = value;
                    this.SendPropertyChanged ("IDSupplier");
                }
            }
        }

        /// <summary>
        /// The setter accepts a string of any length, or null; the varchar(64) size and the
        /// non-null rule exist only in this mapping.
        /// </summary>
        [Column(Storage="_name", Name="name", DbType="varchar(64)", CanBeNull=false)]
        [DebuggerNonUserCode()]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if ((this._name != value))
                {
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged ("Name");
                }
            }
        }
		
		#endregion Colonnes de la table
      public event PropertyChangingEventHandler PropertyChanging;
      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// Checks for subscribers first because invoking an event with none attached would throw
      /// NullReferenceException. It is virtual so a subclass can change how the notice is raised.
      /// </summary>
      protected virtual void SendPropertyChanging()
      {
         if ((PropertyChanging != null))
         {
            PropertyChanging(this, emptyChangingEventArgs);
         }
      }

      protected virtual void SendPropertyChanged(String propertyName)
      {
         if ((PropertyChanged != null))
         {
            PropertyChanged(this, new PropertyChangedEventArgs (propertyName));
         }
      }
	}
}
