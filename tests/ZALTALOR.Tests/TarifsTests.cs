/*
 * Tests the discount choice of client_key and group_key, and the duplicate removal of
 * PsSpecificPriceComparer, without a database. Client builds a client_key whose five discount
 * sources and article-client discount type all come from the arguments.
 */
using System.Linq;
using Xunit;
using ZALTALOR.Core.Sync;
using ZALTALOR.Model.Prestashop;

namespace ZALTALOR.Tests
{
    // Remises client / groupe de la synchronisation des prix (GestionConflitRemise en mode
    // "meilleure remise") et dédoublonnage des prix spécifiques avant envoi.
    // Le choix par priorités (prioritearticlefamilleclient) lit la table Config de SQL Server : non testé.
    public class TarifsTests
    {
        private static client_key Client(decimal articleClient, decimal articleCat, decimal client, decimal familleClient, decimal familleCat, string typeArticleClient = "percentage")
        {
            return new client_key(0, 1, null)
            {
                remise_articleclient = articleClient,
                remise_articlecategorie = articleCat,
                remise_client = client,
                remise_familleclient = familleClient,
                remise_famillecategorie = familleCat,
                remise_articleclient_type = typeArticleClient
            };
        }

        /// <summary>
        /// In these rows a conflict appears as soon as two of the five sources are non-zero, a
        /// negative value included; one source or none gives no conflict.
        /// </summary>
        [Theory]
        [InlineData(0, 0, 0, 0, 0, false)]
        [InlineData(0, 0, 10, 0, 0, false)]
        [InlineData(5, 0, 10, 0, 0, true)]
        [InlineData(0, 3, 0, 0, 2, true)]
        [InlineData(0, 0, 0, -2, 4, true)]
        public void ConflitDeRemise_Client_DesDeuxSourcesNonNulles(int articleClient, int articleCat, int client, int familleClient, int familleCat, bool conflit)
        {
            Assert.Equal(conflit, Client(articleClient, articleCat, client, familleClient, familleCat).conflitderemise());
        }

        [Fact]
        public void MeilleureRemise_Client_PlusGrandePositiveEtSonType()
        {
            // The best discount is the largest positive value, 10 from the client source against 5
            // article-client. The client source gives percentage whatever the article-client type
            // is, and the total adds 5 + 10 = 15.
            var k = Client(5, 0, 10, 0, 0, "amount");
            Assert.Equal(10m, k.meilleureremise());
            Assert.Equal("percentage", k.meilleureremisetype());
            Assert.Equal(15m, k.cumulremise());

            // À égalité la remise article-client (et son type) est gardée
            k = Client(10, 0, 0, 0, 10, "amount");
            Assert.Equal(10m, k.meilleureremise());
            Assert.Equal("amount", k.meilleureremisetype());

            // Aucune remise positive : 0 en pourcentage
            k = Client(-5, 0, 0, -1, 0, "amount");
            Assert.Equal(0m, k.meilleureremise());
            Assert.Equal("percentage", k.meilleureremisetype());
        }

        [Fact]
        public void Groupe_ConflitSeulementAvecLesDeuxCategories_MeilleureRemise()
        {
            // group_key(0, 3) starts with no discount. With only the article-category discount set
            // there is no conflict and 4 is best. Adding a family-category 7 sets both categories,
            // which makes a conflict with 7 as best.
            var g = new group_key(0, 3) { remise_articlecategorie = 4 };
            Assert.False(g.conflitderemise());
            Assert.Equal(4m, g.meilleureremise());

            g.remise_famillecategorie = 7;
            Assert.True(g.conflitderemise());
            Assert.Equal(7m, g.meilleureremise());
        }

        [Fact]
        public void PrixSpecifiques_Dedoublonnage_IgnoreLeMontant()
        {
            // Every price has product 12 and reduction 0.1, so only customer, quantity, price and
            // reduction type vary.
            PsSpecificPrice Prix(uint client, uint qte, decimal prix, string type) =>
                new PsSpecificPrice { IdProduct = 12, IDCustomer = client, FromQuantity = qte, Price = prix, Reduction = 0.1m, ReductionType = type };

            var prix = new[]
            {
                Prix(7, 1, 10m, "percentage"),
                Prix(7, 1, 11m, "percentage"),   // même règle, autre montant : doublon
                Prix(7, 5, 10m, "percentage"),   // autre palier
                Prix(8, 1, 10m, "percentage"),   // autre client
                Prix(7, 1, 10m, "amount"),       // autre type de réduction
            };
            // Distinct keeps the first of each equal group, so the price of 10 survives and 11 is
            // dropped; five prices holding four distinct rules give 4.
            var uniques = prix.Distinct(new PsSpecificPriceComparer()).ToList();

            Assert.Equal(4, uniques.Count);
            Assert.Equal(10m, uniques[0].Price);
            // Distinct only finds equal items that hash alike, so two prices differing only in
            // amount must give the same hash.
            Assert.Equal(new PsSpecificPriceComparer().GetHashCode(prix[0]), new PsSpecificPriceComparer().GetHashCode(prix[1]));
        }
    }
}
