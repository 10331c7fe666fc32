/*
 * Maps a row of the F_ARTGLOSS table, which pairs an article reference with a GL_No value. Read
 * fetches the first row for a reference and builds the object through Construct. The
 * change-notification events are declared, but the auto-properties never raise them.
 */
using ZALTALOR.Core;
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class F_ARTGLOSS : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region NotifyProperty
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reuses the single static args instance declared at the bottom of the class instead of
        /// allocating new args on each call.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Properties

        public string AR_Ref { get; set; }
        public int GL_No { get; set; }
        #endregion

        /// <summary>
        /// A null reference is queried as an empty string, and null is returned when no row
        /// matches.
        /// </summary>
        public static F_ARTGLOSS Read(string AR_Ref)
        {
            using (SqlConnection conn = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                conn.Open();

                using (SqlCommand cmd = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT TOP 1 AR_Ref, GL_No FROM " + ZALTALOR.Core.Global.prefixtableSage + "F_ARTGLOSS WHERE AR_Ref = @arRef", conn, 60))
                {
                    cmd.Parameters.AddWithValue("@arRef", AR_Ref ?? "");
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                            return Construct(reader);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Expects a reader already positioned on a row that has both columns. NULL becomes "" or
        /// 0, and a non-null GL_No must be a SQL int for the cast to succeed.
        /// </summary>
        public static F_ARTGLOSS Construct(SqlDataReader reader)
        {
            return new F_ARTGLOSS()
            {
                AR_Ref = reader.IsDBNull(reader.GetOrdinal("AR_Ref")) ? "" : (string)reader["AR_Ref"],
                GL_No = reader.IsDBNull(reader.GetOrdinal("GL_No")) ? 0 : (int)reader["GL_No"],
            };
        }

        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
    }
}
