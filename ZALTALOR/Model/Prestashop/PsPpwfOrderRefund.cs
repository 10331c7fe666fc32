/*
 * Represents one refund row as a LINQ to DB entity with six columns, each backed by a private
 * field that the Column attribute's Storage setting names. Each setter compares the new value with
 * its field. Only when they differ does it raise PropertyChanging, write the field, then raise
 * PropertyChanged with the property name, so subscribers can track edits to the row. Besides the
 * fields, the members share the two events and one static argument object that is reused for every
 * changing notification.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Entity for a refund row, mapped to a table named after the class. Every setter follows the
    /// same guard-notify-write-notify order as the order entity.
    /// </summary>
    [global::LinqToDB.Mapping.TableAttribute]
    public class PsPpwfOrderRefund: INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// The three id fields start at 0 until they are set or loaded. The int(9) column type is a
        /// MySQL display width, not a limit on the stored range.
        /// </summary>
        private int _idRefund;

        private int _idPpwf;

        private int _idOrder;

        /// <summary>
        /// Same decimal(20,6) scale as the order amounts, so refund and order figures compare at
        /// equal precision.
        /// </summary>
        private decimal _amount;

        private string _transactionId;

        /// <summary>
        /// Non-nullable: an unset Date is default(DateTime), not null.
        /// </summary>
        private System.DateTime _date;

        public PsPpwfOrderRefund()
        {
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idRefund", Name = "id_refund", DbType = "int(9)")]
        [DebuggerNonUserCode()]
        public int IdRefund
        {
            get
            {
                return this._idRefund;
            }
            set
            {
                // Assigning the same id again is a no-op with no notifications.
                if ((this._idRefund != value))
                {
                    // Changing fires before the write, so a handler that reads IdRefund still sees
                    // the old id. Changed fires after the write, so it sees the new one. The other
                    // setters keep this same order.
                    this.SendPropertyChanging();
                    this._idRefund = value;
                    this.SendPropertyChanged("IdRefund");
                }
            }
        }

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
                if ((this._idPpwf != value))
                {
                    this.SendPropertyChanging();
                    this._idPpwf = value;
                    this.SendPropertyChanged("IdPpwf");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idOrder", Name = "id_order", DbType = "int(9)")]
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

        /// <summary>
        /// Decimal inequality ignores trailing zeros, so setting 12.50m over 12.5m raises no
        /// events.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_amount", Name = "amount", DbType = "decimal(20,6)")]
        [DebuggerNonUserCode()]
        public decimal Amount
        {
            get
            {
                return this._amount;
            }
            set
            {
                if ((this._amount != value))
                {
                    this.SendPropertyChanging();
                    this._amount = value;
                    this.SendPropertyChanged("Amount");
                }
            }
        }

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
                // String inequality compares contents, not references. Null and an empty string
                // count as different, so setting "" over an unset id raises both events.
                if ((this._transactionId != value))
                {
                    this.SendPropertyChanging();
                    this._transactionId = value;
                    this.SendPropertyChanged("TransactionId");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_date", Name = "date", DbType = "datetime")]
        [DebuggerNonUserCode()]
        public System.DateTime Date
        {
            get
            {
                return this._date;
            }
            set
            {
                // DateTime inequality compares ticks only, so assigning the same instant with a
                // different Kind counts as no change and raises nothing.
                if ((this._date != value))
                {
                    this.SendPropertyChanging();
                    this._date = value;
                    this.SendPropertyChanged("Date");
                }
            }
        }

        /// <summary>
        /// Raised with no property name, so a handler learns that some column is about to change
        /// but not which one.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The changing event carries an empty property name from one shared argument object.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // With no subscribers the call is skipped. The argument object passed here is the
                // same one for every instance and every property.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// The changed event carries the property name in a new argument object each time.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Because it is static, one instance is shared by all refund objects, and it is created
        /// when the type initializes, before any setter can run.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
