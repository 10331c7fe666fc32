/*
 * Maps one row of the supply order history table onto a LinqToDB entity with the same
 * change-notifying pattern as the other supply order entities. Each setter compares with its
 * backing field and, only on a difference, raises PropertyChanging, writes, then raises
 * PropertyChanged with the property name. The row pairs a supply order identifier and a state
 * identifier with an employee identifier, employee name columns and a timestamp, each stored
 * exactly as assigned.
 */
namespace ZALTALOR.Model.Prestashop
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// With no arguments the table name comes from LinqToDB's defaults for this class rather than
    /// from the attribute.
    /// </summary>
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsSupplyOrderHistory : INotifyPropertyChanging, INotifyPropertyChanged
    {        
        /// <summary>
        /// Shared by every instance; its empty property name means PropertyChanging never says
        /// which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Starts at default(DateTime), which is DateTime.MinValue, since the constructor sets
        /// nothing; nothing in the class stamps the current time.
        /// </summary>
        private System.DateTime _dateAdd;
        
        private string _employeeFirstName;
        
        private string _employeeLastName;
        
        private uint _idEmployee;
        
        private uint _idState;
        
        private uint _idSupplyOrder;
        
        private uint _idSupplyOrderHistory;

        public PsSupplyOrderHistory()
        {
        }

        /// <summary>
        /// DateTime != compares ticks only and ignores Kind, so assigning the same instant marked
        /// Utc over a Local value keeps the stored Kind and raises no events.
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
        
        /// <summary>
        /// Both name columns are nullable varchar(32); names longer than 32 characters pass the
        /// setter and meet the limit only in the database.
        /// </summary>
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
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idState", Name="id_state", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDState
        {
            get
            {
                return this._idState;
            }
            set
            {
                if ((this._idState != value))
                {
                    this.SendPropertyChanging();
                    this._idState = value;
                    this.SendPropertyChanged("IDState");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idSupplyOrder", Name="id_supply_order", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDSupplyOrder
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
        /// Primary key and identity: LinqToDB finds rows by this value for updates and deletes and
        /// leaves it out of ordinary inserts. A new object holds 0 here until a value is assigned
        /// or loaded.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idSupplyOrderHistory", Name="id_supply_order_history", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDSupplyOrderHistory
        {
            get
            {
                return this._idSupplyOrderHistory;
            }
            set
            {
                if ((this._idSupplyOrderHistory != value))
                {
                    this.SendPropertyChanging();
                    this._idSupplyOrderHistory = value;
                    this.SendPropertyChanged("IDSupplyOrderHistory");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// With no handler attached this does nothing; otherwise it passes the shared empty-name
        /// args.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Builds a new args object carrying the setter's property name, and only when a handler is
        /// attached.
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
