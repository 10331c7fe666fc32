/*
 * Holds a product id and name; ComboText renders id 7 with name Desk as "[7] Desk", and ToString
 * returns only the name.
 */
namespace ZALTALOR.Model.Prestashop
{
    public class ProductLight
    {
        public uint id_product;
        public string name;

        public string ComboText
        {
            get
            {
                return "[" + id_product.ToString() + "] " + name;
            }
        }

        public override string ToString()
        {
            return name;
        }
    }
}
