/*
 * Loads stock movements captured by handheld barcode readers into a grid, lets the user review
 * them, then posts them to the stock database through LibGSM. BatchForm_Load finds the configured
 * readers in CConfig sections and starts a read. Every read path ends by copying data to
 * BATCH_FILE, which LoadDataToDGV2 parses line by line into grid rows. Saving runs the rows
 * through InputOutputOperation or InputOutputInventory. These update products, lots, sub-stocks
 * and the logbook, and record one colour per row in m_GridColors for the cell painter. Quitting
 * prints documents built from the products queued in m_PrintList.
 */
using System.Windows.Forms;
using TelneRo;
using System.Collections.Generic;
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;

namespace IxroZa
{
    public class BatchForm : Form
    {
        enum BatchStep { Stop, DataReceived, Wait, FileReady, FileSaved, Step5, ComDataReady };      // Save the state of reception

        /// <summary>
        /// Direction of a grid row as decided by AnalyseOperation: In and Out are posted, None
        /// leaves the row untouched and white.
        /// </summary>
        enum ToDo { None, In, Out }

        /// <summary>
        /// LOG_INPUT and LOG_OUTPUT are both the values written into the operation column and the
        /// operation names passed to the logbook inserts, so changing them changes what is stored.
        /// </summary>
        private const string LOG_INPUT = "Entree";
        private const string LOG_OUTPUT = "Sortie";
        /// <summary>
        /// Each COL_ constant is both the column Name and the initial header text when
        /// BatchForm_Load builds the grid. Cells are addressed by these names, and indexing a
        /// column that Load did not add for the current mode throws.
        /// </summary>
        private const string COL_OPE = "Opération";
        private const string COL_REF = "Code-barres";
        private const string COL_DESI = "Designation";
        private const string COL_QTY = "Quantité";
        private const string COL_BADGE = "Badge";
        private const string COL_CLIENT = "Client";
        private const string COL_AFFAIRE = "Affaire";
        private const string COL_SERIE = "No Série";

        private LibGSM m_GSM;
        /// <summary>
        /// One background colour per grid row, in row order, filled while saving and read by
        /// dataGridView1_CellPainting; index i matches row i because each row processed before a
        /// break appends exactly one entry.
        /// </summary>
        private List<Color> m_GridColors = new List<Color>();
        /// <summary>
        /// Default widths for up to nine grid columns, passed to FendatraGrid.LoadColWidth along
        /// with the saved-widths file.
        /// </summary>
        private int[] m_ColWidth = new[] { 80, 80, 80, 80, 80, 80, 80, 80, 80 };
        private CConfig.Devices m_CurrentDevice;
        private bool m_Inventory = false;
        private bool m_KeepFile = false;
        /// <summary>
        /// Transfer folder for the folder-based readers; GetParams replaces it with the section's
        /// PATH value (C:\FENDATRA by default) and creates it if missing.
        /// </summary>
        private string m_DataFilePath = @"\Fendatra";
        /// <summary>
        /// Working copy that every read path fills before LoadDataToDGV2 parses it; after a
        /// complete parse it is moved to LOG_FILE.
        /// </summary>
        private string BATCH_FILE = @".\TEMP\batch.txt";
        /// <summary>
        /// Keeps the last parsed batch. Each successful LoadDataToDGV2 deletes the previous copy
        /// and moves BATCH_FILE here, and the skipped-lines message sends the user to it.
        /// </summary>
        private string LOG_FILE = @".\OPH.txt";
        /// <summary>
        /// Divisor from the CONVERT setting. When non-zero, saving divides each row quantity by it
        /// and stops at the first reference that is not 13 characters long.
        /// </summary>
        private decimal m_Convert = 0;
        private bool m_ShowWindow = true;
        /// <summary>
        /// m_Trace and m_Beep are static, so the last GetParams call sets them for every BatchForm
        /// instance.
        /// </summary>
        private static bool m_Trace = false;
        private static bool m_Beep = false;
        private string m_PortName = "COM3";
        /// <summary>
        /// Read from the SIGLE key of the BATCH section in Load. 1 makes GetProjectInformation look
        /// the project up by sigle in t_affaires; any other value looks it up by project name.
        /// </summary>
        private int m_ProjectSigle = 0;
        /// <summary>
        /// Products collected while saving, each carrying its signed posted quantity, and printed
        /// when the form closes. InputOutputInventory clears it first; InputOutputOperation only
        /// appends.
        /// </summary>
        private List<CProduct> m_PrintList = new List<CProduct>();
        /// <summary>
        /// Reader kinds discovered in BatchForm_Load, in the order ReadStart tries them. Each of
        /// the three OPH sections adds its own entry of the same kind.
        /// </summary>
        private List<CConfig.Devices> m_Devices;
        private FendatraUSBDetection MyUSB = new FendatraUSBDetection();
        /// <summary>
        /// Set once LoadDataToDGV2 sees a timestamped line; buttonQuit_Click then warns if the user
        /// leaves without saving.
        /// </summary>
        private bool m_TimeStamp = false;
        /// <summary>
        /// Counts unknown barcodes over the life of the form; ManageBarCode asks whether to
        /// continue on every fifth one.
        /// </summary>
        private int m_BarCodeErrors = 0;
        /// <summary>
        /// PACKAGE setting of the direct-reader section; non-zero makes FillAdditionalInfo take the
        /// quantity from the text after '/' in the designation.
        /// </summary>
        private int m_Package = 0;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button buttonRead;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button buttonIn2001;
        private System.Windows.Forms.Button buttonSimul;
        private System.Windows.Forms.ComboBox comboBoxClient;
        private System.Windows.Forms.Label labelClient;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label labelSousStock;
        private System.Windows.Forms.ComboBox comboBoxSST;
        private System.Windows.Forms.Button buttonCheck;
        private Label labelProject;
        private ComboBox comboBoxProject;
        private OpenFileDialog openFileDialog1;
        private CheckBox checkBoxClear;
        private Button buttonSave;
        private Button buttonOut2001;
        protected RadioButton radioButtonNoPrint;
        protected RadioButton radioButtonBill;
        protected RadioButton radioButtonProFormat;
        protected RadioButton radioButtonDelivery;
        protected RadioButton radioButtonReception;

        public BatchForm()
        {
            InitializeComponent();
        }

        public void SetInventory()
        {
            m_Inventory = true;
        }

        public void SetBase(LibGSM GSM)
        {
            m_GSM = GSM;
        }

        public void SetWindowState(bool Verbose)
        {
            m_ShowWindow = Verbose;
        }

        /// <summary>
        /// Stops the reader thread and the polling timer and restores the read button's idle
        /// caption. That caption is how ButtonRead knows the next click starts a new read.
        /// </summary>
        private void ReadStop()
        {
            BatchTools.KillThread();
            Cursor.Current = Cursors.Default;
            buttonRead.Text = "Lecture";
            buttonRead.ForeColor = ForeColor;
            timer1.Stop();
        }

        /// <summary>
        /// Reads the directly connected reader into BATCH_FILE through CBatch2001 on m_PortName and
        /// loads the file into the grid. The device memory is cleared only if R is still 0 after
        /// the read and, when the file exists, the load, and the Clear box is ticked. A failed
        /// parse therefore leaves the data on the device.
        /// </summary>
        private int ReadStart2001()
        {
            CBatch2001 BatchDevice = new CBatch2001();
            int R = BatchDevice.Read(BATCH_FILE, m_PortName);
            if (R == 0)
            {
                if (File.Exists(BATCH_FILE))
                {
                    R = LoadDataToDGV2(CConfig.Devices.OPN2001);
                }
                if (R == 0)
                {
                    if (checkBoxClear.Checked)
                    {
                        Opticon.csp2.ClearData();
                    }
                }
            }
            return R;
        }

        /// <summary>
        /// Returns the n-th configured OPH section, counting from 0 and skipping sections without
        /// COMPORT; the short-circuit &amp;&amp; decrements n only for configured sections.
        /// Example: with only BATCH_OPH_01 and BATCH_OPH_03 configured, n=1 passes 01 (n becomes
        /// 0), skips 02 untouched and returns BATCH_OPH_03. With no match it falls back to
        /// BATCH_OPH_01.
        /// </summary>
        private string GetOphSection(int n)
        {
            for (int i = 1; i <= 3; i++)
            {
                string S = "BATCH_OPH_0" + i;
                if (CConfig.GetValue(S, "COMPORT", null) != null && n-- == 0)
                {
                    return S;
                }
            }
            return "BATCH_OPH_01";
        }

