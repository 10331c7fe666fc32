/*
 * Turns the fifty sales columns CA_ComptaVen01 to CA_ComptaVen50 of a P_CATCOMPTA row into a list
 * of CategorieComptable items. ListCatComptaVente reads only the first row returned and builds one
 * item per column, numbered by its position.
 */
using ZALTALOR.Core;
using ZALTALOR.Model.Internal;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class P_CATCOMPTA
    {
        /// <summary>
        /// FIELDS must list every column the loop reads. If a name is missing, the reader indexer
        /// throws when the loop reaches that column.
        /// </summary>
        public static string FIELDS =
            "CA_ComptaVen01, CA_ComptaVen02, CA_ComptaVen03, CA_ComptaVen04, CA_ComptaVen05, CA_ComptaVen06, CA_ComptaVen07, CA_ComptaVen08, CA_ComptaVen09, CA_ComptaVen10, CA_ComptaVen11, CA_ComptaVen12, CA_ComptaVen13, CA_ComptaVen14, CA_ComptaVen15, CA_ComptaVen16, CA_ComptaVen17, CA_ComptaVen18, CA_ComptaVen19, CA_ComptaVen20, CA_ComptaVen21, CA_ComptaVen22, CA_ComptaVen23, CA_ComptaVen24, CA_ComptaVen25, CA_ComptaVen26, CA_ComptaVen27, CA_ComptaVen28, CA_ComptaVen29, CA_ComptaVen30, CA_ComptaVen31, CA_ComptaVen32, CA_ComptaVen33, CA_ComptaVen34, CA_ComptaVen35, CA_ComptaVen36, CA_ComptaVen37, CA_ComptaVen38, CA_ComptaVen39, CA_ComptaVen40, CA_ComptaVen41, CA_ComptaVen42, CA_ComptaVen43, CA_ComptaVen44, CA_ComptaVen45, CA_ComptaVen46, CA_ComptaVen47, CA_ComptaVen48, CA_ComptaVen49, CA_ComptaVen50"
            ;

        /// <summary>
        /// Returns an empty list when the table has no rows, and otherwise exactly fifty items.
        /// </summary>
        public static List<CategorieComptable> ListCatComptaVente()
        {
            var result = new List<CategorieComptable>();
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS +
                                               " FROM " + Global.prefixtableSage + "P_CATCOMPTA", conn))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // i runs from 1 to 50, and the format 00 pads it, so i = 7 reads
                            // CA_ComptaVen07 and stores SageMarq = 7. SageMarq is therefore the
                            // column number, not a value read from the table.
                            for (int i = 1; i<= 50; i++)
                            {
                                result.Add(new Internal.CategorieComptable()
                                {
                                    Intitule = (string)reader[$"CA_ComptaVen{i:00}"],
                                    SageMarq = i
                                });
                            }
                        }
                    }
                }
            }
            return result;
        }
    }

}
