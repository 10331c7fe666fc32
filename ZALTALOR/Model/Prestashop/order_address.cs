using System;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Order of a customer with its cart and delivery address, read by PsOrdersRepository.ListAddress.
    /// </summary>
    public class order_address
    {
        public UInt32 id_order { get; set; }
        public UInt32 id_cart { get; set; }
        public UInt32 id_address_delivery { get; set; }
    }
}
