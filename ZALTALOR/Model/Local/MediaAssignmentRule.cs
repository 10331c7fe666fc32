/*
 * Maps MediaAssignmentRule rows. Each row pairs a prefix and suffix text with an assigned name,
 * four integer ignore settings and a rule code. Instance methods insert or delete the current
 * rule, and static methods read one rule by id or by text pair, or all rules. Text values go
 * through SQL parameters, while numbers are formatted into the command text. Every read passes
 * through Construct, which turns NULL ignore settings into 0. GetRuleText turns the stored code
 * into its label through MediaRule, and ToString returns that label.
 */
using ZALTALOR.Model.Internal;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ZALTALOR.Properties;
using ZALTALOR.Core;
using LinqToDB.Mapping;
using Parametres = ZALTALOR.Core.Parametres;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "MediaAssignmentRule")]
    public class MediaAssignmentRule
    {
        #region Propriétés
        /// <summary>
        /// Identity column filled by the server. The mapping marks SuffixText, not Id, as primary
        /// key, but Delete and ReadId look rows up by Id.
        /// </summary>
        [Column(Name = "Id", DbType = "int", IsIdentity = true, CanBeNull = false)]
        public int Id { get; set; }
        [Column(Name = "PrefixText", DbType = "varchar(50)", CanBeNull = false)]
        public string PrefixText { get; set; }
        [Column(Name = "SuffixText", DbType = "varchar(50)", IsPrimaryKey = true, CanBeNull = false)]
        public string SuffixText { get; set; }
        [Column(Name = "AssignName", DbType = "varchar(1000)", CanBeNull = false)]
        public string AssignName { get; set; }
        /// <summary>
        /// This and the next three columns allow NULL in the table, yet the properties are plain
        /// int. Construct reads NULL as 0, so 0 and NULL cannot be told apart once loaded.
        /// </summary>
        [Column(Name = "IgnorePrefixArticle", DbType = "int", CanBeNull = true)]
        public int IgnorePrefixArticle { get; set; }
        [Column(Name = "IgnoreSuffixArticle", DbType = "int", CanBeNull = true)]
        public int IgnoreSuffixArticle { get; set; }
        [Column(Name = "IgnorePrefixArticleDest", DbType = "int", CanBeNull = true)]
        public int IgnorePrefixArticleDest { get; set; }
        [Column(Name = "IgnoreSuffixArticleDest", DbType = "int", CanBeNull = true)]
        public int IgnoreSuffixArticleDest { get; set; }
        /// <summary>
        /// Stored as smallint, which is why Construct casts it to short. GetRuleText widens it to
        /// int before converting it to Parametres.MediaRule.
        /// </summary>
        [Column(Name = "Rule", DbType = "smallint", CanBeNull = false)]
        public short Rule { get; set; }
        #endregion

        #region CRUD
        /// <summary>
        /// Ajoute dans la base de données l'assignation de média courant.
        /// </summary>
        public void Add()
        {
            // Inserts the current object. Id is not written, and the new identity value is not
            // copied back, so the object keeps whatever Id it had.
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // The ignore values and Rule are integers formatted straight into the text, so
                // they need no quoting. The three texts are bound as parameters below.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("INSERT INTO MediaAssignmentRule([PrefixText], [SuffixText], [AssignName], [IgnorePrefixArticle], [IgnoreSuffixArticle], [IgnorePrefixArticleDest], [IgnoreSuffixArticleDest], [Rule]) VALUES(@PrefixText,@SuffixText, @AssignName, {0}, {1}, {2}, {3}, {4})", IgnorePrefixArticle, IgnoreSuffixArticle, IgnorePrefixArticleDest, IgnoreSuffixArticleDest, Rule), connection, 60))
                {
                    // Null texts are stored as empty strings because these columns are declared
                    // NOT NULL.
                    command.Parameters.AddWithValue("@PrefixText", PrefixText ?? "");
                    command.Parameters.AddWithValue("@SuffixText", SuffixText ?? "");
                    command.Parameters.AddWithValue("@AssignName", AssignName ?? "");
                    command.ExecuteNonQuery();
                }
            }
        }


        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Id is written in quotes, and the server converts the text to int for the
                // comparison. With Id 5, the command becomes WHERE Id = '5' and removes row 5.
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("DELETE FROM MediaAssignmentRule WHERE Id = '{0}'", Id), connection, 60))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the rule with this Id, or null when none matches.
        /// </summary>
        public static MediaAssignmentRule ReadId(int Id)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 * FROM MediaAssignmentRule WHERE Id = {0}", Id), connection, 60))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                            return Construct(reader);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Exact match on both texts. Null arguments are sent as empty strings, so they find rows
        /// holding empty text rather than NULL.
        /// </summary>
        public static MediaAssignmentRule ReadPrefixSuffix(string PrefixText, string SuffixText)
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM MediaAssignmentRule WHERE PrefixText = @PrefixText AND SuffixText = @SuffixText", connection, 60))
                {
                    command.Parameters.AddWithValue("@PrefixText", PrefixText ?? "");
                    command.Parameters.AddWithValue("@SuffixText", SuffixText ?? "");
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                            return Construct(reader);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns every rule in the order the server sends them. An empty table gives an empty
        /// list.
        /// </summary>
        public static List<MediaAssignmentRule> List()
        {
            List<MediaAssignmentRule> ListeMediaAssignmentRule = new List<MediaAssignmentRule>();
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT * FROM MediaAssignmentRule", connection, 60))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ListeMediaAssignmentRule.Add(Construct(reader));
                        }
                    }
                }
            }
            return ListeMediaAssignmentRule;
        }

        /// <summary>
        /// Construct MediaAssignementRule object from database reader
        /// </summary>
        /// <param name="reader">an opened reader</param>
        /// <returns>The Instance</returns>
        public static MediaAssignmentRule Construct(SqlDataReader reader)
        {
            // The reader must be on a row. AssignName, Rule, SuffixText and PrefixText are cast
            // directly and must be non-NULL. The four ignore columns are checked with IsDBNull
            // first and default to 0.
            return new MediaAssignmentRule
            {
                AssignName = (string)reader["AssignName"],
                Rule = (short)reader["Rule"],
                SuffixText = (string)reader["SuffixText"],
                PrefixText = (string)reader["PrefixText"],
                IgnorePrefixArticle = reader.IsDBNull(reader.GetOrdinal("IgnorePrefixArticle")) ? 0 : (int)reader["IgnorePrefixArticle"],
                IgnoreSuffixArticle = reader.IsDBNull(reader.GetOrdinal("IgnoreSuffixArticle")) ? 0 : (int)reader["IgnoreSuffixArticle"],
                IgnorePrefixArticleDest = reader.IsDBNull(reader.GetOrdinal("IgnorePrefixArticleDest")) ? 0 : (int)reader["IgnorePrefixArticleDest"],
                IgnoreSuffixArticleDest = reader.IsDBNull(reader.GetOrdinal("IgnoreSuffixArticleDest")) ? 0 : (int)reader["IgnoreSuffixArticleDest"],
                Id = (Int32)reader["id"]
            };
        }
        #endregion

        #region Getters & Setters
        public string GetRuleText
        {
            // Builds a new MediaRule on each get and returns its Intitule. The code is cast short
            // to int to Parametres.MediaRule.
            get { return new MediaRule((Parametres.MediaRule)(int)this.Rule).Intitule; }
        }
        #endregion

        /// <summary>
        /// Représentation d'un objet MediaAssignmentRule sous forme de chaîne de caractère
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Converting a rule to a string therefore shows only its rule label, not its prefix,
            // suffix or assigned name.
            return GetRuleText;
        }
    }
}
