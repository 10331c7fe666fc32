/*
 * Maps FMMRegistrationFields rows, each linking a Pre_id and Pre_FieldName to an Fmm_F_COMPTET
 * value, and reads and writes them on a new SqlConnection per call. Add, Save and the lookups by
 * Fmm_F_COMPTET send their values as SQL parameters and store a null string as an empty one.
 * Delete and the lookups by Fmm_Id format the integer into the SQL text. Every read goes through
 * Construct. ReadUserDataByF_COMPTET chains a local lookup by Fmm_F_COMPTET to
 * PsFMMRegistrationFieldsRepository calls, chooses between two sets of repository methods using
 * Global.ExistFMMModule and Global.ExistFMMModuleV1, and returns the value stored for one
 * customer.
 */
using LinqToDB.Mapping;
using ZALTALOR.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZALTALOR.Model.Local
{
    [Table(Name = "FMMRegistrationFields")]
    public class FMMRegistrationFields : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// The database generates this value and Add does not read it back. An object created here
        /// and passed to Add keeps Fmm_Id 0, and a later Save or Delete on it targets Fmm_Id 0
        /// unless the object is reloaded first.
        /// </summary>
        [Column(Name = "Fmm_id", DbType = "int", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false)]
        public int Fmm_Id { get; set; }

        [Column(Name = "Pre_id", DbType = "int", CanBeNull = false)]
        public int Pre_id { get; set; }

        [Column(Name = "Pre_FieldName", DbType = "varchar(75)", CanBeNull = true)]
        public string Pre_FieldName { get; set; }

        [Column(Name = "Fmm_F_COMPTET", DbType = "varchar(50)", CanBeNull = true)]
        public string Fmm_F_COMPTET { get; set; }

        public void Add()
        {
            using (var cnx = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();
                using (var com = Global.CreateCommandWithTimeout("INSERT INTO FMMRegistrationFields (Pre_id, Pre_FieldName, Fmm_F_COMPTET) VALUES (@Pre_id, @Pre_FieldName, @Fmm_F_COMPTET)", cnx, 60))
                {
                    com.Parameters.AddWithValue("@Pre_id", Pre_id);
                    // A null name is stored as an empty string, so the column gets no NULL from
                    // Add and Construct's direct string casts succeed on read.
                    com.Parameters.AddWithValue("@Pre_FieldName", Pre_FieldName ?? string.Empty);
                    com.Parameters.AddWithValue("@Fmm_F_COMPTET", Fmm_F_COMPTET ?? string.Empty);
                    com.ExecuteNonQuery();
                }
            }
        }
        public void Save()
        {
            using (var cnx = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();
                // Rewrites all three data columns of the row chosen by Fmm_Id. An unmatched Fmm_Id
                // changes nothing.
                using (var com = Global.CreateCommandWithTimeout("UPDATE FMMRegistrationFields SET Pre_id = @Pre_id, Pre_FieldName = @Pre_FieldName, Fmm_F_COMPTET = @Fmm_F_COMPTET WHERE Fmm_ID = @Fmm_Id", cnx, 60))
                {
                    com.Parameters.AddWithValue("@Pre_id", Pre_id);
                    com.Parameters.AddWithValue("@Pre_FieldName", Pre_FieldName ?? string.Empty);
                    com.Parameters.AddWithValue("@Fmm_F_COMPTET", Fmm_F_COMPTET ?? string.Empty);
                    com.Parameters.AddWithValue("@Fmm_Id", Fmm_Id);
                    com.ExecuteNonQuery();
                }
            }
        }
        public void Delete()
        {
            using (var cnx = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();
                using (var com = Global.CreateCommandWithTimeout(String.Format("DELETE FROM FMMRegistrationFields WHERE Fmm_Id = {0}", Fmm_Id), cnx, 60))
                {
                    com.ExecuteNonQuery();
                }
            }

        }

        /// <summary>
        /// Reads all rows into a list, which is empty when the table is. The list is returned from
        /// inside the using block, which still closes the connection.
        /// </summary>
        public static List<FMMRegistrationFields> List()
        {
            using (var cnx = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();
                List<FMMRegistrationFields> categories = new List<FMMRegistrationFields>();
                using (var com = Global.CreateCommandWithTimeout(String.Format("SELECT * FROM FMMRegistrationFields"), cnx, 60))
                {
                    var reader = com.ExecuteReader();
                    while (reader.Read())
                    {
                        categories.Add(Construct(reader));
                    }
                }
                return categories;
            }
        }

        /// <summary>
        /// Returns true as soon as one row with this Fmm_Id comes back, and false otherwise.
        /// </summary>
        public static bool ExistFieldId(int Fmm_Id)
        {
            using (System.Data.SqlClient.SqlConnection cnx = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();

                using (System.Data.SqlClient.SqlCommand myCommand = Global.CreateCommandWithTimeout(string.Format("SELECT TOP 1 Fmm_id FROM FMMRegistrationFields WHERE Fmm_Id = {0}", Fmm_Id), cnx, 60))
                {
                    if (myCommand.ExecuteReader().Read())
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// A null argument is looked up as an empty string, so it matches rows that Add or Save
        /// stored from a null value.
        /// </summary>
        public static bool ExistF_COMPTET(string Fmm_F_COMPTET)
        {
            using (System.Data.SqlClient.SqlConnection cnx = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();

                using (System.Data.SqlClient.SqlCommand myCommand = Global.CreateCommandWithTimeout("SELECT TOP 1 Fmm_id FROM FMMRegistrationFields WHERE Fmm_F_COMPTET = @Fmm_F_COMPTET", cnx, 60))
                {
                    myCommand.Parameters.AddWithValue("@Fmm_F_COMPTET", Fmm_F_COMPTET ?? string.Empty);
                    if (myCommand.ExecuteReader().Read())
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the row with this Fmm_Id, or null when there is none.
        /// </summary>
        public static FMMRegistrationFields ReadFieldId(int Fmm_Id)
        {
            using (System.Data.SqlClient.SqlConnection cnx = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();
                using (System.Data.SqlClient.SqlCommand myCommand = Global.CreateCommandWithTimeout(string.Format("SELECT TOP 1 * FROM FMMRegistrationFields WHERE Fmm_ID = {0}", Fmm_Id), cnx, 60))
                {
                    System.Data.SqlClient.SqlDataReader data = myCommand.ExecuteReader();
                    if (data.Read())
                    {
                        return Construct(data);
                    }
                }
                return null;
            }

        }

        /// <summary>
        /// Returns the first matching row or null. If several rows share one Fmm_F_COMPTET, TOP 1
        /// without ORDER BY does not fix which one is returned.
        /// </summary>
        public static FMMRegistrationFields ReadF_COMPTET(string Fmm_F_COMPTET)
        {
            using (System.Data.SqlClient.SqlConnection cnx = new System.Data.SqlClient.SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
            {
                cnx.Open();
                using (System.Data.SqlClient.SqlCommand myCommand = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM FMMRegistrationFields WHERE Fmm_F_COMPTET = @Fmm_F_COMPTET", cnx, 60))
                {
                    myCommand.Parameters.AddWithValue("@Fmm_F_COMPTET", Fmm_F_COMPTET ?? string.Empty);
                    System.Data.SqlClient.SqlDataReader data = myCommand.ExecuteReader();
                    if (data.Read())
                    {
                        return Construct(data);
                    }
                }
                return null;
            }

        }
        /// <summary>
        /// Returns the customer's stored value for the field mapped to F_COMPTET. The result is an
        /// empty string when neither module check passes or when the field or the customer's value
        /// is absent, and null when an exception is logged.
        /// </summary>
        public static string ReadUserDataByF_COMPTET(string F_COMPTET, ZALTALOR.Model.Prestashop.PsCustomer PsCustomer)
        {
            try
            {
                string UserData = "";
                ZALTALOR.Model.Prestashop.PsFMMRegistrationFieldsRepository repo = new ZALTALOR.Model.Prestashop.PsFMMRegistrationFieldsRepository();
                ZALTALOR.Model.Local.FMMRegistrationFields lfmm = ZALTALOR.Model.Local.FMMRegistrationFields.ReadF_COMPTET(F_COMPTET); // Lire le champ FMM choisi
                // The newer module is checked first, and the V1 methods are used only when it is
                // absent. If neither check passes, lfmm is never read and the result is an empty
                // string.
                if (Global.ExistFMMModule())
                {                     
                    // lfmm is null when no local row has this F_COMPTET. Reading Pre_id then
                    // throws NullReferenceException, which the catch below turns into a null
                    // return.
                    if (new ZALTALOR.Model.Prestashop.PsFMMRegistrationFieldsRepository().Exist(lfmm.Pre_id))                    
                    {
                        // The user-data lookups use the definition's id_custom_field rather than
                        // Pre_id itself.
                        ZALTALOR.Model.Prestashop.PSFMMFieldsLight f = repo.Read(lfmm.Pre_id); // Lire la définition du champs FMM dans Prestashop
                        if (repo.ExistUserData((int)f.id_custom_field, (int)PsCustomer.IDCustomer))
                        {
                            UserData = repo.ReadUserData((int)f.id_custom_field, (int)PsCustomer.IDCustomer).Value;
                        }
                    }
                }
                else if (Global.ExistFMMModuleV1())
                {
                    if (new ZALTALOR.Model.Prestashop.PsFMMRegistrationFieldsRepository().ExistV1(lfmm.Pre_id))                    
                    {
                        ZALTALOR.Model.Prestashop.PSFMMFieldsLight f = repo.ReadV1(lfmm.Pre_id); // Lire la définition du champs FMM dans Prestashop
                        if (repo.ExistUserDataV1((int)f.id_custom_field, (int)PsCustomer.IDCustomer))
                        {
                            UserData = repo.ReadUserDataV1((int)f.id_custom_field, (int)PsCustomer.IDCustomer).Value;
                        }
                    }
                }
                return UserData;
            }
            catch (Exception ex)
            {
                Log.WriteLogError(ex, false);
                return null;
            }            
        }
        /// <summary>
        /// Each column is cast directly, so a NULL in the database would throw
        /// InvalidCastException. Rows written by Add or Save avoid this because they store nulls as
        /// empty strings.
        /// </summary>
        public static FMMRegistrationFields Construct(System.Data.SqlClient.SqlDataReader reader)
        {
            return new FMMRegistrationFields
            {
                Fmm_Id = (int)reader["Fmm_Id"],
                Pre_id = (int)reader["Pre_id"],
                Pre_FieldName = (string)reader["Pre_FieldName"],
                Fmm_F_COMPTET = (string)reader["Fmm_F_COMPTET"],
            };
        }

        #region INotifyPropertyChanging and INotifyPropertyChanged Members
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanging with the shared empty-name args when at least one handler is
        /// attached.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        public FMMRegistrationFields() { }

    }
}
