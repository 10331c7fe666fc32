/*
 * Maps one LinqToDB row of per-language legend text, keyed by the pair IDImage and IDLang, and
 * reports changes on every property. Setters raise events only when the value really changes, with
 * PropertyChanging before the write and PropertyChanged after it.
 */
namespace ZALTALOR.Model.Prestashop {
    using System.ComponentModel;
    using System.Linq.Expressions;
    using LinqToDB;
    using LinqToDB.Mapping;
    
    
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsImageLang : INotifyPropertyChanging, INotifyPropertyChanged {
        
        private uint _idImage;
        
        private uint _idLang;
        
        private string _legend;

        public PsImageLang() {
        }
        
        /// <summary>
        /// One half of the composite key; together with IDLang it identifies the row, e.g. image 7
        /// has separate rows for language 1 and language 2.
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
        /// Nullable varchar(128): there is no CanBeNull=false, so null is a valid stored legend,
        /// and the length is not checked here.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_legend", Name="legend", DbType="varchar(128)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Legend {
            get {
                return this._legend;
            }
            set {
                // String inequality compares content; replacing "A" with another instance holding
                // "A" raises nothing.
                if ((this._legend != value)) {
                    this.SendPropertyChanging();
                    this._legend = value;
                    this.SendPropertyChanged("Legend");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Uses the same shared args as the other mapped classes, so the changing event carries no
        /// property name.
        /// </summary>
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
