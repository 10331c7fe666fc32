/*
 * Repository classes that update, delete and query rows of the prefixed specific_price table, plus
 * small readers for a few other shop tables, all through MySqlConnector. Each method that reaches
 * the database builds a new connection from the configured connection string, so no connection or
 * transaction is shared between calls. When the ArticleFiltreDatePrixPrestashop option is on, most
 * specific_price updates and deletes only touch rows whose from and to bounds are both at or below
 * a fixed cutoff timestamp. The specific_price methods that run their own MySqlCommand log
 * failures instead of rethrowing them.
 */
using ZALTALOR.Core;
using ZALTALOR.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySqlConnector;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Keeps no state but the table name, so one instance can serve any number of products; the
    /// hand-written queries read the prefix and the filter option anew on each call.
    /// </summary>
    public class PsSpecificPriceRepository
    {
        /// <summary>
        /// Sets reduction_type on the single row chosen by id_specific_price and zeroes both of its
        /// date bounds in the same statement. A null ReductionType is escaped and written as an
        /// empty string. The statement goes through ExecuteCommand with no catch here, so an
        /// exception reaches the caller.
        /// </summary>
        public void SaveReductionTypeFromDateToDate(PsSpecificPrice Obj)
        {
            string Query = "update ignore " +   ZALTALOR.Core.Global.PsPrefix + "specific_price  set " +   ZALTALOR.Core.Global.PsPrefix +    "specific_price.reduction_type = '" + MySqlHelper.EscapeString(Obj.ReductionType ?? string.Empty) + "',  " +   ZALTALOR.Core.Global.PsPrefix + "specific_price.`from` = '0000-00-00 00:00:00',  " +   ZALTALOR.Core.Global.PsPrefix +    "specific_price.`to` = '0000-00-00 00:00:00'  where id_specific_price = " + Obj.IDSpecificPrice.ToString();
            // With the filter option on, a row with either bound after the cutoff is left
            // unchanged, keeping both its type and its dates.
            if (ZALTALOR.Core.Global.GetConfig().ArticleFiltreDatePrixPrestashop == true)
            {
                Query = Query + " and " +   ZALTALOR.Core.Global.PsPrefix + "specific_price.`from` <= '0001-01-01 00:00:00'  and " +   ZALTALOR.Core.Global.PsPrefix +   "specific_price.`to` <= '0001-01-01 00:00:00' ";
            }
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                x.ExecuteCommand(Query);
            }
        }

        /// <summary>
        /// Calls DateToDate up to ten times, pausing 100 ms after each exception it throws; the
        /// first call that returns sets the counter to zero and ends the loop. DateToDate catches
        /// the errors of its own update, so this loop only repeats on exceptions raised outside
        /// that catch, such as while the query is built.
        /// </summary>
        public void WriteDateToDate(PsProduct Obj)
        {
            int LimitIteration = 10;
            while (LimitIteration > 0)
            {
                try
                {
                    DateToDate(Obj);
                    LimitIteration = 0;
                }
                catch
                {
                    System.Threading.Thread.Sleep(100);
                    LimitIteration--;
                }
            }
        }
        /// <summary>
        /// Zeroes the from and to bounds of every row of one product, retrying the update on a
        /// fresh connection up to ten times. Example: if the first three attempts throw, there is a
        /// 100 ms pause after each and the fourth success ends the loop; if all ten throw, there
        /// are nine pauses, only the tenth exception is logged, and nothing is thrown to
        /// WriteDateToDate.
        /// </summary>
        private void DateToDate(PsProduct Obj)
        {
            int LimitIteration = 10;
            string Query = "update ignore " +  ZALTALOR.Core.Global.PsPrefix + "specific_price  set " +  ZALTALOR.Core.Global.PsPrefix +   "specific_price.`from` = '0000-00-00 00:00:00',  " +  ZALTALOR.Core.Global.PsPrefix +   "specific_price.`to` = '0000-00-00 00:00:00'  where id_product = " + Obj.IdProduct.ToString();
            if (ZALTALOR.Core.Global.GetConfig().ArticleFiltreDatePrixPrestashop == true)
            {
                // The filter keeps out the rows that CountDatedSpecificPrice would count, so only
                // the product's rows with both bounds at or below the cutoff are reset.
                Query = Query + " and " +  ZALTALOR.Core.Global.PsPrefix + "specific_price.`from` <= '0001-01-01 00:00:00'  and " +  ZALTALOR.Core.Global.PsPrefix + "specific_price.`to` <= '0001-01-01 00:00:00' ";
            }
            while (LimitIteration > 0)
            {
                try
                {
                    using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                    {
                        conn.Open();
                        using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                        // Reached only after ExecuteNonQuery returns, so a failed open or command
                        // always goes to the catch and counts as an attempt.
                        LimitIteration = 0;
                    }
                }
                catch(Exception e)
                {
                    // The attempt is counted first, so the last failure reaches the log below.
                    LimitIteration--;
                    if (LimitIteration > 0)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    else
                    {
                        ZALTALOR.Core.Log.WriteLog("PsSpecificPrice.DateToDate(id_product = " + Obj.IdProduct.ToString() + ") " + e.ToString(), false);
                    }
                }
            }
        }

        /// <summary>
        /// Resets date bounds across the whole table in three separate updates, each with its own
        /// connection and its own log entry, so a failure in one does not stop the next. The outer
        /// empty catches only take exceptions thrown while a query is built, since the inner
        /// catches already take those of the database call.
        /// </summary>
        public void WriteAllDateToDate()
        {
            try
            {      
                string Query = "update ignore " +  ZALTALOR.Core.Global.PsPrefix + "specific_price  set " +  ZALTALOR.Core.Global.PsPrefix +   "specific_price.`from` = '0000-00-00 00:00:00',  " +  ZALTALOR.Core.Global.PsPrefix +   "specific_price.`to` = '0000-00-00 00:00:00' ";
                if (ZALTALOR.Core.Global.GetConfig().ArticleFiltreDatePrixPrestashop == true)
                {
                    // With the filter, this first pass only touches rows whose two bounds are both
                    // at or below the cutoff. Example: a row with from below the cutoff and to
                    // above it is skipped here, has its from reset by the second pass, and is
                    // skipped again by the third.
                    Query = Query + " where " +  ZALTALOR.Core.Global.PsPrefix + "specific_price.`from` <= '0001-01-01 00:00:00'  and " +  ZALTALOR.Core.Global.PsPrefix + "specific_price.`to` <= '0001-01-01 00:00:00' ";
                }
                try
                {
                    using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                    {
                        conn.Open();
                        using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }          
                }
                catch (Exception e)
                {
                    ZALTALOR.Core.Log.WriteLog("PsSpecificPrice.WriteAllDateToDate() " + e.ToString(),false);
                }
            }catch{ }

            try
            {
                // The second pass resets from alone, so rows where only the from bound is at or
                // below the cutoff are covered; without the filter it writes the same value the
                // first pass already wrote.
                string Query = "update ignore " +  ZALTALOR.Core.Global.PsPrefix + "specific_price  set " +  ZALTALOR.Core.Global.PsPrefix +   "specific_price.`from` = '0000-00-00 00:00:00' ";
                if (ZALTALOR.Core.Global.GetConfig().ArticleFiltreDatePrixPrestashop == true)
                {
                    Query = Query + " where " +  ZALTALOR.Core.Global.PsPrefix + "specific_price.`from` <= '0001-01-01 00:00:00' ";
                }
                try
                {
                    using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                    {
                        conn.Open();
                        using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }          
                }
                catch (Exception e)
                {
                    ZALTALOR.Core.Log.WriteLog("PsSpecificPrice.WriteAllDateToDate() " + e.ToString(), false);
                }
            }catch{ }

            try
            {
                // The third pass does the same for the to bound alone, covering rows where only to
                // is at or below the cutoff.
                string Query = "update ignore " +  ZALTALOR.Core.Global.PsPrefix + "specific_price  set " +  ZALTALOR.Core.Global.PsPrefix +   "specific_price.`to` = '0000-00-00 00:00:00' ";
                if (ZALTALOR.Core.Global.GetConfig().ArticleFiltreDatePrixPrestashop == true)
                {
                    Query = Query + " where " +  ZALTALOR.Core.Global.PsPrefix + "specific_price.`to` <= '0001-01-01 00:00:00' ";
                }
                try
                {
                    using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                    {
                        conn.Open();
                        using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception e)
                {
                    ZALTALOR.Core.Log.WriteLog("PsSpecificPrice.WriteAllDateToDate() " + e.ToString(), false);
                }
            } catch{ }
        }

        /// <summary>
        /// Same retry shape as WriteDateToDate around RewriteReductionType: up to ten calls, 100 ms
        /// apart, repeated only while that method throws.
        /// </summary>
        public void WriteReductionType(PsProduct Obj)
        {
            int LimitIteration = 10;
            while (LimitIteration > 0)
            {
                try
                {
                    RewriteReductionType(Obj);
                    LimitIteration = 0;
                }
                catch
                {
                    System.Threading.Thread.Sleep(100);
                    LimitIteration--;
                }
            }
        }
        /// <summary>
        /// Sets reduction_type to 'percentage' on every row of the product whose reduction is not
        /// zero; rows with a zero reduction keep their type. The update runs on a fresh connection
        /// up to ten times with the same counting as DateToDate, and the final exception is logged
        /// instead of thrown.
        /// </summary>
        public void RewriteReductionType(PsProduct Obj)
        {
            int LimitIteration = 10;
            string Query = "update ignore " +  ZALTALOR.Core.Global.PsPrefix + "specific_price  set " +  ZALTALOR.Core.Global.PsPrefix +   "specific_price.reduction_type = 'percentage'  where id_product = " + Obj.IdProduct.ToString() + " and reduction <> 0 ";
            if (ZALTALOR.Core.Global.GetConfig().ArticleFiltreDatePrixPrestashop == true)
            {
                Query = Query + " and " +  ZALTALOR.Core.Global.PsPrefix + "specific_price.`from` <= '0001-01-01 00:00:00'  and " +  ZALTALOR.Core.Global.PsPrefix + "specific_price.`to` <= '0001-01-01 00:00:00' ";
            }
            while (LimitIteration > 0)
            {
                try
                {
                    using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                    {
                        conn.Open();
                        using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                        LimitIteration = 0;
                    }
                }
                catch (Exception e)
                {
                    // The attempt is counted first, so the last failure reaches the log below.
                    LimitIteration--;
                    if (LimitIteration > 0)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    else
                    {
                        ZALTALOR.Core.Log.WriteLog("PsSpecificPrice.ReductionType() " + e.ToString(), false);
                    }
                }
            }
        }
        /// <summary>
        /// Builds the same update as RewriteReductionType but runs it once through ExecuteCommand,
        /// with no retry and no catch here, so exceptions reach the caller.
        /// </summary>
        public void ReductionType(PsProduct Obj)
        {
            string Query = "update ignore " +  ZALTALOR.Core.Global.PsPrefix + "specific_price  set " +  ZALTALOR.Core.Global.PsPrefix +   "specific_price.reduction_type = 'percentage'  where id_product = " + Obj.IdProduct.ToString() + " and reduction <> 0 ";
            if (ZALTALOR.Core.Global.GetConfig().ArticleFiltreDatePrixPrestashop == true)
            {
                Query = Query + " and " +  ZALTALOR.Core.Global.PsPrefix + "specific_price.from <= '0001-01-01 00:00:00'  and " +  ZALTALOR.Core.Global.PsPrefix + "specific_price.to <= '0001-01-01 00:00:00' ";
            }
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                x.ExecuteCommand(Query);
            }
        }

        /// <summary>
        /// Counts the product's rows where either bound lies after the cutoff, the opposite test of
        /// the filter used by the updates and deletes. Returns -1 when the query fails, so a caller
        /// must not treat a negative result as a count; 0 means the product has no such rows.
        /// </summary>
        public int CountDatedSpecificPrice(uint Product)
        {
            string Query = "select count(*) from "+ ZALTALOR.Core.Global.PsPrefix + "specific_price where id_product = "+ Product .ToString() + " and ("+ ZALTALOR.Core.Global.PsPrefix + "specific_price.`from` > '0001-01-01 00:00:00'  or "+ ZALTALOR.Core.Global.PsPrefix + "specific_price.`to` > '0001-01-01 00:00:00') ";
            try
            {
                using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                {
                    conn.Open();
                    using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                    {
                        // MySQL returns COUNT as a 64-bit value, hence the conversion to int.
                        return Convert.ToInt32(cmd.ExecuteScalar());
                    }
                }
            }
            catch(Exception e)
            {
                ZALTALOR.Core.Log.WriteLog("PsSpecificPriceRepository.CountDatedSpecificPrice(Product = " + Product.ToString() + ") " + e.ToString(), false);
                return -1 ;
            }
        }
        /// <summary>
        /// Deletes the product's rows, limited to the configured shop only when its id is above
        /// zero; with a shop id of 0, rows of every shop are deleted. With the filter option on,
        /// rows with a bound after the cutoff are kept. Errors are logged, not thrown.
        /// </summary>
        public void DeleteFromProduct(uint Product)
        {
            string Query = "delete from "+ ZALTALOR.Core.Global.PsPrefix + "specific_price where id_product = "+ Product .ToString();
            if (Settings.Default.PRESTASHOPIdShop > 0)
            {
                Query = Query + " and id_shop = "+ Settings .Default.PRESTASHOPIdShop.ToString();
            }

            if(ZALTALOR.Core.Global.GetConfig().ArticleFiltreDatePrixPrestashop == true)
            {
                Query = Query + " and "+ ZALTALOR.Core.Global.PsPrefix + "specific_price.`from` <= '0001-01-01 00:00:00'  and "+ ZALTALOR.Core.Global.PsPrefix + "specific_price.`to` <= '0001-01-01 00:00:00' ";
            }
            try
            {
                using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                {
                    conn.Open();
                    using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                ZALTALOR.Core.Log.WriteLog("PsSpecificPrice.DeleteFromProduct(Product = " + Product.ToString() + ") " + e.ToString(), false);
            }
        }
        /// <summary>
        /// Same as DeleteFromProduct but also limited to one id_product_attribute value; passing 0
        /// matches only rows stored with attribute 0.
        /// </summary>
        public void DeleteFromProductAttribute(uint Product, int ProductAttribute)
        {
            string Query = "delete from "+ ZALTALOR.Core.Global.PsPrefix + "specific_price where id_product = "+ Product .ToString()+ " and id_product_attribute = "+ ProductAttribute .ToString();
            if (Settings.Default.PRESTASHOPIdShop > 0)
            {
                Query = Query + " and id_shop = "+ Settings .Default.PRESTASHOPIdShop.ToString();
            }

            if(ZALTALOR.Core.Global.GetConfig().ArticleFiltreDatePrixPrestashop == true)
            {
                Query = Query + " and "+ ZALTALOR.Core.Global.PsPrefix + "specific_price.`from` <= '0001-01-01 00:00:00'  and "+ ZALTALOR.Core.Global.PsPrefix + "specific_price.`to` <= '0001-01-01 00:00:00' ";
            }
            try
            {
                using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                {
                    conn.Open();
                    using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                ZALTALOR.Core.Log.WriteLog("PsSpecificPrice.DeleteFromProductAttribute(Product = " + Product.ToString() + ", ProductAttribute =" + ProductAttribute.ToString() + ") " + e.ToString(), false);
            }
        }

        /// <summary>
        /// Supprime les prix spécifiques du produit. Each non-empty array limits the delete to rows
        /// whose price, variant, group, customer or country is in it; empty arrays limit nothing.
        /// Unless AllShops is set, the configured shop and date filter apply as in DeleteFromProduct.
        /// Errors are logged and not rethrown.
        /// </summary>
        public void DeleteSpecificPrice(PsProduct Product, ZALTALOR.Model.Sage.F_ARTICLE F_ARTICLE, decimal[] Prices, uint[] ProductAttributes, uint[] Groups, uint[] Customers, uint[] Countries, bool AllShops)
        {
            // One list collects every parameter; each InList call appends its own entries, and the
            // whole list is attached to the command just before it runs.
            List<MySqlParameter> Parameters = new List<MySqlParameter>();
            string Query = "delete from " + ZALTALOR.Core.Global.PsPrefix + "specific_price where id_product = @id_product";
            Parameters.Add(new MySqlParameter("@id_product", Product.IdProduct));
            // Example: Prices {10.5, 12} appends " and price in (@price0, @price1)" with two
            // parameters, while a null or empty ProductAttributes appends nothing, so
            // id_product_attribute is not restricted.
            Query += InList("price", Prices, Parameters);
            Query += InList("id_product_attribute", ProductAttributes, Parameters);
            Query += InList("id_group", Groups, Parameters);
            Query += InList("id_customer", Customers, Parameters);
            Query += InList("id_country", Countries, Parameters);
            if (!AllShops)
            {
                if (Settings.Default.PRESTASHOPIdShop > 0)
                {
                    Query += " and id_shop = @id_shop";
                    Parameters.Add(new MySqlParameter("@id_shop", Settings.Default.PRESTASHOPIdShop));
                }
                if (ZALTALOR.Core.Global.GetConfig().ArticleFiltreDatePrixPrestashop == true)
                {
                    Query += " and " + ZALTALOR.Core.Global.PsPrefix + "specific_price.`from` <= '0001-01-01 00:00:00'  and " + ZALTALOR.Core.Global.PsPrefix + "specific_price.`to` <= '0001-01-01 00:00:00' ";
                }
            }
            try
            {
                using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                {
                    conn.Open();
                    using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                    {
                        cmd.Parameters.AddRange(Parameters.ToArray());
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                // F_ARTICLE is used only in this log text; a null article logs an empty reference.
                ZALTALOR.Core.Log.WriteLog("PsSpecificPrice.DeleteSpecificPrice(Product = " + Product.IdProduct.ToString() + ", AR_Ref = " + (F_ARTICLE != null ? F_ARTICLE.AR_Ref : string.Empty) + ") " + e.ToString(), false);
            }
        }

        /// <summary>
        /// " and column in (@column0, @column1, ...)" with one parameter per value, or an empty
        /// string for an empty or null array.
        /// </summary>
        private static string InList<T>(string Column, T[] Values, List<MySqlParameter> Parameters)
        {
            if (Values == null || Values.Length == 0)
                return string.Empty;
            List<string> Names = new List<string>();
            for (int i = 0; i < Values.Length; i++)
            {
                // Names combine the column and the index, e.g. @id_group0 and @id_group1, so lists
                // on different columns in one query never share a parameter name.
                string Name = "@" + Column + i.ToString();
                Names.Add(Name);
                Parameters.Add(new MySqlParameter(Name, Values[i]));
            }
            return " and " + Column + " in (" + string.Join(", ", Names) + ")";
        }

        /// <summary>
        /// Returns true when at least one row matches the object on ten columns: quantity
        /// threshold, cart, country, customer, group, product, attribute, shop, shop group and
        /// rule. Currency and the from and to bounds are not compared, so a row differing only
        /// there still counts as existing. A failed query is logged and returns false, the same
        /// result as no match.
        /// </summary>
        public bool Exist(PsSpecificPrice Obj)
        {
            string Query = string.Format(@"SELECT * FROM {0}specific_price WHERE
                                from_quantity = {1}
                              AND id_cart = {2}
                              AND id_country = {3}
                              AND id_customer = {4}
                              AND id_group = {5}
                              AND id_product = {6}
                              AND id_product_attribute = {7}
                              AND id_shop = {8}
                              AND id_shop_group = {9}
                              AND id_specific_price_rule = {10}",
                  ZALTALOR.Core.Global.PsPrefix,
                  Obj.FromQuantity, Obj.IDCart, Obj.IDCountry, Obj.IDCustomer, Obj.IDGroup, Obj.IdProduct, Obj.IDProductAttribute, Obj.IDShop, Obj.IDShopGroup, Obj.IDSpecificPriceRule);
            try
            {
                using (MySqlConnection conn = new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString))
                {
                    conn.Open();
                    using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                    {
                        using (MySqlDataReader reader = cmd.ExecuteReader())
                        {
                            // Only the first row is read; the using blocks close the reader and
                            // connection on either return.
                            if (reader.Read())
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ZALTALOR.Core.Log.WriteLog("PsSpecificPrice.Exist(Product = " + Obj.IdProduct.ToString() + ", ProductAttribute = " + Obj.IDProductAttribute.ToString() + ") " + e.ToString(), false);
                return false;
            }
        }
        /// <summary>
        /// Inserts one row into the prefixed table through AddAndReturn and discards its result; no
        /// duplicate check is made here, Exist being the matching lookup.
        /// </summary>
        public void Add(PsSpecificPrice Obj)
        {
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                x.AddAndReturn(Obj, TableName);
            }
        }

        /// <summary>
        /// Inserts the list with duplicates inside the list removed. Rows already in the database
        /// are not checked. Exceptions are logged and rethrown.
        /// </summary>
        public void AddList(IEnumerable<PsSpecificPrice> list)
        {
            try
            {
                using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
                {
                    // The key has thirteen fields, including currency and both bounds, and First
                    // keeps the earliest entry of each group in list order. Example: two entries
                    // for the same product, shop and group that differ only in a field outside the
                    // key yield one row, the one listed first.
                    List<PsSpecificPrice> lui = list
                    .GroupBy(sp => new { sp.IdProduct, sp.IDSpecificPriceRule, sp.IDCart, sp.IDProductAttribute, sp.IDShop, sp.IDShopGroup, sp.IDCurrency, sp.IDCountry, sp.IDGroup, sp.IDCustomer, sp.FromQuantity, sp.From, sp.To })
                   .Select(g => g.First())
                   .ToList();

                    x.AddList<PsSpecificPrice>(lui, TableName);
                }
            }
            catch (Exception e)
            {
                Log.WriteLogError(e, false);
                throw;
            }
        }

        /// <summary>
        /// Instance field initializer, so the prefix is read once when each repository instance is
        /// created, unlike the hand-written queries above.
        /// </summary>
        private string TableName = ZALTALOR.Core.Global.PsPrefix + "specific_price";
    }

    public class PsStateRepository
    {
        /// <summary>
        /// Returns the first state whose Name equals the argument, or null when none does;
        /// FirstOrDefault runs the query inside the using block, before the context is disposed.
        /// </summary>
        public PsState ReadProductAttributeShop(string name)
        {
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return x.PsState.FirstOrDefault(Obj => Obj.Name == name);
            }
        }
    }

   public class PsWkSampleRepository
    {
        /// <summary>
        /// Tells whether a PsWkSampleCartShop row exists for the order, product and attribute; a
        /// null attribute is matched as 0, so it finds rows stored with attribute 0.
        /// </summary>
        public bool ExistOrderProduct(uint id_order, uint id_product, uint? id_product_attribute)
        {
           uint IDAttribute = id_product_attribute.HasValue ? id_product_attribute.Value : 0;
        
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return x.PsWkSampleCartShop.Any(cs => cs.IDProduct == id_product && cs.IdOrder == id_order && cs.IDProductAttribute == IDAttribute);
            }
        }

        /// <summary>
        /// Same match as ExistOrderProduct, but returns the first matching row, or null when there
        /// is none.
        /// </summary>
        public PsWkSampleCartShop ReadOrderProduct(uint id_order, uint id_product, uint? id_product_attribute)
        {
             uint IDAttribute = id_product_attribute.HasValue ? id_product_attribute.Value : 0;
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return x.PsWkSampleCartShop.FirstOrDefault(cs => cs.IDProduct == id_product && cs.IdOrder == id_order && cs.IDProductAttribute == IDAttribute);
            }
        }
    }

    /// <summary>
    /// Holds only an address id and its customer id as public fields, with no behavior.
    /// </summary>
    public class PsAddress_Light
    {
        public uint id_address;
        public uint id_customer;
    }

    /// <summary>
    /// Holds a single address id as a public field.
    /// </summary>
    public class idaddress
    {
        public uint id_address;
    }

    public class PsGARDENIAStockRepository
    {
        /// <summary>
        /// Inserts the row into the prefixed gardenia_stock table and returns what AddAndReturn
        /// returns.
        /// </summary>
        public PsGardeniaStock Add(PsGardeniaStock Obj)
        {
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return x.AddAndReturn(Obj, TableName);
            }
        }
        /// <summary>
        /// Writes the object through Save on the same table; no existence check is made here.
        /// </summary>
        public void Save(PsGardeniaStock Obj)
        {
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                x.Save(Obj, TableName);
            }
        }
        /// <summary>
        /// Tests for a row with the given IDStockAvailable; Read below returns that row, or null
        /// when none exists.
        /// </summary>
        public bool Exist(uint IDStockAvailable)
        {
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return x.PsGardeniaStock.Any(s => s.IDStockAvailable == IDStockAvailable);
            }
        }

        public PsGardeniaStock Read(uint IDStockAvailable)
        {
            using (DataClassesPrestashop x = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return x.PsGardeniaStock.FirstOrDefault(s => s.IDStockAvailable == IDStockAvailable);
            }
        }
        /// <summary>
        /// Evaluated once per instance at construction, like the specific_price table name.
        /// </summary>
        string TableName = ZALTALOR.Core.Global.PsPrefix + "gardenia_stock";
    }
}
