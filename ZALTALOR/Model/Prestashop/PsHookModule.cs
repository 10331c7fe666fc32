/*
 * Represents one row of a link table mapped with LinqToDB, keyed by the triple IDHook, IDModule
 * and IDShop, plus an unsigned Position. Every setter wraps the write in PropertyChanging and
 * PropertyChanged, and only when the new value differs from the stored one. No key column is an
 * identity, so the caller sets all three key parts.
 */
namespace ZALTALOR.Model.Prestashop {
    using System.ComponentModel;
    using System.Linq.Expressions;
    using LinqToDB;
    using LinqToDB.Mapping;
    
    
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsHookModule : INotifyPropertyChanging, INotifyPropertyChanged {
        
        private uint _idHook;
        
        private uint _idModule;
        
        private uint _idShop;
        
        private byte _position;

        public PsHookModule() {
        }
        
        /// <summary>
        /// First of three primary-key columns; a row is identified only by all three together, e.g.
        /// (IDHook 5, IDModule 2, IDShop 1) and (5, 2, 3) are distinct rows.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idHook", Name="id_hook", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IDHook {
            get {
                return this._idHook;
            }
            set {
                if ((this._idHook != value)) {
                    this.SendPropertyChanging();
                    this._idHook = value;
                    this.SendPropertyChanged("IDHook");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idModule", Name="id_module", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IDModule {
            get {
                return this._idModule;
            }
            set {
                if ((this._idModule != value)) {
                    this.SendPropertyChanging();
                    this._idModule = value;
                    this.SendPropertyChanged("IDModule");
                }
            }
        }
        
        /// <summary>
        /// Third key column; because the shop is part of the key, the same hook and module pair can
        /// have one row per IDShop value.
        /// </summary>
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
        
        /// <summary>
        /// tinyint(2) unsigned maps to byte, range 0 to 255; values outside that cannot be held by
        /// this property at all.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_position", Name="position", DbType="tinyint(2) unsigned", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte Position {
            get {
                return this._position;
            }
            set {
                // An unchanged Position, e.g. setting 3 when it is already 3, skips both events.
                if ((this._position != value)) {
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
        
        /// <summary>
        /// Raises only when a subscriber exists; the name comes from the literal in each setter.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
