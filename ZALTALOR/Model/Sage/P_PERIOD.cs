/*
 * Reads period labels from Sage's P_PERIOD table, using the Global table prefix. ListIntitule
 * returns every row whose P_Period is neither NULL nor empty. Read returns the first row with a
 * given cbIndice, or null if none matches. Both open their own connection and turn each row into
 * an object through Construct, which needs the two columns named in FIELDS.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALTALOR.Properties;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class P_PERIOD
    {
        #region Methodes
        public static List<P_PERIOD> ListIntitule()
        {
            var myList = new List<P_PERIOD>();
            using (SqlConnection con = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                con.Open();
                // SQL Server ignores trailing spaces when comparing strings, so a label made only
                // of spaces equals '' and is dropped as well.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + P_PERIOD.FIELDS + " FROM " + Global.prefixtableSage + "P_PERIOD WHERE P_Period IS NOT NULL AND P_Period != ''", con, 60))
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

        public static P_PERIOD Read(UInt16 cbIndice)
        {
            using (SqlConnection con = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                con.Open();
                // cbIndice is a UInt16, so the formatted text is always a number from 0 to 65535;
                // 4 gives "P_PERIOD WHERE cbIndice = 4".
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + P_PERIOD.FIELDS + " FROM " + Global.prefixtableSage + string.Format("P_PERIOD WHERE cbIndice = {0}", cbIndice), con, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return P_PERIOD.Construct(reader);
                        }
                    }
                }
            }
            // Null when no row has that cbIndice. The object returned otherwise holds cbMarq and
            // P_Period, not the cbIndice it was found by.
            return null;
        }

        public static P_PERIOD Construct(SqlDataReader reader)
        {
            var item = new P_PERIOD()
            {
                cbMarq = (int)reader["cbMarq"],
                P_Period = reader.IsDBNull(reader.GetOrdinal("P_Period")) ? null : (String)reader["P_Period"]
            };
            return item;
        }

        #endregion


        #region Champs

        public static string FIELDS = "P_Period, cbMarq";

        #endregion

        #region Constructor

        public P_PERIOD() { }

        #endregion


        public String P_Period { get; set; }
        public int cbMarq { get; set; }


    }
}
