// Stand-in for IBPDossier2 and the dossier factory (FactoryDossier) of Sage 100 Objets Métier (Objets100cLib)
using System;

namespace Objets100cLib
{
    /// <summary>
    /// The dossier of an accounting file: its five exercises, numbered 1 to 5.
    /// </summary>
    public interface IBPDossier2
    {
        // Start date of exercise n (D_DebutExo)
        DateTime this[int exercice] { get; }
        // End dates, indexed by exercise number
        DateTime[] D_FinExo { get; }
        DateTime get_D_FinExo(int exercice);
    }

    internal class BPDossier : IBPDossier2
    {
        // Index 0 is unused, so that exercise n is at index n
        private readonly DateTime[] debutExo = new DateTime[6];
        private readonly DateTime[] finExo = new DateTime[6];

        public DateTime this[int exercice]
        {
            get { return debutExo[exercice]; }
        }

        public DateTime[] D_FinExo
        {
            get { return finExo; }
        }

        public DateTime get_D_FinExo(int exercice)
        {
            return finExo[exercice];
        }
    }

    /// <summary>
    /// Dossier parameters of the file: List holds the one dossier, at index 1.
    /// </summary>
    public class BPDossierFactory
    {
        private readonly BPDossier dossier = new BPDossier();

        public IBICollection List
        {
            get { return new IBICollection(new object[] { dossier }); }
        }
    }
}
