/*
 * Removes from the local Zaltalor base every article that is not matched to an existing Prestashop
 * product, optionally copying it into the archive table first. The constructor builds the window
 * and starts a BackgroundWorker whose DoWork walks Article.List(). It skips articles whose Pre_Id
 * is set and found by PsProductRepository.ExistId, archives the rest when ArchiveArticles is true,
 * and then calls DeleteArticle. DeleteArticle removes dependent rows before the article row and
 * reports success as a bool. An exception escaping DoWork instead ends the run in
 * RunWorkerCompleted, which mails, logs and shows the error before the window closes.
 */
using ZALTALOR.Core;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;

namespace ZALTALOR
{
    public partial class SuppressionArticlesNonLiees : Window
    {
        private BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();

        public int CurrentCount = 0;

        public SuppressionArticlesNonLiees(bool ArchiveArticles)
        {
            this.InitializeComponent();
            // One repository is created here and captured by the DoWork lambda, so every ExistId
            // lookup runs on the worker thread with this single instance.
            PsProductRepository PsProductRepository = new PsProductRepository();
            this.worker.WorkerReportsProgress = true;
            this.LabelInformation.Content = "Initialisation...";
            Log.WriteLog("Début de la suppression des articles non liées dans Zaltalor...", false);
            this.worker.DoWork += (s, args) =>
            {
                this.worker.ReportProgress(0);
                foreach (Article Article in Article.List())
                {
                    // An article is kept only when both conditions hold; a null Pre_Id, or an id
                    // no longer found in Prestashop, marks it for deletion. Example: Pre_Id 12
                    // with product 12 present is skipped, while a null Pre_Id goes on to archiving
                    // and deletion.
                    if (Article.Pre_Id != null && PsProductRepository.ExistId((uint)Article.Pre_Id))
                        continue;
                    if (ArchiveArticles)
                    {
                        // The archive is matched by reference, not by id. An archive row with the
                        // same Art_Ref is overwritten with every field of the article, Art_Id
                        // included, and saved; with no match a new row is added. Either way this
                        // happens before the delete, so a failed delete still leaves the archive
                        // written.
                        ArticleArchive ArticleArchive = ArticleArchive.ReadArticleArchiveByRef(Article.Art_Ref);

                        if (ArticleArchive != null)
                        {
                            ArticleArchive.Art_Id = Article.Art_Id;
                            ArticleArchive.Art_Name = Article.Art_Name;
                            ArticleArchive.Art_Description = Article.Art_Description;
                            ArticleArchive.Art_Description_Short = Article.Art_Description_Short;
                            ArticleArchive.Art_LinkRewrite = Article.Art_LinkRewrite;
                            ArticleArchive.Art_MetaTitle = Article.Art_MetaTitle;
                            ArticleArchive.Art_MetaKeyword = Article.Art_MetaKeyword;
                            ArticleArchive.Art_MetaDescription = Article.Art_MetaDescription;
                            ArticleArchive.Art_Ref = Article.Art_Ref;
                            ArticleArchive.Art_Ean13 = Article.Art_Ean13;
                            ArticleArchive.Art_Pack = Article.Art_Pack;
                            ArticleArchive.Art_Solde = Article.Art_Solde;
                            ArticleArchive.Art_Active = Article.Art_Active;
                            ArticleArchive.Art_Sync = Article.Art_Sync;
                            ArticleArchive.Art_Date = Article.Art_Date;
                            ArticleArchive.Art_RedirectType = Article.Art_RedirectType;
                            ArticleArchive.Art_RedirectProduct = Article.Art_RedirectProduct;
                            ArticleArchive.Art_Manufacturer = Article.Art_Manufacturer;
                            ArticleArchive.Art_Supplier = Article.Art_Supplier;
                            ArticleArchive.Sag_Id = Article.Sag_Id;
                            ArticleArchive.Pre_Id = Article.Pre_Id;
                            ArticleArchive.Cat_Id = Article.Cat_Id;
                            ArticleArchive.Art_Type = Article.Art_Type;
                            ArticleArchive.Art_SyncPrice = Article.Art_SyncPrice;
                            ArticleArchive.Save();
                        }
                        else
                        {
                            ArticleArchive NewArticleArchive = new ArticleArchive();
                            NewArticleArchive.Art_Id = Article.Art_Id;
                            NewArticleArchive.Art_Name = Article.Art_Name;
                            NewArticleArchive.Art_Description = Article.Art_Description;
                            NewArticleArchive.Art_Description_Short = Article.Art_Description_Short;
                            NewArticleArchive.Art_LinkRewrite = Article.Art_LinkRewrite;
                            NewArticleArchive.Art_MetaTitle = Article.Art_MetaTitle;
                            NewArticleArchive.Art_MetaKeyword = Article.Art_MetaKeyword;
                            NewArticleArchive.Art_MetaDescription = Article.Art_MetaDescription;
                            NewArticleArchive.Art_Ref = Article.Art_Ref;
                            NewArticleArchive.Art_Ean13 = Article.Art_Ean13;
                            NewArticleArchive.Art_Pack = Article.Art_Pack;
                            NewArticleArchive.Art_Solde = Article.Art_Solde;
                            NewArticleArchive.Art_Active = Article.Art_Active;
                            NewArticleArchive.Art_Sync = Article.Art_Sync;
                            NewArticleArchive.Art_Date = Article.Art_Date;
                            NewArticleArchive.Art_RedirectType = Article.Art_RedirectType;
                            NewArticleArchive.Art_RedirectProduct = Article.Art_RedirectProduct;
                            NewArticleArchive.Art_Manufacturer = Article.Art_Manufacturer;
                            NewArticleArchive.Art_Supplier = Article.Art_Supplier;
                            NewArticleArchive.Sag_Id = Article.Sag_Id;
                            NewArticleArchive.Pre_Id = Article.Pre_Id;
                            NewArticleArchive.Cat_Id = Article.Cat_Id;
                            NewArticleArchive.Art_Type = Article.Art_Type;
                            NewArticleArchive.Art_SyncPrice = Article.Art_SyncPrice;
                            NewArticleArchive.Add();
                        }

                    }
                    // Id and reference are captured before DeleteArticle runs, so both log lines
                    // use values read while the article row still existed.
                    string ArticleId = Article.Art_Id.ToString();
                    string ArticleRef = Article.Art_Ref.ToString();
                    // On a false result the exception was already mailed inside DeleteArticle;
                    // here it is only logged, and the loop moves on to the next article.
                    if (DeleteArticle(Article))
                        Log.WriteLog("Article Zaltalor : " + ArticleId + " référence " + ArticleRef + " supprimé.", false);
                    else
                        Log.WriteLog("Article Zaltalor : " + ArticleId + " référence " + ArticleRef + " : erreur suppression.", false);
                }
            };
            this.worker.ProgressChanged += (s, args) =>
            {
                if (args.ProgressPercentage >= 0)
                {
                    this.ProgressBarClient.Value = args.ProgressPercentage;
                    this.LabelInformation.Content = "Informations : " + args.ProgressPercentage.ToString() + " %";
                }
                else if (args.ProgressPercentage == -42)
                    this.LabelInformation.Content = "Ouverture connexion ODBC Sage...";
            };
            this.worker.RunWorkerCompleted += (s, args) =>
            {
                // Any exception not caught inside DeleteArticle, such as one from Article.List,
                // ExistId or the archive writes, lands here and stops the remaining articles. The
                // full exception is mailed, while the log and the dialog show only its message.
                if (args.Error != null)
                {
                    Error.SendMailError(args.Error.ToString());
                    Log.WriteLog("Suppression des articles non liées dans la base Zaltalor interrompue : " + args.Error.Message, false);
                    MessageBox.Show(args.Error.Message, "Erreur", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                    Log.WriteLog("Fin de la suppression des articles non liées dans la base Zaltalor.", false);
                this.Close();
            };
            this.worker.RunWorkerAsync();
        }

        /// <summary>
        /// Deletes an article's dependent rows and then the article itself, in a fixed order, and
        /// returns true only when Article.Delete succeeds. Each step has its own try block. On the
        /// first exception the error is mailed and false is returned, so earlier steps stay done
        /// and later ones, including the article row, are left untouched.
        /// </summary>
        public bool DeleteArticle(Article Article)
        {
            bool Resultat = false;

            try
            {
                // Images of each attribute combination go first, because they are found through
                // the AttArt_Id of attribute rows that the next step deletes.
                foreach (AttributeArticle AttributeArticle in AttributeArticle.ListArticle(Article.Art_Id))
                {
                    foreach (AttributeArticleImage AttributeArticleImage in AttributeArticleImage.ListAttributeArticle(AttributeArticle.AttArt_Id))
                        AttributeArticleImage.Delete();
                }
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return Resultat;
            }
            try
            {
                foreach (AttributeArticle AttributeArticle in AttributeArticle.ListArticle(Article.Art_Id))
                    AttributeArticle.Delete();
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return Resultat;
            }
            try
            {
                foreach (ConditioningArticle ConditioningArticle in ConditioningArticle.ListArticle(Article.Art_Id))
                    ConditioningArticle.Delete();
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return Resultat;
            }
            try
            {

                foreach (CompositionArticle CompositionArticle in CompositionArticle.ListArticle(Article.Art_Id))
                    CompositionArticle.Delete();
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return Resultat;
            }
            try
            {
                foreach (CompositionArticleAttributeGroup CompositionArticleAttributeGroup in CompositionArticleAttributeGroup.ListArticle(Article.Art_Id))
                    CompositionArticleAttributeGroup.Delete();
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return Resultat;
            }
            try
            {

                // Each image and attachment has its files erased before its row is deleted; if
                // erasing throws, that row stays and the step ends with false.
                foreach (ArticleImage ArticleImage in ArticleImage.ListArticle(Article.Art_Id))
                {
                    ArticleImage.EraseFiles();
                    ArticleImage.Delete();
                }
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return Resultat;
            }
            try
            {
                foreach (Attachment attachment in Attachment.ListArticle(Article.Art_Id))
                {
                    attachment.EraseFile();
                    attachment.Delete();
                }
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return Resultat;
            }
            try
            {
                foreach (ArticleCatalog ArticleCatalog in ArticleCatalog.ListArticle(Article.Art_Id))
                    ArticleCatalog.Delete();
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return Resultat;
            }
            try
            {
                foreach (Characteristic Characteristic in Characteristic.ListArticle(Article.Art_Id))
                    Characteristic.Delete();
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return Resultat;
            }

            // The article row goes last, after every table above has been emptied for its Art_Id.
            // Resultat becomes true only if this delete does not throw.
            try
            {
                Article.Delete();
                Resultat = true;
            }
            catch (Exception ex)
            {
                Error.SendMailError(ex.ToString());
                return Resultat;
            }


            return Resultat;
        }
    }
}
