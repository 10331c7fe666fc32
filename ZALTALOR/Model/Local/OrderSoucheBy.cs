/*
 * Maps the OrderSoucheBy table, which ties a souche id (Ord_IdSouche) to a choice string, and
 * supports insert, delete, list and lookup over SqlClient. The choice is treated as a carrier id:
 * ReadCarrier finds rows by that id, and Ord_ChoiseString turns it into a carrier label through
 * PsCarrierRepository. Ord_Souche turns the souche id into a label from
 * ZALTALOR.Model.Sage.P_SOUCHEVENTE. Both display properties query their source again on every
 * read.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "OrderSoucheBy")]
    public class OrderSoucheBy
    {
        [Column(Name = "Ord_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int Ord_Id { get; set; }
        [Column(Name = "Ord_IdSouche", DbType = "int", CanBeNull = false)]
        public int Ord_IdSouche { get; set; }
        [Column(Name = "Ord_TypeBy", DbType = "int", CanBeNull = false)]
        public int Ord_TypeBy { get; set; }
        [Column(Name = "Ord_Choise", DbType = "varchar(50)", CanBeNull = false)]
        public string Ord_Choise { get; set; }

        #region "Variables"
        /// <summary>
        /// Has one member; Ord_TypeBy stores its int value, 0 for ByCarrier.
        /// </summary>
        public enum enum_OrdTypeBy
        {
            ByCarrier = 0
        }

        /// <summary>
        /// A new repository is created for each instance, including every instance Construct builds
        /// for List.
        /// </summary>
        private PsCarrierRepository PsCarrierRepository = new PsCarrierRepository();
        #endregion

        #region "Fonctions"

        public void Add()
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                // Ord_Id is not read back after the insert, so this instance keeps its previous
                // Ord_Id.
                using (var sqlCommand = Global.CreateCommandWithTimeout($"INSERT INTO OrderSoucheBy(Ord_IdSouche, Ord_TypeBy, Ord_Choise) " +
                                                                    $"VALUES({Ord_IdSouche}, {Ord_TypeBy}, @Choise)", sqlConnection))
                {
                    sqlCommand.Parameters.AddWithValue("@Choise", Ord_Choise ?? "");
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        public void Delete()
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                // Deletes by the souche and choice pair rather than by Ord_Id, removing every row
                // that matches both.
                using (var sqlCommand = Global.CreateCommandWithTimeout($"DELETE FROM OrderSoucheBy WHERE Ord_IdSouche = {Ord_IdSouche} AND Ord_Choise = @Choise", sqlConnection))
                {
                    sqlCommand.Parameters.AddWithValue("@Choise", Ord_Choise ?? "");
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        public void DeleteCarrier()
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                // Removes this choice from every souche at once, whatever Ord_IdSouche holds.
                using (var sqlCommand = Global.CreateCommandWithTimeout("DELETE FROM OrderSoucheBy WHERE Ord_Choise = @Choise", sqlConnection))
                {
                    sqlCommand.Parameters.AddWithValue("@Choise", Ord_Choise ?? "");
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }



        public static List<OrderSoucheBy> List()
        {
            var ret = new List<OrderSoucheBy>();
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                using (var sqlCommand = Global.CreateCommandWithTimeout("SELECT * FROM OrderSoucheBy", sqlConnection))
                {
                    using (var reader = sqlCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ret.Add(Construct(reader));
                        }
                    }
                }
            }

            return ret;
        }

        public static OrderSoucheBy ReadSouche(int Ord_IdSouche, string Ord_Choise)
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                using (var sqlCommand = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM OrderSoucheBy WHERE Ord_IdSouche = {Ord_IdSouche} AND Ord_Choise = @Choise", sqlConnection))
                {
                    sqlCommand.Parameters.AddWithValue("@Choise", Ord_Choise ?? "");
                    using (var reader = sqlCommand.ExecuteReader())
                    {
                        if (reader.Read())
                            return Construct(reader);
                    }
                }
            }

            return null;
        }

        public static OrderSoucheBy ReadCarrier(uint Ord_Choise)
        {
            using (var sqlConnection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                sqlConnection.Open();
                // The number is written between quotes so it is compared as text with the varchar
                // column; for example, 12 matches the stored string '12' but not '012'.
                using (var sqlCommand = Global.CreateCommandWithTimeout($"SELECT TOP 1 * FROM OrderSoucheBy WHERE Ord_Choise = '{Ord_Choise}'", sqlConnection))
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

        public static OrderSoucheBy Construct(SqlDataReader reader)
        {
            return new OrderSoucheBy
            {
                Ord_Id = (int)reader["Ord_Id"],
                Ord_Choise = (string)reader["Ord_Choise"],
                Ord_IdSouche = (int)reader["Ord_IdSouche"],
                Ord_TypeBy = (int)reader["Ord_TypeBy"]
            };
        }

        public string Ord_TypeByString
        {
            get
            {
                // With only a default branch, every Ord_TypeBy value, not just ByCarrier, yields
                // the same label.
                switch (Ord_TypeBy)
                {
                    default: return "Par transporteur";
                }
            }
        }
        public string Ord_Souche
        {
            get
            {
                // Reloads the whole list on each read and matches its cbMarq against Ord_IdSouche;
                // when nothing matches, the result is an empty string.
                var ret = ZALTALOR.Model.Sage.P_SOUCHEVENTE.ListIntitule().Where(obj => obj.cbMarq == this.Ord_IdSouche).FirstOrDefault();
                return ret?.ComboText ?? "";
            }
        }
        public string Ord_ChoiseString
        {
            get
            {
                switch (Ord_TypeBy)
                {
                    default:
                        int id = 0;
                        // A non-numeric choice, or an id for which ExistCarrier returns false,
                        // gives an empty string. A negative number wraps in the uint cast, so -1
                        // becomes 4294967295.
                        if (!int.TryParse(Ord_Choise, out id) || !PsCarrierRepository.ExistCarrier((uint)id))
                            return "";
                        // Reached only when ExistCarrier returned true for this id.
                        return PsCarrierRepository.ReadCarrier((uint)id).ComboText;
                }
            }
        }
        #endregion
    }
}
