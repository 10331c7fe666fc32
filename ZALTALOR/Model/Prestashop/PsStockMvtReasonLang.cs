/*
 * Maps one language-specific name of a stock-movement reason to a LinqToDB entity, keyed by the
 * pair of language ID and reason ID. Setters follow the same sequence of compare, notify, assign
 * and notify, and raise nothing when the value is unchanged.
 */
using System;
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsStockMvtReasonLang : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private uint _idLang;

        private uint _idStockMVTReason;

        private string _name;

        public PsStockMvtReasonLang()
        {
        }

        /// <summary>
        /// Two columns carry IsPrimaryKey and neither is identity, so the key is the pair (IDLang,
        /// IDStockMVTReason). Both must be set before an insert, and updates or deletes by key
        /// match on both values.
        /// </summary>
        [Column(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDLang
        {
            get
            {
                return this._idLang;
            }
            set
            {
                if ((this._idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        [Column(Storage = "_idStockMVTReason", Name = "id_stock_mvt_reason", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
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
        /// The attribute maps the column as non-nullable varchar(255); the setter checks neither
        /// null nor length.
        /// </summary>
        [Column(Storage = "_name", Name = "name", DbType = "varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // Ordinal content comparison, so only a different string, including a change of
                // case, raises events.
                if ((this._name != value))
                {
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Sends the static shared arguments object for every property.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared by all instances of this class.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
