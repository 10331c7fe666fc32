/*
 * Keeps the local Address link table, where each row pairs a Pre_Id with a Sag_Id and stamps it
 * with Add_Date, and reads and writes it with hand-written SQL through SqlClient. Every method
 * opens its own connection from the ZALTALORConnectionString setting and disposes it before
 * returning, so the methods share no state and can be called in any order. Writes find a row by
 * the pair of ids. Reads look up by either id alone and turn each row into an object through
 * Construct.
 */
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
  [Table(Name = "Address")]
  public class Address
  {
    #region Champs ZaltaLor

    /// <summary>
    /// Pre_Id and Sag_Id together form the mapped primary key, so one Pre_Id may appear beside
    /// several Sag_Id values and the reverse.
    /// </summary>
    [Column(Name = "Pre_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
    public int Pre_Id { get; set; }

    [Column(Name = "Sag_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
    public int Sag_Id { get; set; }

    /// <summary>
    /// Add_Date is the only column outside the key, which is why Save can change nothing else.
    /// </summary>
    [Column(Name = "Add_Date", DbType = "datetime", CanBeNull = false)]
    public DateTime Add_Date { get; set; }

    #endregion

    #region Accès données

    /// <summary>
    /// Writes the current property values as a new row. Add_Date must be set first: the default
    /// DateTime.MinValue lies before 1753, outside the SQL datetime range, and the insert would
    /// fail.
    /// </summary>
    public void Add()
    {
      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();

        string query = "INSERT INTO Address(" +
                       "Pre_Id, " +
                       "Sag_Id, " +
                       "Add_Date) " +
                       "VALUES (@Pre_Id, @Sag_Id, @Add_Date)";

        using (SqlCommand command = Core.Global.CreateCommandWithTimeout(query, connection))
        {
          command.Parameters.AddWithValue("@Pre_Id", Pre_Id);
          command.Parameters.AddWithValue("@Sag_Id", Sag_Id);
          command.Parameters.AddWithValue("@Add_Date", Add_Date);
          command.ExecuteNonQuery();
        }
      }
    }

    /// <summary>
    /// Rewrites only Add_Date for the row matching both ids. If no row matches, the UPDATE touches
    /// nothing, and because the affected-row count from ExecuteNonQuery is dropped, the caller is
    /// not told.
    /// </summary>
    public void Save()
    {
      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();

        string query = "UPDATE Address SET " +
                       "Add_Date = @Add_Date " +
                       "WHERE Pre_Id = @Pre_Id AND Sag_Id = @Sag_Id";

        using (SqlCommand command = Core.Global.CreateCommandWithTimeout(query, connection))
        {
          command.Parameters.AddWithValue("@Add_Date", Add_Date);
          command.Parameters.AddWithValue("@Pre_Id", Pre_Id);
          command.Parameters.AddWithValue("@Sag_Id", Sag_Id);
          command.ExecuteNonQuery();
        }
      }
    }

    /// <summary>
    /// Removes only the row matching both ids. Rows that share just one of the ids stay.
    /// </summary>
    public void Delete()
    {
      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();

        string query = "DELETE FROM Address WHERE " +
                       "Pre_Id = @Pre_Id AND Sag_Id = @Sag_Id";

        using (SqlCommand command = Core.Global.CreateCommandWithTimeout(query, connection))
        {
          command.Parameters.AddWithValue("@Pre_Id", Pre_Id);
          command.Parameters.AddWithValue("@Sag_Id", Sag_Id);
          command.ExecuteNonQuery();
        }
      }
    }

    /// <summary>
    /// Looks up by Sag_Id alone and returns null when no row matches. With several matches TOP 1
    /// keeps one, and since the query sets no ORDER BY, the server picks which.
    /// </summary>
    public static Address ReadSage(int Sag_Id)
    {
      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();

        string query = "SELECT TOP 1 * FROM Address WHERE Sag_Id = @Sag_Id";

        using (SqlCommand command = Core.Global.CreateCommandWithTimeout(query, connection))
        {
          command.Parameters.AddWithValue("@Sag_Id", Sag_Id);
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
    /// Returns every row with this Sag_Id, and an empty list rather than null when none exists,
    /// unlike ReadSage.
    /// </summary>
    public static IEnumerable<Address> ReadListeSage(int Sag_Id)
    {
      List<Address> liste = new List<Address>();

      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();
        string query = "SELECT * FROM Address WHERE Sag_Id = @Sag_Id";

        using (SqlCommand command = Core.Global.CreateCommandWithTimeout(query, connection))
        {
          command.Parameters.AddWithValue("@Sag_Id", Sag_Id);
          using (SqlDataReader reader = command.ExecuteReader())
          {
            while (reader.Read())
            {
              liste.Add(Construct(reader));
            }
          }
        }
      }
      return liste;
    }

    /// <summary>
    /// Mirror of ReadSage keyed on Pre_Id: null when absent, and an unordered pick when several
    /// rows share the id.
    /// </summary>
    public static Address ReadPrestashop(int Pre_Id)
    {
      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();

        string query = "SELECT TOP 1 * FROM [Address] WHERE Pre_Id = @Pre_Id";

        using (SqlCommand command = Core.Global.CreateCommandWithTimeout(query, connection))
        {
          command.Parameters.AddWithValue("@Pre_Id", Pre_Id);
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
    /// Gathers the Pre_Id of every row into a set, so repeats collapse: rows (5, 10) and (5, 11)
    /// yield {5}.
    /// </summary>
    public static HashSet<int> ListPreIds()
    {
      HashSet<int> retour = new HashSet<int>();

      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();

        string query = "SELECT Pre_Id FROM Address";

        using (SqlCommand command = Core.Global.CreateCommandWithTimeout(query, connection))
        using (SqlDataReader reader = command.ExecuteReader())
        {
          while (reader.Read())
          {
            retour.Add((int)reader["Pre_Id"]);
          }
        }
      }
      return retour;
    }

    /// <summary>
    /// Copies the reader's current row by column name, so the caller must already have advanced it
    /// with Read. A NULL in any of the three columns would make its cast throw
    /// InvalidCastException.
    /// </summary>
    public static Address Construct(SqlDataReader reader)
    {
      return new Address()
      {
        Add_Date = (DateTime)reader["Add_Date"],
        Pre_Id = (int)reader["Pre_Id"],
        Sag_Id = (int)reader["Sag_Id"]
      };
    }

    #endregion
  }
}
