/*
 * Sets up the SODA user control when it loads and supports its search and row-editing actions. The
 * load handler opens the INI configuration and the database, reads the t_data column layout into
 * the static Format class, and maps the role columns (barcode, quantity, status and so on). It
 * also adjusts buttons for the Custom setting, checks the product count against the licence, and
 * prepares the search controls for the configured search mode. SearchAnd turns the search controls
 * into an AND-joined WHERE clause through AndRequest2 and SqlText. ItemModif opens an edit dialog
 * for a grid row, and UpdateRowFromDB writes the dialog's field list back into the bound
 * DataTable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;

using BeldaTro;
using ZentaLin;
using TelneRo;
using IxroZa;

using BarcodeLib;


namespace SODA

{
    public partial class UC_SODA : TelneRo.UC_Mother
    {
        /// <summary>
        /// Static mode flags shared by every instance. After loading, they reflect the selected
        /// tab: index 0 is data, 1 is logbook and 2 is custom. SearchAnd and ItemModif read them to
        /// choose fields and the logbook layout.
        /// </summary>
        public static bool m_ModeData = true;
        public static bool m_ModeLogbook = false;
        public static bool m_ModeCustom = false;

        /// <summary>
        /// True while SearchAnd builds its query and passes it to RefreshFromDB; set back to false
        /// after that call returns.
        /// </summary>
        public static bool m_MultiSearch = false;

        /// <summary>
        /// The order of steps matters here. The INI must be open before any CConfig.GetValue call.
        /// The database must be open before the column and count queries. Format.Init must run
        /// before types and role columns are read, because they are indexed by Format.NbCol.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            TelneRo.DGV.ChangeDesign(DGV1, true);
            dateTimePicker1.Width = 100;
            dateTimePicker2.Width = 100;

            button_Refresh.Visible = true;

            FileMissing(FILE_INI);
            int ret = TelneRo.CConfig.Open(FILE_INI);
            
            // The message language depends only on whether Messages.txt exists in the working
            // directory: 1 when it exists, 0 when it does not.
            if( System.IO.File.Exists("Messages.txt") ) Local.SetLocal(1); else Local.SetLocal(0);

            SetColors();

            // A default OLE DB connection string is built for FILE_DATA. The DIVERS/Connection
            // entry in the INI replaces it when present, because the third GetValue argument is
            // the fallback.
            string connection = LibSQL.GetConnectionOledb4(FILE_DATA);
            connection = TelneRo.CConfig.GetValue("DIVERS", "Connection", connection);
            m_SODA.SetConnexionString(connection);
            ret = m_SODA.Open(null);

            // If the connection cannot be opened, the error is reported and the rest of the setup
            // is skipped, so the grid, buttons and search controls keep their designer state.
            if (ret != 0)
            {
                m_SODA.Error();
                return;
            }

            // The lot combo: SOLRODEX lots, GALRIDOR lot of the EANs made by Batch
            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.OEM_SOLRODEX || TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.GALRIDOR)
            {
                m_SODA.FillComboBox(comboBoxCustom, "SELECT DISTINCT Lot FROM t_data order by lot desc");
                // The persisted lot number is shown as three digits (7 becomes "007"). "TOUS" is
                // then inserted at index 0, so it heads the list without replacing the text just
                // set.
                int lot0 = TelneRo.Persistant.GetInt("NumeroLot.txt");
                string lot13 = lot0.ToString("000");
                comboBoxCustom.Text = lot13;
                comboBoxCustom.Items.Insert(0, "TOUS");
            }
            else
            {
                comboBoxCustom.Visible = false;
            }

            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.OEM_TORRANIA) == true)
                CustomLoadNorvevo();

            SetMyToolTips();

            // Column setup runs only when t_data exists. Otherwise the connection is just closed,
            // and later loops use whatever Format.NbCol already holds.
            if (m_SODA.CheckTableExistance("t_data")) {

                Format.Init(m_SODA.GetColumnsFromDB("t_data"));
                Format.m_NameLogbook = m_SODA.GetColumnsFromDB("t_logbook");

                if (Format.NbCol > MAX_COLUMN) {
                    Local.MsgBox("Trop de colonnes, pas plus de 70!", "No more than 70 columns!");
                    Application.Exit();
                }

                // Builds one type per column, so m_Type[i] matches column i. It reads [COLUMN] i
                // from the INI, defaults to TEXT, and forces column 0 (the ID) to INT. For
                // example, COLUMN 3=DATE gives m_Type[3] = "DATE".
                for (int i = 0; i < Format.NbCol; i++) {
                    string s = TelneRo.CConfig.GetValue("COLUMN", i.ToString());
                    if (s == null) s = "TEXT";
                    if (i == 0) s = "INT";
                    Format.m_Type.Add(s);
                }
               

                // GetColumn gives the index configured for a role, and NameCol turns that index
                // into the t_data column name. Index 0 is the ID column, so a quantity index of 0
                // is treated as "no quantity column" and the Total button is hidden.
                Format.ColBarCode = GetColumn("BARCODE");
                Format.Barcode = Format.NameCol(Format.ColBarCode, "t_data");

                Format.ColQty = GetColumn("QUANTITY");
                Format.Quantite = Format.NameCol(Format.ColQty, "t_data");
                if (Format.ColQty == 0) buttonTotal.Visible = false;

                Format.ColPlace = GetColumn("PLACE");
                Format.Place = Format.NameCol(Format.ColPlace, "t_data");

                Format.ColStatus1 = GetColumn("STATUS1");
                Format.Status1 = Format.NameCol(Format.ColStatus1, "t_data");
                Format.ColStatus2 = GetColumn("STATUS2");
                Format.Status2 = Format.NameCol(Format.ColStatus2, "t_data");
                Format.ColStatus3 = GetColumn("STATUS3");
                Format.Status3 = Format.NameCol(Format.ColStatus3, "t_data");
                Format.ColLText = GetColumn("LTEXT");
                Format.LText = Format.NameCol(Format.ColLText, "t_data");
                Format.ColTask1 = GetColumn("TASK1");
                Format.Task1 = Format.NameCol(Format.ColTask1, "t_data");
                Format.ColTask2 = GetColumn("TASK2");
                Format.Task2 = Format.NameCol(Format.ColTask2, "t_data");

                // Builds one total marker per column from the first character of [TOTAL] i, using
                // '!' when the key is absent. When SODA/ETIQUETTE is false, label printing and the
                // list buttons are turned off.
                for (int i = 0; i < Format.NbCol; i++) {
                    String s = TelneRo.CConfig.GetValue("TOTAL", i.ToString(), null);
                    if (s == null) s = "!";
                    Format.m_Total.Add(s[0]);

                    if (TelneRo.CConfig.GetBoolValue("SODA", "ETIQUETTE", 0) == false) {
                        buttonPrintCB.Visible = false;
                        buttonMakeList.Visible = false;
                        m_PrintLabel = false;
                    }
                }

                // The scan button stays visible if either SODA/BARCODE or SODA/CODEBARRE is true;
                // it is hidden only when both are false.
                if (TelneRo.CConfig.GetBoolValue("SODA", "BARCODE", 0) == false) {
                    if (TelneRo.CConfig.GetBoolValue("SODA", "CODEBARRE", 0) == false)
                        buttonScan.Visible = false;
                }
              
                // The row count of t_data drives the licence check. A result of 0 from LicenseOK2
                // adds a purchase message on top of any message shown inside the check.
                int nb = m_SODA.GetCount("t_data");

                if (LicenseOK2(nb) == 0)
                {
                    Local.MsgBox("Achetez une licence au-delà de " + MAX_PRODUCTS_FREE.ToString() + " produits", "Buy a license over " + MAX_PRODUCTS_FREE.ToString() + " products");
                }

                // The connection is closed once setup queries are done. Later methods such as
                // ItemModif and UpdateRowFromDB open and close it themselves.
                m_SODA.Close();

                TelneRo.CConfig.Inventaire = TelneRo.CConfig.GetBoolValue("DIVERS", "Inventaire", 0);
                FendatraCombo.LoadComboBox2(comboBoxSearch2, m_FileComboSearch1, true);
                FendatraCombo.LoadComboBox2(comboBoxSearch1, m_FileComboSearch2, false);



                // The AND/OR search choices are restored from persisted files. The second and
                // third search combos are shown only if either choice is set, and MoveSearchButton
                // runs after their visibility is known.
                checkBoxSearchAnd.Checked = TelneRo.Persistant2.GetBool("ComboBoxSearchAnd.txt");
                checkBoxSearchOr.Checked = TelneRo.Persistant2.GetBool("ComboBoxSearchOr.txt");

                comboBoxSearch2.Visible = checkBoxSearchOr.Checked || checkBoxSearchAnd.Checked;
                comboBoxSearch3.Visible = comboBoxSearch2.Visible;
                MoveSearchButton();

                // The batch button follows CConfig.Batch, but one Custom value always shows it
                // with a two-line caption.
                buttonBatch.Visible = (TelneRo.CConfig.Batch != 0);
                if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.OEM_SOLRODEX)
                {
                    buttonBatch.Visible = true;
                    buttonBatch.Text = "Première\nVision";
                }

                buttonSoltiscan.Visible = false;

                // Workflow colours are initialised only for the status columns whose names were
                // found.
                if(Format.Status1!=null) CWorkFlow.InitColors(1);
                if (Format.Status2 != null) CWorkFlow.InitColors(2);
                if (Format.Status3 != null) CWorkFlow.InitColors(3);

                // AutoStart must run before the search-mode switch below, because mode 0 executes
                // the m_AutoStartRequest it builds.
                AutoStart();

                saveFileDialog1.FileName = "Etiquette.csv";

                if (CConfig.Custom == CConfig.OEM.OEM_PELBELIA)
                {
                    // GestionQuotidienne runs first in every case. m_DrataTroettes becomes 2 when
                    // Pro.GetS returns one of the listed values; otherwise a message box is shown
                    // and it becomes 1.
                    string year = Pro.GetS();
                    GestionQuotidienne();
                    if (year=="30156" || year=="11403" || year=="16233" || year=="89991" || year=="77055" || year=="1548" || year=="2173" || year=="76795" || year=="80004")
                    {
                        m_DrataTroettes = 2;
                    }
                    else
                    {
                        MessageBox.Show("LORSATRO");
                        m_DrataTroettes = 1;
                    }
                }

                // A backup runs only when Sauvegarde is set, passes IsValidString, and
                // CheckLastBackup reports one is due. An Access GSM database is copied as GSM.mdb;
                // any other database goes through SqlTools.BackupWeb.
                if (TelneRo.CConfig.Sauvegarde != null)
                {
                    String full = TelneRo.CConfig.Sauvegarde;
                    if (Tools.IsValidString(full))
                    {
                        if (FendatraBackup.CheckLastBackup() == true)
                        {
                            if (m_GSM.IsACCESS())
                                FendatraBackup.Sauvegarde("GSM.mdb");
                            else
                                SqlTools.BackupWeb(CConfig.Connection, true, CConfig.Sauvegarde);
                        }}
                }

            }
            else m_SODA.Close();

            // If any column has type LTEXT, rows auto-size to their content and header text wraps,
            // so long text stays readable.
            for (int i = 0; i < Format.NbCol; i++)
            {
                if (Format.m_Type[i] == "LTEXT")
                {
                    DGV1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                    DGV1.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                }

            }

            comboBoxMultiStock.Visible = false;

            // Per-Custom interface changes. tabPage2, the custom tab, is kept only for the two
            // Custom values in the first case and for OEM_BRIDENO and OEM_P_BG; OEM_LANBENEX and
            // every other value remove it.
            switch (TelneRo.CConfig.Custom)
            {
                case TelneRo.CConfig.OEM.OEM_TORRIVO:
                case TelneRo.CConfig.OEM.OEM_CALRATIA:
                    break;

                case TelneRo.CConfig.OEM.OEM_BRIDENO:

                    buttonScan.Visible = false;
                    buttonPrintList.Visible = false;
                    break;

                case TelneRo.CConfig.OEM.OEM_P_BG:
                    buttonTotal.Visible = false;
                    break;

                case TelneRo.CConfig.OEM.OEM_LANBENEX:
                    m_PrintLabel = false;
                    buttonPrint.Visible = false;
                    buttonScan.Visible = false;
                    buttonTotal.Text = "Alertes";
                    tabControl1.TabPages.Remove(tabPage2);
                    break;

                     default:
                    tabControl1.TabPages.Remove(tabPage2);
                    break;
            }

            // Restores the tab last selected and derives the three mode flags from its index.
            // Exactly one flag is true for indexes 0 to 2.
            tabControl1.SelectedIndex = TelneRo.Persistant2.GetInt("SodaMode.txt");
            m_ModeData = (tabControl1.SelectedIndex == 0);
            m_ModeLogbook = (tabControl1.SelectedIndex == 1);
            m_ModeCustom = (tabControl1.SelectedIndex == 2);

            ShowCustomButtons();
            ShowButtonsCB();

            m_Limit1 = TelneRo.CConfig.GetIntValue("DIVERS", "COL_LIMIT1", 0);
            m_Limit2 = TelneRo.CConfig.GetIntValue("DIVERS", "COL_LIMIT2", 0);

            AlignButtons();

            LoadRightsSoda();

            comboBoxSearchMode.Visible = false;

            // The SODA/Search mode chooses how the uC_Search controls map to t_data columns. Modes
            // 1, 3 and 5 map uC_SearchN to column N for N from 1 to 13. Mode 2 uses a custom
            // mapping, for example uC_Search3 to column 5 and uC_Search2 to column 4. Mode 4 maps
            // five columns plus a compositions search. Mode 0 keeps the simple search panel. Any
            // other value leaves the controls untouched.
            int mode = TelneRo.CConfig.GetIntValue("SODA", "Search", 0);
            switch (mode)
            {

                case 1:
                    
                    InitCombo(uC_Search1, 1, "t_data");
                    InitCombo(uC_Search2, 2, "t_data");
                    InitCombo(uC_Search3, 3, "t_data");
                    InitCombo(uC_Search4, 4, "t_data");
                    InitCombo(uC_Search5, 5, "t_data");
                    InitCombo(uC_Search6, 6, "t_data");
                    InitCombo(uC_Search7, 7, "t_data");
                    InitCombo(uC_Search8, 8, "t_data");
                    InitCombo(uC_Search9, 9, "t_data");
                    InitCombo(uC_Search10, 10, "t_data");
                    InitCombo(uC_Search11, 11, "t_data");
                    InitCombo(uC_Search12, 12, "t_data");
                    InitCombo(uC_Search13, 13, "t_data");

                    panelSearch1.Visible = false;
                    break;

                case 2:

                    InitCombo(uC_Search1, 1, "t_data");
                    InitCombo(uC_Search3, 5, "t_data");

                    InitCombo(uC_Search4, 2, "t_data");
                    InitCombo(uC_Search5, 6, "t_data");
                    InitCombo(uC_Search6, 7, "t_data");
                    InitCombo(uC_Search7, 8, "t_data");

                    InitCombo(uC_Search2, 4, "t_data");

                    if (TelneRo.CConfig.Custom != TelneRo.CConfig.OEM.OEM_CM)
                        RefreshAll(null);

                    panelSearch1.Visible = false;
                    break;

                case 3:

                    InitCombo(uC_Search1, 1, "t_data");
                    InitCombo(uC_Search2, 2, "t_data");
                    InitCombo(uC_Search3, 3, "t_data");
                    InitCombo(uC_Search4, 4, "t_data");
                    InitCombo(uC_Search5, 5, "t_data");
                    InitCombo(uC_Search6, 6, "t_data");
                    InitCombo(uC_Search7, 7, "t_data");
                    InitCombo(uC_Search8, 8, "t_data");

                    InitCombo(uC_Search9, 9, "t_data");
                    InitCombo(uC_Search10, 10, "t_data");
                    InitCombo(uC_Search11, 11, "t_data");
                    InitCombo(uC_Search12, 12, "t_data");
                    InitCombo(uC_Search13, 13, "t_data");

                    panelSearch1.Visible = false;
                    break;

                case 4:

                    InitCombo(uC_Search1, 1, "t_data");
                    InitCombo(uC_Search2, 2, "t_data");
                    InitCombo(uC_Search3, 3, "t_data");
                    InitCombo(uC_Search4, 4, "t_data");
                    InitCombo(uC_Search5, 5, "t_data");

                    uC_Search6.SetLabel("Compositions");
                    uC_Search6.Set("Compositions", "SELECT * FROM t_compos WHERE composition ", RefreshCompo, 0);

                    uC_Search7.Visible = false;
                    uC_Search8.Visible = false;
                    uC_Search9.Visible = false;
                    uC_Search10.Visible = false;
                    uC_Search11.Visible = false;
                    uC_Search12.Visible = false;
                    uC_Search13.Visible = false;

                    panelSearch1.Visible = false;
                    break;

                case 0:
                    panelSearch2.Visible = false;
                    buttonMultiple.Visible = false;

                    // In mode 0, a query built by AutoStart from the command line is run
                    // immediately.
                    if (m_AutoStartRequest != null)
                        RefreshFromDB(m_AutoStartRequest);
                    break;


                case 5:

                    InitCombo(uC_Search1, 1, "t_data");
                    InitCombo(uC_Search2, 2, "t_data");
                    InitCombo(uC_Search3, 3, "t_data");
                    InitCombo(uC_Search4, 4, "t_data");

                    InitCombo(uC_Search5, 5, "t_data");
                    InitCombo(uC_Search6, 6, "t_data");
                    InitCombo(uC_Search7, 7, "t_data");
                    InitCombo(uC_Search8, 8, "t_data");

                    InitCombo(uC_Search9, 9, "t_data");
                    InitCombo(uC_Search10, 10, "t_data");
                    InitCombo(uC_Search11, 11, "t_data");
                    InitCombo(uC_Search12, 12, "t_data");
                    InitCombo(uC_Search13, 13, "t_data");

                    panelSearch1.Visible = false;

                    // In mode 5, a match-mode selector is offered, starting on EQUAL at index 0.
                    comboBoxSearchMode.Items.Add("EQUAL");
                    comboBoxSearchMode.Items.Add("LIKE");
                    comboBoxSearchMode.Items.Add("NOT LIKE");
                    comboBoxSearchMode.Items.Add("START");
                    comboBoxSearchMode.Items.Add("END");
                    comboBoxSearchMode.SelectedIndex = 0;

                    comboBoxSearchMode.Visible = true;
                    break;
            }

            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.OEM_TALDALIO) == true)
            {
                // For this Custom setting, uC_Search8 is rebound to column 22 after the mode
                // setup, overriding whatever the mode assigned.
                InitCombo(uC_Search8, 22, "t_data");
            }



            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.OEM_DORBELIX) == true)
            {
                uC_CustomDorbeLix = new UC_CustomSearchDorbeLix();
                LoadCMSolution();
            }

                // In French, columns configured as DATE get a day-first date and time format. Only
                // indexes below the grid's current column count are touched. In other languages,
                // tab and button captions are switched to English.
                if (Local.French())
                {
                    for (int i = 0; i < Format.NbCol; i++)
                    {
                        if (i < DGV1.Columns.Count)
                        {
                            string s = TelneRo.CConfig.GetValue("COLUMN", i.ToString());
                            if (s == "DATE") DGV1.Columns[i].DefaultCellStyle.Format = "dd/MM/yyyy HH:mm";
                        }

                    }
                }
                else
                {
                    tabPageData.Text = " Data";
                    tabPageLogbook.Text = "Logs";
                    buttonMultiple.Text = "All filters";
                }

            // The timer is started only when login is enabled in the configuration.
            if (TelneRo.CConfig.Login == true) timer1.Start();

            panelSearch2.Visible = true;
        }


        /// <summary>
        /// Builds a WHERE clause from the visible search controls. Each fragment ends with " AND ".
        /// uC_SearchK is consulted only when Format.NbCol &gt; K; for example, NbCol = 5 uses
        /// uC_Search1 to uC_Search4. uC_Search13 supplies a column in data mode and the LogType
        /// filter in logbook mode.
        /// </summary>
        private void SearchAnd()
        {
            m_MultiSearch = true;
            string s = "";
            if (Format.NbCol > 1) s += AndRequest2(uC_Search1);
            if (Format.NbCol > 2) s += AndRequest2(uC_Search2);
            if (Format.NbCol > 3) s += AndRequest2(uC_Search3);
            if (Format.NbCol > 4) s += AndRequest2(uC_Search4);
            if (Format.NbCol > 5) s += AndRequest2(uC_Search5);
            if (Format.NbCol > 6) s += AndRequest2(uC_Search6);
            if (Format.NbCol > 7) s += AndRequest2(uC_Search7);
            if (Format.NbCol > 8) s += AndRequest2(uC_Search8);
            if (Format.NbCol > 9) s += AndRequest2(uC_Search9);
            if (Format.NbCol > 10) s += AndRequest2(uC_Search10);
            if (Format.NbCol > 11) s += AndRequest2(uC_Search11);
            if (Format.NbCol > 12) s += AndRequest2(uC_Search12);
            if (m_ModeData && Format.NbCol > 13)
                s += AndRequest2(uC_Search13);

            if (m_ModeLogbook)
            {
                s += AndRequest("LogType", uC_Search13);

                if (checkBoxIncludeDateInMultipleSearch.Checked)
                {
                    DateTime fromDateTime, toDateTime;
                    fromDateTime = dateTimePicker1.Value.Date;
                    // One day is added to the end date so the whole last day is included. For
                    // example, choosing the 3rd to the 5th selects from the 3rd at 00:00 up to the
                    // 6th at 00:00.
                    toDateTime = (dateTimePicker2.Value.Date).AddDays(1);
                    s = s + "LogDate " + SqlTools.DateRangeSQL(fromDateTime, toDateTime);
                }
            }
            

            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.OEM_DORBELIX) == true)
            {
                s += CheckboxesSearchDorbeLix();
            }

            // When no control yields a criterion, the user is asked for search terms and no query
            // is run.
            if (s.Length == 0)
            {
                MessageBox.Show("Saisissez les critères de votre recherche");
                return;
            }

            s = "SELECT * from t_data WHERE " + s;

            RefreshFromDB(s);
            m_MultiSearch = false;

        }


        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, for example
        /// O'Neil becomes O''Neil. Null is returned unchanged.
        /// </summary>
        private static string SqlText(string s)
        {
            if (s == null) return s;
            return s.Replace("'", "''");
        }


        /// <summary>
        /// Builds one AND fragment for the given field from a search control, testing cases in
        /// order. A hidden control gives "". "a&amp;b" gives (field = 'a' or field = 'b'), ignoring
        /// tokens after the second. "NOT x" gives a NOT LIKE on the text after "NOT ". Fields named
        /// LONGUEUR, LARGEUR or EPAISEUR compare with &gt;= against a quoted literal. Empty text
        /// gives "". Anything else gives a contains-style LIKE.
        /// </summary>
        private string AndRequest(string field, UC_Search CB)
        {
            if (!CB.Visible) return "";
            string s = CB.GetText();

            if (s.Contains("&"))
            {
                String[] tok = s.Split('&');
                return "(" + field + " = '" + SqlText(tok[0]) + "' or " + field + " = '" + SqlText(tok[1]) + "') AND ";
            }

            if (s.Contains("NOT "))
            {
                String k = Tools.CutStringAfter(s, "NOT ");
                return "( NOT " + field + " LIKE '%" + SqlText(k) + "%') AND ";
            }

            if (field.Contains("LONGUEUR")) return "(" + field + " >= '" + SqlText(s) + "') AND ";
            if (field.Contains("LARGEUR")) return "(" + field + " >= '" + SqlText(s) + "') AND ";
            if (field.Contains("EPAISEUR")) return "(" + field + " >= '" + SqlText(s) + "') AND ";

            if (s.Length < 1) return "";
            return "(" + field + " like '%" + SqlText(s) + "%') AND ";
        }

        /// <summary>
        /// Same rules as AndRequest, but the column name is taken from the control's button1
        /// caption, which InitCombo is expected to have set.
        /// </summary>
        private string AndRequest2(UC_Search CB)
        {
            string field = CB.button1.Text;
            if (!CB.Visible) return "";
            string s = CB.GetText();

            if (s.Contains("&"))
            {
                String[] tok = s.Split('&');
                return "(" + field + " = '" + SqlText(tok[0]) + "' or " + field + " = '" + SqlText(tok[1]) + "') AND ";
            }

            if (s.Contains("NOT "))
            {
                String k = Tools.CutStringAfter(s, "NOT ");
                return "( NOT " + field + " LIKE '%" + SqlText(k) + "%') AND ";
            }

            if (field.Contains("LONGUEUR")) return "(" + field + " >= '" + SqlText(s) + "') AND ";
            if (field.Contains("LARGEUR")) return "(" + field + " >= '" + SqlText(s) + "') AND ";
            if (field.Contains("EPAISEUR")) return "(" + field + " >= '" + SqlText(s) + "') AND ";

            if (s.Length < 1) return "";
            return "(" + field + " like '%" + SqlText(s) + "%') AND ";
        }


        /// <summary>
        /// Returns 1 when Nb is at most MAX_PRODUCTS_FREE, or for the OEM_SOLRODEX Custom value.
        /// Otherwise it returns TestProtection's result. When that result is 0, a month before June
        /// still returns 1 with no message. From June on, a message is shown and 0 is returned. For
        /// example, with a count above the limit, no licence and month 7, the result is 0.
        /// </summary>
        private int LicenseOK2(int Nb)
        {
            if (Nb <= MAX_PRODUCTS_FREE)
                return 1;

            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.OEM_SOLRODEX)
                return 1;

            int ret = TestProtection();
            if (ret == 0)
            {
                if (DateTime.Now.Month < 6) return 1;

                String msg = "Achetez une licence pour plus de " + Nb.ToString() + " références";
                String msg2 = "Buy a license for more of " + Nb.ToString() + " references";

                TelneRo.Local.MsgBox(msg, msg2);
            }

            return ret;
        }

        /// <summary>
        /// Returns 1 when Pro.Auto2 reports a positive LICENCE value in the INI. Otherwise it shows
        /// the free-limit message and asks whether the user has a licence number. If a nonzero code
        /// is entered, it is saved under DIVERS/LICENCE1 in GSM.ini and the application restarts.
        /// Without a code, it returns 0.
        /// </summary>
        private int TestProtection()
        {
            int ret = 0;

            int L1;
            L1 = TelneRo.Pro.Auto2(FILE_INI, "LICENCE", 13);

            if (L1 > 0)
            {
                ret = 1;

            }

            if (ret == 0)
            {
                TelneRo.Pro.MessageL(MAX_PRODUCTS_FREE);
            }

            if (ret == 0)
            {
                bool rep = Local.MyQuestion(this, "Vous avez déja un No de licence ?", "You already have a licence number ?", false);

                if (rep == true)
                {
                    TelneRo.InputCodeForm Myform = new InputCodeForm();
                    Myform.SetRights(m_RightsSODA);
                    Myform.ShowDialog();
                    ulong code = Myform.m_Code;

                    if (code != 0)
                    {
                        TelneRo.CSession session = new TelneRo.CSession();
                        int ret2 = session.Open(".\\.\\GSM.ini");
                        string s = code.ToString();
                        session.Set("DIVERS", "LICENCE1", s);
                        session.Save();

                        TelneRo.Local.MsgBox("L'application va redémarrer", "Application will restart");
                        // The code only takes effect after a restart, so the process restarts and
                        // then exits here.
                        TelneRo.FendatraProcess.Suicide(this, "SODA");
                        Application.Exit();
                    }
                }

            }

            return ret;
        }

        private int toto()
        {
            return 2;
        }

        private int AppendAction(int Id, string str)
        {
            return 0;
        }

        private string GetMailFromTALTALIX( string str)
        {
            return "";
        }



        /// <summary>
        /// Does nothing unless DIVERS/AUTOSTART is nonzero. It splits the last command-line
        /// argument at its first colon, so "Ref:AB:12" gives field "Ref" and value "AB:12". It also
        /// requires at least one argument beyond the program path, which is element 0.
        /// </summary>
        private void AutoStart()
        {

            if (TelneRo.CConfig.GetIntValue("DIVERS", "AUTOSTART", 0) == 0) return;

            // The last argument of the program, "field:value", gives the column name and the value.
            string[] cmd = Environment.GetCommandLineArgs();
            string[] args = cmd[cmd.Length - 1].Split(new char[] { ':' }, 2);
            if (cmd.Length > 1 && args.Length > 1)
            {
                // Forces data mode and builds an equality query on t_data. Form1_Load runs it
                // later when the search mode is 0.
                m_ModeData = true;
                m_AutoStartRequest = "SELECT * from t_data WHERE " + args[0] + "='" + SqlText(args[1]) + "'";
            }


        }

        /// <summary>
        /// Launches ProductsApplication with "column:value" taken from the clicked cell, the same
        /// form AutoStart parses. The path is built from the original working directory. The
        /// working directory is switched to the target's folder for the launch and then restored.
        /// </summary>
        private void StartClient(int row, int Col)
        {
            string r = (string)DGV1.Rows[row].Cells[Col].Value;
            string path = Environment.CurrentDirectory + "/" + TelneRo.CConfig.ProductsApplication;

            string s3 = System.IO.Directory.GetCurrentDirectory();
            System.IO.Directory.SetCurrentDirectory(TelneRo.CConfig.ProductsApplication.Replace("/SODA.exe", ""));

            if ( TelneRo.CConfig.Trace)
            {
                MessageBox.Show(path + " " + TelneRo.CConfig.ProductsColumn + ":" + r);
            }

            TelneRo.Tools.Launcher(path, TelneRo.CConfig.ProductsColumn + ":" + r);

            System.IO.Directory.SetCurrentDirectory(s3);
        }

        /// <summary>
        /// Opens the dialog modally, then refreshes the whole grid. It returns null, so the caller
        /// has no field list to write back.
        /// </summary>
        private List<CSoDaField> ModifObmevio(int ID)
        {
            Soda.F_Obmevio F_Obmevio1 = new Soda.F_Obmevio();
            F_Obmevio1.Set(ID, false);
            F_Obmevio1.ShowDialog(this);
            RefreshAll(null);
            return null;

        }

        /// <summary>
        /// Returns the edited field list, or null when there is nothing to write back. The row ID
        /// is read from cell 0. One Custom value always uses ModifObmevio. A click on
        /// ProductsColumn, when ProductsBase is set, launches the external application instead of
        /// editing. Otherwise an F_Modif dialog is filled and shown modally.
        /// </summary>
        private List<CSoDaField> ItemModif(int row, int Col)
        {
            int ID = (int)DGV1.Rows[row].Cells[0].Value;

            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.OEM_P_BG) == true)
                return ModifObmevio(ID);

            if (TelneRo.CConfig.ProductsBase != null)
            {
                if (DGV1.Columns[Col].Name == TelneRo.CConfig.ProductsColumn)
                {
                    StartClient(row, Col);
                    return null;
                }
            }

            F_Modif Myform = new F_Modif();
            Myform.SetLogBookMode(m_ModeLogbook);
            Myform.SetRights(m_RightsSODA);

            if (CConfig.Custom == CConfig.OEM.OEM_TORRIVO) Myform.SetSolnofen(true);

            Myform.m_ID = ID;
            Myform.SetBarcode(null);

            int n2 = Format.NbCol;
            // The logbook layout has three extra columns beyond Format.NbCol, so three more fields
            // are passed.
            if (m_ModeLogbook) n2 += 3;

            if (CConfig.CUSTOM(CConfig.OEM.OEM_TALDALIO) == true)
            {
                // For this Custom setting, the dialog is filled from the database row with this ID
                // rather than from the grid cells. This is limited to n2 fields and to the number
                // of values returned.
                string q = "SELECT * FROM t_data WHERE ID =" + ID.ToString();
                m_SODA.Open(null);
                List<object> data = m_SODA.GetMyListObject(q);

                for (int i = 0; i < n2 && i < data.Count; i++)
                {
                    ModifLineFromDB(Myform, data[i], i);
                }
                m_SODA.Close();

            }
            else
            {
                for (int i = 0; i < n2; i++)
                {
                    ModifLine(Myform, i, row);
                }
            }

            Myform.SetFocus(Col);

            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.OEM_TORRIVO) Myform.SetSolnofen(true);

            Myform.ShowDialog();

            // If the user flagged an anomaly, the view jumps to the matching custom record and
            // NoRefresh is set, presumably to keep that view.
            if(TelneRo.CConfig.Custom == CConfig.OEM.OEM_TORRIVO)
            {
                if(Myform.m_Anomalie == true)
                {
                    GotoAnomalie(row);
                    NoRefresh = true;
                }
            }

            return Myform.GetData();
        }

        /// <summary>
        /// Passes one grid cell to the dialog: its text, the column header and the configured type,
        /// defaulting to TEXT. The barcode column is also given to SetBarcode.
        /// </summary>
        public void ModifLine(F_Modif Myform, int i, int row)
        {
            String s = DGV1.Rows[row].Cells[i].Value.ToString();
            String h = DGV1.Columns[i].HeaderCell.Value.ToString();
            String type = TelneRo.CConfig.GetValue("COLUMN", i.ToString(), "TEXT");
            Myform.Set(i, h, s, type);
            if (i == Format.ColBarCode) Myform.SetBarcode(s);
            return;
        }

        /// <summary>
        /// Like ModifLine, but the value comes from the database. The caption is the t_data column
        /// name. INT columns, including column 0 which is always INT, go through ConvToInt; other
        /// types use ToString.
        /// </summary>
        public void ModifLineFromDB(F_Modif Myform, object Val, int i)
        {

            int iVal = 0;
            string sVal = "";
            String nom = Format.NameCol(i, "t_data");

             string type = TelneRo.CConfig.GetValue("COLUMN", i.ToString(), "TEXT");
            if (i == 0) type = "INT";

            switch (type)
            {

                case "INT":
                    iVal = Tools.ConvToInt(Val);
                    Myform.Set(i, nom, iVal.ToString(), type);
                    break;

                default:
                    sVal = Val.ToString();
                    Myform.Set(i, nom, sVal, type);
                    break;
            }

            return;
        }

        /// <summary>
        /// Uses the text in cell 3 of the row as the IMEI and shows the matching t_custom records
        /// on tabPage2.
        /// </summary>
        private void GotoAnomalie(int row)
        {
            string s = DGV1.Rows[row].Cells[3].Value.ToString();
            tabControl1.SelectedTab = tabPage2;
            RefreshFromDB("SELECT * FROM t_custom WHERE IMEI = '" + SqlText(s) + "'");
        }

        /// <summary>
        /// Writes an edited field list into the bound DataTable row, not into the database. Pending
        /// changes are accepted first. Values are stored from column 1 onward in list order, so
        /// column 0 (the ID) is never touched and ItemData must follow the column order. Unknown
        /// types are stored as "?".
        /// </summary>
        private void UpdateRowFromDB(int Rownum, List<CSoDaField> ItemData)
        {
            DataTable d = (DataTable)bindingSource1.DataSource;
            d.AcceptChanges();

            int ret = m_SODA.Open(null);

            DataRow dr = d.Rows[Rownum];
            m_SODA.Close();

            if (dr == null) return;

            int Num = 1;
            foreach (CSoDaField most in ItemData)
            {
                switch (most.Type)
                {
                    case "REAL":
                        dr[Num++] = Tools.ConvToDouble(most.Val);
                        break;
                    case "INT":
                        dr[Num++] = Tools.ConvToInt(most.Val);
                        break;
                    case "LIST":
                    case "LISTB":
                    case "TEXT":
                        dr[Num++] = Tools.ConvToString(most.Val);
                        break;
                    case "DATE":
                        dr[Num++] = Tools.ConvToDate(most.Val);
                        break;
                    default:
                        dr[Num++] = "?";
                        break;
                }
            }

            DGV1.Enabled = false;
            DGV1.Enabled = true;

        }

        /// <summary>
        /// Finds the product ID for a reference in t_produits through m_GSM. A missing product
        /// shows a message. A found product opens the product edit form without blocking, and the
        /// (int) cast assumes an integer ID.
        /// </summary>
        private void GSMProduct(string reference)
        {
            LibGSM gsm = new LibGSM();
            m_GSM.Open(null);
            object ID = m_GSM.GetValue("SELECT ID FROM t_produits WHERE reference ='" + SqlText(reference) + "'", true);
            m_GSM.Close();

            if (ID == null)
            {
                MessageBox.Show("Produit introuvable dans GSM");
                return;
            }

            IxroZa.F_ProductModif2 f_ProductModif21 = new IxroZa.F_ProductModif2();
            f_ProductModif21.SetCreate(false);
            f_ProductModif21.Set(m_GSM, (int)ID);
            f_ProductModif21.Show();

        }


        /// <summary>
        /// SetName returns nonzero when the company is not found, which shows a message; otherwise
        /// the contact form opens without blocking.
        /// </summary>
        private void TaltalixCompany(string name)
        {

            ELMERIA.FormContact F_Contact = new ELMERIA.FormContact();
            F_Contact.SetColors(this.BackColor, buttonBatch.BackColor);
            int ret = F_Contact.SetName(name);

            if (ret != 0)
                MessageBox.Show("La société " + name + " n'existe pas dans Taltalix");
            else
                F_Contact.Show();

            return;
        }
    }
}
