/*
 * Maps rows of the Group table to objects and reads and writes them with plain SqlClient commands.
 * The LinqToDB attributes describe the table, but no method here goes through LinqToDB. Every
 * method opens its own connection from the configured connection string, builds the SQL text with
 * the values formatted into it, and runs it through Core.Global.CreateCommandWithTimeout. The
 * static readers turn each row into an object through Construct. ComboText builds a display label
 * from PsGroupLangRepository and P_CATTARIF, and ToString returns that label.
 */
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "Group")]
    public class Group
    {
        /// <summary>
        /// Primary key; Save, Delete and Read all find the row by this value, and Save never
        /// changes it.
        /// </summary>
        [Column("Grp_Pre_Id", DbType = "int", CanBeNull = false, IsPrimaryKey = true)]
        public Int32 Grp_Pre_Id { get; set; }
        [Column("Grp_ShowCatalog", DbType = "bit", CanBeNull = false)]
        public bool Grp_ShowCatalog { get; set; }
        [Column("Grp_CatTarifId", DbType = "int", CanBeNull = true)]
        public Nullable<Int32> Grp_CatTarifId { get; set; }
        [Column("Grp_FEAssujetti", DbType = "int", CanBeNull = true)]
        public Nullable<Int32> Grp_FEAssujetti { get; set; }


        /// <summary>
        /// Writes the nullable columns as the literal NULL and the bool as 1 or 0. For example,
        /// Grp_Pre_Id 4, ShowCatalog true, CatTarifId null and FEAssujetti 2 give VALUES(4, 1,
        /// NULL, 2).
        /// </summary>
        public void Add()
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout
                    (
                    "INSERT INTO [Group](Grp_Pre_Id, Grp_ShowCatalog, Grp_CatTarifId, Grp_FEAssujetti) VALUES(" +
                    String.Format("{0}, {1}, {2}, {3})", Grp_Pre_Id, Grp_ShowCatalog ? 1 : 0,
                            Grp_CatTarifId == null ? "NULL" : String.Format("{0}", Grp_CatTarifId),
                            Grp_FEAssujetti == null ? "NULL" : String.Format("{0}", Grp_FEAssujetti)
                        ),
                    SqlConnection
                    )
                )
                {
                    SqlCommand.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Overwrites all three non-key columns of the row whose Grp_Pre_Id matches. If no row
        /// matches, the UPDATE affects zero rows and no error is raised.
        /// </summary>
        public void Save()
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout
                    (
                        "UPDATE [Group] SET " +
                        String.Format
                            (
                                "Grp_ShowCatalog = {0}, Grp_CatTarifId = {1}, Grp_FEAssujetti = {2} WHERE Grp_Pre_Id = {3}", Grp_ShowCatalog ? 1 : 0,
                                Grp_CatTarifId == null ? "NULL" : String.Format("{0}", Grp_CatTarifId),
                                Grp_FEAssujetti == null ? "NULL" : String.Format("{0}", Grp_FEAssujetti),
                                Grp_Pre_Id
                            ),
                        SqlConnection
                    )
                )
                    SqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the row with this Grp_Pre_Id; if there is none, the statement affects no row.
        /// </summary>
        public void Delete()
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout(String.Format("DELETE FROM [Group] WHERE Grp_Pre_Id = {0}", Grp_Pre_Id), SqlConnection))
                    SqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the matching row, or null when none exists. Returning from inside the using
        /// blocks still disposes the reader and the connection.
        /// </summary>
        public static Group Read(int Grp_Pre_Id)
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 * FROM [Group] WHERE Grp_Pre_Id = {0}", Grp_Pre_Id), SqlConnection))
                using (System.Data.SqlClient.SqlDataReader SqlDataReader = SqlCommand.ExecuteReader())
                    if (SqlDataReader.Read())
                        return Construct(SqlDataReader);
            }
            return null;
        }

        /// <summary>
        /// Returns every row, or an empty list when the table is empty.
        /// </summary>
        public static List<Group> List()
        {
            List<Group> ListG = new List<Group>();
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout("SELECT * FROM [Group]", SqlConnection))
                using (System.Data.SqlClient.SqlDataReader SqlDataReader = SqlCommand.ExecuteReader())
                    while (SqlDataReader.Read())
                        ListG.Add(Construct(SqlDataReader));
            }
            return ListG;
        }

        /// <summary>
        /// Keeps only rows with a Grp_CatTarifId set.
        /// </summary>
        public static List<Group> ListGroupes()
        {
            List<Group> ListG = new List<Group>();
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout("SELECT * FROM [Group] WHERE Grp_CatTarifId IS NOT NULL", SqlConnection))
                using (System.Data.SqlClient.SqlDataReader SqlDataReader = SqlCommand.ExecuteReader())
                    while (SqlDataReader.Read())
                        ListG.Add(Construct(SqlDataReader));
            }
            return ListG;
        }

        /// <summary>
        /// Uses the same query and filter as ListGroupes, returning the rows whose Grp_CatTarifId
        /// is set.
        /// </summary>
        public static List<Group> ListGroupesLies()
        {
            List<Group> ListG = new List<Group>();
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout("SELECT * FROM [Group] WHERE Grp_CatTarifId IS NOT NULL", SqlConnection))
                using (System.Data.SqlClient.SqlDataReader SqlDataReader = SqlCommand.ExecuteReader())
                    while (SqlDataReader.Read())
                        ListG.Add(Construct(SqlDataReader));
            }
            return ListG;
        }

        /// <summary>
        /// Collects the CatTarifId values of rows with Grp_Pre_Id above 2. The HashSet keeps one
        /// entry per value, so two groups sharing CatTarifId 5 add 5 only once.
        /// </summary>
        public static HashSet<int?> ListCatTarifSage()
        {
            HashSet<int?> ListCat = new HashSet<int?>();
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout("SELECT Grp_CatTarifId FROM [Group] WHERE Grp_CatTarifId IS NOT NULL AND Grp_Pre_Id > 2", SqlConnection))
                using (System.Data.SqlClient.SqlDataReader SqlDataReader = SqlCommand.ExecuteReader())
                    while (SqlDataReader.Read())
                        ListCat.Add(SqlDataReader.IsDBNull(SqlDataReader.GetOrdinal("Grp_CatTarifId")) ? null : (int)SqlDataReader["Grp_CatTarifId"]);
            }
            return ListCat;
        }
        /// <summary>
        /// Returns the Grp_Pre_Id of a row above 2 whose CatTarifId equals N_CatTarif, or 0 when no
        /// row matches.
        /// </summary>
        public static int SearchIdGroupCatTarifSage(int N_CatTarif)
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 Grp_Pre_Id FROM [Group] WHERE Grp_CatTarifId = {0} AND Grp_Pre_Id > 2", N_CatTarif), SqlConnection))
                using (System.Data.SqlClient.SqlDataReader SqlDataReader = SqlCommand.ExecuteReader())
                    if (SqlDataReader.Read())
                        return (int)SqlDataReader["Grp_Pre_Id"];
            }
            return 0;
        }

        /// <summary>
        /// The reader must already be positioned on a row that has these four columns, as the
        /// SELECT * queries provide. The nullable columns are tested with IsDBNull first, because
        /// casting DBNull to int throws InvalidCastException. The two NOT NULL columns are cast
        /// directly.
        /// </summary>
        public static Group Construct(System.Data.SqlClient.SqlDataReader reader)
        {
            return new Group()
            {
                Grp_CatTarifId = reader.IsDBNull(reader.GetOrdinal("Grp_CatTarifId")) ? null : (int)reader["Grp_CatTarifId"],
                Grp_FEAssujetti = reader.IsDBNull(reader.GetOrdinal("Grp_FEAssujetti"))? null : (int)reader["Grp_FEAssujetti"],
                Grp_Pre_Id = (Int32)reader["Grp_Pre_Id"],
                Grp_ShowCatalog = (Boolean)reader["Grp_ShowCatalog"]
            };
        }

        /// <summary>
        /// Starts from "Indisponible" and keeps it when PsGroupLangRepository has no name for this
        /// group in Core.Global.Lang. Otherwise it uses that name and, when CatTarifId is set and
        /// P_CATTARIF.Read finds the entry, appends " &lt;&gt; " and CT_Intitule. For example,
        /// "Clients" and "Tarif 1" give "Clients &lt;&gt; Tarif 1". P_CATTARIF.Read is called
        /// twice: once to test for the entry and once to fetch it. Each call to the getter queries
        /// both sources again.
        /// </summary>
        public string ComboText
        {
            get
            {
                string Txt = "Indisponible";
                Prestashop.PsGroupLangRepository Read = new Prestashop.PsGroupLangRepository();
                if (Read.Exist(Core.Global.Lang, (UInt32)Grp_Pre_Id))
                {
                    Txt = Read.Read(Core.Global.Lang, (UInt32)Grp_Pre_Id).Name;
                    if (this.Grp_CatTarifId != null)
                    {
                        if (Model.Sage.P_CATTARIF.Read((ushort)Grp_CatTarifId) != null)
                            Txt += " <> " + Model.Sage.P_CATTARIF.Read((ushort)Grp_CatTarifId).CT_Intitule;
                    }
                }
                return Txt;
            }
        }

        /// <summary>
        /// Lets any code that turns a Group into text show the ComboText label.
        /// </summary>
        public override string ToString()
        {
            return ComboText;
        }
    }
}
