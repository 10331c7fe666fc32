// Stand-in for IBOClient3 and the client factory (FactoryClient / FactoryProspect) of Sage 100 Objets Métier (Objets100cLib)
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Objets100cLib
{
    /// <summary>
    /// A customer (or prospect) account.
    /// </summary>
    public interface IBOClient3
    {
        string CT_Num { get; set; }
        string CT_Siret { get; set; }
        BOClientLivraisonFactory FactoryClientLivraison { get; }
        void Write();
    }

    internal class BOClient3 : IBOClient3
    {
        private readonly BOClientFactory factory;

        internal BOClient3(BOClientFactory factory)
        {
            this.factory = factory;
            CT_Num = "";
            CT_Siret = "";
            FactoryClientLivraison = new BOClientLivraisonFactory(this);
        }

        public string CT_Num { get; set; }
        public string CT_Siret { get; set; }
        public BOClientLivraisonFactory FactoryClientLivraison { get; private set; }

        public void Write()
        {
            factory.Store(this);
        }
    }

    /// <summary>
    /// The accounts of one kind (clients or prospects), kept in memory by the stand-in.
    /// </summary>
    public class BOClientFactory
    {
        private readonly List<BOClient3> clients = new List<BOClient3>();

        /// <summary>
        /// The account with this number. Like Sage, an unknown number is an error.
        /// </summary>
        public IBOClient3 ReadNumero(string ctNum)
        {
            lock (clients)
            {
                BOClient3 client = clients.Find(c => c.CT_Num == ctNum);
                if (client == null)
                    throw new COMException("Le compte " + ctNum + " n'existe pas.");
                return client;
            }
        }

        internal void Store(BOClient3 client)
        {
            if (string.IsNullOrEmpty(client.CT_Num))
                throw new COMException("Le numéro de compte doit être renseigné.");
            lock (clients)
            {
                if (clients.Exists(c => c != client && c.CT_Num == client.CT_Num))
                    throw new COMException("Le compte " + client.CT_Num + " existe déjà.");
                if (!clients.Contains(client))
                    clients.Add(client);
            }
        }
    }
}
