/*
 * Maps one row of the shop's address table to an object that raises change events, and offers
 * static methods that read, insert and update such rows and read one extra column. Every setter
 * follows one pattern: it does nothing when the value is unchanged; otherwise it raises
 * PropertyChanging, stores the field, then raises PropertyChanged with its own name. Each static
 * method opens a fresh DataClassesPrestashop over a new MySqlConnection and disposes it before
 * returning, so the objects it returns are not tied to an open connection.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using MySqlConnector;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Address of a customer, supplier or manufacturer, table address. The static methods
    /// read and write it through their own connection.
    /// </summary>
    [Table]
    public class PsAddress : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Lets the mapper and callers create an empty instance; all fields start at their
        /// defaults: 0, null and DateTime.MinValue.
        /// </summary>
        public PsAddress() { }

        private uint _id_address;
        /// <summary>
        /// Storage names the backing field, so the mapper reads and writes _id_address directly
        /// rather than through the setter, and loading a row fires no change events. IsIdentity
        /// marks the id as generated by the database, which is why Add reads the new value back
        /// from the returned row.
        /// </summary>
        [Column(Name = @"id_address", Storage = "_id_address", DbType = @"int(10) unsigned", CanBeNull = false, IsPrimaryKey = true, IsIdentity = true)]
        [DebuggerNonUserCode]
        public uint IDAddress { get { return _id_address; } set { if (_id_address != value) { SendPropertyChanging(); _id_address = value; SendPropertyChanged(@"IDAddress"); } } }

        private uint _id_country;
        [Column(Name = @"id_country", Storage = "_id_country", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCountry { get { return _id_country; } set { if (_id_country != value) { SendPropertyChanging(); _id_country = value; SendPropertyChanged(@"IDCountry"); } } }

        private int _id_state;
        [Column(Name = @"id_state", Storage = "_id_state", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int IDState { get { return _id_state; } set { if (_id_state != value) { SendPropertyChanging(); _id_state = value; SendPropertyChanged(@"IDState"); } } }

        private uint _id_customer;
        [Column(Name = @"id_customer", Storage = "_id_customer", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDCustomer { get { return _id_customer; } set { if (_id_customer != value) { SendPropertyChanging(); _id_customer = value; SendPropertyChanged(@"IDCustomer"); } } }

        private int _id_manufacturer;
        [Column(Name = @"id_manufacturer", Storage = "_id_manufacturer", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int IDManufacturer { get { return _id_manufacturer; } set { if (_id_manufacturer != value) { SendPropertyChanging(); _id_manufacturer = value; SendPropertyChanged(@"IDManufacturer"); } } }

        private uint _id_supplier;
        [Column(Name = @"id_supplier", Storage = "_id_supplier", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public uint IDSupplier { get { return _id_supplier; } set { if (_id_supplier != value) { SendPropertyChanging(); _id_supplier = value; SendPropertyChanged(@"IDSupplier"); } } }

        private int _id_warehouse;
        [Column(Name = @"id_warehouse", Storage = "_id_warehouse", DbType = @"int(10) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int IDWarehouse { get { return _id_warehouse; } set { if (_id_warehouse != value) { SendPropertyChanging(); _id_warehouse = value; SendPropertyChanged(@"IDWarehouse"); } } }

        /// <summary>
        /// Declared varchar(32) and not nullable, so a value has to fit 32 characters and cannot be
        /// null when the row is written.
        /// </summary>
        private string _alias;
        [Column(Name = @"alias", Storage = "_alias", DbType = @"varchar(32)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Alias { get { return _alias; } set { if (_alias != value) { SendPropertyChanging(); _alias = value; SendPropertyChanged(@"Alias"); } } }

        private string _company;
        /// <summary>
        /// CanBeNull = true: Company, Address2, PostCode, Other, Phone, PhoneMobile, VatNumber and
        /// Dni may hold null, while the other string columns are declared not null.
        /// </summary>
        [Column(Name = @"company", Storage = "_company", DbType = @"varchar(255)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Company { get { return _company; } set { if (_company != value) { SendPropertyChanging(); _company = value; SendPropertyChanged(@"Company"); } } }

        private string _lastName;
        [Column(Name = @"lastname", Storage = "_lastName", DbType = @"varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string LastName { get { return _lastName; } set { if (_lastName != value) { SendPropertyChanging(); _lastName = value; SendPropertyChanged(@"LastName"); } } }

        private string _firstName;
        [Column(Name = @"firstname", Storage = "_firstName", DbType = @"varchar(255)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string FirstName { get { return _firstName; } set { if (_firstName != value) { SendPropertyChanging(); _firstName = value; SendPropertyChanged(@"FirstName"); } } }

        private string _address1;
        [Column(Name = @"address1", Storage = "_address1", DbType = @"varchar(128)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string Address1 { get { return _address1; } set { if (_address1 != value) { SendPropertyChanging(); _address1 = value; SendPropertyChanged(@"Address1"); } } }

        private string _address2;
        [Column(Name = @"address2", Storage = "_address2", DbType = @"varchar(128)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Address2 { get { return _address2; } set { if (_address2 != value) { SendPropertyChanging(); _address2 = value; SendPropertyChanged(@"Address2"); } } }

        private string _postCode;
        [Column(Name = @"postcode", Storage = "_postCode", DbType = @"varchar(12)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string PostCode { get { return _postCode; } set { if (_postCode != value) { SendPropertyChanging(); _postCode = value; SendPropertyChanged(@"PostCode"); } } }

        private string _city;
        [Column(Name = @"city", Storage = "_city", DbType = @"varchar(64)", CanBeNull = false)]
        [DebuggerNonUserCode]
        public string City { get { return _city; } set { if (_city != value) { SendPropertyChanging(); _city = value; SendPropertyChanged(@"City"); } } }

        private string _other;
        [Column(Name = @"other", Storage = "_other", DbType = @"text", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Other { get { return _other; } set { if (_other != value) { SendPropertyChanging(); _other = value; SendPropertyChanged(@"Other"); } } }

        private string _phone;
        [Column(Name = @"phone", Storage = "_phone", DbType = @"varchar(32)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Phone { get { return _phone; } set { if (_phone != value) { SendPropertyChanging(); _phone = value; SendPropertyChanged(@"Phone"); } } }

        private string _phone_mobile;
        [Column(Name = @"phone_mobile", Storage = "_phone_mobile", DbType = @"varchar(32)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string PhoneMobile { get { return _phone_mobile; } set { if (_phone_mobile != value) { SendPropertyChanging(); _phone_mobile = value; SendPropertyChanged(@"PhoneMobile"); } } }

        private string _vat_number;
        [Column(Name = @"vat_number", Storage = "_vat_number", DbType = @"varchar(32)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string VatNumber { get { return _vat_number; } set { if (_vat_number != value) { SendPropertyChanging(); _vat_number = value; SendPropertyChanged(@"VatNumber"); } } }

        private string _dni;
        [Column(Name = @"dni", Storage = "_dni", DbType = @"varchar(16)", CanBeNull = true)]
        [DebuggerNonUserCode]
        public string Dni { get { return _dni; } set { if (_dni != value) { SendPropertyChanging(); _dni = value; SendPropertyChanged(@"Dni"); } } }

        private DateTime _date_add;
        /// <summary>
        /// DateAdd and DateUpd are non-nullable DateTime fields, so an object built with new
        /// PsAddress() holds DateTime.MinValue until the caller sets them.
        /// </summary>
        [Column(Name = @"date_add", Storage = "_date_add", DbType = @"datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
        public DateTime DateAdd { get { return _date_add; } set { if (_date_add != value) { SendPropertyChanging(); _date_add = value; SendPropertyChanged(@"DateAdd"); } } }

        private DateTime _date_upd;
        [Column(Name = @"date_upd", Storage = "_date_upd", DbType = @"datetime", CanBeNull = false)]
        [DebuggerNonUserCode]
        public DateTime DateUpd { get { return _date_upd; } set { if (_date_upd != value) { SendPropertyChanging(); _date_upd = value; SendPropertyChanged(@"DateUpd"); } } }

        private int _active;
        /// <summary>
        /// The tinyint(1) flags Active and Deleted are exposed as int rather than bool, so callers
        /// compare them with numbers such as 0 and 1.
        /// </summary>
        [Column(Name = @"active", Storage = "_active", DbType = @"tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int Active { get { return _active; } set { if (_active != value) { SendPropertyChanging(); _active = value; SendPropertyChanged(@"Active"); } } }

        private int _deleted;
        [Column(Name = @"deleted", Storage = "_deleted", DbType = @"tinyint(1) unsigned", CanBeNull = false)]
        [DebuggerNonUserCode]
        public int Deleted { get { return _deleted; } set { if (_deleted != value) { SendPropertyChanging(); _deleted = value; SendPropertyChanged(@"Deleted"); } } }

        /// <summary>
        /// The getter rebuilds the name on each use, so Add, Update and ReadEmailPrestashop always
        /// see the current Global.PsPrefix; with the usual ps_ prefix it yields ps_address.
        /// </summary>
        private static string TableName
        {
            get { return ZALTALOR.Core.Global.PsPrefix + "address"; }
        }

        /// <summary>
        /// Returns null when no address has this id.
        /// </summary>
        public static PsAddress ReadAddress(uint IDAddress)
        {
            // The query runs at FirstOrDefault, before the using block disposes the context; the
            // returned object stays usable afterwards as plain data.
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return x.PsAddress.FirstOrDefault(a => a.IDAddress == IDAddress);
            }
        }

        /// <summary>
        /// Returns the id given by the shop, or 0 when the insert failed (the error is logged).
        /// </summary>
        public static int Add(PsAddress Obj)
        {
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // The returned object, not Obj, carries the id generated by the database; the cast
                // turns the unsigned key into the int return type.
                PsAddress added = x.AddAndReturn(Obj, TableName);
                return added != null ? (int)added.IDAddress : 0;
            }
        }

        public static void Update(PsAddress Obj)
        {
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Runs in a context of its own, so updates made in a loop each open and close a
                // connection.
                x.Save(Obj, TableName);
            }
        }

        /// <summary>
        /// Reads the e-mail kept in the column Champ of the address (a column added to the shop's
        /// address table). Returns an empty string when the address or the column is missing.
        /// </summary>
        public string ReadEmailPrestashop(string Champ, int IDAddress)
        {
            // Preset so that the catch block and a missing row both fall through to the same
            // return.
            string email = string.Empty;
            try
            {
                using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                {
                    // Champ is pasted into the SQL with each backtick doubled, so a name such as
                    // a`b is sent as `a``b`. A null Champ throws NullReferenceException, which the
                    // catch below does not handle.
                    conn.Open();
                    // le nom de colonne ne peut pas etre un parametre : il est mis entre quotes inverses
                    using (MySqlCommand cmd = new MySqlCommand("SELECT `" + Champ.Replace("`", "``") + "` FROM " + TableName + " WHERE id_address = @id_address", conn))
                    {
                        cmd.Parameters.AddWithValue("@id_address", IDAddress);
                        // ExecuteScalar returns null when no row matches and DBNull.Value when the
                        // column holds NULL. Both leave email empty; any other value is converted
                        // with ToString.
                        object value = cmd.ExecuteScalar();
                        if (value != null && value != DBNull.Value)
                            email = value.ToString();
                    }
                }
            }
            catch (MySqlException ex)
            {
                // Only MySqlException is caught: an unknown column or a failed connection is
                // logged and the empty string returned, while any other exception reaches the
                // caller.
                ZALTALOR.Core.Log.WriteLog(ex.ToString(), false);
            }
            return email;
        }

        #region INotifyPropertyChanged and INotifyPropertyChanging Members

        /// <summary>
        /// PropertyChanging fires before a setter stores a new value and PropertyChanged after it.
        /// Neither fires when the value is unchanged or when the mapper fills fields through
        /// Storage.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            // Copying the delegate first means that a subscriber removed by another thread between
            // the null check and the call cannot cause a NullReferenceException.
            var handler = PropertyChanging;
            if (handler != null)
            {
                // Every PropertyChanging carries the same shared args with an empty name, so
                // listeners learn that something will change but not which property.
                handler(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                // Unlike PropertyChanging, a new args object names the property, for example
                // "City" after City is set.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// One instance created once and shared by every event of every address; its PropertyName
        /// is empty.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        #endregion
    }
}
