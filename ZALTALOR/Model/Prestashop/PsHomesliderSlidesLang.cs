/*
 * Maps one LinqToDB table row of localized text into an object that reports its own changes, keyed
 * by the pair IDHomeSliderSlides and IDLang. Each property setter compares the incoming value with
 * its backing field. Only when they differ does it raise PropertyChanging, store the value, then
 * raise PropertyChanged with the property name. The two protected Send methods are the only code
 * that raises the events, and the changing one reuses a single static args object. Strings compare
 * by content, so assigning equal text held in another string object raises nothing.
 */
namespace ZALTALOR.Model.Prestashop {
    using System.ComponentModel;
    using System.Linq.Expressions;
    using LinqToDB;
    using LinqToDB.Mapping;
    
    
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsHomesliderSlidesLang : INotifyPropertyChanging, INotifyPropertyChanged {
        
        /// <summary>
        /// Backing field named by the Storage of the Description mapping; it starts null on a new
        /// instance even though the column is declared non-nullable text.
        /// </summary>
        private string _description;
        
        private uint _idHomeSliderSlides;
        
        private uint _idLang;
        
        private string _image;
        
        private string _legend;
        
        private string _title;
        
        private string _url;

        public PsHomesliderSlidesLang() {
        }
        
        /// <summary>
        /// Non-nullable text column; the setter does no null or length check, so whatever is
        /// assigned is what the object holds.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_description", Name="description", DbType="text", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Description {
            get {
                return this._description;
            }
            set {
                // Worked example: with _description "Sale", assigning "Sale" fires nothing;
                // assigning "New" fires PropertyChanging, then the field changes, then
                // PropertyChanged("Description").
                if ((this._description != value)) {
                    // Raised before the assignment so a PropertyChanging handler can still read
                    // the old value through the getter.
                    this.SendPropertyChanging();
                    this._description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }
        
        /// <summary>
        /// First half of the composite primary key; the row is identified by this value together
        /// with IDLang, so changing either one makes the object describe a different row.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idHomeSliderSlides", Name="id_homeslider_slides", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IDHomeSliderSlides {
            get {
                return this._idHomeSliderSlides;
            }
            set {
                if ((this._idHomeSliderSlides != value)) {
                    this.SendPropertyChanging();
                    this._idHomeSliderSlides = value;
                    this.SendPropertyChanged("IDHomeSliderSlides");
                }
            }
        }
        
        /// <summary>
        /// Second half of the composite key; uint matches the unsigned int column, range 0 to
        /// 4294967295.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idLang", Name="id_lang", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IDLang {
            get {
                return this._idLang;
            }
            set {
                if ((this._idLang != value)) {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }
        
        /// <summary>
        /// The varchar(255) limit is not enforced here; a longer string passes the setter
        /// unchanged.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_image", Name="image", DbType="varchar(255)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Image {
            get {
                return this._image;
            }
            set {
                if ((this._image != value)) {
                    this.SendPropertyChanging();
                    this._image = value;
                    this.SendPropertyChanged("Image");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_legend", Name="legend", DbType="varchar(255)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Legend {
            get {
                return this._legend;
            }
            set {
                if ((this._legend != value)) {
                    this.SendPropertyChanging();
                    this._legend = value;
                    this.SendPropertyChanged("Legend");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_title", Name="title", DbType="varchar(255)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Title {
            get {
                return this._title;
            }
            set {
                if ((this._title != value)) {
                    this.SendPropertyChanging();
                    this._title = value;
                    this.SendPropertyChanged("Title");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_url", Name="url", DbType="varchar(255)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string URL {
            get {
                return this._url;
            }
            set {
                if ((this._url != value)) {
                    this.SendPropertyChanging();
                    this._url = value;
                    this.SendPropertyChanged("URL");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises only when at least one handler is attached; every call passes the same shared
        /// args object, so unlike SendPropertyChanged the changing event never names a property.
        /// </summary>
        protected virtual void SendPropertyChanging() {
            if ((this.PropertyChanging != null)) {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Allocates fresh args holding the name literal passed by each setter; renaming a property
        /// without updating its literal would hand PropertyChanged handlers the old name.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Static initializer runs before the field is first read, so its place below the methods
        /// is harmless; one instance serves every PsHomesliderSlidesLang object.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
