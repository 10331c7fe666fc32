/*
 * Reads rows of the prefixed F_ARTGAMME table into F_ARTGAMME objects, which also supply display
 * text through ComboText and ToString. Each reader method opens and disposes its own connection
 * and command, selects the FIELDS columns and maps each row through Construct. Rows can be
 * filtered by article reference, by article and AG_Type together, or by AG_No. The class
 * implements INotifyPropertyChanging and INotifyPropertyChanged through helper methods that raise
 * each event only when a handler is attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using ZALTALOR.Core;
using ZALTALOR.Properties;

namespace ZALTALOR.Model.Sage
{
    public class F_ARTGAMME : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single shared instance with an empty property name, reused on every PropertyChanging
        /// call, so handlers are not told which property is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanging with the shared empty-name arguments; nothing happens when no
        /// handler is subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging() { if (PropertyChanging != null) { PropertyChanging(this, emptyChangingEventArgs); } }
        /// <summary>
        /// Raises PropertyChanged for the given property name, creating new event arguments on each
        /// call.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
        }

        /// <summary>
        /// Construct reads every one of these columns by name, so this list and Construct must
        /// change together.
        /// </summary>
        public static string FIELDS = "AR_Ref, AG_No, EG_Enumere, AG_Type, cbMarq";

        public string AR_Ref { get; set; }
        public int? AG_No { get; set; }
        public string EG_Enumere { get; set; }
        public Int16? AG_Type { get; set; }
        public int cbMarq { get; set; }

        /// <summary>
        /// Loads the whole table with no filter.
        /// </summary>
        public static List<F_ARTGAMME> List()
        {
            List<F_ARTGAMME> list = new List<F_ARTGAMME>();
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + "F_ARTGAMME", SageConnection))
                {
                    using (SqlDataReader readerSource = commandSource.ExecuteReader())
                    {
                        while (readerSource.Read())
                        {
                            list.Add(Construct(readerSource));
                        }
                    }
                }
            }
            return list;
        }

        public static List<F_ARTGAMME> ListArticle(string AR_Ref)
        {
            List<F_ARTGAMME> list = new List<F_ARTGAMME>();
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + "F_ARTGAMME WHERE AR_Ref = @AR_Ref", SageConnection))
                {
                    commandSource.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? String.Empty);
                    using (SqlDataReader readerSource = commandSource.ExecuteReader())
                    {
                        while (readerSource.Read())
                        {
                            list.Add(Construct(readerSource));
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Filters by article and AG_Type. The Int16 is formatted into the SQL text, so AG_Type = 1
        /// yields "AND AG_Type = 1", while AR_Ref is sent as a parameter.
        /// </summary>
        public static List<F_ARTGAMME> ListArticleType(string AR_Ref, Int16 AG_Type)
        {
            List<F_ARTGAMME> list = new List<F_ARTGAMME>();
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + String.Format("F_ARTGAMME WHERE AR_Ref = @AR_Ref AND AG_Type = {0}", AG_Type), SageConnection))
                {
                    commandSource.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? String.Empty);
                    using (SqlDataReader readerSource = commandSource.ExecuteReader())
                    {
                        while (readerSource.Read())
                        {
                            list.Add(Construct(readerSource));
                        }
                    }
                }
            }
            return list;
        }



        /// <summary>
        /// Looks a row up by AG_No, not by cbMarq. Returns null when no row matches, and the first
        /// row returned if several share that AG_No.
        /// </summary>
        public static F_ARTGAMME Read(int AG_No)
        {
            using (SqlConnection SageConnection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                SageConnection.Open();
                using (SqlCommand commandSource = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM "
                    + Core.Global.prefixtableSage + String.Format("F_ARTGAMME WHERE AG_No = {0}", AG_No), SageConnection))
                {
                    using (SqlDataReader readerSource = commandSource.ExecuteReader())
                    {
                        if (readerSource.Read())
                        {
                            return Construct(readerSource);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// AR_Ref and cbMarq are required columns, and a DBNull in either throws
        /// InvalidCastException. AG_No, AG_Type and EG_Enumere become null when their columns hold
        /// DBNull.
        /// </summary>
        public static F_ARTGAMME Construct(System.Data.SqlClient.SqlDataReader reader)
        {
            F_ARTGAMME element = new F_ARTGAMME();
            element.AG_No = reader.IsDBNull(reader.GetOrdinal("AG_No")) ? null : (int)reader["AG_No"];
            element.AG_Type = reader.IsDBNull(reader.GetOrdinal("AG_Type")) ? null : (Int16)reader["AG_Type"];
            element.AR_Ref = (string)reader["AR_Ref"];
            element.cbMarq = (int)reader["cbMarq"];
            element.EG_Enumere = reader.IsDBNull(reader.GetOrdinal("EG_Enumere")) ? null : (string)reader["EG_Enumere"];
            return element;
        }

        /// <summary>
        /// Display text made of the key and EG_Enumere: cbMarq 12 with EG_Enumere "S" gives "12 -
        /// S", and a null EG_Enumere gives "12 - ".
        /// </summary>
        public string ComboText => $"{cbMarq} - {EG_Enumere}";

        /// <summary>
        /// Raises PropertyChanged with the given name when a handler is attached.
        /// </summary>
        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns EG_Enumere as it is, so controls that display items through ToString show that
        /// value, and get null when the column held DBNull.
        /// </summary>
        public override string ToString()
        {
            return this.EG_Enumere;
        }
    }
}
