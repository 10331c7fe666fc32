/*
 * Reads shop orders from the Prestashop database. It fetches one order by id, lists a customer's
 * orders in a shop as order, cart and delivery address ids, and checks or fetches the orders
 * delivered to one address. Each method opens its own context over a new MySqlConnection and
 * disposes it before returning.
 */
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using ZALTALOR.Core;

namespace ZALTALOR.Model.Prestashop
{
    public class PsOrdersRepository
    {
        /// <summary>
        /// The int order number is cast to uint to match IDOrder. Returns null when no order has
        /// that id.
        /// </summary>
        public PsOrders ReadOrder(int Order)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                return datacontext.PsOrders.FirstOrDefault(Obj => Obj.IDOrder == (uint)Order);
            }
        }

        /// <summary>
        /// Commandes du client dans la boutique, avec leur panier et leur adresse de livraison.
        /// </summary>
        public List<order_address> ListAddress(uint Shop, uint Customer)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Only three columns are projected into order_address. ToList runs the query while
                // the context is still open. The list is empty when the customer has no order in
                // that shop.
                return (from o in datacontext.PsOrders
                        where o.IDShop == Shop && o.IDCustomer == Customer
                        select new order_address
                        {
                            id_order = o.IDOrder,
                            id_cart = o.IDCart,
                            id_address_delivery = o.IDAddressDelivery
                        }).ToList();
            }
        }

        public bool ExistAddress(uint Shop, int Address)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Uses the same shop and address filter as ReadAddress, so true here means
                // ReadAddress returns an order.
                return datacontext.PsOrders.Any(Obj => Obj.IDShop == Shop && Obj.IDAddressDelivery == (uint)Address);
            }
        }

        /// <summary>
        /// La commande la plus récente (id le plus haut) livrée à cette adresse dans la boutique ; null si aucune.
        /// </summary>
        public PsOrders ReadAddress(uint Shop, int Address)
        {
            using (DataClassesPrestashop datacontext = new DataClassesPrestashop(new MySqlConnection(Properties.Settings.Default.PRESTASHOPConnectionString)))
            {
                // Sorting descending on IDOrder makes FirstOrDefault take the highest id. For
                // example, with orders 12 and 15 to the same address, it returns 15.
                return datacontext.PsOrders.Where(Obj => Obj.IDShop == Shop && Obj.IDAddressDelivery == (uint)Address)
                                           .OrderByDescending(Obj => Obj.IDOrder)
                                           .FirstOrDefault();
            }
        }
    }
}
