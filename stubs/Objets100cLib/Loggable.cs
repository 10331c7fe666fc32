// Stand-in for the login object (Loggable) of the Sage 100 Objets Métier applications (Objets100cLib)
namespace Objets100cLib
{
    /// <summary>
    /// User and password given to an application before Open.
    /// </summary>
    public class Loggable
    {
        public string UserName { get; set; }
        public string UserPwd { get; set; }
    }
}
