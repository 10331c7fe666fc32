/*
 * Handles the local InformationLibreClient table, keyed by the string Sag_InfoLibreClient and
 * carrying an Inf_Mode code and a Cha_Id, in the same pattern as InformationLibre. Each call opens
 * its own connection and sends SQL text built from the values, with the key escaped either by
 * Global.EscapeSqlString or by doubling quotes. Add inserts and Save updates by key. Rows are
 * found by key, by Cha_Id through ReadCustomerFeature, or in bulk by ListSync, and every read maps
 * rows through Construct.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "InformationLibreClient")]
    public class InformationLibreClient
    {
        [Column(Name = "Sag_InfoLibreClient", DbType = "varchar(50)", CanBeNull = false, IsPrimaryKey = true)]
        public string Sag_InfoLibreClient { get; set; }

        [Column(Name = "Inf_Mode", DbType="smallint", CanBeNull = false)]
        public short Inf_Mode { get; set; }

        [Column(Name = "Cha_Id", DbType="int", CanBeNull = false)]
        public int Cha_Id { get; set; }

        /// <summary>
        /// Inserts without checking for an existing key; quotes in the key are doubled so that the
        /// value stays inside its literal.
        /// </summary>
        public void Add()
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"INSERT INTO InformationLibreClient(Sag_InfoLibreClient, Inf_Mode, Cha_Id) VALUES('{Sag_InfoLibreClient?.Replace("'", "''")}', {Inf_Mode}, {Cha_Id})", cn, 60))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Updates Inf_Mode and Cha_Id for the matching key. When no row matches, zero rows change
        /// and no error is raised.
        /// </summary>
        public void Save()
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"UPDATE InformationLibreClient SET Inf_Mode = {Inf_Mode}, Cha_Id = {Cha_Id} WHERE Sag_InfoLibreClient = '{Global.EscapeSqlString(Sag_InfoLibreClient)}'", cn, 60))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the row whose key equals the escaped argument, or null when none exists.
        /// </summary>
        public static InformationLibreClient ReadInfoLibre(string Sag_InfoLibreClient)
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM InformationLibreClient WHERE Sag_InfoLibreClient = '" + Global.EscapeSqlString(Sag_InfoLibreClient) + "'", cn, 60))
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
        /// Searches by Cha_Id, which is not the key, so several rows can match. TOP 1 without ORDER
        /// BY returns any one of them, and null is returned when none match. The uint is written as
        /// a plain number, so 42 gives WHERE Cha_Id = 42.
        /// </summary>
        public static InformationLibreClient ReadCustomerFeature(uint Cha_Id)
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM InformationLibreClient WHERE Cha_Id = {Cha_Id}", cn, 60))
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

        public static IEnumerable<InformationLibreClient> ListSync()
        {
            List<InformationLibreClient> toReturn = new List<InformationLibreClient>();

            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                // Returns only rows whose Inf_Mode is not eInformationMode.None and whose Cha_Id
                // is not 0, the same rule as the other ListSync methods.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT * FROM InformationLibreClient WHERE Inf_Mode != {(short)eInformationMode.None} AND Cha_Id != 0", cn, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            toReturn.Add(Construct(reader));
                        }
                    }
                }
            }

            return toReturn;
        }

        /// <summary>
        /// All three columns are NOT NULL in the mapping, so they are cast directly; a DBNull value
        /// would throw InvalidCastException.
        /// </summary>
        public static InformationLibreClient Construct(SqlDataReader reader)
        {
            return new InformationLibreClient()
            {
                Cha_Id = (int)reader["Cha_Id"],
                Inf_Mode = (short)reader["Inf_Mode"],
                Sag_InfoLibreClient = (string)reader["Sag_InfoLibreClient"],
            };
        }
    }
}
