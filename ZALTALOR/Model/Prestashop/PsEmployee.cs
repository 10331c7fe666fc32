/*
 * Maps one row of an employee table to a .NET object through LINQ to DB attributes, with each
 * column held in a private field and exposed through a property. Every setter follows the same
 * steps. It compares the new value with the stored one, and only when they differ does it raise
 * PropertyChanging, store the value, then raise PropertyChanged with the property's name. All
 * setters share the two raising methods at the end of the class, so a listener always hears the
 * changing notification before the field moves and the changed notification after. EmployeeName
 * and ToString build a display name from FirstName and LastName.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// No table name is given here, unlike the Column attributes below, which each name their
    /// column explicitly.
    /// </summary>
    [global::LinqToDB.Mapping.Table]

    public class PsEmployee : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Joins the two names with a single space and no trimming. A null part renders as empty,
        /// so FirstName "Ann" with a null LastName gives "Ann " with a trailing space.
        /// </summary>
        public string EmployeeName => $"{FirstName} {LastName}";
        /// <summary>
        /// Returns the same text as EmployeeName, so anything that formats the object as a string
        /// shows the employee's name; a change to one format should be mirrored in the other.
        /// </summary>
        public override string ToString() => $"{FirstName} {LastName}";

        #region Properties
        /// <summary>
        /// The Storage setting below names this field as a plain string rather than with nameof, so
        /// renaming the field means updating that string too.
        /// </summary>
        private byte _active;

        /// <summary>
        /// The byte range of 0 to 255 matches an unsigned tinyint exactly, so any value the setter
        /// accepts fits the column.
        /// </summary>
        [global::LinqToDB.Mapping.Column("active", DbType = "tinyint(1) unsigned", CanBeNull = false, Storage = "_active")]
        [DebuggerNonUserCode]
        public byte Active
        {
            get => _active;
            set
            {
                // The inequality check makes assigning the current value a no-op. Setting Active
                // to 1 when it already holds 1 raises neither event.
                if (_active != value)
                {
                    // Changing is raised while _active still holds the old value, so a listener
                    // can read the previous state. Every setter below keeps the order changing,
                    // assign, changed, and a new column should keep it too.
                    SendPropertyChanging();
                    _active = value;
                    SendPropertyChanged(nameof(Active));
                }
            }
        }

        private string _boColor;

        /// <summary>
        /// The setter doesn't check length against varchar(32); keeping values within the column's
        /// limit is left to the caller.
        /// </summary>
        [global::LinqToDB.Mapping.Column("bo_color", DbType = "varchar(32)", Storage = "_boColor")]
        [DebuggerNonUserCode]
        public string BoColor
        {
            get => _boColor;
            set
            {
                // For strings, != compares contents rather than references, so assigning an equal
                // string built elsewhere raises no events.
                if (_boColor != value)
                {
                    SendPropertyChanging();
                    _boColor = value;
                    SendPropertyChanged(nameof(BoColor));
                }
            }
        }

        private string _boCss;

        [global::LinqToDB.Mapping.Column("bo_css", DbType = "varchar(64)", Storage = "_boCss")]
        [DebuggerNonUserCode]
        public string BoCss
        {
            get => _boCss;
            set
            {
                if (_boCss != value)
                {
                    SendPropertyChanging();
                    _boCss = value;
                    SendPropertyChanged(nameof(BoCss));
                }
            }
        }

        private sbyte _boMenu;

        /// <summary>
        /// This column is a signed tinyint, so it maps to sbyte (-128 to 127), while active and
        /// optin are unsigned and map to byte. If either side changes, the C# type and the DbType
        /// signedness should be kept matched.
        /// </summary>
        [global::LinqToDB.Mapping.Column("bo_menu", DbType = "tinyint(1)", CanBeNull = false, Storage = "_boMenu")]
        [DebuggerNonUserCode]
        public sbyte BoMenu
        {
            get => _boMenu;
            set
            {
                if (_boMenu != value)
                {
                    SendPropertyChanging();
                    _boMenu = value;
                    SendPropertyChanged(nameof(BoMenu));
                }
            }
        }

        private string _boTheme;

        [global::LinqToDB.Mapping.Column("bo_theme", DbType = "varchar(32)", Storage = "_boTheme")]
        [DebuggerNonUserCode]
        public string BoTheme
        {
            get => _boTheme;
            set
            {
                if (_boTheme != value)
                {
                    SendPropertyChanging();
                    _boTheme = value;
                    SendPropertyChanged(nameof(BoTheme));
                }
            }
        }

        private uint _boWidth;

        /// <summary>
        /// As a uint, the width can't be negative, in line with the unsigned column type.
        /// </summary>
        [global::LinqToDB.Mapping.Column("bo_width", DbType = "int unsigned", CanBeNull = false, Storage = "_boWidth")]
        [DebuggerNonUserCode]
        public uint BoWidth
        {
            get => _boWidth;
            set
            {
                if (_boWidth != value)
                {
                    SendPropertyChanging();
                    _boWidth = value;
                    SendPropertyChanged(nameof(BoWidth));
                }
            }
        }

        private uint _defaultTab;

        /// <summary>
        /// Like the other non-nullable uint columns, it holds 0 on a newly constructed object until
        /// something assigns it.
        /// </summary>
        [global::LinqToDB.Mapping.Column("default_tab", DbType = "int unsigned", CanBeNull = false, Storage = "_defaultTab")]
        [DebuggerNonUserCode]
        public uint DefaultTab
        {
            get => _defaultTab;
            set
            {
                if (_defaultTab != value)
                {
                    SendPropertyChanging();
                    _defaultTab = value;
                    SendPropertyChanged(nameof(DefaultTab));
                }
            }
        }

        private string _email;

        /// <summary>
        /// The column rejects null but the setter does not check, so Email must hold a string
        /// before the record is saved. The same holds for FirstName, LastName and Passwd.
        /// </summary>
        [global::LinqToDB.Mapping.Column("email", DbType = "varchar(128)", CanBeNull = false, Storage = "_email")]
        [DebuggerNonUserCode]
        public string Email
        {
            get => _email;
            set
            {
                if (_email != value)
                {
                    SendPropertyChanging();
                    _email = value;
                    SendPropertyChanged(nameof(Email));
                }
            }
        }

        private string _firstName;

        [global::LinqToDB.Mapping.Column("firstname", DbType = "varchar(32)", CanBeNull = false, Storage = "_firstName")]
        [DebuggerNonUserCode]
        public string FirstName
        {
            get => _firstName;
            set
            {
                if (_firstName != value)
                {
                    SendPropertyChanging();
                    _firstName = value;
                    SendPropertyChanged(nameof(FirstName));
                }
            }
        }

        private uint _idEmployee;

        /// <summary>
        /// IsIdentity marks id_employee as generated by the database, and IsPrimaryKey makes it the
        /// key by which LINQ to DB matches this object to its row.
        /// </summary>
        [global::LinqToDB.Mapping.Column("id_employee", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false, Storage = "_idEmployee")]
        [DebuggerNonUserCode]
        public uint IDEmployee
        {
            get => _idEmployee;
            set
            {
                // The key raises the same events as any other column, and nothing here blocks
                // changing it after the row has been loaded.
                if (_idEmployee != value)
                {
                    SendPropertyChanging();
                    _idEmployee = value;
                    SendPropertyChanged(nameof(IDEmployee));
                }
            }
        }

        private uint _idLang;

        [global::LinqToDB.Mapping.Column("id_lang", DbType = "int unsigned", CanBeNull = false, Storage = "_idLang")]
        [DebuggerNonUserCode]
        public uint IDLang
        {
            get => _idLang;
            set
            {
                if (_idLang != value)
                {
                    SendPropertyChanging();
                    _idLang = value;
                    SendPropertyChanged(nameof(IDLang));
                }
            }
        }

        private uint _idLastCustomer;

        /// <summary>
        /// This and the other last-seen id columns are non-nullable uint, so "no value" can only be
        /// a number such as 0, never null.
        /// </summary>
        [global::LinqToDB.Mapping.Column("id_last_customer", DbType = "int unsigned", CanBeNull = false, Storage = "_idLastCustomer")]
        [DebuggerNonUserCode]
        public uint IDLastCustomer
        {
            get => _idLastCustomer;
            set
            {
                if (_idLastCustomer != value)
                {
                    SendPropertyChanging();
                    _idLastCustomer = value;
                    SendPropertyChanged(nameof(IDLastCustomer));
                }
            }
        }

        private uint _idLastCustomerMessage;

        [global::LinqToDB.Mapping.Column("id_last_customer_message", DbType = "int unsigned", CanBeNull = false, Storage = "_idLastCustomerMessage")]
        [DebuggerNonUserCode]
        public uint IDLastCustomerMessage
        {
            get => _idLastCustomerMessage;
            set
            {
                if (_idLastCustomerMessage != value)
                {
                    SendPropertyChanging();
                    _idLastCustomerMessage = value;
                    SendPropertyChanged(nameof(IDLastCustomerMessage));
                }
            }
        }

        private uint _idLastOrder;

        [global::LinqToDB.Mapping.Column("id_last_order", DbType = "int unsigned", CanBeNull = false, Storage = "_idLastOrder")]
        [DebuggerNonUserCode]
        public uint IDLastOrder
        {
            get => _idLastOrder;
            set
            {
                if (_idLastOrder != value)
                {
                    SendPropertyChanging();
                    _idLastOrder = value;
                    SendPropertyChanged(nameof(IDLastOrder));
                }
            }
        }

        private uint _idProfile;

        [global::LinqToDB.Mapping.Column("id_profile", DbType = "int unsigned", CanBeNull = false, Storage = "_idProfile")]
        [DebuggerNonUserCode]
        public uint IDProfile
        {
            get => _idProfile;
            set
            {
                if (_idProfile != value)
                {
                    SendPropertyChanging();
                    _idProfile = value;
                    SendPropertyChanged(nameof(IDProfile));
                }
            }
        }

        private DateTime? _lastConnectionDate;

        /// <summary>
        /// The nullable DateTime lets a missing date come through as null. The date column type
        /// keeps no time of day.
        /// </summary>
        [global::LinqToDB.Mapping.Column("last_connection_date", DbType = "date", Storage = "_lastConnectionDate")]
        [DebuggerNonUserCode]
        public DateTime? LastConnectionDate
        {
            get => _lastConnectionDate;
            set
            {
                // The comparison is lifted over nullables: null against null counts as equal and
                // raises nothing, while null against any date counts as a change and raises both
                // events.
                if (_lastConnectionDate != value)
                {
                    SendPropertyChanging();
                    _lastConnectionDate = value;
                    SendPropertyChanged(nameof(LastConnectionDate));
                }
            }
        }

        private string _lastName;

        [global::LinqToDB.Mapping.Column("lastname", DbType = "varchar(32)", CanBeNull = false, Storage = "_lastName")]
        [DebuggerNonUserCode]
        public string LastName
        {
            get => _lastName;
            set
            {
                if (_lastName != value)
                {
                    SendPropertyChanging();
                    _lastName = value;
                    SendPropertyChanged(nameof(LastName));
                }
            }
        }

        private DateTime _lastPasswdGen;

        /// <summary>
        /// The DateTime is non-nullable, so a new object holds DateTime.MinValue here until it is
        /// set.
        /// </summary>
        [global::LinqToDB.Mapping.Column("last_passwd_gen", DbType = "timestamp", CanBeNull = false, Storage = "_lastPasswdGen")]
        [DebuggerNonUserCode]
        public DateTime LastPasswdGen
        {
            get => _lastPasswdGen;
            set
            {
                if (_lastPasswdGen != value)
                {
                    SendPropertyChanging();
                    _lastPasswdGen = value;
                    SendPropertyChanged(nameof(LastPasswdGen));
                }
            }
        }

        private byte? _optIn;

        /// <summary>
        /// Because the byte is nullable, null, 0 and 1 are distinct states.
        /// </summary>
        [global::LinqToDB.Mapping.Column("optin", DbType = "tinyint(1) unsigned", Storage = "_optIn")]
        [DebuggerNonUserCode]
        public byte? OptIn
        {
            get => _optIn;
            set
            {
                // Null and 0 compare as different, so setting 0 on a null OptIn raises both
                // events.
                if (_optIn != value)
                {
                    SendPropertyChanging();
                    _optIn = value;
                    SendPropertyChanged(nameof(OptIn));
                }
            }
        }

        private string _passwd;

        /// <summary>
        /// The setter stores whatever string it receives, with no transformation. The varchar(60)
        /// limit isn't checked here.
        /// </summary>
        [global::LinqToDB.Mapping.Column("passwd", DbType = "varchar(60)", CanBeNull = false, Storage = "_passwd")]
        [DebuggerNonUserCode]
        public string Passwd
        {
            get => _passwd;
            set
            {
                if (_passwd != value)
                {
                    SendPropertyChanging();
                    _passwd = value;
                    SendPropertyChanged(nameof(Passwd));
                }
            }
        }

        private string _preselectDateRange;

        [global::LinqToDB.Mapping.Column("preselect_date_range", DbType = "varchar(32)", Storage = "_preselectDateRange")]
        [DebuggerNonUserCode]
        public string PreselectDateRange
        {
            get => _preselectDateRange;
            set
            {
                if (_preselectDateRange != value)
                {
                    SendPropertyChanging();
                    _preselectDateRange = value;
                    SendPropertyChanged(nameof(PreselectDateRange));
                }
            }
        }

        private string _resetPasswordToken;

        /// <summary>
        /// This token and ResetPasswordValidity have separate setters, and nothing in this class
        /// keeps the two consistent with each other.
        /// </summary>
        [global::LinqToDB.Mapping.Column("reset_password_token", DbType = "varchar(40)", Storage = "_resetPasswordToken")]
        [DebuggerNonUserCode]
        public string ResetPasswordToken
        {
            get => _resetPasswordToken;
            set
            {
                if (_resetPasswordToken != value)
                {
                    SendPropertyChanging();
                    _resetPasswordToken = value;
                    SendPropertyChanged(nameof(ResetPasswordToken));
                }
            }
        }

        private DateTime? _resetPasswordValidity;

        [global::LinqToDB.Mapping.Column("reset_password_validity", DbType = "datetime", Storage = "_resetPasswordValidity")]
        [DebuggerNonUserCode]
        public DateTime? ResetPasswordValidity
        {
            get => _resetPasswordValidity;
            set
            {
                if (_resetPasswordValidity != value)
                {
                    SendPropertyChanging();
                    _resetPasswordValidity = value;
                    SendPropertyChanged(nameof(ResetPasswordValidity));
                }
            }
        }

        private DateTime? _statsCompareFrom;

        [global::LinqToDB.Mapping.Column("stats_compare_from", DbType = "date", Storage = "_statsCompareFrom")]
        [DebuggerNonUserCode]
        public DateTime? StatsCompareFrom
        {
            get => _statsCompareFrom;
            set
            {
                if (_statsCompareFrom != value)
                {
                    SendPropertyChanging();
                    _statsCompareFrom = value;
                    SendPropertyChanged(nameof(StatsCompareFrom));
                }
            }
        }

        private uint _statsCompareOption;

        /// <summary>
        /// The setter accepts any uint. No check is made against the column's one-digit display
        /// width.
        /// </summary>
        [global::LinqToDB.Mapping.Column("stats_compare_option", DbType = "int(1) unsigned", CanBeNull = false, Storage = "_statsCompareOption")]
        [DebuggerNonUserCode]
        public uint StatsCompareOption
        {
            get => _statsCompareOption;
            set
            {
                if (_statsCompareOption != value)
                {
                    SendPropertyChanging();
                    _statsCompareOption = value;
                    SendPropertyChanged(nameof(StatsCompareOption));
                }
            }
        }

        private DateTime? _statsCompareTo;

        /// <summary>
        /// StatsCompareTo and StatsCompareFrom are set independently, and nothing here requires the
        /// from-date to precede the to-date.
        /// </summary>
        [global::LinqToDB.Mapping.Column("stats_compare_to", DbType = "date", Storage = "_statsCompareTo")]
        [DebuggerNonUserCode]
        public DateTime? StatsCompareTo
        {
            get => _statsCompareTo;
            set
            {
                if (_statsCompareTo != value)
                {
                    SendPropertyChanging();
                    _statsCompareTo = value;
                    SendPropertyChanged(nameof(StatsCompareTo));
                }
            }
        }

        private DateTime? _statsDateFrom;

        /// <summary>
        /// The same holds for StatsDateFrom and StatsDateTo: each can be set alone, and their order
        /// is not checked.
        /// </summary>
        [global::LinqToDB.Mapping.Column("stats_date_from", DbType = "date", Storage = "_statsDateFrom")]
        [DebuggerNonUserCode]
        public DateTime? StatsDateFrom
        {
            get => _statsDateFrom;
            set
            {
                if (_statsDateFrom != value)
                {
                    SendPropertyChanging();
                    _statsDateFrom = value;
                    SendPropertyChanged(nameof(StatsDateFrom));
                }
            }
        }

        private DateTime? _statsDateTo;

        [global::LinqToDB.Mapping.Column("stats_date_to", DbType = "date", Storage = "_statsDateTo")]
        [DebuggerNonUserCode]
        public DateTime? StatsDateTo
        {
            get => _statsDateTo;
            set
            {
                if (_statsDateTo != value)
                {
                    SendPropertyChanging();
                    _statsDateTo = value;
                    SendPropertyChanged(nameof(StatsDateTo));
                }
            }
        }

        /// <summary>
        /// These two events implement INotifyPropertyChanging and INotifyPropertyChanged, so
        /// bindings or change trackers subscribe here to hear from every setter above.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This method is protected virtual, so a subclass can override it. Every setter calls it
        /// only on a real change, so an override runs once per changed property.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // The same static args object is passed on every call, so the args don't tell a
            // handler which property is about to change. That name arrives only with the
            // PropertyChanged event that follows.
            PropertyChanging?.Invoke(this, emptyChangingEventArgs);
        }

        /// <summary>
        /// Each call builds a new args object carrying the name that the setter passes via nameof,
        /// so renaming a property also renames what listeners receive.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            // With no subscribers, nothing is allocated or invoked, so a setter on an unobserved
            // object only compares and stores.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Because it is static readonly, one instance is created for the class and shared by all
        /// PsEmployee objects rather than allocated on each change.
        /// </summary>
        private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        #endregion
    }
}
