using LinqToDB.Mapping;
using System;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// A shipment row for one order and one carrier. The address, the costs, each stage time and
    /// the tracking number are all optional.
    /// </summary>
    public class PsShipment : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsShipment()
        {
        }

        private int _idShipment;

        private int _idOrder;

        private int _idCarrier;

        private System.Nullable<int> _idDeliveryAddress;

        private System.Nullable<decimal> _shippingCostTaxExcl;

        private System.Nullable<decimal> _shippingCostTaxIncl;

        private System.Nullable<System.DateTime> _packedAt;

        private System.Nullable<System.DateTime> _shippedAt;

        private System.Nullable<System.DateTime> _deliveredAt;

        private System.Nullable<System.DateTime> _cancelledAt;

        private string _trackingNumber;

        private System.DateTime _dateAdd;

        private System.DateTime _dateUpd;

        /// <summary>
        /// Identity column: the database generates the value on insert, and linq2db does not send
        /// one set here beforehand.
        /// </summary>
        [Column(Storage = "_idShipment", Name = "id_shipment", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int IDShipment
        {
            get
            {
                return this._idShipment;
            }
            set
            {
                if ((this._idShipment != value))
                {
                    this.SendPropertyChanging();
                    this._idShipment = value;
                    this.SendPropertyChanged("IDShipment");
                }
            }
        }

        /// <summary>
        /// Required and not nullable. If never assigned, the field stays 0 and that 0 is what gets
        /// written.
        /// </summary>
        [Column(Storage = "_idOrder", Name = "id_order", DbType = "int", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int IDOrder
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

        [Column(Storage = "_idCarrier", Name = "id_carrier", DbType = "int", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int IDCarrier
        {
            get
            {
                return this._idCarrier;
            }
            set
            {
                if ((this._idCarrier != value))
                {
                    this.SendPropertyChanging();
                    this._idCarrier = value;
                    this.SendPropertyChanged("IDCarrier");
                }
            }
        }

        /// <summary>
        /// Null is stored as SQL NULL. The lifted != in the setter treats two nulls as equal, so
        /// assigning null over null raises nothing.
        /// </summary>
        [Column(Storage = "_idDeliveryAddress", Name = "id_delivery_address", DbType = "int")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<int> IDDeliveryAddress
        {
            get
            {
                return this._idDeliveryAddress;
            }
            set
            {
                // With int?, null versus a number counts as a change, and so does a number versus
                // null.
                if ((this._idDeliveryAddress != value))
                {
                    this.SendPropertyChanging();
                    this._idDeliveryAddress = value;
                    this.SendPropertyChanged("IDDeliveryAddress");
                }
            }
        }

        /// <summary>
        /// numeric(20,6) keeps six decimal places and up to fourteen integer digits, so 12.5 is
        /// stored as 12.500000.
        /// </summary>
        [Column(Storage = "_shippingCostTaxExcl", Name = "shipping_cost_tax_excl", DbType = "numeric(20,6)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<decimal> ShippingCostTaxExcl
        {
            get
            {
                return this._shippingCostTaxExcl;
            }
            set
            {
                if ((this._shippingCostTaxExcl != value))
                {
                    this.SendPropertyChanging();
                    this._shippingCostTaxExcl = value;
                    this.SendPropertyChanged("ShippingCostTaxExcl");
                }
            }
        }

        /// <summary>
        /// Kept separately from the tax-excluded amount. Nothing here derives one from the other or
        /// checks that they agree.
        /// </summary>
        [Column(Storage = "_shippingCostTaxIncl", Name = "shipping_cost_tax_incl", DbType = "numeric(20,6)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<decimal> ShippingCostTaxIncl
        {
            get
            {
                return this._shippingCostTaxIncl;
            }
            set
            {
                if ((this._shippingCostTaxIncl != value))
                {
                    this.SendPropertyChanging();
                    this._shippingCostTaxIncl = value;
                    this.SendPropertyChanged("ShippingCostTaxIncl");
                }
            }
        }

        /// <summary>
        /// The four stage times are independent and nullable. Nothing here requires PackedAt to
        /// precede ShippedAt, or keeps DeliveredAt and CancelledAt from both being set.
        /// </summary>
        [Column(Storage = "_packedAt", Name = "packed_at", DbType = "datetime")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<System.DateTime> PackedAt
        {
            get
            {
                return this._packedAt;
            }
            set
            {
                if ((this._packedAt != value))
                {
                    this.SendPropertyChanging();
                    this._packedAt = value;
                    this.SendPropertyChanged("PackedAt");
                }
            }
        }

        [Column(Storage = "_shippedAt", Name = "shipped_at", DbType = "datetime")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<System.DateTime> ShippedAt
        {
            get
            {
                return this._shippedAt;
            }
            set
            {
                if ((this._shippedAt != value))
                {
                    this.SendPropertyChanging();
                    this._shippedAt = value;
                    this.SendPropertyChanged("ShippedAt");
                }
            }
        }

        [Column(Storage = "_deliveredAt", Name = "delivered_at", DbType = "datetime")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<System.DateTime> DeliveredAt
        {
            get
            {
                return this._deliveredAt;
            }
            set
            {
                if ((this._deliveredAt != value))
                {
                    this.SendPropertyChanging();
                    this._deliveredAt = value;
                    this.SendPropertyChanged("DeliveredAt");
                }
            }
        }

        [Column(Storage = "_cancelledAt", Name = "cancelled_at", DbType = "datetime")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<System.DateTime> CancelledAt
        {
            get
            {
                return this._cancelledAt;
            }
            set
            {
                if ((this._cancelledAt != value))
                {
                    this.SendPropertyChanging();
                    this._cancelledAt = value;
                    this.SendPropertyChanged("CancelledAt");
                }
            }
        }

        /// <summary>
        /// Optional, up to 255 characters. Null and an empty string are different values to both
        /// the setter and the column.
        /// </summary>
        [Column(Storage = "_trackingNumber", Name = "tracking_number", DbType = "varchar(255)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string TrackingNumber
        {
            get
            {
                return this._trackingNumber;
            }
            set
            {
                if ((this._trackingNumber != value))
                {
                    this.SendPropertyChanging();
                    this._trackingNumber = value;
                    this.SendPropertyChanged("TrackingNumber");
                }
            }
        }

        /// <summary>
        /// Nothing here fills DateAdd or DateUpd. An unset value stays default(DateTime) and is
        /// written as it is.
        /// </summary>
        [Column(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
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
        /// This is not updated when other properties change, so callers must set it themselves.
        /// </summary>
        [Column(Storage = "_dateUpd", Name = "date_upd", DbType = "datetime", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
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

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before the field is written, with an empty property name shared by all
        /// properties.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after the field is stored, so handlers read the new value.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
