/*
 * Maps one row of an order payment table for LinqToDB: ten fields, each exposed by a property
 * whose ColumnAttribute gives the column name, the database type and the backing Storage field.
 * Setters raise PropertyChanging, assign the value and then raise PropertyChanged, but only when
 * the new value differs, so assigning unchanged data stays silent. Unlike the relay-selection
 * mapping beside it, all ids here are plain ints, so a missing reference reads as 0 rather than
 * null.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// No table name is given, so the mapper's default naming picks the table.
    /// </summary>
    [global::LinqToDB.Mapping.TableAttribute]
    public class PsPpwfOrder: INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Non-nullable int ids: an id that has not been set reads as 0 and is never null.
        /// </summary>
        private int _idPpwf;
        private int _idCart;
        private int _idOrder;
        /// <summary>
        /// The amounts use decimal to match the decimal(20,6) columns, so a value such as 12.345678
        /// is held exactly, without binary floating-point error.
        /// </summary>
        private decimal _totalAmount;
        private decimal _totalPaypal;
        /// <summary>
        /// tax_rate is decimal(10,2), which is coarser than the amount columns; the setter does no
        /// rounding, so 19.625 stays as it is in memory.
        /// </summary>
        private decimal _taxRate;
        private decimal _fee;
        private string _transactionId;
        private int _idShop;
        private string _ppwfVersion;

        /// <summary>
        /// Leaves the numbers at 0 and the strings at null; no events fire.
        /// </summary>
        public PsPpwfOrder() {}

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idPpwf", Name = "id_ppwf", DbType = "int(9)")]
        [DebuggerNonUserCode()]
        public int IdPpwf
        {
            get
            {
                return this._idPpwf;
            }
            set
            {
                // The comparison skips an unchanged id, so no events are raised for it.
                if ((this._idPpwf != value))
                {
                    this.SendPropertyChanging();
                    this._idPpwf = value;
                    this.SendPropertyChanged("IdPpwf");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idCart", Name = "id_cart", DbType = "int(9)")]
        [DebuggerNonUserCode()]
        public int IdCart
        {
            get
            {
                return this._idCart;
            }
            set
            {
                if ((this._idCart != value))
                {
                    this.SendPropertyChanging();
                    this._idCart = value;
                    this.SendPropertyChanged("IdCart");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idOrder", Name = "id_order", DbType = "int(10)")]
        [DebuggerNonUserCode()]
        public int IdOrder
        {
            get
            {
                return this._idOrder;
            }
            set
            {
                if ((this._idOrder != value))
                {
                    this.SendPropertyChanging();
                    this._idOrder = value;
                    this.SendPropertyChanged("IdOrder");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_totalAmount", Name = "total_amount", DbType = "decimal(20,6)")]
        [DebuggerNonUserCode()]
        public decimal TotalAmount
        {
            get
            {
                return this._totalAmount;
            }
            set
            {
                // Decimal equality ignores scale: 10.0m and 10.00m are equal, so a change in
                // trailing zeros alone raises no event.
                if ((this._totalAmount != value))
                {
                    this.SendPropertyChanging();
                    this._totalAmount = value;
                    this.SendPropertyChanged("TotalAmount");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_totalPaypal", Name = "total_paypal", DbType = "decimal(20,6)")]
        [DebuggerNonUserCode()]
        public decimal TotalPaypal
        {
            get
            {
                return this._totalPaypal;
            }
            set
            {
                if ((this._totalPaypal != value))
                {
                    this.SendPropertyChanging();
                    this._totalPaypal = value;
                    this.SendPropertyChanged("TotalPaypal");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_taxRate", Name = "tax_rate", DbType = "decimal(10,2)")]
        [DebuggerNonUserCode()]
        public decimal TaxRate
        {
            get
            {
                return this._taxRate;
            }
            set
            {
                if ((this._taxRate != value))
                {
                    this.SendPropertyChanging();
                    this._taxRate = value;
                    this.SendPropertyChanged("TaxRate");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_fee", Name = "fee", DbType = "decimal(20,6)")]
        [DebuggerNonUserCode()]
        public decimal Fee
        {
            get
            {
                return this._fee;
            }
            set
            {
                if ((this._fee != value))
                {
                    this.SendPropertyChanging();
                    this._fee = value;
                    this.SendPropertyChanged("Fee");
                }
            }
        }

        /// <summary>
        /// Null until assigned; the varchar(50) limit is stated only in the mapping and is not
        /// checked by the setter.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_transactionId", Name = "transaction_id", DbType = "varchar(50)")]
        [DebuggerNonUserCode()]
        public string TransactionId
        {
            get
            {
                return this._transactionId;
            }
            set
            {
                if ((this._transactionId != value))
                {
                    this.SendPropertyChanging();
                    this._transactionId = value;
                    this.SendPropertyChanged("TransactionId");
                }
            }
        }

        /// <summary>
        /// In MySQL, int(2) is a display width rather than a range, so the column holds the full
        /// int range.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idShop", Name = "id_shop", DbType = "int(2)")]
        [DebuggerNonUserCode()]
        public int IdShop
        {
            get
            {
                return this._idShop;
            }
            set
            {
                if ((this._idShop != value))
                {
                    this.SendPropertyChanging();
                    this._idShop = value;
                    this.SendPropertyChanged("IdShop");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_ppwfVersion", Name = "ppwf_version", DbType = "varchar(50)")]
        [DebuggerNonUserCode()]
        public string PpwfVersion
        {
            get
            {
                return this._ppwfVersion;
            }
            set
            {
                if ((this._ppwfVersion != value))
                {
                    this.SendPropertyChanging();
                    this._ppwfVersion = value;
                    this.SendPropertyChanged("PpwfVersion");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called by every setter before the assignment; with no subscribers nothing is raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Creates new args on each call, carrying the property name that the setter passes.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A single static instance serves every object and every change, so PropertyChanging
        /// allocates nothing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
