//------------------------------------------------------------------------------
// Paramètres de ZALTALOR.exe.config (section ZALTALOR.Properties.Settings et
// chaînes de connexion ZALTALOR.Properties.Settings.*), modifiés par ZALTALOR_CONFIG
//------------------------------------------------------------------------------

namespace ZALTALOR.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// One instance wrapped by ApplicationSettingsBase.Synchronized, so every caller of Default
        /// shares it and property access goes through the synchronized wrapper.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Entry point for all settings, for example
        /// Properties.Settings.Default.PRESTASHOPConnectionString, which every PrestaShop
        /// repository reads on each call.
        /// </summary>
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        #region Chaînes de connexion SQL Server

        /// <summary>
        /// Application-scoped, so there is no setter and the running program cannot change it; the
        /// default value applies only when the configuration has no entry.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=localhost;Initial Catalog=;Integrated Security=True")]
        public string SAGEConnectionString
        {
            get
            {
                return ((string)(this["SAGEConnectionString"]));
            }
        }

        /// <summary>
        /// Marked as a connection string, so its value is read from the connection strings of the
        /// configuration rather than from the settings section.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=localhost;Initial Catalog=ZALTALOR;Integrated Security=True")]
        public string ZALTALORConnectionString
        {
            get
            {
                return ((string)(this["ZALTALORConnectionString"]));
            }
        }

        #endregion

        #region Licence

        /// <summary>
        /// Application-scoped like every property here; its value is read from the configuration,
        /// with an empty string when none is set.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CLIENT
        {
            get
            {
                return ((string)(this["CLIENT"]));
            }
        }

        /// <summary>
        /// Defaults to an empty string when the configuration does not set it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LICENCEKEY
        {
            get
            {
                return ((string)(this["LICENCEKEY"]));
            }
        }

        /// <summary>
        /// The default is a local address with a port, used only when the configuration has no
        /// value.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/")]
        public string URLPre
        {
            get
            {
                return ((string)(this["URLPre"]));
            }
        }

        /// <summary>
        /// Read with PrePassword below; both default to empty strings.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PreAccount
        {
            get
            {
                return ((string)(this["PreAccount"]));
            }
        }

        /// <summary>
        /// Stored as a plain string setting; nothing in this property decodes it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PrePassword
        {
            get
            {
                return ((string)(this["PrePassword"]));
            }
        }

        #endregion

        #region Sage

        /// <summary>
        /// Read together with SAGEPASSWORD below; both default to empty strings.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SAGEUSER
        {
            get
            {
                return ((string)(this["SAGEUSER"]));
            }
        }

        // Chiffré par ZALTALOR_CONFIG (CryptoUtils)
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SAGEPASSWORD
        {
            get
            {
                // Returned exactly as stored in the configuration; this getter does no decryption.
                return ((string)(this["SAGEPASSWORD"]));
            }
        }

        // SAGE100C (fichier GCMFILE) ou SAGESPC (société NomSocieteSage), choisi dans ZALTALOR_CONFIG
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SAGE100C")]
        public string SAGETYPE
        {
            get
            {
                // Compared as a string; any other value than the two listed is not rejected here.
                return ((string)(this["SAGETYPE"]));
            }
        }

        /// <summary>
        /// Used for the SAGE100C type of SAGETYPE; empty by default.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string GCMFILE
        {
            get
            {
                return ((string)(this["GCMFILE"]));
            }
        }

        /// <summary>
        /// Used for the SAGESPC type of SAGETYPE; empty by default.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NomSocieteSage
        {
            get
            {
                return ((string)(this["NomSocieteSage"]));
            }
        }

        #endregion

        #region Prestashop

        /// <summary>
        /// Marked as a connection string although it targets MySQL; the repositories open a new
        /// MySqlConnection with it for every call.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Server=localhost;Port=3306;Database=prestashop;User ID=;Password=")]
        public string PRESTASHOPConnectionString
        {
            get
            {
                return ((string)(this["PRESTASHOPConnectionString"]));
            }
        }

        /// <summary>
        /// Typed int while PsSupplierRepository.Add takes a uint shop id, so callers convert it;
        /// the default points at shop 1.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int PRESTASHOPIdShop
        {
            get
            {
                return ((int)(this["PRESTASHOPIdShop"]));
            }
        }

        /// <summary>
        /// Separate from Global.PsPrefix, which the repositories use to build their table names.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ps_")]
        public string Prestashop_Prefix
        {
            get
            {
                return ((string)(this["Prestashop_Prefix"]));
            }
        }

        #endregion

        #region Sécurité MySQL (None, SSL ou SSH)

        /// <summary>
        /// Plain string with default None; nothing in this property checks that it names a valid
        /// mode.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string MySQLSecurityMode
        {
            get
            {
                return ((string)(this["MySQLSecurityMode"]));
            }
        }

        /// <summary>
        /// Together with the user, password or key and the ports below, these values only matter
        /// when the mode selects SSH.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MySQLSSHHost
        {
            get
            {
                return ((string)(this["MySQLSSHHost"]));
            }
        }

        /// <summary>
        /// Typed int; the configured text is converted to this type when the setting is read.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("22")]
        public int MySQLSSHPort
        {
            get
            {
                return ((int)(this["MySQLSSHPort"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MySQLSSHUser
        {
            get
            {
                return ((string)(this["MySQLSSHUser"]));
            }
        }

        /// <summary>
        /// Stored as a plain string setting, read as it is, with an empty default.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MySQLSSHPassword
        {
            get
            {
                return ((string)(this["MySQLSSHPassword"]));
            }
        }

        /// <summary>
        /// When true, MySQLSSHKeyPath below names the key file; typed bool with default False.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MySQLSSHUseKey
        {
            get
            {
                return ((bool)(this["MySQLSSHUseKey"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MySQLSSHKeyPath
        {
            get
            {
                return ((string)(this["MySQLSSHKeyPath"]));
            }
        }

        /// <summary>
        /// Defaults to 3307, one above the remote default of 3306, so the two defaults never share
        /// a port number on the same machine.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3307")]
        public int MySQLSSHLocalPort
        {
            get
            {
                return ((int)(this["MySQLSSHLocalPort"]));
            }
        }

        /// <summary>
        /// Defaults to the loopback address.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string MySQLSSHRemoteHost
        {
            get
            {
                return ((string)(this["MySQLSSHRemoteHost"]));
            }
        }

        /// <summary>
        /// Typed int with default 3306.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3306")]
        public int MySQLSSHRemotePort
        {
            get
            {
                return ((int)(this["MySQLSSHRemotePort"]));
            }
        }

        #endregion
    }
}
