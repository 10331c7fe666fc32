/*
 * Maps rows of the F_CONDITION table to F_CONDITION objects and builds summary strings of one
 * article's rows. The row readers each open their own connection, select the FIELDS columns and
 * turn rows into objects through Construct. The single-row lookups return the first match or null.
 * The two string builders instead join F_CONDITION to F_ARTICLE on AR_Ref and pick the article by
 * its cbMarq. They let SQL Server concatenate one value per row into a single string. ComboText
 * and ToString supply display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class F_CONDITION : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public string AR_Ref { get; set; }
        public int? CO_No { get; set; }
        public string EC_Enumere { get; set; }
        public decimal? EC_Quantite { get; set; }
        public string CO_Ref { get; set; }
        public string CO_CodeBarre { get; set; }
        public short? CO_Principal { get; set; }

        /// <summary>
        /// Row identifier used by ReadId and shown in ComboText. Construct reads it without a null
        /// check.
        /// </summary>
        public int cbMarq { get; set; }

        /// <summary>
        /// Returns every row for one article reference, in no guaranteed order. A null reference is
        /// sent as an empty string.
        /// </summary>
        public static List<F_CONDITION> ListArticle(string AR_Ref)
        {
            List<F_CONDITION> liste = new List<F_CONDITION>();

            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_CONDITION WHERE AR_Ref = @AR_Ref", maConnexion))
                {
                    cmd.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? string.Empty);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            liste.Add(Construct(reader));
                        }
                    }
                }
            }
            return liste;
        }

        /// <summary>
        /// Reads the whole table with no filter or ordering.
        /// </summary>
        public static List<F_CONDITION> List()
        {
            List<F_CONDITION> liste = new List<F_CONDITION>();

            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_CONDITION", maConnexion))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            liste.Add(Construct(reader));
                        }
                    }
                }
            }
            return liste;
        }

        /// <summary>
        /// The int is formatted into the SQL text. The method returns null when no row has this
        /// cbMarq.
        /// </summary>
        public static F_CONDITION ReadId(Int32 cbMarq)
        {
            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + $"F_CONDITION WHERE cbMarq = {cbMarq}", maConnexion))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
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
        /// First row whose CO_Ref matches. TOP 1 has no ORDER BY, so if several rows match, which
        /// one is returned is not defined.
        /// </summary>
        public static F_CONDITION ReadReferenceConditionnement(string CO_Ref)
        {
            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + "F_CONDITION WHERE CO_Ref = @CO_Ref", maConnexion))
                {
                    cmd.Parameters.AddWithValue("@CO_Ref", CO_Ref ?? string.Empty);
                    using (SqlDataReader reader = cmd.ExecuteReader())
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
        /// First row whose EC_Enumere matches, chosen the same way as in
        /// ReadReferenceConditionnement.
        /// </summary>
        public static F_CONDITION ReadEnumereConditionnement(string EC_Enumere)
        {
            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + "F_CONDITION WHERE EC_Enumere = @EC_Enumere", maConnexion))
                {
                    cmd.Parameters.AddWithValue("@EC_Enumere", EC_Enumere ?? string.Empty);
                    using (SqlDataReader reader = cmd.ExecuteReader())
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
        /// Builds a "; "-separated list of the EC_Enumere values of the article whose F_ARTICLE
        /// cbMarq is given.
        /// </summary>
        public static string ConditionnementsToString(int cbMarq)
        {
            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                // FOR XML PATH('') concatenates "value; " for each joined row, and CONVERT turns
                // the result into varchar(max). LEFT(Cond, LEN(Cond) - 1) then drops the trailing
                // separator. LEN ignores trailing spaces, so for "A; B; " it gives 5 and LEFT
                // keeps 4 characters, "A; B". The XML is not read back with TYPE, so characters
                // such as & come back entity-escaped.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 LEFT(Cond, LEN(Cond) - 1) FROM (SELECT CONVERT(VARCHAR(MAX), (SELECT C.EC_Enumere + '; ' AS[text()] FROM " + Global.prefixtableSage + "F_CONDITION C INNER JOIN " + Global.prefixtableSage + $"F_ARTICLE A ON C.AR_Ref = A.AR_Ref WHERE A.cbMarq = {cbMarq}" + "FOR XML PATH(''))) AS Cond) AS Conditionnements", maConnexion))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // With no matching rows the concatenation is NULL, so LEFT yields NULL
                            // and an empty string is returned.
                            return (reader.IsDBNull(0) ? "" : (string)reader[0]);
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Builds a ";"-separated list of the article's EC_Quantite values, with no space after
        /// each separator.
        /// </summary>
        public static string QuantitesConditionnementsToString(int cbMarq)
        {
            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();

                // CAST(... AS int) drops any fractional part, so 12.000 becomes "12" and 2.5
                // becomes "2". For quantities 12 and 6 the built text is "12;6;", LEN is 5 and
                // LEFT keeps "12;6". There is no TOP 1 here, but the outer SELECT reads a derived
                // table of exactly one row, so it returns one row.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT LEFT(Cond, LEN(Cond) - 1) FROM " +
                    $"(SELECT CONVERT(VARCHAR(MAX), (SELECT CONVERT(varchar(50), CAST(C.EC_Quantite AS int)) + ';'  AS[text()] FROM " + Global.prefixtableSage + "F_CONDITION C INNER JOIN " + Global.prefixtableSage + $"F_ARTICLE A ON C.AR_Ref = A.AR_Ref WHERE A.cbMarq = {cbMarq} FOR XML PATH(''))) AS Cond) AS Conditionnements", maConnexion))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return (reader.IsDBNull(0) ? "" : (string)reader[0]);
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// AR_Ref and cbMarq are cast without IsDBNull checks, so both columns must hold values.
        /// Every other column maps NULL to null. All columns in FIELDS must be present by name.
        /// </summary>
        public static F_CONDITION Construct(SqlDataReader reader)
        {
            F_CONDITION f_condition = new F_CONDITION()
            {
                AR_Ref = ((string)reader["AR_Ref"]),
                cbMarq = ((int)reader["cbMarq"]),
                CO_CodeBarre = (reader.IsDBNull(reader.GetOrdinal("CO_CodeBarre")) ? null : ((string)reader["CO_CodeBarre"])),
                CO_No = (reader.IsDBNull(reader.GetOrdinal("CO_No")) ? null : ((int)reader["CO_No"])),
                CO_Principal = (reader.IsDBNull(reader.GetOrdinal("CO_Principal")) ? null : ((short)reader["CO_Principal"])),
                CO_Ref = (reader.IsDBNull(reader.GetOrdinal("CO_Ref")) ? null : ((string)reader["CO_Ref"])),
                EC_Enumere = (reader.IsDBNull(reader.GetOrdinal("EC_Enumere")) ? null : ((string)reader["EC_Enumere"])),
                EC_Quantite = (reader.IsDBNull(reader.GetOrdinal("EC_Quantite")) ? null : ((decimal)reader["EC_Quantite"])),
            };

            return f_condition;
        }

        #region INotifyPropertyChanged implementation
        /// <summary>
        /// Declared for the interface. The auto-properties above raise neither this event nor
        /// PropertyChanged.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reuses one shared args instance whose property name is an empty string, instead of
        /// naming a property.
        /// </summary>
        protected virtual void SendPropertyChanging() { PropertyChanging?.Invoke(this, emptyChangingEventArgs); }
        /// <summary>
        /// Raises PropertyChanged for the given property name. Nothing is raised when no handler is
        /// attached.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

        //Pour Combobox
        public string ComboText
        {
            get
            {
                // For cbMarq 12 and EC_Enumere "Box" this returns "12 - Box". A null EC_Enumere
                // leaves "12 - ".
                return this.cbMarq.ToString() + " - " + this.EC_Enumere;
            }
        }

        /// <summary>
        /// Private twin of SendPropertyChanged that raises the same event.
        /// </summary>
        void OnPropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

        #endregion

        #region Constructor

        public override string ToString()
        {
            // Returns null when EC_Enumere was NULL in the database.
            return EC_Enumere;
        }

        #endregion

        #region Methods


        /// <summary>
        /// Static, so every instance's SendPropertyChanging passes this same object.
        /// </summary>
        static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Column list shared by every row SELECT in this class. The string builders do not use it.
        /// </summary>
        public static string FIELDS = "AR_Ref, CO_No, EC_Enumere, EC_Quantite, CO_Ref, CO_CodeBarre, CO_Principal, cbMarq";

        #endregion
    }
}
