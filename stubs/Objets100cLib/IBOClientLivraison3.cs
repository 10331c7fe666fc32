// Stand-in for IBOClientLivraison3 and its factory (IBOClient3.FactoryClientLivraison) of Sage 100 Objets Métier (Objets100cLib); read from and written to the Sage database
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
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
        // Row of F_LIVRAISON, 0 until the address is first written
        internal int cbMarq;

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
    /// The delivery addresses of one account: those of F_LIVRAISON, read on first use, and those
    /// written since. Write inserts a new address into F_LIVRAISON and updates one already there.
    /// </summary>
    public class BOClientLivraisonFactory
    {
        private readonly IBOClient3 client;
        private readonly SageBase sageBase;
        private readonly object verrou = new object();
        private List<BOClientLivraison3> livraisons;

        internal BOClientLivraisonFactory(IBOClient3 client, SageBase sageBase)
        {
            this.client = client;
            this.sageBase = sageBase;
        }

        // The addresses of the account in Sage and those written so far
        public IBICollection List
        {
            get
            {
                lock (verrou)
                {
                    return new IBICollection(Livraisons().Cast<object>());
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
            lock (verrou)
            {
                List<BOClientLivraison3> livraisons = Livraisons();
                if (livraisons.Exists(l => l != livraison && string.Equals(l.LI_Intitule, livraison.LI_Intitule, StringComparison.OrdinalIgnoreCase)))
                    throw new COMException("L'adresse de livraison " + livraison.LI_Intitule + " existe déjà pour le compte " + client.CT_Num + ".");
                List<SqlParameter> parametres = new List<SqlParameter>
                {
                    new SqlParameter("@LI_Intitule", livraison.LI_Intitule),
                    new SqlParameter("@LI_Contact", livraison.LI_Contact),
                    new SqlParameter("@LI_Adresse", livraison.Adresse.Adresse),
                    new SqlParameter("@LI_Complement", livraison.Adresse.Complement),
                    new SqlParameter("@LI_CodePostal", livraison.Adresse.CodePostal),
                    new SqlParameter("@LI_Ville", livraison.Adresse.Ville),
                    new SqlParameter("@LI_Pays", livraison.Adresse.Pays),
                    new SqlParameter("@LI_Telephone", livraison.Telecom.Telephone),
                    new SqlParameter("@LI_Telecopie", livraison.Telecom.Telecopie),
                    new SqlParameter("@LI_EMail", livraison.Telecom.EMail)
                };
                if (livraison.cbMarq == 0)
                {
                    // LI_No follows the highest of the table; Sage numbers cbMarq
                    parametres.Add(new SqlParameter("@CT_Num", client.CT_Num));
                    parametres.Add(new SqlParameter("@N_Expedition", (livraison.Expedition as BPIntitule)?.Indice ?? DBNull.Value));
                    parametres.Add(new SqlParameter("@N_Condition", (livraison.ConditionLivraison as BPIntitule)?.Indice ?? DBNull.Value));
                    livraison.cbMarq = (int)sageBase.Execute("INSERT INTO dbo.F_LIVRAISON (CT_Num, LI_No, LI_Intitule, LI_Contact, LI_Adresse, LI_Complement, LI_CodePostal, LI_Ville, LI_Pays, " +
                                                             "LI_Telephone, LI_Telecopie, LI_EMail, N_Expedition, N_Condition) " +
                                                             "SELECT @CT_Num, ISNULL(MAX(LI_No), 0) + 1, @LI_Intitule, @LI_Contact, @LI_Adresse, @LI_Complement, @LI_CodePostal, @LI_Ville, @LI_Pays, " +
                                                             "@LI_Telephone, @LI_Telecopie, @LI_EMail, @N_Expedition, @N_Condition FROM dbo.F_LIVRAISON; " +
                                                             "SELECT CAST(SCOPE_IDENTITY() AS int)",
                                                             parametres.ToArray());
                }
                else
                {
                    parametres.Add(new SqlParameter("@cbMarq", livraison.cbMarq));
                    // Unlike Sage, whose Write saves every property of the address, this stub's
                    // update leaves N_Expedition and N_Condition as they were at insertion, so
                    // later changes to Expedition or ConditionLivraison are not stored.
                    sageBase.Execute("UPDATE dbo.F_LIVRAISON SET LI_Intitule = @LI_Intitule, LI_Contact = @LI_Contact, LI_Adresse = @LI_Adresse, LI_Complement = @LI_Complement, " +
                                     "LI_CodePostal = @LI_CodePostal, LI_Ville = @LI_Ville, LI_Pays = @LI_Pays, LI_Telephone = @LI_Telephone, " +
                                     "LI_Telecopie = @LI_Telecopie, LI_EMail = @LI_EMail WHERE cbMarq = @cbMarq",
                                     parametres.ToArray());
                }
                if (!livraisons.Contains(livraison))
                    livraisons.Add(livraison);
            }
        }

        // Reads the account's addresses from Sage the first time
        private List<BOClientLivraison3> Livraisons()
        {
            if (livraisons == null)
            {
                livraisons = sageBase.Select("SELECT L.cbMarq, L.LI_Intitule, L.LI_Contact, L.LI_Adresse, L.LI_Complement, L.LI_CodePostal, L.LI_Ville, L.LI_Pays, " +
                                             "L.LI_Telephone, L.LI_Telecopie, L.LI_EMail FROM dbo.F_LIVRAISON L " +
                                             "WHERE L.CT_Num = @CT_Num ORDER BY L.LI_No",
                                             Construct,
                                             new SqlParameter("@CT_Num", client.CT_Num));
            }
            return livraisons;
        }

        private BOClientLivraison3 Construct(IDataRecord record)
        {
            BOClientLivraison3 livraison = new BOClientLivraison3(this, client);
            livraison.cbMarq = record.GetInt32(record.GetOrdinal("cbMarq"));
            livraison.LI_Intitule = SageBase.Text(record, "LI_Intitule");
            livraison.LI_Contact = SageBase.Text(record, "LI_Contact");
            livraison.Adresse.Adresse = SageBase.Text(record, "LI_Adresse");
            livraison.Adresse.Complement = SageBase.Text(record, "LI_Complement");
            livraison.Adresse.CodePostal = SageBase.Text(record, "LI_CodePostal");
            livraison.Adresse.Ville = SageBase.Text(record, "LI_Ville");
            livraison.Adresse.Pays = SageBase.Text(record, "LI_Pays");
            livraison.Telecom.Telephone = SageBase.Text(record, "LI_Telephone");
            livraison.Telecom.Telecopie = SageBase.Text(record, "LI_Telecopie");
            livraison.Telecom.EMail = SageBase.Text(record, "LI_EMail");
            return livraison;
        }
    }
}
