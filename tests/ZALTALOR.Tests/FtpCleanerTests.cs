using System;
using System.Reflection;
using MySqlConnector;
using Xunit;
using ZALTALOR.Core;

namespace ZALTALOR.Tests
{
    // Nettoyage FTP des factures (FtpCleaner.cs) : noms des fichiers valides lus dans la base
    // PrestaShop, nom d'une entrée tiré d'une ligne LIST (format Unix ou IIS/DOS).
    // Global.PsPrefix est statique : même collection que les tests PrestaShop.
    [Collection("Prestashop")]
    public class FtpCleanerTests
    {
        [Fact]
        public void LigneListe_NomDeLEntree()
        {
            // Pas de chemin sans serveur FTP : la lecture de ligne est privée
            MethodInfo parse = typeof(FtpCleaner).GetMethod("ParseNameFromFtpLine", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal("F000123.pdf", parse.Invoke(new FtpCleaner("u", "p"), new object[] { "-rw-r--r--   1 ftp  ftp      1024 Jan  1 12:00 F000123.pdf" }));
        }

        [Fact]
        public void LigneListe_NomAvecEspacesEtLigneTotal()
        {
            MethodInfo parse = typeof(FtpCleaner).GetMethod("ParseNameFromFtpLine", BindingFlags.NonPublic | BindingFlags.Instance);
            var cleaner = new FtpCleaner("u", "p");
            Assert.Equal("F 000123.pdf", parse.Invoke(cleaner, new object[] { "-rw-r--r--   1 ftp  ftp      1024 Jan  1 12:00 F 000123.pdf" }));
            Assert.Equal("F 000123.pdf", parse.Invoke(cleaner, new object[] { "01-01-24  12:00PM                 1024 F 000123.pdf" }));
            Assert.Null(parse.Invoke(cleaner, new object[] { "total 12" }));
        }

        [Fact]
        public void FichiersValides_NomsNettoyesSansVidesNiDoublons()
        {
            string cs = Environment.GetEnvironmentVariable("ZALTALOR_TEST_MYSQL") ?? "server=127.0.0.1;port=3307;user=root;password=;database=zaltalor_test";
            Global.PsPrefix = "ftp_";
            // Colonne NO PAD (comme MySQL 8) : les noms faits d'espaces passent le filtre SQL
            using (var cn = new MySqlConnection(cs))
            {
                cn.Open();
                new MySqlCommand("DROP TABLE IF EXISTS ftp_gardenia_invoice_history; CREATE TABLE ftp_gardenia_invoice_history (id int auto_increment primary key, file varchar(255) CHARACTER SET utf8mb4 COLLATE utf8mb4_general_nopad_ci NULL); " +
                    "INSERT INTO ftp_gardenia_invoice_history (file) VALUES (' F1.pdf '), ('F1.pdf'), ('f1.pdf'), (''), ('   '), (NULL), ('F2.pdf')", cn).ExecuteNonQuery();
            }

            var valides = FtpCleaner.GetValidFilesFromDB(cs);

            Assert.Equal(3, valides.Count);
            Assert.True(valides.SetEquals(new[] { "F1.pdf", "f1.pdf", "F2.pdf" }));
        }
    }
}
