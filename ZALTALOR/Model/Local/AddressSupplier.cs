/*
 * Keeps the local AddressSupplier link table, where each row ties a Pre_Id to a Sag_Id with an
 * Add_Date, and reads and writes it with hand-written SQL through SqlClient. The code matches
 * Address line for line, differing only in the table name. Each call opens and disposes its own
 * connection from ZALTALORConnectionString, so no state carries between calls and no call order is
 * required. Add, Save and Delete address one row by both ids, while the Read methods and
 * ListPreIds search by a single id and build objects through Construct.
 */
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
  [Table(Name = "AddressSupplier")]
  public class AddressSupplier
  {
    #region Champs ZaltaLor

    /// <summary>
    /// Pre_Id and Sag_Id are mapped as a composite primary key, so either id on its own may repeat
    /// across rows.
    /// </summary>
    [Column(Name = "Pre_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
    public int Pre_Id { get; set; }

    [Column(Name = "Sag_Id", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
    public int Sag_Id { get; set; }

    /// <summary>
    /// Add_Date is the one non-key column and the only value Save updates.
    /// </summary>
    [Column(Name = "Add_Date", DbType = "datetime", CanBeNull = false)]
    public DateTime Add_Date { get; set; }

    #endregion

    #region Accès données

    /// <summary>
    /// Inserts the property values as a new row. Set Add_Date beforehand, because
    /// DateTime.MinValue, the default, falls outside the SQL datetime range and the insert would be
    /// rejected.
    /// </summary>
    public void Add()
    {
      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();

        string query = "INSERT INTO AddressSupplier(" +
                       "Pre_Id, " +
                       "Sag_Id, " +
                       "Add_Date) " +
                       "VALUES(@Pre_Id, @Sag_Id, @Add_Date)";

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
    /// Updates Add_Date on the row matching both ids. The row count from ExecuteNonQuery is
    /// discarded, so a pair with no row passes silently.
    /// </summary>
    public void Save()
    {
      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();

        string query = "UPDATE AddressSupplier SET " +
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
    /// Deletes exactly the row with this id pair and leaves rows that match only one id.
    /// </summary>
    public void Delete()
    {
      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();

        string query = "DELETE FROM AddressSupplier WHERE " +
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
    /// Searches by Sag_Id only. It returns null if nothing matches, and otherwise one row, chosen
    /// by the server because the query has no ORDER BY.
    /// </summary>
    public static AddressSupplier ReadSage(int Sag_Id)
    {
      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();

        string query = "SELECT TOP 1 * FROM AddressSupplier WHERE Sag_Id = @Sag_Id";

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
    /// Lists all rows for the Sag_Id. An empty result gives an empty list, not null, so callers can
    /// iterate without a check.
    /// </summary>
    public static IEnumerable<AddressSupplier> ReadListeSage(int Sag_Id)
    {
      List<AddressSupplier> liste = new List<AddressSupplier>();

      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();

        string query = "SELECT * FROM AddressSupplier WHERE Sag_Id = @Sag_Id";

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
    /// Same lookup as ReadSage but on Pre_Id, with the same null result for no match and the same
    /// unordered choice among several.
    /// </summary>
    public static AddressSupplier ReadPrestashop(int Pre_Id)
    {
      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();

        string query = "SELECT TOP 1 * FROM AddressSupplier WHERE Pre_Id = @Pre_Id";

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
    /// Reads the Pre_Id column of the whole table into a set, merging duplicates: rows (7, 2) and
    /// (7, 9) give {7}.
    /// </summary>
    public static HashSet<int> ListPreIds()
    {
      HashSet<int> retour = new HashSet<int>();

      using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
      {
        connection.Open();

        string query = "SELECT Pre_Id FROM AddressSupplier";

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
    /// Builds an object from the row the reader currently points at, so Read must have returned
    /// true. A NULL in Add_Date, Pre_Id or Sag_Id fails the cast with InvalidCastException.
    /// </summary>
    public static AddressSupplier Construct(SqlDataReader reader)
    {
      return new AddressSupplier()
      {
        Add_Date = (DateTime)reader["Add_Date"],
        Pre_Id = (int)reader["Pre_Id"],
        Sag_Id = (int)reader["Sag_Id"]
      };
    }

    #endregion
  }
}
