/*
 * Maps Attachment rows (stored file name, original file name, MIME type, label and description)
 * that belong to an article and may also carry Pre_Id and Sag_Id, and handles their persistence.
 * Instance methods insert, update or delete this object's row, and static readers return one
 * attachment, a list per article, or the sets of Art_Id and Pre_Id values present; every row is
 * turned into an object by Construct. Each database call opens its own connection from the
 * settings. GetMimeType reads the Windows registry, and EraseFile deletes the stored file under
 * the configured attachment root, which Delete does not touch.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using Microsoft.Win32;

namespace ZALTALOR.Model.Local
{
	[TableAttribute(Name = "Attachment")]
	public class Attachment
	{
		/// <summary>
		/// The database assigns this value; Add does not read it back.
		/// </summary>
		[ColumnAttribute(Name = "Att_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
		public int Att_Id { get; set; }

		/// <summary>
		/// The stored file name that EraseFile joins to RootAttachment.
		/// </summary>
		[ColumnAttribute(Name = "Att_File", DbType = "varchar(40)", CanBeNull = false)]
		public string Att_File { get; set; }

		[ColumnAttribute(Name = "Att_FileName", DbType = "varchar(128)", CanBeNull = false)]
		public string Att_FileName { get; set; }

		[ColumnAttribute(Name = "Att_Mime", DbType = "varchar(128)", CanBeNull = false)]
		public string Att_Mime { get; set; }

		[ColumnAttribute(Name = "Att_Name", DbType = "varchar(32)", CanBeNull = false)]
		public string Att_Name { get; set; }

		[ColumnAttribute(Name = "Att_Description", DbType = "text", CanBeNull = true)]
		public string Att_Description { get; set; }

		[ColumnAttribute(Name = "Art_Id", DbType = "int", CanBeNull = false)]
		public int Art_Id { get; set; }

		[ColumnAttribute(Name = "Pre_Id", DbType = "int", CanBeNull = true)]
		public int? Pre_Id { get; set; }

		[ColumnAttribute(Name = "Sag_Id", DbType = "int", CanBeNull = true)]
		public int? Sag_Id { get; set; }

		/// <summary>
		/// After Add returns, Att_Id still holds its earlier value, so Save or Delete on the same
		/// object need the row to be read again first.
		/// </summary>
		public void Add()
		{
			try
			{
				using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
				{
					cnn.Open();
					// The integer ids go straight into the SQL text, with a null becoming the
					// literal NULL; for example, Art_Id 42, Pre_Id null and Sag_Id 7 end in "42,
					// NULL, 7)". String fields are parameters, and a null one is sent as an empty
					// string.
					using (SqlCommand cmd = Global.CreateCommandWithTimeout("INSERT INTO Attachment(Att_File, Att_FileName, Att_Mime, Att_Name, Att_Description, Art_Id, Pre_Id, Sag_Id)" + String.Format(" VALUES(@Att_File, @Att_FileName, @Att_Mime, @Att_Name, @Att_Description, {0},",
						Art_Id) + " " + (Pre_Id != null ? String.Format("{0}", Pre_Id) : "NULL") + ", " + (Sag_Id != null ? String.Format("{0}", Sag_Id) : "NULL") + ")", cnn))
					{
						cmd.Parameters.AddWithValue("@Att_File", Att_File ?? string.Empty);
						cmd.Parameters.AddWithValue("@Att_FileName", Att_FileName ?? string.Empty);
						cmd.Parameters.AddWithValue("@Att_Mime", Att_Mime ?? string.Empty);
						cmd.Parameters.AddWithValue("@Att_Name", Att_Name ?? string.Empty);
						cmd.Parameters.AddWithValue("@Att_Description", Att_Description ?? string.Empty);
						cmd.ExecuteNonQuery();
					}
				}
			}
			catch (Exception e) { Core.Log.WriteLogError(e, false); }
		}

		/// <summary>
		/// Unlike Add, this has no catch, so errors reach the caller; if no row has this Att_Id,
		/// nothing is updated and no error is raised.
		/// </summary>
		public void Save()
		{
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("UPDATE Attachment SET Att_File = @Att_File, Att_FileName = @Att_FileName," + String.Format(" Att_Mime = @Att_Mime, Att_Name = @Att_Name, Att_Description = @Att_Description, Art_Id = {0},",
						Art_Id) + String.Format(" Pre_Id = {0}, Sag_Id = {1} WHERE Att_Id = {2}", Pre_Id != null ? String.Format("{0}", Pre_Id) : "NULL", Sag_Id != null ? String.Format("{0}", Sag_Id) : "NULL", Att_Id), cnn))
				{
					cmd.Parameters.AddWithValue("@Att_File", Att_File ?? string.Empty);
					cmd.Parameters.AddWithValue("@Att_FileName", Att_FileName ?? string.Empty);
					cmd.Parameters.AddWithValue("@Att_Mime", Att_Mime ?? string.Empty);
					cmd.Parameters.AddWithValue("@Att_Name", Att_Name ?? string.Empty);
					cmd.Parameters.AddWithValue("@Att_Description", Att_Description ?? string.Empty);
					cmd.ExecuteNonQuery();
				}
			}
		}

		public void Delete()
		{
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				// Removes only the row; the file on disk stays until EraseFile is called.
				using (SqlCommand cmd = Global.CreateCommandWithTimeout(String.Format("DELETE FROM Attachment WHERE Att_Id = {0}", Att_Id), cnn)) { cmd.ExecuteNonQuery(); }
			}
		}

		public static Attachment ReadAttachment(int Att_Id)
		{
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				using (SqlCommand cmd = Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 * FROM Attachment WHERE Att_Id = {0}", Att_Id), cnn))
				{
					using (SqlDataReader Reader = cmd.ExecuteReader())
					{
						if (Reader.Read())
						{
							return Construct(Reader);
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// If several rows share this pair, TOP 1 without ORDER BY returns any one of them.
		/// </summary>
		public static Attachment ReadPre_IdArt_Id(int Pre_Id, int Art_Id)
		{
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();

				using (SqlCommand cmd = Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 * FROM Attachment WHERE Pre_Id = {0} AND Art_Id = {1}", Pre_Id, Art_Id), cnn))
				{
					using (SqlDataReader Reader = cmd.ExecuteReader())
					{
						if (Reader.Read())
						{
							return Construct(Reader);
						}
					}
				}
			}
			return null;
		}

		public static List<Attachment> ListArticle(int Art_Id)
		{
			List<Attachment> lstAttachment = new List<Attachment>();

			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();

				using (SqlCommand cmd = Global.CreateCommandWithTimeout(String.Format("SELECT * FROM Attachment WHERE Art_Id = {0}", Art_Id), cnn))
				{
					using (SqlDataReader Reader = cmd.ExecuteReader())
					{
						while (Reader.Read())
						{
							lstAttachment.Add(Construct(Reader));
						}
					}
				}
			}
			return lstAttachment;
		}

		/// <summary>
		/// Returns true as soon as one row with this stored name exists; a null argument is looked
		/// up as an empty string.
		/// </summary>
		public static bool ExistFile(string Att_File)
		{
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();

				using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM Attachment WHERE Att_File = @Att_File", cnn))
				{
					cmd.Parameters.AddWithValue("@Att_File", Att_File ?? string.Empty);
					using (SqlDataReader Reader = cmd.ExecuteReader())
					{
						if (Reader.Read())
						{
							if (Reader.HasRows)
								return true;
						}
					}
				}
			}
			return false;
		}

		public static Attachment ReadFileArticle(string Att_FileName, int Art_Id)
		{
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				// Att_FileName is a parameter while Art_Id is formatted into the text.
				using (SqlCommand cmd = Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 * FROM Attachment WHERE Att_FileName = @Att_FileName AND Art_Id = {0}", Art_Id), cnn))
				{
					cmd.Parameters.AddWithValue("@Att_FileName", Att_FileName ?? string.Empty);
					using (SqlDataReader Reader = cmd.ExecuteReader())
					{
						if (Reader.Read())
						{
							return Construct(Reader);
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns every Art_Id that has at least one attachment, with duplicates collapsed by the
		/// set.
		/// </summary>
		public static HashSet<int> ListIDArticleNotSync()
		{
			HashSet<int> lstart = new HashSet<int>();
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT Art_Id FROM Attachment", cnn))
				{
					using (SqlDataReader Reader = cmd.ExecuteReader())
					{
						while (Reader.Read())
						{
							lstart.Add((int)Reader["Art_Id"]);
						}
					}
				}
			}
			return lstart;
		}

		public static HashSet<int> ListPre_Id()
		{
			HashSet<int> lst = new HashSet<int>();
			using (SqlConnection cnn = new SqlConnection(global::ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
			{
				cnn.Open();
				// Pre_Id is nullable, so NULL rows are excluded before the int cast.
				using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT Pre_Id FROM Attachment WHERE Pre_Id IS NOT NULL", cnn))
				{
					using (SqlDataReader Reader = cmd.ExecuteReader())
					{
						while (Reader.Read())
						{
							lst.Add((int)Reader["Pre_Id"]);
						}
					}
				}
			}
			return lst;
		}

		/// <summary>
		/// Columns are read by name, so the query must return all of them, as SELECT * does; only
		/// Pre_Id and Sag_Id are checked for NULL.
		/// </summary>
		public static Attachment Construct(SqlDataReader reader)
		{
			return new Attachment
			{
				Art_Id = (int)reader["Art_Id"],
				Att_Description = (string)reader["Att_Description"],
				Att_File = (string)reader["Att_File"],
				Att_FileName = (string)reader["Att_FileName"],
				Att_Id = (int)reader["Att_Id"],
				Att_Mime = (string)reader["Att_Mime"],
				Att_Name = (string)reader["Att_Name"],
				Pre_Id = reader.IsDBNull(reader.GetOrdinal("Pre_Id")) ? default(int?) : (int)reader["Pre_Id"],
				Sag_Id = reader.IsDBNull(reader.GetOrdinal("Sag_Id")) ? default(int?) : (int)reader["Sag_Id"]
			};
		}

		/// <summary>
		/// The extension is lower-cased and looked up as a key under HKEY_CLASSES_ROOT, such as
		/// ".pdf", whose "Content Type" value is returned when present. A missing key or value, or
		/// any exception, leaves "application/unknown"; exceptions are mailed, not thrown.
		/// </summary>
		public string GetMimeType(string fileName)
		{
			string mimeType = "application/unknown";
			try
			{
				string ext = Path.GetExtension(fileName).ToLower();
				RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(ext);
				if (regKey != null && regKey.GetValue("Content Type") != null)
					mimeType = regKey.GetValue("Content Type").ToString();
			}
			catch (Exception err)
			{
				Core.Error.SendMailError("System MIME Error : " + err.ToString());
			}
			return mimeType;
		}

		/// <summary>
		/// Shows the short label rather than the file name.
		/// </summary>
		public override string ToString()
		{
			return Att_Name;
		}

		public void EraseFile()
		{
			try
			{
				// The path is built twice from the current configuration; a missing file is
				// skipped, and any error is mailed rather than thrown.
				if (File.Exists(Path.Combine(global::ZALTALOR.Core.Global.GetConfig().Folders.RootAttachment, Att_File)))
					File.Delete(Path.Combine(global::ZALTALOR.Core.Global.GetConfig().Folders.RootAttachment, Att_File));
			}
			catch (Exception err)
			{
				Core.Error.SendMailError(err.ToString());
			}
		}
	}
}
