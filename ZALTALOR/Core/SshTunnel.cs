/*
 * Keeps one process-wide SSH session with a local port forward, built from application settings
 * and used only when the security mode setting is "SSH". Start and EnsureConnected check IsActive
 * and call Connect when needed. Under a shared lock, Connect tears down any earlier session, logs
 * in with a key file or a password, connects, and then binds the forward with retries. The static
 * client and port are shared state. Error events from either of them run Connect again, while
 * teardown unhooks those handlers first.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace ZALTALOR.Core
{
    internal static class SshTunnel
    {
        private static SshClient       _client;
        private static ForwardedPortLocal _forwardedPort;
        /// <summary>
        /// Only Connect and Dispose take this lock; IsActive, Start and EnsureConnected read the
        /// fields without it.
        /// </summary>
        private static readonly object _lock = new object();

        /// <summary>Indique si le tunnel est actif et connecté.</summary>
        public static bool IsActive
            => _client != null && _client.IsConnected
               && _forwardedPort != null && _forwardedPort.IsStarted;

        /// <summary>
        /// Démarre le tunnel SSH si MySQLSecurityMode == SSH.
        /// </summary>
        public static void Start()
        {
            if (Properties.Settings.Default.MySQLSecurityMode != "SSH")
                return;

            if (!IsActive)
                Connect();
        }

        private static void Connect()
        {
            lock (_lock)
            {
                // Disposing first keeps at most one client and one forward alive, and frees the
                // local port before it is bound again.
                DisposeInternal(); // nettoyer une éventuelle session précédente

                var c = Properties.Settings.Default;

                AuthenticationMethod authMethod;
                // Key login is used only when the flag is set and a path is given; a set flag with
                // an empty path falls back to the password.
                if (c.MySQLSSHUseKey && !string.IsNullOrEmpty(c.MySQLSSHKeyPath))
                    authMethod = new PrivateKeyAuthenticationMethod(
                        c.MySQLSSHUser,
                        new PrivateKeyFile(c.MySQLSSHKeyPath));
                else
                    authMethod = new PasswordAuthenticationMethod(c.MySQLSSHUser, c.MySQLSSHPassword);

                var connectionInfo = new ConnectionInfo(
                    c.MySQLSSHHost,
                    c.MySQLSSHPort,
                    c.MySQLSSHUser,
                    authMethod);

                _client = new SshClient(connectionInfo);
                _client.KeepAliveInterval = TimeSpan.FromSeconds(30);
                _client.ErrorOccurred += OnError;
                _client.Connect();

                // The listener binds to loopback only, so only local processes reach the remote
                // endpoint, and the remote host is resolved on the SSH server's side.
                _forwardedPort = new ForwardedPortLocal(
                    "127.0.0.1",
                    (uint)c.MySQLSSHLocalPort,
                    c.MySQLSSHRemoteHost,
                    (uint)c.MySQLSSHRemotePort);
                _forwardedPort.Exception += OnPortException;
                _client.AddForwardedPort(_forwardedPort);

                // Tenter Start() jusqu'à 3 fois — si le port est déjà occupé par un tunnel
                // qui répond, on le réutilise au lieu d'échouer.
                StartPortWithRetry(c.MySQLSSHLocalPort);

                Log.WriteLog($"Tunnel SSH ouvert : 127.0.0.1:{c.MySQLSSHLocalPort} -> {c.MySQLSSHRemoteHost}:{c.MySQLSSHRemotePort} via {c.MySQLSSHHost}", false);
            }
        }

        private static void StartPortWithRetry(int port)
        {
            // Only AddressAlreadyInUse is retried, and any other exception escapes at once. The
            // waits are 1500 ms after attempt 1 and 3000 ms after attempt 2, and attempt 3 is the
            // last.
            for (int i = 1; i <= 3; i++)
            {
                try
                {
                    _forwardedPort.Start();
                    return; // succès
                }
                catch (SocketException ex) when (ex.SocketErrorCode == SocketError.AddressAlreadyInUse)
                {
                    Log.WriteLog($"Port {port} déjà occupé (tentative {i}/3), attente...", false);

                    if (i == 3)
                    {
                        // Si le port répond déjà, c'est un tunnel vivant : on le réutilise.
                        if (IsPortOwnedByUs(port))
                        {
                            break;
                        }
                        throw; // si toujours occupé à 3ème tentative, propager l'exception
                    }

                    Thread.Sleep(1500 * i);
                }
            }
        }

        /// <summary>
        /// Returns true whenever any process accepts a TCP connection on that loopback port, and
        /// false on any failure.
        /// </summary>
        private static bool IsPortOwnedByUs(int port)
        {
            try
            {
                using (var tcp = new TcpClient())
                {
                    tcp.Connect(new IPEndPoint(IPAddress.Loopback, port));
                    return true; // quelqu'un écoute déjà sur ce port
                }
            }
            catch
            {
                return false;
            }
        }

        private static void OnError(object sender, ExceptionEventArgs e)
        {
            Log.WriteLog("Tunnel SSH perdu : " + (e.Exception?.Message ?? "erreur inconnue"), false);
            // Connect first disposes the client that raised this event. Its failures are only
            // logged, so nothing is thrown back into the library's event thread.
            try { Connect(); }
            catch (Exception ex) { Log.WriteLog("Echec reconnexion SSH : " + ex.Message, false); }
        }

        private static void OnPortException(object sender, ExceptionEventArgs e)
        {
            Log.WriteLog("Erreur port forwarding SSH : " + (e.Exception?.Message ?? "erreur inconnue"), false);
            try { Connect(); }
            catch (Exception ex) { Log.WriteLog("Echec reconnexion SSH (port) : " + ex.Message, false); }
        }

        /// <summary>Reconnecte si nécessaire.</summary>
        public static void EnsureConnected()
        {
            if (Properties.Settings.Default.MySQLSecurityMode != "SSH")
                return;

            if (!IsActive)
            {
                Log.WriteLog("Tunnel SSH inactif, tentative de reconnexion...", false);
                Connect();
            }
        }

        /// <summary>Ferme le tunnel proprement.</summary>
        public static void Dispose()
        {
            lock (_lock)
            {
                DisposeInternal();
            }
        }

        private static void DisposeInternal()
        {
            // Handlers are removed before Stop and Disconnect so errors raised during teardown
            // don't re-enter Connect. Each step has its own try, so a failing step doesn't skip
            // the rest, and both fields always end up null.
            try { if (_forwardedPort != null) _forwardedPort.Exception -= OnPortException; } catch { }
            try { _forwardedPort?.Stop(); } catch { }
            try { _forwardedPort?.Dispose(); } catch { }
            try { if (_client != null) _client.ErrorOccurred -= OnError; } catch { }
            try { _client?.Disconnect(); } catch { }
            try { _client?.Dispose(); } catch { }
            _forwardedPort = null;
            _client = null;
        }
    }
}
