/*
 * Windows Forms control for an inventory count: it shows the inventory table joined with product
 * prices in a grid and lets the user filter it, enter counted quantities (row by row, by barcode,
 * by batch reader or from a file), then write them back to stock. Load runs Init, which opens the
 * database once, fills the filter combos and sets m_InitOK; until that succeeds RefreshAll does
 * nothing. Every later operation opens and closes m_GSM itself. RefreshFromDB is the one path that
 * reloads the grid, and it remembers the query in m_LastRequest. The substock or location under
 * count is kept in m_SST or m_Place and persisted to files under .\TEMP, so an inventory in
 * progress survives a restart. m_DisablePaint stops cell colouring while dialogs and table
 * rebuilds run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelneRo;

using GsmMvt;

namespace IxroZa
{
    public partial class UC_Inventory : UC_Mother
    {
        public static bool DeleteProduct = false;

        // Private ...........................
        LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Layout helper used only by NewSize to place the filter row, the grid and the side button
        /// column.
        /// </summary>
        private Resize m_GSMResize = new Resize();
        /// <summary>
        /// Only drop/create and the family query in Init use this name; the SQL strings and UPDATE
        /// commands below spell t_inventaire literally.
        /// </summary>
        String NAME_TABLE = "t_inventaire";
        /// <summary>
        /// Prefix for combo history files: LoadCombo and RequestCombo append the control name and
        /// ".txt", e.g. ".\TEMP\CBI_comboBoxFamille.txt". Init passes the bare prefix to
        /// Tools.LoadComboBox.
        /// </summary>
        String m_FileCombo = ".\\TEMP\\CBI_";
        /// <summary>
        /// Index of the Reel column, looked up by name on the first refresh that returns columns; 0
        /// until then.
        /// </summary>
        int m_COLUMN_REEL = 0;
        /// <summary>
        /// Index of the Difference column; CellPainting colours only this column, so it compares
        /// against column 0 until the first refresh sets it.
        /// </summary>
        int m_COLUMN_DIFFERENCE = 0;
        /// <summary>
        /// Index of the Quantite column, set together with the two indexes above.
        /// </summary>
        int m_COLUMN_QUANTITE = 0;
        /// <summary>
        /// File that keeps the substock under count between sessions; read at load and written by
        /// CheckAndLoadSST.
        /// </summary>
        String m_FileSubStock = ".\\TEMP\\InventorySubStock.txt";
        /// <summary>
        /// Substock under count; an empty value means no substock inventory is in progress.
        /// </summary>
        String m_SST = "";

        /// <summary>
        /// File that keeps the location under count, read at load and written by CheckAndLoadPlace.
        /// </summary>
        String m_FilePlace = ".\\TEMP\\InventoryPlace.txt";
        /// <summary>
        /// Location under count; empty means none. It is used by CreateInventory and by the place
        /// branch of buttonRecord_Click.
        /// </summary>
        String m_Place = "";

        /// <summary>
        /// Base grid query: every inventory row with the PUA and PTA of the matching product.
        /// Filters append " AND ..." clauses, so it must keep its WHERE.
        /// </summary>
        string REFRESH_REQ = "select t_inventaire.*, t_produits.PUA, t_produits.PTA from t_inventaire,t_produits WHERE t_inventaire.reference = t_produits.reference";

        CSession m_Session = new CSession();
        /// <summary>
        /// Becomes true only at the end of a successful Init; RefreshAll returns at once while it
        /// is false.
        /// </summary>
        bool m_InitOK = false;
        string[] m_ColumnHeaders = new string[40];
        /// <summary>
        /// One tooltip component shared by both Message overloads and SetLocalTexts.
        /// </summary>
        private ToolTip TP = FendatraDesign.MyToolTip();
        /// <summary>
        /// Size last applied by NewSize. It starts at 0x0, so the first real size is always
        /// applied.
        /// </summary>
        Size m_LastSize = new Size(0, 0);
        /// <summary>
        /// Makes the column setup in RefreshFromDB run once, on the first load.
        /// </summary>
        bool m_FirstRefresh = true;
        /// <summary>
        /// Query currently shown. Open_InventoryForm replays it so the user's filter survives an
        /// update.
        /// </summary>
        String m_LastRequest = "";
        /// <summary>
        /// While true, CellPainting leaves cells uncoloured. Set around confirmation dialogs, table
        /// rebuilds and the stock update.
        /// </summary>
        bool m_DisablePaint = false;
        /// <summary>
        /// One-shot flag so the "first substock will be modified" message appears only once for the
        /// life of this control.
        /// </summary>
        bool m_Warning = false;
        /// <summary>
        /// Substock chosen in the barcode form; BarCode sets it and BarCodeAction3 passes it to the
        /// movement form and the logbook.
        /// </summary>
        String m_SousStock = "";

        public UC_Inventory()
        {
            InitializeComponent();
        }

        // --------------------------------------------------
        // Init during load
        // --------------------------------------------------

        int Init()
        {

            // Applies table colours and opens the default connection. Any open result above 0
            // shows an error and returns 1, so Load stops before texts, refresh and the rest of
            // the setup.
            DGV.ChangeColor(DGV1, CConfig.DesignColorTable);

            m_GSM.SetDefaultConnection();
            int See = m_GSM.Open(null);
            if (See > 0)
            {
                Local.MsgBox("Impossible d'ouvrir la base", 83);
                return 1;
            }
            // Families are first taken from the inventory table itself, sorted ascending.
            string request = "select distinct famille from " + NAME_TABLE + " order by famille ASC";
            m_GSM.FillComboBox(comboBoxFamille, request);


            // In DICO_3 mode all four filter combos are filled from distinct product-table values;
            // otherwise each is loaded from the combo history prefix.
            if (CConfig.ComboMode == CConfig.ModeCombo.DICO_3)
            {
                m_GSM.FillComboBox4(comboBoxFamille, "SELECT DISTINCT Famille FROM t_produits ORDER BY Famille", 0);
                m_GSM.FillComboBox4(comboBoxReference, "SELECT DISTINCT Reference FROM t_produits ORDER BY Reference", 0);
                m_GSM.FillComboBox4(comboBoxEmplacement, "SELECT DISTINCT Emplacement FROM t_produits ORDER BY Emplacement", 0);
                m_GSM.FillComboBox4(comboBoxDesignation, "SELECT DISTINCT Designation FROM t_produits ORDER BY Designation", 0);
            }
            else
            {
                Tools.LoadComboBox(comboBoxFamille, m_FileCombo);
                Tools.LoadComboBox(comboBoxReference, m_FileCombo);
                Tools.LoadComboBox(comboBoxEmplacement, m_FileCombo);
                Tools.LoadComboBox(comboBoxDesignation, m_FileCombo);
            }
            // Closes the connection opened above; every later operation reopens its own.
            m_GSM.Close();

            // The grid stays bound to bindingSource1; RefreshFromDB only swaps the DataTable
            // underneath.
            DGV1.DataSource = bindingSource1;
            m_InitOK = true;
            return 0;
        }

        //......................................
        private void Message(Button BT, int mm, int tt)
        {
            // mm is the text id for the button caption, tt the text id for its tooltip.
            String Mess = Local.Text(mm);
            BT.Text = Mess;
            Mess = Local.Text(tt);
            TP.SetToolTip(BT, Mess);
        }


        void SetLocalTexts()
        {

            // In French only the tooltips are set and the captions keep the designer texts; other
            // languages replace both captions and tooltips through text ids.
            if (Local.French() == true)
            {
                TP.SetToolTip(buttonDesignation, "Affiche les désignations qui contiennent les caractères saisis");
                TP.SetToolTip(buttonReference, "Affiche les références qui contiennent les caractères saisis");
                TP.SetToolTip(buttonFamilly, "Affiche les familles qui contiennent les caractères saisis");
                TP.SetToolTip(buttonEmplacement, "Affiche les fournisseurs qui contiennent les caractères saisis");

                TP.SetToolTip(buttonHelp, "Manuel utilisateur et assistance");
                TP.SetToolTip(buttonRefresh, "Affiche toutes les opérations du journal");
                TP.SetToolTip(buttonNewInventory, "Remplace tous les produits par ceux du stock");
                TP.SetToolTip(buttonRecord, "Enregistre les quantités constatées dans le stock");
                TP.SetToolTip(buttonClear, "Supprime toutes les opérations");
                TP.SetToolTip(buttonExport, "Exporte les données vers un fichier Excel");
                TP.SetToolTip(buttonQuit, "Quitte l'application");
                TP.SetToolTip(buttonBatch, "Récupération des données depuis un lecteur autonome\r\nTouche Ctrl pour les outils");

            }
            else
            {
                Message(buttonDesignation, 204, 51);
                Message(buttonFamilly, 205, 53);
                Message(buttonReference, 473, 52);
                Message(buttonEmplacement, 207, 14);
                Message(buttonHelp, 208, 144);
                Message(buttonRefresh, 209, 57);
                Message(buttonExport, 211, 58);
                Message(buttonClear, 210, 210);
                Message(buttonBarcode, 472, 60);
                Message(buttonBatch, 36, 61);
                Message(buttonRecord, 212, 615);
                Message(buttonNewInventory, 213, 616);
                Message(buttonQuit, 214, 66);
            }

        }


        // ------------------------------------------------------
        // Form initialisations
        // ------------------------------------------------------

        private void UserControl1_Load(object sender, EventArgs e)
        {
            // With CConfig.Nogo set, the control loads no data and stays uninitialised.
            if (CConfig.Nogo == true) return;

            // History files are loaded before Init, which may then add database values to the same
            // combos.
            LoadCombo(comboBoxFamille);
            LoadCombo(comboBoxReference);
            LoadCombo(comboBoxEmplacement);
            LoadCombo(comboBoxDesignation);

            // On failure m_InitOK stays false, so later RefreshAll calls do nothing.
            int See = Init();
            if (See != 0) return;

            SetLocalTexts();

            // The first refresh also loads saved column widths and captures the column indexes.
            RefreshFromDB(REFRESH_REQ);
            ProductGridTools.CustomizeDGV(DGV1, "INVENTAIRE");

            // Optional buttons are shown only when their configuration value enables them.
            buttonInject.Visible = false;
            if (CConfig.InventaireInjection > 0)
                buttonInject.Visible = true;

            buttonBatch.Visible = (CConfig.Batch != 0);

            // Besoin d'un bouton si on veut personnaliser
            buttonReference.Text = CConfig.GetValue("Inventaire", "REF1", buttonReference.Text);

            buttonBarcode.Visible = (CConfig.CodeBarre != CConfig.BC.NONE);

            // A version5.txt file in the working directory hides the Quit button.
            if (File.Exists("version5.txt") == true)
            {
                buttonQuit.Visible = false;
            }

            // Substock mode takes precedence over location mode; the label shows whichever
            // persisted value was restored, and is hidden when neither mode applies.
            if (CConfig.InventorySubstock && (CConfig.SousStock > 0))
            {
                labelSST.Visible = true;
                m_SST = Persistant.Get(m_FileSubStock);
                SetLabelSST();
            }
            else if (CConfig.InventoryPlace && (CConfig.Placement > 0))
            {
                labelSST.Visible = true;
                m_Place = Persistant.Get(m_FilePlace);
                SetLabelPlace();
            }
            else labelSST.Visible = false;

            // The global search calls back into RefreshFromDB, so its queries also become
            // m_LastRequest.
            uC_SearchGlobal.SetDelegate(RefreshFromDB);
            uC_SearchGlobal.SetDGVAndTable(DGV1, "t_inventaire");



        }

        void LoadCombo(ComboBox CB)
        {
            // Each combo has its own history file, named from the prefix and the control name.
            String FFF = m_FileCombo + CB.Name + ".txt";
            Tools.LoadComboBox2(CB, FFF, true);

        }

        // Void resize ---------------------------------------------------------

        void NewSize(Size NewSize)
        {


            // Ignored while hidden or when the size has not changed; e.g. a second call with
            // 1487x711 returns here.
            if (this.Visible == false) return;
            if (m_LastSize == NewSize) return;
            Size = NewSize;
            m_LastSize = NewSize;

            // Column headers are renamed before the layout pass.
            CConfig.SetColumnsName(DGV1, "INVENTAIRE");

            // Fixer les hauteurs des filtres sur 1 ligne
            uC_SearchGlobal.button1.Height = buttonFamilly.Height;
            // The search sub-control's button and combo are matched to the heights of the filter
            // row.
            uC_SearchGlobal.comboBox1.Height = comboBoxFamille.Height;


            // Three groups go to the layout helper: filter buttons, filter combos and side
            // buttons, together with the panel and the grid.
            List<Control> L_Buttons1 = m_GSMResize.AddControl(new Control[] { buttonFamilly,buttonReference, buttonEmplacement, buttonDesignation, uC_SearchGlobal });
            List<Control> L_Combos1 = m_GSMResize.AddControl(new Control[] { comboBoxFamille,comboBoxReference, comboBoxEmplacement, comboBoxDesignation });

            List<Control> L_Buttons2 = m_GSMResize.AddControl(new Control[] { buttonRefresh, buttonNewInventory, buttonBarcode, buttonBatch, buttonExport, buttonClear, buttonRecord, buttonInject, buttonQuit });

            m_GSMResize.MyResizeAll(panelButtons, L_Buttons1, L_Combos1, DGV1, L_Buttons2, NewSize, null);

            // The label is twice a side button wide, shifted left by the panel width and placed
            // above the panel by its own height plus 10.
            labelSST.Width = buttonRefresh.Width * 2;
            labelSST.Location = new Point(panelButtons.Location.X - panelButtons.Width, panelButtons.Location.Y - labelSST.Height - 10);
        }


        /// <summary>
        /// Tooltip-only overload, with no caption change.
        /// </summary>
        void Message(Button BT, int Num)
        {
            TP.SetToolTip(BT, Local.Text(Num));
        }

        // Values stuffs
        bool ValidInt(Object obj)
        {
            // Only a boxed int passes; a long or decimal holding a whole number returns false.
            if (obj == null) return false;
            if (!(obj is int)) return false;
            return true;
        }

        int GetColor(Object MyCell)
        {
            // 0 means no colour, 1 a negative value and 2 a positive one; e.g. -3.0 gives 1.
            // Values that are not a double, such as DBNull, give 0.
            int RetColor = 0;
            if (MyCell is Double)
            {
                double db = Convert.ToDouble(MyCell);
                if (db < 0) RetColor = 1;  // Red
                else if (db > 0) RetColor = 2; // Yellow
            }
            return RetColor;
        }
        public override void RefreshAll(Control Mother = null)
        {
            // Does nothing before Init succeeded. When a parent is given, its size is applied
            // first.
            if (m_InitOK == false) return;
            if (Mother != null) NewSize(Mother.Size);

            // Reloads the full query, which drops any filter in effect.
            RefreshFromDB(REFRESH_REQ); ;


            // Rewrites the label from whichever of substock or location is set.
            if (Tools.IsValidString(m_SST)) SetLabelSST();
            if (Tools.IsValidString(m_Place)) SetLabelPlace();


        }

        void RefreshFromDB(String Cmd)
        {
            // Stored before loading, so Open_InventoryForm can replay exactly this query.
            m_LastRequest = Cmd;

            // Effacer le datagrid
            DataTable dt = new DataTable();

            // A new DataTable is used for each load. The error code is reported only after
            // binding, so on failure the grid shows an empty table.
            int retval = m_GSM.LoadTable(Cmd, dt);
            bindingSource1.DataSource = dt;
            // Clearing the data source and setting it again makes the grid regenerate its columns
            // for the new table.
            DGV1.DataSource = null; DGV1.DataSource = bindingSource1;

            m_GSM.Error(retval);

            // First load only: saved column widths are applied, and zero columns means there is no
            // inventory yet, so the user is asked to press New.
            if (m_FirstRefresh == true)
            {
                m_FirstRefresh = false;
                int nbcol = DGV1.Columns.Count;

                FendatraGrid.LoadColWidth3(DGV1, "inventaire");

                if (DGV1.Columns.Count == 0)
                {
                    Local.MsgBox("Utiliser le bouton nouveau", "Press New button");
                }
                else
                {
                    // Column lookups by name assume the inventory table has Quantite, Reel and
                    // Difference columns.
                    DGV1.Columns["Quantite"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    DGV1.Columns["Reel"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                    m_COLUMN_REEL = DGV1.Columns["Reel"].Index;
                    m_COLUMN_DIFFERENCE = DGV1.Columns["Difference"].Index;
                    m_COLUMN_QUANTITE = DGV1.Columns["Quantite"].Index;
                    // Read only the first column
                    if (nbcol > 0) DGV1.Columns[0].ReadOnly = true;
                }
            }

        }

        // Protection des apostrophes dans les valeurs SQL
        static string SqlText(string value)
        {
            // Null becomes empty and each single quote is doubled for SQL literals, e.g. l'outil
            // becomes l''outil.
            if (value == null) return "";
            return value.Replace("'", "''");
        }

        void ClearInventory()
        {
            // Colouring is turned off during the two confirmations and the table rebuild.
            m_DisablePaint = true;

            String Mess = "Etes-vous sûr de vouloir effacer l'inventaire?";
            String Title = Local.Text(245);
            bool Answer = Local.MyQuestion(this, Mess, Title);

            if (Answer == true)
            {
                Mess = "Tous les produits vont être supprimés de l'inventaire!";
                Title = Local.Text(246);
                Answer = Local.MyQuestion(this, Mess, Title);
                // A second refusal restores painting and returns. A first refusal skips to the
                // end, which still reloads the grid and clears the substock, location and label.
                if (Answer == false) { m_DisablePaint = false; return; }

                int rtval = m_GSM.Open(null);
                if (rtval > 0)
                {
                    Local.MsgBox("Impossible d'ouvrir la base", 85);
                    m_DisablePaint = false;
                    return;
                }

                // The table is dropped and then recreated; each failure shows a message but the
                // steps go on.
                rtval = m_GSM.DropTable(NAME_TABLE);
                if (rtval > 0) Local.MsgBox("Impossible de supprimer les tables", 86);
                rtval = m_GSM.CreateTable(NAME_TABLE);
                if (rtval > 0) Local.MsgBox("Impossible de créer les tables", 87);
                m_GSM.Close();
            }
            m_DisablePaint = false;
            // This reload uses a plain select without the price join.
            RefreshFromDB("select * from " + NAME_TABLE);

            // Only the in-memory values are cleared here; the persisted files keep their contents.
            m_SST = "";
            m_Place = "";
            labelSST.Text = "";

        }

        // ------------------------------------------------------
        // Buttons: REFRESH
        // ------------------------------------------------------
        private void buttonClear_Click(object sender, EventArgs e)
        {
            ClearInventory();

        }

        private void buttonProducts_Click(object sender, EventArgs e)
        {
            // Shows every inventory row and renames the headers.
            RefreshFromDB(REFRESH_REQ);
            CConfig.SetColumnsName(DGV1, "INVENTAIRE");
        }

        private void buttonFamily_Click(object sender, EventArgs e)
        {
            // Substring filter: typing vis gives "... AND t_inventaire.Famille like '%vis%'", with
            // quotes doubled by SqlText.
            RefreshFromDB(REFRESH_REQ + " AND t_inventaire.Famille like '%" + SqlText(comboBoxFamille.Text) + "%'");
            Tools.UpdateCombo(comboBoxFamille);
        }



        private void buttonEmplacement_Click(object sender, EventArgs e)
        {
            // Same substring filter on location.
            RefreshFromDB(REFRESH_REQ + " AND t_inventaire.Emplacement like '%" + SqlText(comboBoxEmplacement.Text) + "%'");
            Tools.UpdateCombo(comboBoxEmplacement);

        }

        private void buttonDesignation_Click(object sender, EventArgs e)
        {
            // Same substring filter on designation.
            RefreshFromDB(REFRESH_REQ + " AND t_inventaire.Designation like '%" + SqlText(comboBoxDesignation.Text) + "%'");
            Tools.UpdateCombo(comboBoxDesignation);

        }

        private void buttonReference_Click(object sender, EventArgs e)
        {
            // Same substring filter on reference.
            RefreshFromDB(REFRESH_REQ + " AND t_inventaire.Reference like '%" + SqlText(comboBoxReference.Text) + "%'");
            Tools.UpdateCombo(comboBoxReference);
        }

        // Saving .........................................
        string SaveFile()
        {
            // If Browse returns nonzero, a message is shown and null is returned; otherwise the
            // chosen file name.
            FendatraExcel se = new FendatraExcel();
            String Dir = ".\\";
            if (se.Browse(saveFileDialog1, ref Dir) != 0)
            {
                Local.MsgBox("Le fichier  n'est pas accessible", Dir);
                return null;
            }

            return saveFileDialog1.FileName;
        }


        static void PrintProductList(LibGSM GSM, DataGridView dgv)
        {
            // Builds a landscape product print job from the grid contents, using fixed placeholder
            // labels, and prints it.
            ExpeRecepPrintClass pcl = new ExpeRecepPrintClass();

            ExpeRecepPrintClass ooo = new ExpeRecepPrintClass();
            // The document date is the current time.
            ooo.m_Facture = DateTime.Now;
            ooo.Init(GSM, ExpeRecepPrintClass.TypeIO.Products, "Cli", "Sup", "Proj", dgv, "Info", "Comt", "Destination","");

            ooo.Landscape();
            ooo.PrintWithParamsRaw(true);


        }



        //. -------------------------------------------
        // Selection 
        //the 07-02 2014
        private void buttonExport_Click(object sender, EventArgs e)
        {
            // PrintInventory 0 uses the standard export and 1 the custom export dialog; any other
            // nonzero value creates the dialog but goes no further.
            if (CConfig.PrintInventory != 0)
            {
                F_Export FEx = new F_Export();

                FEx.SetColors(this.BackColor, buttonBarcode.BackColor);
                if (Local.GetLocal() != Local.LOC.FR)
                    FEx.InitText(Local.Text(273), Local.Text(259));

                if (CConfig.PrintInventory == 1)
                {
                    FEx.SetBrimefen(2);
                    FEx.ShowDialog();


                    // Static flag on the custom exporter, set before any of the choices runs.
                    LibGSM_Excel_Exports_Brimefen.m_Inventory = true;

                    // The four filter combos are handed to the specific export.
                    List<ComboBox> Combos = new List<ComboBox> { comboBoxFamille, comboBoxReference, comboBoxDesignation, comboBoxEmplacement };

                    switch (FEx.m_Choice)
                    {
                        case F_Export.Format.brimefen1: UC_Products.ExportInventorySpecific(Combos, m_GSM, "t_inventaire", true); break; // detailles
                        case F_Export.Format.brimefen2: UC_Products.ExportInventorySpecific(Combos, m_GSM, "t_inventaire", false); break; // SSt
                        case F_Export.Format.toutonprint: PrintProductList(m_GSM, DGV1); break;
                    }
                }

            }
            else ExportInventoryStandard();
        }
        //.............................
        void ExportInventoryStandard()
        {
            // Answering no reloads without rows where Reel is -1; every exit path below then
            // restores the full list through RefreshAll.
            bool notinv = Local.MyQuestion(this, "Exporter les produits non inventoriés ? (Réel = -1)",
               "Export non inventoried products ? (Real = -1)");
            if (!notinv) RefreshFromDB(REFRESH_REQ + " AND reel <> -1");

            F_Export FEx = new F_Export();
            FEx.SetColors(this.BackColor, buttonExport.BackColor);
            FEx.SetInventory(true);
            if (Local.GetLocal() != Local.LOC.FR)
            {
                FEx.InitText(Local.Text(273), Local.Text(259));
            }

            FEx.ShowDialog();
            // Cancelled dialog: restore the list if it was narrowed, then stop.
            if (FEx.m_Choice == F_Export.Format.none) { if (!notinv) RefreshAll(); return; }

            String FileFilter = null;
            // The save filter follows the chosen format, with csv as the fallback.
            if (FEx.m_Choice == F_Export.Format.xls) FileFilter = "Excel (.xls)|*.xls";
            else if (FEx.m_Choice == F_Export.Format.xlsx) FileFilter = "Excel (.xlsx)|*.xlsx";
            else FileFilter = "Import/Export(.csv)|*.csv";

            String FileToExcel = FendatraFile.BrowseSave(saveFileDialog1, FileFilter);
            // No file chosen: restore and stop.
            if (FileToExcel == null) { if (!notinv) RefreshAll(); return; }

            String Mess = "Enregistré";
            String Title = "dans le fichier";
            String EveryThing = "lignes incorrectes";
            // The three export texts are replaced by text ids outside French.
            if (!Local.French())
            {
                Mess = Local.Text(436);
                Title = Local.Text(437);
                EveryThing = Local.Text(438);
            }

            if (FEx.m_Choice == F_Export.Format.xls || FEx.m_Choice == F_Export.Format.xlsx)
            {
                // xls and xlsx are written first as a CSV with the same path and name, then
                // converted into the target file; that CSV pass gets no success message.
                string TEMP_FILE = Path.ChangeExtension(FileToExcel, ".csv");

                DGV.ExportCSV2(TEMP_FILE, DGV1, null, Title, EveryThing, CConfig.SeparatorCSV);
                CExcelDoc.ConvertFromCsvToXls(TEMP_FILE, FileToExcel, CConfig.SeparatorCSV.ToString());
            }
            else DGV.ExportCSV2(FileToExcel, DGV1, Mess, Title, EveryThing, CConfig.SeparatorCSV);

            // Opens the produced file if the dialog asked for it.
            if (FEx.m_OpenFile == true) Tools.Launcher(FileToExcel, true);

            if (!notinv) RefreshAll();
        }

        public override void MyClose(Control Mother = null)
        {
            // Column widths are saved here and reloaded by the first RefreshFromDB.
            FendatraGrid.SaveColWidth3(DGV1, "inventaire");
            base.MyClose(Mother);

        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            MyClose();
        }

        //............................................................
        bool CheckAndLoadSST()
        {
            // With a substock already under count, the user must confirm starting over; refusing
            // keeps the current one and returns false.
            if (Tools.IsValidString(m_SST))
            {
                bool reset = Local.MyQuestion(this, "Attention, vous avez un inventaire en cours sur le Sous Stock "+m_SST + "\r\n\r\nCréer un nouvel inventaire ?",
                    "Warning, you have an inventory in progress for the SubStock "+m_SST+ "\r\n\r\nCreate a nex inventory ?");
                if (reset == false) return false;
            }
            // An empty selection returns false without changing m_SST; a valid one is stored and
            // persisted.
            string SS = CConfig.SelectSousStock();
            if (!Tools.IsValidString(SS)) return false;
            m_SST = SS;
            Persistant.Set(m_FileSubStock, m_SST);
            return true;
        }
        //............................................................
        bool CheckAndLoadPlace()
        {
            // Same confirmation for a location already under count.
            if (Tools.IsValidString(m_Place))
            {
                bool reset = Local.MyQuestion(this, "Attention, vous avez un inventaire en cours sur l'emplacement "+m_Place+"\r\n\r\nCréer un nouvel inventaire ?",
                    "Warning, you have an inventory in progress for the location "+m_Place+"\r\n\r\nCreate a nex inventory ?");
                if (reset == false) return false;
            }

            // Select place
            FendatraSelectCombo scb = new FendatraSelectCombo();

            List<String> Places = new List<String>();
            // Candidates are PlacesList.txt entries plus occupied places from the database,
            // without duplicates and sorted.
            if (File.Exists("PlacesList.txt"))
            {
                Places = FendatraFile.FileToList("PlacesList.txt");
            }

            // Add the places
            m_GSM.Open(null);
            List<String> OccupiedPlaces = m_GSM.GetOccupiedPlaces();
            m_GSM.Close();
            if (OccupiedPlaces != null)
            {
                foreach (String st in OccupiedPlaces)
                {
                    if (!Places.Contains(st)) Places.Add(st);
                }
            }
            Places.Sort();

            scb.Set(Places, "Selectionnez un emplacement", "Sélection");
            scb.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            scb.ShowDialog(this);
            String SS = scb.GetString(false);
            // Only a value from the list is accepted; cancelling or typing an unknown place
            // returns false and keeps m_Place.
            if (!Places.Contains(SS)) return false;
            m_Place = SS;
            Persistant.Set(m_FilePlace, m_Place);
            return true;

        }

        void CreateInventory()
        {
            // The substock and location checks run only when CConfig.Inventaire is set; either
            // refusal aborts before the table is touched.
            if (CConfig.Inventaire == true)
            {
                if (CConfig.InventorySubstock == true)
                {
                    if (!CheckAndLoadSST()) return;
                }
                if (CConfig.InventoryPlace == true)
                {
                    if (!CheckAndLoadPlace()) return;
                }
            }

            // The table is dropped and recreated; the drop result is overwritten, so only a create
            // error is shown.
            m_GSM.Open(null);

            int rtval = m_GSM.DropTable(NAME_TABLE);
            rtval = m_GSM.CreateTable(NAME_TABLE);
            if (rtval != 0) Local.MsgBox(m_GSM.ErrorMsg);

            string request = "";

            // Filtre avec le listing fournisseur
            if (CConfig.InventorySupplier == true)
            {
                // If the user agrees, the supplier they pick becomes a WHERE clause, e.g. " WHERE
                // FOURNISSEUR = 'X'", passed to the loader.
                bool rep = Local.MyQuestion(this, "Selection du fournisseur", "Select supplier");
                if (rep == true)
                {
                    FendatraSelectCombo fo = new FendatraSelectCombo();
                    fo.Set(m_GSM.GetMyList("SELECT DISTINCT fournisseur FROM t_produits"), Local.Msg("Fournisseur", "Supplier"), "Sélection");
                    fo.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
                    fo.ShowDialog();
                    string supp = fo.GetString(false);
                    request = " WHERE FOURNISSEUR = '" + SqlText(supp) + "'";
                }
            }

            // Location mode loads for m_Place; otherwise the load uses m_SST, which may be empty.
            if (CConfig.InventoryPlace == true)
                rtval = m_GSM.LoadInventoryPlace(request, m_Place);
            else
                rtval = m_GSM.LoadInventory(request, m_SST);
            // On failure the connection is closed without a refresh; on success the database-side
            // clear runs, the connection closes and the grid reloads.
            if (rtval != 0)
            {
                Local.MsgBox("Impossible de créer l'inventaire\n", 252, m_GSM.ErrorMsg);
                m_GSM.Close();
            }
            else
            {
                // il faut effacer le mouvements en cours !!!
                rtval = m_GSM.ClearInventory();
                m_GSM.Close();
                RefreshAll();
            }
        }


        private void buttonNewInventory_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when the grid already has rows.
            m_DisablePaint = true;
            //... vérifier qu'on veut vraiment créer un nouvel inventaire
            if (DGV1.Rows.Count > 0)
            {
                bool answer = Local.MyQuestion2(this, "Voulez-vous effacer la saisie en cours ?", Local.Text(256));
                if (answer == false)
                {
                    m_DisablePaint = false;
                    return;
                }
            }

            CreateInventory();
            // Headers are renamed after the refresh inside CreateInventory.
            CConfig.SetColumnsName(DGV1, "INVENTAIRE");
            m_DisablePaint = false;


        }


        // --------- Inventory form is called
        CProduct GetSelectedProduct(int RowIndex)
        {
            // Returns null for a header row or a Reel value that cannot convert. Cells are read by
            // position: 1 Famille, an optional SousFamille, then Reference and Designation, so
            // this depends on the table's column order.
            if (RowIndex < 0) return null;

            //... Get product info
            DataGridViewRow dgr = DGV1.Rows[RowIndex];

            // Cas du produit sans quantité reelle
            decimal reel = -1;
            try
            {
                reel = Convert.ToDecimal(dgr.Cells["Reel"].Value);
            }
            catch
            {
                return null;
            }

            int index = 1;
            CProduct prod = new CProduct();
            prod.Famille = (string)dgr.Cells[index++].Value;
            if (CConfig.SousFamille == true) prod.SousFamille = (string)dgr.Cells[index++].Value;

            prod.Reference = (string)dgr.Cells[index++].Value;
            prod.Designation = (string)dgr.Cells[index++].Value;
            try
            {
                prod.Emplacement = (string)dgr.Cells["emplacement"].Value;
            }
            catch { }
            // Column 0 must hold a boxed int id, or the cast throws.
            prod.Id = (int)dgr.Cells[0].Value;
            return prod;
        }

        void Open_InventoryForm(int RowIndex)
        {
            // Last row index and scroll position are kept to restore the view after the reload.
            int countdown = DGV1.RowCount - 1;
            int firsttione = DGV1.FirstDisplayedScrollingRowIndex;


            // One dialog per row: Quit leaves without saving or reloading, Next saves and moves to
            // the following row, and any other action saves and stops.
            for (; ; )
            {
                if (RowIndex > countdown) return; // all rows done
                DataGridViewRow dgr = DGV1.Rows[RowIndex];
                String Ref = dgr.Cells["reference"].Value.ToString();

                F_Inventory Inv = new F_Inventory();

                Inv.StartPosition = FormStartPosition.CenterParent;
                Inv.Init(dgr.Cells["famille"].Value.ToString(), Ref, dgr.Cells["designation"].Value.ToString(),
                    dgr.Cells["emplacement"].Value.ToString());
                Inv.ShowDialog();

                if (Inv.m_Action == F_Inventory.Action.Quit) return;  // return wihtout updating grid

                // Difference is counted minus expected, e.g. quantite 10 and 7 entered gives -3,
                // which is then painted red.
                decimal Quant = Tools.ConvToDecimal(dgr.Cells["quantite"].Value);
                decimal Diff = Inv.m_Quantity - Quant;
                String Comm = Inv.GetComment();

                // The open result and the update result add up in seed; any nonzero total stops
                // the loop after this row.
                int seed = m_GSM.Open(null);

                String Command = "UPDATE t_inventaire SET ";
                Command += " reel = " + Tools.DecimalToSQL(Inv.m_Quantity);
                Command += ", difference = " + Tools.DecimalToSQL(Diff);
                // The UPDATE matches by reference, so every inventory row with that reference gets
                // the same values.
                Command += " WHERE reference = '" + SqlText(Ref) + "'";
                seed += m_GSM.NonQuery(Command);
                m_GSM.Close();

                //... Step to next record
                if (Inv.m_Action == F_Inventory.Action.Next) RowIndex++;
                else break;
                if (seed != 0)
                {
                    break;
                }
                if (RowIndex > countdown)
                {
                    break;
                }
            }

            // Replays the last query so the filter stays, then reselects the row and restores the
            // scroll position.
            RefreshFromDB(m_LastRequest);
            if (RowIndex < DGV1.Rows.Count)
            {
                DGV1.Rows[RowIndex].Selected = true;
                DGV1.FirstDisplayedScrollingRowIndex = firsttione;

            }
        }


        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int RowIndex = e.RowIndex;
            // Clicks on the header row are ignored.
            if (RowIndex < 0) return;
            Open_InventoryForm(RowIndex);

        }

        private void buttonRecord_Click(object sender, EventArgs e)
        {
            // Painting stays off while the whole stock update runs.
            m_DisablePaint = true;

            // User id 0 is passed to every first-substock increment.
            int userid = 0;
            String Mess;
            String Title;

            bool answer = Local.MyQuestion(this, "Voulez-vous mettre à jour les quantités dans le stock ? ", Local.Text(253));
            if (answer == false)
            {
                m_DisablePaint = false;
            }
            else
            {
                int seed = m_GSM.Open(null);
                m_GSM.Error(seed);


                // Rows whose Reel is -1 were never counted and are skipped; column 0 must hold an
                // int id.
                int rows = DGV1.Rows.Count;
                for (int IndexRow = 0; IndexRow < rows; IndexRow++)
                {
                    DataGridViewRow dgr = DGV1.Rows[IndexRow];
                    int id = (int)dgr.Cells[0].Value;

                    String RRef = dgr.Cells["Reference"].Value.ToString();
                    decimal reel = SafeRead.Decimal(dgr.Cells["Reel"].Value);
                    if (reel == -1)
                    {
                        //... If Real Quantity == -1 because not inventoried then ignore
                        continue;
                    }

                    seed = 1;
                    // The product is read again from the database by reference; an unknown one is
                    // reported and skipped.
                    CProduct prod = m_GSM.GetProductByReference(RRef);
                    if (prod==null)
                    {
                        System.Windows.Forms.MessageBox.Show("Produit reférence " + RRef + " inconnu\r\nIgnoré dans la mise à jour");
                    }
                    else
                    {

                        // Difference comes from the grid: counted minus the inventory quantity.
                        decimal diff = SafeRead.Decimal(dgr.Cells["Difference"].Value);
                        decimal OldQty = 0;
                        // Il faut tenir compte du sousstock en cours
                        // Vérifier si quantité a changé
                        // Noter le nouveau sous stock (2,3,...)
                        if (CConfig.InventorySubstock && (CConfig.SousStock > 0))
                        {
                            // Substock mode compares against the stored substock field, skips
                            // unchanged values, writes the new one, recomputes the product total
                            // from its substocks and reloads the product.
                            String SSField = CConfig.GetSousStockField(m_SST);
                            OldQty = m_GSM.GetSST(prod.Id, SSField);
                            if (OldQty == reel) continue; // inchanged
                            m_GSM.UpdateSST(prod.Id, SSField, reel);
                            m_GSM.UpdateProductQtyFromSSTQtys(prod.Reference);
                            prod = m_GSM.GetProductByReference(RRef);
                        }
                        else if (CConfig.InventoryPlace && CConfig.Placement > 0)
                        {
                            //... Get the old qty at this location (there is only one box)
                            CBox oldbox = m_GSM.GetBoxByLocation(m_Place, prod.Reference);
                            // Location mode posts only the delta against the box at that place,
                            // e.g. box 5 and counted 8 moves +3. The continue skips the product
                            // write and logbook below.
                            if (oldbox != null) OldQty = oldbox.quantite;
                            if (OldQty == reel) continue;
                            decimal dif = (reel - OldQty);
                            m_GSM.PlaceExpeRecept(prod, m_Place, dif, true, "INVENT", null);
                            continue;
                        }
                        else
                        {
                            // Plain mode sets the product quantity directly to the counted value.
                            prod.Quantite = reel;
                        }
                        // Totals are recomputed from the new quantity before writing.
                        prod.UpdateTotalPricesAbsolute();


                        seed = m_GSM.UpdateProduct(prod);

                        // A write failure stops the whole loop; rows already processed stay
                        // written.
                        if (seed != 0)
                        {
                            Local.MsgBox("Impossible d'écrire dans la base\r\n" + m_GSM.ErrorMsg, 247);
                            break; // break loop
                        }
                        // When substocks exist but the count is not per substock, the difference
                        // is also applied to the first substock.
                        if (CConfig.SousStock != 0 && !CConfig.InventorySubstock)
                        {
                            //... Essayons de faire la mise à jour du premier sous stock
                            if (!m_Warning) System.Windows.Forms.MessageBox.Show("Le premier sous stock sera modifié");
                            m_Warning = true;
                            seed = m_GSM.IncrementSST0N(id, userid, diff);
                            if (seed != 0)
                            {
                                Local.MsgBox("Impossible de modifier le sous stock\r\n" + m_GSM.ErrorMsg, 247);
                                break; // break loop
                            }
                        }

                        // Logbook: substock mode logs counted minus old substock quantity against
                        // the recomputed product; otherwise it logs the grid difference with the
                        // counted quantity.
                        CProduct SelProd = new CProduct();
                        String Ref = SafeRead.String(dgr.Cells["Reference"].Value);
                        SelProd.Reference = Ref;
                        String Des = SafeRead.String(dgr.Cells["Designation"].Value);
                        SelProd.Designation = Des;

                        String Fam = SafeRead.String(dgr.Cells["Famille"].Value);
                        SelProd.Famille = Fam;

                        SelProd.Id = id;
                        if (CConfig.InventorySubstock == true)
                        {
                            SelProd.Quantite = prod.Quantite;
                            m_GSM.InsertLogbook3("INVENT", prod, reel - OldQty, m_SST, null, null, null, null);
                        }
                        else
                        {
                            SelProd.Quantite = reel;
                            m_GSM.InsertLogbook3("INVENT", SelProd, diff, "", null, null, null, null);
                        }
                    }
                }
                // After the loop the connection closes and the user may clear the inventory.
                m_GSM.Close();
                m_DisablePaint = false;

                Mess = "Les stocks ont été mis à jour.\r\nVoulez vous effacer l'inventaire en cours ?";
                Title = "Stocks were updated.\r\nDo you want to clear actual inventory ?";
                answer = Local.MyQuestion(this, Mess, Title);
                if (answer == true) ClearInventory();
            }
        }


        private void buttonHelp_Click(object sender, EventArgs e)
        {
            GsmHelp.Show(this);
        }

        //------------------------------------------------------------------
        // Filtering by clicking

        void RequestCombo(ComboBox CB, string Req)
        {
            // Runs the query, updates the combo and saves its history file under the per-control
            // name.
            RefreshFromDB(Req);
            Tools.UpdateCombo(CB);
            Tools.SaveComboBox(CB, m_FileCombo + CB.Name + ".txt");
        }

        void SearchFromCombo(ComboBox CB, String Req)
        {
            // An empty text only shows a message; the search still runs with '%%', which matches
            // every non-null value.
            if (Tools.IsValidString(CB.Text) == false) MessageBox.Show(CConfig.ComboEmptyMessage());
            // Req ends with "like", so the pattern is appended, e.g. " '%abc%' ".
            RequestCombo(CB, Req + " '%" + SqlText(CB.Text) + "%' ");
        }


        void SearchFamily()
        {
            SearchFromCombo(comboBoxFamille, REFRESH_REQ + " AND t_inventaire.Famille like");
        }



        // search with words --------------------------
        private void comboBoxReference_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in a filter combo runs the same substring search as its button, and also saves
            // the history.
            if (e.KeyChar == '\r') SearchFromCombo(comboBoxReference, REFRESH_REQ + " AND t_inventaire.Reference like");
        }

        private void comboBoxDesignation_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') SearchFromCombo(comboBoxDesignation, REFRESH_REQ + " AND t_inventaire.Designation like");
        }

        private void comboBoxEmplacement_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') SearchFromCombo(comboBoxEmplacement, REFRESH_REQ + " AND t_inventaire.Emplacement like");
        }



        private void comboBoxFamille_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') SearchFromCombo(comboBoxFamille, REFRESH_REQ + " AND t_inventaire.famille like");
        }


        //......................................
        private void buttonBatch_Click(object sender, EventArgs e)
        {
            // The batch form gets the shared connection and inventory mode; OPN is on when a
            // COMPORT value is configured, and the substock is passed only in substock mode.
            F_Batch FB = new F_Batch();
            FB.SetBase(m_GSM);
            FB.SetInventory();
            FB.SetOPN(CConfig.GetValue("BATCH_OPN2001_01", "COMPORT") != null);
            if (CConfig.InventorySubstock && (CConfig.SousStock > 0)) FB.SetSST(m_SST);

            FB.ShowDialog();
            // The form is disposed before the grid reloads.
            FB.Dispose();
            RefreshAll();
        }

        void BarCodeAction3(CProduct Prod, bool Simple)
        {
            BCMovementForm Inv = new BCMovementForm();
            Inv.SetInventory();
            Inv.SetSousStock(m_SousStock);

            // Simple mode initialises the movement form without showing it; otherwise the user
            // confirms the quantity in a dialog.
            if (Simple == true)
            {
                Inv.Set(Prod, ActionGSM.InSimple);
                Inv.Init();
            }
            else
            {
                Inv.Set(Prod, ActionGSM.In);
                Inv.ShowDialog();
            }

            int rtval = m_GSM.Open(null);

            // Mise a jour des stocks
            decimal resteeff = 0; ;
            // A stored -1 (not yet counted) counts as 0 before the scanned quantity is added, e.g.
            // -1 and 4 gives 4, while 3 and 4 gives 7.
            decimal Quant = m_GSM.GetInventoryQty(Prod.Reference);
            if (Quant == -1) Quant = 0;



            CProduct ProdIn = Inv.GetProduct();
            // A null product from the form means nothing is written or logged.
            if (ProdIn != null)
            {
                resteeff = ProdIn.Quantite;
                Prod.Quantite = Quant + resteeff;
                rtval = m_GSM.UpdateInventoryQuantity(Prod); // Nouvelle quantité de l'inventaire
                if (rtval != 0) m_GSM.Error();
                else FendatraFile.SoundOK();

                // The logbook records the added amount with the substock chosen in the barcode
                // form.
                rtval = m_GSM.InsertLogbook2("INVENT", Prod, resteeff, m_SousStock);
                if (rtval != 0) Local.MsgBox("Ecriture dans le journal impossible : ", Local.Text(93), m_GSM.ErrorMsg);



            }

            // Closes the connection, then reloads the grid.
            m_GSM.Close();

            RefreshAll();
        }



        void BarCode(bool Inp, bool Out)
        {
            // One scanner form is reused across scans, in inventory mode with output disabled.
            F_BarCode frmcb = new F_BarCode();
            frmcb.m_Inventory = true;
            FendatraDesign.ChangeAppearance(frmcb, this.BackColor, buttonBarcode.BackColor, 0);
            frmcb.Set(m_GSM);
            frmcb.Init(m_GSM);
            frmcb.DisableOutput();

            frmcb.StartPosition = FormStartPosition.Manual;
            // Fixed on-screen position, so the form opens at the same place for each scan.
            frmcb.Location = new Point(200, 200);

            for (; ; )
            {
                frmcb.ShowDialog();
                // A null input ends the loop; an unknown reference sounds an error and is skipped.
                if (frmcb.m_Input == null) break;
                MessageBox.Show("Warning #9322");
                m_GSM.Open(null);
                CProduct prod = m_GSM.GetProductByReference(frmcb.m_Input);
                m_GSM.Close();
                if (prod == null)
                {
                    FendatraFile.SoundBad();
                    MessageBox.Show("Réference " + frmcb.m_Input + " inconnue et ignorée");
                }
                else
                {
                    prod.Client = frmcb.GetClient();
                    prod.Project = frmcb.GetProject();
                    // Stored in the field so BarCodeAction3 can read it.
                    m_SousStock = frmcb.GetSousStock();

                    // The form's repeat flag also picks the simple, dialog-free movement.
                    BarCodeAction3(prod, frmcb.m_Repeat);
                }
                if (frmcb.m_Repeat == false) break;
                // Without repeat the loop ends; otherwise the form is cleared for the next scan.
                frmcb.Clear();
            }
            RefreshAll();
        }
        // ---------------------------------------------
        private void buttonBarcode_Click(object sender, EventArgs e)
        {
            BarCode(true, true);
        }


        //the 07-02 2014
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only data cells of the Difference column are coloured, and only while painting is
            // enabled.
            if (m_DisablePaint) return;
            int RowIndex = e.RowIndex;
            if (RowIndex < 0) return;

            int ColumnIndex = e.ColumnIndex;
            if (ColumnIndex != m_COLUMN_DIFFERENCE) return;

            DataGridViewRow dgr = DGV1.Rows[RowIndex];
            // The colour follows the sign of the difference: red below zero, yellow above.
            int col = GetColor(dgr.Cells[m_COLUMN_DIFFERENCE].Value);
            switch (col)
            {
                case 1: e.CellStyle.BackColor = Color.Red; break;
                case 2: e.CellStyle.BackColor = Color.Yellow; break;
                case 4: e.CellStyle.BackColor = Color.Orange; break;
                default: break;
            }
        }

        void SetLabelSST()
        {
            // Label text in French or English for the substock under count.
            if (Local.IsFrench()) labelSST.Text = "Sous Stock : " + m_SST;
            else labelSST.Text = "SubStock : " + m_SST;
        }

        void SetLabelPlace()
        {
            // Same label used for the location under count.
            if (Local.IsFrench()) labelSST.Text = "Emplacement : " + m_Place;
            else labelSST.Text = "Location : " + m_Place;
        }


        // Inject from a file
        void InventoriesByFile()
        {
            // Needs an inventory in the grid. The chosen file is converted to a semicolon CSV at
            // CExcelDoc.m_CSV_FILE, and each reference;quantity line updates Reel.
            if (DGV1.Rows.Count == 0)
            {
                Local.MsgBox("Il faut initialiser l'inventaire", "You need to initialise the inventory");
                return;
            }

            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            string MyFile = openFileDialog1.FileName;
            if (MyFile == "") return;

            int rtval = CExcelDoc.ConvertExcelToCSV(MyFile, ';');

            // Reads the converted CSV, not the file the user chose.
            StreamReader sr = new StreamReader(CExcelDoc.m_CSV_FILE, System.Text.Encoding.UTF7);

            m_GSM.Open(null);
            while (!sr.EndOfStream)
            {
                String LL = sr.ReadLine();
                string[] VV = LL.Split(';');
                // Lines with fewer than two fields are skipped.
                if (VV.Length < 2) continue;

                String Ref = VV[0];
                decimal Qty = Tools.ConvToDecimal3(VV[1]);

                // The quantity is written with invariant culture, e.g. 3.5 becomes 3.5 and not
                // 3,5. Only Reel changes; Difference keeps its earlier value.
                String Command = "UPDATE t_inventaire SET Reel = " + Qty.ToString(System.Globalization.CultureInfo.InvariantCulture) + " WHERE Reference = '" + SqlText(Ref) + "'";
                rtval = m_GSM.NonQuery(Command);

            }
            // Connection and reader are closed before the grid reloads.
            m_GSM.Close();
            sr.Close();
            RefreshAll();
            DGV1.Refresh();

        }

        private void buttonInject_Click(object sender, EventArgs e)
        {


            InventoriesByFile();
        }
    }
}
