using System;
using System.Linq;
using Xunit;
using ZALTALOR.Core;
using ZALTALOR.Model.Prestashop;

namespace ZALTALOR.Tests
{
    [CollectionDefinition("Prestashop", DisableParallelization = true)]
    public class PrestashopCollection { }

    // Écritures des traitements côté Prestashop, sur des tables préfixées "zt1_" dans MariaDB
    [Collection("Prestashop")]
    public class PrestashopTests : PrestashopBase
    {
        public PrestashopTests() : base("zt1_") { }

        private void TablesCaracteristiques()
        {
            Table<PsFeature>("feature");
            Table<PsFeatureValue>("feature_value");
            Table<PsFeatureValueLang>("feature_value_lang");
            Table<PsFeatureProduct>("feature_product");
            // Clé de Prestashop 1.7 : un produit peut porter plusieurs valeurs d'une caractéristique
            Exec("ALTER TABLE {p}feature_product DROP PRIMARY KEY, ADD PRIMARY KEY (id_feature, id_product, id_feature_value)");
        }

        private void TablesBoutique()
        {
            Exec("DROP TABLE IF EXISTS {p}shop; CREATE TABLE {p}shop (id_shop int PRIMARY KEY, id_shop_group int, id_category int, name varchar(64), active tinyint(1), deleted tinyint(1))");
            Exec("DROP TABLE IF EXISTS {p}configuration; CREATE TABLE {p}configuration (id_configuration int AUTO_INCREMENT PRIMARY KEY, id_shop int NULL, name varchar(254), value text)");
            Table<PsLang>("lang");
            Table<PsLangShop>("lang_shop");
        }

        // Lectures sur lesquelles repose la synchronisation des caractéristiques : boutique et langue
        // courantes, langues actives de la boutique, valeur reprise selon le mode de l'information
        // libre, lien d'une seule valeur effacé
        [Fact]
        public void SynchroCaracteristique_BoutiqueLangueValeurEtLien()
        {
            TablesCaracteristiques();
            TablesBoutique();
            Exec("INSERT INTO {p}shop VALUES (1, 3, 2, 'Boutique', 1, 0), (2, 3, 2, 'Autre', 1, 0)");
            // La valeur propre à la boutique passe avant la valeur générale
            Exec("INSERT INTO {p}configuration (id_shop, name, value) VALUES (NULL, 'PS_LANG_DEFAULT', '2'), (1, 'PS_LANG_DEFAULT', '1'), (2, 'PS_LANG_DEFAULT', '4')");
            Exec("INSERT INTO {p}lang (id_lang, active, iso_code) VALUES (1, 1, 'fr'), (2, 1, 'en'), (3, 0, 'de'), (4, 1, 'es')");
            Exec("INSERT INTO {p}lang_shop (id_lang, id_shop) VALUES (1, 1), (2, 1), (3, 1), (4, 2)");
            Exec("INSERT INTO {p}feature (id_feature, position) VALUES (1, 0)");
            Exec("INSERT INTO {p}feature_value (id_feature_value, id_feature, custom) VALUES (10, 1, 0), (11, 1, 0)");
            Exec("INSERT INTO {p}feature_value_lang (id_feature_value, id_lang, value) VALUES (10, 1, 'Rouge'), (10, 2, 'Red'), (11, 1, 'Bleu')");
            Exec("INSERT INTO {p}feature_product (id_feature, id_product, id_feature_value) VALUES (1, 100, 10), (1, 100, 11)");

            Assert.Equal(1u, Global.CurrentShop.IdShop);
            Assert.Equal(3u, Global.CurrentShop.IdShopGroup);
            Assert.Equal(1u, Global.Lang);
            Assert.Equal(new uint[] { 1, 2 }, new PsLangRepository().ListActive(1, Global.CurrentShop.IdShop).Select(l => l.IDLang).OrderBy(l => l));

            var textes = new PsFeatureValueLangRepository();
            Assert.True(textes.ExistFeatureValueLang("Rouge", 1, 1, 0));
            // Mode 2 = valeur personnalisée : "Rouge" prédéfinie ne la satisfait pas
            Assert.False(textes.ExistFeatureValueLang("Rouge", 1, 1, 2));
            Assert.False(textes.ExistFeatureValueLang("Rouge", 2, 1, 0));
            Assert.Equal(10u, textes.ReadFeatureValueLang("Rouge", 1, 1, 0).IDFeatureValue);
            Assert.False(textes.ExistFeatureValueLang(11, 2));

            var liens = new PsFeatureProductRepository();
            liens.Delete(liens.List(100).First(l => l.IDFeatureValue == 10));
            Assert.Equal("11", Scalar("SELECT GROUP_CONCAT(id_feature_value) FROM {p}feature_product"));
        }

