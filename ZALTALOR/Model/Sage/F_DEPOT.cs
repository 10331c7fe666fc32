/*
 * Reads F_DEPOT rows into F_DEPOT objects that carry a number, a label and cbMarq. Each reader
 * opens its own connection, selects the FIELDS columns and passes each row to Construct.
 * ListOrderByIntitule sorts by label, List leaves the order to the database, and ReadId returns
 * the row with a given cbMarq or null. ComboText combines cbMarq and label into one display
 * string.
 */
using ZALTALOR.Core;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class F_DEPOT
    {
        public int DE_No { get; set; }
        public string DE_Intitule { get; set; }
        public int cbMarq { get; set; }

        public static List<F_DEPOT> ListOrderByIntitule()
        {
            List<F_DEPOT> liste = new List<F_DEPOT>();

            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                // Sorting is done by the database on DE_Intitule, so the list comes back already
                // ordered by label.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_DEPOT ORDER BY DE_Intitule", maConnexion))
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

        public static List<F_DEPOT> List()
        {
            List<F_DEPOT> liste = new List<F_DEPOT>();

            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                // There is no ORDER BY here, so the row order is whatever the database returns.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_DEPOT", maConnexion))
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
        /// The int cbMarq is formatted into the SQL text. The method returns null when no row has
        /// it.
        /// </summary>
        public static F_DEPOT ReadId(Int32 cbMarq)
        {
            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + $"F_DEPOT WHERE cbMarq = {cbMarq}", maConnexion))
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
        /// All three columns are cast without IsDBNull checks, so a NULL in any of them throws
        /// InvalidCastException. DE_No and cbMarq must come back as int, because the unboxing casts
        /// need that exact type.
        /// </summary>
        public static F_DEPOT Construct(SqlDataReader reader)
        {
            F_DEPOT f_depot = new F_DEPOT()
            {
                DE_Intitule = ((string)reader["DE_Intitule"]),
                DE_No = (int)reader["DE_No"],
                cbMarq = ((int)reader["cbMarq"])
            };

            return f_depot;
        }

        //Pour Combobox
        public string ComboText
        {
            get
            {
                // For cbMarq 3 and DE_Intitule "Main" this returns "3 - Main".
                return this.cbMarq.ToString() + " - " + this.DE_Intitule;
            }
        }

        /// <summary>
        /// Columns selected by every reader in this class. These must match the names Construct
        /// reads.
        /// </summary>
        public static string FIELDS = "DE_No, DE_Intitule, cbMarq";
    }
}
