/*
 * Estimates a customer's open sales portfolio from commercial documents. The base setting chooses
 * which document types are counted. The result is the TTC total of valued lines of the chosen
 * types, minus valued lines of types 4 and 5, minus the settlement amounts recorded on document
 * headers of the chosen type range.
 */
using System.Data.SqlClient;
using ZALTALOR.Core;


namespace ZALTALOR.Model.Sage
{
    public class DP_PORTEFEUILLEVENTE
    {
        public static decimal ReadTiers(string CT_Num, Core.Parametres.P_BaseEncours p_baseencours)
        {
            // NonDefini and SoldeComptable never query the database and fall through to return 0.
            if (p_baseencours != Core.Parametres.P_BaseEncours.NonDefini && p_baseencours != Core.Parametres.P_BaseEncours.SoldeComptable)
            {
                string criteria = "";
                // DO_TYPE is the lowest header type whose settlements are subtracted, so each
                // wider base also subtracts settlements from the wider range of headers.
                int DO_TYPE = 6;
                switch(p_baseencours)
                {
                    case Core.Parametres.P_BaseEncours.SC_FA:
                        {
                            criteria = "6";
                            break;
                        }
                    case Core.Parametres.P_BaseEncours.SC_FA_BL:
                        {
                            criteria = "3, 6";
                            DO_TYPE = 3;
                            break;
                        }
                    case Core.Parametres.P_BaseEncours.SC_FA_BL_PL:
                        {
                            criteria = "2, 3, 6";
                            DO_TYPE = 2;
                            break;
                        }
                    case Core.Parametres.P_BaseEncours.SC_FA_BL_PL_BC:
                        {
                            criteria = "1, 2, 3, 6";
                            DO_TYPE = 1;
                            break;
                        }
                }
    
                using (SqlConnection conn = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
                {
                    conn.Open();

                    // Worked example for SC_FA_BL: lines of types 3 and 6 total 1000, lines of
                    // types 4 and 5 total 100, and settlements on headers of types 3 to 6 total
                    // 300, giving 1000 - 100 - 300 = 600.
                    using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT TOP 1(" +
                          "ISNULL((SELECT SUM(DL_MONTANTTTC) FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_DOCLIGNE WHERE CT_Num = @ctNum AND DO_TYPE in (" + criteria + ") AND DL_Valorise = 1), 0)" +
                        "- ISNULL((SELECT SUM(DL_MONTANTTTC) FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_DOCLIGNE WHERE CT_Num = @ctNum AND DO_TYPE in (4, 5) AND DL_Valorise = 1), 0)" +
                        "- ISNULL((SELECT SUM(DR_MONTANT) FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_DOCREGL r" +
                                  " INNER JOIN(SELECT DO_PIECE, DO_Type FROM " + ZALTALOR.Core.Global.prefixtableSage + string.Format("F_DOCENTETE WHERE DO_Tiers = @ctNum AND DO_Type <= 6 AND DO_Type >= {0}) AS d", DO_TYPE) +
                                  " ON r.DO_PIECE = d.DO_Piece AND r.DO_Type = d.DO_Type), 0)" +
                        ") AS MontantPortefeuille", conn, 60))
                    {
                        // A null account number is sent as an empty string, which matches no rows,
                        // so every sum falls back to 0.
                        cmd.Parameters.AddWithValue("@ctNum", CT_Num ?? "");
                        using (var reader = cmd.ExecuteReader())
                            if (reader.Read())
                            {
                                // Returning here disposes the reader, command and connection
                                // through the enclosing using blocks.
                                return (decimal)reader["MontantPortefeuille"];
                            }
                    }
                }
            }
            return 0;
        }
    }
}
