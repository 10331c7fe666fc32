/*
 * Maps one row of a sample-cart table that links product, attribute, cart, order, shop and
 * specific-price ids to a sample flag. It uses the same pattern as the carrier mapping: each
 * setter compares, raises PropertyChanging with an empty name, writes the backing field named by
 * Storage, then raises PropertyChanged with the property name. Only IDSampleCart is marked as a
 * key, and no column is an identity.
 */
using LinqToDB.Mapping;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsWkSampleCartShop : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region event
        /// <summary>
        /// Static, so it is allocated once per type rather than per change; it carries no property
        /// name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            PropertyChangingEventHandler h = PropertyChanging;
            if ((h != null))
            {
                h(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler h = PropertyChanged;
            if ((h != null))
            {
                h(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion


        private int _idSampleCart;
        /// <summary>
        /// Not marked IsIdentity, so LinqToDB includes the value in inserts and the caller must set
        /// it; a new object defaults to 0.
        /// </summary>
        [Column(Storage = "_idSampleCart", Name = "id_sample_cart", DbType = "int(10) unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDSampleCart
        {
            get => _idSampleCart;

            set
            {
                if ((_idSampleCart != value))
                {
                    SendPropertyChanging();
                    _idSampleCart = value;
                    SendPropertyChanged("IDSampleCart");
                }
            }
        }

        private int _idProduct;
        /// <summary>
        /// The column is unsigned but held as a signed int, so only 0 to 2,147,483,647 of its range
        /// fits; the same holds for the other unsigned id columns in this class.
        /// </summary>
        [Column(Storage = "_idProduct", Name = "id_product", DbType = "int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDProduct
        {
            get => _idProduct;

            set
            {
                if ((_idProduct != value))
                {
                    SendPropertyChanging();
                    _idProduct = value;
                    SendPropertyChanged("IDProduct");
                }
            }
        }

        private int _idProductAttribute;
        [Column(Storage = "_idProductAttribute", Name = "id_product_attribute", DbType = "int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IDProductAttribute
        {
            get => _idProductAttribute;

            set
            {
                if ((_idProductAttribute != value))
                {
                    SendPropertyChanging();
                    _idProductAttribute = value;
                    SendPropertyChanged("IDProductAttribute");
                }
            }
        }

        private int _idCart;
        [Column(Storage = "_idCart", Name = "id_cart", DbType = "int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IdCart
        {
            get => _idCart;

            set
            {
                if ((_idCart != value))
                {
                    SendPropertyChanging();
                    _idCart = value;
                    SendPropertyChanged("IdCart");
                }
            }
        }

        private int _idOrder;
        [Column(Storage = "_idOrder", Name = "id_order", DbType = "int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IdOrder
        {
            get => _idOrder;

            set
            {
                if ((_idOrder != value))
                {
                    SendPropertyChanging();
                    _idOrder = value;
                    SendPropertyChanged("IdOrder");
                }
            }
        }

        private int _idShop;
        [Column(Storage = "_idShop", Name = "id_shop", DbType = "int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public int IdShop
        {
            get => _idShop;

            set
            {
                if ((_idShop != value))
                {
                    SendPropertyChanging();
                    _idShop = value;
                    SendPropertyChanged("IdShop");
                }
            }
        }

        private int _idSpecificPrice;
        /// <summary>
        /// Unlike the other ids, the DbType is signed int(10) and has no CanBeNull setting; the C#
        /// int still cannot hold null, and 0 is its default.
        /// </summary>
        [Column(Storage = "_idSpecificPrice", Name = "id_specific_price", DbType = "int(10)")]
        [DebuggerNonUserCode()]
        public int IdSpecificPrice
        {
            get => _idSpecificPrice;

            set
            {
                if ((_idSpecificPrice != value))
                {
                    SendPropertyChanging();
                    _idSpecificPrice = value;
                    SendPropertyChanged("IdSpecificPrice");
                }
            }
        }

        private bool _sample;
        /// <summary>
        /// tinyint(1) maps to bool here, unlike the byte flags in the carrier mapping, so the value
        /// can only be true or false.
        /// </summary>
        [Column(Storage = "_sample", Name = "sample", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public bool Sample
        {
            get => _sample;

            set
            {
                // Assigning the current flag again raises nothing; only a flip between true and
                // false produces the two events.
                if ((_sample != value))
                {
                    SendPropertyChanging();
                    _sample = value;
                    SendPropertyChanged("Sample");
                }
            }
        }
    }
}
