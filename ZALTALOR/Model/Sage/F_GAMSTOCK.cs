/*
 * Reads rows of the F_GAMSTOCK table, its name prefixed by Core.Global.prefixtableSage, through
 * the SAGEConnectionString setting and maps each row to an F_GAMSTOCK object. Every query method
 * opens and disposes its own connection, builds a SELECT over the FIELDS column list and passes
 * each row to Construct, so that list and Construct must stay in step. Lookups filter either by
 * AR_Ref alone or by AR_Ref together with AG_No1, AG_No2 and DE_No, while ListLight reads the
 * whole table. The objects keep no link back to the database, so changing a property writes
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class F_GAMSTOCK
    {
        /// <summary>
        /// Column list shared by every SELECT here. Construct looks each column up by name, so
        /// removing one from this list makes reading any row throw IndexOutOfRangeException. A
        /// column added here is fetched but stays unmapped until Construct reads it.
        /// </summary>
        public static string FIELDS = "AR_Ref, AG_No1, AG_No2, DE_No, GS_QteSto, GS_MontSto, GS_QteRes, GS_QteCom, GS_QteMini, GS_QteMaxi, GS_QtePrepa, GS_QteAControler, cbMarq, cbModification";

        public string AR_Ref { get; set; }
        public int? AG_No1 { get; set; }
        public int? AG_No2 { get; set; }
        public int DE_No { get; set; }
        public decimal? GS_QteSto { get; set; }
        public decimal? GS_MontSto { get; set; }
        public decimal? GS_QteRes { get; set; }
        public decimal? GS_QteCom { get; set; }
        public decimal? GS_QteMini { get; set; }
        public decimal? GS_QteMaxi { get; set; }
        public decimal? GS_QtePrepa { get; set; }
        public decimal? GS_QteAControler { get; set; }

        public int cbMarq { get; set; }

        public DateTime cbModification { get; set; }

        /// <summary>
        /// Returns every row whose AR_Ref equals the argument, or an empty list when none match. A
        /// null argument is sent as an empty string, so it matches rows whose AR_Ref is empty, not
        /// rows where it is NULL.
        /// </summary>
        public static List<F_GAMSTOCK> ListReference(string AR_Ref)
        {
            List<F_GAMSTOCK> result = new List<F_GAMSTOCK>();

            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_GAMSTOCK WHERE AR_Ref = @AR_Ref", connection))
                {
                    command.Parameters.AddWithValue("@AR_Ref", (object)AR_Ref ?? string.Empty);
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read()) result.Add(Construct(reader));
                }
            }

            return result;
        }

        /// <summary>
        /// The three integers are formatted straight into the WHERE clause, while AR_Ref goes
        /// through a parameter. SQL equality never matches NULL, so rows whose AG_No1 or AG_No2 is
        /// NULL are never found here, even though the model allows those values. Returns true as
        /// soon as one row is read.
        /// </summary>
        public static bool ExistReferenceGamme1Gamme2Depot(string AR_Ref, int AG_No1, int AG_No2, int DE_No)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + string.Format("F_GAMSTOCK WHERE AR_Ref = @AR_Ref AND AG_No1 = {0} AND AG_No2 = {1} AND DE_No = {2}", AG_No1, AG_No2, DE_No), connection))
                {
                    command.Parameters.AddWithValue("@AR_Ref", (object)AR_Ref ?? string.Empty);
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read()) return true;
                }
            }
            return false;
            
        }

        /// <summary>
        /// Uses the same filter as ExistReferenceGamme1Gamme2Depot but returns the row built by
        /// Construct, or null when none matches. TOP 1 has no ORDER BY, so if several rows match,
        /// the server decides which one comes back.
        /// </summary>
        public static F_GAMSTOCK ReadReferenceGamme1Gamme2Depot(string AR_Ref, int AG_No1, int AG_No2, int DE_No)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + string.Format("F_GAMSTOCK WHERE AR_Ref = @AR_Ref AND AG_No1 = {0} AND AG_No2 = {1} AND DE_No = {2}", AG_No1, AG_No2, DE_No), connection))
                {
                    command.Parameters.AddWithValue("@AR_Ref", (object)AR_Ref ?? string.Empty);
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read()) return Construct(reader);
                }
            }
            return null;
        }

        
         /// <summary>
         /// Loads the whole table with no filter and builds one object per row, so memory use grows
         /// with the size of the table.
         /// </summary>
         public static List<F_GAMSTOCK> ListLight()
        {
            List<F_GAMSTOCK> result = new List<F_GAMSTOCK>();

            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_GAMSTOCK ", connection))
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read()) result.Add(Construct(reader));
            }

            return result;
        }

        /// <summary>
        /// Maps the current reader row to a new object. AR_Ref, DE_No and cbMarq are cast without a
        /// NULL check, so a NULL in any of them throws InvalidCastException. Other nullable columns
        /// become null, except cbModification, which becomes DateTime.MinValue. The decimal casts
        /// need those columns to arrive as decimal values.
        /// </summary>
        public static F_GAMSTOCK Construct(SqlDataReader reader)
        {
            return new F_GAMSTOCK()
            {
                cbMarq = (int)reader["cbMarq"],
                AG_No1 = reader.IsDBNull(reader.GetOrdinal("AG_No1")) ? new Int32?() : (int)reader["AG_No1"],
                AG_No2 = reader.IsDBNull(reader.GetOrdinal("AG_No2")) ? new Int32?() : (int)reader["AG_No2"],

                AR_Ref = (string)reader["AR_Ref"],
                DE_No = (int)reader["DE_No"],
                GS_QteAControler = reader.IsDBNull(reader.GetOrdinal("GS_QteAControler")) ? new Decimal?() : (decimal)reader["GS_QteAControler"],
                GS_QteCom = reader.IsDBNull(reader.GetOrdinal("GS_QteCom")) ? new Decimal?() : (decimal)reader["GS_QteCom"],
                GS_QteMaxi = reader.IsDBNull(reader.GetOrdinal("GS_QteMaxi")) ? new Decimal?() : (decimal)reader["GS_QteMaxi"],
                GS_QteMini = reader.IsDBNull(reader.GetOrdinal("GS_QteMini")) ? new Decimal?() : (decimal)reader["GS_QteMini"],
                GS_QtePrepa = reader.IsDBNull(reader.GetOrdinal("GS_QtePrepa")) ? new Decimal?() : (decimal)reader["GS_QtePrepa"],
                GS_QteRes = reader.IsDBNull(reader.GetOrdinal("GS_QteRes")) ? new Decimal?() : (decimal)reader["GS_QteRes"],
                GS_QteSto = reader.IsDBNull(reader.GetOrdinal("GS_QteSto")) ? new Decimal?() : (decimal)reader["GS_QteSto"],
                GS_MontSto = reader.IsDBNull(reader.GetOrdinal("GS_MontSto")) ? new decimal?() : (decimal)reader["GS_MontSto"],

                cbModification = reader.IsDBNull(reader.GetOrdinal("cbModification")) ? DateTime.MinValue : (DateTime)reader["cbModification"],
            };
        }
    }
}
