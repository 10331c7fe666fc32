/*
 * Totals the DR_Montant values of F_DOCREGL rows for one piece, using the same connection setting
 * and command helper as F_DOCLIGNE.
 */
using System.Data;
using System.Data.SqlClient;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using ZALTALOR.Model.Sage;



namespace ZALTALOR.Model.Sage
{
    public class F_DOCREGL
    {
        #region Fonctions

        /// <summary>
        /// Returns the total DR_Montant of rows matching the domain, type and piece. SUM over no
        /// matching rows still yields one row holding NULL, which maps to 0. Example: amounts of
        /// 100.00 and 50.50 return 150.50.
        /// </summary>
        public static decimal MontantDomaineTypePiece(short DO_Domaine, short DO_Type, string Piece)
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT SUM(DR_Montant) AS DR_Montant FROM " + Global.prefixtableSage +
                    $"F_DOCREGL WHERE DO_Domaine = {DO_Domaine} AND DO_Type = {DO_Type} AND DO_Piece = @piece", cn, 60))
                {
                    cmd.Parameters.Add("@piece", SqlDbType.VarChar, 13).Value = Piece ?? string.Empty;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return reader.IsDBNull(reader.GetOrdinal("DR_Montant")) ? 0 : (decimal)reader["DR_Montant"];
                        }
                    }
                }
                return 0;
            }
        }

        #endregion
    }
}
