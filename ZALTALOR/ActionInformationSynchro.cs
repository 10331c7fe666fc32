namespace ZALTALOR
{
    /// <summary>
    /// Début ou fin du traitement d'un élément dans la liste de progression d'une fenêtre.
    /// </summary>
    public enum _action_information_synchro
    {
        debut,
        fin
    }
}
