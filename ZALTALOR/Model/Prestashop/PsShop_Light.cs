namespace ZALTALOR.Model.Prestashop
{
    public class PsShop_Light
    {
        public uint IdShop;
        public uint IdShopGroup;
        /// <summary>
        /// Starts as an empty string, so it is never null unless null is assigned.
        /// </summary>
        public string Name = "";
        public uint IdCategory;
    }
}
