using ZALTALOR.Model.Local;
using ZALTALOR.Model.Sage;

namespace ZALTALOR.Core.Sync
{
    /// <summary>
    /// Tiers Sage rattaché à un client PrestaShop, avec la centrale d'achat dont il dépend
    /// </summary>
    public class Centrale
    {
        public F_COMPTET Tiers { get; set; }
        public F_COMPTET CentraleAchat { get; set; }
        public Customer Customer { get; set; }
        public idcustomer PsCustomer { get; set; }
        public int cat_tarif { get; set; }

        public Centrale(F_COMPTET tiers, Customer customer, idcustomer psCustomer)
            : this(tiers, customer, psCustomer, null)
        {
        }

        public Centrale(F_COMPTET tiers, Customer customer, idcustomer psCustomer, F_COMPTET centraleAchat)
        {
            Tiers = tiers;
            Customer = customer;
            PsCustomer = psCustomer;
            CentraleAchat = centraleAchat;
            // La catégorie tarifaire de la centrale d'achat prime sur celle du tiers
            F_COMPTET tarif = centraleAchat ?? tiers;
            cat_tarif = tarif.N_CatTarif ?? 0;
        }
    }
}