        /// <summary>
        /// Tries each discovered reader in m_Devices order and stops at the first that returns 0,
        /// titling the window from BatchTools.GetPortName(); returns 1 if none succeeded.
        /// m_CurrentDevice records the reader being tried, and oph counts threaded readers so each
        /// one maps to its own section through GetOphSection.
        /// </summary>
        private int ReadStart()
        {
            int R = 0;  // 0 si lecteur OK
            int oph = 0;

            foreach (CConfig.Devices D in m_Devices)
            {
                m_CurrentDevice = D;
                switch (D)
                {
                    case CConfig.Devices.OPN2001:
                        // Only this path empties the grid before reading; the other paths rely on
                        // LoadDataToDGV2 clearing it when it parses.
                        dataGridView1.Rows.Clear();
                        GetParams("BATCH_OPN2001_01");
                        R = ReadStart2001();
                        break;
                    case CConfig.Devices.VELLARIX:
                        R = ReadH32("BATCH_MULTI_01");
                        break;
                    case CConfig.Devices.H32:
                        R = ReadH32("BATCH_H32_01");
                        break;
                    case CConfig.Devices.OPH2015:
                        // A 0 here only means the port opened and the reader thread started; the
                        // data arrives later through timer1_Tick. The caption change lets the next
                        // click of the read button stop the read.
                        R = ReadFendatra(GetOphSection(oph++));
                        if (R == 0)
                        {
                            buttonRead.Text = "Arrêter";
                            buttonRead.ForeColor = Color.Red;
                        }
                        break;
                    default:
                        MessageBox.Show("GSM ne gère pas le batch "+D.ToString());
                        R = 1;
                        break;
                }
                if (R == 0)
                {
                    Text = BatchTools.GetPortName() + " connecté";
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>
        /// Loads one configuration section's reader settings into the fields used by the read and
        /// save steps, and passes the trace and beep flags to BatchTools. Missing keys fall back to
        /// COM3, no file keeping, no trace, beep on and no conversion.
        /// </summary>
        private void GetParams(string Section)
        {
            m_PortName = CConfig.GetValue(Section, "ComPort", "COM3");
            // Upper-cased because the port name also forms the temp file name in ReadFendatra.
            m_PortName = m_PortName.ToUpper();
            m_KeepFile = CConfig.GetBoolValue(Section, "FICHIER", 0);
            m_Trace = CConfig.GetBoolValue(Section, "TRACE", 0);
            m_DataFilePath = CConfig.GetValue(Section, "PATH", "C:\\FENDATRA");

            // A failure to create the transfer folder is only reported; ReadH32 later reports the
            // missing folder and returns 1.
            try
            {
                if (!Directory.Exists(m_DataFilePath))
                {
                    Directory.CreateDirectory(m_DataFilePath);
                }
            }
            catch
            {
                TelneRo.Local.MsgBox("Impossible de créer " + m_DataFilePath, "Cannot create directory " + m_DataFilePath);
            }
            m_Beep = CConfig.GetBoolValue(Section, "BEEP", 1);
            BatchTools.SetTrace(m_Trace, m_Beep);
            m_Convert = CConfig.GetIntValue(Section, "CONVERT", 0);

            if (m_Trace)
            {
                string M = "Paramètres:\r\n";
                M += "Port de communication: " + m_PortName + "\r\n";
                if (m_Convert != 0)
                {
                    M += "Conversion des EAN: " + m_Convert.ToString() + "\r\n";
                }

                M += "Conservation des fichiers: " + m_KeepFile.ToString() + "\r\n";
                M += "Dossier de transfert WinCE: " + m_DataFilePath + "\r\n";
                MessageBox.Show(M);
            }
        }

        /// <summary>
        /// Lets FendatraUSBDetection inspect every window message before default handling. Its
        /// connect and disconnect flags are reset after use, so the title changes once per event.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            MyUSB.WndProc(ref m);
            if (MyUSB.m_ConnectReadEvent)
            {
                MyUSB.m_ConnectReadEvent = false;
                Text = MyUSB.m_PortName + " Connecté";
            }
            if (MyUSB.m_DisConnectEvent)
            {
                MyUSB.m_DisConnectEvent = false;
                Text = " Déconnecté";
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Starts a threaded read of the configured port. Settings come from the given section, and
        /// the receive file name is built from the port and the current minute. On success the
        /// reader thread runs while timer1 polls for completion. Returns the OpenAndTest result, 0
        /// meaning started.
        /// </summary>
        private int ReadFendatra(string Params)
        {
            GetParams(Params);
            DateTime D = DateTime.Now;
            string M;
            string F;
            int R;

            int MM = D.Minute;
            M = MM.ToString("00");
            // Example: port COM4 at minute 7 gives TEMP\COM4_07.txt; the same port read again
            // within the same minute reuses that name.
            F = "TEMP\\" + m_PortName + "_" + M + ".txt";
            BatchTools.SetFileName(F);
            R = BatchTools.OpenAndTest(m_PortName);
            if (R == 0)
            {
                BatchTools.StartThreadRead();
                timer1.Start();     // attendre la fin de lecture en lançant un timer
            }

            return R;
        }

        /// <summary>
        /// Loads a file left by a folder-based reader: the fixed H32.txt in the transfer folder, or
        /// for the MULTI section a CSV chosen by the user. The file is copied to BATCH_FILE first
        /// because LoadDataToDGV2 moves its input away. Returns the load result, or 1 when the
        /// folder or file is missing or the dialog is cancelled.
        /// </summary>
        private int ReadH32(string Params)
        {
            int R = 1;      // 0 si lecteur OK

            BatchTools.InitCom("H32");
            GetParams(Params);

            if (Directory.Exists(m_DataFilePath))
            {
                //	Set global variables
                BatchTools.m_RECEIVE_FILE = m_DataFilePath + "\\H32.txt";
                if (Params.Contains("MULTI"))
                {
                    openFileDialog1.Filter = "Inventaire *.csv|*.csv|Tous *.*|*.*";
                    var res = openFileDialog1.ShowDialog();
                    if (res != DialogResult.OK)
                    {
                        return 1;
                    }

                    BatchTools.m_RECEIVE_FILE = openFileDialog1.FileName;
                }
                if (File.Exists(BatchTools.m_RECEIVE_FILE))
                {
                    File.Copy(BatchTools.m_RECEIVE_FILE, BATCH_FILE, true);
                    R = LoadDataToDGV2(CConfig.Devices.H32);
                    // The source file is deleted only after a clean parse with Clear ticked. A
                    // failed delete is ignored, so the loaded rows still stand.
                    if (R == 0 && checkBoxClear.Checked)
                    {
                        try { File.Delete(BatchTools.m_RECEIVE_FILE); }
                        catch { }
                    }
                    // spécial 2001
                    if (m_CurrentDevice == CConfig.Devices.OPN2001)
                    {
                        Opticon.csp2.ClearData();
                    }
                }
                else
                {
                    MessageBox.Show("Aucun fichier " + BatchTools.m_RECEIVE_FILE);
                }
            }
            else
            {
                MessageBox.Show("Aucun dossier de transfert " + m_DataFilePath);
            }

            return R;
        }

        /// <summary>
        /// Applies a signed quantity to a product, positive for input and negative for output, and
        /// writes it back with UpdateProduct. It then moves the selected sub-stock by the same
        /// amount and stamps the comment. Returns the row colour, orange when the general branch
        /// leaves stock below zero.
        /// </summary>
        private Color Operation(CProduct Prod, decimal Nb)      // Nb>0 --> IN
        {
            Color C = Color.Lime;

            // In this OEM mode Nb/1000 is added to the total price while the quantity moves by one
            // unit, and the unit price is recomputed. Example: Quantite 2, PTA 5 and Nb 2500 give
            // PTA 7.5, Quantite 3, PUA 2.5. The zero check avoids dividing when an output brings
            // the quantity to 0.
            if (CConfig.Custom == CConfig.OEM.NORBENOR)
            {
                Prod.PTA += Nb / 1000;
                if (Nb > 0)
                {
                    Prod.Quantite += 1;     // pas le PTA/1000 !!
                }
                else
                {
                    Prod.Quantite -= 1;
                }
                // 22/03/2018 FIX Nb=-1 pas PTA=PTA-1000
                if (Prod.Quantite != 0)
                {
                    Prod.PUA = Prod.PTA / Prod.Quantite;        // FIX 17/11/2016
                }
            }
            else
            {
                Prod.Quantite = Prod.Quantite + Nb;					// Tout faire passer par la sortie pour rendre les compteurs positifs
                if (Prod.Quantite < 0)
                {
                    C = Color.Orange;
                }
                Prod.UpdateTotalPrices(Nb);		// register global sales and purchases (in fg_produits)
            }

            // The product is written first. IncrementSST then uses comboBoxSST's selected index,
            // which follows the order in which Load added CConfig.SousStockNames.
            m_GSM.UpdateProduct(Prod);

            // UPDATE SOUS-STOCKS
            if (CConfig.SousStock != 0)		// s'il y a des sous-sstocks
            {
                // update t_sousstock
                int R = m_GSM.IncrementSST(Prod.Id, comboBoxSST.SelectedIndex, Nb);
                if (R != 0)
                {
                    m_GSM.Error();
                }
            }
            Prod.Comment = textBoxComment.Text;

            return C;
        }

        /// <summary>
        /// Inventory counterpart of Operation: through UpdateInventoryQuantity2 the scanned
        /// quantity replaces the stored quantity instead of being added, while the sub-stock is
        /// still incremented by Nb. Returns orange when the quantity is negative, which happens for
        /// rows treated as outputs.
        /// </summary>
        private Color OperationInventory(CProduct Prod, decimal Nb)      // Nb>0 --> IN
        {
            Color C = Color.Lime;
            int R;

            Prod.Quantite = Nb;					// Tout faire passer par la sortie pour rendre les compteurs positifs
            if (Prod.Quantite < 0)
            {
                C = Color.Orange;
            }

            R = m_GSM.UpdateInventoryQuantity2(Prod);

            // UPDATE SOUS-STOCKS
            if (CConfig.SousStock != 0)		// s'il y a des sous-sstocks
            {
                // update t_sousstock
                if (R != 0)
                {
                    m_GSM.Error();
                }
                R = m_GSM.IncrementSST(Prod.Id, comboBoxSST.SelectedIndex, Nb);
            }
            if (R != 0)
            {
                m_GSM.Error();
            }
            Prod.Comment = textBoxComment.Text;

            return C;
        }

        /// <summary>
        /// Records a serial-numbered lot for one product row. An output removes the lot matching
        /// the serial, after confirmation when the serial is unknown, logs one unit out, and clears
        /// the product property when no lot remains. An input warns on a duplicate serial, inserts
        /// the lot, refreshes the product property date and logs one unit in. Returns 0 on success,
        /// 1 or 2 when the user declines, 3 when the lot insert fails, otherwise a database result.
        /// </summary>
        private int ManageLot(CProduct Product, decimal Qty, string Serial, bool Output)
        {
            int A = 0;

            CLot Lot = new CLot();
            Lot.Prod_Id = Product.Id;
            Lot.Qty = Convert.ToDecimal(Qty);
            Lot.Dlc = DateTime.Now;
            string[] XRef;
            // In serial mode 2 an input serial has the form location_serial, as built by
            // LoadDataToDGV2: 'A12_SN9' gives lot name 'SN9', and later 'A12' becomes the product
            // location. Without an underscore Lot.Nom is left unassigned.
            if (CConfig.NumeroSerie == 2 && !Output)
            {
                XRef = (Serial ?? "").Split('_');
                if (XRef.Length > 1)
                {
                    //	Nom = ref._client
                    Lot.Nom = XRef[1];
                }
            }
            else
            {
                Lot.Nom = Serial;
            }

            // The lot is looked up by product and lot name, so the same serial under another
            // product is a different lot.
            CLot Lot2 = m_GSM.GetLotByProdAndName(Product.Id, Lot.Nom);   // sur la base du Nom=no serie
            // ON SUPPRIME DONC t_lots					
            if (Output)
            {
                if (Lot2 == null)
                {
                    bool A2 = Tools.MyQuestion(this, "No de série " + Lot.Nom + " inconnu!\r\nSortir quand même?");
                    if (!A2)
                    {
                        return 1;
                    }
                    // An unknown serial confirmed for output falls back to the lot built here, so
                    // the logbook still gets an entry and RemoveLot receives it.
                    Lot2 = Lot;
                }
                A = m_GSM.InsertLogbook3(LOG_OUTPUT, Product, -1, "", Lot2, null, null, null);
                if (A != 0)
                {
                    m_GSM.ErrorLogbook();
                }
                m_GSM.RemoveLot(Lot2);
                // After removal the next lot is fetched only to learn whether any remain; when
                // none is left the product property is cleared.
                Lot2 = m_GSM.GetNextLot(Product.Id);
                if (Lot2 == null)
                {
                    m_GSM.ClearProductProperty(Product.Id);
                }
            }
            else
            {
                if (Lot2 != null)
                {
                    bool B = Tools.MyQuestion(this, "Le No de série " + Lot.Nom + " existe déjà!\r\nRentrer quand même?");
                    if (!B)
                    {
                        return 2;
                    }
                }

                A = m_GSM.InsertLot(Lot);
                if (A != 0)
                {
                    return 3;
                }

                // The product property date is updated only after the lot insert succeeds, and the
                // logbook entry follows only when that update returns 0.
                A = m_GSM.UpdateProductProperty(Product.Id, DateTime.Now);
                if (A == 0)
                {
                    if (CConfig.NumeroSerie == 2 && !Output)
                    {
                        XRef = (Serial ?? "").Split('_');
                        if (XRef.Length > 1)
                        {
                            Product.Emplacement = XRef[0];
                        }
                    }
                    A = m_GSM.InsertLogbook3(LOG_INPUT, Product, 1, "", Lot, null, null, null);
                    if (A != 0)
                    {
                        m_GSM.ErrorLogbook();
                    }
                }
            }
            if (A != 0)
            {
                MessageBox.Show("Erreur à la mise à jour du lot" + m_GSM.ErrorMsg);
            }

            return A;
        }

        /// <summary>
        /// Reads a row's operation cell. An empty or invalid cell counts as input, and both the
        /// unaccented and accented spellings of input map to In. LOG_OUTPUT maps to Out, and
        /// anything else, such as the 'Mouvement' rows, gives None.
        /// </summary>
        private ToDo AnalyseOperation(int i)
        {
            ToDo T = ToDo.None;
            string sOpe = (string) dataGridView1.Rows[i].Cells[COL_OPE].Value;
            if (!Tools.IsValidString(sOpe))
            {
                sOpe = LOG_INPUT;
            }

            switch (sOpe)
            {
                case LOG_INPUT:
                case "Entrée":     // For 2001 direction has the same name, so Corr 20/02/2019
                    T = ToDo.In;
                    break;
                case LOG_OUTPUT:
                    T = ToDo.Out;
                    break;
                default:
                    break;
            }

            return T;
        }

        /// <summary>
        /// Resolves a scanned code to a product reference and updates the grid's reference cell
        /// when the two differ. When no product matches, ManageBarCode asks the user: err -1 aborts
        /// the whole save, and 1 leaves the reference null so the row turns red. 2 and 3 use the
        /// code returned by ManageBarCode, which for a merge is the reference chosen in the dialog.
        /// err is left unchanged when the lookup succeeds.
        /// </summary>
        private string GetOrCreateReferenceFromBC(string BarCode, int row, ref int err)
        {
            string reference = GetReferenceFormBC(BarCode);
            // Pas de reference détectée à partir du code-barre
            if (reference == null)
            {
                err = ManageBarCode(ref BarCode);
                if (err == -1) // Abandon complet du batch
                {
                    return null;
                }
                if (err > 1)	// FIX 22/02/2017 on ne grise pas tout si il y a pb avec la gestion du code barre
                {
                    dataGridView1.Rows[row].Cells[COL_REF].Value = BarCode;
                    reference = BarCode;
                }
            }
            else
            {
                // ref différente du code-barre on met à jour la grille
                if (reference != BarCode)
                {
                    dataGridView1.Rows[row].Cells[COL_REF].Value = reference;
                }
            }
            return reference;

        }

        /// <summary>
        /// Takes the product's project from the row's project cell, or from comboBoxProject when
        /// the cell is not valid. It then checks that the project exists, by sigle or by name
        /// depending on m_ProjectSigle, and offers to create it as a new t_affaires contact. The
        /// returned object is the product that was passed in.
        /// </summary>
        private CProduct GetProjectInformation(CProduct Prod, int row)
        {
            string proj = (string)dataGridView1.Rows[row].Cells[COL_AFFAIRE].Value;
            if ((Tools.IsValidString2(proj)))
            {
                Prod.Project = proj;
            }
            else
            {
                //	Select project from comboBoxProject
                Prod.Project = comboBoxProject.Text;
            }
            proj = Prod.Project;

            CContactGSM Assoc = null;
            // 22/01/2017 correction du sigle ou du nom en fonction du batch *.csv ou OPH/H32
            if (m_ProjectSigle == 1)
            {
                Assoc = m_GSM.GetSigle("t_affaires", proj);
            }
            else
            {
                Assoc = m_GSM.GetProject(proj);
            }

            if (Assoc == null)
            {
                bool B = Tools.MyQuestion(this, "L'affaire " + proj + " n'existe pas, voulez la créer ?");
                if (B)
                {
                    Assoc = new CContactGSM();
                    Assoc.Societe = proj;
                    int R = m_GSM.InsertContact("t_affaires", Assoc);
                    if (R != 0)
                    {
                        m_GSM.Error();
                    }
                }
            }
            return Prod;
        }

        private CProduct GetClientInformation(CProduct Prod, int row)
        {
            //	From the batch file (H32)
            string client = (string)dataGridView1.Rows[row].Cells[COL_CLIENT].Value;
            // In this OEM mode the client cell is stored as the product location and Prod.Client
            // is left as it is. Otherwise the row's client wins over comboBoxClient. In serial
            // mode 2 a missing client is only reported and does not block the row.
            if (CConfig.Custom == CConfig.OEM.FADEUR)
            {
                if (Tools.IsValidString2(client))   // Valeur prioritaire si valide
                {
                    Prod.Emplacement = client;
                }
            }
            else
            {
                if (Tools.IsValidString2(client))   // Valeur prioritaire si valide
                {
                    Prod.Client = client;
                }
                else
                {
                    //	Select client from comboBoxClient
                    Prod.Client = comboBoxClient.Text;
                }
            }
            if (CConfig.NumeroSerie == 2 && !Tools.IsValidString2(Prod.Client))
            {
                MessageBox.Show("Pas de client!");
            }

            return Prod;
        }

        /// <summary>
        /// Posts every grid row as a stock movement, with the database opened once for the whole
        /// pass. For each row it decides the direction and resolves the reference. Outside
        /// inventory mode it applies the project, client and serial rules. It then updates stock,
        /// writes the logbook when serials are off, runs composition extraction and queues the
        /// product for printing. Returns whatever value R last received.
        /// </summary>
        private int InputOutputOperation()         // Opérations batch entrées et sorties 
        {
            int R = m_GSM.Open();
            if (R > 0)
            {
                TelneRo.Local.MsgBox("Impossible d'ouvrir la base", 41);
                return 1;
            }

            // The loop stops at the first row with no reference. It reaches such a row at the
            // grid's trailing new-row placeholder, because AllowUserToAddRows keeps its default.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string time = null;
                // With Batch 2 the first column is the Date column added in Load; its text is
                // later passed to DateLogBook for the logbook entry.
                if (CConfig.Batch == 2)     // CSV, on a Time+Date
                {
                    time = (string) dataGridView1.Rows[i].Cells[0].Value;
                }

                string reference = (string)dataGridView1.Rows[i].Cells[COL_REF].Value;
                if (reference == null)		// Fin des données
                {
                    break;
                }

                decimal qte = Tools.ConvToDecimal2((string)dataGridView1.Rows[i].Cells[COL_QTY].Value);
                Color C = Color.White;
                if (qte == 0)       // No quantity, don't touch the color of the line
                {
                    // Rows that are skipped still get a colour entry so m_GridColors stays aligned
                    // with row indices.
                    m_GridColors.Add(C);
                    continue;
                }

                if (m_Convert != 0)		//	Attention la lecture des EAN peut être différente suivant les industries batch/CSV
                {
                    // pour cet industriel/produit, la qté est EANxQTé; on traite UNITE+CONV
                    int XL = 0;
                    XL = reference.Length;
                    // Any reference that is not 13 characters long ends processing of this row and
                    // all later rows.
                    if (XL != 13)
                    {
                        break;
                    }
                    if (m_Trace)
                    {
                        MessageBox.Show(reference + " quantité " + qte + " divisée par " + m_Convert);
                    }

                    // Example: CONVERT 12 with a read quantity of 24 posts 2.
                    qte = qte / m_Convert;
                }
                ToDo T = ToDo.None;
                T = AnalyseOperation(i);
                if (T == ToDo.None)
                {
                    CLog.Trace(i + "  " + reference + " " + C);
                    m_GridColors.Add(C);
                    continue;
                }
                C = Color.Lime;

                CProduct Prod = null;
                // R is reused as the barcode outcome: -1 ends the loop and 1 marks the row red. A
                // reference left null then finds no product below.
                string Ref = GetOrCreateReferenceFromBC(reference, i, ref R);
                if (R==-1) // abandon
                {
                    break;
                }
                if (R == 1)
                {
                    // product ne figure pas dans la base	et pas code-barre de substitution
                    C = Color.Red;
                }

                // ICI une reference valide
                // GetProduct
                Prod = m_GSM.GetProductByReference(Ref);
                string SST = comboBoxSST.Text;

                if (Prod == null)
                {
                    C = Color.Red;
                }
                else
                {
                    // ICI produit Ref Reference Qte sous-stock

                    if (T==ToDo.Out)
                    {
                        // From here on, outputs are posted as negative quantities: to Operation,
                        // the logbook, composition extraction and the print list.
                        qte = -qte;
                    }

                    if (!m_Inventory)
                    {
                        // GESTION AFFAIRE
                        if (CConfig.Affaire)
                        {
                            // Project and client are resolved per row and written onto the same
                            // Prod object, which then also feeds the logbook and print list.
                            Prod = GetProjectInformation(Prod, i); 
                        }

                        if (CConfig.Client)
                        {
                            Prod = GetClientInformation(Prod, i);     // Priority to value from batch
                        }
                        // GESTION NUMERO DE SERIE
                        if (CConfig.NumeroSerie != 0)
                        {
							bool output = (T == ToDo.Out);
                            // A failed or declined lot step leaves the row white and skips its
                            // stock update.
                            R = ManageLot(Prod, qte, (string)dataGridView1.Rows[i].Cells[COL_SERIE].Value, output);
                            if (R != 0)
                            {
                                m_GridColors.Add(Color.White);
                                continue;
                            }
                        }
                    }
                    C = Operation(Prod, qte);		// C is the line color see end of function
                    if (CConfig.Maxi == 2	//	Alerte Automatique sur GSM-Maxi	
                        && T==ToDo.In)          //	 marchandise réapprovisionnée
                    {
                        // Lowers the product's maximum by the input quantity: Maxi 50 with 20
                        // received gives 50 - 20 = 30.
                        m_GSM.UpdateMaxi(Prod.Id, Prod.Maxi - qte);
                    }
                    // si test effectué (CheckH32) le traitement journal s'effectue à ce moment là
                    string usr = "";
                    // The logged-in user is saved here and restored after the logbook write. With
                    // badge or login enabled, the row's badge temporarily replaces
                    // CConfig.LoginUser so the entry is attributed to the badge holder.
                    usr = CConfig.LoginUser;
                    if (!m_Inventory)
                    {
                        if (CConfig.Badge || CConfig.Login)
                        {
                            CConfig.LoginUser = (string)dataGridView1.Rows[i].Cells[COL_BADGE].Value;
                        }
                    }

                    if (CConfig.NumeroSerie == 0)       // journalisation où le N° de série gère le journal!
                    {
                        // In this OEM mode the project holds project_location, built by
                        // LoadDataToDGV2 from the P and E records. 'P1_E3' is split into project
                        // 'P1' and location 'E3' before logging.
                        if (CConfig.Custom == CConfig.OEM.IXMELIA)
                        {
                            string[] XRef = Prod.Project.Split('_');
                            if (XRef.Length > 1)
                            {
                                Prod.Project = XRef[0];
                                Prod.Emplacement = XRef[1];
                            }
                        }
                        if (time != null)
                        {
                            // The row's date text is handed to DateLogBook before the insert so
                            // the entry carries the date read from the batch.
                            m_GSM.DateLogBook(time);
                        }
                        if (T == ToDo.Out)
                        {
                            R = m_GSM.InsertLogbook3(LOG_OUTPUT, Prod, qte, SST, null, null, null, null);
                        }
                        else
                        {
                            R = m_GSM.InsertLogbook2(LOG_INPUT, Prod, qte, SST);
                        }

                        if (R != 0)
                        {
                            MessageBox.Show("Erreur à l'écriture du journal");
                        }
                    }
                    CConfig.LoginUser = usr;

                    // GESTION COMPOSITION SORTIE ICI
                    if (T == ToDo.In && CConfig.Composition == 2)     // IN
                    {
                        UC_Compositions UCC = new UC_Compositions();
                        UCC.CompositionExtract(m_GSM, Prod.Reference, qte, true);		// ! Input
                    }
                    if (T == ToDo.Out && CConfig.Composition == 3)    // OUT
                    {
                        UC_Compositions UCC = new UC_Compositions();
                        // Output rows carry a negative qte, so -qte gives CompositionExtract a
                        // positive quantity in both directions.
                        UCC.CompositionExtract(m_GSM, Prod.Reference, -qte, true);		// ! output
                    }

                    if (CConfig.Bordereau != 0)
                    {
                        if (!radioButtonNoPrint.Checked)
                        {
                            // Quantite is overwritten with this row's signed quantity only after
                            // the database update, so the printed line shows the movement rather
                            // than the stock level.
                            Prod.Quantite = qte;
                            m_PrintList.Add(Prod);		// /!\ mal gérée avec le sousstoks
                        }
                    }
                }
                CLog.Trace(i + "  " + reference + " " + C);
                m_GridColors.Add(C);
            }
            m_GSM.Close();

            // Refresh repaints the grid so the cell painter applies the newly collected colours.
            dataGridView1.Refresh();
            return R;
        }

        /// <summary>
        /// Inventory variant of the save pass. Each row's quantity becomes the stored quantity
        /// through OperationInventory and is logged, with no project, client, lot, maximum or
        /// composition handling. The print list is rebuilt from scratch.
        /// </summary>
        private int InputOutputInventory()         // Inventaire : seulement des entrées
        {
            int R = m_GSM.Open();
            if (R > 0)
            {
                TelneRo.Local.MsgBox("Impossible d'ouvrir la base", 41);
                return 1;
            }
            m_PrintList.Clear();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string reference = (string)dataGridView1.Rows[i].Cells[COL_REF].Value;
                if (reference == null)		// Fin des données
                {
                    break;
                }

                decimal qte = Tools.ConvToDecimal2((string)dataGridView1.Rows[i].Cells[COL_QTY].Value);
                Color C = Color.White;
                bool OK = true;
                string Sens = (string)dataGridView1.Rows[i].Cells[COL_OPE].Value;
                bool Out = false;
                if (!Tools.IsValidString(Sens))
                {
                    Sens = LOG_INPUT;
                }

                // Out is true for any value other than LOG_INPUT; an empty cell was turned into
                // LOG_INPUT just above.
                Out = (Sens != LOG_INPUT);

                if (OK)
                {
                    C = Color.Lime;
                    CProduct Prod = null;

                    // 20/01/2017 INVENTORY GET REFERENCES or TRY TO GET VIA IF FAILED
                    // 24/01/2017 WILL ASK IF issue as barcode
                    string Ref = GetReferenceFormBC(reference);
                    if (Ref == null)
                    {
                        // Same barcode dialog as in GetOrCreateReferenceFromBC: -1 stops the pass,
                        // and 1 leaves Ref null and the row red. 2 and 3 take the code returned by
                        // the dialog.
                        int Res = ManageBarCode(ref reference);
                        if (Res == -1)        // Arrêter tout
                        {
                            break;
                        }
                        if (Res == 1)
                        {
                            C = Color.Red;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[COL_REF].Value = reference;
                            Ref = reference;
                        }
                    }
                    else if (Ref != reference)		// si code barre, mise à jour ref  et quantité
                    {
                        dataGridView1.Rows[i].Cells[COL_REF].Value = Ref;
                    }

                    Prod = m_GSM.GetProductByReference(Ref);
                    string SST = comboBoxSST.Text;
                    if (Prod == null)
                    {
                        C = Color.Red;
                    }
                    else
                    {
                        if (Out)    // Envoyer tous en entrée
                        {
                            qte = -qte;
                        }

                        C = OperationInventory(Prod, qte);		// C is the line color see end of function

                        // Update journal
                        if (Out)
                        {
                            R = m_GSM.InsertLogbook3(LOG_OUTPUT, Prod, qte, SST, null, null, null, null);  // NOTE : En sortie donc qté négative ...
                        }
                        else
                        {
                            R = m_GSM.InsertLogbook2(LOG_INPUT, Prod, qte, SST);
                        }

                        if (!radioButtonNoPrint.Checked)
                        {
                            Prod.Quantite = qte;
                            m_PrintList.Add(Prod);		// /!\ mal gérée avec le sousstoks
                        }
                    }
                }
                m_GridColors.Add(C);
            }
            m_GSM.Close();

            dataGridView1.Refresh();

            MessageBox.Show(m_GridColors.Count.ToString());

            return R;
        }

        /// <summary>
        /// Paints each cell with its row's saved colour. Before the first save the list is empty
        /// and default colours apply. Rows beyond the list, such as the new-row placeholder, keep
        /// their default colours.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (m_GridColors.Count == 0)
            {
                return;
            }
            int R = e.RowIndex;
            if (R < 0)			// Pas d'erreur quand GSM arrive l'affichage reste identique
            {
                return;
            }
            if (R < m_GridColors.Count)
            {
                e.CellStyle.BackColor = m_GridColors[R];
            }
        }

        // Fill with additional info unused or empty
        private void FillAdditionalInfo(string stype, string reference, string qty, string client, string badge, string affaire, string serie, string sDate = null)
        {
            // Adds one grid row for a parsed record, with values in the column order
            // BatchForm_Load created. When ProjectFromClient is set and the client is empty, the
            // project's sigle becomes the client.
            if ((CConfig.ProjectFromClient) && !Tools.IsValidString(client))
            {
                CContactGSM Cli = m_GSM.GetProject(affaire);
                if (Cli != null)
                {
                    client = Cli.Sigle;
                }
            }

            // With multiple suppliers Load adds no designation column, so the row gets six values
            // and no product lookup.
            if (CConfig.MultipleSuppliers != 0)
            {
                dataGridView1.Rows.Add(stype, reference, qty, client, badge, affaire);
                return;
            }
            // Try to get the description otherwise "???" isthe content of the field
            string designation = "???";
            CProduct C = m_GSM.GetProductByReference(reference);
            if (C != null) {
                designation = C.Designation;
            }

            // Example: designation 'Box/12' gives quantity 12 in place of the scanned quantity;
            // text after a second '/' is not used.
            if (m_Package != 0 && designation.Contains("/"))
            {
                string[] row = designation.Split('/');
                decimal dec = Tools.ConvToDecimal2(row[1]);
                qty = dec.ToString();
            }
            // The value order must match the columns: serial mode puts the serial last, and Batch
            // 2 puts the date first to match the extra Date column.
            if (CConfig.NumeroSerie != 0)
            {
                dataGridView1.Rows.Add(stype, reference, designation, qty, client, badge, affaire, serie);
            }
            else
            {
                if (CConfig.Batch == 2)
                {
                    dataGridView1.Rows.Add(sDate, stype, reference, designation, qty, client, badge, affaire);
                }
                else
                {
                    dataGridView1.Rows.Add(stype, reference, designation, qty, client, badge, affaire);
                }
            }
        }

        /// <summary>
        /// Tells whether a raw batch line is already stored in t_batchs. Quotes are doubled before
        /// the line is embedded in the SQL text, and a null result from GetMyList counts as not
        /// found.
        /// </summary>
        private bool BatchHistoryExists(string Line)
        {
            List<string> L = m_GSM.GetMyList("SELECT * FROM t_batchs WHERE line_ = '" + (Line ?? "").Replace("'", "''") + "'");
            if (L == null)
            {
                return false;
            }
            if (L.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores a raw line in t_batchs so a later load of the same data skips it. Returns
        /// NonQuery's result; the caller reports non-zero.
        /// </summary>
        private int BatchHistoryAdd(string Line)
        {
            string query = "INSERT into t_batchs (line_) VALUES ('" + (Line ?? "").Replace("'", "''") + "')";
            return m_GSM.NonQuery(query);
        }

        /// <summary>
        /// Parses BATCH_FILE into grid rows. A line is either a record whose first field is a one-
        /// or two-letter code, or a plain 'reference;quantity' line. C, B, E and P set the client,
        /// badge, location and project carried to following rows; O, ON, I, I2, IF, IN and M add
        /// rows; N adjusts the last row's quantity. Timestamped lines already in t_batchs are
        /// skipped. Returns 0 after moving the file to LOG_FILE, 3 for an unknown code, 4 for a
        /// malformed plain line, 5 if the move fails.
        /// </summary>
        private int LoadDataToDGV2(CConfig.Devices Device)
        {
            string client = "";
            string badge = "";
            string affaire = "";
            string sens = "";
            string sSerie = "";
            string sEmpl = "";
            // skipLines counts already-loaded lines for the final message; repeat is true while
            // the previous parsed record was an N record.
            int skipLines = 0;
            bool repeat = false;

            dataGridView1.Rows.Clear();

            m_GSM.Open();
            using (StreamReader sr = new StreamReader(BATCH_FILE))
            {
                while (!sr.EndOfStream)
                {
                    string section = null;                  // Section datetime or electronic id (XX2D..)
                    string line = sr.ReadLine();
                    if (line.Length == 0)       // fix 24/02/23 si on a plusieurs lignes blanches à la suite
                    {
                        continue;
                    }
                    // The padding makes sure the optional fields read by index exist. 'I;R1;2'
                    // becomes 'I;R1;2;;;;', seven fields, so row[4] (or row[5] with the date
                    // offset) is an empty string instead of out of range.
                    line += ";;;;";

                    // ce traitement se passe avant la division des items puisque sur les items d'une ligne (";")
                    // ce test sert uniquement a éviter de reprendre une date déjà traité			
                    if (Regex.IsMatch(line, @"/20\d\d"))
                    {
                        // A '/' followed by 20 and two digits marks a timestamped line such as
                        // 'DD/MM/20YY hh:mm;I;R1;2'. Only such lines are checked against and added
                        // to the batch history, so plain lines are never deduplicated.
                        m_TimeStamp = true;

                        // 1 Si la ligne est déjà dans l'historique, on saute le cycle suivant
                        if (BatchHistoryExists(line))
                        {
                            // The whole padded line is the history key. The same movement read
                            // again is skipped, while one that differs in any character is loaded.
                            skipLines++;            // just a counter
                            continue;
                        }
                        // 2 Sinon : sauver la ligne dans l'historique
                        int addBatch = BatchHistoryAdd(line);
                        if (addBatch != 0)
                        {
                            m_GSM.Error();
                        }

                        // 3 Remove the first " DATA "
                        int idx = line.IndexOf(';');
                        // IndexOf always finds a ';' because of the padding. section keeps the
                        // first field, a date-time or identifier, and is passed to
                        // FillAdditionalInfo as the value for the Date column.
                        section = line.Substring(0, idx);	// datetime ou id pour le H32
                        try
                        {
                            Convert.ToDateTime(section);
                        }
                        catch
                        {
                        }
                        // Outside CSV mode the first field is removed so the code letter moves to
                        // index 0. In CSV mode the field stays, and decal shifts every index by
                        // one instead.
                        if (CConfig.Batch != 2)
                        {
                            line = line.Remove(0, idx + 1);
                        }
                    }

                    int decal = 0;
                    if (CConfig.Batch == 2)
                        decal = 1;

                    string[] row = line.Split(';');
                    // Only a first field of one or two characters is treated as a record code;
                    // anything longer is taken as the reference of a plain line.
                    if (row[decal].Length == 1 || row[decal].Length == 2)
                    {
                        switch (row[decal])
                        {
                            case "C":
                                client = row[decal + 1];
                                break;
                            case "B":
                                badge = row[decal + 1];
                                // The badge is stored for the following rows, but it becomes the
                                // logged-in user only when nobody is logged in.
                                if (Tools.IsValidString(CConfig.LoginUser))		// ne pas écraser si loggué
                                {
                                    break;
                                }
                                CConfig.LoginUser = badge;
                                break;
                            case "E":
                                sEmpl = row[decal + 1];
                                break;
                            case "O":
                                sens = LOG_OUTPUT;
                                // An 'O;OUTPUT' line is a header and adds no row, but it still
                                // switches the direction for the plain lines that follow.
                                if ((row[decal + 1].ToUpper() == "OUTPUT"))
                                {
                                    break;       // Contrôle de fin de fichier
                                }
                                // The serial is read from the fifth field after the code:
                                // 'O;R1;1;;SN9' passes 'SN9'.
                                if (CConfig.NumeroSerie != 0)
                                {
                                    FillAdditionalInfo(sens, row[decal + 1], row[decal + 2], client, badge, affaire, row[decal + 4], section);
                                }
                                else if (CConfig.Custom == CConfig.OEM.IXMELIA)
                                {
                                    // In this OEM mode the project is sent as project_location and
                                    // split back apart when the row is saved.
                                    FillAdditionalInfo(sens, row[decal + 1], row[decal + 2], client, badge, affaire + "_" + sEmpl, null, section);
                                }
                                else
                                {
                                    FillAdditionalInfo(sens, row[decal + 1], row[decal + 2], client, badge, affaire, null, section);
                                }
                                break;
                            // ON, IF and IN lines carry their own client in the fourth field
                            // instead of the value from the C record.
                            case "ON":
                                // NO BARCODE -> JUST HAND TYPED
                                FillAdditionalInfo(LOG_OUTPUT, row[decal + 1], row[decal + 2], row[decal + 3], badge, affaire, null, section);
                                break;
                            case "I2":
                            case "I":
                                sens = LOG_INPUT;
                                // An 'I;INPUT' header adds no row, as with O.
                                if ((row[decal + 1].ToUpper() == "INPUT"))		// Pour skipper lignes d'entete
                                {
                                    break;
                                }
                                // Serie ?
                                switch (CConfig.NumeroSerie)
                                {
                                    //	Nom = ref_nom
                                    case 1:
                                        FillAdditionalInfo(sens, row[decal + 1], row[decal + 2], client, badge, affaire, row[decal + 4], section);
                                        break;
                                    //	Nom = ref._client
                                    case 2:
                                        // Serial mode 2 joins the fourth and fifth fields:
                                        // 'I;R1;1;A12;SN9' passes 'A12_SN9', which ManageLot
                                        // splits into location and lot name.
                                        FillAdditionalInfo(sens, row[decal + 1], row[decal + 2], client, badge, affaire, row[decal + 3] + "_" + row[decal + 4], section);
                                        break;
                                    default:
                                        if (CConfig.Custom == CConfig.OEM.IXMELIA)
                                        {
                                            FillAdditionalInfo(sens, row[decal + 1], row[decal + 2], client, badge, affaire + "_" + sEmpl, null, section);
                                        }
                                        else
                                        {
                                            FillAdditionalInfo(sens, row[decal + 1], row[decal + 2], client, badge, affaire, null, section);
                                        }
                                        break;
                                }
                                break;
                            case "IF":
                                if (row.Length > 3)
                                {
                                    FillAdditionalInfo(LOG_INPUT, row[decal + 1], row[decal + 2], row[decal + 3], badge, affaire, null, section);
                                }
                                break;
                            case "IN":
                                if (row.Length > 3)
                                {
                                    FillAdditionalInfo(LOG_INPUT, row[decal + 1], row[decal + 2], row[decal + 3], badge, affaire, null, section);
                                }
                                break;
                            case "P":
                                affaire = row[decal + 1];
                                break;
                            // M rows get the direction text 'Mouvement', which AnalyseOperation
                            // maps to None, so they are shown but not posted.
                            case "M":
                                FillAdditionalInfo("Mouvement", row[decal + 1], row[decal + 2], client, badge, affaire, null, section);
                                break;
                            case "N":		// CATEGORIES D'OPERATIONS DE LA TABLE INVENTORY !!!					
                                sSerie = row[decal + 1];
                                // rc - 2 is the last data row because the last grid row is the
                                // new-row placeholder. The first N after another record replaces
                                // that row's quantity, and each consecutive N adds to it: I;R1;1
                                // then N;3 then N;2 leaves 5. With one row or none, the N value is
                                // dropped.
                                int rc = dataGridView1.Rows.Count;
                                if (rc > 1)
                                {
                                    if (repeat == false)		// First N
                                    {
                                        dataGridView1.Rows[rc - 2].Cells[COL_QTY].Value = row[decal+1];
                                    }
                                    else	// Subsequent N : add
                                    {
                                        decimal dcCum;
                                        decimal dcCur;
                                        try
                                        {
                                            dcCum = Convert.ToDecimal(dataGridView1.Rows[rc - 2].Cells[COL_QTY].Value);
                                            dcCur = Convert.ToDecimal(sSerie);
                                        }
                                        catch
                                        {
                                            // A non-numeric quantity closes the database and
                                            // rethrows, so the caller gets the exception and no
                                            // file is moved.
                                            m_GSM.Close();
                                            throw;
                                        }
                                        dataGridView1.Rows[rc - 2].Cells[COL_QTY].Value = (dcCum + dcCur).ToString();
                                    }
                                }
                                break;
                            // An unknown code aborts the whole load with 3; rows already added
                            // stay in the grid and BATCH_FILE is not moved.
                            default:
                                MessageBox.Show("Commande inconnue : " + line);
                                m_GSM.Close();
                                return 3;
                        }
                    }
                    else
                    {
                        if (row.Length < 2)
                        {
                            MessageBox.Show("Ligne incorrecte: \r\n" + line);
                            m_GSM.Close();
                            return 4;
                        }

                        // FIX 31032017 - ADD section
                        FillAdditionalInfo(sens, row[0], row[1], client, badge, affaire, "", null);
                    }

                    // repeat is recomputed after every parsed line, plain lines included, so only
                    // N records that follow each other directly add up. Blank and already-loaded
                    // lines skip this step and leave it unchanged.
                    repeat = (row[decal] == "N") ? true : false;
                }
            }

            m_GSM.Close();

            // supprimer l'avancement	// FIX 22/02/2017
            try
            {
                // The previous log file is deleted first because File.Move fails when the target
                // exists; the parsed file then survives only as LOG_FILE.
                File.Delete(LOG_FILE);
                File.Move(BATCH_FILE, LOG_FILE);
            }
            catch
            {
                MessageBox.Show("Suppression de OPH.txt impossible");
                return 5;
            }
            // The count covers timestamped lines found in t_batchs during this load.
            if (skipLines > 0)
            {
                MessageBox.Show(skipLines.ToString() + " opérations ignorées car déja déchargées\r\nConsultez OPH.txt");
            }
            return 0;
        }

        /// <summary>
        /// Looks for a product whose main reference equals the code, then tries the alternate
        /// supplier codes one by one. Returns the main reference of the first match, or null.
        /// </summary>
        private string GetReferenceFormBC(string BC)
        {
            //	Traitement
            string Val = null;
            CProduct Prod = m_GSM.GetProductByReference(BC);
            if (Prod == null)
            {
                for (int i = 0; i < CConfig.MultipleSuppliers; i++)	// Ref2=0 et Ref3=1, Ref4=2, Ref5=3 et Ref6=4
                {
                    Prod = m_GSM.GetProductByReff(i * 2, BC);
                    if (Prod != null)
                    {
                        break;
                    }
                }
            }
            if (Prod != null)
            {
                Val = Prod.Reference;
            }

            return Val;
        }

        /// <summary>
        /// Asks the user what to do with an unknown code. Returns -1 when the user declines to
        /// continue at a fifth-error checkpoint. Returns 3 after creating a 'Nouveau' product whose
        /// reference and two alternate codes are the code itself. Returns 2 after merging the code
        /// into a product chosen in ProductModifForm2, with Ref then holding that product's
        /// reference, and 1 to ignore it.
        /// </summary>
        private int ManageBarCode(ref string Ref)
        {
            int res = 0;

            // Abort message box after 5 errors, to be sure it's a real unknown barcode
            m_BarCodeErrors++;
            // The checkpoint comes on the 5th, 10th, 15th unknown code and so on; the counter is
            // not reset between saves.
            if (m_BarCodeErrors % 5 == 0)
            {
                bool ok = Tools.MyQuestion(this, "Voulez-vous continuer la vérification ?");
                if (!ok)
                {
                    return -1;
                }
            }
            FendatraMessageForm smf = new FendatraMessageForm();
            int choice = 0;
            // Without multiple suppliers there is no merge choice: yes maps to 3 (create), no to 1
            // (ignore).
            if (CConfig.MultipleSuppliers != 0)
            {
                choice = smf.Choices("Code-barre " + Ref + " inconnu!", "Créer la référence", "Ajouter à une référence", "Ignorer");
            }
            else
            {
                bool ok = Tools.MyQuestion(this, "Code-barre " + Ref + " inconnu!\r\nCréer la référence ?");
                if (ok)
                {
                    choice = 3;
                }
                else
                {
                    choice = 1;
                }
            }

            if (choice == 3)
            {
                // New
                CProduct Prod = new CProduct();
                Prod.Reference = Ref;
                Prod.Ref2 = Ref;
                Prod.Ref3 = Ref;
                Prod.Famille = "Nouveau";
                Prod.SousFamille = "Nouveau";
                Prod.Designation = "Nouveau";
                // InsertProduct
                res = m_GSM.InsertProduct2(Prod);
                if (res != 0)
                {
                    m_GSM.Error();
                }
                return 3;
            }
            else
            {
                if (choice == 2)
                {
                    // Merge
                    ProductModifForm2 Mod = new ProductModifForm2();
                    Mod.SetOption("Ref2", "Ref3", null);
                    Mod.SetCreate(false);
                    Mod.Set(-1);
                    Mod.SetBarCode(Ref);
                    Mod.ShowDialog();
                    Ref = Mod.GetReference();
                    return 2;
                }
                else
                {
                    // Ignore
                    return 1;
                }
            }
        }

        // Read and Stop
        private void ButtonRead()
        {
            // The button caption is the read state. ReadFendatra sets "Arrêter" while the reader
            // thread runs, and ReadStop sets it back.
            if (buttonRead.Text == "Arrêter")
            {
                ReadStop();
                return;
            }

            ReadStart();
        }

        private void buttonRead_Click(object sender, EventArgs e)
        {
            ButtonRead();
        }

        /// <summary>
        /// Prints one document for a client, a project and a list of 'reference\tquantity' lines,
        /// or does nothing when documents are off or no print is selected. The checked radio button
        /// picks the prefix and direction: reception BE, pro forma PF, delivery BS, bill FA. With
        /// none checked it stays an outgoing BS. Returns Execute's result; on 0 the output name is
        /// recorded with Persistant.
        /// </summary>
        private int PrintDocument(string Client, string Project, ListBox list1)
        {
            if (CConfig.Bordereau == 0)
            {
                return 0;
            }
            if (radioButtonNoPrint.Checked)
            {
                return 0;
            }

            ExpeRecepPrintClass EPPC = new ExpeRecepPrintClass();

            string FormPrefix = "BS";
            ExpeRecepPrintClass.TypeIO OBJ = ExpeRecepPrintClass.TypeIO.Expe;

            // Type d'entrée sortie
            if (radioButtonReception.Checked)
            {
                OBJ = ExpeRecepPrintClass.TypeIO.Recep;		// default expe
                FormPrefix = "BE";
            }
            if (radioButtonProFormat.Checked)
            {
                OBJ = ExpeRecepPrintClass.TypeIO.Expe;		// default expe
                FormPrefix = "PF";
            }
            if (radioButtonDelivery.Checked)
            {
                OBJ = ExpeRecepPrintClass.TypeIO.Expe;		// default expe
                FormPrefix = "BS";
            }
            if (radioButtonBill.Checked)
            {
                OBJ = ExpeRecepPrintClass.TypeIO.Expe;		// default expe
                FormPrefix = "FA";
            }

            EPPC.InitOld(m_GSM, OBJ, Client, "Supplier", Project, list1, "textBox", textBoxComment.Text, comboBoxProject.Text);

            string OutputFilename = FormPrefix + ".txt";   // Output file

            // Preparation du fichier excel généré depuis GSM
            string SourceFile;
            string TargetFile;
            // PrepareExcel supplies the source and target paths that Execute uses together with
            // the returned workbook path.
            string excelFile = BeldaTro.FendatraExcelPlus.PrepareExcel(FormPrefix, out SourceFile, out TargetFile, OutputFilename, ".xls");
            if (radioButtonReception.Checked)
            {
                EPPC.m_Type = ExpeRecepPrintClass.TypeDoc.BonRecep;
            }
            if (radioButtonProFormat.Checked)
            {
                EPPC.m_Type = ExpeRecepPrintClass.TypeDoc.ProFormat;
            }
            if (radioButtonDelivery.Checked)
            {
                EPPC.m_Type = ExpeRecepPrintClass.TypeDoc.BonLivr;
            }
            if (radioButtonBill.Checked)
            {
                EPPC.m_Type = ExpeRecepPrintClass.TypeDoc.Facture;
            }

            int Result = 1;
            Result = EPPC.Execute(SourceFile, excelFile, TargetFile);
            // Pas d'erreur et création persistant
            if (Result == 0)
            {
                Persistant.Add(OutputFilename, 1);
            }

            return Result;
        }

        /// <summary>
        /// Before closing, warns when timestamped data was loaded but not saved, saves the grid
        /// column widths and prints the queued products. For document types 22, 23 and 40, one
        /// document is printed per consecutive run of equal client and project. Otherwise a single
        /// document covers all products, using the first product's client (or its location in one
        /// OEM mode) and project.
        /// </summary>
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            if (m_TimeStamp && buttonSave.Enabled)      // On n'a pas sauvegardé le batch
            {
                bool ok = Tools.MyQuestion(this, "Aucune donnée enregistrée. Continuer ? ");
                if (!ok)
                {
                    return;
                }
            }

            FendatraGrid.SaveColWidth(dataGridView1, @".\TEMP\grids.txt", "batch");
            // Prepare document
            if (!radioButtonNoPrint.Checked)
            {
                ListBox List1 = new ListBox();
                // LIST OF PRODUCTS AND ECOUNTERS '\t'
                if (CConfig.Bordereau == 22 || CConfig.Bordereau == 23 || CConfig.Bordereau == 40)
                {
                    int Result = 0;
                    int i = 0;
                    string Client = null;
                    string Project = null;
                    foreach (CProduct Prod in m_PrintList)
                    {
                        // ON SAUVEGARDE TOUT LE TEMPS LE PRECEDENT
                        if (m_PrintList[i].Client != Client || m_PrintList[i].Project != Project)
                        {
                            // A run ends when the client or project changes: for A/P1, A/P1, B/P1,
                            // the A/P1 document with two lines is printed here and B/P1 after the
                            // loop. Nothing prints here for the first product because Client and
                            // Project start null. A print error stops further documents.
                            if (Project != null && Client != null)
                            {
                                Result = PrintDocument(Client, Project, List1);
                                if (Result != 0)
                                {
                                    break;
                                } // ENREGISTREMENT interrompu
                                List1.Items.Clear();
                            }
                        }
                        List1.Items.Add(Prod.Reference + "\t" + Prod.Quantite + "\t");	// ON AJOUTE CELUI CI
                        Client = m_PrintList[i].Client;
                        Project = m_PrintList[i].Project;
                        i++;
                    }
                    if (Result == 0)								// POUR LE DERNIER !!!!
                    {
                        // The last run is printed after the loop only when no earlier document
                        // failed.
                        PrintDocument(Client, Project, List1);
                    }
                }
                else // BON CLASSIQUE
                {
                    foreach (CProduct Prod in m_PrintList)
                    {
                        List1.Items.Add(Prod.Reference + "\t" + Prod.Quantite + "\t");
                    }

                    if (List1.Items.Count != 0)			// if Print exists 0=No print
                    {
                        // Street ! Ëmplacement 
                        if (CConfig.Custom == CConfig.OEM.FADEUR)
                        {
                            PrintDocument(m_PrintList[0].Emplacement, m_PrintList[0].Project, List1);
                        }
                        else
                        {
                            PrintDocument(m_PrintList[0].Client, m_PrintList[0].Project, List1);
                        }
                    }
                }
            }

            Close();
        }

        private void DisableButtons(bool AfterOutput, bool AfterInput)
        {
            dataGridView1.ClearSelection();
            AfterOutput = true;
            AfterInput = true;
            buttonRead.Enabled = false;
            buttonSimul.Enabled = false;
        }

        /// <summary>
        /// Stops any reader thread, asks for confirmation, then posts the grid. m_GridColors is
        /// cleared first so colours from this pass start at row 0. buttonSave is disabled
        /// afterwards, so the same rows cannot be posted twice and buttonQuit no longer warns.
        /// </summary>
        private void SaveAll()
        {
            BatchTools.KillThread();
            bool ok = Tools.MyQuestion(this, "Voulez-vous valider tous ces mouvements ?");
            if (!ok)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            // sauvegarde de toutes les lignes en entrée
            m_GridColors.Clear();

            if (m_Inventory)
            {
                InputOutputInventory();
            }
            else
            {
                InputOutputOperation();
            }
            dataGridView1.ClearSelection();
            buttonSave.Enabled = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// When only one of the two direction buttons is visible, the empty operation cells of the
        /// selected rows, or of all rows, get that direction before saving. With both or neither
        /// visible, the cells are left as they are.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if ((buttonOut2001.Visible == false)	// both visible beause of persistant <> 0
                && (buttonIn2001.Visible == true))
            {
                SetRowsDirection(LOG_INPUT);
            }
            if ((buttonOut2001.Visible == true)
                && (buttonIn2001.Visible == false))
            {
                SetRowsDirection(LOG_OUTPUT);
            }
            SaveAll();
        }

        /// <summary>
        /// Loads a batch file picked by the user without a reader, through the same copy-and-parse
        /// path as the readers. The copy lets LoadDataToDGV2 move BATCH_FILE away without touching
        /// the picked file.
        /// </summary>
        private void buttonSimul_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog();
            if (!File.Exists(openFileDialog1.FileName))
            {
                return;
            }

            int Res = 0;

            // Copy file in batch to be loaded.
            try
            {
                File.Copy(openFileDialog1.FileName, BATCH_FILE, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur de fichier (1) " + BATCH_FILE + " relancez GSM");
                MessageBox.Show(ex.Message);
                Res = 1;
            }

            if (Res == 0)
            {
                LoadDataToDGV2(CConfig.Devices.None);
            }
        }

        //COMBOBOX CHANGES
        private void comboBoxClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a client overwrites the client cell of every row, including clients read
            // from the batch, which GetClientInformation would otherwise prefer.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1.Rows[i].Cells[COL_CLIENT].Value = this.comboBoxClient.Text;
            }
        }

