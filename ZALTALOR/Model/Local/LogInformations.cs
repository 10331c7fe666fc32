/*
 * Provides two types for application log entries. TypeLogInformation is a checkable log type that
 * raises PropertyChanged for binding. LogInformations is a row of the LogInformations table with
 * methods to query, insert and purge entries. List builds a filtered SELECT from caller-supplied
 * text. Add inserts one entry and turns any failure into a logged false. Remove deletes entries up
 * to a date and discards any exception. Each method opens and disposes its own connection, so
 * instances share no state.
 */
using System;
using System.Collections.Generic;
using ZALTALOR.Properties;
using ZALTALOR.Core;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Globalization;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// One selectable log type. TypeId holds the numeric LogType value and TypeName that value's
    /// enum name.
    /// </summary>
    public class TypeLogInformation : INotifyPropertyChanged
    {
        #region Properiétés
        public string TypeName { get; set; }
        public int TypeId { get; set; }
        /// <summary>
        /// Backing field that lets the setter compare first, so PropertyChanged is raised only on a
        /// real change and repeated sets of the same value notify nobody.
        /// </summary>
        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged(nameof(IsChecked));  // Notifie le changement de la propriété
                }
            }
        }

        // Implémentation de l'événement PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        // Méthode pour déclencher l'événement PropertyChanged
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call makes raising the event a no-op when no handler is
            // attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        /// <summary>
        /// Builds a fresh list on each call and does not read the instance it is called on. Each
        /// entry starts checked.
        /// </summary>
        public List<TypeLogInformation> List()
        {
            List<TypeLogInformation> types = new List<TypeLogInformation>();
            // Only the values 0, 1 and 2 are listed, whatever else LogType defines. If one of them
            // has no named member, the enum's ToString gives the digit itself, for example "2".
            for (int i = 0; i < 3; i++)
            {
                TypeLogInformation typeLog = new TypeLogInformation();
                typeLog.TypeId = i;
                typeLog.TypeName = ((LogType)i).ToString();
                typeLog.IsChecked = true;  // Valeur par défaut pour IsChecked
                types.Add(typeLog);
            }
            return types;
        }
    }

    [Table(Name = "LogInformations")]
    public class LogInformations
    {
        #region Propriétés
        [Column(Name = "IdLog", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int IdLog { get; set; }
        [Column(Name = "TypeLog", DbType = "int", CanBeNull = false)]
        public int TypeLog { get; set; }
        /// <summary>
        /// Not stored in the table. Only the reader constructor fills it from TypeLog, so objects
        /// made with the public constructor leave it null.
        /// </summary>
        [NotColumn]
        public string TypeLogName { get; set; }
        [Column(Name = "DateLog", DbType = "datetime", CanBeNull = false)]
        public DateTime Date { get; set; }
        [Column(Name = "NameLog", DbType = "varchar(50)", CanBeNull = false)]
        public string Name { get; set; }
        [Column(Name = "DescriptionLog", DbType = "text", CanBeNull = true)]
        public string Description { get; set; }
        [Column(Name = "SolutionLog", DbType = "varchar(255)", CanBeNull = true)]
        public string Solution { get; set; }

        #endregion

        public LogInformations()
        {
        }

        /// <summary>
        /// Used only by List. Every column is cast directly, so DescriptionLog and SolutionLog must
        /// be non-NULL in rows read here, even though the mapping allows NULL.
        /// </summary>
        private LogInformations(SqlDataReader reader)
        {
            this.IdLog = (int)reader["IdLog"];
            this.TypeLog = (int)reader["TypeLog"];
            this.TypeLogName = ((LogType)this.TypeLog).ToString();
            this.Date = (DateTime)reader["DateLog"];
            this.Name = (string)reader["NameLog"];
            this.Description = (string)reader["DescriptionLog"];
            this.Solution = (string)reader["SolutionLog"];
        }

        #region Methodes


        /// <summary>
        /// Each type of typeLog is escaped inside IN ('...'). For several types, join them with "','",
        /// e.g. "0','2" gives IN ('0','2'). Both date bounds are inclusive, and an empty bound is
        /// skipped. Nom matches anywhere in NameLog. Results are ordered oldest first.
        /// </summary>
        public List<LogInformations> List(string typeLog, string dateDebut, string dateFin, string Nom = "")
        {
            List<LogInformations> logInformations = new List<LogInformations>();
            using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Splitting on "','" and joining with the same text after escaping each piece
                // keeps the separators as SQL delimiters while quotes inside a piece are escaped.
                // For example, "0','2" splits into "0" and "2" and becomes IN ('0','2'). A null
                // typeLog is treated as an empty string.
                string query = "SELECT * FROM LogInformations WHERE TypeLog IN ('" + String.Join("','", Array.ConvertAll((typeLog ?? "").Split(new[] { "','" }, StringSplitOptions.None), s => Global.EscapeSqlString(s))) + "')";
                if (!String.IsNullOrEmpty(dateDebut))
                {
                    // The bounds go in as text, and the server converts them to datetime for the
                    // comparison, so they must be in a format the server can read.
                    query += " AND DateLog >= '" + Global.EscapeSqlString(dateDebut) + "' ";
                }
                if (!String.IsNullOrEmpty(dateFin))
                {
                    query += " AND DateLog <= '" + Global.EscapeSqlString(dateFin) + "'";
                }

                if (!String.IsNullOrEmpty(Nom))
                {
                    // The surrounding % signs make this a contains match, so "err" matches any
                    // NameLog with "err" anywhere in it.
                    query += " AND NameLog LIKE  '%" + Global.EscapeSqlString(Nom) + "%'";
                }

                query += " Order By DateLog";

                using (SqlCommand command = Global.CreateCommandWithTimeout(query, connection, 60))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            logInformations.Add(new LogInformations(reader));
                        }
                    }
                }
            }
            return logInformations;
        }

        /// <summary>
        /// Returns true once the insert has run. On any exception it logs through Log.WriteLogError
        /// and returns false, so callers check the result instead of catching.
        /// </summary>
        public bool Add(int typeLog, string date, string nom, string description, string solution = "")
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
                {
                    connection.Open();
                    // The date text is parsed with the current culture. On success it is rewritten
                    // in invariant ISO 8601 form so the server reads it whatever its date order.
                    // Otherwise the raw text is escaped and passed on for the server to convert. A
                    // null date becomes an empty string.
                    string query = "INSERT INTO LogInformations (TypeLog, DateLog,NameLog,DescriptionLog,SolutionLog) " +
                        $"VALUES ({typeLog},'{(DateTime.TryParse(date, out DateTime parsed) ? parsed.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) : Global.EscapeSqlString(date ?? ""))}','{Global.EscapeSqlString(nom)}','{Global.EscapeSqlString(description)}','{Global.EscapeSqlString(solution)}')";
                    using (SqlCommand command = Global.CreateCommandWithTimeout(query, connection, 60))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLogError(e, false);
                return false;
            }
        }

        /// <summary>
        /// Deletes every entry dated on or before dateFin. The empty catch discards any exception,
        /// including a connection failure, so the caller gets no sign that nothing was removed.
        /// </summary>
        public void Remove(DateTime dateFin)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(Settings.Default.ZALTALORConnectionString))
                {
                    connection.Open();
                    // Only the day, month and year of dateFin go into the query, so its time of
                    // day is dropped.
                    using (SqlCommand command = Global.CreateCommandWithTimeout("DELETE FROM LogInformations WHERE DateLog <= '" + dateFin.ToString("dd/MM/yyyy") + "'", connection, 60))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        #endregion
    }
}
