/*
 * Maps one LinqToDB row that ties a file name to an IDHook, IDModule and IDShop, keyed by its own
 * identity column IDHookModuleExceptions. The three ids are ordinary non-key columns, so the
 * mapping itself does not make any combination of them unique. Each setter checks for inequality,
 * raises PropertyChanging, stores the value, then raises PropertyChanged. The two protected
 * helpers are the only code that invokes the events.
 */
namespace ZALTALOR.Model.Prestashop {
    using System.ComponentModel;
    using System.Linq.Expressions;
    using LinqToDB;
    using LinqToDB.Mapping;
    
    
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsHookModuleExceptions : INotifyPropertyChanging, INotifyPropertyChanged {
        
        private string _fileName;
        
        private uint _idHook;
        
        private uint _idHookModuleExceptions;
        
        private uint _idModule;
        
        private uint _idShop;

        public PsHookModuleExceptions() {
        }
        
        /// <summary>
        /// Nullable varchar(255): the mapping omits CanBeNull=false, so null is an accepted stored
        /// value; the != guard treats null and any string as different, so switching between them
        /// raises events.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_fileName", Name="file_name", DbType="varchar(255)")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string FileName {
            get {
                return this._fileName;
            }
            set {
                if ((this._fileName != value)) {
                    this.SendPropertyChanging();
                    this._fileName = value;
                    this.SendPropertyChanged("FileName");
                }
            }
        }
        
        /// <summary>
        /// Plain column, not part of the key, so setting it never changes which row the object is
        /// identified by.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idHook", Name="id_hook", DbType="int unsigned", CanBeNull=false)]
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
        
        /// <summary>
        /// Sole primary key and an identity, so the database supplies it on insert; two objects
        /// with equal IDHook, IDModule and IDShop are still distinct rows when this value differs.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idHookModuleExceptions", Name="id_hook_module_exceptions", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IDHookModuleExceptions {
            get {
                return this._idHookModuleExceptions;
            }
            set {
                if ((this._idHookModuleExceptions != value)) {
                    this.SendPropertyChanging();
                    this._idHookModuleExceptions = value;
                    this.SendPropertyChanged("IDHookModuleExceptions");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idModule", Name="id_module", DbType="int unsigned", CanBeNull=false)]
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
        /// Not a key column here, unlike in PsHookModule where the shop id is one of the three key
        /// parts.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idShop", Name="id_shop", DbType="int unsigned", CanBeNull=false)]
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
        
        /// <summary>
        /// Raises the changing event with the shared args, and does nothing when no handler is
        /// subscribed.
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
        /// <summary>
        /// Static and shared, so it is allocated once for the type and not per instance.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
