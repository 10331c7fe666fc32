/*
 * Describes one contact row for LinqToDB. Each property's Column attribute gives its column name,
 * SQL type and nullability, and its Storage names the private field behind it. Every setter runs
 * in the same order: it raises PropertyChanging, stores the value, then raises PropertyChanged
 * with its own name. It does none of these when the new value equals the stored one. id_contact is
 * the only primary key and is marked as an identity column.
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
    public class PsContact : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// The column is a signed tinyint(1), so this field holds -128 to 127. The (1) is a display
        /// width and does not limit the value to 0 or 1.
        /// </summary>
        private sbyte _customerService;

        private string _email;

        private uint _idContact;

        private byte _position;

        /// <summary>
        /// Leaves every field at its default, so Email starts as null even though its column is
        /// declared non-null.
        /// </summary>
        public PsContact()
        {
        }

        [Column(Storage = "_customerService", Name = "customer_service", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public sbyte CustomerService
        {
            get
            {
                return this._customerService;
            }
            set
            {
                // Equal values fall through, so assigning 3 over 3 raises no event at all.
                if ((this._customerService != value))
                {
                    this.SendPropertyChanging();
                    this._customerService = value;
                    this.SendPropertyChanged("CustomerService");
                }
            }
        }

        [Column(Storage = "_email", Name = "email", DbType = "varchar(128)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Email
        {
            get
            {
                return this._email;
            }
            set
            {
                // String != compares contents, so a different string with the same text raises
                // nothing. Switching between null and an empty string counts as a change.
                if ((this._email != value))
                {
                    this.SendPropertyChanging();
                    this._email = value;
                    this.SendPropertyChanged("Email");
                }
            }
        }

        [Column(Storage = "_idContact", Name = "id_contact", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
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

        [Column(Storage = "_position", Name = "position", DbType = "tinyint(2) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public byte Position
        {
            get
            {
                return this._position;
            }
            set
            {
                if ((this._position != value))
                {
                    this.SendPropertyChanging();
                    this._position = value;
                    this.SendPropertyChanged("Position");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // The shared arguments carry an empty property name, so listeners learn that
                // something is about to change but not which property.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
