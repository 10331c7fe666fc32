/*
 * Reads rows of the F_COMPTEG table into objects over a connection opened and closed within each
 * call. ListSommeilNature filters on CG_Sommeil and N_Nature, and ReadId fetches one row by
 * cbMarq. Both build a SELECT over FIELDS and pass each row to Construct. Intitule joins the
 * account number and label for display. The class declares PropertyChanging and PropertyChanged,
 * plus a separate PropertyChangedExist event raised by OnPropertyChanged, but none of its
 * properties raise any of these.
 */
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class F_COMPTEG : INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Shared empty-name args, meaning the whole object may change. SendPropertyChanging reuses
        /// this instance.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        #endregion

        #region Constructor
		public F_COMPTEG() { }
        #endregion

        #region region Events
        public event PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// Raises PropertyChanging only if a handler is attached.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the interface PropertyChanged event for the given name. This is the event that
        /// bindings listening through INotifyPropertyChanged receive.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Associated fields
        /// <summary>
        /// Column list used by both SELECTs. Construct looks up each of these names, so the two
        /// must stay in step.
        /// </summary>
        public static string FIELDS = "CG_Num, CG_Intitule, N_Nature, CG_Sommeil, cbMarq";
        #endregion

        #region Properties
        /// <summary>
        /// CG_Num
        /// </summary>
        public string CG_Num { get; set; }

        /// <summary>
        /// CG_Intitule
        /// </summary>
        public string CG_Intitule { get; set; }

        /// <summary>
        /// N_Nature
        /// </summary>
        public short? N_Nature { get; set; }

        /// <summary>
        /// CG_Sommeil
        /// </summary>
        public short? CG_Sommeil { get; set; }

        /// <summary>
        /// cbMarq
        /// </summary>
        public int cbMarq { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// ListSommeilNature
        /// </summary>
        public static List<F_COMPTEG> ListSommeilNature(short CG_Sommeil, short N_Nature)
        {
            List<F_COMPTEG> comptegs = new List<F_COMPTEG>();
            using (SqlConnection conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                // Formats both filters into the query; for example, (0, 6) gives "WHERE CG_Sommeil
                // = 0 AND N_Nature = 6". Rows with a NULL in either column fail the equality test
                // and are left out.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("F_COMPTEG WHERE CG_Sommeil = {0} AND N_Nature = {1}", CG_Sommeil, N_Nature), conn, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            comptegs.Add(Construct(reader));
                        }
                        return comptegs;
                    }
                }
            }
        }

        /// <summary>
        /// Lire F_COMPTEG par cbMarq
        /// </summary>
        /// <param name="cbMarq"></param>
        /// <returns></returns>
        public static F_COMPTEG ReadId(int cbMarq)
        {
            using (SqlConnection conn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                conn.Open();
                // TOP 1 keeps at most one row, and no match returns null.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("F_COMPTEG WHERE cbMarq = {0}", cbMarq), conn, 60))
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                        if (reader.Read())
                        {
                            return Construct(reader);
                        }
                        else
                        {
                            return null;
                        }
                }
            }
        }

        /// <summary>
        /// Construire une F_COMPTEG
        /// </summary>
        public static F_COMPTEG Construct(SqlDataReader reader)
        {
            // CG_Num and cbMarq are unboxed without a null check, so a database NULL in either
            // throws InvalidCastException. CG_Intitule, CG_Sommeil and N_Nature become null
            // instead.
            return new F_COMPTEG
            {
                cbMarq = (int)reader["cbMarq"],
                CG_Intitule = reader.IsDBNull(reader.GetOrdinal("CG_Intitule")) ? null : (String)reader["CG_Intitule"],
                CG_Num = (string)reader["CG_Num"],
                CG_Sommeil = reader.IsDBNull(reader.GetOrdinal("CG_Sommeil")) ? null : (short)reader["CG_Sommeil"],
                N_Nature = reader.IsDBNull(reader.GetOrdinal("N_Nature")) ? null : (short)reader["N_Nature"],
            };
        }

        /// <summary>
        /// A separate event from PropertyChanged. Handlers attached through INotifyPropertyChanged
        /// receive nothing that OnPropertyChanged raises, and the reverse holds too.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChangedExist;
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChangedExist != null)
                this.PropertyChangedExist(this, new PropertyChangedEventArgs(propertyName));
        }

        public string Intitule
        {
            get
            {
                // A null part concatenates as empty. For example, CG_Num "401" with a null
                // CG_Intitule gives "401 " with a trailing space.
                return this.CG_Num + " " + this.CG_Intitule;
            }
        }
        #endregion
    }
}
