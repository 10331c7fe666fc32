/*
 * Mirrors a customer's Sage sales order documents into the shop's open-order header and line
 * tables. Exec first reads every such document of the account. It deletes the shop headers of this
 * customer whose number is no longer among them. Then, for the documents dated within the optional
 * bounds, it creates or rewrites the header and replaces all its lines. Documents outside the
 * bounds are neither rewritten nor deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using ZALTALOR.Model.Sage;

namespace ZALTALOR.Core.Transfert
{
    /// <summary>
    /// Transfert des commandes ouvertes (bons de commande de vente Sage) d'un client vers les
    /// tables gardenia_commande_ouverte_entete / gardenia_commande_ouverte_ligne
    /// </summary>
    public class TransfertCommandeOuverte
    {
        /// <summary>
        /// Shared by the header filter and the line query, so both select the same document kind.
        /// </summary>
        private const short DomaineVente = 0;
        private const short TypeBonCommande = 1;

        public void Exec(Customer Customer, DateTime? Debut, DateTime? Fin, out List<string> logs)
        {
            logs = new List<string>();
            F_COMPTET F_COMPTET = F_COMPTET.Read(Customer.Sag_Id);
            if (F_COMPTET == null)
            {
                // Nothing is deleted or written for a customer whose Sage account cannot be read.
                logs.Add("Client PS #" + Customer.Pre_Id + " : compte Sage introuvable (cbMarq " + Customer.Sag_Id + ")");
                return;
            }

            // Bons de commande du tiers ; ceux transférés sont bornés par les dates données
            List<F_DOCENTETE> ListOuverte = F_DOCENTETE.ListLight(DomaineVente, 0, true, F_COMPTET.CT_Num).Where(d => d.DO_Type == TypeBonCommande).ToList();
            // Null bounds are open, and set bounds are inclusive: with Debut null and Fin set,
            // every document up to Fin is kept. A document with a null DO_Date fails any bound
            // that is set.
            List<F_DOCENTETE> ListCommande = ListOuverte
                .Where(d => (Debut == null || d.DO_Date >= Debut)
                    && (Fin == null || d.DO_Date <= Fin))
                .ToList();

            PsGardeniaCommandeOuverteEnteteRepository EnteteRepository = new PsGardeniaCommandeOuverteEnteteRepository();
            PsGardeniaCommandeOuverteLigneRepository LigneRepository = new PsGardeniaCommandeOuverteLigneRepository();
            // Street, postal code and city joined by single spaces, skipping null or empty parts:
            // a null street with "75001" and "Paris" gives "75001 Paris".
            string Adresse = string.Join(" ", new[] { F_COMPTET.CT_Adresse, F_COMPTET.CT_CodePostal, F_COMPTET.CT_Ville }.Where(s => !string.IsNullOrEmpty(s)));

            // Les pièces du client qui ne sont plus des bons de commande dans Sage quittent la boutique
            foreach (PsGardeniaCommandeOuverteEntete Entete in EnteteRepository.List().Where(e => e.IdClient == Customer.Pre_Id && !ListOuverte.Any(d => d.DO_Piece == e.Numero)))
            {
                // Lines are removed before the header that owns them.
                LigneRepository.DeleteEntete(Entete.IdEntete);
                EnteteRepository.Delete(Entete);
            }

            foreach (F_DOCENTETE Commande in ListCommande)
            {
                // Headers are looked up by piece number alone, so a header holding this number is
                // reused and its IdClient rewritten to this customer.
                PsGardeniaCommandeOuverteEntete Entete = EnteteRepository.ReadNumero(Commande.DO_Piece);
                if (Entete == null)
                {
                    Entete = EnteteRepository.Add(new PsGardeniaCommandeOuverteEntete()
                    {
                        IdClient = Customer.Pre_Id,
                        Numero = Commande.DO_Piece,
                        Type = "Commande",
                        Date = Commande.DO_Date,
                        Adresse = Adresse,
                        DateModif = Commande.cbModification
                    });
                    // A failed insert skips the document's lines, since they need the new
                    // IdEntete.
                    if (Entete == null)
                    {
                        logs.Add("Commande " + Commande.DO_Piece + " : en-tête non créé");
                        continue;
                    }
                }
                else
                {
                    // Une commande déjà transférée est réécrite entièrement
                    Entete.IdClient = Customer.Pre_Id;
                    Entete.Date = Commande.DO_Date;
                    Entete.Adresse = Adresse;
                    Entete.DateModif = Commande.cbModification;
                    EnteteRepository.Save(Entete);
                    // The old lines are removed so the loop below rebuilds the full set, and lines
                    // removed in Sage disappear as well.
                    LigneRepository.DeleteEntete(Entete.IdEntete);
                }

                int count = 0;
                // The quantity is cast to int, dropping any fraction: 2.7 becomes 2. DateBdc falls
                // back to the current time when the document has no date.
                foreach (F_DOCLIGNE Ligne in F_DOCLIGNE.ListDomaineTypePieceValorise(DomaineVente, TypeBonCommande, Commande.DO_Piece))
                {
                    LigneRepository.Add(new PsGardeniaCommandeOuverteLigne()
                    {
                        IdEntete = Entete.IdEntete,
                        Reference = Ligne.AR_Ref ?? string.Empty,
                        Designation = Ligne.DL_Design ?? string.Empty,
                        Quantite = (int)(Ligne.DL_Qte ?? 0),
                        Prix = Ligne.DL_PrixUnitaire ?? 0,
                        NumeroBdc = Commande.DO_Piece,
                        DateBdc = Commande.DO_Date ?? DateTime.Now,
                        // Ligne déjà passée en bon de livraison
                        Stock = !string.IsNullOrEmpty(Ligne.DL_PieceBL)
                    });
                    count++;
                }
                // The count covers every line written for this document.
                logs.Add("Commande " + Commande.DO_Piece + " : " + count + " ligne(s)");
            }
        }
    }
}
