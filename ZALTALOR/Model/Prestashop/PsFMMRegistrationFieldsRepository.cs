/*
 * Reads custom registration fields and each customer's stored values for them through raw SQL run
 * by ExecuteQuery. Table names are built by concatenating Global.PsPrefix, and the language filter
 * by concatenating Global.Lang. Two regions query two column layouts of the same tables. The first
 * keys fields by id_custom_field. The V1 methods key them by id_fmm_registration_fields, aliased
 * to id_custom_field so both layouts fill PSFMMFieldsLight and PsFMMRegistrationUserdata. The list
 * methods let exceptions propagate. Every Exist and Read method catches any exception, passes it
 * to Error.SendMailError and returns false or null, so to its caller a failure looks like a
 * missing row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Core;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    public class PsFMMRegistrationFieldsRepository
    {
        #region DatatField Version2

        /// <summary>
        /// Returns the id and name of each field that has a name row in language Global.Lang. The
        /// inner join drops fields without one, and exceptions are not caught here.
        /// </summary>
        public List<PSFMMFieldsLight> ListFields()
        {
            List<PSFMMFieldsLight> ListField = new List<PSFMMFieldsLight>();

            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Global.Lang goes into the SQL text without quotes, so its string form must be a
                // numeric literal for the WHERE clause to compare correctly.
                string SQL = "SELECT rf.id_custom_field, rfl.field_name " +
                                                            " FROM " + Global.PsPrefix + "fmm_registration_fields rf " +
                                                            " INNER JOIN " + Global.PsPrefix + "fmm_registration_fields_lang rfl ON rf.id_custom_field = rfl.id_custom_field " +
                                                            " WHERE rfl.id_lang = " + Global.Lang +
                                                            " ORDER BY rf.id_custom_field " ;
                

                // The result rows are built from the selected column names. This is why the V1
                // queries rename their key column to id_custom_field.
                ListField = dataContext.ExecuteQuery<PSFMMFieldsLight>
                            (SQL).ToList();

                return ListField;
            }
        }

        /// <summary>
        /// Reports whether field Id has a name in Global.Lang. Any exception, including a failed
        /// connection, is mailed and reported as false.
        /// </summary>
        public Boolean Exist(Int32 Id)
        {
            try
            {
                using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    // With LIMIT 1 the query returns at most one row, so the count check below
                    // only tells zero from one.
                    string SQL = "SELECT rf.id_custom_field, rfl.field_name " +
                                                               " FROM " + Global.PsPrefix + "fmm_registration_fields rf " +
                                                               " INNER JOIN " + Global.PsPrefix + "fmm_registration_fields_lang rfl ON rf.id_custom_field = rfl.id_custom_field " +
                                                               " WHERE rf.id_custom_field = " + Id +
                                                               " AND rfl.id_lang = " + Global.Lang +
                                                               " ORDER BY rf.id_custom_field LIMIT 1";
                    

                    var Result = dataContext.ExecuteQuery<PSFMMFieldsLight>(SQL).ToList();

                    if(Result.Count() > 0)
                        return true;
                    else
                        return false;
                }
            }
            catch(Exception ex)
            {
                // ex.ToString includes the exception type, message and stack trace, and all of it
                // is mailed. The caller then sees only false.
                Error.SendMailError(ex.ToString());
                return false;
            }
        }



        /// <summary>
        /// Returns the field's id and its name in Global.Lang. It returns null when the field is
        /// missing, when it has no name in that language, and when the query throws.
        /// </summary>
        public PSFMMFieldsLight Read(Int32 Id)
        {
            try
            {
                using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    String SQL = "SELECT rf.id_custom_field, rfl.field_name " +
                                                                " FROM " + Global.PsPrefix + "fmm_registration_fields rf " +
                                                                " INNER JOIN " + Global.PsPrefix + "fmm_registration_fields_lang rfl ON rf.id_custom_field = rfl.id_custom_field " +
                                                                " WHERE rf.id_custom_field = " + Id +
                                                                " AND rfl.id_lang = " + Global.Lang +
                                                                " ORDER BY rf.id_custom_field LIMIT 1";
                    

                    List<PSFMMFieldsLight> Result = dataContext.ExecuteQuery<PSFMMFieldsLight>(SQL) .ToList() ;

                    // Because of the LIMIT, a non-empty result holds exactly one row, and that row
                    // is returned.
                    if(Result.Count() > 0)
                        return Result.FirstOrDefault();
                    else
                        return null;
                }
            }
            catch(Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Reports whether the customer has a stored value for the field. The query has no LIMIT,
        /// so every matching row is loaded just to test for one.
        /// </summary>
        public Boolean ExistUserData(Int32 IdField, Int32 IdCustomer)
        {
            try
            {
                using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    String SQL = "SELECT ru.value_id, ru.id_custom_field, ru.id_customer, ru.value " +
                                                                   " FROM " + Global.PsPrefix + "fmm_registration_userdata ru " +
                                                                   " WHERE ru.id_custom_field = " + IdField +
                                                                   " AND ru.id_customer = " + IdCustomer;


                    // The selected columns value_id, id_custom_field, id_customer and value are
                    // what fill each PsFMMRegistrationUserdata.
                    var Result = dataContext.ExecuteQuery<PsFMMRegistrationUserdata>(SQL).ToList();

                    if(Result.Count() > 0)
                        return true;
                    else
                        return false;
                }
            }
            catch(Exception ex)
            {
                // A failure to connect or to map a row ends here as false, indistinguishable from
                // a customer with no value.
                Error.SendMailError(ex.ToString());
                return false;
            }
        }



        /// <summary>
        /// Returns the first stored value row for this field and customer, or null when there is
        /// none or the query fails. With several rows, which one comes first depends on the
        /// database, since the query has no ORDER BY.
        /// </summary>
        public PsFMMRegistrationUserdata ReadUserData(Int32 IdField, Int32 IdCustomer)
        {
            try
            {
                using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    String SQL = "SELECT ru.value_id, ru.id_custom_field, ru.id_customer, ru.value " +
                                                                    " FROM " + Global.PsPrefix + "fmm_registration_userdata ru " +
                                                                    " WHERE ru.id_custom_field = " + IdField +
                                                                    " AND ru.id_customer = " + IdCustomer;


                    var Result = dataContext.ExecuteQuery<PsFMMRegistrationUserdata>(SQL).ToList();

                    if(Result.Count() > 0)
                        return Result.FirstOrDefault();
                    else
                        return null;

                }

            }
            catch(Exception ex)
            {
                // The error is mailed and null is returned, so callers must treat null as either
                // no data or a failed read.
                Error.SendMailError(ex.ToString());
                return null;
            }
        }
        #endregion

        #region DatatField Version1
        /// <summary>
        /// Lists fields in the V1 layout, as ListFields does. id_fmm_registration_fields is
        /// selected as id_custom_field so the rows still fill PSFMMFieldsLight, and exceptions
        /// propagate to the caller.
        /// </summary>
        public List<PSFMMFieldsLight> ListFieldsV1()
        {
            List<PSFMMFieldsLight> ListField = new List<PSFMMFieldsLight>();

            using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // The join, filter and ordering all use id_fmm_registration_fields on both tables;
                // only the output column is renamed.
                string SQL = "SELECT rf.id_fmm_registration_fields AS id_custom_field, rfl.field_name " +
                                                            " FROM " + Global.PsPrefix + "fmm_registration_fields rf " +
                                                            " INNER JOIN " + Global.PsPrefix + "fmm_registration_fields_lang rfl ON rf.id_fmm_registration_fields = rfl.id_fmm_registration_fields " +
                                                            " WHERE rfl.id_lang = " + Global.Lang +
                                                            " ORDER BY rf.id_fmm_registration_fields " ;
                

                ListField = dataContext.ExecuteQuery<PSFMMFieldsLight>
                            (SQL).ToList();

                return ListField;
            }
        }

        /// <summary>
        /// V1 form of Exist. Returns true when field Id has a name in Global.Lang, and false when
        /// it does not or when the query throws, after the error is mailed.
        /// </summary>
        public Boolean ExistV1(Int32 Id)
        {
            try
            {
                using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    // Id and Global.Lang are concatenated into the statement as numbers. LIMIT 1
                    // keeps the result to at most one row.
                    string SQL = "SELECT rf.id_fmm_registration_fields AS id_custom_field, rfl.field_name " +
                                                               " FROM " + Global.PsPrefix + "fmm_registration_fields rf " +
                                                               " INNER JOIN " + Global.PsPrefix + "fmm_registration_fields_lang rfl ON rf.id_fmm_registration_fields = rfl.id_fmm_registration_fields " +
                                                               " WHERE rf.id_fmm_registration_fields = " + Id +
                                                               " AND rfl.id_lang = " + Global.Lang +
                                                               " ORDER BY rf.id_fmm_registration_fields LIMIT 1";
                    
                    
                    var Result = dataContext.ExecuteQuery<PSFMMFieldsLight>(SQL).ToList();

                    if(Result.Count() > 0)
                        return true;
                    else
                        return false;
                }
            }
            catch(Exception ex)
            {
                // Any exception is mailed and turned into false, as in Exist.
                Error.SendMailError(ex.ToString());
                return false;
            }
        }
        
        
        /// <summary>
        /// V1 form of Read, matching on id_fmm_registration_fields. Returns the single row the
        /// LIMIT allows, or null on a missing row or an exception.
        /// </summary>
        public PSFMMFieldsLight ReadV1(Int32 Id)
        {
            try
            {
                using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    String SQL = "SELECT rf.id_fmm_registration_fields AS id_custom_field, rfl.field_name " +
                                                                " FROM " + Global.PsPrefix + "fmm_registration_fields rf " +
                                                                " INNER JOIN " + Global.PsPrefix + "fmm_registration_fields_lang rfl ON rf.id_fmm_registration_fields = rfl.id_fmm_registration_fields " +
                                                                " WHERE rf.id_fmm_registration_fields = " + Id +
                                                                " AND rfl.id_lang = " + Global.Lang +
                                                                " ORDER BY rf.id_fmm_registration_fields LIMIT 1";
                    

                    List<PSFMMFieldsLight> Result = dataContext.ExecuteQuery<PSFMMFieldsLight>(SQL).ToList();

                    if(Result.Count() > 0)
                        return Result.FirstOrDefault();
                    else
                        return null;
                }
            }
            catch(Exception ex)
            {
                // The mailed error text is the only trace of the failure, since the caller
                // receives null.
                Error.SendMailError(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// V1 form of ExistUserData, filtering user data on id_fmm_registration_fields. The aliased
        /// column lets the same PsFMMRegistrationUserdata type hold these rows.
        /// </summary>
        public Boolean ExistUserDataV1(Int32 IdField, Int32 IdCustomer)
        {
            try
            {
                using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    String SQL = "SELECT ru.value_id, ru.id_fmm_registration_fields AS id_custom_field, ru.id_customer, ru.value " +
                                                                   " FROM " + Global.PsPrefix + "fmm_registration_userdata ru " +
                                                                   " WHERE ru.id_fmm_registration_fields = " + IdField +
                                                                   " AND ru.id_customer = " + IdCustomer;


                    // All matching rows are loaded, with no LIMIT, only to check whether the list
                    // is non-empty.
                    var Result = dataContext.ExecuteQuery<PsFMMRegistrationUserdata>(SQL).ToList();

                    if(Result.Count() > 0)
                        return true;
                    else
                        return false;
                }
            }
            catch(Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return false;
            }
        }



        /// <summary>
        /// V1 form of ReadUserData. Returns the first matching value row, or null when none exists
        /// or the query fails.
        /// </summary>
        public PsFMMRegistrationUserdata ReadUserDataV1(Int32 IdField, Int32 IdCustomer)
        {
            try
            {
                using(DataClassesPrestashop dataContext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    String SQL = "SELECT ru.value_id, ru.id_fmm_registration_fields  AS id_custom_field, ru.id_customer, ru.value " +
                                                                    " FROM " + Global.PsPrefix + "fmm_registration_userdata ru " +
                                                                    " WHERE ru.id_fmm_registration_fields = " + IdField +
                                                                    " AND ru.id_customer = " + IdCustomer;


                    // Without ORDER BY, the row returned when a customer has several values for
                    // one field is whichever the database yields first.
                    var Result = dataContext.ExecuteQuery<PsFMMRegistrationUserdata>(SQL).ToList();

                    if(Result.Count() > 0)
                        return Result.FirstOrDefault();
                    else
                        return null;

                }

            }
            catch(Exception ex)
            {
                // The exception is mailed and hidden behind a null result, as in the other read
                // methods.
                Error.SendMailError(ex.ToString());
                return null;
            }
        }

        #endregion
    }
}
