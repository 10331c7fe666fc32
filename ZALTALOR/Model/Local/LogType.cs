namespace ZALTALOR.Model.Local
{
    /// <summary>
    /// TypeLog of LogInformations: 0 start and end of tasks, 1 details and warnings, 2 errors.
    /// </summary>
    public enum LogType
    {
        Information = 0,
        Avertissement = 1,
        Erreur = 2
    }
}
