/*
 * Checks at start-up that the configured SQL Server can be reached, that the ZaltaLor database
 * exists on it and that it holds the application's tables, and offers through PrestaMessage
 * dialogs to create whatever is missing. checkBD drives the sequence: IsConnexionOK, then
 * IsDataBaseExist against master, then IsZaltaLorTableExist against the target database. It then
 * calls CreateZaltaLorDB and CreateZaltaLorTable once the user agrees. The probes turn failures
 * into a return value, while the two creation methods pass errors to Error.SendMailError and
 * rethrow them for checkBD to catch.
 */
using ZALTALOR.Model.Local;
using ZALTALOR.View;
using System;
using System.Data.SqlClient;
using System.Windows;

using LinqToDB;
using LinqToDB.Data;
using LinqToDB.DataProvider;
using LinqToDB.DataProvider.SqlServer;

namespace ZALTALOR.Core.Tools
{
    /// <summary>
    /// Holds no state; each method builds its own connection from the ConnectionInfos it is given,
    /// or from application settings.
    /// </summary>
    class creerBDZaltaLor
    {
        /// <summary>
        /// Returns true only when the connection works and the database and tables either already
        /// exist or were created with the user's consent. Declining any dialog, or any creation
        /// error, gives false.
        /// </summary>
        public static bool checkBD()
        {
            bool res = true;
            // One ConnectionInfos is shared by every check below, so all of them use the same
            // server, credentials and database name.
            var connectionInfos = new ConnectionInfos();
            // An empty string means the connection opened. Any other text is the exception,
            // already passed to Error.SendMailError; it leaves res false, so both branches below
            // are skipped.
            if (!string.IsNullOrEmpty(IsConnexionOK(connectionInfos)))
            {
                res = false;
            }

            //test si base PC existe
            if (res && !IsDataBaseExist(connectionInfos))
            {
                PrestaMessage presmess = new PrestaMessage("La base de données ZaltaLor nommée " + connectionInfos.ZaltalorDatabase.ToString() + " est introuvable sur le serveur SQL " + connectionInfos.ZaltalorServer.ToString() + ". Voulez-vous créer cette base sur le serveur ?", "Base de donnés introuvable", MessageBoxButton.YesNo, MessageBoxImage.Warning, false, 480);
                // Only a DialogResult of true counts as consent; anything else, including closing
                // the window, is treated as a refusal.
                presmess.ShowDialog();
                //creation base ZaltaLor
                if (presmess.DialogResult == true)
                {
                    try
                    {
                        // An exception from either creation step is passed to Error.SendMailError
                        // inside that method and again by the catch below, and makes the result
                        // false.
                        creerBDZaltaLor.CreateZaltaLorDB(connectionInfos);

                        presmess.Close();
                        // A new database is empty, so the tables need a second consent; refusing
                        // returns false.
                        var presmess2 = new PrestaMessage("Voulez-vous créer les tables dans la nouvelle base Zaltalor ? Sélectionner non va fermer Zaltalor.", "Base Zaltalor", MessageBoxButton.YesNo, MessageBoxImage.Warning, false, 480);
                        presmess2.ShowDialog();
                        if (presmess2.DialogResult == true)
                        {
                            //creation des tables dans base ZaltaLor
                            creerBDZaltaLor.CreateZaltaLorTable();
                        }
                        else
                        {
                            res = false;
                        }
                    }
                    catch (Exception e)
                    {
                        Error.SendMailError(e.ToString());
                        res = false;
                    }
                }
                else
                {
                    res = false;
                }
            }
            else if (res && !IsZaltaLorTableExist(connectionInfos))
            {
                // Reached when the database exists but the Article probe returns false, which also
                // happens when the database cannot be opened with these credentials.
                PrestaMessage presmess = new PrestaMessage("La base de données ZaltaLor nommée " + connectionInfos.ZaltalorDatabase.ToString() + " existe mais ne contient aucune table Zaltalor. Voulez-vous créer les tables dans cette base ? Sélectionner non va fermer Zaltalor.", "Tables Zaltalor manquantes", MessageBoxButton.YesNo, MessageBoxImage.Warning, false, 480);
                presmess.ShowDialog();
                //creation des tables dans base ZaltaLor
                if (presmess.DialogResult == true)
                {
                    try
                    {
                        creerBDZaltaLor.CreateZaltaLorTable();
                    }
                    catch (Exception e)
                    {
                        Error.SendMailError(e.ToString());
                        res = false;
                    }
                }
                else
                {
                    res = false;
                }
            }

            return res;
        }

