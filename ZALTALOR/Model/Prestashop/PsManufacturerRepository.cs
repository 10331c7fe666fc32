using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsManufacturerRepository
    {
        private string TableName = Global.PsPrefix + "manufacturer";
        private string TableNameShop = Global.PsPrefix + "manufacturer_shop";

        public bool ExistId(int Manufacturer)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsManufacturer.Any(Obj => Obj.IDManufacturer == (uint)Manufacturer);
            }
        }

        public bool Exist(string Name)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsManufacturer.Any(Obj => Obj.Name == Name);
            }
        }

        /// <summary>
        /// Returns the first manufacturer with this name, or null.
        /// </summary>
        public PsManufacturer Read(string Name)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsManufacturer.FirstOrDefault(Obj => Obj.Name == Name);
            }
        }

        /// <summary>
        /// Ajoute la marque et la rattache à la boutique. Returns the manufacturer with its new
        /// id, or null when the insert failed (the shop row is then not written).
        /// </summary>
        public PsManufacturer Add(PsManufacturer Obj, uint IDShop)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                Obj = datacontext.AddAndReturn(Obj, TableName);
                if (Obj != null)
                {
                    datacontext.Add(new PsManufacturerShop { IDManufacturer = Obj.IDManufacturer, IDShop = IDShop }, TableNameShop);
                }
                return Obj;
            }
        }
    }
}
