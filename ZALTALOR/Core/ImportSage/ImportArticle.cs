#region using

using ZALTALOR.Core.Tools;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Sage;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

#endregion using

namespace ZALTALOR.Core.ImportSage
{
    public class ImportArticle
    {
        #region Import

        /// <summary>
        /// Imports the Sage article cbMarq into the local catalogue Cat_Id. With Cat_Id 0 the
        /// catalogue is taken from the Sage catalogue of the article (deepest CL_No first).
        /// Messages are returned in Logs; errors are thrown to the caller.
        /// </summary>
        public void Exec(int ArticleSend, int Cat_Id, out List<string> Logs)
        {
            Logs = new List<string>();
            F_ARTICLE SageArticle = F_ARTICLE.ReadArticle(ArticleSend);
            if (SageArticle == null)
            {
                Logs.Add("Import Sage : article Sage " + ArticleSend.ToString() + " introuvable");
                return;
            }
            // Un article exclu par les filtres d'import n'est pas importé
            if (FiltreImportSage.ImportSageFilterExclude(SageArticle))
            {
                Logs.Add("Import Sage : l'article " + SageArticle.AR_Ref + " est exclu par les filtres d'import");
                return;
            }
            // Un article déjà importé n'est pas importé une seconde fois
            if (Model.Local.Article.ReadSag_Id(SageArticle.cbMarq) != null)
            {
                Logs.Add("Import Sage : l'article " + SageArticle.AR_Ref + " existe déjà dans ZaltaLor");
                return;
            }

            if (Cat_Id == 0)
            {
                Cat_Id = ReadCatalogSage(SageArticle);
            }
            Catalog Catalog = (Cat_Id != 0) ? Catalog.ReadId(Cat_Id) : null;
            if (Catalog == null)
            {
                Logs.Add("Import Sage : aucun catalogue ZaltaLor pour l'article " + SageArticle.AR_Ref);
                return;
            }

            string Designation = SageArticle.AR_Design ?? string.Empty;
            string redirectDefault = !string.IsNullOrEmpty(Global.GetConfig().ArticleRedirectionDefaut) ? Global.GetConfig().ArticleRedirectionDefaut : "404";
            bool gamme = SageArticle.AR_Gamme1.HasValue && SageArticle.AR_Gamme1.Value != 0;
            bool conditionnement = SageArticle.AR_Condition.HasValue && SageArticle.AR_Condition.Value != 0;

            Article Article = new Article
            {
                Art_Name = Designation,
                // 1 : article à déclinaisons (gammes ou conditionnements)
                Art_Type = (gamme || conditionnement) ? 1 : 0,
                Art_Description = Designation,
                Art_Description_Short = Designation,
                Art_MetaTitle = Designation,
                Art_MetaDescription = Designation,
                Art_MetaKeyword = Global.RemovePurgeMeta(Designation, 255),
                Art_LinkRewrite = Global.ReadLinkRewrite(Designation),
                Art_Active = Global.GetConfig().ImportArticleStatutActif,
                Art_Dispo = true,
                Art_AffPrix = true,
                Art_Date = DateTime.Now,
                Art_Sync = true,
                Art_SyncPrice = true,
                Art_Solde = false,
                Sag_Id = SageArticle.cbMarq,
                Cat_Id = Catalog.Cat_Id,
                Art_RedirectType = redirectDefault,
                Art_RedirectCatalog = Global.GetConfig().ArticleRedirectionDefautCatalog,
                Art_RedirectProduct = Global.GetConfig().ArticleRedirectionDefautArticle,
                Art_Pack = false,
                Art_Ref = SageArticle.AR_Ref,
                Art_Ean13 = Global.RemovePurgeEAN(SageArticle.AR_CodeBarre) ?? string.Empty
            };
            // Add renseigne Art_Id, utilisé par le catalogue et les déclinaisons
            Article.Add();
            Logs.Add("Import Sage : article " + SageArticle.AR_Ref + " importé dans le catalogue " + Catalog.Cat_Name);

            // La première catégorie est la catégorie par défaut
            if (ArticleCatalog.ReadArticleCatalog(Article.Art_Id, Catalog.Cat_Id) == null)
            {
                new ArticleCatalog { Art_Id = Article.Art_Id, Cat_Id = Catalog.Cat_Id }.Add();
            }

            if (gamme)
            {
                ImportGamme(Article, SageArticle, Logs);
            }
            if (conditionnement)
            {
                ImportConditionnement(Article, SageArticle, Logs);
            }
        }

        #endregion Import

        #region Functions

