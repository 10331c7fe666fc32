/*
 * Describes one row of a per-language contact table for LinqToDB. It is keyed by the pair
 * id_contact and id_lang, so one contact id can appear once per language id. Properties map to
 * columns through Column attributes whose Storage names the backing field. Each setter raises
 * PropertyChanging, assigns, then raises PropertyChanged, and does nothing when the value is
 * unchanged. Neither key is an identity column, so both values come from the object as it stands
 * and are 0 if never assigned.
 */
using System;
using System.Data;
using System.ComponentModel;
using LinqToDB.Mapping;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;


namespace ZALTALOR.Model.Prestashop
{
    [Table]
    public class PsContactLang : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private string _description;

        private uint _idContact;

        private uint _idLang;

        private string _name;

        /// <summary>
        /// Both ids start at 0 and all three strings at null.
        /// </summary>
        public PsContactLang()
        {
        }

        /// <summary>
        /// Unlike every other column here, description is declared without CanBeNull = false, and
        /// its type is text rather than a sized varchar.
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

        /// <summary>
        /// Together with IDLang this forms the composite key, so changing either one makes the
        /// object describe a different row.
        /// </summary>
        [Column(Storage = "_idContact", Name = "id_contact", DbType = "int unsigned", IsPrimaryKey = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDContact
        {
            get
            {
                return this._idContact;
            }
            set
            {
                if ((this._idContact != value))
                {
                    this.SendPropertyChanging();
                    this._idContact = value;
                    this.SendPropertyChanged("IDContact");
                }
            }
        }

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
        /// The setter does not enforce varchar(32). A longer string is stored in the field
        /// unchanged, and only the database sees the limit.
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
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Every call passes the same static argument object, whose property name is empty.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            // Reading the event into a local once means the null check and the call see the same
            // delegate, even if a handler is removed meanwhile.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
