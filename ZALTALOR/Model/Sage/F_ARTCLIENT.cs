/*
 * Loads rows of the F_ARTCLIENT table into F_ARTCLIENT objects and never writes anything back.
 * Each static reader opens its own connection from the application's connection string and runs
 * one SELECT over the columns named in FIELDS. Every row it reads is turned into an object by
 * Construct. Single-row lookups return the first match or null, and list lookups return a list
 * that may be empty. ReadReferenceCategorie takes AC_Categorie as an argument, while the other
 * three readers fix it at 0.
 */
using ZALTALOR.Core;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows;

namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// One table row as built by Construct. Every property except AR_Ref can come back null when
    /// its column is NULL.
    /// </summary>
    public class F_ARTCLIENT
    {
        public string AR_Ref { get; set; }
        public decimal? AC_PrixVen { get; set; }
        public decimal? AC_Coef { get; set; }
        public short? AC_PrixTTC { get; set; }
        public decimal? AC_PrixDev { get; set; }
        public string CT_Num { get; set; }
        public short? AC_Arrondi { get; set; }
        public decimal? AC_Remise { get; set; }
        public short? AC_TypeRem { get; set; }
        public string AC_RefClient { get; set; }
        /// <summary>
        /// Looks up the first row for an article reference within a given AC_Categorie.
        /// </summary>
        public static F_ARTCLIENT ReadReferenceCategorie(string AR_Ref, int AC_Categorie)
        {
            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                // AC_Categorie is an int, so it is formatted straight into the SQL text, while
                // AR_Ref goes in as a parameter. TOP 1 has no ORDER BY, so if several rows match,
                // which one is returned is not defined.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + $"F_ARTCLIENT WHERE AR_Ref = @AR_Ref AND AC_Categorie = {AC_Categorie}", maConnexion))
                {
                    // A null reference is sent as an empty string. Comparing `AR_Ref = @AR_Ref`
                    // against a NULL parameter would match no row at all, whereas an empty string
                    // can still match rows stored with an empty AR_Ref.
                    cmd.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? string.Empty);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return Construct(reader);
                        }
                    }
                }
            }

            // Reached only when the query returned no row.
            return null;
        }

        /// <summary>
        /// Finds the row for one article and one CT_Num at AC_Categorie 0. As in the other readers,
        /// a null argument is sent as an empty string.
        /// </summary>
        public static F_ARTCLIENT Read(string AR_Ref, string CT_Num)
        {
            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + "F_ARTCLIENT WHERE AR_Ref = @AR_Ref AND AC_Categorie = 0 AND CT_Num = @CT_Num", maConnexion))
                {
                    cmd.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? string.Empty);
                    cmd.Parameters.AddWithValue("@CT_Num", CT_Num ?? string.Empty);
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
        /// Collects every AC_Categorie 0 row whose AC_RefClient equals the argument.
        /// </summary>
        public static List<F_ARTCLIENT> ListClient(string AC_RefClient)
        {
            List<F_ARTCLIENT> liste = new List<F_ARTCLIENT>();

            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                // Rows whose CT_Num is NULL or an empty string are excluded, so every returned
                // object has a non-empty CT_Num.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_ARTCLIENT WHERE AC_Categorie = 0 AND CT_Num IS NOT NULL AND CT_Num != '' AND AC_RefClient = @AC_RefClient", maConnexion))
                {
                    cmd.Parameters.AddWithValue("@AC_RefClient", AC_RefClient ?? string.Empty);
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
        /// Returns every AC_Categorie 0 row for an article, with no CT_Num filter. The result is a
        /// fully filled List, so enumerating it again does not rerun the query.
        /// </summary>
        public static IEnumerable<F_ARTCLIENT> List(string AR_Ref)
        {
            List<F_ARTCLIENT> liste = new List<F_ARTCLIENT>();

            using (SqlConnection maConnexion = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                maConnexion.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_ARTCLIENT WHERE AR_Ref = @AR_Ref AND AC_Categorie = 0", maConnexion))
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
        /// The reader must be positioned on a row that contains every column in FIELDS. Columns are
        /// looked up by name, so their order in FIELDS does not matter. Each nullable column is
        /// checked with IsDBNull before it is unboxed. The unboxing casts need exact types:
        /// decimal, smallint for the short properties, and a string type for the text columns.
        /// AR_Ref is cast without a null check, so a NULL there throws InvalidCastException.
        /// </summary>
        public static F_ARTCLIENT Construct(SqlDataReader reader)
        {
            F_ARTCLIENT f_article = new F_ARTCLIENT()
            {
                AC_Coef = (reader.IsDBNull(reader.GetOrdinal("AC_Coef")) ? null : (decimal)reader["AC_Coef"]),
                AC_PrixDev = (reader.IsDBNull(reader.GetOrdinal("AC_PrixDev")) ? null : (decimal)reader["AC_PrixDev"]),
                AC_PrixTTC = (reader.IsDBNull(reader.GetOrdinal("AC_PrixTTC")) ? null : (short)reader["AC_PrixTTC"]),
                AC_PrixVen = (reader.IsDBNull(reader.GetOrdinal("AC_PrixVen")) ? null : (decimal)reader["AC_PrixVen"]),
                AC_RefClient = (reader.IsDBNull(reader.GetOrdinal("AC_RefClient")) ? null : ((string)reader["AC_RefClient"])),
                AC_Arrondi = (reader.IsDBNull(reader.GetOrdinal("AC_Arrondi")) ? null : (short)reader["AC_Arrondi"]),
                AC_Remise = (reader.IsDBNull(reader.GetOrdinal("AC_Remise")) ? null : (decimal)reader["AC_Remise"]),
                AC_TypeRem = (reader.IsDBNull(reader.GetOrdinal("AC_TypeRem")) ? null : (short)reader["AC_TypeRem"]),
                AR_Ref = ((string)reader["AR_Ref"]),
                CT_Num = (reader.IsDBNull(reader.GetOrdinal("CT_Num")) ? null : ((string)reader["CT_Num"])),
            };
            return f_article;
        }

        /// <summary>
        /// Column list shared by every SELECT in this class. A new property has to be added both
        /// here and in Construct.
        /// </summary>
        public static string FIELDS = "AR_Ref, AC_PrixVen, AC_Coef, AC_PrixTTC, AC_PrixDev, CT_Num, AC_Arrondi, AC_Remise, AC_TypeRem, AC_RefClient";
    }
}
