using System;
using LinqToDB;
using LinqToDB.Data;
using MySqlConnector;
using ZALTALOR.Core;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Properties;

namespace ZALTALOR.Tests
{
    // Tables Prestashop des tests dans la base MariaDB de tests/run (ZALTALOR_TEST_MYSQL), sous un
    // préfixe propre à chaque classe. Les paramètres et Global.PsPrefix sont statiques : les classes
    // qui s'en servent sont dans la collection "Prestashop", qui ne tourne pas en parallèle.
    public abstract class PrestashopBase
    {
        protected readonly string Prefix;

        protected PrestashopBase(string prefix)
        {
            Prefix = prefix;
            string cs = Environment.GetEnvironmentVariable("ZALTALOR_TEST_MYSQL") ?? "server=127.0.0.1;port=3307;user=root;password=;database=zaltalor_test";
            Settings.Default["PRESTASHOPConnectionString"] = cs;
            Settings.Default["Prestashop_Prefix"] = prefix;
            Settings.Default["PRESTASHOPIdShop"] = 1;
            // Le préfixe est lu par chaque dépôt à sa création, la boutique et la langue à la première lecture
            Global.PsPrefix = prefix;
            Global.CurrentShop = null;
            Global.lang = null;
        }

        // Table créée depuis le mapping linq2db de l'entité (colonnes [Column] seulement)
        protected void Table<T>(string name) where T : class
        {
            Exec("DROP TABLE IF EXISTS " + Prefix + name);
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                db.CreateTable<T>(Prefix + name);
        }

        protected void Exec(string sql)
        {
            using (var cn = new MySqlConnection(Settings.Default.PRESTASHOPConnectionString))
            {
                cn.Open();
                // Mode SQL sans strictesse, comme la session de DataClassesPrestashop : colonnes omises = valeur implicite
                new MySqlCommand("SET SESSION sql_mode = ''; " + sql.Replace("{p}", Prefix), cn).ExecuteNonQuery();
            }
        }

        protected string Scalar(string sql)
        {
            using (var cn = new MySqlConnection(Settings.Default.PRESTASHOPConnectionString))
            {
                cn.Open();
                object o = new MySqlCommand(sql.Replace("{p}", Prefix), cn).ExecuteScalar();
                return o == null || o == DBNull.Value ? null : Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