        // Écritures de ExecSpecificPrice possibles sans la base ZaltaLor : comptage des prix datés,
        // envoi en lot sans doublon ; suppression pour toutes les boutiques (sans lecture de Config)
        [Fact]
        public void PrixSpecifiques_EnvoiSansDoublon_ComptageDates_Suppression()
        {
            Table<PsSpecificPrice>("specific_price");
            var repo = new PsSpecificPriceRepository();
            PsSpecificPrice Prix(uint produit, uint groupe, decimal prix, DateTime de) => new PsSpecificPrice
            {
                IdProduct = produit, IDGroup = groupe, IDShop = 1, Price = prix, FromQuantity = 1, From = de, To = DateTime.MinValue, ReductionType = "amount"
            };

            repo.AddList(new[] { Prix(100, 1, 10m, DateTime.MinValue), Prix(100, 1, 12m, DateTime.MinValue), Prix(100, 2, 9m, DateTime.MinValue),
                                 Prix(100, 3, 8m, new DateTime(2030, 1, 1)), Prix(101, 1, 7m, DateTime.MinValue) });
            // Le premier de deux prix de même clé est gardé
            Assert.Equal("100:1:10,100:2:9,100:3:8,101:1:7", Scalar("SELECT GROUP_CONCAT(CONCAT(id_product, ':', id_group, ':', ROUND(price)) ORDER BY id_product, id_group) FROM {p}specific_price"));
            // Clé unique de Prestashop : un prix déjà en base fait échouer l'envoi, et l'appelant le sait
            Exec("ALTER TABLE {p}specific_price ADD UNIQUE KEY id_product_2 (id_product, id_shop, id_shop_group, id_currency, id_country, id_group, id_customer, id_product_attribute, from_quantity, id_specific_price_rule, id_cart, `from`, `to`)");
            Assert.ThrowsAny<Exception>(() => repo.AddList(new[] { Prix(101, 1, 7m, DateTime.MinValue) }));
            Assert.Equal(1, repo.CountDatedSpecificPrice(100));
            Assert.Equal(0, repo.CountDatedSpecificPrice(101));

            repo.DeleteSpecificPrice(new PsProduct { IdProduct = 100 }, null, new decimal[] { }, new uint[] { }, new uint[] { 2 }, new uint[] { }, new uint[] { }, true);
            Assert.Equal("100:1,100:3,101:1", Scalar("SELECT GROUP_CONCAT(CONCAT(id_product, ':', id_group) ORDER BY id_product, id_group) FROM {p}specific_price"));
            repo.DeleteSpecificPrice(new PsProduct { IdProduct = 100 }, null, new decimal[] { }, new uint[] { }, new uint[] { }, new uint[] { }, new uint[] { }, true);
            Assert.Equal("101:1", Scalar("SELECT GROUP_CONCAT(CONCAT(id_product, ':', id_group)) FROM {p}specific_price"));
        }

        // Déclinaison créée par la synchro des compositions : ligne product_attribute (date_upd
        // écrite seulement si la colonne existe) et ligne product_attribute_shop de la boutique
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Declinaison_Ajout_CreeLaLigneBoutique(bool colonneDateUpd)
        {
            Table<PsProductAttribute>("product_attribute");
            Table<PsProductAttributeShop>("product_attribute_shop");
            if (colonneDateUpd)
                Exec("ALTER TABLE {p}product_attribute ADD date_upd datetime NULL");

            var ajout = new PsProductAttributeRepository().Add(new PsProductAttribute
            {
                IDProduct = 100, Price = 5m, WholesalePrice = 3m, Weight = 2m, MinimalQuantity = 1, DefaultOn = 1, AvailableDate = new DateTime(1, 1, 1)
            }, 1);

            Assert.True(ajout.IDProductAttribute > 0);
            string id = ajout.IDProductAttribute.ToString();
            Assert.Equal("100::5", Scalar("SELECT CONCAT(id_product, ':', reference, ':', ROUND(price)) FROM {p}product_attribute WHERE id_product_attribute = " + id));
            if (colonneDateUpd)
                Assert.NotNull(Scalar("SELECT date_upd FROM {p}product_attribute WHERE id_product_attribute = " + id));
            // Date de disponibilité 0001-01-01 réécrite en date nulle de Prestashop
            Assert.Equal("100:1:5:3:2:1:0000-00-00", Scalar("SELECT CONCAT(id_product, ':', id_shop, ':', ROUND(price), ':', ROUND(wholesale_price), ':', ROUND(weight), ':', default_on, ':', CAST(available_date AS CHAR)) FROM {p}product_attribute_shop WHERE id_product_attribute = " + id));
        }

        // Sondage du schéma : seule une colonne obligatoire d'une table mappée, absente du mapping, est signalée
        [Fact]
        public void SondageSchema_ColonneObligatoireNonMappee_Signalee()
        {
            Table<PsFeature>("feature");
            Exec("ALTER TABLE {p}feature ADD extra_obligatoire int NOT NULL, ADD extra_defaut int NOT NULL DEFAULT 0, ADD extra_null int NULL");
            Exec("DROP TABLE IF EXISTS {p}inconnue; CREATE TABLE {p}inconnue (a int NOT NULL)");

            Assert.Equal(new[] { Prefix + "feature.extra_obligatoire" }, PrestashopSchemaCheck.FindUnmappedRequiredColumns().Where(c => c.StartsWith(Prefix)).ToArray());
        }

        // Suppression d'une valeur inutilisée : ses textes partent dans toutes les langues, ceux des autres valeurs restent
        [Fact]
        public void TextesValeur_SupprimesDansToutesLesLangues()
        {
            Table<PsFeatureValueLang>("feature_value_lang");
            Exec("INSERT INTO {p}feature_value_lang (id_feature_value, id_lang, value) VALUES (10, 1, 'Rouge'), (10, 2, 'Red'), (11, 1, 'Bleu'), (11, 2, 'Blue')");

            new PsFeatureValueLangRepository().DeleteFeatureValue(10);

            Assert.Equal("11:1,11:2", Scalar("SELECT GROUP_CONCAT(CONCAT(id_feature_value, ':', id_lang) ORDER BY id_feature_value, id_lang) FROM {p}feature_value_lang"));
        }
    }
}
