/*
 * Maps one LinqToDB row that places an image in a shop, keyed by IDImage plus IDShop, and also
 * carries IDProduct and a nullable Cover. Each setter skips unchanged values and otherwise raises
 * PropertyChanging, stores the value, then raises PropertyChanged. No key column is an identity,
 * so the caller supplies both key parts.
 */
namespace ZALTALOR.Model.Prestashop {
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using LinqToDB;
    using LinqToDB.Mapping;
    
    
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsImageShop : INotifyPropertyChanging, INotifyPropertyChanged {
        
        /// <summary>
        /// Nullable so that a NULL cover column round-trips; it starts null on a new object.
        /// </summary>
        private Nullable<byte> _cover;
        
        private uint _idImage;
        
        private uint _idProduct;
        
        private uint _idShop;

        public PsImageShop() {
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_cover", Name="cover", DbType="tinyint(1) unsigned")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Nullable<byte> Cover {
            get {
                return this._cover;
            }
            set {
                // Lifted != on Nullable<byte>: null against 1 differs and raises events, null
                // against null does not.
                if ((this._cover != value)) {
                    this.SendPropertyChanging();
                    this._cover = value;
                    this.SendPropertyChanged("Cover");
                }
            }
        }
        
        /// <summary>
        /// Composite key with IDShop; the same IDImage can appear once per shop.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idImage", Name="id_image", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IDImage {
            get {
                return this._idImage;
            }
            set {
                if ((this._idImage != value)) {
                    this.SendPropertyChanging();
                    this._idImage = value;
                    this.SendPropertyChanged("IDImage");
                }
            }
        }
        
        /// <summary>
        /// Not part of the key, so changing it keeps the object identified with the same (IDImage,
        /// IDShop) row.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProduct", Name="id_product", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IDProduct {
            get {
                return this._idProduct;
            }
            set {
                if ((this._idProduct != value)) {
                    this.SendPropertyChanging();
                    this._idProduct = value;
                    this.SendPropertyChanged("IDProduct");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idShop", Name="id_shop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IDShop {
            get {
                return this._idShop;
            }
            set {
                if ((this._idShop != value)) {
                    this.SendPropertyChanging();
                    this._idShop = value;
                    this.SendPropertyChanged("IDShop");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void SendPropertyChanging() {
            if ((this.PropertyChanging != null)) {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Builds new args on each call, using the name passed by the setter.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
