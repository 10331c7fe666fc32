/*
 * Pairs a redirection id with a redirect type string that starts empty rather than null.
 */
namespace ZALTALOR.Model.Prestashop
{
    public class Product_Redirection
    {
        public uint id_type_redirected;
        public string redirect_type = string.Empty;
    }
}
