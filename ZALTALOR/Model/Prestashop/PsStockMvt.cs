/*
 * Maps one stock-movement row to a LinqToDB entity with change notification. Fields hold the
 * column values. Each setter compares, raises PropertyChanging, assigns and raises PropertyChanged
 * only on a real change. Several columns are nullable and use Nullable<T> or strings, so null
 * counts as a value of its own in those comparisons. The identity key here is a long, unlike the
 * uint keys of the neighbouring stock entities.
 */
using System;
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// As with the other entities, no table name is given, so LinqToDB's default naming supplies
    /// it.
    /// </summary>
    [Table]
    public class PsStockMvt : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// Every field below is the Storage target of one Column attribute, so renaming a field
        /// means updating that string too.
        /// </summary>
        private Nullable<decimal> _currentWa;

        private System.DateTime _dateAdd;

        private string _employeeFirstName;

        private string _employeeLastName;

        private int _idEmployee;

        private Nullable<int> _idOrder;

        private int _idStock;

        private long _idStockMVT;

        private int _idStockMVTReason;

        private Nullable<int> _idSupplyOrder;

        private Nullable<decimal> _lastWa;

        private int _physicalQuantity;

        private Nullable<decimal> _priceTe;

        private Nullable<long> _referer;

        private short _sign;

        public PsStockMvt()
        {
        }

        /// <summary>
        /// Nullable, since the attribute omits CanBeNull = false; decimal(20,6) keeps six
        /// fractional and fourteen integer digits, for example 12345678901234.123456.
        /// </summary>
        [Column(Storage = "_currentWa", Name = "current_wa", DbType = "decimal(20,6)")]
        [DebuggerNonUserCode]
        public Nullable<decimal> CurrentWa
        {
            get
            {
                return this._currentWa;
            }
            set
            {
                // Lifted != on Nullable<decimal>: null over null raises nothing, and 0 over null
                // does raise events. Setting 1.50 over 1.5 raises nothing, because decimal
                // equality ignores trailing zeros.
                if ((this._currentWa != value))
                {
                    this.SendPropertyChanging();
                    this._currentWa = value;
                    this.SendPropertyChanged("CurrentWa");
                }
            }
        }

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
                // DateTime equality compares ticks only, so assigning the same moment with a
                // different Kind raises no events and keeps the old Kind.
                if ((this._dateAdd != value))
                {
                    this.SendPropertyChanging();
                    this._dateAdd = value;
                    this.SendPropertyChanged("DateAdd");
                }
            }
        }

        /// <summary>
        /// Declared varchar(32) without CanBeNull = false, so null is allowed; the setter does not
        /// check the length.
        /// </summary>
        [Column(Storage = "_employeeFirstName", Name = "employee_firstname", DbType = "varchar(32)")]
        [DebuggerNonUserCode]
        public string EmployeeFirstName
        {
            get
            {
                return this._employeeFirstName;
            }
            set
            {
                // String != compares content ordinally, so an equal string in another instance
                // raises nothing, while a case change from "abc" to "Abc" does.
                if ((this._employeeFirstName != value))
                {
                    this.SendPropertyChanging();
                    this._employeeFirstName = value;
                    this.SendPropertyChanged("EmployeeFirstName");
                }
            }
        }

        [Column(Storage = "_employeeLastName", Name = "employee_lastname", DbType = "varchar(32)")]
        [DebuggerNonUserCode]
        public string EmployeeLastName
        {
            get
            {
                return this._employeeLastName;
            }
            set
            {
                if ((this._employeeLastName != value))
                {
                    this.SendPropertyChanging();
                    this._employeeLastName = value;
                    this.SendPropertyChanged("EmployeeLastName");
                }
            }
        }

        /// <summary>
        /// Signed int, unlike the unsigned ID columns of PsStockAvailable.
        /// </summary>
        [Column(Storage = "_idEmployee", Name = "id_employee", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int IDEmployee
        {
            get
            {
                return this._idEmployee;
            }
            set
            {
                if ((this._idEmployee != value))
                {
                    this.SendPropertyChanging();
                    this._idEmployee = value;
                    this.SendPropertyChanged("IDEmployee");
                }
            }
        }

        /// <summary>
        /// Nullable, so a movement row can exist without an order ID; null over null raises no
        /// events.
        /// </summary>
        [Column(Storage = "_idOrder", Name = "id_order", DbType = "int")]
        [DebuggerNonUserCode]
        public Nullable<int> IDOrder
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
                    this.SendPropertyChanged("IDOrder");
                }
            }
        }

        [Column(Storage = "_idStock", Name = "id_stock", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int IDStock
        {
            get
            {
                return this._idStock;
            }
            set
            {
                if ((this._idStock != value))
                {
                    this.SendPropertyChanging();
                    this._idStock = value;
                    this.SendPropertyChanged("IDStock");
                }
            }
        }

        /// <summary>
        /// Identity primary key of type bigint(20), mapped to long; LinqToDB leaves it out of plain
        /// inserts and the database supplies it.
        /// </summary>
        [Column(Storage = "_idStockMVT", Name = "id_stock_mvt", DbType = "bigint(20)", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public long IDStockMVT
        {
            get
            {
                return this._idStockMVT;
            }
            set
            {
                if ((this._idStockMVT != value))
                {
                    this.SendPropertyChanging();
                    this._idStockMVT = value;
                    this.SendPropertyChanged("IDStockMVT");
                }
            }
        }

        /// <summary>
        /// Signed int here, whereas PsStockMvtReason types its id_stock_mvt_reason key as uint, so
        /// comparing or joining the two needs a conversion on one side.
        /// </summary>
        [Column(Storage = "_idStockMVTReason", Name = "id_stock_mvt_reason", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int IDStockMVTReason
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
        /// Nullable like IDOrder; null and 0 are different values here, so setting 0 over null
        /// raises events.
        /// </summary>
        [Column(Storage = "_idSupplyOrder", Name = "id_supply_order", DbType = "int")]
        [DebuggerNonUserCode]
        public Nullable<int> IDSupplyOrder
        {
            get
            {
                return this._idSupplyOrder;
            }
            set
            {
                if ((this._idSupplyOrder != value))
                {
                    this.SendPropertyChanging();
                    this._idSupplyOrder = value;
                    this.SendPropertyChanged("IDSupplyOrder");
                }
            }
        }

        /// <summary>
        /// Same decimal(20,6) shape and nullability as CurrentWa, and compared the same way by the
        /// setter.
        /// </summary>
        [Column(Storage = "_lastWa", Name = "last_wa", DbType = "decimal(20,6)")]
        [DebuggerNonUserCode]
        public Nullable<decimal> LastWa
        {
            get
            {
                return this._lastWa;
            }
            set
            {
                if ((this._lastWa != value))
                {
                    this.SendPropertyChanging();
                    this._lastWa = value;
                    this.SendPropertyChanged("LastWa");
                }
            }
        }

        [Column(Storage = "_physicalQuantity", Name = "physical_quantity", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int PhysicalQuantity
        {
            get
            {
                return this._physicalQuantity;
            }
            set
            {
                if ((this._physicalQuantity != value))
                {
                    this.SendPropertyChanging();
                    this._physicalQuantity = value;
                    this.SendPropertyChanged("PhysicalQuantity");
                }
            }
        }

        /// <summary>
        /// Nullable decimal(20,6); a value with more than six fractional digits can be assigned,
        /// since the setter does not round it.
        /// </summary>
        [Column(Storage = "_priceTe", Name = "price_te", DbType = "decimal(20,6)")]
        [DebuggerNonUserCode]
        public Nullable<decimal> PriceTe
        {
            get
            {
                return this._priceTe;
            }
            set
            {
                if ((this._priceTe != value))
                {
                    this.SendPropertyChanging();
                    this._priceTe = value;
                    this.SendPropertyChanged("PriceTe");
                }
            }
        }

        /// <summary>
        /// Nullable bigint mapped to long?, the same width as the IDStockMVT key.
        /// </summary>
        [Column(Storage = "_referer", Name = "referer", DbType = "bigint(20)")]
        [DebuggerNonUserCode]
        public Nullable<long> Referer
        {
            get
            {
                return this._referer;
            }
            set
            {
                if ((this._referer != value))
                {
                    this.SendPropertyChanging();
                    this._referer = value;
                    this.SendPropertyChanged("Referer");
                }
            }
        }

        /// <summary>
        /// Held as short for smallint(6), so the setter accepts any value from -32768 to 32767;
        /// PsStockMvtReason declares its own Sign as sbyte.
        /// </summary>
        [Column(Storage = "_sign", Name = "sign", DbType = "smallint(6)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public short Sign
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

        /// <summary>
        /// Only the setters raise these events, and only on a real change, so loading through the
        /// Storage fields raises none.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the static shared arguments object, so the changing notice carries no per-property
        /// name.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing notice, each call builds fresh arguments holding the property's
        /// name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Shared across all instances and never changed after its static initialization.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
