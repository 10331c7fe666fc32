/*
 * Stores and reads rows of the local OrderDepotBy table, each tying a depot id to a text choice
 * under a type code; ReadCarrier and Ord_ChoiseString treat that choice as a carrier id. Each
 * method opens and disposes its own connection from Settings.Default.ZALTALORConnectionString.
 * Construct turns reader rows into objects for List, ReadDepot and ReadCarrier. The display
 * properties at the end resolve the depot and carrier ids to text through F_DEPOT and
 * PsCarrierRepository, querying again on every read.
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
    [Table(Name = "OrderDepotBy")]
    public class OrderDepotBy
    {
        /// <summary>
        /// Key supplied by the caller rather than generated; Add writes it as given and reads
        /// nothing back.
        /// </summary>
        [LinqToDB.Mapping.ColumnAttribute(Name = "Ord_IdDepot", DbType = "int", IsPrimaryKey = true, CanBeNull = false)]
        public int Ord_IdDepot { get; set; }

        [LinqToDB.Mapping.ColumnAttribute(Name = "Ord_TypeBy", DbType = "int", CanBeNull = false)]
        public int Ord_TypeBy { get; set; }

        [LinqToDB.Mapping.ColumnAttribute(Name = "Ord_Choise", DbType = "varchar(50)", CanBeNull = false)]
        public string Ord_Choise { get; set; }

        /// <summary>
        /// ByCarrier is the only member, with value 0.
        /// </summary>
        public enum enum_OrdTypeBy
        {
            ByCarrier
        }

        #region Database Create / Requests

        public void Add()
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                // The two ints are embedded in the SQL text, while Ord_Choise goes as a parameter;
                // a null choice is stored as an empty string.
                using (var cmd = Global.CreateCommandWithTimeout($@"INSERT INTO OrderDepotBy(Ord_IdDepot, Ord_TypeBy, Ord_Choise) VALUES({this.Ord_IdDepot}, {this.Ord_TypeBy}, @Choise)", conn))
                {
                    cmd.Parameters.AddWithValue("@Choise", this.Ord_Choise ?? "");
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void Delete()
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                using (var cmd = Global.CreateCommandWithTimeout($@"DELETE FROM OrderDepotBy WHERE Ord_IdDepot = {this.Ord_IdDepot}", conn))
                    cmd.ExecuteNonQuery();
            }
        }

        public static List<OrderDepotBy> List()
        {
            var Lines = new List<OrderDepotBy>();
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                using (var cmd = Global.CreateCommandWithTimeout($@"SELECT * FROM OrderDepotBy", conn))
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
        /// Returns the row for the given depot id, or null when none exists.
        /// </summary>
        public static OrderDepotBy ReadDepot(int Ord_IdDepot)
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                using (var cmd = Global.CreateCommandWithTimeout($@"SELECT TOP 1 * FROM OrderDepotBy WHERE Ord_IdDepot = {Ord_IdDepot}", conn))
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
        /// Finds a row by carrier id. The number is compared as text against the varchar column, so
        /// 7 matches a stored '7' but not '07'.
        /// </summary>
        public static OrderDepotBy ReadCarrier(uint Ord_Choise)
        {
            using (var conn = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                conn.Open();

                using (var cmd = Global.CreateCommandWithTimeout($@"SELECT TOP 1 * FROM OrderDepotBy WHERE Ord_Choise = '{Ord_Choise}'", conn))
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
        /// Casts every column directly without NULL checks, relying on all three being mapped as
        /// non-null.
        /// </summary>
        public static OrderDepotBy Construct(SqlDataReader reader)
        {
            var line = new OrderDepotBy()
            {
                Ord_Choise = (string)reader["Ord_Choise"],
                Ord_IdDepot = (int)reader["Ord_IdDepot"],
                Ord_TypeBy = (int)reader["Ord_TypeBy"],
            };
            return line;

        }

        #endregion

        #region Get String with ID

        /// <summary>
        /// Each OrderDepotBy creates its own repository instance, used only by Ord_ChoiseString.
        /// </summary>
        private PsCarrierRepository PsCarrierRepository = new PsCarrierRepository();

        /// <summary>
        /// Returns the same label whatever Ord_TypeBy holds, matching the single enum member.
        /// </summary>
        public string Ord_TypeByString
        {
            get
            {
                return "Par transporteur";
            }
        }

        /// <summary>
        /// Queries the depot on every read; an unknown id gives an empty string rather than null.
        /// </summary>
        public string Ord_Depot
        {
            get
            {
                var f_DEPOT = F_DEPOT.ReadId(this.Ord_IdDepot);
                if (f_DEPOT != null)
                    return f_DEPOT.ComboText;
                return "";
            }
        }

        /// <summary>
        /// Parses Ord_Choise as an int and casts it to uint for the carrier lookup, so '12'
        /// resolves through ExistCarrier and then ReadCarrier. A non-numeric or empty choice, or a
        /// carrier that does not exist, returns an empty string. The existence check comes first,
        /// so ReadCarrier is called only for a known id.
        /// </summary>
        public string Ord_ChoiseString
        {
            get
            {
                int a = 0;
                if (int.TryParse(Ord_Choise, out a))
                {
                    if (PsCarrierRepository.ExistCarrier((uint)a))
                        return PsCarrierRepository.ReadCarrier((uint)a).ComboText;
                }
                return "";
            }
        }

        #endregion
    }
}
