/*
 * Reads rows of the prefixed F_ARTICLEMEDIA table, keeping only the comment, file and cbMarq
 * columns. ListReference filters by article reference through a parameter, and Read fetches one
 * row by cbMarq. Both methods open and dispose their own connection and map rows through
 * Construct.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class F_ARTICLEMEDIA
    {
        public static string FIELDS = "ME_Commentaire, ME_Fichier, cbMarq";

        public string ME_Commentaire { get; set; }
        public string ME_Fichier { get; set; }
        public int cbMarq { get; set; }

        /// <summary>
        /// AR_Ref is used only as a filter and is not selected, so the returned objects do not
        /// carry it. A null argument is sent as an empty string, and the method returns an empty
        /// list when the article has no rows.
        /// </summary>
        public static List<F_ARTICLEMEDIA> ListReference(string AR_Ref)
        {
            List<F_ARTICLEMEDIA> list = new List<F_ARTICLEMEDIA>();
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + "F_ARTICLEMEDIA WHERE AR_Ref = @AR_Ref", SageConnection))
                {
                    commandSource.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? String.Empty);
                    using (SqlDataReader readerSource = commandSource.ExecuteReader())
                    {
                        while (readerSource.Read())
                        {
                            list.Add(Construct(readerSource));
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// cbMarq is formatted into the SQL text; the method returns null when no row has that key.
        /// </summary>
        public static F_ARTICLEMEDIA Read(int cbMarq)
        {
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + String.Format("F_ARTICLEMEDIA WHERE cbMarq = {0}", cbMarq), SageConnection))
                {
                    using (SqlDataReader readerSource = commandSource.ExecuteReader())
                    {
                        if (readerSource.Read())
                        {
                            return Construct(readerSource);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// cbMarq is cast directly and throws InvalidCastException on DBNull. The two text columns
        /// become null when they hold DBNull.
        /// </summary>
        public static F_ARTICLEMEDIA Construct(System.Data.SqlClient.SqlDataReader reader)
        {
            return new F_ARTICLEMEDIA
            {
                cbMarq = (int)reader["cbMarq"],
                ME_Commentaire = reader.IsDBNull(reader.GetOrdinal("ME_Commentaire")) ? null : (string)reader["ME_Commentaire"],
                ME_Fichier = reader.IsDBNull(reader.GetOrdinal("ME_Fichier")) ? null : (string)reader["ME_Fichier"],
            };
        }

    }
}
