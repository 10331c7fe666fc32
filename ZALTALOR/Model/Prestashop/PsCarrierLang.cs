/*
 * Maps a per-language, per-shop row of carrier text through LinqToDB, keyed by carrier, language
 * and shop together, with a nullable Delay text column. Each setter compares the new value with
 * its backing field. On a difference it raises PropertyChanging, stores the value, then raises
 * PropertyChanged with the property's name, so listeners hear only real changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using LinqToDB.Common;
using LinqToDB.Mapping;

#nullable disable

namespace ZALTALOR.Model.Prestashop
{
    [global::LinqToDB.Mapping.TableAttribute]
    public class PsCarrierLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Delay starts as null and the three ids as 0.
        /// </summary>
        public PsCarrierLang()
        {
        }

        private string _delay;
        
        /// <summary>
        /// This column may be NULL, and its varchar(512) limit is not enforced by the setter.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_delay", Name="delay", DbType="varchar(512)")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public string Delay
        {
            get
            {
                return _delay;
            }
            set
            {
                // Compared by content, so null and "" are different values here and switching
                // between them fires both events.
                if ((_delay != value))
                {
                    this.SendPropertyChanging();
                    this._delay = value;
                    this.SendPropertyChanged("Delay");
                }
            }
        }

        private uint _idCarrier;
        
        /// <summary>
        /// IDCarrier, IDLang and IDShop are all marked IsPrimaryKey, so a row is unique per
        /// carrier, language and shop.
        /// </summary>
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idCarrier", Name="id_carrier", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDCarrier
        {
            get
            {
                return _idCarrier;
            }
            set
            {
                if ((_idCarrier != value))
                {
                    this.SendPropertyChanging();
                    this._idCarrier = value;
                    this.SendPropertyChanged("IDCarrier");
                }
            }
        }

        private uint _idLang;
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idLang", Name="id_lang", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDLang
        {
            get
            {
                return _idLang;
            }
            set
            {
                if ((_idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        private uint _idShop;
        
        [global::LinqToDB.Mapping.ColumnAttribute(Storage="_idShop", Name="id_shop", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public uint IDShop
        {
            get
            {
                return _idShop;
            }
            set
            {
                if ((_idShop != value))
                {
                    this.SendPropertyChanging();
                    this._idShop = value;
                    this.SendPropertyChanged("IDShop");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Raised after each real store, with the name of the property that changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Builds fresh args on each call, so handlers receive the name given by the setter.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
