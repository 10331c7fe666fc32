/*
 * Keeps per-article send settings in the local InformationArticle table, one row per Sag_InfoArt,
 * each with a Cha_Id and the Inf_SendValue and Inf_Mode codes described below. Every method opens
 * its own connection, builds its SQL by putting the property values straight into the text, and
 * closes everything on return, so calls share no state and no transaction. Add inserts, Save
 * updates by Sag_InfoArt, ReadSageInfoArticle fetches one row and ListSync returns the rows still
 * to be sent. Both readers turn each row into an object through Construct.
 */
using System.Collections.Generic;
using LinqToDB.Mapping;
using System.Data.SqlClient;
using ZALTALOR.Properties;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// Inf_SendValue
    ///
    /// 0 : Faire FDP les nouveaux articles
    /// 1 : Faire FDP que ceux dont le poids est supérieur à 30kg
    /// 2 : Faire FDP tous les articles
    ///
    /// Inf_Mode
    ///
    /// 0 : Ne pas envoyer
    /// 1 : Nouveau
    /// 2 : Modification
    /// </summary>
    [Table(Name = "InformationArticle")]
    public class InformationArticle
    {
        [Column(Name = "Sag_InfoArt", DbType="int", CanBeNull = false, IsPrimaryKey = true)]
        public int Sag_InfoArt { get; set; }

        [Column(Name = "Inf_SendValue", DbType="smallint", CanBeNull = false)]
        public short Inf_SendValue { get; set; }

        [Column(Name = "Inf_Mode", DbType="smallint", CanBeNull = false)]
        public short Inf_Mode { get; set; }

        [Column(Name = "Cha_Id", DbType="int", CanBeNull = false)]
        public int Cha_Id { get; set; }

        /// <summary>
        /// Inserts the current values as a new row without checking whether Sag_InfoArt already
        /// exists; use Save for a row that is already there.
        /// </summary>
        public void Add()
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"INSERT INTO InformationArticle(Sag_InfoArt, Inf_SendValue, Inf_Mode, Cha_Id) VALUES({Sag_InfoArt}, {Inf_SendValue}, {Inf_Mode}, {Cha_Id})", cn, 60))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Rewrites every non-key column of the row matching Sag_InfoArt. When no row matches,
        /// ExecuteNonQuery simply affects zero rows and raises no error, so a record must be
        /// created with Add first.
        /// </summary>
        public void Save()
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"UPDATE InformationArticle SET Inf_SendValue = {Inf_SendValue}, Inf_Mode = {Inf_Mode}, Cha_Id = {Cha_Id} WHERE Sag_InfoArt = {Sag_InfoArt}", cn, 60))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the row for the given key, or null when none exists; returning from inside the
        /// using blocks still disposes the reader, the command and the connection.
        /// </summary>
        public static InformationArticle ReadSageInfoArticle(int Sag_InfoArt)
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM InformationArticle WHERE Sag_InfoArt = {Sag_InfoArt}", cn, 60))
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

        public static IEnumerable<InformationArticle> ListSync()
        {
            List<InformationArticle> toReturn = new List<InformationArticle>();

            using (SqlConnection cn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                cn.Open();

                // Keeps only rows whose Inf_Mode is not eInformationMode.None and whose Cha_Id is
                // not 0. For example, a row with Inf_Mode 1 and Cha_Id 0 is left out.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT * FROM InformationArticle WHERE Inf_Mode != {(short)eInformationMode.None} AND Cha_Id != 0", cn, 60))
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
        /// Expects the reader to be positioned on a row that holds all four columns. The direct
        /// casts throw InvalidCastException if a column is DBNull or has another SQL type, which
        /// matches the NOT NULL int and smallint mapping above.
        /// </summary>
        public static InformationArticle Construct(SqlDataReader reader)
        {
            return new InformationArticle()
            {
                Cha_Id = (int)reader["Cha_Id"],
                Inf_Mode = (short)reader["Inf_Mode"],
                Inf_SendValue = (short)reader["Inf_SendValue"],
                Sag_InfoArt = (int)reader["Sag_InfoArt"],
            };
        }
    }
}
