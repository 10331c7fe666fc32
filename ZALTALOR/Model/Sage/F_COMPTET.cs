/*
 * Reads and updates account rows of the F_COMPTET table in the database named by
 * Settings.Default.SAGEConnectionString, and maps each full result row to an F_COMPTET object
 * through Construct. Every query method opens its own connection, builds its command through
 * Global.CreateCommandWithTimeout with a timeout argument of 60, and disposes everything before
 * returning, so no connection state is shared between calls. Most full-record queries join
 * F_COMPTET to itself on CT_NumCentrale so that N_CatTarif can come from the linked account.
 * Free-field helpers read or write a column the caller names, and the instance members feed list
 * binding and supplier import status.
 */
using Objets100cLib;
using ZALTALOR.Core;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ZALTALOR.Properties;

namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// Each instance holds one F_COMPTET row. The column properties are plain auto-properties that
    /// raise no change events; only EtatControleEncours and CheckToImport notify listeners, and
    /// neither is filled from the database.
    /// </summary>
    public class F_COMPTET : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        #region Property Changed

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// One shared args instance with an empty property name is reused for every
        /// PropertyChanging event; under the INotifyPropertyChanging convention an empty name means
        /// any property may change. No member in this class calls SendPropertyChanging.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        protected virtual void SendPropertyChanging()
        {
            PropertyChanging?.Invoke(this, emptyChangingEventArgs);
        }

        /// <summary>
        /// A new args object is built on each call because each one carries its property name.
        /// EtatControleEncours and CheckToImport pass their names as string literals, so renaming
        /// either property also means updating its literal.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion Property Changed

        #region Property

        /// <summary>
        /// Account code used as the lookup key by ReadComptet, ReadMail's siblings, GetProspect,
        /// the free-field helpers and SetFieldValue. Construct casts it without a NULL check, so a
        /// NULL in this column makes that cast throw.
        /// </summary>
        public string CT_Num { get; set; }

        public string CT_Intitule { get; set; }
        public string CT_Classement { get; set; }

        public string CT_Adresse { get; set; }

        public string CT_Complement { get; set; }

        public string CT_CodePostal { get; set; }

        public string CT_Telephone { get; set; }

        public string CT_Telecopie { get; set; }

        public string CT_Ville { get; set; }

        public string CT_Contact { get; set; }

        public string CT_Pays { get; set; }

        public string CT_Ape { get; set; }

        public string CT_Siret { get; set; }

        public decimal? CT_Encours { get; set; }

        public short? N_Risque { get; set; }

        public int? CO_No { get; set; }

        /// <summary>
        /// The value depends on the query that filled the object. Methods that select
        /// FIELDSCentrale put the linked central account's value here when there is one. ListType,
        /// ListTypeSommeil, ListTypeClientSansTiersPayeur and ListCtNumAndIntituleLike select
        /// FIELDS and return the account's own value.
        /// </summary>
        public short? N_CatTarif { get; set; }

        /// <summary>
        /// GetProspect treats only the value 1 as true, and ListLightClient keeps only rows where
        /// it equals 0.
        /// </summary>
        public short? CT_Prospect{ get; set; }

        /// <summary>
        /// The methods that take a CT_Sommeil argument filter on it, and
        /// ListTypeClientSansTiersPayeur fixes it to 0.
        /// </summary>
        public short? CT_Sommeil { get; set; }

        /// <summary>
        /// ListTypeClientSansTiersPayeur keeps only rows where this equals CT_Num; a NULL here
        /// never satisfies that equality in SQL.
        /// </summary>
        public string CT_NumPayeur { get; set; }

        public short? CT_ControlEnc { get; set; }

        public string CT_EMail { get; set; }

        public string CT_Site { get; set; }

        /// <summary>
        /// Holds another account's CT_Num. Every FIELDSCentrale query joins on it, and ListCentrale
        /// returns the accounts that point at a given value.
        /// </summary>
        public string CT_NumCentrale { get; set; }

        public decimal? CT_Taux01 { get; set; }

        /// <summary>
        /// Non-nullable, so Construct maps a NULL column to 0.
        /// </summary>
        public int MR_No { get; set; }

        /// <summary>
        /// Integer row identifier. Read, the cbMarq set and list methods use it, and
        /// CanImportSupplier and IsImportedSupplier match it against Sag_Id in Temp.ListSupplier.
        /// </summary>
        public int cbMarq { get; set; }

        public DateTime? cbModification { get; set; }

        #endregion Property

        public enum _Fields { ComboText = 0 };
        /// <summary>
        /// Column list for queries over F_COMPTET alone. It names the same 28 columns that
        /// Construct reads. Construct looks each one up by name with GetOrdinal, which throws when
        /// a column is absent, so a column added to Construct must also be added here and to
        /// FIELDSCentrale.
        /// </summary>
        public static string FIELDS = "CT_Num, CT_Intitule, CT_Classement, CT_Adresse, CT_Complement, CT_CodePostal, CT_Telephone, CT_Telecopie, CT_Ville, CT_Contact, CT_Pays, CT_Ape, CT_Siret, CT_Encours, N_Risque, CO_No, N_CatTarif, CT_Sommeil, CT_ControlEnc, CT_EMail, CT_Site, CT_NumCentrale, CT_Taux01, MR_No, cbMarq, cbModification, CT_Prospect, CT_NumPayeur";
        /// <summary>
        /// Same columns as FIELDS, qualified with the table name because the query also joins
        /// F_COMPTET under the alias F_COMPTETCentrale. N_CatTarif is aliased back to its plain
        /// name so Construct finds it, and ISNULL prefers the central account's value. With an own
        /// value of 1 and a linked central account holding 3, the row yields 3. With no matching
        /// central account, the join gives NULL and the row keeps 1.
        /// </summary>
        public static string FIELDSCentrale = "F_COMPTET.CT_Num, F_COMPTET.CT_Intitule, F_COMPTET.CT_Classement, F_COMPTET.CT_Adresse, F_COMPTET.CT_Complement, F_COMPTET.CT_CodePostal, F_COMPTET.CT_Telephone, F_COMPTET.CT_Telecopie, F_COMPTET.CT_Ville, F_COMPTET.CT_Contact, F_COMPTET.CT_Pays, F_COMPTET.CT_Ape, F_COMPTET.CT_Siret, F_COMPTET.CT_Encours, F_COMPTET.N_Risque, F_COMPTET.CO_No, ISNULL(F_COMPTETCentrale.N_CatTarif, F_COMPTET.N_CatTarif) AS N_CatTarif, F_COMPTET.CT_Sommeil, F_COMPTET.CT_ControlEnc, F_COMPTET.CT_EMail, F_COMPTET.CT_Site, F_COMPTET.CT_NumCentrale, F_COMPTET.CT_Taux01, F_COMPTET.MR_No, F_COMPTET.cbMarq, F_COMPTET.cbModification, F_COMPTET.CT_Prospect, F_COMPTET.CT_NumPayeur";

        /// <summary>
        /// Returns every account of the given CT_Type with the central tariff rule applied. There
        /// is no ORDER BY, so the rows come back in whatever order the server returns them; an
        /// unknown type yields an empty list.
        /// </summary>
        public static List<F_COMPTET> ListLight ( short CT_Type )
        {
            List<F_COMPTET> results = new List<F_COMPTET>();
            // The connection string comes from application settings. Each call opens a new
            // connection, and the using block closes it even when the query throws.
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                // The LEFT OUTER JOIN keeps accounts that have no CT_NumCentrale or whose
                // CT_NumCentrale matches no row; for those accounts the joined columns are NULL,
                // so ISNULL falls back to their own N_CatTarif.
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ( "SELECT " + F_COMPTET.FIELDSCentrale + " FROM " + Global.prefixtableSage + "F_COMPTET " +
                                                                                       "LEFT OUTER JOIN " + Global.prefixtableSage + "F_COMPTET F_COMPTETCentrale ON F_COMPTETCentrale.Ct_num = F_COMPTET.CT_NumCentrale " +
                                                            String.Format(" WHERE F_COMPTET.CT_Type = {0}", CT_Type),connection,60))
                {
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        while ( reader.Read () )
                        {
                            results.Add ( F_COMPTET.Construct ( reader ) );
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Same as ListLight(CT_Type) but also filters on CT_Sommeil. Both shorts are cast to int
        /// before formatting, which leaves the printed numbers unchanged.
        /// </summary>
        public static List<F_COMPTET> ListLight ( short CT_Type , short CT_Sommeil)
        {
            List<F_COMPTET> results = new List<F_COMPTET>();
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ( "SELECT " + F_COMPTET.FIELDSCentrale + " FROM " + Global.prefixtableSage + "F_COMPTET " +
                                                                                       "LEFT OUTER JOIN " + Global.prefixtableSage + "F_COMPTET F_COMPTETCentrale ON F_COMPTETCentrale.Ct_num = F_COMPTET.CT_NumCentrale" +
                                                            String.Format(" WHERE F_COMPTET.CT_Type = {0} AND F_COMPTET.CT_Sommeil = {1}", (int)CT_Type , (int)CT_Sommeil),connection,60))
                {
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        while ( reader.Read () )
                        {
                            results.Add ( F_COMPTET.Construct ( reader ) );
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Adds CT_Prospect = 0 to the filters of ListLight(CT_Type, CT_Sommeil), so rows whose
        /// CT_Prospect is 1 or NULL are excluded.
        /// </summary>
        public static List<F_COMPTET> ListLightClient ( short CT_Type, short CT_Sommeil )
        {
            List<F_COMPTET> results = new List<F_COMPTET>();
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ( "SELECT " + F_COMPTET.FIELDSCentrale + " FROM " + Global.prefixtableSage + "F_COMPTET " +
                                                                                       "LEFT OUTER JOIN " + Global.prefixtableSage + "F_COMPTET F_COMPTETCentrale ON F_COMPTETCentrale.Ct_num = F_COMPTET.CT_NumCentrale" +
                                                            String.Format(" WHERE F_COMPTET.CT_Type = {0} AND F_COMPTET.CT_Sommeil = {1} ", CT_Type, CT_Sommeil) +
                                                                                       " AND F_COMPTET.CT_Prospect = 0",connection,60))
                {
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        while ( reader.Read () )
                        {
                            results.Add ( F_COMPTET.Construct ( reader ) );
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Collects only cbMarq for the accounts that match both filters, as a HashSet that answers
        /// membership tests in constant time. Each value is unboxed straight to int, so the column
        /// must hold an int type.
        /// </summary>
        public static HashSet<int> HashSetCbMarq ( short CT_Type , short CT_Sommeil )
        {
            HashSet<int> results = new HashSet<int>();
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ( "SELECT cbmarq FROM " + Global.prefixtableSage + 
                                                            String.Format("F_COMPTET WHERE CT_Type = {0} AND CT_Sommeil = {1}", (int)CT_Type, (int)CT_Sommeil),connection,60))
                {
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        while ( reader.Read () )
                        {
                            results.Add ( (int) reader [ "cbmarq" ] );
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Returns accounts that either carry a positive CT_Taux01 or have an F_ARTCLIENT row for
        /// the given AR_Ref. The AR_Ref test sits in the LEFT JOIN's ON clause rather than in
        /// WHERE, so an account without such a row still comes back when its rate is positive; for
        /// that account a.CT_Num is NULL and the OR falls back to the rate test.
        /// </summary>
        public static List<F_COMPTET> ListClientRemiseTarifException ( string AR_Ref)
        {
            List<F_COMPTET> results = new List<F_COMPTET>();
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                // A rate that is NULL or 0 fails the first condition, so such an account appears
                // only through the F_ARTCLIENT branch. The line breaks and indentation in the text
                // have no effect on the SQL.
                string strSQL = "SELECT " + F_COMPTET.FIELDSCentrale+"\r\n"+
                                                                @"                  FROM " + Global.prefixtableSage + "F_COMPTET\r\n" +
                                                                  "                  LEFT OUTER JOIN " + Global.prefixtableSage + "F_COMPTET F_COMPTETCentrale ON F_COMPTETCentrale.Ct_num = F_COMPTET.CT_NumCentrale\r\n" +
                                                                  "                  LEFT JOIN " + Global.prefixtableSage + "F_ARTCLIENT a ON a.CT_Num = F_COMPTET.CT_Num AND a.AR_Ref = @AR_Ref\r\n"+
                                                                 @"                  WHERE (F_COMPTET.CT_Taux01 IS NOT NULL AND F_COMPTET.CT_Taux01 > 0)
                                                                        OR a.CT_Num IS NOT NULL ";

                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout (strSQL,connection,60))
                {
                    // A null AR_Ref is sent as an empty string, which matches only F_ARTCLIENT
                    // rows whose AR_Ref is empty.
                    cmd.Parameters.AddWithValue ( "@AR_Ref" , AR_Ref ?? string.Empty );
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        while ( reader.Read () )
                        {
                            results.Add ( F_COMPTET.Construct ( reader ) );
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Returns the accounts whose CT_NumCentrale equals the argument. The same self-join is
        /// applied, so each returned row's N_CatTarif is the central account's value whenever that
        /// account exists and has one. A null argument is sent as an empty string.
        /// </summary>
        public static List<F_COMPTET> ListCentrale (string CT_NumCentrale)
        {
            List<F_COMPTET> results = new List<F_COMPTET> ();
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ( "SELECT " + F_COMPTET.FIELDSCentrale +" FROM " + Global.prefixtableSage + "F_COMPTET " +
                                                                                       "LEFT OUTER JOIN " + Global.prefixtableSage + "F_COMPTET F_COMPTETCentrale ON F_COMPTETCentrale.Ct_num = F_COMPTET.CT_NumCentrale "+
                                                                                       "WHERE F_COMPTET.CT_NumCentrale = @CtNumCentrale",connection,60))
                {
                    cmd.Parameters.AddWithValue ( "@CtNumCentrale" , CT_NumCentrale ?? string.Empty );
                    using ( SqlDataReader reader = cmd.ExecuteReader ( ) )
                    {
                        while ( reader.Read ( ) )
                        {
                            results.Add ( F_COMPTET.Construct ( reader ) );
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Looks up one account by cbMarq and returns null when no row matches. Returning from
        /// inside the using blocks still disposes the reader, the command and the connection.
        /// </summary>
        public static F_COMPTET Read(int cbMarq)
        {
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ))
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ( "SELECT TOP 1 " + F_COMPTET.FIELDSCentrale + " FROM " + Global.prefixtableSage + "F_COMPTET " +
                                                                                       "LEFT OUTER JOIN " + Global.prefixtableSage + "F_COMPTET F_COMPTETCentrale ON F_COMPTETCentrale.Ct_num = F_COMPTET.CT_NumCentrale " +
                                                            String.Format(" WHERE F_COMPTET.cbMarq = {0}",cbMarq),connection,60))
                {
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        if ( reader.Read () )
                            return F_COMPTET.Construct ( reader );
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the cbMarq values for a CT_Type as a List, unlike HashSetCbMarq. It does not
        /// filter on CT_Sommeil, and no order is specified.
        /// </summary>
        public static List<int> ListIdType ( short CT_Type )
        {
            List<int> results = new List<int>();
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ( "SELECT cbMarq FROM " + Global.prefixtableSage +
                                                                       string.Format("F_COMPTET WHERE CT_Type = {0}", CT_Type),connection,60))
                {
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        while ( reader.Read () )
                        {
                            results.Add ( (int) reader [ "cbmarq" ] );
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Returns every account of the type, sorted by CT_Num. It selects FIELDS without the
        /// central join, so N_CatTarif is each account's own value.
        /// </summary>
        public static List<F_COMPTET> ListType ( short CT_Type )
        {
            List<F_COMPTET> results = new List<F_COMPTET>();
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT " + F_COMPTET.FIELDS + " FROM " + Global.prefixtableSage + 
                                                                       string.Format("F_COMPTET WHERE CT_Type = {0} ORDER BY CT_Num", CT_Type), connection,60))
                {
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        while ( reader.Read () )
                        {
                            results.Add ( F_COMPTET.Construct ( reader ) );
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Works like ListType, with an extra CT_Sommeil filter and the same CT_Num ordering.
        /// </summary>
        public static List<F_COMPTET> ListTypeSommeil ( short CT_Type , short CT_Sommeil )
        {
            List<F_COMPTET> results = new List<F_COMPTET>();
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("SELECT " + F_COMPTET.FIELDS + " FROM " + Global.prefixtableSage +
                                                                               string.Format("F_COMPTET WHERE CT_Type = {0} AND CT_Sommeil = {1} ORDER BY CT_Num", CT_Type, CT_Sommeil),connection,60))
                {
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        while ( reader.Read () )
                        {
                            results.Add ( F_COMPTET.Construct ( reader ) );
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Exact lookup by CT_Num with the central tariff rule applied. A null CT_Num is sent as an
        /// empty string, and the method returns null when no row matches.
        /// </summary>
        public static F_COMPTET ReadComptet ( string CT_Num )
        {
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("SELECT TOP 1 " + F_COMPTET.FIELDSCentrale + " FROM " + Global.prefixtableSage + "F_COMPTET " +
                                                                                       "LEFT OUTER JOIN " + Global.prefixtableSage + "F_COMPTET F_COMPTETCentrale ON F_COMPTETCentrale.Ct_num = F_COMPTET.CT_NumCentrale " +
                                                                                       "WHERE F_COMPTET.CT_Num = @CtNum",connection,60))
                {
                    cmd.Parameters.AddWithValue ( "@CtNum" , CT_Num ?? string.Empty );
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        if ( reader.Read () )
                            return F_COMPTET.Construct ( reader );
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds accounts of CT_Type 0 whose column value matches once both sides drop spaces and
        /// dots and are upper-cased, so " 123 456.789 00012" and "12345678900012" compare equal. A
        /// null, empty or whitespace value returns an empty list without opening a connection. The
        /// column name is placed into the SQL text as given, and only the three wrappers below
        /// supply it, each as a fixed literal.
        /// </summary>
        private static List<int> ListClientCbMarqByColumn(string column, string value)
        {
            var results = new List<int>();
            if (string.IsNullOrWhiteSpace(value))
            {
                return results;
            }

            using (SqlConnection connection = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT cbMarq FROM " + Global.prefixtableSage +
                                                                        "F_COMPTET WHERE CT_Type = 0 AND REPLACE(REPLACE(UPPER(" + column + "), ' ', ''), '.', '') = @value", connection,60))
                {
                    // The parameter is normalised in C# the same way the SQL expression normalises
                    // the column. If the rule changes on one side, it must change on the other
                    // too, or values that should match stop comparing equal.
                    cmd.Parameters.AddWithValue("@value", value.Replace(" ", string.Empty).Replace(".", string.Empty).ToUpper());
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            results.Add((int)reader["cbMarq"]);
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Passes the CT_Identifiant column. That column is not in FIELDS and is reached only
        /// through this match.
        /// </summary>
        public static List<int> ListClientCbMarqByIdentifiant(string identifiant)
        {
            return ListClientCbMarqByColumn("CT_Identifiant", identifiant);
        }

        /// <summary>
        /// Matches CT_Siret while ignoring spaces, dots and case, unlike ReadSiret and the
        /// SearchCtNumBySiret methods, which compare exactly.
        /// </summary>
        public static List<int> ListClientCbMarqBySiret(string siret)
        {
            return ListClientCbMarqByColumn("CT_Siret", siret);
        }

        /// <summary>
        /// Here two email values that differ only in dots, spaces or letter case count as the same,
        /// whereas ReadMail compares exactly.
        /// </summary>
        public static List<int> ListClientCbMarqByMail(string email)
        {
            return ListClientCbMarqByColumn("CT_EMail", email);
        }

        /// <summary>
        /// Exact match on CT_Email with the central rule applied. TOP 1 has no ORDER BY, so when
        /// several accounts share the address, this query does not determine which one is returned.
        /// </summary>
        public static F_COMPTET ReadMail(string email)
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("SELECT TOP 1 " + F_COMPTET.FIELDSCentrale + " FROM " + Global.prefixtableSage + "F_COMPTET " +
                                                                                        "LEFT OUTER JOIN " + Global.prefixtableSage + "F_COMPTET F_COMPTETCentrale ON F_COMPTETCentrale.Ct_num = F_COMPTET.CT_NumCentrale " +
                                                                                        "WHERE F_COMPTET.CT_Email = @Email",connection,60))
                {
                    cmd.Parameters.AddWithValue ( "@Email" , email ?? string.Empty );
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        if ( reader.Read () )
                            return F_COMPTET.Construct ( reader );
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the CT_Num of the first row whose CT_Siret equals the customer's Siret exactly,
        /// or an empty string when none matches. The Siret is passed through Global.EscapeSqlString
        /// and placed between quotes in the SQL text instead of being bound as a parameter. The
        /// customer object must be non-null, because its Siret is read while the command is built.
        /// </summary>
        public static string SearchCtNumBySiret ( PsCustomer PsCustomer)
        {
            string results = "";
           
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("SELECT CT_Num FROM " + Global.prefixtableSage + "F_COMPTET WHERE CT_Siret = '" + Global.EscapeSqlString(PsCustomer.Siret) + "'",connection,60))
                {
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        // Only the first row read is used. When several accounts share the value,
                        // which CT_Num comes back is not fixed, because the query has no ORDER BY.
                        if ( reader.Read () )
                        {
                            results = (string)reader [ "CT_Num" ];
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Same lookup as SearchCtNumBySiret, but it takes the string directly; an empty string,
        /// not null, means no match.
        /// </summary>
        public static string SearchCtNumBySiretLight ( string siret )
        {
            string results = "";

            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ( "SELECT CT_Num FROM " + Global.prefixtableSage + "F_COMPTET WHERE CT_Siret = '" + Global.EscapeSqlString ( siret ) + "'" ,connection, 60))
                {
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        if ( reader.Read () )
                        {
                            results = ( string ) reader [ "CT_Num" ];
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Returns the whole record for an exact CT_Siret match, binding the value as a parameter,
        /// or null when nothing matches.
        /// </summary>
        public static F_COMPTET ReadSiret(string Siret)
        {
            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("SELECT TOP 1 " + F_COMPTET.FIELDSCentrale + " FROM " + Global.prefixtableSage + "F_COMPTET " +
                                                                                        "LEFT OUTER JOIN " + Global.prefixtableSage + "F_COMPTET F_COMPTETCentrale ON F_COMPTETCentrale.Ct_num = F_COMPTET.CT_NumCentrale " +
                                                                                        "WHERE F_COMPTET.CT_Siret = @Siret",connection,60))
                {
                    cmd.Parameters.AddWithValue ( "@Siret" , Siret ?? string.Empty );

                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        if ( reader.Read () )
                            return F_COMPTET.Construct ( reader );
                    }
                } 
            }

            return null;
        }

        /// <summary>
        /// Lists accounts of CT_Type 0 with CT_Sommeil 0 that are their own payer. CT_Num =
        /// CT_NumPayeur is not true for accounts whose CT_NumPayeur is NULL, so those accounts are
        /// left out. There is no central join, so N_CatTarif is each account's own value.
        /// </summary>
        public static List<F_COMPTET> ListTypeClientSansTiersPayeur()
        {
            List<F_COMPTET> results = new List<F_COMPTET>();
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("SELECT " + F_COMPTET.FIELDS + " FROM " + Global.prefixtableSage + 
                                                                               "F_COMPTET WHERE CT_Num = CT_NumPayeur AND CT_Sommeil = 0 AND CT_Type = 0",connection,60))
                {
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        while ( reader.Read () )
                        {
                            results.Add ( F_COMPTET.Construct ( reader ) );
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// The argument is used as the complete LIKE pattern, so callers supply their own
        /// wildcards: "C00%" matches "C001" and "C0099", while "C00" matches only "C00". The
        /// HashSet removes duplicate codes. A null argument becomes an empty pattern, which matches
        /// only an empty CT_Num.
        /// </summary>
        public static HashSet<string> ListCtNumLike(string CT_NumLike)
        {
            HashSet<string> results = new HashSet<string>();
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("SELECT CT_Num FROM " + Global.prefixtableSage + 
                                                                               "F_COMPTET WHERE CT_Num LIKE @CtNumLike",connection,60))
                {
                    cmd.Parameters.AddWithValue ( "@CtNumLike" , CT_NumLike ?? string.Empty );
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        while ( reader.Read () )
                        {
                            results.Add ( (string) reader [ "CT_Num" ] );
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Searches accounts of CT_Type 0 by substrings of code and title. Each non-empty argument
        /// adds a LIKE clause wrapped in % on the SQL side, and when both arguments are empty every
        /// CT_Type 0 account is returned. Characters such as % and _ inside the arguments still act
        /// as wildcards. F_COMPTET does not override Equals or GetHashCode, so the HashSet compares
        /// by reference and keeps one element per row read.
        /// </summary>
        public static HashSet<F_COMPTET> ListCtNumAndIntituleLike(string CT_NumLike, string CT_IntituleLike)
        {
            HashSet<F_COMPTET> results = new HashSet<F_COMPTET>();
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("SELECT " + F_COMPTET.FIELDS + " FROM " + Global.prefixtableSage + 
                                                                                "F_COMPTET WHERE CT_Type = 0" +
                                                                                (!string.IsNullOrEmpty ( CT_NumLike ) ? " AND CT_Num LIKE '%' + @CtNumLike + '%'" : "") +
                                                                                (!string.IsNullOrEmpty ( CT_IntituleLike ) ? " AND CT_Intitule LIKE '%' + @CtIntituleLike + '%'" : ""),connection, 60))
                {
                    // Each parameter is added under the same test that added its clause above. The
                    // two sets of tests must stay identical, or the command will refer to a
                    // parameter that was never supplied.
                    if ( !string.IsNullOrEmpty ( CT_NumLike ) )
                        cmd.Parameters.AddWithValue ( "@CtNumLike" , CT_NumLike );
                    if ( !string.IsNullOrEmpty ( CT_IntituleLike ) )
                        cmd.Parameters.AddWithValue ( "@CtIntituleLike" , CT_IntituleLike );
                    using ( SqlDataReader reader = cmd.ExecuteReader ( ) )
                    {
                        while ( reader.Read ( ) )
                        {
                            results.Add ( F_COMPTET.Construct ( reader ) );
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Returns the cbMarq of matching accounts that have at least one F_DOCENTETE row with
        /// Do_Domaine 0, a non-zero Do_Valide and DO_Type 6 or 7. The inner join yields one row per
        /// matching document, so an account with five such documents is read five times and the
        /// HashSet keeps a single entry. Accounts with no such document are absent.
        /// </summary>
        public static HashSet<int> ListcbMarqFactures ( short CT_Type , short CT_Sommeil )
        {
            HashSet<int> results = new HashSet<int>();
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ( "SELECT F_COMPTET.cbMarq FROM " + Global.prefixtableSage + "F_COMPTET " +
                                                                                        "INNER JOIN " + Global.prefixtableSage + "F_DOCENTETE ON F_COMPTET.CT_Num = F_DOCENTETE.DO_Tiers"+
                                                            String.Format(" WHERE F_COMPTET.CT_Type = {0} AND F_COMPTET.CT_Sommeil = {1} AND F_DOCENTETE.Do_Domaine = 0 AND F_DOCENTETE.Do_Valide != 0 AND F_DOCENTETE.DO_Type IN (6, 7)",(int)CT_Type,(int)CT_Sommeil ),connection,60))
                {
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        while ( reader.Read () )
                        {
                            results.Add ( (int) reader [ "cbMarq" ] );
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Returns true only when a row exists for Num and its CT_Prospect equals 1; a missing
        /// account gives false. GetInt16 reads column 0 by position and needs a non-NULL smallint
        /// value.
        /// </summary>
        public static bool GetProspect(string Num)
        {
            bool result = false;
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("SELECT CT_Prospect FROM " + Global.prefixtableSage + "F_COMPTET WHERE CT_Num = @CtNum",connection,60))
                {
                    cmd.Parameters.AddWithValue ( "@CtNum" , Num );
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        if ( reader.Read () )
                        {
                            result = reader.GetInt16 (0) == 1 ;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when an account with CT_Num exists and the named column can be selected,
        /// whatever the column holds. A name that is not a column makes the query fail, and the
        /// catch logs that error, like any other, and returns false. A false result therefore does
        /// not tell a missing account apart from a missing column or a connection failure.
        /// </summary>
        public static bool ExistArticleInformationLibreText(string InformationLibre, string CT_Num)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
                {
                    connection.Open();
                    // The caller's column name is wrapped in brackets with each ] doubled, so a
                    // name such as a]b is sent as [a]]b] and read as one identifier.
                    using (SqlCommand cmd = Global.CreateCommandWithTimeout("select [" + InformationLibre.Replace("]", "]]") + "] from "+Global.prefixtableSage + "F_COMPTET where CT_Num = @CtNum",connection,60))
                    {
                        cmd.Parameters.AddWithValue("@CtNum", CT_Num ?? string.Empty);
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                                return true;
                        }
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                ZALTALOR.Core.Log.WriteLog(ex.ToString(), false);
                return false;
            }
        }

        /// <summary>
        /// Returns the named column's value for the account, or null when the account is missing or
        /// the value is NULL. GetOrdinal uses the unbracketed name, which is also the name of the
        /// result column. The cast to string throws when the column holds a non-text type, and
        /// unlike ExistArticleInformationLibreText this method does not catch errors.
        /// </summary>
        public static string ReadClientInformationLibreText ( string InformationLibre , string CT_Num )
        {
            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
            {
                connection.Open ();
                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("select [" + InformationLibre.Replace("]", "]]") + "] from " + Global.prefixtableSage + "F_COMPTET where CT_Num = @CtNum",connection,60))
                {
                    cmd.Parameters.AddWithValue ( "@CtNum" , CT_Num ?? string.Empty );
                    using ( SqlDataReader reader = cmd.ExecuteReader () )
                    {
                        if ( reader.Read () )
                            return  reader.IsDBNull ( reader.GetOrdinal ( InformationLibre ) ) ? null : ( string ) reader [ InformationLibre ] ;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same existence test as the text variant, but with no try/catch, so an unknown column or
        /// a connection error reaches the caller instead of returning false.
        /// </summary>
        public static bool ExistArticleInformationLibreNumerique(string InformationLibre, string CT_Num)
        {

            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("select [" + InformationLibre.Replace("]", "]]") + "] from "+ Global.prefixtableSage + "F_COMPTET where CT_Num = @CtNum",connection,60))
                {
                    cmd.Parameters.AddWithValue("@CtNum", CT_Num ?? string.Empty);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns null when no account matches or the field is NULL; otherwise the value is cast
        /// straight to decimal.
        /// </summary>
        public static decimal? ReadArticleInformationLibreNumerique(string InformationLibre, string CT_Num)
        {

            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("select [" + InformationLibre.Replace("]", "]]") + "] from "+Global.prefixtableSage + "F_COMPTET where CT_Num = @CtNum",connection,60))
                {
                    cmd.Parameters.AddWithValue("@CtNum", CT_Num ?? string.Empty);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                            return reader.IsDBNull(reader.GetOrdinal(InformationLibre)) ? null : (decimal)reader[InformationLibre];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Existence test for date fields. Like the numeric variant, it lets exceptions reach the
        /// caller.
        /// </summary>
        public static bool ExistArticleInformationLibreDate(string InformationLibre, string CT_Num)
        {

            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("select [" + InformationLibre.Replace("]", "]]") + "] from "+ Global.prefixtableSage + "F_COMPTET where CT_Num = @CtNum",connection,60))
                {
                    cmd.Parameters.AddWithValue("@CtNum", CT_Num ?? string.Empty);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns null when no account matches or the field is NULL; otherwise the value is cast
        /// straight to DateTime.
        /// </summary>
        public static DateTime? ReadArticleInformationLibreDate(string InformationLibre, string CT_Num)
        {

            using (SqlConnection connection = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                connection.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("select [" + InformationLibre.Replace("]", "]]") + "] from " + Global.prefixtableSage + "F_COMPTET where CT_Num = @CtNum",connection,60))
                {
                    cmd.Parameters.AddWithValue("@CtNum", CT_Num ?? string.Empty);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                            return reader.IsDBNull(reader.GetOrdinal(InformationLibre)) ? null : (DateTime)reader[InformationLibre];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Writes value into the named column of account CT_Num and never throws: every exception
        /// is logged and swallowed, so callers get no signal of failure. Nothing is written when
        /// value or field is empty, or when Global.SageCptaApplication.FactoryClient.ReadNumero
        /// returns null; that object is used only as an existence check. Declared free fields may
        /// get a typed date write, other declared free fields and plain table columns get the value
        /// as a quoted string literal, and a field that is neither is ignored.
        /// </summary>
        public static void SetFieldValue ( string CT_Num , string field , string value )
        {
            try
            {
                IBOClient3 BOClient3 = Global.SageCptaApplication.FactoryClient.ReadNumero ( CT_Num ) ;
                if ( !string.IsNullOrEmpty ( value ) && ! string.IsNullOrEmpty ( field ) && BOClient3 != null )
                {
                    if ( cbSysLibre.ExistInformationLibre ( field , cbSysLibre.CB_FileEnum.F_COMPTET ) )
                    {
                        cbSysLibre CbSysLibre = cbSysLibre.ReadInformationLibre ( field , cbSysLibre.CB_FileEnum.F_COMPTET ) ;
                        // DateTime.TryParse with no culture argument uses the current culture, so
                        // whether a string counts as a date depends on the machine's settings. A
                        // null definition also sends the value to the plain string write further
                        // down.
                        if ( DateTime.TryParse ( value , out DateTime ValueAsDate ) && CbSysLibre != null)
                        {
                            //is smalldatetime or is datetime
                            bool isSmallDateTime = CbSysLibre.CB_Type == (short)cbSysLibre.CB_TypeEnum.SageSmallDate &&  IsValidSqlSmallDateTime ( ValueAsDate ) ;
                            // A typed date write happens only when the declared free-field type
                            // matches the SQL range it fits: smalldatetime for SageSmallDate and
                            // datetime for SageDate.
                            bool isDatetime = CbSysLibre.CB_Type == (short)cbSysLibre.CB_TypeEnum.SageDate &&  IsValidSqlDateTime ( ValueAsDate ) ;

                            // The parsed DateTime is bound as a parameter, so the server receives
                            // a date value rather than text. A value parsed to a year after 2079
                            // on a SageSmallDate field fails the smalldatetime range check and
                            // goes to the string write below instead.
                            if (isSmallDateTime || isDatetime )
                            {
                                using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
                                {
                                    connection.Open ();
                                    using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("UPDATE " + Global.prefixtableSage + "F_COMPTET SET [" + field.Replace ( "]" , "]]" ) + "] = @Value WHERE CT_Num = @CtNum",connection,60) )
                                    {
                                        // AddWithValue infers SqlDbType.DateTime from the DateTime
                                        // value, and the range checks above keep that value within
                                        // the range of the declared field type.
                                        cmd.Parameters.AddWithValue ( "@Value" , ValueAsDate );
                                        cmd.Parameters.AddWithValue ( "@CtNum" , CT_Num ?? string.Empty );
                                        cmd.ExecuteNonQuery ();
                                    }
                                }
                                return;
                            }
                            // Reached for a value that parses as a date but whose declared type or
                            // range did not qualify. It is written as the original escaped text,
                            // and the server performs any conversion.
                            using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
                            {
                                connection.Open ();
                                using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("UPDATE " + Global.prefixtableSage + " F_COMPTET SET [" + field.Replace ( "]" , "]]" ) + "] = '" + Global.EscapeSqlString(value) + "' WHERE CT_Num = @CtNum",connection,60))
                                {
                                    cmd.Parameters.AddWithValue ( "@CtNum" , CT_Num ?? string.Empty );
                                    cmd.ExecuteNonQuery ();
                                }
                            }
                            return;
                        }
                        // Reached when the value is not a date or the definition is missing. The
                        // command text is logged before it runs. The logged form shows the field
                        // without bracket escaping and CT_Num inline, while the executed command
                        // binds CT_Num as a parameter.
                        using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
                        {
                            connection.Open ();
                            Log.WriteLog ( "Command String: UPDATE " + Global.prefixtableSage + "F_COMPTET SET [" + field + "] = '" + Global.EscapeSqlString(value) + "' WHERE CT_Num = '" + CT_Num + "'" , false );
                            using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("UPDATE " + Global.prefixtableSage + "F_COMPTET SET [" + field.Replace ( "]" , "]]" ) + "] = '" + Global.EscapeSqlString(value) + "' WHERE CT_Num = @CtNum",connection,60))
                            {
                                cmd.Parameters.AddWithValue ( "@CtNum" , CT_Num ?? string.Empty );
                                cmd.ExecuteNonQuery ();
                            }
                        }
                        return;
                    }

                    //else
                    if ( cbSysLibre.ExistTableField ( field , "F_COMPTET" ) )
                    {
                        using ( SqlConnection connection = new SqlConnection ( Properties.Settings.Default.SAGEConnectionString ) )
                        {
                            connection.Open ();
                            using ( SqlCommand cmd = Global.CreateCommandWithTimeout ("UPDATE " + Global.prefixtableSage + "F_COMPTET SET [" + field.Replace ( "]" , "]]" ) + "] = '" + Global.EscapeSqlString(value) + "' WHERE CT_Num = @CtNum",connection,60))
                            {
                                cmd.Parameters.AddWithValue ( "@CtNum" , CT_Num ?? string.Empty );
                                cmd.ExecuteNonQuery ();
                            }
                        }
                    }

                }

            }
            catch ( Exception ex)
            {
                Log.WriteLog ( ex.ToString () , false);
            }

        }

        /// <summary>
        /// Accepts values inside the SQL Server datetime range, bounds included. The upper bound
        /// stops at .997 seconds because datetime stores time in steps of about 3 milliseconds.
        /// </summary>
        private static bool IsValidSqlDateTime ( DateTime dt )
        {
            DateTime MinDb = new DateTime ( 1753, 1, 1, 0, 0, 0 );
            DateTime MaxDb = new DateTime ( 9999, 12, 31, 23, 59, 59, 997 );
            return dt >= MinDb && dt <= MaxDb;
        }

        /// <summary>
        /// Accepts values inside the smalldatetime range, bounds included. The upper bound is
        /// 23:59:00 on the last day because smalldatetime has minute precision, so a time of
        /// 23:59:30 on that day is rejected.
        /// </summary>
        private static bool IsValidSqlSmallDateTime ( DateTime dt )
        {
            DateTime MinDb = new DateTime ( 1900 , 1 , 1 , 0 , 0 , 0 );
            DateTime MaxDb = new DateTime ( 2079 , 6 , 6 , 23 , 59 , 0 );
            return dt >= MinDb && dt <= MaxDb;
        }

        /// <summary>
        /// Maps the current reader row to a new object, so Read must already have placed the reader
        /// on a row. Every name below is looked up by name, so the result set must contain all of
        /// them, as FIELDS and FIELDSCentrale do. NULLs are handled per column: the six address,
        /// phone and fax fields become empty strings, MR_No becomes 0, cbMarq and CT_Num are cast
        /// without a check, and the rest become null. Each cast unboxes an exact CLR type, so a
        /// change to a column's type must be matched by its cast.
        /// </summary>
        public static F_COMPTET Construct(SqlDataReader reader)
        {
            return new F_COMPTET
            {
                cbMarq = (int)reader["cbMarq"],
                cbModification = reader.IsDBNull(reader.GetOrdinal("cbModification")) ? null : (DateTime?)reader["cbModification"],
                CO_No = reader.IsDBNull(reader.GetOrdinal("CO_No")) ? null : (int?)reader["CO_No"],
                CT_Ape = reader.IsDBNull(reader.GetOrdinal("CT_Ape")) ? null : (string)reader["CT_Ape"],
                CT_Adresse = reader.IsDBNull(reader.GetOrdinal("CT_Adresse")) ? "" : (string)reader["CT_Adresse"],
                CT_Complement = reader.IsDBNull(reader.GetOrdinal("CT_Complement")) ? "" : (string)reader["CT_Complement"],
                CT_CodePostal = reader.IsDBNull(reader.GetOrdinal("CT_CodePostal")) ? "" : (string)reader["CT_CodePostal"],
                CT_Telephone = reader.IsDBNull(reader.GetOrdinal("CT_Telephone")) ? "" : (string)reader["CT_Telephone"],
                CT_Telecopie = reader.IsDBNull(reader.GetOrdinal("CT_Telecopie")) ? "" : (string)reader["CT_Telecopie"],
                CT_Ville = reader.IsDBNull(reader.GetOrdinal("CT_Ville")) ? "" : (string)reader["CT_Ville"],
                CT_Classement = reader.IsDBNull(reader.GetOrdinal("CT_Classement")) ? null : (string)reader["CT_Classement"],
                CT_Contact = reader.IsDBNull(reader.GetOrdinal("CT_Contact")) ? null : (string)reader["CT_Contact"],
                CT_ControlEnc = reader.IsDBNull(reader.GetOrdinal("CT_ControlEnc")) ? null : (short?)reader["CT_ControlEnc"],
                CT_Encours = reader.IsDBNull(reader.GetOrdinal("CT_Encours")) ? null : (decimal?)reader["CT_Encours"],
                CT_EMail = reader.IsDBNull(reader.GetOrdinal("CT_EMail")) ? null : (string)reader["CT_EMail"],
                CT_Intitule = reader.IsDBNull(reader.GetOrdinal("CT_Intitule")) ? null : (string)reader["CT_Intitule"],
                CT_Num = (string)reader["CT_Num"],
                CT_NumPayeur = reader.IsDBNull(reader.GetOrdinal("CT_NumPayeur")) ? null : (string)reader["CT_NumPayeur"],
                CT_NumCentrale = reader.IsDBNull(reader.GetOrdinal("CT_NumCentrale")) ? null : (string)reader["CT_NumCentrale"],
                CT_Pays = reader.IsDBNull(reader.GetOrdinal("CT_Pays")) ? null : (string)reader["CT_Pays"],
                CT_Site = reader.IsDBNull(reader.GetOrdinal("CT_Site")) ? null : (string)reader["CT_Site"],
                CT_Siret = reader.IsDBNull(reader.GetOrdinal("CT_Siret")) ? null : (string)reader["CT_Siret"],
                CT_Sommeil = reader.IsDBNull(reader.GetOrdinal("CT_Sommeil")) ? null : (short?)reader["CT_Sommeil"],
                CT_Taux01 = reader.IsDBNull(reader.GetOrdinal("CT_Taux01")) ? null : (decimal?)reader["CT_Taux01"],
                N_CatTarif = reader.IsDBNull(reader.GetOrdinal("N_CatTarif")) ? null : (short?)reader["N_CatTarif"],
                N_Risque = reader.IsDBNull(reader.GetOrdinal("N_Risque")) ? null : (short?)reader["N_Risque"],
                MR_No = reader.IsDBNull(reader.GetOrdinal("MR_No")) ? 0 : (int)reader["MR_No"],
                CT_Prospect = reader.IsDBNull(reader.GetOrdinal("CT_Prospect")) ? null : (short?)reader["CT_Prospect"],
            };
        }

        #region Model

        /// <summary>
        /// Display text that combines row id, code and title: cbMarq 12, CT_Num "C001" and
        /// CT_Intitule "Alpha" give "12 - C001 Alpha". A null title adds nothing, because string
        /// concatenation treats null as empty.
        /// </summary>
        public string ComboText
        {
            get
            {
                return cbMarq.ToString() + " - " + CT_Num + " " + CT_Intitule;
            }
        }

        /// <summary>
        /// Code and title separated by a space, without the row id; the same record gives "C001
        /// Alpha".
        /// </summary>
        public string NumIntitule
        {
            get
            {
                return CT_Num + " " + CT_Intitule;
            }
        }

        private P_CRISQUE._Enum_R_Type etatControleEncours;
        /// <summary>
        /// Not loaded from the database; callers set it. The setter raises PropertyChanged on every
        /// assignment, including one that leaves the value unchanged, and never raises
        /// PropertyChanging.
        /// </summary>
        public P_CRISQUE._Enum_R_Type EtatControleEncours
        {
            get
            {
                return etatControleEncours;
            }
            set
            {
                etatControleEncours = value;
                SendPropertyChanged("EtatControleEncours");
            }
        }

        /// <summary>
        /// True when the supplier list is loaded and no entry has a Sag_Id equal to this cbMarq.
        /// While Temp.ListSupplier is null, both this property and IsImportedSupplier return false,
        /// so the two are complements only once the list exists.
        /// </summary>
        public bool CanImportSupplier
        {
            get
            {
                return Temp.ListSupplier != null && !Temp.ListSupplier.Any(s => s.Sag_Id == this.cbMarq);
            }
        }

        /// <summary>
        /// Evaluated on every read by scanning Temp.ListSupplier until a match is found; nothing is
        /// cached.
        /// </summary>
        public bool IsImportedSupplier
        {
            get
            {
                return Temp.ListSupplier != null && Temp.ListSupplier.Any(s => s.Sag_Id == this.cbMarq);
            }
        }

        private bool checkToImport;

        /// <summary>
        /// Selection flag held only in memory. Like EtatControleEncours, it notifies listeners on
        /// every assignment.
        /// </summary>
        public bool CheckToImport
        {
            get { return checkToImport; }
            set
            {
                checkToImport = value;
                SendPropertyChanged("CheckToImport");
            }
        }

        #endregion Model

        /// <summary>
        /// Delegates to F_LIVRAISON.ListComptetPrincipale with this CT_Num and the argument 1. The
        /// result is not stored on this object, so each call invokes that method again.
        /// </summary>
        public List<F_LIVRAISON> F_LIVRAISON_Principale()
        {
            return ZALTALOR.Model.Sage.F_LIVRAISON.ListComptetPrincipale(this.CT_Num, 1);
        }

        /// <summary>
        /// Delegates to F_LIVRAISON.ListComptet for this CT_Num. Inside this class the bare name
        /// F_LIVRAISON resolves to these methods, so the type is reached through its full
        /// namespace.
        /// </summary>
        public List<F_LIVRAISON> F_LIVRAISON()
        {
            return ZALTALOR.Model.Sage.F_LIVRAISON.ListComptet(this.CT_Num);
        }

        /// <summary>
        /// Passes CT_Num and true to F_CONTACTT.ListClient. The type is fully qualified here as
        /// well, because a method in this class has the same name as the type.
        /// </summary>
        public List<F_CONTACTT> F_CONTACTT()
        {
            return ZALTALOR.Model.Sage.F_CONTACTT.ListClient(this.CT_Num, true);
        }

        /// <summary>
        /// Formats the record as code, dash and title, for example "C001 - Alpha". With a null
        /// title the result ends in " - ".
        /// </summary>
        public override string ToString()
        {
            return CT_Num + " - " + CT_Intitule;
        }
    }
}
