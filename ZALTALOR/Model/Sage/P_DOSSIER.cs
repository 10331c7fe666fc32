/*
 * Loads cbMarq and the start and end dates of five periods, D_DebutExo01–05 and D_FinExo01–05,
 * from a P_DOSSIER row into a P_DOSSIER object. Read logs the query text, runs a TOP 1 query with
 * no WHERE clause and hands the first row to Construct. The class also exposes property-change
 * events, with protected virtual helpers that raise them.
 */
using System;
using System.Data.SqlClient;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using ZALTALOR.Model.Prestashop;
using System.ComponentModel;

namespace ZALTALOR.Model.Sage
{
    public class P_DOSSIER: INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args instance with an empty property name is reused for every
        /// PropertyChanging event, so handlers are not told which property is changing.
        /// </summary>
        private static readonly PropertyChangingEventArgs emptyChangingEventArgs =
                                        new PropertyChangingEventArgs(String.Empty);

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            PropertyChanging?.Invoke(this, emptyChangingEventArgs);
        }
        /// <summary>
        /// Unlike SendPropertyChanging, this helper takes the property name and creates new args on
        /// each call. The ?. invocation makes both helpers do nothing when no handler is attached.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public int cbMarq { get; set; }

        public DateTime? D_DebutExo01 { get; set; }
        public DateTime? D_DebutExo02 { get; set; }
        public DateTime? D_DebutExo03 { get; set; }
        public DateTime? D_DebutExo04 { get; set; }
        public DateTime? D_DebutExo05 { get; set; }
        public DateTime? D_FinExo01 { get; set; }
        public DateTime? D_FinExo02 { get; set; }
        public DateTime? D_FinExo03 { get; set; }
        public DateTime? D_FinExo04 { get; set; }
        public DateTime? D_FinExo05 { get; set; }

        /// <summary>
        /// Takes no key because it reads whichever row the server returns first. Returns null when
        /// the table is empty.
        /// </summary>
        public static P_DOSSIER Read()
        {
            using (var conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                using (var cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 cbMarq, D_DebutExo01, D_DebutExo02, D_DebutExo03, D_DebutExo04, D_DebutExo05,\r\n " +
                                               "D_FinExo01, D_FinExo02, D_FinExo03, D_FinExo04, D_FinExo05 FROM " + Global.prefixtableSage + "P_DOSSIER",
                                               conn))
                {
                    // The text goes to Log.WriteLog before execution, so that call happens even
                    // when ExecuteReader then throws.
                    Log.WriteLog(cmd.CommandText.ToString(), false);
                    var reader = cmd.ExecuteReader();
                    {
                        if (reader.Read())
                        {
                            return P_DOSSIER.Construct(reader);
                        }
                    }
                }
                // Reached only when Read finds no row. It sits inside the connection's using
                // block, so the connection is disposed on this path too.
                return null;
            }
            
        }

        /// <summary>
        /// cbMarq must be a non-NULL int. Each date column maps NULL to null on its own, so any
        /// single period boundary may be missing.
        /// </summary>
        public static P_DOSSIER Construct(SqlDataReader reader)
        {
            return new P_DOSSIER()
            {
                cbMarq = (int)reader["cbMarq"],

                D_DebutExo01 = reader.IsDBNull(reader.GetOrdinal("D_DebutExo01")) ? null : (DateTime?)reader["D_DebutExo01"],
                D_DebutExo02 = reader.IsDBNull(reader.GetOrdinal("D_DebutExo02")) ? null : (DateTime?)reader["D_DebutExo02"],
                D_DebutExo03 = reader.IsDBNull(reader.GetOrdinal("D_DebutExo03")) ? null : (DateTime?)reader["D_DebutExo03"],
                D_DebutExo04 = reader.IsDBNull(reader.GetOrdinal("D_DebutExo04")) ? null : (DateTime?)reader["D_DebutExo04"],
                D_DebutExo05 = reader.IsDBNull(reader.GetOrdinal("D_DebutExo05")) ? null : (DateTime?)reader["D_DebutExo05"],
                D_FinExo01 = reader.IsDBNull(reader.GetOrdinal("D_FinExo01")) ? null : (DateTime?)reader["D_FinExo01"],
                D_FinExo02 = reader.IsDBNull(reader.GetOrdinal("D_FinExo02")) ? null : (DateTime?)reader["D_FinExo02"],
                D_FinExo03 = reader.IsDBNull(reader.GetOrdinal("D_FinExo03")) ? null : (DateTime?)reader["D_FinExo03"],
                D_FinExo04 = reader.IsDBNull(reader.GetOrdinal("D_FinExo04")) ? null : (DateTime?)reader["D_FinExo04"],
                D_FinExo05 = reader.IsDBNull(reader.GetOrdinal("D_FinExo05")) ? null : (DateTime?)reader["D_FinExo05"],
            };
        }
    }
}
