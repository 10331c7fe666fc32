/*
 * Reads article data from the database named by SAGEConnectionString and maps it into F_ARTICLE,
 * F_ARTICLE_Photo, F_ARTICLE_Import and F_ARTICLE_Composition objects. Many readers select FIELDS
 * and pass each row to Construct, which maps columns by name. The composition readers instead join
 * enumerated references and conditions and fill each property by hand. ReadCompositions removes
 * duplicate requests by CompositionKey, turns them into CompositionWhere filters and runs them in
 * batches through ReadCompositionRows. The ReadAllInfoLibre readers first get a column's type from
 * ReadTypeColumnF_ARTICLE, which caches the result of ReadAllColumnTypesF_ARTICLE under a lock,
 * and then read that one column.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Linq;
using ZALTALOR.Core;
using System.Runtime.CompilerServices;
using System.Windows;
using ZALTALOR.Model.Local;
using static ZALTALOR.Model.Local.CompositionArticle;
using System.Linq.Expressions;

namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// Represents one F_ARTICLE row and provides static readers. Each static method opens and
    /// disposes its own connection from SAGEConnectionString, so no connection is held between
    /// calls. Every table name gets Global.prefixtableSage in front.
    /// </summary>
    public class F_ARTICLE : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Construct reads every one of these columns by name, so a query built on FIELDS must keep
        /// all of them. This string is also built when the class is first used.
        /// </summary>
        public static string FIELDS = "AR_Ref, AR_Design, FA_CodeFamille, AR_Substitut, AR_Garantie, AR_UnitePoids, AR_PoidsNet, AR_PoidsBrut, AR_UniteVen, AR_PrixAch, AR_Coef, AR_PrixVen, AR_PrixTTC, AR_Gamme1, AR_Gamme2, AR_SuiviStock, AR_Nomencl, AR_Stat01, AR_Stat02, AR_Stat03, AR_Stat04, AR_Stat05, AR_Langue1, AR_Langue2, AR_NotImp, AR_Sommeil, AR_CodeBarre, AR_Pays, AR_Condition, AR_Contremarque, AR_Publie, CL_No1, CL_No2, CL_No3, CL_No4, AR_Type, cbMarq, cbModification";
        /// <summary>
        /// AF_Ref is the supplier reference from the F_ARTFOURNISS row with the highest
        /// AF_Principal, and it is null when the article has no supplier row. The table prefix is
        /// captured once, when the static field is initialised, so a later change to it is not
        /// seen.
        /// </summary>
        public static string FIELDSImport = "AR_Ref, AR_Design, FA_CodeFamille, AR_Gamme1, AR_Gamme2, AR_Condition, AR_SuiviStock, AR_Sommeil, AR_Publie, AR_CodeBarre, CL_No1, CL_No2, CL_No3, CL_No4, cbMarq, cbModification" +
                ",(SELECT TOP(1) F_ARTFOURNISS.AF_RefFourniss FROM " + Global.prefixtableSage + "F_ARTFOURNISS WHERE F_ARTFOURNISS.AR_Ref = F_ARTICLE.AR_Ref ORDER BY AF_Principal DESC) AS AF_Ref";
        /// <summary>
        /// The map is keyed by F_ARTICLE column name and holds its DATA_TYPE. It is shared by all
        /// threads and is read or replaced only under columnTypesCacheLock. The load time below is
        /// kept in UTC, so clock changes to local time do not affect the 60-second window.
        /// </summary>
        private static Dictionary<string, string> columnTypesCache = null;
        /// <summary>
        /// This starting value is not compared with the clock. ReadTypeColumnF_ARTICLE tests
        /// columnTypesCache for null first, and the || stops there until the first load has set
        /// both fields together.
        /// </summary>
        private static DateTime columnTypesCacheLoadedAt = DateTime.MinValue;
        /// <summary>
        /// A private, readonly lock target, so code outside this class cannot lock on the same
        /// object. Holding it around both the map and its load time keeps the pair consistent. A
        /// caller inside the lock therefore never sees a new map beside an old timestamp, or an old
        /// map beside a new one.
        /// </summary>
        private static readonly object columnTypesCacheLock = new object();

        /// <summary>
        /// Holds the last answer recorded by either Exist or ExistComposition. Both getters share
        /// this one field. Reading Exist and then ExistComposition on the same instance can
        /// therefore flip it back and forth, and the change event is raised each time the two
        /// lookups disagree.
        /// </summary>
        private bool _exist;
        public event PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// This event is separate from PropertyChangedExist further down. The Exist getters raise
        /// only that other event, so handlers attached here are not told when Exist or
        /// ExistComposition changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void SendPropertyChanging()
        {
            // Every changing notification shares one args instance with an empty property name.
            PropertyChanging?.Invoke(this, emptyChangingEventArgs);
        }
        /// <summary>
        /// Each call builds a new args object that holds the given name, while the changing
        /// notification reuses one shared instance. The auto-properties below call neither this
        /// method nor SendPropertyChanging, so assigning a property raises no notification on its
        /// own.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

        // Public access
        public string AR_Ref
        {
            get;
            set;
        }
        /// <summary>
        /// Can be null. Construct and the composition readers map a database null to null here, and
        /// ToString then prints the reference followed by a single space.
        /// </summary>
        public string AR_Design
        {
            get;
            set;
        }
        public string FA_CodeFamille
        {
            get;
            set;
        }
        public string AR_Substitut
        {
            get;
            set;
        }
        /// <summary>
        /// The nullable widths mirror the column types. Construct fills each one with an unboxing
        /// cast such as (short), which succeeds only when SqlClient returns exactly that CLR type.
        /// A smallint column must therefore stay short? and an int column int?. Changing a
        /// property's type without changing the column, or the other way round, makes Construct
        /// throw InvalidCastException.
        /// </summary>
        public short? AR_Garantie
        {
            get;
            set;
        }
        public short? AR_UnitePoids
        {
            get;
            set;
        }
        /// <summary>
        /// Construct fills the decimal properties with an unboxing (decimal) cast, which needs a
        /// decimal or numeric column. A float or real column comes back as double or float, and the
        /// cast would throw.
        /// </summary>
        public decimal? AR_PoidsNet
        {
            get;
            set;
        }
        public decimal? AR_PoidsBrut
        {
            get;
            set;
        }
        public short? AR_UniteVen
        {
            get;
            set;
        }
        public decimal? AR_PrixAch
        {
            get;
            set;
        }
        public decimal? AR_Coef
        {
            get;
            set;
        }
        public decimal? AR_PrixVen
        {
            get;
            set;
        }
        public short? AR_PrixTTC
        {
            get;
            set;
        }
        /// <summary>
        /// Holds a P_GAMME cbMarq. The composition queries join or look up P_GAMME on cbMarq =
        /// AR_Gamme1 to get its title, and ListCompositionSearch filters this column by the
        /// selected range's cbMarq.
        /// </summary>
        public short? AR_Gamme1
        {
            get;
            set;
        }
        public short? AR_Gamme2
        {
            get;
            set;
        }
        /// <summary>
        /// ListLightHorsStock and ListCatCompta keep only rows where this column is 0. A null value
        /// fails that equality in SQL, so such articles appear in neither list.
        /// </summary>
        public short? AR_SuiviStock
        {
            get;
            set;
        }
        /// <summary>
        /// ListLightNomenclature keeps only rows where this column equals 4 in the database. A null
        /// value fails the equality and is left out.
        /// </summary>
        public short? AR_Nomencl
        {
            get;
            set;
        }
        public string AR_Stat01
        {
            get;
            set;
        }
        public string AR_Stat02
        {
            get;
            set;
        }
        public string AR_Stat03
        {
            get;
            set;
        }
        public string AR_Stat04
        {
            get;
            set;
        }
        public string AR_Stat05
        {
            get;
            set;
        }
        public string AR_Langue1
        {
            get;
            set;
        }
        public string AR_Langue2
        {
            get;
            set;
        }
        public short? AR_NotImp
        {
            get;
            set;
        }
        /// <summary>
        /// Several readers keep only rows with AR_Sommeil = 0: ListLightHorsStock,
        /// ListLightNomenclature, ReadReferenceLike, the branch of ListPhoto that ignores client
        /// references, and ListCompositionSearch unless its sommeil argument is true.
        /// </summary>
        public short? AR_Sommeil
        {
            get;
            set;
        }
        /// <summary>
        /// ReadRefCodeBarre matches this column exactly. List, ListInCatalog, ListWithoutCatalog
        /// and ListFullCatalogue search it with LIKE, next to AR_Ref and AR_Design, when a filter
        /// text is given.
        /// </summary>
        public string AR_CodeBarre
        {
            get;
            set;
        }
        public string AR_Pays
        {
            get;
            set;
        }
        /// <summary>
        /// Holds a P_CONDITIONNEMENT cbMarq. The composition queries look up P_Conditionnement
        /// through cbMarq = AR_Condition to produce TypeConditionnement. ListCompositionSearch
        /// filters on it only when the packaging setting is on.
        /// </summary>
        public short? AR_Condition
        {
            get;
            set;
        }
        public short? AR_Contremarque
        {
            get;
            set;
        }
        /// <summary>
        /// ReadReferenceLike requires AR_Publie = 1, and ListCompositionSearch applies the same
        /// test unless nonpublie is true. A null value fails the test in both.
        /// </summary>
        public short? AR_Publie
        {
            get;
            set;
        }
        /// <summary>
        /// The composition readers match the four catalogue numbers against F_CATALOGUE.CL_No, and
        /// List, ListInCatalog, ListWithoutCatalog and ListFullCatalogue filter on them.
        /// </summary>
        public int? CL_No1
        {
            get;
            set;
        }
        public int? CL_No2
        {
            get;
            set;
        }
        public int? CL_No3
        {
            get;
            set;
        }
        public int? CL_No4
        {
            get;
            set;
        }
        public short? AR_Type
        {
            get;
            set;
        }
        /// <summary>
        /// The row id that ReadLight, ReadArticle, ListLightByCbMarq and ExistsMoreRecentThan look
        /// up by. The Exist getters pass it to the local store, and the composition readers use it
        /// as the article part of a combination.
        /// </summary>
        public int cbMarq
        {
            get;
            set;
        }
        /// <summary>
        /// ExistsMoreRecentThan compares the cbModification column in the database, not this copy.
        /// An instance read earlier therefore does not change its answer.
        /// </summary>
        public DateTime cbModification { get; set; }

        /// <summary>
        /// Every configured field name that goes into SQL text passes through here, so the server
        /// treats it as one quoted identifier even when it contains spaces or matches a keyword.
        /// The readers still look the result column up by the unquoted name, because the brackets
        /// are not part of the name the server returns.
        /// </summary>
        private static string ColumnName(string name)
        {
            // Wraps a column name in brackets and doubles any closing bracket, so "a]b" becomes
            // "[a]]b]" and null becomes "[]".
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Returns null when no row has this cbMarq. Database errors propagate to the caller,
        /// unlike in ReadArticle.
        /// </summary>
        public static F_ARTICLE ReadLight(int cbMarq)
        {
            // Each call creates its own connection. Leaving the using disposes and closes it, even
            // when Construct throws on an unexpected column type.
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                // cbMarq is an int, so its text form is digits with at most a leading minus sign,
                // and no parameter is needed. TOP 1 limits the result to one row even if several
                // rows shared the id.
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE cbMarq = " + cbMarq, sqlConnSage);

                // The command joins the using chain here, so it is disposed after the reader and
                // before the connection.
                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    if (readerSage.Read())
                    {
                        // Returning from inside the usings still disposes the reader, the command
                        // and the connection, in that order.
                        return Construct(readerSage);
                    }
                }
            }
            // Reached only when Read finds no row.
            return null;
        }

        /// <summary>
        /// Returns one F_ARTICLE_Photo per result row. ImportImageSearchReferenceClient, read from
        /// Global.GetConfig, decides which query runs and which columns are read back.
        /// </summary>
        public static List<F_ARTICLE_Photo> ListPhoto()
        {
            List<F_ARTICLE_Photo> list = new List<F_ARTICLE_Photo>();
            using (SqlConnection sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                // Assigned in exactly one of the two branches below, so the compiler sees it as
                // definitely set before the using.
                SqlCommand commandSage;
                // The setting is tested here and again when reading, and both tests must agree.
                // AC_Photo and AC_RefClient exist only among the first query's columns.
                if (Global.GetConfig().ImportImageSearchReferenceClient)
                {
                    // The REPLACE calls strip the .\Multimedia\ prefix, so .\Multimedia\chair.jpg
                    // comes back as chair.jpg. The inner join keeps only articles that have at
                    // least one F_ARTCLIENT row, and GROUP BY removes rows the joins duplicate.
                    // This branch does not filter on AR_Sommeil.
                    commandSage = Global.CreateCommandWithTimeout("SELECT FA.cbMarq, FA.AR_Ref, REPLACE(FA.AR_Photo, '.\\Multimedia\\','') AS AR_Photo,\r\n                             FAT.AC_RefClient, REPLACE(FA2.AR_Photo, '.\\Multimedia\\','') AS AC_Photo\r\n                             FROM " + Global.prefixtableSage + "F_ARTICLE FA INNER JOIN " + Global.prefixtableSage + "F_ARTCLIENT FAT ON FA.AR_Ref = FAT.AR_Ref\r\n                             LEFT JOIN " + Global.prefixtableSage + "F_ARTICLE FA2 ON FAT.AC_RefClient = FA2.AR_Ref WHERE ((FA.AR_Photo IS NOT NULL AND FA.AR_Photo <> '') OR (FA2.AR_Photo IS NOT NULL AND FA2.AR_Photo <> ''))\r\n                             AND (FAT.AC_RefClient = '' OR AC_RefClient IN (SELECT AR_Ref FROM " + Global.prefixtableSage + "F_ARTICLE)) GROUP BY FA.cbMarq, FA.AR_Ref, FA.AR_Photo, AC_RefClient, FA2.AR_Photo\r\n                             ORDER BY AR_Ref, AC_Photo DESC", sqlConnSage);
                }
                else
                {
                    // The two REPLACE calls strip the prefix whether its backslashes are single or
                    // doubled in the stored path. Only rows with AR_Sommeil = 0 and a non-empty
                    // photo are listed.
                    commandSage = Global.CreateCommandWithTimeout("SELECT FA.cbMarq, FA.AR_Ref, REPLACE(REPLACE(FA.AR_Photo, '.\\\\Multimedia\\\\',''), '.\\Multimedia\\','') as AR_Photo FROM " + Global.prefixtableSage + "F_ARTICLE FA WHERE FA.AR_Photo IS NOT NULL AND FA.AR_Photo <> '' AND FA.AR_Sommeil = 0", sqlConnSage);
                }
                // Opening the connection only after the command is built works because a command
                // can be created against a closed connection. Only ExecuteReader needs it open.
                sqlConnSage.Open();

                using (commandSage)
                {
                    using (SqlDataReader reader = commandSage.ExecuteReader())
                    {
                        if (Global.GetConfig().ImportImageSearchReferenceClient)
                        {
                            while (reader.Read())
                            {
                                // AC_Photo and AC_RefClient can be null because they come from the
                                // LEFT JOIN side.
                                string AC_Photo = reader.IsDBNull(reader.GetOrdinal("AC_Photo")) ? null : (string)reader["AC_Photo"];
                                // The local is named AE_Ref, but it is read from AC_RefClient and
                                // stored in the record's AC_RefClient property.
                                string AE_Ref = reader.IsDBNull(reader.GetOrdinal("AC_RefClient")) ? null : (string)reader["AC_RefClient"];
                                string AR_Photo = (string)reader["AR_Photo"];
                                string AR_Ref = (string)reader["AR_Ref"];
                                // This is FA.cbMarq, the article that owns the client row, not
                                // FA2, the article that the client reference points to.
                                int cbMarq = (int)reader["cbMarq"];

                                // One record is built per grouped row. An article with two client
                                // references therefore yields two records that share the same
                                // cbMarq and AR_Ref.
                                F_ARTICLE_Photo F_ARTICLE_Photo = new F_ARTICLE_Photo();
                                F_ARTICLE_Photo.cbMarq = cbMarq;
                                F_ARTICLE_Photo.AC_Photo = AC_Photo;
                                F_ARTICLE_Photo.AC_RefClient = AE_Ref;
                                F_ARTICLE_Photo.AR_Photo = AR_Photo;
                                F_ARTICLE_Photo.AR_Ref = AR_Ref;
                                list.Add(F_ARTICLE_Photo);
                            }
                        }
                        else
                        {
                            // This query has no joins, so each qualifying article gives exactly
                            // one record.
                            while (reader.Read())
                            {
                                // In this branch these fields are "" rather than null, unlike the
                                // other branch, where a missing value is null.
                                string AC_Photo = "";
                                string AC_RefClient = "";
                                // The WHERE in this branch excludes null and empty AR_Photo, and
                                // REPLACE on a non-null string returns a non-null string. The
                                // direct cast therefore receives a string here.
                                string AR_Photo = (string)reader["AR_Photo"];
                                string AR_Ref = (string)reader["AR_Ref"];
                                int cbMarq = (int)reader["cbMarq"];

                                F_ARTICLE_Photo F_ARTICLE_Photo = new F_ARTICLE_Photo();
                                F_ARTICLE_Photo.cbMarq = cbMarq;
                                F_ARTICLE_Photo.AC_Photo = AC_Photo;
                                F_ARTICLE_Photo.AC_RefClient = AC_RefClient;
                                F_ARTICLE_Photo.AR_Photo = AR_Photo;
                                F_ARTICLE_Photo.AR_Ref = AR_Ref;
                                list.Add(F_ARTICLE_Photo);
                            }
                        }
                    }
                }
            }
            // The list is empty, not null, when no article qualifies.
            return list;
        }

        /// <summary>
        /// This returns every row for one reference. The two LEFT JOINs multiply, so an article
        /// with 3 F_ARTENUMREF rows and 2 F_CONDITION rows gives 6 rows. An article with neither
        /// gives one row whose F_ARTENUMREF_SagId and F_CONDITION_SagId are null.
        /// </summary>
        public static List<F_ARTICLE_Composition> ListComposition(string AR_Ref)
        {
            List<F_ARTICLE_Composition> list = new List<F_ARTICLE_Composition>();

            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                // The catalogue subqueries have no TOP, so each CL_No must match at most one
                // F_CATALOGUE row, or SQL Server rejects the whole query. The tax subqueries use
                // TOP(1) to stay scalar. Their accounting category number from
                // ConfigArticleCatComptable is written straight into the SQL.
                string query = "SELECT FA.AR_Ref, AR_Design, " +
                " CL_No1, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No1) as Catalogue1, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No1) as Catalogue1_SagId, " +
                " CL_No2, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No2) as Catalogue2, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No2) as Catalogue2_SagId, " +
                " CL_No3, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No3) as Catalogue3, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No3) as Catalogue3_SagId, " +
                " CL_No4, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No4) as Catalogue4, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No4) as Catalogue4_SagId, " +
                " FA_CodeFamille, (SELECT FA_Intitule FROM " + Global.prefixtableSage + "F_FAMILLE WHERE " + Global.prefixtableSage + "F_FAMILLE.FA_CodeFamille = FA.FA_CodeFamille AND FA_Type = 0) as FA_Intitule, " +
                " AR_Gamme1, (SELECT G_Intitule FROM " + Global.prefixtableSage + "P_GAMME WHERE cbMarq = FA.AR_Gamme1) as Gamme1, " +
                " AR_Gamme2, (SELECT G_Intitule FROM " + Global.prefixtableSage + "P_GAMME WHERE cbMarq = FA.AR_Gamme2) as Gamme2, " +
                " AR_Condition, (SELECT P_Conditionnement FROM " + Global.prefixtableSage + "P_CONDITIONNEMENT WHERE cbMarq = FA.AR_Condition) as TypeConditionnement, " +
                " AR_SuiviStock, AR_Sommeil, AR_Publie, FA.cbMarq, FAE.cbMarq as F_ARTENUMREF_SagId, FAE.AE_Ref, FAE.AE_Sommeil, " +
                " (SELECT EG_Enumere FROM " + Global.prefixtableSage + "F_ARTGAMME WHERE AG_No = FAE.AG_No1) as EnumereGamme1, " +
                " (SELECT EG_Enumere FROM " + Global.prefixtableSage + "F_ARTGAMME WHERE AG_No = FAE.AG_No2) as EnumereGamme2, " +
                " FCO.cbMarq as F_CONDITION_SagId, FCO.EC_Enumere, FCO.EC_Quantite, FCO.CO_Ref, " +
                " (SELECT TOP(1) ACP_ComptaCPT_Taxe1 FROM " + Global.prefixtableSage + $"F_ARTCOMPTA FAC WHERE FAC.AR_Ref = FA.AR_Ref AND ACP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND ACP_Type = 0) as TA_Code1, " +
                " (SELECT TOP(1) ACP_ComptaCPT_Taxe2 FROM " + Global.prefixtableSage + $"F_ARTCOMPTA FAC WHERE FAC.AR_Ref = FA.AR_Ref AND ACP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND ACP_Type = 0) as TA_Code2, " +
                " (SELECT TOP(1) ACP_ComptaCPT_Taxe3 FROM " + Global.prefixtableSage + $"F_ARTCOMPTA FAC WHERE FAC.AR_Ref = FA.AR_Ref AND ACP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND ACP_Type = 0) as TA_Code3, " +
                " (SELECT TOP(1) FCP_ComptaCPT_Taxe1 FROM " + Global.prefixtableSage + $"F_FAMCOMPTA FAC WHERE FAC.FA_CodeFamille = FA.FA_CodeFamille AND FCP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND FCP_Type = 0) as TA_CodeFamille1, " +
                " (SELECT TOP(1) FCP_ComptaCPT_Taxe2 FROM " + Global.prefixtableSage + $"F_FAMCOMPTA FAC WHERE FAC.FA_CodeFamille = FA.FA_CodeFamille AND FCP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND FCP_Type = 0) as TA_CodeFamille2, " +
                " (SELECT TOP(1) FCP_ComptaCPT_Taxe3 FROM " + Global.prefixtableSage + $"F_FAMCOMPTA FAC WHERE FAC.FA_CodeFamille = FA.FA_CodeFamille AND FCP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND FCP_Type = 0) as TA_CodeFamille3 " +
                " FROM " + Global.prefixtableSage + "F_ARTICLE FA LEFT JOIN " + Global.prefixtableSage + "F_ARTENUMREF FAE ON FA.AR_Ref = FAE.AR_Ref " +
                " LEFT JOIN " + Global.prefixtableSage + "F_CONDITION FCO ON FCO.AR_Ref = FA.AR_Ref WHERE FA.AR_Ref = @AR_Ref";
                // The SQL text carries the configured category number, but the reference itself
                // goes through @AR_Ref and is not written into the SQL.
                SqlCommand command = Global.CreateCommandWithTimeout(query, sqlConnSage);
                // A null reference is sent as "" because a parameter holding a C# null counts as
                // unsupplied and the command would fail.
                command.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? "");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    // Each joined row becomes one F_ARTICLE_Composition, so the list grows with
                    // the product of enumerated references and conditions described above.
                    while (readerSage.Read())
                    {
                        // AE_Ref and AE_Sommeil come from the F_ARTENUMREF side of the LEFT JOIN.
                        // They are null on the single row that an article with no enumerated
                        // reference gets.
                        string AE_Ref = readerSage.IsDBNull(readerSage.GetOrdinal("AE_Ref")) ? null : (string)readerSage["AE_Ref"];

                        // The trailing underscore keeps this local apart from the AR_Ref
                        // parameter, because C# does not let a local share a parameter's name in
                        // the same method. This value is the one assigned to the result's AR_Ref.
                        string AR_Ref_ = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Ref")) ? null : (string)readerSage["AR_Ref"];
                        short? AE_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AE_Sommeil")) ? default(short?) : (short)readerSage["AE_Sommeil"];
                        // AR_Condition is the article's own packaging id from F_ARTICLE. It is
                        // filled even on rows that have no F_CONDITION match, unlike the condition
                        // fields read further down.
                        short? AR_Condition = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Condition")) ? default(short?) : (short)readerSage["AR_Condition"];
                        string AR_Design = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Design")) ? null : (string)readerSage["AR_Design"];

                        // Each nullable column follows the same pattern: IsDBNull by ordinal, then
                        // an unboxing cast to the exact CLR type. GetOrdinal throws when the alias
                        // is missing from the query, so renaming an alias in the SQL means
                        // renaming it here too.
                        short? AR_Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme1")) ? default(short?) : (short)readerSage["AR_Gamme1"];
                        short? AR_Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme2")) ? default(short?) : (short)readerSage["AR_Gamme2"];
                        short? AR_Publie = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Publie")) ? default(short?) : (short)readerSage["AR_Publie"];
                        short? AR_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Sommeil")) ? default(short?) : (short)readerSage["AR_Sommeil"];
                        short? AR_SuiviStock = readerSage.IsDBNull(readerSage.GetOrdinal("AR_SuiviStock")) ? default(short?) : (short)readerSage["AR_SuiviStock"];
                        // A catalogue name and its id are null when the CL_No is null or no
                        // F_CATALOGUE row carries that number, because the scalar subquery then
                        // returns no value.
                        string Catalogue1 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue1")) ? null : (string)readerSage["Catalogue1"];
                        int? Catalogue1_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue1_SagId")) ? default(int?) : (int)readerSage["Catalogue1_SagId"];
                        string Catalogue2 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue2")) ? null : (string)readerSage["Catalogue2"];
                        int? Catalogue2_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue2_SagId")) ? default(int?) : (int)readerSage["Catalogue2_SagId"];
                        string Catalogue3 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue3")) ? null : (string)readerSage["Catalogue3"];
                        int? Catalogue3_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue3_SagId")) ? default(int?) : (int)readerSage["Catalogue3_SagId"];
                        string Catalogue4 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue4")) ? null : (string)readerSage["Catalogue4"];
                        int? Catalogue4_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue4_SagId")) ? default(int?) : (int)readerSage["Catalogue4_SagId"];
                        // cbMarq is read without a null check because it comes from F_ARTICLE, the
                        // base table of the query, and not from a joined table.
                        int cbMarq = (int)readerSage["cbMarq"];
                        int? CL_No1 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No1")) ? default(int?) : (int)readerSage["CL_No1"];
                        int? CL_No2 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No2")) ? default(int?) : (int)readerSage["CL_No2"];
                        int? CL_No3 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No3")) ? default(int?) : (int)readerSage["CL_No3"];
                        int? CL_No4 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No4")) ? default(int?) : (int)readerSage["CL_No4"];

                        // CO_Ref, EC_Enumere and EC_Quantite come from the F_CONDITION LEFT JOIN
                        // and are null on rows that have no condition.
                        string CO_Ref = readerSage.IsDBNull(readerSage.GetOrdinal("CO_Ref")) ? null : (string)readerSage["CO_Ref"];
                        string EC_Enumere = readerSage.IsDBNull(readerSage.GetOrdinal("EC_Enumere")) ? null : (string)readerSage["EC_Enumere"];
                        // EC_Quantite is unboxed as decimal, so the column has to be decimal or
                        // numeric for the cast to succeed.
                        decimal? EC_Quantite = readerSage.IsDBNull(readerSage.GetOrdinal("EC_Quantite")) ? default(decimal?) : (decimal)readerSage["EC_Quantite"];
                        // The two enumerated values are null when the row has no enumerated
                        // reference. FAE.AG_No1 is then null, and an equality with null matches no
                        // F_ARTGAMME row.
                        string EnumereGamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("EnumereGamme1")) ? null : (string)readerSage["EnumereGamme1"];
                        string EnumereGamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("EnumereGamme2")) ? null : (string)readerSage["EnumereGamme2"];
                        string FA_CodeFamille = readerSage.IsDBNull(readerSage.GetOrdinal("FA_CodeFamille")) ? null : (string)readerSage["FA_CodeFamille"];
                        // FA_Intitule is null when no F_FAMILLE row has this code with FA_Type =
                        // 0, even though FA_CodeFamille itself is filled.
                        string FA_Intitule = readerSage.IsDBNull(readerSage.GetOrdinal("FA_Intitule")) ? null : (string)readerSage["FA_Intitule"];
                        // These two ids, with cbMarq, are the three parts that CompositionKey and
                        // ReadCompositions use for a combination. A null here means that side of
                        // the LEFT JOIN found nothing.
                        int? F_ARTENUMREF_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("F_ARTENUMREF_SagId")) ? default(int?) : (int)readerSage["F_ARTENUMREF_SagId"];
                        int? F_CONDITION_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("F_CONDITION_SagId")) ? default(int?) : (int)readerSage["F_CONDITION_SagId"];
                        string Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("Gamme1")) ? null : (string)readerSage["Gamme1"];
                        string Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("Gamme2")) ? null : (string)readerSage["Gamme2"];
                        // The article-level codes from F_ARTCOMPTA and the family-level codes from
                        // F_FAMCOMPTA are returned side by side. Nothing in this method chooses
                        // between them, so a null TA_Code1 does not fall back to TA_CodeFamille1.
                        string TA_Code1 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code1")) ? null : (string)readerSage["TA_Code1"];
                        string TA_Code2 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code2")) ? null : (string)readerSage["TA_Code2"];
                        string TA_Code3 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code3")) ? null : (string)readerSage["TA_Code3"];
                        string TA_CodeFamille1 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille1")) ? null : (string)readerSage["TA_CodeFamille1"];
                        string TA_CodeFamille2 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille2")) ? null : (string)readerSage["TA_CodeFamille2"];
                        string TA_CodeFamille3 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille3")) ? null : (string)readerSage["TA_CodeFamille3"];
                        // Null when AR_Condition is null or matches no P_CONDITIONNEMENT row.
                        string TypeConditionnement = readerSage.IsDBNull(readerSage.GetOrdinal("TypeConditionnement")) ? null : (string)readerSage["TypeConditionnement"];

                        // Each local maps to the property of the same name, except AR_Ref, which
                        // receives AR_Ref_.
                        list.Add(
                            new F_ARTICLE_Composition
                            {
                                AE_Ref = AE_Ref,
                                AR_Ref = AR_Ref_,
                                AE_Sommeil = AE_Sommeil,
                                AR_Condition = AR_Condition,
                                AR_Design = AR_Design,
                                AR_Gamme1 = AR_Gamme1,
                                AR_Gamme2 = AR_Gamme2,
                                AR_Publie = AR_Publie,
                                AR_Sommeil = AR_Sommeil,
                                AR_SuiviStock = AR_SuiviStock,
                                Catalogue1 = Catalogue1,
                                Catalogue1_SagId = Catalogue1_SagId,
                                Catalogue2 = Catalogue2,
                                Catalogue2_SagId = Catalogue2_SagId,
                                Catalogue3 = Catalogue3,
                                Catalogue3_SagId = Catalogue3_SagId,
                                Catalogue4 = Catalogue4,
                                Catalogue4_SagId = Catalogue4_SagId,
                                cbMarq = cbMarq,
                                CL_No1 = CL_No1,
                                CL_No2 = CL_No2,
                                CL_No3 = CL_No3,
                                CL_No4 = CL_No4,
                                CO_Ref = CO_Ref,
                                EC_Enumere = EC_Enumere,
                                EC_Quantite = EC_Quantite,
                                EnumereGamme1 = EnumereGamme1,
                                EnumereGamme2 = EnumereGamme2,
                                FA_CodeFamille = FA_CodeFamille,
                                FA_Intitule = FA_Intitule,
                                F_ARTENUMREF_SagId = F_ARTENUMREF_SagId,
                                F_CONDITION_SagId = F_CONDITION_SagId,
                                Gamme1 = Gamme1,
                                Gamme2 = Gamme2,
                                TA_Code1 = TA_Code1,
                                TA_Code2 = TA_Code2,
                                TA_Code3 = TA_Code3,
                                TA_CodeFamille1 = TA_CodeFamille1,
                                TA_CodeFamille2 = TA_CodeFamille2,
                                TA_CodeFamille3 = TA_CodeFamille3,
                                TypeConditionnement = TypeConditionnement
                            });
                    }
                }
            }

            // An unknown reference gives an empty list. The WHERE matches no F_ARTICLE row, and
            // the LEFT JOINs only add columns to rows that already exist.
            return list;
        }

        /// <summary>
        /// Builds the filter with CompositionWhere and runs the full composition query through
        /// ReadCompositionRows with TOP 1 switched on.
        /// </summary>
        public static F_ARTICLE_Composition ReadComposition(int F_ARTICLE_cbMarq, int? F_ARTENUMREF_cbMarq, int? F_CONDITION_cbMarq)
        {
            // TOP 1 returns at most one row, so when several enumerated references or conditions
            // match an open filter, only one comes back. No match gives null.
            return ReadCompositionRows(true, CompositionWhere(F_ARTICLE_cbMarq, F_ARTENUMREF_cbMarq, F_CONDITION_cbMarq)).FirstOrDefault();
        }

        /// <summary>
        /// The ids reach the SQL as integer text through concatenation, so 12 and 7 become "12" and
        /// "7" and no parameter is needed. ReadComposition uses the text as it is. ReadCompositions
        /// wraps each one in parentheses before joining them with OR.
        /// </summary>
        private static string CompositionWhere(int F_ARTICLE_cbMarq, int? F_ARTENUMREF_cbMarq, int? F_CONDITION_cbMarq)
        {
            // A null id adds no filter, so that join stays open and the article's rows come back
            // for every enumerated reference or condition. Apart from spacing, (12, null, 7)
            // produces FA.cbMarq = 12 AND FCO.cbMarq = 7.
            return "FA.cbMarq = " + F_ARTICLE_cbMarq + " " +
                   (F_ARTENUMREF_cbMarq == null ? "" : " AND FAE.cbMarq = " + F_ARTENUMREF_cbMarq) + " " +
                   (F_CONDITION_cbMarq == null ? "" : " AND FCO.cbMarq = " + F_CONDITION_cbMarq);
        }

        /// <summary>
        /// Clé unique d’une combinaison d’article : (cbMarq article | cbMarq référence | cbMarq condition).
        /// </summary>
        public static string CompositionKey(int F_ARTICLE_cbMarq, int? F_ARTENUMREF_cbMarq, int? F_CONDITION_cbMarq)
        {
            // A null part becomes an empty segment. (12, null, 7) gives "12||7", which stays
            // distinct from (12, 0, 7), which gives "12|0|7".
            return F_ARTICLE_cbMarq + "|" + F_ARTENUMREF_cbMarq + "|" + F_CONDITION_cbMarq;
        }

        /// <summary>
        /// Résout toutes les combinaisons Sage demandées en interrogeant les articles par lots de 100.
        /// Retourne un dictionnaire clé (<see cref="CompositionKey"/>) → composition ; les combinaisons
        /// introuvables sont absentes.
        /// </summary>
        public static Dictionary<string, F_ARTICLE_Composition> ReadCompositions(IEnumerable<CompositionArticle> compositions)
        {
            // The keys are CompositionKey strings built from the requests. Each key is written at
            // most once, because the requests were deduplicated on the same key before batching.
            Dictionary<string, F_ARTICLE_Composition> result = new Dictionary<string, F_ARTICLE_Composition>();
            // Each query carries at most 100 filters, which keeps the OR chain bounded. For
            // example, 250 distinct combinations run as three queries of 100, 100 and 50.
            const int batchSize = 100;

            // Dédupliquer les combinaisons
            List<CompositionArticle> allCompositions = compositions
                .Where(c => c.ComArt_F_ARTICLE_SagId != 0)
                .GroupBy(c => CompositionKey(c.ComArt_F_ARTICLE_SagId, c.ComArt_F_ARTENUMREF_SagId, c.ComArt_F_CONDITION_SagId))
                .Select(g => g.First())
                .ToList();

            // Combinations whose article id is 0 were dropped above and never appear in the
            // result. Duplicates of the same key are queried only once.
            for (int offset = 0; offset < allCompositions.Count; offset += batchSize)
            {
                // Skip and Take cut out the slice that starts at offset, and only the last slice
                // can be shorter than batchSize. ReadCompositionRows opens its own connection for
                // each slice, so three batches open three connections one after another.
                List<CompositionArticle> batch = allCompositions.Skip(offset).Take(batchSize).ToList();

                // Each combination becomes its own parenthesised filter and the filters are joined
                // with OR, for example (FA.cbMarq = 12 AND FCO.cbMarq = 7) OR (FA.cbMarq = 15).
                string whereClause = string.Join(" OR ", batch.Select(c =>
                    "(" + CompositionWhere(c.ComArt_F_ARTICLE_SagId, c.ComArt_F_ARTENUMREF_SagId, c.ComArt_F_CONDITION_SagId) + ")"));

                // top must be false here, otherwise the whole batch would return a single row.
                List<F_ARTICLE_Composition> rows = ReadCompositionRows(false, whereClause);

                foreach (CompositionArticle c in batch)
                {
                    // One query serves the whole batch, so the rows are matched back to each
                    // request in memory. A null enumerated-reference or condition id in the
                    // request accepts any value in that column, so the first such row read is the
                    // one kept.
                    F_ARTICLE_Composition match = rows.FirstOrDefault(r =>
                        r.cbMarq == c.ComArt_F_ARTICLE_SagId &&
                        (c.ComArt_F_ARTENUMREF_SagId == null || r.F_ARTENUMREF_SagId == c.ComArt_F_ARTENUMREF_SagId) &&
                        (c.ComArt_F_CONDITION_SagId == null || r.F_CONDITION_SagId == c.ComArt_F_CONDITION_SagId));

                    // A request gets no entry when its article id matches nothing, or when its
                    // article exists but its enumerated-reference or condition id matches no
                    // returned row.
                    if (match != null)
                    {
                        // The key is built from the request, not from the row. A request with a
                        // null part is therefore found again under its own key, for example
                        // "12||7", even though the matched row carries a real id there.
                        result[CompositionKey(c.ComArt_F_ARTICLE_SagId, c.ComArt_F_ARTENUMREF_SagId, c.ComArt_F_CONDITION_SagId)] = match;
                    }
                }
            }

            // Combinations with no matching row are absent from the dictionary. An empty input
            // returns an empty dictionary without opening a connection.
            return result;
        }

        /// <summary>
        /// Exécute la requête de composition article avec un filtre arbitraire. <paramref name="top"/>
        /// ajoute ou non le TOP 1 ; le filtre est inséré tel quel après WHERE.
        /// </summary>
        private static List<F_ARTICLE_Composition> ReadCompositionRows(bool top, string where)
        {
            List<F_ARTICLE_Composition> compositions = new List<F_ARTICLE_Composition>();
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                // The WHERE text is appended as it is. An empty string would leave a bare WHERE
                // and fail. Both callers build it from integer ids through CompositionWhere.
                string query = "SELECT " + (top ? "TOP 1 " : "") + "FA.AR_Ref, AR_Design, " +
                " CL_No1, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No1) as Catalogue1, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No1) as Catalogue1_SagId, " +
                " CL_No2, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No2) as Catalogue2, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No2) as Catalogue2_SagId, " +
                " CL_No3, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No3) as Catalogue3, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No3) as Catalogue3_SagId, " +
                " CL_No4, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No4) as Catalogue4, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No4) as Catalogue4_SagId, " +
                " FA_CodeFamille, (SELECT FA_Intitule FROM " + Global.prefixtableSage + "F_FAMILLE FAM WHERE FAM.FA_CodeFamille = FA.FA_CodeFamille AND FA_Type = 0) as FA_Intitule, " +
                " AR_Gamme1, (SELECT G_Intitule FROM " + Global.prefixtableSage + "P_GAMME WHERE cbMarq = FA.AR_Gamme1) as Gamme1, " +
                " AR_Gamme2, (SELECT G_Intitule FROM " + Global.prefixtableSage + "P_GAMME WHERE cbMarq = FA.AR_Gamme2) as Gamme2, " +
                " AR_Condition, (SELECT P_Conditionnement FROM " + Global.prefixtableSage + "P_CONDITIONNEMENT WHERE cbMarq = FA.AR_Condition) as TypeConditionnement, " +
                " AR_SuiviStock, AR_Sommeil, AR_Publie, FA.cbMarq, FAE.cbMarq as F_ARTENUMREF_SagId, FAE.AE_Ref, FAE.AE_Sommeil, " +
                " (SELECT EG_Enumere FROM " + Global.prefixtableSage + "F_ARTGAMME WHERE AG_No = FAE.AG_No1) as EnumereGamme1, " +
                " (SELECT EG_Enumere FROM " + Global.prefixtableSage + "F_ARTGAMME WHERE AG_No = FAE.AG_No2) as EnumereGamme2, " +
                " FCO.cbMarq as F_CONDITION_SagId, FCO.EC_Enumere, FCO.EC_Quantite, FCO.CO_Ref, " +
                " (SELECT TOP(1) ACP_ComptaCPT_Taxe1 FROM " + Global.prefixtableSage + $"F_ARTCOMPTA FAC WHERE FAC.AR_Ref = FA.AR_Ref AND ACP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND ACP_Type = 0) as TA_Code1, " +
                " (SELECT TOP(1) ACP_ComptaCPT_Taxe2 FROM " + Global.prefixtableSage + $"F_ARTCOMPTA FAC WHERE FAC.AR_Ref = FA.AR_Ref AND ACP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND ACP_Type = 0) as TA_Code2, " +
                " (SELECT TOP(1) ACP_ComptaCPT_Taxe3 FROM " + Global.prefixtableSage + $"F_ARTCOMPTA FAC WHERE FAC.AR_Ref = FA.AR_Ref AND ACP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND ACP_Type = 0) as TA_Code3, " +
                " (SELECT TOP(1) FCP_ComptaCPT_Taxe1 FROM " + Global.prefixtableSage + $"F_FAMCOMPTA FAC WHERE FAC.FA_CodeFamille = FA.FA_CodeFamille AND FCP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND FCP_Type = 0) as TA_CodeFamille1, " +
                " (SELECT TOP(1) FCP_ComptaCPT_Taxe2 FROM " + Global.prefixtableSage + $"F_FAMCOMPTA FAC WHERE FAC.FA_CodeFamille = FA.FA_CodeFamille AND FCP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND FCP_Type = 0) as TA_CodeFamille2, " +
                " (SELECT TOP(1) FCP_ComptaCPT_Taxe3 FROM " + Global.prefixtableSage + $"F_FAMCOMPTA FAC WHERE FAC.FA_CodeFamille = FA.FA_CodeFamille AND FCP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND FCP_Type = 0) as TA_CodeFamille3 " +
                " FROM " + Global.prefixtableSage + "F_ARTICLE FA LEFT JOIN " + Global.prefixtableSage + "F_ARTENUMREF FAE ON FA.AR_Ref = FAE.AR_Ref " +
                " LEFT JOIN " + Global.prefixtableSage + "F_CONDITION FCO ON FCO.AR_Ref = FA.AR_Ref WHERE " + where;
                // No parameters are added. Every value in the query, including the filter text and
                // the category number, is already part of the text.
                SqlCommand command = Global.CreateCommandWithTimeout(query, sqlConnSage);

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        // The fields are the same as in ListComposition, but AR_Ref is cast here
                        // without a null check because, like cbMarq, it comes from FA, the base
                        // table.
                        compositions.Add(
                            new F_ARTICLE_Composition
                            {
                                AE_Ref = readerSage.IsDBNull(readerSage.GetOrdinal("AE_Ref")) ? null : (string)readerSage["AE_Ref"],
                                AE_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AE_Sommeil")) ? default(short?) : (short)readerSage["AE_Sommeil"],
                                AR_Condition = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Condition")) ? default(short?) : (short)readerSage["AR_Condition"],
                                AR_Design = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Design")) ? null : (string)readerSage["AR_Design"],
                                AR_Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme1")) ? default(short?) : (short)readerSage["AR_Gamme1"],
                                AR_Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme2")) ? default(short?) : (short)readerSage["AR_Gamme2"],
                                AR_Publie = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Publie")) ? default(short?) : (short)readerSage["AR_Publie"],
                                AR_Ref = (string)readerSage["AR_Ref"],
                                AR_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Sommeil")) ? default(short?) : (short)readerSage["AR_Sommeil"],
                                AR_SuiviStock = readerSage.IsDBNull(readerSage.GetOrdinal("AR_SuiviStock")) ? default(short?) : (short)readerSage["AR_SuiviStock"],
                                Catalogue1 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue1")) ? null : (string)readerSage["Catalogue1"],
                                Catalogue1_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue1_SagId")) ? default(int?) : (int)readerSage["Catalogue1_SagId"],
                                Catalogue2 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue2")) ? null : (string)readerSage["Catalogue2"],
                                Catalogue2_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue2_SagId")) ? default(int?) : (int)readerSage["Catalogue2_SagId"],
                                Catalogue3 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue3")) ? null : (string)readerSage["Catalogue3"],
                                Catalogue3_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue3_SagId")) ? default(int?) : (int)readerSage["Catalogue3_SagId"],
                                Catalogue4 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue4")) ? null : (string)readerSage["Catalogue4"],
                                Catalogue4_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue4_SagId")) ? default(int?) : (int)readerSage["Catalogue4_SagId"],
                                cbMarq = (int)readerSage["cbMarq"],
                                CL_No1 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No1")) ? default(int?) : (int)readerSage["CL_No1"],
                                CL_No2 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No2")) ? default(int?) : (int)readerSage["CL_No2"],
                                CL_No3 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No3")) ? default(int?) : (int)readerSage["CL_No3"],
                                CL_No4 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No4")) ? default(int?) : (int)readerSage["CL_No4"],
                                CO_Ref = readerSage.IsDBNull(readerSage.GetOrdinal("CO_Ref")) ? null : (string)readerSage["CO_Ref"],
                                EC_Enumere = readerSage.IsDBNull(readerSage.GetOrdinal("EC_Enumere")) ? null : (string)readerSage["EC_Enumere"],
                                EC_Quantite = readerSage.IsDBNull(readerSage.GetOrdinal("EC_Quantite")) ? default(decimal?) : (decimal)readerSage["EC_Quantite"],
                                EnumereGamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("EnumereGamme1")) ? null : (string)readerSage["EnumereGamme1"],
                                EnumereGamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("EnumereGamme2")) ? null : (string)readerSage["EnumereGamme2"],
                                FA_CodeFamille = readerSage.IsDBNull(readerSage.GetOrdinal("FA_CodeFamille")) ? null : (string)readerSage["FA_CodeFamille"],
                                FA_Intitule = readerSage.IsDBNull(readerSage.GetOrdinal("FA_Intitule")) ? null : (string)readerSage["FA_Intitule"],
                                F_ARTENUMREF_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("F_ARTENUMREF_SagId")) ? default(int?) : (int)readerSage["F_ARTENUMREF_SagId"],
                                F_CONDITION_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("F_CONDITION_SagId")) ? default(int?) : (int)readerSage["F_CONDITION_SagId"],
                                Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("Gamme1")) ? null : (string)readerSage["Gamme1"],
                                Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("Gamme2")) ? null : (string)readerSage["Gamme2"],
                                TA_Code1 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code1")) ? null : (string)readerSage["TA_Code1"],
                                TA_Code2 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code2")) ? null : (string)readerSage["TA_Code2"],
                                TA_Code3 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code3")) ? null : (string)readerSage["TA_Code3"],
                                TA_CodeFamille1 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille1")) ? null : (string)readerSage["TA_CodeFamille1"],
                                TA_CodeFamille2 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille2")) ? null : (string)readerSage["TA_CodeFamille2"],
                                TA_CodeFamille3 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille3")) ? null : (string)readerSage["TA_CodeFamille3"],
                                TypeConditionnement = readerSage.IsDBNull(readerSage.GetOrdinal("TypeConditionnement")) ? null : (string)readerSage["TypeConditionnement"]
                            });
                    }
                }
                // Close runs before the end of the using. The Dispose that follows on the already
                // closed connection has no further effect.
                sqlConnSage.Close();
            }
            // Empty when the filter matches nothing. ReadComposition turns that into null through
            // FirstOrDefault, and ReadCompositions leaves the key out.
            return compositions;
        }

        public static List<F_ARTICLE> ListLight()
        {
            List<F_ARTICLE> list = new List<F_ARTICLE>();
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                // Reads every article with no filter, ordered by reference, and holds the whole
                // table in memory at once.
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_ARTICLE ORDER BY AR_Ref", sqlConnSage);

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        list.Add(Construct(readerSage));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Retourne les cbMarq Sage des articles dont la référence contient
        /// la chaîne donnée.
        /// </summary>
        public static HashSet<int> ListCbMarqByRefLike(string search)
        {
            HashSet<int> result = new HashSet<int>();
            // A null or empty search returns an empty set without a query, instead of matching
            // every reference through '%%'.
            if (string.IsNullOrEmpty(search)) return result;

            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                // Only cbMarq is selected, so no article object is built here. ListLightByCbMarq
                // takes a HashSet<int> of the same ids and can load the full rows from this set.
                SqlCommand command = Global.CreateCommandWithTimeout(
                    "SELECT cbMarq FROM " + Global.prefixtableSage + "F_ARTICLE WHERE AR_Ref LIKE @search",
                    sqlConnSage);
                // The search is wrapped in % for a contains match. Any % or _ typed in it keeps
                // its LIKE wildcard meaning.
                command.Parameters.AddWithValue("@search", "%" + search + "%");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        // HashSet.Add ignores an id that is already present instead of throwing.
                        result.Add((int)readerSage["cbMarq"]);
                    }
                }
            }

            // The set keeps no order, so whatever order the server returned the ids in is lost.
            return result;
        }

        /// <summary>
        /// Loads full articles for a set of ids in batches on one connection, and binds each id as
        /// a typed parameter.
        /// </summary>
        public static List<F_ARTICLE> ListLightByCbMarq(HashSet<int> cbMarqs)
        {
            // Null or empty input returns at once, without opening a connection.
            if (cbMarqs == null || cbMarqs.Count == 0)
                return new List<F_ARTICLE>();

            List<F_ARTICLE> list = new List<F_ARTICLE>();
            // A HashSet has no indexer and no fixed positions, so it is copied once into a list
            // that Skip and Take can walk by offset.
            List<int> cbMarqList = cbMarqs.ToList();

            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                // Each command carries 500 ids, which stays under SQL Server's limit of 2100
                // parameters per request. For example, 1200 ids run as 500, 500 and 200, all on
                // the same open connection.
                const int batchSize = 500;

                // The same open connection serves every batch, so the commands run one after
                // another on it.
                for (int offset = 0; offset < cbMarqList.Count; offset += batchSize)
                {
                    List<int> batch = cbMarqList.Skip(offset).Take(batchSize).ToList();

                    // Parameter names restart at @p0 in each batch, which works because each batch
                    // has its own command. For a batch of three ids the names are @p0, @p1 and
                    // @p2, and the IN list reads @p0,@p1,@p2.
                    string[] paramNames = batch.Select((_, i) => "@p" + i).ToArray();
                    string inClause = string.Join(",", paramNames);

                    // Each batch is ordered by AR_Ref on its own, so the combined list is sorted
                    // only within each batch of 500.
                    string commandString = $@"
                SELECT " + FIELDS + $@"
                FROM " + Global.prefixtableSage + $@"F_ARTICLE
                WHERE cbMarq IN ({inClause})
                ORDER BY AR_Ref";

                    SqlCommand command = Global.CreateCommandWithTimeout(commandString, sqlConnSage);

                    for (int i = 0; i < batch.Count; i++)
                    {
                        // The ids go in as typed int parameters, not as text in the SQL.
                        command.Parameters.Add("@p" + i, System.Data.SqlDbType.Int).Value = batch[i];
                    }

                    // The command is disposed at the end of each batch, before the next one is
                    // built.
                    using (command)
                    using (var readerSage = command.ExecuteReader())
                    {
                        while (readerSage.Read())
                        {
                            list.Add(Construct(readerSage));
                        }
                    }
                }
            }

            // Ids with no matching article are simply absent, so the list can be shorter than the
            // input set.
            return list;
        }

        public static List<F_ARTICLE> ListLightHorsStock()
        {
            List<F_ARTICLE> list = new List<F_ARTICLE>();
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                // Both tests are equalities, so an article whose AR_SuiviStock or AR_Sommeil is
                // null fails them and is left out.
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE AR_SuiviStock = 0 AND AR_Sommeil = 0 ORDER BY AR_Ref", sqlConnSage);

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        list.Add(Construct(readerSage));
                    }
                }
            }

            return list;
        }

        public static List<F_ARTICLE> ListLightNomenclature()
        {
            List<F_ARTICLE> list = new List<F_ARTICLE>();
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                // As with the other filters, a null AR_Sommeil or AR_Nomencl fails its equality
                // test and the article is left out.
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE AR_Sommeil = 0 AND AR_Nomencl = 4 ORDER BY AR_Ref", sqlConnSage);

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        list.Add(Construct(readerSage));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns F_ARTICLE_Import rows built from FIELDSImport, so each one carries AF_Ref from
        /// the supplier subquery. The optional filter text narrows the result with a contains
        /// match.
        /// </summary>
        public static List<F_ARTICLE_Import> List(string filters = "")
        {
            List<F_ARTICLE_Import> list = new List<F_ARTICLE_Import>();
            using (SqlConnection sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                // CL_No1 is tested with >= 0 while the other three numbers use > 0. An article
                // whose CL_No1 is 0 and whose other numbers are null or 0 passes here.
                // ListInCatalog tests all four with > 0 and leaves such an article out.
                string commandString = "SELECT " + FIELDSImport + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE ((CL_No1 IS NOT NULL AND CL_No1 >= 0) OR (CL_No2 IS NOT NULL AND CL_No2 > 0) " +
                   " OR (CL_No3 IS NOT NULL AND CL_No3 > 0) OR (CL_No4 IS NOT NULL AND CL_No4 > 0)) ";
                // Without filters, every article with a catalogue number passes. With filters, the
                // text must occur in the reference, the designation or the barcode.
                if (!String.IsNullOrEmpty(filters))
                {
                    // The three LIKE tests share one pair of parentheses, so they are ORed with
                    // each other and then ANDed, as one block, with the catalogue condition.
                    commandString += " AND ( AR_Ref LIKE (@filters) ";
                    commandString += " OR AR_Design LIKE (@filters) ";
                    commandString += " OR AR_CodeBarre LIKE (@filters)) ";
                }

                SqlCommand command = Global.CreateCommandWithTimeout(commandString, sqlConnSage);
                // @filters is added even when the WHERE does not use it, and the server ignores it
                // in that case.
                command.Parameters.AddWithValue("@filters", "%" + filters + "%");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        // AR_Ref and cbMarq are cast without null checks, and a null
                        // cbModification becomes DateTime.MinValue. Every other column maps a
                        // database null to null.
                        list.Add(
                            new F_ARTICLE_Import
                            {
                                AF_Ref = readerSage.IsDBNull(readerSage.GetOrdinal("AF_Ref")) ? null : (string)readerSage["AF_Ref"],
                                AR_CodeBarre = readerSage.IsDBNull(readerSage.GetOrdinal("AR_CodeBarre")) ? null : (string)readerSage["AR_CodeBarre"],
                                AR_Condition = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Condition")) ? default(short?) : (short)readerSage["AR_Condition"],
                                AR_Design = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Design")) ? null : (string)readerSage["AR_Design"],
                                AR_Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme1")) ? default(short?) : (short)readerSage["AR_Gamme1"],
                                AR_Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme2")) ? default(short?) : (short)readerSage["AR_Gamme2"],
                                AR_Publie = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Publie")) ? default(short?) : (short)readerSage["AR_Publie"],
                                AR_Ref = (string)readerSage["AR_Ref"],
                                AR_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Sommeil")) ? default(short?) : (short)readerSage["AR_Sommeil"],
                                AR_SuiviStock = readerSage.IsDBNull(readerSage.GetOrdinal("AR_SuiviStock")) ? default(short?) : (short)readerSage["AR_SuiviStock"],
                                cbMarq = (int)readerSage["cbMarq"],
                                CL_No1 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No1")) ? default(int?) : (int)readerSage["CL_No1"],
                                CL_No2 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No2")) ? default(int?) : (int)readerSage["CL_No2"],
                                CL_No3 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No3")) ? default(int?) : (int)readerSage["CL_No3"],
                                CL_No4 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No4")) ? default(int?) : (int)readerSage["CL_No4"],
                                FA_CodeFamille = readerSage.IsDBNull(readerSage.GetOrdinal("FA_CodeFamille")) ? null : (string)readerSage["FA_CodeFamille"],
                                cbModification = readerSage.IsDBNull(readerSage.GetOrdinal("cbModification")) ? DateTime.MinValue : (DateTime)readerSage["cbModification"]
                            });
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Uses the same reader and the same optional filter as List, but tests all four catalogue
        /// numbers with &gt; 0.
        /// </summary>
        public static List<F_ARTICLE_Import> ListInCatalog(string filters = "")
        {
            List<F_ARTICLE_Import> list = new List<F_ARTICLE_Import>();
            using (SqlConnection sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                // An article passes when at least one of its four numbers is above 0. CL_No1 = 5
                // with the rest null passes. All four at 0 or null does not.
                string commandString = "SELECT " + FIELDSImport + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE ((CL_No1 IS NOT NULL AND CL_No1 > 0) OR (CL_No2 IS NOT NULL AND CL_No2 > 0) " +
                   " OR (CL_No3 IS NOT NULL AND CL_No3 > 0) OR (CL_No4 IS NOT NULL AND CL_No4 > 0)) ";
                if (!String.IsNullOrEmpty(filters))
                {
                    commandString += " AND ( AR_Ref LIKE (@filters) ";
                    commandString += " OR AR_Design LIKE (@filters) ";
                    commandString += " OR AR_CodeBarre LIKE (@filters)) ";
                }

                SqlCommand command = Global.CreateCommandWithTimeout(commandString, sqlConnSage);
                command.Parameters.AddWithValue("@filters", "%" + filters + "%");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        list.Add(
                            new F_ARTICLE_Import
                            {
                                AF_Ref = readerSage.IsDBNull(readerSage.GetOrdinal("AF_Ref")) ? null : (string)readerSage["AF_Ref"],
                                AR_CodeBarre = readerSage.IsDBNull(readerSage.GetOrdinal("AR_CodeBarre")) ? null : (string)readerSage["AR_CodeBarre"],
                                AR_Condition = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Condition")) ? default(short?) : (short)readerSage["AR_Condition"],
                                AR_Design = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Design")) ? null : (string)readerSage["AR_Design"],
                                AR_Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme1")) ? default(short?) : (short)readerSage["AR_Gamme1"],
                                AR_Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme2")) ? default(short?) : (short)readerSage["AR_Gamme2"],
                                AR_Publie = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Publie")) ? default(short?) : (short)readerSage["AR_Publie"],
                                AR_Ref = (string)readerSage["AR_Ref"],
                                AR_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Sommeil")) ? default(short?) : (short)readerSage["AR_Sommeil"],
                                AR_SuiviStock = readerSage.IsDBNull(readerSage.GetOrdinal("AR_SuiviStock")) ? default(short?) : (short)readerSage["AR_SuiviStock"],
                                cbMarq = (int)readerSage["cbMarq"],
                                CL_No1 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No1")) ? default(int?) : (int)readerSage["CL_No1"],
                                CL_No2 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No2")) ? default(int?) : (int)readerSage["CL_No2"],
                                CL_No3 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No3")) ? default(int?) : (int)readerSage["CL_No3"],
                                CL_No4 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No4")) ? default(int?) : (int)readerSage["CL_No4"],
                                FA_CodeFamille = readerSage.IsDBNull(readerSage.GetOrdinal("FA_CodeFamille")) ? null : (string)readerSage["FA_CodeFamille"],
                                cbModification = readerSage.IsDBNull(readerSage.GetOrdinal("cbModification")) ? DateTime.MinValue : (DateTime)readerSage["cbModification"]
                            });
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Unlike List and ListInCatalog, filters has no default value here, and the result is
        /// ordered by AR_Ref.
        /// </summary>
        public static List<F_ARTICLE_Import> ListWithoutCatalog(string filters)
        {
            List<F_ARTICLE_Import> list = new List<F_ARTICLE_Import>();
            using (SqlConnection sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                // An article qualifies only when all four catalogue numbers are null or 0.
                string commandString = "SELECT " + FIELDSImport + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE ((CL_No1 IS NULL OR CL_No1 = 0) AND (CL_No2 IS NULL OR CL_No2 = 0) " +
                   " AND (CL_No3 IS NULL OR CL_No3 = 0) AND (CL_No4 IS NULL OR CL_No4 = 0)) ";
                if (!String.IsNullOrEmpty(filters))
                {
                    // LOWER is applied to the three columns, and the filter text is sent as the
                    // caller gave it.
                    commandString += " AND ( LOWER(AR_Ref) LIKE (@filters) ";
                    commandString += " OR LOWER(AR_Design) LIKE (@filters) ";
                    commandString += " OR LOWER(AR_CodeBarre) LIKE (@filters)) ";
                }
                // Every clause above ends in a space, and so does the base WHERE when no filter is
                // added. This ORDER BY therefore needs no leading space of its own.
                string Filtre = "ORDER BY AR_Ref";
                commandString += Filtre;

                SqlCommand command = Global.CreateCommandWithTimeout(commandString, sqlConnSage);
                command.Parameters.AddWithValue("@filters", "%" + filters + "%");
                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        list.Add(
                            new F_ARTICLE_Import
                            {
                                AF_Ref = readerSage.IsDBNull(readerSage.GetOrdinal("AF_Ref")) ? null : (string)readerSage["AF_Ref"],
                                AR_CodeBarre = readerSage.IsDBNull(readerSage.GetOrdinal("AR_CodeBarre")) ? null : (string)readerSage["AR_CodeBarre"],
                                AR_Condition = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Condition")) ? default(short?) : (short)readerSage["AR_Condition"],
                                AR_Design = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Design")) ? null : (string)readerSage["AR_Design"],
                                AR_Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme1")) ? default(short?) : (short)readerSage["AR_Gamme1"],
                                AR_Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme2")) ? default(short?) : (short)readerSage["AR_Gamme2"],
                                AR_Publie = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Publie")) ? default(short?) : (short)readerSage["AR_Publie"],
                                AR_Ref = (string)readerSage["AR_Ref"],
                                AR_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Sommeil")) ? default(short?) : (short)readerSage["AR_Sommeil"],
                                AR_SuiviStock = readerSage.IsDBNull(readerSage.GetOrdinal("AR_SuiviStock")) ? default(short?) : (short)readerSage["AR_SuiviStock"],
                                cbMarq = (int)readerSage["cbMarq"],
                                CL_No1 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No1")) ? default(int?) : (int)readerSage["CL_No1"],
                                CL_No2 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No2")) ? default(int?) : (int)readerSage["CL_No2"],
                                CL_No3 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No3")) ? default(int?) : (int)readerSage["CL_No3"],
                                CL_No4 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No4")) ? default(int?) : (int)readerSage["CL_No4"],
                                FA_CodeFamille = readerSage.IsDBNull(readerSage.GetOrdinal("FA_CodeFamille")) ? null : (string)readerSage["FA_CodeFamille"],
                                cbModification = readerSage.IsDBNull(readerSage.GetOrdinal("cbModification")) ? DateTime.MinValue : (DateTime)readerSage["cbModification"]
                            });
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the articles that carry CL_No in any of their four catalogue slots. The optional
        /// filter works the same way as in ListWithoutCatalog, with the columns lowered.
        /// </summary>
        public static List<F_ARTICLE_Import> ListFullCatalogue(int CL_No, string filters)
        {
            List<F_ARTICLE_Import> list = new List<F_ARTICLE_Import>();
            using (SqlConnection sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                // The catalogue number is an int written into the SQL. An article that has this
                // number in several of its four slots is still returned once.
                string commandString = "SELECT " + FIELDSImport + " FROM " + Global.prefixtableSage + "F_ARTICLE " +
                   "WHERE ((CL_No1 = " + CL_No + ") OR (CL_No2 = " + CL_No + ") " +
                   " OR (CL_No3 = " + CL_No + ") OR (CL_No4 = " + CL_No + ")) ";
                if (!String.IsNullOrEmpty(filters))
                {
                    commandString += " AND ( LOWER(AR_Ref) LIKE (@filters) ";
                    commandString += " OR LOWER(AR_Design) LIKE (@filters) ";
                    commandString += " OR LOWER(AR_CodeBarre) LIKE (@filters)) ";
                }
                // Here the ORDER BY carries its own leading space as well, so it does not depend
                // on how the text before it ends.
                string Filtre = " ORDER BY AR_Ref";
                commandString += Filtre;

                SqlCommand command = Global.CreateCommandWithTimeout(commandString, sqlConnSage);
                command.Parameters.AddWithValue("@filters", "%" + filters + "%");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        // The values are first read into locals and then assigned. The resulting
                        // object is the same as the one the direct initialisers in List build.
                        string AF_Ref = readerSage.IsDBNull(readerSage.GetOrdinal("AF_Ref")) ? null : (string)readerSage["AF_Ref"];
                        string AR_CodeBarre = readerSage.IsDBNull(readerSage.GetOrdinal("AR_CodeBarre")) ? null : (string)readerSage["AR_CodeBarre"];
                        short? AR_Condition = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Condition")) ? default(short?) : (short)readerSage["AR_Condition"];
                        string AR_Design = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Design")) ? null : (string)readerSage["AR_Design"];
                        short? AR_Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme1")) ? default(short?) : (short)readerSage["AR_Gamme1"];
                        short? AR_Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme2")) ? default(short?) : (short)readerSage["AR_Gamme2"];
                        short? AR_Publie = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Publie")) ? default(short?) : (short)readerSage["AR_Publie"];
                        string AR_Ref = (string)readerSage["AR_Ref"];
                        short? AR_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Sommeil")) ? default(short?) : (short)readerSage["AR_Sommeil"];
                        short? AR_SuiviStock = readerSage.IsDBNull(readerSage.GetOrdinal("AR_SuiviStock")) ? default(short?) : (short)readerSage["AR_SuiviStock"];
                        int cbMarq = (int)readerSage["cbMarq"];
                        int? CL_No1 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No1")) ? default(int?) : (int)readerSage["CL_No1"];
                        int? CL_No2 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No2")) ? default(int?) : (int)readerSage["CL_No2"];
                        int? CL_No3 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No3")) ? default(int?) : (int)readerSage["CL_No3"];
                        int? CL_No4 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No4")) ? default(int?) : (int)readerSage["CL_No4"];
                        string FA_CodeFamille = readerSage.IsDBNull(readerSage.GetOrdinal("FA_CodeFamille")) ? null : (string)readerSage["FA_CodeFamille"];
                        DateTime cbModification = readerSage.IsDBNull(readerSage.GetOrdinal("cbModification")) ? DateTime.MinValue : (DateTime)readerSage["cbModification"];

                        list.Add(
                            new F_ARTICLE_Import
                            {
                                AF_Ref = AF_Ref,
                                AR_CodeBarre = AR_CodeBarre,
                                AR_Condition = AR_Condition,
                                AR_Design = AR_Design,
                                AR_Gamme1 = AR_Gamme1,
                                AR_Gamme2 = AR_Gamme2,
                                AR_Publie = AR_Publie,
                                AR_Ref = AR_Ref,
                                AR_Sommeil = AR_Sommeil,
                                AR_SuiviStock = AR_SuiviStock,
                                cbMarq = cbMarq,
                                CL_No1 = CL_No1,
                                CL_No2 = CL_No2,
                                CL_No3 = CL_No3,
                                CL_No4 = CL_No4,
                                FA_CodeFamille = FA_CodeFamille,
                                cbModification = cbModification
                            });
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// This has the same columns as the per-reference version but covers every article, ordered
        /// by reference. Because the joins multiply per article, the row count can far exceed the
        /// article count.
        /// </summary>
        public static List<F_ARTICLE_Composition> ListComposition()
        {
            List<F_ARTICLE_Composition> list = new List<F_ARTICLE_Composition>();

            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                // The aliases GA, FG, CO and FAM exist only inside their subqueries and make the
                // correlation with FA explicit. The selected columns and aliases match the
                // per-reference query, so the reader needs the same names.
                string query = "SELECT FA.AR_Ref, AR_Design, " +
                " CL_No1, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No1) as Catalogue1, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No1) as Catalogue1_SagId, " +
                " CL_No2, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No2) as Catalogue2, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No2) as Catalogue2_SagId, " +
                " CL_No3, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No3) as Catalogue3, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No3) as Catalogue3_SagId, " +
                " CL_No4, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No4) as Catalogue4, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No4) as Catalogue4_SagId, " +
                " FA_CodeFamille, (SELECT FA_Intitule FROM " + Global.prefixtableSage + "F_FAMILLE FAM WHERE FAM.FA_CodeFamille = FA.FA_CodeFamille AND FA_Type = 0) as FA_Intitule, " +
                " AR_Gamme1, (SELECT G_Intitule FROM " + Global.prefixtableSage + "P_GAMME GA WHERE GA.cbMarq = FA.AR_Gamme1) as Gamme1, " +
                " AR_Gamme2, (SELECT G_Intitule FROM " + Global.prefixtableSage + "P_GAMME GA WHERE GA.cbMarq = FA.AR_Gamme2) as Gamme2, " +
                " AR_Condition, (SELECT P_Conditionnement FROM " + Global.prefixtableSage + "P_CONDITIONNEMENT CO WHERE CO.cbMarq = FA.AR_Condition) as TypeConditionnement, " +
                " AR_SuiviStock, AR_Sommeil, AR_Publie, FA.cbMarq, FAE.cbMarq as F_ARTENUMREF_SagId, FAE.AE_Ref, FAE.AE_Sommeil, " +
                " (SELECT EG_Enumere FROM " + Global.prefixtableSage + "F_ARTGAMME FG WHERE FG.AG_No = FAE.AG_No1) as EnumereGamme1, " +
                " (SELECT EG_Enumere FROM " + Global.prefixtableSage + "F_ARTGAMME FG WHERE FG.AG_No = FAE.AG_No2) as EnumereGamme2, " +
                " FCO.cbMarq as F_CONDITION_SagId, FCO.EC_Enumere, FCO.EC_Quantite, FCO.CO_Ref, " +
                " (SELECT TOP(1) ACP_ComptaCPT_Taxe1 FROM " + Global.prefixtableSage + $"F_ARTCOMPTA FAC WHERE FAC.AR_Ref = FA.AR_Ref AND ACP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND ACP_Type = 0) as TA_Code1, " +
                " (SELECT TOP(1) ACP_ComptaCPT_Taxe2 FROM " + Global.prefixtableSage + $"F_ARTCOMPTA FAC WHERE FAC.AR_Ref = FA.AR_Ref AND ACP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND ACP_Type = 0) as TA_Code2, " +
                " (SELECT TOP(1) ACP_ComptaCPT_Taxe3 FROM " + Global.prefixtableSage + $"F_ARTCOMPTA FAC WHERE FAC.AR_Ref = FA.AR_Ref AND ACP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND ACP_Type = 0) as TA_Code3, " +
                " (SELECT TOP(1) FCP_ComptaCPT_Taxe1 FROM " + Global.prefixtableSage + $"F_FAMCOMPTA FAC WHERE FAC.FA_CodeFamille = FA.FA_CodeFamille AND FCP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND FCP_Type = 0) as TA_CodeFamille1, " +
                " (SELECT TOP(1) FCP_ComptaCPT_Taxe2 FROM " + Global.prefixtableSage + $"F_FAMCOMPTA FAC WHERE FAC.FA_CodeFamille = FA.FA_CodeFamille AND FCP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND FCP_Type = 0) as TA_CodeFamille2, " +
                " (SELECT TOP(1) FCP_ComptaCPT_Taxe3 FROM " + Global.prefixtableSage + $"F_FAMCOMPTA FAC WHERE FAC.FA_CodeFamille = FA.FA_CodeFamille AND FCP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND FCP_Type = 0) as TA_CodeFamille3 " +
                " FROM " + Global.prefixtableSage + "F_ARTICLE FA LEFT JOIN " + Global.prefixtableSage + "F_ARTENUMREF FAE ON FA.AR_Ref = FAE.AR_Ref " +
                " LEFT JOIN " + Global.prefixtableSage + "F_CONDITION FCO ON FCO.AR_Ref = FA.AR_Ref ORDER BY FA.AR_Ref";
                // No parameters are needed, because nothing from the caller enters this query.
                SqlCommand command = Global.CreateCommandWithTimeout(query, sqlConnSage);

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        // AR_Ref is cast here without a null check. The per-reference version
                        // tests it with IsDBNull first.
                        list.Add(
                            new F_ARTICLE_Composition
                            {
                                AE_Ref = readerSage.IsDBNull(readerSage.GetOrdinal("AE_Ref")) ? null : (string)readerSage["AE_Ref"],
                                AE_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AE_Sommeil")) ? default(short?) : (short)readerSage["AE_Sommeil"],
                                AR_Condition = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Condition")) ? default(short?) : (short)readerSage["AR_Condition"],
                                AR_Design = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Design")) ? null : (string)readerSage["AR_Design"],
                                AR_Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme1")) ? default(short?) : (short)readerSage["AR_Gamme1"],
                                AR_Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme2")) ? default(short?) : (short)readerSage["AR_Gamme2"],
                                AR_Publie = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Publie")) ? default(short?) : (short)readerSage["AR_Publie"],
                                AR_Ref = (string)readerSage["AR_Ref"],
                                AR_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Sommeil")) ? default(short?) : (short)readerSage["AR_Sommeil"],
                                AR_SuiviStock = readerSage.IsDBNull(readerSage.GetOrdinal("AR_SuiviStock")) ? default(short?) : (short)readerSage["AR_SuiviStock"],
                                Catalogue1 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue1")) ? null : (string)readerSage["Catalogue1"],
                                Catalogue1_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue1_SagId")) ? default(int?) : (int)readerSage["Catalogue1_SagId"],
                                Catalogue2 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue2")) ? null : (string)readerSage["Catalogue2"],
                                Catalogue2_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue2_SagId")) ? default(int?) : (int)readerSage["Catalogue2_SagId"],
                                Catalogue3 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue3")) ? null : (string)readerSage["Catalogue3"],
                                Catalogue3_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue3_SagId")) ? default(int?) : (int)readerSage["Catalogue3_SagId"],
                                Catalogue4 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue4")) ? null : (string)readerSage["Catalogue4"],
                                Catalogue4_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue4_SagId")) ? default(int?) : (int)readerSage["Catalogue4_SagId"],
                                cbMarq = (int)readerSage["cbMarq"],
                                CL_No1 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No1")) ? default(int?) : (int)readerSage["CL_No1"],
                                CL_No2 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No2")) ? default(int?) : (int)readerSage["CL_No2"],
                                CL_No3 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No3")) ? default(int?) : (int)readerSage["CL_No3"],
                                CL_No4 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No4")) ? default(int?) : (int)readerSage["CL_No4"],
                                CO_Ref = readerSage.IsDBNull(readerSage.GetOrdinal("CO_Ref")) ? null : (string)readerSage["CO_Ref"],
                                EC_Enumere = readerSage.IsDBNull(readerSage.GetOrdinal("EC_Enumere")) ? null : (string)readerSage["EC_Enumere"],
                                EC_Quantite = readerSage.IsDBNull(readerSage.GetOrdinal("EC_Quantite")) ? default(decimal?) : (decimal)readerSage["EC_Quantite"],
                                EnumereGamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("EnumereGamme1")) ? null : (string)readerSage["EnumereGamme1"],
                                EnumereGamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("EnumereGamme2")) ? null : (string)readerSage["EnumereGamme2"],
                                FA_CodeFamille = readerSage.IsDBNull(readerSage.GetOrdinal("FA_CodeFamille")) ? null : (string)readerSage["FA_CodeFamille"],
                                FA_Intitule = readerSage.IsDBNull(readerSage.GetOrdinal("FA_Intitule")) ? null : (string)readerSage["FA_Intitule"],
                                F_ARTENUMREF_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("F_ARTENUMREF_SagId")) ? default(int?) : (int)readerSage["F_ARTENUMREF_SagId"],
                                F_CONDITION_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("F_CONDITION_SagId")) ? default(int?) : (int)readerSage["F_CONDITION_SagId"],
                                Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("Gamme1")) ? null : (string)readerSage["Gamme1"],
                                Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("Gamme2")) ? null : (string)readerSage["Gamme2"],
                                TA_Code1 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code1")) ? null : (string)readerSage["TA_Code1"],
                                TA_Code2 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code2")) ? null : (string)readerSage["TA_Code2"],
                                TA_Code3 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code3")) ? null : (string)readerSage["TA_Code3"],
                                TA_CodeFamille1 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille1")) ? null : (string)readerSage["TA_CodeFamille1"],
                                TA_CodeFamille2 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille2")) ? null : (string)readerSage["TA_CodeFamille2"],
                                TA_CodeFamille3 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille3")) ? null : (string)readerSage["TA_CodeFamille3"],
                                TypeConditionnement = readerSage.IsDBNull(readerSage.GetOrdinal("TypeConditionnement")) ? null : (string)readerSage["TypeConditionnement"]
                            });
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// The filters run against the derived table SousRequete. That lets computed aliases such
        /// as Gamme1, EnumereGamme1 and TypeConditionnement appear in the WHERE.
        /// </summary>
        public static List<F_ARTICLE_Composition> ListCompositionLienSage(int cbMarq, string Ref, string Design, string Gamme, string Condition)
        {
            List<F_ARTICLE_Composition> list = new List<F_ARTICLE_Composition>();
            // Stays empty when no filter is set, so the query ends with the derived table and then
            // the ORDER BY.
            string whereClause = "";
            // A cbMarq of 0 and empty strings mean "no filter". With no filter given, no WHERE is
            // added and every composition row of every article comes back.
            if (cbMarq != 0 || !string.IsNullOrEmpty(Ref) || !string.IsNullOrEmpty(Design) || !string.IsNullOrEmpty(Gamme) || !string.IsNullOrEmpty(Condition))
            {
                // The spaces around WHERE separate it from the SousRequete alias before it and
                // from the first condition after it.
                whereClause += " WHERE ";

                // In the outer query cbMarq is the article's own id, because the
                // enumerated-reference and condition ids were renamed inside the subquery.
                whereClause += (cbMarq != 0 ? "cbMarq = " + cbMarq  + " " : "");
                // A clause gets a leading AND only if an earlier filter is set. Ref "AB" with
                // Gamme "Rouge" gives WHERE AR_Ref LIKE @Ref AND (CONCAT(Gamme1, ' : ',
                // EnumereGamme1) LIKE @Gamme OR ...).
                whereClause += (!string.IsNullOrEmpty(Ref) && cbMarq != 0) ? "AND AR_Ref LIKE @Ref " : (!string.IsNullOrEmpty(Ref) ? "AR_Ref LIKE @Ref " : "");
                // With cbMarq 0, Ref empty and Design "chaise", this adds AR_Design LIKE @Design
                // with no AND. With Ref also set, it adds AND AR_Design LIKE @Design after the Ref
                // clause.
                whereClause += ((!string.IsNullOrEmpty(Ref) || cbMarq != 0) && !string.IsNullOrEmpty(Design)) ? "AND AR_Design LIKE @Design " : (!string.IsNullOrEmpty(Design) ? "AR_Design LIKE @Design " : "");
                // CONCAT treats null as empty. A range titled Couleur with value Rouge reads
                // "Couleur : Rouge", and an article without a range still yields " : ", which a
                // search for ":" would match.
                whereClause += ((!string.IsNullOrEmpty(Ref) || cbMarq != 0 || !string.IsNullOrEmpty(Design)) && !string.IsNullOrEmpty(Gamme)) ? "AND (CONCAT(Gamme1, ' : ', EnumereGamme1) LIKE @Gamme OR CONCAT(Gamme2, ' : ', EnumereGamme2) LIKE @Gamme) " : (!string.IsNullOrEmpty(Gamme) ? "(CONCAT(Gamme1, ' : ', EnumereGamme1) LIKE @Gamme OR CONCAT(Gamme2, ' : ', EnumereGamme2) LIKE @Gamme) " : "");
                // The branch without AND ends with no trailing space. The ORDER BY appended later
                // brings its own leading space, so the two do not run together.
                whereClause += ((!string.IsNullOrEmpty(Ref) || cbMarq != 0 || !string.IsNullOrEmpty(Design) || !string.IsNullOrEmpty(Gamme)) && !string.IsNullOrEmpty(Condition)) ? "AND CONCAT(TypeConditionnement, ' : ', EC_Enumere) LIKE @Condition " : (!string.IsNullOrEmpty(Condition) ? "CONCAT(TypeConditionnement, ' : ', EC_Enumere) LIKE @Condition" : "");
            }
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                // SELECT * over the derived table keeps the inner aliases as the column names, so
                // the reader below finds each column under the same name it has inside.
                string query = "SELECT * FROM (SELECT FA.AR_Ref, AR_Design, " +
                " CL_No1, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No1) as Catalogue1, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No1) as Catalogue1_SagId, " +
                " CL_No2, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No2) as Catalogue2, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No2) as Catalogue2_SagId, " +
                " CL_No3, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No3) as Catalogue3, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No3) as Catalogue3_SagId, " +
                " CL_No4, (Select CL_Intitule FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No4) as Catalogue4, (Select cbMarq FROM " + Global.prefixtableSage + "F_CATALOGUE WHERE CL_No = CL_No4) as Catalogue4_SagId, " +
                " FA_CodeFamille, (SELECT FA_Intitule FROM " + Global.prefixtableSage + "F_FAMILLE FAM WHERE FAM.FA_CodeFamille = FA.FA_CodeFamille AND FA_Type = 0) as FA_Intitule, " +
                " AR_Gamme1, (SELECT G_Intitule FROM " + Global.prefixtableSage + "P_GAMME WHERE cbMarq = FA.AR_Gamme1) as Gamme1, " +
                " AR_Gamme2, (SELECT G_Intitule FROM " + Global.prefixtableSage + "P_GAMME WHERE cbMarq = FA.AR_Gamme2) as Gamme2, " +
                " AR_Condition, (SELECT P_Conditionnement FROM " + Global.prefixtableSage + "P_CONDITIONNEMENT WHERE cbMarq = FA.AR_Condition) as TypeConditionnement, " +
                " AR_SuiviStock, AR_Sommeil, AR_Publie, FA.cbMarq, FAE.cbMarq as F_ARTENUMREF_SagId, FAE.AE_Ref, FAE.AE_Sommeil, " +
                " (SELECT EG_Enumere FROM " + Global.prefixtableSage + "F_ARTGAMME WHERE AG_No = FAE.AG_No1) as EnumereGamme1, " +
                " (SELECT EG_Enumere FROM " + Global.prefixtableSage + "F_ARTGAMME WHERE AG_No = FAE.AG_No2) as EnumereGamme2, " +
                " FCO.cbMarq as F_CONDITION_SagId, FCO.EC_Enumere, FCO.EC_Quantite, FCO.CO_Ref, " +
                " (SELECT TOP(1) ACP_ComptaCPT_Taxe1 FROM " + Global.prefixtableSage + $"F_ARTCOMPTA FAC WHERE FAC.AR_Ref = FA.AR_Ref AND ACP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND ACP_Type = 0) as TA_Code1, " +
                " (SELECT TOP(1) ACP_ComptaCPT_Taxe2 FROM " + Global.prefixtableSage + $"F_ARTCOMPTA FAC WHERE FAC.AR_Ref = FA.AR_Ref AND ACP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND ACP_Type = 0) as TA_Code2, " +
                " (SELECT TOP(1) ACP_ComptaCPT_Taxe3 FROM " + Global.prefixtableSage + $"F_ARTCOMPTA FAC WHERE FAC.AR_Ref = FA.AR_Ref AND ACP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND ACP_Type = 0) as TA_Code3, " +
                " (SELECT TOP(1) FCP_ComptaCPT_Taxe1 FROM " + Global.prefixtableSage + $"F_FAMCOMPTA FAC WHERE FAC.FA_CodeFamille = FA.FA_CodeFamille AND FCP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND FCP_Type = 0) as TA_CodeFamille1, " +
                " (SELECT TOP(1) FCP_ComptaCPT_Taxe2 FROM " + Global.prefixtableSage + $"F_FAMCOMPTA FAC WHERE FAC.FA_CodeFamille = FA.FA_CodeFamille AND FCP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND FCP_Type = 0) as TA_CodeFamille2, " +
                " (SELECT TOP(1) FCP_ComptaCPT_Taxe3 FROM " + Global.prefixtableSage + $"F_FAMCOMPTA FAC WHERE FAC.FA_CodeFamille = FA.FA_CodeFamille AND FCP_Champ = {Global.GetConfig().ConfigArticleCatComptable} AND FCP_Type = 0) as TA_CodeFamille3 " +
                " FROM " + Global.prefixtableSage + "F_ARTICLE FA LEFT JOIN " + Global.prefixtableSage + "F_ARTENUMREF FAE ON FA.AR_Ref = FAE.AR_Ref " +
                " LEFT JOIN " + Global.prefixtableSage + "F_CONDITION FCO ON FCO.AR_Ref = FA.AR_Ref) AS SousRequete " + whereClause + " ORDER BY AR_Ref";
                SqlCommand command = Global.CreateCommandWithTimeout(query, sqlConnSage);
                // All four parameters are always added. The server ignores any that the WHERE does
                // not reference. A null filter still concatenates to "%%".
                command.Parameters.AddWithValue("@Ref", "%" + Ref + "%");
                command.Parameters.AddWithValue("@Design", "%" + Design + "%");
                command.Parameters.AddWithValue("@Gamme", "%" + Gamme + "%");
                command.Parameters.AddWithValue("@Condition", "%" + Condition + "%");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        list.Add(
                            new F_ARTICLE_Composition
                            {
                                AE_Ref = readerSage.IsDBNull(readerSage.GetOrdinal("AE_Ref")) ? null : (string)readerSage["AE_Ref"],
                                AE_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AE_Sommeil")) ? default(short?) : (short)readerSage["AE_Sommeil"],
                                AR_Condition = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Condition")) ? default(short?) : (short)readerSage["AR_Condition"],
                                AR_Design = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Design")) ? null : (string)readerSage["AR_Design"],
                                AR_Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme1")) ? default(short?) : (short)readerSage["AR_Gamme1"],
                                AR_Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme2")) ? default(short?) : (short)readerSage["AR_Gamme2"],
                                AR_Publie = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Publie")) ? default(short?) : (short)readerSage["AR_Publie"],
                                AR_Ref = (string)readerSage["AR_Ref"],
                                AR_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Sommeil")) ? default(short?) : (short)readerSage["AR_Sommeil"],
                                AR_SuiviStock = readerSage.IsDBNull(readerSage.GetOrdinal("AR_SuiviStock")) ? default(short?) : (short)readerSage["AR_SuiviStock"],
                                Catalogue1 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue1")) ? null : (string)readerSage["Catalogue1"],
                                Catalogue1_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue1_SagId")) ? default(int?) : (int)readerSage["Catalogue1_SagId"],
                                Catalogue2 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue2")) ? null : (string)readerSage["Catalogue2"],
                                Catalogue2_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue2_SagId")) ? default(int?) : (int)readerSage["Catalogue2_SagId"],
                                Catalogue3 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue3")) ? null : (string)readerSage["Catalogue3"],
                                Catalogue3_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue3_SagId")) ? default(int?) : (int)readerSage["Catalogue3_SagId"],
                                Catalogue4 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue4")) ? null : (string)readerSage["Catalogue4"],
                                Catalogue4_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue4_SagId")) ? default(int?) : (int)readerSage["Catalogue4_SagId"],
                                cbMarq = (int)readerSage["cbMarq"],
                                CL_No1 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No1")) ? default(int?) : (int)readerSage["CL_No1"],
                                CL_No2 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No2")) ? default(int?) : (int)readerSage["CL_No2"],
                                CL_No3 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No3")) ? default(int?) : (int)readerSage["CL_No3"],
                                CL_No4 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No4")) ? default(int?) : (int)readerSage["CL_No4"],
                                CO_Ref = readerSage.IsDBNull(readerSage.GetOrdinal("CO_Ref")) ? null : (string)readerSage["CO_Ref"],
                                EC_Enumere = readerSage.IsDBNull(readerSage.GetOrdinal("EC_Enumere")) ? null : (string)readerSage["EC_Enumere"],
                                EC_Quantite = readerSage.IsDBNull(readerSage.GetOrdinal("EC_Quantite")) ? default(decimal?) : (decimal)readerSage["EC_Quantite"],
                                EnumereGamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("EnumereGamme1")) ? null : (string)readerSage["EnumereGamme1"],
                                EnumereGamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("EnumereGamme2")) ? null : (string)readerSage["EnumereGamme2"],
                                FA_CodeFamille = readerSage.IsDBNull(readerSage.GetOrdinal("FA_CodeFamille")) ? null : (string)readerSage["FA_CodeFamille"],
                                FA_Intitule = readerSage.IsDBNull(readerSage.GetOrdinal("FA_Intitule")) ? null : (string)readerSage["FA_Intitule"],
                                F_ARTENUMREF_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("F_ARTENUMREF_SagId")) ? default(int?) : (int)readerSage["F_ARTENUMREF_SagId"],
                                F_CONDITION_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("F_CONDITION_SagId")) ? default(int?) : (int)readerSage["F_CONDITION_SagId"],
                                Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("Gamme1")) ? null : (string)readerSage["Gamme1"],
                                Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("Gamme2")) ? null : (string)readerSage["Gamme2"],
                                TA_Code1 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code1")) ? null : (string)readerSage["TA_Code1"],
                                TA_Code2 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code2")) ? null : (string)readerSage["TA_Code2"],
                                TA_Code3 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code3")) ? null : (string)readerSage["TA_Code3"],
                                TA_CodeFamille1 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille1")) ? null : (string)readerSage["TA_CodeFamille1"],
                                TA_CodeFamille2 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille2")) ? null : (string)readerSage["TA_CodeFamille2"],
                                TA_CodeFamille3 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille3")) ? null : (string)readerSage["TA_CodeFamille3"],
                                TypeConditionnement = readerSage.IsDBNull(readerSage.GetOrdinal("TypeConditionnement")) ? null : (string)readerSage["TypeConditionnement"]
                            });
                    }
                }
            }

            return list;
        }

        public static F_ARTICLE ReadReference(string AR_Ref)
        {
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                // Exact match on AR_Ref with TOP 1, so at most one article comes back.
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE AR_Ref = @AR_Ref", sqlConnSage);
                // A null reference is sent as "" so the parameter always has a value.
                command.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? "");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    if (readerSage.Read())
                    {
                        return Construct(readerSage);
                    }
                }
            }
            // Null when the query returns no row.
            return null;
        }

        /// <summary>
        /// Contains match on AR_Ref that returns the first row the server produces, with no filter
        /// on AR_Sommeil or AR_Publie.
        /// </summary>
        public static F_ARTICLE ReadReferenceLikeTop1(string AR_Ref)
        {
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                // There is no ORDER BY, so which of several matching references comes back is not
                // fixed.
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE AR_Ref LIKE @AR_Ref", sqlConnSage);
                // A null AR_Ref concatenates as empty, so the pattern becomes %% and matches any
                // reference.
                command.Parameters.AddWithValue("@AR_Ref", "%" + AR_Ref + "%");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    if (readerSage.Read())
                    {
                        return Construct(readerSage);
                    }
                }
            }
            return null;
        }

        // Valeurs numériques des infos libres d'un article, retenues selon le type
        // DATA_TYPE de chaque colonne F_ARTICLE.
        public static Dictionary<string, decimal> ReadAllInfoLibreNumerique(string AR_Ref, IEnumerable<ArticleCustomField> fields)
        {
            Dictionary<string, decimal> values = new Dictionary<string, decimal>();

            // Each field costs one cached type lookup and, when the type passes, one query on its
            // own connection. Two fields with the same Arc_ChampSage write the same key, and the
            // later one wins.
            foreach (var f in fields)
            {
                try
                {
                    // The type comes from the cached schema read. A column unknown to it yields
                    // "", which is skipped like any other type that does not pass.
                    string type = ReadTypeColumnF_ARTICLE(f.Arc_ChampSage)?.ToLower();
                    // Only these four type names pass. Columns of any other numeric type, such as
                    // bigint, float or money, are skipped.
                    if (type != "smallint" && type != "int" && type != "numeric" && type != "decimal")
                        continue;

                    // ReadArticleInformationLibreNumerique converts any numeric value to decimal,
                    // so the type test above is what limits which columns are read. Arc_ChampSage
                    // is both the column read and the key stored.
                    decimal? v = ReadArticleInformationLibreNumerique(f.Arc_ChampSage, AR_Ref);
                    // A null column is left out of the result, so a missing key means null or
                    // unreadable, not zero.
                    if (v != null)
                        values[f.Arc_ChampSage] = v.Value;
                }
                catch (Exception ex)
                {
                    // A failure on one field is logged and the loop continues, so one bad column
                    // does not empty the whole result.
                    Log.WriteLog($"[WARN] ReadAllInfoLibreNumerique champ {f.Arc_ChampSage} : {ex}", false);
                }
            }

            // The keys keep the spelling of Arc_ChampSage as configured, not the column's casing
            // in the database, even though the type lookup ignores case.
            return values;
        }
        /// <summary>
        /// This is the text counterpart of the numeric reader. Each passing field costs one type
        /// lookup and one query on its own connection.
        /// </summary>
        public static Dictionary<string, string> ReadAllInfoLibreText(string AR_Ref, IEnumerable<ArticleCustomField> fields)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();

            // Fields are handled in the order given. A field that fails is logged and skipped, and
            // the rest are still processed.
            foreach (var f in fields)
            {
                try
                {
                    string type = ReadTypeColumnF_ARTICLE(f.Arc_ChampSage)?.ToLower();
                    // Only varchar and text pass; nvarchar, char and nchar columns are skipped.
                    if (type != "varchar" && type != "text")
                        continue;

                    string v = ReadArticleInformationLibreText(f.Arc_ChampSage, AR_Ref);
                    // Unlike the numeric reader, every passing text field gets a key. A null
                    // column, or an article that does not exist, arrives as "".
                    values[f.Arc_ChampSage] = v;
                }
                catch (Exception ex)
                {
                    Log.WriteLog($"[WARN] ReadAllInfoLibreText champ {f.Arc_ChampSage} : {ex}", false);
                }
            }

            return values;
        }
        /// <summary>
        /// Follows the same per-field pattern as the numeric and text readers: one cached type
        /// check, then one query on its own connection for each field that passes.
        /// </summary>
        public static Dictionary<string, DateTime?> ReadAllInfoLibreDate(string AR_Ref, IEnumerable<ArticleCustomField> fields)
        {
            Dictionary<string, DateTime?> values = new Dictionary<string, DateTime?>();

            foreach (var f in fields)
            {
                try
                {
                    string type = ReadTypeColumnF_ARTICLE(f.Arc_ChampSage)?.ToLower();
                    // Only datetime and smalldatetime pass; date and datetime2 columns are
                    // skipped.
                    if (type != "datetime" && type != "smalldatetime")
                        continue;

                    // The (DateTime) cast in the date reader fits both types the test lets
                    // through, because SqlClient returns datetime and smalldatetime alike as
                    // DateTime.
                    DateTime? v = ReadArticleInformationLibreDate(f.Arc_ChampSage, AR_Ref);
                    // A null date is stored as a null entry, so the key is present even when the
                    // column is empty.
                    values[f.Arc_ChampSage] = v;
                }
                catch (Exception ex)
                {
                    // Interpolating ex writes its ToString, which includes the message and the
                    // stack trace.
                    Log.WriteLog($"[WARN] ReadAllInfoLibreDate champ {f.Arc_ChampSage} : {ex}", false);
                }
            }

            return values;
        }

        /// <summary>
        /// Returns the first article whose InfoLibre column equals value, or null when no row
        /// matches.
        /// </summary>
        public static F_ARTICLE ReadInfoLibre(string value, string InfoLibre)
        {
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                // The column name is bracketed by ColumnName, and the value is sent as text. For a
                // non-text column the server converts the text to the column's type before
                // comparing, and a value it cannot convert makes the query fail.
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE " + ColumnName(InfoLibre) + " = @value", sqlConnSage);
                // value ?? "" keeps the parameter supplied when the caller passes null.
                command.Parameters.AddWithValue("@value", value ?? "");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    if (readerSage.Read())
                    {
                        return Construct(readerSage);
                    }
                }
            }
            return null;
        }

        public static List<F_ARTICLE> ReadReferenceLike(string AR_Ref)
        {
            List<F_ARTICLE> list = new List<F_ARTICLE>();
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                // Returns at most 30 rows, only those with AR_Sommeil = 0 and AR_Publie = 1. With
                // no ORDER BY, which 30 are picked from a larger match set is not fixed.
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 30 " + FIELDS + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE AR_Ref Like @AR_Ref AND AR_SOMMEIL = 0 AND AR_Publie = 1", sqlConnSage);
                // A null AR_Ref makes the pattern %%, which returns up to 30 active, published
                // articles.
                command.Parameters.AddWithValue("@AR_Ref", "%" + AR_Ref + "%");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        list.Add(Construct(readerSage));
                    }
                }
                // The list is returned from inside the using, and the connection is disposed as
                // the method exits.
                return list;
            }
        }

        public static F_ARTICLE ReadRefCodeBarre(string AR_CodeBarre)
        {
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                // Exact barcode match. When several articles share a barcode, any one of them may
                // be returned.
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE AR_CodeBarre = @AR_CodeBarre", sqlConnSage);
                command.Parameters.AddWithValue("@AR_CodeBarre", AR_CodeBarre ?? "");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    if (readerSage.Read())
                    {
                        return Construct(readerSage);
                    }
                }
            }
            // Null when no article has this barcode.
            return null;
        }

        /// <summary>
        /// This runs the same query as ReadLight, but any exception is logged and null is returned,
        /// so null means either no row or a failure.
        /// </summary>
        public static F_ARTICLE ReadArticle(int cbMarq)
        {
            // The try also covers opening the connection, so a connection failure is logged and
            // turned into null as well.
            try
            {
                using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
                {
                    sqlConnSage.Open();

                    SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE cbMarq = " + cbMarq, sqlConnSage);

                    using (command)
                    using (var readerSage = command.ExecuteReader())
                    {
                        if (readerSage.Read())
                        {
                            return Construct(readerSage);
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                // The whole exception text, with its stack trace, goes to the log.
                Core.Log.WriteLog(ex.ToString(), false);
                return null;
            }
        }

        /// <summary>
        /// Returns true when at least one of the given articles has a cbModification strictly later
        /// than referenceDate. A row changed at exactly that instant does not count.
        /// </summary>
        public static bool ExistsMoreRecentThan(IEnumerable<int> articleIds, DateTime referenceDate)
        {
            // A null sequence is answered here, before Distinct, which would throw
            // ArgumentNullException on a null source.
            if (articleIds == null)
                return false;

            // Duplicates are removed so each id takes one parameter. Null or empty input answers
            // false without opening a connection.
            List<int> idList = articleIds.Distinct().ToList();
            if (idList.Count == 0)
                return false;

            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                // All ids go into one command without batching. Counting @referenceDate, SQL
                // Server's cap of 2100 parameters per request allows at most 2099 distinct ids.
                List<(string Name, int Value)> idParams = idList
                    .Select((id, index) => ("@p" + index, id))
                    .ToList();

                // For the ids 5 and 9 the list reads @p0,@p1, and the parameters added below bind
                // 5 and 9.
                var idInClause = string.Join(",", idParams.Select(p => p.Name));

                // IF EXISTS lets the server stop at the first qualifying row instead of counting
                // all of them.
                SqlCommand command = Global.CreateCommandWithTimeout($@"
            IF EXISTS (
                SELECT 1
                FROM {Global.prefixtableSage}F_ARTICLE
                WHERE cbMarq IN ({idInClause})
                AND cbModification > @referenceDate
            )
                SELECT 1
            ELSE
                SELECT 0",
                    sqlConnSage
                );

                using (command)
                {
                    // AddWithValue infers an int parameter from each boxed int, which is the type
                    // the readers here use for cbMarq.
                    foreach (var param in idParams)
                        command.Parameters.AddWithValue(param.Name, param.Value);

                    // AddWithValue types a DateTime as SQL datetime, which rounds to steps of
                    // about 3 ms, so a comparison close to referenceDate works at that precision.
                    command.Parameters.AddWithValue("@referenceDate", referenceDate);

                    // The batch always returns a single int, 1 or 0, so the unboxing cast holds.
                    return (int)command.ExecuteScalar() == 1;
                }
            }
        }

        public static List<string> ListReferenceNotImp()
        {
            List<string> list = new List<string>();

            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                // Keeps only rows where AR_NotImp equals 1. Null and every other value are left
                // out.
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT AR_Ref FROM " + Global.prefixtableSage + "F_ARTICLE WHERE AR_NotImp = 1 ORDER BY AR_Ref", sqlConnSage);

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        // Only the reference text is kept, in the AR_Ref order of the query.
                        list.Add((string)readerSage["AR_Ref"]);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the text of one configured column for one article, looked up by reference.
        /// </summary>
        public static string ReadArticleInformationLibreText(string InformationLibre, string AR_Ref)
        {
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                // ISNULL turns a null column into '', and the alias keeps the plain column name so
                // the indexer below can find it through InformationLibre.
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 ISNULL(" + ColumnName(InformationLibre) + ", '') AS " + ColumnName(InformationLibre) + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE AR_Ref = @AR_Ref", sqlConnSage);
                command.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? "");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    if (readerSage.Read())
                    {
                        // The cast needs the column to come back as a string; other types throw
                        // InvalidCastException.
                        return (string)readerSage[InformationLibre];
                    }
                }
            }
            // Returned when no article has this reference, which is the same value a null column
            // gives.
            return "";
        }

        /// <summary>
        /// Overwrites a text column of the article with this cbMarq, but only when that column
        /// already holds text. Both statements share one connection.
        /// </summary>
        public static void UpdateArticleInformationLibreText(string InformationLibre, string value, int cbMarq)
        {
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();

                string currentText = null;
                // The current value is read first, on the same connection that the update uses,
                // with cbMarq written into the SQL as an integer.
                using (var command = Global.CreateCommandWithTimeout($"SELECT {ColumnName(InformationLibre)} FROM {Global.prefixtableSage}F_ARTICLE WHERE cbMarq = {cbMarq}", sqlConnSage))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // as string gives null for DBNull and for any value that is not a
                            // string. A null or non-text column therefore leaves currentText null
                            // and skips the update.
                            currentText = reader[InformationLibre] as string;
                        }
                    }
                }

                // The update runs only when the column already holds non-empty text. An empty
                // value, or no article with this cbMarq, leaves the table as it is.
                if (!string.IsNullOrEmpty(currentText))
                {
                    // The value is placed inside the SQL text through Global.EscapeSqlString, and
                    // the column name through ColumnName.
                    using (var command = Global.CreateCommandWithTimeout("UPDATE " + Global.prefixtableSage + "F_ARTICLE SET " + ColumnName(InformationLibre) + " = '" + Global.EscapeSqlString(value) + $"' WHERE cbMarq = {cbMarq}", sqlConnSage))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                sqlConnSage.Close();
            }
        }

        /// <summary>
        /// This reads through one joined query rather than per-row subqueries. Any exception is
        /// logged and null is returned, so callers get null on failure, not an empty list.
        /// </summary>
        public static List<F_ARTICLE_Composition> ListCompositionSearch(bool sommeil, bool nonpublie, string FilterReferenceValue, bool FilterReferenceContains, string FilterDesignationValue, bool FilterDesignationContains, F_FAMILLE SelectedF_FAMILLE, P_GAMME SelectedP_GAMME1, P_GAMME SelectedP_GAMME2, P_CONDITIONNEMENT SelectedP_CONDITIONNEMENT)
        {
            List<F_ARTICLE_Composition> list = new List<F_ARTICLE_Composition>();
            try
            {
                // Read once and written into both tax derived tables.
                // ArticleImportConditionnementActif, by contrast, is read through GetConfig at
                // each place it is used.
                int ConfigArticleCatComptable = Global.GetConfig().ConfigArticleCatComptable;
                // The four condition columns and TypeConditionnement are selected only when
                // ArticleImportConditionnementActif is on. The reader below has to apply the same
                // test for each of those fields, because GetOrdinal throws
                // IndexOutOfRangeException for a column that is not in the result. Adding a
                // flag-dependent column here means guarding its read the same way.
                string query = "SELECT AR.AR_Ref, AR.AR_Design,\r\n" +
                "                AR.CL_No1, CL1.CL_Intitule as Catalogue1, CL1.cbMarq as Catalogue1_SagId,\r\n" +
                "                AR.CL_No2, CL2.CL_Intitule as Catalogue2, CL2.cbMarq as Catalogue2_SagId,\r\n" +
                "                AR.CL_No3, CL3.CL_Intitule as Catalogue3, CL3.cbMarq as Catalogue3_SagId, \r\n" +
                "                AR.CL_No4, CL4.CL_Intitule as Catalogue4, CL4.cbMarq as Catalogue4_SagId,\r\n" +
                "                AR.FA_CodeFamille,\r\n" +
                "                FA.FA_Intitule as FA_Intitule,\r\n" +
                "                AR.AR_Gamme1,\r\n" +
                "                G1.G_Intitule as Gamme1,\r\n" +
                "                AR.AR_Gamme2,\r\n" +
                "                G2.G_Intitule as Gamme2, " +
                (Global.GetConfig().ArticleImportConditionnementActif ? " AR.AR_Condition,\r\n" +
                "                                    CD.P_Conditionnement as TypeConditionnement, " : "") +
                " AR.AR_SuiviStock, AR.AR_Sommeil, AR.AR_Publie, AR.cbMarq,\r\n" +
                "                AE.cbMarq as F_ARTENUMREF_SagId,\r\n" +
                "                AE.AE_Ref, \r\n" +
                "                AE.AE_Sommeil, \r\n" +
                "                AG1.EG_Enumere as EnumereGamme1, \r\n" +
                "                AG2.EG_Enumere as EnumereGamme2, " +
                (Global.GetConfig().ArticleImportConditionnementActif ? " CO.cbMarq as F_CONDITION_SagId, \r\n" +
                "                    CO.EC_Enumere, \r\n" +
                "                    CO.EC_Quantite, \r\n" +
                "                    CO.CO_Ref, " : "") +
                "FAC.TA_Code1, \r\n" +
                "                FAC.TA_Code2, \r\n" +
                "                FAC.TA_Code3, \r\n" +
                "                FAMC.TA_CodeFamille1, \r\n" +
                "                FAMC.TA_CodeFamille2, \r\n" +
                "                FAMC.TA_CodeFamille3 \r\n" +
                "                FROM " + Global.prefixtableSage + "F_ARTICLE AR\r\n" +
                "                LEFT JOIN " + Global.prefixtableSage + "F_ARTENUMREF AE ON AR.AR_Ref = AE.AR_Ref ";
                // The CO alias exists only through this join, so it must follow the same flag as
                // the select list. If the select list names CO columns without this join, the
                // query fails.
                if (Global.GetConfig().ArticleImportConditionnementActif)
                    query += " LEFT JOIN " + Global.prefixtableSage + "F_CONDITION CO ON CO.AR_Ref = AR.AR_Ref ";

                // The INNER JOIN on F_FAMILLE, together with FA_Type = 0 in the WHERE, drops every
                // article whose family has no such row.
                query += " LEFT JOIN " + Global.prefixtableSage + "F_CATALOGUE CL1 ON CL1.CL_No = AR.CL_No1\r\n" +
                "                LEFT JOIN " + Global.prefixtableSage + "F_CATALOGUE CL2 ON CL2.CL_No = AR.CL_No2\r\n" +
                "                LEFT JOIN " + Global.prefixtableSage + "F_CATALOGUE CL3 ON CL3.CL_No = AR.CL_No3\r\n" +
                "                LEFT JOIN " + Global.prefixtableSage + "F_CATALOGUE CL4 ON CL4.CL_No = AR.CL_No4\r\n" +
                "                INNER JOIN " + Global.prefixtableSage + "F_FAMILLE FA ON FA.FA_CodeFamille = AR.FA_CodeFamille\r\n" +
                "                LEFT JOIN " + Global.prefixtableSage + "P_GAMME G1 ON G1.cbMarq = AR.AR_Gamme1\r\n" +
                "                LEFT JOIN " + Global.prefixtableSage + "P_GAMME G2 ON G2.cbMarq = AR.AR_Gamme2 ";
                // The CD alias behind TypeConditionnement comes only from this join, so it follows
                // the same flag as the select list and the reader.
                if (Global.GetConfig().ArticleImportConditionnementActif)
                    query += " LEFT JOIN " + Global.prefixtableSage + "P_CONDITIONNEMENT CD ON CD.cbMarq = AR.AR_Condition ";

                // The tax accounts are grouped per reference and per family and reduced with MIN,
                // so each derived table has one row per key. These joins therefore never multiply
                // article rows.
                query += " LEFT JOIN " + Global.prefixtableSage + "F_ARTGAMME AG1 ON AG1.AG_No = AE.AG_No1\r\n" +
                "                LEFT JOIN " + Global.prefixtableSage + "F_ARTGAMME AG2 ON AG2.AG_No = AE.AG_No2\r\n" +
                "\t\t\t\tLEFT JOIN (SELECT AR_Ref, MIN(ACP_ComptaCPT_Taxe1) As TA_Code1, MIN(ACP_ComptaCPT_Taxe2) As TA_Code2, MIN(ACP_ComptaCPT_Taxe3) As TA_Code3 FROM " + Global.prefixtableSage + "F_ARTCOMPTA\r\n" +
                "\t\t\t\t\t\tWHERE ACP_Champ = " + ConfigArticleCatComptable + " AND ACP_Type = 0 \r\n" +
                "\t\t\t\t\t\tGROUP BY AR_Ref) FAC ON FAC.AR_Ref = AR.AR_Ref\r\n" +
                "\t\t\t\tLEFT JOIN (SELECT FA_CodeFamille, MIN(FCP_ComptaCPT_Taxe1) As TA_CodeFamille1, MIN(FCP_ComptaCPT_Taxe2) As TA_CodeFamille2, MIN(FCP_ComptaCPT_Taxe3) As TA_CodeFamille3 FROM " + Global.prefixtableSage + "F_FAMCOMPTA\r\n" +
                "\t\t\t\t\t\tWHERE FCP_Champ = " + ConfigArticleCatComptable + " AND FCP_Type = 0 \r\n" +
                "\t\t\t\t\t\tGROUP BY FA_CodeFamille) FAMC ON FAMC.FA_CodeFamille = AR.FA_CodeFamille\r\n" +
                "                WHERE FA.FA_Type = 0 ";

                // The contains flag puts % on both sides of the value; without the flag the match
                // is a prefix. With contains, "AB" matches "XAB1"; without it, only references
                // starting with "AB" match. A blank or whitespace-only value adds no filter.
                query += !string.IsNullOrWhiteSpace(FilterReferenceValue) & FilterReferenceContains ? " AND AR.AR_Ref LIKE '%' + @FilterReferenceValue + '%' " : (!string.IsNullOrWhiteSpace(FilterReferenceValue) ? " AND AR.AR_Ref LIKE @FilterReferenceValue + '%' " : "");
                // The designation follows the same contains-or-prefix rule. With contains off,
                // "Cha" matches "Chaise" but not "La Chaise". The single & evaluates both
                // operands, which for two bools gives the same result as &&.
                query += !string.IsNullOrWhiteSpace(FilterDesignationValue) & FilterDesignationContains ? " AND AR.AR_Design LIKE '%' + @FilterDesignationValue + '%' " : (!string.IsNullOrWhiteSpace(FilterDesignationValue) ? " AND AR.AR_Design LIKE @FilterDesignationValue + '%' " : "");
                // The family is matched exactly through @FA_CodeFamille, using the selected
                // family's code.
                query += (SelectedF_FAMILLE != null ? " AND AR.FA_CodeFamille = @FA_CodeFamille " : "");
                // Range and packaging ids are ints written into the SQL, while the family code
                // goes through a parameter.
                query += (SelectedP_GAMME1 != null ? $@" AND AR.AR_Gamme1 = {SelectedP_GAMME1.cbMarq} " : "");
                // Each range filter tests only its own slot. A range selected as the second one
                // does not match an article that holds it in AR_Gamme1.
                query += (SelectedP_GAMME2 != null ? $@" AND AR.AR_Gamme2 = {SelectedP_GAMME2.cbMarq} " : "");
                // The packaging filter depends on the condition join, so it is left out when the
                // flag is off even if a packaging is selected.
                if (Global.GetConfig().ArticleImportConditionnementActif)
                    query += (SelectedP_CONDITIONNEMENT != null ? $@" AND AR.AR_Condition = {SelectedP_CONDITIONNEMENT.cbMarq} " : "");

                // Passing sommeil = true drops the AR_Sommeil = 0 filter, and nonpublie = true
                // drops the AR_Publie = 1 filter.
                query += (!sommeil ? " AND AR_Sommeil = 0 " : "");
                // These equality tests also drop rows whose AR_Sommeil or AR_Publie is null.
                query += (!nonpublie ? " AND AR_Publie = 1 " : "");
                // This ORDER BY keeps the rows of one article together, but their order within one
                // reference is not fixed.
                query += " ORDER BY AR_Ref ";

                using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
                {
                    sqlConnSage.Open();
                    SqlCommand command = Global.CreateCommandWithTimeout(query, sqlConnSage);
                    // These parameters are sent even when their filter is absent. Null becomes ""
                    // so no parameter is left unsupplied.
                    command.Parameters.AddWithValue("@FilterReferenceValue", FilterReferenceValue ?? "");
                    command.Parameters.AddWithValue("@FilterDesignationValue", FilterDesignationValue ?? "");
                    // With no family selected, ?. yields null and ?? turns it into "". The query
                    // does not reference this parameter in that case.
                    command.Parameters.AddWithValue("@FA_CodeFamille", SelectedF_FAMILLE?.FA_CodeFamille ?? "");

                    using (command)
                    using (var readerSage = command.ExecuteReader())
                    {
                        while (readerSage.Read())
                        {
                            // Every condition-related field reads its column only when the flag is
                            // on, and otherwise stays null. This matches the select list built
                            // above. GetConfig is called again for each such field, so all of them
                            // must see the same flag value as the query did.
                            list.Add(
                                new F_ARTICLE_Composition
                                {
                                    AE_Ref = readerSage.IsDBNull(readerSage.GetOrdinal("AE_Ref")) ? null : (string)readerSage["AE_Ref"],
                                    AE_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AE_Sommeil")) ? default(short?) : (short)readerSage["AE_Sommeil"],
                                    AR_Condition = !Global.GetConfig().ArticleImportConditionnementActif
                                            ? default(short?)
                                            : readerSage.IsDBNull(readerSage.GetOrdinal("AR_Condition"))
                                                ? default(short?)
                                                : (short)readerSage["AR_Condition"],
                                    AR_Design = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Design")) ? null : (string)readerSage["AR_Design"],
                                    AR_Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme1")) ? default(short?) : (short)readerSage["AR_Gamme1"],
                                    AR_Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Gamme2")) ? default(short?) : (short)readerSage["AR_Gamme2"],
                                    AR_Publie = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Publie")) ? default(short?) : (short)readerSage["AR_Publie"],
                                    AR_Ref = (string)readerSage["AR_Ref"],
                                    AR_Sommeil = readerSage.IsDBNull(readerSage.GetOrdinal("AR_Sommeil")) ? default(short?) : (short)readerSage["AR_Sommeil"],
                                    AR_SuiviStock = readerSage.IsDBNull(readerSage.GetOrdinal("AR_SuiviStock")) ? default(short?) : (short)readerSage["AR_SuiviStock"],
                                    Catalogue1 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue1")) ? null : (string)readerSage["Catalogue1"],
                                    Catalogue1_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue1_SagId")) ? default(int?) : (int)readerSage["Catalogue1_SagId"],
                                    Catalogue2 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue2")) ? null : (string)readerSage["Catalogue2"],
                                    Catalogue2_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue2_SagId")) ? default(int?) : (int)readerSage["Catalogue2_SagId"],
                                    Catalogue3 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue3")) ? null : (string)readerSage["Catalogue3"],
                                    Catalogue3_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue3_SagId")) ? default(int?) : (int)readerSage["Catalogue3_SagId"],
                                    Catalogue4 = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue4")) ? null : (string)readerSage["Catalogue4"],
                                    Catalogue4_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("Catalogue4_SagId")) ? default(int?) : (int)readerSage["Catalogue4_SagId"],
                                    cbMarq = (int)readerSage["cbMarq"],
                                    CL_No1 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No1")) ? default(int?) : (int)readerSage["CL_No1"],
                                    CL_No2 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No2")) ? default(int?) : (int)readerSage["CL_No2"],
                                    CL_No3 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No3")) ? default(int?) : (int)readerSage["CL_No3"],
                                    CL_No4 = readerSage.IsDBNull(readerSage.GetOrdinal("CL_No4")) ? default(int?) : (int)readerSage["CL_No4"],
                                    CO_Ref = Global.GetConfig().ArticleImportConditionnementActif ? (readerSage.IsDBNull(readerSage.GetOrdinal("CO_Ref")) ? null : (string)readerSage["CO_Ref"]) : null,
                                    EC_Enumere = Global.GetConfig().ArticleImportConditionnementActif ? (readerSage.IsDBNull(readerSage.GetOrdinal("EC_Enumere")) ? null : (string)readerSage["EC_Enumere"]) : null,
                                    EC_Quantite = !Global.GetConfig().ArticleImportConditionnementActif
                                        ? default(decimal?)
                                        : readerSage.IsDBNull(readerSage.GetOrdinal("EC_Quantite"))
                                            ? default(decimal?)
                                            : (decimal)readerSage["EC_Quantite"],
                                    EnumereGamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("EnumereGamme1")) ? null : (string)readerSage["EnumereGamme1"],
                                    EnumereGamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("EnumereGamme2")) ? null : (string)readerSage["EnumereGamme2"],
                                    FA_CodeFamille = readerSage.IsDBNull(readerSage.GetOrdinal("FA_CodeFamille")) ? null : (string)readerSage["FA_CodeFamille"],
                                    FA_Intitule = readerSage.IsDBNull(readerSage.GetOrdinal("FA_Intitule")) ? null : (string)readerSage["FA_Intitule"],
                                    F_ARTENUMREF_SagId = readerSage.IsDBNull(readerSage.GetOrdinal("F_ARTENUMREF_SagId")) ? default(int?) : (int)readerSage["F_ARTENUMREF_SagId"],
                                    F_CONDITION_SagId = Global.GetConfig().ArticleImportConditionnementActif
                                            ? readerSage.IsDBNull(readerSage.GetOrdinal("F_CONDITION_SagId"))
                                                ? default(int?)
                                                : (int)readerSage["F_CONDITION_SagId"]
                                            : default(int?),
                                    Gamme1 = readerSage.IsDBNull(readerSage.GetOrdinal("Gamme1")) ? null : (string)readerSage["Gamme1"],
                                    Gamme2 = readerSage.IsDBNull(readerSage.GetOrdinal("Gamme2")) ? null : (string)readerSage["Gamme2"],
                                    TA_Code1 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code1")) ? null : (string)readerSage["TA_Code1"],
                                    TA_Code2 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code2")) ? null : (string)readerSage["TA_Code2"],
                                    TA_Code3 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_Code3")) ? null : (string)readerSage["TA_Code3"],
                                    TA_CodeFamille1 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille1")) ? null : (string)readerSage["TA_CodeFamille1"],
                                    TA_CodeFamille2 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille2")) ? null : (string)readerSage["TA_CodeFamille2"],
                                    TA_CodeFamille3 = readerSage.IsDBNull(readerSage.GetOrdinal("TA_CodeFamille3")) ? null : (string)readerSage["TA_CodeFamille3"],
                                    TypeConditionnement = Global.GetConfig().ArticleImportConditionnementActif ? (readerSage.IsDBNull(readerSage.GetOrdinal("TypeConditionnement")) ? null : (string)readerSage["TypeConditionnement"]) : null
                                });
                        }
                    }
                }
                // Reached only when the query and every row read have succeeded.
                return list;
            }
            catch (Exception ex)
            {
                // ex.ToString includes the message and the stack trace.
                Core.Log.WriteLog(ex.ToString(), false);
                // Null here, rather than an empty list, signals a failure that has already been
                // logged.
                return null;
            }
        }

        /// <summary>
        /// Reads one configured column of one article and returns it as a decimal, or null.
        /// </summary>
        public static decimal? ReadArticleInformationLibreNumerique(string InformationLibre, string AR_Ref)
        {
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                // TOP 1 keeps a single row even if several articles share the reference.
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 " + ColumnName(InformationLibre) + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE AR_Ref = @AR_Ref", sqlConnSage);
                command.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? "");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    if (readerSage.Read())
                    {
                        // The ordinal is looked up by the plain name, because a bracketed column
                        // in the select list still comes back under that name.
                        int ordinal = readerSage.GetOrdinal(InformationLibre);
                        // Past the null test, Convert.ToDecimal accepts any boxed numeric. A
                        // double beyond decimal's range throws OverflowException. A string column
                        // is parsed instead, and text that is not a number throws FormatException.
                        if (readerSage.IsDBNull(ordinal))
                        {
                            return null;
                        }

                        // Type-agnostic : convertit tout numérique SQL (smallint, int, numeric, decimal…) en decimal
                        return Convert.ToDecimal(readerSage.GetValue(ordinal));
                    }
                }
            }
            // This is reached when no article has this reference. A null column also returns null,
            // so callers cannot tell the two cases apart.
            return null;
        }

        /// <summary>
        /// Returns a smallint column of one article as short?, or null when the column is null or
        /// no article has the reference.
        /// </summary>
        public static short? ReadArticleInformationLibreByte(string InformationLibre, string AR_Ref)
        {
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 " + ColumnName(InformationLibre) + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE AR_Ref = @AR_Ref", sqlConnSage);
                command.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? "");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    if (readerSage.Read())
                    {
                        // The unboxing cast to short succeeds only for a smallint column; any
                        // other stored type throws InvalidCastException.
                        short? number = readerSage.IsDBNull(readerSage.GetOrdinal(InformationLibre)) ? default(short?) : (short)readerSage[InformationLibre];
                        return number;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns a date column of one article, or null when the column is null or the reference
        /// is unknown.
        /// </summary>
        public static DateTime? ReadArticleInformationLibreDate(string InformationLibre, string AR_Ref)
        {
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT TOP 1 " + ColumnName(InformationLibre) + " FROM " + Global.prefixtableSage + "F_ARTICLE WHERE AR_Ref = @AR_Ref", sqlConnSage);
                command.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? "");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    if (readerSage.Read())
                    {
                        // The cast needs a column that SqlClient returns as DateTime; any other
                        // type throws InvalidCastException.
                        DateTime? number = readerSage.IsDBNull(readerSage.GetOrdinal(InformationLibre)) ? default(DateTime?) : (DateTime)readerSage[InformationLibre];
                        return number;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns articles built by Construct from the FA.* columns of the outer-joined query,
        /// ordered by reference.
        /// </summary>
        public static List<F_ARTICLE> ListCatCompta(int CP_Champ, short CP_Type, string CP_ComptaCPT_Taxe1)
        {
            List<F_ARTICLE> list = new List<F_ARTICLE>();

            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                // FA.* supplies all the FIELDS columns that Construct reads by name, and DISTINCT
                // collapses rows repeated by the outer joins. CP_Champ and CP_Type are numbers
                // written into the SQL, while the account code goes through a parameter.
                SqlCommand command = Global.CreateCommandWithTimeout("SELECT DISTINCT FA.* FROM " + Global.prefixtableSage + "F_ARTICLE FA " +
                    " LEFT OUTER JOIN " + Global.prefixtableSage + "F_ARTCOMPTA FAC ON FAC.AR_Ref = FA.AR_Ref" +
                    $" AND FAC.ACP_Champ = {CP_Champ} AND FAC.ACP_Type = {CP_Type} AND FAC.ACP_ComptaCPT_Taxe1 = @CP_ComptaCPT_Taxe1" +
                    " LEFT OUTER JOIN " + Global.prefixtableSage + "F_FAMILLE FAM ON FAM.FA_CodeFamille = FA.FA_CodeFamille" +
                    " LEFT OUTER JOIN " + Global.prefixtableSage + "F_FAMCOMPTA FAMC ON FAMC.FA_CodeFamille = FAM.FA_CodeFamille" +
                    $" AND FAMC.FCP_Champ = {CP_Champ} AND FAMC.FCP_Type = {CP_Type} AND FAMC.FCP_ComptaCPT_Taxe1 = @CP_ComptaCPT_Taxe1" +
                    " WHERE AR_SuiviStock = 0 ORDER BY AR_Ref", sqlConnSage);
                // The same parameter value is tested in both joins, against ACP_ComptaCPT_Taxe1
                // and against FCP_ComptaCPT_Taxe1.
                command.Parameters.AddWithValue("@CP_ComptaCPT_Taxe1", CP_ComptaCPT_Taxe1 ?? "");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        list.Add(Construct(readerSage));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the earliest delivery date among the matching document lines for one reference,
        /// taking the header date where the line date is unset.
        /// </summary>
        public static DateTime? GetDateTimePrevFournisseur(string AR_Ref)
        {
            // Stays null unless the query returns a row. With a single AR_Ref in the WHERE, GROUP
            // BY DL.AR_Ref gives at most one row.
            DateTime? result = null;

            // '1753-01-01' is the lowest value SQL datetime holds. A line date at or below it is
            // treated as unset and the document header's date is used instead. MIN keeps the
            // earliest resulting date across all matching lines.
            string query = "SELECT MIN((CASE WHEN DL.Do_DateLivr > '1753-01-01' THEN DL.Do_DateLivr ELSE DO.Do_DateLivr END)) AS prevision\r\n" +
                                "                                FROM " + Global.prefixtableSage + "F_DOCLIGNE DL\r\n" +
                                "                                INNER JOIN " + Global.prefixtableSage + "F_DOCENTETE DO ON DL.DO_Piece = DO.DO_Piece\r\n" +
                                "                                WHERE DO.Do_Type = 12\r\n" +
                                "                                AND DL.AR_Ref = @AR_Ref \r\n" +
                                "                                GROUP BY DL.AR_Ref";

            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                SqlCommand command = Global.CreateCommandWithTimeout(query, sqlConnSage);
                command.Parameters.AddWithValue("@AR_Ref", AR_Ref ?? "");

                using (command)
                using (var readerSage = command.ExecuteReader())
                {
                    if (readerSage.Read())
                    {
                        // When no line matches, no row comes back and the result stays null. When
                        // a row comes back but all its dates are null, the result is
                        // DateTime.MinValue. Callers see these as two different cases.
                        result = readerSage.IsDBNull(readerSage.GetOrdinal("prevision")) ? new DateTime?(DateTime.MinValue) : (DateTime)readerSage["prevision"];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the cached DATA_TYPE of an F_ARTICLE column, or "" when the name is empty or not
        /// found.
        /// </summary>
        public static string ReadTypeColumnF_ARTICLE(string field)
        {
            // A null or empty field name returns "" before the lock is taken, so it never triggers
            // a reload.
            if (string.IsNullOrEmpty(field)) return "";

            // Sur un champ absent du cache, le dictionnaire des types n'est relu
            // que si le dernier chargement date de plus de 60 s.
            lock (columnTypesCacheLock)
            {
                // A hit returns at once without checking the age, so a cached type is refreshed
                // only after a later miss falls outside the 60-second window.
                if (columnTypesCache != null && columnTypesCache.TryGetValue(field, out var cached))
                    return cached;

                // A cache miss reloads the whole column list only when nothing has been loaded yet
                // or the last load is more than 60 seconds old. With a load at t=0, a miss at t=30
                // returns "" without any query, and a miss at t=61 reloads and then looks the name
                // up again.
                if (columnTypesCache == null || (DateTime.UtcNow - columnTypesCacheLoadedAt).TotalSeconds > 60)
                {
                    // Keys are compared ignoring case, so a configured field name need not match
                    // the column's casing. The database read runs inside the lock, so concurrent
                    // callers wait for one load instead of each loading the list.
                    columnTypesCache = new Dictionary<string, string>(ReadAllColumnTypesF_ARTICLE(), StringComparer.OrdinalIgnoreCase);
                    // Set only after the new map is in place. If ReadAllColumnTypesF_ARTICLE
                    // throws, neither field changes, and the exception leaves the lock and reaches
                    // the caller. In the ReadAllInfoLibre readers that caller is their catch
                    // block.
                    columnTypesCacheLoadedAt = DateTime.UtcNow;

                    if (columnTypesCache.TryGetValue(field, out var refreshed))
                        return refreshed;
                }
            }

            // This is reached for a name the table does not have, and for any miss inside the
            // 60-second window. Every type test in the callers then fails and the field is
            // skipped.
            return "";
        }

        /// <summary>
        /// Lit en une requête le type DATA_TYPE de toutes les colonnes de F_ARTICLE (nom de colonne du champ en clé).
        /// </summary>
        public static Dictionary<string, string> ReadAllColumnTypesF_ARTICLE()
        {
            // A plain, case-sensitive map. ReadTypeColumnF_ARTICLE copies it into a
            // case-insensitive one.
            var result = new Dictionary<string, string>();
            // The table prefix is part of the name matched in TABLE_NAME.
            string query = @"
            SELECT COLUMN_NAME, DATA_TYPE 
            FROM INFORMATION_SCHEMA.COLUMNS 
            WHERE TABLE_NAME = '" + Global.prefixtableSage + "F_ARTICLE'";

            // Opens its own connection. A reload from ReadTypeColumnF_ARTICLE therefore costs one
            // extra connection while the lock is held.
            using (var sqlConnSage = new SqlConnection(ZALTALOR.Properties.Settings.Default.SAGEConnectionString))
            {
                sqlConnSage.Open();
                using (var command = Global.CreateCommandWithTimeout(query, sqlConnSage))
                using (var readerSage = command.ExecuteReader())
                {
                    while (readerSage.Read())
                    {
                        string columnName = (string)readerSage["COLUMN_NAME"];
                        string dataType = (string)readerSage["DATA_TYPE"];
                        // Indexing rather than Add means a repeated column name keeps the last
                        // type read instead of throwing.
                        result[columnName] = dataType;
                    }
                }
            }
            // Empty when no table matches the name. Every later lookup then misses and returns "".
            return result;
        }

        /// <summary>
        /// AR_Ref and cbMarq are cast without a null check, so a row missing either of them throws.
        /// A null cbModification becomes DateTime.MinValue. The reader must expose every column in
        /// FIELDS, and extra columns are ignored.
        /// </summary>
        public static F_ARTICLE Construct(SqlDataReader reader)
        {
            // A new instance starts with _exist false, and assigning the auto-properties raises no
            // notification.
            F_ARTICLE f_ARTICLE = new F_ARTICLE();
            f_ARTICLE.AR_Ref = (string)reader["AR_Ref"];
            f_ARTICLE.AR_Design = reader.IsDBNull(reader.GetOrdinal("AR_Design")) ? null : (string)reader["AR_Design"];
            f_ARTICLE.FA_CodeFamille = reader.IsDBNull(reader.GetOrdinal("FA_CodeFamille")) ? null : (string)reader["FA_CodeFamille"];
            f_ARTICLE.AR_Substitut = reader.IsDBNull(reader.GetOrdinal("AR_Substitut")) ? null : (string)reader["AR_Substitut"];
            f_ARTICLE.AR_Garantie = reader.IsDBNull(reader.GetOrdinal("AR_Garantie")) ? default(short?) : (short)reader["AR_Garantie"];
            f_ARTICLE.AR_UnitePoids = reader.IsDBNull(reader.GetOrdinal("AR_UnitePoids")) ? default(short?) : (short)reader["AR_UnitePoids"];
            f_ARTICLE.AR_PoidsNet = reader.IsDBNull(reader.GetOrdinal("AR_PoidsNet")) ? default(decimal?) : (decimal)reader["AR_PoidsNet"];
            f_ARTICLE.AR_PoidsBrut = reader.IsDBNull(reader.GetOrdinal("AR_PoidsBrut")) ? default(decimal?) : (decimal)reader["AR_PoidsBrut"];
            f_ARTICLE.AR_UniteVen = reader.IsDBNull(reader.GetOrdinal("AR_UniteVen")) ? default(short?) : (short)reader["AR_UniteVen"];
            f_ARTICLE.AR_PrixAch = reader.IsDBNull(reader.GetOrdinal("AR_PrixAch")) ? default(decimal?) : (decimal)reader["AR_PrixAch"];
            f_ARTICLE.AR_Coef = reader.IsDBNull(reader.GetOrdinal("AR_Coef")) ? default(decimal?) : (decimal)reader["AR_Coef"];
            f_ARTICLE.AR_PrixVen = reader.IsDBNull(reader.GetOrdinal("AR_PrixVen")) ? default(decimal?) : (decimal)reader["AR_PrixVen"];
            // AR_PrixTTC is unboxed as short, unlike the decimal prices around it, so its column
            // must be smallint.
            f_ARTICLE.AR_PrixTTC = reader.IsDBNull(reader.GetOrdinal("AR_PrixTTC")) ? default(short?) : (short)reader["AR_PrixTTC"];
            f_ARTICLE.AR_Gamme1 = reader.IsDBNull(reader.GetOrdinal("AR_Gamme1")) ? default(short?) : (short)reader["AR_Gamme1"];
            f_ARTICLE.AR_Gamme2 = reader.IsDBNull(reader.GetOrdinal("AR_Gamme2")) ? default(short?) : (short)reader["AR_Gamme2"];
            f_ARTICLE.AR_SuiviStock = reader.IsDBNull(reader.GetOrdinal("AR_SuiviStock")) ? default(short?) : (short)reader["AR_SuiviStock"];
            f_ARTICLE.AR_Nomencl = reader.IsDBNull(reader.GetOrdinal("AR_Nomencl")) ? default(short?) : (short)reader["AR_Nomencl"];
            f_ARTICLE.AR_Stat01 = reader.IsDBNull(reader.GetOrdinal("AR_Stat01")) ? null : (string)reader["AR_Stat01"];
            f_ARTICLE.AR_Stat02 = reader.IsDBNull(reader.GetOrdinal("AR_Stat02")) ? null : (string)reader["AR_Stat02"];
            f_ARTICLE.AR_Stat03 = reader.IsDBNull(reader.GetOrdinal("AR_Stat03")) ? null : (string)reader["AR_Stat03"];
            f_ARTICLE.AR_Stat04 = reader.IsDBNull(reader.GetOrdinal("AR_Stat04")) ? null : (string)reader["AR_Stat04"];
            f_ARTICLE.AR_Stat05 = reader.IsDBNull(reader.GetOrdinal("AR_Stat05")) ? null : (string)reader["AR_Stat05"];
            f_ARTICLE.AR_Langue1 = reader.IsDBNull(reader.GetOrdinal("AR_Langue1")) ? null : (string)reader["AR_Langue1"];
            f_ARTICLE.AR_Langue2 = reader.IsDBNull(reader.GetOrdinal("AR_Langue2")) ? null : (string)reader["AR_Langue2"];
            f_ARTICLE.AR_NotImp = reader.IsDBNull(reader.GetOrdinal("AR_NotImp")) ? default(short?) : (short)reader["AR_NotImp"];
            f_ARTICLE.AR_Sommeil = reader.IsDBNull(reader.GetOrdinal("AR_Sommeil")) ? default(short?) : (short)reader["AR_Sommeil"];
            f_ARTICLE.AR_CodeBarre = reader.IsDBNull(reader.GetOrdinal("AR_CodeBarre")) ? null : (string)reader["AR_CodeBarre"];
            f_ARTICLE.AR_Pays = reader.IsDBNull(reader.GetOrdinal("AR_Pays")) ? null : (string)reader["AR_Pays"];
            f_ARTICLE.AR_Condition = reader.IsDBNull(reader.GetOrdinal("AR_Condition")) ? default(short?) : (short)reader["AR_Condition"];
            f_ARTICLE.AR_Contremarque = reader.IsDBNull(reader.GetOrdinal("AR_Contremarque")) ? default(short?) : (short)reader["AR_Contremarque"];
            f_ARTICLE.AR_Publie = reader.IsDBNull(reader.GetOrdinal("AR_Publie")) ? default(short?) : (short)reader["AR_Publie"];
            f_ARTICLE.CL_No1 = reader.IsDBNull(reader.GetOrdinal("CL_No1")) ? default(int?) : (int)reader["CL_No1"];
            f_ARTICLE.CL_No2 = reader.IsDBNull(reader.GetOrdinal("CL_No2")) ? default(int?) : (int)reader["CL_No2"];
            f_ARTICLE.CL_No3 = reader.IsDBNull(reader.GetOrdinal("CL_No3")) ? default(int?) : (int)reader["CL_No3"];
            f_ARTICLE.CL_No4 = reader.IsDBNull(reader.GetOrdinal("CL_No4")) ? default(int?) : (int)reader["CL_No4"];
            f_ARTICLE.AR_Type = reader.IsDBNull(reader.GetOrdinal("AR_Type")) ? default(short?) : (short)reader["AR_Type"];
            f_ARTICLE.cbModification = reader.IsDBNull(reader.GetOrdinal("cbModification")) ? DateTime.MinValue : (DateTime)reader["cbModification"];
            f_ARTICLE.cbMarq = (int)reader["cbMarq"];

            return f_ARTICLE;
        }

        /// <summary>
        /// Queries the local store on every read. When the answer flips, PropertyChangedExist
        /// fires, not PropertyChanged.
        /// </summary>
        public bool Exist
        {
            get
            {
                // Each read of Exist makes one lookup in the local store through
                // Local.Article.ReadSag_Id.
                bool exist = Local.Article.ReadSag_Id(cbMarq) != null;
                // On a new instance _exist is false. A first read that returns false raises
                // nothing, while a first read that returns true flips the field and raises the
                // event once.
                if (exist != _exist)
                {
                    _exist = exist;
                    OnPropertyChanged("Exist");
                }
                return _exist;
            }
        }
        /// <summary>
        /// Looks up Local.CompositionArticle.ReadSage by cbMarq instead. It writes the same _exist
        /// field and raises the event under the name "Exist", not "ExistComposition".
        /// </summary>
        public bool ExistComposition
        {
            get
            {
                bool exist = Local.CompositionArticle.ReadSage(cbMarq) != null;
                if (exist != _exist)
                {
                    _exist = exist;
                    OnPropertyChanged("Exist");
                }
                return _exist;
            }
        }
        /// <summary>
        /// Handlers here receive the name "Exist" from both getters.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChangedExist;
        /// <summary>
        /// Raises only PropertyChangedExist, not PropertyChanged, whatever name is passed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChangedExist != null)
            {
                PropertyChangedExist(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The ?. turns a null result from P_UNITE.ReadUnite into a null string instead of
        /// throwing.
        /// </summary>
        public string UniteVenteString
        {
            // A null AR_UniteVen is looked up as 0.
            get { return P_UNITE.ReadUnite(AR_UniteVen.GetValueOrDefault())?.U_Intitule; }
        }

        /// <summary>
        /// A null AR_Design concatenates as empty, so reference A100 with no designation gives
        /// "A100 " with a trailing space.
        /// </summary>
        public override string ToString()
        {
            return AR_Ref + " " + AR_Design;
        }
    }
}
