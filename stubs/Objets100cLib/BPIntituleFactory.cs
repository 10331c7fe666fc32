// Stand-in for the factories of Sage 100 Objets Métier (Objets100cLib) read by intitulé: FactoryExpedition, FactoryConditionLivraison
using System.Data.SqlClient;
using System.Linq;

namespace Objets100cLib
{
    /// <summary>
    /// An item of a parameter list (mode d'expédition, condition de livraison), known by its
    /// intitulé.
    /// </summary>
    public class BPIntitule
    {
        internal BPIntitule(string intitule, object indice)
        {
            Intitule = intitule;
            Indice = indice;
        }

        public string Intitule { get; private set; }
        // cbIndice of the item, the number an address stores (N_Expedition, N_Condition)
        internal object Indice { get; private set; }
    }

    /// <summary>
    /// The items of one parameter list, read from its Sage table (P_EXPEDITION, P_CONDLIVR).
    /// </summary>
    public class BPIntituleFactory
    {
        private readonly SageBase sageBase;
        private readonly string table;
        private readonly string colonneIntitule;

        internal BPIntituleFactory(SageBase sageBase, string table, string colonneIntitule)
        {
            this.sageBase = sageBase;
            this.table = table;
            this.colonneIntitule = colonneIntitule;
        }

        /// <summary>
        /// The item with this intitulé (case ignored by the collation of the Sage database), or
        /// null when the list holds none. Unused slots of the list have an empty intitulé and are
        /// no items.
        /// </summary>
        public object ReadIntitule(string intitule)
        {
            if (string.IsNullOrEmpty(intitule))
                return null;
            return sageBase.Select("SELECT TOP 1 " + colonneIntitule + ", cbIndice FROM dbo." + table + " WHERE " + colonneIntitule + " = @Intitule",
                                   r => new BPIntitule(SageBase.Text(r, colonneIntitule), r["cbIndice"]),
                                   new SqlParameter("@Intitule", intitule))
                           .FirstOrDefault();
        }
    }
}
