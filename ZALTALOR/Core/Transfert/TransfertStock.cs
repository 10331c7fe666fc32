using System;
using System.Collections.Generic;

namespace ZALTALOR.Core.Transfert
{
    /// <summary>
    /// Transfert du stock d'un article : la synchro stock et prix en mode stock seul
    /// </summary>
    public class TransfertStock
    {
        public void Exec(int ArticleSend)
        {
            List<string> log_chrono;
            uint pre_id;
            new TransfertStockPrice().Exec(ArticleSend, out log_chrono, out pre_id, true);
            if (log_chrono != null && log_chrono.Count > 0)
            {
                foreach (string line in log_chrono)
                    Log.WriteLog(line, false);
            }
        }
    }
}
