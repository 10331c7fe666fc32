namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// Risk codes of Sage (P_CRISQUE). Only the action type of a code is used, as the state of the
    /// outstanding control of an account (F_COMPTET.EtatControleEncours).
    /// </summary>
    public class P_CRISQUE
    {
        // R_Type: what Sage does with the documents of an account having this risk code
        public enum _Enum_R_Type : short
        {
            Livrer = 0,
            Surveiller = 1,
            Bloquer = 2
        }
    }
}
