/*
 * Maps a stock-movement reason row to a LinqToDB entity whose setters raise change events only
 * when a value actually changes. It holds a uint identity key, add and update timestamps, a
 * Deleted byte and a signed Sign byte. Nothing in this class sets the timestamps, so callers
 * assign them.
 */
using System;
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsStockMvtReason : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private System.DateTime _dateAdd;

        private System.DateTime _dateUpd;

        private byte _deleted;

        private uint _idStockMVTReason;

        private sbyte _sign;

        public PsStockMvtReason()
        {
        }

        /// <summary>
        /// DateTime equality ignores Kind, so re-assigning the same ticks with another Kind raises
        /// no events.
        /// </summary>
        [Column(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
        public System.DateTime DateAdd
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
                    this.SendPropertyChanged("DateAdd");
                }
            }
        }

        [Column(Storage = "_dateUpd", Name = "date_upd", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
        public System.DateTime DateUpd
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
                    this.SendPropertyChanged("DateUpd");
                }
            }
        }

        /// <summary>
        /// A byte rather than a bool, so any value from 0 to 255 can be assigned; this class does
        /// not filter or hide rows by it.
        /// </summary>
        [Column(Storage = "_deleted", Name = "deleted", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte Deleted
        {
            get
            {
                return this._deleted;
            }
            set
            {
                if ((this._deleted != value))
                {
                    this.SendPropertyChanging();
                    this._deleted = value;
                    this.SendPropertyChanged("Deleted");
                }
            }
        }

        /// <summary>
        /// Identity primary key typed uint, while PsStockMvt refers to the same column name as int.
        /// </summary>
        [Column(Storage = "_idStockMVTReason", Name = "id_stock_mvt_reason", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDStockMVTReason
        {
            get
            {
                return this._idStockMVTReason;
            }
            set
            {
                if ((this._idStockMVTReason != value))
                {
                    this.SendPropertyChanging();
                    this._idStockMVTReason = value;
                    this.SendPropertyChanged("IDStockMVTReason");
                }
            }
        }

        /// <summary>
        /// Declared tinyint(1) without unsigned, so Sign maps to sbyte with the range -128 to 127;
        /// the setter adds no further limit.
        /// </summary>
        [Column(Storage = "_sign", Name = "sign", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public sbyte Sign
        {
            get
            {
                return this._sign;
            }
            set
            {
                if ((this._sign != value))
                {
                    this.SendPropertyChanging();
                    this._sign = value;
                    this.SendPropertyChanged("Sign");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // The same shared arguments are sent for every property, so listeners cannot tell
                // which column is about to change.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Carries the property name string passed in by each setter.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
