/*
 * Pushes one PrestaShop delivery address into Sage as a client delivery address and keeps the
 * local link table (Address, pairing a PrestaShop id with a Sage cbMarq) in step. Exec is the
 * entry point: it finds the local customer, then chooses between creating the address
 * (ExecDistantToLocal), rewriting it (UpdateDistantToLocal) or only correcting its country
 * (FixCountryDistantToLocal). The choice depends on whether a usable link exists and on how the
 * stored link date compares with the shop's last-update date. Every method catches its own
 * exceptions, logs them and mails them, so a failing address never stops the caller. Created or
 * updated addresses are recorded in Temp.ListAddressOnCurrentSync.
 */
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;
using System;
using System.Linq;

namespace ZALTALOR.Core.Sync
{
    /// <summary>
    /// Has no fields. All four methods are static and work through shared outside state: the local
    /// link and config tables, the Sage company objects reached through Global, the MainWindow
    /// progress log and Temp.ListAddressOnCurrentSync.
    /// </summary>
    public class SynchronisationLivraison
    {
        /// <summary>
        /// Synchronises the PrestaShop address IDAddress. IDCustomer is a fallback customer id,
        /// used only when the address's own customer has no local record; 0 means no fallback. Both
        /// branches run the same create, update or fix-country decision and differ only in which
        /// customer they resolve.
        /// </summary>
        public static void Exec(uint IDAddress, uint IDCustomer = 0)
        {
            try
            {
                // If ReadAddress returns null, the next line dereferences it and the resulting
                // exception ends in the catch below, which logs and mails it.
                PsAddress apsa = PsAddress.ReadAddress(IDAddress);

                // The local customer is looked up by the PrestaShop customer id stored on the
                // address. A null result means the customer has not been synchronised yet.
                Model.Local.Customer alca = Customer.ReadPrestashop((int)apsa.IDCustomer);
                if (alca != null)
                {
                    Address la = Address.ReadPrestashop((int)apsa.IDAddress);

                    // Creation runs when no local link exists, and also when the link points at a
                    // Sage cbMarq that no longer resolves to an F_LIVRAISON row. A stale link is
                    // therefore rebuilt rather than updated.
                    if (la == null || F_LIVRAISON.ReadNo(la.Sag_Id) == null)
                    {
                        Log.WriteLog("Ajout d'adresse de livraison" + apsa.IDAddress, false);
                        ExecDistantToLocal(alca, apsa);
                    }
                    else
                    {
                        Log.WriteLog("Lien adresse Prestashop " + apsa.IDAddress + " Avec ID Sage " + la.Sag_Id, false);
                        // Subtracts the millisecond component so that the stored date compares at
                        // second level. For example, a stored time ending in .123 loses those 123
                        // ms, and a shop DateUpd in the same second no longer counts as newer.
                        la.Add_Date = la.Add_Date.AddMilliseconds(-la.Add_Date.Millisecond);
                        // Update only when the shop copy is strictly newer than the date saved
                        // with the link. Otherwise nothing but the country is checked.
                        if (la.Add_Date.Ticks < apsa.DateUpd.Ticks)
                        {
                            Log.WriteLog("Modification d'adresse de livraison" + apsa.IDAddress, false);
                            UpdateDistantToLocal(alca, apsa, la);
                            // The new link date becomes the shop's DateUpd, so the next run skips
                            // the update until the shop record changes again. A DateUpd at or
                            // before the fixed cutoff is replaced by today's date at midnight.
                            la.Add_Date = apsa.DateUpd > new DateTime(1753, 1, 2) ? apsa.DateUpd : DateTime.Now.Date;
                            la.Save();
                        }
                        else
                        {
                            // Runs when the shop copy is not newer. Only the country is checked
                            // and corrected, and the date is not saved.
                            FixCountryDistantToLocal(alca, apsa, la);
                        }
                    }
                }
                else if (IDCustomer != 0)
                {
                    // Fallback path: the caller supplied a customer id, for example from an order,
                    // because the address's own customer id has no local customer.
                    alca = Customer.ReadPrestashop((int)IDCustomer);
                    if (alca != null)
                    {
                        Address la = Address.ReadPrestashop((int)apsa.IDAddress);

                        if (la == null || F_LIVRAISON.ReadNo(la.Sag_Id) == null)
                        {
                            Log.WriteLog("Ajout d'adresse de livraison" + apsa.IDAddress, false);
                            // The fallback id is passed on as IDCustomerOrder. ExecDistantToLocal
                            // uses it as a last source for the e-mail when the address's own
                            // customer does not exist in the shop.
                            ExecDistantToLocal(alca, apsa, IDCustomer);
                        }
                        else
                        {
                            Log.WriteLog("Lien adresse Prestashop " + apsa.IDAddress + " Avec ID Sage " + la.Sag_Id, false);
                            la.Add_Date = la.Add_Date.AddMilliseconds(-la.Add_Date.Millisecond);
                            if (la.Add_Date.Ticks < apsa.DateUpd.Ticks)
                            {
                                Log.WriteLog("Modification d'adresse de livraison" + apsa.IDAddress, false);
                                UpdateDistantToLocal(alca, apsa, la);
                                la.Add_Date = apsa.DateUpd > new DateTime(1753, 1, 2) ? apsa.DateUpd : DateTime.Now.Date;
                                la.Save();
                            }
                            else
                            {
                                FixCountryDistantToLocal(alca, apsa, la);
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog("Client non trouvé dans zaltalor, pour la synchronisation de l'adresse Prestashop " + apsa.IDAddress + "!", false);
                    }
                }
                else
                {
                    // Neither the address's customer nor a fallback id gave a local customer, so
                    // nothing is written.
                    Log.WriteLog("Client non trouvé dans zaltalor, pour la synchronisation de l'adresse Prestashop " + apsa.IDAddress + "!", false);
                }
            }
            catch (Exception e)
            {
                // Any failure in the lookups or sub-calls is logged and sent by mail and is not
                // rethrown, so a batch caller can continue with the next address.
                Log.WriteLog(e.ToString(), false);
                Error.SendMailError(e.ToString());
            }
        }

        /// <summary>
        /// Creates the Sage delivery address for PsAddress under the customer's account, or links
        /// to an existing one with the same intitulé, then records the link locally.
        /// IDCustomerOrder is a last e-mail source. pointrelais marks a pickup-point address, and a
        /// non-standard Carrier forces that carrier's shipping mode.
        /// </summary>
        public static void ExecDistantToLocal(Customer Customer, PsAddress PsAddress, uint IDCustomerOrder = 0, bool pointrelais = false, Carrier Carrier = null)
        {
            try
            {
                MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "Transfert de l'adresse de livraison pour le client " + Customer.Sag_Id, "");
                Config conf = new Config();
                // Customer.Sag_Id identifies the Sage third-party account. If it does not resolve,
                // the method does nothing at all, not even a local link.
                F_COMPTET CompteTier = F_COMPTET.Read(Customer.Sag_Id);

                if (CompteTier != null)
                {
                    Objets100cLib.IBOClient3 CompteClient;
                    // Prospect accounts are opened through FactoryProspect and real clients
                    // through FactoryClient. Both give an IBOClient3, so the rest of the method
                    // does not care which one it has.
                    if (!F_COMPTET.GetProspect(CompteTier.CT_Num))
                    {
                        CompteClient = Global.SageCptaApplication.FactoryClient.ReadNumero(CompteTier.CT_Num);
                    }
                    else
                    {
                        CompteClient = Global.SageCptaApplication.FactoryProspect.ReadNumero(CompteTier.CT_Num);
                    }

                    string AdressIntitule = "";

                    MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "Création de l'intitulé client " + Customer.Sag_Id, "");
                    // Space left for the name so that "name [id]" fits in 35 characters. With
                    // IDAddress 1234: 32 − 4 = 28 name characters, plus " [1234]" (7 characters)
                    // gives at most 35. The same limit applies to every name-based intitulé below.
                    int nbCharId = 32 - PsAddress.IDAddress.ToString().Length;
                    conf = Config.ReadName(Global.ConfigClientIntituleAdresse);
                    // With no config row, conf is null and the comparison is false, so the
                    // prefix-plus-id form is used.
                    if (conf?.Con_Value == Global.ConfigClientIntituleAdresseEnum.NomPrenomPrestashop.ToString())
                    {
                        // The company name replaces "LastName FirstName" only when that option is
                        // on and the address has a non-empty company.
                        string nom = Global.GetConfig().ConfigClientSocieteIntituleActif && !string.IsNullOrEmpty(PsAddress.Company) ? PsAddress.Company : PsAddress.LastName + " " + PsAddress.FirstName;
                        if (nom.Length > nbCharId)
                        {
                            nom = nom.Substring(0, nbCharId);
                        }
                        nom = nom + " [" + PsAddress.IDAddress + "]";

                        AdressIntitule = nom;
                    }
                    else
                    {
                        // The prefix form is not truncated, so its length depends on the
                        // configured prefix.
                        AdressIntitule = Global.GetConfig().ConfigClientNumPrefixe + PsAddress.IDAddress;
                    }

                    MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "Correction liens adresse de livraison si manquants client " + Customer.Sag_Id, "");
                    Objets100cLib.IBOClientLivraison3 ClientLivraison = null;
                    // Case-insensitive search of the account's delivery addresses. The loop has no
                    // break, so if several match, the last one listed wins.
                    foreach (Objets100cLib.IBOClientLivraison3 ClientLivraisonItem in CompteClient.FactoryClientLivraison.List)
                    {
                        if (ClientLivraisonItem.LI_Intitule.ToUpper() == AdressIntitule.ToUpper())
                        {
                            ClientLivraison = ClientLivraisonItem;
                        }
                    }

                    if (ClientLivraison != null)
                    {
                        Log.WriteLog("adresse de livraison déjà existante. Création du lien...", false);
                        MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "adresse de livraison déjà existante. Création du lien... client " + Customer.Sag_Id, "");
                        // Re-reads the matched address as an F_LIVRAISON row, by intitulé and
                        // account number, to get its cbMarq for the local link.
                        F_LIVRAISON ShippingAddress = F_LIVRAISON.ReadIntitule(ClientLivraison.LI_Intitule, ClientLivraison.Client.CT_Num);
                        if (ShippingAddress != null)
                        {
                            Log.WriteLog("adresse de livraison Sage trouvée...", false);
                            // A link is created only if no local Address already points at this
                            // Sage cbMarq. An address already linked to another shop id is left
                            // alone.
                            if (Address.ReadSage(ShippingAddress.cbMarq) == null)
                            {
                                // An address id of 0 is never linked.
                                if (PsAddress.IDAddress != 0)
                                {
                                    Log.WriteLog("Création du lien Address...", false);

                                    Address AddressLocal = new Address();
                                    AddressLocal.Pre_Id = (int)PsAddress.IDAddress;
                                    // Any earlier link for this shop address id is deleted before
                                    // the new one is added, so each PrestaShop address has at most
                                    // one link.
                                    Address AddressLocal2 = Address.ReadPrestashop(AddressLocal.Pre_Id);
                                    if (AddressLocal2 != null)
                                    {
                                        AddressLocal2.Delete();
                                        AddressLocal = new Address();
                                        AddressLocal.Pre_Id = (int)PsAddress.IDAddress;
                                    }
                                    AddressLocal.Sag_Id = ShippingAddress.cbMarq;
                                    // Same date rule as in Exec. A DateUpd at or before the cutoff
                                    // becomes today, so the next Exec compares against that.
                                    AddressLocal.Add_Date = PsAddress.DateUpd > new DateTime(1753, 1, 2) ? PsAddress.DateUpd : DateTime.Now.Date;
                                    AddressLocal.Add();
                                }
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog("Création de l'adresse de livraison...", false);
                        MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "Création de l'adresse de livraison... client " + Customer.Sag_Id, "");
                        // A new, unsaved delivery object. Nothing reaches Sage until WriteDefault
                        // further down, and that call is skipped when the duplicate check or the
                        // shipping prerequisites fail.
                        ClientLivraison = (Objets100cLib.IBOClientLivraison3)CompteClient.FactoryClientLivraison.Create();
                        ClientLivraison.LI_Intitule = AdressIntitule;

                        order_address orderAddress = null;
                        PsSoDelivery psSoDelivery = null;

                        #region ad suppl soColissimo
                        // When the SoColissimo module and its name-replacement option are active,
                        // the intitulé is taken from the delivery data of the latest order that
                        // used this address. orderAddress and psSoDelivery are kept for the phone
                        // step later.
                        if (Global.ExistSoColissimoDeliveryModule() && Global.GetConfig().ModuleSoColissimoDeliveryActive && Global.GetConfig().ModuleSoColissimoReplaceAddressNameActive)
                        {
                            PsOrdersRepository psOrdersRepository = new PsOrdersRepository();

                            var listOrdersAddress = psOrdersRepository.ListAddress(Global.CurrentShop.IdShop, PsAddress.IDCustomer);
                            if (listOrdersAddress != null)
                            {
                                // Among the customer's orders in the current shop, takes the one
                                // with the highest id that delivered to this address.
                                orderAddress = listOrdersAddress.Where(L => L.id_address_delivery == PsAddress.IDAddress).OrderByDescending(L => L.id_order).FirstOrDefault();
                                if (orderAddress != null)
                                {
                                    PsSoDeliveryRepository psSoDeliveryRepository = new PsSoDeliveryRepository();
                                    if (psSoDeliveryRepository.ExistCart(orderAddress.id_cart))
                                    {
                                        psSoDelivery = psSoDeliveryRepository.ReadCart(orderAddress.id_cart);

                                        // Uses the delivery label when it is not blank. Otherwise
                                        // it uses "FirstName LastName", plus " Company" when one
                                        // is set. The result is cut to nbCharId and suffixed with
                                        // " [id]", as above.
                                        string nom = !string.IsNullOrWhiteSpace(psSoDelivery.Libelle) ? psSoDelivery.Libelle : (psSoDelivery.FirstName + " " + psSoDelivery.LastName + (!string.IsNullOrEmpty(psSoDelivery.Company) ? " " + psSoDelivery.Company : string.Empty));
                                        if (nom.Length > nbCharId)
                                        {
                                            nom = nom.Substring(0, nbCharId);
                                        }
                                        nom = nom + " [" + PsAddress.IDAddress + "]";

                                        ClientLivraison.LI_Intitule = nom;
                                    }
                                }
                            }
                        }
                        #endregion

                        // Failures in the carrier-specific steps are only logged. Creation then
                        // goes on with whatever intitulé and phone had been set before the
                        // failure.
                        try
                        {
                            #region module point relais

                            // Caller-declared pickup point. The intitulé becomes either the name
                            // form or "Point relais [id]", depending on the intitulé option.
                            if (pointrelais)
                            {
                                MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "Création de l'adresse de livraison point relais... client " + Customer.Sag_Id, "");
                                if (Global.GetConfig().ModulePointRelaisReplaceIntituleNomPrenomActive)
                                {
                                    string nom = Global.GetConfig().ConfigClientSocieteIntituleActif && !string.IsNullOrEmpty(PsAddress.Company) ? PsAddress.Company : PsAddress.LastName + " " + PsAddress.FirstName;
                                    if (nom.Length > nbCharId)
                                    {
                                        nom = nom.Substring(0, nbCharId);
                                    }
                                    nom = nom + " [" + PsAddress.IDAddress + "]";

                                    ClientLivraison.LI_Intitule = nom;
                                }
                                else
                                {
                                    ClientLivraison.LI_Intitule = "Point relais [" + PsAddress.IDAddress + "]";
                                }

                                // The phone comes from the Colissimo pickup-point record of the
                                // cart behind the order that used this address. It overwrites any
                                // phone set so far, but the standard phone step below can still
                                // overwrite it.
                                if (Global.GetConfig().ModulePointRelaisReplacePhoneActive)
                                {
                                    PsOrdersRepository psOrdersRepository = new PsOrdersRepository();
                                    if (psOrdersRepository.ExistAddress(Global.CurrentShop.IdShop, (int)PsAddress.IDAddress))
                                    {
                                        var PsOrder = psOrdersRepository.ReadAddress(Global.CurrentShop.IdShop, (int)PsAddress.IDAddress);
                                        PsColissimoCartPickupPointRepository psColissimoCartPickupPointRepository = new PsColissimoCartPickupPointRepository();
                                        if (Global.ExistColissimoDeliveryModule() && psColissimoCartPickupPointRepository.ExistCartPickupPoint((int)PsOrder.IDCart))
                                        {
                                            var PsColissimoCartPickupPoint = psColissimoCartPickupPointRepository.ReadCartPickupPoint((int)PsOrder.IDCart);
                                            ClientLivraison.Telecom.Telephone = PsColissimoCartPickupPoint.MobilePhone;
                                        }
                                    }
                                }
                            }
                            else if (Global.ExistColissimoDeliveryModule())
                            {
                                // Not declared as a pickup point, but if the order that used this
                                // address has a Colissimo pickup point (id not 0), it is handled
                                // like one: same intitulé and phone rules as the pointrelais
                                // branch.
                                PsOrdersRepository psOrdersRepository = new PsOrdersRepository();
                                if (psOrdersRepository.ExistAddress(Global.CurrentShop.IdShop, (int)PsAddress.IDAddress))
                                {
                                    var PsOrder = psOrdersRepository.ReadAddress(Global.CurrentShop.IdShop, (int)PsAddress.IDAddress);
                                    PsColissimoOrderRepository psColissimoOrderRepository = new PsColissimoOrderRepository();
                                    if (psColissimoOrderRepository.ExistOrder(PsOrder.IDOrder) && psColissimoOrderRepository.ReadOrder(PsOrder.IDOrder).IdColissimoPickupPoint != 0)
                                    {
                                        if (Global.GetConfig().ModulePointRelaisReplaceIntituleNomPrenomActive)
                                        {
                                            string nom = Global.GetConfig().ConfigClientSocieteIntituleActif && !string.IsNullOrEmpty(PsAddress.Company) ? PsAddress.Company : PsAddress.LastName + " " + PsAddress.FirstName;
                                            if (nom.Length > nbCharId)
                                            {
                                                nom = nom.Substring(0, nbCharId);
                                            }
                                            nom = nom + " [" + PsAddress.IDAddress + "]";

                                            ClientLivraison.LI_Intitule = nom;
                                        }
                                        else
                                        {
                                            ClientLivraison.LI_Intitule = "Point relais [" + PsAddress.IDAddress + "]";
                                        }

                                        if (Global.GetConfig().ModulePointRelaisReplacePhoneActive)
                                        {
                                            PsColissimoCartPickupPointRepository psColissimoCartPickupPointRepository = new PsColissimoCartPickupPointRepository();
                                            if (psColissimoCartPickupPointRepository.ExistCartPickupPoint((int)PsOrder.IDCart))
                                            {
                                                var PsColissimoCartPickupPoint = psColissimoCartPickupPointRepository.ReadCartPickupPoint((int)PsOrder.IDCart);
                                                ClientLivraison.Telecom.Telephone = PsColissimoCartPickupPoint.MobilePhone;
                                            }
                                        }
                                    }
                                }
                            }

                            // Runs whatever the earlier branches did, so its result overrides
                            // theirs. The name form is applied first when that option is on. If a
                            // relay is registered for this address, "Point relais [id]" overwrites
                            // it.
                            if (Global.ExistMondialrelayDeliveryModule())
                            {
                                PsMondialrelaySelectedRelayRepository psMondialrelaySelectedRelayRepository = new PsMondialrelaySelectedRelayRepository();
                                if (Global.GetConfig().ModulePointRelaisReplaceIntituleNomPrenomActive)
                                {
                                    string nom = Global.GetConfig().ConfigClientSocieteIntituleActif && !string.IsNullOrEmpty(PsAddress.Company) ? PsAddress.Company : PsAddress.LastName + " " + PsAddress.FirstName;
                                    if (nom.Length > nbCharId)
                                    {
                                        nom = nom.Substring(0, nbCharId);
                                    }
                                    nom = nom + " [" + PsAddress.IDAddress + "]";

                                    ClientLivraison.LI_Intitule = nom;
                                }
                                if (psMondialrelaySelectedRelayRepository.ExistRelayAddress((int)PsAddress.IDAddress))
                                {
                                    ClientLivraison.LI_Intitule = "Point relais [" + PsAddress.IDAddress + "]";
                                }
                            }

                            // DPD and GLS are alternatives, and DPD is checked first. Either one,
                            // with the name option on, rewrites the intitulé to the name form,
                            // replacing any earlier value including a Mondialrelay "Point relais"
                            // label.
                            if (Global.ExistDPDDeliveryModule())
                            {
                                PsDpdfranceShippingRepository psDpdfranceShippingRepository = new PsDpdfranceShippingRepository();
                                PsCustomerRepository psCustomerRepository = new PsCustomerRepository();
                                PsOrdersRepository psOrdersRepository = new PsOrdersRepository();

                                uint ID_Customer = PsAddress.IDCustomer;

                                PsCustomer PsCustomer = psCustomerRepository.ReadCustomer(ID_Customer);
                                PsOrders PsOrder = psOrdersRepository.ReadAddress(Global.CurrentShop.IdShop, (int)PsAddress.IDAddress);

                                if (Global.GetConfig().ModulePointRelaisReplaceIntituleNomPrenomActive)
                                {
                                    string nom = Global.GetConfig().ConfigClientSocieteIntituleActif && !string.IsNullOrEmpty(PsAddress.Company) ? PsAddress.Company : PsAddress.LastName + " " + PsAddress.FirstName;
                                    if (nom.Length > nbCharId)
                                    {
                                        nom = nom.Substring(0, nbCharId);
                                    }
                                    nom = nom + " [" + PsAddress.IDAddress + "]";

                                    ClientLivraison.LI_Intitule = nom;
                                }
                            }
                            else if (Global.ExistGLSDeliveryModule())
                            {
                                PsGLSCartCarrierRepository psGLSCartCarrierRepository = new PsGLSCartCarrierRepository();
                                PsCustomerRepository psCustomerRepository = new PsCustomerRepository();
                                PsOrdersRepository psOrdersRepository = new PsOrdersRepository();

                                uint ID_Customer = PsAddress.IDCustomer;

                                PsCustomer PsCustomer = psCustomerRepository.ReadCustomer(ID_Customer);
                                PsOrders PsOrder = psOrdersRepository.ReadAddress(Global.CurrentShop.IdShop, (int)PsAddress.IDAddress);

                                if (Global.GetConfig().ModulePointRelaisReplaceIntituleNomPrenomActive)
                                {
                                    string nom = Global.GetConfig().ConfigClientSocieteIntituleActif && !string.IsNullOrEmpty(PsAddress.Company) ? PsAddress.Company : PsAddress.LastName + " " + PsAddress.FirstName;
                                    if (nom.Length > nbCharId)
                                    {
                                        nom = nom.Substring(0, nbCharId);
                                    }
                                    nom = nom + " [" + PsAddress.IDAddress + "]";

                                    ClientLivraison.LI_Intitule = nom;
                                }

                                // The GLS mobile number of the order's cart replaces the phone,
                                // and the standard phone step below can later overwrite it. If
                                // ReadAddress found no order, PsOrder is null here and the
                                // resulting exception is caught just below.
                                if (Global.GetConfig().ModulePointRelaisReplacePhoneActive && psGLSCartCarrierRepository.ExistGLSByCart((int)PsOrder.IDCart))
                                {
                                    PsGlsCartCarrier PsGlsCartCarrier = psGLSCartCarrierRepository.ReadGLSByCart((int)PsOrder.IDCart);
                                    ClientLivraison.Telecom.Telephone = PsGlsCartCarrier.CustomerPhoneMobile;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Log.WriteLog("erreur lors de la création de l'adresse de livraison (points relais)" + e.ToString(), false);
                        }
                        #endregion
                        // An ISO-8859-1 form of the intitulé, kept next to the Unicode one. The
                        // duplicate check tests both forms, and the form stored in Sage is
                        // switched to this one after writing if needed.
                        string Intitulec = Global.ConvertUnicodeToISO_8859_1(ClientLivraison.LI_Intitule);

                        MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "Vérification adresse de livraison... client " + Customer.Sag_Id, "");
                        bool existingClivr = false;
                        bool existingClivrc = false;
                        // The new address is written only if no existing delivery address of the
                        // account already carries either form of the intitulé, compared exactly.
                        foreach (Objets100cLib.IBOClientLivraison3 Livraison in CompteClient.FactoryClientLivraison.List)
                        {
                            if (Livraison.LI_Intitule == ClientLivraison.LI_Intitule)
                            {
                                existingClivr = true;
                            }

                            if (Livraison.LI_Intitule == Intitulec)
                            {
                                existingClivrc = true;
                            }
                        }

                        if (existingClivr == false && existingClivrc == false)
                        {
                            string co = string.Empty;
                            // Address1 is cut at 35 characters and the overflow starts the
                            // complement. Example: a 50-character Address1 puts 35 characters in
                            // Adresse and 15 in co. A non-blank Address2 is then appended after a
                            // space, and the complement is cut back to 35.
                            if (PsAddress.Address1.Length > 35)
                            {
                                ClientLivraison.Adresse.Adresse = PsAddress.Address1.Substring(0, 35);
                                co = PsAddress.Address1.Substring(35);
                            }
                            else
                            {
                                ClientLivraison.Adresse.Adresse = PsAddress.Address1;
                            }

                            if (!string.IsNullOrWhiteSpace(PsAddress.Address2))
                            {
                                co = co + " " + PsAddress.Address2;
                            }
                            ClientLivraison.Adresse.Complement = (co.Length > 35 ? co.Substring(0, 35) : co);
                            // Postal code is limited to 9 characters and city to 35, the same
                            // limits UpdateDistantToLocal applies.
                            ClientLivraison.Adresse.CodePostal = PsAddress.PostCode.Length > 9 ? PsAddress.PostCode.Substring(0, 9) : PsAddress.PostCode;
                            ClientLivraison.Adresse.Ville = PsAddress.City.Length > 35 ? PsAddress.City.Substring(0, 35) : PsAddress.City;

                            PsCountryRepository psCountryRepository = new PsCountryRepository();
                            // Country lookup: first the Sage country whose ISO-2 code matches the
                            // shop country. If there is none, the shop country name in
                            // Global.Lang, cut to 35, is matched case-insensitively. If that fails
                            // too, the raw name is stored. An unknown shop country leaves Pays
                            // unset.
                            if (psCountryRepository.Exist(PsAddress.IDCountry))
                            {
                                MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "Vérification pays adresse de livraison... client " + Customer.Sag_Id, "");
                                F_PAYS Country = F_PAYS.ReadPaysIso2(new PsCountryRepository().Read(PsAddress.IDCountry).IsoCode);
                                if (Country != null)
                                {
                                    ClientLivraison.Adresse.Pays = Country.PA_Intitule;
                                }
                                else
                                {
                                    PsCountryLangRepository psCountryLangRepository = new PsCountryLangRepository();
                                    if (psCountryLangRepository.ExistCountryLang(PsAddress.IDCountry, Global.Lang))
                                    {
                                        var PsCountryLang = psCountryLangRepository.ReadCountryLang(PsAddress.IDCountry, Global.Lang);
                                        string pays = PsCountryLang.Name.Length > 35 ? PsCountryLang.Name.Substring(0, 35) : PsCountryLang.Name;
                                        F_PAYS Country2 = F_PAYS.ReadPaysCaseInsensitive(pays);
                                        ClientLivraison.Adresse.Pays = Country2 != null ? Country2.PA_Intitule : pays;
                                    }
                                }
                            }

                            // The contact uses the same company-or-"LastName FirstName" rule,
                            // controlled by its own option and cut to 35.
                            string contact = Global.GetConfig().ConfigClientSocieteContactActif && !string.IsNullOrEmpty(PsAddress.Company) ? PsAddress.Company : PsAddress.LastName + " " + PsAddress.FirstName;
                            ClientLivraison.LI_Contact = contact.Length > 35 ? contact.Substring(0, 35) : contact;

                            MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "gestion téléphone adresse de livraison... client " + Customer.Sag_Id, "");
                            // With a mobile number and the fixed-position option on, the mobile
                            // goes to Telecopie and the landline to Telephone. With the option
                            // off, the mobile goes to Telephone and the landline is not stored.
                            // Without a mobile, the landline goes to Telephone. All numbers are
                            // cut to 21.
                            if (!string.IsNullOrWhiteSpace(PsAddress.PhoneMobile))
                            {
                                if (Global.GetConfig().ConfigClientAdresseTelephonePositionFixe == true)
                                {
                                    ClientLivraison.Telecom.Telecopie = PsAddress.PhoneMobile.Length > 21 ? PsAddress.PhoneMobile.Substring(0, 21) : PsAddress.PhoneMobile;
                                    if (!string.IsNullOrWhiteSpace(PsAddress.Phone))
                                    {
                                        ClientLivraison.Telecom.Telephone = PsAddress.Phone.Length > 21 ? PsAddress.Phone.Substring(0, 21) : PsAddress.Phone;
                                    }
                                }
                                else
                                {
                                    ClientLivraison.Telecom.Telephone = PsAddress.PhoneMobile.Length > 21 ? PsAddress.PhoneMobile.Substring(0, 21) : PsAddress.PhoneMobile;
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(PsAddress.Phone))
                            {
                                ClientLivraison.Telecom.Telephone = PsAddress.Phone.Length > 21 ? PsAddress.Phone.Substring(0, 21) : PsAddress.Phone;
                                if (!string.IsNullOrWhiteSpace(PsAddress.PhoneMobile))
                                {
                                    ClientLivraison.Telecom.Telecopie = PsAddress.PhoneMobile.Length > 21 ? PsAddress.PhoneMobile.Substring(0, 21) : PsAddress.PhoneMobile;
                                }
                            }

                            // A later SoColissimo override of the phone. It reuses orderAddress
                            // and psSoDelivery from the intitulé step and looks them up only if
                            // that step did not run or found nothing. A non-blank delivery phone
                            // replaces Telephone.
                            if (Global.ExistSoColissimoDeliveryModule() && Global.GetConfig().ModuleSoColissimoDeliveryActive && Global.GetConfig().ModuleSoColissimoReplacePhoneActive)
                            {
                                MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "gestion module SoColissimo adresse de livraison... client " + Customer.Sag_Id, "");
                                if (orderAddress == null)
                                {
                                    PsOrdersRepository psOrdersRepository = new PsOrdersRepository();
                                    var listOrdersAddress = psOrdersRepository.ListAddress(Global.CurrentShop.IdShop, PsAddress.IDCustomer);
                                    if (listOrdersAddress != null)
                                    {
                                        orderAddress = listOrdersAddress.Where(L => L.id_address_delivery == PsAddress.IDAddress).OrderByDescending(L => L.id_order).FirstOrDefault();
                                    }
                                }
                                if (orderAddress != null && psSoDelivery == null)
                                {
                                    PsSoDeliveryRepository psSoDeliveryRepository = new PsSoDeliveryRepository();
                                    if (psSoDeliveryRepository.ExistCart(orderAddress.id_cart))
                                    {
                                        psSoDelivery = psSoDeliveryRepository.ReadCart(orderAddress.id_cart);
                                    }
                                }

                                if (psSoDelivery != null && !string.IsNullOrWhiteSpace(psSoDelivery.Telephone))
                                {
                                    ClientLivraison.Telecom.Telephone = psSoDelivery.Telephone.Length > 21 ? psSoDelivery.Telephone.Substring(0, 21) : psSoDelivery.Telephone;
                                }
                            }

                            PsCustomerRepository psCustomerRepository2 = new PsCustomerRepository();
                            // The e-mail comes from a configured custom address field when both
                            // options are set. If that is empty, it falls back to the shop
                            // customer's e-mail. All values are cut to 69 characters.
                            if (Global.GetConfig().ConfigClientAdresseEmailChampSpe && !string.IsNullOrEmpty(Global.GetConfig().ConfigClientAdresseChampEmail))
                            {
                                MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "gestion email adresse de livraison par champ spécifique... client " + Customer.Sag_Id, "");
                                string email = PsAddress.ReadEmailPrestashop(Global.GetConfig().ConfigClientAdresseChampEmail, (int)PsAddress.IDAddress);
                                if (!string.IsNullOrEmpty(email))
                                {
                                    ClientLivraison.Telecom.EMail = email.Length > 69 ? email.Substring(0, 69) : email;
                                }
                                else if (psCustomerRepository2.ExistCustomer(PsAddress.IDCustomer))
                                {
                                    string mail = psCustomerRepository2.ReadCustomer(PsAddress.IDCustomer).Email;
                                    ClientLivraison.Telecom.EMail = mail.Length > 69 ? mail.Substring(0, 69) : mail;
                                }
                            }
                            else if (psCustomerRepository2.ExistCustomer(PsAddress.IDCustomer))
                            {
                                string mail = psCustomerRepository2.ReadCustomer(PsAddress.IDCustomer).Email;
                                ClientLivraison.Telecom.EMail = mail.Length > 69 ? mail.Substring(0, 69) : mail;
                            }
                            else if (IDCustomerOrder != 0)
                            {
                                // Last fallback, reached only when the custom field is not used
                                // and the address's own customer does not exist: the e-mail of the
                                // customer passed in as IDCustomerOrder.
                                string mail = psCustomerRepository2.ReadCustomer(IDCustomerOrder).Email;
                                ClientLivraison.Telecom.EMail = mail.Length > 69 ? mail.Substring(0, 69) : mail;
                            }

                            // A carrier whose type is not Standard forces its own Sage shipping
                            // mode. Otherwise the configured default mode is used. Con_Value must
                            // parse as an int, otherwise Convert throws and the outer catch ends
                            // the method.
                            conf = Config.ReadName(Global.ConfigClientModeExpedition);
                            if (Carrier != null && Carrier.Pre_Type != (int)Model.Local.Carrier.enum_TypeTransporteur.Standard)
                            {
                                var My_Expedition = P_EXPEDITION.Read(Carrier.Sag_Id);
                                ClientLivraison.Expedition = Global.SageApplication.FactoryExpedition.ReadIntitule(My_Expedition.E_Intitule);
                            }
                            else if (conf != null)
                            {
                                var My_Expedition = P_EXPEDITION.Read(Convert.ToInt32(conf.Con_Value));
                                ClientLivraison.Expedition = Global.SageApplication.FactoryExpedition.ReadIntitule(My_Expedition.E_Intitule);
                            }

                            conf = Config.ReadName(Global.ConfigClientConditionLivraison);
                            if (conf != null)
                            {
                                // The default delivery condition comes from config, and its value
                                // must fit a UInt16.
                                var ConditionsExp = P_CONDLIVR.Read(Convert.ToUInt16(conf.Con_Value));
                                ClientLivraison.ConditionLivraison = Global.SageApplication.FactoryConditionLivraison.ReadIntitule(ConditionsExp.C_Intitule);
                            }

                            // Upper-casing runs after all truncation. The intitulé, address lines,
                            // postal code, city and contact are converted, but the phones and
                            // e-mail are not.
                            if (Global.GetConfig().ConfigClientInfosMajusculeActif)
                            {
                                ClientLivraison.LI_Intitule = ClientLivraison.LI_Intitule.ToUpper();
                                ClientLivraison.Adresse.Adresse = ClientLivraison.Adresse.Adresse.ToUpper();
                                ClientLivraison.Adresse.Complement = ClientLivraison.Adresse.Complement.ToUpper();
                                ClientLivraison.Adresse.CodePostal = ClientLivraison.Adresse.CodePostal.ToUpper();
                                ClientLivraison.Adresse.Ville = ClientLivraison.Adresse.Ville.ToUpper();
                                ClientLivraison.LI_Contact = ClientLivraison.LI_Contact.ToUpper();
                            }

                            // Sage needs both a shipping mode and a delivery condition, so without
                            // either the address is not written and only an error line is logged.
                            if (ClientLivraison.Expedition == null || ClientLivraison.ConditionLivraison == null)
                            {
                                Log.WriteLog("[SYNCHRO_ADRESSE_23] Mode d'expédition par défaut et/ou Conditions de livraison par défaut non définies. Impossible d'ajouter l'adresse de livraison !", true);
                            }
                            else
                            {
                                MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "création adresse de livraison par objets métiers... client " + Customer.Sag_Id, "");
                                // WriteDefault saves the new delivery address to Sage.
                                ClientLivraison.WriteDefault();
                                MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "création adresse de livraison par objets métiers terminée... client " + Customer.Sag_Id, "");

