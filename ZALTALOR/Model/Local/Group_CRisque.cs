/*
 * Keeps, for each Sag_CRisque value, two group ids and a lock flag in the Group_CRisque table.
 * Add, Save and Delete pick their row by Sag_CRisque. List and ReadCRisque rebuild objects through
 * Construct. Each call opens and closes its own connection and builds its SQL text with
 * String.Format.
 */
using LinqToDB.Mapping;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "Group_CRisque")]
    public class Group_CRisque
    {
        /// <summary>
        /// Primary key; Save, Delete and ReadCRisque select the row by this value.
        /// </summary>
        [Column("Sag_CRisque", DbType = "int", CanBeNull = false, IsPrimaryKey = true)]
        public Int32 Sag_CRisque { get; set; }
        [Column("Grp_Pre_Id", DbType = "int", CanBeNull = false)]
        public Int32 Grp_Pre_Id { get; set; }
        [Column("Grp_PreId_Default", DbType = "int", CanBeNull = false)]
        public Int32 Grp_PreId_Default { get; set; }
        [Column("Grp_LockCondition", DbType = "bit", CanBeNull = false)]
        public bool Grp_LockCondition { get; set; }

        /// <summary>
        /// Writes the bool as 1 or 0. For example, Sag_CRisque 2, Grp_Pre_Id 3, default 3 and lock
        /// true give VALUES(2, 3, 3, 1).
        /// </summary>
        public void Add()
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout
                    ("INSERT INTO Group_CRisque(Sag_CRisque, Grp_Pre_Id, Grp_PreId_Default, Grp_LockCondition)" +
                    String.Format(" VALUES({0}, {1}, {2}, {3})", Sag_CRisque, Grp_Pre_Id, Grp_PreId_Default, Grp_LockCondition ? 1 : 0), SqlConnection))
                    SqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates only the three non-key columns; Sag_CRisque itself is never changed here. Moving
        /// a row to another key takes a Delete followed by an Add. No matching row means zero rows
        /// affected and no error.
        /// </summary>
        public void Save()
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout
                    (
                        String.Format("UPDATE Group_CRisque SET Grp_Pre_Id = {0}, Grp_PreId_Default = {1}, Grp_LockCondition = {2}", Grp_Pre_Id, Grp_PreId_Default, Grp_LockCondition ? 1 : 0) +
                        String.Format(" WHERE Sag_CRisque = {0}", Sag_CRisque), 
                        SqlConnection
                    )
                ) 
                    SqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the row keyed by Sag_CRisque; a missing row leaves the table unchanged.
        /// </summary>
        public void Delete()
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout(String.Format("DELETE FROM Group_CRisque WHERE Sag_CRisque = {0}", Sag_CRisque), SqlConnection))
                    SqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns every row, or an empty list for an empty table.
        /// </summary>
        public static List<Group_CRisque> List()
        {
            List<Group_CRisque> Lst = new List<Group_CRisque>();
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout("SELECT * FROM Group_CRisque", SqlConnection))
                using (System.Data.SqlClient.SqlDataReader SqlDataReader = SqlCommand.ExecuteReader())
                    while (SqlDataReader.Read()) Lst.Add(Construct(SqlDataReader));
            }
            return Lst;
        }

        /// <summary>
        /// Returns the row for the given key, or null when none exists.
        /// </summary>
        public static Group_CRisque ReadCRisque(Int32 Sag_CRisque)
        {
            using (System.Data.SqlClient.SqlConnection SqlConnection = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                SqlConnection.Open();
                using (System.Data.SqlClient.SqlCommand SqlCommand = Core.Global.CreateCommandWithTimeout(String.Format("SELECT TOP 1 * FROM Group_CRisque WHERE Sag_CRisque = {0}", Sag_CRisque), SqlConnection))
                using (System.Data.SqlClient.SqlDataReader SqlDataReader = SqlCommand.ExecuteReader())
                    if (SqlDataReader.Read())
                        return Construct(SqlDataReader);
            }
            return null;
        }

        /// <summary>
        /// Casts every column directly, since all four are mapped as NOT NULL. A NULL stored in the
        /// database would make the cast throw InvalidCastException.
        /// </summary>
        public static Group_CRisque Construct(SqlDataReader reader)
        {
            return new Group_CRisque
            {
                Sag_CRisque = (int)reader["Sag_CRisque"],
                Grp_Pre_Id = (int)reader["Grp_Pre_Id"],
                Grp_PreId_Default = (int)reader["Grp_PreId_Default"],
                Grp_LockCondition = (bool)reader["Grp_LockCondition"]
            };
        }
    }
}
