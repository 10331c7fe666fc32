using MySqlConnector;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// This repository holds the links between shipments and order lines. Each call opens and
    /// disposes its own connection.
    /// </summary>
    public class PsShipmentProductRepository
    {
        /// <summary>
        /// The table name carries the shop prefix, like the other repositories.
        /// </summary>
        private string TableName = Global.PsPrefix + "shipment_product";

        public PsShipmentProduct Add(PsShipmentProduct Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return (db.AddAndReturn(Obj, TableName));
        }

        public void Save(PsShipmentProduct Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                db.Save(Obj, TableName);
        }

        public void Delete(PsShipmentProduct Obj)
        {
            // Keeping the Using here as this is a data write and should be closed and written to the DB
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                db.Remove(Obj, TableName);
        }

        public List<PsShipmentProduct> List()
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsShipmentProduct.ToList();
        }

        /// <summary>
        /// This returns the product rows of one shipment. An unknown or empty shipment gives an
        /// empty list.
        /// </summary>
        public List<PsShipmentProduct> ListByShipment(int idShipment)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsShipmentProduct.Where(sp => sp.IDShipment == idShipment).ToList();
        }

        /// <summary>
        /// This returns the rows for one order line across all shipments, or an empty list when the
        /// line was never shipped.
        /// </summary>
        public List<PsShipmentProduct> ListByOrderDetail(int idOrderDetail)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
                return db.PsShipmentProduct.Where(sp => sp.IDOrderDetail == idOrderDetail).ToList();
        }
    }
}
