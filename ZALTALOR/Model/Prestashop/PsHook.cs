/*
 * Holds one LinqToDB-mapped row with an identity primary key IDHook and four further columns,
 * raising change notifications from every property setter. Each setter compares with the backing
 * field, then raises PropertyChanging, assigns, and raises PropertyChanged with the property's
 * name; equal values raise nothing. Description is the only column in this class whose mapping
 * allows null.
 */
namespace ZALTALOR.Model.Prestashop {
    using System.ComponentModel;
    using System.Linq.Expressions;
    using LinqToDB;
    using LinqToDB.Mapping;
    
    
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsHook : INotifyPropertyChanging, INotifyPropertyChanged {
        
        private string _description;
        
        private uint _idHook;
        
        private string _name;
        
        private sbyte _position;
        
        private string _title;

        public PsHook() {
        }
        
        /// <summary>
        /// No CanBeNull=false here, so unlike the other string columns of this class a null
        /// Description is a mapped value and not only the unassigned default.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_description", Name="description", DbType="text")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Description {
            get {
                return this._description;
            }
            set {
                if ((this._description != value)) {
                    this.SendPropertyChanging();
                    this._description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }
        
        /// <summary>
        /// Identity key: the mapping marks the value as coming from the database on insert; a new
        /// object holds 0 until then.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idHook", Name="id_hook", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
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
        /// varchar(64) column; the setter neither trims nor checks length, so the limit is left to
        /// the database.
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
        /// tinyint(1) maps to sbyte, so the range is -128 to 127 despite the display width of 1;
        /// the setter accepts any of those values.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_position", Name="position", DbType="tinyint(1)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sbyte Position {
            get {
                return this._position;
            }
            set {
                // Numeric comparison: setting 0 on a fresh object raises no events because the
                // field already defaults to 0.
                if ((this._position != value)) {
                    this.SendPropertyChanging();
                    this._position = value;
                    this.SendPropertyChanged("Position");
                }
            }
        }
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_title", Name="title", DbType="varchar(64)", CanBeNull=false)]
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
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Sends the shared args; being protected virtual, a subclass can override how or whether
        /// the changing event fires.
        /// </summary>
        protected virtual void SendPropertyChanging() {
            if ((this.PropertyChanging != null)) {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Invoked after the field is written, so handlers that read the property see the new
        /// value.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
