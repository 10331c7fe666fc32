/*
 * Persists field-mapping rows of the OrderCustomField table in the local SQL Server database. Each
 * row pairs a Prestashop column name with a Sage column name, a numeric direction and an
 * Ord_ValeurSi value. Every instance method and static query opens its own connection from
 * Settings.Default.ZALTALORConnectionString and disposes it before returning, so no connection is
 * shared between calls. Add fills Ord_Id after inserting, and Save and Delete key on Ord_Id, so an
 * object needs its Ord_Id from Add, Read or a list call before it is updated or deleted. All reads
 * turn reader rows into objects through Construct.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LinqToDB;
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using ZALTALOR.Model.Sage;
using ZALTALOR.Model.Prestashop;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "OrderCustomField")]
    public class OrderCustomField : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// Identity key assigned by the database; it stays 0 on a new object until Add reads it
        /// back.
        /// </summary>
        [LinqToDB.Mapping.ColumnAttribute(Name = "Ord_ID", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int Ord_Id { get; set; }

        [LinqToDB.Mapping.ColumnAttribute(Name = "Ord_ColonnePrestashop", DbType = "varchar(max)", CanBeNull = true)]
        public string Ord_ColonnePrestashop { get; set; }

        [LinqToDB.Mapping.ColumnAttribute(Name = "Ord_ColonneSage", DbType = "varchar(max)", CanBeNull = true)]
        public string Ord_ColonneSage { get; set; }

        /// <summary>
        /// Read by ListPrestashop (2 or 3) and ListSage (1 or 3), so a row holding 3 appears in
        /// both lists; Construct turns a NULL here into 0, which neither list selects.
        /// </summary>
        [LinqToDB.Mapping.ColumnAttribute(Name = "Ord_Direction", DbType = "int", CanBeNull = true)]
        public int Ord_Direction { get; set; }

        [LinqToDB.Mapping.Column(Name = "Ord_ValeurSi", DbType = "varchar(max)", CanBeNull = true)]
        public string Ord_ValeurSi { get; set; }

        #region Database Create / Requests


        /// <summary>
        /// Inserts the row, then reads back its generated key because the INSERT returns nothing.
        /// String values pass through Global.EscapeSqlString and are embedded in the SQL text,
        /// while Ord_Direction is written as a bare number. Errors are not caught and reach the
        /// caller.
        /// </summary>
        public void Add()
        {

            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {

                conn.Open();

                using (var cmd = Global.CreateCommandWithTimeout($@"INSERT INTO OrderCustomField (Ord_ColonnePrestashop, Ord_ColonneSage, Ord_Direction,Ord_ValeurSi)
                     VALUES('{Global.EscapeSqlString(Ord_ColonnePrestashop)}', '{Global.EscapeSqlString(Ord_ColonneSage)}', {Ord_Direction},'{Global.EscapeSqlString(Ord_ValeurSi)}')", conn))
                    cmd.ExecuteNonQuery();

                // Finds the newest row matching all four inserted values. If two identical rows
                // are already stored, ORDER BY Ord_Id Desc picks the one with the larger key,
                // which is the row just inserted. If no row matches, Ord_Id keeps its previous
                // value.
                using (var cmd = Global.CreateCommandWithTimeout($@"SELECT TOP 1 Ord_Id FROM OrderCustomField WHERE Ord_ColonnePrestashop = '{Global.EscapeSqlString(Ord_ColonnePrestashop)}'
                     AND Ord_ColonneSage = '{Global.EscapeSqlString(Ord_ColonneSage)}' AND Ord_Direction = {Ord_Direction} AND Ord_ValeurSi = '{Global.EscapeSqlString(Ord_ValeurSi)}' 
                     ORDER BY Ord_Id Desc", conn))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                            Ord_Id = (int)dr["Ord_Id"];
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites all four value columns of the row whose key equals Ord_Id; if no row has that
        /// key, the update affects nothing and raises no error.
        /// </summary>
        public void Save()
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                // Failures of the UPDATE are written to the log and not rethrown, unlike in Add
                // and Delete; an error from Open above lies outside this block and still
                // propagates.
                try
                {
                    using (var cmd = Global.CreateCommandWithTimeout("UPDATE OrderCustomField SET Ord_ColonnePrestashop = '" + Global.EscapeSqlString(Ord_ColonnePrestashop) + "', Ord_ColonneSage = '" + Global.EscapeSqlString(Ord_ColonneSage) + "', "
                                       + $" Ord_Direction = {Ord_Direction}, Ord_ValeurSi = '{Global.EscapeSqlString(Ord_ValeurSi)}' WHERE Ord_Id = {Ord_Id}", conn))
                        cmd.ExecuteNonQuery();

                }
                catch (Exception ex)
                {
                    Log.WriteLogError(ex);
                }
            }
        }

        public void Delete()
        {

            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {

                conn.Open();

                // Removes only the row with this object's Ord_Id; the object keeps its values.
                using (var cmd = Global.CreateCommandWithTimeout($@"DELETE FROM OrderCustomField WHERE Ord_Id = {Ord_Id}", conn))
                    cmd.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Returns every row in whatever order the database yields, since there is no ORDER BY; an
        /// empty table gives an empty list, not null.
        /// </summary>
        public static List<OrderCustomField> List()
        {
            var Lines = new List<OrderCustomField>();
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                using (var cmd = Global.CreateCommandWithTimeout($@"SELECT * FROM OrderCustomField", conn))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            Lines.Add(Construct(dr));
                        }
                    }
                }
            }
            return Lines;
        }

        /// <summary>
        /// Same as List but keeps only rows whose Ord_Direction is 2 or 3.
        /// </summary>
        public static List<OrderCustomField> ListPrestashop()
        {
            var Lines = new List<OrderCustomField>();
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                using (var cmd = Global.CreateCommandWithTimeout($@"SELECT * FROM OrderCustomField WHERE Ord_Direction = 2 OR Ord_Direction = 3", conn))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            Lines.Add(Construct(dr));
                        }
                    }
                }
            }
            return Lines;
        }

        /// <summary>
        /// Same as List but keeps only rows whose Ord_Direction is 1 or 3.
        /// </summary>
        public static List<OrderCustomField> ListSage()
        {
            var Lines = new List<OrderCustomField>();
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                using (var cmd = Global.CreateCommandWithTimeout($@"SELECT * FROM OrderCustomField WHERE Ord_Direction = 1 OR Ord_Direction = 3", conn))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            Lines.Add(Construct(dr));
                        }
                    }
                }
            }
            return Lines;
        }

        /// <summary>
        /// Returns the row with the given key, or null when none exists; the reader and connection
        /// are disposed before either return.
        /// </summary>
        public static OrderCustomField Read(int Ord_Id)
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                using (var cmd = Global.CreateCommandWithTimeout($@"SELECT TOP 1 * FROM OrderCustomField WHERE Ord_Id = {Ord_Id}", conn))
                {
                    using (var dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                            return Construct(dr);
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Builds an object from the current reader row by column name, so the column order of
        /// SELECT * does not matter. NULL strings become null and a NULL direction becomes 0, while
        /// Ord_Id is cast directly because the key column cannot be NULL. The reader must already
        /// be positioned on a row by Read.
        /// </summary>
        public static OrderCustomField Construct(SqlDataReader reader)
        {
            var line = new OrderCustomField()
            {
                Ord_ColonnePrestashop = reader.IsDBNull(reader.GetOrdinal("Ord_ColonnePrestashop")) ? null : (string)reader["Ord_ColonnePrestashop"],
                Ord_Id = (int)reader["Ord_Id"],
                Ord_ColonneSage = reader.IsDBNull(reader.GetOrdinal("Ord_ColonneSage")) ? null : (string)reader["Ord_ColonneSage"],
                Ord_Direction = reader.IsDBNull(reader.GetOrdinal("Ord_Direction")) ? 0 : (int)reader["Ord_Direction"],
                Ord_ValeurSi = reader.IsDBNull(reader.GetOrdinal("Ord_ValeurSi")) ? null : (string)reader["Ord_ValeurSi"],
            };
            return line;

        }

        #endregion

        #region hydratation

        /// <summary>
        /// One shared args instance reused for every PropertyChanging notification, so raising the
        /// event allocates nothing.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs("");

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanging with the shared args only when at least one handler is attached;
        /// with none, nothing happens.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raises PropertyChanged with a new args object carrying propertyName, only when handlers
        /// are attached.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

    }
}
