// Stand-in for IBOClient3 and the client factory (FactoryClient / FactoryProspect) of Sage 100 Objets Métier (Objets100cLib); read from and written to the Sage database
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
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

        internal BOClient3(BOClientFactory factory, SageBase sageBase)
        {
            this.factory = factory;
            CT_Num = "";
            CT_Siret = "";
            FactoryClientLivraison = new BOClientLivraisonFactory(this, sageBase);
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
    /// The accounts of one kind: customer accounts of F_COMPTET (CT_Type 0) that are clients
    /// (CT_Prospect 0) or prospects (CT_Prospect 1). An account read from Sage is kept in memory
    /// until the application is closed; Write stores its CT_Siret in F_COMPTET.
    /// </summary>
    public class BOClientFactory
    {
        private readonly List<BOClient3> clients = new List<BOClient3>();
        private readonly SageBase sageBase;
        private readonly bool prospect;

        internal BOClientFactory(SageBase sageBase, bool prospect)
        {
            this.sageBase = sageBase;
            this.prospect = prospect;
        }

        /// <summary>
        /// The account with this number. Like Sage, an unknown number, or the number of an account
        /// of the other kind, is an error.
        /// </summary>
        public IBOClient3 ReadNumero(string ctNum)
        {
            lock (clients)
            {
                BOClient3 client = clients.Find(c => c.CT_Num == ctNum);
                if (client == null)
                {
                    client = sageBase.Select("SELECT CT_Num, CT_Siret FROM dbo.F_COMPTET WHERE CT_Num = @CT_Num AND CT_Type = 0 AND CT_Prospect = @CT_Prospect",
                                             r => new BOClient3(this, sageBase) { CT_Num = SageBase.Text(r, "CT_Num"), CT_Siret = SageBase.Text(r, "CT_Siret") },
                                             new SqlParameter("@CT_Num", (object)ctNum ?? ""),
                                             new SqlParameter("@CT_Prospect", (object)(prospect ? 1 : 0)))
                                     .FirstOrDefault();
                    if (client == null)
                        throw new COMException("Le compte " + ctNum + " n'existe pas.");
                    clients.Add(client);
                }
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
                sageBase.Execute("UPDATE dbo.F_COMPTET SET CT_Siret = @CT_Siret WHERE CT_Num = @CT_Num",
                                 new SqlParameter("@CT_Siret", client.CT_Siret),
                                 new SqlParameter("@CT_Num", client.CT_Num));
                if (!clients.Contains(client))
                    clients.Add(client);
            }
        }
    }
}
