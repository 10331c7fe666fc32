/*
 * Maps one indicator-setting row to a LinqToDB table. The row has a generated key, a name, a text
 * value, optional shop and shop-group ids, and creation and update times. Each property writes
 * through the same guard: equal values are dropped silently, and real changes fire
 * PropertyChanging, then the store, then PropertyChanged. The class keeps no other state beyond
 * the fields and holds no rules linking one column to another.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsConfigurationKpi : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Static and read-only in use, this instance is handed to every PropertyChanging call, so
        /// the changing event never names the property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private System.DateTime _dateAdd;

        private System.DateTime _dateUpd;

        private uint _idConfigurationKpi;

        private System.Nullable<uint> _idShop;

        private System.Nullable<uint> _idShopGroup;

        private string _name;

        private string _value;

        public PsConfigurationKpi()
        {
        }

        [Column(Storage = "_dateAdd", Name = "date_add", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public System.DateTime DateAdd
        {
            get
            {
                return this._dateAdd;
            }
            set
            {
                if ((this._dateAdd != value))
                {
                    this.SendPropertyChanging();
                    this._dateAdd = value;
                    this.SendPropertyChanged("DateAdd");
                }
            }
        }

        [Column(Storage = "_dateUpd", Name = "date_upd", DbType = "datetime", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public System.DateTime DateUpd
        {
            get
            {
                return this._dateUpd;
            }
            set
            {
                // Setting DateUpd does not touch DateAdd, and neither setter checks that the
                // update time is later than the creation time.
                if ((this._dateUpd != value))
                {
                    this.SendPropertyChanging();
                    this._dateUpd = value;
                    this.SendPropertyChanged("DateUpd");
                }
            }
        }

        /// <summary>
        /// The database generates this key (IsIdentity), so a new object holds 0 until a value is
        /// read back. Changing it on a loaded object changes which row an update by key will
        /// target.
        /// </summary>
        [Column(Storage = "_idConfigurationKpi", Name = "id_configuration_kpi", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDConfigurationKpi
        {
            get
            {
                return this._idConfigurationKpi;
            }
            set
            {
                if ((this._idConfigurationKpi != value))
                {
                    this.SendPropertyChanging();
                    this._idConfigurationKpi = value;
                    this.SendPropertyChanged("IDConfigurationKpi");
                }
            }
        }

        [Column(Storage = "_idShop", Name = "id_shop", DbType = "int unsigned")]
        [DebuggerNonUserCode()]
        public System.Nullable<uint> IDShop
        {
            get
            {
                return this._idShop;
            }
            set
            {
                // Lifted nullable comparison decides here. Going from 5 to null, or from null to
                // 5, raises both events, while null to null raises none.
                if ((this._idShop != value))
                {
                    this.SendPropertyChanging();
                    this._idShop = value;
                    this.SendPropertyChanged("IDShop");
                }
            }
        }

        [Column(Storage = "_idShopGroup", Name = "id_shop_group", DbType = "int unsigned")]
        [DebuggerNonUserCode()]
        public System.Nullable<uint> IDShopGroup
        {
            get
            {
                return this._idShopGroup;
            }
            set
            {
                if ((this._idShopGroup != value))
                {
                    this.SendPropertyChanging();
                    this._idShopGroup = value;
                    this.SendPropertyChanged("IDShopGroup");
                }
            }
        }

        /// <summary>
        /// The column limit here is 64 characters, narrower than other name columns. The setter
        /// does not trim or check length, so the database is the only place a longer name meets the
        /// limit.
        /// </summary>
        [Column(Storage = "_name", Name = "name", DbType = "varchar(64)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if ((this._name != value))
                {
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// No CanBeNull is given, unlike Name. The string comparison treats null and "" as
        /// different values, so changing null to "" raises both events.
        /// </summary>
        [Column(Storage = "_value", Name = "value", DbType = "text")]
        [DebuggerNonUserCode()]
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                if ((this._value != value))
                {
                    this.SendPropertyChanging();
                    this._value = value;
                    this.SendPropertyChanged("Value");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is read once into a local, so an unsubscribe on another thread between the
        /// null check and the call cannot leave a null delegate to invoke.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            PropertyChangingEventHandler handler = this.PropertyChanging;
            if ((handler != null))
            {
                handler(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Fresh args carry the name passed in. Each setter passes a literal equal to its own
        /// property name, so renaming a property means updating that string as well.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
