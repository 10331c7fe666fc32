using ZALTALOR.Model.Local;

namespace ZALTALOR.Core.Sync
{
    /// <summary>
    /// Gel des prix fixés directement pour un client
    /// </summary>
    public class GelFixationDirecte
    {
        public const string ConfigName = "GelFixationDirecte";

        public static bool Actif()
        {
            return Config.CheckSync(ConfigName) == "true";
        }
    }
}
