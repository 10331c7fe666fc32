/*
 * Represents one carrier row linking a Sag_Id carrier to a Pre_Id carrier, with both names, a
 * carrier type code and delivery-date settings, and raises change notifications so the object can
 * be data-bound. Mapped properties write through backing fields, and a real change of Pre_Id also
 * calls RefreshCarDispo, which queries PsCarrierRepository to recompute the availability text in
 * Car_Dispo. Persistence methods each open their own connection, run one statement through
 * Global.CreateCommandWithTimeout and turn rows back into objects with Construct. Static helpers
 * convert the type and delivery codes into display labels and build the list of carrier types
 * offered by the installed modules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LinqToDB.Mapping;
using System.Data.SqlClient;
using ZALTALOR.Core;
using ZALTALOR.Model.Prestashop;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "Carrier")]
    public class Carrier : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields are public and marked NotColumn so LinqToDB maps only the properties;
        /// writing a field directly skips every change notification and, for pre_Id, the
        /// availability refresh.
        /// </summary>
        [NotColumn]
        public int pre_Id;
        [NotColumn]
        public int sag_Id;
        string sag_Name;
        string pre_Name;
        [NotColumn]
        public int pre_Type;

        string typeTransporteur;
        [NotColumn]
        public int livraison_Type;
        /// <summary>
        /// Nullable because the Livraison_JoursSup column allows NULL; Construct turns a database
        /// NULL into null here.
        /// </summary>
        [NotColumn]
        public int? livraison_JoursSup;
        /// <summary>
        /// Never loaded from the database; it only gets a value when RefreshCarDispo runs after
        /// Pre_Id changes.
        /// </summary>
        [NotColumn]
        public string car_Dispo;

        public string livraisonType;

        public event PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// Raises PropertyChanging with the shared args object whose property name is empty, so
        /// listeners are not told which property is about to change; with no subscribers nothing is
        /// raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
            PropertyChanging?.Invoke(this, emptyChangingEventArgs);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name, building a new args object per call; with no
        /// subscribers nothing happens.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Created once and shared by every instance, since its empty property name never varies.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        /// <summary>
        /// Read-only pairing of a delivery type number with its label; both values are fixed by the
        /// constructor and have no setters.
        /// </summary>
        public class LivraisonTransporteur
        {
            int livraisonType;
            string livraisonString;

            public LivraisonTransporteur(int num, string name)
            {
                this.livraisonType = num;
                this.livraisonString = name;
            }
            public int LivraisonType
            {
                get { return this.livraisonType; }
            }
            public string LivraisonString
            {
                get { return this.livraisonString; }
            }
        }

        /// <summary>
        /// Work happens only on a real change: Changing, store, Changed, then RefreshCarDispo,
        /// which hits the repository. Construct sets Pre_Id on a fresh instance whose field starts
        /// at 0, so each loaded row with a nonzero Pre_Id costs one lookup, while a row with Pre_Id
        /// 0 skips it and leaves Car_Dispo null. The final Car_Dispo notice fires even when the
        /// text did not change.
        /// </summary>
        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = false, IsPrimaryKey = true)]
        public int Pre_Id
        {
            get { return this.pre_Id; }
            set
            {
                if (this.pre_Id != value)
                {
                    this.SendPropertyChanging();
                    this.pre_Id = value;
                    this.SendPropertyChanged("Pre_Id");
                    this.RefreshCarDispo();
                    this.SendPropertyChanged("Car_Dispo");
                }
            }
        }
        [Column(Name = "Sag_Id", DbType = "int", CanBeNull = false, IsPrimaryKey = true)]
        public int Sag_Id
        {
            get { return this.sag_Id; }
            set
            {
                if (this.sag_Id != value)
                {
                    this.SendPropertyChanging();
                    this.sag_Id = value;
                    this.SendPropertyChanged("Sag_Id");
                }
            }
        }
        /// <summary>
        /// The setter does not check the 35-character width declared for the column.
        /// </summary>
        [Column(Name = "Sag_Name", DbType = "varchar(35)", CanBeNull = false, IsPrimaryKey = false)]
        public string Sag_Name
        {
            get { return this.sag_Name; }
            set
            {
                if (this.sag_Name != value)
                {
                    this.SendPropertyChanging();
                    this.sag_Name = value;
                    this.SendPropertyChanged("Sag_Name");
                }
            }
        }
        [Column(Name = "Pre_Name", DbType = "varchar(64)", CanBeNull = false, IsPrimaryKey = false)]
        public string Pre_Name
        {
            get { return this.pre_Name; }
            set
            {
                if (this.pre_Name != value)
                {
                    this.SendPropertyChanging();
                    this.pre_Name = value;
                    this.SendPropertyChanged("Pre_Name");
                }
            }
        }
        /// <summary>
        /// Holds an enum_TypeTransporteur value as int; any number outside that enum reads as
        /// Standard through TypeTransporteurToString.
        /// </summary>
        [Column(Name = "Pre_Type", DbType = "int", CanBeNull = false, IsPrimaryKey = false)]
        public int Pre_Type
        {
            get { return this.pre_Type; }
            set
            {
                if (this.pre_Type != value)
                {
                    this.SendPropertyChanging();
                    this.pre_Type = value;
                    this.SendPropertyChanged("Pre_Type");
                }
            }
        }
        /// <summary>
        /// Recomputed from Pre_Type on every read; the setter discards any assigned value.
        /// </summary>
        [NotColumn]
        public string TypeTransporteur
        {
            get { return TypeTransporteurToString(this.Pre_Type); }
            set { }
        }
        /// <summary>
        /// Codes 1 to 3 have their own labels in LivraisonType; every other value reads as the
        /// default label.
        /// </summary>
        [Column(Name = "Livraison_Type", DbType = "int", CanBeNull = false, IsPrimaryKey = false)]
        public int Livraison_Type
        {
            get { return this.livraison_Type; }
            set
            {
                if (this.livraison_Type != value)
                {
                    this.SendPropertyChanging();
                    this.livraison_Type = value;
                    this.SendPropertyChanged("Livraison_Type");
                }
            }
        }
        [Column(Name = "Livraison_JoursSup", DbType = "int", CanBeNull = true, IsPrimaryKey = false)]
        public int? Livraison_JoursSup
        {
            get { return this.livraison_JoursSup; }
            set
            {
                if (this.livraison_JoursSup != value)
                {
                    this.SendPropertyChanging();
                    this.livraison_JoursSup = value;
                    this.SendPropertyChanged("Livraison_JoursSup");
                }
            }
        }
        /// <summary>
        /// Only RefreshCarDispo assigns this; the setter raises PropertyChanged only when the text
        /// differs, and never PropertyChanging.
        /// </summary>
        [NotColumn]
        public string Car_Dispo
        {
            get { return car_Dispo; }
            private set
            {
                if (car_Dispo != value)
                {
                    car_Dispo = value;
                    this.SendPropertyChanged("Car_Dispo");
                }
            }
        }
        public void Add()
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("INSERT INTO Carrier(Pre_Id, Sag_Id, Sag_Name, Pre_Name, Pre_Type, Livraison_Type, Livraison_JoursSup)" +
                    string.Format(" VALUES({0}, {1}, @Sag_Name, @Pre_Name, {2}, {3}, {4})", Pre_Id, Sag_Id, Pre_Type, Livraison_Type, 
                    Livraison_JoursSup.HasValue ? string.Format("{0}", Livraison_JoursSup) : "NULL"), connection))
                {
                    command.Parameters.AddWithValue("@Sag_Name", (object)this.Sag_Name ?? string.Empty);
                    command.Parameters.AddWithValue("@Pre_Name", (object)this.Pre_Name ?? string.Empty);
                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Removes the row matching both ids; when none matches, no rows are affected and no error
        /// is raised.
        /// </summary>
        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("DELETE FROM Carrier WHERE Pre_Id = {0} AND Sag_Id = {1}", Pre_Id, Sag_Id), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// First row for a Sag_Id, or null; with no ORDER BY, which row wins among several is left
        /// to the server.
        /// </summary>
        public static Carrier ReadSage(int Sag_Id)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("SELECT TOP 1 * FROM Carrier WHERE Sag_Id = {0}", Sag_Id), connection))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return Construct(reader);
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Same lookup as ReadSage but keyed on Pre_Id, returning null when no row matches.
        /// </summary>
        public static Carrier ReadPrestashop(int Pre_Id)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("SELECT TOP 1 * FROM Carrier WHERE Pre_Id = {0}", Pre_Id), connection))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return Construct(reader);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The name is embedded as a quoted literal after Global.EscapeSqlString, so the match
        /// depends on that helper's escaping and on the column collation for case and trailing
        /// spaces.
        /// </summary>
        public static Carrier ReadPrestashopName(string Pre_Name)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM Carrier WHERE Pre_Name = '" + Global.EscapeSqlString(Pre_Name) + "'", connection))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return Construct(reader);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches both ids together; null when that exact pair is not stored.
        /// </summary>
        public static Carrier ReadSagePrestashop(int Sag_Id, int Pre_Id)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("SELECT TOP 1 * FROM Carrier WHERE Sag_Id = {0} AND Pre_Id = {1}", Sag_Id, Pre_Id), connection))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return Construct(reader);
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Loads every row sorted by Sag_Name; since Construct sets Pre_Id, each row with a nonzero
        /// Pre_Id also makes one repository lookup through RefreshCarDispo, so the cost grows with
        /// the table.
        /// </summary>
        public static List<Carrier> ListOrderBySagName()
        {
            List<Carrier> lst = new List<Carrier>();
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT * FROM Carrier ORDER BY Sag_Name", connection))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            lst.Add(Construct(reader));
                        }
                    }
                }
            }
            return lst;
        }
        /// <summary>
        /// Matches on Sag_Id alone and may overwrite Pre_Id, so every row sharing this Sag_Id is
        /// rewritten with the same values. Null names and a null Livraison_JoursSup are sent as
        /// DBNull, and all values travel as parameters.
        /// </summary>
        public void Update()
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(
                    "UPDATE Carrier SET " +
                    "Pre_Id = @Pre_Id, " +
                    "    Sag_Name = @Sag_Name, " +
                    "    Pre_Name = @Pre_Name, " +
                    "    Pre_Type = @Pre_Type, " +
                    "    Livraison_Type = @Livraison_Type, " +
                    "    Livraison_JoursSup = @Livraison_JoursSup " +
                    "WHERE Sag_Id = @Sag_Id", connection))
                {
                    command.Parameters.AddWithValue("@Pre_Id", this.Pre_Id);
                    command.Parameters.AddWithValue("@Sag_Name", (object)this.Sag_Name ?? DBNull.Value);
                    command.Parameters.AddWithValue("@Pre_Name", (object)this.Pre_Name ?? DBNull.Value);
                    command.Parameters.AddWithValue("@Pre_Type", this.Pre_Type);
                    command.Parameters.AddWithValue("@Livraison_Type", this.Livraison_Type);
                    command.Parameters.AddWithValue("@Livraison_JoursSup", (object)this.Livraison_JoursSup ?? DBNull.Value);
                    command.Parameters.AddWithValue("@Sag_Id", this.Sag_Id);

                    command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// The numeric values are what Pre_Type stores; TypeTransporteurToString turns each into a
        /// display label.
        /// </summary>
        public enum enum_TypeTransporteur
        {
            Standard = 0,
            Colissimo = 1,
            Mondial_Relay = 2,
            DPD = 3,
            GLS = 4
        }

        /// <summary>
        /// Walks the enum in ascending numeric order, always keeping Standard and keeping each
        /// other type only when the Global check called in its branch returns true. The result
        /// holds display labels rather than enum values. Example: if only
        /// ExistColissimoDeliveryModule returns true, the list is the Standard label followed by
        /// the Colissimo label.
        /// </summary>
        public static List<string> ListTransporteurActif()
        {
            List<string> Liste_typeTransporteur = new List<string>();

            foreach (Carrier.enum_TypeTransporteur enumVal in Enum.GetValues(typeof(Carrier.enum_TypeTransporteur)))
            {
                if (enumVal == enum_TypeTransporteur.Colissimo)
                {
                    if (Global.ExistColissimoDeliveryModule())
                        Liste_typeTransporteur.Add(TypeTransporteurToString(enum_TypeTransporteur.Colissimo));
                }
                else if (enumVal == enum_TypeTransporteur.Mondial_Relay)
                {
                    if (Global.ExistMondialrelayDeliveryModule())
                        Liste_typeTransporteur.Add(TypeTransporteurToString(enum_TypeTransporteur.Mondial_Relay));
                }
                else if (enumVal == enum_TypeTransporteur.DPD)
                {
                    if (Global.ExistDPDDeliveryModule())
                        Liste_typeTransporteur.Add(TypeTransporteurToString(enum_TypeTransporteur.DPD));
                }
                else if (enumVal == enum_TypeTransporteur.GLS)
                {
                    if (Global.ExistDPDDeliveryModule())
                        Liste_typeTransporteur.Add(TypeTransporteurToString(enum_TypeTransporteur.GLS));
                }
                else if (enumVal == enum_TypeTransporteur.Standard)
                {
                    Liste_typeTransporteur.Add(TypeTransporteurToString(enum_TypeTransporteur.Standard));
                }
            }

            return Liste_typeTransporteur;
        }

        /// <summary>
        /// Builds a new PsCarrierRepository on every call, checks that the Pre_Id carrier exists
        /// and only then reads it. The text is Disponible only when the carrier exists, Active is
        /// nonzero and Deleted is not 1; a missing carrier, Active 0 or Deleted 1 gives NON
        /// Disponible.
        /// </summary>
        public void RefreshCarDispo()
        {
            PsCarrierRepository carRep = new PsCarrierRepository();

            if (carRep.ExistCarrier((uint)Pre_Id))
            {
                PsCarrier car = carRep.ReadCarrier((uint)Pre_Id);

                if ((car.Active == 0) || (car.Deleted == 1))
                {
                    Car_Dispo = "NON Disponible";
                }
                else
                {
                    Car_Dispo = "Disponible";
                }
            }
            else
            {
                Car_Dispo = "NON Disponible";
            }
        }

        /// <summary>
        /// Only Livraison_JoursSup is tested with IsDBNull because its column allows NULL; the
        /// other columns are cast directly and would throw on NULL. The initializer runs through
        /// the property setters, so assigning Pre_Id here triggers RefreshCarDispo while the object
        /// is being built.
        /// </summary>
        public static Carrier Construct(SqlDataReader reader)
        {
            return new Carrier
            {
                Livraison_JoursSup = !reader.IsDBNull(reader.GetOrdinal("Livraison_JoursSup")) ? (int?)reader["Livraison_JoursSup"] : null,
                Livraison_Type = (int)reader["Livraison_Type"],
                Pre_Id = (int)reader["Pre_Id"],
                Pre_Name = (string)reader["Pre_Name"],
                Pre_Type = (int)reader["Pre_Type"],
                Sag_Id = (int)reader["Sag_Id"],
                Sag_Name = (string)reader["Sag_Name"]
            };
        }

        /// <summary>
        /// Unknown codes fall through to Standard, so Pre_Type 0 and, say, 9 both give "Standard".
        /// </summary>
        public static string TypeTransporteurToString(int Pre_Type)
        {
            switch (Pre_Type)
            {
                case (int)enum_TypeTransporteur.Colissimo: return "Colissimo - Point Relais";
                case (int)enum_TypeTransporteur.Mondial_Relay: return "Mondial Relay";
                case (int)enum_TypeTransporteur.DPD: return "DPD - Point relais";
                case (int)enum_TypeTransporteur.GLS: return "GLS - Point relais";
                default: return "Standard";
            }
        }
        /// <summary>
        /// Casts the enum to its int value and defers to the int overload, so both overloads give
        /// the same labels.
        /// </summary>
        public static string TypeTransporteurToString(enum_TypeTransporteur Pre_Type)
        {
            return TypeTransporteurToString((int)Pre_Type);
        }

        /// <summary>
        /// Maps Livraison_Type 1, 2 and 3 to fixed labels and any other value, including 0, to the
        /// default label; for example 2 gives "Date de commande".
        /// </summary>
        public string LivraisonType
        {
            get
            {
                switch (this.Livraison_Type)
                {
                    case 1: return "Date de livraison";
                    case 2: return "Date de commande";
                    case 3: return "Pas de date";
                    default: return "Par défaut";
                }
            }
        }
    }
}
