using MySqlConnector;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// This repository works on shipment rows. Every call uses a short-lived connection that is
    /// disposed on return.
    /// </summary>
    public class PsShipmentRepository
    {
        /// <summary>
        /// The prefix is read once, when the repository is constructed.
        /// </summary>
        private string TableName = Global.PsPrefix + "shipment";

        public PsShipment Add(PsShipment Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return (db.AddAndReturn(Obj, TableName));
        }

        public void Save(PsShipment Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                db.Save(Obj, TableName);
        }

        public void Delete(PsShipment Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                db.Remove(Obj, TableName);
        }

        public List<PsShipment> List()
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsShipment.ToList();
        }

        /// <summary>
        /// An order with no shipments gives an empty list, not null.
        /// </summary>
        public List<PsShipment> ListByOrder(int idOrder)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsShipment.Where(s => s.IDOrder == idOrder).ToList();
        }

        /// <summary>
        /// This returns null when no shipment has that id.
        /// </summary>
        public PsShipment Read(int idShipment)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsShipment.FirstOrDefault(s => s.IDShipment == idShipment);
        }

        /// <summary>
        /// This is true only for two or more shipments, and zero or one gives false. The count runs
        /// in the database, so no rows are loaded.
        /// </summary>
        public bool HasMultipleShipments(int idOrder)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsShipment.Count(s => s.IDOrder == idOrder) > 1;
        }
    }
}