        /// <summary>
        /// One AttributeArticle per enumerated reference of the article. Each gamme must already be
        /// linked to a PrestaShop attribute (table Attribute); an enumerated reference whose gamme
        /// is not linked is skipped with a message.
        /// </summary>
        private void ImportGamme(Article Article, F_ARTICLE SageArticle, List<string> Logs)
        {
            List<F_ARTGAMME> Gammes = FiltreImportSage.ImportSageFilter(F_ARTGAMME.ListArticle(SageArticle.AR_Ref)).ToList();
            bool Default = true;
            foreach (F_ARTENUMREF EnumRef in FiltreImportSage.ImportSageFilter(F_ARTENUMREF.ListReference(SageArticle.AR_Ref)))
            {
                F_ARTGAMME Gamme1 = Gammes.FirstOrDefault(g => g.AG_No == EnumRef.AG_No1);
                F_ARTGAMME Gamme2 = (EnumRef.AG_No2.HasValue && EnumRef.AG_No2.Value != 0) ? Gammes.FirstOrDefault(g => g.AG_No == EnumRef.AG_No2) : null;
                // Un énuméré dont une gamme est exclue par les filtres d'import n'est pas importé
                if (Gamme1 == null || (EnumRef.AG_No2.HasValue && EnumRef.AG_No2.Value != 0 && Gamme2 == null))
                {
                    continue;
                }
                Model.Local.Attribute Attribute1 = (Gamme1 != null) ? Model.Local.Attribute.ReadSag_Id(Gamme1.cbMarq) : null;
                Model.Local.Attribute Attribute2 = (Gamme2 != null) ? Model.Local.Attribute.ReadSag_Id(Gamme2.cbMarq) : null;
                if (Attribute1 == null || (Gamme2 != null && Attribute2 == null))
                {
                    Logs.Add("Import Sage : gamme non liée à un attribut PrestaShop pour l'énuméré " + EnumRef.AE_Ref + " de l'article " + SageArticle.AR_Ref);
                    continue;
                }
                AttributeArticle AttributeArticle = new AttributeArticle
                {
                    Art_Id = Article.Art_Id,
                    Sag_Id = EnumRef.cbMarq,
                    Att_IdFirst = (uint)Attribute1.Pre_Id,
                    AttArt_Default = Default,
                    Pre_Id = null
                };
                if (Attribute2 != null)
                {
                    AttributeArticle.Att_IdSecond = (uint)Attribute2.Pre_Id;
                }
                AttributeArticle.Add();
                Default = false;
            }
        }

        /// <summary>
        /// One ConditioningArticle per conditionnement of the article. The principal conditionnement
        /// is the default one; a conditionnement not linked to a PrestaShop attribute (table
        /// Conditioning) is skipped with a message.
        /// </summary>
        private void ImportConditionnement(Article Article, F_ARTICLE SageArticle, List<string> Logs)
        {
            List<F_CONDITION> Conditions = FiltreImportSage.ImportSageFilter(F_CONDITION.ListArticle(SageArticle.AR_Ref)).ToList();
            // Sans conditionnement principal, le premier devient celui par défaut
            bool HasPrincipal = Conditions.Any(c => c.CO_Principal == 1);
            bool First = true;
            foreach (F_CONDITION Condition in Conditions)
            {
                Conditioning Conditioning = Conditioning.ReadSag_Id(Condition.cbMarq);
                if (Conditioning == null)
                {
                    Logs.Add("Import Sage : conditionnement " + Condition.EC_Enumere + " non lié à un attribut PrestaShop pour l'article " + SageArticle.AR_Ref);
                    continue;
                }
                new ConditioningArticle
                {
                    Art_Id = Article.Art_Id,
                    Sag_Id = Condition.cbMarq,
                    Con_Id = (uint)Conditioning.Pre_Id,
                    ConArt_Default = HasPrincipal ? Condition.CO_Principal == 1 : First,
                    Pre_Id = null
                }.Add();
                First = false;
            }
        }

        /// <summary>
        /// Returns the local catalogue linked to the deepest Sage catalogue of the article
        /// (CL_No4, then CL_No3, CL_No2, CL_No1), or 0 when none is linked.
        /// </summary>
        private int ReadCatalogSage(F_ARTICLE SageArticle)
        {
            foreach (int? CL_No in new int?[] { SageArticle.CL_No4, SageArticle.CL_No3, SageArticle.CL_No2, SageArticle.CL_No1 })
            {
                if (!CL_No.HasValue || CL_No.Value == 0)
                    continue;
                int? SagId = null;
                using (SqlConnection connectionSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
                {
                    connectionSage.Open();
                    using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = @CL_No", connectionSage))
                    {
                        command.Parameters.AddWithValue("@CL_No", CL_No.Value);
                        object result = command.ExecuteScalar();
                        if (result != null && result != DBNull.Value)
                            SagId = Convert.ToInt32(result);
                    }
                }
                if (!SagId.HasValue)
                    continue;
                using (SqlConnection connection = new SqlConnection(ZALTALOR.Properties.Settings.Default.ZALTALORConnectionString))
                {
                    connection.Open();
                    using (SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 Cat_Id FROM Catalog WHERE Sag_Id = @Sag_Id", connection))
                    {
                        command.Parameters.AddWithValue("@Sag_Id", SagId.Value);
                        object result = command.ExecuteScalar();
                        if (result != null && result != DBNull.Value)
                            return Convert.ToInt32(result);
                    }
                }
            }
            return 0;
        }

        #endregion Functions
    }
}
