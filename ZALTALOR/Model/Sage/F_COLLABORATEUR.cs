/*
 * Maps rows of the F_COLLABORATEUR table to objects and reads them over short-lived SQL
 * connections. ListVendeur, ReadId and ReadNum each open their own connection from the configured
 * connection string. Each one builds a SELECT over the FIELDS column list, using the table prefix
 * from Global, and passes each row to Construct, which turns database nulls into null properties.
 * ListVendeur returns the rows with CO_Vendeur = 1, and the two Read methods return the first
 * match or null. The object can also be linked to a PsEmployee through SelectedPsEmployee, whose
 * setter raises PropertyChanged.
 */
using ZALTALOR.Core;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class F_COLLABORATEUR : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Shared instance whose property name is empty, which by ComponentModel convention means
        /// the whole object may change. SendPropertyChanging reuses it instead of allocating on
        /// each call.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        #endregion

        #region Constructor
		public F_COLLABORATEUR() { }
        #endregion

        #region region Events
        public event PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// Raises PropertyChanging with the shared empty-name args. When no handler is attached,
        /// nothing happens.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name, building new args each time. The null check
        /// skips the call when nothing listens.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Associated fields
        /// <summary>
        /// Column list shared by every SELECT in this class. Construct looks these columns up by
        /// name, so removing one here makes Construct throw when it reads that column. A column
        /// added here without a matching line in Construct is fetched but ignored.
        /// </summary>
        public static string FIELDS = "CO_No, CO_Nom, CO_Prenom, CO_Vendeur, CO_Telephone, CO_Telecopie, CO_EMail, CO_TelPortable, cbMarq";
        #endregion

        #region Properties
        /// <summary>
        /// Numéro
        /// </summary>
        public int? CO_No { get; set; }

        /// <summary>
        /// Nom
        /// </summary>
        public string CO_Nom { get; set; }

        /// <summary>
        /// Prénom
        /// </summary>
        public string CO_Prenom { get; set; }
        /// <summary>
        /// Vendeur
        /// </summary>
        public short? CO_Vendeur { get; set; }
        
        /// <summary>
        /// Telephone
        /// </summary>
        public string CO_Telephone { get; set; }
        
        /// <summary>
        /// Telecopie
        /// </summary>
        public string CO_Telecopie { get; set; }
        
        /// <summary>
        /// EMail
        /// </summary>
        public string CO_EMail { get; set; }
        
        /// <summary>
        /// TelPortable
        /// </summary>
        public string CO_TelPortable { get; set; }
        
        /// <summary>
        /// cbMarq
        /// </summary>
        public int cbMarq { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Construire une liste de F_COLLABORATEUR
        /// </summary>
        public static List<F_COLLABORATEUR> ListVendeur()
        {
            // Rows come back in whatever order the server returns, since there is no ORDER BY. No
            // matching rows gives an empty list, not null.
            List<F_COLLABORATEUR> ayens = new List<F_COLLABORATEUR>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_COLLABORATEUR WHERE CO_Vendeur = 1", conn, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ayens.Add(Construct(reader));
                        }
                        // Returning inside the using blocks still disposes the reader, then the
                        // command, then the connection.
                        return ayens;
                    }
                }
            }
        }

        /// <summary>
        /// Lire F_COLLABORATEUR par cbMarq
        /// </summary>
        /// <param name="cbMarq"></param>
        /// <returns></returns>
        public static F_COLLABORATEUR ReadId(int cbMarq)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                // The int is formatted straight into the query text. TOP 1 keeps at most one row,
                // and an unknown cbMarq makes reader.Read() false, so the method returns null.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("F_COLLABORATEUR WHERE cbMarq = {0}", cbMarq), conn, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        if (reader.Read())
                        {
                            return Construct(reader);
                        }
                        else
                        {
                            return null;
                        }
                }
            }
        }

        /// <summary>
        /// Lire F_COLLABORATEUR par numéro
        /// </summary>
        public static F_COLLABORATEUR ReadNum(int CO_No)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                // Same pattern as ReadId but filtered on CO_No. If several rows share a CO_No, TOP
                // 1 without ORDER BY returns any one of them.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("F_COLLABORATEUR WHERE CO_No = {0}", CO_No), conn, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        if (reader.Read())
                        {
                            return Construct(reader);
                        }
                        else
                        {
                            return null;
                        }
                }
            }
        }
        
        /// <summary>
        /// Construire une F_COLLABORATEUR
        /// </summary>
        public static F_COLLABORATEUR Construct(SqlDataReader reader)
        {
            // Reads the reader's current row, so the caller must already have called Read() and
            // got true. cbMarq is unboxed with no null check, so a NULL there throws
            // InvalidCastException. The casts need exact SQL types: CO_Vendeur must come back as
            // smallint for (short) to succeed.
            return new F_COLLABORATEUR
            {
                cbMarq = (int)reader["cbMarq"],
                CO_EMail = reader.IsDBNull(reader.GetOrdinal("CO_EMail")) ? null : (String)reader["CO_EMail"],
                CO_No = reader.IsDBNull(reader.GetOrdinal("CO_No")) ? null : (int)reader["CO_No"],
                CO_Nom = reader.IsDBNull(reader.GetOrdinal("CO_Nom")) ? null : (String)reader["CO_Nom"],
                CO_Prenom = reader.IsDBNull(reader.GetOrdinal("CO_Prenom")) ? null : (String)reader["CO_Prenom"],
                CO_Telecopie = reader.IsDBNull(reader.GetOrdinal("CO_Telecopie")) ? null : (String)reader["CO_Telecopie"],
                CO_Telephone = reader.IsDBNull(reader.GetOrdinal("CO_Telephone")) ? null : (String)reader["CO_Telephone"],
                CO_TelPortable = reader.IsDBNull(reader.GetOrdinal("CO_TelPortable")) ? null : (String)reader["CO_TelPortable"],
                CO_Vendeur = reader.IsDBNull(reader.GetOrdinal("CO_Vendeur")) ? null : (short)reader["CO_Vendeur"],
            };
        }

        //Concaténation de l'intitule
        public string CO_Intitule
        {
            get
            {
                // String concatenation treats null as empty. For example, CO_Nom "ABC" with a null
                // CO_Prenom gives "ABC " with a trailing space, and both null give " ".
                return CO_Nom + " " + CO_Prenom;
            }
        }
        /// <summary>
        /// Backing field for SelectedPsEmployee. It is held only in memory, and Construct never
        /// reads or fills it.
        /// </summary>
        private PsEmployee selectedPsEmployee;

        public PsEmployee SelectedPsEmployee
        {
            get { return selectedPsEmployee; }
            // Raises PropertyChanged on every assignment, even when the same value is set again,
            // so bound views refresh each time.
            set
            {
                selectedPsEmployee = value;
                SendPropertyChanged("SelectedPsEmployee");
            }
        }

        #endregion
    }
}
