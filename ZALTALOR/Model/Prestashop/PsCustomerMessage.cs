/*
 * Describes one customer message row for LinqToDB. It holds the message text, optional thread and
 * employee ids, a file name, IP address and user agent, two signed flags, and creation and update
 * times. id_customer_message is the identity primary key. file_name, id_customer_thread,
 * id_employee, ip_address and user_agent are declared without CanBeNull = false, and the two ids
 * among them use nullable types so a missing value can be held as null. Every setter skips equal
 * values, and otherwise raises PropertyChanging, assigns, and raises PropertyChanged with the
 * property name.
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
    public class PsCustomerMessage : INotifyPropertyChanging, INotifyPropertyChanged
    {

        /// <summary>
        /// Both DateTime fields start at DateTime.MinValue, and nothing in this class stamps them
        /// with the current time.
        /// </summary>
        private System.DateTime _dateAdd;

        private System.DateTime _dateUpd;

        private string _fileName;

        private uint _idCustomerMessage;

        /// <summary>
        /// The only signed id in this class. The others are unsigned.
        /// </summary>
        private System.Nullable<int> _idCustomerThread;

        private System.Nullable<uint> _idEmployee;

        private string _ipAddress;

        private string _message;

        private sbyte _private;

        private sbyte _read;

        private string _userAgent;

        /// <summary>
        /// Leaves the nullable ids at null, the flags at 0 and every string at null, including
        /// Message, whose column is declared non-null.
        /// </summary>
        public PsCustomerMessage()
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
                // DateTime != compares ticks only, so a value with the same instant but a
                // different Kind counts as unchanged, and the stored Kind is kept.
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
                if ((this._dateUpd != value))
                {
                    this.SendPropertyChanging();
                    this._dateUpd = value;
                    this.SendPropertyChanged("DateUpd");
                }
            }
        }

        /// <summary>
        /// At most 18 characters fit the column, and the setter does not check the length.
        /// </summary>
        [Column(Storage = "_fileName", Name = "file_name", DbType = "varchar(18)")]
        [DebuggerNonUserCode()]
        public string FileName
        {
            get
            {
                return this._fileName;
            }
            set
            {
                if ((this._fileName != value))
                {
                    this.SendPropertyChanging();
                    this._fileName = value;
                    this.SendPropertyChanged("FileName");
                }
            }
        }

        [Column(Storage = "_idCustomerMessage", Name = "id_customer_message", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDCustomerMessage
        {
            get
            {
                return this._idCustomerMessage;
            }
            set
            {
                if ((this._idCustomerMessage != value))
                {
                    this.SendPropertyChanging();
                    this._idCustomerMessage = value;
                    this.SendPropertyChanged("IDCustomerMessage");
                }
            }
        }

        [Column(Storage = "_idCustomerThread", Name = "id_customer_thread", DbType = "int")]
        [DebuggerNonUserCode()]
        public System.Nullable<int> IDCustomerThread
        {
            get
            {
                return this._idCustomerThread;
            }
            set
            {
                // The lifted != treats two nulls as equal and null versus 7 as different, so
                // clearing a set thread id raises both events.
                if ((this._idCustomerThread != value))
                {
                    this.SendPropertyChanging();
                    this._idCustomerThread = value;
                    this.SendPropertyChanged("IDCustomerThread");
                }
            }
        }

        /// <summary>
        /// Nullable, so an unset employee id is held as null rather than 0.
        /// </summary>
        [Column(Storage = "_idEmployee", Name = "id_employee", DbType = "int unsigned")]
        [DebuggerNonUserCode()]
        public System.Nullable<uint> IDEmployee
        {
            get
            {
                return this._idEmployee;
            }
            set
            {
                if ((this._idEmployee != value))
                {
                    this.SendPropertyChanging();
                    this._idEmployee = value;
                    this.SendPropertyChanged("IDEmployee");
                }
            }
        }

        /// <summary>
        /// Declared as varchar(16), and the setter stores any length it is given.
        /// </summary>
        [Column(Storage = "_ipAddress", Name = "ip_address", DbType = "varchar(16)")]
        [DebuggerNonUserCode()]
        public string IPAddress
        {
            get
            {
                return this._ipAddress;
            }
            set
            {
                if ((this._ipAddress != value))
                {
                    this.SendPropertyChanging();
                    this._ipAddress = value;
                    this.SendPropertyChanged("IPAddress");
                }
            }
        }

        /// <summary>
        /// mediumtext and declared non-null, yet the field starts as null until assigned.
        /// </summary>
        [Column(Storage = "_message", Name = "message", DbType = "mediumtext", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public string Message
        {
            get
            {
                return this._message;
            }
            set
            {
                if ((this._message != value))
                {
                    this.SendPropertyChanging();
                    this._message = value;
                    this.SendPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// tinyint(4) and tinyint(1) both map to sbyte here. The number in brackets is a display
        /// width and does not change the -128 to 127 range.
        /// </summary>
        [Column(Storage = "_private", Name = "private", DbType = "tinyint(4)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public sbyte Private
        {
            get
            {
                return this._private;
            }
            set
            {
                if ((this._private != value))
                {
                    this.SendPropertyChanging();
                    this._private = value;
                    this.SendPropertyChanged("Private");
                }
            }
        }

        /// <summary>
        /// Same signed form as Private, so the stored value is not limited to 0 or 1.
        /// </summary>
        [Column(Storage = "_read", Name = "read", DbType = "tinyint(1)", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public sbyte Read
        {
            get
            {
                return this._read;
            }
            set
            {
                if ((this._read != value))
                {
                    this.SendPropertyChanging();
                    this._read = value;
                    this.SendPropertyChanged("Read");
                }
            }
        }

        [Column(Storage = "_userAgent", Name = "user_agent", DbType = "varchar(128)")]
        [DebuggerNonUserCode()]
        public string UserAgent
        {
            get
            {
                return this._userAgent;
            }
            set
            {
                if ((this._userAgent != value))
                {
                    this.SendPropertyChanging();
                    this._userAgent = value;
                    this.SendPropertyChanged("UserAgent");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // The shared arguments carry an empty name, so a listener cannot tell which of the
                // eleven properties is changing.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            // The delegate is copied once, so the null check and the invocation use the same
            // instance.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
    }
}
