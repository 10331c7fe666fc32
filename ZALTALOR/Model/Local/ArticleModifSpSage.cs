/*
 * Maintains the ArticleModifSpSage table, whose rows hold an article reference, a family code or a
 * customer number, along with the PRICE and STOCK values that the sync queries read. Static
 * helpers delete rows of one kind, list each key column and count customer numbers, and each one
 * opens and closes its own connection from the settings. GetSagIDArticleModifFamille turns the
 * selected articles into a list of ids, then either runs one cross-database join on the Sage
 * connection or, when the two databases are on different instances, rebuilds that join in memory.
 * Both paths return synchroArticle items, and a NULL price or stock becomes 0.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace ZALTALOR.Model.Local
{
	/// <summary>
	/// LinqToDB maps only the three key columns; PRICE and STOCK are reached only through the raw
	/// SQL below.
	/// </summary>
	[TableAttribute(Name = "ArticleModifSpSage")]
	public class ArticleModifSpSage : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// A single shared instance with an empty property name, which by the
		/// INotifyPropertyChanging convention means any property may be about to change.
		/// </summary>
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Listeners learn that a change is coming but not which property, because the shared
		/// empty-name arguments are passed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		/// <summary>
		/// Unlike the changing event, this one builds new arguments carrying the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The nchar columns are blank-padded, so values may come back with trailing spaces; the
		/// cross-instance path trims them, but the List methods return them as stored.
		/// </summary>
		[ColumnAttribute(Name = "AR_REF", DbType = "nchar(19)", CanBeNull = true)]
		public string AR_REF { get; set; }


		[ColumnAttribute(Name = "FA_CODEFAMILLE", DbType = "nchar(11)", CanBeNull = true)]
		public string FA_CODEFAMILLE { get; set; }


		[ColumnAttribute(Name = "CT_NUM", DbType = "nchar(17)", CanBeNull = false)]
		public string CT_NUM { get; set; }

		/// <summary>
		/// The statement has no WHERE clause, so it empties the whole table whatever this object's
		/// fields hold.
		/// </summary>
		public void Delete()
		{
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("DELETE FROM ArticleModifSpSage", cnn)) { cmd.ExecuteNonQuery(); }
			}
		}


		public static void DeleteArticle(string AR_Ref)
		{
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("DELETE FROM ArticleModifSpSage WHERE AR_REF = @AR_REF", cnn))
				{
					// A null argument is sent as an empty string, so it can only match blank
					// references; rows whose AR_REF is SQL NULL never satisfy the equality.
					cmd.Parameters.AddWithValue("@AR_REF", AR_Ref ?? string.Empty);
					cmd.ExecuteNonQuery();
				}
			}
		}

		public static void DeleteClient()
		{
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				// Removes only rows that carry a customer number and leaves article and family
				// rows in place.
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("DELETE FROM ArticleModifSpSage WHERE CT_NUM IS NOT NULL AND CT_NUM != ''", cnn)) { cmd.ExecuteNonQuery(); }
			}
		}

		public static void DeleteFamille()
		{
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				// Same pattern for family rows; article and customer rows are kept.
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("DELETE FROM ArticleModifSpSage WHERE FA_CODEFAMILLE IS NOT NULL AND FA_CODEFAMILLE != ''", cnn)) { cmd.ExecuteNonQuery(); }
			}
		}

		public List<string> ListFamille()
		{
			List<string> lst = new List<string>();
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT FA_CODEFAMILLE FROM ArticleModifSpSage WHERE FA_CODEFAMILLE != '' OR FA_CODEFAMILLE IS NOT NULL", cnn))
				{
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							// Duplicates are kept, and the list follows the order the server
							// returns.
							lst.Add((string)reader["FA_CODEFAMILLE"]);
						}
					}
				}
			}
			return lst;
		}

		public List<string> ListArticle()
		{
			List<string> lst = new List<string>();
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT AR_REF FROM ArticleModifSpSage WHERE AR_REF != '' OR AR_REF IS NOT NULL", cnn))
				{
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							lst.Add((string)reader["AR_REF"]);
						}
					}
				}
			}
			return lst;
		}

		public List<string> ListClient()
		{
			List<string> lst = new List<string>();
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT CT_NUM FROM ArticleModifSpSage WHERE CT_NUM != '' OR CT_NUM IS NOT NULL", cnn))
				{
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							lst.Add((string)reader["CT_NUM"]);
						}
					}
				}
			}
			return lst;
		}

		public static List<synchroArticle> ListIdSync(bool Art_Sync)
		{
			List<synchroArticle> lstArt = new List<synchroArticle>();
			// The flag is written into the SQL as the literal 1 or 0, and only art_id is filled,
			// so price and stock stay 0.
			string syncParam = Art_Sync ? "1" : "0";
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				using (SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT Art_Id FROM Article WHERE Art_Sync = {syncParam}", cnn))
				{
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							lstArt.Add(new synchroArticle { art_id = (int)reader["Art_Id"] });
						}
					}
				}
			}
			return lstArt;
		}

		/// <summary>
		/// Used when the Sage and Zaltalor databases are on different SQL Server instances:
		/// both sides are read separately and the joined query of GetSagIDArticleModifFamille is rebuilt in memory.
		/// Results are deduplicated on (art_id, price, stock) and restricted to ListIdSelected when it is not empty.
		/// </summary>
		private static List<synchroArticle> GetSagIDArticleModifFamilleCrossInstance(List<int> ListIdSelected)
		{
			var result = new List<synchroArticle>();
			// Holds (AR_REF, FA_CODEFAMILLE, PRICE, STOCK) for each override row.
			var modifRows = new List<Tuple<string, string, int, int>>();
			// Holds (Art_Id, Sag_ID, Art_Ref) for each synchronised article.
			var syncedArticles = new List<Tuple<int, int, string>>();

			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();

				using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT AR_REF, FA_CODEFAMILLE, PRICE, STOCK FROM ArticleModifSpSage", cnn))
				using (SqlDataReader r = cmd.ExecuteReader())
				{
					while (r.Read())
					{
						// TrimEnd removes the nchar padding that would otherwise break the string
						// comparisons below, and Convert.ToInt32 accepts whatever numeric type
						// PRICE and STOCK use.
						modifRows.Add(Tuple.Create(
							r.IsDBNull(0) ? null : r.GetString(0).TrimEnd(),
							r.IsDBNull(1) ? null : r.GetString(1).TrimEnd(),
							r.IsDBNull(2) ? 0 : Convert.ToInt32(r[2]),
							r.IsDBNull(3) ? 0 : Convert.ToInt32(r[3])));
					}
				}

				// Synchronised articles linked to a Sage article.
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT Art_Id, Sag_ID, Art_Ref FROM Article WHERE Art_Sync = 1 AND Sag_ID IS NOT NULL", cnn))
				using (SqlDataReader r = cmd.ExecuteReader())
				{
					while (r.Read())
					{
						syncedArticles.Add(Tuple.Create(Convert.ToInt32(r[0]), Convert.ToInt32(r[1]), r.IsDBNull(2) ? null : r.GetString(2).TrimEnd()));
					}
				}
			}

			// With no overrides or no synchronised articles nothing can match, so the two Sage
			// reads are skipped.
			if (modifRows.Count == 0 || syncedArticles.Count == 0)
				return result;

			// Keyed by cbMarq, the value that Article.Sag_ID refers to; if a key repeats, the
			// later row overwrites the earlier one.
			var sage_cbMarq = new Dictionary<int, Tuple<string, string>>();
			var sageFamilleCodes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
			{
				cnn.Open();

				// Reads all of F_ARTICLE, passing an explicit 300 to CreateCommandWithTimeout.
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT cbMarq, AR_Ref, FA_CodeFamille FROM " + global::ZALTALOR.Core.Global.prefixtableSage + "F_ARTICLE", cnn, 300))
				using (SqlDataReader r = cmd.ExecuteReader())
				{
					while (r.Read())
					{
						sage_cbMarq[Convert.ToInt32(r[0])] = Tuple.Create(
							r.IsDBNull(1) ? null : r.GetString(1).TrimEnd(),
							r.IsDBNull(2) ? null : r.GetString(2).TrimEnd());
					}
				}

				// Collects the family codes Sage knows, so an override naming a family absent from
				// Sage never applies.
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT FA_CodeFamille FROM " + global::ZALTALOR.Core.Global.prefixtableSage + "F_FAMILLE", cnn))
				using (SqlDataReader r = cmd.ExecuteReader())
				{
					while (r.Read())
					{
						if (!r.IsDBNull(0))
							sageFamilleCodes.Add(r.GetString(0).TrimEnd());
					}
				}
			}

			// A row of ArticleModifSpSage applies to a synchronised article when:
			//   its family code equals the Sage article's family and that family exists in Sage,
			//   or its reference equals the article's reference (case-insensitive).
			// Family codes known to Sage and references listed in ArticleModifSpSage:
			var familleSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			var refSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (var row in modifRows)
			{
				if (row.Item2 != null && sageFamilleCodes.Contains(row.Item2))
					familleSet.Add(row.Item2);
				if (row.Item1 != null)
					refSet.Add(row.Item1);
			}

			// Keys have the form "art_id|price|stock". For example, article 12 matched by both its
			// family row (5, 3) and its reference row (5, 3) gives "12|5|3" only once, while a row
			// with (6, 3) adds a second entry.
			var emitted = new HashSet<string>();
			foreach (var lsIDs in syncedArticles)
			{
				// An empty selection means no filter, matching the same-instance path.
				if (ListIdSelected.Count > 0 && !ListIdSelected.Contains(lsIDs.Item1))
					continue;  // restricted to the selected articles
				Tuple<string, string> sageRow;
				if (!sage_cbMarq.TryGetValue(lsIDs.Item2, out sageRow))
					continue;  // article no longer in Sage

				// Every override is tested against every synchronised article, so the cost grows
				// as syncedArticles × modifRows.
				foreach (var row in modifRows)
				{
					// For example, Sage family "BOIS" and override family "bois" match
					// case-insensitively, provided "BOIS" was found in F_FAMILLE.
					bool famApplies = sageRow.Item2 != null && row.Item2 != null
						&& string.Equals(sageRow.Item2, row.Item2, StringComparison.OrdinalIgnoreCase)
						&& familleSet.Contains(sageRow.Item2);
					// Two checks are needed: the Zaltalor Art_Ref must equal this row's AR_REF,
					// and the Sage AR_Ref must appear somewhere among the override references.
					bool refApplies = lsIDs.Item3 != null && row.Item1 != null
						&& string.Equals(lsIDs.Item3, row.Item1, StringComparison.OrdinalIgnoreCase)
						&& sageRow.Item1 != null && refSet.Contains(sageRow.Item1);
					if (!famApplies && !refApplies)
						continue;

					// HashSet.Add returns false for a key already seen, which keeps the output
					// free of repeated (art_id, price, stock) triples.
					if (emitted.Add(lsIDs.Item1 + "|" + row.Item3 + "|" + row.Item4))
						result.Add(new synchroArticle { art_id = lsIDs.Item1, price = row.Item3, stock = row.Item4 });
				}
			}

			return result;
		}

		/// <summary>
		/// Carries the result: a Zaltalor article id plus the price and stock taken from the
		/// matching override row.
		/// </summary>
		public class synchroArticle
		{
			public int art_id { get; set; }
			public int price { get; set; }
			public int stock { get; set; }
		}

		/// <summary>
		/// With SelectedArticles null or empty, every matching synchronised article is returned.
		/// </summary>
		public static List<synchroArticle> GetSagIDArticleModifFamille(System.Collections.ObjectModel.ObservableCollection<Article> SelectedArticles = null)
		{
			try
			{
				// Supplies the Zaltalor database name and the flag that chooses between the two
				// paths.
				ConnectionInfos conn = new ConnectionInfos();
				List<synchroArticle> lstArticle = new List<synchroArticle>();
				// Inserted as "{db}..Table" so the query, although run on the Sage connection, can
				// reach the Zaltalor tables.
				string zaltalorDb = conn.ZaltalorDatabase;
				//Retour les articles qui sont synchro avec le catalogue, avec le prix et le stock
				string reqSync = $@"SELECT PA.Art_Id, PAM.PRICE, PAM.STOCK FROM { (global::ZALTALOR.Core.Global.prefixtableSage) }F_ARTICLE FA
                            INNER JOIN {zaltalorDb}..Article PA ON PA.Sag_Id = FA.cbMarq
                            FULL OUTER JOIN {zaltalorDb}..ArticleModifSpSage as PAM ON FA.FA_CodeFamille = PAM.FA_CODEFAMILLE
                            WHERE FA.FA_CodeFamille IN (SELECT FF.FA_CodeFamille FROM { (global::ZALTALOR.Core.Global.prefixtableSage) }F_FAMILLE FF
                                                        INNER JOIN {zaltalorDb}..ArticleModifSpSage PAM ON FF.FA_CodeFamille = PAM.FA_CODEFAMILLE
                                                        WHERE PAM.FA_CODEFAMILLE IS NOT NULL)
                            AND PA.Sag_ID IS NOT NULL AND PA.Art_Sync = 1
                            UNION
                            SELECT PA.Art_Id, PAM.PRICE, PAM.STOCK FROM { (global::ZALTALOR.Core.Global.prefixtableSage) }F_ARTICLE FA
                            INNER JOIN {zaltalorDb}..Article PA ON PA.Sag_Id = FA.cbMarq
                            FULL OUTER JOIN {zaltalorDb}..ArticleModifSpSage as PAM ON PA.Art_Ref = PAM.AR_REF
                            WHERE FA.AR_Ref IN (SELECT PAM.AR_Ref FROM {zaltalorDb}..ArticleModifSpSage PAM
                                                WHERE PAM.AR_REF IS NOT NULL)
                            AND PA.Sag_ID IS NOT NULL AND PA.Art_Sync = 1";

				// Without a selection every matched article is returned; otherwise only the selected ones.
				List<int> ListIdSelected = new List<int>();
				if (SelectedArticles != null)
				{
					foreach (Article art in SelectedArticles)
					{
						ListIdSelected.Add(art.Art_Id);
					}
				}

				// Same instance: the joined query runs directly on the Sage database.
				if (conn.SageAndZaltalorOnSameInstance)
				{
					using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
					{
						cnn.Open();
						using (SqlCommand cmd = Global.CreateCommandWithTimeout(reqSync, cnn))
						using (SqlDataReader Reader = cmd.ExecuteReader())
						{
							// Filtering happens after the rows are read, and UNION has already
							// removed exact duplicate rows.
							if (ListIdSelected.Count > 0)
							{
								while (Reader.Read())
								{
									synchroArticle synchroarticle = new synchroArticle
									{
										art_id = (int)Reader["Art_Id"],
										price = Reader.IsDBNull(Reader.GetOrdinal("PRICE")) ? 0 : (int)Reader["PRICE"],
										stock = Reader.IsDBNull(Reader.GetOrdinal("STOCK")) ? 0 : (int)Reader["STOCK"]
									};

									if (ListIdSelected.Contains(synchroarticle.art_id))
									{
										lstArticle.Add(synchroarticle);
									}
								}
							}
							else
							{
								while (Reader.Read())
								{
									lstArticle.Add(new synchroArticle
									{
										art_id = (int)Reader["Art_Id"],
										price = Reader.IsDBNull(Reader.GetOrdinal("PRICE")) ? 0 : (int)Reader["PRICE"],
										stock = Reader.IsDBNull(Reader.GetOrdinal("STOCK")) ? 0 : (int)Reader["STOCK"]
									});
								}
							}
						}
					}
					return lstArticle;
				}

				// Different instances: the join is rebuilt in memory.
				return GetSagIDArticleModifFamilleCrossInstance(ListIdSelected);
			}
			catch (Exception)
			{
				// Any failure, including a connection error, returns null instead of an empty
				// list, so callers must handle both.
				return null;
			}
		}

		/// <summary>
		/// Only non-NULL, non-empty customer numbers are counted. A failure
		/// while reading returns false, but a failure opening the connection or running the query
		/// propagates, since both sit outside the try.
		/// </summary>
		public static bool ExistCTNum()
		{
			bool result = false;
			int cpt = 0;

			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT Count(CT_NUM) as 'count' FROM ArticleModifSpSage WHERE CT_NUM != ''", cnn))
				{
					using (SqlDataReader Reader = cmd.ExecuteReader())
					{
						try
						{
							if (Reader.Read())
							{
								// COUNT always returns one int row, so on an empty table cpt
								// becomes 0 and the result is false.
								cpt = (int)Reader["count"];
							}

							if (cpt > 0)
							{
								result = true;
							}
							return result;
						}
						catch (Exception)
						{
							return false;
						}
					}
				}
			}
		}

		/// <summary>
		/// AR_REF and FA_CODEFAMILLE use "as string", so DBNull becomes null; CT_NUM is cast
		/// directly, in line with its non-null mapping. The reader must expose all three columns.
		/// </summary>
		public static ArticleModifSpSage Construct(SqlDataReader reader)
		{
			return new ArticleModifSpSage
			{
				AR_REF = reader["AR_REF"] as string,
				FA_CODEFAMILLE = reader["FA_CODEFAMILLE"] as string,
				CT_NUM = (string)reader["CT_NUM"]
			};
		}
	}
}
