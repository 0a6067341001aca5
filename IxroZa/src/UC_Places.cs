/*
 * Shows storage places (alleys, racks, levels, positions) as a colour-coded DataGridView and runs
 * stock entry, moves, exits, searches and exports from it. CConfig.Placement picks the layout, and
 * with it how the combos are filled, how the grid is sized, how a place string maps to a cell
 * (DisplayProductInDataGrid), how a cell maps back (the LoadCombox methods and GetPlaceFromCell)
 * and how each cell is painted (the CellPainting methods, called from ColorDGV). The refresh
 * methods query the database through m_GSM, which callers open around their queries and close
 * afterwards. They write ".", "X", a reference or a quantity into the cells, and most painters
 * then turn "X" black. Grid geometry lives in static CConfig counts that some methods rewrite, so
 * load, combo filling, refresh and repainting must run in that order. The existence of WORKFILE
 * marks exits in progress and decides whether the exit buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TelneRo ;

namespace IxroZa
{
    /// <summary>
    /// Derives from TelneRo.UC_Mother and overrides its RefreshAll and MyClose. The host passes its
    /// own control to RefreshAll(Mother), and that call only resizes the grid and the side panel.
    /// </summary>
    public class UC_Places : TelneRo.UC_Mother
    {
        /// <summary>
        /// Only builds the controls. Data loading waits for the Load event, which is handled by
        /// UserControlPlaces_Load.
        /// </summary>
        public UC_Places()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Relative to the current directory. Only whether the file exists matters here: when it is
        /// absent, loading and the exit handlers disable buttonOutputStop and buttonOutDisplay, and
        /// a non-cancelled exit dialog enables them again.
        /// </summary>
        public const string WORKFILE = ".\\SORTIE.CSV";
        /// <summary>
        /// Static, so shared by every instance. It counts exceptions caught in
        /// DisplayProductInDataGrid; only the first three show a message box and write to the log,
        /// and later ones are counted silently.
        /// </summary>
        public  static int m_ErrorLog = 0;
        /// <summary>
        /// Static copy of the raw place string RefreshFromDB is handling, so the error text in
        /// DisplayProductInDataGrid can show the database value behind a failure.
        /// </summary>
        private static string m_Line = "";

        /// <summary>
        /// Data access object. Each query in this control is wrapped in Open/Close, and
        /// UpdateProductsLorvivel12, ColorBrarovan, Export1 and Export2 expect their caller to have
        /// opened it already.
        /// </summary>
        LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Layout helper: builds the grid, formats labels and parses place strings into CLocation
        /// values.
        /// </summary>
        CMapping m_Map = new CMapping();
        /// <summary>
        /// Set once InitCombos19 has filled the custom and reference combos, so later RefreshAll
        /// calls do not insert the same entries again. LoadPlaces13 also checks it, and choosing
        /// '*' in the custom combo clears it to force a rebuild.
        /// </summary>
        bool m_comboInitialized = false;
        /// <summary>
        /// Raised around code that changes comboBoxCustom.Text, so
        /// comboBoxCustom_SelectedIndexChanged returns at once instead of requerying.
        /// </summary>
        bool m_noComboUpdate = false;

        /// <summary>
        /// True while stored column widths are being applied, so DGV1_ColumnWidthChanged does not
        /// write them back. It starts true, so the first RefreshFromDB loads widths without saving
        /// the defaults first.
        /// </summary>
        bool m_LoadingColWidth = true ;
        /// <summary>
        /// Source box of a pending double-click move. Null means the next double-click picks a
        /// source; non-null means it picks the destination.
        /// </summary>
        CBox m_MovingBox = null;
        /// <summary>
        /// True only while a left click is handled. Filling the combos from the clicked cell raises
        /// their change events, and this flag stops those events from calling DisplayFromCombo and
        /// reselecting a cell.
        /// </summary>
        bool m_ManualSelection = false;

        /// <summary>
        /// Per-alley rack limits read at load from [EMPLACEMENTS] MAXRACKSPERALLEY for ANGEL_17.
        /// CellPainting17 indexes this list by alley block and greys columns at or past the limit.
        /// </summary>
        List<int> MaxRack17;
        /// <summary>
        /// Per-alley level limits read from MAXLEVELSPERALLEY. CellPainting17 greys rows whose
        /// level, counted from the bottom of the block, exceeds the entry. Both lists stay null for
        /// the other layouts.
        /// </summary>
        List<int> MaxLevel17;
   
        /// <summary>
        /// Builds one ToolTip through FendatraDesign and gives every listed layout the same texts.
        /// Any other Placement value only shows a message, and the buttons get no tips.
        /// </summary>
        private void SetMyToolTips()
        {
            ToolTip TI = FendatraDesign.MyToolTip();

            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible3:
                case CConfig.Placements.Flexible7:
                case CConfig.Placements.Flexible8:
                case CConfig.Placements.Flexible9:
                case CConfig.Placements.Lorvivel_12:
                case CConfig.Placements.MELMENIX_13:
                case CConfig.Placements.BRARETEC_14:
                case CConfig.Placements.OBRITIA_15:
                case CConfig.Placements.BRAROVAN_16:
                case CConfig.Placements.ANGEL_17:
                case CConfig.Placements.Flexible_19:
                    SetTooltipsXerox(TI);
                    break;
                default :
                    MessageBox.Show("Config introuvable pour les emplacements");
                    break;
 
            }
        }

        /// <summary>
        /// Sets French hover texts on eight command buttons. SetTexts may later switch the captions
        /// to English but leaves these tips unchanged.
        /// </summary>
        private void SetTooltipsXerox(ToolTip TP)
        {
            TP.SetToolTip(this.buttonExport, "Enregistre dans un fichier Excel CSV");
            TP.SetToolTip(this.buttonInput, "Saisie une entrée");
            TP.SetToolTip(this.buttonOutDisplay, "Affiche les sorties en cours");
            TP.SetToolTip(this.buttonOutStart, "Lance une sortie");
            TP.SetToolTip(this.buttonOutputStop, "Termine une ou des opérations de sortie");
            TP.SetToolTip(this.buttonQuit, "Quitte l'application");
            TP.SetToolTip(this.buttonLocate, "Recherche tous les emplacements avec cette référence");
            TP.SetToolTip(this.buttonPallets, "Exporte la liste des palettes en stock par référence");
        }

        /// <summary>
        /// Doubles each apostrophe so the value can sit inside a single-quoted SQL literal; for
        /// example l'eau becomes l''eau. A null value gives an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null) return "";
            return value.Replace("'", "''");
        }

        // ==========================================================================================
        // INIT LAYOUT
        // ==========================================================================================
        private void InitCombos()
        {
            // Clears the four location lists first, so repeated calls (RefreshAll runs this on
            // every refresh) do not duplicate items. comboBoxReference and comboBoxCustom are not
            // cleared here, so InitCombos19 relies on m_comboInitialized to insert its entries
            // only once.
            comboBoxAlley.Items.Clear();
            comboBoxRack.Items.Clear();
            comboBoxLevel.Items.Clear();
            comboBoxPosition.Items.Clear();
            // One filler per layout. OBRITIA_15 and BRAROVAN_16 share InitCombos16, and ANGEL_17
            // reuses InitCombos19. A Placement with no case here leaves all four lists empty.
            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible3:
                    InitCombos3();
                    break;
                case CConfig.Placements.Flexible7:
                    InitCombos7();
                    break;
                case CConfig.Placements.Flexible8:
                    InitCombos8();
                    break;
                case CConfig.Placements.Flexible9:
                    InitCombos9();
                    break;
                case CConfig.Placements.Lorvivel_12:
                    InitCombos12();
                    break;
                case CConfig.Placements.MELMENIX_13:
                    InitCombos13();
                    break;
                case CConfig.Placements.BRARETEC_14:
                    InitCombos14();
                    break;
                case CConfig.Placements.OBRITIA_15:
                    InitCombos16();
                    break;
                case CConfig.Placements.BRAROVAN_16:
                    InitCombos16();
                    break;
                case CConfig.Placements.ANGEL_17:
                    InitCombos17();
                    break;
                case CConfig.Placements.Flexible_19:
                    InitCombos19();
                    break;
            }
        }

        /// <summary>
        /// Alleys A to D, positions A to C and levels 0 to 4 are fixed. Only the rack count comes
        /// from configuration, and racks are numbered from 1.
        /// </summary>
        private void InitCombos3()
        {
            this.comboBoxAlley.Items.Add("A");
            this.comboBoxAlley.Items.Add("B");
            this.comboBoxAlley.Items.Add("C");
            this.comboBoxAlley.Items.Add("D");

            for (int i = 0; i < CConfig.Placements_nbRacks; i++)
                this.comboBoxRack.Items.Add((i + 1).ToString());

            this.comboBoxPosition.Items.Add("A");
            this.comboBoxPosition.Items.Add("B");
            this.comboBoxPosition.Items.Add("C");

            this.comboBoxLevel.Items.Add("0");
            this.comboBoxLevel.Items.Add("1");
            this.comboBoxLevel.Items.Add("2");
            this.comboBoxLevel.Items.Add("3");
            this.comboBoxLevel.Items.Add("4");
        }

        /// <summary>
        /// Loads the distinct product references, then inserts four keywords one by one at index 0.
        /// They therefore end up in the order TOUT, QUANTITES, REFERENCES, LIBRE, ahead of the
        /// references. ButtonSearch, RefreshReference and RefreshSpecial treat these words as
        /// commands, not as references.
        /// </summary>
        private void InitCombos13()
        {
            m_GSM.FillComboBox4A(this.comboBoxReference, "SELECT DISTINCT reference FROM t_produits", 1);
            m_GSM.Close();
            this.comboBoxReference.Items.Insert(0, "LIBRE");
            this.comboBoxReference.Items.Insert(0, "REFERENCES");
            this.comboBoxReference.Items.Insert(0, "QUANTITES");
            this.comboBoxReference.Items.Insert(0, "TOUT");

            // Alleys and positions use letters from index 0; racks and levels are numbered from 0.
            for (int i = 0; i < CConfig.Placements_nbAlleys; i++)
                this.comboBoxAlley.Items.Add(TelneRo.Tools.GetLetterA0(i));

            for (int i = 0; i < CConfig.Placements_nbRacks; i++)
                this.comboBoxRack.Items.Add(i.ToString());

            for (int i = 0; i < CConfig.Placements_nbLevels; i++)
                this.comboBoxLevel.Items.Add(i.ToString());

            for (int i = 0; i < CConfig.Placements_nbPositions; i++)
                this.comboBoxPosition.Items.Add(TelneRo.Tools.GetLetterA0(i));

        }

        /// <summary>
        /// Same as InitCombos13, except that positions are numbered from 0 instead of lettered.
        /// </summary>
        private void InitCombos14()
        {
            m_GSM.FillComboBox4A(this.comboBoxReference, "SELECT DISTINCT reference FROM t_produits", 1);
            m_GSM.Close();
            this.comboBoxReference.Items.Insert(0, "LIBRE");
            this.comboBoxReference.Items.Insert(0, "REFERENCES");
            this.comboBoxReference.Items.Insert(0, "QUANTITES");
            this.comboBoxReference.Items.Insert(0, "TOUT");

            for (int i = 0; i < CConfig.Placements_nbAlleys; i++)
                this.comboBoxAlley.Items.Add(TelneRo.Tools.GetLetterA0(i));

            for (int i = 0; i < CConfig.Placements_nbRacks; i++)
                this.comboBoxRack.Items.Add(i.ToString());

            for (int i = 0; i < CConfig.Placements_nbLevels; i++)
                this.comboBoxLevel.Items.Add(i.ToString());

            for (int i = 0; i < CConfig.Placements_nbPositions; i++)
                this.comboBoxPosition.Items.Add(i.ToString());

        }

        /// <summary>
        /// No keyword entries are inserted, and the position list stays empty for this layout.
        /// </summary>
        private void InitCombos7()
        {
            m_GSM.FillComboBox4A(this.comboBoxReference, "SELECT DISTINCT reference FROM t_produits", 1);
            m_GSM.Close();

            // Level entries come from GetLevelLetter with 1-based indices.
            for (int i = 0; i < CConfig.Placements_nbLevels; i++)
                this.comboBoxLevel.Items.Add(m_Map.GetLevelLetter(i + 1));

            // The index passed is i * (nbLevels + 1); with 3 levels, alleys use symbols 0, 4, 8
            // and so on.
            for (int i = 0; i < CConfig.Placements_nbAlleys; i++)
                this.comboBoxAlley.Items.Add(m_Map.GetLevelSymbolFlexible7((i + (i * CConfig.Placements_nbLevels))));

            // Two-digit racks starting at 01, the same format LoadCombox7 writes for column + 1.
            for (int i = 0; i < CConfig.Placements_nbRacks; i++)
                this.comboBoxRack.Items.Add((i + 1).ToString("00"));

        }

        /// <summary>
        /// The free and quantity keywords are given in French and English through Local.Msg, so the
        /// free entry can read FREE; ButtonSearch accepts both LIBRE and FREE. This layout gets no
        /// TOUT entry.
        /// </summary>
        private void InitCombos8()
        {
            m_GSM.FillComboBox4A(this.comboBoxReference, "SELECT DISTINCT reference FROM t_produits", 1);
            m_GSM.Close();
            string msgFree = Local.Msg("LIBRE", "FREE");
            this.comboBoxReference.Items.Insert(0, msgFree);
            this.comboBoxReference.Items.Insert(0, "REFERENCES");
            this.comboBoxReference.Items.Insert(0, Local.Msg("QUANTITES", "QUANTITIES"));

            for (int i = 0; i < CConfig.Placements_nbAlleys; i++)
                this.comboBoxAlley.Items.Add(TelneRo.Tools.GetLetterA0(i));

            for (int i = 0; i < CConfig.Placements_nbRacks; i++)
                this.comboBoxRack.Items.Add(i.ToString("00."));

            for (int i = 0; i < CConfig.Placements_nbLevels; i++)
                this.comboBoxLevel.Items.Add(i.ToString());

            // Position letters start at index 1 of GetLetterA0, while alley letters start at index
            // 0.
            for (int i = 0; i < CConfig.Placements_nbPositions; i++)
                this.comboBoxPosition.Items.Add(TelneRo.Tools.GetLetterA0(i + 1));

        }

        /// <summary>
        /// Each reference entry is the product reference and ref2 joined by '_'. ButtonSearch,
        /// ButtonInput3 and GetSelectedProduct split the text on '_' and keep only the first part
        /// before any lookup.
        /// </summary>
        private void InitCombos9()
        {
            m_GSM.FillComboBox4A(this.comboBoxReference, "select distinct reference & '_' & ref2 from t_produits", 1);
            m_GSM.Close();
            this.comboBoxReference.Items.Insert(0, "LIBRE");
            this.comboBoxReference.Items.Insert(0, "REFERENCES");
            this.comboBoxReference.Items.Insert(0, "QUANTITES");

            // Alley labels come from a CMapping helper instead of plain letters; LoadCombox9 uses
            // the same helper, so a clicked cell matches a list entry.
            for (int i = 0; i < CConfig.Placements_nbAlleys; i++)
                this.comboBoxAlley.Items.Add(m_Map.GetLetterRobin(i));

            for (int i = 0; i < CConfig.Placements_nbRacks; i++)
                this.comboBoxRack.Items.Add(i.ToString("00."));

            for (int i = 0; i < CConfig.Placements_nbLevels; i++)
                this.comboBoxLevel.Items.Add(i.ToString());

            for (int i = 0; i < CConfig.Placements_nbPositions; i++)
                this.comboBoxPosition.Items.Add(TelneRo.Tools.GetLetterA0(i + 1));

        }

        /// <summary>
        /// Used by OBRITIA_15 and BRAROVAN_16. No positions are listed; racks start at 1 and levels
        /// at 0.
        /// </summary>
        private void InitCombos16()
        {
            m_GSM.FillComboBox4A(this.comboBoxReference, "SELECT DISTINCT reference FROM t_produits", 1);
            m_GSM.Close();
            this.comboBoxReference.Items.Insert(0, "LIBRE");
            this.comboBoxReference.Items.Insert(0, "REFERENCES");
            this.comboBoxReference.Items.Insert(0, "QUANTITES");
            this.comboBoxReference.Items.Insert(0, "TOUT");

            for (int i = 0; i < CConfig.Placements_nbAlleys; i++)
                this.comboBoxAlley.Items.Add(m_Map.GetLetterLeclerc(i));

            for (int i = 0; i < CConfig.Placements_nbLevels; i++)
                this.comboBoxLevel.Items.Add(i.ToString());

            for (int i = 0; i < CConfig.Placements_nbRacks; i++)
                this.comboBoxRack.Items.Add((i + 1).ToString());
        }

        /// <summary>
        /// ANGEL_17 shares the configurable combos of Flexible_19, including their once-only guard.
        /// </summary>
        private void InitCombos17()
        {
            InitCombos19();
        }

        /// <summary>
        /// Only racks (from 01) and levels (from 1) are listed, because LoadPlaces12 hides the
        /// alley controls. Inserting LIBRE and then TOUT at index 0 puts TOUT first.
        /// </summary>
        private void InitCombos12()
        {
            m_GSM.FillComboBox4A(this.comboBoxReference, "SELECT DISTINCT reference FROM t_produits", 1);
            m_GSM.Close();
            this.comboBoxReference.Items.Insert(0, "LIBRE");
            this.comboBoxReference.Items.Insert(0, "TOUT");

            for (int i = 0; i < CConfig.Placements_nbRacks; i++)
                this.comboBoxRack.Items.Add((i + 1).ToString("00."));

            for (int i = 0; i < CConfig.Placements_nbLevels; i++)
                this.comboBoxLevel.Items.Add((i + 1).ToString());
        }

        /// <summary>
        /// Runs once per control, until comboBoxCustom_SelectedIndexChanged clears
        /// m_comboInitialized when '*' is chosen.
        /// </summary>
        private void InitCombos19()
        {
            if (m_comboInitialized)
                return;
            SetCustomizedCombos();
            this.comboBoxReference.Items.Insert(0, "LIBRE");
            this.comboBoxReference.Items.Insert(0, "REFERENCES");
            this.comboBoxReference.Items.Insert(0, "TOUT");
            this.comboBoxCustom.Items.Insert(0, "*");
            m_comboInitialized = true;
            // Setting Text raises comboBoxCustom_SelectedIndexChanged. The flag makes that
            // handler, which rebuilds the combos when '*' is chosen, return at once.
            m_noComboUpdate = true;
            this.comboBoxCustom.Text = "*";
            m_noComboUpdate = false;
        }

        /// <summary>
        /// The product column names come from CConfig.Placements_ComboCustom and
        /// Placements_ComboRef and are concatenated into the SQL. Both queries join on reference
        /// and keep only products with a positive quantity in t_places, so the lists only show
        /// stock. The labels above the combos show the column names.
        /// </summary>
        private void SetCustomizedCombos()
        {
            string s2 = CConfig.Placements_ComboCustom;
            string s = "SELECT DISTINCT t_produits." + s2 + " FROM t_produits, t_places WHERE t_places.quantite > 0 AND t_produits.reference=t_places.reference";
            string s3 = CConfig.Placements_ComboRef;
            string s4 = "SELECT DISTINCT t_produits." + s3 + " FROM t_produits, t_places WHERE t_places.quantite > 0 AND t_produits.reference=t_places.reference";
            // Opens only if needed, since a caller may already hold the connection; it is closed
            // afterwards in every case.
            if (!m_GSM.IsOpen()) m_GSM.Open(null);
            m_GSM.FillComboBox4A(this.comboBoxCustom, s, 1);
            m_GSM.FillComboBox4A(this.comboBoxReference, s4, 1);
            m_GSM.Close();
            this.labelCustom.Text = s2;
            this.labelRef.Text = s3;
        }

        /// <summary>
        /// Shared loader. It sizes the grid, shows or hides the custom combo, marks occupied places
        /// through RefreshAll(false), disables the exit buttons when WORKFILE is absent, then
        /// applies label texts from the [EMPLACEMENT] section. LoadPlaces8, 9, 12, 13 and 16 build
        /// on it.
        /// </summary>
        private void LoadPlaces7(bool ShowClient = false)
        {
            int nRow = CConfig.Placements_nbRacks;
            int nColumn = CConfig.Placements_nbRacks * CConfig.Placements_nbAlleys;

            // Passed to InitDataGridView with the two counts: the rack count first, then racks
            // times alleys.
            int cellWidth = 80;
            m_Map.InitDataGridView(nRow, nColumn, cellWidth, this.DGV1);
            DisplayClient(ShowClient);
            this.RefreshAll(false);
            if (!System.IO.File.Exists(WORKFILE))
            {
                buttonOutputStop.Enabled = false;
                buttonOutDisplay.Enabled = false;
            }
            LoadCustomLabelTexts();

        }

        /// <summary>
        /// Same steps as LoadPlaces7. LoadPlaces17 calls it with ShowClient true, so DisplayClient
        /// does not move panel1.
        /// </summary>
        private void LoadPlacesAngel(bool ShowClient = false)
        {
            int nRow = CConfig.Placements_nbRacks ;
            int nColumn = CConfig.Placements_nbRacks * CConfig.Placements_nbAlleys;

            int cellWidth = 80;
            m_Map.InitDataGridView(nRow, nColumn, cellWidth, this.DGV1);
            DisplayClient(ShowClient);
            this.RefreshAll(false);
            if (!System.IO.File.Exists(WORKFILE))
            {
                buttonOutputStop.Enabled = false;
                buttonOutDisplay.Enabled = false;
            }
            LoadCustomLabelTexts();
        }

        /// <summary>
        /// Same steps as LoadPlaces7, but the first count is racks times positions. This matches
        /// DisplayProductInDataGrid, which puts rack and position along the cell column for
        /// BRARETEC_14.
        /// </summary>
        private void LoadPlaces14(bool ShowClient = false)
        {

            int nRow = CConfig.Placements_nbRacks * CConfig.Placements_nbPositions;
            int nColumn = CConfig.Placements_nbRacks * CConfig.Placements_nbAlleys;

            int cellWidth = 80;
            m_Map.InitDataGridView(nRow, nColumn, cellWidth, this.DGV1);
            DisplayClient(ShowClient);
            this.RefreshAll(false);
            if (!System.IO.File.Exists(WORKFILE))
            {
                buttonOutputStop.Enabled = false;
                buttonOutDisplay.Enabled = false;
            }
            LoadCustomLabelTexts();
        }

        /// <summary>
        /// Calls LoadPlaces7 without ShowClient, so the custom combo is hidden and panel1 moves up.
        /// With fewer than two positions per rack, the position combo is hidden too.
        /// </summary>
        private void LoadPlaces8()
        {
             LoadPlaces7();
             if (CConfig.Placements_nbPositions < 2)
                 comboBoxPosition.Visible = false;

        }

        /// <summary>
        /// Used for MELMENIX_13 and also for OBRITIA_15. After the common load, it fills the custom
        /// combo, shows it and labels it Client, unless m_comboInitialized is already set.
        /// </summary>
        private void LoadPlaces13()
        {
            LoadPlaces7();
            if (m_comboInitialized)
                return;
            SetCustomizedCombos();
            comboBoxCustom.Visible = true;
            labelCustom.Text = "Client";
            labelCustom.Visible = true;
        }

        /// <summary>
        /// Runs when a room is picked. It rewrites the shared CConfig counts from [BRAROVAN] keys
        /// suffixed with the room name (room B reads RACKS_B, LEVELS_B and so on), so every later
        /// coordinate formula uses that room's geometry. A missing key reads as 0 and shows a
        /// message, but loading continues.
        /// </summary>
        private void LoadPlaces16(string Salle)
        {
            CConfig.Placements_nbPositions = CConfig.GetIntValue("BRAROVAN", "POSITIONS_" + Salle, 0);
            if (CConfig.Placements_nbPositions == 0) MessageBox.Show("Il faut paramétrer [BRAROVAN]  POSITIONS_" + Salle);
            CConfig.Placements_nbRacks = CConfig.GetIntValue("BRAROVAN", "RACKS_" + Salle, 0);
            if (CConfig.Placements_nbRacks == 0) MessageBox.Show("Il faut paramétrer [BRAROVAN]  RACKS_" + Salle);
            CConfig.Placements_nbAlleys = CConfig.GetIntValue("BRAROVAN", "ALLEYS_" + Salle, 0);
            if (CConfig.Placements_nbAlleys == 0) MessageBox.Show("Il faut paramétrer [BRAROVAN]  ALLEYS_" + Salle);
            CConfig.Placements_nbLevels = CConfig.GetIntValue("BRAROVAN", "LEVELS_" + Salle, 0);
            if (CConfig.Placements_nbLevels == 0) MessageBox.Show("Il faut paramétrer [BRAROVAN]  LEVELS_" + Salle);

            // Emptied first, so InitDataGridView rebuilds the grid for the new counts.
            DGV1.Rows.Clear();
            DGV1.Columns.Clear();

            // ShowClient true keeps the room combo visible and leaves panel1 where it is.
            LoadPlaces7(true);
        }

        /// <summary>
        /// Flexible9 loads exactly like Flexible8; the combos, parsers and cell mapping are chosen
        /// elsewhere by layout.
        /// </summary>
        private void LoadPlaces9()
        {
            LoadPlaces8();
        }

        /// <summary>
        /// Each call that hides the combo moves panel1 up by another 60 pixels. NewSize later sets
        /// the panel position again by its own rule.
        /// </summary>
        private void DisplayClient(bool show)
        {
            this.labelCustom.Visible = show;
            this.comboBoxCustom.Visible = show;
            if (!show) panel1.Location = new Point(panel1.Location.X, panel1.Location.Y - 60);
        }

        /// <summary>
        /// Reads the labels from the [EMPLACEMENT] section, with French defaults. Callers run this
        /// after loading, so these texts replace the designer texts; SetTexts in English mode runs
        /// after it at load.
        /// </summary>
        private void LoadCustomLabelTexts()
        {
            labelAlley.Text = CConfig.GetValue("EMPLACEMENT", "rangee", "Rangée");
            labelRack.Text = CConfig.GetValue("EMPLACEMENT", "colonne", "Rack");
            labelLevel.Text = CConfig.GetValue("EMPLACEMENT", "niveau", "Niveau");
            labelPosition.Text = CConfig.GetValue("EMPLACEMENT", "position", "Position");
        }

        /// <summary>
        /// The first grid count is racks times positions and the second alleys times levels. This
        /// matches the Flexible3 formulas in DisplayProductInDataGrid, which put rack and position
        /// on the column and alley and level on the row.
        /// </summary>
        private void LoadPlaces3()
        {
            int nRow = CConfig.Placements_nbRacks * CConfig.Placements_nbPositions;
            int nColumn = CConfig.Placements_nbAlleys * CConfig.Placements_nbLevels;
            m_Map.InitDataGridView(nRow, nColumn, 72, this.DGV1);

            // The result of Open is overwritten by the fill result on the next line, so only the
            // fill outcome is reported.
            int rc = m_GSM.Open(null);

            // INIT COMBOS 
            rc = m_GSM.FillComboBox2(comboBoxCustom, "SELECT societe FROM t_fournisseurs", true);
            m_GSM.Close();
            // Setting SelectedIndex raises comboBoxCustom_SelectedIndexChanged, which refills
            // comboBoxReference for that supplier.
            if (this.comboBoxCustom.Items.Count > 0)
                this.comboBoxCustom.SelectedIndex = 0;
            if (rc != 0) m_GSM.Error();

            // TOUS is added after the database list; the custom combo handler reads it as no
            // supplier filter.
            this.comboBoxCustom.Items.Insert(0, "TOUS");

            // REFRESH SCREEN
            this.RefreshAll(false);
            if (!System.IO.File.Exists(WORKFILE))
            {
                buttonOutputStop.Enabled = false;
                buttonOutDisplay.Enabled = false;
            }
            LoadCustomLabelTexts();
        }

        /// <summary>
        /// x is the column and y the row. Unlike most painters, this one paints an occupied cell
        /// ("X") grey. A free cell takes its alley colour from y / nbLevels, shaded by y %
        /// nbLevels; with 5 levels, row 7 is block 1 (yellow) at shade 2, factor 0.8.
        /// </summary>
        Color CellPainting3(int x, int y)
        {
            Color Co = Color.Gray;
            if ((string)(DGV1.Rows[y].Cells[x].Value) != "X")
            {
                Co = ColorFromList(y / CConfig.Placements_nbLevels);
                int lvl = y % CConfig.Placements_nbLevels;
                Co = Color.FromArgb(GetLevelColor(Co.R, lvl), GetLevelColor(Co.G, lvl), GetLevelColor(Co.B, lvl));
            }

            return Co;
        }

        /// <summary>
        /// Fills the combos from a clicked cell through CMapping: alley and level from the row,
        /// rack and position from the column. This is the reverse of the Flexible3 case in
        /// DisplayProductInDataGrid.
        /// </summary>
        private void LoadCombox3(int col, int row)
        {
            comboBoxAlley.Text = m_Map.GetAlleyFlexible3(row);
            comboBoxRack.Text = m_Map.GetRackFlexible3(col);
            comboBoxPosition.Text = m_Map.GetPositionFlexible3(col);
            comboBoxLevel.Text = m_Map.GetLevelFlexible3(row);

        }

        /// <summary>
        /// Entry path for most layouts. It needs a reference and a complete location in the combos,
        /// warns when boxes already sit there and lets the user back out, checks that the product
        /// exists, then opens F_MoveIn prefilled with the product and location. After OK, the
        /// alley, rack and level combos are cleared and the grid is redrawn for the reference.
        /// </summary>
        private void ButtonInput3()
        {
            if (!Tools.IsValidString(comboBoxReference.Text)) 
            {
                Local.MsgBox("Choisissez une référence", "Select a reference");
                return;
            }
            string Loc = GetEmplacementFromCombos();
            if (Loc == null) return;

            int rc = m_GSM.Open(null);
            CBox Bo = new CBox();
            // For Flexible9 the combo text is cut to the part before '_' and written back, so the
            // product lookup and the final RefreshReference both use the bare reference.
            if (CConfig.Placement == CConfig.Placements.Flexible9)
            {
                var sL = comboBoxReference.Text.Split('_');
                comboBoxReference.Text = sL[0]; // only the EAN
            }
            // Boxes are looked up by location only, whatever their reference. A non-empty result
            // builds 'quantity x reference' lines for the confirmation question.
            List<CBox> boxes = m_GSM.GetBoxesByLocationOnly(Loc);
            if (boxes.Count > 0)
            {
                string mess = Local.Text( "Contient déja" , "Already contains") + "\r\n";
                foreach (CBox box in boxes)
                    mess += (box.quantite).ToString() + " x " + box.reference + "\r\n";
                bool ok  = Local.MyQuestion(this, mess + "Voulez-vous continuer" , mess + "Continue",false);
                if (!ok) return;
            }

            CProduct Prod = null ; 
            Prod = m_GSM.GetProductByReference(comboBoxReference.Text);
            m_GSM.Close();

            if (Prod == null)
            {
                Local.MsgBox("Référence inconnue: ", "Unknown reference: " , comboBoxReference.Text);
                return;
            }
            if (rc != 0)
            {
                m_GSM.Error();
                return;
            }
            F_MoveIn F = new F_MoveIn();
            // The location is stored on the product object so that F_MoveIn shows it.
            Prod.Emplacement = Loc;
            F.ProductToForm(Prod);
            DialogResult DR = F.ShowDialog();
            if (DR != DialogResult.OK)
                return;
            comboBoxAlley.Text = "";
            comboBoxRack.Text = "";
            comboBoxLevel.Text = "";
            RefreshReference(comboBoxReference.Text);
        }

        /// <summary>
        /// Drawer layout. It loads like Flexible8, hides the alley controls and renames the row
        /// headers Tiroir_NN counting down: with 10 rows, the top row reads Tiroir_10 and the
        /// bottom row Tiroir_01. LoadCombox12 reads that number back as the level.
        /// </summary>
        private void LoadPlaces12()
        {
            LoadPlaces8();
            labelAlley.Visible = false;
            comboBoxAlley.Visible = false;
            LoadCustomLabelTexts();
            int rowMax = DGV1.RowCount;
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                int rowIdx = rowMax - row.Index;
                row.HeaderCell.Value = "Tiroir_" + rowIdx.ToString("00");
            }
            // Widens the row headers so the Tiroir_NN text fits.
            DGV1.RowHeadersWidth = 100;
            
        }

        /// <summary>
        /// Loader for Flexible_19. Each alley can override its size with [EMPLACEMENTS] ALLEE_n, a
        /// list of racks, positions and levels. The grid gets one row per level of each alley,
        /// stacked in alley order, and racks times positions columns from the global maxima.
        /// Example: with three alleys, ALLEE_2 giving 4 levels and a default of 5, the grid has 5 +
        /// 4 + 5 = 14 rows.
        /// </summary>
        private void LoadPlacesXX()
        {
            // The format must be set before any place string is built or parsed for this layout.
            m_Map.SetFormatFromConfigXX();

            int NbAlleys = CConfig.Placements_nbAlleys;
            int NbMaxRacks = CConfig.Placements_nbRacks;
            int NbMaxPositions = CConfig.Placements_nbPositions;
            int NbMaxLevels = CConfig.Placements_nbLevels;
            // Zero counts become 1, so a layout with no positions or levels still has one column
            // per rack and a default level count.
            if (NbMaxPositions == 0) NbMaxPositions = 1;
            if (NbMaxLevels == 0) NbMaxLevels = 1;

            var NbRows = 0;
            for (int i = 1; i <= NbAlleys; i++)
            {
                var lis = CConfig.GetListFromConfig("EMPLACEMENTS", "ALLEE_" + i.ToString()); ;
                if (Tools.IsValidList(lis))
                    NbRows += Tools.ConvToInt(lis[2]);
                else
                    NbRows += NbMaxLevels;
            }

            // Unlike the other loaders, this one does not call RefreshAll, so occupied places are
            // not marked at load.
            m_Map.InitDataGridView(NbMaxRacks * NbMaxPositions, NbRows, 72, this.DGV1);

            if (!System.IO.File.Exists(WORKFILE))
            {
                buttonOutputStop.Enabled = false;
                buttonOutDisplay.Enabled = false;
            }
            LoadCustomLabelTexts();
        }

        /// <summary>
        /// Greys the cells that lie outside the alley's own size. The column splits into rack x /
        /// nbPositions and position x % nbPositions, and both are compared with the ALLEE_n counts.
        /// Example: with 2 positions and ALLEE_1 giving 3 racks, column 6 is rack index 3, past the
        /// last index 2, so it is grey. Other cells take the alley colour, darker toward the
        /// bottom, and "X" turns black.
        /// </summary>
        Color CellPaintingXX(int x, int y)
        {
            int NbMaxLevels = CConfig.Placements_nbLevels;
            int NbMaxPositions = CConfig.Placements_nbPositions;
            int NbMaxRacks = CConfig.Placements_nbRacks;
            if (NbMaxPositions == 0) NbMaxPositions = 1;
            if (NbMaxLevels == 0) NbMaxLevels = 1;

            int alley = GetAlleyFromCoordinatesXX(y);

            var AlleyMaxRacks = NbMaxRacks;
            var AlleyMaxPositions = NbMaxPositions;
            var AlleyMaxLevels = NbMaxLevels;

            var l = CConfig.GetListFromConfig("EMPLACEMENTS", "ALLEE_" + alley.ToString()); ;
            // A present list is used as it is, with its position count forced to at least 1; a
            // missing list keeps the global maxima.
            if (l != null)
            {
                AlleyMaxRacks = Tools.ConvToInt(l[0]);
                AlleyMaxPositions = Tools.ConvToInt(l[1]);
                if (AlleyMaxPositions == 0) AlleyMaxPositions = 1;
                AlleyMaxLevels = Tools.ConvToInt(l[2]);
            }

            int level = GetLevelFromCoordinatesXX(y);
            int x1 = x / NbMaxPositions;
            int x2 = x % NbMaxPositions;

            if (x2 > AlleyMaxPositions - 1)            
                return Color.Gray;
            if (x1 > AlleyMaxRacks - 1)
                return Color.Gray;

            // GetLevelFromCoordinatesXX gives 0 on the bottom row, so the shade index
            // AlleyMaxLevels - level grows downward. With 4 levels, the top row uses factor 0.9
            // and the bottom row 0.6.
            var c = GetColorXX(alley, AlleyMaxLevels - level + 1);
            switch ((string)(DGV1.Rows[y].Cells[x].Value))
            {
                case "X":
                    c = Color.Black;
                    break;
            }

            return c;
        }

        /// <summary>
        /// alley is 1-based, and level is lowered by one before shading. So GetColorXX(1, 1) is
        /// Lime with 10 added to each channel, capped at 255.
        /// </summary>
        Color GetColorXX(int alley, int level)
        {
            Color Co = ColorFromList(alley - 1);
 
            Co = Color.FromArgb(GetLevelColor(Co.R, level -1), GetLevelColor(Co.G, level-1), GetLevelColor(Co.B, level-1));
            return Co;         
        }

        /// <summary>
        /// Walks racks and positions in column order and returns the 1-based rack of column x,
        /// which equals x / nbPositions + 1; with 3 positions, column 7 is rack 3. A column past
        /// the last returns the total column count. A zero position count is rewritten to 1 in
        /// CConfig itself.
        /// </summary>
        private int GetRackFromCoordinatesXX(int x)
        {
            int i = 0;
            if (CConfig.Placements_nbPositions == 0) CConfig.Placements_nbPositions = 1;
            for (int r = 1; r <= CConfig.Placements_nbRacks; r++)
            {
                for (int p = 1; p <= CConfig.Placements_nbPositions; p++)
                {
                    if (i == x)
                        return r;
                    i++;
                }
            }
            return i;
        }
        /// <summary>
        /// Same walk, but returns the 1-based position, x % nbPositions + 1; with 3 positions,
        /// column 7 gives 2. With no positions configured it returns 0, and GetPlaceFromCell only
        /// calls it when there are at least two.
        /// </summary>
        private int GetPositionFromCoordinatesXX(int x)
        {
            int i = 0;
            for (int r = 1; r <= CConfig.Placements_nbRacks; r++)
            {
                for (int p = 1; p <= CConfig.Placements_nbPositions; p++)
                {
                    if (i == x)
                        return p;
                    i++;

                }
            }
            return i;
        }

        /// <summary>
        /// Rows are grouped by alley, and each block lists its levels from the highest down; the
        /// result is the 0-based level. If alley 1 has 3 levels, rows 0, 1 and 2 give 2, 1 and 0,
        /// and row 3 starts alley 2 at its top level. A row past the last returns the row count.
        /// </summary>
        private int GetLevelFromCoordinatesXX(int y)
        {
            int n = 0;

            for (int a = 1; a <= CConfig.Placements_nbAlleys; a++)
            {
                int AlleyMaxLevels = GetLevelsFromAlleyXX(a);

                for (int l = AlleyMaxLevels; l >= 1; l--)
                {
                    if (n == y)
                        return l-1;
                    n++;
                }
            }
            return n;
        }

        /// <summary>
        /// Same walk, but returns the 1-based alley that owns row y. With alleys of 3 and 4 levels,
        /// rows 3 to 6 belong to alley 2.
        /// </summary>
        private int GetAlleyFromCoordinatesXX(int y)
        {
            int n = 0;

            for (int a = 1; a <= CConfig.Placements_nbAlleys; a++)
            {
                int AlleyMaxLevels = GetLevelsFromAlleyXX(a);

                for (int l = 1; l <= AlleyMaxLevels; l++)
                {
                    if (n == y)
                        return a;
                    n++;
                }
            }
            return n;
        }

        /// <summary>
        /// Returns the third entry of ALLEE_n when that list is valid, otherwise the global level
        /// count. LoadPlacesXX, the row walkers and getCoordYFromAlleyLevel all depend on this
        /// value, so the grid rows and the coordinates stay aligned.
        /// </summary>
        private int GetLevelsFromAlleyXX(int alley)
        {
            var l = CConfig.GetListFromConfig("EMPLACEMENTS", "ALLEE_" + alley.ToString()); ;
            if (Tools.IsValidList(l))
                return Tools.ConvToInt(l[2]);
            else
                return CConfig.Placements_nbLevels;
        }

        /// <summary>
        /// Inverse of the two row walkers. It skips the whole blocks of earlier alleys, then puts
        /// level 0 on the last row of the block and higher levels above it. Example: alleys of 4
        /// and 3 levels, alley 2 level 0; the block starts at row 4 and the result is 4 + 2 - 0 =
        /// 6. A level not found in the block lets the walk run on and returns the total row count,
        /// which DisplayProductInDataGrid then catches as an out-of-range row.
        /// </summary>
        private int getCoordYFromAlleyLevel(int myAlley, int myLevel)
        {
            int y = 0;
            int a = 1;
            while (a <= CConfig.Placements_nbAlleys)
            {
                int nbLevels = GetLevelsFromAlleyXX(a);
                nbLevels -= 1;  // on ne compte pas l'étage " 0 "
                
                if (myAlley != a)
                {
                    y += nbLevels + 1;
                }
                else
                {
                    for (int l = 0; l <= nbLevels; l++)
                    {
                        if (myAlley == a && myLevel == l)
                        {
                            // Here y equals the block start plus l, so removing l and adding
                            // nbLevels - myLevel counts down from the last row of the block.
                            y = y - l + (nbLevels - myLevel);

                            return y;
                        }
                        y++;
                    }

                }
                a++;
            }
            return y;
        }


        /// <summary>
        /// Rack and position are 1-based. With several positions, the column is (rack - 1) *
        /// positions + position - 1; rack 3, position 2 out of 4 gives 9, and position 0 is read as
        /// 1. With one position or none, the column is rack - 1.
        /// </summary>
        private int GetCoordXFromRackPosition(int myRack, int myPosition = 1)
        {
            int x = 0;
            int myNbPositions = Tools.ConvToInt(CConfig.Placements_nbPositions);
            if (myNbPositions > 1)
            {
                if (myPosition == 0) myPosition = 1;

                x = myRack * myNbPositions - myNbPositions;
                x += myPosition -1;
                return x;
            }
            else
            {
                x = myRack;
                return x - 1;
            }
        }

        /// <summary>
        /// The grid leaves 240 pixels on the right and 60 below. The panel sits 200 pixels from the
        /// right edge and is raised 50 pixels when the custom combo is hidden.
        /// </summary>
        public void NewSize(Size Siz)
        {
            Size = Siz;
            DGV1.Size = new Size(Siz.Width - 240, Siz.Height - 60);
            if (!this.comboBoxCustom.Visible)
                this.panel1.Location = new Point(Width - 200, -50);
            else
                this.panel1.Location = new Point(Width - 200, 0);
        }

        /// <summary>
        /// Returns null while rack or level is empty. The level is read as a letter, its first
        /// character minus 'A', so "C" gives 2; alley and position go through Tools.ConvToInt.
        /// </summary>
        private CLocation GetLocationFromCombos()
        {
            int iAlley = Tools.ConvToInt( comboBoxAlley.Text);
            string iRack = comboBoxRack.Text;
            string iLevel = comboBoxLevel.Text;
            int iPosition = Tools.ConvToInt(comboBoxPosition.Text);

            if (iRack == "") return null;
            if (iLevel == "") return null;
            int iiLevel = iLevel[0] - 'A';
            return new CLocation(iAlley, Tools.ConvToInt(iRack), iiLevel, iPosition);
        }

        /// <summary>
        /// Builds the place string stored in t_places from the combos, in the field order of the
        /// layout. A missing alley, rack or level shows a message and returns null. Example for
        /// Flexible8: alley B, rack 03, level 2 and position A give B03-2A. The position is dropped
        /// when fewer than two are configured.
        /// </summary>
        private string GetEmplacementFromCombos()
        {
            string iAlley = comboBoxAlley.Text;
            string iRack = comboBoxRack.Text;
            string iLevel = comboBoxLevel.Text;
            string iPosition = comboBoxPosition.Text;

            if (CConfig.Placements_nbPositions < 2) iPosition = "";
            if (iAlley == "" || iRack == "" || iLevel == "")
            {
                Local.MsgBox("Choisissez un emplacement", "Please select a cell" );
                return null;
            }
            string Emp = "";
            // MELMENIX_13 has no case and returns Emp as initialised; BRAROVAN_16 shows a message
            // and does the same.
            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible3:
                case CConfig.Placements.Flexible7:
                    Emp = iAlley + iRack + iPosition + iLevel;
                    break;
                case CConfig.Placements.Flexible8:
                    Emp = iAlley + iRack + "-" + iLevel + iPosition;
                    break;
                case CConfig.Placements.Flexible9:
                    Emp = iAlley + iRack + "-" + iLevel + iPosition;
                    break;
                case CConfig.Placements.Lorvivel_12:
                    Emp = iAlley + "_" + iRack;
                    break;
                case CConfig.Placements.BRARETEC_14:
                    Emp = iAlley + iRack + iLevel + iPosition;
                    break;
                case CConfig.Placements.OBRITIA_15:
                    Emp = iAlley + iRack + iLevel;
                    break;
                case CConfig.Placements.BRAROVAN_16:
                    MessageBox.Show("Erreur ABC12");
                    break;
                case CConfig.Placements.ANGEL_17:
                    Emp = iAlley + iLevel + iRack;
                    break;
                case CConfig.Placements.Flexible_19:
                    // Flexible_19 does not build the result from the combo texts; it rebuilds the
                    // string from the grid's current cell, although the combos must still be
                    // filled to pass the check above.
                    Emp = GetPlaceFromCell(DGV1.CurrentCell.RowIndex, DGV1.CurrentCell.ColumnIndex);
                    break;
            }
            return Emp;
        }

        /// <summary>
        /// With a Mother control, this only resizes to it. Without one, it marks every place listed
        /// in t_places, refills the combos and repaints.
        /// </summary>
        public override void RefreshAll(Control Mother = null)
        {
            if (!(Mother == null))
            {
                NewSize(Mother.Size);
                return;
            }

            string sReq = "SELECT DISTINCT emplacement FROM t_places";
            RefreshFromDB(sReq);
            InitCombos();
            ColorDGV();
        }

        /// <summary>
        /// The outer variable runs over columns and the inner one over rows, so each painter gets
        /// (column, row) as (x, y), and the colour goes to Rows[row].Cells[column]. Layouts with no
        /// case here, BRAROVAN_16 among them, leave every cell white.
        /// </summary>
        void ColorDGV()
        {

            Color C = Color.White;
            for (int row = 0; row < DGV1.ColumnCount; row++)
            {
                for (int col = 0; col < DGV1.RowCount; col++)
                {
                    switch (CConfig.Placement)
                    {
                        case CConfig.Placements.Flexible3:
                            C = CellPainting3(row, col);
                            break;
                        case CConfig.Placements.Flexible7:
                            C = CellPainting7(row, col);
                            break;
                        case CConfig.Placements.Flexible8:
                            C = CellPainting8(row, col);
                            break;
                        case CConfig.Placements.Flexible9:
                            C = CellPainting8(row, col);
                            break;
                        case CConfig.Placements.Lorvivel_12:
                            C = CellPainting12(row, col);
                            break;
                        case CConfig.Placements.MELMENIX_13:
                            C = CellPainting13(row, col);
                            break;
                        case CConfig.Placements.BRARETEC_14:
                            C = CellPainting8(row, col);
                            break;
                        case CConfig.Placements.OBRITIA_15:
                            C = CellPainting15(row, col);
                            break;
                        case CConfig.Placements.ANGEL_17:
                            C = CellPainting17(row, col);
                            break;
                        case CConfig.Placements.Flexible_19:
                            C = CellPaintingXX(row, col);
                            break;
                    }
                    DGV1.Rows[col].Cells[row].Style.BackColor = C;
                }
            }
        }

        /// <summary>
        /// Optionally rebuilds the combos first, then runs the full refresh.
        /// </summary>
        public void RefreshAll(bool InitCombo)
        {
            if (InitCombo) InitCombos();
            RefreshAll(null);
        }

        /// <summary>
        /// Converts a location to a cell using the layout's formula, then selects the cell when txt
        /// is null or writes txt into it otherwise. Rows run alley by alley, nbLevels rows per
        /// alley, and most layouts put the highest level at the top of its block. Any exception,
        /// such as an index outside the grid, is caught and reported.
        /// </summary>
        private void DisplayProductInDataGrid(CLocation Loc, string txt)
        {
            if (Loc == null) return;
            int iRack = Loc.Rack;
            int iAlley = Loc.Alley;
            int iLevel = Loc.Level;
            int nbPositions = CConfig.Placements_nbPositions;
            int nbLevels = CConfig.Placements_nbLevels;

            if (DGV1.Rows.Count == 0) return;
            int X = 0;
            int Y = 0;
            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible3:
                    // Flexible3 uses 0-based racks. With 3 positions and 5 levels, rack 2,
                    // position 1, alley 1, level 0 lands at column 7, row 9, the bottom row of
                    // alley 1's block.
                    X = iRack * nbPositions + Convert.ToInt32(Loc.Position);
                    Y = (iAlley + 1) * nbLevels - iLevel - 1;
                    break;
                case CConfig.Placements.Flexible8:
                    // Racks are 1-based here, hence rack - 1.
                    X = (iRack - 1) * nbPositions + Convert.ToInt32(Loc.Position);
                    Y = (iAlley + 1) * nbLevels - iLevel - 1;
                    break;
                case CConfig.Placements.Flexible9:
                    X = (iRack - 1) * nbPositions + Convert.ToInt32(Loc.Position);
                    Y = (iAlley + 1) * nbLevels - iLevel - 1;
                    break;
                case CConfig.Placements.Lorvivel_12:
                    X = iRack - 1;
                    Y = iAlley - 1;
                    break;
                case CConfig.Placements.MELMENIX_13:
                    // MELMENIX_13: the column is the 1-based position. Levels run from 1 to
                    // nbLevels, so level nbLevels sits on the first row of its block.
                    X = Loc.Position - 1;
                    Y = (iAlley + 1) * nbLevels - iLevel;
                    break;
                case CConfig.Placements.BRARETEC_14:
                    // BRARETEC_14: a location with rack and alley both 0 is skipped. Rack and
                    // position are 1-based, so rack 2, position 1 with 2 positions gives column 2.
                    // Level nbLevels maps to the first row of the block.
                    if (iRack == 0 && iAlley == 0) return;
                    iRack--;
                    X = iRack * nbPositions + Convert.ToInt32(Loc.Position);
                    X--;
                    Y = iAlley * nbLevels + nbLevels - iLevel;
                    break;
                case CConfig.Placements.OBRITIA_15:
                    X = iRack - 1;
                    // OBRITIA_15: even alleys count levels down from the top of the block, odd
                    // alleys count them up. With 6 levels, level 0 is row 5 for alley 0 and row 6
                    // for alley 1.
                    if (iAlley % 2 == 0)
                        Y = iAlley * nbLevels + (nbLevels - iLevel - 1);
                    else
                        Y = iAlley * nbLevels + iLevel;
                    break;
                case CConfig.Placements.BRAROVAN_16:
                    // BRAROVAN_16: alley and rack are 1-based, and level 0 is the top row of each
                    // block.
                    X = iRack - 1;
                    Y = (iAlley - 1) * nbLevels;
                    Y += iLevel;
                    break;
                case CConfig.Placements.ANGEL_17:
                    // ANGEL_17: level nbLevels is the first row of the block and level 1 the last.
                    X = iRack - 1;
                    Y = (iAlley - 1) * nbLevels;                  
                    Y += nbLevels - iLevel ;
                    break;
                case CConfig.Placements.Flexible_19:
                    var vracList = CConfig.GetListFromConfig("EMPLACEMENTS", "VRAC_LOCATIONS");
                    // Flexible_19 uses the variable-size walkers. The configured first level
                    // number is subtracted so that it maps to level 0.
                    X = GetCoordXFromRackPosition(iRack, Loc.Position);
                    iLevel -= CConfig.Placements_LevelStart;
                    Y = getCoordYFromAlleyLevel(iAlley, iLevel);
                    break;

             }

            try
            {
                // DataGridView indexers throw for a row or column out of range. The catch below
                // reports the failure instead of stopping the caller's refresh loop.
                var row = DGV1.Rows[Y];
                if (txt == null)
                    row.Cells[X].Selected = true;
                else
                    row.Cells[X].Value = txt;
            }
            catch (Exception Z)
            {
                // Only the first three failures, counted across all instances, show a box and
                // write to the log; the counter keeps growing after that.
                if (m_ErrorLog < 3)
                {
                     string mess = "Error place "+ m_Line +"\r\nTexte: " + txt + "\r\nRow: " + iAlley.ToString() + "\r\nCol: " + iRack.ToString() + "\r\n";
                     mess = mess + "X: " + X.ToString() + " Y: " + Y.ToString() + "\r\n";
                     mess += Z.Message;
                     MessageBox.Show(mess);
                     TelneRo.CLog.Trace(mess);
                    TelneRo.CLog.Trace("Allée " + Loc.Alley.ToString() + " rack " + Loc.Rack.ToString() + " niveau " + Loc.Level.ToString() + " valeur " + txt);
                }
                m_ErrorLog++;
            }
        }


        /// <summary>
        /// Picks the parser for the layout. Flexible7 strings go through the Flexible8 parser, and
        /// BRAROVAN_16 also needs the room selected in comboBoxCustom. A layout with no case
        /// returns a new, empty CLocation rather than null.
        /// </summary>
        public CLocation GetLocationFromString(string line)
        {
           CLocation Loc = new CLocation();
           switch (CConfig.Placement)
           {
               case CConfig.Placements.Flexible3:
                   Loc = CMapping.GetLocationFromString3(line);
                   break;
               case CConfig.Placements.Flexible7:
                   Loc = m_Map.GetLocationFromStringFlexible8(line);
                   break;
               case CConfig.Placements.Flexible8:
                   Loc = m_Map.GetLocationFromStringFlexible8(line);
                   break;
               case CConfig.Placements.Flexible9:
                   Loc = m_Map.GetLocationFromStringFlexible9(line);
                   break;
               case CConfig.Placements.Lorvivel_12:
                   Loc = m_Map.GetLocationFromStringLorvivel12(line);
                   break;
               case CConfig.Placements.MELMENIX_13:
                   Loc = m_Map.GetLocationFromStringFlexible13(line);
                   break;
               case CConfig.Placements.BRARETEC_14:
                   Loc = m_Map.GetLocationFromStringCATM_14(line);
                   break;
               case CConfig.Placements.OBRITIA_15:
                   Loc = m_Map.GetLocationFromStringLeclerc_15(line);
                   break;
               case CConfig.Placements.BRAROVAN_16:
                   Loc = m_Map.GetLocationFromStringBrarovan_16(line, comboBoxCustom.Text);
                   break;
               case CConfig.Placements.ANGEL_17:
                   Loc = m_Map.GetLocationFromString17(line);
                   break;
               case CConfig.Placements.Flexible_19:
                   Loc = m_Map.GetLocationFromString19(line);
                   break;

           }
           return Loc;
        }

        /// <summary>
        /// sReq must return place strings in its first column, and each valid place is marked "X".
        /// Cells are only written here, never cleared, so callers that need a blank map call
        /// InitBackGround first. The method ends by repainting and restoring the stored column
        /// widths.
        /// </summary>
        public void RefreshFromDB(string sReq)
        {
            int rc = m_GSM.Open(null);

            System.Collections.Generic.List<string> places = m_GSM.FillMyList(sReq, 0);
            // The error from Open is reported before Close, but the list is still used if one came
            // back.
            if (rc != 0) m_GSM.Error();
            m_GSM.Close();

            // A null or empty result leaves the grid as it is and skips repainting.
            if (places == null) return;
            if (places.Count < 1) return ;

            List<string> placesErrors = new List<string>() ;
            foreach (string place in places)
            {
                int colNumber = 0;
                // Stored in the static field so that a failure inside DisplayProductInDataGrid can
                // name this place.
                m_Line = place;
                // ANGEL_17: places listed in Placements_VracLocations are not validated. Other
                // invalid places are collected and reported once, after the loop.
                if(CConfig.Placement == CConfig.Placements.ANGEL_17)
                {
                    if (!CConfig.Placements_VracLocations.Contains(place))
                        if (!CMapping.IsValidPlaceAngel17(place))
                        {
                            placesErrors.Add(place);
                            continue;
                        }
                }
                if (CConfig.Placement == CConfig.Placements.Flexible_19)
                {
                    // Flexible_19 skips the Placements_VracLocations entries entirely and collects
                    // any other invalid string.
                    if (CConfig.Placements_VracLocations.Contains(place))
                    {
                        continue;
                    }
                    else if (!CMapping.IsValidPlaceXX(place, false))
                    {
                        placesErrors.Add(place);
                        continue;
                    }
                }

                CLocation l = GetLocationFromString(place);
                // One place that cannot be parsed stops the whole refresh here, after it is
                // logged. The remaining places, the error report, repainting and column widths are
                // all skipped.
                if (l == null)
                {
                   TelneRo.CLog.Trace("Emplacement incorrect: " + place);
                   return ;
                }

                DisplayProductInDataGrid(l, "X");

            }

            ShowPlacementsErrors(placesErrors);

            // For Lorvivel_12, the product table's emplacement column is then rebuilt from
            // t_places.
            if (CConfig.Placement == CConfig.Placements.Lorvivel_12)
            {
                m_GSM.Open(null);
                UpdateProductsLorvivel12();
                m_GSM.Close();
            }
     

            ColorDGV();

            // The current widths are saved first unless a load is in progress. The flag stays
            // raised while the stored widths are applied, so DGV1_ColumnWidthChanged does not save
            // them back halfway through.
            if (!m_LoadingColWidth)
                FendatraGrid.SaveColWidth4(DGV1);
            m_LoadingColWidth = true;
            FendatraGrid.LoadColWidth4(DGV1);
            m_LoadingColWidth = false;
        }

        /// <summary>
        /// Writes the same text into every cell. Callers pass "." to mark all places free before
        /// writing "X", references or quantities.
        /// </summary>
        private void InitBackGround(string pattern)
        {
            int nbRows = DGV1.Rows.Count;
            int nbCols = DGV1.Columns.Count;
            for (int r = 0; r < nbRows; r++)
            {
                for (int c = 0; c < nbCols; c++)
                    DGV1.Rows[r].Cells[c].Value = pattern;
            }
        }
        /// <summary>
        /// Free-places view: every cell becomes "." and each place in t_places becomes "X",
        /// duplicates included, so the cells still showing "." are empty.
        /// </summary>
        public void RefreshFromDB_Free()
        {
            int rc = m_GSM.Open(null);

            string req = "SELECT emplacement FROM t_places";
            System.Collections.Generic.List<string> places = m_GSM.FillMyList(req, 0);

            if (rc != 0) m_GSM.Error();
            m_GSM.Close();

            // An empty table returns before the grid is reset, so the previous display stays.
            if (places == null) return ;
            if (places.Count < 1) return;
            InitBackGround(".");

            List<string> vracList = CConfig.Placements_VracLocations;
            List<string> placesErrors = new List<string>() ;
            foreach (string place in places)
            {
                if (Tools.IsValidList(vracList) && vracList.Contains(place))
                    continue;

                CLocation l ;
                // Goes through CMapping.GetLocationFromString, passing the chosen room for
                // BRAROVAN_16 and null otherwise.
                if (CConfig.Placement == CConfig.Placements.BRAROVAN_16)
                    l = m_Map.GetLocationFromString(place, comboBoxCustom.Text);
                else
                    l = m_Map.GetLocationFromString(place, null);

                // For Flexible_19, strings that cannot be parsed are collected. For other layouts,
                // the first such string ends the method before repainting.
                if (l == null && (CConfig.Placement == CConfig.Placements.Flexible_19))
                {
                    placesErrors.Add(place);
                    continue;
                }

                if (l == null)
                    return;

                DisplayProductInDataGrid(l, "X");
                
            }

            ColorDGV();
            ShowPlacementsErrors(placesErrors);
        }

        /// <summary>
        /// Reacts to the supplier, client or room combo. For BRAROVAN_16 it reloads the grid for
        /// the chosen room and searches. Otherwise it refills comboBoxReference with the references
        /// of the chosen supplier, or, for ANGEL_17 and Flexible_19, with the references matching
        /// the chosen value of the configured column.
        /// </summary>
        private void comboBoxCustom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_noComboUpdate) return;
            if (CConfig.Placement == CConfig.Placements.BRAROVAN_16)
            {
                LoadPlaces16(comboBoxCustom.Text);
                ButtonSearch();
                return;
            }

            // Choosing LIBRE disables the reference combo and keeps its current content.
            comboBoxReference.Enabled = (comboBoxCustom.Text != "LIBRE");
            if (!comboBoxReference.Enabled) return;

            string s = "SELECT reference FROM t_produits ";
            // An empty choice or TOUS means no supplier filter.
            if (comboBoxCustom.Text != "" && comboBoxCustom.Text != "TOUS")
                s = s + " WHERE fournisseur = '" + SqlText(comboBoxCustom.Text) + "'";
            s += " ORDER BY reference ASC ";

            switch (CConfig.Placement)
            {
                case CConfig.Placements.ANGEL_17:
                case CConfig.Placements.Flexible_19:
                    // '*' means all: clearing the once-only flag lets InitCombos rebuild the
                    // configurable combos from scratch.
                    if (comboBoxCustom.Text == "*")
                    {
                        m_comboInitialized = false;
                        InitCombos();
                        return;
                    }
                    var sCustom = CConfig.Placements_ComboCustom;
                    var sRef = CConfig.Placements_ComboRef ;

                    // Column names from configuration go into the SQL as they are; only the
                    // compared value goes through SqlText.
                    s = "SELECT DISTINCT " + sRef + " FROM t_produits";
                    s = s + " WHERE " + sCustom + " = '" + SqlText(comboBoxCustom.Text) + "'";
                    s = s + " ORDER BY " + sRef + " ASC ";
                    break;
            }
            int rc = m_GSM.Open(null);

            rc = m_GSM.FillComboBox2(comboBoxReference, s, true);
            m_GSM.Close();
            if (rc != 0) m_GSM.Error();
            // Inserts a leading entry: REFERENCES, which RefreshSpecial reads as 'show every
            // reference', or an empty line for the other layouts.
            switch (CConfig.Placement)
            {
                case CConfig.Placements.ANGEL_17:
                case CConfig.Placements.Flexible_19:
                    comboBoxReference.Items.Insert(0, "REFERENCES");
                    break;
                default:
                    comboBoxReference.Items.Insert(0, "");
                    break;
            }
        }

        /// <summary>
        /// Redraws the map for a keyword or a reference. The query returns a flat list of
        /// (reference, place, quantity) triples, walked with index % 3. TOUT and QUANTITES show
        /// quantities and REFERENCES shows references. A plain reference matches by substring (AB
        /// also matches AB12) and its places show the reference. A place that holds two matching
        /// rows shows MULTI REF.
        /// </summary>
        private void RefreshSpecial(string Reference)
        {
            // The grid is reset first, so only the rows of this query stay visible.
            InitBackGround(".");
            string sReq = "SELECT reference, emplacement, quantite FROM t_places";
            // For the BRAROVAN_72 OEM, the query keeps places whose string starts with the room
            // name followed by '-'.
            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
                sReq = "SELECT reference, emplacement, quantite FROM t_places WHERE emplacement LIKE '" + SqlText(comboBoxCustom.Text) + "-%'";

            switch (CConfig.Placement)
            {

                // MELMENIX_13 filters by product family when the custom combo has a value.
                case CConfig.Placements.MELMENIX_13:
                    if (Tools.IsValidString(comboBoxCustom.Text))
                    {
                        sReq = "SELECT t_produits.reference, t_places.emplacement, t_places.quantite FROM t_places, t_produits";
                        sReq += " WHERE t_produits.reference=t_places.reference";
                        sReq = sReq + " AND t_produits.famille= '" + SqlText(comboBoxCustom.Text) + "'";
                    }
                    else
                        sReq = "SELECT t_produits.reference, t_places.emplacement, t_places.quantite FROM t_places, t_produits WHERE t_produits.reference=t_places.reference";
                    break;
                case CConfig.Placements.ANGEL_17:
                case CConfig.Placements.Flexible_19:
                    var sCustom = CConfig.Placements_ComboCustom;
                    var sRef = CConfig.Placements_ComboRef;
                    // ANGEL_17 and Flexible_19 select the configured reference column, keep only
                    // positive quantities, and filter on the custom column unless '*' is chosen.
                    sReq = "SELECT t_produits." + sRef + ", t_places.emplacement, t_places.quantite FROM t_places, t_produits";
                    sReq += " WHERE t_produits.reference=t_places.reference AND t_places.quantite > 0";
                    if (Reference != "TOUT" && Reference != "REFERENCES")
                    {
                        sReq = sReq + " AND t_produits." + sRef + " = '" + SqlText(Reference) + "'";

                    }
                    var Client = comboBoxCustom.Text;
                    if (comboBoxCustom.Text != "*")
                        sReq = sReq + " AND t_produits." + sCustom + "='" + SqlText(Client) + "'";
                    break;
            }

            int rc = m_GSM.Open(null);
            // GetMyListN flattens three columns per row into one list, and the loop below reads it
            // three items at a time.
            List<string> myList = m_GSM.GetMyListN(sReq, 3);
            m_GSM.Close();
            m_GSM.Error(rc);
            // When there are no rows, a message says no item of this reference is in stock, and
            // the reset grid stays blank.
            if (myList == null || myList.Count < 1)
            {
                MessageBox.Show("Aucun article de cette référence en stock");
                return;
            }

            int index = 0;
            bool valid = false;
            CLocation pl = null;
            bool IsMulti = false;
            string multi = "";
            int ProductCount = 0;
            List<string> placesErrors = new List<string>();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            string txt = "MULTI REF";

            foreach (string inner in myList)
            {
                switch(index % 3)
                {
                    case 0:
                        // valid stays set until the quantity step clears it. IsMulti is only ever
                        // set, never cleared, within one call.
                        if (Reference == "TOUT" || inner.Contains(Reference)) valid = true;
                        if (Reference == "QUANTITES" || Reference == "QUANTITIES" ||inner.Contains(Reference)) valid = true;

                        if (Reference == "REFERENCES" || inner.Contains(Reference))
                        {
                            IsMulti = true;
                            multi = inner;
                            valid = true;
                        }
                        break;

                    case 1:
                        if (!valid)
                            break;
                        // An empty place string gives a null location without calling any parser.
                        if (!Tools.IsValidString(inner)) pl = null;
                        else
                            switch (CConfig.Placement)
                            {
                                case CConfig.Placements.Flexible3:
                                case CConfig.Placements.Flexible7:
                                    pl = CMapping.GetLocationFromString3(inner);
                                    break;
                                case CConfig.Placements.Flexible8:
                                    pl = m_Map.GetLocationFromStringFlexible8(inner);
                                    break;
                                case CConfig.Placements.Flexible9:
                                    pl = m_Map.GetLocationFromStringFlexible9(inner);
                                    break;
                                case CConfig.Placements.Lorvivel_12:
                                    pl = m_Map.GetLocationFromStringLorvivel12(inner);
                                    break;
                                case CConfig.Placements.MELMENIX_13:
                                    pl = m_Map.GetLocationFromStringFlexible13(inner);
                                    break;
                                case CConfig.Placements.BRARETEC_14:
                                    pl = m_Map.GetLocationFromStringCATM_14(inner);
                                    break;
                                case CConfig.Placements.OBRITIA_15:
                                    pl = m_Map.GetLocationFromStringLeclerc_15(inner);
                                    break;
                                case CConfig.Placements.BRAROVAN_16:
                                    pl = m_Map.GetLocationFromStringBrarovan_16(inner, comboBoxCustom.Text);
                                    break;
                                case CConfig.Placements.ANGEL_17:
                                    pl = m_Map.GetLocationFromString17(inner);
                                    break;
                                case CConfig.Placements.Flexible_19:
                                    pl = m_Map.GetLocationFromString19(inner);
                                    break;

                            }

                        if (pl == null)
                        {
                            // Places listed in Placements_VracLocations are skipped without a
                            // message.
                            if (Tools.IsValidList(CConfig.Placements_VracLocations) && CConfig.Placements_VracLocations.Contains(inner))
                            {
                                valid = false;
                                break;
                            }
                            switch (CConfig.Placement)
                            {
                                case CConfig.Placements.ANGEL_17:
                                case CConfig.Placements.Flexible_19:
                                    valid = false;
                                    placesErrors.Add(inner);
                                    break;
                                default:
                                    valid = false;
                                    break;
                            }

                            // un emplacement null ne correspond pas à la salle choisie
                            // l'emplacement est donc ignoré
                            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
                                break;
                           // Outside that OEM, every place that cannot be parsed shows its own
                           // message box.
                           MessageBox.Show("Format de l'emplacement "+ inner + "\r\nincorrect pour la référence: " + Reference);

                        }
                        else
                        {
                            // dict maps each place string to the first reference seen there. A
                            // second row for the same place replaces it with MULTI REF, which the
                            // quantity step then shows.
                            if (dict.ContainsKey(inner))
                            {
                                dict[inner] = txt;

                            }
                            else
                            {
                                // myList[index - 1] is the reference of this triple.
                                dict.Add(inner, myList[index - 1]);
                            }

                        }
                        break;
                    case 2:
                        if (!valid)
                            break;
                        // Lorvivel_12 shows the reference when the combo is empty or TOUT, and the
                        // quantity otherwise.
                        if (CConfig.Placement == CConfig.Placements.Lorvivel_12)
                        {
                            if (comboBoxReference.Text == "" || comboBoxReference.Text == "TOUT")
                            {
                                string refe = inner;
                                if (index >= 2) refe = myList[index - 2].ToString();
                                DisplayProductInDataGrid(pl, refe);

                            }
                            else
                                DisplayProductInDataGrid(pl, inner);
                        }
                        else
                        {
                            if (IsMulti)
                            {
                                // myList[index - 1] is the place. A cell already written for the
                                // first reference is overwritten with MULTI REF when the second
                                // one arrives.
                                if (dict[myList[index - 1]] == txt)
                                   multi = txt;
                                DisplayProductInDataGrid(pl, multi);
                            }
                            else
                                DisplayProductInDataGrid(pl, inner);
                        }
                        ProductCount++;
                        valid = false;

                        break;
                }   
                index++;
            }

            // Counts the rows drawn, not the distinct places.
            this.labelRef.Text = "Reference (" + ProductCount.ToString() + ")";
            ShowPlacementsErrors(placesErrors);
            ColorDGV();
        }

        /// <summary>
        /// Shows the total quantity per place, reading (place, sum) pairs with index % 2. For the
        /// BRINERO_129 OEM, the second value is the quantity sum and the summed product mini joined
        /// as text, for example "12 - 4".
        /// </summary>
        private void RefreshQuantitiesPerPlace()
        {
            InitBackGround(".");
            string sReq = "SELECT emplacement, SUM(quantite) FROM t_places GROUP BY emplacement";
            if (CConfig.CUSTOM(CConfig.OEM.BRINERO_129))
            {
                sReq = "SELECT pl.emplacement, CONCAT(CAST(SUM(pl.quantite) as char(20)), ' - ', CAST(SUM(pr.mini) as char(20)))";
                sReq += " FROM t_places AS pl, t_produits AS pr WHERE pl.reference=pr.reference GROUP BY emplacement";
            }
            int rc = m_GSM.Open(null);
            List<string> myList = m_GSM.GetMyListN(sReq, 2);
            m_GSM.Close();
            m_GSM.Error(rc);
            if (!Tools.IsValidList(myList))
            {
                MessageBox.Show("Aucun emplacement rempli");
                return;
            }
            var placesErrors = new List<string>();
            var index = 0;
            bool valid = true;
            CLocation pl = null;
            int ProductCount = 0;

            foreach (string inner in myList)
            {
                switch (index % 2)
                {
                    case 0:
                        if (!Tools.IsValidString(inner)) pl = null;
                        else
                            switch (CConfig.Placement)
                            {
                                case CConfig.Placements.Flexible3:
                                case CConfig.Placements.Flexible7:
                                    pl = CMapping.GetLocationFromString3(inner);
                                    break;
                                case CConfig.Placements.Flexible8:
                                    pl = m_Map.GetLocationFromStringFlexible8(inner);
                                    break;
                                case CConfig.Placements.Flexible9:
                                    pl = m_Map.GetLocationFromStringFlexible9(inner);
                                    break;
                                case CConfig.Placements.Lorvivel_12:
                                    pl = m_Map.GetLocationFromStringLorvivel12(inner);
                                    break;
                                case CConfig.Placements.MELMENIX_13:
                                    pl = m_Map.GetLocationFromStringFlexible13(inner);
                                    break;
                                case CConfig.Placements.BRARETEC_14:
                                    pl = m_Map.GetLocationFromStringCATM_14(inner);
                                    break;
                                case CConfig.Placements.OBRITIA_15:
                                    pl = m_Map.GetLocationFromStringLeclerc_15(inner);
                                    break;
                                case CConfig.Placements.BRAROVAN_16:
                                    pl = m_Map.GetLocationFromStringBrarovan_16(inner, comboBoxCustom.Text);
                                    break;
                                case CConfig.Placements.ANGEL_17:
                                    pl = m_Map.GetLocationFromString17(inner);
                                    break;
                                case CConfig.Placements.Flexible_19:
                                    pl = m_Map.GetLocationFromString19(inner);
                                    break;

                            }

                        // A null location that is neither in the bulk list nor an ANGEL_17 or
                        // Flexible_19 error stays valid; DisplayProductInDataGrid then returns at
                        // once for it.
                        valid = true;
                        if (pl == null)
                        {
                            if (Tools.IsValidList(CConfig.Placements_VracLocations) && CConfig.Placements_VracLocations.Contains(inner))
                            {
                                valid = false;
                                break;
                            }

                            switch (CConfig.Placement)
                            {
                                case CConfig.Placements.ANGEL_17:
                                case CConfig.Placements.Flexible_19:
                                    valid = false;
                                    placesErrors.Add(inner);
                                    break;
                            }
                        }
                        break;
                    case 1:

                        if (!valid)
                            break;
                        DisplayProductInDataGrid(pl, inner);
                        ProductCount++;
                        valid = false;

                        break;
                }
                index++;
            }

            this.labelRef.Text = "Reference (" + ProductCount.ToString() + ")";
            ShowPlacementsErrors(placesErrors);
            ColorDGV();
        }



        /// <summary>
        /// Keywords, and every search made under the BRAROVAN_72 OEM, go to RefreshSpecial. A plain
        /// reference is matched exactly in SQL, and each of its places shows the reference text.
        /// </summary>
        private void RefreshReference(string Reference)
        {
            if (Reference == "TOUT")
            {
                RefreshSpecial(Reference);
                return;
            }

            if (Reference == "QUANTITES" || Reference == "QUANTITIES")
            {
                RefreshSpecial(Reference);
                return;
            }

            if (Reference == "REFERENCES")
            {
                RefreshSpecial(Reference);
                return;
            }

            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
            {
                RefreshSpecial(Reference);
                return;
            }

            InitBackGround(".");
            string sReq = "SELECT reference, emplacement, quantite FROM t_places WHERE reference ='" + SqlText(Reference) + "'";

            int rc = m_GSM.Open(null);
            List<string> myList = m_GSM.GetMyListN(sReq, 3);
            m_GSM.Close();
            m_GSM.Error(rc);
            if (myList == null || myList.Count < 1)
            {
                MessageBox.Show("Aucun article de cette référence en stock");
                return;
            }

            int index = 0;
            bool valid = false;
            CLocation pl = null;
            bool IsMulti = false;
            string multi = "";
            int ProductCount = 0;

            foreach (string inner in myList)
            {
                switch(index % 3)
                {
                    case 0:
                        // Passes when the stored reference contains the searched text; the
                        // reference is then drawn instead of the quantity.
                        if (inner.Contains(Reference))
                        {
                            IsMulti = true;
                            multi = inner;
                            valid = true;
                        }
                        break;
                    case 1:
                        if (!valid)
                            break;
                        if (!Tools.IsValidString(inner)) pl = null;
                        else
                            switch (CConfig.Placement)
                            {
                                case CConfig.Placements.Flexible3:
                                case CConfig.Placements.Flexible7:
                                    pl = CMapping.GetLocationFromString3(inner);
                                    break;
                                case CConfig.Placements.Flexible8:
                                    pl = m_Map.GetLocationFromStringFlexible8(inner);
                                    break;
                                case CConfig.Placements.Flexible9:
                                    pl = m_Map.GetLocationFromStringFlexible9(inner);
                                    break;
                                case CConfig.Placements.Lorvivel_12:
                                    pl = m_Map.GetLocationFromStringLorvivel12(inner);
                                    break;
                                case CConfig.Placements.MELMENIX_13:
                                    pl = m_Map.GetLocationFromStringFlexible13(inner);
                                    break;
                                case CConfig.Placements.BRARETEC_14:
                                    pl = m_Map.GetLocationFromStringCATM_14(inner);
                                    break;
                                case CConfig.Placements.OBRITIA_15:
                                    pl = m_Map.GetLocationFromStringLeclerc_15(inner);
                                    break;
                                case CConfig.Placements.BRAROVAN_16:
                                    pl = m_Map.GetLocationFromStringBrarovan_16(inner, comboBoxCustom.Text);
                                    break;
                                case CConfig.Placements.ANGEL_17:
                                    pl = m_Map.GetLocationFromString17(inner);
                                    break;
                                case CConfig.Placements.Flexible_19:
                                    pl = m_Map.GetLocationFromString19(inner);
                                    break;

                            }

                        // A bad place only shows a message; DisplayProductInDataGrid returns at
                        // once for the null location.
                        if (pl == null)
                            MessageBox.Show("Format de l'emplacement "+ inner + "\r\nincorrect pour la référence: " + Reference);
                        break;
                    case 2:
                        if (!valid)
                            break;
                        if (IsMulti)
                        DisplayProductInDataGrid(pl, multi);
                        else
                            DisplayProductInDataGrid(pl, inner);
                        ProductCount++;
                        valid = false;

                        break;
                }   
                index++;
            }

            this.labelRef.Text = "Reference (" + ProductCount.ToString() + ")";
            ColorDGV();
        }


        /// <summary>
        /// Starts an Excel document from the Model template. A non-zero code shows three messages,
        /// the document's own message among them, and returns null so the caller stops.
        /// </summary>
        private TelneRo.CExcelDoc CreateDocument(string Model, string FileName)
        {
            TelneRo.CExcelDoc Xls = new TelneRo.CExcelDoc();
            int rc = Xls.StartExcelDocument(Model, FileName);
            if (rc != 0)
            {
                TelneRo.Local.MsgBox("Erreur (91) à la création de " + FileName + " à partir de " + Model + " depuis " + Environment.CurrentDirectory);
                TelneRo.Local.MsgBox("Code: " + rc.ToString());
                MessageBox.Show(Xls.m_Message);
                return null;
            }
            return Xls;
        }

        /// <summary>
        /// ShowFile is passed on to CloseExcelDocument; a non-zero code is shown and returned.
        /// </summary>
        private int MyCloseExcel(TelneRo.CExcelDoc Excel, bool ShowFile)
        {
            int rc = Excel.CloseExcelDocument(ShowFile);
            if (rc != 0)
                TelneRo.Local.MsgBox("Erreur à l'écriture du fichier : " + rc.ToString());
            return rc;
        }

        /// <summary>
        /// For Flexible_19 this button shows quantities per place. Otherwise it writes one
        /// spreadsheet row per product (reference, designation, supplier and the number of t_places
        /// rows for it), then opens the file.
        /// </summary>
        private void buttonPallets_Click(object sender, EventArgs e)
        {
            if (CConfig.Placement == CConfig.Placements.Flexible_19)
            {
                RefreshQuantitiesPerPlace();
                return;
            }
            string Base = "EMPLACEMENTS";
            string tempFile = Base + ".txt";
            // Export Excel
            string strDate = "";
            strDate = Base + ".xls";
            string excelTargetFileName = F_ExpeRecep.PrepareExcel(Base, out strDate, ".xls");
            // PrepareExcel may return an .xlsx name; it is changed to .xls to match the
            // EMPLACEMENTS_.xls template.
            excelTargetFileName = excelTargetFileName.Replace(".xlsx", ".xls");
            CExcelDoc XL = CreateDocument(Base + "_.xls", excelTargetFileName) ;
            if (XL == null) return;

            string reference = "";
            string designation = "";
            string fournisseur = "";
            string Emp = "";
            int rcX = 0;
            int C0 = 1;
            int row = 2;
            // Headers go in row 1. The first argument is the column: the data rows below pass C0 +
            // n as the column and row as the row.
            XL.WriteExcelString(1, 1, "REF ARTICLE"); 
            XL.WriteExcelString(2, 1, "DESIGNATION");
            XL.WriteExcelString(3, 1, "FOURNISSEUR");
            XL.WriteExcelString(4, 1, "EMPLACEMENTS OCCUPES");

            m_GSM.Open(null);
            System.Collections.Generic.List<object> lines = m_GSM.ExecReadColumn("SELECT Reference FROM t_produits ORDER BY Reference");
            foreach (object o in lines)
            {
                reference = (string)o;

                string reqQuantite = "SELECT count(t_places.Emplacement)";
                reqQuantite += " FROM t_places ";
                reqQuantite += " WHERE (reference = '" + SqlText(reference) + "')";


                string reqDesignation = "SELECT t_produits.Designation";
                reqDesignation += " FROM t_produits";
                reqDesignation += " WHERE (Reference = '" + SqlText(reference) + "')";

                string reqFournisseur = "SELECT t_produits.Fournisseur";
                reqFournisseur += " FROM t_produits";
                reqFournisseur += " WHERE (Reference = '" + SqlText(reference) + "')"; ;

                System.Collections.Generic.List<object> lis = m_GSM.ExecuteReader(reqDesignation);
                System.Collections.Generic.List<object> lifour = m_GSM.ExecuteReader(reqFournisseur);
                // Three queries run per product, all on the one connection opened for the whole
                // loop.
                System.Collections.Generic.List<object> liz = m_GSM.ExecuteReader(reqQuantite);

                // A product with no designation row stops the whole export at that point.
                if (lis == null) return;
                if (lis.Count == 0)
                {
                    MessageBox.Show("Aucun enregistrement");
                    return;
                }

                // rcX collects the write codes for this row. Each inner loop stops at its first
                // failure, and the export then moves on to the next product.
                rcX = XL.WriteExcelString(C0, row, reference);

                foreach (object o2 in lis)
                {
                    designation = o2.ToString();
                    rcX += XL.WriteExcelString(C0 + 1, row, designation);
                    if (rcX != 0) break;
                }
                foreach (object o3 in lifour)
                {
                    fournisseur = o3.ToString();
                    rcX += XL.WriteExcelString(C0 + 2, row, fournisseur);
                    if (rcX != 0) break;
                }
                foreach (object o4 in liz)
                {
                    Emp = o4.ToString();
                    rcX += XL.WriteExcelString(C0 + 3, row, Emp);
                    if (rcX != 0) break;
                }

                row++;
            }
            m_GSM.Close();
            MyCloseExcel(XL, false);
            int nbR = Persistant.Increment(tempFile);

            Tools.Launcher(XL.GetFileName(), true);
        }

        /// <summary>
        /// Central search, used by the Localiser button, by Enter in the reference combo and by
        /// selecting a reference. LIBRE or FREE in either combo shows the free places; otherwise
        /// the layout chooses between RefreshReference and RefreshSpecial.
        /// </summary>
        private void ButtonSearch()
        {
            this.labelRef.Text = "Reference ";
            if (comboBoxCustom.Text == "LIBRE" || comboBoxReference.Text == "LIBRE" || comboBoxCustom.Text == "FREE" || comboBoxReference.Text == "FREE" )
            {
                this.RefreshFromDB_Free();
                return;
            }

            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible9:
                    // Flexible9 entries have the form reference_ref2, and only the reference is
                    // searched.
                    var s = comboBoxReference.Text.Split('_');
                    RefreshReference(s[0]);
                    break;
                case CConfig.Placements.MELMENIX_13:
                case CConfig.Placements.ANGEL_17:
                case CConfig.Placements.Flexible_19:
                    RefreshSpecial(comboBoxReference.Text);
                    break;
                default:
                    RefreshReference(comboBoxReference.Text);
                    break;
            }
            // For the BRAROVAN_72 OEM, the cells are then recoloured by supplier, with one
            // connection held open for all the lookups.
            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
            {
                int rc = m_GSM.Open(null);
                ColorBrarovan();
                m_GSM.Close();
            }
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            ButtonSearch();
        }

        /// <summary>
        /// Colours each cell from its text. "." is white. Any other text is looked up as a product
        /// reference: its Designation serves as the supplier code in t_fournisseurs, and that
        /// contact's Adresse is read as an HTML colour such as #FF8000. An unknown product gives
        /// white; a product without a matching contact keeps its current colour. m_GSM must already
        /// be open.
        /// </summary>
        private void ColorBrarovan()
        {
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    string Ref = cell.Value.ToString();
                    if (Ref == ".")
                    {
                        cell.Style.BackColor = Color.White;
                    }
                    else
                    {
                        CProduct P = m_GSM.GetProductByReference(Ref);
                        if (P != null)
                        {
                            var Fournisseur = P.Designation;
                            var Contact = m_GSM.GetContactByTableAndSigle("t_fournisseurs", Fournisseur);
                            if (Contact != null)
                            {
                                var Couleur = Contact.Adresse;
                                System.Drawing.Color C = System.Drawing.ColorTranslator.FromHtml(Couleur);
                                cell.Style.BackColor = C;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                            cell.Style.BackColor = Color.White;
                    }
                }
            }
        }


        /// <summary>
        /// Darkens one colour channel by level. The factor is 1.0 for level 0 and drops by 0.1 per
        /// level to 0.3 at level 7; any other level uses 1.0. Then 10 is added and the result is
        /// capped at 255. Examples: 200 at level 2 gives 160 + 10 = 170, and 250 at level 0 gives
        /// 255.
        /// </summary>
        private int GetLevelColor(int val, int level)
        {
            double i = 1f;
            switch (level)
            {
                case 0:
                    i = 1;
                    break;
                case 1:
                    i = .9;
                    break;
                case 2:
                    i = .8;
                    break;
                case 3:
                    i = .7;
                    break;
                case 4:
                    i = .6;
                    break;
                case 5:
                    i = .5;
                    break;
                case 6:
                    i = .4;
                    break;
                case 7:
                    i = .3;
                    break;
                default:
                    i = 1;
                    break;
            }
            val = (int)(val * i);
            val += 10;
            if (val > 255)
                val = 255;
            return val;
        }
        /// <summary>
        /// Uses index / nbLevels as the level; with 4 levels, indexes 4 to 7 get shade 1.
        /// </summary>
        private int MyColorFlexible7(int val, int index)
        {
            return GetLevelColor(val, index / CConfig.Placements_nbLevels);
        }

        /// <summary>
        /// Same scaling as GetLevelColor, with shades up to 10 (factors 0.2, 0.1 and 0.01), and the
        /// level taken as index / nbLevels. A zero channel still ends at 10.
        /// </summary>
        private int MyColorLorvivel12(int val, int index)
        {
            double i = 1f;
            switch (index / CConfig.Placements_nbLevels)
            {
                case 0:
                    i = 1;
                    break;
                case 1:
                    i = .9;
                    break;
                case 2:
                    i = .8;
                    break;
                case 3:
                    i = .7;
                    break;
                case 4:
                    i = .6;
                    break;
                case 5:
                    i = .5;
                    break;
                case 6:
                    i = .4;
                    break;
                case 7:
                    i = .3;
                    break;
                case 8:
                    i = .2;
                    break;
                case 9:
                    i = .1;
                    break;
                case 10:
                    i = .01;
                    break;
                default:
                    i = 1;
                    break;
            }
            val = (int)(val * i);
            val += 10;
            if (val > 255)
                val = 255;
            return val;
        }

        /// <summary>
        /// Attached to DGV1.CellPainting but sets nothing, so default painting applies; colours
        /// come from the BackColor values set in ColorDGV.
        /// </summary>
        private void dataGridView1_CellPainting_1(object sender, DataGridViewCellPaintingEventArgs e)
        {

        }

        /// <summary>
        /// Cycles through 13 colours by n % 13, so n = 13 gives Lime again. For n = -1 the
        /// remainder is -1, which falls to the default, White.
        /// </summary>
        private Color ColorFromList(int n)
        {
            Color c = Color.White;

            switch ((n % 13) + 1)
            {
                case 1:
                    c = Color.Lime;
                    break;
                case 2:
                    c = Color.Yellow;
                    break;
                case 3:
                    c = Color.Orange;
                    break;
                case 4:
                    c = Color.Turquoise;
                    break;
                case 5:
                    c = Color.Orchid;
                    break;
                case 6:
                    c = Color.AliceBlue;
                    break;
                case 7:
                    c = Color.PaleVioletRed;
                    break;
                case 8:
                    c = Color.SandyBrown;
                    break;
                case 9:
                    c = Color.LightSeaGreen;
                    break;
                case 10:
                    c = Color.LightCyan;
                    break;
                case 11:
                    c = Color.LightPink;
                    break;
                case 12:
                    c = Color.LightSteelBlue;
                    break;
                case 13:
                    c = Color.LightYellow;
                    break;
                default:
                    c = Color.White;
                    break;
            }
            return c;
        }

        private bool RacksNotUsed13(int x, int y)
        {
            var col = y / 5;
            var line = 5 - (y % 5);

               switch (col)
               {
                   case 0:
                   case 1:
                   case 2:
                   case 3: if (x > 2) return true; break;
                   case 4: if (line > 2) return true; break;
               }

            return false;
        }

        /// <summary>
        /// Takes the block colour from y / nbLevels and shades it by the given level; with 5
        /// levels, row 12 is block 2, orange.
        /// </summary>
        private Color GetColor(int y, int level)
        {
            Color c = ColorFromList(y / CConfig.Placements_nbLevels);
            c = Color.FromArgb(GetLevelColor(c.R, level), GetLevelColor(c.G, level), GetLevelColor(c.B, level));
            return c;
        }

        /// <summary>
        /// Light grey for the fixed cells that have no rack; everything else is painted like
        /// Flexible8.
        /// </summary>
        Color CellPainting13(int x, int y)
        {
            if (RacksNotUsed13(x, y))
                return Color.LightGray;
            return CellPainting8(x, y);
        }

        /// <summary>
        /// Picks a colour from the first letter of the row header, with letters 13 apart sharing a
        /// colour (A and N, B and O, and so on), then shades it by level. A missing header, or one
        /// shorter than three characters, gives white before shading. "X" turns black.
        /// </summary>
        Color CellPainting7(int x, int y)
        {
            Color c = Color.White;
            string header = "";
            try
            {
                header = DGV1.Rows[y].HeaderCell.Value.ToString();

            }
            catch
            {
    
            }
            string s = "";
            if (header.Length >= 3)
                s = header[0].ToString();
            // m_Map.GetLevelFlexible7 gives a level index, and MyColorFlexible7 divides it by
            // nbLevels again.
            int l = m_Map.GetLevelFlexible7(y);

            switch (s)
            {
                case "A":
                case "N":
                    c = Color.Lime;
                    break;
                case "B":
                case "O":
                    c = Color.Yellow;
                    break;
                case "C":
                case "P":
                    c = Color.Orange;
                    break;
                case "D":
                case "Q":
                    c = Color.Turquoise;
                    break;
                case "E":
                case "R":
                    c = Color.Orchid;
                    break;
                case "F":
                case "S":
                    c = Color.AliceBlue;
                    break;
                case "G":
                case "T":
                    c = Color.PaleVioletRed;
                    break;
                case "H":
                case "U":
                    c = Color.SandyBrown;
                    break;
                case "I":
                case "V":
                    c = Color.LightSeaGreen;
                    break;
                case "J":
                case "W":
                    c = Color.LightCyan;
                    break;
                case "K":
                case "X":
                    c = Color.LightPink;
                    break;
                case "L":
                case "Y":
                    c = Color.LightSteelBlue;
                    break;
                case "M":
                case "Z":
                    c = Color.LightYellow;
                    break;
                default:
                    c = Color.White;
                    break;
            }
            c = Color.FromArgb(MyColorFlexible7(c.R, l), MyColorFlexible7(c.G, l), MyColorFlexible7(c.B, l));
            switch ((string)(DGV1.Rows[y].Cells[x].Value))
            {
                case "X":
                    c = Color.Black;
                    break;
            }

            return c;
        }

         /// <summary>
         /// Used for Flexible8, Flexible9, BRARETEC_14 and, through CellPainting13, MELMENIX_13.
         /// The alley colour comes from the row's block and the shade from the row's offset in it,
         /// so the top row of each block is the lightest. "X" turns black.
         /// </summary>
         Color CellPainting8(int x, int y)
         {
            int level = y % CConfig.Placements_nbLevels;
            Color c = GetColor(y, level);

            switch ((string)(DGV1.Rows[y].Cells[x].Value))
            {
                case "X":
                    c = Color.Black;
                    break;
            }

            return c;
        }

         /// <summary>
         /// Greys columns at or past the alley's MaxRack17 entry, and rows whose level counted from
         /// the bottom (nbLevels minus the offset) exceeds MaxLevel17. With 6 levels and a limit of
         /// 4, the first two rows of the block are grey. Both lists need an entry for every alley
         /// block in the grid.
         /// </summary>
         Color CellPainting17(int x, int y)
         {
             var alley = y / CConfig.Placements_nbLevels;

             if (x >= MaxRack17[alley]) return Color.Gray;

             int level = y % CConfig.Placements_nbLevels;

             if ((level - CConfig.Placements_nbLevels) * -1 > MaxLevel17[alley]) return Color.Gray;

             Color c = GetColor(y, level);
             switch ((string)(DGV1.Rows[y].Cells[x].Value))
             {
                 case "X":
                    c = Color.Black;
                     break;
             }

             return c;
         }

         /// <summary>
         /// Greys every fifth column (x % 5 == 4) in the first alley block and otherwise paints
         /// like CellPainting8. ColorDGV uses CellPaintingXX for Flexible_19, not this method.
         /// </summary>
         Color CellPainting19(int x, int y)
         {
             int lCol = y / CConfig.Placements_nbLevels ;
             int level = y % CConfig.Placements_nbLevels;

             if (lCol == 0 && (x % 5) == 4)
                 return Color.Gray;

             Color c = GetColor(y, level);
             switch ((string)(DGV1.Rows[y].Cells[x].Value))
             {
                 case "X":
                     c = Color.Black;
                     break;
             }

             return c;
         }

         /// <summary>
         /// Rows with y % 12 equal to 5 or 6 stay white; the others get the block colour and shade.
         /// After the "X" check, columns 8 to 10 below row 4 turn grey, which also overrides black.
         /// </summary>
         Color CellPainting15(int x, int y)
         {
             Color c = Color.White;

             int level = y % CConfig.Placements_nbLevels;

             switch (y % 12)
                 {
                     case 5:
                     case 6:
                        break;
                     default:
                     level = y % CConfig.Placements_nbLevels;
                     c = GetColor(y, level);
                        break;
                 }

             switch ((string)(DGV1.Rows[y].Cells[x].Value))
             {
                 case "X":
                     c = Color.Black;
                     break;
             }
             if (x > 7 && x < 11)
             {
                 if(y > 4) c = Color.Gray;
             }
            


             return c;
         }

         /// <summary>
         /// Returns white for every cell.
         /// </summary>
         Color CellPaintingBrarovan(int x, int y)
         {
             Color c = Color.White;

             int level = y % CConfig.Placements_nbLevels;
             c = GetColor(y, level);
             c = Color.White;

             string Ref = (string)(DGV1.Rows[y].Cells[x].Value);
             return c;
         }

        /// <summary>
        /// Rows whose header starts with A or N are light yellow and the others white, both shaded
        /// by y / nbLevels over up to ten steps. "X" turns black. A header shorter than two
        /// characters counts as having no letter.
        /// </summary>
        Color CellPainting12(int x, int y)
        {
            Color c = Color.White;
            string header = "";
            try
            {
                header = DGV1.Rows[y].HeaderCell.Value.ToString();

            }
            catch
            {

            }
            string s = "";
            if (header.Length >= 2)
                s = header[0].ToString();
            int l = m_Map.GetLevelFlexible7(y);

            switch (s)
            {
                case "A":
                case "N":
                    c = Color.LightYellow;
                    break;
            }
            c = Color.FromArgb(MyColorLorvivel12(c.R, y), MyColorLorvivel12(c.G, y), MyColorLorvivel12(c.B, y));
            switch ((string)(DGV1.Rows[y].Cells[x].Value))
            {
                case "X":
                    c = Color.Black;
                    break;
            }

            return c;
        }

         /// <summary>
         /// Header clicks report -1 as the index and are ignored. Otherwise the layout's LoadCombox
         /// method fills the location combos from the cell.
         /// </summary>
         private void UpdateComboPosition(int col, int row)
         {
            if (col == -1) return;
            if (row == -1) return;
            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible3:
                    LoadCombox3(col, row);
                    break;
                case CConfig.Placements.Flexible7:
                    LoadCombox7(col, row);
                    break;
                case CConfig.Placements.Flexible8:
                    LoadCombox8(col, row);
                    break;
                case CConfig.Placements.Flexible9:
                    LoadCombox9(col, row);
                    break;
                case CConfig.Placements.Lorvivel_12:
                    LoadCombox12(col, row);
                    break;
                case CConfig.Placements.MELMENIX_13:
                    LoadCombox13(col, row);
                    break;
                case CConfig.Placements.BRARETEC_14:
                    LoadCombox14(col, row);
                    break;
                case CConfig.Placements.OBRITIA_15:
                    LoadCombox15(col, row);
                    break;
                case CConfig.Placements.BRAROVAN_16:
                    LoadCombox16(col, row);
                    break;
                case CConfig.Placements.ANGEL_17:
                    LoadCombox17(col, row);
                    break;
                case CConfig.Placements.Flexible_19:
                    LoadCombox19(col, row);
                    break;
            }
        }

         /// <summary>
         /// For the BRAROVAN_72 OEM, a click shows product details instead of filling the combos.
         /// </summary>
         private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
         {
            if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
                ShowInfoAlklog(e.RowIndex, e.ColumnIndex);
            else
                UpdateComboPosition(e.ColumnIndex, e.RowIndex);
         }

        /// <summary>
        /// Reads the cell text as a product reference and lists the product's fields with French
        /// captions. Ref entries 0 to 5 are read, so the product must carry at least six. Nothing
        /// is shown for an empty cell or an unknown product.
        /// </summary>
        public void ShowInfoAlklog(int row, int col)
        {
            string RET = "\r\n";
            if (row >= 0 && col >= 0 && DGV1.Rows[row].Cells[col].Value != null)
            {
                string Lb = DGV1.Rows[row].Cells[col].Value.ToString();
                m_GSM.Open(null);
                CProduct p = m_GSM.GetProductByReference(Lb);
                m_GSM.Close();
                if (p != null)
                {
                    string Msg = "";
                    Msg += "Client : " + p.Famille + RET;
                    Msg += RET;
                    Msg += "Date congélation : " + p.Ref[0] + RET;
                    Msg += RET;
                    Msg += "Blocage palette : " + p.Ref[1] + RET;
                    Msg += RET;
                    Msg += "Poids brut : " + p.Ref[2] + RET;
                    Msg += RET;
                    Msg += "Poids net : " + p.Ref[3] + RET;
                    Msg += RET;
                    Msg += "Ref Palette Client : " + p.Ref[4] + RET;
                    Msg += RET;
                    Msg += "Lot : " + p.Ref[5] + RET;
                    Msg += RET;
                    Msg += "Produit : " + p.Designation + RET;
                    Msg += RET;
                    Msg += "Nbr colis : " + p.Mini.ToString() + RET;
                    Msg += RET;
                    Msg += "DLUO : " + p.ProprieteDate.ToString() + RET;
                    Msg += RET;
                    Msg += "Emplacement : " + p.Emplacement + RET;
                    MessageBox.Show(Msg);
                }
            }

        }
 
        /// <summary>
        /// Two-step move. The first double-click, on a place holding the selected reference, stores
        /// that box and disables the operation buttons. The second double-click, on any place,
        /// becomes the destination; when that place is empty, a new box is created there for the
        /// same reference. The place is read from the combos, not from the event's cell.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string Emp = GetEmplacementFromCombos();
            if (Emp == null) return;
            int rc = m_GSM.Open(null);
            CBox Bo = m_GSM.GetBoxByLocation(Emp, comboBoxReference.Text);
            m_GSM.Close();

            if (m_MovingBox == null)
            {
                if (Bo == null)
                {
                    Local.MsgBox(" Le double clic permet de déplacer des produits\r\nChoisissez un emplacement de " + comboBoxReference.Text,
                                "Use double clic to move products");
                }
                else
                {
                    m_MovingBox = Bo;
                    ButtonsOperationEnabled(false);
                    Local.MsgBox("Double-cliquez sur la destination", "Double click on destination");
                }
                return;
            }

            if (Bo == null)
            {
                Bo = new CBox();
                Bo.reference = m_MovingBox.reference;
                Bo.emplacement = GetEmplacementFromCombos();
            }

            NewMoveBox(m_MovingBox, Bo);
            // Cleared after NewMoveBox whatever the dialog result, so a cancelled move also ends
            // here.
            m_MovingBox = null ;

        }

        /// <summary>
        /// The rack is column + 1 in two digits. Row header characters 0 and 1 give the alley and
        /// character 2 the level; a missing header is caught, and both stay empty.
        /// </summary>
        private void LoadCombox7(int col, int row)
        {
            comboBoxRack.Text = (col + 1).ToString("00");

            string header = "";
            try
            {
                header = DGV1.Rows[row].HeaderCell.Value.ToString();

            }
            catch
            {
            }
            string alley  = "";
            string level = ""; 
            if (header.Length >= 3)
            {
                alley = header[0].ToString() + header[1].ToString();
                level = header[2].ToString();
            }

            comboBoxAlley.Text = alley;
            comboBoxLevel.Text = level;
        }

        /// <summary>
        /// Inverse of the Flexible8 case in DisplayProductInDataGrid. With 4 levels and 2
        /// positions, row 5, column 3 gives alley index 1, rack 02, level 4 - 1 - 1 = 2 and
        /// position index 1, and those values map back to row 5, column 3.
        /// </summary>
        private void LoadCombox8(int col, int row)
        {
            int iAlley = (row / CConfig.Placements_nbLevels); ;
            int iRack = (col / CConfig.Placements_nbPositions) + 1;

            comboBoxAlley.Text = TelneRo.Tools.GetLetterA0(iAlley);
            comboBoxRack.Text = iRack.ToString("00");

            int iLevel = (row % CConfig.Placements_nbLevels);
            iLevel = CConfig.Placements_nbLevels - iLevel - 1;
            comboBoxLevel.Text = iLevel.ToString();

            int iPosition = col % CConfig.Placements_nbPositions;
            comboBoxPosition.Text = iPosition.ToString();
            comboBoxPosition.Text = TelneRo.Tools.GetLetterA0(iPosition);

        }

        /// <summary>
        /// Same arithmetic as LoadCombox8, with alley labels from the same CMapping helper that
        /// InitCombos9 uses.
        /// </summary>
        private void LoadCombox9(int col, int row)
        {
            int iAlley = (row / CConfig.Placements_nbLevels); ;
            int iRack = (col / CConfig.Placements_nbPositions) + 1;

            comboBoxAlley.Text = m_Map.GetLetterRobin(iAlley);
            comboBoxRack.Text = iRack.ToString("00");

            int iLevel = (row % CConfig.Placements_nbLevels);
            iLevel = CConfig.Placements_nbLevels - iLevel - 1;
            comboBoxLevel.Text = iLevel.ToString();

            int iPosition = col % CConfig.Placements_nbPositions;
            comboBoxPosition.Text = iPosition.ToString();
            comboBoxPosition.Text = TelneRo.Tools.GetLetterA0(iPosition);

        }

        /// <summary>
        /// Sets the rack from the column and the level from the number after '_' in the row header,
        /// so Tiroir_07 gives 07. Alley and position are left unchanged.
        /// </summary>
        private void LoadCombox12(int col, int row)
        {
            if (row > DGV1.RowCount) return ;
            int iRack = (col / CConfig.Placements_nbPositions) + 1;
            comboBoxRack.Text = iRack.ToString("00");

            int iLevel = DGV1.RowCount - row;
            if (DGV1.Rows[row].HeaderCell.Value == null) return;
            string s = DGV1.Rows[row].HeaderCell.Value.ToString();
            int u = Tools.ConvToInt(s.Remove(0, s.IndexOf('_') + 1));
            comboBoxLevel.Text = (u).ToString("00");
        }

        /// <summary>
        /// The level counts down from nbLevels on the first row of a block to 1 on its last row,
        /// and the position is column + 1; the rack is left as it is. This matches the MELMENIX_13
        /// case of DisplayProductInDataGrid.
        /// </summary>
        private void LoadCombox13(int col, int row)
        {
            int alley = (row / CConfig.Placements_nbLevels);
            comboBoxAlley.Text = TelneRo.Tools.GetLetterA0(alley);
            int level = (row % CConfig.Placements_nbLevels);
            level = CConfig.Placements_nbLevels - level;
            comboBoxLevel.Text = level.ToString();
            int pos = col + 1;
            comboBoxPosition.Text = pos.ToString();
        }

        /// <summary>
        /// Level, rack and position are all 1-based and two digits. With 3 levels and 2 positions,
        /// row 4, column 3 gives alley index 1, level 02, rack 02 and position 02.
        /// </summary>
        private void LoadCombox14(int col, int row)
        {
            int alley = (row / CConfig.Placements_nbLevels);
            comboBoxAlley.Text = TelneRo.Tools.GetLetterA0(alley);
            int level = (row % CConfig.Placements_nbLevels);
            level = CConfig.Placements_nbLevels - level;
            comboBoxLevel.Text = level.ToString("00");

            int iRack = (col / CConfig.Placements_nbPositions);
            comboBoxRack.Text = (iRack + 1).ToString("00");
            int iPosition = (col % CConfig.Placements_nbPositions);

            comboBoxPosition.Text = (iPosition + 1).ToString("00");
        }

        /// <summary>
        /// Row header character 0 is the alley and character 1 the level; the rack is the column
        /// header text.
        /// </summary>
        private void LoadCombox15(int col, int row)
        {
            var x = DGV1.Rows[row].HeaderCell.Value.ToString();

            comboBoxAlley.Text = x[0].ToString();
            comboBoxLevel.Text = x[1].ToString();
            var m = DGV1.Columns[col].HeaderText;
            comboBoxRack.Text = m;

        }

        /// <summary>
        /// Same reading as LoadCombox15: row header characters for alley and level, column header
        /// text for the rack.
        /// </summary>
        private void LoadCombox16(int col, int row)

        {
            var x = DGV1.Rows[row].HeaderCell.Value.ToString();

            comboBoxAlley.Text = x[0].ToString();
            comboBoxLevel.Text = x[1].ToString();
            var m = DGV1.Columns[col].HeaderText;
            comboBoxRack.Text = m;

        }

        /// <summary>
        /// A header longer than two characters holds a two-character alley followed by the level; a
        /// shorter one holds one character for each. The rack is the column header text.
        /// </summary>
        private void LoadCombox17(int col, int row)
        {
            if (DGV1.Rows[row].HeaderCell.Value == null) return;
            var x = DGV1.Rows[row].HeaderCell.Value.ToString();
            if (x.Length > 2)
            {

                comboBoxAlley.Text = x[0].ToString() + x[1].ToString();
                comboBoxLevel.Text = x[2].ToString();
            }
            else
            {
                comboBoxAlley.Text = x[0].ToString();
                comboBoxLevel.Text = x[1].ToString();
            }

            var m = DGV1.Columns[col].HeaderText;
            comboBoxRack.Text = m;

        }

        /// <summary>
        /// A grey cell has no place, so all four combos are cleared. Otherwise the cell's place
        /// string is split into fields: alley, rack, then position if several are configured, then
        /// level if several are configured. With RackLevelInversion, the second field is the level
        /// and the third the rack.
        /// </summary>
        private void LoadCombox19(int col, int row)
        {
            var m = DGV1.CurrentCell.Style.BackColor.ToString();
            if (DGV1.Rows[row].Cells[col].Style.BackColor == Color.Gray)
            {
                comboBoxAlley.Text = "";
                comboBoxLevel.Text = "";
                comboBoxRack.Text = "";
                comboBoxPosition.Text = "";
 
            }
            else
            {
                string s = GetPlaceFromCell(row, col);
                    if (!Tools.IsValidString(s)) return;
                var fieldsL = m_Map.GetCuttedPlacement(s);
                comboBoxAlley.Text = fieldsL[0];
                comboBoxRack.Text = fieldsL[1];
                if (CConfig.Placements_nbPositions > 1)
                {
                    comboBoxPosition.Text = fieldsL[2];
                    if (CConfig.Placements_nbLevels > 1)
                        comboBoxLevel.Text = fieldsL[3];
                }
                else if (CConfig.Placements_nbLevels > 1) 
                    comboBoxLevel.Text = fieldsL[2];

                if (CConfig.Placement_RackLevelInversion && CConfig.Placements_nbLevels > 1)
                {
                    comboBoxLevel.Text = fieldsL[1];
                    comboBoxRack.Text = fieldsL[2];
                }
            }

        }

        /// <summary>
        /// Returns the row header text followed by the column header text, the same pieces
        /// LoadCombox17 puts into the combos.
        /// </summary>
        private string GetPlaceFromCell17(int row, int col)
        {
            string iEmp = "";
            if (DGV1.Rows[row].HeaderCell.Value == null) return iEmp;
            var x = DGV1.Rows[row].HeaderCell.Value.ToString();
            if (x.Length > 2)
            {
                iEmp = x[0].ToString() + x[1].ToString();
                iEmp += x[2].ToString();
            }
            else
            {
                iEmp = x[0].ToString();
                iEmp += x[1].ToString();
            }

            string m = DGV1.Columns[col].HeaderText;
            iEmp += m;
            return iEmp;
        }


        /// <summary>
        /// Builds the place string of a Flexible_19 cell: alley, rack, then the optional position
        /// and level, each formatted by CMapping and joined by its Separator. With separator '-',
        /// alley B, rack 03, position 2 and level 1, it reads B-03-2-1. RackLevelInversion rebuilds
        /// the string as alley, level, rack, with no position.
        /// </summary>
        private string GetPlaceFromCell(int row, int col)
        {
            if (CConfig.Placement == CConfig.Placements.ANGEL_17)
                return GetPlaceFromCell17(row, col);

            int iAlley = GetAlleyFromCoordinatesXX(row);
            string alley = m_Map.GetAlleyFlexibleXX(iAlley);

            int iRack = GetRackFromCoordinatesXX(col);
            string rack = m_Map.GetFormatedRack(iRack);

            string position = "";
            if (CConfig.Placements_nbPositions > 1)
            {
                int iPosition = GetPositionFromCoordinatesXX(col);
                position = m_Map.GetPositionFlexibleXX(iPosition - 1);
            }

            string level = "";
            if (CConfig.Placements_nbLevels > 1)
            {
                int iLevel = GetLevelFromCoordinatesXX(row);
                level = m_Map.GetLevelFlexibleXX(iLevel);
            }

            string Emp = alley;
            Emp = Emp + m_Map.Separator + rack;

            if (CConfig.Placements_nbPositions > 1)
                Emp = Emp + m_Map.Separator + position;

            if (CConfig.Placements_nbLevels > 1 )
                Emp = Emp + m_Map.Separator + level;
            if (CConfig.Placement_RackLevelInversion)
                Emp = alley + m_Map.Separator + level + m_Map.Separator + rack;

            // A separator of X is removed everywhere afterwards, which also drops any X inside the
            // fields.
            if (m_Map.Separator == "X")
                Emp = Emp.Replace("X", "");
            return Emp;
        }


        /// <summary>
        /// Disabled while a move waits for its destination.
        /// </summary>
        private void ButtonsOperationEnabled(bool Enab)
        {
            buttonInput.Enabled = Enab;
            buttonOutDisplay.Enabled = Enab;
            buttonOutputStop.Enabled = Enab;
            buttonOutDisplay.Enabled = Enab;
            buttonOutStart.Enabled = Enab;
        }

        /// <summary>
        /// Shows the move dialog with the source, destination and source quantity. On OK it moves
        /// the chosen quantity from m_MovingBox (in this control's only call, the same box passed
        /// as Source) and redraws that reference. The buttons are re-enabled whatever the answer.
        /// </summary>
        private int NewMoveBox(CBox Source, CBox Destination)
        {
            int rc = 0;
            F_MovingBox2 FMB = new F_MovingBox2();
            FMB.SetColors(this.BackColor, this.buttonQuit.BackColor);
            FMB.Set(Source.emplacement, Destination.emplacement, Source.quantite.ToString());
            DialogResult DR = FMB.ShowDialog();
            if (DR == DialogResult.OK)
            {
                m_GSM.Open(null);
                rc = m_GSM.MoveProduct2(m_MovingBox, Destination, FMB.GetQuantity());
                m_GSM.Close();
                if (rc != 0) m_GSM.Error();
                RefreshReference(m_MovingBox.reference);
                m_MovingBox = null;
                ButtonsOperationEnabled(true);
            }
            ButtonsOperationEnabled(true);

            return rc;
        }

        /// <summary>
        /// Selecting a reference starts a search at once.
        /// </summary>
        private void comboBoxReference_SelectedIndexChanged(object sender, EventArgs e)
        {
            ButtonSearch();
        }

        /// <summary>
        /// Flexible9 entries are split on '_' before the lookup. A failed open returns null, even
        /// if a product was found.
        /// </summary>
        private CProduct GetSelectedProduct(bool Verbose = true)
        {
            if (!Tools.IsValidString(comboBoxReference.Text))
            {
                if (Verbose)
                    Local.MsgBox("Choisissez une référence", "Select a reference");
                return null;
            }
            int rc = m_GSM.Open(null);
            CBox Bo = new CBox();
            CProduct P;
            if (CConfig.Placement == CConfig.Placements.Flexible9)
            {
                var s = comboBoxReference.Text.Split('_');
                string REF = s[0];
                P = m_GSM.GetProductByReference(REF); // only the EAN
            }
            else
                P = m_GSM.GetProductByReference(comboBoxReference.Text);
            m_GSM.Close();

            if (rc != 0)
            {
                m_GSM.Error();
                return null;
            }
            return P;
        }

        /// <summary>
        /// Writes one CSV line per alley and level, with levels counting down; the outer loop runs
        /// NbRows times, with alley letters from index 0. Each column gives rack c / positions + 1
        /// and position letter c % positions, forming a place such as A03-2B that is then looked
        /// up. An empty place adds two empty fields; an occupied one adds
        /// place:reference=quantity;.
        /// </summary>
        private void Export1(System.IO.StreamWriter SW, int NbRows, int NbCols)
        {
            string Line = "";
            for (int iC = 0; iC < NbRows; iC++)
            {
                string s = TelneRo.Tools.GetLetterA0(iC);
                for (int iR = 0; iR < CConfig.Placements_nbLevels; iR++)
                {
                    int iL = CConfig.Placements_nbLevels - iR - 1;
                    Line = s + iL.ToString()+  ";";
                    for (int c = 0; c < NbCols; c++)
                    {
                        int iRack = (c / CConfig.Placements_nbPositions) + 1;
                        int iPos = (c % CConfig.Placements_nbPositions);
                        string sPos = TelneRo.Tools.GetLetterA0(iPos);
                        string emp = s + iRack.ToString("00") + "-" + iL.ToString() + sPos;
                        CBox Box = m_GSM.GetBoxByLocationOnly(emp);
                        if (Box == null)
                            Line += ";;";
                        else
                            Line = Line + emp + ":" + Box.reference + "=" + Box.quantite.ToString() + ";";

                    }
                    SW.WriteLine(Line);
                }
            }
        }

        /// <summary>
        /// Writes one CSV line per grid row, labelled with CMapping's alley and level for that row,
        /// followed by the reference and quantity at each cell's place from GetPlaceFromCell.
        /// </summary>
        private void Export2(System.IO.StreamWriter SW, int NbRows, int NbCols)
        {
            for (int iC = 0; iC < NbRows; iC++)
            {
                string Line = m_Map.GetAlleyFlexible3(iC) + m_Map.GetLevelFlexible3(iC) + ";";
                for (int c = 0; c < NbCols; c++)
                {
                    string emp = GetPlaceFromCell(iC, c);
                    CBox Box = m_GSM.GetBoxByLocationOnly(emp);
                    if (Box != null)
                        Line = Line + Box.reference + ";" + Box.quantite.ToString() + ";";
                    else
                        Line += ";;";

                }
                SW.WriteLine(Line);
            }
        }

        /// <summary>
        /// Writes a UTF-8 CSV with a Rangee header and one lettered column per grid column, runs
        /// the exporter for the layout, then opens the file. The connection stays open for the
        /// per-cell lookups.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "Export (.csv)|*.csv";
            DialogResult DR = saveFileDialog1.ShowDialog();
            if (DR != DialogResult.OK) return;

            System.IO.StreamWriter SW = new System.IO.StreamWriter(saveFileDialog1.FileName, false, Encoding.UTF8);
            int NbRows = DGV1.Rows.Count;
            int NbCols = DGV1.Columns.Count;
            string Line = "Rangee;";
            for (int c = 0; c < NbCols; c++)
                Line = Line + TelneRo.Tools.GetLetterA0(c + 1).ToString() + ";";
            SW.WriteLine(Line);
            m_GSM.Open(null);
            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible8:
                case CConfig.Placements.Flexible9:
                case CConfig.Placements.Lorvivel_12:
                    Export1(SW, NbRows, NbCols);
                    break;
                default:
                    Export2(SW, NbRows, NbCols);
                    break;
            }
            m_GSM.Close();
            SW.Close();
            Tools.Launcher(saveFileDialog1.FileName, true);
        }

        /// <summary>
        /// Shows pending exits when WORKFILE exists, then refreshes and runs
        /// F_PlacesTable.Verify(false).
        /// </summary>
        private void buttonDisplay_Click(object sender, EventArgs e)
        {
            ButtonDisplay1();
            this.RefreshAll(true);
            F_PlacesTable FP = new F_PlacesTable();
            FP.Verify(false);
        }

        /// <summary>
        /// Without WORKFILE there is nothing pending: a message is shown and both exit buttons are
        /// disabled.
        /// </summary>
        void ButtonDisplay1()
        {
            if (!System.IO.File.Exists(WORKFILE))
            {
                MessageBox.Show("Aucune sortie en cours");
                this.buttonOutputStop.Enabled = false;
                this.buttonOutDisplay.Enabled = false;
                return;
            }
            F_MoveOutPlaceStatus F = new F_MoveOutPlaceStatus();
            F.ShowDialog();
        }

        /// <summary>
        /// Opens F_MoveOutPlace to close exits, redraws the reference, and disables the exit
        /// buttons once WORKFILE is gone.
        /// </summary>
        private void buttonOutputStop_Click(object sender, EventArgs e)
        {
            if (!System.IO.File.Exists(WORKFILE))
            {
                MessageBox.Show("Aucune sortie lancée");
                return;
            }
            F_MoveOutPlace F = new F_MoveOutPlace();
            CProduct p = this.GetSelectedProduct(false);
            F.ShowDialog();
            RefreshReference(comboBoxReference.Text);
            if (!System.IO.File.Exists(WORKFILE))
            {
                buttonOutputStop.Enabled = false;
                buttonOutDisplay.Enabled = false;
            }
            F_PlacesTable FP = new F_PlacesTable();
            FP.Verify(false);
        }

        /// <summary>
        /// Lorvivel_12 also passes the designation to the exit dialog; all other layouts use
        /// ButtonOutStartMoveOut. The map is refreshed afterwards.
        /// </summary>
        private void buttonOutStart_Click(object sender, EventArgs e)
        {
            switch (CConfig.Placement)
            {
                default:
                    ButtonOutStartMoveOut();
                    break;
                case CConfig.Placements.Lorvivel_12:
                    ButtonOutputLorvivel12();
                    break;
            }
            RefreshAll(true);
        }

        /// <summary>
        /// Needs a known selected product. Any dialog result other than Cancel enables the buttons
        /// that show and close exits.
        /// </summary>
        void ButtonOutStartMoveOut()
        {
            CProduct p = this.GetSelectedProduct(false);
            if (p == null)
            {
                Local.MsgBox("Choisissez une référence", "Select a reference");
                return;
            }
            F_MoveOutNewPlace F = new F_MoveOutNewPlace();
            F.Set("", comboBoxCustom.Text, null);
            F.Set(p.Reference, comboBoxCustom.Text, null);
            DialogResult DR = F.ShowDialog();
            RefreshReference(comboBoxReference.Text);

            if (DR != DialogResult.Cancel)
            {
                buttonOutputStop.Enabled = true;
                buttonOutDisplay.Enabled = true;
            }
        }

        /// <summary>
        /// Same as ButtonOutStartMoveOut, but the product designation is passed to
        /// F_MoveOutNewPlace.
        /// </summary>
        void ButtonOutputLorvivel12()
        {
            CProduct p = this.GetSelectedProduct(false);
            if (p == null)
            {
                Local.MsgBox("Choisissez une référence", "Select a reference");
                return;
            }
            F_MoveOutNewPlace F = new F_MoveOutNewPlace();
            F.Set(p.Reference, comboBoxCustom.Text, p.Designation);
            DialogResult DR = F.ShowDialog();
            RefreshReference(comboBoxReference.Text);
            if (DR != DialogResult.Cancel)
            {
                buttonOutputStop.Enabled = true;
                buttonOutDisplay.Enabled = true;
            }
        }

        /// <summary>
        /// Picks the entry path by layout. Flexible_19 uses the map selection when the GALVEZA_106
        /// OEM or Placements_FromMap is set, and returns before the final check. Layouts with no
        /// case here, such as MELMENIX_13, go straight to F_PlacesTable.Verify.
        /// </summary>
        private void buttonInput_Click(object sender, EventArgs e)
        {
            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible3:
                case CConfig.Placements.Flexible7:
                case CConfig.Placements.Flexible8:
                case CConfig.Placements.Flexible9:
                    ButtonInput3();
                    break;
                case CConfig.Placements.Lorvivel_12:
                    ButtonInput12();
                    this.RefreshAll(true);
                    break;
                case CConfig.Placements.BRARETEC_14:
                    this.ButtonInput3();
                    this.RefreshAll(true);
                    break;
                case CConfig.Placements.OBRITIA_15:
                    this.ButtonInput3();
                    this.RefreshAll(true);
                    break;
                case CConfig.Placements.ANGEL_17:
                    this.ButtonInput3();
                    this.RefreshAll(true);
                    break;
                case CConfig.Placements.Flexible_19:
                    if (CConfig.CUSTOM(CConfig.OEM.GALVEZA_106) || CConfig.Placements_FromMap) InputPalletsFromMap(); else ButtonInput3();
                    this.RefreshAll(true);
                    return;
            }

            F_PlacesTable FP = new F_PlacesTable();
            FP.Verify(false);
        }

        /// <summary>
        /// Enters the selected product into each selected cell in turn, stopping at the first
        /// dialog not closed with OK. With Placements_Unique set, places already occupied are
        /// removed first and a count is shown.
        /// </summary>
        private void InputPalletsFromMap()
        {
            List<string> Places = GetSelectedPlaces();

            if (CConfig.Placements_Unique)
            {
                m_GSM.Open();
                List<string> OccupiedPlaces = m_GSM.GetOccupiedPlaces();
                m_GSM.Close();
                var CountRemovedPlaces = 0;
                // The loop runs over a copy, because removing items from the list being enumerated
                // would throw.
                List<string> ListForLooping = new List<string>(Places);

                foreach (string s in ListForLooping)
                {
                    if (OccupiedPlaces.Contains(s))
                    {
                        Places.Remove(s);
                        CountRemovedPlaces++;
                    }
                }

                MessageBox.Show(Places.Count.ToString() + " emplacements sélectionnés"
                    + "\r\n" + CountRemovedPlaces.ToString() + " emplacements retirés car déjà occupés");
            }

            CProduct Prod = GetSelectedProduct();
            if (Prod == null) return;
            foreach (string place in Places)
            {
                F_MoveIn F = new F_MoveIn();
                Prod.Emplacement = place;
                F.ProductToForm(Prod);
                if (F.ShowDialog() != DialogResult.OK) break;
            }
        }

        /// <summary>
        /// Relies on the painters: grey cells have no place and are left out. The order follows
        /// DGV1.SelectedCells.
        /// </summary>
        private List<string> GetSelectedPlaces()
        {
            List<string> Places = new List<string>();
            
            foreach (DataGridViewCell item in DGV1.SelectedCells)
            {
                if (item.Style.BackColor == Color.Gray)
                    continue ;
                string s = GetPlaceFromCell(item.RowIndex, item.ColumnIndex);
                Places.Add(s);
            }
            return Places;
        }

        /// <summary>
        /// Passes the product Id to F_Reception as the row to show. It passes -1 when there is no
        /// product or its Id is 0 or below.
        /// </summary>
        void ButtonInput12()
        {
            int rowIdx = -1 ; 
            CProduct P = GetSelectedProduct(false);
            if (P != null)
                if (P.Id > 0)
                    rowIdx = P.Id;

            F_Reception FR = new F_Reception();
            FR.SetData(rowIdx);
            FR.ShowDialog();
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            MyClose();
        }

        /// <summary>
        /// Enter (carriage return) in the reference combo runs the search.
        /// </summary>
        private void comboBoxReference_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                ButtonSearch();
        }

        /// <summary>
        /// Clears alley, rack and level when the row has no header text; negative rows are header
        /// clicks and are ignored.
        /// </summary>
        private void ClearCombo(int row)
        {
            if (row < 0)
                return;
            string header = (string)DGV1.Rows[row].HeaderCell.Value;
            if (header == null || header == "")
            {

                comboBoxAlley.Text = "";
                comboBoxRack.Text = "";
                comboBoxLevel.Text = "";
            }
        }


        /// <summary>
        /// Fills the combos on cell entry for layouts 3, 7, 8, 9 and 12 only; the other listed
        /// layouts do nothing.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int col = e.ColumnIndex;
            int row = e.RowIndex;

            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible3:
                    LoadCombox3(col, row);
                    break;
                case CConfig.Placements.Flexible7:
                    LoadCombox7(col, row);
                    break;
                case CConfig.Placements.Flexible8:
                    LoadCombox8(col, row);
                    break;
                case CConfig.Placements.Flexible9:
                    LoadCombox9(col, row);
                    break;
                case CConfig.Placements.Lorvivel_12:
                    LoadCombox12(col, row);
                    break;
                case CConfig.Placements.Jalvirel4:
                    break;
                case CConfig.Placements.Entry5:
                    break;
                case CConfig.Placements.Sunglass6:
                    break;
            }
 
        }

        /// <summary>
        /// English captions, applied at load when Local.IsFrench is false. They run after the
        /// Flexible_19 caption of buttonPallets is set, so that caption is replaced too.
        /// </summary>
        private void SetTexts()
        {
            labelRef.Text = " Reference";
            buttonLocate.Text = "Find";
            buttonPallets.Text = "NO!";
            buttonInput.Text = "Input";
            buttonOutStart.Text = "Remove order";
            buttonOutDisplay.Text = "Pending";
            buttonOutputStop.Text = "Removed";
            buttonQuit.Text = " Quit";
            labelAlley.Text = "Alley";
            labelRack.Text = "Rack";
            labelLevel.Text = "Level";
            labelPosition.Text = "Position";
        }

        /// <summary>
        /// Clears the emplacement of every product, then copies the place from t_places for
        /// products with a positive quantity. The order matters, since the first statement would
        /// wipe what the second wrote. m_GSM must already be open.
        /// </summary>
        private void UpdateProductsLorvivel12()
        {
            string sReq = "UPDATE t_produits SET Emplacement = ''";
            string sReq2 = "UPDATE t_produits, t_places";
            sReq2 = sReq2 + " SET t_produits.emplacement = t_places.emplacement";
            sReq2 = sReq2 + " WHERE t_produits.reference = t_places.reference";
            sReq2 = sReq2 + " AND t_produits.quantite > 0";
            m_GSM.NonQuery(sReq);
            m_GSM.NonQuery(sReq2);
        }

        /// <summary>
        /// Room-selection mode: rooms A, B and C go into the custom combo, and the entry, exit,
        /// search and export controls are hidden. The grid is only built when a room is picked,
        /// through comboBoxCustom_SelectedIndexChanged.
        /// </summary>
        private void LoadPlaces16()
        {
            comboBoxCustom.Items.Add("A");
            comboBoxCustom.Items.Add("B");
            comboBoxCustom.Items.Add("C");

            labelCustom.Text = "Salle";
            this.comboBoxCustom.Visible = true;
            labelCustom.Visible = true;
            buttonInput.Visible = false;
            buttonOutStart.Visible = false;
            buttonOutDisplay.Visible = false;
            buttonOutputStop.Visible = false;
            buttonLocate.Visible = false;
            buttonExport.Visible = false;
            comboBoxReference.Visible = false;
            labelRef.Visible = false;
            
        }

        /// <summary>
        /// Fills the hidden custom combo with alley numbers from 1, loads the grid, then swaps the
        /// screen positions of the rack and level controls.
        /// </summary>
        private void LoadPlaces17()
        {
            for (int i = 0; i < CConfig.Placements_nbAlleys; i++)
                this.comboBoxCustom.Items.Add((i + 1).ToString());
            this.comboBoxCustom.Visible = false;
            labelCustom.Visible = false;
            buttonExport.Visible = false;
            LoadPlacesAngel(true);
            SwitchControls(comboBoxRack, comboBoxLevel);
            SwitchControls(labelRack, labelLevel);
        }

        /// <summary>
        /// Swaps the screen positions of two controls.
        /// </summary>
        private void SwitchControls(Control C1, Control C2)
        {
            Point p = C1.Location;
            C1.Location = C2.Location;
            C2.Location = p;
        }

        /// <summary>
        /// Only ANGEL_17 and Flexible_19 report errors. A non-empty list gets a heading line, is
        /// written to PlaceErrors19.txt in the current directory, and is opened. The insert changes
        /// the caller's list.
        /// </summary>
        private void ShowPlacementsErrors(List<string> placesErrors)
        {
            var error = "PlaceErrors19.txt";
            switch (CConfig.Placement)
            {
                case CConfig.Placements.ANGEL_17:
                case CConfig.Placements.Flexible_19:
                    {
                        if (!Tools.IsValidList(placesErrors))
                            return;
                        placesErrors.Insert(0, "Emplacements en erreur :");
                        FendatraFile.ListToFile(placesErrors, error);
                        Tools.Launcher(error, true);
                        break;
                    }
            }
        }
        /// <summary>
        /// Startup order: return when CConfig.Nogo is set, set the default connection, read the
        /// Flexible_19 formats or the ANGEL_17 limits (returning early with a message when they are
        /// missing), fill the combos and tooltips, run the layout loader, then adjust which
        /// controls are shown. The position combo stays hidden unless the layout shows it.
        /// </summary>
        private void UserControlPlaces_Load(object sender, EventArgs e)
        {
            if (CConfig.Nogo) return;
            m_GSM.SetDefaultConnection();
            if (CConfig.Placement == CConfig.Placements.Flexible_19)
                m_Map.SetFormatFromConfigXX();
            if (CConfig.Placement == CConfig.Placements.ANGEL_17)
            {
                MaxRack17 = CConfig.GetIntListFromConfig("EMPLACEMENTS", "MAXRACKSPERALLEY");
                if (MaxRack17 == null)
                {
                    MessageBox.Show("Veuillez renseigner le paramètre [EMPLACEMENTS] MAXRACKPERALLEY=x;x;x;x;...");
                    return;
                }
                MaxLevel17 = CConfig.GetIntListFromConfig("EMPLACEMENTS", "MAXLEVELSPERALLEY");
                if (MaxLevel17 == null)
                {
                    MessageBox.Show("Veuillez renseigner le paramètre [EMPLACEMENTS] MAXLEVELSPERALLEY=x;x;x;x;...");
                    return;
                }
            }
            InitCombos();
            SetMyToolTips();

            this.buttonPallets.Visible = false;
            this.comboBoxPosition.Visible = false;

            switch (CConfig.Placement)
            {
                case CConfig.Placements.Flexible3:
                    LoadPlaces3();
                    // Flexible3 swaps the screen positions of the position and level controls.
                    SwitchControls(comboBoxPosition, comboBoxLevel);
                    SwitchControls(labelPosition, labelLevel);
                    comboBoxPosition.Visible = true;
                    break;
                case CConfig.Placements.Flexible7:
                    LoadPlaces7();
                    break;
                case CConfig.Placements.Flexible8:
                    this.LoadPlaces8();
                    break;
                case CConfig.Placements.Flexible9:
                    LoadPlaces9();
                    break;
                case CConfig.Placements.Lorvivel_12:
                    this.LoadPlaces12();
                    break;
                case CConfig.Placements.MELMENIX_13:
                    LoadPlaces13();
                    comboBoxPosition.Visible = true;
                    break;
                case CConfig.Placements.BRARETEC_14:
                    this.LoadPlaces14();
                    comboBoxPosition.Visible = true;
                    break;
                case CConfig.Placements.OBRITIA_15:
                    // OBRITIA_15 uses the MELMENIX_13 loader but keeps the position combo hidden.
                    this.LoadPlaces13();
                    break;
                case CConfig.Placements.BRAROVAN_16:
                    this.LoadPlaces16();
                    break;
                case CConfig.Placements.ANGEL_17:
                    LoadPlaces17();
                    break;
                case CConfig.Placements.Flexible_19:
                    // Flexible_19 shows position and level only when more than one of each is
                    // configured.
                    comboBoxPosition.Visible = CConfig.Placements_nbPositions > 1; ;
                    comboBoxLevel.Visible = CConfig.Placements_nbLevels > 1;
                    LoadPlacesXX();
                    break;
            }
            // Replaces the designer's borderless grid style.
            DGV1.CellBorderStyle = DataGridViewCellBorderStyle.Single;

            // Each label's visibility follows its combo.
            labelPosition.Visible = comboBoxPosition.Visible;
            labelLevel.Visible = comboBoxLevel.Visible;

            if (CConfig.Placement == CConfig.Placements.Flexible_19)
            {
                this.buttonPallets.Visible = true;
                this.buttonPallets.Text = "Qté / Emplacement";
            }

            if (!Local.IsFrench())
                SetTexts();
            // When version5.txt exists in the current directory, the quit button is hidden.
            if (System.IO.File.Exists("version5.txt"))
            {
                this.buttonQuit.Visible = false;
            }

            // The empty-places button is meant for ANGEL_17 and is reused as a place export for
            // the BRINERO_129 OEM.
            if (CConfig.Placement != CConfig.Placements.ANGEL_17)
                buttonEmptyPlaces.Visible = false;

            if (CConfig.CUSTOM(CConfig.OEM.BRINERO_129))
            {
                buttonEmptyPlaces.Visible = true;
                buttonEmptyPlaces.Text = "Export Emplacements";
            }
        }

        /// <summary>
        /// A left click fills the combos (or shows details, for the BRAROVAN_72 OEM) with
        /// m_ManualSelection set, so the combos' change events do not reselect a cell. A right
        /// click shows the content of the place, except for MELMENIX_13. Any other button shows box
        /// details when the cell text equals the selected reference.
        /// </summary>
        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_ManualSelection = true;
                if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
                    ShowInfoAlklog(e.RowIndex, e.ColumnIndex);
                else
                    UpdateComboPosition(e.ColumnIndex, e.RowIndex);
                m_ManualSelection = false;
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                if (CConfig.PLACEMENT(CConfig.Placements.MELMENIX_13)) return;
                ShowPlaceContent(e.RowIndex, e.ColumnIndex);
                return;
            }
            // Keyword entries have no single box to show.
            string Ref = comboBoxReference.Text;
            if (Ref == "TOUT") return;
            if (Ref == "REFERENCE") return; 
            if (Ref == "QUANTITE") return;
            if (Ref == "LIBRE") return;
            string strRef = (string)DGV1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (strRef != Ref) return ;
            string Loc = GetEmplacementFromCombos();
            m_GSM.Open(null);
            CBox Bo = m_GSM.GetBoxByLocation(Loc, Ref);
            m_GSM.Close();
            MessageBox.Show(Bo.ToMyString());

        }
        /// <summary>
        /// Selects the cell that matches the combos when the user changes one of them. It is
        /// skipped during a grid click and for grids with fewer than two rows;
        /// GetLocationFromCombos returns null until rack and level are set.
        /// </summary>
        private void DisplayFromCombo()
        {
            if (m_ManualSelection) return;
            if (DGV1.Rows.Count < 2)
                return;
            DGV1.ClearSelection();
            CLocation Loc = GetLocationFromCombos();
            if (Loc == null) return;

            DisplayProductInDataGrid(Loc, null);
        }


        private void comboBoxAlley_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DisplayFromCombo();
        }

        private void comboBoxRack_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DisplayFromCombo();
        }

        private void comboBoxLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DisplayFromCombo();
        }

        private void comboBoxPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DisplayFromCombo();
        }

        /// <summary>
        /// Saves the column widths under 'produits' before the base close.
        /// </summary>
        public override void MyClose(Control Mother = null)
        {
            FendatraGrid.SaveColWidth3(DGV1, "produits");
            base.MyClose(Mother);
        }



        /// <summary>
        /// Lists what a place holds, one entry per box, with extra product fields for the
        /// GALVEZA_106 and BRINERO_129 OEMs; a box whose reference no longer exists as a product is
        /// reported as such. Choosing Détails opens F_PlacesTable on that place, owned by this
        /// control.
        /// </summary>
        void ShowPlaceContent(int rowIndex, int colIndex)
        {
            string place = GetPlaceFromCell(rowIndex, colIndex);
            if (!Tools.IsValidString(place))
                return;
            string Msg = Local.Msg("Emplacement " , "Place ") + place;
            m_GSM.Open();
            List<CBox> boxes = m_GSM.GetBoxesByLocationOnly(place);
            m_GSM.Close();
            if (boxes == null || boxes.Count < 1)
            {
                Msg = Msg + "\r\n  "  + Local.Msg("Rien à cet emplacement" , "Nothing in this place");
                MessageBox.Show(Msg);
                return;
            }
            m_GSM.Open();
            foreach (CBox box in boxes)
            {
                CProduct p = m_GSM.GetProductByReference(box.reference);
                if (p == null)
                {
                    Msg += "\r\n\r\nPalette plus dans le stock "+ box.reference ;
                }
                else
                    switch (CConfig.Custom)
                    {
                        case CConfig.OEM.GALVEZA_106:
                            Msg = Msg + "\r\n  " + p.Ref[0] + " " + box.quantite.ToString();
                            break;
                        case CConfig.OEM.BRINERO_129:
                            Msg = Msg + "\r\n\r\nPalette : " + p.Reference + " (" + p.Quantite.ToString() + ")";
                            Msg = Msg + "\r\nClient :" + p.Famille;
                            Msg = Msg + "\r\n" + p.Designation;
                            Msg = Msg + "\r\nEAN : " + p.Ref[0];
                            Msg = Msg + "\r\nColis : " + p.Mini.ToString();
                            break;
                        default:
                            Msg = Msg + "\r\n  " + box.reference + " " + box.quantite.ToString();
                            break;
                    }
            }
            m_GSM.Close();
            FendatraMessageForm SMF = new FendatraMessageForm();
            SMF.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            SMF.SetTitle("Détails contenu emplacement");
            SMF.ShowCancelButton("Annuler");
            SMF.ShowYesButton("Détails");
            SMF.ShowLongMessage(Msg);
            if ((SMF.DialogResult == DialogResult.Cancel)) return;
            F_PlacesTable F1 = new F_PlacesTable();
            F1.SetPlace(place);
            F1.Show(this);
       }

        /// <summary>
        /// For the BRINERO_129 OEM, exports the selected places. For ANGEL_17, writes CMapping's
        /// list of empty places to EmptyPlaces.txt and opens it; the file is written even after the
        /// message saying the list could not be read.
        /// </summary>
        private void buttonEmptyPlaces_Click(object sender, EventArgs e)
        {
            if (CConfig.CUSTOM(CConfig.OEM.BRINERO_129))
            {
                ExportSelectedPlaces();
                return;
            }
            
            if (CConfig.Placement != CConfig.Placements.ANGEL_17)
                return;

            m_GSM.Open();
            var myLista = CMapping.GetEmptyLocationsAngel(m_GSM);
            m_GSM.Close();
            if (!Tools.IsValidList(myLista))
            {
                MessageBox.Show("Impossible de récupérer la liste des emplacements vides");
            }

            var myFile = "EmptyPlaces.txt";
            FendatraFile.ListToFile(myLista, myFile);
            Tools.Launcher(myFile, true);
        }

        /// <summary>
        /// Writes the place string of each selected cell, grey cells included, sorted in descending
        /// string order.
        /// </summary>
        private void ExportSelectedPlaces()
        {
            List<string> Locations = new List<string>();
            var Cells = DGV1.SelectedCells;
            if (Cells.Count < 1)
                return;
            foreach (DataGridViewCell Cell in Cells)
            {
                string Emp = GetPlaceFromCell(Cell.RowIndex, Cell.ColumnIndex);
                Locations.Add(Emp);
            }
            Locations = Locations
                .OrderByDescending(x => x)
                .ToList();
            FendatraFile.ListToFile(Locations, "EmplacementsSelectionnés.txt");
            MessageBox.Show("Emplacements exportés dans le fichier EmplacementsSelectionnés.txt");
        }

        /// <summary>
        /// Saves the widths after the user resizes a column; skipped while stored widths are being
        /// applied.
        /// </summary>
        private void DGV1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!m_LoadingColWidth)
                FendatraGrid.SaveColWidth4(DGV1);
        }

        /// <summary>
        /// Each cell holds "." for free, "X" for occupied, or a reference or quantity, depending on
        /// the last refresh; the painters read this text.
        /// </summary>
        private System.Windows.Forms.DataGridView DGV1;
        private System.Windows.Forms.Button buttonInput;
        private System.Windows.Forms.ComboBox comboBoxCustom;
        private System.Windows.Forms.ComboBox comboBoxReference;
        private System.Windows.Forms.Button buttonLocate;
        private System.Windows.Forms.ComboBox comboBoxAlley;
        private System.Windows.Forms.ComboBox comboBoxRack;
        private System.Windows.Forms.ComboBox comboBoxLevel;
        private System.Windows.Forms.Label labelAlley;
        private System.Windows.Forms.Label labelRack;
        private System.Windows.Forms.Label labelLevel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonOutputStop;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Label labelRef;
        private System.Windows.Forms.Label labelCustom;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button buttonOutStart;
        private System.Windows.Forms.Button buttonOutDisplay;
        private System.Windows.Forms.Button buttonPallets;
        private System.Windows.Forms.ComboBox comboBoxPosition;
        private System.Windows.Forms.Label labelPosition;
        private System.Windows.Forms.Button buttonEmptyPlaces;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer components, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid plus a side panel holding every combo and button, with the
        /// event handlers attached, including an empty CellPainting handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.DGV1 = new System.Windows.Forms.DataGridView();
            this.buttonInput = new System.Windows.Forms.Button();
            this.comboBoxCustom = new System.Windows.Forms.ComboBox();
            this.comboBoxReference = new System.Windows.Forms.ComboBox();
            this.buttonLocate = new System.Windows.Forms.Button();
            this.comboBoxAlley = new System.Windows.Forms.ComboBox();
            this.comboBoxRack = new System.Windows.Forms.ComboBox();
            this.comboBoxLevel = new System.Windows.Forms.ComboBox();
            this.labelAlley = new System.Windows.Forms.Label();
            this.labelRack = new System.Windows.Forms.Label();
            this.labelLevel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonEmptyPlaces = new System.Windows.Forms.Button();
            this.comboBoxPosition = new System.Windows.Forms.ComboBox();
            this.labelPosition = new System.Windows.Forms.Label();
            this.buttonPallets = new System.Windows.Forms.Button();
            this.buttonOutDisplay = new System.Windows.Forms.Button();
            this.buttonOutStart = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.labelRef = new System.Windows.Forms.Label();
            this.labelCustom = new System.Windows.Forms.Label();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonOutputStop = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DGV1
            // 
            this.DGV1.AllowUserToAddRows = false;
            this.DGV1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.Location = new System.Drawing.Point(4, 0);
            this.DGV1.Margin = new System.Windows.Forms.Padding(4);
            this.DGV1.Name = "DGV1";
            this.DGV1.RowHeadersWidth = 62;
            this.DGV1.Size = new System.Drawing.Size(825, 778);
            this.DGV1.TabIndex = 3;
            this.DGV1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.DGV1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            this.DGV1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting_1);
            this.DGV1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DGV1_ColumnWidthChanged);
            // 
            // buttonInput
            // 
            this.buttonInput.Location = new System.Drawing.Point(10, 359);
            this.buttonInput.Margin = new System.Windows.Forms.Padding(4);
            this.buttonInput.Name = "buttonInput";
            this.buttonInput.Size = new System.Drawing.Size(164, 40);
            this.buttonInput.TabIndex = 4;
            this.buttonInput.Text = "Entrée";
            this.buttonInput.UseVisualStyleBackColor = true;
            this.buttonInput.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // comboBoxCustom
            // 
            this.comboBoxCustom.FormattingEnabled = true;
            this.comboBoxCustom.Location = new System.Drawing.Point(12, 23);
            this.comboBoxCustom.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxCustom.Name = "comboBoxCustom";
            this.comboBoxCustom.Size = new System.Drawing.Size(164, 24);
            this.comboBoxCustom.TabIndex = 5;
            this.comboBoxCustom.SelectedIndexChanged += new System.EventHandler(this.comboBoxCustom_SelectedIndexChanged);
            // 
            // comboBoxReference
            // 
            this.comboBoxReference.FormattingEnabled = true;
            this.comboBoxReference.Location = new System.Drawing.Point(12, 71);
            this.comboBoxReference.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxReference.Name = "comboBoxReference";
            this.comboBoxReference.Size = new System.Drawing.Size(163, 24);
            this.comboBoxReference.TabIndex = 6;
            this.comboBoxReference.SelectedIndexChanged += new System.EventHandler(this.comboBoxReference_SelectedIndexChanged);
            this.comboBoxReference.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxReference_KeyPress);
            // 
            // buttonLocate
            // 
            this.buttonLocate.Location = new System.Drawing.Point(12, 99);
            this.buttonLocate.Margin = new System.Windows.Forms.Padding(4);
            this.buttonLocate.Name = "buttonLocate";
            this.buttonLocate.Size = new System.Drawing.Size(164, 40);
            this.buttonLocate.TabIndex = 7;
            this.buttonLocate.Text = "Localiser";
            this.buttonLocate.UseVisualStyleBackColor = true;
            this.buttonLocate.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // comboBoxAlley
            // 
            this.comboBoxAlley.FormattingEnabled = true;
            this.comboBoxAlley.Location = new System.Drawing.Point(94, 228);
            this.comboBoxAlley.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxAlley.Name = "comboBoxAlley";
            this.comboBoxAlley.Size = new System.Drawing.Size(81, 24);
            this.comboBoxAlley.TabIndex = 8;
            this.comboBoxAlley.SelectedIndexChanged += new System.EventHandler(this.comboBoxAlley_SelectedIndexChanged);
            // 
            // comboBoxRack
            // 
            this.comboBoxRack.FormattingEnabled = true;
            this.comboBoxRack.Location = new System.Drawing.Point(94, 259);
            this.comboBoxRack.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxRack.Name = "comboBoxRack";
            this.comboBoxRack.Size = new System.Drawing.Size(81, 24);
            this.comboBoxRack.TabIndex = 9;
            this.comboBoxRack.SelectedIndexChanged += new System.EventHandler(this.comboBoxRack_SelectedIndexChanged);
            // 
            // comboBoxLevel
            // 
            this.comboBoxLevel.FormattingEnabled = true;
            this.comboBoxLevel.Location = new System.Drawing.Point(94, 329);
            this.comboBoxLevel.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxLevel.Name = "comboBoxLevel";
            this.comboBoxLevel.Size = new System.Drawing.Size(81, 24);
            this.comboBoxLevel.TabIndex = 10;
            this.comboBoxLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxLevel_SelectedIndexChanged);
            // 
            // labelAlley
            // 
            this.labelAlley.AutoSize = true;
            this.labelAlley.Location = new System.Drawing.Point(12, 232);
            this.labelAlley.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAlley.Name = "labelAlley";
            this.labelAlley.Size = new System.Drawing.Size(57, 16);
            this.labelAlley.TabIndex = 11;
            this.labelAlley.Text = "Rangée";
            // 
            // labelRack
            // 
            this.labelRack.AutoSize = true;
            this.labelRack.Location = new System.Drawing.Point(12, 262);
            this.labelRack.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRack.Name = "labelRack";
            this.labelRack.Size = new System.Drawing.Size(58, 16);
            this.labelRack.TabIndex = 12;
            this.labelRack.Text = "Colonne";
            // 
            // labelLevel
            // 
            this.labelLevel.AutoSize = true;
            this.labelLevel.Location = new System.Drawing.Point(12, 330);
            this.labelLevel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLevel.Name = "labelLevel";
            this.labelLevel.Size = new System.Drawing.Size(51, 16);
            this.labelLevel.TabIndex = 13;
            this.labelLevel.Text = "Niveau";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.buttonEmptyPlaces);
            this.panel1.Controls.Add(this.comboBoxPosition);
            this.panel1.Controls.Add(this.labelPosition);
            this.panel1.Controls.Add(this.buttonPallets);
            this.panel1.Controls.Add(this.buttonOutDisplay);
            this.panel1.Controls.Add(this.buttonOutStart);
            this.panel1.Controls.Add(this.buttonExport);
            this.panel1.Controls.Add(this.labelRef);
            this.panel1.Controls.Add(this.labelCustom);
            this.panel1.Controls.Add(this.buttonQuit);
            this.panel1.Controls.Add(this.buttonOutputStop);
            this.panel1.Controls.Add(this.labelAlley);
            this.panel1.Controls.Add(this.comboBoxLevel);
            this.panel1.Controls.Add(this.labelLevel);
            this.panel1.Controls.Add(this.comboBoxRack);
            this.panel1.Controls.Add(this.labelRack);
            this.panel1.Controls.Add(this.comboBoxAlley);
            this.panel1.Controls.Add(this.comboBoxCustom);
            this.panel1.Controls.Add(this.buttonLocate);
            this.panel1.Controls.Add(this.buttonInput);
            this.panel1.Controls.Add(this.comboBoxReference);
            this.panel1.Location = new System.Drawing.Point(857, 13);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(190, 653);
            this.panel1.TabIndex = 14;
            // 
            // buttonEmptyPlaces
            // 
            this.buttonEmptyPlaces.Location = new System.Drawing.Point(10, 585);
            this.buttonEmptyPlaces.Margin = new System.Windows.Forms.Padding(4);
            this.buttonEmptyPlaces.Name = "buttonEmptyPlaces";
            this.buttonEmptyPlaces.Size = new System.Drawing.Size(164, 51);
            this.buttonEmptyPlaces.TabIndex = 23;
            this.buttonEmptyPlaces.Text = "Emplacements vides";
            this.buttonEmptyPlaces.UseVisualStyleBackColor = true;
            this.buttonEmptyPlaces.Click += new System.EventHandler(this.buttonEmptyPlaces_Click);
            // 
            // comboBoxPosition
            // 
            this.comboBoxPosition.FormattingEnabled = true;
            this.comboBoxPosition.Location = new System.Drawing.Point(94, 293);
            this.comboBoxPosition.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxPosition.Name = "comboBoxPosition";
            this.comboBoxPosition.Size = new System.Drawing.Size(81, 24);
            this.comboBoxPosition.TabIndex = 22;
            this.comboBoxPosition.SelectedIndexChanged += new System.EventHandler(this.comboBoxPosition_SelectedIndexChanged);
            // 
            // labelPosition
            // 
            this.labelPosition.AutoSize = true;
            this.labelPosition.Location = new System.Drawing.Point(11, 296);
            this.labelPosition.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new System.Drawing.Size(56, 16);
            this.labelPosition.TabIndex = 21;
            this.labelPosition.Text = "Position";
            // 
            // buttonPallets
            // 
            this.buttonPallets.Location = new System.Drawing.Point(12, 185);
            this.buttonPallets.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPallets.Name = "buttonPallets";
            this.buttonPallets.Size = new System.Drawing.Size(164, 40);
            this.buttonPallets.TabIndex = 20;
            this.buttonPallets.Text = "Palettes";
            this.buttonPallets.UseVisualStyleBackColor = true;
            this.buttonPallets.Click += new System.EventHandler(this.buttonPallets_Click);
            // 
            // buttonOutDisplay
            // 
            this.buttonOutDisplay.Location = new System.Drawing.Point(10, 447);
            this.buttonOutDisplay.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOutDisplay.Name = "buttonOutDisplay";
            this.buttonOutDisplay.Size = new System.Drawing.Size(164, 40);
            this.buttonOutDisplay.TabIndex = 19;
            this.buttonOutDisplay.Text = "En cours";
            this.buttonOutDisplay.UseVisualStyleBackColor = true;
            this.buttonOutDisplay.Click += new System.EventHandler(this.buttonDisplay_Click);
            // 
            // buttonOutStart
            // 
            this.buttonOutStart.Location = new System.Drawing.Point(10, 403);
            this.buttonOutStart.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOutStart.Name = "buttonOutStart";
            this.buttonOutStart.Size = new System.Drawing.Size(164, 40);
            this.buttonOutStart.TabIndex = 15;
            this.buttonOutStart.Text = "Sortie";
            this.buttonOutStart.UseVisualStyleBackColor = true;
            this.buttonOutStart.Click += new System.EventHandler(this.buttonOutStart_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(12, 142);
            this.buttonExport.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(164, 40);
            this.buttonExport.TabIndex = 18;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // labelRef
            // 
            this.labelRef.AutoSize = true;
            this.labelRef.Location = new System.Drawing.Point(10, 53);
            this.labelRef.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRef.Name = "labelRef";
            this.labelRef.Size = new System.Drawing.Size(71, 16);
            this.labelRef.TabIndex = 17;
            this.labelRef.Text = "Référence";
            // 
            // labelCustom
            // 
            this.labelCustom.AutoSize = true;
            this.labelCustom.Location = new System.Drawing.Point(10, 2);
            this.labelCustom.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCustom.Name = "labelCustom";
            this.labelCustom.Size = new System.Drawing.Size(78, 16);
            this.labelCustom.TabIndex = 16;
            this.labelCustom.Text = "Fournisseur";
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(10, 537);
            this.buttonQuit.Margin = new System.Windows.Forms.Padding(4);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(164, 40);
            this.buttonQuit.TabIndex = 15;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonOutputStop
            // 
            this.buttonOutputStop.Location = new System.Drawing.Point(10, 492);
            this.buttonOutputStop.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOutputStop.Name = "buttonOutputStop";
            this.buttonOutputStop.Size = new System.Drawing.Size(164, 40);
            this.buttonOutputStop.TabIndex = 14;
            this.buttonOutputStop.Text = "Clôture";
            this.buttonOutputStop.UseVisualStyleBackColor = true;
            this.buttonOutputStop.Click += new System.EventHandler(this.buttonOutputStop_Click);
            // 
            // UC_Places
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.DGV1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Name = "UC_Places";
            this.Size = new System.Drawing.Size(1055, 641);
            this.Load += new System.EventHandler(this.UserControlPlaces_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
