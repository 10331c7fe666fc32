/*
 * Reads rows of the F_NOMENCLAT table, its name prefixed by Core.Global.prefixtableSage, either
 * for one AR_Ref or all at once. Each row is mapped through Construct over the FIELDS column list,
 * and each call opens and disposes its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class F_NOMENCLAT
    {
        /// <summary>
        /// Construct reads these four columns by name, so dropping one here makes every row read
        /// throw.
        /// </summary>
        public static string FIELDS = "AR_Ref, NO_RefDet, NO_Qte, cbModification";

        public string AR_Ref { get; set; }

        public string NO_RefDet { get; set; }

        public decimal? NO_Qte { get; set; }

        public DateTime cbModification { get; set; }

        /// <summary>
        /// Returns every row for the AR_Ref, or an empty list when none match. A null argument is
        /// sent as an empty string and matches rows whose AR_Ref is empty.
        /// </summary>
        public static List<F_NOMENCLAT> ListRef(string AR_Ref)
        {
            List<F_NOMENCLAT> result = new List<F_NOMENCLAT>();

            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_NOMENCLAT WHERE AR_Ref = @AR_Ref", connection))
                {
                    command.Parameters.AddWithValue("@AR_Ref", (object)AR_Ref ?? string.Empty);
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read()) result.Add(Construct(reader));
                }
            }

            return result;
        }

         /// <summary>
         /// Loads the entire table without a filter.
         /// </summary>
         public static List<F_NOMENCLAT> ListLight()
        {
            List<F_NOMENCLAT> result = new List<F_NOMENCLAT>();

            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_NOMENCLAT", connection))
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read()) result.Add(Construct(reader));
            }

            return result;
        }

        /// <summary>
        /// AR_Ref is cast without a NULL check and throws on NULL. A NULL NO_RefDet or NO_Qte
        /// becomes null, and a NULL cbModification becomes DateTime.MinValue.
        /// </summary>
        public static F_NOMENCLAT Construct(SqlDataReader reader)
        {
            return new F_NOMENCLAT()
            {
                AR_Ref = (string)reader["AR_Ref"],
                NO_RefDet = reader.IsDBNull(reader.GetOrdinal("NO_RefDet")) ? null : (string)reader["NO_RefDet"],
                NO_Qte = reader.IsDBNull(reader.GetOrdinal("NO_Qte")) ? new Decimal?() : (decimal)reader["NO_Qte"],

                cbModification = reader.IsDBNull(reader.GetOrdinal("cbModification")) ? DateTime.MinValue : (DateTime)reader["cbModification"],
            };
        }
    }
}
