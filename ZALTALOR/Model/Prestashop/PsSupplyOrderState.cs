/*
 * Maps one row of the supply order state table onto a LinqToDB entity with the same
 * change-notifying setters as the other supply order entities. Besides its identity key and a
 * color string, the row holds five tinyint(1) columns carried as sbyte values, each stored as
 * assigned with no interpretation in this class.
 */
namespace ZALTALOR.Model.Prestashop
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// With no arguments the table name comes from LinqToDB's defaults for this class.
    /// </summary>
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsSupplyOrderState : INotifyPropertyChanging, INotifyPropertyChanged
    {        
        /// <summary>
        /// Shared across all instances; PropertyChanging handlers always receive this empty name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private string _color;
        
        /// <summary>
        /// The tinyint(1) columns map to sbyte, not bool, so each field can hold any value from
        /// -128 to 127. The (1) is a display width, and the setters do not limit values to 0 and 1.
        /// </summary>
        private sbyte _deliveryNote;
        
        private sbyte _editable;
        
        private sbyte _enclosed;
        
        private uint _idSupplyOrderState;
        
        private sbyte _pendingReceipt;
        
        private sbyte _receiptState;

        public PsSupplyOrderState()
        {
        }
        
        /// <summary>
        /// color is a nullable varchar(32); the setter stores any string without a format or length
        /// check.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_color", Name="color", DbType="varchar(32)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string Color
        {
            get
            {
                return this._color;
            }
            set
            {
                if ((this._color != value))
                {
                    this.SendPropertyChanging();
                    this._color = value;
                    this.SendPropertyChanged("Color");
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_deliveryNote", Name="delivery_note", DbType="tinyint(1)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public sbyte DeliveryNote
        {
            get
            {
                return this._deliveryNote;
            }
            set
            {
                // The comparison is numeric: assigning 1 over 1 is silent, while assigning 2 over
                // 1 raises both events even though both values are nonzero.
                if ((this._deliveryNote != value))
                {
                    this.SendPropertyChanging();
                    this._deliveryNote = value;
                    this.SendPropertyChanged("DeliveryNote");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_editable", Name="editable", DbType="tinyint(1)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public sbyte Editable
        {
            get
            {
                return this._editable;
            }
            set
            {
                if ((this._editable != value))
                {
                    this.SendPropertyChanging();
                    this._editable = value;
                    this.SendPropertyChanged("Editable");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_enclosed", Name="enclosed", DbType="tinyint(1)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public sbyte Enclosed
        {
            get
            {
                return this._enclosed;
            }
            set
            {
                if ((this._enclosed != value))
                {
                    this.SendPropertyChanging();
                    this._enclosed = value;
                    this.SendPropertyChanged("Enclosed");
                }
            }
        }
        
        /// <summary>
        /// Primary key and identity: LinqToDB addresses the row by it in updates and deletes and
        /// leaves it out of ordinary inserts; a new object holds 0 here.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idSupplyOrderState", Name="id_supply_order_state", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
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
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_pendingReceipt", Name="pending_receipt", DbType="tinyint(1)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public sbyte PendingReceipt
        {
            get
            {
                return this._pendingReceipt;
            }
            set
            {
                if ((this._pendingReceipt != value))
                {
                    this.SendPropertyChanging();
                    this._pendingReceipt = value;
                    this.SendPropertyChanged("PendingReceipt");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_receiptState", Name="receipt_state", DbType="tinyint(1)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public sbyte ReceiptState
        {
            get
            {
                return this._receiptState;
            }
            set
            {
                if ((this._receiptState != value))
                {
                    this.SendPropertyChanging();
                    this._receiptState = value;
                    this.SendPropertyChanged("ReceiptState");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Skips raising when nothing is subscribed; otherwise it passes the shared empty-name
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
        /// Allocates the args with the setter's property name only when a handler is attached.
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
