/*
 * Reads and writes rows of the gardenia_invoice_history table in the PrestaShop MySQL database.
 * Each method opens its own DataClassesPrestashop context on a new MySqlConnection built from the
 * PRESTASHOPConnectionString setting, and disposes it before returning, so calls share no
 * connection or transaction. Add, Delete and Save catch every exception and log it. The query
 * methods and DeleteSelection let exceptions reach the caller.
 */
using LinqToDB.Data;
using ZALTALOR.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsGARDENIAInvoiceHistoryRepository
    {
        /// <summary>
        /// Built from Global.PsPrefix when the repository is created, and passed explicitly to the
        /// AddAndReturn, Remove and Save calls.
        /// </summary>
        private string TableName = $"{Global.PsPrefix}gardenia_invoice_history";

        public PsGardeniaInvoiceHistory Add(PsGardeniaInvoiceHistory Obj)
        {
            try
            {
                using (DataClassesPrestashop db = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    return db.AddAndReturn(Obj, TableName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.ToString());
                // A null result means the insert failed and was only logged, so callers must check
                // for it.
                return null;
            }
        }

        public void Delete(PsGardeniaInvoiceHistory Obj)
        {
            try
            {
                using (DataClassesPrestashop db = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    db.Remove(Obj, TableName);
                }
            }
            catch (Exception ex)
            {
                // A failed delete is only logged, and the caller cannot tell it apart from a
                // successful one.
                Log.WriteLog(ex.ToString());
            }
        }

        public void Save(PsGardeniaInvoiceHistory Obj)
        {
            try
            {
                using (DataClassesPrestashop db = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    db.Save(Obj, TableName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.ToString());
            }
        }

        public bool ExistFile(string file)
        {
            using (DataClassesPrestashop db = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Exact match on the File column, unlike ExistFilename, which checks FileName.
                return db.PsGardeniaInvoiceHistory.Any(ih => ih.File == file);
            }
        }

        public bool ExistFilename(string filename)
        {
            using (DataClassesPrestashop db = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Only this context's SQL text is logged, each statement prefixed with "SQL: ".
                db.OnTraceConnection = (LinqToDB.Data.TraceInfo tr) => Core.Log.WriteLog("SQL: " + tr.SqlText);


                return db.PsGardeniaInvoiceHistory.Any(ih => ih.FileName == filename);
            }
        }

        public PsGardeniaInvoiceHistory ReadFileName(string filename)
        {
            using (DataClassesPrestashop db = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                db.OnTraceConnection = (LinqToDB.Data.TraceInfo tr) => Core.Log.WriteLog("SQL: " + tr.SqlText);


                // Returns null when no row has this FileName.
                return db.PsGardeniaInvoiceHistory.FirstOrDefault(ih => ih.FileName == filename);
            }
        }

        public PsGardeniaInvoiceHistory ReadInvoiceNumber(string InvoiceNumber)
        {
            using (DataClassesPrestashop db = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Prefix match, so "F12" matches both "F123" and "F124". There is no ordering, so
                // any one matching row may come back, or null if none match.
                return db.PsGardeniaInvoiceHistory.FirstOrDefault(ih => ih.InvoiceNumber.StartsWith(InvoiceNumber));
            }
        }

        public List<PsGardeniaInvoiceHistory> ListCustomer(uint Customer)
        {
            using (DataClassesPrestashop db = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // ToList reads all the rows while the connection is still open, before the using
                // block disposes the context.
                return db.PsGardeniaInvoiceHistory.Where(ih => ih.IDCustomer == Customer).ToList();
            }
        }

        public List<PsGardeniaInvoiceHistory> List()
        {
            using (DataClassesPrestashop db = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return db.PsGardeniaInvoiceHistory.ToList();
            }
        }

        public void DeleteSelection(IEnumerable<PsGardeniaInvoiceHistory> list)
        {
            // Each row is removed through its own connection. Nothing is caught here, so an
            // exception stops the loop, leaving earlier rows removed and later ones in place.
            foreach (PsGardeniaInvoiceHistory price in list)
            {
                // The log line is written before the removal, so it appears even when the removal
                // then fails.
                Log.WriteLog("suppression du fichier " + price.InvoiceNumber);
                using (DataClassesPrestashop db = new DataClassesPrestashop(new MySqlConnector.MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    db.Remove(price, TableName);
                }
            }
        }
    }
}
