/*
 * Reads and updates document-line rows of the F_DOCLIGNE table. Each query opens and disposes its
 * own connection from Settings.Default.SAGEConnectionString, builds its command through
 * Global.CreateCommandWithTimeout and turns rows into objects with Construct, which expects every
 * column named in FIELDS. Single lookups return the first matching line or null.
 * GetDoPiecesFromOrigins resolves many origin references at once: first by DL_PieceDE or
 * DL_PieceBC through chunked IN queries, then by DO_Piece and type for those still unmatched.
 * Other methods list a piece's lines or referenced pieces, trace a piece back to its origin
 * reference, write a field on a piece's lines and check whether a column exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Controls;
using ZALTALOR.Core;
using ZALTALOR.Properties;


namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// One row of F_DOCLIGNE limited to the columns in FIELDS; nullable properties receive null
    /// when Construct meets DBNull, while DO_Type and DO_Domaine fall back to 0.
    /// </summary>
    public class F_DOCLIGNE
    {
        public short DO_Type { get; set; }
        public short DO_Domaine { get; set; }
        /// <summary>
        /// Construct casts this column without a null check, so a NULL DO_Piece in the database
        /// makes Construct throw.
        /// </summary>
        public string DO_Piece { get; set; }
        public string DL_PieceBC { get; set; }
        public string DL_PieceBL { get; set; }
        public DateTime? DL_DateBC { get; set; }
        public string DO_Ref { get; set; }
        public string AR_Ref { get; set; }
        public string DL_Design { get; set; }
        public decimal? DL_Qte { get; set; }
        public decimal? DL_PrixUnitaire { get; set; }
        public decimal? DL_MontantTTC { get; set; }
        public int? AG_No1 { get; set; }
        public int? AG_No2 { get; set; }
        public decimal? DL_PUTTC { get; set; }
        public string DL_PiecePL { get; set; }
        /// <summary>
        /// GetDoPieceFromOrigin searches this column for type 0 origins, and GetOriginFromDoPiece
        /// prefers it over DL_PieceBC.
        /// </summary>
        public string DL_PieceDE { get; set; }
        /// <summary>
        /// Column list shared by every SELECT whose rows go through Construct. Construct reads each
        /// of these names, so a property added to the class must be added here and in Construct
        /// together; a name dropped from here makes GetOrdinal throw.
        /// </summary>
        public static string FIELDS =
    "DO_Domaine, DO_Type, DO_Piece, DL_PieceBC, DL_PieceBL, DL_DateBC, DO_Ref, AR_Ref, DL_Design, DL_Qte, DL_PrixUnitaire, DL_MontantTTC, AG_No1, AG_No2, DL_PUTTC, DL_PiecePL, DL_PieceDE";

        /// <summary>
        /// Values per IN list in FillByColumn, so one command binds at most 500 parameters, well
        /// under SQL Server's limit of 2100 per request.
        /// </summary>
        private const int BatchChunkSize = 500;

        /// <summary>
        /// Returns the first line whose DO_Piece and Do_Type both match, or null when none does;
        /// unlike GetDoPieceFromOrigin, connection or SQL errors reach the caller.
        /// </summary>
        public static F_DOCLIGNE GetDoPiece(string PieceOrigin, int? TypeOrigin)
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout($"SELECT TOP 1 {FIELDS} FROM {Global.prefixtableSage}" +
                    $"F_DOCLIGNE WHERE DO_Piece = @piece AND Do_Type = @type ORDER BY Do_Type DESC", cn, 60))
                {
                    // A null piece is sent as an empty string rather than DBNull, so the query
                    // still runs and matches only lines whose DO_Piece is empty.
                    cmd.Parameters.Add("@piece", SqlDbType.VarChar, 13).Value = PieceOrigin ?? string.Empty;
                    cmd.Parameters.Add("@type", SqlDbType.Int).Value = TypeOrigin ?? (object)DBNull.Value;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            if (reader.HasRows)
                            {
                                return Construct(reader);
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds one line that records PieceOrigin as its source reference: type 0 searches
        /// DL_PieceDE, while any other type or null searches DL_PieceBC. With several matches,
        /// ORDER BY Do_Type DESC returns the line of the highest type. Exceptions are logged and
        /// swallowed, so null means either no match or a failure.
        /// </summary>
        public static F_DOCLIGNE GetDoPieceFromOrigin(string PieceOrigin, int? TypeOrigin)
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(Settings.Default.SAGEConnectionString))
                {
                    cn.Open();
                    string requete = "";
                    if (TypeOrigin.HasValue)
                    {
                        // Case 1 and the default build the same query; only 0 changes the searched
                        // column.
                        switch (TypeOrigin)
                        {
                            case 0: requete = $"SELECT TOP 1 {FIELDS} FROM {Global.prefixtableSage}F_DOCLIGNE WHERE DL_PieceDE = @piece ORDER BY Do_Type DESC"; break;
                            case 1: requete = $"SELECT TOP 1 {FIELDS} FROM {Global.prefixtableSage}F_DOCLIGNE WHERE DL_PieceBC = @piece ORDER BY Do_Type DESC"; break;
                            default: requete = $"SELECT TOP 1 {FIELDS} FROM {Global.prefixtableSage}F_DOCLIGNE WHERE DL_PieceBC = @piece ORDER BY Do_Type DESC"; break;
                        }
                    }
                    else
                    {
                        requete = $"SELECT TOP 1 {FIELDS} FROM {Global.prefixtableSage}F_DOCLIGNE WHERE DL_PieceBC = @piece ORDER BY Do_Type DESC";
                    }

                    using (SqlCommand cmd = Global.CreateCommandWithTimeout(requete, cn, 60))
                    {
                        cmd.Parameters.Add("@piece", SqlDbType.VarChar, 13).Value = PieceOrigin ?? string.Empty;
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                if (reader.HasRows)
                                {
                                    return Construct(reader);
                                }
                            }
                        }
                    }
                }
                // Reached when the reference matches no line.
                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.ToString(), false);
                return null;
            }
        }

        /// <summary>
        /// Batch form of GetDoPieceFromOrigin that adds a fallback: each origin maps to the
        /// highest-type line found through its reference column, otherwise to a line whose own
        /// DO_Piece and Do_Type equal the origin. Origins found by neither pass are absent from the
        /// result rather than mapped to null, and every query shares one connection.
        /// </summary>
        public static Dictionary<(string DoPiece, int? Type), F_DOCLIGNE> GetDoPiecesFromOrigins(IEnumerable<(string DoPiece, int? Type)> origins)
        {
            Dictionary<(string, int?), F_DOCLIGNE> results = new Dictionary<(string, int?), F_DOCLIGNE>();
            // Null or empty pieces are dropped and duplicate (piece, type) pairs are merged, so
            // each key is handled once; when nothing remains, no connection is opened.
            List<(string DoPiece, int? Type)> cleanedOrigins = origins.Where(o => !string.IsNullOrEmpty(o.DoPiece)).Distinct().ToList();
            if (cleanedOrigins.Count == 0)
            {
                return results;
            }

            using (SqlConnection cn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                cn.Open();

                // Type 0 goes to DL_PieceDE and every other type, null included, goes to
                // DL_PieceBC, as in GetDoPieceFromOrigin. A piece listed with type 0 and with
                // another type ends up in both lists.
                List<string> deLookups = cleanedOrigins.Where(o => o.Type == 0).Select(o => o.DoPiece).Distinct().ToList();
                List<string> bcLookups = cleanedOrigins.Where(o => o.Type != 0).Select(o => o.DoPiece).Distinct().ToList();

                // Keyed by the piece value alone. The DL_PieceBC pass runs second and overwrites a
                // line stored for the same value by the DL_PieceDE pass, and an origin is matched
                // by its piece whichever column produced the line.
                Dictionary<string, F_DOCLIGNE> docsByColumn = new Dictionary<string, F_DOCLIGNE>();
                if (deLookups.Count > 0)
                {
                    FillByColumn(cn, "DL_PieceDE", deLookups, docsByColumn);
                }

                if (bcLookups.Count > 0)
                {
                    FillByColumn(cn, "DL_PieceBC", bcLookups, docsByColumn);
                }

                List<(string DoPiece, int? Type)> fallbackOrigins = new List<(string, int?)>();
                foreach ((string DoPiece, int? Type) origin in cleanedOrigins)
                {
                    // Example: given origins (A, 0) and (B, 1), where only A appears in
                    // DL_PieceDE, results[(A, 0)] is filled here and (B, 1) is sent to the
                    // fallback.
                    if (docsByColumn.TryGetValue(origin.DoPiece, out F_DOCLIGNE doc))
                    {
                        results[origin] = doc;
                    }
                    else
                    {
                        fallbackOrigins.Add(origin);
                    }
                }

                if (fallbackOrigins.Count > 0)
                {
                    Dictionary<(string, int?), F_DOCLIGNE> fallbackResults = new Dictionary<(string, int?), F_DOCLIGNE>();
                    // Fallback pieces are searched as ordinary DO_Piece values with their own
                    // type, so a piece that is itself a document resolves to one of its lines.
                    FillByDoPieceAndType(cn, fallbackOrigins, fallbackResults);
                    foreach ((string DoPiece, int? Type) origin in fallbackOrigins)
                    {
                        if (fallbackResults.TryGetValue(origin, out F_DOCLIGNE doc))
                        {
                            results[origin] = doc;
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Stores, for each value, the line whose column equals it and has the highest Do_Type. It
        /// works in chunks of BatchChunkSize and adds to result without clearing it, so both passes
        /// of GetDoPiecesFromOrigins can fill one dictionary.
        /// </summary>
        private static void FillByColumn(
            SqlConnection connection,
            string column,
            List<string> values,
            Dictionary<string, F_DOCLIGNE> result)
        {
            for (int offset = 0; offset < values.Count; offset += BatchChunkSize)
            {
                // Example: 1,200 values run three queries with 500, 500 and 200 parameters.
                List<string> chunk = values.Skip(offset).Take(BatchChunkSize).ToList();
                // Names @p0 to @pN-1 restart in every chunk, which works because each chunk gets
                // its own command.
                string[] parameterNames = chunk.Select((_, i) => "@p" + i).ToArray();
                // Only the column name is spliced into the SQL text, and every value is bound as a
                // parameter. Sorting by the column and then Do_Type DESC puts each key's
                // highest-type line first, which the reader loop depends on.
                string query =
                    $"SELECT {FIELDS} FROM {Global.prefixtableSage}F_DOCLIGNE WHERE {column} IN ({string.Join(",", parameterNames)}) ORDER BY {column}, Do_Type DESC";

                using (SqlCommand cmd = Global.CreateCommandWithTimeout(query, connection, 60))
                {
                    for (int i = 0; i < chunk.Count; i++)
                    {
                        // Each value is bound as VarChar(13), like the piece parameters in the
                        // other queries.
                        cmd.Parameters.Add(parameterNames[i], SqlDbType.VarChar, 13).Value = chunk[i];
                    }

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // Holds the previous row's key. Rows arrive grouped by key, so a repeated
                        // key means a lower-type line for a key already stored; for example, rows
                        // of one key with types 6, 3 and 1 keep only the type 6 line.
                        string currentKey = null;
                        while (reader.Read())
                        {
                            string key = reader[column].ToString();
                            if (key == currentKey)
                            {
                                continue;
                            }

                            result[key] = Construct(reader);
                            currentKey = key;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads lines matching any (DO_Piece, Do_Type) pair in origins, 250 pairs per query, so
        /// each command binds 500 parameters. It keeps the first row read for each pair and never
        /// replaces an entry already in result.
        /// </summary>
        private static void FillByDoPieceAndType(
            SqlConnection connection,
            List<(string DoPiece, int? Type)> origins,
            Dictionary<(string, int?), F_DOCLIGNE> result)
        {
            for (int offset = 0; offset < origins.Count; offset += 250)
            {
                List<(string DoPiece, int? Type)> chunk = origins.Skip(offset).Take(250).ToList();
                List<string> conditions = new List<string>();
                List<SqlParameter> parameters = new List<SqlParameter>();

                for (int i = 0; i < chunk.Count; i++)
                {
                    string pieceParam = "@piece" + i;
                    string typeParam = "@type" + i;
                    // Each pair becomes one parenthesized condition, and these are joined with OR
                    // below. For two pairs: (DO_Piece = @piece0 AND Do_Type = @type0) OR (DO_Piece
                    // = @piece1 AND Do_Type = @type1).
                    conditions.Add($"(DO_Piece = {pieceParam} AND Do_Type = {typeParam})");
                    parameters.Add(new SqlParameter(pieceParam, SqlDbType.VarChar, 13) { Value = chunk[i].DoPiece });
                    // The type is bound as smallint, and a null type is sent as DBNull.
                    parameters.Add(new SqlParameter(typeParam, SqlDbType.SmallInt) { Value = chunk[i].Type ?? (object)DBNull.Value });
                }

                string query =
                    $"SELECT {FIELDS} FROM {Global.prefixtableSage}F_DOCLIGNE WHERE {string.Join(" OR ", conditions)} ORDER BY DO_Piece, Do_Type DESC";

                using (SqlCommand cmd = Global.CreateCommandWithTimeout(query, connection, 60))
                {
                    cmd.Parameters.AddRange(parameters.ToArray());
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            F_DOCLIGNE doc = Construct(reader);
                            (string DoPiece, int? Type) key = (doc.DO_Piece, doc.DO_Type);
                            // The key is built from the row itself, with the short DO_Type widened
                            // to int?, so it equals the origin tuple that asked for it; later rows
                            // for the same pair are ignored.
                            if (!result.ContainsKey(key))
                            {
                                result[key] = doc;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Traces a piece back to its origin reference. It returns a non-empty DL_PieceDE with type
        /// 0, otherwise a non-empty DL_PieceBC with type 1, otherwise the piece itself with its own
        /// DO_Type. When the piece has no lines, it returns an empty string with Type set to 1.
        /// </summary>
        public static string GetOriginFromDoPiece(string DoPiece, out int Type)
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                // NULL <> '' is not true, so a NULL reference falls through to the next WHEN like
                // an empty one. Sorting both references DESC puts lines with a filled DL_PieceDE
                // first, then lines with a filled DL_PieceBC, because NULLs and empty strings sort
                // lowest. The CASTs keep the Type column smallint so GetInt16 can read it.
                using (SqlCommand cmd = Global.CreateCommandWithTimeout(
                    "SELECT CASE WHEN DL_PieceDE <> '' THEN DL_PieceDE WHEN DL_PieceBC <> '' THEN DL_PieceBC ELSE DO_Piece END AS Result, " +
                    "CASE WHEN DL_PieceDE <> '' THEN CAST(0 AS smallint) WHEN DL_PieceBC <> '' THEN CAST(1 AS smallint) ELSE DO_Type END AS [Type] " +
                    "FROM " + Global.prefixtableSage + "F_DOCLIGNE WHERE DO_Piece = @piece ORDER BY DL_PieceDE DESC, DL_PieceBC DESC, DO_Piece", cn, 60))
                {
                    cmd.Parameters.Add("@piece", SqlDbType.VarChar, 13).Value = DoPiece ?? string.Empty;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // The body returns on the first row, so at most one row is consumed.
                        while (reader.Read())
                        {
                            Type = reader.GetInt16(1);
                            return reader.GetString(0);
                        }
                    }
                }
            }
            // Reached only when the piece has no lines.
            Type = 1;
            return "";
        }

        /// <summary>
        /// Lists the lines of one piece within the given domain and type that have DL_Valorise = 1;
        /// the list is empty when none match.
        /// </summary>
        public static List<F_DOCLIGNE> ListDomaineTypePieceValorise(short DO_Domaine, short DO_Type, string DO_Piece)
        {
            List<F_DOCLIGNE> liste = new List<F_DOCLIGNE>();
            // The domain and type are shorts spliced into the text as numbers, and only the piece
            // is a parameter.
            String requete = $"SELECT {FIELDS} FROM {Global.prefixtableSage}" +
                             $"F_DOCLIGNE WHERE DO_Domaine = {DO_Domaine} AND DO_Type = {DO_Type} AND DL_Valorise = 1 AND DO_Piece = @piece";
            using (SqlConnection cn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                cn.Open(); using (SqlCommand cmd = Global.CreateCommandWithTimeout(requete, cn, 60))
                {
                    cmd.Parameters.Add("@piece", SqlDbType.VarChar, 13).Value = DO_Piece ?? string.Empty;
                    using (SqlDataReader reader = cmd.ExecuteReader()) { while (reader.Read()) { liste.Add(Construct(reader)); } }
                }
            }
            return liste;
        }
        /// <summary>
        /// Returns every line of the piece whatever its domain or type, in the order the server
        /// sends them.
        /// </summary>
        public static List<F_DOCLIGNE> DocumentLines(string DO_Piece)
        {
            List<F_DOCLIGNE> liste = new List<F_DOCLIGNE>();
            String requete = $"SELECT {FIELDS} FROM {Global.prefixtableSage}F_DOCLIGNE WHERE DO_Piece = @piece";
            using (SqlConnection cn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout(requete, cn, 60))
                {
                    cmd.Parameters.Add("@piece", SqlDbType.VarChar, 13).Value = DO_Piece ?? string.Empty;
                    using (SqlDataReader reader = cmd.ExecuteReader()) { while (reader.Read()) { liste.Add(Construct(reader)); } }
                }
            }
            return liste;
        }

        /// <summary>
        /// Collects the distinct non-empty references that a piece's lines carry in DL_PieceDE,
        /// DL_PieceBC, DL_PiecePL and DL_PieceBL. UNION also removes duplicates across the four
        /// columns, so a reference found in two of them appears once. No ORDER BY is given, so the
        /// list order is not fixed.
        /// </summary>
        public static List<string> ListPastDocuments(string DO_Piece)
        {
            List<string> liste = new List<string>();
            String requete =
              $"SELECT DISTINCT DL_PIECEDE AS 'Reference' FROM {Global.prefixtableSage}F_DOCLIGNE WHERE DO_Piece = @piece AND DL_PIECEDE IS NOT NULL AND DL_PIECEDE != '' " +
              $"UNION SELECT DISTINCT DL_PIECEBC AS 'Reference' FROM {Global.prefixtableSage}F_DOCLIGNE WHERE DO_Piece = @piece AND DL_PIECEBC IS NOT NULL AND DL_PIECEBC != '' " +
              $"UNION SELECT DISTINCT DL_PIECEPL AS 'Reference' FROM {Global.prefixtableSage}F_DOCLIGNE WHERE DO_Piece = @piece AND DL_PIECEPL IS NOT NULL AND DL_PIECEPL != '' " +
              $"UNION SELECT DISTINCT DL_PIECEBL AS 'Reference' FROM {Global.prefixtableSage}F_DOCLIGNE WHERE DO_Piece = @piece AND DL_PIECEBL IS NOT NULL AND DL_PIECEBL != ''";

            using (SqlConnection cn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout(requete, cn, 60))
                {
                    cmd.Parameters.Add("@piece", SqlDbType.VarChar, 13).Value = DO_Piece ?? string.Empty;
                    using (SqlDataReader reader = cmd.ExecuteReader()) { while (reader.Read()) { liste.Add(reader["Reference"].ToString()); } }
                }
            }
            return liste;
        }

        /// <summary>
        /// Writes value into column field of every line with this piece and type, across all
        /// domains. It does this only when cbSysLibre.ExistInformationLibre accepts field for
        /// F_DOCLIGNE; otherwise the call does nothing.
        /// </summary>
        public static void SetFieldValue(string DO_Piece, short DO_Type, string field, string value)
        {
            if (cbSysLibre.ExistInformationLibre(field, cbSysLibre.CB_FileEnum.F_DOCLIGNE))
            {
                var New = cbSysLibre.ReadInformationLibre(field, cbSysLibre.CB_FileEnum.F_DOCLIGNE);
                DateTime tempDate;
                // DateTime.TryParse follows the current culture. A value that parses as a date
                // goes through the type check below, while any other value, or a null definition,
                // is written as the raw string.
                if (DateTime.TryParse(value, out tempDate) && New != null)
                {
                    // The parsed date is bound as DateTime only when CB_Type 3 comes with a date
                    // in the smalldatetime range or CB_Type 14 with a date in the datetime range.
                    // Example: a value parsing to 2080-01-01 with CB_Type 3 is past 2079-06-06, so
                    // the original string is written instead.
                    if ((New.CB_Type == 3 && IsValidSqlSmallDateTime(tempDate)) || (New.CB_Type == 14 && IsValidSqlDateTime(tempDate)))
                    {
                        using (SqlConnection cn = new SqlConnection(Settings.Default.SAGEConnectionString))
                        {
                            cn.Open();
                            // The column name comes from the caller and is spliced into the UPDATE
                            // along with the numeric type; the piece and value are parameters.
                            using (SqlCommand cmd = Global.CreateCommandWithTimeout("UPDATE " + Global.prefixtableSage +
                                $"F_DOCLIGNE SET {field} = @value WHERE DO_Piece = @piece AND DO_Type = {DO_Type}", cn, 60))
                            {
                                cmd.Parameters.Add("@value", SqlDbType.DateTime).Value = tempDate;
                                cmd.Parameters.Add("@piece", SqlDbType.VarChar, 13).Value = DO_Piece ?? string.Empty;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    else
                    {
                        using (SqlConnection cn = new SqlConnection(Settings.Default.SAGEConnectionString))
                        {
                            cn.Open();
                            using (SqlCommand cmd = Global.CreateCommandWithTimeout("UPDATE " + Global.prefixtableSage +
                                $"F_DOCLIGNE SET {field} = @value WHERE DO_Piece = @piece AND DO_Type = {DO_Type}", cn, 60))
                            {
                                // AddWithValue infers a string parameter type, so the server
                                // converts the text to the column's type when the UPDATE runs, and
                                // a failed conversion raises a SqlException.
                                cmd.Parameters.AddWithValue("@value", value ?? string.Empty);
                                cmd.Parameters.Add("@piece", SqlDbType.VarChar, 13).Value = DO_Piece ?? string.Empty;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
                else
                {
                    using (SqlConnection cn = new SqlConnection(Settings.Default.SAGEConnectionString))
                    {
                        cn.Open();
                        using (SqlCommand cmd = Global.CreateCommandWithTimeout("UPDATE " + Global.prefixtableSage +
                            $"F_DOCLIGNE SET {field} = @value WHERE DO_Piece = @piece AND DO_Type = {DO_Type}", cn, 60))
                        {
                            cmd.Parameters.AddWithValue("@value", value ?? string.Empty);
                            cmd.Parameters.Add("@piece", SqlDbType.VarChar, 13).Value = DO_Piece ?? string.Empty;
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when any user table named exactly F_DOCLIGNE, in any schema and without
        /// Global.prefixtableSage, has a column with this name. It reads the catalog views rather
        /// than the table's data.
        /// </summary>
        public static bool ExistColumn(string column)
        {
            using (SqlConnection cn = new SqlConnection(Settings.Default.SAGEConnectionString))
            {
                cn.Open();
                using (SqlCommand cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 * FROM sys.all_objects INNER JOIN sys.all_columns ON all_objects.object_id = all_columns.object_id " +
                    "WHERE all_objects.type = 'U' AND all_objects.name = 'F_DOCLIGNE' AND all_columns.name = @column", cn, 60))
                {
                    cmd.Parameters.AddWithValue("@column", column ?? string.Empty);
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    { if (reader.Read()) { return true; } }
                }
            }
            return false;
        }

        /// <summary>
        /// Bounds of SQL Server datetime: 1753-01-01 through 9999-12-31 23:59:59.997.
        /// </summary>
        private static bool IsValidSqlDateTime(DateTime dt)
        {
            DateTime minDate = new DateTime(1753, 1, 1, 0, 0, 0);
            DateTime maxDate = new DateTime(9999, 12, 31, 23, 59, 59, 997);
            return dt >= minDate && dt <= maxDate;
        }

        /// <summary>
        /// Bounds of SQL Server smalldatetime: 1900-01-01 through 2079-06-06 23:59. A time after
        /// 23:59:00 on that last day falls outside.
        /// </summary>
        private static bool IsValidSqlSmallDateTime(DateTime dt)
        {
            DateTime minDate = new DateTime(1900, 1, 1, 0, 0, 0);
            DateTime maxDate = new DateTime(2079, 6, 6, 23, 59, 0);
            return dt >= minDate && dt <= maxDate;
        }

        #region Constructeurs by Reader

        /// <summary>
        /// Maps the reader's current row to a new object by column name, so the SELECT must include
        /// every name in FIELDS. Each cast unboxes directly, so the CLR type of every column must
        /// be exactly short, int, decimal, DateTime or string as cast here, or an
        /// InvalidCastException follows. DBNull becomes null, or 0 for DO_Type and DO_Domaine.
        /// </summary>
        public static F_DOCLIGNE Construct(SqlDataReader reader)
        {
            F_DOCLIGNE ItemCurrent = new F_DOCLIGNE
            {
                DO_Type = reader.IsDBNull(reader.GetOrdinal("DO_Type")) ? (short)0 : (short)reader["DO_Type"],
                DO_Domaine = reader.IsDBNull(reader.GetOrdinal("DO_Domaine")) ? (short)0 : (short)reader["DO_Domaine"],
                DO_Piece = (string)reader["DO_Piece"],
                DL_PieceBC = reader.IsDBNull(reader.GetOrdinal("DL_PieceBC")) ? null : (string)reader["DL_PieceBC"],
                DL_PieceBL = reader.IsDBNull(reader.GetOrdinal("DL_PieceBL")) ? null : (string)reader["DL_PieceBL"],
                DL_DateBC = reader.IsDBNull(reader.GetOrdinal("DL_DateBC")) ? null : (DateTime)reader["DL_DateBC"],
                DO_Ref = reader.IsDBNull(reader.GetOrdinal("DO_Ref")) ? null : (string)reader["DO_Ref"],
                AR_Ref = reader.IsDBNull(reader.GetOrdinal("AR_Ref")) ? null : (string)reader["AR_Ref"],
                DL_Design = reader.IsDBNull(reader.GetOrdinal("DL_Design")) ? null : (string)reader["DL_Design"],
                DL_MontantTTC = reader.IsDBNull(reader.GetOrdinal("DL_MontantTTC")) ? null : (decimal)reader["DL_MontantTTC"],
                DL_PrixUnitaire = reader.IsDBNull(reader.GetOrdinal("DL_PrixUnitaire")) ? null : (decimal)reader["DL_PrixUnitaire"],
                DL_Qte = reader.IsDBNull(reader.GetOrdinal("DL_Qte")) ? null : (decimal)reader["DL_Qte"],
                AG_No1 = reader.IsDBNull(reader.GetOrdinal("AG_No1")) ? null : (int)reader["AG_No1"],
                AG_No2 = reader.IsDBNull(reader.GetOrdinal("AG_No2")) ? null : (int)reader["AG_No2"],
                DL_PUTTC = reader.IsDBNull(reader.GetOrdinal("DL_PUTTC")) ? null : (decimal)reader["DL_PUTTC"],
                DL_PiecePL = reader.IsDBNull(reader.GetOrdinal("DL_PiecePL")) ? null : (string)reader["DL_PiecePL"],
                DL_PieceDE = reader.IsDBNull(reader.GetOrdinal("DL_PieceDE")) ? null : (string)reader["DL_PieceDE"]
            };
            return ItemCurrent;
        }

        #endregion

    }
}
