/*
 * Represents one row of the Characteristic table and keeps that row in sync with the database.
 * LinqToDB attributes on the properties describe the table mapping. Add, Save and Delete write
 * through hand-built SQL, each on its own connection opened from the application's connection
 * string. The static readers turn result rows into instances through Construct, which the list and
 * lookup methods share. Add must run before Save or Delete are useful, since it is the only method
 * that fills Cha_Id from the database.
 */
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "Characteristic")]
    public class Characteristic : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Champs privés

        int cha_Id;
        /// <summary>
        /// The backing fields are public but marked NotColumn, so the mapping reads the wrapping
        /// properties and not these fields.
        /// </summary>
        [NotColumn]
        public int cha_IdFeature;
        [NotColumn]
        public string cha_Value;
        [NotColumn]
        public bool cha_Custom;

        #endregion


        #region Evènements

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// One shared instance with an empty property name serves every PropertyChanging raise, so
        /// no new args object is allocated per change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        /// <summary>
        /// Raised before a field changes; it carries no property name, so listeners learn only that
        /// something is about to change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        #endregion


        #region Properties

        [Column(Name = "Cha_Id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int Cha_Id
        {
            get => cha_Id;
            // Like the other notifying setters, it raises Changing then Changed only when the
            // value actually differs, so assigning the same value is silent.
            set
            {
                if (cha_Id != value)
                {
                    SendPropertyChanging();
                    cha_Id = value;
                    SendPropertyChanged(nameof(Cha_Id));
                }
            }
        }

        [Column( Name = "Cha_IdFeature", DbType = "int", CanBeNull = false)]
        public int Cha_IdFeature
        {
            get => cha_IdFeature;
            set
            {
                if (cha_IdFeature != value)
                {
                    SendPropertyChanging();
                    cha_IdFeature = value;
                    SendPropertyChanged(nameof(Cha_IdFeature));
                }
            }
        }

        [Column(Name = "Cha_Value", DbType = "varchar(255)", CanBeNull = false)]
        public string Cha_Value
        {
            get => cha_Value;
            set
            {
                if (cha_Value != value)
                {
                    SendPropertyChanging();
                    cha_Value = value;
                    SendPropertyChanged(nameof(Cha_Value));
                }
            }
        }

        [Column(Name = "Cha_Custom", DbType = "bit", CanBeNull = false)]
        public bool Cha_Custom
        {
            get => cha_Custom;
            set
            {
                if (cha_Custom != value)
                {
                    SendPropertyChanging();
                    cha_Custom = value;
                    SendPropertyChanged(nameof(Cha_Custom));
                }
            }
        }

        /// <summary>
        /// Art_Id and Pre_Id are plain auto-properties and raise neither change event when
        /// assigned.
        /// </summary>
        [Column(Name = "Art_Id", DbType = "int", CanBeNull = false)]
        public int Art_Id { get; set; }

        /// <summary>
        /// Nullable column; the SQL builders below turn a missing value into NULL or IS NULL.
        /// </summary>
        [Column(Name = "Pre_Id", DbType = "int", CanBeNull = true)]
        public int? Pre_Id { get; set; }

        #endregion


        #region Méthodes

        /// <summary>
        /// Inserts the current values as a new row, then reads back the identity so that Save and
        /// Delete can find the row afterwards.
        /// </summary>
        public void Add()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                // Numbers are formatted straight into the text, Cha_Custom becomes 1 or 0 for the
                // bit column, and only Cha_Value goes through a parameter; for example Pre_Id 7
                // gives "..., 7)" and a missing Pre_Id gives "..., NULL)".
                using (SqlCommand command = Global.CreateCommandWithTimeout("INSERT INTO Characteristic(Cha_IdFeature, Cha_Value, Cha_Custom, Art_Id, Pre_Id)" +
                    string.Format(" VALUES({0}, @Cha_Value, {1}, {2}, {3})",
                    Cha_IdFeature,
                    Cha_Custom ? 1 : 0, Art_Id, Pre_Id.HasValue ? string.Format("{0}", Pre_Id.Value) : "NULL"), connection, 60))
                {
                    // A null Cha_Value is stored as an empty string, which keeps the non-null
                    // column satisfied and matches the same substitution in the lookup below.
                    command.Parameters.AddWithValue("@Cha_Value", Cha_Value ?? string.Empty);
                    command.ExecuteNonQuery();
                }


                // On récupère l'identifiant en base
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("SELECT TOP 1 Cha_Id FROM Characteristic WHERE Cha_IdFeature = {0} AND Cha_Value = @Cha_Value AND Cha_Custom = {1}", Cha_IdFeature, Cha_Custom ? 1 : 0) + string.Format(" AND Art_Id = {0} AND Pre_Id {1} ORDER BY Cha_Id Desc", Art_Id, Pre_Id.HasValue ? string.Format("= {0}", Pre_Id.Value) : "IS NULL"), connection, 60))
                {
                    command.Parameters.AddWithValue("@Cha_Value", Cha_Value ?? string.Empty);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // If no row comes back, Cha_Id keeps whatever value it had before the
                        // call.
                        if (reader.Read())
                        {
                            Cha_Id = (int)reader["Cha_Id"];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites every column of the row whose Cha_Id equals the current value; it relies on
        /// Cha_Id having been set by Add or Construct.
        /// </summary>
        public void Save()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("UPDATE Characteristic SET Cha_IdFeature = {0}, Cha_Value = @Cha_Value, Cha_Custom = {1},", Cha_IdFeature, Cha_Custom ? 1 : 0) + string.Format(" Art_Id = {0}, Pre_Id = {1} WHERE Cha_Id = {2}", Art_Id, Pre_Id.HasValue ? string.Format("{0}", Pre_Id.Value) : "NULL", Cha_Id), connection, 60))
                {
                    command.Parameters.AddWithValue("@Cha_Value", Cha_Value ?? string.Empty);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Removes the row identified by Cha_Id; the in-memory object is left unchanged.
        /// </summary>
        public void Delete()
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("DELETE FROM Characteristic WHERE Cha_Id = {0}", Cha_Id), connection, 60))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the first row matching both the feature and the article, or null when none
        /// exists. The query has no ORDER BY, so when several rows match, the query does not fix
        /// which one is returned.
        /// </summary>
        public static Characteristic ReadFeatureArticle(int Cha_IdFeature, int Art_Id)
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("SELECT TOP 1 * FROM Characteristic WHERE Cha_IdFeature = {0} AND Art_Id = {1}", Cha_IdFeature, Art_Id), connection, 60))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return Characteristic.Construct(reader);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Loads every characteristic of one article; the result is an empty list, never null, when
        /// nothing matches.
        /// </summary>
        public static List<Characteristic> ListArticle(int Art_Id)
        {
            List<Characteristic> lstCharacteristic = new List<Characteristic>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("SELECT * FROM Characteristic WHERE Art_Id = {0}", Art_Id), connection, 60))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            lstCharacteristic.Add(Construct(reader));
                        }
                    }
                }
            }

            return lstCharacteristic;
        }

        /// <summary>
        /// Same pattern as ListArticle, filtered on the feature id instead of the article.
        /// </summary>
        public static List<Characteristic> ListFeature(int Cha_IdFeature)
        {
            List<Characteristic> lstCharacteristic = new List<Characteristic>();
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
            {
                connection.Open();
                using (SqlCommand command = Global.CreateCommandWithTimeout(string.Format("SELECT * FROM Characteristic WHERE Cha_IdFeature = {0}", Cha_IdFeature), connection, 60))
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            lstCharacteristic.Add(Construct(reader));
                        }
                    }
                }
            }

            return lstCharacteristic;
        }

        /// <summary>
        /// Reads columns by name, so it works with any SELECT that includes all six columns. The
        /// reader must already be positioned on a row.
        /// </summary>
        public static Characteristic Construct(SqlDataReader reader)
        {
            return new Characteristic()
            {
                Art_Id = (int)reader["Art_Id"],
                Cha_Custom = (bool)reader["Cha_Custom"],
                Cha_Id = (int)reader["Cha_Id"],
                Cha_IdFeature = (int)reader["Cha_IdFeature"],
                Cha_Value = (string)reader["Cha_Value"],
                Pre_Id = reader.IsDBNull(reader.GetOrdinal("Pre_Id")) ? null : (int?)reader["Pre_Id"]
            };
        }

        #endregion
    }
}
