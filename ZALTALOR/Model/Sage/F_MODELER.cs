/*
 * Reads one F_MODELER row by MR_No and maps its number and MR_Intitule to an object, which also
 * carries property-change events and helpers that raise them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class F_MODELER
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanging with the shared empty-name args, and only when a handler is
        /// attached.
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

        public int MR_No { get; set; }

        public string MR_Intitule { get; set; }

        /// <summary>
        /// MR_No is formatted into the SQL text. Returns null when no row has that number.
        /// </summary>
        public static F_MODELER Read(int No)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = ZALTALOR.Core.Global.CreateCommandWithTimeout("SELECT TOP 1 MR_No, MR_Intitule FROM " + ZALTALOR.Core.Global.prefixtableSage + string.Format("F_MODELER WHERE MR_No = {0}", No), connection))
                using (SqlDataReader reader = command.ExecuteReader())
                    if (reader.Read()) return Construct(reader);
            }
            return null;
        }

        /// <summary>
        /// A NULL MR_No becomes 0 and a NULL MR_Intitule becomes null, so a NULL in either column
        /// does not make the mapping throw.
        /// </summary>
        public static F_MODELER Construct(SqlDataReader reader)
        {
            return new F_MODELER()
            {
                MR_No = reader.IsDBNull(reader.GetOrdinal("MR_No")) ? 0 : (int)reader["MR_No"],
                MR_Intitule = reader.IsDBNull(reader.GetOrdinal("MR_Intitule")) ? null : (string)reader["MR_Intitule"],
            };
        }
    }
}