        /// <summary>
        /// Opens and closes a connection to master, so the server and credentials are tested
        /// without needing the ZaltaLor database. Returns "" on success and the full exception text
        /// on failure; for example, an unknown server name gives a non-empty string, and checkBD
        /// stops there.
        /// </summary>
        public static string IsConnexionOK(ConnectionInfos connectionInfos)
        {
            string res = "";
            try
            {
                // User ID and Password are added only when non-empty, and
                // ZaltalorIntegratedSecurity's ToString() text is placed as the Integrated
                // Security value. With no user, server SRV and a true flag this builds
                // "Server=SRV;Integrated Security=True;database=master".
                using (SqlConnection conn = new SqlConnection("Server=" + connectionInfos.ZaltalorServer + ";" +
                                                      "Integrated Security=" + connectionInfos.ZaltalorIntegratedSecurity.ToString() + ";" +
                                                      (!string.IsNullOrEmpty(connectionInfos.ZaltalorSQLUser) ? "User ID=" + connectionInfos.ZaltalorSQLUser + ";" : "") +
                                                      (!string.IsNullOrEmpty(connectionInfos.ZaltalorSQLPass) ? "Password=" + connectionInfos.ZaltalorSQLPass + ";" : "") +
                                                      "database=master"))
                {
                    conn.Open();
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                res = e.ToString();
                Error.SendMailError(res);
            }

            return res;
        }

        public static bool IsDataBaseExist(ConnectionInfos connectionInfos)
        {
            bool res = false;
            try
            {
                using (SqlConnection conn = new SqlConnection("Server=" + connectionInfos.ZaltalorServer + ";" +
                                                              "Integrated Security=" + connectionInfos.ZaltalorIntegratedSecurity.ToString() + ";" +
                                                              (!string.IsNullOrEmpty(connectionInfos.ZaltalorSQLUser) ? "User ID=" + connectionInfos.ZaltalorSQLUser + ";" : "") +
                                                              (!string.IsNullOrEmpty(connectionInfos.ZaltalorSQLPass) ? "Password=" + connectionInfos.ZaltalorSQLPass + ";" : "") +
                                                              "database=master"))
                {
                    // The name is passed as a parameter, not spliced into the SQL; a null
                    // ZaltalorDatabase is sent as DBNull, which matches no row.
                    string SQL1 = "SELECT database_id FROM sys.databases WHERE Name = @name";

                    using (SqlCommand cmd = Global.CreateCommandWithTimeout(SQL1, conn, 60))
                    {
                        cmd.Parameters.AddWithValue("@name", (object)connectionInfos.ZaltalorDatabase ?? DBNull.Value);
                        conn.Open();
                        // Set just before execution, so 36000 seconds is the timeout ExecuteScalar
                        // runs with, whatever the command had after creation.
                        cmd.CommandTimeout = 36000;

                        var result = cmd.ExecuteScalar();

                        conn.Close();

                        // ExecuteScalar returns null when no row matches, and (int?)null > 0 is
                        // false; a found database has a positive database_id, giving true.
                        res = ((int?)result > 0);
                    }
                }
            }
            catch
            {
                // Any failure is reported as a missing database; checkBD calls this only after
                // IsConnexionOK has succeeded.
                res = false;
            }

            return res;
        }

        public static bool IsZaltaLorTableExist(ConnectionInfos connectionInfos)
        {
            bool res = false;
            try
            {
                // Unlike the other methods, this connects to the ZaltaLor database itself, so it
                // returns false whenever that database cannot be opened.
                using (SqlConnection conn = new SqlConnection("Server=" + connectionInfos.ZaltalorServer + ";" +
                                                              "Integrated Security=" + connectionInfos.ZaltalorIntegratedSecurity.ToString() + ";" +
                                                              (!string.IsNullOrEmpty(connectionInfos.ZaltalorSQLUser) ? "User ID=" + connectionInfos.ZaltalorSQLUser + ";" : "") +
                                                              (!string.IsNullOrEmpty(connectionInfos.ZaltalorSQLPass) ? "Password=" + connectionInfos.ZaltalorSQLPass + ";" : "") +
                                                              "database=" + connectionInfos.ZaltalorDatabase))
                {
                    // Only the Article table is probed, and its presence is taken to mean the
                    // whole schema exists. COUNT(*) always returns a row, so the int cast below
                    // never sees null.
                    string SQL1 = "SELECT COUNT(*) FROM sys.tables WHERE Name = 'Article'";
                    using (SqlCommand cmd = Global.CreateCommandWithTimeout(SQL1, conn, 60))
                    {
                        conn.Open();
                        cmd.CommandTimeout = 36000;

                        var result = (int)cmd.ExecuteScalar();

                        conn.Close();

                        res = (result > 0);
                    }
                }
            }
            catch
            {
                res = false;
            }

            return res;
        }
        public static void CreateZaltaLorDB(ConnectionInfos connectionInfos)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection("Server=" + connectionInfos.ZaltalorServer + ";" +
                                                              "Integrated Security=" + connectionInfos.ZaltalorIntegratedSecurity.ToString() + ";" +
                                                              (!string.IsNullOrEmpty(connectionInfos.ZaltalorSQLUser) ? "User ID=" + connectionInfos.ZaltalorSQLUser + ";" : "") +
                                                              (!string.IsNullOrEmpty(connectionInfos.ZaltalorSQLPass) ? "Password=" + connectionInfos.ZaltalorSQLPass + ";" : "") +
                                                              "database=master"))
                {
                    // The name is wrapped in brackets with every ] doubled so it stays one
                    // identifier, e.g. a]b becomes [a]]b]; a null name becomes empty brackets.
                    string SQL1 = "CREATE DATABASE [" + (connectionInfos.ZaltalorDatabase ?? "").Replace("]", "]]") + "]";
                    using (SqlCommand cmd = Global.CreateCommandWithTimeout(SQL1, conn, 60))
                    {
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }
            }
            catch (Exception e)
            {
                Error.SendMailError(e.ToString());
                // Rethrowing lets checkBD's catch turn the failure into false.
                throw;
            }
        }

