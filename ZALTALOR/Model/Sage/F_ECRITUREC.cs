/*
 * Loads accounting entry rows from the Sage database through plain ADO.NET, each call opening and
 * closing its own SqlConnection from the SAGEConnectionString setting. Both ListTiers and
 * GetNextPiece turn each row they read into an object through Construct. The F_COMPTETCbMarq
 * property runs its own query every time it is read. ListTiers returns the entries of a period
 * joined to their third-party account, and GetNextPiece derives a suggested piece number from the
 * last entry of a period.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Data.Linq.Provider;
using System.Data.SqlClient;
using ZALTALOR.Core;
using System.Windows.Controls;
using System.Windows;

namespace ZALTALOR.Model.Sage
{
    public class F_ECRITUREC : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Column list prefixed with the alias e, used by ListTiers; it holds every column
        /// Construct reads, so a column added to Construct must be added here too or the reader in
        /// ListTiers will not have it.
        /// </summary>
        public static string FIELDS = "e.EC_Date, e.EC_Echeance, e.EC_Piece, e.EC_Sens, e.EC_Montant, e.EC_Intitule, e.EC_RefPiece, e.EC_Lettre, e.EC_Lettrage, e.CT_Num, e.cbMarq";

        /// <summary>
        /// One shared instance with an empty property name, reused for every PropertyChanging
        /// notification instead of allocating one per call.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public DateTime? EC_Date
        {
            get;
            set;
        }

        public DateTime? EC_Echeance
        {
            get;
            set;
        }

        public short? EC_Sens
        {
            get;
            set;
        }

        public decimal? EC_Montant
        {
            get;
            set;
        }

        public string EC_Intitule
        {
            get;
            set;
        }

        public string EC_Piece
        {
            get;
            set;
        }

        public string EC_RefPiece
        {
            get;
            set;
        }

        public string EC_Reference
        {
            get;
            set;
        }

        public short? EC_Lettre
        {
            get;
            set;
        }

        public string EC_Lettrage
        {
            get;
            set;
        }

        public string CT_Num
        {
            get;
            set;
        }

        public int cbMarq { get; set; }

        /// <summary>
        /// Returns every entry whose JM_DATE lies between the two bounds, both inclusive. The inner
        /// join drops entries with no matching F_COMPTET account, and an empty list comes back when
        /// nothing matches.
        /// </summary>
        public static List<F_ECRITUREC> ListTiers(DateTime DebutExo, DateTime FinExo)
        {
            List<F_ECRITUREC> list = new List<F_ECRITUREC>();
            using (SqlConnection cn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                cn.Open();

                // Runs on the same connection before the query because the language is a session
                // setting: French makes SQL Server read the dd/MM/yyyy literals below with the day
                // first.
                using (SqlCommand cmf = Core.Global.CreateCommandWithTimeout("SET LANGUAGE French", cn, 60))
                    cmf.ExecuteNonQuery();

                // Only the date part of each bound is written, in dd/MM/yyyy form, which depends
                // on the French session language set just above.
                using (SqlCommand cm = Core.Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Core.Global.prefixtableSage + "F_ECRITUREC as e " +
                    " INNER JOIN " + Core.Global.prefixtableSage + "F_COMPTET CT ON CT.CT_Num = e.CT_Num" +
                    " WHERE JM_DATE >= '" + DebutExo.ToString("dd/MM/yyyy") + "' AND JM_DATE <= '" + FinExo.ToString("dd/MM/yyyy") + "'", cn, 60))
                {
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            list.Add(Construct(dr));
                        }
                        dr.Close();
                    }
                }
                cn.Close();
            }
            return list;
        }

        /// <summary>
        /// Suggests a piece number from the entry with the highest cbMarq in the range. Returns null
        /// when the range holds no entry, and an empty string when that entry has no piece.
        /// </summary>
        public static String GetNextPiece(DateTime debutexo, DateTime finexo)
        {
            F_ECRITUREC backup = null;
            using (SqlConnection cn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                // The unseparated yyyyMMdd form of the bounds is read the same way under any
                // session language, so no SET LANGUAGE is needed here. SELECT * supplies every
                // column Construct expects, and the descending order on cbMarq puts the row with
                // the highest cbMarq first.
                using (SqlCommand cm = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM " + Core.Global.prefixtableSage + string.Format("F_ECRITUREC as e WHERE JM_Date >= '{0:yyyyMMdd}' AND JM_Date <= '{1:yyyyMMdd}' ORDER BY cbMarq DESC", debutexo, finexo), cn, 60))
                {
                    // The query text is written to the log before it runs.
                    Log.WriteLog(cm.CommandText.ToString(), false);
                    SqlDataReader dr = cm.ExecuteReader();

                    if (dr.Read())
                    {
                        backup = Construct(dr);
                    }
                    dr.Close();
                }
                cn.Close();
            }

            if (backup != null)
            {
                if (!string.IsNullOrEmpty(backup.EC_Piece))
                {
                    // A piece made only of digits, such as "127", simply becomes "128".
                    if (Int32.TryParse(backup.EC_Piece, out Int32 number))
                        return (number + 1).ToString();

                    // Otherwise the trailing digits are bumped with carry, e.g. "FA0127" gives "FA0128"
                    // and "FA0129" gives "FA0130".
                    int start = backup.EC_Piece.Length;
                    // Walks left from the end while the characters are ASCII digits, leaving start
                    // on the first digit of the trailing run; for "FA0127", start ends at 2.
                    while (start > 0 && backup.EC_Piece[start - 1] >= '0' && backup.EC_Piece[start - 1] <= '9')
                        start--;
                    // When start is below the length, there is at least one trailing digit.
                    // PadLeft keeps the original width but never cuts, so "FA999" gives "FA1000",
                    // and a run too long for Int64 fails the parse and falls through.
                    if (start < backup.EC_Piece.Length && Int64.TryParse(backup.EC_Piece.Substring(start), out Int64 trailingNumber))
                        return backup.EC_Piece.Substring(0, start) + (trailingNumber + 1).ToString().PadLeft(backup.EC_Piece.Length - start, '0');

                    // A piece with no trailing digits, such as "FA", is returned unchanged.
                    return backup.EC_Piece;
                }
                else
                    return string.Empty;
            }
            else
                return null;
        }

        /// <summary>
        /// Builds one entry from the current reader row, and the reader must expose every column
        /// named below. cbMarq is cast without a null check, so a DBNull there throws; EC_Reference
        /// is not read, so it stays null on objects built here.
        /// </summary>
        public static F_ECRITUREC Construct(SqlDataReader reader)
        {
            F_ECRITUREC r = new F_ECRITUREC();
            r.cbMarq = (int)reader["cbMarq"];
            r.CT_Num = reader.IsDBNull(reader.GetOrdinal("CT_Num")) ? null : (string)reader["CT_Num"];
            r.EC_Date = reader.IsDBNull(reader.GetOrdinal("EC_Date")) ? null : (DateTime)reader["EC_Date"];
            r.EC_Echeance = reader.IsDBNull(reader.GetOrdinal("EC_Echeance")) ? null : (DateTime)reader["EC_Echeance"];
            r.EC_Piece = reader.IsDBNull(reader.GetOrdinal("EC_Piece")) ? null : (string)reader["EC_Piece"];
            r.EC_Intitule = reader.IsDBNull(reader.GetOrdinal("EC_Intitule")) ? null : (string)reader["EC_Intitule"];
            r.EC_Lettrage = reader.IsDBNull(reader.GetOrdinal("EC_Lettrage")) ? null : (string)reader["EC_Lettrage"];
            r.EC_Lettre = reader.IsDBNull(reader.GetOrdinal("EC_Lettre")) ? null : (short)reader["EC_Lettre"];
            r.EC_Montant = reader.IsDBNull(reader.GetOrdinal("EC_Montant")) ? null : (decimal)reader["EC_Montant"];
            r.EC_RefPiece = reader.IsDBNull(reader.GetOrdinal("EC_RefPiece")) ? null : (string)reader["EC_RefPiece"];
            r.EC_Sens = reader.IsDBNull(reader.GetOrdinal("EC_Sens")) ? null : (short)reader["EC_Sens"];
            return r;
        }

        /// <summary>
        /// Looks up the cbMarq of the account in F_COMPTET whose CT_Num matches this entry, opening
        /// a new connection on each read. A null CT_Num is sent as an empty string, and 0 comes
        /// back when no account matches.
        /// </summary>
        public int F_COMPTETCbMarq
        {
            get
            {
                using (SqlConnection cn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
                {
                    cn.Open();
                    using (SqlCommand cm = Core.Global.CreateCommandWithTimeout("SELECT TOP 1 CT.cbMarq AS 'F_COMPTETCbMarq' FROM " + Core.Global.prefixtableSage + "F_COMPTET CT WHERE CT.CT_Num = @CT_Num", cn, 60))
                    {
                        cm.Parameters.AddWithValue("@CT_Num", (object)this.CT_Num ?? string.Empty);
                        using (SqlDataReader dr = cm.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                // Returning inside the using blocks still disposes the reader and
                                // the connection.
                                return (int)dr["F_COMPTETCbMarq"];
                            }
                            dr.Close();
                        }
                    }
                    cn.Close();
                }

                return 0;
            }
        }

    }
}
