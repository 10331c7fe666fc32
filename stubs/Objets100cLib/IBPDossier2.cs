// Stand-in for IBPDossier2 and the dossier factory (FactoryDossier) of Sage 100 Objets Métier (Objets100cLib)
using System;
using System.Data;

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

        // From the row of P_DOSSIER; an exercise left empty keeps DateTime.MinValue
        internal BPDossier(IDataRecord record)
        {
            for (int exercice = 1; exercice <= 5; exercice++)
            {
                debutExo[exercice] = SageBase.Date(record, "D_DebutExo0" + exercice);
                finExo[exercice] = SageBase.Date(record, "D_FinExo0" + exercice);
            }
        }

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
    /// Dossier parameters of the file: List holds the one dossier, at index 1, read from P_DOSSIER
    /// each time.
    /// </summary>
    public class BPDossierFactory
    {
        private readonly SageBase sageBase;

        internal BPDossierFactory(SageBase sageBase)
        {
            this.sageBase = sageBase;
        }

        public IBICollection List
        {
            get
            {
                return new IBICollection(sageBase.Select("SELECT TOP 1 D_DebutExo01, D_DebutExo02, D_DebutExo03, D_DebutExo04, D_DebutExo05, " +
                                                         "D_FinExo01, D_FinExo02, D_FinExo03, D_FinExo04, D_FinExo05 FROM dbo.P_DOSSIER",
                                                         r => (object)new BPDossier(r)));
            }
        }
    }
}
