namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// One customer line shown in the progress list of GestionStatutClient.
    /// </summary>
    public class Customer_Progress
    {
        public string CT_Num { get; set; }
        public string CT_Intitule { get; set; }
    }
}
