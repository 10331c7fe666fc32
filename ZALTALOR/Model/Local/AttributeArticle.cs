/*
 * Maps one row of the AttributeArticle table and gives it create, update, delete and list
 * operations, each opening its own connection. Add inserts the row and records the new identity,
 * after which Save and Delete address the row by AttArt_Id. Add and Save share AddParameters, so
 * both write the same columns. Reads go through the private List helper and Construct. The
 * F_ARTENUMREF record is fetched lazily and cached, and the two gamme properties derive from it,
 * while CheckDefaultAttribute walks an article's variants and saves whichever default flags it
 * changes.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// One variant (gamme) of article Art_Id. Sag_Id is the Sage enumerated reference
    /// (F_ARTENUMREF cbMarq), Att_IdFirst and Att_IdSecond the shop attributes of its two gammes,
    /// Pre_Id the shop combination (null: not yet created).
    /// </summary>
    [Table(Name = "AttributeArticle")]
    public class AttributeArticle
    {
        #region Colonnes
        /// <summary>
        /// The database fills this on insert; Add copies it back, Construct reads it, and Save and
        /// Delete match on it.
        /// </summary>
        [Column(Name = "AttArt_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int AttArt_Id { get; set; }

        [Column(Name = "Art_Id", DbType = "int", CanBeNull = false)]
        public int Art_Id { get; set; }

        [Column(Name = "Sag_Id", DbType = "int", CanBeNull = false)]
        public int Sag_Id { get; set; }

        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = true)]
        public int? Pre_Id { get; set; }

        /// <summary>
        /// This is held as uint in code but stored in an int column: AddParameters casts it to int
        /// and Construct casts it back through int.
        /// </summary>
        [Column(Name = "Att_IdFirst", DbType = "int", CanBeNull = false)]
        public uint Att_IdFirst { get; set; }

        [Column(Name = "Att_IdSecond", DbType = "int", CanBeNull = true)]
        public uint? Att_IdSecond { get; set; }

        [Column(Name = "AttArt_Default", DbType = "bit", CanBeNull = false)]
        public bool AttArt_Default { get; set; }

        // Une nouvelle déclinaison est synchronisée
        [Column(Name = "AttArt_Sync", DbType = "bit", CanBeNull = false)]
        public bool AttArt_Sync { get; set; } = true;
        #endregion

        #region Sage
        /// <summary>
        /// Cache behind EnumereF_ARTENUMREF; it stays null until a read returns a record.
        /// </summary>
        private F_ARTENUMREF _EnumereF_ARTENUMREF;

        // Lu dans Sage au premier accès
        public F_ARTENUMREF EnumereF_ARTENUMREF
        {
            get
            {
                // With Sag_Id 0 nothing is read and null is returned; if the read yields null the
                // field stays null and the next access reads again.
                if (_EnumereF_ARTENUMREF == null && Sag_Id != 0)
                    _EnumereF_ARTENUMREF = F_ARTENUMREF.Read(Sag_Id);
                return _EnumereF_ARTENUMREF;
            }
        }

        public F_ARTGAMME EnumereGamme1
        {
            // Not cached: each access reads F_ARTGAMME anew, and a missing record or an AG_No1
            // that is null or 0 gives null.
            get { return (EnumereF_ARTENUMREF != null && EnumereF_ARTENUMREF.AG_No1.HasValue && EnumereF_ARTENUMREF.AG_No1 != 0) ? F_ARTGAMME.Read(EnumereF_ARTENUMREF.AG_No1.Value) : null; }
        }

        public F_ARTGAMME EnumereGamme2
        {
            // Same rule as EnumereGamme1, applied to AG_No2.
            get { return (EnumereF_ARTENUMREF != null && EnumereF_ARTENUMREF.AG_No2.HasValue && EnumereF_ARTENUMREF.AG_No2 != 0) ? F_ARTGAMME.Read(EnumereF_ARTENUMREF.AG_No2.Value) : null; }
        }
        #endregion

        #region CRUD
        /// <summary>
        /// Inserts the row and reads back the identity into AttArt_Id.
        /// </summary>
        public void Add()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // SCOPE_IDENTITY returns a decimal, so the CAST to int lets ExecuteScalar's result
                // be unboxed as int; because it runs in the same batch, it reports the identity of
                // this insert only.
                using (SqlCommand command = Global.CreateCommandWithTimeout("INSERT INTO AttributeArticle(Art_Id, Sag_Id, Pre_Id, Att_IdFirst, Att_IdSecond, AttArt_Default, AttArt_Sync)"
                    + " VALUES(@Art_Id, @Sag_Id, @Pre_Id, @Att_IdFirst, @Att_IdSecond, @AttArt_Default, @AttArt_Sync); SELECT CAST(SCOPE_IDENTITY() AS int)", connection))
                {
                    AddParameters(command);
                    AttArt_Id = (int)command.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Overwrites every column of the row whose AttArt_Id matches; an object that was never
        /// added or read has AttArt_Id 0 and updates no row unless one holds that id.
        /// </summary>
        public void Save()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("UPDATE AttributeArticle SET Art_Id = @Art_Id, Sag_Id = @Sag_Id, Pre_Id = @Pre_Id, Att_IdFirst = @Att_IdFirst, Att_IdSecond = @Att_IdSecond,"
                    + " AttArt_Default = @AttArt_Default, AttArt_Sync = @AttArt_Sync WHERE AttArt_Id = @AttArt_Id", connection))
                {
                    AddParameters(command);
                    command.Parameters.Add("@AttArt_Id", SqlDbType.Int).Value = AttArt_Id;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Removes only the row with this AttArt_Id; the object itself keeps its values.
        /// </summary>
        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("DELETE FROM AttributeArticle WHERE AttArt_Id = @AttArt_Id", connection))
                {
                    command.Parameters.Add("@AttArt_Id", SqlDbType.Int).Value = AttArt_Id;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Adds every column parameter except the key, which Save adds itself and Add lets the
        /// database generate; a null Pre_Id is sent as DBNull.
        /// </summary>
        private void AddParameters(SqlCommand command)
        {
            command.Parameters.Add("@Art_Id", SqlDbType.Int).Value = Art_Id;
            command.Parameters.Add("@Sag_Id", SqlDbType.Int).Value = Sag_Id;
            command.Parameters.Add("@Pre_Id", SqlDbType.Int).Value = (object)Pre_Id ?? System.DBNull.Value;
            command.Parameters.Add("@Att_IdFirst", SqlDbType.Int).Value = (int)Att_IdFirst;
            command.Parameters.Add("@Att_IdSecond", SqlDbType.Int).Value = Att_IdSecond.HasValue ? (int)Att_IdSecond.Value : System.DBNull.Value;
            command.Parameters.Add("@AttArt_Default", SqlDbType.Bit).Value = AttArt_Default;
            command.Parameters.Add("@AttArt_Sync", SqlDbType.Bit).Value = AttArt_Sync;
        }
        #endregion

        #region Lectures
        public static List<AttributeArticle> ListArticle(int Art_Id)
        {
            return List("SELECT * FROM AttributeArticle WHERE Art_Id = @Art_Id", Art_Id, null);
        }

        /// <summary>
        /// Variants of the article whose sync flag equals AttArt_Sync.
        /// </summary>
        public static List<AttributeArticle> ListArticleSync(int Art_Id, bool AttArt_Sync)
        {
            return List("SELECT * FROM AttributeArticle WHERE Art_Id = @Art_Id AND AttArt_Sync = @AttArt_Sync", Art_Id, AttArt_Sync);
        }

        private static List<AttributeArticle> List(string sqlCmd, int Art_Id, bool? AttArt_Sync)
        {
            List<AttributeArticle> items = new List<AttributeArticle>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(sqlCmd, connection))
                {
                    command.Parameters.Add("@Art_Id", SqlDbType.Int).Value = Art_Id;
                    if (AttArt_Sync.HasValue)
                        command.Parameters.Add("@AttArt_Sync", SqlDbType.Bit).Value = AttArt_Sync.Value;
                    using (SqlDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            items.Add(Construct(reader));
                }
            }
            return items;
        }

        /// <summary>
        /// Leaves exactly one default variant in the list: the one linked to the product's default
        /// combination when there is one, otherwise the first flagged, otherwise the first. Changed
        /// rows are saved.
        /// </summary>
        public static void CheckDefaultAttribute(List<AttributeArticle> AttributeArticles, PsProduct Product)
        {
            // A null or empty list has nothing to choose from, and First below would throw on an
            // empty one.
            if (AttributeArticles == null || AttributeArticles.Count == 0)
                return;

            // Three choices are tried in turn: the variant whose Pre_Id equals the product's
            // cached default combination (skipped when Product is null or that value is missing or
            // 0), then the first variant already flagged, then the first variant. Example:
            // variants with Pre_Id 10, 11 and 12 and a default combination of 11 pick the one with
            // 11; with no product and flags on the first and third, the first is kept.
            AttributeArticle byDefault = AttributeArticles.FirstOrDefault(a => Product != null && Product.CacheDefaultAttribute.HasValue && Product.CacheDefaultAttribute != 0 && a.Pre_Id == (int)Product.CacheDefaultAttribute.Value)
                ?? AttributeArticles.FirstOrDefault(a => a.AttArt_Default)
                ?? AttributeArticles.First();

            foreach (AttributeArticle attributeArticle in AttributeArticles)
            {
                // The comparison is by reference, so exactly one object in the list ends up
                // flagged, and only rows whose flag changes are saved; in the last example the
                // third is cleared and saved.
                bool isDefault = attributeArticle == byDefault;
                if (attributeArticle.AttArt_Default != isDefault)
                {
                    attributeArticle.AttArt_Default = isDefault;
                    attributeArticle.Save();
                }
            }
        }

        /// <summary>
        /// Expects all table columns on the current row; Pre_Id and Att_IdSecond become null on
        /// DBNull.
        /// </summary>
        public static AttributeArticle Construct(SqlDataReader reader)
        {
            return new AttributeArticle
            {
                AttArt_Id = (int)reader["AttArt_Id"],
                Art_Id = (int)reader["Art_Id"],
                Sag_Id = (int)reader["Sag_Id"],
                Pre_Id = reader.IsDBNull(reader.GetOrdinal("Pre_Id")) ? null : (int)reader["Pre_Id"],
                Att_IdFirst = (uint)(int)reader["Att_IdFirst"],
                Att_IdSecond = reader.IsDBNull(reader.GetOrdinal("Att_IdSecond")) ? null : (uint)(int)reader["Att_IdSecond"],
                AttArt_Default = (bool)reader["AttArt_Default"],
                AttArt_Sync = (bool)reader["AttArt_Sync"]
            };
        }
        #endregion
    }
}
