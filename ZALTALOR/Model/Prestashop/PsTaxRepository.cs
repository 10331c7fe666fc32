using System.Linq;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// These methods build the context directly from the connection string setting instead of
    /// calling DataClassesPrestashop.Create.
    /// </summary>
    public class PsTaxRepository
    {
        /// <summary>
        /// Existe t-il cette Taxe
        /// </summary>
        /// <param name="Taxe"></param>
        /// <returns></returns>
        public bool ExistTaxe(uint Taxe)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsTax.Any(Obj => Obj.IDTax == Taxe);
            }
        }

        /// <summary>
        /// Retourne les informations d'une Taxe
        /// </summary>
        /// <param name="Tax">Le numéro de la Taxe</param>
        /// <returns></returns>
        public PsTax ReadTax(uint Tax)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns null when no tax has this id.
                return datacontext.PsTax.FirstOrDefault(Obj => Obj.IDTax == Tax);
            }
        }
    }
}
