/*
 * Carries a few customer columns as public fields and formats them into a long and a short display
 * string; ToString returns the long one.
 */
using System;

namespace ZALTALOR.Model.Prestashop
{
    public class btob_customer
    {
        #region Propriétés

        public UInt32 id_customer;
        public string firstname = string.Empty;
        public string lastname = string.Empty;
        public string email = string.Empty;
        public string company = string.Empty;

        #endregion

        #region Accesseurs
        public string BtoBString
        {
            get
            {
                // Company is added only when it has non-whitespace text: id 7, names X and Y, a
                // blank company and email E give "7 - X Y / E".
                return id_customer.ToString() + " - " + firstname + " " + lastname + (!string.IsNullOrWhiteSpace(company) ? " / " + company : string.Empty) + " / " + email;
            }
        }

        public string BtoBShortString
        {
            get
            {
                return firstname + " " + lastname + (!string.IsNullOrWhiteSpace(company) ? " / " + company : string.Empty);
            }
        }

        #endregion

        //Champ qui va surcharger la méthode ToString()
        public override string ToString()
        {
            return BtoBString;
        }
    }
}
