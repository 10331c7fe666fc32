/*
 * Persists and loads column-mapping rows of the CustomerCustomField table, building SQL text by
 * hand and opening a new SqlConnection for each call. Add inserts a row and then reads its
 * identity back into Cuc_Id. Save and Delete address the row by that Cuc_Id, so Add or Read has to
 * supply the key before they reach a stored row. List, ListPrestashop, ListSage and Read all pass
 * each result row to Construct, which turns database nulls into null strings or a zero
 * Cuc_Direction. Add logs and swallows every failure and Save logs a failing UPDATE, while Delete,
 * the list methods and Read let exceptions reach the caller.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Model.Prestashop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    [Table("CustomerCustomField")]
    public class CustomerCustomField : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// The database generates this key. A new object holds 0 here until Add reads the generated
        /// value back or Construct copies it from a row.
        /// </summary>
        [Column(Name = "Cuc_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int Cuc_Id { get; set; }

        [Column(Name = "Cuc_ColonnePrestashop", DbType = "varchar(max)", CanBeNull = true)]
        public string Cuc_ColonnePrestashop { get; set; }

        [Column(Name = "Cuc_ColonneSage", DbType = "varchar(max)", CanBeNull = true)]
        public string Cuc_ColonneSage { get; set; }

        /// <summary>
        /// The mapping declares this column nullable but the property is an int, so Construct maps
        /// a database null to 0. ListPrestashop takes rows with 2 or 3 and ListSage takes rows with
        /// 1 or 3, so a row with 3 appears in both lists and a row with 0 in neither.
        /// </summary>
        [Column(Name = "Cuc_Direction", DbType = "int", CanBeNull = true)]
        public int Cuc_Direction { get; set; }

        [Column(Name = "Cuc_ValeurSi", DbType = "varchar(max)", CanBeNull = true)]
        public string Cuc_ValeurSi { get; set; }

        public void Add()
        {
            try
            {
                using (SqlConnection cnx = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
                {
                    cnx.Open();
                    // The three strings go inside quotes after passing through
                    // Global.EscapeSqlString, and Cuc_Direction is written as a bare number.
                    using (SqlCommand myCommand = Global.CreateCommandWithTimeout(string.Format("INSERT INTO CustomerCustomField (Cuc_ColonnePrestashop, Cuc_ColonneSage, Cuc_Direction, Cuc_ValeurSi)\r\n                     VALUES ('{0}', '{1}', {2}, '{3}')", Global.EscapeSqlString(Cuc_ColonnePrestashop), Global.EscapeSqlString(Cuc_ColonneSage), Cuc_Direction, Global.EscapeSqlString(Cuc_ValeurSi)), cnx, 60))
                    {
                        myCommand.ExecuteNonQuery();
                    }
                    // The INSERT does not return the identity, so the new row is found again by
                    // matching all four values and taking the highest Cuc_Id. Example: if rows 5
                    // and 9 already hold the same four values and this insert creates row 12,
                    // ORDER BY Cuc_Id Desc returns 12.
                    using (SqlCommand selectCommand = Global.CreateCommandWithTimeout(string.Format("SELECT TOP 1 Cuc_Id FROM CustomerCustomField WHERE Cuc_ColonnePrestashop = '{0}'\r\n                     AND Cuc_ColonneSage = '{1}' AND Cuc_Direction = {2} AND Cuc_ValeurSi = '{3}'  \r\n                     ORDER BY Cuc_Id Desc", Global.EscapeSqlString(Cuc_ColonnePrestashop), Global.EscapeSqlString(Cuc_ColonneSage), Cuc_Direction, Global.EscapeSqlString(Cuc_ValeurSi)), cnx, 60))
                    {
                        using (SqlDataReader myReader = selectCommand.ExecuteReader())
                        {
                            // If nothing matches, Cuc_Id keeps whatever value it had before Add
                            // was called.
                            if (myReader.Read())
                            {
                                Cuc_Id = (int)myReader["Cuc_Id"];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in opening, inserting or reading back are all logged and swallowed. A
                // failed Add shows only in Cuc_Id not being updated.
                Log.WriteLogError(ex, false);
            }
        }

        public void Save()
        {
            using (SqlConnection cnx = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                // Open sits outside the try, so a connection failure propagates to the caller,
                // while a failing UPDATE is only logged.
                cnx.Open();
                try
                {
                    // The row is matched on Cuc_Id only. If no row carries this Cuc_Id, the UPDATE
                    // changes nothing and raises no error.
                    using (SqlCommand myCommand = Global.CreateCommandWithTimeout("UPDATE CustomerCustomField SET Cuc_ColonnePrestashop = '" + Global.EscapeSqlString(Cuc_ColonnePrestashop) + "', Cuc_ColonneSage = '" + Global.EscapeSqlString(Cuc_ColonneSage) + "', Cuc_ValeurSi = '" + Global.EscapeSqlString(Cuc_ValeurSi) + "', " + string.Format(" Cuc_Direction = {0} WHERE Cuc_Id = {1}", Cuc_Direction, Cuc_Id), cnx, 60))
                    {
                        myCommand.ExecuteNonQuery();
                    }

                }
                catch (Exception ex)
                {
                    Log.WriteLogError(ex, false);
                }
               
            }
        }

        public void Delete()
        {
            using (SqlConnection cnx = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();
                // There is no try/catch here, so connection and command failures reach the caller.
                // Deleting an unknown Cuc_Id removes nothing and is not reported.
                using (SqlCommand myCommand = Global.CreateCommandWithTimeout(string.Format("DELETE FROM CustomerCustomField WHERE Cuc_Id = {0}", Cuc_Id), cnx, 60))
                {
                    myCommand.ExecuteNonQuery();
                }
            }

        }
        /// <summary>
        /// Returns every row in the order the server yields them, since no ORDER BY is given. An
        /// empty table gives an empty list, never null.
        /// </summary>
        public static List<CustomerCustomField> List()
        {
            List<CustomerCustomField> retour = new List<CustomerCustomField>();

            using (SqlConnection cnx = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();

                using (SqlCommand myCommandd = Global.CreateCommandWithTimeout(String.Format("SELECT * FROM CustomerCustomField"), cnx, 60))
                {
                    // Open Reader
                    using (SqlDataReader myReader = myCommandd.ExecuteReader())
                    {
                        // Process with Reader
                        CustomerCustomField o;
                        while (myReader.Read())
                        {
                            o = Construct(myReader);
                            retour.Add(o);
                        }
                    }
                }
            }

            return retour;
        }
        public static List<CustomerCustomField> ListPrestashop()
        {
            List<CustomerCustomField> retour = new List<CustomerCustomField>();

            using (SqlConnection cnx = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();

                using (SqlCommand myCommandd = Global.CreateCommandWithTimeout(String.Format("SELECT * FROM CustomerCustomField WHERE Cuc_Direction = 2 OR Cuc_Direction = 3"), cnx, 60))
                {
                    // Open Reader
                    using (SqlDataReader myReader = myCommandd.ExecuteReader())
                    {
                        // Process with Reader
                        CustomerCustomField o;
                        while (myReader.Read())
                        {
                            o = Construct(myReader);
                            retour.Add(o);
                        }
                    }
                }
            }

            return retour;
        }
        public static List<CustomerCustomField> ListSage()
        {
            List<CustomerCustomField> retour = new List<CustomerCustomField>();

            using (SqlConnection cnx = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();

                using (SqlCommand myCommandd = Global.CreateCommandWithTimeout(String.Format("SELECT * FROM CustomerCustomField WHERE Cuc_Direction = 1 OR Cuc_Direction = 3"), cnx, 60))
                {
                    // Open Reader
                    using (SqlDataReader myReader = myCommandd.ExecuteReader())
                    {
                        // Process with Reader
                        CustomerCustomField o;
                        while (myReader.Read())
                        {
                            o = Construct(myReader);
                            retour.Add(o);
                        }
                    }
                }
            }

            return retour;
        }

        /// <summary>
        /// Returns null when no row has this Cuc_Id. The early return inside the using blocks still
        /// disposes the reader, command and connection.
        /// </summary>
        public static CustomerCustomField Read(int Cuc_Id)
        {
            using (SqlConnection cnx = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();
                using (SqlCommand myCommand = Global.CreateCommandWithTimeout(string.Format("SELECT TOP 1 * FROM CustomerCustomField WHERE Cuc_Id = {0}", Cuc_Id), cnx, 60))
                {
                    using (SqlDataReader data = myCommand.ExecuteReader())
                    {
                        if (data.Read())
                        {
                            return Construct(data);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Expects the reader to be positioned on a row holding all five columns. The nullable ones
        /// are tested with IsDBNull first, while Cuc_Id is cast directly.
        /// </summary>
        public static CustomerCustomField Construct(SqlDataReader reader)
        {
            return new CustomerCustomField
            {
                Cuc_ColonnePrestashop = reader.IsDBNull(reader.GetOrdinal("Cuc_ColonnePrestashop"))
                    ? null : (String)reader["Cuc_ColonnePrestashop"],
                Cuc_Id = (int)reader["Cuc_Id"],
                Cuc_ColonneSage = reader.IsDBNull(reader.GetOrdinal("Cuc_ColonneSage"))
                    ? null : (String)reader["Cuc_ColonneSage"],
                Cuc_Direction = reader.IsDBNull(reader.GetOrdinal("Cuc_Direction"))
                    ? 0 : (int)reader["Cuc_Direction"],
                Cuc_ValeurSi = reader.IsDBNull(reader.GetOrdinal("Cuc_ValeurSi"))
                    ? null : (String)reader["Cuc_ValeurSi"],
            };
        }

        #region INotifyPropertyChanging and INotifyPropertyChanged Members
        /// <summary>
        /// A single shared instance with an empty property name is reused for every
        /// PropertyChanging raise instead of allocating new args each time.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        public CustomerCustomField() { }

    }
}
