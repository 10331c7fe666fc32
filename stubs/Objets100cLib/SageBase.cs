// Stand-in for the SQL Server database that Sage 100 Objets Métier (Objets100cLib) works on behind a commercial file (.gcm) or company
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Objets100cLib
{
    /// <summary>
    /// The Sage database of an opened file, found as the config tool finds it: the first line of
    /// the .gcm containing "ServeurSQL" gives the server, the file name without its extension the
    /// database, with Windows authentication; a company opened without a file gives both. The
    /// stand-in reads it and writes what is written through its objects.
    /// </summary>
    internal class SageBase
    {
        internal SageBase(string fichier)
        {
            string txt = File.ReadAllLines(fichier)
                   .Where(l => l.Contains("ServeurSQL"))
                   .FirstOrDefault();
            if (string.IsNullOrEmpty(txt))
                throw new COMException("Le fichier " + fichier + " ne désigne aucun serveur SQL.");
            string serveur = txt.Replace("ServeurSQL=", "");
            FileInfo fileInfo = new FileInfo(fichier);
            string bdd = fileInfo.Name.Replace(fileInfo.Extension, "");
            ConnectionString = $"Data Source={serveur};Initial Catalog={bdd};Integrated Security=True";
        }

        internal SageBase(string serveur, string bdd)
        {
            ConnectionString = $"Data Source={serveur};Initial Catalog={bdd};Integrated Security=True";
        }

        internal string ConnectionString { get; private set; }

        /// <summary>
        /// The rows of a SELECT, each made into an object by construct.
        /// </summary>
        internal List<T> Select<T>(string sql, Func<IDataRecord, T> construct, params SqlParameter[] parameters)
        {
            List<T> results = new List<T>();
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(sql, connection))
                {
                    command.Parameters.AddRange(parameters);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            results.Add(construct(reader));
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Runs an INSERT or UPDATE; returns the first column of the first row it selects, if any.
        /// </summary>
        internal object Execute(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(sql, connection))
                {
                    command.Parameters.AddRange(parameters);
                    return command.ExecuteScalar();
                }
            }
        }

        // Text column, empty when NULL
        internal static string Text(IDataRecord record, string column)
        {
            int i = record.GetOrdinal(column);
            return record.IsDBNull(i) ? "" : record.GetString(i);
        }

        // Date column, DateTime.MinValue when NULL
        internal static DateTime Date(IDataRecord record, string column)
        {
            int i = record.GetOrdinal(column);
            return record.IsDBNull(i) ? DateTime.MinValue : record.GetDateTime(i);
        }
    }
}
