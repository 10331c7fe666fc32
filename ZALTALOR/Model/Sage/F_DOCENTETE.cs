/*
 * Reads and updates rows of the F_DOCENTETE table in the database named by SAGEConnectionString,
 * with Global.prefixtableSage put before the names of its F_DOCENTETE, F_DOCLIGNE, F_LIVRAISON,
 * F_ARTICLE and DocumentFiles tables. Whole rows are selected through the shared FIELDS column
 * list and turned into F_DOCENTETE objects by Construct, while the listing methods build PieceType
 * or DocPreorder objects straight from their own column sets. Each method that touches a database
 * opens its own SqlConnection for the call and disposes it before returning, so no connection or
 * row state is kept between calls. The order lookups chain Config, Order, PsOrdersRepository,
 * OrderSoucheBy and F_DOCLIGNE to find a piece and its type, then query headers in one souche and
 * retry across all souches when nothing is found. DocumentTypeToSQLValue and
 * SQLValueToDocumentType translate between the DocumentType enum and the numbers stored in
 * DO_Type.
 */
using Objets100cLib;
using ZALTALOR.Core;
using ZALTALOR.Model.Local;
using ZALTALOR.Model.Prestashop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ZALTALOR.Model.Sage
{
    /// <summary>
    /// Instances carry the FIELDS columns of one row; all loading and saving is done by static
    /// methods, and SetModeleReglement, the one instance method that writes, uses only its argument
    /// and not the instance. The properties are auto-implemented, so setting them raises neither
    /// PropertyChanging nor PropertyChanged; those events fire only when SendPropertyChanging or
    /// SendPropertyChanged is called.
    /// </summary>
    public class F_DOCENTETE : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Created once for the type and passed to every PropertyChanging raise, so raising the
        /// event allocates nothing and every handler receives the same args object.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanging with the shared args object. The null check skips the call when
        /// no handler is attached, because invoking a null delegate would throw
        /// NullReferenceException.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        /// <summary>
        /// Raises PropertyChanged with a new args object carrying propertyName; when no handler is
        /// attached nothing happens and the name is not checked against any property.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Column list shared by every query whose rows go to Construct: ListLight, ReadTypePiece,
        /// ListOriginSouche, ListOriginSouchePreorder, GetPieceByIdOrder, ListWeb,
        /// ReadTypePieceRef, ReadPiece and Read. Construct looks columns up by name, so a column
        /// removed here makes GetOrdinal throw IndexOutOfRangeException, and a column added here is
        /// only read once Construct is extended to read it. The field is a public, non-readonly
        /// static, so a change to it alters all of those queries at once.
        /// </summary>
        public static string FIELDS  = "DO_Domaine, DO_Type, DO_Piece, DO_Date, DO_Tiers, LI_No, DO_Coord01, DO_Coord02, DO_Coord03, DO_Coord04, DO_DateLivr, DO_Statut, DO_Reliquat, DO_NoWeb, DO_ValFrais, DO_TypeLigneFrais, DO_Taxe1, cbMarq, cbModification, DO_Expedit, DO_Transaction, DO_Provenance";
       
        /// <summary>
        /// Nullable because Construct maps a DBNull column to null. Several queries in this class
        /// hard-code 0 here for sales, as the comment in ListPiecesTouchedSince states.
        /// </summary>
        public short? DO_Domaine { get; set; }
        /// <summary>
        /// Holds the numeric type stored in the table, the same numbers DocumentTypeToSQLValue
        /// produces; for example 6 for DocumentTypeVenteFacture and 1 for
        /// DocumentTypeVenteCommande.
        /// </summary>
        public short? DO_Type { get; set; }
        public string DO_Piece { get; set; }
        public DateTime? DO_Date { get; set; }
        public string DO_Tiers { get; set; }
        public int? LI_No { get; set; }
        public string DO_Coord01 { get; set; }
        public string DO_Coord02 { get; set; }
        public string DO_Coord03 { get; set; }
        public string DO_Coord04 { get; set; }
        public DateTime? DO_DateLivr { get; set; }
        public short? DO_Statut { get; set; }
        public short? DO_Reliquat { get; set; }
        public decimal? DO_ValFrais { get; set; }
        public short? DO_TypeLigneFrais { get; set; }
        public decimal? DO_Taxe1 { get; set; }
        /// <summary>
        /// The only column property that is not nullable: Construct casts it straight to int with
        /// no DBNull check, so every row read must carry a value. Read and SetModeleReglement
        /// select a single row by it, and the order lookups sort on it descending.
        /// </summary>
        public int cbMarq { get; set; }
        /// <summary>
        /// Compared against thresholds by MaxModificationVente, ListPiecesTouchedSince and the
        /// optional ConfigCommandeFiltreDate filters of the order and web lookups.
        /// </summary>
        public DateTime? cbModification { get; set; }
        public short? DO_Expedit { get; set; }
        public short? DO_Transaction { get; set; }
        public short? DO_Provenance{ get; set; }

      

        /// <summary>
        /// Maps each listed DocumentType to its stored number in blocks: sales 0 to 8, purchase 10
        /// to 18, stock 20 to 27, internal 40 to 45 plus 47. The case order has no effect on the
        /// result, since each case returns directly.
        /// </summary>
        public static short DocumentTypeToSQLValue(DocumentType type)
        {
            switch (type)
            {
                case DocumentType.DocumentTypeVenteDevis:
                    return 0;

                case DocumentType.DocumentTypeVenteCommande:
                    return 1;

                case DocumentType.DocumentTypeVentePrepaLivraison:
                    return 2;

                case DocumentType.DocumentTypeVenteLivraison:
                    return 3;

                case DocumentType.DocumentTypeVenteReprise:
                    return 4;

                case DocumentType.DocumentTypeVenteAvoir:
                    return 5;

                case DocumentType.DocumentTypeVenteFacture:
                    return 6;

                case DocumentType.DocumentTypeVenteFactureCpta:
                    return 7;

                case DocumentType.DocumentTypeVenteArchive:
                    return 8;

                case DocumentType.DocumentTypeAchatCommande:
                    return 11;

                case DocumentType.DocumentTypeAchatCommandeConf:
                    return 12;

                case DocumentType.DocumentTypeAchatLivraison:
                    return 13;

                case DocumentType.DocumentTypeAchatReprise:
                    return 14;

                case DocumentType.DocumentTypeAchatAvoir:
                    return 15;

                case DocumentType.DocumentTypeAchatFacture:
                    return 16;

                case DocumentType.DocumentTypeAchatFactureCpta:
                    return 17;

                case DocumentType.DocumentTypeAchatArchive:
                    return 18;

                case DocumentType.DocumentTypeStockMouvIn:
                    return 20;

                case DocumentType.DocumentTypeStockMouvOut:
                    return 21;

                case DocumentType.DocumentTypeStockDeprec:
                    return 22;

                case DocumentType.DocumentTypeStockVirement:
                    return 23;

                case DocumentType.DocumentTypeStockPreparation:
                    return 24;

                case DocumentType.DocumentTypeStockOrdreFabrication:
                    return 25;

                case DocumentType.DocumentTypeStockFabrication:
                    return 26;

                case DocumentType.DocumentTypeStockArchive:
                    return 27;

                case DocumentType.DocumentTypeInterne1:
                    return 40;

                case DocumentType.DocumentTypeInterne2:
                    return 41;

                case DocumentType.DocumentTypeInterne3:
                    return 42;

                case DocumentType.DocumentTypeInterne4:
                    return 43;

                case DocumentType.DocumentTypeInterne5:
                    return 44;

                case DocumentType.DocumentTypeInterne6:
                    return 45;

                case DocumentType.DocumentTypeInterneArchive:
                    return 47;

                case DocumentType.DocumentTypeAchatDemande:
                    return 10;
                // Any enum value not listed above returns 0, the same number as
                // DocumentTypeVenteDevis, so the caller cannot tell an unmapped type from a quote
                // by the result alone.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Inverse of DocumentTypeToSQLValue for every number it produces except 0, which is
        /// reached through the default. Numbers outside the table, such as 9, 19 or 46, also come
        /// back as DocumentTypeVenteDevis, so a round trip of 19 through both methods yields 0.
        /// </summary>
        public static DocumentType SQLValueToDocumentType(short sqlValue)
        {
            switch (sqlValue)
            {
                case 1:
                    return DocumentType.DocumentTypeVenteCommande;

                case 2:
                    return DocumentType.DocumentTypeVentePrepaLivraison;

                case 3:
                    return DocumentType.DocumentTypeVenteLivraison;

                case 4:
                    return DocumentType.DocumentTypeVenteReprise;

                case 5:
                    return DocumentType.DocumentTypeVenteAvoir;

                case 6:
                    return DocumentType.DocumentTypeVenteFacture;

                case 7:
                    return DocumentType.DocumentTypeVenteFactureCpta;

                case 8:
                    return DocumentType.DocumentTypeVenteArchive;

                case 11:
                    return DocumentType.DocumentTypeAchatCommande;

                case 12:
                    return DocumentType.DocumentTypeAchatCommandeConf;

                case 13:
                    return DocumentType.DocumentTypeAchatLivraison;

                case 14:
                    return DocumentType.DocumentTypeAchatReprise;

                case 15:
                    return DocumentType.DocumentTypeAchatAvoir;

                case 16:
                    return DocumentType.DocumentTypeAchatFacture;

                case 17:
                    return DocumentType.DocumentTypeAchatFactureCpta;

                case 18:
                    return DocumentType.DocumentTypeAchatArchive;

                case 20:
                    return DocumentType.DocumentTypeStockMouvIn;

                case 21:
                    return DocumentType.DocumentTypeStockMouvOut;

                case 22:
                    return DocumentType.DocumentTypeStockDeprec;

                case 23:
                    return DocumentType.DocumentTypeStockVirement;

                case 24:
                    return DocumentType.DocumentTypeStockPreparation;

                case 25:
                    return DocumentType.DocumentTypeStockOrdreFabrication;

                case 26:
                    return DocumentType.DocumentTypeStockFabrication;

                case 27:
                    return DocumentType.DocumentTypeStockArchive;

                case 40:
                    return DocumentType.DocumentTypeInterne1;

                case 41:
                    return DocumentType.DocumentTypeInterne2;

                case 42:
                    return DocumentType.DocumentTypeInterne3;

                case 43:
                    return DocumentType.DocumentTypeInterne4;

                case 44:
                    return DocumentType.DocumentTypeInterne5;

                case 45:
                    return DocumentType.DocumentTypeInterne6;

                case 47:
                    return DocumentType.DocumentTypeInterneArchive;

                case 10:
                    return DocumentType.DocumentTypeAchatDemande;

                default:
                    return DocumentType.DocumentTypeVenteDevis;
            }
        }
        /// <summary>
        /// Returns full rows of one domain, optionally limited, filtered and sorted; an empty list
        /// when no row matches. The list is filled row by row from an open reader, so all rows are
        /// held in memory before the method returns.
        /// </summary>
        public static List<F_DOCENTETE> ListLight(short DO_Domaine, int top = 0, bool orderbydatedesc = false, string filtreclient = null)
        {
            List<F_DOCENTETE> List = new List<F_DOCENTETE>();

            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                // The SQL is assembled piece by piece: top 0 adds no TOP clause, a null or empty
                // filtreclient adds no client filter, and orderbydatedesc false adds no ORDER BY.
                // For example top 5, domain 0, filter C% and sorting on give SELECT TOP 5 plus
                // FIELDS, WHERE DO_Domaine = 0 AND DO_Tiers LIKE 'C%' ORDER BY DO_Date desc. The
                // filter is used as a LIKE pattern, so without wildcards it must equal the whole
                // DO_Tiers value.
                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT " + ((top != 0) ? string.Format("TOP {0}", top) : "") + " " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("F_DOCENTETE WHERE DO_Domaine = {0}", DO_Domaine) + (!string.IsNullOrEmpty(filtreclient) ? " AND DO_Tiers LIKE '" + Global.EscapeSqlString(filtreclient) + "'" : "") + " " + (orderbydatedesc ? "ORDER BY DO_Date desc" : ""), OpenConnSage))
                using (SqlDataReader Reader = Cmd.ExecuteReader())
                {
                    {
                        while (Reader.Read())
                        {
                            // Construct reads by column name, which is why the query selects
                            // FIELDS and nothing else.
                            List.Add(Construct(Reader));
                        }
                    }
                }
            }


            return List;
        }

        /// <summary>
        /// Finds one header by numeric type and piece number; the type is written into the SQL text
        /// while the piece goes through a parameter.
        /// </summary>
        public static F_DOCENTETE ReadTypePiece(short DO_Type, string DO_Piece)
        {
            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                // TOP 1 with no ORDER BY returns whichever matching row the server yields first.
                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("F_DOCENTETE WHERE DO_Type = {0} AND DO_Piece = @piece", DO_Type), OpenConnSage))
                {
                    // The null-coalescing keeps the parameter value non-null: an SqlParameter
                    // whose Value is null is treated as not supplied and the command fails, while
                    // an empty string simply matches no piece.
                    Cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DO_Piece ?? string.Empty;

                    using (SqlDataReader Reader = Cmd.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            return Construct(Reader);
                        }
                    }
                }
            }
            // Reached when no row matches; the early return above hands back the row otherwise.
            return null;
        }

        /// <summary>
        /// Returns the latest cbModification among sales headers (DO_Domaine = 0), or null when the
        /// table holds no such row or all their values are NULL.
        /// </summary>
        public static DateTime? MaxModificationVente()
        {
            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT MAX(cbModification) FROM " + Global.prefixtableSage + "F_DOCENTETE WHERE DO_Domaine = 0", OpenConnSage))
                {
                    object result = Cmd.ExecuteScalar();
                    // MAX over no rows yields a SQL NULL, which ExecuteScalar returns as
                    // DBNull.Value; both that and a null result become null here instead of
                    // reaching Convert.ToDateTime.
                    return (result != null && result != DBNull.Value ? Convert.ToDateTime(result) : null);
                }
            }
        }

        /// <summary>
        /// Retourne les numéros de pièce de vente modifiées depuis <paramref name="since"/> (DOCENTETE.cbModification),
        /// plus les pièces commande liées aux lignes des pièces modifiées — afin que la sync détecte aussi les
        /// commandes qui ont été transformées (préparées/livrées/facturées : DO_Type change C/L/FA/FC + reliquat)
        /// avec cbModification inchangé.
        /// </summary>
        public static HashSet<string> ListPiecesTouchedSince(DateTime since)
        {
            // Compares without regard to case, so pieces that differ only in letter case, such as
            // fa001 and FA001, are kept once.
            HashSet<string> pieces = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Holds only the pieces found by the first query, so the second pass asks for lines of
            // those headers alone; the BC and DE pieces it finds go into the result but are not
            // queried again, which limits the search to one level.
            List<string> touched = new List<string>();

            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                // ventes seulement (DO_Domaine = 0)
                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT DISTINCT DO_Piece FROM " + Global.prefixtableSage + "F_DOCENTETE WHERE DO_Domaine = 0 AND cbModification >= @since", OpenConnSage))
                {
                    // Typed as DateTime and compared with >=, so a header modified exactly at
                    // since is included.
                    Cmd.Parameters.Add("@since", SqlDbType.DateTime).Value = since;

                    using (SqlDataReader Reader = Cmd.ExecuteReader())
                    {
                        while (Reader.Read())
                        {
                            // Trimmed so padded values and unpadded ones end up as the same set
                            // entry; a NULL or blank piece is skipped.
                            string piece = (Reader["DO_Piece"] as string)?.Trim();

                            if (!string.IsNullOrEmpty(piece))
                            {
                                touched.Add(piece);
                                pieces.Add(piece);
                            }
                        }
                    }
                }

                // pièces commande liées : lignes qui pointent vers une pièce modifiée (BC pour remonter au BV,
                // et DE comme repli quand un document est préparé/facturé sans référencer de commande)
                for (int i = 0; i < touched.Count; i += 1000)
                {
                    List<string> chunk = touched.Skip(i).Take(1000).ToList();
                    // Builds the names @p0, @p1 and so on, restarting at @p0 for each chunk; each
                    // command has its own parameter collection, so the reuse does not clash.
                    string[] parameters = chunk.Select((v, index) => "@p" + index).ToArray();

                    using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT DISTINCT DL_PieceBC, DL_PieceDE FROM " + Global.prefixtableSage + "F_DOCLIGNE WHERE DO_Domaine = 0 AND DO_Piece IN (" + string.Join(",", parameters) + ")", OpenConnSage))
                    {
                        for (int j = 0; j < chunk.Count; j++)
                        {
                            // Declared with size 13, so a value longer than 13 characters is cut
                            // to its first 13 when sent.
                            Cmd.Parameters.Add(parameters[j], SqlDbType.VarChar, 13).Value = chunk[j];
                        }

                        using (SqlDataReader Reader = Cmd.ExecuteReader())
                        {
                            while (Reader.Read())
                            {
                                // Either column may be NULL or blank on a line; each is trimmed
                                // and added only when it still holds text, and the set drops
                                // duplicates from lines of the same piece.
                                string pieceBC = (Reader["DL_PieceBC"] as string)?.Trim();
                                string pieceDE = (Reader["DL_PieceDE"] as string)?.Trim();

                                if (!string.IsNullOrEmpty(pieceBC))
                                {
                                    pieces.Add(pieceBC);
                                }

                                if (!string.IsNullOrEmpty(pieceDE))
                                {
                                    pieces.Add(pieceDE);
                                }
                            }
                        }
                    }
                }
            }

            // The set may be empty when nothing was modified since the given time; it never
            // contains null or blank entries.
            return pieces;
        }

        /// <summary>
        /// Finds the headers tied to a shop order: reads the souche setting, the order and its
        /// carrier, locates the piece through F_DOCLIGNE, then queries that piece in the carrier's
        /// or configured souche and falls back to all souches. Returns null when the souche setting
        /// is missing or not a short, or when any exception is raised inside the try block; returns
        /// an empty list when the order has no Piece_Origin or no line matches it.
        /// </summary>
        public static List<F_DOCENTETE> ListOriginSouche(int IdOrder)
        {
            // Read before the try block, so an exception thrown by Config.ReadName is not caught
            // or logged here and reaches the caller.
            Config ConfigSouche = Config.ReadName(Global.ConfigCommandeSouche);

            try
            {
                List<F_DOCENTETE> List = new List<F_DOCENTETE>();


                // The setting must parse as a short; an empty or non-numeric value takes the else
                // branch, which logs and returns null.
                if (ConfigSouche != null && !string.IsNullOrEmpty(ConfigSouche.Con_Value) && short.TryParse(ConfigSouche.Con_Value, out var ConfigSoucheParsed))
                {

                    Order OrderPresta = Order.ReadPrestashop(IdOrder);

                    var PsOrder = new PsOrdersRepository().ReadOrder(IdOrder);

                    // An empty Piece_Origin skips the lookup and returns the empty list, which
                    // lets callers tell no origin apart from a missing souche setting or an error,
                    // both of which give null.
                    if (!string.IsNullOrEmpty(OrderPresta.Piece_Origin))
                    {

                        // A carrier-specific souche takes precedence over the configured one when
                        // ReadCarrier returns a mapping.
                        OrderSoucheBy orderSoucheByCarrier = OrderSoucheBy.ReadCarrier(PsOrder.IDCarrier);

                        // The origin-based line lookup is tried first and GetDoPiece is used only
                        // when it finds nothing; both take the same origin and type.
                        F_DOCLIGNE DoPieceExist = F_DOCLIGNE.GetDoPieceFromOrigin(OrderPresta.Piece_Origin, OrderPresta.TypeOrigin);

                        if (DoPieceExist == null)
                        {
                            DoPieceExist = F_DOCLIGNE.GetDoPiece(OrderPresta.Piece_Origin, OrderPresta.TypeOrigin);
                        }

                        if (DoPieceExist != null)
                        {
                            // Drives both extra filters below: when the line has no type, neither
                            // the DO_Type nor the date filter is added, since the date clause is
                            // built inside the same branch.
                            int? TypeDocument = DoPieceExist.DO_Type;

                            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
                            {
                                OpenConnSage.Open();
                                // DateTime.MinValue stays in place only when no date filter is
                                // configured, and in that case the threshold is never written into
                                // the SQL.
                                var CreatedThreshold = DateTime.MinValue;

                                var filterDate = Global.GetConfig().ConfigCommandeFiltreDate;

                                if (filterDate != null)
                                {
                                    CreatedThreshold = Global.GetConfig().ConfigCommandeFiltreDate.Value;
                                }

                                // The souche number is the configured or carrier value minus one,
                                // so a value of 2 filters on DO_Souche = 1. The threshold is
                                // written as yyyyMMdd, dropping its time, so a threshold at 14:30
                                // still lets through rows from earlier that day; a row passes on
                                // either cbModification or DO_Date. ORDER BY cbMarq DESC puts
                                // higher cbMarq values first in the list.
                                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("F_DOCENTETE WHERE (DO_Piece = @piece) AND DO_Souche = {0} ", orderSoucheByCarrier != null ? orderSoucheByCarrier.Ord_IdSouche - 1 : ConfigSoucheParsed - 1) +
                                                             (TypeDocument == null ? "" : string.Format(" AND DO_Type = {0}", TypeDocument) + (Global.GetConfig().ConfigCommandeFiltreDate != null ? " AND (cbModification >= '" + CreatedThreshold.ToString("yyyyMMdd") + "' OR DO_Date >= '" + CreatedThreshold.ToString("yyyyMMdd") + "')" : "")) + " ORDER BY cbMarq DESC", OpenConnSage))
                                {
                                    Cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DoPieceExist.DO_Piece ?? string.Empty;

                                    using (SqlDataReader Reader = Cmd.ExecuteReader())
                                    {
                                        while (Reader.Read())
                                        {
                                            List.Add(Construct(Reader));
                                        }
                                    }
                                }

                                // Si aucune entête trouvée dans cette souche ==> recherche dans les autres souches


                                if (List.Count == 0)
                                {


                                    // Runs only when the souche query found nothing and repeats it
                                    // without the DO_Souche condition, keeping the same type and
                                    // date filters, so matching headers from any souche are
                                    // returned in the same order.
                                    using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_DOCENTETE WHERE (DO_Piece = @piece) " +
                                                                 (TypeDocument == null ? "" : string.Format(" AND DO_Type = {0}", TypeDocument) + (Global.GetConfig().ConfigCommandeFiltreDate != null ? " AND (cbModification >= '" + CreatedThreshold.ToString("yyyyMMdd") + "' OR DO_Date >= '" + CreatedThreshold.ToString("yyyyMMdd") + "')" : "")) + " ORDER BY cbMarq DESC", OpenConnSage))
                                    {
                                        Cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DoPieceExist.DO_Piece ?? string.Empty;

                                        using (SqlDataReader Reader = Cmd.ExecuteReader())
                                        {
                                            while (Reader.Read())
                                            {
                                                List.Add(Construct(Reader));
                                            }
                                        }
                                    }
                                }
                            }

                        }

                    }


                    // May be empty when no line or header was found; only the else branch and the
                    // catch return null.
                    return List;
                }
                else
                {
                    // Logs the missing souche setting without the order id, then reports it to the
                    // caller as null.
                    Log.WriteLog("pas d'information de souche.", false);

                    return null;
                }

            }
            catch (Exception ex)
            {
                // Logs the full exception and returns null, so the caller sees the same result as
                // for a missing souche setting.
                Log.WriteLog(ex.ToString(), false);
                return null;
            }
        }

        /// <summary>
        /// Follows the same steps as ListOriginSouche, with the same null and empty results, but
        /// neither query applies the ConfigCommandeFiltreDate threshold, so headers of any age are
        /// returned.
        /// </summary>
        public static List<F_DOCENTETE> ListOriginSouchePreorder(int IdOrder)
        {
            Config ConfigSouche = Config.ReadName(Global.ConfigCommandeSouche);

            try
            {
                List<F_DOCENTETE> List = new List<F_DOCENTETE>();


                if (ConfigSouche != null && !string.IsNullOrEmpty(ConfigSouche.Con_Value) && short.TryParse(ConfigSouche.Con_Value, out var ConfigSoucheParsed))
                {

                    Order OrderPresta = Order.ReadPrestashop(IdOrder);

                    var PsOrder = new PsOrdersRepository().ReadOrder(IdOrder);

                    if (!string.IsNullOrEmpty(OrderPresta.Piece_Origin))
                    {

                        OrderSoucheBy orderSoucheByCarrier = OrderSoucheBy.ReadCarrier(PsOrder.IDCarrier);

                        F_DOCLIGNE DoPieceExist = F_DOCLIGNE.GetDoPieceFromOrigin(OrderPresta.Piece_Origin, OrderPresta.TypeOrigin);

                        if (DoPieceExist == null)
                        {
                            DoPieceExist = F_DOCLIGNE.GetDoPiece(OrderPresta.Piece_Origin, OrderPresta.TypeOrigin);
                        }

                        if (DoPieceExist != null)
                        {
                            int? TypeDocument = DoPieceExist.DO_Type;

                            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
                            {
                                OpenConnSage.Open();
                                var CreatedThreshold = DateTime.MinValue;

                                var filterDate = Global.GetConfig().ConfigCommandeFiltreDate;

                                if (filterDate != null)
                                {
                                    CreatedThreshold = Global.GetConfig().ConfigCommandeFiltreDate.Value;
                                }

                                // Same souche arithmetic as in ListOriginSouche: the configured or
                                // carrier souche minus one; only the DO_Type filter is added when
                                // the line has a type.
                                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("F_DOCENTETE WHERE ( DO_Piece = @piece) AND Do_Souche = {0} ", orderSoucheByCarrier != null ? orderSoucheByCarrier.Ord_IdSouche - 1 : ConfigSoucheParsed - 1) +
                                                             (TypeDocument == null ? "" : string.Format(" AND DO_Type = {0}", TypeDocument)) + " ORDER BY cbMarq DESC", OpenConnSage))
                                {
                                    Cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DoPieceExist.DO_Piece ?? string.Empty;

                                    using (SqlDataReader Reader = Cmd.ExecuteReader())
                                    {
                                        while (Reader.Read())
                                        {
                                            List.Add(Construct(Reader));
                                        }
                                    }
                                }

                                // Si aucune entête trouvée dans cette souche ==> recherche dans les autres souches


                                if (List.Count == 0)
                                {


                                    // Fallback across all souches, reached only when the souche
                                    // query returned no row.
                                    using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_DOCENTETE WHERE ( DO_Piece = @piece) " +
                                                                 (TypeDocument == null ? "" : string.Format(" AND DO_Type = {0}", TypeDocument)) + " ORDER BY cbMarq DESC", OpenConnSage))
                                    {
                                        Cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DoPieceExist.DO_Piece ?? string.Empty;

                                        using (SqlDataReader Reader = Cmd.ExecuteReader())
                                        {
                                            while (Reader.Read())
                                            {
                                                List.Add(Construct(Reader));
                                            }
                                        }
                                    }
                                }
                            }

                        }

                    }


                    return List;
                }
                else
                {
                    Log.WriteLog("pas d'information de souche.", false);

                    return null;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.ToString(), false);
                return null;
            }
        }

        /// <summary>
        /// Returns a single header for a shop order, or null when the souche setting is missing,
        /// the order does not exist, no line is found or no header matches. Callers that already
        /// looked up the F_DOCLIGNE can pass it in, or pass preloadAttempted to say the lookup was
        /// made and found nothing, which avoids repeating both line queries.
        /// </summary>
        public static F_DOCENTETE GetPieceByIdOrder(int IdOrder, F_DOCLIGNE preloadedF_DOCLIGNE = null, bool preloadAttempted = false)
        {
            F_DOCENTETE entete = null;

            // Unlike ListOriginSouche this method has no try block, so exceptions from any step
            // reach the caller.
            Config ConfigSouche = Config.ReadName(Global.ConfigCommandeSouche);

            if (ConfigSouche != null && !string.IsNullOrEmpty(ConfigSouche.Con_Value) && short.TryParse(ConfigSouche.Con_Value, out var ConfigSoucheParsed))
            {

                // An order that does not exist returns null without a log entry, unlike the
                // missing souche setting.
                if (Order.ExistPrestashop(IdOrder))
                {
                    Order OrderPresta = Order.ReadPrestashop(IdOrder);

                    var PsOrder = new PsOrdersRepository().ReadOrder(IdOrder);

                    // Use preloaded value when provided; otherwise perform the lookup (or do not repeat it if already attempted)
                    F_DOCLIGNE DoPieceExist = preloadedF_DOCLIGNE;

                    // The lookup runs only when nothing was preloaded and no attempt was recorded.
                    // With preloadedF_DOCLIGNE null and preloadAttempted true, no query runs and
                    // the method returns null.
                    if (DoPieceExist == null && !preloadAttempted)
                    {
                        DoPieceExist = F_DOCLIGNE.GetDoPieceFromOrigin(OrderPresta.Piece_Origin, OrderPresta.TypeOrigin);

                        if (DoPieceExist == null)
                        {
                            DoPieceExist = F_DOCLIGNE.GetDoPiece(OrderPresta.Piece_Origin, OrderPresta.TypeOrigin);
                        }
                    }

                    if (DoPieceExist != null)
                    {
                        // As in ListOriginSouche, a null type leaves out both the DO_Type and the
                        // date conditions.
                        int? TypeDocument = DoPieceExist.DO_Type;

                        OrderSoucheBy orderSoucheByCarrier = OrderSoucheBy.ReadCarrier(PsOrder.IDCarrier);

                        using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
                        {
                            OpenConnSage.Open();

                            // Here the threshold is written with the sortable format s,
                            // yyyy-MM-ddTHH:mm:ss, so its time is kept: a threshold at 14:30
                            // excludes rows from earlier that day, unlike the yyyyMMdd form used
                            // by ListOriginSouche.
                            using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("F_DOCENTETE WHERE DO_Piece = @piece AND Do_Souche = {0} ", orderSoucheByCarrier != null ? orderSoucheByCarrier.Ord_IdSouche - 1 : ConfigSoucheParsed - 1) +
                                                         (TypeDocument == null ? "" : string.Format(" AND DO_Type = {0}", TypeDocument) + (Global.GetConfig().ConfigCommandeFiltreDate != null ? string.Format("AND (cbModification >= '{0:s}' OR DO_Date >= '{1:s}')", Global.GetConfig().ConfigCommandeFiltreDate, Global.GetConfig().ConfigCommandeFiltreDate) : "")) + " ORDER BY cbMarq DESC", OpenConnSage))
                            {
                                Cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DoPieceExist.DO_Piece ?? string.Empty;

                                using (SqlDataReader Reader = Cmd.ExecuteReader())
                                {
                                    while (Reader.Read())
                                    {
                                        // Each row overwrites the previous one, so the result is
                                        // the last row read; under ORDER BY cbMarq DESC that is
                                        // the row with the smallest cbMarq. With rows 12 and 9,
                                        // the header with cbMarq 9 is returned.
                                        entete = Construct(Reader);
                                    }
                                }
                            }

                            // Retries without the souche condition only when the first query
                            // produced no row, with the same type and date conditions and the same
                            // last-row-wins loop.
                            if (entete == null)
                            {
                                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_DOCENTETE WHERE DO_Piece = @piece " + (TypeDocument == null ? "" : string.Format(" AND DO_Type = {0}", TypeDocument) + (Global.GetConfig().ConfigCommandeFiltreDate != null ? string.Format("AND (cbModification >= '{0:s}' OR DO_Date >= '{1:s}')", Global.GetConfig().ConfigCommandeFiltreDate, Global.GetConfig().ConfigCommandeFiltreDate) : "")) + " ORDER BY cbMarq DESC", OpenConnSage))
                                {
                                    Cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DoPieceExist.DO_Piece ?? string.Empty;

                                    using (SqlDataReader Reader = Cmd.ExecuteReader())
                                    {
                                        while (Reader.Read())
                                        {
                                            entete = Construct(Reader);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }


            }
            else
            {
                // Only the log marks this case; the method still returns the null it started with.
                Log.WriteLog("pas d'information de souche.", false);
            }


            return entete;
        }

        /// <summary>
        /// Returns every header whose DO_NoWeb equals the given value, highest cbMarq first, and an
        /// empty list when none match.
        /// </summary>
        public static List<F_DOCENTETE> ListWeb(string DO_NoWeb)
        {
            List<F_DOCENTETE> List = new List<F_DOCENTETE>();

            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                // With ConfigCommandeFiltreDate set, a row passes when either cbModification or
                // DO_Date is on or after the threshold, compared with its time kept through the s
                // format.
                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT " + FIELDS + " FROM " + Global.prefixtableSage + "F_DOCENTETE WHERE DO_NoWeb = @noweb " + (Global.GetConfig().ConfigCommandeFiltreDate != null ? string.Format("AND (cbModification >= '{0:s}' OR DO_Date >= '{1:s}')", Global.GetConfig().ConfigCommandeFiltreDate, Global.GetConfig().ConfigCommandeFiltreDate) : "") + " ORDER BY cbMarq DESC", OpenConnSage))
                {
                    // A null DO_NoWeb is sent as an empty string, so it matches only rows whose
                    // DO_NoWeb is empty, not rows where it is NULL.
                    Cmd.Parameters.Add("@noweb", SqlDbType.VarChar).Value = DO_NoWeb ?? string.Empty;

                    using (SqlDataReader Reader = Cmd.ExecuteReader())
                    {
                        while (Reader.Read())
                        {
                            List.Add(Construct(Reader));
                        }
                    }
                }
            }


            return List;
        }

        /// <summary>
        /// Finds one header of a given type by the piece number and reference joined with a spaced
        /// dash; the caller passes the already combined text.
        /// </summary>
        public static F_DOCENTETE ReadTypePieceRef(short DO_Type, string DO_Piece)
        {
            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                // The comparison is on DO_Piece + ' - ' + DO_Ref, so piece FA0001 with reference
                // R12 matches the text FA0001 - R12. With SQL Server's default null handling, a
                // NULL DO_Ref makes the whole expression NULL, and that row cannot match.
                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("F_DOCENTETE WHERE DO_Type = {0} AND DO_Piece + ' - ' + DO_Ref = @piece", DO_Type), OpenConnSage))
                {
                    Cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DO_Piece ?? string.Empty;

                    using (SqlDataReader Reader = Cmd.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            return Construct(Reader);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns one column of the header with the given piece, chosen by name at run time: the
        /// column text, an empty string when the column is NULL, or null when no header has that
        /// piece.
        /// </summary>
        public static string ReadOrderInformationLibreText(string InformationLibre, string DoPiece)
        {

            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                // The name is put in brackets with each ] doubled, so a name a]b becomes [a]]b].
                // No TOP or ORDER BY is used, so with several headers sharing the piece the first
                // row the server yields is read.
                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("select [" + InformationLibre.Replace("]", "]]") + "] from " + Global.prefixtableSage + "F_DOCENTETE where DO_Piece = @piece", OpenConnSage))
                {
                    Cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DoPiece ?? string.Empty;

                    using (SqlDataReader Reader = Cmd.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            // The column is located by its plain name and the value is cast to
                            // string, so a column of a non-string type throws InvalidCastException
                            // here.
                            return Reader.IsDBNull(Reader.GetOrdinal(InformationLibre)) ? "" : (string)Reader[InformationLibre];
                        }
                    }
                }
            }

            // Null means no header has that piece, which callers can tell apart from the empty
            // string of a NULL column.
            return null;
        }

        /// <summary>
        /// Looks up by piece number alone, across all types and domains; with several matches the
        /// first row the server yields is returned, and null when none match.
        /// </summary>
        public static F_DOCENTETE ReadPiece(string DO_Piece)
        {
            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + "F_DOCENTETE WHERE DO_Piece = @piece", OpenConnSage))
                {
                    Cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DO_Piece ?? string.Empty;

                    using (SqlDataReader Reader = Cmd.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            return Construct(Reader);
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Reads the single header with that cbMarq, or null when none has it; the integer is
        /// written straight into the SQL text.
        /// </summary>
        public static F_DOCENTETE Read(int cbMarq)
        {
            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 " + FIELDS + " FROM " + Global.prefixtableSage + string.Format("F_DOCENTETE WHERE cbMarq = {0}", cbMarq), OpenConnSage))
                using (SqlDataReader Reader = Cmd.ExecuteReader())
                {
                    if (Reader.Read())
                    {
                        return Construct(Reader);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes one value into one column of the header identified by piece and type. A
        /// free-information field known to cbSysLibre is written first, as a date when the value
        /// parses and fits its type, otherwise as text; any other field is written only when it
        /// exists as a table column. DO_Coord fields are first cut to 25 characters, so a
        /// 30-character address keeps its first 25.
        /// </summary>
        public static void SetFieldValue(
      string DO_Piece,
      short DO_Type,
      string field,
      string value)
        {
            try
            {
                // A null or empty value or field returns before any write, so this method cannot
                // be used to clear a column.
                if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(field))
                    return;

                // Custom truncation for coordinates
                if (field.StartsWith("DO_Coord") && value.Length > 25)
                    value = value.Substring(0, 25);

                // ✅ 1. Check sys-libres first (for date or piece date)
                if (cbSysLibre.ExistInformationLibre(field, cbSysLibre.CB_FileEnum.F_DOCENTETE))
                {
                    // Fetched only after ExistInformationLibre has confirmed the field; a null
                    // result sends a parsable date down the text path below.
                    var info = cbSysLibre.ReadInformationLibre(field, cbSysLibre.CB_FileEnum.F_DOCENTETE);

                    // DateTime.TryParse uses the current culture, so the same text can parse or
                    // not depending on the machine's regional settings.
                    if (DateTime.TryParse(value, out DateTime parsedDate) && info != null)
                    {
                        // Validate against SQL Server DateTime range
                        bool isSqlDateSafe =
                        (info.CB_Type == 3 && IsValidSqlSmallDateTime(parsedDate)) ||
                        (info.CB_Type == 14 && IsValidSqlDateTime(parsedDate));

                        // Only type 3 checked against the smalldatetime range, or type 14 checked
                        // against the datetime range, counts as safe; a parsed date in any other
                        // case is written as text.
                        if (isSqlDateSafe)
                        {
                            // Safe to write as date
                            using (var conn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
                            {
                                conn.Open();
                                // The date goes through a typed DateTime parameter, while the
                                // field name is bracketed and the type number is written into the
                                // SQL text.
                                using (var cmd = Global.CreateCommandWithTimeout($"UPDATE {Global.prefixtableSage}F_DOCENTETE SET [{field}] = @value WHERE DO_Piece = @piece AND DO_Type = {DO_Type}", conn))
                                {
                                    cmd.Parameters.Add("@value", SqlDbType.DateTime).Value = parsedDate;
                                    cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DO_Piece ?? string.Empty;
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                        else
                        {
                            // Fallback: write as string to avoid SqlException
                            using (var conn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
                            {
                                conn.Open();
                                // Text fallback for a date that fails the range check or belongs
                                // to another type; the value is escaped and inlined as a string
                                // literal.
                                using (var cmd = Global.CreateCommandWithTimeout($"UPDATE {Global.prefixtableSage}F_DOCENTETE SET [{field}] = '{Global.EscapeSqlString(value)}' WHERE DO_Piece = @piece AND DO_Type = {DO_Type}", conn))
                                {
                                    cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DO_Piece ?? string.Empty;
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                        // Stops here so a free-information field is never also handled by the
                        // table-column branch below.
                        return;
                    }

                    // Not a date, write as string
                    using (var conn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
                    {
                        conn.Open();
                        // Reached when the value does not parse as a date or no information record
                        // was returned; the value is written as text.
                        using (var cmd = Global.CreateCommandWithTimeout($"UPDATE {Global.prefixtableSage}F_DOCENTETE SET [{field}] = '{Global.EscapeSqlString(value)}' WHERE DO_Piece = @piece AND DO_Type = {DO_Type}", conn))
                        {
                            cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DO_Piece ?? string.Empty;
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Ends the free-information branch after the text write.
                    return;
                }

                // ✅ 2. Check the field exists in the table
                if (cbSysLibre.ExistTableField(field, "F_DOCENTETE"))
                {
                    // Reached only for fields that are not free information. A field that is
                    // neither free information nor an existing column writes nothing and logs
                    // nothing.
                    using (var conn = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
                    {
                        conn.Open();

                        // For a plain date column, a value that parses as a date is rewritten as
                        // "dd/MM/yyyy HH:mm:ss". For example, "2024-03-05" becomes
                        // "05/03/2024 00:00:00". Any other column gets the text as given.
                        bool isDateColumn;
                        // Counts columns of that name with a date type on the prefixed table; a
                        // count above zero marks the field as a date column. COUNT(*) comes back
                        // as int, which the cast below relies on.
                        using (var cmdType = Global.CreateCommandWithTimeout("SELECT COUNT(*) FROM sys.columns WHERE Name = @field AND Object_ID = Object_ID(@table) AND TYPE_NAME(system_type_id) IN ('date', 'datetime', 'datetime2', 'smalldatetime')", conn))
                        {
                            cmdType.Parameters.AddWithValue("@field", field);
                            cmdType.Parameters.AddWithValue("@table", Global.prefixtableSage + "F_DOCENTETE");
                            isDateColumn = (int)cmdType.ExecuteScalar() > 0;
                        }
                        if (isDateColumn && DateTime.TryParse(value, out DateTime dateValue))
                        {
                            // Write as date for known datetime field
                            using (var cmd = Global.CreateCommandWithTimeout($"UPDATE {Global.prefixtableSage}F_DOCENTETE SET [{field}] = '{dateValue.ToString("dd/MM/yyyy HH:mm:ss")}' WHERE DO_Piece = @piece AND DO_Type = {DO_Type}", conn))
                            {
                                cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DO_Piece ?? string.Empty;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            // Write as string
                            using (var cmd = Global.CreateCommandWithTimeout($"UPDATE {Global.prefixtableSage}F_DOCENTETE SET [{field}] = '{Global.EscapeSqlString(value)}' WHERE DO_Piece = @piece AND DO_Type = {DO_Type}", conn))
                            {
                                // Used for non-date columns and for date columns whose value does
                                // not parse, so the server is left to convert the text itself.
                                cmd.Parameters.Add("@piece", SqlDbType.VarChar).Value = DO_Piece ?? string.Empty;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception, from a connection failure to a rejected conversion, is logged
                // and swallowed, so the caller gets no sign that the write failed.
                Log.WriteLog(ex.ToString(), false);
            }
        }
        /// <summary>
        /// True when dt lies within the range of SQL Server's datetime type; the upper bound stops
        /// at 997 milliseconds because that type stores time in steps of about 3 milliseconds.
        /// </summary>
        private static bool IsValidSqlDateTime(DateTime dt)
        {
            var minDate = new DateTime(1753, 1, 1, 0, 0, 0);
            var maxDate = new DateTime(9999, 12, 31, 23, 59, 59, 997);
            return dt >= minDate && dt <= maxDate;
        }

        /// <summary>
        /// True when dt lies within the range of SQL Server's smalldatetime type, which keeps whole
        /// minutes; a time of 23:59:30 on the last allowed day is past the maximum and is rejected.
        /// </summary>
        private static bool IsValidSqlSmallDateTime(DateTime dt)
        {
            var minDate = new DateTime(1900, 1, 1, 0, 0, 0);
            var maxDate = new DateTime(2079, 6, 6, 23, 59, 0);
            return dt >= minDate && dt <= maxDate;
        }
      
        /// <summary>
        /// Lists header lines of the given domain and type whose article has a free-information
        /// column equal to value, ignoring case, keeping only lines linked to a piece recorded as
        /// PieceOrigin in the Order table of the ZALTALORConnectionString database. Each matching
        /// line gives one DocPreorder with its piece, header cbMarq and article reference.
        /// </summary>
        public static List<DocPreorder> ListDocumentArticlePrecommande(string InformationLibre, string value, short DO_Domaine, short DO_Type)
        {
            List<DocPreorder> _Doc = new List<DocPreorder>();
            // Takes the database name from the connection string by splitting on semicolons; for
            // example Data Source=x;Initial Catalog=Shop yields Shop. The prefix check ignores
            // case and surrounding spaces, and dbIDSite stays null when there is no such entry.
            string[] parts = Properties.Settings.Default.ZALTALORConnectionString.Split(';');
            string dbIDSite = null;

            foreach (string part in parts)
            {
                if (part.Trim().StartsWith("Initial Catalog=", StringComparison.OrdinalIgnoreCase))
                {
                    dbIDSite = part.Substring("Initial Catalog=".Length).Trim();
                    break;
                }
            }

            // Chooses between a join in memory and a single cross-database query, based on whether
            // both databases are reported on the same server instance.
            if (!Global.GetConnectionInfos().SageAndZaltalorOnSameInstance)
            {
                // Instances différentes : lecture des 'Order' en C# puis jointure en mémoire
                var uniquePieceOrigins = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
                // Loads every distinct non-null PieceOrigin into a case-insensitive set, trimmed
                // at the end so padded stored pieces compare equal to these values.
                using (var ConnPresta = new SqlConnection(Properties.Settings.Default.ZALTALORConnectionString))
                {
                    ConnPresta.Open();
                    // The third argument sets a timeout of 300 for this query, as for the header
                    // query below; the same-instance branch uses the default of
                    // CreateCommandWithTimeout.
                    using (var cmd = Global.CreateCommandWithTimeout("SELECT DISTINCT PieceOrigin FROM [Order] WHERE PieceOrigin IS NOT NULL", ConnPresta, 300))
                    using (var r = cmd.ExecuteReader())
                    { while (r.Read()) uniquePieceOrigins.Add(((string)r["PieceOrigin"]).TrimEnd()); }
                }
                // With no recorded origin no line can match, so the header query is skipped and an
                // empty list is returned.
                if (uniquePieceOrigins.Count == 0) return _Doc;
                using (var OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
                {
                    OpenConnSage.Open();
                    // Joins headers to lines on DO_Piece alone and lines to articles on AR_Ref;
                    // both sides of the article test are upper-cased, so ABC in the column matches
                    // abc passed as value.
                    using (var Cmd = Global.CreateCommandWithTimeout(
                        " SELECT DO.DO_Piece, DO.cbMarq, DL.AR_Ref, DL.DL_PieceBC, DL.DL_PieceDE FROM " + Global.prefixtableSage + "F_DOCENTETE DO " +
                        "INNER JOIN " + Global.prefixtableSage + "F_DOCLIGNE DL ON DL.DO_Piece = DO.DO_Piece " +
                        "INNER JOIN " + Global.prefixtableSage + "F_ARTICLE FA on FA.AR_Ref = DL.AR_Ref" +
                        string.Format(" WHERE DO.DO_Domaine = {0}", DO_Domaine) + string.Format(" AND DO.DO_Type = {0} ", DO_Type) +
                        " AND UPPER(FA.[" + InformationLibre.Replace("]", "]]") + "])='" + Global.EscapeSqlString(value.ToUpper()) + "' ", OpenConnSage, 300))
                    using (var Reader = Cmd.ExecuteReader())
                    {
                        while (Reader.Read())
                        {
                            string piece = Reader.IsDBNull(Reader.GetOrdinal("DO_Piece")) ? null : (string)Reader["DO_Piece"];
                            string pieceBC = Reader.IsDBNull(Reader.GetOrdinal("DL_PieceBC")) ? null : (string)Reader["DL_PieceBC"];
                            string pieceDE = Reader.IsDBNull(Reader.GetOrdinal("DL_PieceDE")) ? null : (string)Reader["DL_PieceDE"];
                            // A line is kept when its own piece, its DL_PieceBC or its DL_PieceDE
                            // is a known origin after trailing spaces are removed; NULL columns
                            // are skipped.
                            if ((pieceBC != null && uniquePieceOrigins.Contains(pieceBC.TrimEnd())) ||
                                (piece != null && uniquePieceOrigins.Contains(piece.TrimEnd())) ||
                                (pieceDE != null && uniquePieceOrigins.Contains(pieceDE.TrimEnd())))
                            {
                                // Lines are added one by one without grouping, so a header with
                                // several matching lines appears once per line.
                                _Doc.Add(new DocPreorder { AR_Ref = Reader.IsDBNull(Reader.GetOrdinal("AR_Ref")) ? null : (string)Reader["AR_Ref"], cbMarq = (int)Reader["cbMarq"], DO_Piece = piece });
                            }
                        }
                    }
                }
                return _Doc;
            }
            else
            {
                // Same result built in one query that joins the Order table of the other database
                // by name, with dbIDSite as the database part of the three-part name.
                using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
                {
                    OpenConnSage.Open();

                    // The ON clause accepts a match on the line's BC piece, its own piece or its
                    // DE piece; a line matching several Order rows comes back once per Order row,
                    // so duplicates are possible here where the in-memory branch adds each line
                    // once.
                    using (SqlCommand Cmd = Global.CreateCommandWithTimeout($" SELECT DO.DO_Piece, DO.cbMarq, DL.AR_Ref FROM " + Global.prefixtableSage + $"F_DOCENTETE DO " +
                                                             "INNER JOIN " + Global.prefixtableSage + $"F_DOCLIGNE DL ON DL.DO_Piece = DO.DO_Piece " +
                                                             "INNER JOIN " + Global.prefixtableSage + $"F_ARTICLE FA on FA.AR_Ref = DL.AR_Ref " +
                                                             "INNER JOIN " + $"[{dbIDSite}]..[Order] as Orders" + " ON (Orders.PieceOrigin = DL.DL_PieceBC OR Orders.PieceOrigin = DL.DO_Piece OR Orders.PieceOrigin = DL.DL_PieceDE )" +
                                                             string.Format(" WHERE DO.DO_Domaine = {0}", DO_Domaine) + string.Format(" AND DO.DO_Type = {0} ", DO_Type) +
                                                             " AND UPPER(FA.[" + InformationLibre.Replace("]", "]]") + "])='" + Global.EscapeSqlString(value.ToUpper()) + "' ", OpenConnSage))
                    using (SqlDataReader Reader = Cmd.ExecuteReader())
                    {
                        {
                            while (Reader.Read())
                            {
                                // AR_Ref and DO_Piece map DBNull to null; cbMarq is cast directly
                                // because the header column is not read as nullable.
                                _Doc.Add(new DocPreorder
                                {
                                    AR_Ref = Reader.IsDBNull(Reader.GetOrdinal("AR_Ref")) ? null : (string)Reader["AR_Ref"],
                                    cbMarq = (int)Reader["cbMarq"],
                                    DO_Piece = Reader.IsDBNull(Reader.GetOrdinal("DO_Piece")) ? null : (string)Reader["DO_Piece"]
                                });
                            }
                        }
                    }
                }


                // Empty when nothing matched; this branch has no early return for an empty Order
                // table.
                return _Doc;
            }

        }
      
        /// <summary>
        /// Lists the headers of one third party in one domain for an optional period, highest type
        /// first and then by date. Totals come from the stored header totals: excluding tax is
        /// Do_TotalHTNet rounded to 2 places, and tax is Do_TotalTTC minus Do_TotalHTNet rounded to
        /// 2, so 100.004 and 120.006 give 100.00 and 20.00.
        /// </summary>
        public static List<PieceType> ListPieceTiers(string CT_Num, short Domaine, DateTime? PeriodeDebut, DateTime? PeriodeFin)
        {
            List<PieceType> list = new List<PieceType>();

            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();
                // Both ends of the period are inclusive: dates are kept below the day after the
                // end, so that times during the last day still match. For example, 01/03 to 31/03
                // becomes >= '20240301' AND < '20240401'. With only one bound, only that side is
                // filtered. The dates are written as yyyyMMdd, which SQL Server reads the same
                // whatever the session language.
                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT DO.DO_Piece AS DO_Piece,\r\n                   DO.DO_Tiers AS CT_Num,\r\n                   DO.DO_Type AS DO_Type,\r\n                   DO.DO_Ref AS DO_Ref,\r\n                   DO.DO_Reliquat AS DO_Reliquat,\r\n                   DO.DO_NoWeb AS DO_NoWeb,\r\n                   DO.DO_Date AS DO_Date,\r\n                   DO.cbMarq AS cbMarq,\r\n                   ROUND(DO.Do_TotalHTNet, 2) AS TotalAmountTaxExcl,\r\n                   ROUND(DO.Do_TotalTTC - DO.Do_TotalHTNet, 2) AS TotalTaxAmount,\r\n                   Do_Provenance AS Do_Provenance,\r\n                   DO_Valide AS DO_Valide,\r\n                   LI.LI_No AS LI_No,\r\n                   LI.cbMarq AS F_LIVRAISONcbMarq\r\n                   FROM " + Global.prefixtableSage + $"F_DOCENTETE DO\r\n                   LEFT JOIN " + Global.prefixtableSage + $"F_LIVRAISON LI on LI.li_no = DO.LI_No\r\n                   WHERE DO.DO_Domaine = {Domaine} AND DO.DO_Tiers = '{Global.EscapeSqlString(CT_Num)}' " + (PeriodeDebut != null && PeriodeFin != null ? $" AND DO.DO_DATE >= '{((DateTime)PeriodeDebut).ToString("yyyyMMdd")}' AND DO.DO_DATE < '{((DateTime)PeriodeFin).AddDays(1.0).ToString("yyyyMMdd")}' " : (PeriodeDebut == null ? (PeriodeFin != null ? $" AND DO.DO_DATE < '{((DateTime)PeriodeFin).AddDays(1.0).ToString("yyyyMMdd")}' " : string.Empty) : $" AND DO.DO_DATE >= '{((DateTime)PeriodeDebut).ToString("yyyyMMdd")}' ")) + " ORDER BY DO.DO_TYPE DESC, DO.DO_Date", OpenConnSage))
                using (SqlDataReader reader = Cmd.ExecuteReader())
                {
                    // DO_Provenance, DO_Type and DO_Valide are cast to short without a DBNull
                    // check, so a NULL in any of them throws InvalidCastException while reading
                    // that row.
                    while (reader.Read())
                    {
                        // The LEFT JOIN keeps headers without a delivery row; then LI_No and
                        // F_LIVRAISONcbMarq become 0, and both come from F_LIVRAISON, so a header
                        // pointing at a missing delivery also gets 0. A NULL DO_Reliquat becomes
                        // 0.
                        list.Add(new PieceType
                        {
                            cbMarq = (int)reader["cbMarq"],
                            CT_Num = (reader.IsDBNull(reader.GetOrdinal("CT_Num")) ? null : ((string)reader["CT_Num"])),
                            DO_Piece = (reader.IsDBNull(reader.GetOrdinal("DO_Piece")) ? null : ((string)reader["DO_Piece"])),
                            DO_Date = (reader.IsDBNull(reader.GetOrdinal("DO_Date")) ? new DateTime?() : new DateTime?((DateTime)reader["DO_Date"])),
                            DO_Reliquat = (reader.IsDBNull(reader.GetOrdinal("DO_Reliquat")) ? new short?(0) : new short?((short)reader["DO_Reliquat"])),
                            DO_Provenance = (short)reader["DO_Provenance"],
                            DO_Ref = (reader.IsDBNull(reader.GetOrdinal("DO_Ref")) ? null : ((string)reader["DO_Ref"])),
                            DO_Type = (short)reader["DO_Type"],
                            DO_Valide = (short)reader["DO_Valide"],
                            F_LIVRAISONcbMarq = (reader.IsDBNull(reader.GetOrdinal("F_LIVRAISONcbMarq")) ? 0 : ((int)reader["F_LIVRAISONcbMarq"])),
                            LI_No = (reader.IsDBNull(reader.GetOrdinal("LI_No")) ? 0 : ((int)reader["LI_No"])),
                            TotalAmountTaxExcl = (reader.IsDBNull(reader.GetOrdinal("TotalAmountTaxExcl")) ? new decimal?() : ((decimal?)reader["TotalAmountTaxExcl"])),
                            TotalTaxAmount = (reader.IsDBNull(reader.GetOrdinal("TotalTaxAmount")) ? new decimal?() : ((decimal?)reader["TotalTaxAmount"]))
                        });
                    }
                }
            }

            // The list is empty when the third party has no header in the domain and period.
            return list;
        }

        /// <summary>
        /// Returns the same shape as ListPieceTiers, but computes both totals from the lines of
        /// each header, applying the discount rate DO_TxEscompte and adding the header's fee line.
        /// </summary>
        public static List<PieceType> ListPieceTiersOld(string CT_Num, short Domaine, DateTime? PeriodeDebut, DateTime? PeriodeFin)
        {
            List<PieceType> List = new List<PieceType>();

            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                // Excluding tax: line totals minus the discount on lines with DL_Escompte = 0,
                // rounded to 2, plus the fee, taken as is when DO_TypeLigneFrais is 0 and
                // otherwise divided by 1 + DO_Taxe1/100. For lines of 200, 100 of them with
                // DL_Escompte 0, a 2 % discount and an inclusive fee of 12 at 20 %, this gives 200
                // - 2 + 10 = 208. Tax per line adds DL_Taxe2 times quantity, also taxed when
                // DL_TypeTaxe2 is 2, and the inclusive fee contributes 12 - 10 = 2.
                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT DO.DO_Piece, DO.DO_Tiers AS CT_Num, DO.DO_Type, DO.DO_Ref," +
                                                                        "DO.DO_Reliquat AS DO_Reliquat, DO.DO_NoWeb AS DO_NoWeb, DO.DO_Date, DO.cbMarq," +
                                                                        " ROUND( " +
                                                                        "(SELECT SUM(DL1.DL_MontantHT) " +
                                                                        " FROM " + Global.prefixtableSage + "F_DOCLIGNE DL1" +
                                                                        " WHERE DL1.DO_Domaine = DO.DO_Domaine " +
                                                                        " AND DL1.DO_Type = DO.DO_Type " +
                                                                        " AND DL1.DO_Piece = DO.DO_Piece) " +
                                                                        " - (SELECT SUM(DL2.DL_MontantHT) * (DO_TxEscompte / 100) " +
                                                                        " FROM " + Global.prefixtableSage + "F_DOCLIGNE DL2" +
                                                                        " WHERE DL2.DO_Domaine = DO.DO_Domaine " +
                                                                        " AND DL2.DO_Type = DO.DO_Type " +
                                                                        " AND DL2.DO_Piece = DO.DO_Piece " +
                                                                        " AND DL2.DL_Escompte = 0) " +
                                                                        ", 2) + " +
                                                                        "(CASE DO_TypeLigneFrais " +
                                                                        "WHEN 0 " +
                                                                        "THEN DO_ValFrais " +
                                                                        "ELSE (DO_ValFrais / (1 + (DO_Taxe1 / 100))) END) AS TotalAmountTaxExcl, " +
                                                                        "  ROUND(" +
                                                                        "(SELECT SUM(CASE DL3.DL_TypeTaxe2 " +
                                                                        " WHEN 2 " +
                                                                        "THEN ((DL3.DL_MontantHT + (DL3.DL_Taxe2 * DL3.DL_Qte)) * (DL3.DL_Taxe1 / 100)) + ROUND(DL3.DL_Taxe2 * DL3.DL_Qte, 2) " +
                                                                        " ELSE (DL3.DL_MontantHT * (DL3.DL_Taxe1 / 100)) + ROUND(DL3.DL_Taxe2 * DL3.DL_Qte, 2) END) " +
                                                                        " FROM " + Global.prefixtableSage + "F_DOCLIGNE DL3" +
                                                                        " WHERE DL3.DO_Domaine = DO.DO_Domaine " +
                                                                        " AND DL3.DO_Type = DO.DO_Type " +
                                                                        " AND DL3.DO_Piece = DO.DO_Piece) " +
                                                                        " - (SELECT SUM(DL4.DL_MontantHT * (DL4.DL_Taxe1 / 100)) * (DO_TxEscompte / 100) " +
                                                                        " FROM " + Global.prefixtableSage + "F_DOCLIGNE DL4" +
                                                                        " WHERE DL4.DO_Domaine = DO.DO_Domaine " +
                                                                        " AND DL4.DO_Type = DO.DO_Type " +
                                                                        " AND DL4.DO_Piece = DO.DO_Piece " +
                                                                        " AND DL4.DL_Escompte = 0) " +
                                                                        ", 2) + " +
                                                                        "(CASE DO_TypeLigneFrais " +
                                                                        "WHEN 0 " +
                                                                        "THEN DO_ValFrais * (DO_Taxe1 / 100) " +
                                                                        "ELSE DO_ValFrais - (DO_ValFrais / (1 + (DO_Taxe1 / 100))) END) AS TotalTaxAmount, " +
                                                                        "Do_Provenance, DO_Valide, LI.LI_No, LI.cbMarq " +
                                                                        " AS F_LIVRAISONcbMarq FROM " + Global.prefixtableSage + "F_DOCENTETE DO " +
                                                                        " LEFT JOIN " + Global.prefixtableSage + "F_LIVRAISON LI on LI.li_no = DO.LI_No " +
                                                                        " WHERE DO.DO_Domaine = " + Domaine +
                                                                        " AND DO.DO_Tiers = '" + Global.EscapeSqlString(CT_Num) + "' " +
                                                                        (PeriodeDebut != null && PeriodeFin != null ?
                                                                        " AND DO.DO_DATE >= '" + ((DateTime)PeriodeDebut).ToString("yyyyMMdd") + "' AND DO.DO_DATE < '" + ((DateTime)PeriodeFin).AddDays(1).ToString("yyyyMMdd") + "' " :
                                                                        (PeriodeDebut == null && PeriodeFin != null ? " AND DO.DO_DATE < '" + ((DateTime)PeriodeFin).AddDays(1).ToString("yyyyMMdd") + "' " :
                                                                        (PeriodeDebut != null && PeriodeFin == null ? " AND DO.DO_DATE >= '" + ((DateTime)PeriodeDebut).ToString("yyyyMMdd") + "' " : string.Empty))) +
                                                                        " ORDER BY DO.DO_TYPE DESC, DO.DO_Date ", OpenConnSage))
                using (SqlDataReader Reader = Cmd.ExecuteReader())
                {
                    {
                        while (Reader.Read())
                        {

                            // Reads the same aliases as ListPieceTiers with the same DBNull
                            // handling, so the two methods can be swapped without changing
                            // callers.
                            List.Add(new PieceType
                            {
                                cbMarq = (int)Reader["cbMarq"],
                                CT_Num = Reader.IsDBNull(Reader.GetOrdinal("CT_Num")) ? null : (string)Reader["CT_Num"],
                                DO_Piece = Reader.IsDBNull(Reader.GetOrdinal("DO_Piece")) ? null : (string)Reader["DO_Piece"],
                                DO_Date = Reader.IsDBNull(Reader.GetOrdinal("DO_Date")) ? new DateTime?() : (DateTime)Reader["DO_Date"],
                                DO_Reliquat = Reader.IsDBNull(Reader.GetOrdinal("DO_Reliquat")) ? new short?(0) : (short)Reader["DO_Reliquat"],
                                DO_Provenance = (short)Reader["DO_Provenance"],
                                DO_Ref = Reader.IsDBNull(Reader.GetOrdinal("DO_Ref")) ? null : (string)Reader["DO_Ref"],
                                DO_Type = (short)Reader["DO_Type"],
                                DO_Valide = (short)Reader["DO_Valide"],
                                F_LIVRAISONcbMarq = Reader.IsDBNull(Reader.GetOrdinal("F_LIVRAISONcbMarq")) ? 0 : (int)Reader["F_LIVRAISONcbMarq"],
                                LI_No = Reader.IsDBNull(Reader.GetOrdinal("LI_No")) ? 0 : (int)Reader["LI_No"],
                                TotalAmountTaxExcl = Reader.IsDBNull(Reader.GetOrdinal("TotalAmountTaxExcl")) ? new decimal?() : (decimal?)Reader["TotalAmountTaxExcl"],
                                TotalTaxAmount = Reader.IsDBNull(Reader.GetOrdinal("TotalTaxAmount")) ? new decimal?() : (decimal?)Reader["TotalTaxAmount"]
                            });
                        }
                    }
                }
            }


            return List;
        }


        /// <summary>
        /// Lists sales headers of type 7, or of type 6 with DO_Valide = 1, highest type first then
        /// by date, with totals taken from the stored header totals as in ListPieceTiers.
        /// </summary>
        public static List<PieceType> ListDocumentsSage(bool _invoice = false, bool _return = false, bool _valide = true, DateTime? _periodeDebut = null, DateTime? _periodeFin = null)
        {
            List<PieceType> List = new List<PieceType>();

            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                // _invoice alone keeps DO_Provenance 0 and _return alone keeps 1 and 2; both set
                // or both clear add no provenance filter. The period works as in ListPieceTiers:
                // both bounds inclusive, the end expressed as below the following day.
                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT DO.DO_Piece AS DO_Piece,\r\n                   DO.DO_Tiers AS CT_Num,\r\n                   DO.DO_Type AS DO_Type,\r\n                   DO.DO_Ref AS DO_Ref,\r\n                   DO.DO_Reliquat AS DO_Reliquat,\r\n                   DO.DO_NoWeb AS DO_NoWeb,\r\n                   DO.DO_Date AS DO_Date,\r\n                   DO.cbMarq AS cbMarq,\r\n                   ROUND(DO.Do_TotalHTNet, 2) AS TotalAmountTaxExcl,\r\n                   ROUND(DO.Do_TotalTTC - DO.Do_TotalHTNet, 2) AS TotalTaxAmount,\r\n                   Do_Provenance AS Do_Provenance,\r\n                   DO_Valide AS DO_Valide,\r\n                   LI.LI_No AS LI_No,\r\n                   LI.cbMarq AS F_LIVRAISONcbMarq\r\n                   FROM " + Global.prefixtableSage + $"F_DOCENTETE DO\r\n                   LEFT JOIN " + Global.prefixtableSage + $"F_LIVRAISON LI on LI.li_no = DO.LI_No\r\n                   WHERE DO.DO_Domaine = 0 \r\n                   AND (DO.Do_Type = 7 OR (DO.Do_Type = 6 AND DO.DO_Valide = 1)) {((_invoice && !_return) ? " AND DO.DO_Provenance = 0" : ((!_invoice && _return) ? " AND DO.DO_Provenance IN (1,2)" : ""))}" + (_periodeDebut != null && _periodeFin != null ? $" AND DO.DO_DATE >= '{_periodeDebut?.ToString("yyyyMMdd")}' AND DO.DO_DATE < '{_periodeFin?.AddDays(1).ToString("yyyyMMdd")}' " : (_periodeDebut == null ? (_periodeFin != null ? $" AND DO.DO_DATE < '{_periodeFin?.AddDays(1).ToString("yyyyMMdd")}' " : string.Empty) : $" AND DO.DO_DATE >= '{_periodeDebut?.ToString("yyyyMMdd")}' ")) + " ORDER BY DO.DO_TYPE DESC, DO.DO_Date", OpenConnSage))
                using (SqlDataReader Reader = Cmd.ExecuteReader())

                {
                    {
                        while (Reader.Read())
                        {
                            // Unlike ListPieceTiers, a NULL DO_Type or DO_Valide becomes 0 here
                            // instead of throwing; DO_Provenance is still cast directly.
                            List.Add(new PieceType
                            {
                                cbMarq = (int)Reader["cbMarq"],
                                CT_Num = Reader.IsDBNull(Reader.GetOrdinal("CT_Num")) ? null : (string)Reader["CT_Num"],
                                DO_Piece = Reader.IsDBNull(Reader.GetOrdinal("DO_Piece")) ? null : (string)Reader["DO_Piece"],
                                DO_Date = Reader.IsDBNull(Reader.GetOrdinal("DO_Date")) ? new DateTime?() : (DateTime)Reader["DO_Date"],
                                DO_Reliquat = Reader.IsDBNull(Reader.GetOrdinal("DO_Reliquat")) ? new short?(0) : (short)Reader["DO_Reliquat"],
                                DO_Provenance = (short)Reader["DO_Provenance"],
                                DO_Ref = Reader.IsDBNull(Reader.GetOrdinal("DO_Ref")) ? null : (string)Reader["DO_Ref"],
                                DO_Type = Reader.IsDBNull(Reader.GetOrdinal("DO_Type")) ? (short)0 : (short)Reader["DO_Type"],
                                DO_Valide = Reader.IsDBNull(Reader.GetOrdinal("DO_Valide")) ? (short)0 : (short)Reader["DO_Valide"],
                                F_LIVRAISONcbMarq = Reader.IsDBNull(Reader.GetOrdinal("F_LIVRAISONcbMarq")) ? 0 : (int)Reader["F_LIVRAISONcbMarq"],
                                LI_No = Reader.IsDBNull(Reader.GetOrdinal("LI_No")) ? 0 : (int)Reader["LI_No"],
                                TotalAmountTaxExcl = Reader.IsDBNull(Reader.GetOrdinal("TotalAmountTaxExcl")) ? new decimal?() : (decimal?)Reader["TotalAmountTaxExcl"],
                                TotalTaxAmount = Reader.IsDBNull(Reader.GetOrdinal("TotalTaxAmount")) ? new decimal?() : (decimal?)Reader["TotalTaxAmount"]
                            });
                              
                        }
                    }
                }
            }
            return List;
        }

        /// <summary>
        /// Lists sales headers with DO_Valide = 0 whose types are picked by the flags, over an
        /// optional period, with totals taken from the stored header totals. Any exception is
        /// logged and turns the result into null, while no match gives an empty list.
        /// </summary>
        public static List<PieceType> ListDocumentsCrystal(bool _quotation = false, bool _salesOrder = false, bool _packingPreparation = false, bool _packingSlip = false, bool _invoice = false, bool _ral = false, bool _valide = true, DateTime? _periodeDebut = null, DateTime? _periodeFin = null)
        {
            try
            {
                // Built inside the try, so a failure part-way through discards the rows read so
                // far and returns null.
                List<PieceType> List = new List<PieceType>();

                using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
                {
                    OpenConnSage.Open();

                    // The IN list gets commas only between selected types. For example, quotation
                    // and invoice give "IN (0, 6)". When none of quotation, preparation, delivery
                    // or invoice is set the list holds only -1, which no document type matches.
                    // Orders are added through DO_Reliquat: 0 for sales orders, 1 for the
                    // remainder-to-deliver (_ral) option.
                    using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT DO.DO_Piece AS DO_Piece,\r\n                   DO.DO_Tiers AS CT_Num,\r\n                   DO.DO_Type AS DO_Type,\r\n                   DO.DO_Ref AS DO_Ref,\r\n                   DO.DO_Reliquat AS DO_Reliquat,\r\n                   DO.DO_NoWeb AS DO_NoWeb,\r\n                   DO.DO_Date AS DO_Date,\r\n                   DO.cbMarq AS cbMarq,\r\n                   ROUND(DO.Do_TotalHTNet, 2) AS TotalAmountTaxExcl,\r\n                   ROUND(DO.Do_TotalTTC - DO.Do_TotalHTNet, 2) AS TotalTaxAmount,\r\n                   Do_Provenance AS Do_Provenance,\r\n                   DO_Valide AS DO_Valide,\r\n                   LI.LI_No AS LI_No,\r\n                   LI.cbMarq AS F_LIVRAISONcbMarq\r\n                   FROM " + Global.prefixtableSage + $"F_DOCENTETE DO\r\n                   LEFT JOIN " + Global.prefixtableSage + $"F_LIVRAISON LI on LI.li_no = DO.LI_No\r\n                   WHERE DO.DO_Domaine = 0  AND (DO.DO_Type IN ({(!(_quotation || _packingPreparation || _packingSlip || _invoice) ? "-1" : "")}{(_quotation ? "0" : "")}{(_quotation && (_packingPreparation || _packingSlip || _invoice) ? ", " : "")}{(_packingPreparation ? "2" : "")}{(_packingPreparation && (_packingSlip || _invoice) ? ", " : "")}{(_packingSlip ? "3" : "")}{(_packingSlip && _invoice ? ", " : "")}{(_invoice ? "6" : "")}){(_salesOrder ? " OR (DO.DO_Type = 1 AND DO.DO_Reliquat = 0)" : "")}{(_ral ? " OR (DO.DO_Type = 1 AND DO.DO_Reliquat = 1 )" : "")})AND DO.DO_Valide = 0 {((_periodeDebut != null && _periodeFin != null) ? $" AND DO.DO_DATE >= '{_periodeDebut?.ToString("yyyyMMdd")}' AND DO.DO_DATE < '{_periodeFin?.AddDays(1).ToString("yyyyMMdd")}' " : (_periodeDebut == null ? (_periodeFin != null ? $" AND DO.DO_DATE < '{_periodeFin?.AddDays(1).ToString("yyyyMMdd")}' " : string.Empty) : $" AND DO.DO_DATE >= '{_periodeDebut?.ToString("yyyyMMdd")}' "))} ORDER BY DO.DO_TYPE DESC, DO.DO_Date", OpenConnSage))
                    using (SqlDataReader Reader = Cmd.ExecuteReader())

                    {
                        {
                            // Each column is read into a local first, mapping DBNull to null or 0
                            // as in the other listing methods; DO_NoWeb is read here as well.
                            while (Reader.Read())
                            {
                                long cbMarq = (int)Reader["cbMarq"];
                                string CT_Num = Reader.IsDBNull(Reader.GetOrdinal("CT_Num")) ? null : (string)Reader["CT_Num"];
                                string DO_Piece = Reader.IsDBNull(Reader.GetOrdinal("DO_Piece")) ? null : (string)Reader["DO_Piece"];
                                DateTime? DO_Date = Reader.IsDBNull(Reader.GetOrdinal("DO_Date")) ? null : (DateTime)Reader["DO_Date"];
                                short? DO_Reliquat = Reader.IsDBNull(Reader.GetOrdinal("DO_Reliquat")) ? (short?)0 : (short)Reader["DO_Reliquat"];
                                string DO_NoWeb = Reader.IsDBNull(Reader.GetOrdinal("DO_NoWeb")) ? null : (string)Reader["DO_NoWeb"];
                                short DO_Provenance = (short)Reader["DO_Provenance"];
                                string DO_Ref = Reader.IsDBNull(Reader.GetOrdinal("DO_Ref")) ? null : (string)Reader["DO_Ref"];
                                short DO_Type = Reader.IsDBNull(Reader.GetOrdinal("DO_Type")) ? (short)0 : (short)Reader["DO_Type"];
                                short DO_Valide = Reader.IsDBNull(Reader.GetOrdinal("DO_Valide")) ? (short)0 : (short)Reader["DO_Valide"];
                                long F_LivraisoncbMarq = Reader.IsDBNull(Reader.GetOrdinal("F_LIVRAISONcbMarq")) ? 0 : (int)Reader["F_LIVRAISONcbMarq"];
                                int LI_No = Reader.IsDBNull(Reader.GetOrdinal("LI_No")) ? 0 : (int)Reader["LI_No"];
                                decimal? TotalAmountTaxExcl = Reader.IsDBNull(Reader.GetOrdinal("TotalAmountTaxExcl")) ? null : (decimal?)Reader["TotalAmountTaxExcl"];
                                decimal? TotalTaxAmount = Reader.IsDBNull(Reader.GetOrdinal("TotalTaxAmount")) ? null : (decimal?)Reader["TotalTaxAmount"];

                                List.Add(new PieceType
                                {
                                    cbMarq = (int)cbMarq,
                                    CT_Num = CT_Num,
                                    DO_Piece = DO_Piece,
                                    DO_Date = DO_Date,
                                    DO_Reliquat = DO_Reliquat,
                                    DO_Provenance = DO_Provenance,
                                    DO_Ref = DO_Ref,
                                    DO_Type = DO_Type,
                                    DO_Valide = DO_Valide,
                                    F_LIVRAISONcbMarq = (int)F_LivraisoncbMarq,
                                    LI_No = LI_No,
                                    TotalAmountTaxExcl = TotalAmountTaxExcl,
                                    TotalTaxAmount = TotalTaxAmount

                                });

                                
                            }
                        }
                    }
                }
                // Reached only when the query and all row reads succeed.
                return List;
            }
            catch (Exception ex)
            {
                // Logs the full exception text; the null return marks a failure, as opposed to an
                // empty list.
                Log.WriteLog(ex.ToString(), false);
                return null;
            }
           
        }

        /// <summary>
        /// Filters the rows of ListPieceTiers in memory: invoices of type 6 with DO_Valide not 0,
        /// or type 7 regardless of DO_Valide, and in both cases DO_Provenance 0.
        /// </summary>
        public static List<PieceType> ListPiecesFactureValidesCompta(string CT_Num, DomaineType Domaine, DateTime? PeriodeDebut, DateTime? PeriodeFin)
        {
            var Pieces = ListPieceTiers(CT_Num, (short)Domaine, PeriodeDebut, PeriodeFin);

            // The inner parentheses matter: && binds tighter than ||, so the type-6 test carries
            // its DO_Valide condition while type 7 passes on type alone, and the provenance test
            // then applies to both.
            return Pieces.Where(p => (p.DO_Type == DocumentTypeToSQLValue(DocumentType.DocumentTypeVenteFacture) && p.DO_Valide != 0 || p.DO_Type == DocumentTypeToSQLValue(DocumentType.DocumentTypeVenteFactureCpta)) && p.DO_Provenance == 0).ToList();
        }

        /// <summary>
        /// Same type selection as ListPiecesFactureValidesCompta, but keeping DO_Provenance 1 or 2
        /// instead of 0.
        /// </summary>
        public static List<PieceType> ListPiecesAvoirValidesCompta(string CT_Num, DomaineType Domaine, DateTime? PeriodeDebut, DateTime? PeriodeFin)
        {
            var Pieces = ListPieceTiers(CT_Num, (short)Domaine, PeriodeDebut, PeriodeFin);

            return Pieces.Where(p => (p.DO_Type == DocumentTypeToSQLValue(DocumentType.DocumentTypeVenteFacture) && p.DO_Valide != 0 || p.DO_Type == DocumentTypeToSQLValue(DocumentType.DocumentTypeVenteFactureCpta)) && (p.DO_Provenance == 1 || p.DO_Provenance == 2)).ToList();
        }


        /// <summary>
        /// Returns the file-stream path of the first DocumentFiles row whose name contains the
        /// piece number, or null when none does; only Piece.DO_Piece is used to search.
        /// </summary>
        public static string FileNamePdf(Piece Piece, uint Do_Type)
        {

            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT TOP 1 file_stream.GetFileNamespacePath(1, null) AS FilePath FROM " + Global.prefixtableSage + "DocumentFiles WHERE name LIKE @name", OpenConnSage))
                {
                    // The piece is wrapped in % on both sides, so piece FA001 also matches a file
                    // named for FA0010.
                    Cmd.Parameters.Add("@name", SqlDbType.NVarChar).Value = "%" + Piece.DO_Piece + "%";

                    using (SqlDataReader Reader = Cmd.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            return (string)Reader["FilePath"];
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same search as FileNamePdf, taking the piece number as a string.
        /// </summary>
        public static string FileNamePdfPiece(string DO_Piece)
        {

            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                // Selects every matching row without TOP 1, but only the first one read is
                // returned; the table name is bracketed here.
                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("SELECT file_stream.GetFileNamespacePath(1, null) AS FilePath FROM " + Global.prefixtableSage + "[DocumentFiles] WHERE name LIKE @name", OpenConnSage))
                {
                    Cmd.Parameters.Add("@name", SqlDbType.NVarChar).Value = "%" + DO_Piece + "%";

                    using (SqlDataReader Reader = Cmd.ExecuteReader())
                    {
                        if (Reader.Read())
                        {
                            return (string)Reader["FilePath"];
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sets Mr_No to -1 on the header with the given cbMarq; the instance it is called on is
        /// not read, and a cbMarq with no row updates nothing without error.
        /// </summary>
        public void SetModeleReglement(int cbMarq)
        {
            using (SqlConnection OpenConnSage = new SqlConnection(Properties.Settings.Default.SAGEConnectionString))
            {
                OpenConnSage.Open();

                using (SqlCommand Cmd = Global.CreateCommandWithTimeout("UPDATE " + Global.prefixtableSage + string.Format("F_DOCENTETE SET Mr_No = -1 WHERE cbMarq = {0}", cbMarq), OpenConnSage))
                {
                    Cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Builds an instance from the current reader row by column name, so the query must select
        /// at least the FIELDS columns. DBNull becomes null for every nullable property; the casts
        /// expect smallint for short, int for int, decimal for decimal and datetime for DateTime
        /// columns, and any other type throws InvalidCastException.
        /// </summary>
        public static F_DOCENTETE Construct(SqlDataReader reader)
        {
            var o = new F_DOCENTETE();
            o.cbModification = reader.IsDBNull(reader.GetOrdinal("cbModification")) ? null : (DateTime)reader["cbModification"];
            o.cbMarq = (int)reader["cbMarq"];
            o.DO_Coord01 = reader.IsDBNull(reader.GetOrdinal("DO_Coord01")) ? null : (string)reader["DO_Coord01"];
            o.DO_Coord02 = reader.IsDBNull(reader.GetOrdinal("DO_Coord02")) ? null : (string)reader["DO_Coord02"];
            o.DO_Coord03 = reader.IsDBNull(reader.GetOrdinal("DO_Coord03")) ? null : (string)reader["DO_Coord03"];
            o.DO_Coord04 = reader.IsDBNull(reader.GetOrdinal("DO_Coord04")) ? null : (string)reader["DO_Coord04"];
            o.DO_Date = reader.IsDBNull(reader.GetOrdinal("DO_Date")) ? null : (DateTime)reader["DO_Date"];
            o.DO_DateLivr = reader.IsDBNull(reader.GetOrdinal("DO_DateLivr")) ? null : (DateTime)reader["DO_DateLivr"];
            o.DO_Domaine = reader.IsDBNull(reader.GetOrdinal("DO_Domaine")) ? null : (short)reader["DO_Domaine"];
            o.DO_Piece = reader.IsDBNull(reader.GetOrdinal("DO_Piece")) ? null : (string)reader["DO_Piece"];
            o.DO_Statut = reader.IsDBNull(reader.GetOrdinal("DO_Statut")) ? null : (short)reader["DO_Statut"];
            o.DO_Reliquat = reader.IsDBNull(reader.GetOrdinal("DO_Reliquat")) ? null : (short)reader["DO_Reliquat"];
            o.DO_Taxe1 = reader.IsDBNull(reader.GetOrdinal("DO_Taxe1")) ? null : (decimal)reader["DO_Taxe1"];
            o.DO_Tiers = reader.IsDBNull(reader.GetOrdinal("DO_Tiers")) ? null : (string)reader["DO_Tiers"];
            o.DO_Type = reader.IsDBNull(reader.GetOrdinal("DO_Type")) ? null : (short)reader["DO_Type"];
            o.DO_TypeLigneFrais = reader.IsDBNull(reader.GetOrdinal("DO_TypeLigneFrais")) ? null : (short)reader["DO_TypeLigneFrais"];
            o.DO_ValFrais = reader.IsDBNull(reader.GetOrdinal("DO_ValFrais")) ? null : (decimal)reader["DO_ValFrais"];
            o.LI_No = reader.IsDBNull(reader.GetOrdinal("LI_No")) ? null : (int)reader["LI_No"];
            o.DO_Expedit = reader.IsDBNull(reader.GetOrdinal("DO_Expedit")) ? null : (short)reader["DO_Expedit"];
            o.DO_Transaction = reader.IsDBNull(reader.GetOrdinal("DO_Transaction")) ? null : (short)reader["DO_Transaction"];
            o.DO_Provenance = reader.IsDBNull(reader.GetOrdinal("DO_Provenance")) ? null : (short)reader["DO_Provenance"];
            return o;
        }

        /// <summary>
        /// Joins date, third party and piece with slashes, leaving out the date when it is null;
        /// third party C001 and piece FA0001 without a date give C001 / FA0001. The date uses
        /// ToShortDateString, so its form follows the current culture.
        /// </summary>
        public override string ToString()
        {
            return DO_Date == null
                ? DO_Tiers + " / " + DO_Piece
                : ((DateTime)DO_Date).ToShortDateString() + " / " + DO_Tiers + " / " + DO_Piece;
        }
    }


}
