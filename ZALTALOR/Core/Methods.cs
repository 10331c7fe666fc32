using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Text;
using System.Security.Cryptography;
using System.Windows;
using MySqlConnector;
using System.Collections.Generic;
using LinqToDB.Interceptors;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.View;

namespace ZALTALOR.Core
{
    /// <summary>
    /// Aligne le mode SQL de chaque connexion Prestashop ouverte sur un mode non strict
    ///
    /// L'application construit ses requêtes dynamiquement via l'API Table&lt;T&gt; de linq2db ;
    /// sous STRICT_TRANS_TABLES, les colonnes NOT NULL sans valeur par défaut omises de
    /// l'insert provoquent une erreur SQL. En retirant les seuls modes de strictesse,
    /// les autres modes de la session restent inchangés
    /// </summary>
    internal sealed class PrestashopSessionModeInterceptor : ConnectionInterceptor
    {
        /// <summary>
        /// Retire STRICT_TRANS_TABLES / STRICT_ALL_TABLES du mode SQL de la session
        /// </summary>
        public static void RelaxStrictMode(DbConnection connection)
        {
            // Any failure is swallowed, so opening a connection never fails because of this
            // statement.
            try
            {
                using (var command = connection.CreateCommand())
                {
                    // Worked example: "A,STRICT_TRANS_TABLES,STRICT_ALL_TABLES,B" becomes "A,,,B".
                    // The first ',,' pass leaves "A,,B" and the second leaves "A,B". TRIM then
                    // drops a leading or trailing comma left when a strict mode was first or last.
                    command.CommandText = "SET SESSION sql_mode = TRIM(BOTH ',' FROM REPLACE(REPLACE(REPLACE(REPLACE(@@SESSION.sql_mode, 'STRICT_TRANS_TABLES', ''), 'STRICT_ALL_TABLES', ''), ',,', ','), ',,', ','))";
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                // Connexion déjà rompue : l'erreur d'origine remonte à l'appelant
            }
        }

        /// <summary>
        /// Connexion ouverte via linq2db
        /// </summary>
        public override void ConnectionOpened(ConnectionEventData eventData, DbConnection connection)
        {
            // sql_mode is per session, so it is relaxed on every connection linq2db opens.
            RelaxStrictMode(connection);
        }
    }

