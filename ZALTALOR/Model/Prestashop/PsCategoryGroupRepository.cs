/*
 * Stores and queries category-to-group pairs in the prefixed category_group table. Add sends a
 * parameterized INSERT over a plain MySqlConnection, while Delete, List and ExistCategoryGroup go
 * through a DataClassesPrestashop context. Each call opens its own connection, so no state is
 * shared between calls beyond the table name.
 */
using LinqToDB.Mapping;
using MySqlConnector;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Linq;
namespace ZALTALOR.Model.Prestashop
{
    public class PsCategoryGroupRepository
    {
        /// <summary>
        /// Same prefixed table name that Add builds inline, so both paths target one table.
        /// </summary>
        private string TableName = Global.PsPrefix + "category_group";

        /// <summary>
        /// Add
        /// </summary>
        public void Add(PsCategoryGroup Obj)
        {
            MySqlConnection myConnection = new MySqlConnection(Settings.Default.PRESTASHOPConnectionString);
            myConnection.Open();
            MySqlCommand myCommand = myConnection.CreateCommand();
            // Only the prefix is concatenated into the SQL; both ids are bound as parameters.
            myCommand.CommandText = "insert into " + Global.PsPrefix + "category_group (id_category, id_group) " +
                                    "values (@id_category, @id_group)";
            myCommand.Parameters.AddWithValue("@id_category", Obj.IDCategory);
            myCommand.Parameters.AddWithValue("@id_group", Obj.IDGroup);
            myCommand.ExecuteNonQuery();
            myConnection.Close();
        }

        /// <summary>
        /// Delete
        /// </summary>
        public void Delete(PsCategoryGroup Obj)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
            {
                db.Remove<PsCategoryGroup>(Obj, TableName);
            }
        }

        /// <summary>
        /// List
        /// </summary>
        public List<PsCategoryGroup> List()
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
            {
                // ToList runs the query before the using block disposes the context; a deferred
                // query returned from here would have no connection left to run on.
                return db.PsCategoryGroup.ToList();
            }
        }

        public bool ExistCategoryGroup(int Category, int Group)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
            {
                // True only when a single row matches both ids together, not when each id appears
                // in a different row.
                return db.PsCategoryGroup.Any(Obj => Obj.IDCategory == Category && Obj.IDGroup == Group);
            }
        }
    }
}
