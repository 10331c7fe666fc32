/*
 * Reads rows of the Sage P_ORGAVEN table, named with the Global table prefix, into objects holding
 * two nullable short values. List and Read each open their own connection, run a query whose
 * column list is FIELDS, and pass each row to Construct. Construct looks columns up by name, so
 * FIELDS must name every column it reads. Read picks a single row by cbMarq, using a Doc_Type
 * value.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALTALOR.Properties;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class P_ORGAVEN
    {
        #region Methodes
        /// <summary>
        /// Read casts these values to int and uses them as cbMarq: Devis selects the row with
        /// cbMarq 1, BonCommande the row with cbMarq 2.
        /// </summary>
        public enum Doc_Type
        {
            Devis = 1,
            BonCommande = 2
        }
        public static List<P_ORGAVEN> List()
        {
            var myList = new List<P_ORGAVEN>();
            // The nested using blocks dispose the reader, command and connection even when the
            // query throws.
            using (SqlConnection con = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                con.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + P_ORGAVEN.FIELDS + " FROM " + Global.prefixtableSage + "P_ORGAVEN", con, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            myList.Add(Construct(reader));
                        }
                    }
                }
            }
            return myList;
        }

        public static P_ORGAVEN Read(Doc_Type TypeDoc)
        {
            using (SqlConnection con = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                con.Open();
                // For BonCommande the text becomes "SELECT TOP 1 D_Saisie, D_Confirme FROM "
                // followed by the prefix and then "P_ORGAVEN WHERE cbMarq = 2".
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + P_ORGAVEN.FIELDS + " FROM " + Global.prefixtableSage + string.Format("P_ORGAVEN WHERE cbMarq = {0}", (int)TypeDoc), con, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return P_ORGAVEN.Construct(reader);
                        }
                    }
                }
            }
            // Reached only when no row has that cbMarq, so callers get null rather than an
            // exception.
            return null;
        }

        /// <summary>
        /// GetOrdinal throws if a column is absent from the result, and the short? unboxing throws
        /// unless the value comes back as Int16. Each column therefore has to be a smallint and has
        /// to be listed in FIELDS; a NULL becomes a C# null.
        /// </summary>
        public static P_ORGAVEN Construct(SqlDataReader reader)
        {
            var item = new P_ORGAVEN()
            {
                D_Confirme = reader.IsDBNull(reader.GetOrdinal("D_Confirme")) ? null : (short?)reader["D_Confirme"],
                D_Saisie = reader.IsDBNull(reader.GetOrdinal("D_Saisie")) ? null : (short?)reader["D_Saisie"]
            };
            return item;
        }

        #endregion


        #region Champs

        public static string FIELDS = "D_Saisie, D_Confirme";

        #endregion

        #region Constructor

        public P_ORGAVEN() { }

        #endregion


        public Int16? D_Saisie { get; set; }
        public Int16? D_Confirme { get; set; }


    }
}
