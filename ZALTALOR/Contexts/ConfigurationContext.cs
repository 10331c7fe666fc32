using ZALTALOR.Core;

namespace ZALTALOR.Contexts
{
    /// <summary>
    /// Contexte des fenêtres de configuration
    /// </summary>
    public class ConfigurationContext : Context
    {
        private AppConfig _Config;

        public AppConfig Config
        {
            get { return _Config; }
            set { _Config = value; OnPropertyChanged(nameof(Config)); }
        }

        /// <summary>
        /// Relit la configuration enregistrée
        /// </summary>
        public void Load()
        {
            Config = Global.GetConfig();
        }
    }
}
