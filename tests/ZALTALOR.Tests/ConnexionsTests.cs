/*
 * Checks how Global.GetConnectionInfos splits the Sage, ZaltaLor and PrestaShop connection strings
 * from the application settings into server, database and account, and how it decides whether Sage
 * and ZaltaLor share one SQL Server instance. It also checks the message ErrorNotifier gives for a
 * refused SQL login. Each connection case goes through Lire, which puts the three strings into the
 * settings, reads them once and then puts the old values back.
 */
using System;
using Xunit;
using ZALTALOR.Core;
using ZALTALOR.Properties;

namespace ZALTALOR.Tests
{
    // Lecture des trois chaînes de connexion (Core/Methods.cs ConnectionInfos) : ZaltaLor s'en sert
    // pour les requêtes Sage/ZaltaLor croisées (même instance SQL Server ou non) et les requêtes MySQL.
    // Les paramètres sont statiques : même collection que les tests PrestaShop, qui ne tourne pas en parallèle.
    [Collection("Prestashop")]
    public class ConnexionsTests
    {
        /// <summary>
        /// Saves the three current settings first and restores them in the finally block, so a read
        /// that throws still leaves the values other tests in the collection expect.
        /// </summary>
        private static ConnectionInfos Lire(string sage, string zaltalor, string prestashop)
        {
            string[] noms = { "SAGEConnectionString", "ZALTALORConnectionString", "PRESTASHOPConnectionString" };
            object[] avant = new object[3];
            for (int i = 0; i < 3; i++)
                avant[i] = Settings.Default[noms[i]];
            try
            {
                Settings.Default[noms[0]] = sage;
                Settings.Default[noms[1]] = zaltalor;
                Settings.Default[noms[2]] = prestashop;
                return Global.GetConnectionInfos();
            }
            finally
            {
                for (int i = 0; i < 3; i++)
                    Settings.Default[noms[i]] = avant[i];
            }
        }

        [Fact]
        public void ChainesDeConnexion_LuesParServeurBaseEtCompte()
        {
            // Sage uses Windows authentication, ZaltaLor a SQL account with Integrated
            // Security=False, and PrestaShop uses MySQL keywords (SERVER, DATABASE, Uid) in their
            // own casing.
            var c = Lire("Data Source=SRV\\SAGE;Initial Catalog=BIJOU;Integrated Security=True",
                "Data Source=SRV\\ZL;Initial Catalog=ZALTALOR;User ID=sa;Password=pw;Integrated Security=False",
                "SERVER=shop.local;Port=3306;DATABASE=presta;Uid=u;Pwd=p");

            Assert.Equal("SRV\\SAGE", c.SageServer);
            Assert.Equal("BIJOU", c.SageDatabase);
            Assert.True(c.SageIntegratedSecurity);
            Assert.Equal("SRV\\ZL", c.ZaltalorServer);
            Assert.Equal("ZALTALOR", c.ZaltalorDatabase);
            Assert.Equal("sa", c.ZaltalorSQLUser);
            Assert.Equal("pw", c.ZaltalorSQLPass);
            Assert.False(c.ZaltalorIntegratedSecurity);
            Assert.Equal("shop.local", c.PrestashopServer);
            Assert.Equal("presta", c.PrestashopDatabase);
        }

        /// <summary>
        /// The cases expect a "TCP:" prefix, trailing spaces and letter case to be ignored. An
        /// explicit port (",1433") still makes the servers differ, and two empty servers do not
        /// count as one instance.
        /// </summary>
        [Theory]
        [InlineData("TCP:Srv\\Sage ", "srv\\sage", true)]
        [InlineData("srv", "srv,1433", false)]
        [InlineData("", "", false)]
        public void SageEtZaltalor_MemeInstance(string serveurSage, string serveurZaltalor, bool meme)
        {
            var c = Lire("Data Source=" + serveurSage + ";Initial Catalog=BIJOU", "Data Source=" + serveurZaltalor + ";Initial Catalog=ZALTALOR", "server=x;database=y");
            Assert.Equal(meme, c.SageAndZaltalorOnSameInstance);
        }

        // Un refus de connexion SQL Server est signalé comme tel, pas comme un serveur inaccessible
        [Fact]
        public void ErreurSql_EchecOuvertureSession_IdentifiantsInvalides()
        {
            // Only the inner exception's text shows the login failure; the outer message does not
            // mention it.
            var ex = new InvalidOperationException("Connexion Sage", new Exception("System.Data.SqlClient.SqlException (0x80131904): Échec de l'ouverture de session de l'utilisateur 'sa'."));
            Assert.StartsWith("La connexion au serveur de base de données a été refusée", ErrorNotifier.GetFriendlyMessage(ex));
        }
    }
}
