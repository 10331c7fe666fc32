// Stand-in for BSCIALApplication100c, the commercial application of Sage 100 Objets Métier (Objets100cLib)
using System.IO;
using System.Runtime.InteropServices;

namespace Objets100cLib
{
    /// <summary>
    /// A commercial file (.gcm), or a company database named by CompanyServer and
    /// CompanyDatabaseName, opened through Objets Métier, with the accounting application it works
    /// with. The stand-in reads and writes the Sage database behind it (see SageBase).
    /// </summary>
    public class BSCIALApplication100c
    {
        private BPIntituleFactory factoryExpedition;
        private BPIntituleFactory factoryConditionLivraison;

        public BSCIALApplication100c()
        {
            Loggable = new Loggable();
            CptaApplication = new BSCPTAApplication100c();
        }

        // Path of the file to open
        public string Name { get; set; }
        // SQL Server and database of a company opened without a .gcm file (Sage SPC)
        public string CompanyServer { get; set; }
        public string CompanyDatabaseName { get; set; }
        public Loggable Loggable { get; private set; }
        public bool IsOpen { get; private set; }
        public BSCPTAApplication100c CptaApplication { get; private set; }

        // Modes d'expédition (P_EXPEDITION)
        public BPIntituleFactory FactoryExpedition
        {
            get { CheckOpen(); return factoryExpedition; }
        }

        // Conditions de livraison (P_CONDLIVR)
        public BPIntituleFactory FactoryConditionLivraison
        {
            get { CheckOpen(); return factoryConditionLivraison; }
        }

        /// <summary>
        /// Opens the file given by Name, or the company database when CompanyDatabaseName is set,
        /// and with it the accounting application, unless that one was opened already.
        /// </summary>
        public void Open()
        {
            if (IsOpen)
                throw new COMException("La base " + Name + " est déjà ouverte.");
            if (string.IsNullOrEmpty(CompanyDatabaseName) && (string.IsNullOrEmpty(Name) || !File.Exists(Name)))
                throw new COMException("Le fichier " + Name + " est introuvable.");
            SageBase sageBase = string.IsNullOrEmpty(CompanyDatabaseName) ? new SageBase(Name) : new SageBase(CompanyServer, CompanyDatabaseName);
            factoryExpedition = new BPIntituleFactory(sageBase, "P_EXPEDITION", "E_Intitule");
            factoryConditionLivraison = new BPIntituleFactory(sageBase, "P_CONDLIVR", "C_Intitule");
            IsOpen = true;
            if (!CptaApplication.IsOpen)
                CptaApplication.OpenFrom(this, sageBase);
        }

        public void Close()
        {
            if (!IsOpen)
                throw new COMException("La base " + Name + " n'est pas ouverte.");
            if (CptaApplication.IsOpen)
                CptaApplication.Close();
            IsOpen = false;
        }

        private void CheckOpen()
        {
            if (!IsOpen)
                throw new COMException("La base commerciale n'est pas ouverte.");
        }
    }
}