                                #region gestion SIRET
                                // Fills the account's SIRET from the address DNI, with spaces
                                // removed and cut to 15, only when the account has none. It has
                                // its own try/catch, so a rejected value does not stop the local
                                // link below.
                                if (Global.GetConfig().ConfigClientNIFActif && string.IsNullOrWhiteSpace(CompteClient.CT_Siret))
                                {
                                    try
                                    {
                                        MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "assignation SIRET adresse de livraison... client " + Customer.Sag_Id, "");
                                        var dni = !string.IsNullOrWhiteSpace(PsAddress.Dni) ? PsAddress.Dni.Replace(" ", "") : string.Empty;
                                        CompteClient.CT_Siret = dni.Length > 15 ? dni.Substring(0, 15) : dni;
                                        CompteClient.Write();
                                        MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "assignation SIRET adresse de livraison terminée... client " + Customer.Sag_Id, "");
                                    }
                                    catch (Exception e)
                                    {
                                        Log.WriteLog(e.ToString(), false);
                                        Error.SendMailError("Erreur insertion numéro d'identification fiscale !<br/>" + e.ToString());
                                    }
                                }
                                #endregion
                            }
                        }

                        // Re-reads the account's addresses after the write. If the Unicode
                        // intitulé is not found, Sage holds another form of it, and the object's
                        // intitulé is switched to the ISO-8859-1 form and written again.
                        existingClivr = false;
                        foreach (Objets100cLib.IBOClientLivraison3 Livraison in CompteClient.FactoryClientLivraison.List)
                        {
                            if (Livraison.LI_Intitule == ClientLivraison.LI_Intitule)
                            {
                                existingClivr = true;
                            }
                        }

                        if (!existingClivr && ClientLivraison.LI_Intitule != Intitulec)
                        {
                            ClientLivraison.LI_Intitule = Intitulec;
                            ClientLivraison.Write();
                        }

                        {
                            // Links whatever address now carries the final intitulé, whether just
                            // written or already present. A missing row leaves the address
                            // unlinked, so the next Exec will try to create it again.
                            F_LIVRAISON ShippingAddress = F_LIVRAISON.ReadComptetIntitule(CompteTier.CT_Num, ClientLivraison.LI_Intitule);
                            if (ShippingAddress != null && PsAddress != null)
                            {

                                Address AddressLocal = new Address();
                                AddressLocal.Pre_Id = (int)PsAddress.IDAddress;
                                Address AddressLocal2 = Address.ReadPrestashop(AddressLocal.Pre_Id);
                                if (AddressLocal2 != null)
                                {
                                    AddressLocal2.Delete();
                                    AddressLocal = new Address();
                                    AddressLocal.Pre_Id = (int)PsAddress.IDAddress;
                                }
                                AddressLocal.Sag_Id = ShippingAddress.cbMarq;
                                AddressLocal.Add_Date = PsAddress.DateUpd > new DateTime(1753, 1, 2) ? PsAddress.DateUpd : DateTime.Now.Date;
                                AddressLocal.Add();
                            }

                            // Recorded as handled in this sync run. In this method that happens
                            // only on the creation path, not when an existing address was linked
                            // above.
                            Temp.ListAddressOnCurrentSync.Add(PsAddress.IDAddress);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Covers failures outside the carrier block, including the Sage factory calls and
                // WriteDefault. They are logged and mailed, and nothing is rethrown.
                Log.WriteLog(e.ToString(), false);
                Error.SendMailError(e.ToString());
            }
        }


        /// <summary>
        /// Rewrites an already linked Sage delivery address from the shop data, field by field.
        /// isModif records whether anything changed, and Write is called only when it is set.
        /// </summary>
        private static void UpdateDistantToLocal(Customer Customer, PsAddress PsAddress, Address Address, uint IDCustomerOrder = 0)
        {
            try
            {
                bool isModif = false;
                MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "Mise à jour des adresses de livraison... client " + Customer.Sag_Id, "");
                F_COMPTET CompteTier = F_COMPTET.Read(Customer.Sag_Id);
                if (CompteTier != null)
                {
                    // Opens the account through FactoryClient only, whereas creation also handles
                    // prospects.
                    Objets100cLib.IBOClient3 CompteClient = Global.SageCptaApplication.FactoryClient.ReadNumero(CompteTier.CT_Num);
                    // The linked Sage row is found from the local link's cbMarq. The matching
                    // business object is then the first delivery address of the account whose
                    // intitulé is exactly equal.
                    F_LIVRAISON ShippingAddress = F_LIVRAISON.ReadNo(Address.Sag_Id);
                    Objets100cLib.IBOClientLivraison3 ClientLivraison = null;
                    foreach (Objets100cLib.IBOClientLivraison3 ClientLivraisonItem in CompteClient.FactoryClientLivraison.List)
                    {
                        if (ClientLivraisonItem.LI_Intitule == ShippingAddress.LI_Intitule)
                        {
                            ClientLivraison = ClientLivraisonItem;
                            break;
                        }
                    }
                    if (ClientLivraison != null)
                    {
                        MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "Mise à jour intitulé adresse de livraison... client " + Customer.Sag_Id, "");
                        Config conf = Config.ReadName(Global.ConfigClientIntituleAdresse);
                        // Rebuilds the intitulé with the same rule and 35-character budget as
                        // creation, but without the carrier and pickup-point overrides, so such
                        // labels are replaced by the plain form.
                        if (conf?.Con_Value == Global.ConfigClientIntituleAdresseEnum.NomPrenomPrestashop.ToString())
                        {
                            string NomFinal = Global.GetConfig().ConfigClientSocieteIntituleActif && !string.IsNullOrEmpty(PsAddress.Company) ? PsAddress.Company : PsAddress.LastName + " " + PsAddress.FirstName;
                            string Num_IDAdress = PsAddress.IDAddress.ToString();
                            int nbCharId = 32 - Num_IDAdress.Length;
                            if (NomFinal.Length > nbCharId)
                            {
                                NomFinal = NomFinal.Substring(0, nbCharId);
                            }

                            NomFinal = NomFinal + " [" + Num_IDAdress + "]";
                            if (ClientLivraison.LI_Intitule != NomFinal)
                            {
                                ClientLivraison.LI_Intitule = NomFinal;
                                isModif = true;
                            }
                        }
                        else
                        {
                            if (ClientLivraison.LI_Intitule != Global.GetConfig().ConfigClientNumPrefixe + PsAddress.IDAddress)
                            {
                                ClientLivraison.LI_Intitule = Global.GetConfig().ConfigClientNumPrefixe + PsAddress.IDAddress;
                                isModif = true;
                            }
                        }

                        string DeliveryAddress = string.Empty;
                        // For an Address1 longer than 35, the first 35 characters go to Adresse
                        // and are flagged only if they differ, and the overflow starts the new
                        // complement. A shorter Address1 replaces Adresse if different.
                        if (PsAddress.Address1.Length > 35)
                        {
                            if (ClientLivraison.Adresse.Adresse != PsAddress.Address1.Substring(0, 35) || ClientLivraison.Adresse.Adresse != PsAddress.Address1 + PsAddress.Address2)
                            {
                                if (ClientLivraison.Adresse.Adresse != PsAddress.Address1.Substring(0, 35))
                                {
                                    isModif = true;
                                }
                                ClientLivraison.Adresse.Adresse = PsAddress.Address1.Substring(0, 35);
                                DeliveryAddress = PsAddress.Address1.Substring(35);
                            }
                            else if (ClientLivraison.Adresse.Adresse != PsAddress.Address1)
                            {
                                ClientLivraison.Adresse.Adresse = PsAddress.Address1;
                                isModif = true;
                            }
                        }
                        else
                        {
                            if (ClientLivraison.Adresse.Adresse != PsAddress.Address1)
                            {
                                ClientLivraison.Adresse.Adresse = PsAddress.Address1;
                                isModif = true;
                            }
                        }

                        // Any non-blank Address2 sets isModif even when the complement ends up
                        // unchanged. Unlike creation, no space is put between the overflow and
                        // Address2.
                        if (!string.IsNullOrWhiteSpace(PsAddress.Address2))
                        {
                            DeliveryAddress = DeliveryAddress + PsAddress.Address2;
                            isModif = true;
                        }

                        // The old complement, postal code and city are captured before
                        // overwriting, so a change in any of them can be detected.
                        string DeliveryAddress2Old = ClientLivraison.Adresse.Complement;
                        string DeliveryAddress3Old = ClientLivraison.Adresse.CodePostal;
                        string DeliveryAddress4Old = ClientLivraison.Adresse.Ville;

                        ClientLivraison.Adresse.Complement = (DeliveryAddress.Length > 35 ? DeliveryAddress.Substring(0, 35) : DeliveryAddress);
                        ClientLivraison.Adresse.CodePostal = PsAddress.PostCode.Length > 9 ? PsAddress.PostCode.Substring(0, 9) : PsAddress.PostCode;
                        ClientLivraison.Adresse.Ville = PsAddress.City.Length > 35 ? PsAddress.City.Substring(0, 35) : PsAddress.City;

                        if (DeliveryAddress2Old != ClientLivraison.Adresse.Complement || DeliveryAddress3Old != ClientLivraison.Adresse.CodePostal || DeliveryAddress4Old != ClientLivraison.Adresse.Ville)
                        {
                            isModif = true;
                        }

                        PsCountryLangRepository psCountryLangRepository = new PsCountryLangRepository();
                        PsCountryRepository psCountryRepository = new PsCountryRepository();
                        // Same ISO-2-then-localised-name rule as creation. The old value is kept
                        // to see whether the country really changed.
                        if (psCountryRepository.Exist(PsAddress.IDCountry))
                        {
                            MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "Mise à jour pays adresse de livraison... client " + Customer.Sag_Id, "");
                            string DeliveryAddress5 = ClientLivraison.Adresse.Pays;
                            F_PAYS Country = F_PAYS.ReadPaysIso2(new PsCountryRepository().Read(PsAddress.IDCountry).IsoCode);
                            if (Country != null)
                            {
                                ClientLivraison.Adresse.Pays = Country.PA_Intitule;
                            }
                            else if (psCountryLangRepository.ExistCountryLang(PsAddress.IDCountry, Global.Lang))
                            {
                                var PsCountryLang = psCountryLangRepository.ReadCountryLang(PsAddress.IDCountry, Global.Lang);
                                string pays = PsCountryLang.Name.Length > 35 ? PsCountryLang.Name.Substring(0, 35) : PsCountryLang.Name;

                                F_PAYS Country2 = F_PAYS.ReadPaysCaseInsensitive(pays);
                                ClientLivraison.Adresse.Pays = Country2 != null ? Country2.PA_Intitule : pays;
                            }
                            if (DeliveryAddress5 != ClientLivraison.Adresse.Pays)
                            {
                                isModif = true;
                            }
                        }
                        string Contact = Global.GetConfig().ConfigClientSocieteContactActif && !string.IsNullOrEmpty(PsAddress.Company) ? PsAddress.Company : PsAddress.LastName + " " + PsAddress.FirstName;
                        string osaSage = ClientLivraison.LI_Contact;

                        ClientLivraison.LI_Contact = Contact.Length > 35 ? Contact.Substring(0, 35) : Contact;

                        if (ClientLivraison.LI_Contact != osaSage)
                        {
                            isModif = true;
                        }

                        MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "Mise à jour téléphones adresse de livraison... client " + Customer.Sag_Id, "");
                        // When the landline is non-blank and differs from the stored Telephone, it
                        // is written with the mobile, if any, to Telecopie. Otherwise the mobile
                        // is placed by the fixed-position option and flagged only when different.
                        if (!string.IsNullOrWhiteSpace(PsAddress.Phone) && ClientLivraison.Telecom.Telephone != PsAddress.Phone)
                        {
                            ClientLivraison.Telecom.Telephone = PsAddress.Phone.Length > 21 ? PsAddress.Phone.Substring(0, 21) : PsAddress.Phone;
                            if (!string.IsNullOrWhiteSpace(PsAddress.PhoneMobile))
                            {
                                if (ClientLivraison.Telecom.Telecopie != PsAddress.PhoneMobile)
                                {
                                    ClientLivraison.Telecom.Telecopie = PsAddress.PhoneMobile.Length > 21 ? PsAddress.PhoneMobile.Substring(0, 21) : PsAddress.PhoneMobile;
                                }
                            }
                            isModif = true;
                        }
                        else if (!string.IsNullOrWhiteSpace(PsAddress.PhoneMobile))
                        {
                            if (Global.GetConfig().ConfigClientAdresseTelephonePositionFixe == true)
                            {
                                if (ClientLivraison.Telecom.Telecopie != PsAddress.PhoneMobile)
                                {
                                    ClientLivraison.Telecom.Telecopie = PsAddress.PhoneMobile.Length > 21 ? PsAddress.PhoneMobile.Substring(0, 21) : PsAddress.PhoneMobile;
                                    isModif = true;
                                }
                            }
                            else if (ClientLivraison.Telecom.Telephone != PsAddress.PhoneMobile)
                            {
                                ClientLivraison.Telecom.Telephone = PsAddress.PhoneMobile.Length > 21 ? PsAddress.PhoneMobile.Substring(0, 21) : PsAddress.PhoneMobile;
                                isModif = true;
                            }
                        }

                        PsCustomerRepository psCustomerRepository = new PsCustomerRepository();
                        // Same e-mail sources as creation. A change is flagged only when the
                        // chosen value differs from the stored one, compared before truncation to
                        // 69.
                        if (Global.GetConfig().ConfigClientAdresseEmailChampSpe && !string.IsNullOrEmpty(Global.GetConfig().ConfigClientAdresseChampEmail))
                        {
                            string email = PsAddress.ReadEmailPrestashop(Global.GetConfig().ConfigClientAdresseChampEmail, (int)PsAddress.IDAddress);
                            if (!string.IsNullOrEmpty(email) && ClientLivraison.Telecom.EMail != email)
                            {
                                ClientLivraison.Telecom.EMail = email.Length > 69 ? email.Substring(0, 69) : email;
                                isModif = true;
                            }
                            else if (psCustomerRepository.ExistCustomer(PsAddress.IDCustomer))
                            {
                                string email2 = psCustomerRepository.ReadCustomer(PsAddress.IDCustomer).Email;
                                if (ClientLivraison.Telecom.EMail != email2)
                                {
                                    ClientLivraison.Telecom.EMail = email2.Length > 69 ? email2.Substring(0, 69) : email2;
                                    isModif = true;
                                }
                            }
                        }
                        else
                        {
                            if (psCustomerRepository.ExistCustomer(PsAddress.IDCustomer))
                            {
                                string email2 = psCustomerRepository.ReadCustomer(PsAddress.IDCustomer).Email;
                                if (ClientLivraison.Telecom.EMail != email2)
                                {
                                    ClientLivraison.Telecom.EMail = email2.Length > 69 ? email2.Substring(0, 69) : email2;
                                    isModif = true;
                                }
                            }
                            else if (IDCustomerOrder != 0)
                            {
                                string email2 = psCustomerRepository.ReadCustomer(IDCustomerOrder).Email;
                                if (ClientLivraison.Telecom.EMail != email2)
                                {
                                    ClientLivraison.Telecom.EMail = email2.Length > 69 ? email2.Substring(0, 69) : email2;
                                    isModif = true;
                                }
                            }
                        }
                        // This option always sets isModif, so with it on every update run writes
                        // the address back to Sage.
                        if (Global.GetConfig().ConfigClientInfosMajusculeActif)
                        {
                            ClientLivraison.LI_Intitule = ClientLivraison.LI_Intitule.ToUpper();
                            ClientLivraison.Adresse.Adresse = ClientLivraison.Adresse.Adresse.ToUpper();
                            ClientLivraison.Adresse.Complement = ClientLivraison.Adresse.Complement.ToUpper();
                            ClientLivraison.Adresse.CodePostal = ClientLivraison.Adresse.CodePostal.ToUpper();
                            ClientLivraison.Adresse.Ville = ClientLivraison.Adresse.Ville.ToUpper();
                            ClientLivraison.LI_Contact = ClientLivraison.LI_Contact.ToUpper();
                            isModif = true;
                        }
                        if (isModif)
                        {
                            ClientLivraison.Write();
                        }
                    }
                }

                // Added even when the account or the delivery address was not found, so the
                // address counts as handled in this run.
                Temp.ListAddressOnCurrentSync.Add(PsAddress.IDAddress);
            }
            catch (Exception e)
            {
                Log.WriteLog(e.ToString(), false);
                Error.SendMailError(e.ToString());
            }
        }

        /// <summary>
        /// Light path for addresses that did not change in the shop: only the Sage country is
        /// brought in line with the shop country, and it is written at once.
        /// </summary>
        private static void FixCountryDistantToLocal(Customer Customer, PsAddress PsAddress, Address Address)
        {
            try
            {
                MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "Mise à jour des adresses de livraison... client " + Customer.Sag_Id, "");
                F_COMPTET CompteTier = F_COMPTET.Read(Customer.Sag_Id);
                if (CompteTier != null)
                {
                    Objets100cLib.IBOClient3 CompteClient = Global.SageCptaApplication.FactoryClient.ReadNumero(CompteTier.CT_Num);
                    // If the link's cbMarq no longer has an F_LIVRAISON row, ShippingAddress is
                    // null and the comparison in the loop throws, which ends in the catch.
                    F_LIVRAISON ShippingAddress = F_LIVRAISON.ReadNo(Address.Sag_Id);
                    Objets100cLib.IBOClientLivraison3 ClientLivraison = null;
                    foreach (Objets100cLib.IBOClientLivraison3 ClientLivraisonItem in CompteClient.FactoryClientLivraison.List)
                    {
                        if (ClientLivraisonItem.LI_Intitule == ShippingAddress.LI_Intitule)
                        {
                            ClientLivraison = ClientLivraisonItem;
                            break;
                        }
                    }
                    if (ClientLivraison != null)
                    {
                        PsCountryLangRepository psCountryLangRepository = new PsCountryLangRepository();
                        PsCountryRepository psCountryRepository = new PsCountryRepository();
                        if (psCountryRepository.Exist(PsAddress.IDCountry))
                        {
                            MainWindow.logInformations.Add(1, DateTime.Now.ToString(), "IA001-2", "Vérification pays adresse de livraison... client " + Customer.Sag_Id, "");
                            F_PAYS Country = F_PAYS.ReadPaysIso2(new PsCountryRepository().Read(PsAddress.IDCountry).IsoCode);
                            // Written only when the ISO-2 match gives a different Sage country
                            // name than the one stored.
                            if (Country != null && ClientLivraison.Adresse.Pays != Country.PA_Intitule)
                            {
                                ClientLivraison.Adresse.Pays = Country.PA_Intitule;
                                ClientLivraison.Write();
                            }
                            else if (Country == null && psCountryLangRepository.ExistCountryLang(PsAddress.IDCountry, Global.Lang))
                            {
                                var PsCountryLang = psCountryLangRepository.ReadCountryLang(PsAddress.IDCountry, Global.Lang);
                                string pays = PsCountryLang.Name.Length > 35 ? PsCountryLang.Name.Substring(0, 35) : PsCountryLang.Name;

                                F_PAYS Country2 = F_PAYS.ReadPaysCaseInsensitive(pays);

                                if (Country2 != null && ClientLivraison.Adresse.Pays != Country2.PA_Intitule)
                                {
                                    ClientLivraison.Adresse.Pays = Country2.PA_Intitule;
                                    ClientLivraison.Write();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged and mailed, not rethrown, as in the other three methods.
                Log.WriteLog(e.ToString(), false);
                Error.SendMailError(e.ToString());
            }
        }
    }
}
