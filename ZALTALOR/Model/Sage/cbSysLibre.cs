/*
 * Describes the free-information field definitions that the cbSysLibre table holds for each
 * business table. These definitions are listed in position order, checked for a name conflict, or
 * read one at a time. A separate catalog query tells whether a column is physically present on a
 * table. Each definition's numeric CB_Type is turned into a French label through CB_TypeText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Threading;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Sage
{
    public class cbSysLibre
    {
        #region Enum
        /// <summary>
        /// These names are written into the SQL text through string.Format, so each must equal the
        /// CB_File value stored in the table; for example, F_ARTICLE yields CB_File = 'F_ARTICLE'.
        /// </summary>
        public enum CB_FileEnum
        {
            F_ARTICLE,
            F_DOCENTETE,
            F_COMPTET,
            F_DOCLIGNE,
            F_ECRITUREC
        }

        /// <summary>
        /// The numeric values are the codes stored in CB_Type and are also indexes into
        /// CB_TypeText. Deleted has the value 0.
        /// </summary>
        public enum CB_TypeEnum
        {
            Deleted,
            SageSmallDate = 3,
            SageValeur = 7,
            SageText = 9,
            SageDate = 14,
            SageMontant = 20,
            SageTable = 22,
        }
        #endregion

        #region Properties
        public string CB_Name { get; set; }
        public short CB_Type { get; set; }
        public short CB_Len { get; set; }

        #endregion

        #region SQL
        #region SELECT
        /// <summary>
        /// Liste les information libre de la table specifier
        /// </summary>
        public static List<cbSysLibre> ListFileOrderByPosition(CB_FileEnum CB_File)
        {
            List<cbSysLibre> results = new List<cbSysLibre>();
            using (SqlConnection conn = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                conn.Open();

                // Only the six typed codes are kept, so Deleted rows and unknown codes are
                // excluded, and the rows come back sorted by CB_Pos.
                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT CB_Name, CB_Type, CB_Len FROM " + ZALTALOR.Core.Global.prefixtableSage +
                    string.Format("cbSysLibre WHERE CB_File = '{0}'", CB_File) +
                    string.Format(" AND (CB_Type = {0} OR CB_Type = {1} OR CB_Type = {2}", (short)CB_TypeEnum.SageText, (short)CB_TypeEnum.SageTable, (short)CB_TypeEnum.SageDate) +
                    string.Format(" OR CB_Type = {0} OR CB_Type = {1} OR CB_Type = {2}) ORDER BY CB_Pos", (short)CB_TypeEnum.SageMontant, (short)CB_TypeEnum.SageSmallDate, (short)CB_TypeEnum.SageValeur), conn, 60))
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        results.Add(Construct(reader));
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Regarde si l'information libre n'est pas en conflict avec une autre de la table
        /// </summary>
        public static bool ExistInformationLibre(string CB_Name, CB_FileEnum CB_File)
        {
            using (SqlConnection conn = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                conn.Open();

                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM " + ZALTALOR.Core.Global.prefixtableSage + 
                    string.Format("cbsysLibre WHERE CB_Name = @cbName AND CB_File = '{0}'", CB_File), conn, 60))
                {
                    // A null name is searched as an empty string, and the method reports true as
                    // soon as any row matches.
                    cmd.Parameters.AddWithValue("@cbName", CB_Name ?? "");
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Lit l'information libre de la table specifier
        /// </summary>
        public static cbSysLibre ReadInformationLibre(string CB_Name, CB_FileEnum CB_File)
        {
            using (SqlConnection conn = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                conn.Open();

                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM " + ZALTALOR.Core.Global.prefixtableSage +
                    string.Format("cbsysLibre WHERE CB_Name = @cbName AND CB_File = '{0}'", CB_File), conn, 60))
                {
                    // Unlike ExistInformationLibre, the name is passed through without null
                    // substitution.
                    cmd.Parameters.AddWithValue("@cbName", CB_Name);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                            return Construct(reader);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Construit une cbSysLibre en fonction du resultat de la requete sql
        /// </summary>
        public static cbSysLibre Construct(SqlDataReader reader)
        {
            // The direct casts need non-null values, with CB_Len and CB_Type stored as smallint.
            return new cbSysLibre()
            {
                CB_Len = (short)reader["CB_Len"],
                CB_Name = (string)reader["CB_Name"],
                CB_Type = (short)reader["CB_Type"]
            };
        }

        /// <summary>
        /// Permet de savoir si une information libre est installer
        /// </summary>
        public static bool ExistTableField(string field, string table)
        {
            using (SqlConnection conn = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                conn.Open();

                // Object_ID resolves the prefixed table name, and any matching row in sys.columns
                // means the column is present.
                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("select * from sys.columns where Name = @field and Object_ID = Object_ID(@table)", conn, 60))
                {
                    cmd.Parameters.AddWithValue("@field", field ?? "");
                    cmd.Parameters.AddWithValue("@table", ZALTALOR.Core.Global.prefixtableSage + table);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                            return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #endregion

        #region static

        /// <summary>
        /// Indexed by CB_Type. Positions 3, 7, 9, 14, 20 and 22 hold the labels for the enum codes,
        /// and the other positions hold a placeholder label.
        /// </summary>
        public static string[] CB_TypeText = { "Supprimée", "Non défini", "Non défini", "Date", "Non défini", "Non défini", "Non défini", "Valeur", "Non défini", "Texte", "Non défini", "Non défini", "Non défini", "Non défini", "Date\\heure", "Non défini", "Non défini", "Non défini", "Non défini", "Non défini", "Montant", "Non défini", "Liste", "Non défini", "Non défini", "Non défini", "Non défini", "Non défini", "Non défini", "Non défini", "Non défini" };

        public string CB_TypeString
        {
            get
            {
                // Only the six listed codes produce a label; for example, CB_Type 20 gives
                // "Montant". Deleted and any other code throw NotImplementedException.
                switch ((CB_TypeEnum)CB_Type)
                {
                    case CB_TypeEnum.SageSmallDate:
                    case CB_TypeEnum.SageValeur:
                    case CB_TypeEnum.SageText:
                    case CB_TypeEnum.SageDate:
                    case CB_TypeEnum.SageMontant:
                    case CB_TypeEnum.SageTable:
                        return CB_TypeText[CB_Type];
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        #endregion

        #region Override Function
        /// <summary>
        /// Returns the field name, so display and conversion to string show CB_Name.
        /// </summary>
        public override string ToString()
        {
            return CB_Name;
        }
        #endregion
    }
}
