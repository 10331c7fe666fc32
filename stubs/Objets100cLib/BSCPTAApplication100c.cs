// Stand-in for BSCPTAApplication100c, the accounting application of Sage 100 Objets Métier (Objets100cLib)
using System.Runtime.InteropServices;

namespace Objets100cLib
{
    /// <summary>
    /// An accounting file (.mae) opened through Objets Métier. The stand-in reads and writes the
    /// Sage database of the commercial file that opens it.
    /// </summary>
    public class BSCPTAApplication100c
    {
        private BOClientFactory factoryClient;
        private BOClientFactory factoryProspect;
        private BPDossierFactory factoryDossier;

        public BSCPTAApplication100c()
        {
            Loggable = new Loggable();
        }

        // Path of the file to open
        public string Name { get; set; }
        public Loggable Loggable { get; private set; }
        public bool IsOpen { get; private set; }

        public BOClientFactory FactoryClient
        {
            get { CheckOpen(); return factoryClient; }
        }

        public BOClientFactory FactoryProspect
        {
            get { CheckOpen(); return factoryProspect; }
        }

        public BPDossierFactory FactoryDossier
        {
            get { CheckOpen(); return factoryDossier; }
        }

        // Opened by the commercial application that holds it, on the same file and database
        internal void OpenFrom(BSCIALApplication100c application, SageBase sageBase)
        {
            Name = application.Name;
            Loggable.UserName = application.Loggable.UserName;
            Loggable.UserPwd = application.Loggable.UserPwd;
            factoryClient = new BOClientFactory(sageBase, false);
            factoryProspect = new BOClientFactory(sageBase, true);
            factoryDossier = new BPDossierFactory(sageBase);
            IsOpen = true;
        }

        public void Close()
        {
            if (!IsOpen)
                throw new COMException("La base " + Name + " n'est pas ouverte.");
            IsOpen = false;
        }

        private void CheckOpen()
        {
            if (!IsOpen)
                throw new COMException("La base comptable n'est pas ouverte.");
        }
    }
}
