/*
 * Loads the family records and, for each family code, its customer, tariff and quantity-tier lists
 * into static dictionaries keyed by that code. Init must run before the properties are read, since
 * until then they are null.
 */
using ZALTALOR.Model.Sage;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Core.Sync
{
    /// <summary>
    /// Cache pour remises familles
    /// </summary>
    public static class TarifsFamilleCache
    {
        public static Dictionary<string, F_FAMILLE> FamilleCache { get; private set; }
        public static Dictionary<string, List<F_FAMCLIENT>> FamClientCache { get; private set; }
        public static Dictionary<string, List<F_FAMTARIF>> FamTarifCache { get; private set; }
        public static Dictionary<string, List<F_FAMTARIFQTE>> FamTarifQteCache { get; private set; }

        public static void Init()
        {
            // ToDictionary throws if two families share a code or a code is null.
            FamilleCache = F_FAMILLE.List()
                .ToDictionary(f => f.FA_CodeFamille);

            // Each rebuild replaces the dictionaries, and every family code gets an entry in all
            // three through one List call per code.
            FamClientCache = new Dictionary<string, List<F_FAMCLIENT>>();
            foreach (var key in FamilleCache.Keys)
            {
                var famClients = F_FAMCLIENT.List(key).ToList();
                FamClientCache[key] = famClients;
            }

            FamTarifCache = new Dictionary<string, List<F_FAMTARIF>>();
            foreach (var key in FamilleCache.Keys)
            {
                var famTarifs = F_FAMTARIF.List(key).ToList();
                FamTarifCache[key] = famTarifs;
            }

            FamTarifQteCache = new Dictionary<string, List<F_FAMTARIFQTE>>();
            foreach (var key in FamilleCache.Keys)
            {
                var famTarifQtes = F_FAMTARIFQTE.List(key).ToList();
                FamTarifQteCache[key] = famTarifQtes;
            }
        }
    }
}
