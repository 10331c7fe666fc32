// Stand-in for the factories of Sage 100 Objets Métier (Objets100cLib) read by intitulé: FactoryExpedition, FactoryConditionLivraison
using System;
using System.Collections.Generic;

namespace Objets100cLib
{
    /// <summary>
    /// An item of a parameter list (mode d'expédition, condition de livraison), known by its
    /// intitulé.
    /// </summary>
    public class BPIntitule
    {
        internal BPIntitule(string intitule)
        {
            Intitule = intitule;
        }

        public string Intitule { get; private set; }
    }

    /// <summary>
    /// The items of one parameter list. The stand-in holds them in memory.
    /// </summary>
    public class BPIntituleFactory
    {
        private readonly List<BPIntitule> items = new List<BPIntitule>();

        /// <summary>
        /// The item with this intitulé (case ignored, as in Sage), or null when the list holds
        /// none.
        /// </summary>
        public object ReadIntitule(string intitule)
        {
            lock (items)
            {
                return items.Find(i => string.Equals(i.Intitule, intitule, StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}
