/*
 * Maps one LinqToDB row describing a named image type with Width, Height and five sbyte flag
 * columns, keyed by the identity IDImageType. Every property follows the same setter order:
 * inequality check, PropertyChanging, field write, then PropertyChanged with the property name.
 * The flags are plain sbyte columns, so nothing here limits them to particular values. Whatever
 * sbyte is assigned is stored and reported. Width and Height are independent, with no rule tying
 * one to the other.
 */
namespace ZALTALOR.Model.Prestashop {
    using System.ComponentModel;
    using System.Linq.Expressions;
    using LinqToDB;
    using LinqToDB.Mapping;
    
    
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsImageType : INotifyPropertyChanging, INotifyPropertyChanged {
        
        /// <summary>
        /// tinyint(1) flag storage; sbyte holds -128 to 127, and the display width of 1 does not
        /// narrow that range.
        /// </summary>
        private sbyte _categories;
        
        private uint _height;
        
        private uint _idImageType;
        
        private sbyte _manufacturers;
        
        private string _name;
        
        private sbyte _products;
        
        private sbyte _stores;
        
        private sbyte _suppliers;
        
        private uint _width;

        public PsImageType() {
        }
        
        /// <summary>
        /// Non-nullable tinyint(1); a new object reports 0 until it is set.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_categories", Name="categories", DbType="tinyint(1)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte Categories {
            get {
                return this._categories;
            }
            set {
                // Setting Categories from 0 to 1 raises both events; setting 1 again raises
                // neither.
                if ((this._categories != value)) {
                    this.SendPropertyChanging();
                    this._categories = value;
                    this.SendPropertyChanged("Categories");
                }
            }
        }
        
        /// <summary>
        /// Unsigned int column, range 0 to 4294967295; a fresh object holds 0.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_height", Name="height", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint Height {
            get {
                return this._height;
            }
            set {
                if ((this._height != value)) {
                    this.SendPropertyChanging();
                    this._height = value;
                    this.SendPropertyChanged("Height");
                }
            }
        }
        
        /// <summary>
        /// Identity primary key supplied by the database on insert; the object holds 0 before then.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idImageType", Name="id_image_type", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IDImageType {
            get {
                return this._idImageType;
            }
            set {
                if ((this._idImageType != value)) {
                    this.SendPropertyChanging();
                    this._idImageType = value;
                    this.SendPropertyChanged("IDImageType");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_manufacturers", Name="manufacturers", DbType="tinyint(1)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte Manufacturers {
            get {
                return this._manufacturers;
            }
            set {
                if ((this._manufacturers != value)) {
                    this.SendPropertyChanging();
                    this._manufacturers = value;
                    this.SendPropertyChanged("Manufacturers");
                }
            }
        }
        
        /// <summary>
        /// Non-nullable varchar(64); the setter stores any string, null included, without a length
        /// check.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_name", Name="name", DbType="varchar(64)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Name {
            get {
                return this._name;
            }
            set {
                if ((this._name != value)) {
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }
        
        /// <summary>
        /// Another tinyint(1) flag, with the same sbyte range and guard as Categories.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_products", Name="products", DbType="tinyint(1)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte Products {
            get {
                return this._products;
            }
            set {
                if ((this._products != value)) {
                    this.SendPropertyChanging();
                    this._products = value;
                    this.SendPropertyChanged("Products");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_stores", Name="stores", DbType="tinyint(1)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte Stores {
            get {
                return this._stores;
            }
            set {
                if ((this._stores != value)) {
                    this.SendPropertyChanging();
                    this._stores = value;
                    this.SendPropertyChanged("Stores");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_suppliers", Name="suppliers", DbType="tinyint(1)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte Suppliers {
            get {
                return this._suppliers;
            }
            set {
                if ((this._suppliers != value)) {
                    this.SendPropertyChanging();
                    this._suppliers = value;
                    this.SendPropertyChanged("Suppliers");
                }
            }
        }
        
        /// <summary>
        /// Setting both Width and Height raises two separate changing/changed pairs, each with its
        /// own property name.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_width", Name="width", DbType="int unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint Width {
            get {
                return this._width;
            }
            set {
                if ((this._width != value)) {
                    this.SendPropertyChanging();
                    this._width = value;
                    this.SendPropertyChanged("Width");
                }
            }
        }
        
        /// <summary>
        /// Raised only through SendPropertyChanging, so its handlers always receive the shared
        /// args.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Skips raising when no handler is attached; it is protected virtual so a subclass can
        /// replace it.
        /// </summary>
        protected virtual void SendPropertyChanging() {
            if ((this.PropertyChanging != null)) {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Called after the write, so handlers reading the property see the new value.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Static args instance shared by every PsImageType object and every property change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
