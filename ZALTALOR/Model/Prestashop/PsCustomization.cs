/*
 * Maps a ps_customization row to an object with nine column properties, each written in the same
 * expanded setter form that raises notifications only when the value changes. The primary key is
 * composite: id_address_delivery, id_cart, id_customization and id_product together identify a
 * row, and id_customization is also a database identity. Each setter calls SendPropertyChanging,
 * writes its backing field, then calls SendPropertyChanged with the property's name, so changing
 * handlers see the old value and changed handlers the new one.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Database table <i>ps_customization</i>.
    /// </summary>
    [Table()]
    public class PsCustomization : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private uint _idAddressDelivery;     // int unsigned
        private uint _idCart;                // int unsigned
        private uint _idCustomization;       // int unsigned
        /// <summary>
        /// Signed int from int(10), unlike the unsigned ids beside it;
        /// PsCustomizationField.IDProduct in this document is uint, so matching the two needs a
        /// conversion.
        /// </summary>
        private int _idProduct;              // int(10)
        private uint _idProductAttribute;    // int unsigned
        /// <summary>
        /// Held as a byte from tinyint(1) unsigned; the setter accepts any value from 0 to 255 and
        /// does not restrict it to 0 or 1.
        /// </summary>
        private byte _inCart;                // tinyint(1) unsigned
        /// <summary>
        /// The three counts are signed ints; the setters accept negative values and never compare
        /// quantity with the refunded or returned counts.
        /// </summary>
        private int _quantity;               // int(10)
        private int _quantityRefunded; // int
        private int _quantityReturned; // int

        #region Columns mapping

        /// <summary>
        /// First of four IsPrimaryKey columns; a row is matched by all four key values together, so
        /// changing any of them on a loaded object changes which row it identifies.
        /// </summary>
        [Column("id_address_delivery", Storage = "_idAddressDelivery", IsPrimaryKey = true, CanBeNull = false,
            DbType = "int unsigned")]
        public uint IDAddressDelivery
        {
            get { return _idAddressDelivery; }
            set
            {
                // Equal values skip the events: setting IDAddressDelivery to 7 when it already
                // holds 7 fires neither PropertyChanging nor PropertyChanged.
                if (_idAddressDelivery != value)
                {
                    // Raised before the write, so a PropertyChanging handler reading
                    // IDAddressDelivery still gets the old value.
                    SendPropertyChanging();
                    _idAddressDelivery = value;
                    SendPropertyChanged("IDAddressDelivery");
                }
            }
        }

        [Column("id_cart", Storage = "_idCart", IsPrimaryKey = true, CanBeNull = false, DbType = "int unsigned")]
        public uint IDCart
        {
            get { return _idCart; }
            set
            {
                if (_idCart != value)
                {
                    SendPropertyChanging();
                    _idCart = value;
                    SendPropertyChanged("IDCart");
                }
            }
        }

        /// <summary>
        /// Both an identity and part of the composite key: the database generates the value, yet
        /// rows are still identified by all four key columns together.
        /// </summary>
        [Column("id_customization", Storage = "_idCustomization", IsPrimaryKey = true, IsIdentity = true,
            CanBeNull = false, DbType = "int unsigned")]
        public uint IDCustomization
        {
            get { return _idCustomization; }
            set
            {
                if (_idCustomization != value)
                {
                    SendPropertyChanging();
                    _idCustomization = value;
                    SendPropertyChanged("IDCustomization");
                }
            }
        }

        [Column("id_product", Storage = "_idProduct", IsPrimaryKey = true, CanBeNull = false, DbType = "int(10)")]
        public int IDProduct
        {
            get { return _idProduct; }
            set
            {
                if (_idProduct != value)
                {
                    SendPropertyChanging();
                    _idProduct = value;
                    SendPropertyChanged("IDProduct");
                }
            }
        }

        [Column("id_product_attribute", Storage = "_idProductAttribute", CanBeNull = false, DbType = "int unsigned")]
        public uint IDProductAttribute
        {
            get { return _idProductAttribute; }
            set
            {
                if (_idProductAttribute != value)
                {
                    SendPropertyChanging();
                    _idProductAttribute = value;
                    SendPropertyChanged("IDProductAttribute");
                }
            }
        }

        [Column("in_cart", Storage = "_inCart", CanBeNull = false, DbType = "tinyint(1) unsigned")]
        public byte InCart
        {
            get { return _inCart; }
            set
            {
                if (_inCart != value)
                {
                    SendPropertyChanging();
                    _inCart = value;
                    SendPropertyChanged("InCart");
                }
            }
        }

        [Column("quantity", Storage = "_quantity", CanBeNull = false, DbType = "int(10)")]
        public int Quantity
        {
            get { return _quantity; }
            set
            {
                if (_quantity != value)
                {
                    SendPropertyChanging();
                    _quantity = value;
                    SendPropertyChanged("Quantity");
                }
            }
        }

        /// <summary>
        /// Mapped from plain int rather than int(10); the display width does not change the C#
        /// type, so both map to int.
        /// </summary>
        [Column("quantity_refunded", Storage = "_quantityRefunded", CanBeNull = false, DbType = "int")]
        public int QuantityRefunded
        {
            get { return _quantityRefunded; }
            set
            {
                if (_quantityRefunded != value)
                {
                    SendPropertyChanging();
                    _quantityRefunded = value;
                    SendPropertyChanged("QuantityRefunded");
                }
            }
        }

        [Column("quantity_returned", Storage = "_quantityReturned", CanBeNull = false, DbType = "int")]
        public int QuantityReturned
        {
            get { return _quantityReturned; }
            set
            {
                if (_quantityReturned != value)
                {
                    SendPropertyChanging();
                    _quantityReturned = value;
                    SendPropertyChanged("QuantityReturned");
                }
            }
        }

        #endregion

        #region INotifyPropertyChanging Members

        /// <summary>
        /// Occurs before a property value is changed.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Empty changing event args instance. Optimization to reduce number of argument instances.
        /// </summary>
        private static readonly PropertyChangingEventArgs emptyChangingEventArgs =
            new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Passes the same static args instance for every property, with an empty name, so handlers
        /// cannot tell from it which property is about to change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // The local copy keeps the null check and the call on the same delegate even if a
            // handler unsubscribes in between.
            var handler = PropertyChanging;
            if (handler != null)
                handler(this, emptyChangingEventArgs);
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs after a property value is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Creates new args on each call carrying the name the setter passed, such as "Quantity",
        /// so handlers can react to a single property.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            var handler = PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
