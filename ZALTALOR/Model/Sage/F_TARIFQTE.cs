/*
 * Lists the rows of the prefixed F_TARIFQTE table for one AR_Ref and TQ_RefCF pair as F_TARIFQTE
 * objects. ListReferenceCategorie opens its own connection from the SAGEConnectionString setting,
 * binds both strings as parameters, and maps each row through Construct. It returns an empty list
 * when nothing matches.
 */
using System;
using System.Collections.Generic;

namespace ZALTALOR.Model.Sage
{
    public class F_TARIFQTE
    {
        /// <summary>
        /// Construct reads every one of these ten columns by name, so each must stay in this list;
        /// unlike the other tables here, no cbMarq is selected.
        /// </summary>
        public static string FIELDS = "AR_Ref, TQ_RefCF, TQ_BorneSup, TQ_Remise01REM_Valeur, TQ_Remise01REM_Type, TQ_Remise02REM_Valeur, TQ_Remise02REM_Type, TQ_Remise03REM_Valeur, TQ_Remise03REM_Type, TQ_PrixNet";

        public string AR_Ref { get; set; }
        public string TQ_RefCF { get; set; }
        public Decimal? TQ_BorneSup { get; set; }
        public Decimal? TQ_Remise01REM_Valeur { get; set; }
        public Int16? TQ_Remise01REM_Type { get; set; }
        public Decimal? TQ_Remise02REM_Valeur { get; set; }
        public Int16? TQ_Remise02REM_Type { get; set; }
        public Decimal? TQ_Remise03REM_Valeur { get; set; }
        public Int16? TQ_Remise03REM_Type { get; set; }
        public Decimal? TQ_PrixNet { get; set; }

        // Main read methods
        public static List<F_TARIFQTE> ListReferenceCategorie(string AR_Ref, string TQ_RefCF)
        {
            List<F_TARIFQTE> toReturn = new List<F_TARIFQTE>();
            using (var connection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();

                // Rows come back in no guaranteed order since there is no ORDER BY; a caller that
                // relies on them being ordered by TQ_BorneSup has to sort the list itself.
                var selectCommandText = "SELECT " + FIELDS + " FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_TARIFQTE WHERE AR_Ref = @AR_Ref AND TQ_RefCF = @TQ_RefCF";
                using (var selectCommand = ZALTALOR.Core.Global.CreateCommandWithTimeout(selectCommandText, connection, 60))
                {
                    selectCommand.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? string.Empty);
                    // Null arguments are sent as empty strings, so they match rows holding '' and
                    // never rows holding NULL.
                    selectCommand.Parameters.AddWithValue("@TQ_RefCF", TQ_RefCF ?? string.Empty);
                    using (var selectReader = selectCommand.ExecuteReader())
                    {
                        while (selectReader.Read())
                        {
                            toReturn.Add(Construct(selectReader));
                        }
                    }
                }
            }
            return toReturn;
        }

        // Generic constructor for SqlDataReader
        public static F_TARIFQTE Construct(System.Data.SqlClient.SqlDataReader reader)
        {
            // AR_Ref is cast without a DBNull check and must hold a value. The three REM_Type
            // columns must be smallint, and TQ_BorneSup, TQ_PrixNet and the REM_Valeur columns
            // decimal, or the unboxing casts throw InvalidCastException. NULL columns become null
            // properties.
            return new F_TARIFQTE()
            {
                AR_Ref = (string)reader["AR_Ref"],
                TQ_BorneSup = reader.IsDBNull(reader.GetOrdinal("TQ_BorneSup")) ? null : (Decimal?)reader["TQ_BorneSup"],
                TQ_PrixNet = reader.IsDBNull(reader.GetOrdinal("TQ_PrixNet")) ? null : (Decimal?)reader["TQ_PrixNet"],
                TQ_RefCF = reader.IsDBNull(reader.GetOrdinal("TQ_RefCF")) ? null : (string)reader["TQ_RefCF"],
                TQ_Remise01REM_Type = reader.IsDBNull(reader.GetOrdinal("TQ_Remise01REM_Type")) ? null : (Int16?)reader["TQ_Remise01REM_Type"],
                TQ_Remise01REM_Valeur = reader.IsDBNull(reader.GetOrdinal("TQ_Remise01REM_Valeur")) ? null : (Decimal?)reader["TQ_Remise01REM_Valeur"],
                TQ_Remise02REM_Type = reader.IsDBNull(reader.GetOrdinal("TQ_Remise02REM_Type")) ? null : (Int16?)reader["TQ_Remise02REM_Type"],
                TQ_Remise02REM_Valeur = reader.IsDBNull(reader.GetOrdinal("TQ_Remise02REM_Valeur")) ? null : (Decimal?)reader["TQ_Remise02REM_Valeur"],
                TQ_Remise03REM_Type = reader.IsDBNull(reader.GetOrdinal("TQ_Remise03REM_Type")) ? null : (Int16?)reader["TQ_Remise03REM_Type"],
                TQ_Remise03REM_Valeur = reader.IsDBNull(reader.GetOrdinal("TQ_Remise03REM_Valeur")) ? null : (Decimal?)reader["TQ_Remise03REM_Valeur"],
            };
        }
    }
}
