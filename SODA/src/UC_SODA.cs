/*
 * Shows rows of a local database in grid tabs and lets the user filter, total, print, delete and
 * run custom actions on them. RefreshAll is the central refresh path. It sizes the control to its
 * parent, then chooses one or more SQL requests from the active mode flags and the configured
 * custom variant, and passes each one to RefreshFromDB. Search fields are wired by InitCombo to
 * send a "SELECT ... WHERE column" prefix back into RefreshFromDB. User rights form a bit mask:
 * LoadRightsSoda fills it and SetAllControlsRights hides the buttons whose bit is clear. m_SODA is
 * opened before each batch of database calls and closed after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BarcodeLib;
using IxroZa;
using TelneRo;
using ZentaLin;
using System.Data.SqlClient;
using OEM = TelneRo.CConfig.OEM;
using CStarter = TelneRo.CStarter;

namespace SODA
{
    public partial class UC_SODA : UC_Mother
    {
        /// <summary>
        /// The constructor copies this text into the control's Text.
        /// </summary>
        private const string VERSION = "SoDa v3.61";
        public CLinePrinter2 LP;

        /// <summary>
        /// Filled with French or English tooltip texts by SetMyToolTips.
        /// </summary>
        private ToolTip TP = FendatraDesign.MyToolTip();
        /// <summary>
        /// Rights bit mask, read by SetControlRights; 0xFFFFFFF sets bits 0 to 27, which covers
        /// every bit from 0 to 9 that SetAllControlsRights tests.
        /// </summary>
        private uint m_RightsSODA = 0;

        private const string ERROR_FILE = ".\\Error.txt";

        // limits pages chargées
        public int m_Limit1;

        public int m_Limit2;

        //*************** RENDER
        private string m_CSV_FILE = null;
        private const string M_XLS_FILE = ".\\input.xls";
        public const string FILE_DATA = ".\\GSM.mdb";
        private const string FILE_INI = ".\\GSM.ini";
        private const int MAX_COLUMN = 150;
        private const int MAX_PRODUCTS_FREE = 30;
        private const string FILE_Altador = "AltadorSmart.csv";
        /// <summary>
        /// Static, so these two values are shared by every instance of the control.
        /// </summary>
        public static int m_SelectedField;
        public static int checkEtat;
        public int m_IDContact;
        private bool m_FromXls = false;
        public bool m_Error = true;
        private string SecondPrinter = CConfig.PdfPrinter;
        private object MSV = Missing.Value;
        /// <summary>
        /// Opened with Open(null) and closed around each batch in DeleteLines and
        /// RefreshRecursiveCompoObmevio, and also handed to the barcode creation form.
        /// </summary>
        CSODALib m_SODA = new CSODALib();
        LibGSM m_GSM = new LibGSM();
        private string m_LastRequest = "select * from t_data";
        private string m_Table = "t_data";
        public string m_LastRefresh = null;
        private string m_FileComboSearch1 = ".\\TEMP\\SearchCombo1.txt";
        private string m_FileComboSearch2 = ".\\TEMP\\SearchCombo2.txt";
        private string m_FileComboSearch3 = ".\\TEMP\\SearchCombo3.txt";
        private int m_DrataTroettes = 0;
        private bool firstLoad = true;
        /// <summary>
        /// Has 30 slots, but InitMultiStock fills at most the first 20.
        /// </summary>
        private CStarter[] m_Stocks = new CStarter[30];
        private bool m_PrintLabel = true;
        private string m_AutoStartRequest = null;
        private bool NoRefresh = false;
        private string m_ExportFile = "";
        private bool m_LoadingColWidth = false;
        /// <summary>
        /// RefreshAll sets this to 100 for one custom variant; the shown code sets it nowhere else.
        /// </summary>
        private int m_Limit = 0;
        private List<int> ListPositions = new List<int>();
        private int errcount = 0;
        private bool m_FirstLine = false;
        private int m_ColPrintBarcode = -1;
        private Form m_PhotoForm = null;
        private bool m_InitMultiStockDone = false;
        private bool m_firstLoad = true;
        private string m_req_MachineLink = "";
        private ToolTip m_ToolTip = new ToolTip();
        private UC_CustomSearchDorbeLix uC_CustomDorbeLix;

        public UC_SODA()
        {
            InitializeComponent();
            this.Text = VERSION;
        }

        //**************** Routines *************************


        private void SetMyToolTips()
        {
            if (Local.IsFrench())
            {
                button_Help.Text = "Aide";
                buttonNew.Text = "Nouveau";
                button_Export.Text = "Exporter";
                buttonPrint.Text = "Imprimer";
                button_Refresh.Text = "Rafraîchir";
                buttonToolBox.Text = "Outils";
                buttonSearch.Text = "Rechercher";
                buttonTotal.Text = "Total";
                buttonPrintCB.Text = "Etiquette";
                buttonMakeList.Text = "Liste";
                buttonPrintList.Text = "Imprime liste";

                TP.SetToolTip(button_Help, "Manuel et support");
                TP.SetToolTip(buttonNew, "Nouvel article");
                TP.SetToolTip(button_Export, "Exporter vers Excel");
                TP.SetToolTip(button_Refresh, "Rafraîchir l'affichage");
                TP.SetToolTip(buttonToolBox, "Outils\r\nCtrl: Outils expert");
                TP.SetToolTip(buttonPrint, "Imprime la fiche article");
                TP.SetToolTip(buttonScan, "Lecture code-barres");
                TP.SetToolTip(buttonBatch, "Déchargement lecteur code-barres");
                TP.SetToolTip(buttonMakeList, "Génère une liste d'étiquettes");
                TP.SetToolTip(buttonPrintList, "Imprime une liste d'étiquettes");
                TP.SetToolTip(buttonSearch, "Recherche un texte");
                TP.SetToolTip(buttonTotal, "Total des colonnes numériques");
                TP.SetToolTip(buttonPrintCB, "Imprime une étiquette");
            }
            else
            {
                TP.SetToolTip(button_Help, "Help functions");
                TP.SetToolTip(buttonNew, "New article");
                TP.SetToolTip(button_Export, "Export data to file");
                TP.SetToolTip(button_Refresh, "Refresh display");
                TP.SetToolTip(buttonToolBox, "Tools and settings\r\nCtrl: Advanced tools");
                TP.SetToolTip(buttonSearch, "Search specified pattern");
                TP.SetToolTip(buttonTotal, "Total of numerical column");
                TP.SetToolTip(buttonPrint, "Print product sheet");
                TP.SetToolTip(buttonPrintCB, "Print one label");
                TP.SetToolTip(buttonScan, "Read barcode");
                TP.SetToolTip(buttonBatch, "Upload barcode reader");
                TP.SetToolTip(buttonMakeList, "Create excel list of labels");
                TP.SetToolTip(buttonPrintList, "Print a list of labels");
            }
        }

        /// <summary>
        /// The combo is updated before it is saved, so the file holds the list as updated.
        /// </summary>
        private void RequestCombo(ComboBox CB, string FileName)
        {
            TelneRo.Tools.UpdateCombo(CB);
            TelneRo.Tools.SaveComboBox(CB, FileName);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal; "l'article"
        /// becomes "l''article". Null stays null, and concatenating null into a C# string adds
        /// nothing, so the literal becomes ''.
        /// </summary>
        private static string SqlQuote(string text)
        {
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// Returns true after a bilingual message when the file is absent. The message names the
        /// current directory because the paths used here are relative, such as ".\\GSM.ini".
        /// </summary>
        private bool FileMissing(string Name)
        {
            if (!File.Exists(Name))
            {
                Local.MsgBox("Le fichier " + Name + " est absent dans " + Environment.CurrentDirectory,
                    "File " + Name + " is  missing in " + Environment.CurrentDirectory);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only hides a control and never shows one, so a control hidden elsewhere stays hidden
        /// even when its bit is set.
        /// </summary>
        private void SetControlRights(Control b, int bit)
        {
            if (!TelneRo.Tools.TestBit(m_RightsSODA, bit)) b.Visible = false;
        }

        /// <summary>
        /// Without login every right is granted. With login the mask comes from the manager for the
        /// logged-in user, and an empty mask (0) is also treated as full rights. Only the login
        /// branch applies the mask to the controls.
        /// </summary>
        private void LoadRightsSoda()
        {
            if (!CConfig.Login)
            {
                m_RightsSODA = 0xFFFFFFF;
            }
            else
            {
                CManager M = new CManager();
                M.Open();
                M.SetUser(CConfig.LoginUser);
                M.SetFromSoda();
                m_RightsSODA = M.GetRights();
                if (m_RightsSODA == 0) m_RightsSODA = 0xFFFFFFF;
                SetAllControlsRights();
            }
        }
        /// <summary>
        /// Bit map: 0 export, 1 scan, 2 batch, 3 and 4 custom buttons, 5 new, 6 print, 7 both label
        /// buttons, 8 print list, 9 toolbox and every search control.
        /// </summary>
        private void SetAllControlsRights()
        {
            SetControlRights(button_Export, 0);
            SetControlRights(buttonScan, 1);
            SetControlRights(buttonBatch, 2);
            SetControlRights(buttonCustom1, 3);
            SetControlRights(buttonCustom2, 4);
            SetControlRights(buttonNew, 5);
            SetControlRights(buttonPrint, 6);
            SetControlRights(buttonPrintCB, 7);
            SetControlRights(buttonMakeList, 7);
            SetControlRights(buttonPrintList, 8);
            SetControlRights(buttonToolBox, 9);
            SetControlRights(buttonSearch, 9);
            SetControlRights(comboBoxSearch2, 9);
            SetControlRights(comboBoxSearch1, 9);
            SetControlRights(checkBoxSearchOr, 9);
            SetControlRights(checkBoxSearchAnd, 9);
        }

        /// <summary>
        /// Matches by substring with case-sensitive comparison, so "DATE" hides both "DATE_IN" and
        /// "MYDATE" but not "Date".
        /// </summary>
        private void HideColumn(string colNamePart)
        {
            foreach (DataGridViewColumn col in DGV1.Columns)
            {
                if (col.Name.Contains(colNamePart)) col.Visible = false;                
            }        
        }

        /// <summary>
        /// The separators are tested in order: "&amp;", then "|", then "NOT". "&amp;" joins its two
        /// terms with OR and "|" joins them with AND. Only the first two parts of the split are
        /// used, so "a&amp;b&amp;c" filters on a and b. Text with no separator returns the
        /// unfiltered request.
        /// </summary>
        public string verifEtat(string combotext, string buttonText)
        {
                String[] mots;
                if (combotext.Contains("&"))
                {
                    mots = combotext.Split('&');
                    return "SELECT * from t_data WHERE " + uC_Search2.Condition(buttonText,mots[0]) + " OR " + uC_Search2.Condition(buttonText, mots[1]);

                }
                else if (combotext.Contains("|"))
                {
                    mots = combotext.Split('|');
                    return "SELECT * from t_data WHERE " + uC_Search2.Condition(buttonText, mots[0]) + " AND " + uC_Search2.Condition(buttonText, mots[1]);

                }

                else if (combotext.Contains("NOT"))
                {
                    // Split on the word NOT; the text following the first NOT is the term.
                    mots = combotext.Split(new[] { "NOT" }, StringSplitOptions.None);
                    // The match is case-sensitive and also hits NOT inside a word; "NOTE" gives
                    // the term "E".
                    return "SELECT * from t_data WHERE NOT " + uC_Search2.Condition(buttonText, mots[1].Trim());
                }           



            return "SELECT * FROM t_data";


        }





        /// <summary>
        /// When a parent is given, the size depends on whether version5.txt exists. If it is
        /// absent, the control is 10 pixels narrower and 40 pixels shorter than the parent and its
        /// colors are reapplied; if it is present, the control takes the parent's full size. The
        /// mode branches below are not exclusive: each active mode issues its own RefreshFromDB.
        /// </summary>
        public override void RefreshAll(Control Mother = null)
        {
            if (Mother != null)
            {
                if (!File.Exists(@".\version5.txt"))
                {
                    Width = Mother.Width - 10;
                    Height = Mother.Height - 40;
                    SetColors();
                }
                else
                {
                    Width = Mother.Width;
                    Height = Mother.Height;
                }
                MySize();
            }
            // In data mode under this custom variant the grid is filtered by LOT. Choosing "TOUS"
            // issues no refresh at all, and SetButtonsTab is skipped.
            if (m_ModeData && CConfig.Custom == OEM.ALVOVIA)
            {
                string comboText = comboBoxCustom.Text;
                if (comboText != "TOUS") RefreshFromDB("SELECT * FROM t_data WHERE LOT = '" + SqlQuote(comboText) + "' ORDER by ID DESC");
            }
            else
            {
                if (m_ModeLogbook)
                {
                    RefreshFromDB("SELECT * FROM t_logbook");
                    if (CConfig.CUSTOM(OEM.DORBELIX_96))
                        ReformatDate_DorbeLix(DGV2);

                }
                if (m_ModeData)
                {
                    string request = "SELECT * FROM t_data ";
                    if (CConfig.CUSTOM(OEM.FENRETRA))
                    {
                        // The comparison is case-insensitive, so "all" or "All" also keeps every
                        // status.
                        if (comboBoxCustom.Text.ToUpper() != "ALL")                                                                             
                            request = request + " WHERE STATUS = '" + SqlQuote(comboBoxCustom.Text) + "'";                                      
                    }
                    if (CConfig.CUSTOM(OEM.DORVELIA))
                    {
                        // This replaces the whole request, including any status filter built
                        // above, with a fixed column list and a limit of 100.
                        request = "SELECT ID, SKU, Title, Available, Labels FROM t_data";
                        m_Limit = 100;
                    }
                    // A start filtered from the command line (AUTOSTART) stays the data request
                    if (m_AutoStartRequest != null) request = m_AutoStartRequest;
                    RefreshFromDB(request);
                    // The first refresh keeps the search fields. Every later refresh clears both
                    // the standard and the custom search before the dates are reformatted.
                    if (CConfig.CUSTOM(OEM.DORBELIX_96))
                    {
                        if (!firstLoad)
                        {
                            ClearSearch();
                            uC_CustomDorbeLix.ClearSearch();
                        }
                        firstLoad = false;
                        ReformatDate_DorbeLix(DGV1);
                    }
                }
                    
                if (m_ModeCustom)
                    RefreshFromDB("SELECT * FROM t_custom");

                // Issued in addition to the mode requests above, built by verifEtat from the text
                // and button of uC_Search2.
                if (CConfig.Custom == OEM.TALLAVAN)
                    RefreshFromDB(verifEtat(uC_Search2.comboBox1.Text, uC_Search2.button1.Text));

                if (CConfig.CUSTOM(OEM.HID_WEBSCAN))
                {
                    // Re-selects the current row after the refresh; a grid with no current row is
                    // left as is.
                    if(DGV1.CurrentRow!=null) DGV1.CurrentRow.Selected = true;
                }

                SetButtonsTab();
            }

        }

        private Dictionary<int, decimal>
        m_DrataTroPartialOutputs,
        m_DrataTroPartialNewQuantities,
        m_DrataTroUnitWeight;
        /// <summary>
        /// Adds 100 pixels to panelSearch1's current width on each call, and RefreshAll calls this
        /// on every resize while version5.txt is absent.
        /// </summary>
        private void SetColors()
        {
            CConfig.ChangeAppearance(this);
            panelSearch1.Width += 100;            
        }

        /// <summary>
        /// The file is read from the parent directory. On failure the method returns early and
        /// m_InitMultiStockDone stays false.
        /// </summary>
        private void InitMultiStock()
        {
            int rc = CStarter.Open("..\\multistock.ini");
            if (rc != 0)
            {
                MessageBox.Show("Pas de fichier Multistock.ini");
                return;
            }
            string dir = Environment.CurrentDirectory;
            for (int i = 0; i < 20; i++)
            {
                // The "00" format gives keys Stock01 to Stock20. Reading stops at the first entry
                // whose ButtonText is null.
                m_Stocks[i] = CStarter.GetParam("Stock" + (i + 1).ToString("00"));
                string txt = m_Stocks[i].ButtonText;
                if (txt == null) break;
                comboBoxMultiStock.Items.Add(txt);
                // Preselects the entry whose Directory string equals the current directory
                // exactly, so any difference in case or trailing separator prevents a match.
                if (dir == m_Stocks[i].Directory)
                    comboBoxMultiStock.Text = txt;
            }
            m_InitMultiStockDone = true;
        }

        /// <summary>
        /// Reads a column index from the COLUMN section and clamps it. With NbCol = 10, a value of
        /// 12 returns 9. Any negative value, including the default when the key is missing, returns
        /// -1.
        /// </summary>
        private int GetColumn(string label)
        {
            int c = CConfig.GetIntValue("COLUMN", label, -1);
            if (c >= Format.NbCol) return Format.NbCol - 1;
            if (c < 0) return -1;
            return c;
        }

        /// <summary>
        /// A null text hides the matching button, and Search alone controls comboBoxSearch3.
        /// </summary>
        private void CustomVisible(string tx1, string tx2, bool Search)
        {
            buttonCustom1.Visible = (tx1 != null);
            buttonCustom1.Text = tx1;
            buttonCustom2.Visible = (tx2 != null);
            buttonCustom2.Text = tx2;
            comboBoxSearch3.Visible = (Search);
        }

        private void DisplayIXDARIO()
        {

        }

        //***************** VISIBILITE DES CUSTOM BUTTONS **********************
        private void ShowCustomButtons()
        {
            switch (CConfig.Custom)
            {
                case OEM.AUTO_VSC: CustomVisible("Entrée", "Sortie", true); break;
                case OEM.AUTO_MAIN: CustomVisible("Facture", null, true); break;
                case OEM.CYROZA_GAMME: CustomVisible("Export GAMME SMEE", null, true); break;
                case OEM.EVLALOR_71: CustomVisible("Entrée", "Sortie", true); break;
                case OEM.AUTO_ONE: CustomVisible(null, null, true); break;
                case OEM.GARDATRO_67: CustomVisible("Importer", "Couper", true); break;
                case OEM.DRATATRO_3: CustomVisible("Livraison", "Création par code barre", true); break;
                case OEM.Evlalor2: CustomVisible("Import", "Synthèse", true); break;
                // These variants also rename tabPage2 and clear both button images.
                case OEM.SOLNOFEN_74: CustomVisible("SOLNOFEN Synthèse", "SOLNOFEN Import", true);
                    tabPage2.Text = "Anomalies";
                    buttonCustom1.Image = null; buttonCustom2.Image = null; break;
                case OEM.FAMILIAL: CustomVisible(null, null, true);
                    tabPage2.Text = "Compta"; buttonCustom1.Image = null; buttonCustom2.Image = null; break;
                case OEM.FAMILIAL_2: CustomVisible(null, "Couper", true); break;
                case OEM.DORBELIX_96: CustomVisible("Sortie", null, true); break;
                case OEM.HID_WEBSCAN: CustomVisible("Comparer", null, false); break;
                // This case reads m_ModeData, so the result depends on the mode that is active
                // when this method is called.
                case OEM.HID_WEBSCAN_2024: if (m_ModeData) CustomVisible("Sortie", "Découpe", true); else CustomVisible(null, null, false);                    
                    break;
                case OEM.RENVEVEX: CustomVisible("Nouvel\r\ninventaire", null, false); break;
                case OEM.OBDELOR: CustomVisible(null, "Découpe", true);                    
                    break;
                case OEM.DRAMEVEX: CustomVisible("Sortie", "Découpe", true);
                    break;                                                         
                case OEM.CalsaRen: CustomVisible("Nouvelle base", null, false); break;
                case OEM.FENVODOR: CustomVisible("Import SAGE", null, false); break;
                case OEM.BelvaVia: CustomVisible("Sortie", null, false); break;
                case OEM.OBMEVIO_114: CustomVisible("Meilleurs prix", null, false); break;
                case OEM.ZALVIRIO_119: CustomVisible("Inventaire à zéro", null, false); break;
                case OEM.JALVEZO: case OEM.PELOUSES_VERTES_115: CustomVisible("Sortie", "Couper", false); break;
                case OEM.SolnofenDesign: case OEM.ChampagneGalrotra: CustomVisible(null, "Couper", false); break;
                default: CustomVisible(null, null, false); break;
            }
            if (CConfig.GetValue("SODA", "CUSTOM", null) == "ARMOR") CustomVisible("ARMOR", null, false);
        }

        //********* SUPPRIMER PLUSIEURS LIGNES
        private void DeleteLines()
        {
            int mc = 0;
            int rc = 0;
            if (CConfig.GetBoolValue("SODA", "NODELETE", 0))
            {
                MessageBox.Show("Option NODELETE=1");
            }
            else
            {
                int NbLines = DGV1.SelectedRows.Count;            
                bool question = Local.MyQuestion(this, "Supprimer " + NbLines.ToString() + " ligne(s)", "Delete " + NbLines.ToString() + " line(s)", false);
                if (!question) return;
                m_SODA.Open(null);
                foreach (DataGridViewRow oLine in DGV1.SelectedRows)
                {
                    int Ref = (int)oLine.Cells[0].Value;                
                    mc = m_SODA.Delete("t_data", (uint)Ref);
                    if (mc != 0)
                    {
                        break;
                    }
                    rc++;
                }
                m_SODA.Close();
                if (rc != NbLines) Local.MsgBox("Supprimé " + rc.ToString() + " lignes seulement",
                    " deleted only " + rc.ToString() + " lines");
                RefreshAll();
            }
        }

        //**************************** DEBUT DES CUSTOM *******************
        //************* EVLALOR EXPORT-IMPORT NOUVEAU FICHIER ************

        private void CustomEvlalorImport()
        {
            F_ToolBox2 T = new F_ToolBox2();
            T.NewSodaBase(true);
        }

        /// <summary>
        /// The three LIKE filters are joined with AND. An empty search text gives '%%', which
        /// matches any non-null value in that column. Total runs after the refresh.
        /// </summary>
        private void CustomEvlalorSynthese()
        {
            string request = "SELECT * from t_data ";
            request = request + "WHERE N_AFFAIRE like '%" + SqlQuote(uC_Search4.GetText()) + "%'";
            request = request + "AND CODE_ANALYTIQUE like '%" + SqlQuote(uC_Search8.GetText()) + "%'";
            request = request + "AND CODE_OUVRAGE like '%" + SqlQuote(uC_Search9.GetText()) + "%'";
            RefreshFromDB(request);
            Total();
        }

        //*******************************************************************************************
        //********************************** RENDER *************************************************



        private void InitCombo(IxroZa.UC_Search combo, int col, string table = "t_data")
        {
            string name = Format.NameCol(col, table);
            if (table == "t_data") combo.Set(name, "SELECT * FROM "+table+ " WHERE " +name, RefreshFromDB, 100);
            if (table == "t_logbook") combo.Set(name, "SELECT * FROM " + table + " WHERE " + name, RefreshFromDB, 100);
        }

        /// <summary>
        /// Starts from the text in uC_Search6 and reaches at most two levels: direct components and
        /// the components of those that are compositions. Duplicates are kept, so one article can
        /// appear twice in the OR list.
        /// </summary>
        private void RefreshRecursiveCompoObmevio()
        {
            string depart = uC_Search6.GetText();

            m_SODA.Open(null);

            // Goes down one level further for each component that is itself a composition. The
            // sub-lists of all such components are gathered in l2.
            string request = "SELECT composant from t_compos WHERE composition = '" + SqlQuote(depart) + "'";
            List<string> l1 = m_SODA.GetMyStringList(request);
            List<string> l2 = null;
            foreach (string s in l1)
            {
                if (m_GSM.IsCompo(s))
                {
                    request = "SELECT composant from t_compos WHERE composition = '" + SqlQuote(s) + "'";
                    if (l2 == null) l2 = new List<string>();
                    l2.AddRange(m_SODA.GetMyStringList(request));
                }
            }
            m_SODA.Close();

            // The sub-components are appended only after the loop, because adding to l1 while
            // foreach walks it would throw InvalidOperationException.
            if (l2 != null)
                foreach (string ss in l2)
                    l1.Add(ss);

            // If no components are found, the request uses a condition that matches no row.
            bool first = true;
            request = "SELECT * FROM t_data WHERE ";
            foreach (string ni in l1)
            {
                if (!first) request += " OR ";
                first = false;
                request += " CodeBarres = '"+SqlQuote(ni)+"'" ;
            }
            if (first) request += " 1 = 0";

            RefreshTable(bindingSource1, DGV1, request);
        }

        /// <summary>
        /// Holding Ctrl switches to the recursive search from uC_Search6 and ignores req. Otherwise
        /// the composition is the text between the first and second '%'; for "... LIKE '%ABC%'" it
        /// is "ABC". A request without '%' returns with no refresh.
        /// </summary>
        public void RefreshCompo(string req)
        {
            if(Tools.ControlKeyPressed())
            {
                RefreshRecursiveCompoObmevio();
                return;
            }
            string[] ss = req.Split('%');
            if (ss.Length < 2) return;
            string composition = ss[1];
            // Joins both tables on the barcode, so only articles listed as components of the
            // composition are shown.
            string request3 = "SELECT t_data.* from t_data, t_compos WHERE t_compos.composant = t_data.CodeBarres AND  composition = '" + SqlQuote(composition) + "'";
            RefreshTable(bindingSource1, DGV1, request3);
        }


        /// <summary>
        /// The form is shown modeless and gets the same m_GSM and m_SODA instances as this control.
        /// </summary>
        private void BarCodePalletCreation()
        {
            Soda.F_CreateFromBarcodesDratatro T = new Soda.F_CreateFromBarcodesDratatro();
            T.Set(m_GSM, m_SODA);
            T.Show();
        }        

        /// <summary>
        /// Same wiring as InitCombo but always on t_data and with a width of 80.
        /// </summary>
        private void InitComboSmall(IxroZa.UC_Search combo, int col)
        {
            string name = Format.NameCol(col, "t_data");
            combo.Set(name, "SELECT * FROM t_data WHERE " + name, RefreshFromDB, 80);

        }

        private IContainer components = null;
        /// <summary>
        /// Main data grid, read by DeleteLines and filled by the composition requests.
        /// </summary>
        protected FendatraDGV DGV1;
        public FendatraRButton button_Export;
        private BindingSource bindingSource1;
        private BindingSource bindingSource2;
        private BindingSource bindingSource3;
        private FendatraRButton button_Refresh;
        private OpenFileDialog openFileDialog1;
        private FendatraRButton button_Help;
        private FendatraRButton buttonScan;
        private Panel panelButtons;
        private FendatraRButton buttonToolBox;
        private FendatraRButton buttonTotal;
        private FendatraRButton buttonNew;
        private FendatraRButton buttonPrintCB;
        private OpenFileDialog openFileDialog2;
        private SaveFileDialog saveFileDialog1;
        private FendatraRButton buttonPrintList;
        private FendatraRButton buttonMakeList;
        private FendatraRButton buttonBatch;
        private FendatraRButton buttonPrint;
        private Label labelLineCounter;
        private ComboBox comboBoxMultiStock;
        private FendatraRButton buttonCustom1;
        private FendatraRButton buttonCustom2;
        private TabControl tabControl1;
        private TabPage tabPageData;
        private TabPage tabPageLogbook;
        private TabPage tabPage2;
        /// <summary>
        /// Holds the logbook, where one custom variant reformats the dates after each refresh.
        /// </summary>
        protected FendatraDGV DGV2;
        private System.Windows.Forms.Timer timer1;
        protected FendatraDGV DGV3;
        private Panel panelTimeSearch;
        private Label label2;
        private Label label1;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        private FendatraRButton buttonPeriod;
        private IxroZa.UC_Search uC_Search11;
        private IxroZa.UC_Search uC_Search10;
        private IxroZa.UC_Search uC_Search9;
        private IxroZa.UC_Search uC_Search8;
        private IxroZa.UC_Search uC_Search7;
        private IxroZa.UC_Search uC_Search6;
        private IxroZa.UC_Search uC_Search5;
        private IxroZa.UC_Search uC_Search4;
        private IxroZa.UC_Search uC_Search3;
        private IxroZa.UC_Search uC_Search2;
        private IxroZa.UC_Search uC_Search1;
        private FlowLayoutPanel panelSearch2;
        private IxroZa.UC_Search uC_Search12;
        private FlowLayoutPanel panelSearch1;
        private ComboBox comboBoxSearch1;
        private CheckBox checkBoxSearchAnd;
        private CheckBox checkBoxSearchOr;
        private ComboBox comboBoxSearch2;
        private ComboBox comboBoxSearch3;
        private FendatraRButton buttonSearch;
        private FendatraRButton buttonMultiple;
        private ComboBox comboBoxCustom;
        private Panel panelTools;
        private FendatraRButton buttonSoltiscan;
        private Panel panelTop;
        private Panel panelTabControl;
        private IxroZa.UC_Search uC_Search13;
        public ComboBox comboBoxSearchMode;
        private CheckBox checkBoxIncludeDateInMultipleSearch;
    }
}
