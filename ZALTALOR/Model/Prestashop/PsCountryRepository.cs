/*
 * Looks up country rows by ISO code or by numeric id. Each method opens a fresh
 * DataClassesPrestashop context, so calling Exist and then Read makes two separate round trips.
 */
using LinqToDB;
using LinqToDB.Mapping;
using MySqlConnector;
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System;
using System.Linq;

namespace ZALTALOR.Model.Prestashop
{
    public class PsCountryRepository
    {
        public bool ExistIsoCode(string IsoCode)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
            {
                // Both sides are upper-cased, so "fr" and "FR" match the same row.
                return db.PsCountry.Any(Obj => Obj.IsoCode.ToUpper() == IsoCode.ToUpper());
            }
        }

        public PsCountry ReadIsoCode(string IsoCode)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
            {
                // Uses the same case-insensitive match as ExistIsoCode, and returns null when no
                // row has the code.
                return db.PsCountry.FirstOrDefault(Obj => Obj.IsoCode.ToUpper() == IsoCode.ToUpper());
            }
        }

        public bool Exist(uint Country)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
            {
                return db.PsCountry.Any(c => c.IDCountry == Country);
            }
        }

        public PsCountry Read(uint Country)
        {
            using (var db = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
            {
                // Returns null for an id with no row; Exist answers the same question without
                // loading the entity.
                return db.PsCountry.FirstOrDefault(c => c.IDCountry == Country);
            }
        }
    }
}
