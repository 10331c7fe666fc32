/*
 * Maps one row of the stock-availability table to a LinqToDB entity that also reports edits
 * through INotifyPropertyChanging and INotifyPropertyChanged. Each property setter compares the
 * incoming value with its backing field. Only when they differ does it raise PropertyChanging,
 * store the value, then raise PropertyChanged with the property's name. The two protected Send
 * methods are the only path for those events, and the class holds no state or logic beyond the
 * column values.
 */
using System;
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// No table name is given here, so LinqToDB falls back to its default naming for the table,
    /// while every Column attribute below names its column explicitly.
    /// </summary>
    [Table]
    public class PsStockAvailable : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// Each backing field is named in the Storage setting of its Column attribute, so the
        /// mapper reads and writes the field itself rather than going through the property setter.
        /// </summary>
        private byte _dependsOnStock;

        private uint _idProduct;

        private uint _idProductAttribute;

        private uint _idShop;

        private uint _idShopGroup;

        private uint _idStockAvailable;

        private byte _outOfStock;

        private int _physicalQuantity;

        private int _quantity;

        private int _reservedQuantity;

        public PsStockAvailable()
        {
        }

        /// <summary>
        /// Held as a byte rather than a bool, so the setter accepts any value from 0 to 255 and
        /// compares it numerically.
        /// </summary>
        [Column(Storage = "_dependsOnStock", Name = "depends_on_stock", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte DependsOnStock
        {
            get
            {
                return this._dependsOnStock;
            }
            set
            {
                // Only a real change raises events: setting 3 over 3 does nothing, while setting 1
                // over 0 raises PropertyChanging, assigns, then raises PropertyChanged with
                // "DependsOnStock".
                if ((this._dependsOnStock != value))
                {
                    // PropertyChanging fires before the assignment, so a handler reading the
                    // property at that moment still sees the old value; every setter in the class
                    // keeps this order.
                    this.SendPropertyChanging();
                    this._dependsOnStock = value;
                    this.SendPropertyChanged("DependsOnStock");
                }
            }
        }

        /// <summary>
        /// The unsigned database integers map to uint, so the ID properties cannot hold negative
        /// values.
        /// </summary>
        [Column(Storage = "_idProduct", Name = "id_product", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDProduct
        {
            get
            {
                return this._idProduct;
            }
            set
            {
                if ((this._idProduct != value))
                {
                    this.SendPropertyChanging();
                    this._idProduct = value;
                    this.SendPropertyChanged("IDProduct");
                }
            }
        }

        [Column(Storage = "_idProductAttribute", Name = "id_product_attribute", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDProductAttribute
        {
            get
            {
                return this._idProductAttribute;
            }
            set
            {
                if ((this._idProductAttribute != value))
                {
                    this.SendPropertyChanging();
                    this._idProductAttribute = value;
                    this.SendPropertyChanged("IDProductAttribute");
                }
            }
        }

        [Column(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDShop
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
                    this.SendPropertyChanged("IDShop");
                }
            }
        }

        [Column(Storage = "_idShopGroup", Name = "id_shop_group", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDShopGroup
        {
            get
            {
                return this._idShopGroup;
            }
            set
            {
                if ((this._idShopGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idShopGroup = value;
                    this.SendPropertyChanged("IDShopGroup");
                }
            }
        }

        /// <summary>
        /// Primary key marked as identity, so LinqToDB treats the database as the source of this
        /// value and leaves it out of plain inserts; a new instance keeps its default of 0 unless
        /// the generated key is assigned back.
        /// </summary>
        [Column(Storage = "_idStockAvailable", Name = "id_stock_available", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDStockAvailable
        {
            get
            {
                return this._idStockAvailable;
            }
            set
            {
                if ((this._idStockAvailable != value))
                {
                    this.SendPropertyChanging();
                    this._idStockAvailable = value;
                    this.SendPropertyChanged("IDStockAvailable");
                }
            }
        }

        [Column(Storage = "_outOfStock", Name = "out_of_stock", DbType = "tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public byte OutOfStock
        {
            get
            {
                return this._outOfStock;
            }
            set
            {
                if ((this._outOfStock != value))
                {
                    this.SendPropertyChanging();
                    this._outOfStock = value;
                    this.SendPropertyChanged("OutOfStock");
                }
            }
        }

        /// <summary>
        /// Unlike the ID columns, the three quantity columns are signed int, so negative quantities
        /// can be stored and set without error.
        /// </summary>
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

        [Column(Storage = "_quantity", Name = "quantity", DbType = "int(10)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int Quantity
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

        /// <summary>
        /// Each quantity is stored as its own column; no setter here derives one quantity from
        /// another or keeps them consistent.
        /// </summary>
        [Column(Storage = "_reservedQuantity", Name = "reserved_quantity", DbType = "int", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int ReservedQuantity
        {
            get
            {
                return this._reservedQuantity;
            }
            set
            {
                if ((this._reservedQuantity != value))
                {
                    this.SendPropertyChanging();
                    this._reservedQuantity = value;
                    this.SendPropertyChanged("ReservedQuantity");
                }
            }
        }

        /// <summary>
        /// Raised only by the setters, through the two Send methods below.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes one shared arguments object for every property, so a PropertyChanging listener
        /// learns that some column is about to change but not which one.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // With no subscribers the event field is null and the call is skipped.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Allocates new arguments carrying the name string passed by the setter, unchecked, so
        /// that string must match the property name for binding code to react.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Static, so one instance is shared by all PsStockAvailable objects; its initializer runs
        /// before any instance is created, whatever its position in the class.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
