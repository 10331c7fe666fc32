/*
 * Maps the Employee_Collaborateur table, which pairs a Sage_CO_No key with an IdEmployee, and
 * reads and writes it through formatted SQL on a new SqlConnection per call. The database does not
 * generate Sage_CO_No, so Add must be given it, and Save and Delete use it to find the row. List
 * and ReadCollaborateur pass result rows to Construct. No method here catches exceptions, so
 * connection and SQL errors reach the caller.
 */
using LinqToDB.Mapping;
using MySqlConnector;
using ZALTALOR.Core;
using ZALTALOR.Model.Prestashop;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    [Table("Employee_Collaborateur")]
    public class Employee_Collaborateur
    {
        [Column(Name="Sage_CO_No",DbType ="int", IsPrimaryKey =true, CanBeNull =false)]
        public int Sage_CO_No { get; set; }

        [Column(Name = "IdEmployee", DbType = "int", CanBeNull = false)]
        public int IdEmployee { get; set; }

        public void Add()
        {
            using (SqlConnection cnx = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();
                // Both values are written as plain integers, and the caller supplies the key
                // Sage_CO_No itself.
                using (SqlCommand myCommand = Global.CreateCommandWithTimeout(String.Format("INSERT INTO Employee_Collaborateur(Sage_CO_No, IdEmployee) VALUES({0}, {1})", Sage_CO_No, IdEmployee), cnx, 60))
                {
                    myCommand.ExecuteNonQuery();
                }
            }
        }

        public void Save()
        {
            using (SqlConnection cnx = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();
                // Only IdEmployee can change. An unknown Sage_CO_No updates nothing and reports
                // nothing.
                using (SqlCommand myCommand = Global.CreateCommandWithTimeout(String.Format("UPDATE Employee_Collaborateur SET IdEmployee = {0} WHERE Sage_CO_No = {1}", IdEmployee, Sage_CO_No), cnx, 60))
                {
                    myCommand.ExecuteNonQuery();
                }
            }
        }

        public void Delete()
        {
            using (SqlConnection cnx = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();
                using (SqlCommand myCommand = Global.CreateCommandWithTimeout(String.Format("DELETE FROM Employee_Collaborateur WHERE Sage_CO_No = {0}", Sage_CO_No), cnx, 60))
                {
                    myCommand.ExecuteNonQuery();
                }
            }
            
        }
        /// <summary>
        /// Returns an empty list, not null, when the table has no rows. With no ORDER BY, rows come
        /// in whatever order the server returns.
        /// </summary>
        public static List<Employee_Collaborateur> List()
        {
            List<Employee_Collaborateur> retour = new List<Employee_Collaborateur>();

            using (SqlConnection cnx = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();

                using (SqlCommand myCommandd = Global.CreateCommandWithTimeout(String.Format("SELECT * FROM Employee_Collaborateur"), cnx, 60))
                {
                    // Open Reader
                    using (SqlDataReader myReader = myCommandd.ExecuteReader())
                    {
                        // Process with Reader
                        Employee_Collaborateur o;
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
        /// Returns the matching row, or null when no row has this Sage_CO_No.
        /// </summary>
        public static Employee_Collaborateur ReadCollaborateur(int Sage_CO_No)
        {
            using (SqlConnection cnx = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();
                using (SqlCommand myCommand = Global.CreateCommandWithTimeout(string.Format("SELECT TOP 1 * FROM Employee_Collaborateur WHERE Sage_CO_No = {0}", Sage_CO_No), cnx, 60))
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
        /// Both columns are cast straight to Int32, so a NULL in either column would throw
        /// InvalidCastException instead of becoming 0.
        /// </summary>
        public static Employee_Collaborateur Construct(SqlDataReader reader)
        {
            return new Employee_Collaborateur
            {
                Sage_CO_No = (Int32)reader["Sage_CO_No"],
                IdEmployee = (Int32)reader["IdEmployee"]
            };
        }

        public Employee_Collaborateur() { }

    }
}
