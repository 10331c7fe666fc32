/*
 * Reads the local Catalog table into Catalog objects; nothing here writes to it. Every query opens
 * its own connection and goes through Construct, except ListLight, which builds CatalogLight pairs
 * from two columns. ListParent loads all rows once and links them into a tree in memory, while
 * ListEnfant and its two wrappers query a single level under one parent from the server.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// Local category. Sag_Id links it to the Sage catalogue (F_CATALOGUE cbMarq), Pre_Id to the
    /// shop category (null: not linked). Cat_Parent is the Cat_Id of the parent category and
    /// Cat_Level its depth. CatalogLight reads Cat_Id and Pre_Id of the same rows.
    /// </summary>
    [Table(Name = "Catalog")]
    public class Catalog
    {
        #region Colonnes
        [Column(Name = "Cat_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int Cat_Id { get; set; }

        [Column(Name = "Cat_Name", DbType = "varchar(128)", CanBeNull = false)]
        public string Cat_Name { get; set; }

        [Column(Name = "Cat_Level", DbType = "int", CanBeNull = false)]
        public int Cat_Level { get; set; }

        /// <summary>
        /// Not nullable: a top category carries a value that matches no Cat_Id, which is how
        /// ListParent finds the roots.
        /// </summary>
        [Column(Name = "Cat_Parent", DbType = "int", CanBeNull = false)]
        public int Cat_Parent { get; set; }

        [Column(Name = "Sag_Id", DbType = "int", CanBeNull = false)]
        public int Sag_Id { get; set; }

        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = true)]
        public int? Pre_Id { get; set; }
        #endregion

        #region Propriétés
        // Sous-catégories, remplies par ListParent
        public List<Catalog> Children { get; set; }

        // Choix de l'association d'un article à cette catégorie (non enregistré)
        public bool Cat_AssociateArticle { get; set; }

        public string Name
        {
            get { return Cat_Name; }
        }
        #endregion

        #region Lectures
        /// <summary>
        /// Returns null when no row has that id.
        /// </summary>
        public static Catalog ReadId(int Cat_Id)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM Catalog WHERE Cat_Id = @Cat_Id", conn))
                {
                    command.Parameters.Add("@Cat_Id", SqlDbType.Int).Value = Cat_Id;
                    using (SqlDataReader reader = command.ExecuteReader())
                        if (reader.Read())
                            return Construct(reader);
                }
            }
            return null;
        }

        /// <summary>
        /// Top categories (those whose parent is not a local category), each with its whole
        /// subtree in Children. Siblings are ordered by name.
        /// </summary>
        public static List<Catalog> ListParent()
        {
            // One query reads the whole table; the lookup groups rows by parent id so each node
            // finds its children without another query.
            List<Catalog> all = List();
            ILookup<int, Catalog> byParent = all.ToLookup(c => c.Cat_Parent);
            HashSet<int> ids = new HashSet<int>(all.Select(c => c.Cat_Id));
            foreach (Catalog catalog in all)
                catalog.Children = byParent[catalog.Cat_Id].OrderBy(c => c.Cat_Name).ToList();
            // Example: rows 1 (parent 0), 2 (parent 1) and 3 (parent 2) give one root, 1, with 1,
            // 2 and 3 chained below it; a row whose parent id no longer exists also becomes a
            // root.
            return all.Where(c => !ids.Contains(c.Cat_Parent)).OrderBy(c => c.Cat_Name).ToList();
        }

        /// <summary>
        /// Children of Cat_Parent at depth Cat_Level, ordered by name.
        /// </summary>
        public static List<Catalog> ListEnfant(int Cat_Level, int Cat_Parent)
        {
            List<Catalog> tabReturn = new List<Catalog>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // Both level and parent must match, so a Cat_Level that disagrees with the
                // parent's depth returns an empty list; Children stays unset on these objects.
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT * FROM Catalog WHERE Cat_Level = @Cat_Level AND Cat_Parent = @Cat_Parent ORDER BY Cat_Name", conn))
                {
                    command.Parameters.Add("@Cat_Level", SqlDbType.Int).Value = Cat_Level;
                    command.Parameters.Add("@Cat_Parent", SqlDbType.Int).Value = Cat_Parent;
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            tabReturn.Add(Construct(reader));
                }
            }
            return tabReturn;
        }

        // Deuxième niveau de sous-catégories
        public static List<Catalog> ListEnfantFirst(int Cat_Level, int Cat_Parent)
        {
            // Same query as ListEnfant; the level searched is the one the caller passes.
            return ListEnfant(Cat_Level, Cat_Parent);
        }

        // Troisième niveau de sous-catégories
        public static List<Catalog> ListEnfantSecond(int Cat_Level, int Cat_Parent)
        {
            return ListEnfant(Cat_Level, Cat_Parent);
        }

        /// <summary>
        /// Cat_Id and Pre_Id of the categories linked to the shop.
        /// </summary>
        public static List<CatalogLight> ListLight()
        {
            List<CatalogLight> tabReturn = new List<CatalogLight>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                // The IS NOT NULL filter lets Pre_Id be cast straight to int below without a
                // DBNull check.
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT Cat_Id, Pre_Id FROM Catalog WHERE Pre_Id IS NOT NULL", conn))
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        tabReturn.Add(new CatalogLight { Cat_Id = (int)reader["Cat_Id"], Pre_Id = (int)reader["Pre_Id"] });
            }
            return tabReturn;
        }

        /// <summary>
        /// All rows come back unordered; ListParent does the ordering.
        /// </summary>
        public static List<Catalog> List()
        {
            List<Catalog> tabReturn = new List<Catalog>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT * FROM Catalog", conn))
                using (SqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        tabReturn.Add(Construct(reader));
            }
            return tabReturn;
        }

        /// <summary>
        /// Expects every table column on the current row; Pre_Id becomes null on DBNull, and the
        /// other columns are cast directly.
        /// </summary>
        public static Catalog Construct(SqlDataReader reader)
        {
            return new Catalog()
            {
                Cat_Id = (int)reader["Cat_Id"],
                Cat_Name = (string)reader["Cat_Name"],
                Cat_Level = (int)reader["Cat_Level"],
                Cat_Parent = (int)reader["Cat_Parent"],
                Sag_Id = (int)reader["Sag_Id"],
                Pre_Id = reader.IsDBNull(reader.GetOrdinal("Pre_Id")) ? null : (int)reader["Pre_Id"]
            };
        }
        #endregion

        /// <summary>
        /// Lets the object show its name wherever it is turned into text.
        /// </summary>
        public override string ToString()
        {
            return Cat_Name;
        }
    }
}