        private void comboBoxProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1.Rows[i].Cells[COL_AFFAIRE].Value = this.comboBoxProject.Text;
            }
        }

        /// <summary>
        /// The Clear box state is persisted here and restored in BatchForm_Load.
        /// </summary>
        private void checkBoxClear_CheckedChanged(object sender, EventArgs e)
        {
            Persistant2.SetBool("clearOPH.txt", checkBoxClear.Checked);
        }

        // TIMERS
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs every 500 ms while a threaded read is active and does nothing until
            // BatchTools.Done() reports the end of reception. It then loads
            // BatchTools.m_RECEIVE_FILE through BATCH_FILE and offers to erase the reader after a
            // clean load with Clear ticked. Last it calls ReadStop, which also stops this timer.
            if (!BatchTools.Done())
                return;

            File.Copy(BatchTools.m_RECEIVE_FILE, BATCH_FILE, true);
            int R = LoadDataToDGV2(CConfig.Devices.None);
            if (R == 0 && checkBoxClear.Checked)
            {
                bool ok = Tools.MyQuestion(this, "Supprimer les données du lecteur", "Delete reader's data");
                if (ok)
                {
                    // The port is reopened only for the clear command and closed again.
                    BatchTools.OpenCom();
                    BatchTools.ClearData();
                    BatchTools.Close();
                }
            }

            ReadStop();
        }

        private void SetLocalTexts()
        {
            // Replaces the French captions with texts from TelneRo.Local when the interface is not
            // French. The header part is in a try because some columns exist only in some modes;
            // indexing a missing one ends the header renaming at that point.
            radioButtonNoPrint.Text = TelneRo.Local.Text(215);
            radioButtonDelivery.Text = TelneRo.Local.Text(216);
            radioButtonReception.Text = TelneRo.Local.Text(216);
            radioButtonProFormat.Text = TelneRo.Local.Text(217);
            radioButtonBill.Text = TelneRo.Local.Text(218);
            buttonQuit.Text = TelneRo.Local.Text(412);
            buttonRead.Text = TelneRo.Local.Text(413);
            buttonSimul.Text = TelneRo.Local.Text(414);
            buttonSave.Text = TelneRo.Local.Text(415);
            labelProject.Text = TelneRo.Local.Text(416);
            labelClient.Text = TelneRo.Local.Text(417);
            labelComment.Text = TelneRo.Local.Text(418);
            try
            {
                // remplace just on first column
                if (CConfig.Batch == 2)     // CSV
                {
                    dataGridView1.Columns["Date"].HeaderText = "Date";
                }
                dataGridView1.Columns[COL_OPE].HeaderText = TelneRo.Local.Text(419);
                dataGridView1.Columns[COL_REF].HeaderText = TelneRo.Local.Text(420);
                dataGridView1.Columns[COL_DESI].HeaderText = TelneRo.Local.Text(421);
                dataGridView1.Columns[COL_QTY].HeaderText = TelneRo.Local.Text(422);
                dataGridView1.Columns[COL_CLIENT].HeaderText = TelneRo.Local.Text(423);
                dataGridView1.Columns[COL_AFFAIRE].HeaderText = TelneRo.Local.Text(424);
                dataGridView1.Columns[COL_SERIE].HeaderText = TelneRo.Local.Text(425);
            }
            catch { }
        }

        /// <summary>
        /// Builds the form from configuration. It detects the readers, sets up print options,
        /// client, project and sub-stock lists, and creates the grid columns. It then restores
        /// widths and saved choices and starts a read. With no reader configured it stops after the
        /// warning, before any grid column is created.
        /// </summary>
        private void BatchForm_Load(object sender, EventArgs e)
        {
            // DISCOVER DEVICE PARAMS SECTIONS
            m_Devices = new List<CConfig.Devices>();
            // Each configured section adds one entry, and the order here is the order in which
            // ReadStart tries readers.
            string Exist = CConfig.GetValue("BATCH_OPH_01", "COMPORT", null);
            if (Exist != null)
            {
                m_Devices.Add(CConfig.Devices.OPH2015);
            }

            Exist = CConfig.GetValue("BATCH_OPH_02", "COMPORT", null);
            if (Exist != null)
            {
                m_Devices.Add(CConfig.Devices.OPH2015);
            }

            Exist = CConfig.GetValue("BATCH_OPH_03", "COMPORT", null);
            if (Exist != null)
            {
                m_Devices.Add(CConfig.Devices.OPH2015);
            }

            Exist = CConfig.GetValue("BATCH_OPN2001_01", "COMPORT", null);
            if (Exist != null)
            {
                m_Devices.Add(CConfig.Devices.OPN2001);

                // Setting OUTPUT or INPUT to 0 hides the matching direction button, and
                // buttonSave_Click then applies the remaining direction to the rows.
                if (CConfig.GetIntValue("BATCH_OPN2001_01", "OUTPUT", 1) == 0)
                {
                    buttonOut2001.Visible = false;
                }
                if (CConfig.GetIntValue("BATCH_OPN2001_01", "INPUT", 1) == 0)
                {
                    buttonIn2001.Visible = false;
                }
                m_Package = CConfig.GetIntValue("BATCH_OPN2001_01", "PACKAGE", 0);
            }

            Exist = CConfig.GetValue("BATCH_H32_01", "PATH", null);
            if (Exist != null)
            {
                m_Devices.Add(CConfig.Devices.H32);
            }

            // A MEMOR entry reaches ReadStart's default case, which reports it and moves on to the
            // next reader.
            Exist = CConfig.GetValue("BATCH_MEMOR_01", "COMPORT", null);
            if (Exist != null)
            {
                m_Devices.Add(CConfig.Devices.MEMOR);
            }

            Exist = CConfig.GetValue("BATCH_MULTI_01", "PATH", null);
            if (Exist != null)
            {
                m_Devices.Add(CConfig.Devices.VELLARIX);
            }

            if (m_Devices.Count < 1)
            {
                //	WARN if invalid
                MessageBox.Show("Aucun lecteur batch paramétré!");
                return;
            }

            // Document options are shown only when Bordereau is non-zero. No print is checked
            // first so a fresh setup prints nothing; the saved states then overwrite it.
            radioButtonNoPrint.Visible = (CConfig.Bordereau == 0) ? false : true;
            radioButtonDelivery.Visible = (CConfig.Bordereau == 0) ? false : true;
            radioButtonReception.Visible = (CConfig.Bordereau == 0) ? false : true;
            radioButtonProFormat.Visible = (CConfig.Bordereau == 0) ? false : true;
            radioButtonBill.Visible = (CConfig.Bordereau == 0) ? false : true;

            radioButtonNoPrint.Checked = true;
            if (CConfig.Bordereau != 0)
            {
                radioButtonNoPrint.Checked = Persistant2.GetBool("CheckBoxBatch_NP.txt");
                radioButtonDelivery.Checked = Persistant2.GetBool("CheckBoxBatch_BS.txt");
                radioButtonReception.Checked = Persistant2.GetBool("CheckBoxBatch_BE.txt");
                radioButtonProFormat.Checked = Persistant2.GetBool("CheckBoxBatch_PF.txt");
                radioButtonBill.Checked = Persistant2.GetBool("CheckBoxBatch_FA.txt");
            }

            comboBoxClient.Visible = (CConfig.Client && !m_Inventory);
            labelClient.Visible = (CConfig.Client && !m_Inventory);

            comboBoxProject.Visible = (CConfig.Affaire && !m_Inventory);
            labelProject.Visible = (CConfig.Affaire && !m_Inventory);

            // 22/01/2017 histoire de sigle ou de nom en fonction du batch *.csv ou OPH/H32
            m_ProjectSigle = CConfig.GetIntValue("BATCH", "SIGLE", 0);

            // m_GSM must have been set through SetBase before the form loads, since it is opened
            // here.
            m_GSM.Open();
            if (CConfig.Client)
            {
                m_GSM.FillComboBox2(comboBoxClient, "SELECT DISTINCT societe FROM t_clients");
            }

            if (CConfig.Affaire)
            {
                m_GSM.FillComboBox2(comboBoxProject, "SELECT DISTINCT societe FROM t_affaires");
            }

            textBoxComment.Text = "";
            m_GSM.Close();

            if (CConfig.SousStock != 0)
            {
                for (int i = 0; i < CConfig.SousStock; i++)
                {
                    comboBoxSST.Items.Add(CConfig.SousStockNames[i]);
                }
                comboBoxSST.SelectedIndex = 0;
                // The saved sub-stock choice is read from a persisted file keyed by Pro.GetS() and
                // applied only when valid; otherwise the first sub-stock stays selected.
                string I = Pro.GetS();
                string Set = Persistant2.Get("SOUS_STOCK_" + I + ".txt");
                if (Tools.IsValidString2(Set))
                {
                    comboBoxSST.Text = Set;
                }
            }
            else
            {
                comboBoxSST.Visible = false;
                labelSousStock.Visible = false;
            }

            checkBoxClear.Checked = Persistant2.GetBool("clearOPH.txt");

            openFileDialog1.InitialDirectory = Environment.CurrentDirectory;
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "Text Files (.txt)|*.txt|All Files (*.*)|*.*";
            // The column creation order fixes the value order FillAdditionalInfo passes to
            // Rows.Add. The optional Date, designation, client-to-project and serial columns must
            // stay in these positions.
            if (CConfig.Batch == 2)
            {
                dataGridView1.Columns.Add("Date", "Date");
            }
            dataGridView1.Columns.Add(COL_OPE, COL_OPE);
            dataGridView1.Columns.Add(COL_REF, COL_REF);
            if (CConfig.MultipleSuppliers == 0)
            {
                dataGridView1.Columns.Add(COL_DESI, COL_DESI);
            }
            dataGridView1.Columns.Add(COL_QTY, COL_QTY);

            if (!m_Inventory)
            {
                dataGridView1.Columns.Add(COL_CLIENT, COL_CLIENT);
                if (CConfig.Custom == CConfig.OEM.FADEUR)
                {
                    dataGridView1.Columns[COL_CLIENT].HeaderText = "Client/Emplct";
                }
                dataGridView1.Columns.Add(COL_BADGE, COL_BADGE);
                dataGridView1.Columns.Add(COL_AFFAIRE, COL_AFFAIRE);
                if (CConfig.NumeroSerie != 0)
                {
                    dataGridView1.Columns.Add(COL_SERIE, COL_SERIE);
                }
            }
            FendatraGrid.LoadColWidth(dataGridView1, @".\TEMP\grids.txt", "batch", m_ColWidth);

            // Poll interval for timer1_Tick while a threaded read runs.
            timer1.Interval = 500;

            if (!TelneRo.Local.French())
            {
                SetLocalTexts();
            }

            ToolTip TT = FendatraDesign.MyToolTip();
            TT.SetToolTip(buttonIn2001, "Les codes barres selectionnés sont des entrées");
            TT.SetToolTip(buttonOut2001, "Les codes barres selectionnés sont des sorties");
            TT.SetToolTip(buttonRead, "Effectue la lecture des données");
            TT.SetToolTip(buttonQuit, "Ferme cette fenêtre");
            TT.SetToolTip(buttonSimul, "Pour la simulation sans lecteur");

            Color C1 = CConfig.DesignColorWindow;
            Color C2 = CConfig.DesignColorButton;
            FendatraDesign.ChangeAppearance(this, C1, C2);

            // Click on Read button
            ButtonRead();
        }

        // GLOBAL CHANGE OR SELECTED ROWS
        private void SetRowDirection(DataGridViewRow row, string sVal)
        {
            // Fills the direction only into empty or invalid operation cells, so directions read
            // from the batch are never overwritten.
            if (!Tools.IsValidString((string)row.Cells[COL_OPE].Value))
            {
                row.Cells[COL_OPE].Value = sVal;
            }
        }
        private void SetRowsDirection(string sVal)
        {
            // The direction goes to the selected rows when any are selected, otherwise to every
            // row.
            if (dataGridView1.SelectedRows.Count != 0)
            {
                foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                {
                    SetRowDirection(row, sVal);
                }
            }
            else
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    SetRowDirection(row, sVal);
                }
            }
        }
        private void buttonOutputs_Click_1(object sender, EventArgs e)
        {
            SetRowsDirection(LOG_OUTPUT);
        }

        private void buttonInputs_Click(object sender, EventArgs e)
        {
            SetRowsDirection(LOG_INPUT);
        }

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

        private void comboBoxClient_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the Enter key. Pressing it copies the typed text into every row,
            // including text that is not in the list and that SelectedIndexChanged would not
            // catch.
            if (e.KeyChar != 13)
                return;
            int Rows = dataGridView1.Rows.Count;
            for (int i = 0; i < Rows; i++)
            {
                dataGridView1.Rows[i].Cells[COL_CLIENT].Value = comboBoxClient.Text;
            }
        }

        private void comboBoxProject_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 13)
                return;
            int Rows = dataGridView1.Rows.Count;
            for (int i = 0; i < Rows; i++)
            {
                dataGridView1.Rows[i].Cells[COL_AFFAIRE].Value = comboBoxProject.Text;
            }
        }

        /// <summary>
        /// Disposing the designer container also disposes timer1, which was created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: creates the controls and wires every event handler used above. The
        /// alternating row style gives every other row a pale yellow background until save colours
        /// are painted over it, and buttonCheck is created hidden with no handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonRead = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.buttonIn2001 = new System.Windows.Forms.Button();
            this.buttonSimul = new System.Windows.Forms.Button();
            this.comboBoxClient = new System.Windows.Forms.ComboBox();
            this.labelClient = new System.Windows.Forms.Label();
            this.labelComment = new System.Windows.Forms.Label();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.labelSousStock = new System.Windows.Forms.Label();
            this.comboBoxSST = new System.Windows.Forms.ComboBox();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.labelProject = new System.Windows.Forms.Label();
            this.comboBoxProject = new System.Windows.Forms.ComboBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.checkBoxClear = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonOut2001 = new System.Windows.Forms.Button();
            this.radioButtonNoPrint = new System.Windows.Forms.RadioButton();
            this.radioButtonBill = new System.Windows.Forms.RadioButton();
            this.radioButtonProFormat = new System.Windows.Forms.RadioButton();
            this.radioButtonDelivery = new System.Windows.Forms.RadioButton();
            this.radioButtonReception = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(13, 66);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(701, 532);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(734, 268);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(138, 55);
            this.buttonRead.TabIndex = 1;
            this.buttonRead.Text = "Lecture";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(734, 544);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(138, 55);
            this.buttonQuit.TabIndex = 2;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // buttonIn2001
            // 
            this.buttonIn2001.Location = new System.Drawing.Point(734, 329);
            this.buttonIn2001.Name = "buttonInput2001";
            this.buttonIn2001.Size = new System.Drawing.Size(138, 55);
            this.buttonIn2001.TabIndex = 3;
            this.buttonIn2001.Text = "Entrées";
            this.buttonIn2001.UseVisualStyleBackColor = true;
            this.buttonIn2001.Click += new System.EventHandler(this.buttonInputs_Click);
            // 
            // buttonSimul
            // 
            this.buttonSimul.Location = new System.Drawing.Point(734, 514);
            this.buttonSimul.Name = "buttonSimul";
            this.buttonSimul.Size = new System.Drawing.Size(138, 24);
            this.buttonSimul.TabIndex = 6;
            this.buttonSimul.Text = "Simulation";
            this.buttonSimul.UseVisualStyleBackColor = true;
            this.buttonSimul.Click += new System.EventHandler(this.buttonSimul_Click);
            // 
            // comboBoxClient
            // 
            this.comboBoxClient.FormattingEnabled = true;
            this.comboBoxClient.Location = new System.Drawing.Point(115, 7);
            this.comboBoxClient.Name = "comboBoxClient";
            this.comboBoxClient.Size = new System.Drawing.Size(154, 24);
            this.comboBoxClient.TabIndex = 8;
            this.comboBoxClient.SelectedIndexChanged += new System.EventHandler(this.comboBoxClient_SelectedIndexChanged);
            this.comboBoxClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxClient_KeyPress);
            // 
            // labelClient
            // 
            this.labelClient.AutoSize = true;
            this.labelClient.Location = new System.Drawing.Point(21, 9);
            this.labelClient.Name = "labelClient";
            this.labelClient.Size = new System.Drawing.Size(41, 16);
            this.labelClient.TabIndex = 9;
            this.labelClient.Text = "Client";
            // 
            // labelComment
            // 
            this.labelComment.AutoSize = true;
            this.labelComment.Location = new System.Drawing.Point(20, 37);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(88, 16);
            this.labelComment.TabIndex = 11;
            this.labelComment.Text = "Commentaire";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new System.Drawing.Point(115, 37);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(572, 22);
            this.textBoxComment.TabIndex = 1;
            // 
            // labelSousStock
            // 
            this.labelSousStock.AutoSize = true;
            this.labelSousStock.Location = new System.Drawing.Point(545, 9);
            this.labelSousStock.Name = "labelSousStock";
            this.labelSousStock.Size = new System.Drawing.Size(73, 16);
            this.labelSousStock.TabIndex = 13;
            this.labelSousStock.Text = "SousStock";
            // 
            // comboBoxSST
            // 
            this.comboBoxSST.FormattingEnabled = true;
            this.comboBoxSST.Location = new System.Drawing.Point(637, 7);
            this.comboBoxSST.Name = "comboBoxSST";
            this.comboBoxSST.Size = new System.Drawing.Size(195, 24);
            this.comboBoxSST.TabIndex = 12;
            // 
            // buttonCheck
            // 
            this.buttonCheck.Location = new System.Drawing.Point(800, 35);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new System.Drawing.Size(76, 27);
            this.buttonCheck.TabIndex = 14;
            this.buttonCheck.Text = "Vérification";
            this.buttonCheck.UseVisualStyleBackColor = true;
            this.buttonCheck.Visible = false;
            // 
            // labelProject
            // 
            this.labelProject.AutoSize = true;
            this.labelProject.Location = new System.Drawing.Point(294, 10);
            this.labelProject.Name = "labelProject";
            this.labelProject.Size = new System.Drawing.Size(46, 16);
            this.labelProject.TabIndex = 15;
            this.labelProject.Text = "Affaire";
            // 
            // comboBoxProject
            // 
            this.comboBoxProject.FormattingEnabled = true;
            this.comboBoxProject.Location = new System.Drawing.Point(356, 6);
            this.comboBoxProject.Name = "comboBoxProject";
            this.comboBoxProject.Size = new System.Drawing.Size(167, 24);
            this.comboBoxProject.TabIndex = 16;
            this.comboBoxProject.SelectedIndexChanged += new System.EventHandler(this.comboBoxProject_SelectedIndexChanged);
            this.comboBoxProject.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxProject_KeyPress);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // checkBoxClear
            // 
            this.checkBoxClear.AutoSize = true;
            this.checkBoxClear.Location = new System.Drawing.Point(730, 39);
            this.checkBoxClear.Name = "checkBoxClear";
            this.checkBoxClear.Size = new System.Drawing.Size(69, 20);
            this.checkBoxClear.TabIndex = 17;
            this.checkBoxClear.Text = "Effacer";
            this.checkBoxClear.UseVisualStyleBackColor = true;
            this.checkBoxClear.CheckedChanged += new System.EventHandler(this.checkBoxClear_CheckedChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(735, 454);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(138, 55);
            this.buttonSave.TabIndex = 19;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonOut2001
            // 
            this.buttonOut2001.Location = new System.Drawing.Point(734, 393);
            this.buttonOut2001.Name = "buttonOutput2001";
            this.buttonOut2001.Size = new System.Drawing.Size(138, 55);
            this.buttonOut2001.TabIndex = 20;
            this.buttonOut2001.Text = "Sorties";
            this.buttonOut2001.UseVisualStyleBackColor = true;
            this.buttonOut2001.Click += new System.EventHandler(this.buttonOutputs_Click_1);
            // 
            // radioButtonNoPrint
            // 
            this.radioButtonNoPrint.AutoSize = true;
            this.radioButtonNoPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonNoPrint.Location = new System.Drawing.Point(733, 66);
            this.radioButtonNoPrint.Name = "radioButtonNoPrint";
            this.radioButtonNoPrint.Size = new System.Drawing.Size(146, 24);
            this.radioButtonNoPrint.TabIndex = 88;
            this.radioButtonNoPrint.Text = "Pas d\'impression";
            this.radioButtonNoPrint.UseVisualStyleBackColor = true;
            this.radioButtonNoPrint.CheckedChanged += new System.EventHandler(this.radioButtonNoPrint_CheckedChanged);
            // 
            // radioButtonBill
            // 
            this.radioButtonBill.AutoSize = true;
            this.radioButtonBill.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonBill.Location = new System.Drawing.Point(733, 170);
            this.radioButtonBill.Name = "radioButtonBill";
            this.radioButtonBill.Size = new System.Drawing.Size(82, 24);
            this.radioButtonBill.TabIndex = 87;
            this.radioButtonBill.Text = "Facture";
            this.radioButtonBill.UseVisualStyleBackColor = true;
            this.radioButtonBill.CheckedChanged += new System.EventHandler(this.radioButtonBill_CheckedChanged);
            // 
            // radioButtonProFormat
            // 
            this.radioButtonProFormat.AutoSize = true;
            this.radioButtonProFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonProFormat.Location = new System.Drawing.Point(733, 144);
            this.radioButtonProFormat.Name = "radioButtonProFormat";
            this.radioButtonProFormat.Size = new System.Drawing.Size(106, 24);
            this.radioButtonProFormat.TabIndex = 86;
            this.radioButtonProFormat.Text = "Pro Format";
            this.radioButtonProFormat.UseVisualStyleBackColor = true;
            this.radioButtonProFormat.CheckedChanged += new System.EventHandler(this.radioButtonProFormat_CheckedChanged);
            // 
            // radioButtonDelivery
            // 
            this.radioButtonDelivery.AutoSize = true;
            this.radioButtonDelivery.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDelivery.Location = new System.Drawing.Point(733, 93);
            this.radioButtonDelivery.Name = "radioButtonDelivery";
            this.radioButtonDelivery.Size = new System.Drawing.Size(121, 24);
            this.radioButtonDelivery.TabIndex = 85;
            this.radioButtonDelivery.Text = "Bon de sortie";
            this.radioButtonDelivery.UseVisualStyleBackColor = true;
            this.radioButtonDelivery.CheckedChanged += new System.EventHandler(this.radioButtonDelivery_CheckedChanged);
            // 
            // radioButtonReception
            // 
            this.radioButtonReception.AutoSize = true;
            this.radioButtonReception.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonReception.Location = new System.Drawing.Point(733, 119);
            this.radioButtonReception.Name = "radioButtonReception";
            this.radioButtonReception.Size = new System.Drawing.Size(118, 24);
            this.radioButtonReception.TabIndex = 89;
            this.radioButtonReception.Text = "Bon d\'entrée";
            this.radioButtonReception.UseVisualStyleBackColor = true;
            this.radioButtonReception.CheckedChanged += new System.EventHandler(this.radioButtonReception_CheckedChanged);
            // 
            // BatchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 611);
            this.ControlBox = false;
            this.Controls.Add(this.radioButtonReception);
            this.Controls.Add(this.radioButtonNoPrint);
            this.Controls.Add(this.radioButtonBill);
            this.Controls.Add(this.radioButtonProFormat);
            this.Controls.Add(this.radioButtonDelivery);
            this.Controls.Add(this.buttonOut2001);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.checkBoxClear);
            this.Controls.Add(this.comboBoxProject);
            this.Controls.Add(this.labelProject);
            this.Controls.Add(this.buttonCheck);
            this.Controls.Add(this.labelSousStock);
            this.Controls.Add(this.comboBoxSST);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.labelClient);
            this.Controls.Add(this.comboBoxClient);
            this.Controls.Add(this.buttonSimul);
            this.Controls.Add(this.buttonIn2001);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.buttonRead);
            this.Controls.Add(this.dataGridView1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximumSize = new System.Drawing.Size(900, 650);
            this.MinimumSize = new System.Drawing.Size(900, 650);
            this.Name = "BatchForm";
            this.Text = "Batch";
            this.Load += new System.EventHandler(this.BatchForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