    /// <summary>
    /// Détecte les colonnes obligatoires de la base Prestashop (NOT NULL, sans valeur par défaut,
    /// hors auto-incrément) qui ne figurent pas dans la classe de mapping correspondante
    ///
    /// Lorsqu'une colonne obligatoire n'est pas déclarée, l'insert omet sa valeur et
    /// l'INSERT échoue. Un sondage permet de signaler le problème clairement plutôt
    /// que de le laisser survenir au milieu d'une synchronisation
    /// </summary>
    internal static class PrestashopSchemaCheck
    {
        /// <summary>
        /// Retourne la liste des colonnes obligatoires non mappées, sous la forme "table.colonne"
        /// </summary>
        public static List<string> FindUnmappedRequiredColumns()
        {
            var problems = new List<string>();
            try
            {
                string connectionString = Properties.Settings.Default.PRESTASHOPConnectionString;

                // Colonnes mappées par classe
                var mapped = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
                using (var connection = new MySqlConnection(connectionString))
                using (var db = new DataClassesPrestashop(connection))
                {
                    // Every non-indexed generic property of the context is probed as a table.
                    // Properties without a non-empty TableName are skipped.
                    foreach (var property in db.GetType().GetProperties())
                    {
                        if (!property.PropertyType.IsGenericType || property.GetIndexParameters().Length != 0)
                            continue;
                        object table = property.GetValue(db, null);
                        var tableNameProperty = table == null ? null : table.GetType().GetProperty("TableName");
                        string tableName = tableNameProperty == null ? null : tableNameProperty.GetValue(table, null) as string;
                        if (string.IsNullOrEmpty(tableName))
                            continue;

                        var columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        // The generic argument is the entity type, and its mapped column names
                        // form the set. Comparison ignores case, because information_schema casing
                        // may differ from the mapping.
                        foreach (var cd in db.MappingSchema.GetEntityDescriptor(property.PropertyType.GetGenericArguments()[0]).Columns)
                            columns.Add(cd.ColumnName);
                        // If two properties share a table name, the later set replaces the earlier
                        // one.
                        mapped[tableName] = columns;
                    }

                    // Colonnes réelles : obligatoires sans valeur par défaut
                    connection.Open();
                    // The mapping is read before the connection is opened. The query lists only
                    // columns an insert cannot leave out: NOT NULL, no default, not
                    // auto-increment, not generated, in the current database.
                    const string sql = @"SELECT TABLE_NAME, COLUMN_NAME
                        FROM information_schema.COLUMNS
                        WHERE TABLE_SCHEMA = DATABASE()
                        AND TABLE_NAME LIKE @prefix
                        AND IS_NULLABLE = 'NO' AND COLUMN_DEFAULT IS NULL
                        AND EXTRA NOT LIKE '%auto_increment%' AND EXTRA NOT LIKE '%GENERATED%'
                        ORDER BY TABLE_NAME, ORDINAL_POSITION";
                    using (var command = new MySqlCommand(sql, connection))
                    {
                        // In LIKE, "_" matches any character, so it is escaped. A prefix "ps_"
                        // becomes "ps\_%" and does not match "psx…" tables. A null prefix gives
                        // "%", which checks every table of the database.
                        command.Parameters.AddWithValue("@prefix", (Global.PsPrefix ?? string.Empty).Replace("_", "\\_") + "%");
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string table = reader.GetString(0);
                                string column = reader.GetString(1);
                                HashSet<string> columns;
                                // Tables that exist in the database but are not mapped are
                                // ignored. Only mapped tables are checked, and results look like
                                // "table.colonne".
                                if (mapped.TryGetValue(table, out columns) && !columns.Contains(column))
                                    problems.Add(table + "." + column);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Contrôle purement informatif : ne jamais bloquer le démarrage de l'application
                problems.Clear();
            }
            // The result is never null. An empty list means either no problem was found or the
            // check could not run, since any exception clears partial results.
            return problems;
        }
    }

    /// <summary>
    /// Classe décrivant l'ensemble des informations de connexion à notre base
    /// </summary>
    internal sealed class ConnectionInfos
    {
        #region Propriétés

        public string SageServer { get; private set; }
        public string SageDatabase { get; private set; }
        public string SageSQLUser { get; private set; }
        public string SageSQLPass { get; private set; }
        public bool SageIntegratedSecurity { get; private set; }

        public string ZaltalorServer { get; private set; }
        public string ZaltalorDatabase { get; private set; }
        public string ZaltalorSQLUser { get; private set; }
        public string ZaltalorSQLPass { get; private set; }
        public bool ZaltalorIntegratedSecurity { get; private set; }

        public string PrestashopDatabase { get; private set; }
        public string PrestashopServer { get; private set; }
        public string PrestashopSQLUser { get; private set; }

        #endregion

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public ConnectionInfos()
        {
            // Prestashop
            foreach (string Line in Properties.Settings.Default.PRESTASHOPConnectionString.Split(';'))
            {
                // Prestashop keys are matched without regard to case. Split('=')[1] keeps only the
                // text before a second '=', so "Password=a=b" yields "a".
                if (Line.ToLower().StartsWith("server="))
                    this.PrestashopServer = Line.Split('=')[1];
                if (Line.ToLower().StartsWith("database="))
                    this.PrestashopDatabase = Line.Split('=')[1];

                // Arrêt anticipé : serveur et base Prestashop déjà trouvés, inutile de parcourir la suite
                if (!string.IsNullOrEmpty(this.PrestashopServer) && !string.IsNullOrEmpty(this.PrestashopDatabase))
                    break;
            }

            // ZaltaLor
            foreach (string Line in Properties.Settings.Default.ZALTALORConnectionString.Split(';'))
            {
                // SQL Server keys are matched case-sensitively and must start the segment.
                // Split(';') keeps the space in "; Initial Catalog=x", so such a key is not
                // recognised and the property stays null. A repeated key keeps its last value.
                if (Line.StartsWith("Data Source="))
                    this.ZaltalorServer = Line.Split('=')[1];
                if (Line.StartsWith("Initial Catalog="))
                    this.ZaltalorDatabase = Line.Split('=')[1];
                if (Line.StartsWith("User ID="))
                    this.ZaltalorSQLUser = Line.Split('=')[1];
                if (Line.StartsWith("Password="))
                    this.ZaltalorSQLPass = Line.Split('=')[1];
                if (Line.StartsWith("Integrated Security="))
                {
                    bool IntegratedSecurity = false;
                    // bool.TryParse accepts only "true" or "false", in any case. A value like
                    // "SSPI" or "yes" leaves the flag false.
                    bool.TryParse(Line.Split('=')[1], out IntegratedSecurity);
                    this.ZaltalorIntegratedSecurity = IntegratedSecurity;
                }
            }

            // Sage
            foreach (string Line in Properties.Settings.Default.SAGEConnectionString.Split(';'))
            {
                if (Line.StartsWith("Data Source="))
                    this.SageServer = Line.Split('=')[1];
                if (Line.StartsWith("Initial Catalog="))
                    this.SageDatabase = Line.Split('=')[1];
                if (Line.StartsWith("User ID="))
                    this.SageSQLUser = Line.Split('=')[1];
                if (Line.StartsWith("Password="))
                    this.SageSQLPass = Line.Split('=')[1];
                if (Line.StartsWith("Integrated Security="))
                {
                    bool IntegratedSecurity = false;
                    bool.TryParse(Line.Split('=')[1], out IntegratedSecurity);
                    this.SageIntegratedSecurity = IntegratedSecurity;
                }
            }
        }

        /// <summary>
        /// Indique si Sage et ZaltaLor pointent vers la même instance SQL Server.
        /// </summary>
        public bool SageAndZaltalorOnSameInstance
        {
            get
            {
                string sageServer = NormalizeServerName(SageServer);
                string zaltalorServer = NormalizeServerName(ZaltalorServer);
                // Example: "TCP:Srv\Sage " and "srv\sage" compare equal. An empty Sage server
                // never counts as the same instance, even when both are empty.
                return sageServer.Length > 0 && sageServer == zaltalorServer;
            }
        }

        /// <summary>
        /// Normalisation légère du serveur SQL Server pour comparer les connexions.
        /// </summary>
        private static string NormalizeServerName(string server)
        {
            if (string.IsNullOrWhiteSpace(server)) return string.Empty;

            server = server.Trim().ToLowerInvariant();
            // Only the "tcp:" prefix is removed. "srv" and "srv,1433" still differ, as do "." and
            // "localhost".
            if (server.StartsWith("tcp:")) server = server.Substring(4);
            return server;
        }

        #region Connecteurs / Publiques

        /// <summary>
        /// Vérification de la validité de la connexion Sage
        /// </summary>
        /// <returns></returns>
        public static bool SageConnectionIsValid()
        {
            // Same side effects as the out overload, including the error mail on failure.
            Exception connectionError;
            return SageConnectionIsValid(out connectionError);
        }

        /// <summary>
        /// Vérification de la connexion SQL Sage avec relais de l'exception d'ouverture.
        /// </summary>
        public static bool SageConnectionIsValid(out Exception connectionError)
        {
            connectionError = null;
            try
            {
                using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
                {
                    try
                    {
                        conn.Open();
                        // Returning inside try still runs the finally block and the using
                        // disposal.
                        return true;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                connectionError = ex;
                // Every failed check passes the full exception text to Error.SendMailError. Each
                // failed call therefore sends one mail, whichever overload was used.
                Error.SendMailError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Vérification de la validité de la connexion ZaltaLor
        /// </summary>
        /// <returns></returns>
        public static bool ZaltalorConnectionIsValid()
        {
            Exception connectionError;
            return ZaltalorConnectionIsValid(out connectionError);
        }

        /// <summary>
        /// Vérification de la connexion SQL ZaltaLor avec relais de l'exception d'ouverture.
        /// </summary>
        public static bool ZaltalorConnectionIsValid(out Exception connectionError)
        {
            connectionError = null;
            try
            {
                using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
                {
                    try
                    {
                        conn.Open();
                        return true;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                connectionError = ex;
                // Same pattern as the Sage check, using the ZaltaLor SQL Server string.
                Error.SendMailError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Vérification de la validité de la connexion Prestashop
        /// </summary>
        /// <returns></returns>
        public static bool PrestashopConnectionIsValid()
        {
            Exception connectionError;
            return PrestashopConnectionIsValid(out connectionError);
        }

        /// <summary>
        /// Vérification de la connexion MySQL Prestashop avec relais de l'exception d'ouverture.
        /// </summary>
        public static bool PrestashopConnectionIsValid(out Exception connectionError)
        {
            connectionError = null;
            try
            {
                using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                {
                    try
                    {
                        conn.Open();
                        return true;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                connectionError = ex;
                // Same pattern, using the Prestashop MySQL connection string.
                Error.SendMailError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Lancement d'une requête auprès de la base MySQL
        /// </summary>
        /// <param name="request">Requête à exécuter</param>
        /// <returns></returns>
        public DataTable MySQLConnexionRequest(string request)
        {
            // On failure, or when the query returns no rows, the table is empty with no columns at
            // all. Callers cannot tell these cases apart, because errors are only logged.
            DataTable result = new DataTable();
            using (var connection = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
            {
                try
                {
                    connection.Open();
                    using (MySqlCommand command = new MySqlCommand(request, connection))
                    {
                        using (MySqlDataReader reader = command.ExecuteReader())
                        {
                            if (reader.HasRows)
                            {
                                // Récupération les colonnes
                                foreach (DataRow col in reader.GetSchemaTable().Rows)
                                {
                                    // Column 0 of the schema table is the column name, and every
                                    // DataTable column is a string. A duplicate name, e.g. two
                                    // "id" columns from a join, throws. That error is logged and
                                    // the table comes back partly filled.
                                    result.Columns.Add(col[0].ToString());
                                }

                                // Récupération des Lignes
                                int NbLignes = 0;
                                while (reader.Read())
                                {
                                    DataRow row = result.NewRow();
                                    for (int i = 0; i < result.Columns.Count; i++)
                                    {
                                        // Values are stored as strings. DBNull becomes "", and
                                        // dates and decimals follow the current culture.
                                        row[i] = reader.GetValue(i).ToString();
                                    }
                                    result.Rows.Add(row);
                                    NbLignes += 1;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The full request text is written to the log.
                    Log.WriteLog("Connexion MySQL (requête : " + request + ") : " + ex.ToString(), false);
                }
                finally
                {
                    this.MySQLConnexionClose(connection);
                }
            }
            return result;
        }

        /// <summary>
        /// Fermeture de la connexion à la base de donnée
        /// </summary>
        /// <param name="connection">Connexion ouverte à la base MySQL</param>
        public void MySQLConnexionClose(MySqlConnection connection)
        {
            // A null or already closed connection is left untouched.
            if (connection != null && connection.State != ConnectionState.Closed)
                connection.Close();
        }
        #endregion
    }
}
