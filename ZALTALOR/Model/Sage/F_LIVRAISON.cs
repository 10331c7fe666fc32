/*
 * Reads and updates rows of the F_LIVRAISON table, its name prefixed by
 * Core.Global.prefixtableSage, for a given CT_Num. Each method opens its own connection. Every
 * SELECT uses the FIELDS column list and passes rows to Construct, which turns them into
 * F_LIVRAISON objects. Single-row readers return null when nothing matches, and list readers
 * return an empty list. EnsurePrincipal is the one method that writes: it sets LI_Principal on one
 * row of an account that has none.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class F_LIVRAISON
    {
        /// <summary>
        /// Column list for every SELECT here, and the set of columns Construct reads by name. LI_No
        /// is not in it, so ReadId can filter on LI_No but the object it builds carries no LI_No
        /// value.
        /// </summary>
        public static string FIELDS = "CT_Num, LI_Intitule, LI_Adresse, LI_Complement, LI_CodePostal, LI_Ville, LI_Pays, LI_Contact, LI_Principal, LI_Telephone, LI_Telecopie, LI_EMail, cbMarq, cbModification";

        public string CT_Num { get; set; }

        public string LI_Intitule { get; set; }

        public string LI_Adresse { get; set; }

        public string LI_Complement { get; set; }

        public string LI_CodePostal { get; set; }

        public string LI_Ville { get; set; }

        public string LI_Pays { get; set; }

        public string LI_Contact { get; set; }

        public short? LI_Principal { get; set; }

        public string LI_Telephone { get; set; }

        public string LI_Telecopie { get; set; }

        public string LI_EMail { get; set; }

        public int cbMarq { get; set; }

        public DateTime? cbModification { get; set; }

        /// <summary>
        /// Returns the first row for the account whose LI_Principal equals the given value, or
        /// null. CT_Num is a parameter, with null sent as an empty string, while LI_Principal is
        /// formatted into the SQL text.
        /// </summary>
        public static F_LIVRAISON ReadComptetPrincipal(string CT_Num, short LI_Principal)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + string.Format("F_LIVRAISON WHERE CT_Num = @CT_Num AND LI_Principal = {0}", LI_Principal), connection))
                {
                    command.Parameters.AddWithValue("@CT_Num", (object)CT_Num ?? string.Empty);
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read()) return Construct(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// Both values pass through Core.Global.EscapeSqlString and go into quoted literals in the
        /// SQL text rather than into parameters. The arguments come in the order CT_Num then
        /// LI_Intitule, the reverse of ReadIntitule.
        /// </summary>
        public static F_LIVRAISON ReadComptetIntitule(string CT_Num, string LI_Intitule)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_LIVRAISON WHERE CT_Num = '" + ZALTALOR.Core.Global.EscapeSqlString(CT_Num) + "' AND LI_Intitule = '" + ZALTALOR.Core.Global.EscapeSqlString(LI_Intitule) + "'", connection))
                using (SqlDataReader reader = command.ExecuteReader())
                    if (reader.Read()) return Construct(reader);
            }
            return null;
        }

        /// <summary>
        /// Looks the row up by LI_No and returns null when no row has that value.
        /// </summary>
        public static F_LIVRAISON ReadId(int LI_No)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + string.Format("F_LIVRAISON WHERE LI_No = {0}", LI_No), connection))
                using (SqlDataReader reader = command.ExecuteReader())
                    if (reader.Read()) return Construct(reader);
            }
            return null;
        }

        /// <summary>
        /// Does the same lookup as ReadComptetIntitule with the arguments reversed. LI_Intitule is
        /// escaped and inlined, while CT_Num is a parameter, with null sent as an empty string.
        /// </summary>
        public static F_LIVRAISON ReadIntitule(string LI_Intitule, string CT_Num)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_LIVRAISON WHERE LI_Intitule = '" + ZALTALOR.Core.Global.EscapeSqlString(LI_Intitule) + "' and CT_Num = @CT_Num", connection))
                {
                    command.Parameters.AddWithValue("@CT_Num", (object)CT_Num ?? string.Empty);
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read()) return Construct(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// The filter is on cbMarq, the same value Construct stores in cbMarq and EnsurePrincipal
        /// takes as preferredCbMarq.
        /// </summary>
        public static F_LIVRAISON ReadNo(int cbMarq)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + string.Format("F_LIVRAISON WHERE cbMarq = {0}", cbMarq), connection))
                using (SqlDataReader reader = command.ExecuteReader())
                    if (reader.Read()) return Construct(reader);
            }
            return null;
        }

        public static bool EnsurePrincipal(string CT_Num, int preferredCbMarq)
        {
            // Fait passer au moins une livraison du compte a Principal=1. On privilegie
            // l'adresse preferee (preferredCbMarq) si elle appartient au compte, sinon
            // la premiere trouvee. Idempotent au sens : ne modifie rien si une
            // livraison principale existe deja (NOT EXISTS), et ne fait rien si le
            // compte n'a aucune ligne de livraison.
            string table = ZALTALOR.Core.Global.prefixtableSage + "F_LIVRAISON";
            // string.Format replaces {0} with the table name in all three places, so any literal
            // brace added to this text would need doubling. The ORDER BY puts the preferred row
            // first (key 0) and all other rows after it (key 1), each group in ascending cbMarq
            // order. For example, with cbMarq 12, 15 and 20 and a preferred value of 15, row 15 is
            // updated. With a preferred value of 99, which is not in the account, every key is 1
            // and row 12 is updated.
            const string sql = @"
                UPDATE {0} SET LI_Principal = 1
                WHERE cbMarq = (
                    SELECT TOP 1 cbMarq FROM {0}
                    WHERE CT_Num = @CT_Num
                    ORDER BY CASE WHEN cbMarq = @Preferred THEN 0 ELSE 1 END, cbMarq)
                AND NOT EXISTS (SELECT 1 FROM {0} WHERE CT_Num = @CT_Num AND LI_Principal = 1)";
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout(string.Format(sql, table), connection))
                {
                    // Unlike the read methods, a null CT_Num is not replaced by an empty string
                    // here. A parameter whose value is null counts as not supplied, and the
                    // command then fails.
                    command.Parameters.AddWithValue("@CT_Num", CT_Num);
                    command.Parameters.AddWithValue("@Preferred", preferredCbMarq);
                    // True only when a row was updated. False when the account already had a row
                    // with LI_Principal = 1 or has no rows at all.
                    return command.ExecuteNonQuery() > 0;
                }
            }
        }

        /// <summary>
        /// Uses the same filter as ReadComptetPrincipal but returns every matching row, or an empty
        /// list.
        /// </summary>
        public static List<F_LIVRAISON> ListComptetPrincipale(string CT_Num, short LI_Principal)
        {
            List<F_LIVRAISON> result = new List<F_LIVRAISON>();

            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + string.Format("F_LIVRAISON WHERE CT_Num = @CT_Num AND LI_Principal = {0}", LI_Principal), connection))
                {
                    command.Parameters.AddWithValue("@CT_Num", (object)CT_Num ?? string.Empty);
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read()) result.Add(Construct(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// Returns every row of the account whatever its LI_Principal, with a null CT_Num sent as
        /// an empty string.
        /// </summary>
        public static List<F_LIVRAISON> ListComptet(string CT_Num)
        {
            List<F_LIVRAISON> result = new List<F_LIVRAISON>();

            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_LIVRAISON WHERE CT_Num = @CT_Num", connection))
                {
                    command.Parameters.AddWithValue("@CT_Num", (object)CT_Num ?? string.Empty);
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read()) result.Add(Construct(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// Only cbMarq is cast without a NULL check, so it throws if NULL. Every other column maps
        /// NULL to null, including cbModification, which stays null here instead of becoming
        /// DateTime.MinValue. LI_Principal is cast to short, so that column must arrive as a 16-bit
        /// value.
        /// </summary>
        public static F_LIVRAISON Construct(SqlDataReader  reader)
        {
            return new F_LIVRAISON()
            {
                cbMarq = (int)reader["cbMarq"],
                cbModification = reader.IsDBNull(reader.GetOrdinal("cbModification")) ? new DateTime?() : (DateTime)reader["cbModification"],
                LI_Adresse = reader.IsDBNull(reader.GetOrdinal("LI_Adresse")) ? null : (string)reader["LI_Adresse"],
                LI_CodePostal = reader.IsDBNull(reader.GetOrdinal("LI_CodePostal")) ? null : (string)reader["LI_CodePostal"],
                LI_Complement = reader.IsDBNull(reader.GetOrdinal("LI_Complement")) ? null : (string)reader["LI_Complement"],
                LI_Contact = reader.IsDBNull(reader.GetOrdinal("LI_Contact")) ? null : (string)reader["LI_Contact"],
                LI_EMail = reader.IsDBNull(reader.GetOrdinal("LI_EMail")) ? null : (string)reader["LI_EMail"],
                LI_Intitule = reader.IsDBNull(reader.GetOrdinal("LI_Intitule")) ? null : (string)reader["LI_Intitule"],
                LI_Pays = reader.IsDBNull(reader.GetOrdinal("LI_Pays")) ? null : (string)reader["LI_Pays"],
                LI_Principal = reader.IsDBNull(reader.GetOrdinal("LI_Principal")) ? new Int16?() : (short)reader["LI_Principal"],
                LI_Telecopie = reader.IsDBNull(reader.GetOrdinal("LI_Telecopie")) ? null : (string)reader["LI_Telecopie"],
                LI_Telephone = reader.IsDBNull(reader.GetOrdinal("LI_Telephone")) ? null : (string)reader["LI_Telephone"],
                LI_Ville = reader.IsDBNull(reader.GetOrdinal("LI_Ville")) ? null : (string)reader["LI_Ville"],
                CT_Num = reader.IsDBNull(reader.GetOrdinal("CT_Num")) ? null : (string)reader["CT_Num"],
            };
        }

    }
}
