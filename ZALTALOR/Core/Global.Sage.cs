using Objets100cLib;
using System.Data.SqlClient;
using ZALTALOR.Core.Tools;

namespace ZALTALOR.Core
{
    /// <summary>
    /// Sage files opened through Objets Métier. The commercial file named by the GCMFILE setting
    /// (in SAGESPC mode, the company NomSocieteSage on the server of the Sage connection string)
    /// is opened on first use, with the accounting file it works with, and stays open until
    /// CloseSageApplication; a later use opens it again.
    /// </summary>
    public static partial class Global
    {
        private static readonly object SageApplicationLock = new object();
        private static BSCIALApplication100c _SageApplication;

        public static BSCIALApplication100c SageApplication
        {
            get
            {
                lock (SageApplicationLock)
                {
                    if (_SageApplication == null || !_SageApplication.IsOpen)
                    {
                        BSCIALApplication100c application = new BSCIALApplication100c();
                        if (Properties.Settings.Default.SAGETYPE == "SAGESPC")
                        {
                            application.CompanyServer = new SqlConnectionStringBuilder(Properties.Settings.Default.SAGEConnectionString).DataSource;
                            application.CompanyDatabaseName = Properties.Settings.Default.NomSocieteSage;
                        }
                        else
                            application.Name = Properties.Settings.Default.GCMFILE;
                        application.Loggable.UserName = Properties.Settings.Default.SAGEUSER;
                        // The config tool saves the password encrypted
                        application.Loggable.UserPwd = CryptoUtils.Decrypt(Properties.Settings.Default.SAGEPASSWORD);
                        application.Open();
                        _SageApplication = application;
                    }
                    return _SageApplication;
                }
            }
        }

        public static BSCPTAApplication100c SageCptaApplication
        {
            get { return SageApplication.CptaApplication; }
        }

        /// <summary>
        /// Closes the Sage files if they are open; does nothing otherwise.
        /// </summary>
        public static void CloseSageApplication()
        {
            lock (SageApplicationLock)
            {
                if (_SageApplication != null && _SageApplication.IsOpen)
                {
                    _SageApplication.Close();
                }
                _SageApplication = null;
            }
        }
    }
}
