/*
 * Reads one F_GLOSSAIRE row by GL_No, limited to Gl_Domaine 0, and maps it to an object that also
 * declares the property-change events and helpers that raise them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;

namespace ZALTALOR.Model.Sage
{
    public class F_GLOSSAIRE : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args object with an empty property name, reused by every SendPropertyChanging
        /// call so that no new object is allocated each time.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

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

        public int GL_No { get; set; }

        public short GL_Domaine { get; set; }

        public string GL_Text { get; set; }

        /// <summary>
        /// Returns null when no row has this GL_No in domain 0; rows from other domains are never
        /// returned. The query spells the column Gl_Domaine while Construct asks for GL_Domaine.
        /// The reader's name lookup falls back to a case-insensitive match, so both names reach the
        /// same column.
        /// </summary>
        public static F_GLOSSAIRE Read(int GL_No)
        {
            using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 GL_No, Gl_Domaine, GL_Text FROM " + Core.Global.prefixtableSage + string.Format("F_GLOSSAIRE WHERE GL_No = {0} AND Gl_Domaine = 0", GL_No), connection))
                using (SqlDataReader reader = command.ExecuteReader())
                    if (reader.Read()) return Construct(reader);
            }
            return null;
        }
        /// <summary>
        /// GL_Text is cast without a NULL check, so a NULL text throws. A NULL GL_No or GL_Domaine
        /// becomes 0.
        /// </summary>
        public static F_GLOSSAIRE Construct(SqlDataReader reader)
        {
            return new F_GLOSSAIRE()
            {
                GL_No = reader.IsDBNull(reader.GetOrdinal("GL_No")) ? 0 : (int)reader["GL_No"],
                GL_Domaine = reader.IsDBNull(reader.GetOrdinal("GL_Domaine")) ? (short)0 : (short)reader["GL_Domaine"],
                GL_Text = (string)reader["GL_Text"],
            };
        }
    }
}
