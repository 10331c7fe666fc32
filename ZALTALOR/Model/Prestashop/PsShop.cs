/*
 * Reads shop rows from a PrestaShop MySQL database into PsShop objects. Each static query opens
 * its own connection from the configured connection string and builds the table name from
 * Core.Global.PsPrefix. The queries filter to active, non-deleted rows and turn each row into an
 * object through Construct. Errors are logged through Core.Log and returned as null or zero rather
 * than rethrown, so callers see a fallback value instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsShop : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A single shared args instance with an empty property name is reused for every changing
        /// notification instead of allocating one per call.
        /// </summary>
        static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        protected virtual void SendPropertyChanging()
        {
            PropertyChanging?.Invoke(this, emptyChangingEventArgs);
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool Active { get; set; }
        public bool Deleted { get; set; }
        public uint IdCategory { get; set; }
        public uint IdShop { get; set; }
        public uint IdShopGroup { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Returns every active, non-deleted shop in reader order. An empty table gives an empty
        /// list, but a failure to connect or read gives null, so callers must check for null.
        /// </summary>
        public static List<PsShop> List()
        {
            var ListShop = new List<PsShop>();
            try
            {
                using (MySqlConnection con = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                {
                    con.Open();
                    using (MySqlCommand cmd = new MySqlCommand($"SELECT *" +
                            $" FROM {Core.Global.PsPrefix}shop " +
                            " WHERE active = 1 " +
                            " AND deleted = 0 ", con))
                    {
                        using (MySqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                ListShop.Add(Construct(reader));
                            }
                        }
                    }
                }

                return ListShop;
            }
            catch (Exception ex)
            {
                Core.Log.WriteLogError(ex, false);
                return null;
            }
        }
        /// <summary>
        /// Three outcomes are possible: the matching shop; a default PsShop with zero ids, false
        /// flags and a null Name when no active row matches (for example when the requested id is
        /// deleted); or null when the query throws.
        /// </summary>
        public static PsShop GetCurrentShop(int IdShop)
        {
            var CurrentShop = new PsShop();
            try
            {
                using (MySqlConnection con = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                {
                    con.Open();
                    using (MySqlCommand cmd = new MySqlCommand($"SELECT *" +
                            $" FROM {Core.Global.PsPrefix}shop " +
                            " WHERE active = 1 " +
                            " AND deleted = 0 " +
                            " AND id_shop = " + IdShop, con))
                    {
                        using (MySqlDataReader reader = cmd.ExecuteReader())
                        {
                            // Only the first returned row is read, and any further row is ignored.
                            if (reader.Read())
                            {
                                CurrentShop = Construct(reader);
                            }
                        }
                    }
                }

                return CurrentShop;
            }
            catch (Exception ex)
            {
                Core.Log.WriteLogError(ex, false);
                return null;
            }
        }
        /// <summary>
        /// Uses the same filter as List, builds the full list and returns its size. A failure is
        /// logged and gives 0, so an error can't be told apart from having no shops.
        /// </summary>
        public static int Count()
        {
            var ListShop = new List<PsShop>();
            try
            {
                using (MySqlConnection con = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                {
                    con.Open();
                    using (MySqlCommand cmd = new MySqlCommand($"SELECT *" +
                            $" FROM {Core.Global.PsPrefix}shop " +
                            " WHERE active = 1 " +
                            " AND deleted = 0 ", con))
                    {
                        using (MySqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                ListShop.Add(Construct(reader));
                            }
                        }
                    }
                }

                return ListShop.Count();
            }
            catch (Exception ex)
            {
                Core.Log.WriteLogError(ex, false);
                return 0;
            }
        }

        /// <summary>
        /// Maps the reader's current row, so the caller must already have called Read. A NULL
        /// column falls back to false, 0 or null. The ids are read as int and then cast to uint.
        /// GetOrdinal throws when a column is absent, so any query feeding this method must return
        /// all six columns; _fields_light, for example, lacks active and deleted.
        /// </summary>
        public static PsShop Construct(MySqlDataReader reader)
        {
            var xActive = (!reader.IsDBNull(reader.GetOrdinal("active")) ? ((bool)reader["active"]) : false);
            var xDeleted = (!reader.IsDBNull(reader.GetOrdinal("deleted")) ? ((bool)reader["deleted"]) : false);
            var xIdCategory = (!reader.IsDBNull(reader.GetOrdinal("id_category")) ? ((int)reader["id_category"]) : 0);
            var xIdShop = (!reader.IsDBNull(reader.GetOrdinal("id_shop")) ? ((int)reader["id_shop"]) : 0);
            var xIdShopGroup = (!reader.IsDBNull(reader.GetOrdinal("id_shop_group")) ? ((int)reader["id_shop_group"]) : 0);
            var xName = (!reader.IsDBNull(reader.GetOrdinal("name")) ? ((string)reader["name"]) : null);

            return new PsShop()
            {
                Active = xActive,
                Deleted = xDeleted,
                IdCategory = (uint)xIdCategory,
                IdShop = (uint)xIdShop,
                IdShopGroup = (uint)xIdShopGroup,
                Name = xName
            };
        }


        /// <summary>
        /// A column list of four shop fields that leaves out active and deleted.
        /// </summary>
        public static string _fields_light = " id_shop, id_shop_group, name, id_category ";

    }
}
