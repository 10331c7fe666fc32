namespace ZALTALOR.Core.Sync
{
    /// <summary>
    /// Client PrestaShop actif
    /// </summary>
    public class idcustomer
    {
        public uint id_customer { get; set; }
    }
}
