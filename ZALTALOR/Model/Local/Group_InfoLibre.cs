/*
 * Links a client group name to an optional free-information value in the Group_InfoLibre table.
 * Rows are found by Nom_GroupeClient, which no attribute marks as a key. Add inserts without
 * looking for an existing row; GroupeExist answers that question separately. Unlike the other
 * tables' classes, every value goes to SQL Server as a parameter through AddWithValue. Readers
 * rebuild rows through Construct.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing.Design;
using LinqToDB.Mapping;
using ZALTALOR.Model.Prestashop;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "Group_InfoLibre")]
    public class Group_InfoLibre
    {
        /// <summary>
        /// May be null. It is written as DBNull and read back as null.
        /// </summary>
        [Column("Valeur_InfoLibre", DbType = "varchar(max)", CanBeNull = true)]
        public string Valeur_InfoLibre { get; set; } // Valeur de l'option info libre
        /// <summary>
        /// The lookup value for Save, Update, Delete, Read and GroupeExist.
        /// </summary>
        [Column("Nom_GroupeClient", DbType = "varchar(max)", CanBeNull = false)]
        public string Nom_GroupeClient { get; set; } // Nom du groupe

        /// <summary>
        /// Inserts a new row even when one with the same name already exists, unless a database
        /// constraint rejects it.
        /// </summary>
        public void Add()
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open(); // On ouvre la connexion
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout
                    (
                        "INSERT INTO Group_InfoLibre(Valeur_InfoLibre, Nom_GroupeClient) VALUES(@Valeur, @Groupe)",
                        SqlConnection
                    )
                )
                {
                    // SqlClient treats a parameter whose Value is a null reference as not supplied
                    // and the command fails, so null is replaced with DBNull.Value.
                    SqlCommand.Parameters.AddWithValue("@Valeur", (object)Valeur_InfoLibre ?? DBNull.Value);
                    SqlCommand.Parameters.AddWithValue("@Groupe", Nom_GroupeClient);
                    SqlCommand.ExecuteNonQuery();   //On execute
                }
            }
        }
        /// <summary>
        /// Sets the value on every row with this name. No matching row means zero rows affected and
        /// no error.
        /// </summary>
        public void Save()
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open(); // On ouvre la connexion
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout
                    (
                        "UPDATE Group_InfoLibre SET Valeur_InfoLibre = @Valeur WHERE Nom_GroupeClient = @Groupe",
                        SqlConnection
                    )
                )
                {
                    SqlCommand.Parameters.AddWithValue("@Valeur", (object)Valeur_InfoLibre ?? DBNull.Value);
                    SqlCommand.Parameters.AddWithValue("@Groupe", Nom_GroupeClient);
                    SqlCommand.ExecuteNonQuery(); // On execute
                }
            }
        }
        /// <summary>
        /// Deletes every row carrying this name.
        /// </summary>
        public void Delete()
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open(); // On ouvre la connexion
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout
                    (
                        String.Format("DELETE FROM Group_InfoLibre WHERE Nom_GroupeClient = @Groupe"),
                        SqlConnection
                    )
                )
                {
                    SqlCommand.Parameters.AddWithValue("@Groupe", Nom_GroupeClient);
                    SqlCommand.ExecuteNonQuery();   //On execute
                }
            }
        }

        /// <summary>
        /// Returns all rows, or an empty list when the table is empty.
        /// </summary>
        public static List<Group_InfoLibre> List()
        {
            List<Group_InfoLibre> Lst = new List<Group_InfoLibre>();
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open(); // On ouvre la connexion
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout
                    (
                        "SELECT * FROM Group_InfoLibre",
                        SqlConnection
                    )
                )
                using (System.Data.SqlClient.SqlDataReader SqlDataReader = SqlCommand.ExecuteReader())
                    while (SqlDataReader.Read()) Lst.Add(Construct(SqlDataReader));
            }
            return Lst;
        }
        /// <summary>
        /// Only existence matters, so TOP 1 is enough and the method returns true as soon as one
        /// row is read.
        /// </summary>
        public static bool GroupeExist(string Groupe)
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open(); // On ouvre la connexion
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout
                    (
                        "SELECT TOP 1 * FROM Group_InfoLibre WHERE Nom_GroupeClient = @Groupe",
                        SqlConnection
                    )
                )
                {
                    SqlCommand.Parameters.AddWithValue("@Groupe", Groupe);
                    using (System.Data.SqlClient.SqlDataReader SqlDataReader = SqlCommand.ExecuteReader())
                        if (SqlDataReader.Read())
                            return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Runs the same UPDATE as Save, with the same parameters.
        /// </summary>
        public void Update()
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open(); // On ouvre la connexion
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout
                    (
                        "UPDATE Group_InfoLibre SET Valeur_InfoLibre = @Valeur WHERE Nom_GroupeClient = @Groupe",
                        SqlConnection
                    )
                )
                {
                    SqlCommand.Parameters.AddWithValue("@Valeur", (object)Valeur_InfoLibre ?? DBNull.Value);
                    SqlCommand.Parameters.AddWithValue("@Groupe", Nom_GroupeClient);
                    SqlCommand.ExecuteNonQuery();   //On execute
                }
            }
        }
        /// <summary>
        /// Returns the first row with this name, or null.
        /// </summary>
        public static Group_InfoLibre Read(string GroupName)
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open(); // On ouvre la connexion
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout
                    (
                        "SELECT TOP 1 * FROM Group_InfoLibre WHERE Nom_GroupeClient = @Groupe",
                        SqlConnection
                    )
                )
                {
                    SqlCommand.Parameters.AddWithValue("@Groupe", GroupName);
                    using (System.Data.SqlClient.SqlDataReader SqlDataReader = SqlCommand.ExecuteReader())
                        if (SqlDataReader.Read())
                            return Construct(SqlDataReader);
                }
            }
            return null;
        }
        /// <summary>
        /// Looks up a row by its value. A null argument is sent as DBNull, and under the default
        /// ANSI_NULLS setting "= NULL" matches no row, so the method then returns null.
        /// </summary>
        public static Group_InfoLibre ReadByValue(string Valeur)
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open(); // On ouvre la connexion
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout
                    (
                        "SELECT TOP 1 * FROM Group_InfoLibre WHERE Valeur_InfoLibre = @Valeur",
                        SqlConnection
                    )
                )
                {
                    SqlCommand.Parameters.AddWithValue("@Valeur", (object)Valeur ?? DBNull.Value);
                    using (System.Data.SqlClient.SqlDataReader SqlDataReader = SqlCommand.ExecuteReader())
                        if (SqlDataReader.Read())
                            return Construct(SqlDataReader);
                }
            }
            return null;
        }
        /// <summary>
        /// "as string" turns a DBNull value into null. The direct cast on Nom_GroupeClient throws
        /// InvalidCastException if that column holds NULL.
        /// </summary>
        public static Group_InfoLibre Construct(SqlDataReader reader)
        {
            return new Group_InfoLibre()
            {
                Valeur_InfoLibre = reader["Valeur_InfoLibre"] as string,
                Nom_GroupeClient = (string)reader["Nom_GroupeClient"]
            };

        }
    }
}
