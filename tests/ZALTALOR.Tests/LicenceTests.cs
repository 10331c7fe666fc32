/*
 * Tests UpdateVersion.LicenseIsActive against the refusing stub server, started as a mono process,
 * and against a port where nothing listens. Demander points the URLPre, CLIENT and LICENCEKEY
 * settings at 127.0.0.1. Before each call it clears the static licenseIsActive cache through
 * reflection. Dispose restores the settings and clears the cache again, so later tests ask anew.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Xunit;
using ZALTALOR.Core;
using ZALTALOR.Properties;

namespace ZALTALOR.Tests
{
    // Licence (Core/UpdateVersion.cs) : aucune tâche ne démarre sans licence active (App, MainWindow).
    // Le serveur de licence de remplacement (stubs/LicenceServer) refuse toujours.
    public class LicenceTests : IDisposable
    {
        private static readonly FieldInfo cache = typeof(UpdateVersion).GetField("licenseIsActive", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object[] avant = { Settings.Default["URLPre"], Settings.Default["CLIENT"], Settings.Default["LICENCEKEY"] };

        public void Dispose()
        {
            Settings.Default["URLPre"] = avant[0];
            Settings.Default["CLIENT"] = avant[1];
            Settings.Default["LICENCEKEY"] = avant[2];
            cache.SetValue(null, null);
        }

        /// <summary>
        /// Binding port 0 lets the system pick a free port, which is released at once; nothing
        /// listens on it afterwards, though another process could take it first.
        /// </summary>
        private static int PortLibre()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static UpdateVersion.LicenceActivation Demander(int port)
        {
            Settings.Default["URLPre"] = "http://127.0.0.1:" + port + "/";
            Settings.Default["CLIENT"] = "CLIENT01";
            Settings.Default["LICENCEKEY"] = "CLEF-0001";
            // La réponse est gardée pour tout le processus : on oublie la précédente
            cache.SetValue(null, null);
            return UpdateVersion.LicenseIsActive;
        }

        [Fact]
        public void Licence_ServeurQuiRefuse_Refusee()
        {
            int port = PortLibre();
            // The path goes five levels up from the test assembly folder, so the stub must already
            // be built in Debug for net48.
            string exe = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(LicenceTests).Assembly.Location), "../../../../../stubs/LicenceServer/bin/Debug/net48/LicenceServer.exe"));
            var serveur = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // Attente de l'écoute
                for (int i = 0; i < 100; i++)
                {
                    // Retries every 100 ms, about ten seconds in all; if the server never listens,
                    // the loop ends and the assertions run anyway.
                    try { using (new TcpClient("127.0.0.1", port)) break; }
                    catch (SocketException) { System.Threading.Thread.Sleep(100); }
                }

                Assert.Equal(UpdateVersion.LicenceActivation.refused, Demander(port));
                Assert.Contains("REFUSED", UpdateVersion.LastMessage);
                Assert.False(UpdateVersion.License.Option2);
            }
            finally
            {
                // Done in finally so that a failed assertion does not leave the server process
                // running.
                serveur.Kill();
                serveur.WaitForExit();
            }
        }

        [Fact]
        public void Licence_ServeurAbsent_PasActive()
        {
            var etat = Demander(PortLibre());
            Assert.Equal(UpdateVersion.LicenceActivation.unreachable, etat);
            Assert.False(UpdateVersion.License.Option2);
        }
    }
}
