/*
 * Plain field holder for an order reference, payment method and summed amount.
 */
using ZALTALOR.Core;
using ZALTALOR.Properties;

namespace ZALTALOR.Model.Prestashop
{
    public class PsOrderPaymentGroup
    {
        public string OrderReference;
        public string PaymentMethod;
        public decimal SumAmount;
    }
}
