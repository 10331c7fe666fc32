// Stand-in for the ZaltaLor licence server (the URLPre setting): it answers every licence request with a refusal.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace LicenceServer
{
    /// <summary>
    /// Usage : LicenceServer.exe [port] (8080 par défaut). Ecoute sur http://127.0.0.1:port/ .
    /// Protocole (voir ZALTALOR.Core.UpdateVersion) : POST application/x-www-form-urlencoded avec
    /// client, licencekey, account, password, product, version. La réponse est toujours
    /// 403 et la première ligne REFUSED.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 8080;
            if (args.Length > 0 && (!int.TryParse(args[0], out port) || port < 1 || port > 65535))
            {
                Console.Error.WriteLine("Port invalide : " + args[0]);
                return 1;
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Serveur de licence (refus systématique) sur http://127.0.0.1:" + port + "/");

            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    break;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Réponse impossible : " + ex.Message);
                }
            }
            return 0;
        }

        private static void Answer(HttpListenerContext context)
        {
            string client = string.Empty;
            string reason;
            try
            {
                if (context.Request.HttpMethod != "POST")
                {
                    reason = "methode " + context.Request.HttpMethod + " non acceptee";
                }
                else
                {
                    string body;
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                    NameValueCollection form = HttpUtility.ParseQueryString(body);
                    client = form["client"] ?? string.Empty;
                    if (string.IsNullOrEmpty(client) || string.IsNullOrEmpty(form["licencekey"]))
                        reason = "client ou clef absents";
                    else
                        reason = "aucune licence valide pour ce client";
                }
            }
            catch (Exception ex)
            {
                reason = "demande illisible : " + ex.Message;
            }

            Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1} client='{2}' -> REFUSED ({3})", DateTime.Now, context.Request.RemoteEndPoint, client, reason);

            byte[] data = Encoding.UTF8.GetBytes("REFUSED\nReason=" + reason + "\n");
            context.Response.StatusCode = 403;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }
    }
}
