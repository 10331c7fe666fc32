/*
 * Maps one per-language text row to a LinqToDB table, keyed by an indicator-setting id together
 * with a language id. Setters raise PropertyChanging and then PropertyChanged around each real
 * change, and stay silent when the new value equals the old. DateUpd is nullable here, so a row
 * may carry no update time at all.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsConfigurationKpiLang : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by all instances; every changing notification from this class carries this same
        /// empty-name object.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private System.Nullable<System.DateTime> _dateUpd;

        private uint _idConfigurationKpi;

        private uint _idLang;

        private string _value;

        public PsConfigurationKpiLang()
        {
        }

        /// <summary>
        /// With a nullable date, null and any date always differ, and two dates compare by ticks
        /// alone, so only a real move in time or to or from null raises events.
        /// </summary>
        [Column(Storage = "_dateUpd", Name = "date_upd", DbType = "datetime")]
        [DebuggerNonUserCode()]
        public System.Nullable<System.DateTime> DateUpd
        {
            get
            {
                return this._dateUpd;
            }
            set
            {
                if ((this._dateUpd != value))
                {
                    this.SendPropertyChanging();
                    this._dateUpd = value;
                    this.SendPropertyChanged("DateUpd");
                }
            }
        }

        /// <summary>
        /// With IDLang this forms the key, so there is one row per indicator setting and language.
        /// It is not an identity, so the caller must supply the parent's IDConfigurationKpi.
        /// </summary>
        [Column(Storage = "_idConfigurationKpi", Name = "id_configuration_kpi", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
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

        /// <summary>
        /// Neither key column is generated. Changing IDLang on a loaded object therefore changes
        /// which row an update or delete by key will match.
        /// </summary>
        [Column(Storage = "_idLang", Name = "id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDLang
        {
            get
            {
                return this._idLang;
            }
            set
            {
                if ((this._idLang != value))
                {
                    this.SendPropertyChanging();
                    this._idLang = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        /// <summary>
        /// Holds the text for one language. Null and "" count as different values, so moving
        /// between them raises both events.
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
        /// The changing event is raised before the field is written, so a listener reading the
        /// property at that moment still sees the old value.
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
        /// The changed event fires after the store, so a listener reading the property sees the new
        /// value named in the args.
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
