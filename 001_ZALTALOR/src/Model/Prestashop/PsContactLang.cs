using System;
using System.Data;
using System.ComponentModel;
using LinqToDB.Mapping;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;


namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// One row per contact and language. IDContact and IDLang together form the key, so a pair
    /// appears at most once.
    /// </summary>
    [Table]
    public class PsContactLang : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private string _description;

        private uint _idcOntact;

        private uint _idlAng;

        private string _name;

        public PsContactLang()
        {
        }

        /// <summary>
        /// CanBeNull is not set here, so null is accepted. MySQL text holds up to 65,535 bytes.
        /// </summary>
        [Column(Storage = "_description", Name = "description", DbType = "text")]
        [DebuggerNonUserCode()]
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                if ((this._description != value))
                {
                    this.SendPropertyChanging();
                    this._description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        [Column(Storage = "_idcOntact", Name = "id_contact", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDContact
        {
            get
            {
                return this._idcOntact;
            }
            set
            {
                if ((this._idcOntact != value))
                {
                    this.SendPropertyChanging();
                    this._idcOntact = value;
                    this.SendPropertyChanged("IDContact");
                }
            }
        }

        [Column(Storage = "_idlAng", Name = "id_lang", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDLang
        {
            get
            {
                return this._idlAng;
            }
            set
            {
                if ((this._idlAng != value))
                {
                    this.SendPropertyChanging();
                    this._idlAng = value;
                    this.SendPropertyChanged("IDLang");
                }
            }
        }

        /// <summary>
        /// Capped at 32 characters. Depending on its SQL mode, MySQL rejects or truncates a longer
        /// value.
        /// </summary>
        [Column(Storage = "_name", Name = "name", DbType = "varchar(32)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // String != is ordinal and case-sensitive, so changing "Sales" to "sales" raises
                // both events.
                if ((this._name != value))
                {
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised before the field is written, so handlers still see the old value.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
