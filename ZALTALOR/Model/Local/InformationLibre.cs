/*
 * Keeps rows of the local InformationLibre table, keyed by the string Sag_InfoLibre, each with an
 * Inf_Mode code and a Cha_Id. Each method opens its own connection and puts the values directly
 * into the SQL text, doubling single quotes in the key so that a name such as d'usine is sent as
 * 'd''usine'. Add and Save write a row. The two Read methods look a row up either by exact name or
 * by the name with spaces turned into underscores, and ListSync gathers the rows to send. All
 * readers build their objects through Construct.
 */
using System;
using System.Collections.Generic;
using LinqToDB.Mapping;
using System.Data.SqlClient;
using ZALTALOR.Properties;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// Inf_Mode
    /// 
    /// 0 : Ne pas envoyer
    /// 1 : Nouveau
    /// 2 : Modification
    /// </summary>
    [Table(Name = "InformationLibre")]
    public class InformationLibre
    {
        [Column(Name = "Sag_InfoLibre", DbType="varchar(50)", CanBeNull = false, IsPrimaryKey = true)]
        public string Sag_InfoLibre { get; set; }

        [Column(Name = "Inf_Mode", DbType="smallint", CanBeNull = false)]
        public short Inf_Mode { get; set; }

        [Column(Name = "Cha_Id", DbType="int", CanBeNull = false)]
        public int Cha_Id { get; set; }

        /// <summary>
        /// Inserts a new row without checking for an existing key; quotes in the key are doubled
        /// before it is placed inside the literal.
        /// </summary>
        public void Add()
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"INSERT INTO InformationLibre(Sag_InfoLibre, Inf_Mode, Cha_Id) VALUES('{Sag_InfoLibre?.Replace("'", "''")}', {Inf_Mode}, {Cha_Id})", cn, 60))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Updates Inf_Mode and Cha_Id of the row whose key matches, with the key passed through
        /// Global.EscapeSqlString rather than the Replace used by the other methods of this class.
        /// Zero matching rows is not an error.
        /// </summary>
        public void Save()
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"UPDATE InformationLibre SET Inf_Mode = {Inf_Mode}, Cha_Id = {Cha_Id} WHERE Sag_InfoLibre = '{Global.EscapeSqlString(Sag_InfoLibre)}'", cn, 60))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Sag_InfoLibre must not be null, because Replace is called on it directly and would throw
        /// NullReferenceException. Returns null when no row matches.
        /// </summary>
        public static InformationLibre ReadInfoLibre(string Sag_InfoLibre)
        {
            // Doubling quotes before interpolation keeps the key inside one SQL literal; for
            // example, d'usine becomes d''usine.
            Sag_InfoLibre = Sag_InfoLibre.Replace("'", "''");

            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM InformationLibre WHERE Sag_InfoLibre = '{Sag_InfoLibre}'", cn, 60))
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
        /// Looks up a name given with spaces in the form stored with underscores, so "Poids net" is
        /// searched for as 'Poids_net'. Spaces are replaced before quotes are doubled. A null
        /// argument throws NullReferenceException, and null is returned when no row matches.
        /// </summary>
        public static InformationLibre ReadInfoLibreArgSyntax(string Sag_InfoLibre)
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM InformationLibre WHERE Sag_InfoLibre = '{Sag_InfoLibre.Replace(" ", "_").Replace("'", "''")}'", cn, 60))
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

        public static IEnumerable<InformationLibre> ListSync()
        {
            List<InformationLibre> toReturn = new List<InformationLibre>();

            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                // Applies the same rule as the other ListSync methods: it keeps rows whose
                // Inf_Mode differs from eInformationMode.None and whose Cha_Id is not 0.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT * FROM InformationLibre WHERE Inf_Mode != {(short)eInformationMode.None} AND Cha_Id != 0", cn, 60))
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
        /// Reads the three NOT NULL columns with direct casts, which throw if a value is DBNull.
        /// </summary>
        public static InformationLibre Construct(SqlDataReader reader)
        {
            return new InformationLibre()
            {
                Cha_Id = (int)reader["Cha_Id"],
                Inf_Mode = (short)reader["Inf_Mode"],
                Sag_InfoLibre = (string)reader["Sag_InfoLibre"],
            };
        }
    }
}
