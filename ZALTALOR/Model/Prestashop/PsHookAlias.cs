/*
 * Maps one LinqToDB row pairing an Alias string with a Name string under the identity key
 * IDHookAlias. It notifies listeners before and after each property change that actually happens.
 * No property validates input; the only logic is the inequality guard, which suppresses events for
 * unchanged values.
 */
namespace ZALTALOR.Model.Prestashop {
    using System.ComponentModel;
    using System.Linq.Expressions;
    using LinqToDB;
    using LinqToDB.Mapping;
    
    
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsHookAlias : INotifyPropertyChanging, INotifyPropertyChanged {
        
        private string _alias;
        
        private uint _idHookAlias;
        
        private string _name;

        public PsHookAlias() {
        }
        
        /// <summary>
        /// Non-nullable varchar(64); strings compare by content, so assigning the same text again
        /// changes nothing and raises nothing.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_alias", Name="alias", DbType="varchar(64)", CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Alias {
            get {
                return this._alias;
            }
            set {
                if ((this._alias != value)) {
                    this.SendPropertyChanging();
                    this._alias = value;
                    this.SendPropertyChanged("Alias");
                }
            }
        }
        
        /// <summary>
        /// Identity primary key marked as database-generated, so it stays 0 on a new instance until
        /// the database assigns it.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idHookAlias", Name="id_hook_alias", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint IDHookAlias {
            get {
                return this._idHookAlias;
            }
            set {
                if ((this._idHookAlias != value)) {
                    this.SendPropertyChanging();
                    this._idHookAlias = value;
                    this.SendPropertyChanged("IDHookAlias");
                }
            }
        }
        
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
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Fires with the same static args object whichever property is changing.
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
        /// Shared by all PsHookAlias instances, so it is allocated once and not on every change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
