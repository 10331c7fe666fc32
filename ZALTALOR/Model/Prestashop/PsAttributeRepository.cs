/*
 * Reads and writes attribute rows in the Prestashop database, with each method opening its own
 * data context from the configured connection string, so calls share no state. Add inserts an
 * attribute, then links it to each shop from PsShop.List that lacks a link, checking every shop
 * through ExistInShop. NextPosition works out the position after the current highest one with a
 * direct SQL query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;
using ZALTALOR.Properties;

namespace ZALTALOR.Model.Prestashop;

public class PsAttributeRepository
{
    /// <summary>
    /// Both names carry the configured table prefix and are passed to AddAndReturn when inserting.
    /// </summary>
    private readonly string TableName = Global.PsPrefix + "attribute";
    private readonly string TableNameShop = Global.PsPrefix + "attribute_shop";

    /// <summary>
    /// Opens a separate context for each check, so every shop in Add costs its own query.
    /// </summary>
    private bool ExistInShop(uint IDAttribute, uint IDShop)
    {
        using var context = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString));
        return context.PsAttributeShop.FirstOrDefault(result => result.IDShop == IDShop && result.IDAttribute == IDAttribute) != null;
    }

    public PsAttribute Add(PsAttribute Obj, uint IDShop)
    {
        using var context = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString));
        // The returned object replaces Obj, so the attribute id used for the shop links comes from
        // the inserted row.
        Obj = context.AddAndReturn(Obj, TableName);
        foreach (var psShop in PsShop.List())
            if (!ExistInShop(Obj.IDAttribute, psShop.IdShop))
                context.AddAndReturn(new PsAttributeShop
                {
                    IDAttribute = Obj.IDAttribute,
                    IDShop = psShop.IdShop
                }, TableNameShop);

        return Obj;
    }

    public List<PsAttribute> List(uint IDAttributeGroup)
    {
        using var context = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString));
        return context.PsAttribute.Where(Table => Table.IDAttributeGroup == IDAttributeGroup).ToList();
    }

    public bool Exist(uint Attribute)
    {
        using var context = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString));
        return context.PsAttribute.Any(a => a.IDAttribute == Attribute);
    }

    public PsAttribute Read(uint Attribute)
    {
        using var context = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString));
        // First throws when no attribute has this id; Exist can test for it beforehand.
        return context.PsAttribute.First(a => a.IDAttribute == Attribute);
    }

    public uint NextPosition()
    {
        using (var context = new DataClassesPrestashop(new MySqlConnection(Settings.Default.PRESTASHOPConnectionString)))
        {
            // An empty table returns 1 without running the MAX query.
            if (context.PsAttribute.Any())
            {
                var position = 1;
                using (var conn = new MySqlConnection(Settings.Default.PRESTASHOPConnectionString))
                {
                    conn.Open();
                    using var cmd = new MySqlCommand(
                        string.Format("SELECT MAX(position) FROM " + Global.PsPrefix + "attribute"), conn);
                    var r = cmd.ExecuteReader();
                    r.Read();
                    // MAX is NULL when every position is NULL; otherwise a highest position of 4
                    // gives 5.
                    if (!r.IsDBNull(0))
                        position = r.GetInt32(0) + 1;
                    else
                        position = 1;
                    r.Close();
                }

                return (uint)position;
            }

            return 1;
        }
    }
}
