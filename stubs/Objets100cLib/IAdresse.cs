// Stand-in for the address (IAdresse) and telecom (ITelecom) parts of Sage 100 Objets Métier objects (Objets100cLib)
namespace Objets100cLib
{
    /// <summary>
    /// Objets Métier's IAdresse also has CodeRegion, which this stub leaves out.
    /// </summary>
    public interface IAdresse
    {
        string Adresse { get; set; }
        string Complement { get; set; }
        string CodePostal { get; set; }
        string Ville { get; set; }
        string Pays { get; set; }
    }

    /// <summary>
    /// Objets Métier's ITelecom also has Portable and Site, which this stub leaves out.
    /// </summary>
    public interface ITelecom
    {
        string Telephone { get; set; }
        string Telecopie { get; set; }
        string EMail { get; set; }
    }

    internal class Adresse : IAdresse
    {
        internal Adresse()
        {
            SetDefaults();
        }

        string IAdresse.Adresse { get; set; }
        public string Complement { get; set; }
        public string CodePostal { get; set; }
        public string Ville { get; set; }
        public string Pays { get; set; }

        // Unset text fields are empty, as in Sage
        internal void SetDefaults()
        {
            IAdresse adresse = this;
            adresse.Adresse = adresse.Adresse ?? "";
            Complement = Complement ?? "";
            CodePostal = CodePostal ?? "";
            Ville = Ville ?? "";
            Pays = Pays ?? "";
        }
    }

    internal class Telecom : ITelecom
    {
        internal Telecom()
        {
            SetDefaults();
        }

        public string Telephone { get; set; }
        public string Telecopie { get; set; }
        public string EMail { get; set; }

        internal void SetDefaults()
        {
            Telephone = Telephone ?? "";
            Telecopie = Telecopie ?? "";
            EMail = EMail ?? "";
        }
    }
}
