using LinqToDB.Mapping;
using System;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// One row per order detail placed in a shipment. IDShipment maps the same id_shipment column
    /// as PsShipment.IDShipment. Nothing here stops the same order detail from appearing in several
    /// rows.
    /// </summary>
    public class PsShipmentProduct : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public PsShipmentProduct()
        {
        }

        private int _idShipmentProduct;

        private int _idShipment;

        private int _idOrderDetail;

        private System.Nullable<int> _quantity;

        /// <summary>
        /// Identity column: the database generates the value on insert, and linq2db omits it from
        /// the insert.
        /// </summary>
        [Column(Storage = "_idShipmentProduct", Name = "id_shipment_product", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int IDShipmentProduct
        {
            get
            {
                return this._idShipmentProduct;
            }
            set
            {
                if ((this._idShipmentProduct != value))
                {
                    this.SendPropertyChanging();
                    this._idShipmentProduct = value;
                    this.SendPropertyChanged("IDShipmentProduct");
                }
            }
        }

        /// <summary>
        /// Required. If never set, it stays 0 and 0 is written.
        /// </summary>
        [Column(Storage = "_idShipment", Name = "id_shipment", DbType = "int", CanBeNull = false)]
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

        [Column(Storage = "_idOrderDetail", Name = "id_order_detail", DbType = "int", CanBeNull = false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public int IDOrderDetail
        {
            get
            {
                return this._idOrderDetail;
            }
            set
            {
                if ((this._idOrderDetail != value))
                {
                    this.SendPropertyChanging();
                    this._idOrderDetail = value;
                    this.SendPropertyChanged("IDOrderDetail");
                }
            }
        }

        /// <summary>
        /// Null is stored as NULL and is distinct from 0. Nothing here checks that the quantity is
        /// positive or within the order detail's quantity.
        /// </summary>
        [Column(Storage = "_quantity", Name = "quantity", DbType = "int")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public System.Nullable<int> Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                // The lifted comparison treats null and 0 as different, so switching between them
                // raises both events.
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
        /// Every changing notification uses the shared empty-name arguments, so listeners cannot
        /// tell which property is about to change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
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

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
