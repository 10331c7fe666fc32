/*
 * Reads rows of the prefixed F_ARTSTOCK table, which hold quantity and amount figures for an
 * article, into F_ARTSTOCK objects. ReadReferenceDepot fetches one row for an article and a DE_No,
 * and ListLight loads the whole table; both open and dispose their own connection and pass rows to
 * Construct. Construct puts default values in place of DBNull for AR_Ref and cbModification, so
 * callers never see null in those two properties, while the decimal columns stay nullable.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class F_ARTSTOCK
    {
        /// <summary>
        /// Includes cbModification, which Construct reads by name, so this list and Construct must
        /// change together. DE_No is not selected.
        /// </summary>
        public static string FIELDS = "AR_Ref, AS_QteMini, AS_QteMaxi, AS_QteSto, AS_QteRes, AS_QteCom, AS_QtePrepa, AS_QteAControler, AS_MontSto, cbMarq, cbModification";

        public string AR_Ref { get; set; }
        public decimal? AS_QteMini { get; set; }
        public decimal? AS_QteMaxi { get; set; }
        public decimal? AS_QteSto { get; set; }
        public decimal? AS_QteRes { get; set; }
        public decimal? AS_QteCom { get; set; }
        public decimal? AS_QtePrepa { get; set; }
        public decimal? AS_QteAControler { get; set; }
        public decimal? AS_MontSto { get; set; }
        public int cbMarq { get; set; }
        public DateTime cbModification { get; set; }

        /// <summary>
        /// DE_No is formatted into the SQL text and used only as a filter, so the returned object
        /// does not record which DE_No it came from. Returns null when no row matches.
        /// </summary>
        public static F_ARTSTOCK ReadReferenceDepot(string AR_Ref, int DE_No)
        {
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + String.Format("F_ARTSTOCK WHERE AR_Ref = @AR_Ref AND DE_No = {0}", DE_No),
                    SageConnection))
                {
                    commandSource.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? String.Empty);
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
        /// Selects every row with no WHERE clause, using the same columns as ReadReferenceDepot,
        /// and returns the rows in reader order.
        /// </summary>
        public static List<F_ARTSTOCK> ListLight()
        {
            List<F_ARTSTOCK> list = new List<F_ARTSTOCK>();
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT " 
                    + FIELDS 
                    + " FROM " + Core.Global.prefixtableSage 
                    + "F_ARTSTOCK ", SageConnection))
                {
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
        /// cbMarq is cast directly and throws InvalidCastException on DBNull.
        /// </summary>
        public static F_ARTSTOCK Construct(System.Data.SqlClient.SqlDataReader reader)
        {
            F_ARTSTOCK element = new F_ARTSTOCK();
            element.cbMarq = (int)reader["cbMarq"];
            // A DBNull AR_Ref becomes an empty string instead of null.
            element.AR_Ref = reader.IsDBNull(reader.GetOrdinal("AR_Ref")) ? "" : (string)reader["AR_Ref"];
            element.AS_QteAControler = reader.IsDBNull(reader.GetOrdinal("AS_QteAControler")) ? null : (decimal)reader["AS_QteAControler"];
            element.AS_QteCom = reader.IsDBNull(reader.GetOrdinal("AS_QteCom")) ? null : (decimal)reader["AS_QteCom"];
            element.AS_QteMaxi = reader.IsDBNull(reader.GetOrdinal("AS_QteMaxi")) ? null : (decimal)reader["AS_QteMaxi"];
            element.AS_QteMini = reader.IsDBNull(reader.GetOrdinal("AS_QteMini")) ? null : (decimal)reader["AS_QteMini"];
            element.AS_QtePrepa = reader.IsDBNull(reader.GetOrdinal("AS_QtePrepa")) ? null : (decimal)reader["AS_QtePrepa"];
            element.AS_QteRes = reader.IsDBNull(reader.GetOrdinal("AS_QteRes")) ? null : (decimal)reader["AS_QteRes"];
            element.AS_QteSto = reader.IsDBNull(reader.GetOrdinal("AS_QteSto")) ? null : (decimal)reader["AS_QteSto"];
            element.AS_MontSto = reader.IsDBNull(reader.GetOrdinal("AS_MontSto")) ? null : (decimal)reader["AS_MontSto"];
            // A DBNull cbModification becomes DateTime.MinValue, so callers must compare against
            // that value rather than test for null.
            element.cbModification = reader.IsDBNull(reader.GetOrdinal("cbModification")) ? DateTime.MinValue : (DateTime)reader["cbModification"];
            return element;
        }

    }
}
