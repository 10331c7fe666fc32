/*
 * Maps one row of the supply order receipt history table onto a LinqToDB entity that raises change
 * events the same way as the other supply order entities. Each row records a quantity against a
 * supply order detail identifier and a supply order state identifier, along with an employee
 * identifier, employee name columns and a timestamp. Setters compare with the backing field first
 * and only then raise PropertyChanging, write the field and raise PropertyChanged, so repeated
 * assignment of an equal value is silent.
 */
namespace ZALTALOR.Model.Prestashop
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// No table name is given, so LinqToDB's defaults for this class pick it.
    /// </summary>
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsSupplyOrderReceiptHistory : INotifyPropertyChanging, INotifyPropertyChanged
    {        
        /// <summary>
        /// One immutable args instance with an empty name, shared across all instances, is passed
        /// on every PropertyChanging raise.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Starts at DateTime.MinValue because the constructor assigns nothing.
        /// </summary>
        private System.DateTime _dateAdd;
        
        private string _employeeFirstName;
        
        private string _employeeLastName;
        
        private uint _idEmployee;
        
        /// <summary>
        /// Holds id_supply_order_detail as a plain column. Here it is neither key nor identity, so
        /// LinqToDB includes it in inserts.
        /// </summary>
        private uint _idSupplyOrderDetail;
        
        private uint _idSupplyOrderReceiptHistory;
        
        private uint _idSupplyOrderState;
        
        private uint _quantity;

        public PsSupplyOrderReceiptHistory()
        {
        }
        
        /// <summary>
        /// DateTime != ignores Kind, so a value differing from the stored one only in Kind is not
        /// written and raises nothing.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_dateAdd", Name="date_add", DbType="datetime", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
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
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_employeeFirstName", Name="employee_firstname", DbType="varchar(32)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string EmployeeFirstName
        {
            get
            {
                return this._employeeFirstName;
            }
            set
            {
                if ((this._employeeFirstName != value))
                {
                    this.SendPropertyChanging();
                    this._employeeFirstName = value;
                    this.SendPropertyChanged("EmployeeFirstName");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_employeeLastName", Name="employee_lastname", DbType="varchar(32)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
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
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idEmployee", Name="id_employee", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDEmployee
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
        /// Unlike the identity key below, this value is written on insert; if it is never assigned,
        /// the row goes in with 0.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idSupplyOrderDetail", Name="id_supply_order_detail", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDSupplyOrderDetail
        {
            get
            {
                return this._idSupplyOrderDetail;
            }
            set
            {
                if ((this._idSupplyOrderDetail != value))
                {
                    this.SendPropertyChanging();
                    this._idSupplyOrderDetail = value;
                    this.SendPropertyChanged("IDSupplyOrderDetail");
                }
            }
        }
        
        /// <summary>
        /// Primary key and identity: LinqToDB uses it to address the row in updates and deletes and
        /// leaves it out of ordinary inserts, so a new object can be inserted while holding 0 here.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idSupplyOrderReceiptHistory", Name="id_supply_order_receipt_history", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDSupplyOrderReceiptHistory
        {
            get
            {
                return this._idSupplyOrderReceiptHistory;
            }
            set
            {
                if ((this._idSupplyOrderReceiptHistory != value))
                {
                    this.SendPropertyChanging();
                    this._idSupplyOrderReceiptHistory = value;
                    this.SendPropertyChanged("IDSupplyOrderReceiptHistory");
                }
            }
        }
        
        /// <summary>
        /// id_supply_order_state is an ordinary column here, whereas the state entity declares the
        /// same column name as its identity key.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idSupplyOrderState", Name="id_supply_order_state", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDSupplyOrderState
        {
            get
            {
                return this._idSupplyOrderState;
            }
            set
            {
                if ((this._idSupplyOrderState != value))
                {
                    this.SendPropertyChanging();
                    this._idSupplyOrderState = value;
                    this.SendPropertyChanged("IDSupplyOrderState");
                }
            }
        }
        
        /// <summary>
        /// Being uint, the quantity cannot be negative; the setter accepts any value from 0 to
        /// 4294967295 without further range checks.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_quantity", Name="quantity", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                if ((this._quantity != value))
                {
                    this.SendPropertyChanging();
                    this._quantity = value;
                    this.SendPropertyChanged("Quantity");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Does nothing when no handler is attached; otherwise it hands handlers the shared
        /// empty-name args.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Creates the args with the setter's property name on each raise, and only when a handler
        /// is attached.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
