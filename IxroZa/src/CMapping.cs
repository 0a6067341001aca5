using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    // Plan de l'entrepôt (onglet Emplacements) : grille, textes des emplacements de chaque disposition
    // (CConfig.Placements) et leur lecture en CLocation.
    // Emplacements ANGEL_17 (allée, niveau en lettre, rack sur 2 chiffres) : règles de AngelPlacementValidator
    public partial class CMapping
    {
        static readonly AngelPlacementValidator m_Angel = new AngelPlacementValidator();

        public static string PlaceErrorAngel17 { get { return m_Angel.PlaceErrorAngel17; } }

        public static bool IsValidPlaceAngel17(string Place, CProduct Prod = null) { return m_Angel.IsValidPlaceAngel17(Place, Prod); }
        public static bool IsValidPlaceAngel17(LibGSM GSM, string Reference, string Place) { return m_Angel.IsValidPlaceAngel17(GSM, Reference, Place); }
        public static bool IsValidPlaceAngel17(LibGSM GSM, CProduct Prod, string Place) { return m_Angel.IsValidPlaceAngel17(GSM, Prod, Place); }
        public static List<string> GetEmptyLocationsAngel(LibGSM GSM, int MaxListLength = 0, CProduct Prod = null) { return m_Angel.GetEmptyLocationsAngel(GSM, MaxListLength, Prod); }

        // "3B07" : allée 3, niveau B (Level compté depuis 0), rack 7
        public static string GetStringFromLocation17(CLocation Loc)
        {
            return Loc.Alley + Tools.GetLetterA0(Loc.Level) + Loc.Rack.ToString("00");
        }

        static int Nb(int n) { return n < 1 ? 1 : n; }

        #region Grille
        // Une colonne par rack (et par position quand les positions sont côte à côte), une ligne par
        // niveau de chaque allée (Flexible7 : plus une ligne vide entre deux allées).
        // Flexible3 et Flexible_19 : l'appelant compte lui-même colonnes et lignes.
        public void InitDataGridView(int nbColumns, int nbRows, int cellWidth, DataGridView DGV)
        {
            int racks = CConfig.Placements_nbRacks;
            int L = Nb(CConfig.Placements_nbLevels);
            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible3:
                case CConfig.Placements.Flexible_19:
                    break;
                case CConfig.Placements.Flexible7:
                    nbColumns = racks;
                    nbRows = CConfig.Placements_nbAlleys * (L + 1);
                    break;
                case CConfig.Placements.Flexible8:
                case CConfig.Placements.Flexible9:
                case CConfig.Placements.MELMENIX_13:
                case CConfig.Placements.BRARETEC_14:
                    nbColumns = racks * Nb(CConfig.Placements_nbPositions);
                    nbRows = CConfig.Placements_nbAlleys * L;
                    break;
                default:
                    nbColumns = racks;
                    nbRows = CConfig.Placements_nbAlleys * L;
                    break;
            }
            DGV.Rows.Clear();
            DGV.Columns.Clear();
            for (int c = 0; c < nbColumns; c++)
            {
                string header = (CConfig.Placement == CConfig.Placements.ANGEL_17) ? (c + 1).ToString("00") : (c + 1).ToString();
                int i = DGV.Columns.Add("C" + c.ToString(), header);
                DGV.Columns[i].Width = cellWidth;
                DGV.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            if (nbColumns < 1 || nbRows < 1) return;
            DGV.Rows.Add(nbRows);
            for (int r = 0; r < nbRows; r++)
                DGV.Rows[r].HeaderCell.Value = GetRowHeader(r, L);
        }

        // Texte de ligne relu par UC_Places (LoadCombox7/15/16/17, GetPlaceFromCell17)
        string GetRowHeader(int row, int L)
        {
            int alley = row / L;
            int lvl = row % L;
            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible3:
                    return GetAlleyFlexible3(row) + GetLevelFlexible3(row);
                case CConfig.Placements.Flexible7:
                    int level = GetLevelFlexible7(row);
                    return level == 0 ? "" : GetLevelSymbolFlexible7(row) + GetLevelLetter(level);
                case CConfig.Placements.OBRITIA_15:
                    return GetLetterLeclerc(alley) + ((alley % 2 == 0) ? L - 1 - lvl : lvl).ToString();
                case CConfig.Placements.BRAROVAN_16:
                    return GetLetterLeclerc(alley) + lvl.ToString();
                case CConfig.Placements.ANGEL_17:
                    return (alley + 1).ToString() + Tools.GetLetterA0(L - 1 - lvl);
            }
            return null;
        }
        #endregion

        #region Flexible3 : allée (lettre) + rack + position (lettre) + niveau, ex. "A12B3"
        public string GetAlleyFlexible3(int row) { return Tools.GetLetterA0(row / Nb(CConfig.Placements_nbLevels)); }
        public string GetLevelFlexible3(int row)
        {
            int L = Nb(CConfig.Placements_nbLevels);
            return (L - 1 - row % L).ToString();
        }
        public string GetRackFlexible3(int col) { return (col / Nb(CConfig.Placements_nbPositions) + 1).ToString(); }
        public string GetPositionFlexible3(int col) { return Tools.GetLetterA0(col % Nb(CConfig.Placements_nbPositions)); }
        public string GetLocationStringFlexible3(int row, int col)
        {
            return GetAlleyFlexible3(row) + GetRackFlexible3(col) + GetPositionFlexible3(col) + GetLevelFlexible3(row);
        }

        // Allée, rack, position comptés depuis 0 ; la position peut manquer (une seule position)
        public static CLocation GetLocationFromString3(string line)
        {
            List<string> p = Tools.CutIntStringFromString(line);
            if (p.Count != 4 || !Tools.IsNum(p[1]) || !Tools.IsNum(p[3])) return null;
            int alley = Tools.GetNumFromTextAZ(p[0]);
            int position = Tools.GetNumFromTextAZ(p[2]);
            int rack = Tools.ConvToInt(p[1]);
            if (alley < 0 || position < 0 || rack < 1) return null;
            return new CLocation(alley, rack - 1, Tools.ConvToInt(p[3]), position);
        }
        #endregion

        #region Flexible7 : allée sur 2 caractères + rack "00" + niveau en lettre ; une ligne vide après chaque allée
        public int GetLevelFlexible7(int row)
        {
            int L = Nb(CConfig.Placements_nbLevels);
            return L - row % (L + 1);
        }
        public string GetLevelSymbolFlexible7(int row)
        {
            string s = Tools.GetLetterA0(row / (Nb(CConfig.Placements_nbLevels) + 1));
            return s + s;
        }
        public string GetLevelLetter(int level) { return Tools.GetLetterA0(level - 1); }
        #endregion

        #region Flexible8 / Flexible9 : allée (lettre) + rack "00" + "-" + niveau + position (lettre), ex. "A01-2B"
        public string GetLetterRobin(int alley) { return Tools.GetLetterA0(alley); }

        // Allée, niveau, position comptés depuis 0, rack depuis 1
        public CLocation GetLocationFromStringFlexible8(string line)
        {
            if (line == null) return null;
            string[] parts = line.Split('-');
            if (parts.Length != 2) return null;
            List<string> a = Tools.CutIntStringFromString(parts[0]);
            List<string> b = Tools.CutIntStringFromString(parts[1]);
            if (b.Count == 1) b.Add("A");
            if (a.Count != 2 || b.Count != 2 || !Tools.IsNum(a[1]) || !Tools.IsNum(b[0])) return null;
            int alley = Tools.GetNumFromTextAZ(a[0]);
            int position = Tools.GetNumFromTextAZ(b[1]);
            if (alley < 0 || position < 0) return null;
            return new CLocation(alley, Tools.ConvToInt(a[1]), Tools.ConvToInt(b[0]), position);
        }
        public CLocation GetLocationFromStringFlexible9(string line) { return GetLocationFromStringFlexible8(line); }
        #endregion

        #region Lorvivel_12 : "Tiroir_07_03" (tiroir, colonne) de UC_Placement0
        // Les tiroirs sont numérotés depuis le bas de la grille (LoadPlaces12) : Alley = ligne + 1
        public CLocation GetLocationFromStringLorvivel12(string line)
        {
            if (line == null) return null;
            string[] p = line.Split('_');
            if (p.Length < 3 || !Tools.IsNum(p[1]) || !Tools.IsNum(p[2])) return null;
            int drawer = Tools.ConvToInt(p[1]);
            int rows = CConfig.Placements_nbAlleys * Nb(CConfig.Placements_nbLevels);
            return new CLocation(rows - drawer + 1, Tools.ConvToInt(p[2]), drawer);
        }
        #endregion

        #region MELMENIX_13 / BRARETEC_14 : allée (lettre) + rack, niveau, position sur 2 chiffres, ex. "A030201"
        // Allée depuis 0 ; rack, niveau, position depuis 1 ; position absente = 1
        public CLocation GetLocationFromStringCATM_14(string line)
        {
            List<string> p = Tools.CutIntStringFromString(line);
            if (p.Count != 2 || !Tools.IsNum(p[1])) return null;
            string d = p[1];
            if (d.Length == 4) d += "01";
            if (d.Length != 6) return null;
            int alley = Tools.GetNumFromTextAZ(p[0]);
            if (alley < 0) return null;
            return new CLocation(alley, Tools.ConvToInt(d.Substring(0, 2)), Tools.ConvToInt(d.Substring(2, 2)), Tools.ConvToInt(d.Substring(4, 2)));
        }
        public CLocation GetLocationFromStringFlexible13(string line) { return GetLocationFromStringCATM_14(line); }
        #endregion

        #region OBRITIA_15 / BRAROVAN_16 : allée (lettre) + rack + niveau (dernier chiffre), ex. "B123"
        public string GetLetterLeclerc(int alley) { return Tools.GetLetterA0(alley); }

        // Allée, niveau depuis 0, rack depuis 1
        public CLocation GetLocationFromStringLeclerc_15(string line)
        {
            List<string> p = Tools.CutIntStringFromString(line);
            if (p.Count != 2 || !Tools.IsNum(p[1]) || p[1].Length < 2) return null;
            int alley = Tools.GetNumFromTextAZ(p[0]);
            if (alley < 0) return null;
            string d = p[1];
            return new CLocation(alley, Tools.ConvToInt(d.Substring(0, d.Length - 1)), Tools.ConvToInt(d.Substring(d.Length - 1)));
        }

        // "<salle>-B123" ; un emplacement d'une autre salle est ignoré (null). Allée depuis 1
        public CLocation GetLocationFromStringBrarovan_16(string line, string Salle)
        {
            if (line == null) return null;
            if (Tools.IsValidString(Salle))
            {
                if (!line.StartsWith(Salle + "-")) return null;
                line = line.Substring(Salle.Length + 1);
            }
            else if (line.Contains("-"))
                line = line.Substring(line.IndexOf('-') + 1);
            CLocation l = GetLocationFromStringLeclerc_15(line);
            if (l != null) l.Alley++;
            return l;
        }
        #endregion

        #region ANGEL_17 : inverse de GetStringFromLocation17
        public CLocation GetLocationFromString17(string line)
        {
            List<string> p = Tools.CutIntStringFromString(line);
            if (p.Count != 3 || !Tools.IsNum(p[0]) || !Tools.IsNum(p[2])) return null;
            int level = Tools.GetNumFromTextAZ(p[1]);
            if (level < 0) return null;
            return new CLocation(Tools.ConvToInt(p[0]), Tools.ConvToInt(p[2]), level);
        }
        #endregion

        #region Flexible_19 : champs Allée, Rack, [Position], [Niveau] joints par [EMPLACEMENTS] SEPARATOR
        // [EMPLACEMENTS] FORMAT = formats Allee;Rack;Niveau;Position : "A" en lettres (A = premier), sinon
        // format numérique (ex. "00"). Sans séparateur ("" ou "X"), FORMAT_ITEMS_LENGTH donne la longueur
        // de chaque champ dans l'ordre de l'emplacement.
        public string Separator = "";
        string[] m_Formats = new string[0];
        List<string> m_Lengths = null;

        public void SetFormatFromConfigXX()
        {
            Separator = CConfig.Placements_Separator ?? "";
            m_Formats = (CConfig.Placements_Format ?? "").Split(';');
            m_Lengths = CConfig.Placements_FormatItemsLength;
        }

        string Fmt(int i) { return i < m_Formats.Length ? m_Formats[i].Trim() : ""; }

        static string FormatField(int n, int first, string fmt)
        {
            if (fmt == "A") return Tools.GetLetterA0(n - first);
            return n.ToString(fmt);
        }

        static int ParseField(string s, int first, string fmt)
        {
            if (fmt == "A")
            {
                int i = Tools.GetNumFromTextAZ(s);
                return i < 0 ? -1 : i + first;
            }
            return Tools.IsNum(s) ? Tools.ConvToInt(s) : -1;
        }

        // Allée et rack depuis 1, position depuis 0, niveau depuis 0 au-dessus de LEVELSTART
        public string GetAlleyFlexibleXX(int alley) { return FormatField(alley, 1, Fmt(0)); }
        public string GetFormatedRack(int rack) { return FormatField(rack, 1, Fmt(1)); }
        public string GetLevelFlexibleXX(int level) { return FormatField(level + CConfig.Placements_LevelStart, CConfig.Placements_LevelStart, Fmt(2)); }
        public string GetPositionFlexibleXX(int position) { return FormatField(position + 1, 1, Fmt(3)); }

        public List<string> GetCuttedPlacement(string place)
        {
            if (place == null) return new List<string>();
            if (Separator != "" && Separator != "X")
                return place.Split(new string[] { Separator }, StringSplitOptions.None).ToList();
            if (!Tools.IsValidList(m_Lengths))
                return Tools.CutIntStringFromString(place);
            List<string> res = new List<string>();
            int start = 0;
            foreach (string len in m_Lengths)
            {
                int n = Tools.ConvToInt(len);
                if (n < 1 || start + n > place.Length) break;
                res.Add(place.Substring(start, n));
                start += n;
            }
            if (start < place.Length) res.Add(place.Substring(start));
            return res;
        }

        // Allée, rack, position depuis 1 ; niveau tel qu'écrit (LEVELSTART compris)
        public CLocation GetLocationFromString19(string line)
        {
            List<string> f = GetCuttedPlacement(line);
            bool pos = CConfig.Placements_nbPositions > 1;
            bool lev = CConfig.Placements_nbLevels > 1;
            bool inv = CConfig.Placement_RackLevelInversion && lev;
            int start = CConfig.Placements_LevelStart;
            if (f.Count != (inv ? 3 : 2 + (pos ? 1 : 0) + (lev ? 1 : 0))) return null;
            CLocation l = new CLocation(ParseField(f[0], 1, Fmt(0)), ParseField(f[inv ? 2 : 1], 1, Fmt(1)), start, 1);
            if (inv)
                l.Level = ParseField(f[1], start, Fmt(2));
            else
            {
                if (pos) l.Position = ParseField(f[2], 1, Fmt(3));
                if (lev) l.Level = ParseField(f[f.Count - 1], start, Fmt(2));
            }
            if (l.Alley < 0 || l.Rack < 0 || l.Level < 0 || l.Position < 0) return null;
            return l;
        }

        // Même texte que UC_Places.GetPlaceFromCell
        string GetStringFromLocation19(CLocation l)
        {
            string level = GetLevelFlexibleXX(l.Level - CConfig.Placements_LevelStart);
            string Emp = GetAlleyFlexibleXX(l.Alley) + Separator + GetFormatedRack(l.Rack);
            if (CConfig.Placements_nbPositions > 1) Emp += Separator + GetPositionFlexibleXX(l.Position - 1);
            if (CConfig.Placements_nbLevels > 1) Emp += Separator + level;
            if (CConfig.Placement_RackLevelInversion)
                Emp = GetAlleyFlexibleXX(l.Alley) + Separator + level + Separator + GetFormatedRack(l.Rack);
            if (Separator == "X") Emp = Emp.Replace("X", "");
            return Emp;
        }

        // Forme et bornes du plan ([EMPLACEMENTS] ALLEE_n = racks;positions;niveaux de l'allée n)
        public static bool IsValidPlaceXX(string Place, bool Verbose)
        {
            string err = null;
            CMapping map = new CMapping();
            map.SetFormatFromConfigXX();
            CLocation l = map.GetLocationFromString19(Place);
            if (!Tools.IsValidString(Place))
                err = "Pas d'emplacement saisi";
            else if (Tools.IsValidList(CConfig.Placements_VracLocations) && CConfig.Placements_VracLocations.Contains(Place))
                return true;
            else if (Tools.IsValidList(CConfig.Placements_Unauthorized) && CConfig.Placements_Unauthorized.Contains(Place))
                err = "Emplacement interdit";
            else if (l == null || map.GetStringFromLocation19(l) != Place)
                err = "Format incorrect";
            else if (l.Alley < 1 || l.Alley > CConfig.Placements_nbAlleys)
                err = "Allée hors plan";
            else
            {
                int racks = CConfig.Placements_nbRacks, positions = Nb(CConfig.Placements_nbPositions), levels = Nb(CConfig.Placements_nbLevels);
                List<string> a = CConfig.GetListFromConfig("EMPLACEMENTS", "ALLEE_" + l.Alley.ToString());
                if (Tools.IsValidList(a) && a.Count >= 3)
                {
                    racks = Tools.ConvToInt(a[0]);
                    positions = Nb(Tools.ConvToInt(a[1]));
                    levels = Tools.ConvToInt(a[2]);
                }
                int level = l.Level - CConfig.Placements_LevelStart;
                if (l.Rack < 1 || l.Rack > racks) err = "Rack hors plan";
                else if (l.Position < 1 || l.Position > positions) err = "Position hors plan";
                else if (level < 0 || (CConfig.Placements_nbLevels > 1 && level >= levels)) err = "Niveau hors plan";
            }
            if (err == null) return true;
            if (Verbose) MessageBox.Show("Emplacement incorrect " + Place + " :\r\n" + err);
            return false;
        }
        #endregion

        // Lecture d'un emplacement selon la disposition configurée
        public CLocation GetLocationFromString(string line, string Custom)
        {
            if (!Tools.IsValidString(line)) return null;
            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible3:
                    return GetLocationFromString3(line);
                case CConfig.Placements.Flexible7:
                case CConfig.Placements.Flexible8:
                    return GetLocationFromStringFlexible8(line);
                case CConfig.Placements.Flexible9:
                    return GetLocationFromStringFlexible9(line);
                case CConfig.Placements.Lorvivel_12:
                    return GetLocationFromStringLorvivel12(line);
                case CConfig.Placements.MELMENIX_13:
                    return GetLocationFromStringFlexible13(line);
                case CConfig.Placements.BRARETEC_14:
                    return GetLocationFromStringCATM_14(line);
                case CConfig.Placements.OBRITIA_15:
                    return GetLocationFromStringLeclerc_15(line);
                case CConfig.Placements.BRAROVAN_16:
                    return GetLocationFromStringBrarovan_16(line, Custom);
                case CConfig.Placements.ANGEL_17:
                    return GetLocationFromString17(line);
                case CConfig.Placements.Flexible_19:
                    return GetLocationFromString19(line);
            }
            return null;
        }

        // PELVANEX : un emplacement est exigé dès qu'il y a du stock ; les emplacements interdits sont refusés
        public static bool IsValidPlacePelvanex(string Place, LibGSM GSM, int Quantity = 1)
        {
            string err = null;
            if (Quantity > 0 && !Tools.IsValidString(Place))
                err = "Emplacement obligatoire";
            else if (Tools.IsValidString(Place) && Tools.IsValidList(CConfig.Placements_Unauthorized) && CConfig.Placements_Unauthorized.Contains(Place))
                err = "Emplacement interdit : " + Place;
            if (err == null) return true;
            MessageBox.Show(err);
            return false;
        }
    }
}
