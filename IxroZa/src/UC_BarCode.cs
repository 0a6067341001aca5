/*
 * Builds a Windows Forms control that turns product, lot or CSV-file data into barcode labels and
 * sends them to a printer or a simulated preview. Label layout and printer come from a section of
 * GSM.ini loaded through CConfBC. Every print path fills the shared m_Labels queue first, then
 * calls PrintLabels. PrintLabels runs pd_PrintList once per page, and each pass draws labels in a
 * grid of m_NX columns and m_NY rows, then removes the ones it drew from the front of the queue.
 * Several handlers and hooks are virtual so that a derived control can supply the product-specific
 * lists.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using TelneRo;
using FenviRia;

namespace IxroZa
{
    public class UC_BarCode : TelneRo.UC_Mother
    {
        /// <summary>
        /// Database access object used for product lookups, label building and the EAN rewrite;
        /// each method that uses it opens and closes it itself.
        /// </summary>
        protected LibGSM m_GSM = new LibGSM();
        private CSession m_Session = new CSession();
        /// <summary>
        /// Queue of labels waiting to be printed; pd_PrintList consumes it from the front, so after
        /// a full print it is empty.
        /// </summary>
        protected List<CLabel4> m_Labels = new List<CLabel4>();
        protected string m_LastFile = "Etiquette.csv";
        /// <summary>
        /// Maps a standard page name to the name configured under its PAGE key; only renamed pages
        /// are stored, and GetOriginalNamePage reads it in reverse.
        /// </summary>
        protected Dictionary<string, string> m_PagesRenaming = new Dictionary<string, string>();
        private ToolTip TP = FendatraDesign.MyToolTip();
        private Size m_LastSize = new Size(0, 0);
        /// <summary>
        /// Static fields are shared by every instance of the control, so a value set in one
        /// instance is seen by all of them.
        /// </summary>
        public static string m_Conf = "";
        public static string m_BitelQte = "";
        public static string m_BitelNormes = "";
        public static int m_ModeEVRAVIA = 0;
        /// <summary>
        /// Name of the GSM.ini section read by InitParams; it is static, so passing a new section
        /// to InitParams changes it for all instances.
        /// </summary>
        protected static string m_Settings = "ETIQUETTE";
        public static string m_EtiquetteSelected = "";
        /// <summary>
        /// Printer last chosen with the select button; for one OEM setting, InitParams restores it
        /// after each reload of the configuration.
        /// </summary>
        public static string m_LastLabelPrinter = "";
        protected int m_PrintError = 0;
        /// <summary>
        /// Count of finished label rows; it is reset only in ResetPosition, so it keeps counting
        /// across the pages of one print job.
        /// </summary>
        int m_Current_Y = 0;
        /// <summary>
        /// Number of labels drawn during the most recent page pass.
        /// </summary>
        public int m_NbLabels = 0;
        /// <summary>
        /// Bitmap sized to the configured label area, created by InitParams; pd_PrintList refuses
        /// to draw while it is still null.
        /// </summary>
        private static Bitmap Image1;

        protected string m_Lot = null;
        protected bool multiple = false;

        protected int count = 0;

        public string m_DefaultPrinter = null;

        private IContainer components = null;

        private Button buttonPrintTest;
        private UC_Printer userControlPrinter1;
        private PictureBox pictureBox1;
        private Button buttonConfig;
        public CheckBox checkBoxSimul;
        private Button buttonPrint;
        protected TextBox textBoxQty;
        private Label label1;
        private Button buttonBuildList;
        private OpenFileDialog openFileDialog1;
        private Button buttonQuit;
        private Panel panel1;
        private Button buttonPrintList;
        protected SaveFileDialog saveFileDialog1;
        private Label labelTitle;
        protected TextBox textBoxTitle;
        private Button buttonEAN;
        private Button buttonPalette;
        private Button buttonHelp;
        private Label labelPrinterName;
        private ComboBox comboBoxprinter;
        private Button buttonSelect;
        private Label labelPrinterSelected;
        private Button buttonListSettings;
        protected Label labelPage;
        protected ComboBox comboBoxPage;

        /// <summary>
        /// Default label section text, appended to GSM.ini by CreateParamsLabel when the configured
        /// width is unusable.
        /// </summary>
        const string Params1 = @"[ETIQUETTE]
NOMBRE=3
TITRE=Titre

";
        const string Params2 = @"CODE128=2
OFFSETX=0
OFFSETY=0
";
        const string Params3 = @"X1=0
Y1=0
X2=1
Y2=8
X3=0
Y3=16
X4=0
Y4=40
HAUTEUR=20
LARGEUR=60

";
        const string Params4 = @"NB_HORIZONTAL=2
PAS_HORIZONTAL=200
NB_VERTICAL=4
ROTATION=0
PAS_VERTICAL=100";
        const string SPECIAL_LIST = "SpecialLabels.csv";

        public UC_BarCode()
        {
            InitializeComponent();
        }

        public void SetSession(CSession session)
        {
            m_Session = session;
        }

        /// <summary>
        /// Does nothing while the control is hidden; otherwise it keeps the button panel 200 pixels
        /// in from the right edge.
        /// </summary>
        private void NewSize(Size NewSize)
        {
            if (!Visible) return;
            Size = NewSize;
            panel1.Location = new Point(Width - 200, 36);
        }

        public override void RefreshAll(Control Mother = null)
        {
            if (Mother != null)
            {
                Size = Mother.Size;
            }
        }

        /// <summary>
        /// Reverse mapping by configuration: if CurrentName matches the PAGE value of StandardName,
        /// ignoring case, the standard name is returned, otherwise CurrentName is returned
        /// unchanged.
        /// </summary>
        private string GetUserPage(string StandardName, string CurrentName)
        {
            string SpecificName = CConfig.GetValue(StandardName, "PAGE", "");
            if (CurrentName.ToUpper() == SpecificName.ToUpper()) {
                return StandardName;
            }
            return CurrentName;
        }

        /// <summary>
        /// Reads the PAGE key of the page's own section, defaulting to the standard name; a renamed
        /// page is recorded in m_PagesRenaming. Dictionary.Add throws if the same standard name is
        /// recorded twice.
        /// </summary>
        protected string GetUserPage(string standardName)
        {
            string SpecificName = CConfig.GetValue(standardName, "PAGE", standardName);
            if (SpecificName == standardName) return standardName;
            m_PagesRenaming.Add(standardName, SpecificName);
            return SpecificName;
        }

        /// <summary>
        /// Looks up which standard name was renamed to this name; if no entry matches, the input is
        /// returned as is. When several keys share the value, a warning is shown and the last match
        /// found is returned.
        /// </summary>
        protected string GetOriginalNamePage(string renamed)
        {
            string Original = "";
            int nb = 0;
            if (m_PagesRenaming != null && m_PagesRenaming.ContainsValue(renamed))
            {
                foreach (KeyValuePair<string, string> pair in m_PagesRenaming)
                {
                    if (pair.Value == renamed)
                    {
                        Original = pair.Key;
                        nb++;
                    }
                }
            }
            else Original = renamed;
            if (nb > 1) Local.MsgBox("Attention, deux onglets portent le même nom", "Error, you have two pages with the same name");
            return Original;
        }

        /// <summary>
        /// Reloads label settings from the current section and refreshes the title, quantity and
        /// EAN button. If the file cannot be opened (non-zero code), the method stops and leaves
        /// the form fields untouched. The simulation flag is restored first from persisted storage.
        /// </summary>
        public virtual void InitParams(string settings = null)
        {
            if (settings != null) m_Settings = settings;
            checkBoxSimul.Checked = Persistant2.GetBool("LabelPrintSimulation");
            int retCode = CConfBC.Open(@".\GSM.ini", m_Settings, false);
            if (retCode != 0) return;
            textBoxTitle.Text = CConfBC.m_DefaultTitle;
            textBoxQty.Text = CConfBC.m_DefaultQuantity;
            buttonEAN.Visible = CConfBC.m_CodeEAN != 0;
            // The bitmap is rebuilt on every reload so that its size follows the configured area.
            Image1 = new Bitmap(CConfBC.m_AreaX, CConfBC.m_AreaY); //We need images
            if (CConfig.Custom == CConfig.OEM.SYLARO_29)
            {
                if (Tools.IsValidString(m_LastLabelPrinter)) CConfBC.m_Printer = m_LastLabelPrinter;
            }
            // A width of -1 together with a zoom of 0 is treated as a missing section, and the
            // default text is appended to GSM.ini.
            if (CConfBC.m_Largeur == -1 && CConfBC.m_Zoom == 0)
            {
                MessageBox.Show("Largeur étiquette incorrecte");
                CreateParamsLabel();
            }
        }

        /// <summary>
        /// Appends the four default blocks to the end of GSM.ini and asks the user to restart the
        /// program, because the current settings are not reloaded here.
        /// </summary>
        private void CreateParamsLabel()
        {
            StreamWriter SW = File.AppendText(@".\GSM.ini");
            SW.WriteLine(Params1);
            SW.WriteLine(Params2);
            SW.WriteLine(Params3);
            SW.WriteLine(Params4);
            Local.MsgBox("Vos paramètres étiquettes sont créés dans GSM.ini\r\nRelancez GSM", "Your parameters are updated.\r\nRestart SIM");
            SW.Close();
        }

        /// <summary>
        /// Builds a label holding only a third line. Example: line3 "ABCDEFGHIJKLM" (13 chars) and
        /// line4 "Veal stew" give "T" + "JKL" + "_" + "Veal" = "TJKL_Veal". A line3 of 12
        /// characters or fewer gives "T_" followed by the first word.
        /// </summary>
        private CLabel4 LotLabelToques(CLabel4 Lab)
        {
            string ToqueName = "T";
            if (Lab.line3.Length > 12) ToqueName += Lab.line3.Substring(9, 3);
            ToqueName += "_";
            string[] Words = Lab.line4.Split(' ');
            ToqueName += Words[0];
            return new CLabel4("", "", ToqueName, "", "", "");
        }

        private void ResetPosition()
        {
            m_Current_Y = 0;
        }

        /// <summary>
        /// PrintPage handler, also called directly with ev == null for simulation. It draws labels
        /// left to right at m_X_STEP spacing and wraps after every m_NX labels. After m_NY rows it
        /// stops and asks for another page if labels remain. Example: m_NX=2, m_NY=4, 10 labels
        /// gives 8 on page one with HasMorePages set, then the 2 left on page two.
        /// </summary>
        private void pd_PrintList(object sender, PrintPageEventArgs ev)
        {
            if (Image1 == null)
            {
                MessageBox.Show("Label error: image missing");
                return;
            }
            // The last argument requests a rotated layout whenever m_Rotation is non-zero.
            Graphics G = FendatraImage.PrepareGraphics(ev, Image1, pictureBox1, !(CConfBC.m_Rotation == 0));
            m_NbLabels = 0;
            int NLc = 0;
            Point Coord = new Point(CConfBC.m_OffsetX, CConfBC.m_OffsetY);
            foreach (CLabel4 Lab in m_Labels)
            {
                // A non-zero code from DrawLabel is stored in m_PrintError and ends the page.
                // Labels already counted are still removed below.
                int RetCode = LabelManager.DrawLabel(G, Lab, Coord);
                if (RetCode != 0)
                {
                    m_PrintError = RetCode;
                    break;
                }
                // With m_Code128 equal to 83, each label is drawn two more times, one and two X
                // steps to the right, inside the same grid cell pass.
                if (CConfBC.m_Code128 == 83)
                {
                    Point Coord2 = new Point(Coord.X + CConfBC.m_X_STEP, Coord.Y);
                    LabelManager.DrawLabel(G, Lab, Coord2);
                    Coord2 = new Point(Coord2.X + CConfBC.m_X_STEP, Coord2.Y);
                    LabelManager.DrawLabel(G, Lab, Coord2);
                }
                if (CConfBC.m_Code128 == 108)
                {
                    Point Coord2 = new Point(Coord.X, Coord.Y + 30);
                }
                m_NbLabels++;
                Coord.X += CConfBC.m_X_STEP;
                ++NLc;
                if (NLc % CConfBC.m_NX == 0)
                {
                    Coord.Y += CConfBC.m_Y_STEP;
                    Coord.X = CConfBC.m_OffsetX;
                    m_Current_Y++;
                    // Because m_Current_Y is not reset between pages, the test uses the modulo. It
                    // fires on every m_NY-th row of the job, not only the first.
                    if (m_Current_Y % CConfBC.m_NY == 0)
                    {
                        // Without event args (simulation) no further page can be requested, so
                        // only the first page's labels are drawn and removed.
                        if (ev != null)
                        {
                            if (m_NbLabels < m_Labels.Count)
                                ev.HasMorePages = true;
                        }
                        break;
                    }
                }
            }
            // Drops exactly the labels drawn on this page, so the next PrintPage call starts with
            // the first label not yet printed.
            m_Labels.RemoveRange(0, m_NbLabels);
        }

        /// <summary>
        /// Returns 0 here. It is virtual so that a derived control can fill m_Labels from its own
        /// form.
        /// </summary>
        protected virtual int FillMyListFromForm(int TypeLabel)
        {
            return 0;
        }

        /// <summary>
        /// Loads m_Labels from a CSV or text file, with one label per line and fields split by a
        /// separator found on the first line. It returns 1 if the dialog is cancelled or the file
        /// is missing, and 0 otherwise. The list is cleared only after the dialog succeeds.
        /// </summary>
        private int OpenList(bool Browse)
        {
            openFileDialog1.FileName = m_LastFile;
            openFileDialog1.Filter = "List (*.csv)|*.csv|Text (.txt)|*.txt";
            if (Browse)
            {
                string AppDir = Environment.CurrentDirectory;
                DialogResult r =  openFileDialog1.ShowDialog();
                // The file dialog can change the working directory, and relative paths such as
                // .\GSM.ini depend on it, so it is put back.
                Environment.CurrentDirectory = AppDir;
                if (r != DialogResult.OK) return 1;
                m_LastFile = openFileDialog1.FileName;  
            }
            m_Labels.Clear();
            StreamReader MyFile = null;
            string TFileName = FendatraFile.GetTempName("Label") + ".txt";
            if (!File.Exists(m_LastFile))
            {
                MessageBox.Show(m_LastFile + " n'existe pas");
                return 1;
            }
            // Reads from a temporary copy, so the source file is only opened for the copy itself.
            File.Copy(m_LastFile, TFileName, true);
            // ImportCSV_UTF7 selects UTF-7 decoding; otherwise the file is read as UTF-8.
            if (CConfig.ImportCSV_UTF7 == 0)
                MyFile = new System.IO.StreamReader(TFileName, System.Text.Encoding.UTF8);
            else
                MyFile = new System.IO.StreamReader(TFileName, System.Text.Encoding.UTF7);
            char separator = '\0';
            while (!MyFile.EndOfStream)
            {
                string Line = MyFile.ReadLine();
                if (separator == '\0') separator = FendatraFile.GetSeparator(Line);
                string[] Chart = Line.Split( separator );
                // Lines with fewer than three fields are skipped, so every label read here has at
                // least three lines filled.
                if (Chart.Length < 3) continue;
                //Patch to allow | in label
                if (Chart[2].IndexOf('|') != -1)
                {
                    // A pipe in the third field stands for the separator character, so a label
                    // text can contain the separator. Example: with ';' as separator, "A|B"
                    // becomes "A;B".
                    Chart[2] = Chart[2].Replace('|', separator);
                }
                // Field count chooses how many label lines are filled: three fields fill three
                // lines, four or five fill four, and six or more fill the first six.
                switch (Chart.Length)
                {
                    case 1:
                    case 2:
                            m_Labels.Add(new CLabel4(Chart[0], "", "", "", "", ""));
                            break;
                    case 3: 
                            m_Labels.Add(new CLabel4(Chart[0], Chart[1], Chart[2], "", "", "")); 
                        break;
                    case 4: 
                    case 5: 
                            m_Labels.Add(new CLabel4(Chart[0], Chart[1], Chart[2], Chart[3], "", "")); 
                        break;
                    default: 
                            m_Labels.Add(new CLabel4(Chart[0], Chart[1], Chart[2], Chart[3], Chart[4], Chart[5])); 
                        break;
                }
            }
            MyFile.Close();
            return 0;
        }

        /// <summary>
        /// Clearing also unchecks simulation, and through CheckedChanged this stores false as the
        /// persisted simulation flag.
        /// </summary>
        public void ClearList()
        {
            checkBoxSimul.Checked = false;
            m_Labels.Clear();
        }

        /// <summary>
        /// Adds the same instance Lab.count times, so every copy shares one object; a count of 0 or
        /// less adds nothing.
        /// </summary>
        public void AddList(CLabel4 Lab)
        {
            for (int i = 0; i < Lab.count; i++)
                m_Labels.Add(Lab);
        }

        public void AddList(List<CLabel4> LabList)
        {
            foreach (CLabel4 lab in LabList)
                AddList(lab);
        }

        private void SetLocalTexts()
        {
            labelTitle.Text = Local.Text(371);
            buttonConfig.Text = Local.Text(379);
            buttonPrintTest.Text = Local.Text(380);
            checkBoxSimul.Text = Local.Text(381);
            buttonPrint.Text = Local.Text(382);
            buttonBuildList.Text = Local.Text(383);
            buttonPrintList.Text = Local.Text(384);
            buttonQuit.Text = Local.Text(385);
            labelPrinterName.Text = Local.Text(377);
            buttonListSettings.Text = Local.Text(630);
            buttonSelect.Text = Local.Text(629);
            labelPage.Text = "Data";
        }

        /// <summary>
        /// Shows each tab under its configured name and skips names already present. Each call goes
        /// through GetUserPage, which records renamed pages.
        /// </summary>
        public void SetPages(List<TabPage> PageNames)
        {
            foreach (TabPage tp in PageNames)
            {
                string name = GetUserPage(tp.Name);
                if (!comboBoxPage.Items.Contains(name)) comboBoxPage.Items.Add(name);
            }
        }

        /// <summary>
        /// Adds names without checking for duplicates.
        /// </summary>
        public void SetPages(List<string> Names)
        {
            foreach (string name in Names) comboBoxPage.Items.Add(name);
        }

        /// <summary>
        /// InitParams must run before InitPrinters, because InitPrinters reads the printer name
        /// loaded from the section.
        /// </summary>
        protected void UserControlBarCode_Load(object sender, EventArgs e)
        {
            InitParams(m_Settings);
            InitPrinters();

            if (!Local.French()) SetLocalTexts();
            if( CConfig.Custom != CConfig.OEM.Jalvirel) buttonPalette.Visible = false;

            TP.SetToolTip(buttonConfig , Local.Msg("Paramètres de l'étiquette\r\nTouche Ctrl pour le bloc note", "Label settings\r\nCtrl key for text"));
            TP.SetToolTip(buttonPrintTest, Local.Msg("Imprime une étiquette", "Print one label"));
            TP.SetToolTip(checkBoxSimul , Local.Msg("Affiche sans imprimer", "Display without print"));
            TP.SetToolTip(buttonPrint , Local.Msg("Imprime le nombre d'étiquettes choisi", "Print the nuber of labels wanted"));
            TP.SetToolTip(buttonBuildList , Local.Msg("Génère le fichier de toutes les étiquettes", "Build an Excel file with data for all the labels")); 
            TP.SetToolTip(buttonPrintList , Local.Msg("Imprime les étiquettes du fichier choisi", "Print labels from a file"));
            TP.SetToolTip(buttonQuit , Local.Msg("Ferme l'application", "Exit application"));
            TP.SetToolTip(buttonListSettings , Local.Msg("Mise en page A4", "Page settings for label list"));

            labelPrinterSelected.Text = CLinePrinter2.DefaultPrinterGet();

            if (File.Exists("version5.txt")) buttonQuit.Visible = false;
            if (CConfig.VERSION.Contains("5.")) comboBoxPage.Visible = false;
            labelPage.Visible = false;
            // Selecting the first page raises SelectedIndexChanged, which calls InitParams a
            // second time.
            if (comboBoxPage.Items.Count > 0) comboBoxPage.SelectedIndex = 0;

            // For this OEM setting the test button becomes the main print button, and the printer
            // selection controls are hidden.
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {   
                buttonPrintTest.Text = "Imprimer";// Y compris Express
                buttonPrint.Visible = false;
                label1.Visible = false;
                label1.Visible = true;
                textBoxQty.Visible = true;
                labelPrinterName.Visible = false;
                comboBoxprinter.Visible = false;
                buttonSelect.Visible = false;
                labelPrinterSelected.Visible = false;
            }
        }

        /// <summary>
        /// Returns the Emplacement column of the product with this reference. Single quotes are
        /// doubled so that the reference stays inside the SQL string literal.
        /// </summary>
        private string GetLocation(string reference)
        {
            string query = "SELECT Emplacement FROM t_produits WHERE reference = '" + (reference ?? "").Replace("'", "''") + "'";
            Object Result = m_GSM.GetValue(query, true);
            return Result.ToString();
        }

        /// <summary>
        /// Left-pads the reference with zeros to at least 4 characters, prefixes the configured
        /// header and appends the check digit returned by ChecksumDigit2. Example: "12" becomes
        /// "0012", and an 8-digit header then gives 12 digits before the check digit.
        /// </summary>
        private string MakeBarCode(string reference)
        {
            while (reference.Length < 4)
                reference = "0" + reference;
            string full = CConfBC.m_EAN_Header + reference;
            full += BarcodeLib.CEan13.ChecksumDigit2(full); 
            return full;
        }

        protected virtual void buttonPrintFromFile_Click(object sender, EventArgs e)
        {
            // The dialog opens when Ctrl is not held. Holding Ctrl reprints the last file,
            // m_LastFile, without browsing.
            bool Browse = (ModifierKeys & Keys.Control) == Keys.Control;
            int RetCode = OpenList(!Browse);
            if (RetCode != 0)
            {
                Local.MsgBox("Impossible d'ouvrir la liste d'étiquettes", "Unable to open list of labels");
                return;
            }
            ResetPosition();
            int nb = 0;
            if (CConfBC.m_NX == 1 && CConfBC.m_NY == 1)
            {
                List<CLabel4> Temp = new List<CLabel4>(m_Labels);
                foreach (CLabel4 Lab in Temp)
                {
                    m_Labels.Clear();
                    Lab.line2 = Lab.line2.Replace('|', ';');
                    Lab.line3 = Lab.line3.Replace('|', ';');
                    m_Labels.Add(Lab);
                    PrintLabels();
                    Thread.Sleep(1000);
                    // The check runs before the increment, so the user is asked once, after the
                    // sixth label. After that, nb has passed 5 and no further question is asked.
                    if (nb++ == 5)
                    {
                        bool encore = Local.MyQuestion(this, "Continuer");
                        if (!encore)
                        {
                            break;
                        }
                    }
                }
            }
            else
                PrintLabels();
            // Only the error code of the last PrintLabels call is reported here.
            if (m_PrintError != 0) MessageBox.Show("Erreur barcode (1) No: " + m_PrintError.ToString() + "\r\n" + CLabel2.ErrorMsg);
        }

        /// <summary>
        /// Empty here; virtual so that a derived control can print a test label.
        /// </summary>
        protected virtual void buttonPrintTest_Click(object sender, EventArgs e)
        {
        }

        protected virtual void buttonPrint_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The handler works on the button's displayed text. "Configuration" opens the editor, and
        /// with Ctrl held it opens GSM.ini in an external program and switches the button to save
        /// mode. "Valider" or "Save" reloads the settings. Any other text matches no case and does
        /// nothing.
        /// </summary>
        protected virtual void buttonConfig_Click(object sender, EventArgs e)
        {
            switch ( buttonConfig.Text)
            {
                case "Configuration":
                    {
                        if( Tools.ControlKeyPressed())
                        {
                            FendatraProcess.Start(@".\GSM.ini", null);
                            buttonConfig.Text = Local.Text("Valider", "Save");
                            buttonConfig.ForeColor = Color.Red;
                            break;
                        }
                        if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
                        {
                            // For this OEM setting, the user needs both the PROD_ and GS_ rights,
                            // and the CONSULTATION login is always refused.
                            if ( !Specifique_EVRAVIA.CheckUserRights(CConfig.LoginUser, "PROD_") || !Specifique_EVRAVIA.CheckUserRights(CConfig.LoginUser, "GS_") || CConfig.LoginUser == "CONSULTATION")
                            {
                                MessageBox.Show("Vous n'avez pas les droits");
                                break;
                            }
                        }
                        F_LabelEdit FT = new F_LabelEdit();
                        FT.ShowDialog(this);
                    }
                    break;
                case "Valider":
                case "Save":
                    {
                        InitParams(null);
                        buttonConfig.Text = "Configuration";
                        buttonConfig.ForeColor = buttonHelp.ForeColor;
                    }
                    break;
            }
        }

        private void checkBoxSimul_CheckedChanged(object sender, EventArgs e)
        {
            // Saves the simulation state, which InitParams reads back at the next load.
            Persistant2.SetBool("LabelPrintSimulation", checkBoxSimul.Checked);
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            bool Close = Local.MyQuestion2(this, "Voulez-vous quitter l'application ? ", Local.Text(21));
            if (!Close) return;
            Application.Exit();
        }

        /// <summary>
        /// Asks whether EAN codes should be computed. A header that is not 8 characters only brings
        /// up a warning; the user's answer is still returned.
        /// </summary>
        protected bool VerifyEAN()
        {
            bool result = Local.MyQuestion(this, "Voulez-vous ajouter le calcul des codes EAN à partir du paramètre EAN_HEADER ? ", false);
            if (result)
            {
                if (CConfBC.m_EAN_Header.Length != 8)
                    MessageBox.Show("EAN_HEADER doit être un identifiant à 8 chiffres du type: 37008395");
            }
            return result;
        }

        /// <summary>
        /// Returns null after a message when no lot is given; otherwise the object must be a CLot,
        /// or the cast throws.
        /// </summary>
        public static CLabel4 MakeLabelFromLot(LibGSM GSM, object Obj)
        {
            if (Obj == null)
            {
                MessageBox.Show("Lot introuvable");
                return null;
            }
            return LibLabelFactory.MakeLabelForLot(GSM, (CLot)Obj);
        }

        /// <summary>
        /// Writes one semicolon-separated line per product reference to the file chosen in
        /// saveFileDialog1. It stops at the first null entry and returns the number of references
        /// processed. The database and the writer are closed in finally, even if building a label
        /// throws.
        /// </summary>
        protected virtual int GenerateListLabel(List<object> MyObj)
        {
            int nb = 0;
            Cursor.Current = Cursors.WaitCursor;
            StreamWriter SW = new StreamWriter(saveFileDialog1.FileName, false,Encoding.UTF8);
            m_GSM.Open(null);
            try
            {
                foreach (object Obj in MyObj)
                {
                    if (Obj == null) break;
                    CLabel4 Lab = LibLabelFactory.MakeLabelFromProduct2Express(m_GSM, (string)Obj, m_Lot, multiple);
                    // When Etiquette1_2 is 1, each label is written in the repeated block format
                    // of GenerateListIxritro instead of a single line.
                    if (CConfig.Etiquette1_2 == 1)
                    {
                        GenerateListIxritro(SW, Lab);
                    }
                    else
                        SW.WriteLine(Lab.line1 + ";" + Lab.line2 + ";" + Lab.line3 + ";" + Lab.line4 + ";" + Lab.line5 + ";" + Lab.line6 +";"); 
                    nb++;
                }
            }
            finally
            {
                m_GSM.Close();
                SW.Close();
            }
            Cursor.Current = Cursors.Default;
            return nb;
        }

        /// <summary>
        /// Writes the label line three times, then a line of six zeros, giving four lines per
        /// label.
        /// </summary>
        public void GenerateListIxritro(StreamWriter SW, CLabel4 Lab)
        {
            for( int i=0; i<3; i++) SW.WriteLine(Lab.line1 + ";" + Lab.line2 + ";" + Lab.line3 + ";" + Lab.line4 + ";" + Lab.line5 + ";" + Lab.line6 + ";");
            SW.WriteLine("0;0;0;0;0;0;");
        }

        /// <summary>
        /// Appends one label per lot to MyLabels, stopping at the first null, and returns how many
        /// were added.
        /// </summary>
        protected int generateList128Lots(List<CLot> MyObj, List<CLabel4> MyLabels)
        {
            int nb = 0;
            foreach (object Obj in MyObj)
            {
                if (Obj == null) break;
                CLabel4 Lab = MakeLabelFromLot(m_GSM, Obj);   
                MyLabels.Add(Lab);
                nb++;
            }
            return nb;
        }

        /// <summary>
        /// Collects references into one line and writes it after every Max references, followed by
        /// the barcode built from the last reference in that line. Example: Max=3 with A, B, C, D
        /// writes "A;B;C;&lt;code of C&gt;;", while D stays in the buffer and is never written.
        /// </summary>
        private void GenerateListEAN(List<object> MyObj, int Max)
        {
            string line = "";
            int nb = 0;
            StreamWriter SW = new StreamWriter(saveFileDialog1.FileName, false, Encoding.UTF8);
            foreach (object Obj in MyObj)
            {
                if (Obj == null) break;
                line += (string)Obj + ";";
                nb++;
                if (nb % Max == 0)
                {
                    line += MakeBarCode((string)Obj) + ";";
                    SW.WriteLine(line);
                    line = "";
                }
            }
            SW.Close();
        }

        protected virtual void buttonBuildList_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rewrites product references shorter than 13 characters into full EAN codes in the
        /// database. It requires an 8-character header and reports how many rows were changed.
        /// </summary>
        private void buttonEAN_Click(object sender, EventArgs e)
        {
            if (CConfBC.m_EAN_Header.Length != 8)
            {
                MessageBox.Show("EAN_HEADER doit être un identifiant à 8 chiffres du type: 37008395");
                return;
            }
            int rc = m_GSM.Open(null);
            object[] MyObj = new object[2000];
            // The result array holds alternating values, an id at even positions and its reference
            // at odd positions, read until the first null slot.
            rc = m_GSM.ExecReadLine2Columns("SELECT id, reference from t_produits", MyObj, 2000, 1);
            if (rc != 0)
            {
                MessageBox.Show(m_GSM.ErrorMsg);
                m_GSM.Close();
                return;
            }
            int id = 0;
            string oldref = "";
            int i = 0;
            int nb = 0;
            foreach (object Obj in MyObj)
            {
                if (Obj == null) break;
                if (i % 2 == 0)
                    id = (int)Obj;
                else
                {
                    oldref = (string)Obj;
                    if (oldref.Length < 13)
                    {
                        // The id is stored before its reference, so each update uses the id read
                        // just before.
                        rc = m_GSM.NonQuery("UPDATE t_produits SET reference='" + MakeBarCode(oldref).Replace("'", "''") + "' WHERE id = " + id.ToString());
                        if (rc != 0)
                        {
                            MessageBox.Show(m_GSM.ErrorMsg);
                            // The first failed update stops the loop. Rows already updated stay
                            // changed.
                            break;
                        }
                        nb++;
                    }
                }
                i++;
            }
            m_GSM.Close();
            MessageBox.Show(nb.ToString() + " références sont remplacées par les codes EAN");
        }

        private void buttonPalette_Click(object sender, EventArgs e)
        {
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            GsmHelp.Show(this);
        }

        /// <summary>
        /// Returns 0 here; virtual so that a derived control can print from a given table.
        /// </summary>
        public virtual int PrintLabel(string reference, string tableName)
        {
            return 0;
        }

        /// <summary>
        /// Reloads settings, replaces the queue with Lab.count copies of the product's label and
        /// prints. Any exception is shown and turned into a return value of 1.
        /// </summary>
        public int PrintLabel(string reference)
        {
            int retCode = 0;
            try
            {
                InitParams();
                ClearList();
                CLabel4 Lab = LibLabelFactory.MakeLabelFromProduct2(m_GSM, reference, null, true);
                AddList(Lab);
                PrintLabels();
            }
            catch (Exception e)
            {
                MessageBox.Show("Print error: " + e.Message);
                retCode = 1;
            }
            return retCode;
        }

        /// <summary>
        /// Same sequence as the reference overload, for a label that is already built.
        /// </summary>
        public int PrintLabel(CLabel4 label)
        {
            int retCode = 0;
            try
            {
                InitParams();
                ClearList();
                AddList(label);
                PrintLabels();
            }
            catch (Exception e)
            {
                MessageBox.Show("Print error: " + e.Message);
                retCode = 1;
            }
            return retCode;
        }

        /// <summary>
        /// Lists installed printers, then picks the configured one. A null name stops here. "0"
        /// means the system default printer. A name that is not installed brings up a warning and
        /// falls back to m_DefaultPrinter.
        /// </summary>
        public void InitPrinters()
        {
            foreach (String printer in PrinterSettings.InstalledPrinters)
                comboBoxprinter.Items.Add(printer);
            if (CConfBC.m_Printer == null) return;
            if (CConfBC.m_Printer == "0") CConfBC.m_Printer =  CLinePrinter2.DefaultPrinterGet();
            if (!comboBoxprinter.Items.Contains(CConfBC.m_Printer))
            {
                if (Tools.IsValidString(CConfBC.m_Printer)) Local.MsgBox("L'imprimante n'est pas installée: ", "Printer not installed: ", CConfBC.m_Printer);
                comboBoxprinter.Text = m_DefaultPrinter;
            }
            else comboBoxprinter.Text = CConfBC.m_Printer;
        }

        /// <summary>
        /// Makes the combo box choice the active label printer and keeps it in m_LastLabelPrinter,
        /// so it survives later reloads for one OEM setting.
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            CConfBC.m_Printer = comboBoxprinter.Text;
            labelPrinterSelected.Text = CConfBC.m_Printer;
            m_LastLabelPrinter = CConfBC.m_Printer;
        }

        /// <summary>
        /// Prints the whole m_Labels queue and returns m_PrintError, which is 0 on success. For a
        /// real print the configured printer is installed as the system default first and restored
        /// after the job. In simulation, one page pass is drawn without a PrintDocument.
        /// </summary>
        public int PrintLabels()
        {
            if (!checkBoxSimul.Checked)
            {
                if (Tools.IsValidString2(CConfBC.m_Printer))
                {
                    CLinePrinter2.DefaultPrinterInstall(CConfBC.m_Printer);
                    CLog.Trace("Imprimante ciblée:  " + CConfBC.m_Printer);
                }
                else CLog.Trace("Imprimante par defaut:  " + CLinePrinter2.DefaultPrinterGet());
                if (!Tools.IsValidString(labelPrinterSelected.Text)) labelPrinterSelected.Text = CLinePrinter2.DefaultPrinterGet();
            }
            ResetPosition();
            m_PrintError = 0;
            // The title typed in the form is passed to the label drawing code through a static
            // field before any label is drawn.
            CLabel2.m_Title = textBoxTitle.Text;
            if (checkBoxSimul.Checked) pd_PrintList(this, null);
            else
            {
                PrintDocument pd = new PrintDocument();
                pd.PrintPage += new PrintPageEventHandler(pd_PrintList);
                try
                {
                    pd.Print();
                }
                catch (Exception ex)
                {
                    m_PrintError = 1;
                    MessageBox.Show(ex.Message);
                }
            }
            if (!checkBoxSimul.Checked) CLinePrinter2.DefaultPrinterRestore();
            return m_PrintError;
        }

        private void comboBoxPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the data page reloads the label settings from the current section.
            InitParams();
        }

        /// <summary>
        /// Opens the page layout dialog; for one OEM setting the PROD_ right is required and the
        /// CONSULTATION login is refused.
        /// </summary>
        private void buttonListSettings_Click_1(object sender, EventArgs e)
        {
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                if (!Specifique_EVRAVIA.CheckUserRights(CConfig.LoginUser, "PROD_") || CConfig.LoginUser == "CONSULTATION")
                {
                    MessageBox.Show("Vous n'avez pas les droits");
                    return;
                }
            }
            F_LabelList FL = new F_LabelList();
            FL.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The action buttons sit in panel1, which NewSize moves to the right
        /// edge. buttonPrintList is wired to buttonPrintFromFile_Click and buttonListSettings to
        /// buttonListSettings_Click_1.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonPrintTest = new Button();
            this.pictureBox1 = new PictureBox();
            this.buttonConfig = new Button();
            this.checkBoxSimul = new CheckBox();
            this.buttonPrint = new Button();
            this.textBoxQty = new TextBox();
            this.label1 = new Label();
            this.buttonBuildList = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.buttonQuit = new Button();
            this.panel1 = new Panel();
            this.buttonListSettings = new Button();
            this.buttonPalette = new Button();
            this.buttonEAN = new Button();
            this.buttonPrintList = new Button();
            this.buttonHelp = new Button();
            this.saveFileDialog1 = new SaveFileDialog();
            this.labelTitle = new Label();
            this.textBoxTitle = new TextBox();
            this.labelPrinterName = new Label();
            this.comboBoxprinter = new ComboBox();
            this.buttonSelect = new Button();
            this.labelPrinterSelected = new Label();
            this.labelPage = new Label();
            this.comboBoxPage = new ComboBox();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPrintTest
            // 
            this.buttonPrintTest.Location = new Point(31, 74);
            this.buttonPrintTest.Margin = new Padding(7);
            this.buttonPrintTest.Name = "buttonPrintTest";
            this.buttonPrintTest.Size = new Size(197, 59);
            this.buttonPrintTest.TabIndex = 87;
            this.buttonPrintTest.Text = "Essai";
            this.buttonPrintTest.UseVisualStyleBackColor = true;
            this.buttonPrintTest.Click += new EventHandler(this.buttonPrintTest_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.Location = new Point(73, 540);
            this.pictureBox1.Margin = new Padding(6, 5, 6, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(966, 306);
            this.pictureBox1.TabIndex = 89;
            this.pictureBox1.TabStop = false;
            // 
            // buttonConfig
            // 
            this.buttonConfig.Location = new Point(31, 5);
            this.buttonConfig.Margin = new Padding(7);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Size = new Size(197, 59);
            this.buttonConfig.TabIndex = 90;
            this.buttonConfig.Text = "Configuration";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new EventHandler(this.buttonConfig_Click);
            // 
            // checkBoxSimul
            // 
            this.checkBoxSimul.AutoSize = true;
            this.checkBoxSimul.Location = new Point(41, 149);
            this.checkBoxSimul.Margin = new Padding(6, 5, 6, 5);
            this.checkBoxSimul.Name = "checkBoxSimul";
            this.checkBoxSimul.Size = new Size(134, 27);
            this.checkBoxSimul.TabIndex = 91;
            this.checkBoxSimul.Text = "Simulation";
            this.checkBoxSimul.UseVisualStyleBackColor = true;
            this.checkBoxSimul.CheckedChanged += new EventHandler(this.checkBoxSimul_CheckedChanged);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new Point(31, 185);
            this.buttonPrint.Margin = new Padding(7);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(197, 59);
            this.buttonPrint.TabIndex = 93;
            this.buttonPrint.Text = "Impression multiple";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
            // 
            // textBoxQty
            // 
            this.textBoxQty.Location = new Point(134, 253);
            this.textBoxQty.Margin = new Padding(7);
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new Size(87, 31);
            this.textBoxQty.TabIndex = 94;
            this.textBoxQty.Text = "3";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(35, 257);
            this.label1.Margin = new Padding(7, 0, 7, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 23);
            this.label1.TabIndex = 95;
            this.label1.Text = "Nbr";
            // 
            // buttonBuildList
            // 
            this.buttonBuildList.Location = new Point(31, 295);
            this.buttonBuildList.Margin = new Padding(7);
            this.buttonBuildList.Name = "buttonBuildList";
            this.buttonBuildList.Size = new Size(197, 59);
            this.buttonBuildList.TabIndex = 96;
            this.buttonBuildList.Text = "Générer liste";
            this.buttonBuildList.UseVisualStyleBackColor = true;
            this.buttonBuildList.Click += new EventHandler(this.buttonBuildList_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new Point(31, 656);
            this.buttonQuit.Margin = new Padding(7);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new Size(197, 59);
            this.buttonQuit.TabIndex = 97;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new EventHandler(this.buttonQuit_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonListSettings);
            this.panel1.Controls.Add(this.buttonPalette);
            this.panel1.Controls.Add(this.buttonEAN);
            this.panel1.Controls.Add(this.buttonPrintList);
            this.panel1.Controls.Add(this.buttonConfig);
            this.panel1.Controls.Add(this.buttonQuit);
            this.panel1.Controls.Add(this.buttonPrintTest);
            this.panel1.Controls.Add(this.buttonBuildList);
            this.panel1.Controls.Add(this.checkBoxSimul);
            this.panel1.Controls.Add(this.textBoxQty);
            this.panel1.Controls.Add(this.buttonPrint);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(1336, 23);
            this.panel1.Margin = new Padding(6, 5, 6, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(247, 737);
            this.panel1.TabIndex = 98;
            // 
            // buttonListSettings
            // 
            this.buttonListSettings.Location = new Point(31, 367);
            this.buttonListSettings.Margin = new Padding(7);
            this.buttonListSettings.Name = "buttonListSettings";
            this.buttonListSettings.Size = new Size(197, 59);
            this.buttonListSettings.TabIndex = 101;
            this.buttonListSettings.Text = "Mise en page";
            this.buttonListSettings.UseVisualStyleBackColor = true;
            this.buttonListSettings.Click += new EventHandler(this.buttonListSettings_Click_1);
            // 
            // buttonPalette
            // 
            this.buttonPalette.Location = new Point(31, 583);
            this.buttonPalette.Margin = new Padding(7);
            this.buttonPalette.Name = "buttonPalette";
            this.buttonPalette.Size = new Size(197, 59);
            this.buttonPalette.TabIndex = 100;
            this.buttonPalette.Text = "Palette";
            this.buttonPalette.UseVisualStyleBackColor = true;
            this.buttonPalette.Click += new EventHandler(this.buttonPalette_Click);
            // 
            // buttonEAN
            // 
            this.buttonEAN.Location = new Point(31, 510);
            this.buttonEAN.Margin = new Padding(7);
            this.buttonEAN.Name = "buttonEAN";
            this.buttonEAN.Size = new Size(197, 59);
            this.buttonEAN.TabIndex = 99;
            this.buttonEAN.Text = "Codes EAN";
            this.buttonEAN.UseVisualStyleBackColor = true;
            this.buttonEAN.Click += new EventHandler(this.buttonEAN_Click);
            // 
            // buttonPrintList
            // 
            this.buttonPrintList.Location = new Point(31, 439);
            this.buttonPrintList.Margin = new Padding(7);
            this.buttonPrintList.Name = "buttonPrintList";
            this.buttonPrintList.Size = new Size(197, 59);
            this.buttonPrintList.TabIndex = 98;
            this.buttonPrintList.Text = "Imprimer liste";
            this.buttonPrintList.UseVisualStyleBackColor = true;
            this.buttonPrintList.Click += new EventHandler(this.buttonPrintFromFile_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new Point(0, 0);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(75, 23);
            this.buttonHelp.TabIndex = 0;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new Point(42, 153);
            this.labelTitle.Margin = new Padding(7, 0, 7, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(47, 23);
            this.labelTitle.TabIndex = 101;
            this.labelTitle.Text = "Titre";
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.BackColor = SystemColors.Control;
            this.textBoxTitle.Location = new Point(204, 153);
            this.textBoxTitle.Margin = new Padding(6, 5, 6, 5);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new Size(521, 31);
            this.textBoxTitle.TabIndex = 102;
            // 
            // labelPrinterName
            // 
            this.labelPrinterName.AutoSize = true;
            this.labelPrinterName.Location = new Point(42, 81);
            this.labelPrinterName.Margin = new Padding(7, 0, 7, 0);
            this.labelPrinterName.Name = "labelPrinterName";
            this.labelPrinterName.Size = new Size(122, 23);
            this.labelPrinterName.TabIndex = 106;
            this.labelPrinterName.Text = "Imprimante";
            // 
            // comboBoxprinter
            // 
            this.comboBoxprinter.FormattingEnabled = true;
            this.comboBoxprinter.Location = new Point(199, 77);
            this.comboBoxprinter.Margin = new Padding(7);
            this.comboBoxprinter.Name = "comboBoxprinter";
            this.comboBoxprinter.Size = new Size(526, 31);
            this.comboBoxprinter.TabIndex = 105;
            // 
            // buttonSelect
            // 
            this.buttonSelect.Location = new Point(757, 62);
            this.buttonSelect.Margin = new Padding(7);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new Size(239, 59);
            this.buttonSelect.TabIndex = 104;
            this.buttonSelect.Text = "Selectionner";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new EventHandler(this.buttonSelect_Click);
            // 
            // labelPrinterSelected
            // 
            this.labelPrinterSelected.AutoSize = true;
            this.labelPrinterSelected.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelPrinterSelected.Location = new Point(198, 117);
            this.labelPrinterSelected.Margin = new Padding(5, 0, 5, 0);
            this.labelPrinterSelected.Name = "labelPrinterSelected";
            this.labelPrinterSelected.Size = new Size(86, 30);
            this.labelPrinterSelected.TabIndex = 107;
            this.labelPrinterSelected.Text = "label3";
            // 
            // labelPage
            // 
            this.labelPage.AutoSize = true;
            this.labelPage.Location = new Point(42, 12);
            this.labelPage.Margin = new Padding(7, 0, 7, 0);
            this.labelPage.Name = "labelPage";
            this.labelPage.Size = new Size(96, 23);
            this.labelPage.TabIndex = 111;
            this.labelPage.Text = "Données";
            // 
            // comboBoxPage
            // 
            this.comboBoxPage.FormattingEnabled = true;
            this.comboBoxPage.Location = new Point(199, 7);
            this.comboBoxPage.Margin = new Padding(7);
            this.comboBoxPage.Name = "comboBoxPage";
            this.comboBoxPage.Size = new Size(526, 31);
            this.comboBoxPage.TabIndex = 110;
            this.comboBoxPage.SelectedIndexChanged += new EventHandler(this.comboBoxPage_SelectedIndexChanged);
            // 
            // UC_BarCode
            // 
            this.AutoScaleDimensions = new SizeF(12F, 23F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelPage);
            this.Controls.Add(this.comboBoxPage);
            this.Controls.Add(this.labelPrinterSelected);
            this.Controls.Add(this.labelPrinterName);
            this.Controls.Add(this.comboBoxprinter);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox1);
            this.Margin = new Padding(6, 5, 6, 5);
            this.Name = "UC_BarCode";
            this.Size = new Size(1685, 933);
            this.Load += new EventHandler(this.UserControlBarCode_Load);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