        /// <summary>
        /// Builds every table with linq2db from the mapped classes in ZALTALOR.Model.Local, one
        /// CREATE TABLE per CreateTable call, in the order listed. It takes no ConnectionInfos: the
        /// target is the ZALTALORConnectionString setting, so tables go wherever that string
        /// points, which may differ from the database checkBD just checked or created.
        /// </summary>
        public static void CreateZaltaLorTable()
        {
            try
            {
                string connectionString = ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString;
                // The provider uses SQL Server 2005 syntax and auto-detects the client library;
                // the DataConnection is disposed when the block ends.
                using (var db = new DataConnection(SqlServerTools.GetDataProvider(SqlServerVersion.v2005, SqlServerProvider.AutoDetect, connectionString), connectionString))
                {
                    // No transaction wraps these calls, so an exception stops the sequence and
                    // leaves the tables created before it in place.
                    db.CreateTable<ZALTALOR.Model.Local.Address>();
                    db.CreateTable<ZALTALOR.Model.Local.AddressSupplier>();
                    // Article is the table IsZaltaLorTableExist probes; once it exists, later
                    // start-ups treat the schema as present even if a later call here failed.
                    db.CreateTable<ZALTALOR.Model.Local.Article>();
                    db.CreateTable<ZALTALOR.Model.Local.ArticleAdditionalField>();
                    db.CreateTable<ZALTALOR.Model.Local.ArticleArchive>();
                    db.CreateTable<ZALTALOR.Model.Local.ArticleCatalog>();
                    db.CreateTable<ZALTALOR.Model.Local.ArticleCustomField>();
                    db.CreateTable<ZALTALOR.Model.Local.ArticleImage>();
                    db.CreateTable<ZALTALOR.Model.Local.ArticleModifSpSage>();
                    db.CreateTable<ZALTALOR.Model.Local.Attachment>();
                    db.CreateTable<ZALTALOR.Model.Local.Attribute>();
                    db.CreateTable<ZALTALOR.Model.Local.AttributeArticle>();
                    db.CreateTable<ZALTALOR.Model.Local.AttributeArticleImage>();
                    db.CreateTable<ZALTALOR.Model.Local.AttributeGroup>();
                    db.CreateTable<ZALTALOR.Model.Local.Carrier>();
                    db.CreateTable<ZALTALOR.Model.Local.Catalog>();
                    db.CreateTable<ZALTALOR.Model.Local.CatalogImage>();
                    db.CreateTable<ZALTALOR.Model.Local.Characteristic>();
                    db.CreateTable<ZALTALOR.Model.Local.CompositionArticle>();
                    db.CreateTable<ZALTALOR.Model.Local.CompositionArticleAttribute>();
                    db.CreateTable<ZALTALOR.Model.Local.CompositionArticleAttributeGroup>();
                    db.CreateTable<ZALTALOR.Model.Local.CompositionArticleImage>();
                    db.CreateTable<ZALTALOR.Model.Local.Conditioning>();
                    db.CreateTable<ZALTALOR.Model.Local.ConditioningArticle>();
                    db.CreateTable<ZALTALOR.Model.Local.ConditioningGroup>();
                    db.CreateTable<ZALTALOR.Model.Local.Config>();
                    db.CreateTable<ZALTALOR.Model.Local.Country>();
                    db.CreateTable<ZALTALOR.Model.Local.Customer>();
                    db.CreateTable<ZALTALOR.Model.Local.CustomerCustomField>();
                    db.CreateTable<ZALTALOR.Model.Local.Employee_Collaborateur>();
                    db.CreateTable<ZALTALOR.Model.Local.FMMRegistrationFields>();
                    db.CreateTable<ZALTALOR.Model.Local.Group>();
                    db.CreateTable<ZALTALOR.Model.Local.Group_CRisque>();
                    db.CreateTable<ZALTALOR.Model.Local.Group_InfoLibre>();
                    db.CreateTable<ZALTALOR.Model.Local.Group_InfoLibre3>();
                    db.CreateTable<ZALTALOR.Model.Local.ImportSageFilter>();
                    db.CreateTable<ZALTALOR.Model.Local.InformationArticle>();
                    db.CreateTable<ZALTALOR.Model.Local.InformationLibre>();
                    db.CreateTable<ZALTALOR.Model.Local.InformationLibreArticle>();
                    db.CreateTable<ZALTALOR.Model.Local.InformationLibreClient>();
                    db.CreateTable<ZALTALOR.Model.Local.Invoice>();
                    db.CreateTable<ZALTALOR.Model.Local.LogInformations>();
                    db.CreateTable<ZALTALOR.Model.Local.MediaAssignmentRule>();
                    db.CreateTable<ZALTALOR.Model.Local.Order>();
                    db.CreateTable<ZALTALOR.Model.Local.OrderCartRule>();
                    db.CreateTable<ZALTALOR.Model.Local.OrderCustomField>();
                    db.CreateTable<ZALTALOR.Model.Local.OrderDepotBy>();
                    db.CreateTable<ZALTALOR.Model.Local.OrderMacketplace>();
                    db.CreateTable<ZALTALOR.Model.Local.OrderMail>();
                    db.CreateTable<ZALTALOR.Model.Local.OrderMailRequest>();
                    db.CreateTable<ZALTALOR.Model.Local.OrderPayment>();
                    db.CreateTable<ZALTALOR.Model.Local.OrderPending>();
                    db.CreateTable<ZALTALOR.Model.Local.OrderSoucheBy>();
                    db.CreateTable<ZALTALOR.Model.Local.Replacement>();
                    db.CreateTable<ZALTALOR.Model.Local.Settlement>();
                    db.CreateTable<ZALTALOR.Model.Local.StatistiqueArticle>();
                    db.CreateTable<ZALTALOR.Model.Local.StatistiqueClient>();
                    db.CreateTable<ZALTALOR.Model.Local.Supplier>();
                    db.CreateTable<ZALTALOR.Model.Local.Supply>();
                    db.CreateTable<ZALTALOR.Model.Local.Tax>();
                }
            }
            catch (Exception e)
            {
                Error.SendMailError(e.ToString());
                // Rethrown so checkBD sees the failure and returns false.
                throw;
            }
        }

    }
}
