// Stand-in for BSCPTAApplication100c, the accounting application of Sage 100 Objets Métier (Objets100cLib)
using System.Runtime.InteropServices;

namespace Objets100cLib
{
    /// <summary>
    /// An accounting file (.mae) opened through Objets Métier. The stand-in keeps its objects in
    /// memory: nothing is read from or written to the Sage database.
    /// </summary>
    public class BSCPTAApplication100c
    {
        private readonly BOClientFactory factoryClient = new BOClientFactory();
        private readonly BOClientFactory factoryProspect = new BOClientFactory();
        private readonly BPDossierFactory factoryDossier = new BPDossierFactory();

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

        // Opened by the commercial application that holds it, on the same file
        internal void OpenFrom(BSCIALApplication100c application)
        {
            Name = application.Name;
            Loggable.UserName = application.Loggable.UserName;
            Loggable.UserPwd = application.Loggable.UserPwd;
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
