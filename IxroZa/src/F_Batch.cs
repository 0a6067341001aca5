/*
 * Loads stock movements captured by barcode readers or picked files into a grid, lets the user
 * adjust direction, client, project and place, then writes them to the stock database. On load,
 * BatchInit finds the configured readers, builds the grid columns and calls ButtonRead at once;
 * ReadStart tries each reader in turn, file-based readers parse immediately, and serial readers
 * fill a file on a background thread that timer1_Tick polls before parsing. Every reader copies
 * its data into BATCH_FILE, LoadDataToDGV2 parses it line by line, and AdditionalInfo turns each
 * product line into a grid row. Saving goes through SaveAll, which either runs a variant routine
 * or calls InputOutputSingleOperation per row, each row adding its colour to m_GridColors for
 * dataGridView1_CellPainting. The injected m_GSM connection is opened and closed around each
 * batch, and SetBase and the other setters must run before the form loads because BatchInit reads
 * their values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TelneRo;
using Logger = TelneRo.CLog;
using System.Globalization;
using BeldaTro;
using TaltalixLib;

namespace IxroZa
{
    public partial class F_Batch : F_Mother
    {
        /// <summary>
        /// When nonzero, AdditionalInfo ignores the scanned count and takes the quantity from the
        /// product designation after its first '/', so a designation "Vis/50" gives 50. Read from
        /// PACKAGE in the BATCH_OPN2001_01 section, only in OPN mode.
        /// </summary>
        private int m_Package = 0;
        /// <summary>
        /// Read from CUSTOM in BATCH_OPN2001_01. When nonzero, saving warns about a reference
        /// repeated on consecutive rows and about any quantity outside -1..1, and appends the Web
        /// and Nom fields of the client found by its OPN code to the client name.
        /// </summary>
        private int m_Pitchoun = 0;
        /// <summary>
        /// Reference of the previously saved row. It is overwritten on every row, so only
        /// back-to-back duplicates are detected, not repeats separated by another reference.
        /// </summary>
        private string m_LastPitchoun = null;
        /// <summary>
        /// Static, so the value read from BEEP is shared by every instance of the form; GetParams
        /// passes it with the trace flag to BatchTools.SetTrace.
        /// </summary>
        private static bool m_Beep = false;
        /// <summary>
        /// Static and sticky: GetParams reads TRACE only while this is false, so once any section
        /// turns tracing on it stays on for every later form in the process.
        /// </summary>
        private static bool m_Trace = false;
        /// <summary>
        /// Serial port for the readers. GetParams replaces it from the ComPort key and upper-cases
        /// it, and ReadFendatra prefers the port found by USB detection when there is one.
        /// </summary>
        private string m_PortName = "COM3";
        /// <summary>
        /// Suffix appended to the port name in the window title by WndProc; GetParams switches both
        /// texts to English when the interface is not French.
        /// </summary>
        private string m_TextConnected = " Connecté";
        private string m_TextDisConnected = " Déconnecté";
        /// <summary>
        /// Receives every window message through WndProc; its connect and disconnect flags drive
        /// the title, and its detected port name overrides the configured port in ReadFendatra.
        /// </summary>
        private FendatraUSBDetection MyUSB = new FendatraUSBDetection();

        /// <summary>
        /// From CLEAR_OPH. When true, a finished serial read clears the reader without asking, but
        /// still only when the Effacer box is ticked and the parse succeeded.
        /// </summary>
        private bool m_AlwaysClear = false;
        /// <summary>
        /// From SAVE_DATA. When true, SaveAll skips its confirmation question; BatchInit forces it
        /// on in inventory mode.
        /// </summary>
        private bool m_AlwaysSave = false;

        /// <summary>
        /// Column names are both lookup keys and default header texts. Variants rename headers but
        /// never keys, so Cells[COL_...] lookups stay valid. COL_SERIE, COL_PLACE and COL_ERROR
        /// columns exist only under their configuration conditions, so code reading them relies on
        /// those settings.
        /// </summary>
        const string COL_OPE = "Opération";
        const string COL_REF = "Code-barres";
        const string COL_DESI = "Designation";
        const string COL_QTY = "Quantité";
        const string COL_BADGE = "Badge";
        const string COL_CLIENT = "Client";
        const string COL_AFFAIRE = "Affaire";
        const string COL_SERIE = "No Série";
        const string COL_PLACE = "Emplacement";
        const string COL_ERROR = "Erreur";

        /// <summary>
        /// Database gateway injected by SetBase. BatchInit calls Open on it, so it must be set
        /// before the form loads; each batch opens it at the start and closes it at the end.
        /// </summary>
        private LibGSM m_GSM = null;
        /// <summary>
        /// Selects the single OPN2001 section in BatchInit instead of the list of OPH, H32, MEMOR,
        /// multi and Android sections.
        /// </summary>
        private bool m_OPN = false;
        /// <summary>
        /// One background colour per processed row, matched by position: entry n paints grid row n.
        /// SaveAll clears it before each save, and while it is empty the grid keeps its default
        /// colours.
        /// </summary>
        private List<Color> m_GridColors = new List<Color>();
        /// <summary>
        /// Reader being tried; ReadStart sets it before each OpenDevice call, and OpenDevice
        /// switches on it.
        /// </summary>
        private CConfig.Devices m_CurrentDevice = CConfig.Devices.None;

        /// <summary>
        /// Set by SetInventory before load. It hides client and project, keeps the grid to its base
        /// columns, forces saving without a question and routes SaveAll to InputOutputInventory.
        /// </summary>
        private bool m_Inventory = false;
        /// <summary>
        /// Order mode set by the caller: 0 records stock movements, 1 creates supplier orders, 2
        /// updates launched orders, and 3 only copies rows into m_Order and lets Quit close without
        /// checks.
        /// </summary>
        private int m_Commande = 0;
        /// <summary>
        /// Order id whose colis lines UpdateOrderBelnolia adds received quantities to.
        /// </summary>
        private int m_IdCmd = 0;
        /// <summary>
        /// From the FICHIER key of the reader section; only shown in the trace summary.
        /// </summary>
        private bool m_KeepFile = false;
        /// <summary>
        /// Quantity divisor. LoadDataToDGV2 reloads it from CONVERT in BATCH_OPH_01 for every
        /// product line and divides the scanned quantity by it when nonzero: with CONVERT=1000 a
        /// count of 2500 becomes 2.5. InputOutputSingleOperation also divides the quantity of
        /// 13-character barcodes by it, and GetParams assigns it only while it is zero.
        /// </summary>
        decimal m_Convert = 0;
        /// <summary>
        /// Transfer folder for file-based readers; GetParams replaces it with PATH, default
        /// C:\FENDATRA, and creates the folder when missing.
        /// </summary>
        string m_DataFilePath = "\\Fendatra";
        bool m_Reading = false;
        /// <summary>
        /// When not empty, LoadDataToDGV2 parses this file instead of BATCH_FILE. The Android read
        /// path sets it, and nothing in the form clears it, so later loads keep reading that file.
        /// </summary>
        public string m_EPTP_FILE_NAME = "";
        /// <summary>
        /// Badge from the last B line; OperationEPTP records it as the login of the journal entries
        /// it writes.
        /// </summary>
        public string m_Badge = "";
        private int m_ProjectSigle = 0;
        /// <summary>
        /// Working copy that every reader writes to before parsing, relative to the current
        /// directory.
        /// </summary>
        private string BATCH_FILE = ".\\TEMP\\batch.txt";
        /// <summary>
        /// After a complete parse, BATCH_FILE is moved here and replaces the previous copy; holding
        /// Ctrl while reading on the Android path or simulating reloads it.
        /// </summary>
        private string LOG_FILE = ".\\OPH.txt";
        /// <summary>
        /// Count of database changes made by saving. Quit uses it to decide whether to warn about
        /// unsaved data and whether the last document run is printed.
        /// </summary>
        private int m_Changes = 0;
        private int m_ClientSigle = 0;
        /// <summary>
        /// Substock name set by SetSST or by an Android C line. BatchInit shows it in the substock
        /// box in preference to the user's remembered value, and TELRETIA_57 rows carry it in the
        /// client column.
        /// </summary>
        private string m_SousStock = "";
        /// <summary>
        /// Place applied to all rows, taken from the place box by the Ok button or by automatic
        /// global placement during parsing.
        /// </summary>
        private string m_Place = "";
        /// <summary>
        /// Product ids collected by OperationLogistiqueAlsace; AlsaceLogisticCleaner deletes their
        /// places and products when the form quits.
        /// </summary>
        public List<int> m_LstIdToDelete = new List<int>();
        /// <summary>
        /// Reader kinds in configuration order; ReadStart tries them in this order. OPH2015 can
        /// appear up to three times, once for each configured OPH section.
        /// </summary>
        private List<CConfig.Devices> m_Devices = null;
        /// <summary>
        /// Products with their signed movement quantity, gathered while saving when a document type
        /// other than no print is chosen; Quit prints one document for each run of equal client and
        /// project.
        /// </summary>
        private List<CProduct> m_PrintList = new List<CProduct>();
        /// <summary>
        /// Designation shown in the row being saved; ManageBarCode uses it as the name of a product
        /// it creates unless it is the "???" placeholder.
        /// </summary>
        private string m_ManualDesignation = null;
        /// <summary>
        /// For GALTERIA_9, the child reference when a movement is shifted onto the mother product;
        /// it is written into Ref[1] before the journal entry and then reset.
        /// </summary>
        private string m_ArmorFille = null;
        /// <summary>
        /// Set when any parsed line carries a date stamp; Quit then treats data as unsaved while
        /// the save button is still enabled instead of looking at m_Changes.
        /// </summary>
        private bool m_TimeStamp = false;
        /// <summary>
        /// Counter of unknown barcodes; ManageBarCode asks whether to continue on every fifth one.
        /// </summary>
        private int m_BarCodeErrors = 0;
        /// <summary>
        /// Customer text built by ManageBarCode for VERGER_6 as Societe_Nom_Prenom, then written
        /// into the client cell of the row whose product was created.
        /// </summary>
        private string m_ClientVerger = "";
        /// <summary>
        /// For FADEUR, while true the client column holds a place: saving stores it as the product
        /// place, and changing the client box leaves the rows untouched.
        /// </summary>
        private bool m_FadeurInventory = true;

        /// <summary>
        /// Report files written to the current directory and then opened with Tools.Launcher.
        /// </summary>
        private string FILE_ERR = "Erreurs.txt";
        private string FILE_EPTP_ADD = "Ajout.txt";
        private string FILE_EPTP_REMOVE = "Enlevement.txt";
        /// <summary>
        /// Messages and error count shared by the order-creation methods; they are never reset, so
        /// they accumulate over the life of the form.
        /// </summary>
        private List<string> Msg = new List<string>();
        private int errCount = 0;
        /// <summary>
        /// Rows copied as reference and quantity by FillOrderList in order mode 3; public so the
        /// caller can read it after the form closes.
        /// </summary>
        public List<CBac> m_Order = null;

        /// <summary>
        /// Cart update failures counted by the cart save paths and UpdateMouvOfCart, shown in their
        /// final messages.
        /// </summary>
        public int m_CptErrorCart = 0;
        /// <summary>
        /// Failures counted by SaveEldevo, SavePainEtPartage and UpdateOrCreateLot; reset after
        /// each of those saves reports them.
        /// </summary>
        private int m_CptErrorMinoterie = 0;
        /// <summary>
        /// ATL_INVEST_121 input parcels summed per barcode while saving; CreatePallet splits each
        /// total into pallets.
        /// </summary>
        private Dictionary<string, decimal> m_DictInput = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> m_DictOutput = new Dictionary<string, decimal>();

        /// <summary>
        /// Action for a row, derived from its operation text by AnalyseOperation; None means the
        /// row is skipped.
        /// </summary>
        private enum ToDo { None, In, Out, Move, Inventory }
        public F_Batch() { InitializeComponent(); }

        /// <summary>
        /// Must be called before the form loads, because BatchInit reads the flag to shape the grid
        /// and the save path.
        /// </summary>
        public void SetInventory() { m_Inventory = true; }

        /// <summary>
        /// Must be called before the form loads; every read and write of the form goes through this
        /// connection.
        /// </summary>
        public void SetBase(LibGSM GSM)
        {
            m_GSM = GSM;
        }

        /// <summary>
        /// Read by BatchInit to choose the reader sections, so it must be set before load.
        /// </summary>
        public void SetOPN(bool OPN)
        {
            m_OPN = OPN;
        }

        /// <summary>
        /// Order mode, see m_Commande; substock to preselect; order id for UpdateOrderBelnolia.
        /// </summary>
        public void SetCommande(int cmd) { m_Commande = cmd; }
        public void SetSST(string sst) { m_SousStock = sst; }
        public void SetIdCmd(int id) { m_IdCmd = id; }

        /// <summary>
        /// Prepares the form for one session: finds configured readers, fills the combo boxes,
        /// builds the grid columns for the active variant, then starts the first read. It returns
        /// early, with no columns built, when no reader is configured.
        /// </summary>
        private void BatchInit()
        {
            // The title reads no connection until OpenDevice or USB detection replaces it with a
            // port name.
            Text = Local.Text("Pas de connexion", "No connection");

            string sDevice = "";
            m_Devices = new List<CConfig.Devices>();

            // OPN mode checks a single section. Its INPUT and OUTPUT keys can hide one direction
            // button, and buttonSave_Click then forces every row to the direction that remains.
            if (m_OPN)
            {
                sDevice = CConfig.GetValue("BATCH_OPN2001_01", "COMPORT");
                if (sDevice != null)
                {
                    m_Devices.Add(CConfig.Devices.OPN2001);
                    if (CConfig.GetIntValue("BATCH_OPN2001_01", "OUTPUT", 1) == 0)
                        buttonOut2001.Visible = false;

                    if (CConfig.GetIntValue("BATCH_OPN2001_01", "INPUT", 1) == 0)
                        buttonIn2001.Visible = false;

                    m_Package = CConfig.GetIntValue("BATCH_OPN2001_01", "PACKAGE", 0);
                }
            }

            else
            {
                // Each section that has a value adds one reader, so the device list follows this
                // order. sDevice ends holding the Android PARAM value, which the ANDROID test
                // below relies on.
                sDevice = CConfig.GetValue("BATCH_OPH_01", "COMPORT");
                if (sDevice != null) m_Devices.Add(CConfig.Devices.OPH2015);
                sDevice = CConfig.GetValue("BATCH_OPH_02", "COMPORT");
                if (sDevice != null) m_Devices.Add(CConfig.Devices.OPH2015);
                sDevice = CConfig.GetValue("BATCH_OPH_03", "COMPORT");
                if (sDevice != null) m_Devices.Add(CConfig.Devices.OPH2015);
                sDevice = CConfig.GetValue("BATCH_H32_01", "PATH");
                if (sDevice != null) m_Devices.Add(CConfig.Devices.H32);
                sDevice = CConfig.GetValue("BATCH_MEMOR_01", "COMPORT");
                if (sDevice != null) m_Devices.Add(CConfig.Devices.MEMOR);
                sDevice = CConfig.GetValue("BATCH_MULTI_01", "PATH");
                if (sDevice != null) m_Devices.Add(CConfig.Devices.VELLARIX);
                sDevice = CConfig.GetValue("BATCH_ANDROID_01", "PARAM");
                if (sDevice != null) m_Devices.Add(CConfig.Devices.ANDROID_11);
                m_AlwaysClear = CConfig.GetBoolValue("BATCH_OPH_01", "CLEAR_OPH");
                m_AlwaysSave = CConfig.GetBoolValue("BATCH_OPH_01", "SAVE_DATA");
            }
            if (m_Inventory) m_AlwaysSave = true;
            // Without any reader the method stops here, so no columns are built and no read
            // starts.
            if (m_Devices.Count < 1)
            {
                MessageBox.Show("Aucun lecteur batch paramétré!");
                return;
            }

            // Labelling the read button ANDROID makes ButtonRead take the file-picker path instead
            // of opening a serial reader.
            if (sDevice == "ANDROID") buttonRead.Text = "ANDROID";

            InitRadioButtons();
            // Restores the Effacer box from its persisted file; checkBoxClear_CheckedChanged
            // writes every change back to the same file.
            checkBoxClear.Checked = Persistant2.GetBool("clearOPH.txt");
            // Client and project selection is hidden in inventory mode, matching the absence of
            // those columns there.
            comboBoxClient.Visible = CConfig.Client && !m_Inventory;
            labelClient.Visible = CConfig.Client && !m_Inventory;
            comboBoxProject.Visible = CConfig.Affaire && !m_Inventory;
            labelProject.Visible = CConfig.Affaire && !m_Inventory;

            m_ProjectSigle = CConfig.GetIntValue("BATCH", "PROJECT_BARCODE", 0);
            m_ClientSigle = CConfig.GetIntValue("BATCH", "CLIENT_BARCODE", 0);

            // The database is opened only to fill the client and project lists, then closed again.
            m_GSM.Open();
            if (CConfig.Client) m_GSM.FillComboBox2(comboBoxClient, "SELECT DISTINCT societe FROM t_clients", true);
            if (CConfig.Affaire) m_GSM.FillComboBox2(comboBoxProject, "SELECT DISTINCT societe FROM t_affaires", true);
            textBoxComment.Text = "";
            m_GSM.Close();

            // The substock box lists the configured names and starts on the first. The remembered
            // choice is applied next, then an explicit m_SousStock, so the later one wins.
            if (CConfig.SousStock != 0)
            {
                for (int i = 0; i < CConfig.SousStock; i++)
                    comboBoxSST.Items.Add(CConfig.SousStockNames[i]);

                comboBoxSST.SelectedIndex = 0;

                // Afficher le sous-stock mémorisé de l'utilisateur
                string user = Pro.GetS();
                // The remembered substock is persisted under a name built from the value of
                // Pro.GetS().
                string s = Persistant2.Get("SOUS_STOCK_" + user + ".txt");
                if (Tools.IsValidString2(s)) comboBoxSST.Text = s;
                if (Tools.IsValidString(m_SousStock)) comboBoxSST.Text = m_SousStock;
            }
            else
            {
                comboBoxSST.Visible = false;
                labelSousStock.Visible = false;
            }

            // Recharger les options mémorisées sur ce PC
            checkBoxClear.Checked = Persistant2.GetBool("clearOPH.txt");

            // The place box and its Ok button appear only with global placement; PlacesList.txt
            // supplies one place per line, and the first is preselected.
            labelPlace.Visible = CConfig.BatchGlobalPlace;
            comboBoxPlace.Visible = CConfig.BatchGlobalPlace;
            buttonValidPlace.Visible = CConfig.BatchGlobalPlace;
            if (CConfig.BatchGlobalPlace)
            {
                if (Tools.FileExist(".\\PlacesList.txt"))
                {
                    List<string> lines = FendatraFile.FileToList(".\\PlacesList.txt");
                    foreach (string line in lines)
                    {
                        comboBoxPlace.Items.Add(line);
                    }
                    comboBoxPlace.SelectedIndex = 0;
                }
            }

            // The dialog starts in the working directory with no file name, so a cancelled dialog
            // leaves a name that fails the File.Exists checks of the read paths.
            openFileDialog1.InitialDirectory = Environment.CurrentDirectory;
            openFileDialog1.FileName = "";

            // Mise en place du filtre
            if (CConfig.Custom == CConfig.OEM.TELRETIA_57) 
                openFileDialog1.Filter = "All Files (*.*)|*.*";
            else
                openFileDialog1.Filter = "OPH Files (OPH*.txt)|OPH*.txt|All Files (*.*)|*.*";

            // Constitution des colonnes du Batch
            if (CConfig.Batch == 2) dataGridView1.Columns.Add("Date", "Date");
            // Base columns present in every mode; the inventory grid has only these, preceded by
            // Date at index 0 when Batch is 2. Several save routines read cells by position (0
            // operation, 1 reference, 3 quantity), which matches only without the Date column.
            dataGridView1.Columns.Add(COL_OPE, COL_OPE);
            dataGridView1.Columns.Add(COL_REF, COL_REF);
            dataGridView1.Columns.Add(COL_DESI, COL_DESI);
            dataGridView1.Columns.Add(COL_QTY, COL_QTY);



            // Correcteur visuel ou désactivation des colonnes en fonction des besoins clients.
            if (!m_Inventory)
            {
                // Column order matters: AdditionalInfo adds values positionally as operation,
                // reference, designation, quantity, client, badge, project, then serial or place.
                dataGridView1.Columns.Add(COL_CLIENT, COL_CLIENT);
                if (CConfig.Custom == CConfig.OEM.FADEUR)
                    dataGridView1.Columns[COL_CLIENT].HeaderText = "Client/Emplct";

                dataGridView1.Columns.Add(COL_BADGE, COL_BADGE);
                dataGridView1.Columns.Add(COL_AFFAIRE, COL_AFFAIRE);
                if (CConfig.NumeroSerie != 0) dataGridView1.Columns.Add(COL_SERIE, COL_SERIE);
                // Place column for placement modes; LoadDataToDGV2 fills it from the third field
                // of each product line.
                if (CConfig.Placement > CConfig.Placements.Standard || CConfig.BatchPlacement)
                    dataGridView1.Columns.Add(COL_PLACE, COL_PLACE);

                if (CConfig.Custom == CConfig.OEM.HELIOS_61)
                {
                    dataGridView1.Columns[COL_BADGE].Visible = false;
                    dataGridView1.Columns[COL_PLACE].HeaderText = "Etat Matériel";
                    dataGridView1.Columns[COL_CLIENT].HeaderText = "Formation";
                }
                if (CConfig.Custom == CConfig.OEM.HELIOS_30)
                {
                    dataGridView1.Columns[COL_CLIENT].HeaderText = "Destination/Fournisseur";
                    dataGridView1.Columns[COL_BADGE].HeaderText = "PUA";
                    dataGridView1.Columns[COL_AFFAIRE].HeaderText = "Numéro";
                }
                if (CConfig.ImportCart == CConfig.ImportCartFormat.BRALELOR17)
                {
                    dataGridView1.Columns[COL_AFFAIRE].HeaderText = "Panier (BL)";
                }
                if (CConfig.ImportCart == CConfig.ImportCartFormat.FENVEDEX21)
                {
                    dataGridView1.Columns[COL_AFFAIRE].HeaderText = "Panier";
                }
                // A lot is carried in a column keyed COL_PLACE, headed Lot when placement is also
                // active, so lot and place share the same lookup key.
                if (CConfig.Lot != CConfig.TypLot.NONE) if (CConfig.Placement > CConfig.Placements.Standard)
                        dataGridView1.Columns.Add(COL_PLACE, "Lot");
                    else dataGridView1.Columns.Add(COL_PLACE, COL_PLACE);
                // Error column for readers that report errors; InputOutputSingleOperation paints
                // rows with text here red and does not save them.
                if (CConfig.ErrorOnBatch != 0) dataGridView1.Columns.Add(COL_ERROR, COL_ERROR);
            }
            // Restores saved column widths under the key batch; Quit saves them back under the
            // same key.
            FendatraGrid.LoadColWidth3(dataGridView1, "batch");

            // Time interval que pour récup les datas en temps réel DB de OPH
            timer1.Interval = 500;

            // Update Texts
            if (!Local.French()) SetLocalTexts();

            // Texts
            var MyTT = FendatraDesign.MyToolTip();
            MyTT.SetToolTip(buttonIn2001, "Les codes barres selectionnés sont des entrées");
            MyTT.SetToolTip(buttonOut2001, "Les codes barres selectionnés sont des sorties");
            MyTT.SetToolTip(buttonRead, "Effectue la lecture des données");
            MyTT.SetToolTip(buttonQuit, "Ferme cette fenêtre");
            MyTT.SetToolTip(buttonSimul, "Pour la simulation sans lecteur");

            // HELIOS_30 reminds the user to check the substock before the first read starts.
            if (CConfig.Custom == CConfig.OEM.HELIOS_30) MessageBox.Show("Vérifiez le sous stock");
            m_Pitchoun = CConfig.GetIntValue("BATCH_OPN2001_01", "CUSTOM", 0);

            // Labels take the page names from the CLIENTS and AFFAIRES sections, keeping their
            // current text when the key is absent.
            labelClient.Text = CConfig.GetValue("CLIENTS", "PAGE", labelClient.Text);
            labelProject.Text = CConfig.GetValue("AFFAIRES", "PAGE", labelProject.Text);

            if (CConfig.Custom == CConfig.OEM.IXVOTIA_47)
            {
                dataGridView1.Columns[COL_CLIENT].HeaderText = CConfig.GetValue("CLIENTS", "PAGE", dataGridView1.Columns[COL_CLIENT].HeaderText);
                dataGridView1.Columns[COL_AFFAIRE].HeaderText = CConfig.GetValue("AFFAIRES", "PAGE", dataGridView1.Columns[COL_AFFAIRE].HeaderText);
            }

            // EVRAVIA_109 depends on fixed column positions: 4 and 5 are narrowed and 8 is widened
            // because AnalyseDGVEvravia writes its messages there. The check button is shown and
            // becomes the modify button.
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                dataGridView1.Columns[4].Width = 5;
                dataGridView1.Columns[5].Width = 5;
                dataGridView1.Columns[8].Width = 300;
                buttonCheck.Visible = true;
                buttonCheck.Text = "Modifier";
            }

            // IXRITRO_64 labels the project box as a product code, which CreateAllBarcodeROFA
            // stores in each product it creates.
            if (CConfig.Custom == CConfig.OEM.IXRITRO_64)
            {
                labelProject.Text = "Code Produit";
                SetRowsDirection("Entree", false);
            }

            CConfig.ChangeAppearance(this);
            // Starts a read as soon as the form is ready; on the Android path this opens the file
            // dialog immediately.
            ButtonRead();
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: O'Neil becomes
        /// O''Neil. Null stays null, which string concatenation turns into empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Est-ce que le quotidien est déja importé
        /// </summary>
        /// <param name="Line"></param>
        /// <returns>true si déja importé</returns>
        private bool BatchHistoryExists(string Line)
        {
            // A line counts as already imported when t_batchs holds the identical text, date stamp
            // included; a null list from the query counts as not found.
            List<string> l = m_GSM.GetMyList("SELECT * FROM t_batchs WHERE line_ = '" + SqlText(Line) + "'");
            if (l == null) return false;
            if (l.Count == 0) return false;
            return true;
        }
        /// <summary>
        /// Stores the whole line so BatchHistoryExists rejects it next time; returns the gateway's
        /// error code, 0 on success.
        /// </summary>
        private int BatchHistoryAdd(string Line)
        {
            return m_GSM.NonQuery("INSERT into t_batchs (line_) VALUES ('" + SqlText(Line) + "')");
        }

        /// <summary>
        /// Maps a packaging suffix of the reference to a text; references of three characters or
        /// fewer, and unknown suffixes, give "???".
        /// </summary>
        private string DecodeKaplaPacking(string reference)
        {
            string packaging = "???";
            int l = reference.Length;
            if (l > 3)
            {
                // Two-character suffixes are tried first, then three: for "ABC123P16" the ending
                // "16" matches nothing, so "P16" is tried and gives the 96-unit pallet text.
                string checkDigits = reference.Substring(l - 2);
                switch (checkDigits)
                {
                    case "C1":
                        packaging = "Carton de 1";
                        break;
                    case "C3":
                        packaging = "Carton de 3";
                        break;
                    case "C6":
                        packaging = "Carton de 6";
                        break;
                    case "C9":
                        packaging = "Carton de 9";
                        break;
                    case "P3":
                        packaging = "Palette de cartons de 3";
                        break;
                    case "P5":
                        packaging = "Palette de 72 BA NUS";
                        break;
                }
                if (packaging == "???")
                {
                    checkDigits = reference.Substring(l - 3);
                    switch (checkDigits)
                    {
                        case "P15":
                            packaging = "Palette de 120 BA NUS";
                            break;
                        case "P16":
                            packaging = "Palette de 96 BA NUS";
                            break;
                        case "P28":
                            packaging = "Palette de 84 BA en cartons de 3";
                            break;
                        case "P35":
                            packaging = "Palette de 105 BA en cartons de 3";
                            break;
                    }
                }
            }
            return packaging;
        }

        /// <summary>
        /// Resolves one parsed product against the database and appends its grid row. stype is the
        /// operation label, badge and serielot go into their columns, and sDate fills the leading
        /// Date column when Batch is 2. Several variants rewrite the reference, client or quantity
        /// of P before the row is built.
        /// </summary>
        private void AdditionalInfo(string stype, CProduct P, string badge, string serielot, string sDate = null)
        {
            int err = 0;
            string quantity = P.Quantite.ToString();

            // When a client is missing and ProjectFromClient is on, the client becomes the Sigle
            // of the product's project.
            if (CConfig.ProjectFromClient && !Tools.IsValidString(P.Client))
            {
                CContactGSM p = m_GSM.GetProjectByName(P.Project);
                if (p != null) P.Client = p.Sigle;
            }

            // DOUBLE_SCAN_20 scans family and reference joined by '_': "TOOLS_1234" gives family
            // TOOLS and reference 1234. An unknown reference is inserted at once; a known one in
            // another family only raises a message.
            if (CConfig.Custom == CConfig.OEM.DOUBLE_SCAN_20)
            {
                string[] tmp = P.Reference.Split(new char[] { '_' });
                if (tmp.Length > 1)
                {
                    P.Reference = tmp[1];
                    P.Famille = tmp[0];
                    CProduct PE = m_GSM.GetProductByReference(P.Reference);
                    if (PE == null)
                    {
                        err = m_GSM.InsertProduct(P);
                        m_GSM.Error(err);
                    }
                    else
                    {
                        if (PE.Famille != P.Famille)
                            MessageBox.Show("Le No de série existe déja dans la famille " + PE.Famille);
                    }
                }
            }
            string packaging = "???";
            if (CConfig.Custom == CConfig.OEM.ZALROLIO_122)
                packaging = DecodeKaplaPacking(P.Reference);

            CProduct Prod = new CProduct();

            string refProdHorsOpenBravo = "";
            // Some variants embed the product reference in a longer barcode: MINOTERIE_91 takes 14
            // characters from index 2, so the barcode needs at least 16, and PAIN_PARTAGE_98 takes
            // 3 characters from index 2. The row still shows the full barcode.
            switch (CConfig.Custom)
            {
                case CConfig.OEM.MINOTERIE_91:
                    refProdHorsOpenBravo = P.Reference.Substring(2, 14);
                    Prod = m_GSM.GetProductByReference(refProdHorsOpenBravo);
                    break;
                case CConfig.OEM.PAIN_PARTAGE_98:
                    refProdHorsOpenBravo = P.Reference.Substring(2, 3);
                    Prod = m_GSM.GetProductByReference(refProdHorsOpenBravo);
                    break;
                default:
                    Prod = m_GSM.GetProductByReference(P.Reference);
                    break;

            }

            // Secondary-reference lookups are tried only when the variant enables them and the
            // main lookup failed.
            if (Prod == null && CConfig.Ref1_Ref2)
                Prod = m_GSM.GetProductByRef2(P.Reference);
            if (Prod == null && CConfig.Ref12345)
                Prod = m_GSM.GetProductByRef2345(P.Reference);
            // A configured automatic client overrides whatever client the line carried.
            if (CConfig.PalClientAuto != "") P.Client = CConfig.PalClientAuto;

            // "???" marks a product not found; AnalyseDGVEvravia tests for it, and ManageBarCode
            // refuses it as the name of a new product.
            string designation = "???";

            if (Prod != null) designation = Prod.Designation;
            else
            {
                // With secondary-reference barcodes, a match rewrites the row to the main
                // reference, so saving later finds the product directly.
                if (CConfig.WooCommerce != null || CConfig.BarcodeColumn == "REF2")
                {
                    CProduct P2 = m_GSM.GetProductByRef2(P.Reference);
                    if (P2 != null)
                    {
                        P.Reference = P2.Reference;
                        designation = P2.Designation;
                    }
                }
                // PAIN_PARTAGE_98 recognises one specific code and fills designation, family and
                // first extra reference by hand.
                if (CConfig.CUSTOM(CConfig.OEM.PAIN_PARTAGE_98))
                {
                    if (P.Reference.Contains("9342415"))
                    {
                        designation = "BIOLOC65";
                        P.Famille = "FARINE";
                        P.Ref[0] = "BIOLOC65";
                    }
                }
            }

            // Découpage quantité et PUA automatique
            if (m_Package != 0)
            {
                // Only the part after the first '/' is converted: "Box/12" sets 12, and "A/10/2"
                // also gives 10. Designations without '/' keep the scanned quantity.
                if (designation.Contains("/"))
                {
                    char[] sep = new char[] { '/' };
                    var s = designation.Split(sep);
                    decimal n = Tools.ConvToDecimal2(s[1]);
                    quantity = n.ToString();
                    P.Quantite = n;
                }
            }
            // Récupération du sous stock pour EPTP
            if (CConfig.CUSTOM(CConfig.OEM.TELRETIA_57))
                P.Client = m_SousStock;

            // English labels are still recognised by AnalyseOperation when the rows are saved.
            if (!Local.French())
            {
                if (stype == "Entree") stype = "Input";
                if (stype == "Sortie") stype = "Output";
            }

            // With serial numbers the eighth value lands in the serial column, which directly
            // follows the project column.
            if (CConfig.NumeroSerie != 0)
                AddRow(new object[]
                {
                stype, P.Reference, designation, P.Quantite, P.Client, badge, P.Project, serielot
                });
            else
            {
                // Without serial numbers the serial or lot text is stored as the place of the row.
                if (serielot != null) P.Emplacement = serielot;

                // BRAROVAN_72 copies client, project and place from the first input journal entry
                // of the reference; with no such entry no row is added and the user is told.
                if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
                {
                    string sql = "SELECT ID FROM t_journal WHERE Reference = '" + SqlText(P.Reference) + "' AND Type = 'Entree'";
                    List<object> rdr = m_GSM.ExecuteReader(sql);
                    CLogbook log = rdr.Count > 0 ? m_GSM.GetLogbookById(Tools.ConvToInt(rdr[0])) : null;
                    if (log != null) AddRow(new object[]
                    {
                    stype, P.Reference, designation, P.Quantite, log.Client, "", log.Project, log.Emplacement
                    });
                    else MessageBox.Show("Impossible de récupérer l'entrée correspondante");
                }
                else
                {
                    // With Batch 2 the date goes first to match the Date column at index 0.
                    if (CConfig.Batch == 2) AddRow(new object[]
                    {
                    sDate, stype, P.Reference, designation, P.Quantite, P.Client, badge, P.Project, P.Emplacement
                    });
                    else
                    {
                        AddRow(new object[]
                        {
                            stype, P.Reference, designation, P.Quantite, P.Client, badge, P.Project, P.Emplacement
                        });
                    }
                }
            }
        }
        // Values beyond the grid's columns are dropped (.NET does so; Mono's grid throws): the inventory grid has 4 columns
        private void AddRow(object[] values)
        {
            if (values.Length > dataGridView1.ColumnCount) Array.Resize(ref values, dataGridView1.ColumnCount);
            dataGridView1.Rows.Add(values);
        }

        /// <summary>
        /// HELIOS_30 output row: the destination read from the line goes into the client column.
        /// The eight values are added directly, so this needs the full non-inventory grid.
        /// </summary>
        private void AdditionalInfoHeliosOut(CProduct P, string destination)
        {
            string quantity = P.Quantite.ToString();
            string designation = "???";
            CProduct Prod = m_GSM.GetProductByReference(P.Reference);
            if (Prod != null) designation = Prod.Designation;
            dataGridView1.Rows.Add(new object[] {
                "Sortie", P.Reference, designation, P.Quantite, destination, "", P.Project, P.Emplacement
                });
        }

        /// <summary>
        /// HELIOS_30 input row: the badge argument holds the purchase price, shown in the badge
        /// column headed PUA for this variant.
        /// </summary>
        private void AdditionalInfoHeliosIn(CProduct P, string badge)
        {
            string quantity = P.Quantite.ToString();
            string designation = "???";
            CProduct Prod = m_GSM.GetProductByReference(P.Reference);
            if (Prod != null) designation = Prod.Designation;
            dataGridView1.Rows.Add(new object[] {
                "Entree", P.Reference, designation, P.Quantite, P.Client, badge, P.Project, P.Emplacement
                });
        }

        public Tuple<string, string> GetRefLotPainPartage(string barcode)
        {
            // Barcodes shorter than 24 characters come back whole with an empty lot. Longer ones
            // give the reference from characters 2-4 and the lot from characters 7-22.
            int l = barcode.Length;
            if (l < 24) return Tuple.Create<string, string>(barcode, "");
            else
            {
                string Ref = barcode.Substring(2, 3);
                string Lot = barcode.Substring(7, 16);
                return Tuple.Create<string, string>(Ref, Lot);
            }


        }
        /// <summary>
        /// Charge le fichier batch et le met dans la datagridview
        /// </summary>
        /// <returns>
        /// 0: ok
        /// 3: inconnu cmd
        /// 4: format de ligne incorrect
        /// </returns>
        public int LoadDataToDGV2(CConfig.Devices Device)
        {
            // Besides the documented codes, returns 1 when automatic global placement is set
            // without global placement, and 5 when BATCH_FILE cannot be moved to LOG_FILE.
            if (CConfig.BatchAutoGlobalPlace)
            {
                if (!CConfig.BatchGlobalPlace)
                {
                    MessageBox.Show("Veuillez activer l'option [BATCH_OPH_01] GLOBAL_PLACE=1");
                    return 1;
                }
                m_Place = comboBoxPlace.Text;
            }

            // Client, project and badge carry from their header lines (C, P, B) to every following
            // product line until another header replaces them.
            string sClient = "";
            string sAffaire = "";
            string sBadge = "";
            string sType = "Entree";
            string sEmplacement = null;
            string sLot = null;
            string sTemp = "";
            int ignored = 0;
            bool ligneP = false;
            DateTime dtDate = DateTime.Now;

            if (CConfig.ImportCart == CConfig.ImportCartFormat.BARON3)
                sType = "Sortie";
            if (CConfig.LogbookImport != 0)
                sType = "Sortie";
            // Each load replaces the grid content instead of appending to it.
            dataGridView1.Rows.Clear();

            // The connection stays open for history checks and product lookups until the end of
            // the file.
            int err = m_GSM.Open();
            if (err != 0) m_GSM.Error();

            StreamReader file;
            // A file chosen on the Android path is read directly; otherwise the copy in
            // BATCH_FILE.
            if (m_EPTP_FILE_NAME != "")
                file = new System.IO.StreamReader(m_EPTP_FILE_NAME);
            else
                file = new System.IO.StreamReader(BATCH_FILE);
            try
            {
            while (file.EndOfStream == false)
            {
                // Reset for each line, so only date-stamped lines pass a date to their row.
                string sStringDate = null;
                string line = file.ReadLine();

                // structure de ligne non gérée au 10/03/15 : message date ;Entree;PACK04546613055680;60;;0;;0000/00/00 00:00:00,0;0000/00/00 00:00:00,0;;;;;;2765309;2765268; : date d'achat
                if (line.Contains("ÿ")) continue; // some strange characters on line start
                if (line.Length == 0) continue; // no problem we ignore void lines
                // Padding guarantees the optional fields exist: "I;123;2" becomes "I;123;2;;;;",
                // so indexes up to idx+4 can be read without checking the length.
                line = line + ";;;;";

                int idx = 0;
                // A "/202" substring marks a line starting with a date stamp. Such lines are
                // stored in t_batchs and skipped when seen again, so reading the same reader
                // memory twice does not post its movements twice.
                if (line.Contains("/202"))
                {
                    // With Batch 2 the date stays as field 0 and the command moves to field 1;
                    // otherwise the date and its separator are cut off the line.
                    if (CConfig.Batch == 2) idx = 1;
                    m_TimeStamp = true;
                    // Ligne déjà déchargée
                    if (BatchHistoryExists(line))
                    {
                        ignored++;
                        continue;
                    }

                    // The line is recorded before it is processed, so a line that later aborts the
                    // load is still treated as imported next time.
                    err = BatchHistoryAdd(line);
                    if (err != 0) m_GSM.Error();

                    // The date is the text before the first ';'; an unparsable date keeps the
                    // previous value without stopping the load.
                    int idxMSN = line.IndexOf(';');
                    sStringDate = line.Substring(0, idxMSN);
                    try
                    {
                        dtDate = Convert.ToDateTime(sStringDate);
                    }
                    catch { }
                    if (CConfig.Batch != 2)
                        line = line.Remove(0, idxMSN + 1);
                }
                string[] tmp = line.Split(new char[] { ';' });
                CProduct P = new CProduct();
                // A one- or two-character first field is a command code; any other line is read as
                // reference;quantity.
                if (tmp[idx].Length == 1 || tmp[idx].Length == 2)
                {
                    // ATN_41 and TOQUES_82 scan "REF_extra": the reference is kept and the extra
                    // part replaces field idx+3, the lot or place field read below.
                    if (CConfig.CUSTOM(CConfig.OEM.ATN_41))
                    {
                        string val = tmp[idx + 1];
                        string[] tmp2 = val.Split(new char[] { '_' });
                        P.Reference = tmp2[0];
                        if (tmp2.Length > 1) tmp[idx + 3] = tmp2[1];
                    }
                    else P.Reference = tmp[idx + 1];
                    // MIVIVAN_49 drops the last character and wraps the rest in asterisks:
                    // "12345X" becomes "*12345*".
                    if (CConfig.Custom == CConfig.OEM.MIVIVAN_49)
                    {
                        P.Reference = P.Reference.Substring(0, P.Reference.Length - 1);
                        P.Reference = "*" + P.Reference + "*";
                    }
                    if (CConfig.CUSTOM(CConfig.OEM.TOQUES_82))
                    {
                        string val = tmp[idx + 1];
                        string[] tmp2 = val.Split(new char[] { '_' });
                        P.Reference = tmp2[0];
                        if (tmp2.Length > 1) tmp[idx + 3] = tmp2[1];
                    }
                    // CALDALOR_112 moves the part after '_' into field idx+4, the serial field.
                    if (CConfig.CUSTOM(CConfig.OEM.CALDALOR_112))
                    {
                        string[] tmp2 = P.Reference.Split(new char[] { '_' });
                        P.Reference = tmp2[0];
                        if (tmp2.Length > 1) tmp[idx + 4] = tmp2[1];
                    }

                    P.Quantite = Tools.ConvToDecimal3(tmp[idx + 2]);
                    m_Convert = Tools.ConvToDecimal3(CConfig.GetValue("BATCH_OPH_01", "CONVERT"));
                    if (m_Convert != 0) P.Quantite = Tools.ConvToDecimal3(tmp[idx + 2]) / m_Convert;
                    // With placement, the third field is the place; HELIOS_61 reads it as the
                    // badge instead.
                    if ((CConfig.Placement > CConfig.Placements.Standard || CConfig.BatchPlacement) && tmp.Length > (idx + 3))
                    {
                        if (CConfig.Custom == CConfig.OEM.HELIOS_61)
                        {
                            sBadge = tmp[idx + 3];
                        }
                        else P.Emplacement = tmp[idx + 3];
                    }
                    // Automatic global placement overrides any place read from the line.
                    if (CConfig.BatchAutoGlobalPlace)
                    {
                        P.Emplacement = m_Place;
                    }

                    // The carried client and project are applied only when their feature is on.
                    if (CConfig.Client) P.Client = sClient;
                    if (CConfig.Affaire) P.Project = sAffaire;
                    // Lot comes from field idx+3 and serial from idx+4; when both are configured
                    // the serial wins.
                    if (CConfig.Lot != CConfig.TypLot.NONE) sLot = tmp[idx + 3];
                    if (CConfig.NumeroSerie != 0) sLot = tmp[idx + 4];

                    switch (tmp[idx])
                    {
                        // K: Substock
                        // C: Code-Client
                        // B: Badge
                        // D: Code-Designation
                        case "K":
                            // K selects the substock for the whole batch.
                            comboBoxSST.Text = tmp[idx + 1];
                            break;
                        // C sets the client for following lines; with the Android reader it also
                        // becomes the substock.
                        case "C":
                            if (CConfig.GetValue("BATCH_ANDROID_01", "PARAM") == "ANDROID")
                            {
                                m_SousStock = tmp[idx + 1];
                                sClient = tmp[idx + 1];
                            }
                            else sClient = tmp[idx + 1];
                            break;
                        // B sets the badge for following lines and becomes the login when none is
                        // set yet.
                        case "B":
                            sBadge = tmp[idx + 1];
                            m_Badge = sBadge;
                            if (!Tools.IsValidString(CConfig.LoginUser))
                                CConfig.LoginUser = sBadge;
                            break;
                        // E: Emplacement
                        case "E":
                            // E sets the place of this line and is remembered for HELIOS_61 inputs
                            // and outputs.
                            P.Emplacement = tmp[idx + 1];
                            if (P.Emplacement != null)
                                sEmplacement = tmp[idx + 1];
                            break;
                        // O: Output
                        case "O":
                            // O switches to output for this and later reference;quantity lines;
                            // "O;OUTPUT" only switches and adds no row.
                            sType = "Sortie";
                            if (tmp[idx + 1].ToUpper() == "OUTPUT")
                            {
                                break;
                            }
                            if (CConfig.Custom == CConfig.OEM.HELIOS_61)
                            {
                                P.Emplacement = sEmplacement;
                            }
                            // ATL_INVEST_121 keeps the carried project on output rows, which
                            // OperationAtlInvest later reads as the preparation cart.
                            if (CConfig.CUSTOM(CConfig.OEM.ATL_INVEST_121)) P.Project = sAffaire;
                            // HELIOS_30 passes field 3 of the split line, not idx+3, as the
                            // destination.
                            if (CConfig.Custom == CConfig.OEM.HELIOS_30)
                                AdditionalInfoHeliosOut(P, tmp[3]);
                            else
                            {
                                // The serial argument depends on NumeroSerie: 2 joins the third
                                // field and the serial as "place_serial", 4 passes the third field
                                // alone, other values pass the lot or serial read above.
                                switch (CConfig.NumeroSerie)
                                {
                                    case 1:
                                        AdditionalInfo(sType, P, sBadge, sLot, sStringDate); break;
                                    case 2:
                                        AdditionalInfo(sType, P, sBadge, tmp[idx + 3] + "_" + sLot, sStringDate); break;
                                    case 4:
                                        AdditionalInfo(sType, P, sBadge, tmp[idx + 3], sStringDate); break;
                                    default:
                                        AdditionalInfo(sType, P, sBadge, sLot, sStringDate);
                                        break;
                                }

                            }
                            break;
                        // ON, IN and IF add a row without lot or serial and leave the current
                        // direction unchanged.
                        case "ON":
                            AdditionalInfo("Sortie", P, sBadge, null, sStringDate);
                            break;

                        // I1: Input
                        case "I2":
                        // I, I2 and 1 switch to input for later lines; "I;INPUT" only switches and
                        // adds no row.
                        case "1":
                        case "I":
                            sType = "Entree";
                            if (tmp[idx + 1].ToUpper() == "INPUT")
                            {
                                break;
                            }
                            if (CConfig.Custom == CConfig.OEM.HELIOS_61)
                                P.Emplacement = sEmplacement;
                            if (CConfig.Custom == CConfig.OEM.HELIOS_30)
                                AdditionalInfoHeliosIn(P, tmp[3]);
                            else
                            {
                                switch (CConfig.NumeroSerie)
                                {
                                    case 1:
                                        AdditionalInfo(sType, P, sBadge, sLot, sStringDate); break;
                                    case 2:
                                        AdditionalInfo(sType, P, sBadge, tmp[idx + 3] + "_" + sLot, sStringDate); break;
                                    default:
                                        AdditionalInfo(sType, P, sBadge, sLot, sStringDate);
                                        break;
                                }
                            }
                            break;
                        case "IF":
                            if (tmp.Length > 3) AdditionalInfo("Entree", P, sBadge, null, sStringDate);
                            break;
                        case "IN":
                            if (tmp.Length > 3) AdditionalInfo("Entree", P, sBadge, null, sStringDate);
                            break;

                        // P: Pack
                        case "P":
                            // P sets the project for following lines.
                            sAffaire = tmp[idx + 1];
                            break;

                        case "M":
                            // M: Move
                            string emplacementSortie = tmp[idx + 3];
                            // M adds two moves: the first from the source place in field idx+3
                            // with the quantity negated, the second to the destination in idx+4
                            // with it restored. "M;R1;5;A1;B2" gives Depl -5 at A1 and Depl 5 at
                            // B2.
                            P.Emplacement = emplacementSortie;
                            P.Quantite = -P.Quantite;
                            AdditionalInfo("Depl", P, sBadge, null, sStringDate);
                            string emplacementEntree = tmp[idx + 4];
                            P.Emplacement = emplacementEntree;
                            P.Quantite = -P.Quantite;
                            AdditionalInfo("Depl", P, sBadge, null, sStringDate);
                            break;

                        case "N":
                            // N: Quantité N
                            sTemp = tmp[idx + 1];
                            // N replaces the quantity of the last added row, Count-2 skipping the
                            // grid's empty new row. After another N it adds instead: "I;X;1",
                            // "N;3", "N;2" ends with 5. With no data row yet it does nothing.
                            int idxLigne = dataGridView1.Rows.Count;
                            if (idxLigne > 1)
                            {
                                if (ligneP == false)
                                    dataGridView1.Rows[idxLigne - 2].Cells[COL_QTY].Value = sTemp;
                                else
                                {
                                    decimal sTotal = Convert.ToDecimal(dataGridView1.Rows[idxLigne - 2].Cells[COL_QTY].Value);
                                    decimal sTemp2 = Convert.ToDecimal(sTemp);
                                    dataGridView1.Rows[idxLigne - 2].Cells[COL_QTY].Value = (sTotal + sTemp2).ToString();
                                }
                            }
                            break;


                        // R: Reject
                        case "R":
                            // R adds an inventory row, which saving turns into an absolute stock
                            // quantity.
                            sType = "Inv";
                            AdditionalInfo(sType, P, sBadge, sLot, sStringDate);
                            break;

                        // D lines are accepted and ignored.
                        case "D":
                            break;
                        // An unknown command aborts with 3; rows already added stay in the grid,
                        // and the file is not moved to LOG_FILE.
                        default:
                            MessageBox.Show("Commande inconnue : " + line);
                            file.Close();
                            m_GSM.Close();
                            return 3;
                    }
                }
                else
                {
                    // CAS SPECIFIQUE POUR COMMANDES D'ACHAT AGRICOLE
                    if (tmp.Length < 2)
                    {
                        MessageBox.Show("Ligne incorrecte: \r\n" + line);
                        file.Close();
                        m_GSM.Close();
                        return 4;
                    }
                    // Plain reference;quantity lines take the current client, project, badge and
                    // direction, with an empty serial.
                    P.Project = sAffaire;
                    P.Reference = tmp[0];
                    P.Client = sClient;
                    P.Quantite = Tools.ConvToDecimal(tmp[1]);
                    AdditionalInfo(sType, P, sBadge, "", null);
                }

                // Remembers whether this line was N, so a following N adds to the quantity instead
                // of replacing it.
                ligneP = (tmp[idx] == "N");
            }
            }
            finally
            {
                file.Close();
            }
            m_GSM.Close();
            try
            {
                // The parsed file replaces the previous LOG_FILE so it can be reloaded with Ctrl;
                // this also happens when a chosen file was parsed, because BATCH_FILE holds a copy
                // of it.
                File.Delete(LOG_FILE);
                File.Move(BATCH_FILE, LOG_FILE);
            }
            catch
            {
                MessageBox.Show("Suppression de " + LOG_FILE + " impossible");
                return 5;
            }
            // Duplicate date-stamped lines are reported once, with a pointer to the batch history
            // kept in the database.
            if (ignored > 0)
            {
                string sFrench = " opérations ignorées car déja déchargées\r\nConsultez et supprimez OUTILS/DONNEES/BATCH";
                string sEnglish = " operations ignored because already loaded\r\nPlease check and reset TOOLS/DATA/BATCH";
                MessageBox.Show(ignored.ToString() + Local.Msg(sFrench, sEnglish));
            }
            return 0;
        }

        /// <summary>
        /// Starts or stops a read depending on the button text, or loads a file on the Android
        /// path.
        /// </summary>
        private void ButtonRead()
        {
            // The Android path opens no link: the user picks a file, or Ctrl reloads LOG_FILE.
            if (buttonRead.Text == "ANDROID")
            {
                if (ModifierKeys == Keys.Control) openFileDialog1.FileName = LOG_FILE;
                else openFileDialog1.ShowDialog();
                // Nothing happens when no existing file was chosen, which includes a cancelled
                // dialog with an empty name.
                if (!File.Exists(openFileDialog1.FileName)) return;

                int err = 0;
                try
                {
                    // The copy keeps BATCH_FILE current even though parsing reads the chosen file,
                    // so LOG_FILE ends up holding it.
                    File.Copy(openFileDialog1.FileName, BATCH_FILE, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Erreur de fichier (1) " + BATCH_FILE + " relancez GSM");
                    MessageBox.Show(ex.Message);
                    err = 1;
                }

                if (err == 0)
                {
                    // Mettre dans data grid
                    m_EPTP_FILE_NAME = openFileDialog1.FileName;
                    // The return code is not checked; each failure has already shown its own
                    // message.
                    LoadDataToDGV2(CConfig.Devices.None);
                    // EVRAVIA_109 validates each loaded row and colours its place by status.
                    if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
                    {
                        AnalyseDGVEvravia();
                        ColorStatutPlaceEVRAVIA();
                    }
                }
            }
            else
            {
                // Met le "Lecture en cours"
                string s = Local.Text("Arrêter", 410);
                // While reading, the button shows Arrêter, so a second click stops the reader.
                if (buttonRead.Text == s) ReadStop();
                else ReadStart();
            }
        }

        /// <summary>
        /// Loads a file without a reader: copies the chosen file, or LOG_FILE with Ctrl, to
        /// BATCH_FILE and parses it.
        /// </summary>
        private void ButtonSimulation()
        {
            if (ModifierKeys == Keys.Control) openFileDialog1.FileName = LOG_FILE;
            else openFileDialog1.ShowDialog();
            if (!File.Exists(openFileDialog1.FileName)) return;

            int err = 0;
            try
            {
                File.Copy(openFileDialog1.FileName, BATCH_FILE, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur de fichier (1) " + BATCH_FILE + " relancez GSM");
                MessageBox.Show(ex.Message);
                err = 1;
            }

            // Parsing reads m_EPTP_FILE_NAME instead when the Android path set it earlier.
            if (err == 0) LoadDataToDGV2(CConfig.Devices.None);
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                AnalyseDGVEvravia();
                ColorStatutPlaceEVRAVIA();
            }
        }

        /// <summary>
        /// Sets the product's stock to the counted value Nb and writes it through
        /// UpdateInventoryQuantity2; returns Lime, or Orange for a negative count.
        /// </summary>
        private Color OperationInventory(CProduct Prod, decimal Nb)
        {

            // Color de BG de la ligne
            Color retVal = Color.Lime;

            // Maj de la quantité en base
            Prod.Quantite = Nb;
            // Orange flags a negative count on screen without refusing it.
            if (Prod.Quantite < 0) retVal = Color.Orange;
            int err = m_GSM.UpdateInventoryQuantity2(Prod);
            if (err != 0) m_GSM.Error();

            // Maj des commentaires
            Prod.Comment = textBoxComment.Text;

            return retVal;
        }

        /// <summary>
        /// Met à jour la base de données, le stock
        /// </summary>
        /// <returns></returns>
        private int InputOutputInventory()
        {
            // TELRETIA_57 compares counts with main stock plus substocks instead of setting
            // quantities directly.
            switch (CConfig.Custom)
            {
                case CConfig.OEM.TELRETIA_57:
                    OperationInventoryEPTP();
                    return 0;
                default:
                    int err = m_GSM.Open();
                    if (err > 0)
                    {
                        Local.MsgBox("Impossible d'ouvrir la base", 41);
                        return 1;
                    }

                    // on stocke les infos pour le bordereau d'inventaire
                    m_PrintList.Clear();

                    // Stops at the first row without a barcode, which is at the latest the empty
                    // new row.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        string barcode = RowBarCode(i);
                        if (barcode == null)
                        {
                            break;
                        }
                        decimal Qty = RowQuantity(i);
                        ToDo todo = AnalyseOperation(i);
                        Color BGColor = Color.White;

                        if (todo != ToDo.None)
                        {
                            BGColor = Color.Lime;
                            CProduct product = null;

                            // On traduit le barcode en reference
                            string sRef = GetReferenceFromBC(barcode);

                            // Pas trouvé on affiche le répartiteur
                            if (sRef == null)
                            {
                                // ManageBarCode returning -1 stops the loop, 1 marks the row red,
                                // and other results take the barcode, possibly rewritten, as the
                                // reference.
                                int res = ManageBarCode(ref barcode);
                                if (res == -1) break;
                                else if (res == 1) BGColor = Color.Red;
                                else
                                {
                                    dataGridView1.Rows[i].Cells[COL_REF].Value = barcode;
                                    sRef = barcode;
                                }
                            }
                            else
                            {
                                if (sRef != barcode)
                                {
                                    dataGridView1.Rows[i].Cells[COL_REF].Value = sRef;
                                }
                            }

                            // on charge la reference à partir du barcode
                            product = m_GSM.GetProductByReference(sRef);

                            // récupération du sous stock
                            string sst = comboBoxSST.Text;

                            if (product == null) BGColor = Color.Red;
                            else
                            {
                                // Output rows count negatively, so an Out row of 3 sets the stock
                                // to -3.
                                if (todo == ToDo.Out) Qty = -Qty;
                                BGColor = OperationInventory(product, Qty);
                                m_Changes++;
                                if (!radioButtonNoPrint.Checked)
                                {
                                    product.Quantite = Qty;
                                    m_PrintList.Add(product);
                                }
                            }
                        }
                        // Every row reached adds one colour, skipped rows included, so colours
                        // stay aligned with rows.
                        m_GridColors.Add(BGColor);
                    }
                    m_GSM.Close();
                    dataGridView1.Refresh();
                    return err;
            }

        }

        /// <summary>
        /// Fills empty project cells before saving and asks for confirmation when it did. Returns
        /// false when the user must choose a project or refuses the assignment.
        /// </summary>
        private bool ProjectsOK()
        {
            // on initialise le projet avec celui général
            bool bAssignProjects = false;
            // g carries the project of the previous row, starting from the project box: with "A"
            // in the box and rows empty, "B", empty, the rows become A, B, B.
            string g = comboBoxProject.Text;
            int i = 0;
            while (i < dataGridView1.Rows.Count)
            {
                // Rows without a reference, such as the empty new row, are skipped.
                if (dataGridView1.Rows[i].Cells[1].Value == null) { i++; continue; }
                string p = RowProject(i);
                if (!Tools.IsValidString2(p))
                {
                    bAssignProjects = true;
                    // SYLARO_29 accepts a blank project and does not ask for confirmation.
                    if (CConfig.Custom == CConfig.OEM.SYLARO_29 && !Tools.IsValidString2(p))
                    {
                        g = " ";
                        p = " ";
                        comboBoxProject.Text = " ";
                        bAssignProjects = false;
                    }
                    else
                    {
                        p = g;

                        // Il n'y a pas d'affaire on en met une
                        if (!Tools.IsValidString2(p))
                        {
                            // With no project anywhere, Affaire_SPM creates the next numbered
                            // project; otherwise the user must pick one, except for BRAROVAN_72,
                            // which leaves it empty.
                            if (CConfig.Affaire_SPM != 0)
                            {
                                p = AutoCreateProject();
                                comboBoxProject.Text = p;
                            }
                            else
                            {
                                if (CConfig.Custom == CConfig.OEM.SYLARO_29)
                                {
                                    p = " ";
                                    comboBoxProject.Text = " ";
                                    bAssignProjects = false;
                                }
                                else
                                {
                                    // sinon sélection d'une affaire
                                    if (!CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
                                    {
                                        Local.MsgBox("Saisissez une affaire", "Please select project");
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    dataGridView1.Rows[i].Cells[COL_AFFAIRE].Value = p;
                }
                g = p;
                i++;
            }
            // BRAROVAN_72 accepts the assignment without asking.
            if (bAssignProjects)
            {
                if (!CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
                {
                    return Local.MyQuestion(this, "OK avec l'attribution des affaires", "OK with project assignement");
                }
                return true;
            }
            return !bAssignProjects;
        }

        /// <summary>
        /// Copies the row's client into the product, resolving a short code to the company name
        /// when the text is not a known client name.
        /// </summary>
        private CProduct GetClientInformation(CProduct Prod, int row)
        {
            string client = (string)dataGridView1.Rows[row].Cells[COL_CLIENT].Value;
            Prod.Client = client;
            // In FADEUR inventory the client column carries a place, so a non-empty value becomes
            // the product place.
            if (CConfig.Custom == CConfig.OEM.FADEUR && m_FadeurInventory)
            {
                if (Tools.IsValidString2(client)) Prod.Emplacement = client;
            }
            else
            {
                CContactGSM cont = m_GSM.GetClientByNom(client);
                if (cont == null)
                {
                    // Cherche un client avec le sigle de 3 ou 4 lettres...
                    cont = m_GSM.GetSigle("t_clients", client);
                    // A code matching a client's Sigle is replaced by the company name; otherwise
                    // the text is kept as it is.
                    if (cont != null) Prod.Client = cont.Societe;
                    else Prod.Client = client;
                }
            }

            // With serial mode 2 a missing client is reported but does not stop the save;
            // Bordereau 15 skips the check.
            if (CConfig.Bordereau != 15)
            {
                if (CConfig.NumeroSerie == 2)
                {
                    if (!Tools.IsValidString2(Prod.Client)) MessageBox.Show("Pas de client!");
                }
            }
            return Prod;
        }
        /// <summary>
        /// Sets the product's project from the row, resolving a code to a project name and offering
        /// to create an unknown project; the product is returned in every case.
        /// </summary>
        private CProduct GetProjectInformation(CProduct Prod, int row)
        {

            // Est-ce qu'une affaire est renseigné?
            string projectname = RowProject(row);
            Prod.Project = projectname;
            CContactGSM contP = null;
            contP = m_GSM.GetProjectByName(projectname);
            if (contP == null)
            {
                // BARON3 resolves through GetProject4Digits, other formats through the project
                // Sigle; a match replaces the row text with the company name.
                if (CConfig.ImportCart == CConfig.ImportCartFormat.BARON3)
                {
                    contP = m_GSM.GetProject4Digits(projectname);
                    if (contP != null) Prod.Project = contP.Societe;
                }
                else
                {
                    contP = m_GSM.GetSigle("t_affaires", projectname);
                    if (contP != null) Prod.Project = contP.Societe;
                    else Prod.Project = projectname;
                }
            }
            if (contP == null)
            {
                bool bCreate = true;
                // Bordereau 15 creates unknown projects without asking.
                if (CConfig.Bordereau != 15)
                    bCreate = Local.MyQuestion(this, "Voulez-vous créer une nouvelle affaire " + projectname, Local.Text(605));
                if (bCreate)
                {
                    contP = new CContactGSM();
                    contP.Societe = projectname;
                    int err = m_GSM.InsertContact("t_affaires", contP);
                    if (err != 0) m_GSM.Error();
                    // HELIOS_61 passes the new project name to the document printer.
                    if (CConfig.Custom == CConfig.OEM.HELIOS_61) ExpeRecepPrintClass.m_Ref = contP.Societe;
                }
            }
            return Prod;
        }
        private string RowDate(int i)
        {
            // Only valid with the Date column at index 0.
            if (CConfig.Batch == 2) return (string)dataGridView1.Rows[i].Cells[0].Value;
            else return null;
        }
        /// <summary>
        /// Null on the empty new row, which the save loops use as the end of data.
        /// </summary>
        private string RowBarCode(int i)
        {
            return (string)dataGridView1.Rows[i].Cells[COL_REF].Value;
        }
        private string RowBarCode(DataGridViewRow row)
        {
            return (string)row.Cells[COL_REF].Value;
        }
        private string RowCustomers(int i)
        {
            return (string)dataGridView1.Rows[i].Cells[COL_CLIENT].Value;
        }
        private decimal RowQuantity(int i)
        {
            // Quantities go through ConvToDecimal3 because cells hold decimals from parsing or
            // text typed by the user.
            return Tools.ConvToDecimal3(dataGridView1.Rows[i].Cells[COL_QTY].Value);
        }
        private decimal RowQuantity(DataGridViewRow row)
        {
            return Tools.ConvToDecimal3(row.Cells[COL_QTY].Value);
        }
        private string RowCustomers(DataGridViewRow row)
        {
            return (string)row.Cells[COL_CLIENT].Value;
        }

        private string RowProject(int i)
        {
            return (string)dataGridView1.Rows[i].Cells[COL_AFFAIRE].Value;
        }
        private string RowOperation(int i)
        {
            return (string)dataGridView1.Rows[i].Cells[COL_OPE].Value;
        }
        private string RowDesignation(int i)
        {
            return (string)dataGridView1.Rows[i].Cells[COL_DESI].Value;
        }
        private string RowError(int i)
        {
            return (string)dataGridView1.Rows[i].Cells[COL_ERROR].Value;
        }
        private string RowSerial(int i)
        {
            return (string)dataGridView1.Rows[i].Cells[COL_SERIE].Value;
        }

        private ToDo AnalyseOperation(int i)
        {
            ToDo todo = ToDo.None;
            string sOp = (string)dataGridView1.Rows[i].Cells[COL_OPE].Value;
            // An empty operation counts as input.
            if (!Tools.IsValidString(sOp)) sOp = "Entree";
            // French and English labels from AdditionalInfo are accepted; any other text gives
            // None and the row is left white.
            switch (sOp)
            {
                case "Inv": todo = ToDo.Inventory; break;
                case "Entree":
                case "Entrée":
                case "Input":
                    todo = ToDo.In; break;
                case "Sortie":
                case "Output":
                    todo = ToDo.Out; break;
                case "Depl":
                    todo = ToDo.Move; break;
            }
            return todo;
        }

        /// <summary>
        /// Records a serial or lot movement with its journal entry. Qty is signed, negative for
        /// outputs. Returns 0 on success, 1 when an unknown serial is not taken out, 2 when a
        /// duplicate is not entered, 3 when the lot cannot be inserted, or the gateway error.
        /// </summary>
        private int ManageLot(CProduct Product, decimal Qty, string Serial, bool Output)
        {
            string sSerial = "";
            int err = 0;

            // On cherche le lot avec son nom
            CLot lot = new CLot();
            lot.Reference = Product.Reference;
            lot.Qty = Convert.ToDecimal(Qty);
            lot.Dlc = DateTime.Now;

            // In serial mode 2, inputs carry "place_serial": "A12_SN99" gives lot SN99 and place
            // A12, with the full text kept in Money. A value without '_' leaves the lot name
            // empty.
            if (CConfig.NumeroSerie == 2 && Output == false)
            {
                // Pour l'export on prend que la partie à droite du _
                if (Serial == null) MessageBox.Show("No de série nul pour " + Product.Reference);
                else
                {
                    var tmp = Serial.Split(new char[] { '_' });
                    if (tmp.Length > 1)
                    {
                        sSerial = tmp[0];
                        lot.Nom = tmp[1];
                        Product.Money = Serial;
                    }
                }
            }
            else
                lot.Nom = Serial;
            // The lot is looked up by product reference and lot name.
            CLot l = m_GSM.GetLotByProdAndName(Product.Reference, lot.Nom);

            if (Output)
            {
                // Si pas de lot on demande
                if (l == null)
                {
                    // An unknown serial can still be taken out after confirmation, using the new
                    // lot object in place of a stored one.
                    bool answr = Local.MyQuestion(this, "No de série " + lot.Nom + " inconnu!\r\nSortir quand même?", false);

                    if (answr == false) return 1;
                    else l = lot;
                }

                // On met à jour la quantité du produit
                Product.Quantite += Qty;
                // Stock is raised by Qty only while the journal entry is written, so the entry
                // shows the stock after the movement, then restored because OperationColor adds
                // Qty itself afterwards.
                err = m_GSM.InsertLogbook3("Sortie", Product, Qty, "", l);
                Product.Quantite -= Qty;
                if (err != 0) m_GSM.ErrorLogbook();
                m_Changes++;

                // On met à jour la quantité du lot
                decimal q = l.Qty + Qty;
                // The lot balance is its stored quantity plus the signed Qty: 5 with an output of
                // -2 leaves 3, and -5 leaves 0, which removes the lot.
                if (q < 0) MessageBox.Show("Pas assez de produits dans " + l.Nom);
                if (q == 0) m_GSM.RemoveLot(l);

                err = m_GSM.UpdateLotQty(l.Id, q, 'X');
                if (err != 0) MessageBox.Show("Erreur à la mise à jour du lot " + l.Nom);
                
                // Si plus de lot on met le statut à empty

                CLot newLot = m_GSM.GetNextLot(Product.Reference, 'X');
                // When no lot with status X remains, the product's property is cleared.
                if (newLot == null)
                {
                    m_GSM.ClearProductProperty(Product.Id);

                }


            }
            else
            {
                // Si le lot exist déja on le dit
                if (l != null)
                {
                    // A duplicate serial is entered only after confirmation.
                    bool answr = Local.MyQuestion(this, "Le No de série " + lot.Nom + " existe déjà!\r\nRentrer quand même?", false);
                    if (answr == false) return 2;
                }

                // Création du lot
                err = m_GSM.InsertLot(lot);
                if (err != 0) return 3;

                // Mise à jour du produit
                err = m_GSM.UpdateProductProperty(Product.Id, DateTime.Now, 'X');
                // The product property is set with the current date before the journal entry is
                // written.
                if (err == 0)
                {

                    if (CConfig.NumeroSerie == 2 && Output == false)
                    {
                        // L'Emplacement est la partie à gauche du _
                        if (Serial == null) MessageBox.Show("No de série nul pour " + Product.Reference);
                        else
                        {
                            var tmp = Serial.Split(new char[] { '_' });
                            if (tmp.Length > 1) Product.Emplacement = tmp[0];
                        }
                    }

                    // On met à jour le journal
                    Product.Quantite += Qty;
                    err = m_GSM.InsertLogbook3("Entree", Product, Qty, "", lot);
                    Product.Quantite -= Qty;
                    if (err != 0) m_GSM.ErrorLogbook();
                    m_Changes++;
                }
            }

            if (err != 0) MessageBox.Show("Erreur à la mise à jour du lot" + m_GSM.ErrorMsg);
            return err;
        }

        /// <summary>
        /// Met à jour la base de données
        /// </summary>
        /// <returns></returns>
        private int InputOutputSingleOperation(int DGVRowIndex)
        {
            // Saves one grid row. Returns -99 to stop the loop (no barcode or user abort), 1 for
            // an unresolved barcode, -1 when lot handling fails, and otherwise the last gateway
            // code; most paths add the row's colour before returning.
            int err = 0;
            // On récupère la date si elle est présente
            string sDateTimeStamp = RowDate(DGVRowIndex);

            // On récupère le code à barres
            string sBarCode = RowBarCode(DGVRowIndex);
            // The empty new row has no barcode, which ends the save loop.
            if (sBarCode == null) return -99;

            decimal PUA;
            PUA = default(decimal);

            // Quantité
            decimal Qty = RowQuantity(DGVRowIndex);

            // Color de BG de la ligne
            Color BGColor = Color.White;

            // Only 13-character barcodes are divided: with m_Convert 1000, a quantity of 2500
            // becomes 2.5.
            if (m_Convert != 0)
            {
                int l = sBarCode.Length;
                if (l == 13)
                {
                    if (m_Trace) MessageBox.Show(sBarCode + " quantité " + Qty.ToString() + " divisée par " + m_Convert.ToString());
                    Qty /= m_Convert;
                }
            }
            // Rows the reader flagged with an error are painted red and not saved.
            if (CConfig.ErrorOnBatch != 0)
            {
                string sError = RowError(DGVRowIndex);
                if (sError != null)
                {
                    m_GridColors.Add(Color.Red);
                    return 0;
                }
            }

            ToDo todo = AnalyseOperation(DGVRowIndex);

            if (todo != ToDo.None)
            {
                // Lime is the default success colour; later steps may replace it.
                BGColor = Color.Lime;
                CProduct product = null;

                // On enregistre la designation manuelle pour création rapide lors d'un enregistrement de réference
                m_ManualDesignation = RowDesignation(DGVRowIndex);

                // On traduit le barcode en reference ou on crée la référence
                string refFromBarCode = GetOrCreateReferenceFromBC(sBarCode, DGVRowIndex, ref err);
                // -1 from barcode handling means the user chose to stop the whole save.
                if (err == -1) return -99;
                if (err == 1)
                {
                    BGColor = Color.Red;
                    m_GridColors.Add(BGColor);
                    return 1;
                }

                // on charge la reference à partir du barcode
                product = m_GSM.GetProductByReference(refFromBarCode);

                // Cas particulier pour les moules brute et saumure
                if (product != null && todo == ToDo.Out && product.UnauthorizedOutput()) product = null;

                // GALTERIA_9 moves stock on the mother product named in Ref[1] and keeps the child
                // reference for the journal.
                if (product != null && CConfig.ImportCart == CConfig.ImportCartFormat.GALTERIA_9)
                {
                    string mere = product.Ref[1];
                    if (Tools.IsValidString(mere) && product.Reference != mere)
                    {
                        m_ArmorFille = product.Reference;
                        product = m_GSM.GetProductByReference(mere);
                    }
                }
                // récupération du sous stock
                string sst = comboBoxSST.Text;

                // An unknown product or a refused output paints the row red and writes nothing.
                if (product == null) BGColor = Color.Red;
                else
                {
                    // S'il s'agit d'une sortie on met Qty en négatif
                    if (todo == ToDo.Out) Qty = -Qty;

                    if (m_Inventory) MessageBox.Show("Error Inventory 456");

                    // Project and client lookups may ask the user to create a project;
                    // FENVEDEXS_89 skips the project lookup.
                    if (CConfig.Affaire && !(CConfig.Custom == CConfig.OEM.FENVEDEXS_89)) product = GetProjectInformation(product, DGVRowIndex);
                    if (product == null)
                    {
                        m_GSM.Close();
                        return 1;
                    }
                    // DOUBLE_SCAN_20 stores the project in the first extra reference.
                    if (CConfig.Custom == CConfig.OEM.DOUBLE_SCAN_20) product.Ref[0] = product.Project;
                    if (CConfig.Client) product = GetClientInformation(product, DGVRowIndex);

                    // A place typed in the row overrides the product's stored place.
                    if (CConfig.Placement > CConfig.Placements.Standard || CConfig.BatchPlacement)
                    {
                        string sEmplacement = (string)dataGridView1.Rows[DGVRowIndex].Cells[COL_PLACE].Value;
                        if (Tools.IsValidString(sEmplacement))
                        {
                            product.Emplacement = sEmplacement;
                        }
                    }

                    // Serial modes other than 0 and 4 read the serial column; lot mode reads the
                    // place column when the product needs a lot. ManageLot then writes the journal
                    // itself.
                    string serie = null;
                    if (CConfig.NumeroSerie != 0 && CConfig.NumeroSerie != 4)
                        serie = COL_SERIE;
                    else if (CConfig.Lot != CConfig.TypLot.NONE && product.NeedsLot())
                        serie = COL_PLACE;
                    if (serie != null)
                    {
                        bool output = todo == ToDo.Out;
                        err = ManageLot(product, Qty, (string)dataGridView1.Rows[DGVRowIndex].Cells[serie].Value, output);
                        if (err != 0) return -1;
                    }

                    // HELIOS_30 takes the purchase price from the badge column on inputs and keeps
                    // the product's own price on outputs.
                    if (CConfig.Custom == CConfig.OEM.HELIOS_30)
                    {
                        if (todo == ToDo.In)
                        {
                            PUA = Tools.ConvToDecimal2((string)dataGridView1.Rows[DGVRowIndex].Cells[COL_BADGE].Value);
                            product.PUA = PUA;
                        }
                        else PUA = product.PUA;
                    }

                    if (m_Pitchoun != 0)
                    {
                        if (refFromBarCode == m_LastPitchoun) MessageBox.Show("Doublon: " + refFromBarCode);
                        m_LastPitchoun = refFromBarCode;
                        if (Qty > 1 || Qty < -1) MessageBox.Show("Quantité incorrecte: " + refFromBarCode + " pour " + Qty.ToString());
                    }
                    // MIVIVAN_49 sets the property date from the row's date stamp.
                    if (CConfig.CUSTOM(CConfig.OEM.MIVIVAN_49)) product.ProprieteDate = CPeriod.StringToDate(sDateTimeStamp);
                    // LANVENOR_137 clears the eighth extra reference on inputs.
                    if (CConfig.CUSTOM(CConfig.OEM.LANVENOR_137))
                    {
                        if (todo == ToDo.In)
                            product.Ref[7] = "";
                    }

                    // OperationColor applies the quantity to the product; LightBlue means
                    // OperationLogistiqueAlsace has already written the journal, so nothing more
                    // is done for the row.
                    BGColor = OperationColor(product, Qty, todo);
                    if (BGColor == Color.LightBlue)
                        return 0;

                    // Maxi mode 2 lowers the maximum by the quantity received: Maxi 10 with an
                    // input of 4 becomes 6.
                    if (CConfig.Maxi == 2)
                    {
                        if (todo == ToDo.In)
                            m_GSM.UpdateMaxi(product.Id, product.Maxi - Qty);
                    }
                    // EPSM_PROJECT_TO_PLACE_94 stores the project as the product place.
                    if (CConfig.CUSTOM(CConfig.OEM.EPSM_PROJECT_TO_PLACE_94))
                        m_GSM.NonQuery("UPDATE t_produits SET emplacement = '" + SqlText(product.Project) + "' WHERE id = " + product.Id.ToString());
                    // The login is saved here and restored after the journal write, so a badge
                    // from one row does not carry to the next; a visible badge cell becomes the
                    // login meanwhile.
                    string lastLogin = CConfig.LoginUser;
                    if (dataGridView1.Rows[DGVRowIndex].Cells[COL_BADGE].Visible)
                        CConfig.LoginUser = (string)dataGridView1.Rows[DGVRowIndex].Cells[COL_BADGE].Value;

                    // HELIOS_30 and OBLAZA_76 keep the user's own login for the entry.
                    if (CConfig.Custom == CConfig.OEM.HELIOS_30) CConfig.LoginUser = lastLogin;
                    if (CConfig.CUSTOM(CConfig.OEM.OBLAZA_76)) CConfig.LoginUser = lastLogin;
                    // The generic journal entry is written only when ManageLot did not already
                    // write one.
                    if ((CConfig.NumeroSerie == 0 && CConfig.Lot == CConfig.TypLot.NONE) || !product.NeedsLot())
                    {
                        // HELIOS_30 moves the project into the comment on inputs and takes the
                        // client from the project's Prenom on outputs.
                        if (CConfig.Custom == CConfig.OEM.HELIOS_30)
                        {
                            if (todo == ToDo.In)
                            {
                                // mettre en comment
                                product.Comment = product.Project;
                                product.Project = "";
                            }
                            if (todo == ToDo.Out)
                            {
                                CContactGSM cont = m_GSM.GetProjectByName(product.Project);
                                if (cont != null) product.Client = cont.Prenom;
                            }
                            product.PUA = PUA;
                        }
                        // Appends _Web_Nom of the client found by its OPN code.
                        if (m_Pitchoun != 0)
                        {
                            CContactGSM cont = m_GSM.GetClientBySigleOPN(product.Client);
                            if (cont != null) product.Client += "_" + cont.Web + "_" + cont.Nom;
                        }

                        // The row's date stamp is given to the gateway for the journal entry.
                        if (sDateTimeStamp != null) m_GSM.DateLogBook(sDateTimeStamp);
                        if (m_ArmorFille != null) product.Ref[1] = m_ArmorFille;
                        m_ArmorFille = null;

                        string sAction = "";
                        CLot lot = null;
                        string Serial = "";
                        string sDestination = "";
                        string sLogin = "";
                        switch (todo)
                        {
                            case ToDo.Out:
                                if (CConfig.NumeroSerie == 4) product.Emplacement = RowSerial(DGVRowIndex);
                                // BatchLogin 1 records the login on outputs; any nonzero value
                                // records it on inputs, and 2 also takes the supplier from the
                                // project cell.
                                if (CConfig.BatchLogin == 1)
                                    sLogin = lastLogin;
                                sAction = "Sortie";
                                break;
                            case ToDo.Inventory:
                                if (CConfig.Custom == CConfig.OEM.SYLARO_29) sAction = "Sortie";
                                else sAction = "Inv";
                                break;
                            case ToDo.Move:
                                sAction = "Depl";
                                break;
                            default:
                                if (CConfig.BatchLogin != 0)
                                {
                                    if (CConfig.BatchLogin == 2) product.Fournisseur = (string)dataGridView1.Rows[DGVRowIndex].Cells[COL_AFFAIRE].Value;
                                    sLogin = lastLogin;
                                }
                                sAction = "Entree";
                                break;
                        }

                        // Action principale : insertion dans le journal
                        err = m_GSM.InsertLogbook3(sAction, product, Qty, sst, lot, Serial, sDestination, sLogin);

                        // A journal failure is reported but the row still counts as a change.
                        if (err != 0) MessageBox.Show("Erreur à l'écriture du journal\r\n" + m_GSM.ErrorMsg);
                        m_Changes++;

                        // if placement : update quantité si c'est un mouvement avec emplacement
                        if (CConfig.Placement > CConfig.Placements.Standard)
                        {
                            // With placement, movements adjust the place quantity by the signed
                            // Qty; inventory replaces the place quantity, then recomputes the
                            // product total from all its places.
                            switch (todo)
                            {
                                case ToDo.Out:
                                case ToDo.In:
                                case ToDo.Move:
                                    err = m_GSM.UpdatePlacements(product.Reference, product.Emplacement, Qty, null);
                                    if (err != 0) m_GSM.Error();
                                    // BRAROVAN_72 removes the place record of the pallet once it
                                    // moves.
                                    if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
                                    {
                                        CBox box = new CBox();
                                        box = m_GSM.GetBoxByLocation(product.Emplacement, product.Reference);
                                        if (box != null) m_GSM.Delete("t_places", (uint)box.id);
                                        else MessageBox.Show("Impossible de supprimer l'emplacement de la palette " + product.Reference + ", suppression manuelle requise");
                                    }
                                    break;
                                case ToDo.Inventory:
                                    err = m_GSM.ReplaceCreateRemoveBoxQty(product.Reference, product.Emplacement, Qty, true);
                                    // on compléte la quantité dans le product à partir des quantités du placement
                                    err = m_GSM.UpdateProductQtyFromTotalPlaces(product);
                                    break;
                            }
                        }
                    }
                    CConfig.LoginUser = lastLogin;
                    // Composition 2 unloads components on inputs; composition 3 on outputs,
                    // passing -Qty so the amount is positive.
                    if (todo == ToDo.In && CConfig.Composition == 2)
                    {
                        // Décharger automatiquement les composants
                        UC_Compositions compo = new UC_Compositions();
                        compo.CompositionExtract(m_GSM, product.Reference, Qty, true);
                    }
                    if (todo == ToDo.Out && CConfig.Composition == 3)
                    {
                        UC_Compositions compo = new UC_Compositions();
                        compo.CompositionExtract(m_GSM, product.Reference, (-Qty), true);
                    }

                    // on stocke les infos pour le bordereau
                    if (CConfig.Bordereau != 0)
                        if (!radioButtonNoPrint.Checked)
                        {
                            // Printed documents use the signed quantity of this movement.
                            product.Quantite = Qty;
                            m_PrintList.Add(product);
                        }

                    // Cas des palettes/caisses consommées lorsqu'elles sont déchargées
                    if (CConfig.CUSTOM(CConfig.OEM.BRAROVAN_72))
                    {
                        // On la supprime de la base de données
                        err = m_GSM.Delete("t_produits", (uint)product.Id);
                        // BRAROVAN_72 deletes the pallet product after it is unloaded.
                        if (err != 0) MessageBox.Show("Suppréssion de la palette " + product.Reference + " impossible, suppression manuelle requise");
                    }

                }
            }

            m_GridColors.Add(BGColor);
            return err;
        }

        /// <summary>
        /// Saves all rows, through a variant routine or row by row, and returns the last row's
        /// code.
        /// </summary>
        private int InputOutputOperation()
        {
            // Spécifique pour la sortie des composants
            if (CConfig.CompoOutputComposantBatch)
            {
                // Component output mode replaces every other save path.
                OperationCompoOutput();
                return 0;
            }

            switch (CConfig.Custom)
            {
                case CConfig.OEM.TELRETIA_57:
                    OperationEPTP();
                    return 0;
                case CConfig.OEM.IXRITRO_64:
                    CreateAllBarcodeROFA();
                    return 0;
                case CConfig.OEM.ATL_INVEST_121:
                    OperationAtlInvest();
                    return 0;
                case CConfig.OEM.FENDEDOR_125:
                    OperationThirumala();
                    return 0;
            }

            // Row-by-row saving shares one open connection; -99 from a row stops the loop.
            int err = m_GSM.Open();
            m_GSM.Error(err);

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                err = InputOutputSingleOperation(i);
                if (err == -99)
                {
                    break;
                }
            }
            m_GSM.Close();
            dataGridView1.Refresh();
            return err;
        }
        /// <summary>
        /// Handler behind the save button: confirms, then picks the save path for the order mode or
        /// variant.
        /// </summary>
        private void SaveAll()
        {
            TelneRo.BatchTools.KillThread();

            // Bordereau 15 saves without asking.
            if (CConfig.Bordereau != 15)
            {
                bool save = false;
                if (m_AlwaysSave) save = true;
                else save = Local.MyQuestion(this, "Voulez-vous valider tous ces mouvements ?", Local.Text(604));
                if (!save) return;
            }

            // Order modes write orders instead of stock movements.
            if (m_Commande != 0)
            {
                if (m_Commande == 1) CreateOrderFromBatch();
                else if (m_Commande == 2)
                    UpdateCommandeFromBatch();
                else if (m_Commande == 3)
                    FillOrderList();
            }
            else
            {
                // These variants decode lots from the barcode and return before the shared steps,
                // disabling the save button themselves.
                switch (CConfig.Custom)
                {
                    case CConfig.OEM.MINOTERIE_91:
                        SaveEldevo();
                        return;
                    case CConfig.OEM.PAIN_PARTAGE_98:
                        SavePainEtPartage();
                        return;
                }
                if (CConfig.ImportCart == CConfig.ImportCartFormat.BRALELOR17)
                {
                    SaveCartMcDistrib();
                }
                else
                {

                    // Contrôle du sous-stock ou pas
                    if (CConfig.SousStock > 1) 
                    {
                        // With several substocks, an unknown substock name stops the save before
                        // anything is written.
                        int sousStockNum = CConfig.GetSousStockNum1N(comboBoxSST.Text);
                        if (sousStockNum == 0) 
                        { 
                            MessageBox.Show("Sous stock inconnu: " + comboBoxSST.Text); 
                            return; 
                        }
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    // Colours from a previous save are dropped so the new ones start at row 0.
                    m_GridColors.Clear();

                    if (m_Inventory) InputOutputInventory();
                    else {
                        // FENVEDEX21 cart rows are saved by SaveCartFenvedexs, which ends the
                        // save.
                        if (CConfig.ImportCart == CConfig.ImportCartFormat.FENVEDEX21)
                        {
                            SaveCartFenvedexs();
                            return;
                        }

                        // EVRAVIA_109 asks before saving when CheckErrorEVRAVIA reports errors and
                        // stops when CheckMoveEVRAVIA reports move errors.
                        if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
                        {
                            if (Specifique_EVRAVIA.CheckErrorEVRAVIA(dataGridView1))
                            {
                                string questError = "Il y a des erreurs dans le déchargement êtes-vous sûr de vouloir continuer ?";
                                questError += "\r\n";
                                questError += "Vous ne pourrez pas modifier les erreurs après avoir validé";
                                if (!Local.MyQuestion(this, questError, false))
                                    return;
                            }
                            if (Specifique_EVRAVIA.CheckMoveEVRAVIA(dataGridView1))
                            {
                                string message = "Il y a des erreurs dans les déplacements de produits !";
                                MessageBox.Show(message);
                                return;
                            }
                        }
                        // The project check may fill empty cells or stop the save.
                        if (CConfig.Affaire && !(CConfig.Custom == CConfig.OEM.TELRETIA_57))
                        {
                            if (!ProjectsOK())
                                return;
                        }
                        // HELIOS_61 chooses attribution or end of mission; the choice also decides
                        // between BS1 and BS2 when printing.
                        if (CConfig.Custom == CConfig.OEM.HELIOS_61)
                        {
                            bool answr = Local.MyQuestion(this, "Attribution (OUI)\r\nNON: Retourner en fin de mission", false);
                            LibGSM.SetLocationCustom(!answr);
                        }
                        InputOutputOperation();
                    }

                    // Boutons cachés
                    dataGridView1.ClearSelection();
                    // Disabling the save button keeps the same rows from being saved twice.
                    buttonSave.Enabled = false;
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Reads a file-based reader: copies its file from the transfer folder, or a CSV the user
        /// picks, into BATCH_FILE and parses it. Returns 1 when the folder, file or dialog fails.
        /// </summary>
        private int ReadH32(string Params)
        {
            int err = 1;
            TelneRo.BatchTools.InitCom("H32");
            GetParams(Params);
            if (Directory.Exists(m_DataFilePath))
            {
                TelneRo.BatchTools.m_RECEIVE_FILE = m_DataFilePath + "\\H32.txt";
                // Only the BATCH_MULTI_01 section name contains MULTI, so VELLARIX reads ask for a
                // file while H32 reads use H32.txt.
                if (Params.Contains("MULTI"))
                {
                    openFileDialog1.Filter = "Inventaire *.csv|*.csv|Tous *.*|*.*";
                    DialogResult dia = openFileDialog1.ShowDialog();
                    if (dia != DialogResult.OK) return 1;
                    TelneRo.BatchTools.m_RECEIVE_FILE = openFileDialog1.FileName;
                }

                if (File.Exists(TelneRo.BatchTools.m_RECEIVE_FILE))
                {
                    File.Copy(TelneRo.BatchTools.m_RECEIVE_FILE, BATCH_FILE, true);
                    err = LoadDataToDGV2(CConfig.Devices.H32);
                    // delete file only when upload with no errors
                    if (err == 0 && checkBoxClear.Checked)
                    {
                        // The source is deleted only after a clean parse with Effacer ticked; a
                        // failed delete is ignored.
                        try
                        {
                            File.Delete(TelneRo.BatchTools.m_RECEIVE_FILE);
                        }
                        catch { }
                    }
                    if (m_CurrentDevice == CConfig.Devices.OPN2001) Opticon.csp2.ClearData();
                }
                else
                    MessageBox.Show("Aucun fichier " + TelneRo.BatchTools.m_RECEIVE_FILE);
            }
            else
                MessageBox.Show("Aucun dossier de transfert " + m_DataFilePath);

            return err;
        }

        /// <summary>
        /// Opens a serial reader and starts its background read; returns the code of OpenAndTest, 0
        /// when the port opened.
        /// </summary>
        private int ReadFendatra(string Params)
        {
            // A port found by USB detection wins over the configured one.
            if (MyUSB.m_PortName == null) GetParams(Params);
            else m_PortName = MyUSB.m_PortName;

            // Each port writes to its own temporary file in TEMP.
            string sTempFile = "TEMP\\" + FendatraFile.GetTempName(m_PortName) + ".txt";
            TelneRo.BatchTools.SetFileName(sTempFile);
            int err = TelneRo.BatchTools.OpenAndTest(m_PortName);
            if (err == 0)
            {
                // The thread fills the file; timer1_Tick polls until it finishes, then parses.
                TelneRo.BatchTools.StartThreadRead();
                timer1.Start(); // pour faire le data grid une fois que tout est fini
            }

            return err;
        }

        /// <summary>
        /// Ends the read thread and the polling timer and restores the read button.
        /// </summary>
        private void ReadStop()
        {
            TelneRo.BatchTools.KillThread();
            Cursor.Current = Cursors.Default;
            buttonRead.Text = Local.Text("Lecture", 413);
            buttonRead.BackColor = buttonSave.BackColor;
            m_Reading = false;
            buttonRead.ForeColor = ForeColor;
            timer1.Stop();
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Every message is offered to USB detection first; each flag is reset after use, so
            // the title changes once per event.
            MyUSB.WndProc(ref m);
            // Pour affichage COM
            if (MyUSB.m_ConnectReadEvent)
            {
                MyUSB.m_ConnectReadEvent = false;
                Text = MyUSB.m_PortName + m_TextConnected;
            }
            if (MyUSB.m_DisConnectEvent)
            {
                MyUSB.m_DisConnectEvent = false;
                Text = m_TextDisConnected;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Loads one reader section into the form's port, folder, trace, beep and conversion
        /// settings.
        /// </summary>
        private void GetParams(string Section)
        {
            m_PortName = CConfig.GetValue(Section, "ComPort", "COM3");
            m_PortName = m_PortName.ToUpper();
            m_KeepFile = CConfig.GetBoolValue(Section, "FICHIER");
            if (!m_Trace) m_Trace = CConfig.GetBoolValue(Section, "TRACE");
            // Creates the transfer folder when missing; a failure only shows a message.
            m_DataFilePath = CConfig.GetValue(Section, "PATH", "C:\\FENDATRA");
            try
            {
                if (!Directory.Exists(m_DataFilePath)) Directory.CreateDirectory(m_DataFilePath);
            }
            catch
            {
                Local.MsgBox("Impossible de créer " + m_DataFilePath, "Cannot create directory " + m_DataFilePath);
            }
            m_Beep = CConfig.GetBoolValue(Section, "BEEP", 1);
            TelneRo.BatchTools.SetTrace(m_Trace, m_Beep);

            // CONVERT from this section is used only while no conversion is set.
            if (m_Convert == 0) m_Convert = CConfig.GetIntValue(Section, "CONVERT");

            if (m_Trace)
            {
                string s = "Paramètres:\r\n";
                s += "Port de communication: " + m_PortName + "\r\n";
                if (m_Convert != 0) s += "Conversion des EAN: " + m_Convert.ToString() + "\r\n";
                s += "Conservation des fichiers: " + m_KeepFile.ToString() + "\r\n";
                s += "Dossier de transfert WinCE: " + m_DataFilePath + "\r\n";
                MessageBox.Show(s);
            }

            if (!Local.IsFrench())
            {
                m_TextConnected = " Connected";
                m_TextDisConnected = " Disconnected";
            }
        }

        /// <summary>
        /// Reads the OPN2001 reader into BATCH_FILE and parses it; the reader's memory is cleared
        /// only after a clean parse with Effacer ticked.
        /// </summary>
        private int ReadStart2001()
        {
            CBatch2001 g = new CBatch2001();
            if (m_Trace) MessageBox.Show("ReadStart2001 COMPORT: " + m_PortName);
            int err = g.Read(BATCH_FILE, m_PortName);
            if (err == 0)
            {
                if (File.Exists(BATCH_FILE)) err = LoadDataToDGV2(CConfig.Devices.OPN2001);
                if (err == 0 && checkBoxClear.Checked)
                    Opticon.csp2.ClearData();
            }
            return err;
        }

        /// <summary>
        /// Connects to the reader in m_CurrentDevice. Returns 0 on success, 99 for Android, which
        /// has no link to open, and nonzero for failures or unhandled kinds.
        /// </summary>
        private int OpenDevice()
        {
            int err = 1;
            switch (m_CurrentDevice)
            {
                // The OPN reader clears the grid before reading.
                case CConfig.Devices.OPN2001:
                    dataGridView1.Rows.Clear();
                    GetParams("BATCH_OPN2001_01");
                    err = ReadStart2001();
                    break;

                case CConfig.Devices.VELLARIX:
                    err = ReadH32("BATCH_MULTI_01");
                    break;

                case CConfig.Devices.H32:
                    err = ReadH32("BATCH_H32_01");
                    break;

                // OPH readers try the three sections in order until one opens; each OPH entry in
                // m_Devices repeats these tries.
                case CConfig.Devices.OPH2015:
                    // OnePOP OPH 2015 
                    err = ReadFendatra("BATCH_OPH_01");
                    if (err != 0) err = ReadFendatra("BATCH_OPH_02");
                    if (err != 0) err = ReadFendatra("BATCH_OPH_03");
                    if (err == 0)
                    {
                        buttonRead.Text = Local.Text("Arrêter", 410);
                        buttonRead.ForeColor = Color.Red;
                        buttonRead.BackColor = Color.Lime;
                        // m_Reading flips on each successful OPH open.
                        m_Reading = !m_Reading;
                    }
                    break;

                case CConfig.Devices.ANDROID_11:
                    err = 99;
                    break;

                default:
                    MessageBox.Show("GSM ne gère pas le batch " + m_CurrentDevice.ToString());
                    break;
            }
            if (err == 0)
            {
                // The title shows the port only when BatchTools reports one.
                string cport = TelneRo.BatchTools.GetPortName(); // pour OTG -> USB
                if (cport != "")
                {
                    Text = cport + Local.Text(" connecté", " connected");
                    return 0;
                }
            }
            return err;
        }
        /// <summary>
        /// Tries readers in configuration order; the first to open wins. Returns 1 when none opens,
        /// which includes Android since OpenDevice returns 99 for it.
        /// </summary>
        private int ReadStart()
        {
            int res = 0;

            foreach (var Device in m_Devices)
            {
                m_CurrentDevice = Device;
                res = OpenDevice();
                if (res == 0) return 0;
            }
            return 1;
        }

        /// <summary>
        /// Each document choice is persisted in its own file so InitRadioButtons can restore it.
        /// </summary>
        private void radioButtonNoPrint_CheckedChanged(object sender, EventArgs e)
        {
            Persistant2.SetBool("CheckBoxBatch_NP.txt", radioButtonNoPrint.Checked);
        }

        private void radioButtonDelivery_CheckedChanged(object sender, EventArgs e)
        {
            Persistant2.SetBool("CheckBoxBatch_BS.txt", radioButtonDelivery.Checked);
        }

        private void radioButtonReception_CheckedChanged(object sender, EventArgs e)
        {
            Persistant2.SetBool("CheckBoxBatch_BE.txt", radioButtonReception.Checked);
        }

        private void radioButtonProFormat_CheckedChanged(object sender, EventArgs e)
        {
            Persistant2.SetBool("CheckBoxBatch_PF.txt", radioButtonProFormat.Checked);
        }

        private void radioButtonBill_CheckedChanged(object sender, EventArgs e)
        {
            Persistant2.SetBool("CheckBoxBatch_FA.txt", radioButtonBill.Checked);
        }

        /// <summary>
        /// Shows the document choices unless Bordereau is 0 or 52, and restores the last choice.
        /// </summary>
        private void InitRadioButtons()
        {
            bool b = (CConfig.Bordereau != 0 && CConfig.Bordereau != 52);

            radioButtonNoPrint.Visible = b;
            radioButtonDelivery.Visible = b;
            radioButtonReception.Visible = b;
            radioButtonProFormat.Visible = b;
            radioButtonBill.Visible = b;

            // No print is the default before restoring.
            radioButtonNoPrint.Checked = true;

            // Bordereau 52 always prints delivery documents while the choices stay hidden.
            if (CConfig.Bordereau != 0)
            {
                if (CConfig.Bordereau == 52)
                    radioButtonDelivery.Checked = true;
                else
                {
                    // The buttons form one group, so restoring a true value checks that button and
                    // clears the others; if every file holds false, none stays checked and
                    // PrintDocument prints a delivery document. The CheckedChanged handlers
                    // rewrite the files while restoring.
                    radioButtonNoPrint.Checked = Persistant2.GetBool("CheckBoxBatch_NP.txt");
                    radioButtonDelivery.Checked = Persistant2.GetBool("CheckBoxBatch_BS.txt");
                    radioButtonReception.Checked = Persistant2.GetBool("CheckBoxBatch_BE.txt");
                    radioButtonProFormat.Checked = Persistant2.GetBool("CheckBoxBatch_PF.txt");
                    radioButtonBill.Checked = Persistant2.GetBool("CheckBoxBatch_FA.txt");
                }
            }
        }

        /// <summary>
        /// Closes the form after warning about unsaved rows, saving column widths and printing the
        /// collected documents.
        /// </summary>
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            // Order mode 3 closes at once so the caller can read m_Order.
            if (m_Commande == 3)
            {
                Close();
                return;
            }

            // Date-stamped data counts as unsaved while the save button is enabled; other data
            // counts as unsaved while nothing was changed.
            bool close = false;
            if (m_TimeStamp)
            {
                if (buttonSave.Enabled) close = true;
            }
            else
            {
                if (m_Changes == 0) close = true;
            }

            if (close)
            {
                // More than one row means real data besides the empty new row.
                if (dataGridView1.Rows.Count > 1)
                {
                    bool q;
                    if (!Local.French()) q = Local.MyQuestion(this, "No data saved. Continue ? ", false);
                    else q = Local.MyQuestion(this, "Aucune donnée enregistrée. Continuer ? ", false);
                    if (!q) return;
                }
            }

            FendatraGrid.SaveColWidth3(dataGridView1, "batch");
            if (!radioButtonNoPrint.Checked)
            {
                int err = 0;
                int i = 0;

                // On scan les infos stockées dans le tableau pour lancer le bon de commande correspondant
                string oldClient = null;
                string oldProject = null;
                // m_PrintList is printed in runs: when client or project changes, the previous run
                // is printed. Clients A, A, B print A at the third item and B after the loop; a
                // print error stops the rest.
                foreach (CProduct P in m_PrintList)
                {
                    if (m_PrintList[i].Client != oldClient || m_PrintList[i].Project != oldProject)
                        if (oldProject != null && oldClient != null)
                        {
                            err = PrintDocument(oldClient, oldProject);
                            if (err != 0) break;
                        }
                    oldClient = m_PrintList[i].Client;
                    oldProject = m_PrintList[i].Project;
                    i++;
                }
                if (err == 0)
                {
                    // MELLALOR variants pass the project's Sigle and the comment to the printer.
                    if (CConfig.Custom == CConfig.OEM.MELLALOR_53 || CConfig.Custom == CConfig.OEM.MELLALOR_DROGUERIE_105)
                    {
                        if (comboBoxProject.Text != "")
                        {
                            m_GSM.Open();
                            CContactGSM c = m_GSM.GetProjectByCompany(comboBoxProject.Text);
                            if (c != null)
                            {
                                ExpeRecepPrintClass.m_Ref = c.Sigle;
                            }
                            ExpeRecepPrintClass.m_DINUM = textBoxComment.Text;
                            m_GSM.Close();
                        }
                    }
                    // The last run is printed only if something was saved.
                    if (m_Changes != 0) err = PrintDocument(oldClient, oldProject);
                    // ALSACE_LOGISTIQUE_102 deletes the products collected while saving, after
                    // printing.
                    if (CConfig.CUSTOM(CConfig.OEM.ALSACE_LOGISTIQUE_102)) AlsaceLogisticCleaner();
                }
            }
            Close();
        }
        /// <summary>
        /// Polls the serial read; when it has finished, parses the received file and offers to
        /// clear the reader.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!TelneRo.BatchTools.Done()) return;

            // Overwrites BATCH_FILE with the received data before parsing.
            File.Copy(TelneRo.BatchTools.m_RECEIVE_FILE, BATCH_FILE, true);
            int err = LoadDataToDGV2(CConfig.Devices.None);
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                AnalyseDGVEvravia();
                ColorStatutPlaceEVRAVIA();
            }

            // Clearing needs a clean parse and Effacer ticked; m_AlwaysClear skips the question,
            // and NoDeleteAfterDecharge leaves the data unless m_AlwaysClear is set.
            if (err == 0 && checkBoxClear.Checked)
            {
                bool q = false;
                if (m_AlwaysClear) q = true;
                else
                {
                    if (!CConfig.NoDeleteAfterDecharge)
                        q = Local.MyQuestion(this, "Supprimer les données du lecteur", "Delete reader's data");
                }
                if (q)
                {
                    // The port is reopened just to clear the reader.
                    TelneRo.BatchTools.OpenCom();
                    TelneRo.BatchTools.ClearData();
                    TelneRo.BatchTools.Close();
                }
            }
            // ReadStop also stops this timer, so parsing runs once per read.
            ReadStop();
        }

        /// <summary>
        /// Prints one document for a client and project from the grid, its type chosen by the radio
        /// buttons; returns 0 when printing is off.
        /// </summary>
        private int PrintDocument(string Client, string Project)
        {
            if (CConfig.Bordereau == 0) return 0;
            else if (radioButtonNoPrint.Checked) return 0;

            // A delivery document is the default; the checks below override it.
            ExpeRecepPrintClass expe_recep = new ExpeRecepPrintClass();
            ExpeRecepPrintClass.TypeIO type = ExpeRecepPrintClass.TypeIO.Expe;
            ExpeRecepPrintClass.TypeDoc doc = ExpeRecepPrintClass.TypeDoc.BonLivr;
            string sdoc = "BS";

            if (radioButtonReception.Checked)
            {
                type = ExpeRecepPrintClass.TypeIO.Recep;
                doc = ExpeRecepPrintClass.TypeDoc.BonRecep;
                sdoc = "BE";
            }
            if (radioButtonProFormat.Checked)
            {
                type = ExpeRecepPrintClass.TypeIO.Expe;
                doc = ExpeRecepPrintClass.TypeDoc.ProFormat;
                sdoc = "PF";
            }
            if (radioButtonDelivery.Checked)
            {
                type = ExpeRecepPrintClass.TypeIO.Expe;
                doc = ExpeRecepPrintClass.TypeDoc.BonLivr;
                sdoc = "BS";
                // HELIOS_61 picks BS1 or BS2 from the location choice made in SaveAll.
                if (CConfig.Custom == CConfig.OEM.HELIOS_61)
                {
                    bool opt = LibGSM.m_LocationCustom;
                    if (opt) sdoc = "BS1";
                    else sdoc = "BS2";
                }
            }
            if (radioButtonBill.Checked)
            {
                type = ExpeRecepPrintClass.TypeIO.Expe;
                doc = ExpeRecepPrintClass.TypeDoc.Facture;
                sdoc = "FA";
            }
            expe_recep.m_Type = doc;
            expe_recep.Init(m_GSM, type, Client, "Supplier", Project, dataGridView1, "textBox", textBoxComment.Text, comboBoxProject.Text, "");

            // The template name follows the document code, such as BS.xls.
            string DocPath = sdoc + ".xls";
            string result = F_ExpeRecep.PrepareExcel(sdoc, out var tempFolder, ".xls");
            expe_recep.m_ThisProjectOnly = Project;
            int err = 1;
            err = expe_recep.Execute(DocPath, result, tempFolder);
            if (err == 0) Persistant.Add(ExpeRecepPrintClass.m_CounterFile);
            return err;
        }


        /// <summary>
        /// Deletes places, then products, for the ids collected while saving; it runs from Quit
        /// after printing, so printed documents still find those products.
        /// </summary>
        private void AlsaceLogisticCleaner()
        {
            m_GSM.Open();
            foreach (int c in m_LstIdToDelete)
            {
                CProduct prod = m_GSM.GetProductById(c);
                string sql = "DELETE FROM t_places WHERE reference = '" + SqlText(prod.Reference) + "'";
                string sql2 = "DELETE FROM t_produits WHERE ID = " + prod.Id.ToString();
                m_GSM.NonQuery(sql);
                m_GSM.NonQuery(sql2);
            }
            m_GSM.Close();
        }

        /// <summary>
        /// Handles ALSACE_LOGISTIQUE_102 outputs, where Unit holds a parcel count. Returns Red on
        /// failure, LightBlue after parcels because the journal is already written, and Lime after
        /// a pallet or a zero quantity.
        /// </summary>
        private Color OperationLogistiqueAlsace(CProduct Prod, decimal Nb)
        {
            Color retValR = Color.Red;
            Color retValL = Color.Lime;
            Color retValB = Color.LightBlue;
            // Removing the sign from the text gives the absolute quantity.
            string sNB = Nb.ToString();
            sNB = sNB.Replace("-", "");
            decimal comp = Tools.ConvToDecimal3(sNB);
            int err = 0;
            // More than one means parcels taken from the pallet: Unit "10" with Nb -3 leaves 7;
            // reaching 0 schedules the product for deletion.
            if (comp > 1)
            {
                Prod.Comment = "Colis";
                decimal unite = Tools.ConvToDecimal3(Prod.Unit);
                unite -= comp;

                if (unite == 0)
                {
                    // Supprimer le produit
                    m_LstIdToDelete.Add(Prod.Id);
                }
                else
                {
                    // On met à jour le nb de colis dans la ref d'origine.
                    Prod.Unit = unite.ToString();
                    string sql = "UPDATE t_produits SET Unite = '" + Prod.Unit + "' WHERE ID = " + Prod.Id.ToString();
                    err = m_GSM.NonQuery(sql);
                    if (err != 0) return retValR;
                }

                // On met à jour la quantité du produit
                err = m_GSM.InsertLogbook("Sortie", Prod, Nb);

                if (err != 0) return retValR;
                else return retValB;
            }
            else if (comp == 1)
            {
                // C'est une palette
                Prod.Comment = "Palette";
                // Exactly one means the whole pallet leaves: stock is set to 0, the journal
                // written, and the product scheduled for deletion.
                Prod.Quantite = 0;

                err = m_GSM.UpdateProduct(Prod);
                if (err != 0) return retValR;

                err = m_GSM.InsertLogbook("Sortie", Prod, Nb);
                if (err != 0) return retValR;

                // suppression du produit palette
                m_LstIdToDelete.Add(Prod.Id);
                return retValL;
            }
            else return retValL;
        }

        /// <summary>
        /// Applies a signed quantity to a product and writes it back, with FIFO pricing, substock
        /// and variant rules; the returned colour paints the row.
        /// </summary>
        private Color OperationColor(CProduct Prod, decimal Nb, ToDo Direction)
        {
            // Color de BG
            Color retVal = Color.Lime;

            if (CConfig.CUSTOM(CConfig.OEM.ALSACE_LOGISTIQUE_102))
            {
                retVal = OperationLogistiqueAlsace(Prod, Nb);
                return retVal;
            }

            // VIAPROD tracks volume: PTA grows by Nb/1000, Quantite counts movements, and PUA
            // becomes their average; from zero, Nb 500 gives PTA 0.5, Quantite 1, PUA 0.5.
            if (CConfig.Custom == CConfig.OEM.VIAPROD)
            {
                // Classement ABC => Quantité journalière ou hebdo par produit
                Prod.PTA += Nb / 1000;
                if (Nb > 0) Prod.Quantite++; else Prod.Quantite--;
                if (Prod.Quantite != 0) Prod.PUA = Prod.PTA / Prod.Quantite;
            }
            else
            {
                // Inventory sets an absolute quantity and paints Azure; other movements add Nb. A
                // negative result turns the row Orange.
                if (Direction == ToDo.Inventory)
                {
                    Prod.Quantite = Nb;
                    retVal = Color.Azure;
                }
                else Prod.Quantite = Prod.Quantite + Nb;
                if (Prod.Quantite < 0) retVal = Color.Orange;
                // With FIFO, outputs take their unit price from the FIFO layers for -Nb units and
                // inputs store a layer at the current price.
                if (CConfig.Fifo == CConfig.Fifos.FIFO_N1)
                {
                    if (Direction == ToDo.Out)
                    {
                        // on sort du produit par FIFO
                        decimal puaVal = Prod.PUA;
                        puaVal = m_GSM.FifoRead(Prod.Reference, -Nb);
                        Prod.PUA = puaVal;
                        // Nouveau calcul de PTA PTV
                        Prod.UpdateTotalPrices(Nb);
                        if (CConfig.Fifo == CConfig.Fifos.FIFO_N1) Prod.PUA = puaVal;
                    }
                    if (Direction == ToDo.In)
                    {
                        // on entre du produit avec le stockage du PUA pour FIFO
                        m_GSM.FifoWrite(Prod.Reference, Nb, Prod.PUA);
                        Prod.UpdateTotalPrices(Nb);
                    }
                }
                else Prod.UpdateTotalPrices(Nb);
            }

            // SYLARO_29 offers to delete a product whose stock reaches 0, or deletes it without
            // asking when ClearEmpty is set, then checks that it is gone.
            if (CConfig.Custom == CConfig.OEM.SYLARO_29)
            {
                if (Prod.Quantite == 0)
                {
                    bool b = true;
                    if (!CConfig.ClearEmpty)
                    {
                        string message = "No more " + Prod.Famille + " " + Prod.Reference + " " + Prod.Ref[0];
                        b = Local.MyQuestion(this, message + "\r\nDo we clear product definition?", false);
                    }
                    if (b)
                    {
                        int err2 = m_GSM.Delete("t_produits", (uint)Prod.Id);

                        if (err2 != 0) MessageBox.Show("Cannot delete " + Prod.Reference);
                        CProduct P = m_GSM.GetProductById(Prod.Id);
                        if (P != null)
                            MessageBox.Show("Product cannot be deleted. Please contact 555 01 02 03");

                    }
                }
            }
            m_GSM.UpdateProduct(Prod);

            // The substock box selects which substock is incremented: the name gives a 1-based
            // number and the increment uses number minus one; an unknown name falls back to the
            // first substock.
            if (CConfig.SousStock != 0)
            {
                // Récupération du sous stock
                int sousStockNum = CConfig.GetSousStockNum1N(comboBoxSST.Text);
                if (sousStockNum == 0)
                {
                    MessageBox.Show("Sous stock inconnu: " + comboBoxSST.Text);
                    sousStockNum = 1;
                }
                // Incrémenter le sous-stock
                int err = m_GSM.IncrementSST0N(Prod.Id, sousStockNum - 1, Nb);
                if (err != 0) m_GSM.Error();
            }

            Prod.Comment = textBoxComment.Text;

            // DRAREDOR_100 runs an extra product update after the movement.
            if (CConfig.CUSTOM(CConfig.OEM.DRAREDOR_100))
            {
                int err = m_GSM.SpecialProductUpdateCozip(Prod.Reference);
                if (err != 0) m_GSM.Error();
            }

            return retVal;
        }

        /// <summary>
        /// Turns a barcode into a product reference, running ManageBarCode for unknown codes. err
        /// receives its result: -1 returns null, 2 or 3 take the new code as reference, 0 or 1
        /// leave the result null.
        /// </summary>
        private string GetOrCreateReferenceFromBC(string BarCode, int row, ref int err)
        {
            if (CConfig.Custom == CConfig.OEM.OBRITIA_69)
                BarCode = BarcodeAtlasCopco(BarCode);

            string sRef = GetReferenceFromBC(BarCode);

            if (sRef == null)
            {
                err = ManageBarCode(ref BarCode);
                if (err == -1) return null;
                if (err > 1)
                {
                    // substitution paramétrable des EAN 13 chiffres
                    dataGridView1.Rows[row].Cells[COL_REF].Value = BarCode;
                    // VERGER_6 writes the customer built by ManageBarCode into the client cell.
                    if (CConfig.CreateBarcode == CConfig.CreateBC.VERGER_6)
                        dataGridView1.Rows[row].Cells[COL_CLIENT].Value = m_ClientVerger;
                    sRef = BarCode;
                }

            }
            else
            {
                // The grid shows the resolved reference, except for BELNOLIA_CAR_43, which keeps
                // the scanned code.
                if (CConfig.Custom != CConfig.OEM.BELNOLIA_CAR_43)
                {
                    if (sRef != BarCode)
                    {
                        dataGridView1.Rows[row].Cells[COL_REF].Value = sRef;
                    }
                }
            }

            return sRef;
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Before any save the list is empty and the grid keeps its default colours.
            if (m_GridColors.Count == 0) return;   // préchaufage
            int i = e.RowIndex;
            if (i < 0) return;
            // Rows beyond the list keep their colour; negative indexes are header cells.
            if (i < m_GridColors.Count)
                e.CellStyle.BackColor = m_GridColors[i];
        }

        /// <summary>
        /// Finds a product by the barcode minus its last character and renames it to the full
        /// barcode: "12345X" finds 12345 and renames it 12345X. Returns null when not found.
        /// </summary>
        private CProduct UpdateOrano(string barcode)
        {
            string reference = barcode.Substring(0, barcode.Length - 1);
            CProduct product = m_GSM.GetProductByReference(reference);
            if (product == null) return null;

            product.Reference = barcode;
            m_GSM.UpdateProduct(product);
            return product;
        }
        /// <summary>
        /// Looks a barcode up by main reference, then the variant's fallbacks; returns the main
        /// reference, or null when nothing matches.
        /// </summary>
        private string GetReferenceFromBC(string BC)
        {
            CProduct P = null;

            // SPECIFIQUES
            // ATLASCOPCO: code à 13 chiffre (Il y a des P devant)
            if (CConfig.Custom == CConfig.OEM.OBRITIA_69)
                BC = BarcodeAtlasCopco(BC);
            // BELNOLIA_CAR_43 also tries the second to fourth references.
            if (CConfig.Custom == CConfig.OEM.BELNOLIA_CAR_43)
            {
                P = m_GSM.GetProductByReference(BC);
                if (P == null) P = m_GSM.GetProductByRef2(BC);
                if (P == null) P = m_GSM.GetProductByRef3(BC);
                if (P == null) P = m_GSM.GetProductByRef4(BC);
            }
            else P = m_GSM.GetProductByReference(BC);

            if (P == null)
            {
                // Optimisation spécifique à 2 références pour faire simple
                for (int i = 0; i < CConfig.MultipleSuppliers; i++)
                {
                    // With several suppliers, supplier references are tried at even indexes 0, 2,
                    // 4 up to twice the supplier count.
                    P = m_GSM.GetProductByReff(i * 2, BC);
                    if (P != null) break;
                }

                if (P == null && CConfig.Ref1_Ref2) P = m_GSM.GetProductByRef2(BC);
                if (P == null && CConfig.Ref12345) P = m_GSM.GetProductByRef2345(BC);
            }
            if (P != null) return P.Reference;
            else return null;
        }

        /// <summary>
        /// Deals with an unknown barcode. Returns -1 when the user stops, 3 after creating a
        /// product, 2 after manual assignment rewrote Ref, 0 when the user declines creation, and 1
        /// when creation is declined with several suppliers.
        /// </summary>
        private int ManageBarCode(ref string Ref)
        {
            int err = 0;

            // Les codes barres ne sont pas lues jusqu'au bout on sort au bout de x erreurs que l'on annonce si on veut continuer
            m_BarCodeErrors++;
            // Every fifth unknown barcode, 5, 10, 15, asks whether to continue; XX_7 never asks.
            if (m_BarCodeErrors % 5 == 0)
                if (CConfig.CreateBarcode != CConfig.CreateBC.XX_7)
                {
                    bool continu = Local.MyQuestion(this, "Voulez-vous continuer la vérification ?", false);
                    if (!continu) return -1;
                }

            FendatraMessageForm MyMsg = new FendatraMessageForm();
            int state = 0;

            if (CConfig.MultipleSuppliers != 0)
            {

                bool answer = Local.MyQuestion(this, "Créer un nouveau produit", false);
                if (answer) state = 3; else state = 0;
            }
            else
            {
                // Permettre de tout creer lors de l'import.
                if (CConfig.CreateBarcode == CConfig.CreateBC.VERGER_6 || CConfig.CreateBarcode == CConfig.CreateBC.PORTO_4)
                {
                    // VERGER_6 and PORTO_4 create every unknown code and restart the counter, so
                    // they never ask to continue.
                    state = 3;
                    m_BarCodeErrors = 0;
                }
                else
                {
                    if (CConfig.Bordereau == 15) state = 3;
                    else
                    {
                        if (CConfig.CreateBarcode == CConfig.CreateBC.XX_7)
                            state = 3;
                        else
                        {
                            string quest1 = Local.Text("Code-barres inconnu", 607);
                            string quest2 = Local.Text("Créer la référence", 608);
                            bool answer = Local.MyQuestion(this, quest1 + ":" + Ref + "\r\n" + quest2, false);
                            if (answer) state = 3; else state = 1;
                        }
                    }
                }
            }

            if (state == 3)
            {
                CProduct P = new CProduct();
                // The new product's extra references all hold the barcode, and family, subfamily
                // and designation get the localized new label.
                P.Reference = Ref;
                // On complete tous les champs avec le code-barres
                for (int i = 0; i < CConfig.Option; i++)
                    P.Ref[i] = Ref;

                string n = Local.Text("Nouveau", 33);
                P.Famille = n;
                if (CConfig.CreateBarcode == CConfig.CreateBC.VERGER_6)
                {
                    int l = P.Reference.Length;
                    if (l > 2)
                    {
                        // VERGER_6 uses the first two characters as family and customer code; an
                        // unknown code still builds the customer text, from empty fields, giving
                        // "__".
                        string sigle = P.Reference.Substring(0, 2);
                        P.Famille = sigle;
                        CContactGSM cont = m_GSM.GetCustomerBySigle(sigle);
                        if (cont == null) cont = new CContactGSM() { Sigle = sigle };
                        m_ClientVerger = cont.Societe + "_" + cont.Nom + "_" + cont.Prenom;
                    }
                }
                if (CConfig.CUSTOM(CConfig.OEM.PAIN_PARTAGE_98))
                {
                    if (P.Reference.Contains("9342415"))
                    {
                        P.Famille = "FARINE";
                        P.Ref[0] = "BIOLOC65";
                    }
                }

                P.SousFamille = n;
                P.Designation = n;
                P.SousFamille = n;

                // A designation shown in the grid replaces the default name unless it is the
                // not-found placeholder.
                if (m_ManualDesignation != "???") P.Designation = m_ManualDesignation;

                // PORTO_4 asks the user for a description and a price.
                if (CConfig.CreateBarcode == CConfig.CreateBC.PORTO_4)
                {
                    FendatraMessageForm MyMsgP = new FendatraMessageForm();
                    MyMsgP.SetTitle("Nouveau produit");
                    string s = "Description";
                    string v = "Prix";
                    MyMsgP.GetString(ref s, "", ref v, "");
                    P.Designation = s;
                    P.PUA = Tools.ConvToDecimal(v);
                }


                err = m_GSM.InsertProduct(P);
                if (err != 0) m_GSM.Error();

                return 3;

            }
            else if (state == 2)
            {
                // Manual assignment lets the user link the barcode to a product and returns its
                // reference through Ref.
                F_ProductModif2 MyAssign = new F_ProductModif2();
                MyAssign.SetCreate(false);
                MyAssign.Set(m_GSM, -1);
                MyAssign.SetBarCode(Ref);
                MyAssign.ShowDialog();
                Ref = MyAssign.GetReference();
                return 2;
            }
            else if (state == 1) return 0;
            else return 1;
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            ButtonRead();
        }

        private void buttonValidPlace_Click(object sender, EventArgs e)
        {
            // Applies the chosen place to every row after confirmation; an empty choice is
            // refused.
            m_Place = comboBoxPlace.Text;
            if (!Tools.IsValidString(m_Place))
            {
                MessageBox.Show("Veuillez selectionner un emplacement valide");
                return;
            }
            bool atribu = Local.MyQuestion(new Form(), "Voulez-vous appliquer cet emplacement à tous les mouvements ci-dessous ?", false); 
            if (!atribu)
            {
                return;
            }
            ReplaceAllMouvementsPlaces();
        }

        protected void ReplaceAllMouvementsPlaces()
        {

            if (dataGridView1.RowCount < 1)
            {
                return;
            }

            // The last row is the empty new row, so it is left out; this needs the place column to
            // exist.
            for (var i = 0; i < dataGridView1.RowCount - 1; i++) {
                dataGridView1.Rows[i].Cells[COL_PLACE].Value = m_Place;
            }
        }

        private string AutoCreateProject()
        {
            m_GSM.Open();
            // The next project is derived by GetMaxNumFromLogbook from the journal's project
            // column.
            string project = m_GSM.GetMaxNumFromLogbook(COL_AFFAIRE);
            m_GSM.Close();
            return project;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // When only one direction button is shown, every row, or only the selection when there
            // is one, is forced to that direction before saving.
            if (!buttonOut2001.Visible && buttonIn2001.Visible) SetRowsDirection("Entree", true);
            if (buttonOut2001.Visible && !buttonIn2001.Visible) SetRowsDirection("Sortie", true);
            SaveAll();
        }

        private void buttonSimul_Click(object sender, EventArgs e)
        {
            ButtonSimulation();
        }

        private void comboBoxClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // FADEUR inventory ignores client changes until the first row's client cell reads
            // Sortie, which ends inventory mode for the form.
            if (CConfig.Custom == CConfig.OEM.FADEUR)
            {
                if (m_FadeurInventory)
                {
                    if ((string)dataGridView1.Rows[0].Cells[COL_CLIENT].Value == "Sortie") m_FadeurInventory = false;
                    else return;
                }
            }
            for (int i = 0; i < dataGridView1.Rows.Count; i++) dataGridView1.Rows[i].Cells[COL_CLIENT].Value = comboBoxClient.Text;
        }

        private void comboBoxProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++) dataGridView1.Rows[i].Cells[COL_AFFAIRE].Value = comboBoxProject.Text;
        }

        private void buttonCheck_Click(object sender, EventArgs e)
        {
            // A single row is the empty new row, so there is nothing to modify.
            if (dataGridView1.Rows.Count == 1) return;
            Specifique_EVRAVIA.OpenModifEvravia(m_GSM, dataGridView1);
        }

        private void checkBoxClear_CheckedChanged(object sender, EventArgs e)
        {
            Persistant2.SetBool("clearOPH.txt", checkBoxClear.Checked);
        }

        private void SetLocalTexts()
        {
            // for batch
            radioButtonNoPrint.Text = Local.Text(215);
            radioButtonDelivery.Text = Local.Text(606);
            radioButtonReception.Text = Local.Text(216);
            radioButtonProFormat.Text = Local.Text(217);
            radioButtonBill.Text = Local.Text(218);

            checkBoxClear.Text = "Clear";
            labelSousStock.Text = "SubStock";
            buttonCheck.Text = "Check";
            buttonIn2001.Text = "Inputs";
            buttonOut2001.Text = "Outputs";
            buttonQuit.Text = Local.Text(412);
            buttonRead.Text = Local.Text(413);
            buttonSimul.Text = Local.Text(414);
            buttonSave.Text = Local.Text(415);
            labelProject.Text = Local.Text(416);
            labelClient.Text = Local.Text(417);
            labelComment.Text = Local.Text(418);

            // Client, project or Date columns may be absent; a missing one ends the header update
            // without error.
            try
            {
                if (CConfig.Batch == 2) dataGridView1.Columns["Date"].HeaderText = "Date";
                dataGridView1.Columns[COL_OPE].HeaderText = Local.Text(419);
                dataGridView1.Columns[COL_REF].HeaderText = Local.Text(420);
                dataGridView1.Columns[COL_DESI].HeaderText = Local.Text(421);
                dataGridView1.Columns[COL_QTY].HeaderText = Local.Text(422);
                if (CConfig.Client) dataGridView1.Columns[COL_CLIENT].HeaderText = Local.Text(423);
                if (CConfig.Affaire) dataGridView1.Columns[COL_AFFAIRE].HeaderText = Local.Text(424);
            }
            catch { }
        }

        private void SetRowDirection(DataGridViewRow row, string sVal)
        {
            // Only fills empty operations; SetRowDirectionAlways overwrites.
            if (!Tools.IsValidString((string)row.Cells[COL_OPE].Value)) row.Cells[COL_OPE].Value = sVal;
        }

        private void SetRowDirectionAlways(DataGridViewRow row, string sVal)
        {
            row.Cells[COL_OPE].Value = sVal;
        }

        private void SetRowsDirection(string sVal, bool Always)
        {
            // Acts on the selected rows when there are any, otherwise on all rows.
            if (dataGridView1.SelectedRows.Count != 0)
            {
                foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                    if (Always) SetRowDirectionAlways(row, sVal); else SetRowDirection(row, sVal);
            }
            else
            {
                if (Always) { foreach (DataGridViewRow row in dataGridView1.Rows) SetRowDirectionAlways(row, sVal); }
                else { foreach (DataGridViewRow row in dataGridView1.Rows) SetRowDirection(row, sVal); }
            }
        }

        private void buttonOutputs_Click_1(object sender, EventArgs e)
        {
            SetRowsDirection("Sortie", true);
        }

        private void buttonInputs_Click(object sender, EventArgs e)
        {
            SetRowsDirection("Entree", true);
        }

        private void comboBoxClient_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter copies the typed client to every row, the empty new row included.
            if (e.KeyChar != '\r') return;
            int count = dataGridView1.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                dataGridView1.Rows[i].Cells[COL_CLIENT].Value = comboBoxClient.Text;
            }
        }

        private void comboBoxProject_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            int count = dataGridView1.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                dataGridView1.Rows[i].Cells[COL_AFFAIRE].Value = comboBoxProject.Text;
            }
        }

        public void SetColors(Color ColW, Color ColB)
        {
            this.BackColor = ColW;

            foreach (Control c in Controls)
            {
                Button MyButton = c as Button;
                if (MyButton != null)
                {
                    MyButton.FlatStyle = FlatStyle.Flat;
                    MyButton.BackColor = ColB;
                    MyButton.ForeColor = Color.White;
                }
            }
        }

        private void BatchForm_Load(object sender, EventArgs e)
        {
            BatchInit();
        }

        /// <summary>
        /// IXRITRO_64 save: creates one product per unit of each row, numbered after the highest
        /// reference, and logs each as an input of 1. Always returns 0; errors are summed and
        /// reported.
        /// </summary>
        public int CreateAllBarcodeROFA()
        {
            int err = 0;

            // Asks for the product code when the box is empty.
            if (!Tools.IsValidString(comboBoxProject.Text))
            {
                FendatraMessageForm MyMsg = new FendatraMessageForm();
                comboBoxProject.Text = MyMsg.GetString("Saisissez le code produit", "", null, false);
            }

            // The user chooses one family for all created products.
            FendatraSelectForm MyMsg2 = new FendatraSelectForm();
            MyMsg2.Set(new List<String>() { "Essence", "Kerosène", "Diesel", "Lubrifiant" });
            MyMsg2.SetColors(this);
            MyMsg2.SetRadio();
            MyMsg2.ShowDialog();
            string sel = MyMsg2.GetString();

            DateTime date = DateTime.Now;
            string now = date.ToString("dd/MM/yyyy");

            m_GSM.Open();

            int cpt = 0;

            // Récupération du MAX ID des produits
            int id = m_GSM.GetLastReference();

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Quantité
                decimal Qty = RowQuantity(i);
                // cpt totals units; a row of 3 creates three products with Ref[1] 1, 2 and 3, all
                // sharing Ref[0] and the date in Ref[2].
                cpt += (int)Qty;

                // Création des produits
                for (int j = 1; j < Qty + 1; j++)
                {
                    // Récupération du Max ID pour en faire la référence unique
                    id++;

                    CProduct nP = new CProduct();
                    nP.Famille = sel;
                    // References are consecutive numbers after the largest existing one.
                    nP.Reference = Tools.ConvToString(id);
                    // On stocke l'instance du produit
                    nP.Ref[0] = comboBoxProject.Text;
                    // On stocke le numéro de la bouteille à créer
                    nP.Ref[1] = j.ToString();
                    nP.Ref[2] = now;
                    nP.Quantite = 1;
                    nP.ProprieteDate = date;
                    nP.Designation = RowDesignation(i);

                    err += m_GSM.InsertProduct(nP);
                    err += m_GSM.InsertLogbook3("Entree", nP, 1, "");

                }
                m_Changes++;
            }

            m_GSM.Close();
            if (err == 0) MessageBox.Show("Création " + cpt.ToString() + " bouteilles OK");
            else m_GSM.Error(err);
            return 0;
        }

        // CREATION COMMANDE
        public int CreateOrder(string fournisseur)
        {
            // Inserts a new supplier order in Création status, all its dates set to now.
            int err = 0;
            COrder commande = new COrder();
            commande.creation = DateTime.Now;
            commande.fournisseur = fournisseur;
            commande.lancement = DateTime.Now;
            commande.livraison = DateTime.Now;
            commande.cloture = DateTime.Now;
            commande.statut = "Création";

            err = m_GSM.InsertOrder(commande);
            return err;
        }

        /// <summary>
        /// Adds a colis to a new order for the supplier when orderAndColis is true, taking the
        /// highest order id as the new order, otherwise to order idOrder; failures are added to
        /// Msg.
        /// </summary>
        public void CreateOrderAndColis(bool orderAndColis, string fournisseur, int idOrder, string reference, CProduct prod, decimal qte)
        {
            int err = 0;
            if (orderAndColis)
            {
                err = CreateOrder(fournisseur);
                if (err != 0)
                {
                    Msg.Add("Erreur à l'insertion du colis");
                    errCount++;
                }
                int m = m_GSM.GetMaxID("t_commandes");
                err = CreateColis(m, prod, qte, reference);
                if (err != 0)
                {
                    Msg.Add("Erreur à l'insertion du colis");
                    errCount++;
                }
            }
            else
            {
                err = CreateColis(idOrder, prod, qte, reference);
                if (err != 0)
                {
                    Msg.Add("Erreur à l'insertion du colis");
                    errCount++;
                }
            }
        }

        public int CreateColis(int idOrder, CProduct prod, decimal qte, string reference)
        {
            int err = 0;
            CColis colis = new CColis();
            colis.operation = idOrder;
            // The colis price is the product's purchase price.
            colis.prix = prod.PUA;
            colis.quantite = qte;
            colis.reference = reference;

            err = m_GSM.InsertColis(colis);
            return err;
        }

        /// <summary>
        /// Order mode 1: adds each row to an open order of its product's supplier, creating orders
        /// as needed, then lists errors in FILE_ERR and opens it.
        /// </summary>
        public void CreateOrderFromBatch()
        {
            m_GSM.Open();

            int i = 0;
            while (i < dataGridView1.Rows.Count)
            {
                string reference = RowBarCode(i);
                decimal qte = RowQuantity(i);
                // Rows without a reference, such as the empty new row, are skipped.
                if (reference == "" || reference == null)
                {
                    i++;
                    continue;
                }
                CProduct prod = m_GSM.GetProductByReference(reference);
                if (prod != null)
                {
                    string fournisseur = prod.Fournisseur;
                    if (fournisseur == "")
                    {
                        Msg.Add("La référence : " + reference + " n'a pas de fournisseur");
                        errCount++;
                    }
                    else
                    {
                        List<int> idOrders = m_GSM.GetIDOrdersFromFournisseur(fournisseur);
                        if (idOrders.Count > 0)
                        {
                            COrder orderTest = null;
                            // The first order in Création receives the colis and ends the search.
                            for (int y = 0; y < idOrders.Count; y++)
                            {
                                int id = idOrders[y];
                                orderTest = m_GSM.GetOrder(id);
                                if (orderTest.statut == "Création") { CreateOrderAndColis(false, fournisseur, id, reference, prod, qte); break; }
                            }
                            // When no order was open, a new one is created only if the last order
                            // checked is Lancée or Soldée; any other status adds nothing.
                            if (orderTest.statut == "Lancée" || orderTest.statut == "Soldée") CreateOrderAndColis(true, fournisseur, 0, reference, prod, qte);
                        }
                        else CreateOrderAndColis(true, fournisseur, 0, reference, prod, qte);
                    }
                }
                else
                {
                    Msg.Add("La référence : " + reference + " n'exsite pas");
                    errCount++;
                }
                i++;
            }
            m_GSM.Close();
            m_Changes++;
            buttonSave.Enabled = false;
            if (Msg.Count > 0)
            {
                StreamWriter sw = File.CreateText(FILE_ERR);

                if (sw != null)
                {
                    foreach (string m in Msg) { sw.WriteLine(m); }
                    sw.Close();
                    Tools.Launcher(FILE_ERR, true);
                }
            }
            MessageBox.Show("Traitement terminé avec " + errCount.ToString() + " erreurs");
        }

        /// <summary>
        /// Order mode 3 copies references and quantities of all rows, the empty new row included,
        /// for the caller.
        /// </summary>
        public void FillOrderList()
        {
            m_Order = new List<CBac>();

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                CBac B = new CBac();
                B.reference = RowBarCode(i);
                B.quantite = RowQuantity(i);
                m_Order.Add(B);
            }
        }
        /// <summary>
        /// Same as CreateOrderFromBatch, except that every order in Création receives a colis for
        /// the row, not only the first.
        /// </summary>
        public void CreateOrderFromWizard()
        {
            m_GSM.Open();

            int i = 0;
            while (i < dataGridView1.Rows.Count)
            {
                string reference = RowBarCode(i);
                decimal qte = RowQuantity(i);
                if (reference == "" || reference == null)
                {
                    i++;
                    continue;
                }
                CProduct prod = m_GSM.GetProductByReference(reference);
                if (prod != null)
                {
                    string fournisseur = prod.Fournisseur;
                    if (fournisseur == "")
                    {
                        Msg.Add("La référence : " + reference + " n'a pas de fournisseur");
                        errCount++;
                    }
                    else
                    {
                        List<int> idOrders = m_GSM.GetIDOrdersFromFournisseur(fournisseur);
                        if (idOrders.Count > 0)
                        {
                            COrder orderTest = null;
                            for (int y = 0; y < idOrders.Count; y++)
                            {
                                int id = idOrders[y];
                                orderTest = m_GSM.GetOrder(id);
                                if (orderTest.statut == "Création") CreateOrderAndColis(false, fournisseur, id, reference, prod, qte);
                            }
                            if (orderTest.statut == "Lancée" || orderTest.statut == "Soldée") CreateOrderAndColis(true, fournisseur, 0, reference, prod, qte);
                        }
                        else CreateOrderAndColis(true, fournisseur, 0, reference, prod, qte);
                    }
                }
                else
                {
                    Msg.Add("La référence : " + reference + " n'exsite pas");
                    errCount++;
                }
                i++;
            }
            m_GSM.Close();
            m_Changes++;
            buttonSave.Enabled = false;
            if (Msg.Count > 0)
            {
                StreamWriter sw = File.CreateText(FILE_ERR);

                if (sw != null)
                {
                    foreach (string m in Msg) { sw.WriteLine(m); }
                    sw.Close();
                    Tools.Launcher(FILE_ERR, true);
                }
            }

            MessageBox.Show("Traitement terminé avec " + errCount.ToString() + " erreurs");
        }

        // UPDATE COMMANDE
        public void UpdateCommandeFromBatch()
        {
            // Order mode 2: the client column holds an order id; each row sets the received
            // quantity on that order's colis, adds it to stock and writes a journal entry.
            List<string> logErr = new List<string>();
            int err = 0;
            int errCount = 0;
            m_GSM.Open();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                string reference = RowBarCode(r);
                decimal qty = RowQuantity(r);
                string idOrder = RowCustomers(r);
                if (idOrder != null)
                {
                    COrder order = m_GSM.GetOrder(Tools.ConvToInt(idOrder));
                    // An order that is not Lancée ends processing of all remaining rows.
                    if (order.statut != "Lancée")
                    {
                        logErr.Add("La commande " + idOrder + " n'est pas lancée");
                        errCount++;
                        break;
                    }
                    string sql = "SELECT id FROM t_colis WHERE reference = '" + SqlText(reference) + "' AND operation = " + Tools.ConvToInt(idOrder).ToString();
                    List<object> id = m_GSM.ExecuteReader(sql);
                    // A reference missing from the order is logged and skipped.
                    if (id.Count == 0)
                    {
                        logErr.Add("La référence : " + reference + " n'est pas dans la commande " + idOrder);
                        errCount++;
                        continue;
                    }
                    CColis colis = m_GSM.GetColis(Tools.ConvToInt(id[0]));
                    colis.reel = qty;
                    err = m_GSM.UpdateColis(colis);
                    if (err != 0)
                    {
                        logErr.Add("Erreur à la mise à jour du colis pour la référence : " + reference);
                        errCount++;
                    }
                    else
                    {
                        CProduct prod = m_GSM.GetProductByReference(reference);
                        if (prod != null)
                        {
                            prod.Quantite = prod.Quantite + qty;
                            err = m_GSM.UpdateProduct(prod);
                            if (err != 0)
                            {
                                logErr.Add("Erreur à la mise à jour de la quantité du produit la référence : " + reference);
                                errCount++;
                            }
                            else
                            {
                                err = m_GSM.InsertLogbook("Entrée", prod, qty);
                                if (err != 0)
                                {
                                    logErr.Add("Erreur à la mise à jour du journal pour la référence : " + reference);
                                    errCount++;
                                }
                            }
                        }
                        else
                        {
                            logErr.Add("Erreur à la mise à jour du colis pour la référence : " + reference);
                            errCount++;
                        }
                    }
                }
            }
            m_GSM.Close();
            m_Changes++;
            buttonSave.Enabled = false;
            if (logErr.Count > 0)
            {
                StreamWriter sw = File.CreateText(FILE_ERR);
                if (sw != null)
                {
                    foreach (string msg in logErr) { sw.WriteLine(msg); }
                    sw.Close();
                    Tools.Launcher(FILE_ERR, true);
                }
            }
            MessageBox.Show("Traitement terminé avec " + errCount.ToString() + " erreurs");
        }

        /// <summary>
        /// Normalises OBRITIA_69 codes: an 11-character code starting with P loses the P, and short
        /// codes get leading zeros. The checks run in sequence, so "12345678" becomes "012345678"
        /// and then "0012345678".
        /// </summary>
        private string BarcodeAtlasCopco(string BC)
        {
            if (BC.Length == 11) { if (BC[0] == 'P') BC = BC.Substring(1); }
            if (BC.Length == 8) BC = "0" + BC;
            if (BC.Length == 9) BC = "0" + BC; // Exceptionnel uniquement pour des fiches mal remplies
            return BC;
        }

        /// <summary>
        /// FENVEDEX21 save: rows whose project cell names a delivery note update the matching
        /// cart's movement and stock; rows without one go through the normal row save.
        /// </summary>
        public void SaveCartFenvedexs()
        {
            int err = 0;
            m_GSM.Open();

            int i = 0;
            while (i < dataGridView1.Rows.Count - 1)
            {
                // Quantities are negated, so scanned counts leave stock.
                decimal qty = -RowQuantity(i);
                string reference = RowBarCode(i);
                string blNumber = RowProject(i);
                // The cart is found by a name containing the note number.
                string sql = "SELECT ID FROM t_paniers WHERE nom LIKE '%" + SqlText(blNumber) + "%'";
                object idCart = m_GSM.GetValue(sql, true);
                string comment = textBoxComment.Text;
                // An empty note or "?" falls back to InputOutputSingleOperation for that row.
                if (blNumber != "" && blNumber != "?")
                {
                    CPanier cart = m_GSM.GetPanier(Tools.ConvToInt(idCart));
                    if (cart != null)
                    {
                        // The movement comment is the cart name without its status suffix,
                        // followed by the typed comment.
                        comment = cart.name;
                        comment = comment.Replace("-EN_COURS", "");
                        comment = comment.Replace("-TERMINE", "");
                        comment = comment + " - " + textBoxComment.Text;
                        err = UpdateMouvOfCart(cart, qty, reference);
                        CProduct prod = m_GSM.GetProductByReference(reference);
                        err = m_GSM.Operation(prod, qty, "", comment);
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Lime;
                        m_Changes++;
                    }
                    else
                    {
                        MessageBox.Show("BL : " + blNumber + " , inconnu dans la liste des paniers");
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                        m_CptErrorCart++;
                    }
                }
                else
                {
                    InputOutputSingleOperation(i);
                }
                i++;
            }
            m_GSM.Close();
            buttonSave.Enabled = false;
            dataGridView1.Refresh();
            MessageBox.Show("Traitement terminé avec " + m_CptErrorCart.ToString() + " erreurs et " + m_Changes.ToString() + " mouvements traités");
        }

        /// <summary>
        /// BRALELOR17 save: each row updates the movement of the cart whose name contains the row's
        /// delivery note; unknown notes only show a message.
        /// </summary>
        public void SaveCartMcDistrib()
        {
            int err = 0;
            m_GSM.Open();

            int i = 0;
            while (i < dataGridView1.Rows.Count - 1)
            {
                decimal qty = RowQuantity(i);
                string reference = RowBarCode(i);
                string blNumber = RowProject(i);

                // On récupère le numéro du panier dans la base de données correspondant au BL (champ Affaire)
                string sql = "SELECT ID FROM t_paniers WHERE nom LIKE '%" + SqlText(blNumber) + "%'";
                object idCart = m_GSM.GetValue(sql, true);
                CPanier cart = m_GSM.GetPanier(Tools.ConvToInt(idCart));
                if (cart != null) err = UpdateMouvOfCart(cart, qty, reference);
                else
                {
                    MessageBox.Show("BL : " + blNumber + " , inconnu dans la liste des paniers");
                }
                i++;
            }
            m_GSM.Close();
            buttonSave.Enabled = false;
            MessageBox.Show("Traitement terminés avec " + m_CptErrorCart.ToString() + " erreurs et " + m_Changes.ToString() + " mouvements traités");
        }

        /// <summary>
        /// Subtracts a scanned quantity from the cart movement of a reference. Returns 99 when the
        /// product is unknown, else the last update code; successes count in m_Changes and failures
        /// in m_CptErrorCart.
        /// </summary>
        public int UpdateMouvOfCart(CPanier pan, decimal qty, string reference)
        {
            int err = 0;
            CProduct prod = m_GSM.GetProductByReference(reference);
            if (prod == null) prod = m_GSM.GetProductByRef2(reference);
            if (prod == null) return 99;
            // For BRALELOR17, Unit holds the units per carton.
            int unit = Tools.ConvToInt(prod.Unit);
            string sql2 = "SELECT ID FROM t_mouvements WHERE reference = '" + SqlText(reference) + "' AND id_cart = " + pan.id.ToString();
            object count = m_GSM.GetValue(sql2, true);
            if (count != null)
            {
                // The generic update formats the quantity with the invariant culture so the
                // decimal separator is valid in SQL.
                string sql = "UPDATE t_mouvements SET quantite = quantite - " + qty.ToString(CultureInfo.InvariantCulture) + " WHERE reference = '" + SqlText(reference) + "' AND id_cart = " + pan.id.ToString();
                Logger.Trace(sql);
                if (CConfig.ImportCart == CConfig.ImportCartFormat.BRALELOR17)
                {
                    // Mouvement correspondant
                    CMouvement mouv = m_GSM.GetMouvement("t_mouvements", Tools.ConvToInt(count));
                    string sql3 = "UPDATE t_mouvements SET quantite = 0 WHERE reference = '" + SqlText(reference) + "' AND id_cart = " + pan.id.ToString();
                    decimal totalCarton = qty * unit;
                    // BRALELOR17 counts cartons: with 12 per carton and 2 scanned, 24 units are
                    // taken; a movement of exactly 24 is set to 0, otherwise 24 is subtracted.
                    if ((mouv.bac.quantite - totalCarton) == 0)
                    {
                        err = m_GSM.NonQuery(sql3);
                        if (err != 0) m_CptErrorCart++;
                        else m_Changes++;
                    }
                    else
                    {
                        decimal quty = qty * unit;
                        string sql1 = "UPDATE t_mouvements SET quantite = quantite - " + quty.ToString() + " WHERE reference = '" + SqlText(reference) + "' AND id_cart = " + pan.id.ToString();
                        err = m_GSM.NonQuery(sql1);
                        if (err != 0) m_CptErrorCart++;
                        else m_Changes++;
                    }
                }
                else
                {
                    err = m_GSM.NonQuery(sql);
                    if (err != 0) m_CptErrorCart++;
                    else m_Changes++;
                }
            }
            return err;
        }

        /// <summary>
        /// Adds scanned quantities to the received amount of colis in order m_IdCmd, matched
        /// through each product's first extra reference; the last row, the empty new row, is
        /// skipped.
        /// </summary>
        public void UpdateOrderBelnolia()
        {
            int err = 0;
            int errCount = 0;
            m_GSM.Open();
            int counterRows = dataGridView1.Rows.Count;
            int cpt = 0;
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                cpt++;
                if (cpt == counterRows)
                {
                    // Last line wich is the void line
                }
                else
                {
                    string refer = r.Cells[1].Value.ToString();
                    string qty = r.Cells[3].Value.ToString();
                    CProduct prod = m_GSM.GetProductByReference(refer);
                    if (prod != null)
                    {
                        string sql = "SELECT ID FROM t_colis WHERE operation = " + m_IdCmd.ToString() + " AND reference = '" + SqlText(prod.Ref[0]) + "'";
                        object count = m_GSM.GetValue(sql, true);
                        if (count != null)
                        {
                            CColis col = m_GSM.GetColis(Tools.ConvToInt(count));
                            col.reel += Tools.ConvToDecimal3(qty);
                            err = m_GSM.UpdateColis(col);
                            if (err != 0) errCount++;
                        }
                    }
                    else errCount++;
                }
            }
            MessageBox.Show("Traitement terminé avec " + errCount.ToString() + " erreurs");
            m_GSM.Close();
        }

        /// <summary>
        /// MINOTERIE_91 save: decodes product and lot data from the barcode, updates or creates the
        /// lot, applies the movement and logs it with the lot.
        /// </summary>
        public void SaveEldevo()
        {
            m_GSM.Open();

            int i = 0;
            while (i < dataGridView1.Rows.Count - 1)
            {
                // Récupération of datagrid datas
                string sens = dataGridView1.Rows[i].Cells[0].Value.ToString();
                // Cells are read by position: 0 operation, 1 barcode, 3 quantity, 4 client, 5
                // badge.
                string badge = dataGridView1.Rows[i].Cells[5].Value.ToString();
                string client = dataGridView1.Rows[i].Cells[4].Value.ToString();
                string barcode = dataGridView1.Rows[i].Cells[1].Value.ToString();
                decimal qty = Tools.ConvToDecimal3(dataGridView1.Rows[i].Cells[3].Value);

                // Decoupage du CODE BARRE
                string refProd = barcode.Substring(2, 14);
                // The barcode splits into characters 2-15 for the product, 18-23, and everything
                // from 26; it needs at least 26 characters.
                string lot = barcode.Substring(18, 6);
                string annee = barcode.Substring(26, barcode.Length - 26);

                // Recherche de la référence du produit
                CProduct Product = m_GSM.GetProductByReference(refProd);
                // An unknown product is counted as an error and the row is skipped.
                if (Product == null) m_CptErrorMinoterie++;
                else {

                    Product.Client = client;
                    // The row's badge becomes the login for the entries and is not restored
                    // afterwards.
                    CConfig.LoginUser = badge;

                    // Choix du sens de l'opération:
                    switch(sens)
                    {
                        case "Entree":
                            CLot lot1 = UpdateOrCreateLot(refProd, qty, annee, lot);
                            OperationColor(Product, qty, ToDo.In);
                            m_GSM.InsertLogbook3("Entree", Product, qty, "", lot1);
                            break;
                        case "Sortie":
                            // Outputs pass the negated quantity to the lot, the stock and the
                            // journal.
                            CLot lot2 = UpdateOrCreateLot(refProd, (-qty), annee, lot);
                            OperationColor(Product, (-qty), ToDo.Out);
                            m_GSM.InsertLogbook3("Sortie", Product, (-qty), "", lot2);
                            break;
                    }

                }
                i++;
            }
            m_GSM.Close();
            buttonSave.Enabled = false;
            MessageBox.Show("Traitement terminée avec " + m_CptErrorMinoterie.ToString() + " erreurs");
            m_CptErrorMinoterie = 0;
        }

        /// <summary>
        /// PAIN_PARTAGE_98 save, like SaveEldevo with a shorter layout: characters 2-4 for the
        /// product, 7-12, and everything from 15.
        /// </summary>
        public void SavePainEtPartage()
        {
            m_GSM.Open();

            int i = 0;
            while (i < dataGridView1.Rows.Count - 1)
            {
                // Récupération of datagrid datas
                string sens = dataGridView1.Rows[i].Cells[0].Value.ToString();
                string barcode = dataGridView1.Rows[i].Cells[1].Value.ToString();
                decimal qty = Tools.ConvToDecimal3(dataGridView1.Rows[i].Cells[3].Value);

                // Decoupage du CODE BARRE

                string refProd = barcode.Substring(2, 3);
                string lot = barcode.Substring(7, 6);
                string dlc = barcode.Substring(15, barcode.Length - 15);

                // Recherche de la référence du produit
                CProduct Product = m_GSM.GetProductByReference(refProd);
                if (Product == null) m_CptErrorMinoterie++;
                else
                {

                    // Choix du sens de l'opération:
                    switch (sens)
                    {
                        case "Entree":
                            CLot lot1 = UpdateOrCreateLot(refProd, qty, dlc, lot);
                            OperationColor(Product, qty, ToDo.In);
                            m_GSM.InsertLogbook3("Entree", Product, qty, "", lot1);
                            break;
                        case "Sortie":
                            CLot lot2 = UpdateOrCreateLot(refProd, (-qty), dlc, lot);
                            OperationColor(Product, (-qty), ToDo.Out);
                            m_GSM.InsertLogbook3("Sortie", Product, (-qty), "", lot2);
                            break;
                    }
                }
                i++;
            }
            m_GSM.Close();
            buttonSave.Enabled = false;
            MessageBox.Show("Traitement terminée avec " + m_CptErrorMinoterie.ToString() + " erreurs");
            m_CptErrorMinoterie = 0;
        }
        /// <summary>
        /// Adds qte to the lot named lot of refProd, or creates it with qte and a date from ddm;
        /// failures count in m_CptErrorMinoterie. Returns the lot either way.
        /// </summary>
        public CLot UpdateOrCreateLot(string refProd, decimal qte, string lot, string ddm)
        {
            CLot l = m_GSM.GetLotByNameAndRef(lot, refProd);
            if (l == null)
            {
                CLot nL = new CLot();
                nL.Reference = refProd;
                nL.Qty = qte;
                nL.Nom = lot;
                nL.Dlc = this.TransformDDM(ddm);
                int err = m_GSM.InsertLot(nL);
                if (err != 0) m_CptErrorMinoterie++;
                return nL;
            }
            l.Qty += qte;
            int err2 = m_GSM.UpdateLotBydID(l);
            if (err2 != 0) m_CptErrorMinoterie++;
            return l;
        }

        public DateTime TransformDDM(string ddm)
        {
            // Prefixes the century and parses yyyyMMdd: "240131" gives 31 January 2024. An
            // unparsable value yields DateTime.MinValue, because TryParseExact sets the out value
            // to its default on failure.
            ddm = "20" + ddm;
            DateTime date;
            DateTime.TryParseExact(ddm, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);

            return date;
        }

        /// <summary>
        /// EVRAVIA_109 check after loading: each row with an operation is validated against
        /// products and places, its error written to column 8 and the row painted red.
        /// </summary>
        private void AnalyseDGVEvravia()
        {
            m_GSM.Open();
            // rows = ligne de produits déchargé
            //      sens = op1 en = entré, sé = sortie
            //      reference = op2
            //      refLibelle = op3
            //      qtt = op4
            //      projet op6
            //      emplacement op7
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                // Rows without operation, such as the empty new row, are skipped.
                if (string.IsNullOrEmpty(r.Cells[0].Value as string)) continue;
                string sense = r.Cells[0].Value.ToString();
                string reference = r.Cells[1].Value.ToString();
                string refLibelle = r.Cells[2].Value.ToString();
                decimal qtt = Tools.ConvToDecimal3(r.Cells[3].Value);
                string projet = r.Cells[6].Value.ToString();
                string emplacement = r.Cells[7].Value.ToString();

                // Code à analysé: produit existe ?
                if (refLibelle == "???")
                {
                    r.Cells[8].Value = "Le produit n'existe pas";
                    r.DefaultCellStyle.BackColor = Color.Red;
                    continue;
                }
                // emplacement existe ?
                string stringPlace = ChangeNameOfPlace(emplacement);
                // Place codes from the reader are translated through t_custom_places, and the
                // translated name replaces the code in the row.
                if (stringPlace == null)
                {
                    r.Cells[8].Value = "L'emplacement n'existe pas";
                    r.DefaultCellStyle.BackColor = Color.Red;
                    continue;
                }
                // remplacer le nom du places
                r.Cells[7].Value = stringPlace;

                switch (sense)
                {
                    // Lorsque c'est une sortie des places doivent avoir un compte
                    case "Sortie":
                        {
                            // Outputs need the reference at the place with at least the requested
                            // quantity.
                            string sql = "SELECT ID FROM t_places WHERE Reference = '" + SqlText(reference) + "' AND emplacement = '" + SqlText(stringPlace) + "'";
                            object obj = m_GSM.GetValue(sql, true);
                            if (obj == null || obj.ToString() == "")
                            {
                                r.Cells[8].Value = "La référence n'est pas présente à l'emplacement";
                                r.DefaultCellStyle.BackColor = Color.Red;
                                continue;
                            }
                            // Contrôle quantité
                            CBox b = m_GSM.GetBoxByLocation(stringPlace, reference);
                            if (b.quantite < qtt)
                            {
                                r.Cells[8].Value = "Il n'y a pas assez de quantité à cette emplacement";
                                r.DefaultCellStyle.BackColor = Color.Red;
                                continue;
                            }
                            break;
                        }

                    case "Deplacement":
                        {
                            // A move with a positive quantity is the destination side and needs no
                            // check; the negative side must exist at its origin with enough stock,
                            // so -5 against 3 fails.
                            if (qtt > 0)
                            {
                                r.DefaultCellStyle.BackColor = Color.White;
                                continue;
                            }

                            // Contrôle de l'emplacement d'origine si on veut le déplacer
                            string sql = "SELECT ID FROM t_places WHERE reference = '" + SqlText(reference) + "' AND emplacement = '" + SqlText(stringPlace) + "'";
                            object obj = m_GSM.GetValue(sql, true);
                            if (obj == null)
                            {
                                r.Cells[8].Value = "La référence n'est pas présente à l'emplacement d'origine";
                                r.DefaultCellStyle.BackColor = Color.Red;
                                continue;
                            }
                            // Recuperation quantité source
                            string sqlQty = "SELECT quantite FROM t_places WHERE reference = '" + SqlText(reference) + "' AND emplacement = '" + SqlText(stringPlace) + "'";
                            object objQty = m_GSM.GetValue(sqlQty, true);
                            decimal quantity = Tools.ConvToDecimal3(objQty);
                            if ((-qtt) > quantity)
                            {
                                r.Cells[8].Value = "Il n'y a pas assez de quantité dans l'emplacement d'origine";
                                r.DefaultCellStyle.BackColor = Color.Red;
                                continue;
                            }
                            break;
                        }
                    default: break;
                }

                // Rows passing every check are painted white, clearing a red from an earlier
                // analysis.
                r.DefaultCellStyle.BackColor = Color.White;
            }
            m_GSM.Close();
            return;
        }
        /// <summary>
        /// Colours each row's place cell by the place status; the place text must be
        /// site_magasin_emplacement with all three parts.
        /// </summary>
        private void ColorStatutPlaceEVRAVIA()
        {
            m_GSM.Open();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (string.IsNullOrEmpty(r.Cells[0].Value as string)) continue;
                string emplacement = r.Cells[7].Value.ToString();
                string[] emplacementDecoupe = emplacement.Split(new char[] { '_' });
                string site = emplacementDecoupe[0];
                string magasin = emplacementDecoupe[1];
                string noEmplacement = emplacementDecoupe[2];

                string sql = "SELECT statut FROM t_emplacements WHERE site = '" + SqlText(site) + "' AND magasin = '" + SqlText(magasin) + "' AND emplacement = '" + SqlText(noEmplacement) + "'";
                object statut = m_GSM.GetValue(sql, true);
                // Unknown places and other statuses keep the default colour.
                if (statut == null) continue;
                switch (statut.ToString())
                {
                    case "NON DISPO":
                        r.Cells[7].Style.BackColor = Color.Red;
                        break;
                    case "DISPO":
                        r.Cells[7].Style.BackColor = Color.Green;
                        break;
                    case "RESERVE":
                        r.Cells[7].Style.BackColor = Color.Orange;
                        break;
                }
            }
            m_GSM.Close();
        }

        /// <summary>
        /// Returns the place name for a reader code, or null when t_custom_places has no match.
        /// </summary>
        private string ChangeNameOfPlace(string codeEmplacement)
        {
            string sql = "SELECT place FROM t_custom_places WHERE reference = '" + SqlText(codeEmplacement) + "'";
            object res = m_GSM.GetValue(sql, true);
            if (res != null) return res.ToString();
            else return null;
        }

        /// <summary>
        /// ATL_INVEST_121 save: inputs are summed per barcode and turned into pallets at the end;
        /// outputs update the preparation cart given in the project column.
        /// </summary>
        public void OperationAtlInvest()
        {
            m_GSM.Open();

            //Key = Reference palette --- Value = colis
            int dataRows = dataGridView1.Rows.Count;
            int err = 0;
            for (int i = 0; i < dataRows - 1; i++)
            {
                string op = dataGridView1.Rows[i].Cells[0].Value.ToString();
                string barcode = dataGridView1.Rows[i].Cells[1].Value.ToString();
                string qty = dataGridView1.Rows[i].Cells[3].Value.ToString();
                string cart = "";
                if (!string.IsNullOrEmpty(dataGridView1.Rows[i].Cells[6].Value as string))
                    cart = dataGridView1.Rows[i].Cells[6].Value.ToString();
                switch (op)
                {
                    case "Entree":
                        if (m_DictInput.ContainsKey(barcode))
                        {
                            m_DictInput[barcode] += Tools.ConvToDecimal3(qty);
                        }
                        else
                        {
                            m_DictInput.Add(barcode, Tools.ConvToDecimal3(qty));
                        }
                        break;
                    case "Sortie":
                        err = OutputOperation(barcode, qty, cart);
                        // OutputOperation returns the cart id, 0 when no cart matches.
                        if (err == 0)
                        {
                            MessageBox.Show("Aucune prépa avec le numéro : " + cart);
                            continue;
                        }
                        else
                        {
                            // A cart whose movements are all at 0 is renamed with _CLOSED.
                            if (CheckIfCartIsDone(err))
                            {
                                // On renomme le panier closed
                                CPanier cartModif = m_GSM.GetPanier(err);
                                string name = cartModif.name;
                                name += "_CLOSED";
                                cartModif.name = name;
                                err = m_GSM.UpdatePanierById(cartModif);
                                if (err != 0) m_GSM.Error();
                            }

                        }
                        break;
                }
            }
            // Pallets are created only after all rows, so each total includes every input line.
            CreatePallet();
            m_GSM.Close();
            MessageBox.Show("Traitement terminé");
        }

        /// <summary>
        /// Asks for parcels per pallet for each received reference, splits the total into pallets
        /// and creates each pallet as a product with a logged input of 1.
        /// </summary>
        private void CreatePallet()
        {
            List<string> palettes = new List<string>();
            foreach (KeyValuePair<string, decimal> entry in m_DictInput)
            {
                string message = entry.Value.ToString() + " colis réceptionnés pour la référence : " + entry.Key;
                message += "\r\n";
                message += "Combien de colis sur une palette ?";
                int pcbPal = 0;
                // The question repeats until a nonzero number is given.
                while (pcbPal == 0)
                {
                    FendatraMessageForm MyMsg = new FendatraMessageForm();
                    string rep = MyMsg.GetString2(message, "");
                    if (rep != "")
                    {
                        pcbPal = Tools.ConvToInt(rep);
                    }
                }
                decimal qteRestante = entry.Value;
                int c = 0;
                string refAndCountPallet = "";
                // 25 parcels at 10 per pallet give pallets of 10, 10 and 5; the last one holds the
                // remainder.
                while (qteRestante != 0)
                {
                    if ((qteRestante - (decimal)pcbPal) < 0)
                    {
                        decimal rqtefin = ((decimal)pcbPal - qteRestante);
                        decimal qtefin = ((decimal)pcbPal - rqtefin);
                        refAndCountPallet = entry.Key + ";" + qtefin.ToString();
                        palettes.Add(refAndCountPallet);
                        qteRestante = 0;
                    }
                    else
                    {
                        refAndCountPallet = entry.Key + ";" + pcbPal.ToString();
                        palettes.Add(refAndCountPallet);
                        qteRestante -= (decimal)pcbPal;
                    }
                }
            }
            m_GSM.Open();

            foreach (string pal in palettes)
            {
                string[] tmp = pal.Split(new char[] { ';' });
                string refProd = tmp[0];
                decimal qty = Tools.ConvToDecimal3(tmp[1]);
                int palReference = m_GSM.GetLastReferenceById();

                // Pallet references follow the largest existing one, starting at 1000 when none
                // exist.
                if (palReference == 0) palReference = 1000;
                else palReference++;

                // The pallet copies the product found by its second reference, or starts empty;
                // Ref[0] keeps the product reference and Mini the parcel count.
                CProduct prod = m_GSM.GetProductByRef2(refProd);
                if (prod == null) prod = new CProduct();
                prod.Famille = CConfig.PalClientAuto;
                prod.Reference = palReference.ToString();
                prod.Ref[0] = refProd;
                prod.Ref[1] = prod.Ref[1];
                prod.Ref[2] = prod.Ref[2];
                prod.Ref[3] = prod.Ref[3];
                prod.Ref[4] = prod.Ref[4];
                prod.Ref[5] = prod.Ref[5];
                prod.Designation = prod.Designation;
                prod.Mini = qty;
                prod.Quantite = 1;

                int err = m_GSM.InsertProduct(prod);
                if (err != 0) m_GSM.Error();
                else
                {
                    err = m_GSM.InsertLogbook3("Entree", prod, 1, "");
                    m_GSM.Error(err);
                    if (err == 0)
                    {
                        m_Changes++;
                        // The new journal id is queued for the reception document.
                        int idLine = m_GSM.GetMaxID("t_journal");
                        ExpeRecepPrintClass.m_LstId.Add(idLine);
                    }
                }
            }
            m_GSM.Close();
        }

        /// <summary>
        /// True when every movement of the cart has quantity 0; a cart without movements also
        /// counts as done.
        /// </summary>
        private bool CheckIfCartIsDone(int idCart)
        {

            string sql = "SELECT ID FROM t_mouvements WHERE id_cart = " + idCart.ToString();
            List<object> lst = m_GSM.ExecuteReader(sql);
            int lstCount = lst.Count;
            int countZero = 0;
            foreach (object obj in lst)
            {
                string sql2 = "SELECT quantite FROM t_mouvements WHERE ID = " + obj?.ToString();
                object res = m_GSM.GetValue(sql2, true);
                decimal qty = Tools.ConvToDecimal3(res);
                if (qty == 0) countZero++;
            }
            if (lstCount == countZero) return true;
            else return false;

        }

        /// <summary>
        /// Applies one output to the preparation cart whose name ends with barcodePrepa: a pallet
        /// is zeroed and leaves stock, parcels reduce the movement and Mini. Returns the cart id.
        /// </summary>
        private int OutputOperation(string refClient, string qty, string barcodePrepa)
        {
            int err = 0;
            // permet de récupérer le panier de préparation
            string sql = "SELECT ID FROM t_paniers WHERE nom LIKE '%" + SqlText(barcodePrepa) + "'";
            object objPanier = m_GSM.GetValue(sql, true);
            if (objPanier != null)
            {
                CPanier panier = m_GSM.GetPanier(Tools.ConvToInt(objPanier));
                string name = panier.name;
                // The customer name is the part of the cart name before the first '#'.
                string[] nameDecoup = name.Split(new char[] { '#' });
                string custmName = "";
                if (nameDecoup.Length != 0) custmName = nameDecoup[0];
                List<CMouvement> lstMouv = m_GSM.GetMouvementByIDCart(Tools.ConvToInt(objPanier));
                if (lstMouv.Count > 0)
                {
                    foreach (CMouvement cart in lstMouv)
                    {
                        if (cart.bac.reference == refClient)
                        {
                            switch (cart.bac.type)
                            {
                                // A pallet leaves whole: its movement goes to 0 and the product
                                // leaves stock by 1.
                                case "Palette":
                                    string sql41 = "UPDATE t_mouvements SET quantite = 0 WHERE ID = " + cart.id.ToString();
                                    err = m_GSM.NonQuery(sql41);
                                    if (err != 0) m_GSM.Error();
                                    CProduct aur2 = m_GSM.GetProductByReference(cart.bac.reference);
                                    aur2.Client = custmName;
                                    m_GSM.Operation(aur2, -1, barcodePrepa);
                                    break;

                                case "Colis":
                                    // Parcels reduce the movement and the product's Mini by the
                                    // quantity, formatted with the invariant culture.
                                    string sqlQty = Tools.ConvToDecimal3(qty).ToString(CultureInfo.InvariantCulture);
                                    // On met le panier à jour
                                    string sql4 = "UPDATE t_mouvements SET Quantite = Quantite - " + sqlQty + " WHERE ID = " + cart.id.ToString();
                                    err = m_GSM.NonQuery(sql4);
                                    if (err != 0) m_GSM.Error();

                                    // On met le produit à jour
                                    string sql2 = "UPDATE t_produits SET Mini = Mini - " + sqlQty + " WHERE Reference = '" + SqlText(cart.bac.reference) + "'";
                                    err = m_GSM.NonQuery(sql2);
                                    if (err != 0) m_GSM.Error();
                                    CProduct aur = m_GSM.GetProductByReference(cart.bac.reference);
                                    aur.Client = custmName;
                                    // The journal records the quantity converted to an integer,
                                    // negated.
                                    err = m_GSM.InsertLogbook3("Sortie", aur, -(Tools.ConvToInt(qty)), "");
                                    if (err != 0) m_GSM.Error();
                                    break;

                            }
                        }
                    }
                }
                return Tools.ConvToInt(objPanier);
            }
            return Tools.ConvToInt(objPanier);
        }

        /// <summary>
        /// FENDEDOR_125 save: products whose family contains '#' move as they are; for other
        /// products each input creates a new numbered copy of the product and puts the stock on it.
        /// </summary>
        public void OperationThirumala()
        {
            m_GSM.Open();
            int err = 0;
            int rows = dataGridView1.Rows.Count;
            for (int i = 0; i < rows - 1; i++)
            {
                string sens = dataGridView1.Rows[i].Cells[0].Value.ToString();
                //Produit qui ont propriété
                string barcode = dataGridView1.Rows[i].Cells[1].Value.ToString();
                decimal qty = Tools.ConvToDecimal3(dataGridView1.Rows[i].Cells[3].Value);
                CProduct prod = m_GSM.GetProductByReference(barcode);

                if (prod != null)
                {
                    if (prod.Famille.Contains("#"))
                    {
                        switch (sens)
                        {
                            case "Entree":
                                m_GSM.Operation(prod, qty);
                                break;
                            case "Sortie":
                                m_GSM.Operation(prod, -qty);
                                break;
                        }
                    }
                    else
                    {
                        string number = "";
                        switch (sens)
                        {
                            case "Entree":
                                // Rechercher le produit dans la base de données
                                string sql2 = "SELECT ID FROM t_produits WHERE Reference LIKE '" + SqlText(barcode) + "_%' ORDER BY ID DESC";
                                // The highest existing "barcode_NNNN" reference gives the next
                                // number, padded to four digits: ABC_0009 is followed by ABC_0010,
                                // and none gives 0001. The filter drops matches where '_' acted as
                                // a LIKE wildcard.
                                List<object> id = m_GSM.ExecuteReader(sql2);
                                id.RemoveAll(o => { CProduct pr = m_GSM.GetProductById(Tools.ConvToInt(o)); return pr == null || pr.Reference == null || !pr.Reference.StartsWith(barcode + "_", StringComparison.OrdinalIgnoreCase); });

                                if (id.Count == 0)
                                {
                                    number = "0001";
                                }
                                else
                                {
                                    // Récupérer le numéro suivant + création
                                    CProduct prod2 = m_GSM.GetProductById(Tools.ConvToInt(id[0]));
                                    string[] tmp = prod2.Reference.Split(new char[] { '_' });
                                    number = tmp[1];
                                    int nb = Tools.ConvToInt(number);
                                    nb += 1;
                                    int l = nb.ToString().Length;
                                    number = nb.ToString();
                                    while (l < 4)
                                    {
                                        number = "0" + number;
                                        l = number.Length;
                                    }
                                }
                                CProduct prod1 = new CProduct();
                                // prod1 is the same object as prod, so the loaded product is
                                // renamed and inserted as a new one, with today's date in Ref[1].
                                prod1 = prod;
                                prod1.Reference = prod1.Reference + "_" + number;
                                prod1.Ref[1] = DateTime.Now.ToShortDateString();
                                err = m_GSM.InsertProduct(prod1);
                                if (err != 0) continue;
                                // The inserted copy is read back by the highest product id before
                                // its stock is moved.
                                int lastId = m_GSM.GetMaxID("t_produits");
                                prod = m_GSM.GetProductById(lastId);
                                if (prod != null)
                                {
                                    m_GSM.Operation(prod, qty);
                                }
                                break;

                            case "Sortie":
                                m_GSM.Operation(prod, -qty);
                                break;
                        }
                    }
                }
                else MessageBox.Show("Le produit " + barcode + " n'existe pas dans la base de données");
            }
            m_GSM.Close();
        }

        /// <summary>
        /// Component output mode: inputs enter stock; outputs of a composition take its components
        /// out instead of the product.
        /// </summary>
        public void OperationCompoOutput()
        {
            m_GSM.Open();

            int err = 0;

            int rows = dataGridView1.Rows.Count;
            for (int i = 0; i < rows - 1; i++)
            {
                string sens = dataGridView1.Rows[i].Cells[0].Value.ToString();
                //Produit qui ont propriété
                string barcode = dataGridView1.Rows[i].Cells[1].Value.ToString();
                decimal qty = Tools.ConvToDecimal3(dataGridView1.Rows[i].Cells[3].Value);

                string affaire = "";
                string client = "";
                // Client and project cells are resolved from short codes to company names when
                // they match.
                if (CConfig.Client)
                {
                    client = dataGridView1.Rows[i].Cells[4].Value.ToString();
                    if (client != "")
                    {
                        CContactGSM contClient = m_GSM.GetContactByTableAndSigle("t_clients", client);
                        if (contClient != null) client = contClient.Societe;
                    }
                }
                if (CConfig.Affaire)
                {
                    affaire = dataGridView1.Rows[i].Cells[6].Value.ToString();
                    if (affaire != "")
                    {
                        CContactGSM contAffaire = m_GSM.GetContactByTableAndSigle("t_affaires", affaire);
                        if (contAffaire != null) affaire = contAffaire.Societe;
                    }
                }

                CProduct prod = m_GSM.GetProductByReference(barcode);


                if (prod != null)
                {
                    if (CConfig.Client) prod.Client = client;
                    if (CConfig.Affaire) prod.Project = affaire;
                    switch (sens)
                    {
                        case "Input":
                        case "Entree":
                            err = m_GSM.Operation(prod, qty, affaire);
                            if (err != 0) m_GSM.Error();
                            break;
                        case "Output":
                        case "Sortie":
                            decimal qtyComp = qty;
                            if (m_GSM.IsCompo(prod.Reference))
                            {
                                // The reader returns composant and nombre values one after
                                // another; idx alternates between them, so each pair takes one
                                // component out by its stored nombre value.
                                string sql = "SELECT composant, nombre FROM t_compos WHERE composition = '" + SqlText(prod.Reference) + "'";
                                var lst = m_GSM.ExecuteReader(sql);
                                if (lst.Count > 0)
                                {
                                    int idx = 0;
                                    string composant = "";
                                    foreach (object obj in lst)
                                    {
                                        switch (idx)
                                        {
                                            case 0:
                                                composant = obj.ToString();
                                                idx++;
                                                break;
                                            case 1:
                                                CProduct c = m_GSM.GetProductByReference(composant);
                                                if (c != null)
                                                {
                                                    c.Client = client;
                                                    qtyComp = Tools.ConvToDecimal3(obj);
                                                    m_GSM.Operation(c, -qtyComp, affaire);
                                                }
                                                else Local.MsgBox("Le composant '" + obj?.ToString() + "' n'existe pas", "The components '" + obj?.ToString() + "' doesn't exist");
                                                idx = 0;
                                                break;
                                        }
                                    }
                                }
                            }
                            else m_GSM.Operation(prod, -qtyComp, affaire);
                            break;
                    }
                }
                else Local.MsgBox("Le produit '" + barcode + "' n'existe pas", "The product '" + barcode + "' doesn't exist");
            }
            m_GSM.Close();
        }

        // EPTP
        public void OperationEPTP()
        {
            // TELRETIA_57 save: the client column holds a substock name. Rows outside any substock
            // update main stock; rows in a substock update its sstN column, drawing on main stock
            // when an output exceeds the substock.
            int err;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                err = 0;
                // The connection is opened and closed for each row.
                m_GSM.Open();
                // On récupère la date 
                string sDateTimeStamp = RowDate(i);

                // On récupère le code à barres
                string sBarCode = RowBarCode(i);
                string client = RowCustomers(i);
                string op = RowOperation(i);
                string sens = "";
                string add = "";
                // The empty new row ends the loop.
                if (sBarCode == null) { m_GSM.Close(); return; }

                decimal Qty = RowQuantity(i);
                // Any operation containing Sort is an output; everything else is an input.
                if (op.Contains("Sort"))
                {
                    add = "- ";
                    sens = "Sortie";
                }
                else
                {
                    add = "+ ";
                    sens = "Entree";
                }

                int sousStockNum = CConfig.GetSousStockNum1N(client);
                if (sousStockNum == 0)
                {
                    CProduct product = m_GSM.GetProductByReference(sBarCode);
                    if (product == null)
                    {
                        // Unknown references are created with stock -Qty before the movement is
                        // recorded.
                        CProduct p = new CProduct();
                        p.Reference = sBarCode;
                        p.Quantite = 0;
                        p.Quantite = p.Quantite - Qty;
                        p.Designation = "Reference inconnue";
                        m_GSM.InsertProduct(p);
                        CProduct prod = m_GSM.GetProductByReference(sBarCode);
                        m_GSM.Operation(prod, Qty, client);
                        m_Changes++;
                    }
                    else
                    {
                        string sql1 = "UPDATE t_produits SET Quantite = Quantite " + add + Qty.ToString() + " WHERE Reference = '" + SqlText(sBarCode) + "'";
                        m_GSM.NonQuery(sql1);
                        CProduct prod = m_GSM.GetProductByReference(sBarCode);
                        err = m_GSM.InsertLogbook3(sens, prod, Qty, m_SousStock, null, "", "", client);
                        m_Changes++;
                    }
                    m_GSM.Close();
                }
                else
                {
                    // Substock n is stored in column sstn of t_produits.
                    string HorsTks = "sst" + sousStockNum.ToString();
                    CProduct product = m_GSM.GetProductByReference(sBarCode);
                    if (product == null)
                    {
                        CProduct p = new CProduct();
                        p.Reference = sBarCode;
                        p.Quantite = 0;
                        p.Quantite = p.Quantite - Qty;
                        p.Designation = "Reference inconnue";
                        m_GSM.InsertProduct(p);
                        CProduct prod = m_GSM.GetProductByReference(sBarCode);
                        m_GSM.Operation(prod, Qty, client);
                        m_Changes++;
                    }
                    else
                    {
                        // Verification de la valeur du Hors TK
                        string sql = "SELECT " + HorsTks + " FROM t_produits WHERE Reference = '" + SqlText(sBarCode) + "'";
                        List<object> rdr = m_GSM.ExecuteReader(sql);
                        int total = Tools.ConvToInt(rdr[0]);
                        string sql2 = "SELECT Quantite FROM t_produits WHERE Reference = '" + SqlText(sBarCode) + "'";
                        List<object> rdr2 = m_GSM.ExecuteReader(sql2);
                        decimal qtylogis = Tools.ConvToDecimal(rdr2[0]);
                        if (sens == "Entree")
                        {
                            // Action sur le Hors Tk
                            string sql4 = "UPDATE t_produits SET " + HorsTks + " = " + HorsTks + add + Qty.ToString() + " WHERE Reference = '" + SqlText(sBarCode) + "'";
                            err = m_GSM.NonQuery(sql4);
                            if (err != 0) m_GSM.Error();
                            CProduct prod = m_GSM.GetProductByReference(sBarCode);
                            if (prod != null) err = m_GSM.InsertLogbook3(sens, prod, Qty, m_SousStock, null, "", "", m_Badge);
                            m_Changes++;
                        }
                        else
                        {
                            //Action sur le Hors Tk si la quantité suffit
                            if (Qty <= (decimal)total)
                            {
                                // Action sur le Hors Tk
                                string sql3 = "UPDATE t_produits SET " + HorsTks + " = " + HorsTks + add + Qty.ToString() + " WHERE Reference = '" + SqlText(sBarCode) + "'";
                                err = m_GSM.NonQuery(sql3);
                                if (err != 0) m_GSM.Error();
                                CProduct prod = m_GSM.GetProductByReference(sBarCode);
                                if (prod != null) err = m_GSM.InsertLogbook3(sens, prod, Qty, m_SousStock, null, "", "", m_Badge);
                                m_Changes++;
                            }
                            else
                            {
                                // Output larger than the substock: with sst 3 and an output of 5,
                                // main stock drops by the 2 missing and the substock by 5, ending
                                // at -2. A substock already negative takes the full 5 from both.
                                decimal resTotal = Qty - (decimal)total;
                                if (Qty > (decimal)total)
                                {
                                    if (!total.ToString().Contains("-"))
                                    {
                                        //Action sur le stock logistique                           
                                        string sql5 = "UPDATE t_produits SET Quantite = Quantite " + add + resTotal.ToString() + " WHERE Reference = '" + SqlText(sBarCode) + "'";
                                        err = m_GSM.NonQuery(sql5);
                                        if (err != 0) m_GSM.Error();
                                        CProduct prod = m_GSM.GetProductByReference(sBarCode);
                                        if (prod != null) err = m_GSM.InsertLogbook3(sens, prod, resTotal, m_SousStock, null, "", "", m_Badge);

                                        // Action sur le Hors Tk
                                        string sql6 = "UPDATE t_produits SET " + HorsTks + " = " + HorsTks + add + Qty.ToString() + " WHERE Reference = '" + SqlText(sBarCode) + "'";
                                        err = m_GSM.NonQuery(sql6);
                                        err = m_GSM.InsertLogbook3(sens, prod, Qty, client, null, "", "", m_Badge);
                                        m_Changes++;
                                    }
                                    else
                                    {
                                        //Action sur le stock logistique                           
                                        string sql5 = "UPDATE t_produits SET Quantite = Quantite " + add + Qty.ToString() + " WHERE Reference = '" + SqlText(sBarCode) + "'";
                                        err = m_GSM.NonQuery(sql5);

                                        // Action sur le Hors Tk
                                        string sql3 = "UPDATE t_produits SET " + HorsTks + " = " + HorsTks + add + Qty.ToString() + " WHERE Reference = '" + SqlText(sBarCode) + "'";
                                        err = m_GSM.NonQuery(sql3);
                                        if (err != 0) m_GSM.Error();
                                        CProduct prod = m_GSM.GetProductByReference(sBarCode);
                                        if (prod != null) err = m_GSM.InsertLogbook3(sens, prod, Qty, m_SousStock, null, "", "", m_Badge);
                                        m_Changes++;
                                    }
                                }
                            }
                        }
                    }
                    m_GSM.Close();
                }
            }
        }

        /// <summary>
        /// Builds the comma list of configured substock columns, such as "sst1,sst2,sst3" for SST1
        /// to SST3.
        /// </summary>
        public string getSST_EPTP()
        {
            string tmp = "";
            string sst1 = CConfig.GetValue("SUBSTOCK", "SST1");
            if (sst1 != null) tmp = "sst1";
            string sst2 = CConfig.GetValue("SUBSTOCK", "SST2");
            if (sst2 != null) tmp += ",sst2";
            string sst3 = CConfig.GetValue("SUBSTOCK", "SST3");
            if (sst3 != null) tmp += ",sst3";
            string sst4 = CConfig.GetValue("SUBSTOCK", "SST4");
            if (sst4 != null) tmp += ",sst4";
            string sst5 = CConfig.GetValue("SUBSTOCK", "SST5");
            if (sst5 != null) tmp += ",sst5";
            string sst6 = CConfig.GetValue("SUBSTOCK", "SST6");
            if (sst6 != null) tmp += ",sst6";
            string sst7 = CConfig.GetValue("SUBSTOCK", "SST7");
            if (sst7 != null) tmp += ",sst7";
            string sst8 = CConfig.GetValue("SUBSTOCK", "SST8");
            if (sst8 != null) tmp += ",sst8";
            string sst9 = CConfig.GetValue("SUBSTOCK", "SST9");
            if (sst9 != null) tmp += ",sst9";

            return tmp;
        }

        /// <summary>
        /// Compares each counted quantity with main stock plus all substocks, ignoring negative
        /// values, and puts the difference on main stock: main 10, sst1 3, sst2 -2 give 13, so a
        /// count of 15 adds 2. Changes are listed in Ajout.txt and Enlevement.txt, which are then
        /// opened.
        /// </summary>
        public void OperationInventoryEPTP()
        {

            List<string> lstAdd = new List<string>();
            List<string> lstRemoved = new List<string>();

            m_GSM.Open();

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string sql = "SELECT Quantite, ";
                sql += getSST_EPTP();
                sql += " FROM t_produits ";
                decimal Qty = RowQuantity(i);
                string sBarCode = RowBarCode(i);
                // Rows end at the first without barcode, normally the empty new row.
                if (sBarCode == null) break;

                sql += "WHERE Reference = '" + SqlText(sBarCode) + "'";
                decimal q1 = 0;
                List<object> liste = m_GSM.ExecuteReader(sql);
                foreach (object o in liste)
                {
                    if (!o.ToString().Contains("-")) q1 += Tools.ConvToDecimal(o);
                }

                if (Qty != q1)
                {
                    if (Qty > q1)
                    {
                        decimal resultQty = Qty - q1;
                        string sql2 = "UPDATE t_produits SET Quantite = Quantite + " + resultQty.ToString() + " WHERE Reference = '" + SqlText(sBarCode) + "'";
                        m_GSM.NonQuery(sql2);
                        string addToFile = "Ajout de " + resultQty.ToString() + " au stock principal pour la référence : " + sBarCode;
                        lstAdd.Add(addToFile);
                    }
                    if (Qty < q1)
                    {
                        decimal resultQty = q1 - Qty;
                        string sql2 = "UPDATE t_produits SET Quantite = Quantite - " + resultQty.ToString() + " WHERE Reference = '" + SqlText(sBarCode) + "'";
                        m_GSM.NonQuery(sql2);
                        string addToFile = "Enlèvement de " + resultQty.ToString() + " au stock principal pour la référence : " + sBarCode;
                        lstRemoved.Add(addToFile);
                    }
                    m_Changes++;
                }
                m_Changes++;
            }
            if (lstAdd.Count > 0)
            {
                StreamWriter sw = File.CreateText(FILE_EPTP_ADD);
                if (sw != null)
                {
                    foreach (string m in lstAdd) { sw.WriteLine(m); }
                    sw.Close();
                    Tools.Launcher(FILE_EPTP_ADD, true);
                }
            }
            if (lstRemoved.Count > 0)
            {
                StreamWriter sw = File.CreateText(FILE_EPTP_REMOVE);
                if (sw != null)
                {
                    foreach (string m in lstRemoved) { sw.WriteLine(m); }
                    sw.Close();
                    Tools.Launcher(FILE_EPTP_REMOVE, true);
                }
            }
            m_GSM.Close();
        }
    }
}
