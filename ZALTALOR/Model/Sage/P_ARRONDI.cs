/*
 * Maps one P_ARRONDI row, chosen by cbIndice, to a P_ARRONDI object. Read selects every column
 * with SELECT TOP 1 * and passes the row to Construct, which reads four named columns and ignores
 * the rest.
 */
using System.Data.SqlClient;
using ZALTALOR.Core;
using ZALTALOR.Properties;

namespace ZALTALOR.Model.Sage
{
    public class P_ARRONDI
    {
        public decimal? AR_Valeur { get; set; }
        public short? AR_Type { get; set; }
        public short? cbIndice { get; set; }
        public int cbMarq { get; set; }

        /// <summary>
        /// Returns null when no row matches cbIndice. Each call opens and disposes its own
        /// connection.
        /// </summary>
        public static P_ARRONDI Read(short cbIndice)
        {
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM " + Global.prefixtableSage + "P_ARRONDI" + $" WHERE cbIndice = {cbIndice}", conn))
                {
                    using (var reader = cmd.ExecuteReader())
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
        /// Each database NULL becomes 0 rather than null, so AR_Valeur, AR_Type and cbIndice are
        /// never null after Construct despite their nullable types. For example, a NULL AR_Type
        /// yields AR_Type == 0.
        /// </summary>
        public static P_ARRONDI Construct(SqlDataReader reader)
        {
            return new P_ARRONDI()
            {
                AR_Valeur = reader.IsDBNull(reader.GetOrdinal("AR_Valeur")) ? 0 : (decimal)reader["AR_Valeur"],
                AR_Type = reader.IsDBNull(reader.GetOrdinal("AR_Type")) ? (short?)0 : (short)reader["AR_Type"],
                cbIndice = reader.IsDBNull(reader.GetOrdinal("cbIndice")) ? (short?)0 : (short)reader["cbIndice"],
                cbMarq = reader.IsDBNull(reader.GetOrdinal("cbMarq")) ? 0 : (int)reader["cbMarq"]
            };
        }
    }
}
