/*
 * Defines a fixed set of export kinds as static instances of a class with a private constructor,
 * so no other instances can be made. Each pairs a display name, an output path and SQL text with
 * an EDI recap type. Values yields the seven kinds in a fixed order. The CSV kinds build their
 * filter from Specifique_PELVANEX.GetRequestLikePrefixes, and the EDI kinds share one folder.
 */
using System.Collections.Generic;
using static IxroZa.Specifique_PELVANEX_EDI;

namespace IxroZa
{
    class EnumPelvanex
    {
        /// <summary>
        /// Const rather than static readonly, so the field initializers below can concatenate it
        /// however the fields are ordered.
        /// </summary>
        private const string FOLDER = "EXPORT\\";

        /// <summary>
        /// These two marker texts are placed verbatim into file names and into the INPUT and OUTPUT
        /// queries, so changing them changes both.
        /// </summary>
        public const string DATE_NOW_TEXT = "myDateNow";
        public const string SELECTED_DATE_TEXT = "mySelectedDate";

        /// <summary>
        /// The sequence is rebuilt on each enumeration and always yields all seven kinds in this
        /// order: the CSV kinds first, then the EDI kinds.
        /// </summary>
        public static IEnumerable<EnumPelvanex> Values
        {
            get{
                yield return STOCK;
                yield return INPUT;
                yield return OUTPUT;
                yield return STOCK_BY_PLACE;
                yield return EDI_STOCK;
                yield return EDI_RECEPTION;
                yield return EDI_EMISSION;
            }
        }

        public static string GetFolder() =>
            FOLDER;

        public string Name { get; private set; }
        public string FileName { get; private set; }
        public string Request { get; private set; }
        public PelvanexStockRecapType EdiType { get; private set; }

        /// <summary>
        /// Setters are private, so the values set here stay fixed for the life of each instance.
        /// </summary>
        private EnumPelvanex(string name, string fileName, string request, PelvanexStockRecapType ediType)
        {
            Name = name;
            FileName = fileName;
            Request = request;
            EdiType = ediType;
        }

        /// <summary>
        /// Sums Quantite per Ref2 and designation, counting only products whose Reference passes
        /// the prefix filter.
        /// </summary>
        public static readonly EnumPelvanex STOCK = new EnumPelvanex("CSV Stock"
            , FOLDER + DATE_NOW_TEXT + "_Stock.csv"
            , "SELECT Ref2 AS Ref, SUM(Quantite) AS EnStock, Designation "
                + "FROM t_produits WHERE " + Specifique_PELVANEX.GetRequestLikePrefixes("Reference", false) + " "
                + "GROUP BY Ref2, designation"
            , PelvanexStockRecapType.NONE);

        #region Entrée et sortie
        /// <summary>
        /// Keeps a reference only when its latest Creation falls on the selected date and no
        /// Suppression follows that Creation. For example, a reference created, created again, then
        /// deleted is excluded, because the deletion is later than its last Creation.
        /// </summary>
        public static readonly EnumPelvanex INPUT = new EnumPelvanex("CSV Entrées"
            , FOLDER + SELECTED_DATE_TEXT + "_Entrees.csv"
            , "SELECT tj.Ref2 AS Ref, SUM(tj.Mouvement) AS Entrees, tj.Designation "
                + "FROM t_journal AS tj "
                + "INNER JOIN t_produits AS tp ON tp.Reference=tj.Reference "
                + "WHERE tj.Type = 'Creation' "
                + "AND DATE(Dates) = " + SELECTED_DATE_TEXT + " "
                + "AND " + Specifique_PELVANEX.GetRequestLikePrefixes("tj.Reference", false) + " "
                + "AND tj.Dates = (SELECT MAX(Dates) FROM t_journal tj2 WHERE tj2.reference = tj.Reference AND tj2.Type = 'Creation') "
                + "AND tj.Reference NOT IN (SELECT DISTINCT tj3.Reference "
                                        + "FROM t_journal tj3 "
                                        + "WHERE tj3.Type = 'Suppression' "
                                        + "AND tj3.Dates > (SELECT MAX(Dates) FROM t_journal tj4 WHERE tj4.Reference = tj3.Reference AND tj4.Type = 'Creation' )) "
                + "GROUP BY tj.Ref2, tj.Designation"
            , PelvanexStockRecapType.NONE);

        /// <summary>
        /// The sum is negated, so Mouvement values totalling -5 are reported as 5 Sorties. The LEFT
        /// JOIN keeps journal rows that have no matching product row.
        /// </summary>
        public static readonly EnumPelvanex OUTPUT = new EnumPelvanex("CSV Sorties"
            , FOLDER + SELECTED_DATE_TEXT + "_Sorties.csv"
            , "SELECT tj.Ref2 AS Ref, -SUM(tj.Mouvement) AS Sorties, tj.Designation "
                + "FROM t_journal AS tj "
                + "LEFT JOIN t_produits AS tp ON tp.Reference=tj.Reference "
                + "WHERE tj.Type = 'Sortie' "
                + "AND DATE(Dates) = " + SELECTED_DATE_TEXT + " "
                + "AND " + Specifique_PELVANEX.GetRequestLikePrefixes("tj.Reference", false) + " "
                + "GROUP BY tj.Ref2, tj.Designation"
            , PelvanexStockRecapType.NONE);
        #endregion

        /// <summary>
        /// Joins t_places to itself: each stock row p1 is matched to the p2 row whose reference is
        /// p1's emplacement and whose quantite is 1. It then counts the distinct p2 references per
        /// p2 emplacement as pallets.
        /// </summary>
        public static readonly EnumPelvanex STOCK_BY_PLACE = new EnumPelvanex("CSV Stock par emplacement"
            , FOLDER + DATE_NOW_TEXT + "_Stock_Par_Emplacement.csv"
            , "SELECT t_produits.ref2,  SUM(p1.quantite) AS QteTotale, COUNT(DISTINCT p2.reference) AS QtePalettes, t_produits.designation, p2.emplacement "
                + "FROM (t_places AS p1 INNER JOIN  t_produits ON p1.reference = t_produits.reference) INNER JOIN t_places AS p2 "
                + "ON p1.emplacement = p2.reference AND p2.quantite = 1 "
                + "WHERE p1.reference = t_produits.reference "
                + "GROUP BY t_produits.ref2, t_produits.designation, p2.emplacement"
            , PelvanexStockRecapType.NONE);

        #region Edi
        /// <summary>
        /// The three EDI kinds have the same folder and empty request text, so EdiType is the only
        /// field that tells them apart.
        /// </summary>
        public static readonly EnumPelvanex EDI_STOCK = new EnumPelvanex("EDI Stock"
            , ".\\EDI\\Send\\"
            , ""
            , PelvanexStockRecapType.STOCK);

        public static readonly EnumPelvanex EDI_RECEPTION = new EnumPelvanex("EDI Receptions"
            , ".\\EDI\\Send\\"
            , ""
            , PelvanexStockRecapType.RECEPTION);

        public static readonly EnumPelvanex EDI_EMISSION = new EnumPelvanex("EDI Emissions"
            , ".\\EDI\\Send\\"
            , ""
            , PelvanexStockRecapType.EMISSION);
        #endregion
    }
}
