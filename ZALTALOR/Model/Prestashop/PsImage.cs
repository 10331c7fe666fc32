/*
 * Maps one LinqToDB row linking an identity-keyed image to a product, with a nullable Cover flag
 * and an unsigned Position. Setters compare with the stored value, then raise PropertyChanging,
 * assign, and raise PropertyChanged; all three steps are skipped when the value is unchanged.
 * Cover is the only nullable value type in the class, which changes how its guard compares.
 */
namespace ZALTALOR.Model.Prestashop {
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using LinqToDB;
    using LinqToDB.Mapping;
    
    
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsImage : INotifyPropertyChanging, INotifyPropertyChanged {
        
        /// <summary>
        /// Null represents a NULL cover column; a fresh object starts with null, not 0.
        /// </summary>
        private Nullable<byte> _cover;
        
        private uint _idImage;
        
        private uint _idProduct;
        
        private ushort _position;

        public PsImage() {
        }
        
        /// <summary>
        /// Mapped without CanBeNull=false, and the Nullable&lt;byte&gt; type lets the column carry
        /// NULL through to the object.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_cover", Name="cover", DbType="tinyint(1) unsigned")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Nullable<byte> Cover {
            get {
                return this._cover;
            }
            set {
                // Lifted comparison: null to null raises nothing, null to 0 raises events because
                // null and 0 are unequal, and 1 to 1 raises nothing.
                if ((this._cover != value)) {
                    this.SendPropertyChanging();
                    this._cover = value;
                    this.SendPropertyChanged("Cover");
                }
            }
        }
        
        /// <summary>
        /// Identity primary key generated by the database; nothing in this mapping limits how many
        /// images carry the same IDProduct.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idImage", Name="id_image", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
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
        
        /// <summary>
        /// smallint(2) unsigned maps to ushort, range 0 to 65535.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_position", Name="position", DbType="smallint(2) unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ushort Position {
            get {
                return this._position;
            }
            set {
                if ((this._position != value)) {
                    // Fires before the write so a handler still reads the old Position.
                    this.SendPropertyChanging();
                    this._position = value;
                    this.SendPropertyChanged("Position");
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
        
        protected virtual void SendPropertyChanged(string propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
