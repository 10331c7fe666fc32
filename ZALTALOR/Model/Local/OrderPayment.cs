/*
 * Maps the OrderPayment table, which links a payment id to an order id, both stored as bigint. It
 * supports add, delete, reading one payment and listing the payments of an order. The ids are
 * numbers written directly into the SQL text, and both read paths build instances through
 * Construct.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "OrderPayment")]
    public class OrderPayment
    {
        /// <summary>
        /// Not an identity column, so the caller must set it before Add; inserting an id that
        /// already exists fails on the primary key.
        /// </summary>
        [Column(Name = "Pre_Id_Order_Payment", DbType = "bigint", IsPrimaryKey = true, CanBeNull = false)]
        public long Pre_Id_Order_Payment { get; set; }
        [Column(Name = "Pre_Id_Order", DbType = "bigint", CanBeNull = false)]
        public long Pre_Id_Order { get; set; }

        public void Add()
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();

                // Insert the data
                using (var sqlCommand = Global.CreateCommandWithTimeout($"INSERT INTO OrderPayment(Pre_Id_Order_Payment, Pre_Id_Order) VALUES ({Pre_Id_Order_Payment}, {Pre_Id_Order})", sqlConnection))
                {
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        public void Delete()
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                // Deletes only the row with this payment id.
                using (var sqlCommand = Global.CreateCommandWithTimeout($"DELETE FROM OrderPayment WHERE Pre_Id_Order_Payment = {Pre_Id_Order_Payment}", sqlConnection))
                { sqlCommand.ExecuteNonQuery(); }
            }
        }

        /// <summary>
        /// Takes an int id, which is widened when compared with the bigint column.
        /// </summary>
        public static OrderPayment ReadPayment(int Pre_Id_Order_Payment)
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                using (var sqlCommand = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM OrderPayment WHERE Pre_Id_Order_Payment = {Pre_Id_Order_Payment}", sqlConnection))
                {
                    using (var reader = sqlCommand.ExecuteReader())
                    {
                        if (reader.Read())
                            return Construct(reader);
                    }
                }
            }

            return null;
        }

        public static IEnumerable<OrderPayment> ListOrder(int Pre_Id_Order)
        {
            // Returns an empty list when the order has no payments.
            var ret = new List<OrderPayment>();
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                using (var sqlCommand = Global.CreateCommandWithTimeout($"SELECT * FROM OrderPayment WHERE Pre_Id_Order = {Pre_Id_Order}", sqlConnection))
                {
                    using (var reader = sqlCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        { ret.Add(Construct(reader)); }
                    }
                }
            }

            return ret;
        }

        public static OrderPayment Construct(SqlDataReader reader)
        {
            return new OrderPayment
            {
                Pre_Id_Order = (long)reader["Pre_Id_Order"],
                Pre_Id_Order_Payment = (long)reader["Pre_Id_Order_Payment"]
            };
        }
    }
}
