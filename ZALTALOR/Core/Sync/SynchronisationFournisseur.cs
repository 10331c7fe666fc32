/*
 * Synchronises one supplier between the local database, the Sage account data and the Prestashop
 * shop. Exec loads the local supplier and compares its date with the shop supplier's update date.
 * If the shop is newer, its name, status and texts are copied back locally. If the local copy is
 * newer, or no shop link exists yet, the supplier and its language row are written to the shop;
 * when the dates match, only addresses are handled. Address handling reads the linked Sage account
 * and its delivery rows, resolves countries to shop ids and stores the new shop ids locally. The
 * Get...Value helpers turn Sage fields into alias, name and company strings according to the
 * transfer configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Core.Parametres;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Sage;
using ZALTALOR.Model.Prestashop;

namespace ZALTALOR.Core.Sync
{
    /// <summary>
    /// Has no fields. Each call works from the local supplier id passed to Exec plus the shared
    /// Global settings (current language, current shop, transfer configuration), and reports
    /// through MainWindow.logInformations, Log and mailed errors.
    /// </summary>
    public class SynchronisationFournisseur
    {
        #region Member Functions
        /// <summary>
        /// Runs one sync for the supplier with this local id. The direction is chosen by comparing
        /// the tick counts of the shop's DateUpd and the local Sup_Date: a newer shop date pulls
        /// into the local record, a newer local date pushes to the shop, and equal dates only push
        /// addresses. When Pre_Id is set but the shop no longer has that supplier, none of the
        /// three branches runs and nothing is written on this run.
        /// </summary>
        public void Exec(int LocalSupplierSend)
        {

            try
            {
                // Every later step depends on this record. Any exception from this read or from
                // the branches below ends in the catch at the bottom of this method.
                ZALTALOR.Model.Local.Supplier LocalSupplier = ZALTALOR.Model.Local.Supplier.ReadId(LocalSupplierSend);
                ZALTALOR.Model.Prestashop.PsSupplierRepository PsSupplierRepository = new ZALTALOR.Model.Prestashop.PsSupplierRepository();
                // On the no-link path, isSupplier stays false and Supplier stays a blank object,
                // which tells ExecLocalDistant to add a new shop supplier instead of saving an
                // existing one.
                bool isSupplier = false;
                ZALTALOR.Model.Prestashop.PsSupplier Supplier = new ZALTALOR.Model.Prestashop.PsSupplier();
                if (LocalSupplier.Pre_Id != null)
                {
                    MainWindow.logInformations.Add(0, DateTime.Now.ToString(), "IF001-1", "Fournisseur : " + LocalSupplier.Sup_Name + ", a une liaison Prestashop", "");
                    // Removes the whole-millisecond part of the local date before the tick
                    // comparison, so only the local side loses its milliseconds. Example:
                    // 10:15:30.250 becomes 10:15:30.000 and then equals a shop date of 10:15:30.
                    // Sub-millisecond ticks, if any, are kept. The change is made only in memory
                    // here and is saved only if a later branch saves the record.
                    LocalSupplier.Sup_Date = LocalSupplier.Sup_Date.AddMilliseconds(-LocalSupplier.Sup_Date.Millisecond);
                    // If the linked id is missing from the shop, there is no else branch. The
                    // stale Pre_Id is kept and the supplier is skipped on every run until the link
                    // changes.
                    if (PsSupplierRepository.ExistId((int)LocalSupplier.Pre_Id))
                    {
                        Supplier = PsSupplierRepository.ReadId((int)LocalSupplier.Pre_Id);
                        isSupplier = true;
                        // A strictly newer shop date wins. ExecDistantLocal overwrites the local
                        // name, status and texts, and no address work follows on this path.
                        if (Supplier.DateUpd.Ticks > LocalSupplier.Sup_Date.Ticks)
                        {
                            ExecDistantLocal(Supplier, LocalSupplier);
                        }
                        else
                        {
                            // A strictly newer local date pushes to the shop. The supplier already
                            // read and isSupplier set to true make ExecLocalDistant save this row
                            // rather than add a new one.
                            if (Supplier.DateUpd.Ticks < LocalSupplier.Sup_Date.Ticks)
                            {
                                ExecLocalDistant(LocalSupplier, Supplier, PsSupplierRepository, isSupplier);
                            }
                            else
                            {
                                // Synchronisation OK
                                Log.WriteLog("ExecSupplierAddress");
                                // With equal dates the supplier row is left as it is on both
                                // sides, and only the Sage account and delivery addresses are
                                // sent.
                                ExecSupplierAddress(LocalSupplier);
                            }
                        }
                    }
                }
                else
                {
                    MainWindow.logInformations.Add(0, DateTime.Now.ToString(), "IF001-2", "Fournisseur : " + LocalSupplier.Sup_Name + ", liaison PS non éxistant", "");
                    // No link yet. ExecLocalDistant receives the blank PsSupplier and isSupplier
                    // false, creates the shop supplier and stores the new id in Pre_Id before
                    // addresses are sent.
                    ExecLocalDistant(LocalSupplier, Supplier, PsSupplierRepository, isSupplier);
                }
            }
            catch (Exception ex)
            {
                // Only the exception text is mailed. No failure entry is added to logInformations
                // here, and the caller gets no return value or exception showing that the run
                // failed.
                ZALTALOR.Core.Error.SendMailError(ex.ToString());
            }
        }

        /// <summary>
        /// Writes the local supplier to the shop, then its texts for Global.Lang, then calls
        /// ExecSupplierAddress. The order matters: on the create path Pre_Id is assigned and saved
        /// before ExecSupplierAddress runs, and that method reads the shop supplier through
        /// (int)LocalSupplier.Pre_Id. The same success entry is logged whether the supplier was
        /// created or updated.
        /// </summary>
        private void ExecLocalDistant(ZALTALOR.Model.Local.Supplier LocalSupplier, ZALTALOR.Model.Prestashop.PsSupplier Supplier, ZALTALOR.Model.Prestashop.PsSupplierRepository SupplierRepository, bool isSupplier)
        {
            try
            {
                Supplier.Name = LocalSupplier.Sup_Name;
                // DateUpd takes the local date, which Exec has already stripped of its
                // milliseconds. If the shop stores this value unchanged, the next run finds equal
                // dates and only sends addresses.
                Supplier.DateUpd = LocalSupplier.Sup_Date;
                // Sup_Active becomes 1 or 0 for the shop's signed-byte flag.
                Supplier.Active = Convert.ToSByte(LocalSupplier.Sup_Active);

                if (!isSupplier)
                {
                    // A new supplier gets the same creation and update date. Add is given the
                    // current shop id and returns the stored supplier. Its IDSupplier becomes the
                    // local Pre_Id and is also the key used for the language row below.
                    Supplier.DateAdd = Supplier.DateUpd;
                    Supplier = SupplierRepository.Add(Supplier, Global.CurrentShop.IdShop);
                    LocalSupplier.Pre_Id = (int)Supplier.IDSupplier;
                    // The link is saved before the language row and addresses are written. If a
                    // later step throws, the next run therefore takes the linked path instead of
                    // creating a second shop supplier.
                    LocalSupplier.Save();
                }
                else
                {
                    SupplierRepository.Save(Supplier);
                }

                bool supplierLangExist = false;
                ZALTALOR.Model.Prestashop.PsSupplierLangRepository _PsSupplierLangRepository = new PsSupplierLangRepository();
                ZALTALOR.Model.Prestashop.PsSupplierLang supplierLang = new PsSupplierLang();
                // Only the row for Global.Lang is read or written, so texts in the shop's other
                // languages are left untouched.
                if (_PsSupplierLangRepository.ExistSupplierLang((int)Supplier.IDSupplier, Global.Lang))
                {
                    supplierLang = _PsSupplierLangRepository.ReadSupplierLang((int)Supplier.IDSupplier, Global.Lang);
                    supplierLangExist = true;
                }

                // The three text fields are overwritten from the local record even when the local
                // values are empty.
                supplierLang.Description = LocalSupplier.Sup_Description;
                supplierLang.MetaTitle = LocalSupplier.Sup_MetaTitle;
                supplierLang.MetaDescription = LocalSupplier.Sup_MetaDescription;

                // A new row needs its language and supplier keys before Add. An existing row
                // already carries them and is saved as it was read, with the new texts.
                if (!supplierLangExist)
                {
                    supplierLang.IDLang = Global.Lang;
                    supplierLang.IDSupplier = Supplier.IDSupplier;
                    supplierLang = _PsSupplierLangRepository.Add(supplierLang);
                }
                else
                {
                    _PsSupplierLangRepository.Save(supplierLang);
                }                

                // This entry is written before the address step. If ExecSupplierAddress throws,
                // the catch below also adds the failure entry, so both appear for the same run.
                MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "SF001-2", "Fournisseur : " + LocalSupplier.Sup_Name + ", création liaison PS réussis", "");
                Log.WriteLog("ExecSupplierAddress");
                ExecSupplierAddress(LocalSupplier);
            }
            catch (Exception ex)
            {
                // Catches failures from any step above, including ExecSupplierAddress. It logs at
                // level 2 and mails the exception; a supplier added above keeps its saved Pre_Id.
                MainWindow.logInformations.Add(2, DateTime.Now.ToString(), "EF001-2", "Fournisseur : " + LocalSupplier.Sup_Name + ", création liaison PS échoué", "");
                ZALTALOR.Core.Error.SendMailError(ex.ToString());
            }

        }

        /// <summary>
        /// Pushes the Sage account address and the account's delivery addresses to the shop,
        /// attached to the linked shop supplier. It has no try block of its own, so exceptions
        /// reach the catch of Exec or ExecLocalDistant. Pre_Id must hold a value when this runs.
        /// Both callers only reach it after a link exists or has just been saved.
        /// </summary>
        private void ExecSupplierAddress(ZALTALOR.Model.Local.Supplier LocalSupplier)
        {
            // Sag_Id is the key into the Sage accounts. A new repository reads the shop supplier
            // again, rather than reusing the object the caller holds.
            F_COMPTET SageSupplier = F_COMPTET.Read(LocalSupplier.Sag_Id);
            ZALTALOR.Model.Prestashop.PsSupplierRepository repS = new ZALTALOR.Model.Prestashop.PsSupplierRepository();
            ZALTALOR.Model.Prestashop.PsSupplier PsSupplier = repS.ReadId((int)LocalSupplier.Pre_Id);

            // If either the Sage account or the shop supplier is not found, the whole method does
            // nothing, delivery addresses included.
            if (SageSupplier != null && PsSupplier != null)
            {
                Log.WriteLog("récupération adresses fournisseur " + SageSupplier.CT_Num + " vers id prestashop " + PsSupplier.IDSupplier);

                // Resolved once and reused below. It serves the account address and is also the
                // fallback for delivery rows whose own country field is empty.
                uint CustomerCountryId = SearchIdCountry(SageSupplier);

                // Without both a city and a first address line, the account address is neither
                // created nor updated. Delivery addresses are still processed afterwards.
                if (!string.IsNullOrEmpty(SageSupplier.CT_Ville) && !string.IsNullOrEmpty(SageSupplier.CT_Adresse))
                {
                    // Creation needs a resolved country and no stored address link. If the country
                    // is unknown but a link exists, the else branch still updates the address and
                    // keeps its old country. If there is no country and no link, nothing is sent
                    // for the account address.
                    if (CustomerCountryId != 0 && !LocalSupplier.Address_Pre_Id.HasValue)
                    {
                        // Enregistrement adresse vers prestashop
                        Log.WriteLog("Envoi adresse fournisseur dans Prestashop");
                        // The address belongs only to the supplier, so customer, manufacturer,
                        // warehouse and state ids are 0. The Sage fax field CT_Telecopie is sent
                        // as the mobile phone.
                        int idAdress = PsAddress.Add(new PsAddress()
                        {
                            Active = 1,
                            Address1 = Global.CleanAddress(SageSupplier.CT_Adresse),
                            Address2 = Global.CleanAddress(SageSupplier.CT_Complement),
                            Alias = GetAliasValue(SageSupplier),
                            City = Global.CleanCityName(SageSupplier.CT_Ville),
                            Company = GetCompanyValue(SageSupplier),
                            DateAdd = DateTime.Now,
                            DateUpd = DateTime.Now,
                            Deleted = 0,
                            Dni = string.Empty,
                            FirstName = GetFirstNameValue(SageSupplier),
                            LastName = GetLastNameValue(SageSupplier),
                            IDCustomer = 0,
                            PostCode = Global.CleanPostCode(SageSupplier.CT_CodePostal),
                            Phone = Global.CleanPhoneNumber(SageSupplier.CT_Telephone),
                            PhoneMobile = Global.CleanPhoneNumber(SageSupplier.CT_Telecopie),
                            IDCountry = CustomerCountryId,
                            IDState = 0,
                            IDManufacturer = 0,
                            IDSupplier = PsSupplier.IDSupplier,
                            Other = string.Empty,
                            VatNumber = "",
                            IDWarehouse = 0
                        });

                        // A returned id of 0 is treated as a failed insert. No link is stored, so
                        // the next run tries to create the address again.
                        if (idAdress != 0)
                        {
                            Log.WriteLog("lien Zaltalor fournisseur " + SageSupplier.cbMarq + " - " + idAdress);

                            // Once Address_Pre_Id is stored, later runs for this supplier take the
                            // update branch for this address instead of creating another.
                            LocalSupplier.Address_Pre_Id = idAdress;
                            LocalSupplier.Save();
                        }
                    }
                    else
                    {
                        // Reached when the country could not be resolved or a link already exists.
                        // Only a stored link leads to an update.
                        if (LocalSupplier.Address_Pre_Id.HasValue)
                        {
                            // If the stored id can no longer be read, the block below is skipped.
                            // The link is kept and no replacement address is created.
                            PsAddress Adr = PsAddress.ReadAddress((uint)LocalSupplier.Address_Pre_Id.Value);

                            if (Adr != null)
                            {
                                // Every field is rewritten from Sage, except the country when it
                                // cannot be resolved, so changes made in the shop to this address
                                // do not survive the next sync.
                                Adr.Active = 1;
                                Adr.Address1 = Global.CleanAddress(SageSupplier.CT_Adresse);
                                Adr.Address2 = Global.CleanAddress(SageSupplier.CT_Complement);
                                Adr.Alias = GetAliasValue(SageSupplier);
                                Adr.City = Global.CleanCityName(SageSupplier.CT_Ville);
                                Adr.Company = GetCompanyValue(SageSupplier);
                                Adr.DateAdd = DateTime.Now;
                                Adr.DateUpd = DateTime.Now;
                                Adr.Deleted = 0;
                                Adr.Dni = string.Empty;
                                Adr.FirstName = GetFirstNameValue(SageSupplier);
                                Adr.LastName = GetLastNameValue(SageSupplier);
                                Adr.IDCustomer = 0;
                                Adr.PostCode = Global.CleanPostCode(SageSupplier.CT_CodePostal);
                                Adr.Phone = Global.CleanPhoneNumber(SageSupplier.CT_Telephone);
                                Adr.PhoneMobile = Global.CleanPhoneNumber(SageSupplier.CT_Telecopie);
                                if (CustomerCountryId != 0)
                                    Adr.IDCountry = CustomerCountryId;
                                Adr.IDState = 0;
                                Adr.IDManufacturer = 0;
                                Adr.IDSupplier = PsSupplier.IDSupplier;
                                Adr.Other = string.Empty;
                                Adr.VatNumber = "";
                                Adr.IDWarehouse = 0;
                                // The rewritten row is written back. Address_Pre_Id is not changed
                                // on this path.
                                PsAddress.Update(Adr);
                            }
                        }
                    }
                }

                // Gestion des livraisons fournisseur
                List<F_LIVRAISON> AdressesLivraison = F_LIVRAISON.ListComptet(SageSupplier.CT_Num);
                // Lists every delivery row of the account, whether or not the account address
                // above was sent.
                Log.WriteLog("adresses récupérés : " + AdressesLivraison.Count());
                // Rows are handled one by one with no try block inside the loop. An exception on
                // one row leaves the loop through the caller's catch, so the remaining rows wait
                // for a later run.
                foreach (F_LIVRAISON AdresseLivraison in AdressesLivraison)
                {
                    Log.WriteLog("F_LIVRAISON = " + AdresseLivraison.cbMarq);
                    // AddressSupplier links a Sage delivery row, by its cbMarq, to a shop address.
                    // Rows already linked are skipped entirely, so later Sage changes to a
                    // delivered address are not sent by this method.
                    var Adresse = AddressSupplier.ReadSage(AdresseLivraison.cbMarq);
                    if (Adresse == null)
                    {
                        Log.WriteLog("Envoi adresse fournisseur livraison Prestashop");
                        // The country id sent here is resolved from this delivery's own LI_Pays,
                        // or from the supplier account when LI_Pays is empty. A delivery address
                        // is only sent when a country was found.
                        uint DeliveryCountryId = SearchIdCountry(AdresseLivraison);
                        // Example: if LI_Pays is empty and the account country resolved to 5, the
                        // delivery row also gets 5. If LI_Pays is filled but matches nothing, the
                        // id stays 0 and the row is skipped even when the account has a country.
                        if (DeliveryCountryId == 0 && string.IsNullOrEmpty(AdresseLivraison.LI_Pays))
                            DeliveryCountryId = CustomerCountryId;
                        // City and first address line are required as well. A skipped row gets no
                        // link, so it is checked again on every run.
                        if (!string.IsNullOrEmpty(AdresseLivraison.LI_Ville) && !string.IsNullOrEmpty(AdresseLivraison.LI_Adresse) && DeliveryCountryId != 0)
                        {
                            int idAdress = PsAddress.Add(new PsAddress()
                            {
                                Active = 1,
                                Address1 = Global.CleanAddress(AdresseLivraison.LI_Adresse),
                                Address2 = Global.CleanAddress(AdresseLivraison.LI_Complement),
                                Alias = GetAliasValue(AdresseLivraison),
                                City = Global.CleanCityName(AdresseLivraison.LI_Ville),
                                Company = GetCompanyValue(AdresseLivraison),
                                DateAdd = DateTime.Now,
                                DateUpd = DateTime.Now,
                                Deleted = 0,
                                Dni = string.Empty,
                                FirstName = GetFirstNameValue(AdresseLivraison),
                                LastName = GetLastNameValue(AdresseLivraison),
                                IDCustomer = 0,
                                PostCode = Global.CleanPostCode(AdresseLivraison.LI_CodePostal),
                                Phone = Global.CleanPhoneNumber(AdresseLivraison.LI_Telephone),
                                PhoneMobile = Global.CleanPhoneNumber(AdresseLivraison.LI_Telecopie),
                                IDCountry = DeliveryCountryId,
                                IDState = 0,
                                IDManufacturer = 0,
                                IDSupplier = PsSupplier.IDSupplier,
                                Other = string.Empty,
                                VatNumber = "",
                                IDWarehouse = 0
                            });

                            // A returned id of 0 stores no link, and the row is retried on the
                            // next run.
                            if (idAdress != 0)
                            {
                                Log.WriteLog("lien Zaltalor livraison fournisseur " + AdresseLivraison.cbMarq + " - " + idAdress);

                                // The link row joins the Sage cbMarq to the new shop id; this is
                                // what ReadSage finds on later runs. Add_Date records when the
                                // link was made.
                                AddressSupplier _AddressSupplier = new AddressSupplier()
                                {
                                    Pre_Id = idAdress,
                                    Sag_Id = AdresseLivraison.cbMarq,
                                    Add_Date = DateTime.Now
                                };
                                _AddressSupplier.Add();
                            }

                        }
                    }

                }
            }
        }

        /// <summary>
        /// Turns the account's CT_Pays text into a shop country id, or returns 0. Lookup order: the
        /// shop's country name in Global.Lang; then the Sage F_PAYS row by name, then by ISO2 code;
        /// then the shop country by that row's PA_Code, then by its PA_CodeISO2. The first hit
        /// wins, and each failing stage writes a TF42 log line. Example: a value that matches no
        /// shop name but does match an F_PAYS row whose PA_Code exists in the shop returns that
        /// shop country's id.
        /// </summary>
        public uint SearchIdCountry(F_COMPTET Client)
        {
            uint CustomerCountryId = 0;
            if (!string.IsNullOrEmpty(Client.CT_Pays))
            {
                PsCountryLangRepository PsCountryLangRepository = new PsCountryLangRepository();
                // A direct match on the shop's translated country name is tried first. It only
                // matches names in the language chosen in Global.Lang.
                if (PsCountryLangRepository.ExistCountryLang(Client.CT_Pays, Global.Lang))
                    CustomerCountryId = PsCountryLangRepository.ReadCountryLang(Client.CT_Pays, Global.Lang).IDCountry;
                else
                {
                    // On cherche le pays dans Sage
                    F_PAYS Pays = F_PAYS.ReadPays(Client.CT_Pays);

                    // Si rien n'est trouvé, on cherche le pays dans Sage par mon code ISO2
                    if (Pays == null)
                        Pays = F_PAYS.ReadPaysIso2(Client.CT_Pays);

                    // Gestion de la présence du pays
                    if (Pays != null)
                    {
                        // PA_Code is tried before PA_CodeISO2, and a blank or whitespace code is
                        // not looked up at all. If neither code exists in the shop, the id stays 0
                        // and the log line shows both Sage codes.
                        PsCountryRepository PsCountryRepository = new PsCountryRepository();

                        // cherche le pays dans PS par son code ISO
                        if (!string.IsNullOrWhiteSpace(Pays.PA_Code) && PsCountryRepository.ExistIsoCode(Pays.PA_Code))
                            CustomerCountryId = PsCountryRepository.ReadIsoCode(Pays.PA_Code).IDCountry;

                        // cherche le pays dans PS par son code ISO2
                        else if (!string.IsNullOrWhiteSpace(Pays.PA_CodeISO2) && PsCountryRepository.ExistIsoCode(Pays.PA_CodeISO2))
                            CustomerCountryId = PsCountryRepository.ReadIsoCode(Pays.PA_CodeISO2).IDCountry;

                        else
                            Log.WriteLog("TF42- Le pays \"" + Client.CT_Pays + "\" (Codes ISO : " + Pays.PA_Code + " / " + Pays.PA_CodeISO2 + ") de l'adresse de facturation du client " + Client.CT_Num + " " + Client.CT_Intitule + " n'existe pas dans Prestashop !");
                    }
                    else
                    {
                        Log.WriteLog("TF42- Le pays \"" + Client.CT_Pays + "\" de l'adresse de facturation du client " + Client.CT_Num + " " + Client.CT_Intitule + " n'existe pas dans Sage !");
                    }
                }
            }
            else
            {
                Log.WriteLog("TF42- Le pays de l'adresse de facturation du client " + Client.CT_Num + " " + Client.CT_Intitule + " n'est pas renseigné !");
            }
            // A result of 0 means no country was found. ExecSupplierAddress then skips creating
            // the address, and an update keeps the address's current country.
            return CustomerCountryId;
        }

        /// <summary>
        /// Same lookup chain as the account overload, applied to the delivery row's LI_Pays. This
        /// method never falls back to the account country. ExecSupplierAddress does that, and only
        /// when LI_Pays is empty.
        /// </summary>
        public uint SearchIdCountry(F_LIVRAISON Adresse)
        {
            // The account is read up front only so that every log branch can name it. The returned
            // id does not depend on it.
            F_COMPTET Client = F_COMPTET.ReadComptet(Adresse.CT_Num);
            uint CustomerCountryId = 0;

            if (!string.IsNullOrEmpty(Adresse.LI_Pays))
            {
                PsCountryLangRepository PsCountryLangRepository = new PsCountryLangRepository();
                if (PsCountryLangRepository.ExistCountryLang(Adresse.LI_Pays, Global.Lang))
                    CustomerCountryId = PsCountryLangRepository.ReadCountryLang(Adresse.LI_Pays, Global.Lang).IDCountry;
                else
                {
                    // On cherche le pays dans Sage
                    F_PAYS Pays = F_PAYS.ReadPays(Adresse.LI_Pays);

                    // Si rien n'est trouvé, on cherche le pays dans Sage par mon code ISO2
                    if (Pays == null)
                        Pays = F_PAYS.ReadPaysIso2(Adresse.LI_Pays);

                    // Gestion de la présence du pays
                    if (Pays != null)
                    {
                        PsCountryRepository PsCountryRepository = new PsCountryRepository();

                        // cherche le pays dans PS par son code ISO
                        if (!string.IsNullOrWhiteSpace(Pays.PA_Code) && PsCountryRepository.ExistIsoCode(Pays.PA_Code))
                            CustomerCountryId = PsCountryRepository.ReadIsoCode(Pays.PA_Code).IDCountry;

                        // cherche le pays dans PS par son code ISO2
                        else if (!string.IsNullOrWhiteSpace(Pays.PA_CodeISO2) && PsCountryRepository.ExistIsoCode(Pays.PA_CodeISO2))
                            CustomerCountryId = PsCountryRepository.ReadIsoCode(Pays.PA_CodeISO2).IDCountry;

                        else
                            Log.WriteLog("TF42- Le pays \"" + Adresse.LI_Pays + "\" (Codes ISO : " + Pays.PA_Code + " / " + Pays.PA_CodeISO2 + ") de l'adresse de livraison \"" + Adresse.LI_Intitule + "\" du client " + Client.CT_Num + " " + Client.CT_Intitule + " n'existe pas dans Prestashop !");
                    }
                    else
                    {
                        Log.WriteLog("TF42- Le pays \"" + Adresse.LI_Pays + "\" de l'adresse de livraison \"" + Adresse.LI_Intitule + "\" du client " + Client.CT_Num + " " + Client.CT_Intitule + " n'existe pas dans Sage !");
                    }
                }
            }
            else
            {
                Log.WriteLog("TF42- Le pays de l'adresse de livraison \"" + Adresse.LI_Intitule + "\" du client " + Client.CT_Num + " " + Client.CT_Intitule + " n'est pas renseigné !");
            }
            // Returns 0 when LI_Pays is empty or matches no country.
            return CustomerCountryId;
        }

        /// <summary>
        /// Copies the shop supplier back into the local record: first the texts for Global.Lang
        /// when that language row exists, then name, active flag and date, in a single Save.
        /// Addresses are not touched on this path. After the save, Sup_Date equals the shop's
        /// DateUpd. A later Exec with no change on either side therefore finds equal dates,
        /// provided DateUpd has no millisecond part.
        /// </summary>
        private void ExecDistantLocal(ZALTALOR.Model.Prestashop.PsSupplier Supplier, ZALTALOR.Model.Local.Supplier LocalSupplier)
        {
            try
            {
                ZALTALOR.Model.Prestashop.PsSupplierLangRepository _PsSupplierLangRepository = new PsSupplierLangRepository();
                ZALTALOR.Model.Prestashop.PsSupplierLang supplierLang = new PsSupplierLang();
                // Without a language row, the local texts are left as they are rather than
                // cleared.
                if (_PsSupplierLangRepository.ExistSupplierLang((int)Supplier.IDSupplier, Global.Lang))
                {
                    supplierLang = _PsSupplierLangRepository.ReadSupplierLang((int)Supplier.IDSupplier, Global.Lang);
                    LocalSupplier.Sup_Description = supplierLang.Description;
                    LocalSupplier.Sup_MetaTitle = supplierLang.MetaTitle;
                    LocalSupplier.Sup_MetaDescription = supplierLang.MetaDescription;
                }

                LocalSupplier.Sup_Name = Supplier.Name;
                // Any non-zero shop flag becomes true.
                LocalSupplier.Sup_Active = Convert.ToBoolean(Supplier.Active);                
                // Example: a shop date of 1 January 1753, or DateTime.MinValue, is replaced by
                // today's date at midnight. On the next run the local date is then newer, so the
                // supplier is pushed back to the shop with that date.
                LocalSupplier.Sup_Date = Supplier.DateUpd > new DateTime(1753, 1, 2) ? Supplier.DateUpd : DateTime.Now.Date;
                
                LocalSupplier.Save();

                MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "SF001-3", "Fournisseur : " + LocalSupplier.Sup_Name + ", Information local modifié", "");
            }
            catch (Exception ex)
            {
                // Save is the only write in this method. A failure before it leaves the stored
                // local row unchanged, even though fields were already changed in memory.
                MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "EF001-3", "Fournisseur : " + LocalSupplier.Sup_Name + ", Information local modification échoué", "");
                ZALTALOR.Core.Error.SendMailError(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the address alias from the account according to TransfertAliasValue. NumeroClient
        /// gives CT_Num, AbregeClient gives CT_Classement (or CT_Intitule when that is blank), and
        /// any other setting gives CT_Intitule. The value is cleaned with CleanGenericName and cut
        /// to 32 characters. Unlike the name helpers, an empty result is not replaced with '-'.
        /// Example: a 40-character intitule keeps its first 32 characters after cleaning.
        /// </summary>
        public string GetAliasValue(F_COMPTET Fournisseur)
        {
            string result;

            // First we set the config valeur
            switch (Global.GetConfig().TransfertAliasValue)
            {
                case AliasValue.NumeroClient:
                    {
                        result = Fournisseur.CT_Num;
                        break;
                    }

                case AliasValue.AbregeClient:
                    {
                        result = !string.IsNullOrWhiteSpace(Fournisseur.CT_Classement) ? Fournisseur.CT_Classement : Fournisseur.CT_Intitule;
                        break;
                    }

                case AliasValue.IntituleCompteAdresse:
                default:
                    {
                        result = Fournisseur.CT_Intitule;
                        break;
                    }
            }

            // Then we clean the value
            result = Global.CleanGenericName(result);

            // Then we cut the value
            if (result.Length > 32)
                result = result.Substring(0, 32);

            return result;
        }

        //F_LIVRAISON
        public string GetAliasValue(F_LIVRAISON Adresse)
        {
            // Delivery-row version of the alias. The row's own CT_Num and LI_Intitule are used.
            // The account, read through CT_Num, supplies only CT_Classement for AbregeClient, and
            // LI_Intitule is used when that is blank. Cleaning and the 32-character cap match the
            // account version.
            string result;
            F_COMPTET Fournisseur = F_COMPTET.ReadComptet(Adresse.CT_Num);

            // First we set the config valeur
            switch (Global.GetConfig().TransfertAliasValue)
            {
                case AliasValue.NumeroClient:
                    {
                        result = Adresse.CT_Num;
                        break;
                    }

                case AliasValue.AbregeClient:
                    {
                        result = !string.IsNullOrWhiteSpace(Fournisseur.CT_Classement) ? Fournisseur.CT_Classement : Adresse.LI_Intitule;
                        break;
                    }

                case AliasValue.IntituleCompteAdresse:
                default:
                    {
                        result = Adresse.LI_Intitule;
                        break;
                    }
            }

            // Then we clean the value
            result = Global.CleanGenericName(result);

            // Then we cut the value
            if (result.Length > 32)
                result = result.Substring(0, 32);

            return result;
        }

        /// <summary>
        /// Chooses the address last name from the account according to TransfertLastNameValue, then
        /// cleans it with CleanCustomerName, replaces an empty result with '-' and caps it at 32
        /// characters. The P1 and P2 settings split CT_Intitule or CT_Contact into a first part and
        /// the rest. They use the configured separator TransfertClientSeparateurIntitule when it is
        /// set and present in the text, and otherwise a single space.
        /// </summary>
        public string GetLastNameValue(F_COMPTET Fournisseur)
        {
            string result;

            // First we set the config valeur
            switch (Global.GetConfig().TransfertLastNameValue)
            {
                case LastNameValue.NumeroClient:
                    {
                        result = Fournisseur.CT_Num;
                        break;
                    }

                case LastNameValue.AbregeClient:
                    {
                        result = !string.IsNullOrWhiteSpace(Fournisseur.CT_Classement) ? Fournisseur.CT_Classement : Fournisseur.CT_Intitule;
                        break;
                    }

                // P1 keeps the first part. Example with separator '/': 'AAA/BBB' gives 'AAA'; with
                // no separator configured, 'AAA BBB' splits on the space and also gives 'AAA'. A
                // text consisting only of separators splits into nothing and is kept whole. A text
                // with a leading space gives an empty first part, which ends as '-'.
                case LastNameValue.IntituleCompteAdresseP1:
                    {
                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Fournisseur.CT_Intitule.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Intitule.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Fournisseur.CT_Intitule;
                        }
                        else if (Fournisseur.CT_Intitule.Contains(' '))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Intitule.Split(' ');
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Fournisseur.CT_Intitule;
                        }
                        else
                            result = Fournisseur.CT_Intitule;
                        break;
                    }

                // P2 removes the first part plus the separator and trims what is left. Example:
                // 'AAA/BBB CCC' gives 'BBB CCC'. Replace removes every occurrence of that prefix,
                // not just the first: 'AAA AAA BBB' split on spaces gives 'BBB'. A text with only
                // one part is returned whole.
                case LastNameValue.IntituleCompteAdresseP2:
                    {

                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Fournisseur.CT_Intitule.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Intitule.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Count() > 1)
                                result = Fournisseur.CT_Intitule.Replace(SeparatedLastName[0] + Global.GetConfig().TransfertClientSeparateurIntitule, string.Empty).Trim();
                            else
                                result = Fournisseur.CT_Intitule;
                        }
                        else if (Fournisseur.CT_Intitule.Contains(' '))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Intitule.Split(' ');
                            if (SeparatedLastName.Count() > 1)
                                result = Fournisseur.CT_Intitule.Replace(SeparatedLastName[0] + " ", string.Empty).Trim();
                            else
                                result = Fournisseur.CT_Intitule;
                        }
                        else
                            result = Fournisseur.CT_Intitule;
                        break;
                    }

                // Only this contact setting falls back to CT_Intitule. ContactP1 and ContactP2
                // below use CT_Contact as it is, so a blank contact there can only be replaced by
                // the final '-' check.
                case LastNameValue.Contact:
                    {
                        result = !string.IsNullOrWhiteSpace(Fournisseur.CT_Contact) ? Fournisseur.CT_Contact : Fournisseur.CT_Intitule;
                        break;
                    }

                case LastNameValue.ContactP1:
                    {
                        // Same split as IntituleCompteAdresseP1, applied to CT_Contact. The
                        // separator setting is shared with the intitule cases.
                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Fournisseur.CT_Contact.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Contact.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Fournisseur.CT_Contact;
                        }
                        else if (Fournisseur.CT_Contact.Contains(' '))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Contact.Split(' ');
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Fournisseur.CT_Contact;
                        }
                        else
                            result = Fournisseur.CT_Contact;
                        break;
                    }

                // Same removal rule as IntituleCompteAdresseP2, applied to CT_Contact; a
                // single-part contact is returned whole.
                case LastNameValue.ContactP2:
                    {
                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Fournisseur.CT_Contact.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Contact.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Count() > 1)
                                result = Fournisseur.CT_Contact.Replace(SeparatedLastName[0] + Global.GetConfig().TransfertClientSeparateurIntitule, string.Empty).Trim();
                            else
                                result = Fournisseur.CT_Contact;
                        }
                        else if (Fournisseur.CT_Contact.Contains(' '))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Contact.Split(' ');
                            if (SeparatedLastName.Count() > 1)
                                result = Fournisseur.CT_Contact.Replace(SeparatedLastName[0] + " ", string.Empty).Trim();
                            else
                                result = Fournisseur.CT_Contact;
                        }
                        else
                            result = Fournisseur.CT_Contact;
                        break;
                    }

                // Espace gives a literal '-' for the last name, not a space.
                case LastNameValue.Espace:
                    {
                        result = "-";
                        break;
                    }

                // IntituleCompteAdresse and any setting without its own case use the full
                // CT_Intitule.
                case LastNameValue.IntituleCompteAdresse:
                default:
                    {
                        result = Fournisseur.CT_Intitule;
                        break;
                    }
            }

            // Then we clean the value
            result = Global.CleanCustomerName(result);

            // To avoid the empty value we set the default value
            if (string.IsNullOrEmpty(result))
                result = "-";

            // Then we cut the value
            if (result.Length > 32)
                result = result.Substring(0, 32);

            return result;
        }

        /// <summary>
        /// Delivery-row version of the last name. LI_Intitule and LI_Contact replace CT_Intitule
        /// and CT_Contact, and NumeroClient uses the row's CT_Num. The account read through CT_Num
        /// is used only for CT_Classement under AbregeClient. Split rules, cleaning, the '-'
        /// fallback and the 32-character cap are the same as in the account version.
        /// </summary>
        public string GetLastNameValue(F_LIVRAISON Adresse)
        {
            F_COMPTET Fournisseur = F_COMPTET.ReadComptet(Adresse.CT_Num);
            string result;

            // First we set the config valeur
            switch (Global.GetConfig().TransfertLastNameValue)
            {
                case LastNameValue.NumeroClient:
                    {
                        result = Adresse.CT_Num;
                        break;
                    }

                case LastNameValue.AbregeClient:
                    {
                        // When the account has no CT_Classement, the fallback is the delivery
                        // row's own title, not the account title.
                        result = !string.IsNullOrWhiteSpace(Fournisseur.CT_Classement) ? Fournisseur.CT_Classement : Adresse.LI_Intitule;
                        break;
                    }

                case LastNameValue.IntituleCompteAdresseP1:
                    {
                        // Same P1 rule as the account version, applied to LI_Intitule, with the
                        // separator first and then a space.
                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Adresse.LI_Intitule.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Adresse.LI_Intitule.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Adresse.LI_Intitule;
                        }
                        else if (Adresse.LI_Intitule.Contains(' '))
                        {
                            string[] SeparatedLastName = Adresse.LI_Intitule.Split(' ');
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Adresse.LI_Intitule;
                        }
                        else
                            result = Adresse.LI_Intitule;
                        break;
                    }

                case LastNameValue.IntituleCompteAdresseP2:
                    {

                        // Same P2 rule, applied to LI_Intitule. Example: 'AAA BBB' gives 'BBB';
                        // 'AAA' alone is returned whole.
                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Adresse.LI_Intitule.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Adresse.LI_Intitule.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Count() > 1)
                                result = Adresse.LI_Intitule.Replace(SeparatedLastName[0] + Global.GetConfig().TransfertClientSeparateurIntitule, string.Empty).Trim();
                            else
                                result = Adresse.LI_Intitule;
                        }
                        else if (Adresse.LI_Intitule.Contains(' '))
                        {
                            string[] SeparatedLastName = Adresse.LI_Intitule.Split(' ');
                            if (SeparatedLastName.Count() > 1)
                                result = Adresse.LI_Intitule.Replace(SeparatedLastName[0] + " ", string.Empty).Trim();
                            else
                                result = Adresse.LI_Intitule;
                        }
                        else
                            result = Adresse.LI_Intitule;
                        break;
                    }

                case LastNameValue.Contact:
                    {
                        // Falls back to LI_Intitule when the delivery contact is blank or
                        // whitespace.
                        result = !string.IsNullOrWhiteSpace(Adresse.LI_Contact) ? Adresse.LI_Contact : Adresse.LI_Intitule;
                        break;
                    }

                case LastNameValue.ContactP1:
                    {
                        // Same P1 and P2 splitting as above, applied to LI_Contact with no
                        // fallback to the title.
                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Adresse.LI_Contact.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Adresse.LI_Contact.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Adresse.LI_Contact;
                        }
                        else if (Adresse.LI_Contact.Contains(' '))
                        {
                            string[] SeparatedLastName = Adresse.LI_Contact.Split(' ');
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Adresse.LI_Contact;
                        }
                        else
                            result = Adresse.LI_Contact;
                        break;
                    }

                case LastNameValue.ContactP2:
                    {
                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Adresse.LI_Contact.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Adresse.LI_Contact.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Count() > 1)
                                result = Adresse.LI_Contact.Replace(SeparatedLastName[0] + Global.GetConfig().TransfertClientSeparateurIntitule, string.Empty).Trim();
                            else
                                result = Adresse.LI_Contact;
                        }
                        else if (Adresse.LI_Contact.Contains(' '))
                        {
                            string[] SeparatedLastName = Adresse.LI_Contact.Split(' ');
                            if (SeparatedLastName.Count() > 1)
                                result = Adresse.LI_Contact.Replace(SeparatedLastName[0] + " ", string.Empty).Trim();
                            else
                                result = Adresse.LI_Contact;
                        }
                        else
                            result = Adresse.LI_Contact;
                        break;
                    }

                // Espace gives '-' here too.
                case LastNameValue.Espace:
                    {
                        result = "-";
                        break;
                    }

                case LastNameValue.IntituleCompteAdresse:
                default:
                    {
                        result = Adresse.LI_Intitule;
                        break;
                    }
            }

            // Then we clean the value
            result = Global.CleanCustomerName(result);

            // To avoid the empty value we set the default value
            if (string.IsNullOrEmpty(result))
                result = "-";

            // Then we cut the value
            if (result.Length > 32)
                result = result.Substring(0, 32);

            return result;
        }

        /// <summary>
        /// Builds the first name according to TransfertFirstNameValue. AbregeClient and Contact
        /// fall back to CT_Num rather than the intitule. They test with IsNullOrEmpty, so a
        /// whitespace-only CT_Classement or CT_Contact is passed on to cleaning. Any setting
        /// without its own case gives CT_Num. The result is cleaned with CleanCustomerName, an
        /// empty value becomes '-', and it is capped at 32 characters.
        /// </summary>
        public string GetFirstNameValue(F_COMPTET Fournisseur)
        {
            string result;

            // First we set the config valeur
            switch (Global.GetConfig().TransfertFirstNameValue)
            {
                case FirstNameValue.AbregeClient:
                    // Example: a CT_Classement of three spaces passes the IsNullOrEmpty test and
                    // is used. Whether it ends as '-' depends on CleanCustomerName leaving it
                    // empty.
                    result = !string.IsNullOrEmpty(Fournisseur.CT_Classement) ? Fournisseur.CT_Classement : Fournisseur.CT_Num;
                    break;

                case FirstNameValue.Contact:
                    result = !string.IsNullOrEmpty(Fournisseur.CT_Contact) ? Fournisseur.CT_Contact : Fournisseur.CT_Num;
                    break;

                // Same split as the last-name helper. With the configured separator it takes the
                // first non-empty part; otherwise it takes the text before the first space.
                case FirstNameValue.IntituleCompteAdresseP1:
                    {
                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Fournisseur.CT_Intitule.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Intitule.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Fournisseur.CT_Intitule;
                        }
                        else if (Fournisseur.CT_Intitule.Contains(' '))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Intitule.Split(' ');
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Fournisseur.CT_Intitule;
                        }
                        else
                            result = Fournisseur.CT_Intitule;
                        break;
                    }

                // Same removal rule as in GetLastNameValue. Example with '/': 'AAA/BBB' gives
                // 'BBB'; a single-part intitule is returned whole.
                case FirstNameValue.IntituleCompteAdresseP2:
                    {

                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Fournisseur.CT_Intitule.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Intitule.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Count() > 1)
                                result = Fournisseur.CT_Intitule.Replace(SeparatedLastName[0] + Global.GetConfig().TransfertClientSeparateurIntitule, string.Empty).Trim();
                            else
                                result = Fournisseur.CT_Intitule;
                        }
                        else if (Fournisseur.CT_Intitule.Contains(' '))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Intitule.Split(' ');
                            if (SeparatedLastName.Count() > 1)
                                result = Fournisseur.CT_Intitule.Replace(SeparatedLastName[0] + " ", string.Empty).Trim();
                            else
                                result = Fournisseur.CT_Intitule;
                        }
                        else
                            result = Fournisseur.CT_Intitule;
                        break;
                    }

                // Same P1 and P2 rules, applied to CT_Contact. This branch has no fallback to
                // CT_Num.
                case FirstNameValue.ContactP1:
                    {
                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Fournisseur.CT_Contact.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Contact.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Fournisseur.CT_Contact;
                        }
                        else if (Fournisseur.CT_Contact.Contains(' '))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Contact.Split(' ');
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Fournisseur.CT_Contact;
                        }
                        else
                            result = Fournisseur.CT_Contact;
                        break;
                    }

                case FirstNameValue.ContactP2:
                    {
                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Fournisseur.CT_Contact.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Contact.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Count() > 1)
                                result = Fournisseur.CT_Contact.Replace(SeparatedLastName[0] + Global.GetConfig().TransfertClientSeparateurIntitule, string.Empty).Trim();
                            else
                                result = Fournisseur.CT_Contact;
                        }
                        else if (Fournisseur.CT_Contact.Contains(' '))
                        {
                            string[] SeparatedLastName = Fournisseur.CT_Contact.Split(' ');
                            if (SeparatedLastName.Count() > 1)
                                result = Fournisseur.CT_Contact.Replace(SeparatedLastName[0] + " ", string.Empty).Trim();
                            else
                                result = Fournisseur.CT_Contact;
                        }
                        else
                            result = Fournisseur.CT_Contact;
                        break;
                    }

                // Espace gives '-' directly for the account first name.
                case FirstNameValue.Espace:
                    result = "-";
                    break;

                // Every other setting, including any plain intitule choice, gives the account
                // number.
                default:
                    result = Fournisseur.CT_Num;
                    break;
            }

            // Then we clean the value
            result = Global.CleanCustomerName(result);

            // After this check the value is never null or empty; the 32-character cut below cannot
            // empty it.
            if (string.IsNullOrEmpty(result))
                result = "-";

            // Then we cut the value
            if (result.Length > 32)
                result = result.Substring(0, 32);

            if (string.IsNullOrEmpty(result))
                result = "-";

            return result;
        }

        //F_LIVRAISON
        public string GetFirstNameValue(F_LIVRAISON Adresse)
        {
            // Delivery-row version of the first name. AbregeClient and Contact test with
            // IsNullOrWhiteSpace here and fall back to the row's CT_Num. The account read through
            // CT_Num supplies only CT_Classement. Cleaning, the '-' fallback and the 32-character
            // cap match the account version.
            F_COMPTET Fournisseur = F_COMPTET.ReadComptet(Adresse.CT_Num);
            string result;

            // First we set the config valeur
            switch (Global.GetConfig().TransfertFirstNameValue)
            {
                case FirstNameValue.AbregeClient:
                    result = !string.IsNullOrWhiteSpace(Fournisseur.CT_Classement) ? Fournisseur.CT_Classement : Adresse.CT_Num;
                    break;

                case FirstNameValue.Contact:
                    // The contact comes from the delivery row, not the account.
                    result = !string.IsNullOrWhiteSpace(Adresse.LI_Contact) ? Adresse.LI_Contact : Adresse.CT_Num;
                    break;

                case FirstNameValue.IntituleCompteAdresseP1:
                    {
                        // Same P1 and P2 splitting of LI_Intitule and LI_Contact as in the
                        // last-name delivery helper.
                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Adresse.LI_Intitule.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Adresse.LI_Intitule.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Adresse.LI_Intitule;
                        }
                        else if (Adresse.LI_Intitule.Contains(' '))
                        {
                            string[] SeparatedLastName = Adresse.LI_Intitule.Split(' ');
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Adresse.LI_Intitule;
                        }
                        else
                            result = Adresse.LI_Intitule;
                        break;
                    }

                case FirstNameValue.IntituleCompteAdresseP2:
                    {

                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Adresse.LI_Intitule.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Adresse.LI_Intitule.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Count() > 1)
                                result = Adresse.LI_Intitule.Replace(SeparatedLastName[0] + Global.GetConfig().TransfertClientSeparateurIntitule, string.Empty).Trim();
                            else
                                result = Adresse.LI_Intitule;
                        }
                        else if (Adresse.LI_Intitule.Contains(' '))
                        {
                            string[] SeparatedLastName = Adresse.LI_Intitule.Split(' ');
                            if (SeparatedLastName.Count() > 1)
                                result = Adresse.LI_Intitule.Replace(SeparatedLastName[0] + " ", string.Empty).Trim();
                            else
                                result = Adresse.LI_Intitule;
                        }
                        else
                            result = Adresse.LI_Intitule;
                        break;
                    }

                case FirstNameValue.ContactP1:
                    {
                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Adresse.LI_Contact.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Adresse.LI_Contact.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Adresse.LI_Contact;
                        }
                        else if (Adresse.LI_Contact.Contains(' '))
                        {
                            string[] SeparatedLastName = Adresse.LI_Contact.Split(' ');
                            if (SeparatedLastName.Any())
                                result = SeparatedLastName[0].Trim();
                            else
                                result = Adresse.LI_Contact;
                        }
                        else
                            result = Adresse.LI_Contact;
                        break;
                    }

                case FirstNameValue.ContactP2:
                    {
                        if (!string.IsNullOrEmpty(Global.GetConfig().TransfertClientSeparateurIntitule) && Adresse.LI_Contact.Contains(Global.GetConfig().TransfertClientSeparateurIntitule))
                        {
                            string[] SeparatedLastName = Adresse.LI_Contact.Split(new string[] { Global.GetConfig().TransfertClientSeparateurIntitule }, StringSplitOptions.RemoveEmptyEntries);
                            if (SeparatedLastName.Count() > 1)
                                result = Adresse.LI_Contact.Replace(SeparatedLastName[0] + Global.GetConfig().TransfertClientSeparateurIntitule, string.Empty).Trim();
                            else
                                result = Adresse.LI_Contact;
                        }
                        else if (Adresse.LI_Contact.Contains(' '))
                        {
                            string[] SeparatedLastName = Adresse.LI_Contact.Split(' ');
                            if (SeparatedLastName.Count() > 1)
                                result = Adresse.LI_Contact.Replace(SeparatedLastName[0] + " ", string.Empty).Trim();
                            else
                                result = Adresse.LI_Contact;
                        }
                        else
                            result = Adresse.LI_Contact;
                        break;
                    }

                case FirstNameValue.Espace:
                    // Espace yields a single space here, unlike the '-' used by the other name
                    // helpers. It becomes '-' only if CleanCustomerName reduces it to an empty
                    // string.
                    result = " ";
                    break;

                default:
                    // Any setting without its own case gives the delivery row's CT_Num.
                    result = Adresse.CT_Num;
                    break;
            }

            // Then we clean the value
            result = Global.CleanCustomerName(result);

            // After this check the result is never null or empty, and the cut below cannot empty
            // it.
            if (string.IsNullOrEmpty(result))
                result = "-";

            // Then we cut the value
            if (result.Length > 32)
                result = result.Substring(0, 32);

            return result;
        }

        /// <summary>
        /// Fills the company field according to TransfertCompanyValue: the contact, CT_Classement
        /// or CT_Intitule, or an empty string for Empty and any other setting. No fallback is
        /// applied, so an empty source field gives an empty company. The value is cleaned with
        /// CleanGenericName and capped at 64 characters, twice the cap used for the alias and
        /// names.
        /// </summary>
        public string GetCompanyValue(F_COMPTET Fournisseur)
        {
            string result;
            // First we set the config valeur
            switch (Global.GetConfig().TransfertCompanyValue)
            {
                case CompanyValue.Contact:
                    result = Fournisseur.CT_Contact;
                    break;

                case CompanyValue.AbregeClient:
                    result = Fournisseur.CT_Classement;
                    break;

                case CompanyValue.IntituleCompteAdresse:
                    result = Fournisseur.CT_Intitule;
                    break;

                case CompanyValue.Empty:
                default:
                    result = string.Empty;
                    break;
            }

            // Then we clean the value
            result = Global.CleanGenericName(result);

            // Then we cut the value
            if (result.Length > 64)
                result = result.Substring(0, 64);

            return result;
        }

        //F_LIVRAISON
        public string GetCompanyValue(F_LIVRAISON Adresse)
        {
            // Delivery-row version of the company. LI_Contact and LI_Intitule replace the account
            // fields. CT_Classement still comes from the account read through CT_Num.
            F_COMPTET Fournisseur = F_COMPTET.ReadComptet(Adresse.CT_Num);
            string result;
            // First we set the config valeur
            switch (Global.GetConfig().TransfertCompanyValue)
            {
                case CompanyValue.Contact:
                    result = Adresse.LI_Contact;
                    break;

                case CompanyValue.AbregeClient:
                    result = Fournisseur.CT_Classement;
                    break;

                case CompanyValue.IntituleCompteAdresse:
                    result = Adresse.LI_Intitule;
                    break;

                case CompanyValue.Empty:
                default:
                    result = string.Empty;
                    break;
            }

            // Then we clean the value
            result = Global.CleanGenericName(result);

            // Then we cut the value
            if (result.Length > 64)
                result = result.Substring(0, 64);

            return result;
        }
        #endregion
    }
}
