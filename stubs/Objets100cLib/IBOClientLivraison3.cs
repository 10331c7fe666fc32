// Stand-in for IBOClientLivraison3 and its factory (IBOClient3.FactoryClientLivraison) of Sage 100 Objets Métier (Objets100cLib)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Objets100cLib
{
    /// <summary>
    /// A delivery address of a customer account.
    /// </summary>
    public interface IBOClientLivraison3
    {
        string LI_Intitule { get; set; }
        string LI_Contact { get; set; }
        IAdresse Adresse { get; }
        ITelecom Telecom { get; }
        IBOClient3 Client { get; }
        // Mode d'expédition and condition de livraison, read from the application's factories
        object Expedition { get; set; }
        object ConditionLivraison { get; set; }
        void Write();
        void WriteDefault();
    }

    internal class BOClientLivraison3 : IBOClientLivraison3
    {
        private readonly BOClientLivraisonFactory factory;

        internal BOClientLivraison3(BOClientLivraisonFactory factory, IBOClient3 client)
        {
            this.factory = factory;
            Client = client;
            LI_Intitule = "";
            LI_Contact = "";
            Adresse = new Adresse();
            Telecom = new Telecom();
        }

        public string LI_Intitule { get; set; }
        public string LI_Contact { get; set; }
        public IAdresse Adresse { get; private set; }
        public ITelecom Telecom { get; private set; }
        public IBOClient3 Client { get; private set; }
        public object Expedition { get; set; }
        public object ConditionLivraison { get; set; }

        public void Write()
        {
            factory.Store(this);
        }

        /// <summary>
        /// Write after giving the fields left unset their default value (empty text).
        /// </summary>
        public void WriteDefault()
        {
            LI_Intitule = LI_Intitule ?? "";
            LI_Contact = LI_Contact ?? "";
            ((Adresse)Adresse).SetDefaults();
            ((Telecom)Telecom).SetDefaults();
            Write();
        }
    }

    /// <summary>
    /// The delivery addresses of one account, kept in memory by the stand-in.
    /// </summary>
    public class BOClientLivraisonFactory
    {
        private readonly IBOClient3 client;
        private readonly List<BOClientLivraison3> livraisons = new List<BOClientLivraison3>();

        internal BOClientLivraisonFactory(IBOClient3 client)
        {
            this.client = client;
        }

        // The addresses written so far
        public IBICollection List
        {
            get
            {
                lock (livraisons)
                {
                    return new IBICollection(livraisons.Cast<object>());
                }
            }
        }

        /// <summary>
        /// A new address of the account. It joins List only once written.
        /// </summary>
        public object Create()
        {
            return new BOClientLivraison3(this, client);
        }

        internal void Store(BOClientLivraison3 livraison)
        {
            if (string.IsNullOrEmpty(livraison.LI_Intitule))
                throw new COMException("L'intitulé de l'adresse de livraison doit être renseigné.");
            lock (livraisons)
            {
                if (livraisons.Exists(l => l != livraison && string.Equals(l.LI_Intitule, livraison.LI_Intitule, StringComparison.OrdinalIgnoreCase)))
                    throw new COMException("L'adresse de livraison " + livraison.LI_Intitule + " existe déjà pour le compte " + client.CT_Num + ".");
                if (!livraisons.Contains(livraison))
                    livraisons.Add(livraison);
            }
        }
    }
}
