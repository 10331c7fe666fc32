using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using ZALTALOR.Properties;

namespace ZALTALOR.Core
{
    /// <summary>
    /// Etat de la licence et des mises à jour. La licence est demandée au serveur de licence dont
    /// l'adresse est le paramètre URLPre, pour le client CLIENT et la clef LICENCEKEY, avec le
    /// compte PreAccount / PrePassword.
    /// </summary>
    public static class UpdateVersion
    {
        public enum LicenceActivation
        {
            disabled,
            enabled,
            refused,
            unreachable
        }

        private static readonly object licenceLock = new object();
        private static LicenceActivation? licenseIsActive = null;
        private static UpdateVersionLicenseInfo license = new UpdateVersionLicenseInfo();

        /// <summary>
        /// Le serveur n'est interrogé qu'une fois par lancement, la réponse vaut pour tout le
        /// processus.
        /// </summary>
        public static LicenceActivation LicenseIsActive
        {
            get
            {
                lock (licenceLock)
                {
                    if (licenseIsActive == null)
                        licenseIsActive = CheckLicence(out license);
                    return licenseIsActive.Value;
                }
            }
        }

        /// <summary>
        /// Options accordées par le serveur ; aucune tant que la licence n'est pas active.
        /// </summary>
        public static UpdateVersionLicenseInfo License
        {
            get
            {
                if (LicenseIsActive != LicenceActivation.enabled)
                    return new UpdateVersionLicenseInfo();
                return license;
            }
        }

        /// <summary>
        /// Vrai seulement quand une mise à jour a été lancée ; l'application se ferme alors sans
        /// afficher la fenêtre principale. Aucun programme de mise à jour n'est livré.
        /// </summary>
        public static bool LaunchUpdate { get; set; }

        public static string LastMessage { get; private set; } = string.Empty;

        /// <summary>
        /// Protocole : POST application/x-www-form-urlencoded sur URLPre avec les champs client,
        /// licencekey, account, password, product et version. Réponse texte : première ligne
        /// ENABLED ou REFUSED, puis des lignes clef=valeur (Option2=1). Toute autre réponse, un code
        /// HTTP d'erreur ou un serveur absent laissent la licence inactive.
        /// </summary>
        private static LicenceActivation CheckLicence(out UpdateVersionLicenseInfo info)
        {
            info = new UpdateVersionLicenseInfo();
            try
            {
                string url = Settings.Default.URLPre;
                string client = Settings.Default.CLIENT;
                string key = Settings.Default.LICENCEKEY;
                if (string.IsNullOrWhiteSpace(url) || string.IsNullOrWhiteSpace(client) || string.IsNullOrWhiteSpace(key))
                {
                    LastMessage = "Paramètres de licence incomplets (URL, client ou clef).";
                    return LicenceActivation.disabled;
                }

                string body = "client=" + Uri.EscapeDataString(client)
                    + "&licencekey=" + Uri.EscapeDataString(key)
                    + "&account=" + Uri.EscapeDataString(Settings.Default.PreAccount ?? string.Empty)
                    + "&password=" + Uri.EscapeDataString(Settings.Default.PrePassword ?? string.Empty)
                    + "&product=ZALTALOR"
                    + "&version=" + Uri.EscapeDataString(typeof(UpdateVersion).Assembly.GetName().Version.ToString());
                byte[] data = Encoding.UTF8.GetBytes(body);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = data.Length;
                request.Timeout = 15000;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                string answer;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    answer = reader.ReadToEnd();
                }
                return ReadAnswer(answer, info);
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                // Le serveur a répondu par un code d'erreur (403 pour un refus).
                string answer = string.Empty;
                try
                {
                    using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        answer = reader.ReadToEnd();
                    }
                }
                catch
                {
                }
                LastMessage = "Licence refusée par le serveur : " + answer.Trim();
                Log.WriteLog(LastMessage, false);
                return LicenceActivation.refused;
            }
            catch (Exception ex)
            {
                LastMessage = "Serveur de licence injoignable : " + ex.Message;
                Log.WriteLog(LastMessage, false);
                return LicenceActivation.unreachable;
            }
        }

        private static LicenceActivation ReadAnswer(string answer, UpdateVersionLicenseInfo info)
        {
            string[] lines = (answer ?? string.Empty).Replace("\r", string.Empty).Split('\n');
            string status = lines[0].Trim().ToUpperInvariant();
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < lines.Length; i++)
            {
                int pos = lines[i].IndexOf('=');
                if (pos > 0)
                    values[lines[i].Substring(0, pos).Trim()] = lines[i].Substring(pos + 1).Trim();
            }

            if (status == "ENABLED")
            {
                info.Option2 = values.TryGetValue("Option2", out string option2) && option2 == "1";
                LastMessage = "Licence active.";
                return LicenceActivation.enabled;
            }

            LastMessage = "Licence refusée par le serveur : " + status;
            Log.WriteLog(LastMessage, false);
            return status == "REFUSED" ? LicenceActivation.refused : LicenceActivation.disabled;
        }
    }

    /// <summary>
    /// Options de la licence (Option2 : version Pro/Premium, compositions d'articles).
    /// </summary>
    public class UpdateVersionLicenseInfo
    {
        public bool Option2 { get; set; }
    }
}
