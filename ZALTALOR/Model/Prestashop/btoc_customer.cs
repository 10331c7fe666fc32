using System;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// Customer of the shop with the two display flags edited in ModifierClientVisualiser
    /// (compare btob_customer).
    /// </summary>
    public class btoc_customer
    {
        #region Propriétés

        public UInt32 id_customer { get; set; }
        public bool VisualiserEnCours { get; set; }
        public bool VisualiserFactures { get; set; }

        #endregion
    }
}
