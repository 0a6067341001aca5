/*
 * Shows a database table of contacts (suppliers, clients, jobs or business records, depending on
 * m_TableName and m_Section) in a grid, with a search combo and button per column and a side panel
 * of actions. On Load it restores combo histories, opens the connection to fill combos, loads the
 * table through GetSpecialRequest and RefreshFromDB, then localises, renames and resizes the
 * controls. Searches, refreshes and edits all end in RefreshFromDB, which rebinds the grid and
 * reapplies column renaming, plus row colouring for the OBDERO_80 build. Grid rows and buttons
 * route through Action, which resolves the selected ID into a CContactGSM before opening mail,
 * web, edit or create. Many branches depend on CConfig.Custom, so the same control behaves
 * differently per customer build.
 */
using WellaNia;
using TelneRo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace IxroZa
{
    public class UC_Contacts : UC_Mother
    {
        /// <summary>
        /// Business record name captured from the "affaire" column on the last mouse-down in the
        /// OBDERO_80 grid; the Dossier menu uses it to build a folder path.
        /// </summary>
        private string m_affaire;

        public Button buttonWeb;
        public Button buttonQuit;
        public Button buttonMail;
        public Button buttonModif;
        public Button buttonNew;
        public Panel panel1;
        public Button buttonRefresh;
        public Button buttonExport;
        public Button buttonNom;
        public ComboBox comboBoxNom;
        public ComboBox comboBoxVille;
        public Button buttonSociete;
        public ComboBox comboBoxSociete;
        SaveFileDialog saveFileDialog1;
        OpenFileDialog openFileDialog1;
        public Button buttonVille;
        BindingSource bindingSource1;
        protected DataGridView dataGridView1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem mailToolStripMenuItem;
        private ToolStripMenuItem siteWebToolStripMenuItem;
        private ToolStripMenuItem modifierToolStripMenuItem;
        private ToolStripMenuItem nouveauToolStripMenuItem;
        private ToolStripMenuItem labelToolStripMenuItem;
        public Button buttonPoste;
        public ComboBox comboBoxPoste;
        public Button buttonID;
        public ComboBox comboBoxID;
        public Button buttonAddress;
        public ComboBox comboBoxAddress;
        public Button buttonFirstName;
        public ComboBox comboBoxFirstName;
        public Button buttonLogo;
        public ComboBox comboBoxLogo;
        public ComboBox comboBoxPays;
        public Button buttonPays;
        public Button buttonPlaning;
        private CheckBox checkBoxArchive;
        private CheckBox checkBoxAttente;
        public Button buttonInvisible;

        /// <summary>
        /// Replaces the default LibGSM created in the field initializer; it has to run before Load,
        /// because Init and every refresh use m_GSM.
        /// </summary>
        public void Set(LibGSM gsm) { m_GSM = gsm; }

        /// <summary>
        /// Layout helper shared by both NewSize overloads; they register the same control groups
        /// with it on every resize.
        /// </summary>
        protected Resize m_GSMResize = new Resize();
        public Size? m_ToResize = new Size(0, 0);
        /// <summary>
        /// Data access object: each method opens it, runs its queries and closes it again, rather
        /// than keeping one connection for the control's lifetime.
        /// </summary>
        protected LibGSM m_GSM = new LibGSM();
        private OBDERO.LibObdero m_SO = new OBDERO.LibObdero();
        /// <summary>
        /// Stays null until the host sets it; RefreshAll(Control) returns without querying while it
        /// is null, and the OBDERO_80 build may swap "t_affaires" for "t_obdero" on Load.
        /// </summary>
        public string m_TableName = null;
        /// <summary>
        /// Prefix for combo history files: LoadCombo appends the combo name and ".txt", giving e.g.
        /// ".\TEMP\CBC_comboBoxVille.txt".
        /// </summary>
        string m_FileCombo = ".\\TEMP\\CBC_";
        /// <summary>
        /// Appended by RequestCombo to every search query unless the lot type is Calverel_4.
        /// </summary>
        private string m_SQL_Order = " ORDER BY id DESC";
        /// <summary>
        /// Selects the column naming set in RenameColumnsAndbuttons and the per-section branches of
        /// LoadIXVOTIA and the FTP export.
        /// </summary>
        protected string m_Section = "FOURNISSEURS";
        /// <summary>
        /// Static, so it is shared by all instances; -1 means not yet read, and Init reads the
        /// PLANNING/GANNT setting only the first time.
        /// </summary>
        protected static int m_Gannt = -1;

        /// <summary>
        /// Column labels handed to the edit forms (F_Job, F_Contact) through SetLabels.
        /// </summary>
        public string[] m_ColumnHeader = new string[25];
        readonly ToolTip TP = FendatraDesign.MyToolTip();
        private ToolStripMenuItem dossierToolStripMenuItem;
        private ToolStripMenuItem rentalsToolStripMenuItem;
        public Button buttonImport;
        /// <summary>
        /// Last size applied by NewSize(Size); a repeat of the same size is ignored.
        /// </summary>
        Size m_LastSize = new Size(0, 0);
        string[] COL_FR_NAMES = { "ID", "Société", "Sigle", "Web", "Adresse", "CodePostal", "Ville", "Pays", "Nom"
                                , "Prénom", "Poste", "Tel1", "Tel2", "Fax", "Mail", "13", "14", "15"
                                , "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", };

        string[] COL_EN_NAMES = { "ID", "Company", "Logo", "Web", "Address", "ZipCode", "City", "Country", "Name"
                                , "FirstName", "Job", "Tel1", "Tel2", "Fax", "eMail", "13", "14", "15"
                                , "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", };

        /// <summary>
        /// Set while saved column widths are being applied, so dataGridView1_ColumnWidthChanged
        /// does not write the widths back as they load.
        /// </summary>
        bool m_LoadingColWidth = false;

        public UC_Contacts()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the base SetRights. Button visibility comes from bit 2 of CConfig.LoginRights, not
        /// from the rights argument, which is only stored in m_Rights.
        /// </summary>
        public new void SetRights(uint rights)
        {
            var rnew = Tools.TestBit(CConfig.LoginRights, 2);
            buttonNew.Visible = rnew;
            buttonModif.Visible = rnew;
            m_Rights = rights;
        }

        /// <summary>
        /// Opens the default connection, fills the search combos, then binds the grid and applies
        /// the table colours. In DICO_3 mode each combo is filled with the distinct values of its
        /// column, ordered; in every other mode only three combos are reloaded from the history
        /// file prefix with a limit of 1000. The connection is closed before the grid is touched.
        /// </summary>
        void Init()
        {
            m_GSM.SetDefaultConnection();
            var rt = m_GSM.Open();
            // A non-zero return from Open is reported, but the combo fills still run.
            if (rt != 0)
                m_GSM.Error();

            var CM = CConfig.ComboMode;
            switch (CM)
            {
                case CConfig.ModeCombo.DICO_3:
                    m_GSM.FillComboBox4(comboBoxSociete, "SELECT DISTINCT Societe FROM " + m_TableName + " ORDER BY Societe", 0);
                    m_GSM.FillComboBox4(comboBoxLogo, "SELECT DISTINCT Sigle FROM " + m_TableName + " ORDER BY Sigle", 0);
                    m_GSM.FillComboBox4(comboBoxAddress, "SELECT DISTINCT Adresse FROM " + m_TableName + " ORDER BY Adresse", 0);
                    m_GSM.FillComboBox4(comboBoxVille, "SELECT DISTINCT Ville FROM " + m_TableName + " ORDER BY Ville", 0);
                    m_GSM.FillComboBox4(comboBoxPays, "SELECT DISTINCT Pays FROM " + m_TableName + " ORDER BY Pays", 0);
                    m_GSM.FillComboBox4(comboBoxNom, "SELECT DISTINCT Nom FROM " + m_TableName + " ORDER BY Nom", 0);
                    m_GSM.FillComboBox4(comboBoxFirstName, "SELECT DISTINCT Prenom FROM " + m_TableName + " ORDER BY Prenom", 0);
                    m_GSM.FillComboBox4(comboBoxPoste, "SELECT DISTINCT Poste FROM " + m_TableName + " ORDER BY Poste", 0);
                    break;

                default:
                    Tools.LoadComboBox(comboBoxSociete, m_FileCombo, 1000);
                    Tools.LoadComboBox(comboBoxVille, m_FileCombo, 1000);
                    Tools.LoadComboBox(comboBoxNom, m_FileCombo, 1000);
                    break;
            }

            m_GSM.Close();

            dataGridView1.DataSource = bindingSource1;
            DGV.ChangeColor(dataGridView1, CConfig.DesignColorTable);
            if (m_Gannt == -1)
                m_Gannt = CConfig.GetIntValue("PLANNING", "GANNT", 0);
        }


        /// <summary>
        /// With a parent control it only resizes to the parent's size and does not query. Without
        /// one it reloads the grid from the query GetSpecialRequest builds for the current build
        /// and table.
        /// </summary>
        public override void RefreshAll(Control Mother = null)
        {
            if (Mother != null)
                NewSize(Mother.Size);
            else
            {
                if (m_TableName == null)
                    return;
                var request = "select * from " + m_TableName + " ORDER BY ID DESC";
                // Remaps the table before the query is built, so OBDERO_80 builds always read
                // "t_obdero" even if the host set "t_affaires".
                if (CConfig.CUSTOM(CConfig.OEM.OBDERO_80))
                    if (m_TableName == "t_affaires")
                        m_TableName = "t_obdero";
                RefreshFromDB(GetSpecialRequest());
            }
        }

        /// <summary>
        /// Builds the SELECT used for a full reload, based on the customer build. LUIS_ACME_78
        /// sorts by company; TALDATRO_73 sorts suppliers and clients by company and business
        /// records by Sigle, and leaves the query empty for any other table. OBDERO_80 returns a
        /// narrow column list filtered on Livre. Every other case sorts by ID descending.
        /// </summary>
        private string GetSpecialRequest()
        {
            string query = "";
            switch (CConfig.Custom)
            {
                case CConfig.OEM.LUIS_ACME_78:
                    query = "SELECT * FROM " + m_TableName + " ORDER BY Societe ASC";
                    break;

                case CConfig.OEM.TALDATRO_73:
                    switch (m_TableName)
                    {
                        case "t_fournisseurs":
                        case "t_clients":
                            query = "SELECT * FROM " + m_TableName + " ORDER BY Societe ASC";
                            break;

                        case "t_affaires":
                            query = "SELECT * FROM " + m_TableName + " ORDER BY Sigle ASC";
                            break;
                    }
                    break;

                case CConfig.OEM.OBDERO_80:
                    // The two check boxes pick the Livre filter, and later assignments override
                    // earlier ones. Neither checked excludes 'Attente' and 'Archive'; Archive
                    // alone shows only 'Archive'; Attente alone shows only 'Attente'; both checked
                    // show every row whose Livre is not empty.
                    if (m_TableName == "t_obdero")
                    {
                        // Side effect: building the query also reveals the Dossier context menu
                        // entry, because it only makes sense for this table.
                        dossierToolStripMenuItem.Visible = true;
                        query = "select id, affaire, sigle, typeaffaire, DateLivraisonInitial, DateLivraisonModifiee, Livre from " + m_TableName + " WHERE Livre <> 'Attente' AND Livre <> 'Archive' ORDER BY ID DESC";
                        if (checkBoxArchive.Checked)
                            query = "select id, affaire, sigle, typeaffaire, DateLivraisonInitial, DateLivraisonModifiee, Livre from " + m_TableName + " WHERE Livre = 'Archive' ORDER BY ID DESC";
                        if (checkBoxAttente.Checked)
                            query = "select id, affaire, sigle, typeaffaire, DateLivraisonInitial, DateLivraisonModifiee, Livre from " + m_TableName + " WHERE Livre = 'Attente' ORDER BY ID DESC";
                        if ((checkBoxAttente.Checked) && (checkBoxArchive.Checked))
                            query = "select id, affaire, sigle, typeaffaire, DateLivraisonInitial, DateLivraisonModifiee, Livre from " + m_TableName + " WHERE Livre <> '' ORDER BY ID DESC";
                    }
                    else
                        query = "select * from " + m_TableName + " ORDER BY ID DESC";
                    break;

                default:
                    query = "select * from " + m_TableName + " ORDER BY ID DESC";
                    break;
            }

            return query;
        }

        /// <summary>
        /// Colours one grid row from the dates of the business record named in the affaire column.
        /// Each check that passes overwrites rt, so the last matching rule wins. The order of
        /// precedence is "En Pose", then a past modified delivery date, a past production end, a
        /// past production start, and a past steel start. Example: production start in the past and
        /// production end still in the future leaves rt = 2, and the row turns blue. Empty date
        /// strings are skipped; a non-empty one that DateTime.Parse cannot read throws.
        /// </summary>
        private void PaintCellObderoDate(DataGridViewRow row, int colAffaireIndex)
        {
            OBDERO.CAffaire affaire = new OBDERO.CAffaire();

            affaire = m_SO.GetAffaire(row.Cells[colAffaireIndex].Value.ToString());
            int rt = 0;

            // A record not found leaves the row's default colour unchanged.
            if (affaire == null)
                return;

            // Gris
            if (affaire.DateDebutAcier.ToString() != "")
            {
                DateTime oDate = DateTime.Parse(affaire.DateDebutAcier.ToString());
                int result = System.DateTime.Compare(oDate, System.DateTime.Now);
                // -1 = oDate plus ancienne que now
                if (result == -1)
                    rt = 1;
            }
            // Bleu
            if (affaire.DateDebutProd.ToString() != "")
            {
                DateTime oDate = DateTime.Parse(affaire.DateDebutProd.ToString());
                int result = System.DateTime.Compare(oDate, System.DateTime.Now);

                if (result == -1)
                    rt = 2;
            }

            // Vert
            if (affaire.DateFinProd.ToString() != "")
            {
                DateTime oDate = DateTime.Parse(affaire.DateFinProd.ToString());
                int result = System.DateTime.Compare(oDate, System.DateTime.Now);

                if (result == -1)
                    rt = 3;
            }
            // Rouge
            if (affaire.DateLivraisonModifiee.ToString() != "")
            {
                DateTime oDate = DateTime.Parse(affaire.DateLivraisonModifiee.ToString());
                int result = System.DateTime.Compare(oDate, System.DateTime.Now);
                if (result == -1)
                    rt = 4;
            }
            // Violet
            if (affaire.livre.ToString() == "En Pose")
            {
                rt = 5;
            }


            // rt 0 means no date has passed and the status is not "En Pose"; the row keeps its
            // current colour.
            switch (rt)
            {
                case 0:
                    break;

                case 1:
                    row.DefaultCellStyle.BackColor = Color.LightGray;
                    break;

                case 2:
                    row.DefaultCellStyle.BackColor = Color.Blue;
                    break;

                case 3:
                    row.DefaultCellStyle.BackColor = Color.FromArgb(149, 197, 81);
                    break;

                case 4:
                    row.DefaultCellStyle.BackColor = Color.FromArgb(240, 92, 92);
                    break;

                case 5:
                    row.DefaultCellStyle.BackColor = Color.FromArgb(141, 108, 159);
                    break;
            }
        }

        /// <summary>
        /// Replaces the typeaffaire cell text with labels for each option digit it contains, each
        /// preceded by a space. Example: " 2 8" becomes "CCTP OCCASION ". Digits 4 and 5 add
        /// nothing. Digit 6 also paints the row pink; this runs after PaintCellObderoDate, so pink
        /// overrides the date colour.
        /// </summary>
        private void RenameCellOptionObdero(DataGridViewRow Row, int colIndex)
        {
            string tt = Row.Cells[colIndex].Value.ToString();
            string rt = "";
            if (tt.Contains(" 0"))
                rt += "RT 2012 ";
            if (tt.Contains(" 1"))
                rt += "LABO ";
            if (tt.Contains(" 2"))
                rt += "CCTP ";
            if (tt.Contains(" 3"))
                rt += "LAVERIE ";
            if (tt.Contains(" 4"))
                rt = rt ?? "";
            if (tt.Contains(" 5"))
                rt = rt ?? "";
            if (tt.Contains(" 6"))
            {
                Row.DefaultCellStyle.BackColor = Color.Pink;
                rt += "SAV seulement ";
            }

            if (tt.Contains(" 7"))
                rt += "Produits seulement ";
            if (tt.Contains(" 8"))
                rt += "OCCASION ";
            if (tt.Contains(" 9"))
                rt += "LOCATION ";

            Row.Cells[colIndex].Value = rt;
        }

        /// <summary>
        /// Loads Cmd into a fresh DataTable, binds it, and returns 0 on success or 1 after
        /// reporting a load error. On success it post-processes the rows for OBDERO_80, locks
        /// column 0 against edits, and reruns the column and button renaming. The renaming is
        /// needed because a rebind regenerates columns with raw database names.
        /// </summary>
        private int RefreshFromDB(string Cmd)
        {
            if (bindingSource1 == null)
                return 0;

            DataTable dataTable1 = new DataTable();
            int rt = m_GSM.LoadTable(Cmd, dataTable1);
            bindingSource1.DataSource = dataTable1;
            // Clearing DataSource before reassigning it makes the grid rebind to the new table,
            // even though the BindingSource object is the same.
            dataGridView1.DataSource = null; dataGridView1.DataSource = bindingSource1;
            // The grid is already bound before the error check, so a failed load leaves whatever
            // the empty or partial table holds on screen.
            if (rt > 0)
            {
                m_GSM.Error();
                return 1;
            }
            else
            {
                int colLivreIndex = 0;

                // Requires the query to have returned the "typeaffaire" and "affaire" columns, as
                // the narrow OBDERO query does; indexing a missing column name here would fail.
                if (CConfig.CUSTOM(CConfig.OEM.OBDERO_80) && (m_TableName == "t_obdero"))
                {
                    colLivreIndex = dataGridView1.Columns["typeaffaire"].Index;
                    int colAffaireIndex = dataGridView1.Columns["affaire"].Index;
                    // The connection stays open across the whole row pass instead of being opened
                    // once per row.
                    m_GSM.Open();
                    foreach (DataGridViewRow row in dataGridView1.Rows)
                    {
                        PaintCellObderoDate(row, colAffaireIndex);
                        // Empty or invalid option cells are left as they are instead of being
                        // overwritten with an empty label.
                        if (Tools.IsValidString2(row.Cells[colLivreIndex].Value))
                            RenameCellOptionObdero(row, colLivreIndex);
                    }

                    m_GSM.Close();
                }

                int nn = dataGridView1.Columns.Count;
                if (nn > 0)
                    dataGridView1.Columns[0].ReadOnly = true;

                RenameColumnsAndbuttons();
                return rt;
            }
        }

        /// <summary>
        /// Sets a button's caption and tooltip from the localisation table, using the ids mm and
        /// tt.
        /// </summary>
        private void Message(Button BT, int mm, int tt)
        {
            string str = Local.Text(mm);
            BT.Text = str;
            str = Local.Text(tt);
            TP.SetToolTip(BT, str);
        }

        /// <summary>
        /// Resizes to the parent's size only while visible and only when the size has changed. Each
        /// call registers three groups: the column header buttons, the search combos, and the
        /// action controls in the side panel. MyResizeAll then lays them out around panel1 and the
        /// grid.
        /// </summary>
        private void NewSize(Size NewSize)
        {
            if (!Visible)
                return;
            if (m_LastSize == NewSize)
                return;

            Size = NewSize;
            m_LastSize = NewSize;

            var left = m_GSMResize.AddControl(new Control[] { buttonID, buttonSociete, buttonLogo, buttonAddress, buttonVille, buttonPoste, buttonNom, buttonFirstName, buttonPays });
            var rtop = m_GSMResize.AddControl(new Control[] { comboBoxID, comboBoxSociete, comboBoxLogo, comboBoxAddress, comboBoxVille, comboBoxPoste, comboBoxNom, comboBoxFirstName, comboBoxPays });
            var rdown = m_GSMResize.AddControl(new Control[] { checkBoxArchive, checkBoxAttente, buttonInvisible, buttonRefresh, buttonImport, buttonExport, buttonMail, buttonWeb, buttonNew, buttonModif, buttonPlaning, buttonQuit });

            m_GSMResize.MyResizeAll(panel1, left, rtop, dataGridView1, rdown, NewSize, null);
        }

        /// <summary>
        /// Applies column and control hiding for the IXVOTIA_47 build, per section. Columns are
        /// null-checked because which ones exist depends on the table that was loaded. The Label
        /// menu entry is hidden for every section, including ones not listed.
        /// </summary>
        private void LoadIXVOTIA()
        {
            if (!(CConfig.Custom == CConfig.OEM.IXVOTIA_47))
                return;
            switch (m_Section)
            {
                case "CLIENTS":
                    if (dataGridView1.Columns["Sigle"] != null) dataGridView1.Columns["Sigle"].Visible = false;
                    if (dataGridView1.Columns["Web"] != null) dataGridView1.Columns["Web"].Visible = false;
                    if (dataGridView1.Columns["Poste"] != null) dataGridView1.Columns["Poste"].Visible = true;
                    siteWebToolStripMenuItem.Visible = false;
                    buttonLogo.Visible = false;
                    comboBoxLogo.Visible = false;
                    buttonWeb.Visible = false;

                    break;

                case "AFFAIRES":
                    if (dataGridView1.Columns["Adresse"] != null) dataGridView1.Columns["Adresse"].Visible = false;
                    if (dataGridView1.Columns["Code"] != null) dataGridView1.Columns["Code"].Visible = false;
                    if (dataGridView1.Columns["Ville"] != null) dataGridView1.Columns["Ville"].Visible = false;
                    if (dataGridView1.Columns["Pays"] != null) dataGridView1.Columns["Pays"].Visible = false;
                    if (dataGridView1.Columns["Nom"] != null) dataGridView1.Columns["Nom"].Visible = false;
                    if (dataGridView1.Columns["Prenom"] != null) dataGridView1.Columns["Prenom"].Visible = false;
                    if (dataGridView1.Columns["Poste"] != null) dataGridView1.Columns["Poste"].Visible = false;
                    if (dataGridView1.Columns["Tel1"] != null) dataGridView1.Columns["Tel1"].Visible = false;
                    if (dataGridView1.Columns["Tel2"] != null) dataGridView1.Columns["Tel2"].Visible = false;
                    if (dataGridView1.Columns["Fax"] != null) dataGridView1.Columns["Fax"].Visible = false;
                    buttonAddress.Visible = false;
                    comboBoxAddress.Visible = false;
                    buttonVille.Visible = false;
                    comboBoxVille.Visible = false;
                    buttonPoste.Visible = false;
                    comboBoxPoste.Visible = false;
                    buttonNom.Visible = false;
                    comboBoxNom.Visible = false;
                    buttonFirstName.Visible = false;
                    comboBoxFirstName.Visible = false;
                    break;
            }
            labelToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// Hides a search button and its combo when the column naming set renamed the button to
        /// exactly "NULL". Unlike the grid column check, "NUL" does not hide them.
        /// </summary>
        private void HideButton(Button button, ComboBox comboBox)
        {
            if (button.Text != "NULL")
                return;
            comboBox.Visible = false;
            button.Visible = false;
        }

        /// <summary>
        /// Loads the naming set for m_Section, then renames each grid column and search button
        /// through ColumnGet, passing the current text as the second argument. A column whose new
        /// header is "NUL" or "NULL" is hidden. Buttons renamed to "NULL" are hidden along with
        /// their combos.
        /// </summary>
        private void RenameColumnsAndbuttons()
        {
            CConfig.ColumnSet(m_Section);

            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                col.HeaderText = CConfig.ColumnGet(col.Name, col.HeaderText);
                if ((col.HeaderText == "NUL") || (col.HeaderText == "NULL"))
                    col.Visible = false;
            }

            buttonSociete.Text = CConfig.ColumnGet("SOCIETE", buttonSociete.Text);
            buttonLogo.Text = CConfig.ColumnGet("LOGO", buttonLogo.Text);
            // The SIGLE lookup runs on the result of the LOGO lookup, so it runs last for this
            // button.
            buttonLogo.Text = CConfig.ColumnGet("SIGLE", buttonLogo.Text);
            buttonAddress.Text = CConfig.ColumnGet("ADRESSE", buttonAddress.Text);
            buttonVille.Text = CConfig.ColumnGet("VILLE", buttonVille.Text);
            buttonNom.Text = CConfig.ColumnGet("NOM", buttonNom.Text);
            buttonFirstName.Text = CConfig.ColumnGet("PRENOM", buttonFirstName.Text);
            buttonPoste.Text = CConfig.ColumnGet("POSTE", buttonPoste.Text);
            buttonPays.Text = CConfig.ColumnGet("PAYS", buttonPays.Text);

            HideButton(buttonSociete, comboBoxSociete);
            HideButton(buttonLogo, comboBoxLogo);
            HideButton(buttonAddress, comboBoxAddress);
            HideButton(buttonPoste, comboBoxPoste);
            HideButton(buttonVille, comboBoxVille);
            HideButton(buttonNom, comboBoxNom);
            HideButton(buttonFirstName, comboBoxFirstName);
            HideButton(buttonPoste, comboBoxPoste);
            HideButton(buttonPays, comboBoxPays);
        }

        /// <summary>
        /// Restores a combo's dropdown history from its own file, named by prefix plus control
        /// name.
        /// </summary>
        private void LoadCombo(ComboBox CB)
        {
            Tools.LoadComboBox2(CB, m_FileCombo + CB.Name + ".txt", true);
        }

        /// <summary>
        /// Load sequence; the order matters. The table is remapped and the OBDERO controls revealed
        /// first. Then the combo histories are restored, Init opens the connection and binds the
        /// grid, and RefreshAll loads data. Only after that are captions localised, columns renamed
        /// and the saved widths applied. CConfig.Nogo stops everything after the import button
        /// setup, leaving the grid empty.
        /// </summary>
        private void UserControlContacts_Load(object sender, EventArgs e)
        {
            if (CConfig.Custom == CConfig.OEM.OBDERO_80)
                if (m_TableName == "t_affaires")
                    m_TableName = "t_obdero";

            if (CConfig.CUSTOM(CConfig.OEM.OBDERO_80))
            {
                if (m_TableName == "t_obdero")
                {
                    checkBoxArchive.Visible = true;
                    checkBoxAttente.Visible = true;
                    buttonSociete.Text= "Affaire";
                }
            }

            bool import = CConfig.GetBoolValue("BATIGEST", "IMPORT_PROJECTS", 0);
            // Because OBDERO_80 already remapped t_affaires to t_obdero above, the import button
            // can show only on other builds. The single & evaluates both operands.
            if (m_TableName == "t_affaires" & import)
            {
                buttonImport.Visible = true;
                buttonImport.Text = "Batigest";
            }

            if (CConfig.Nogo)
                return;

            LoadCombo(comboBoxSociete);
            LoadCombo(comboBoxLogo);
            LoadCombo(comboBoxVille);
            LoadCombo(comboBoxPays);
            LoadCombo(comboBoxAddress);
            LoadCombo(comboBoxNom);
            LoadCombo(comboBoxFirstName);
            LoadCombo(comboBoxPoste);
            LoadCombo(comboBoxID);

            Init();
            var rt = 0;
            RefreshAll();

            if (rt != 0)
            {
                m_GSM.CreateTableOnError(this, m_TableName);
            }

            ToolTip TP = FendatraDesign.MyToolTip();
            // Localises the button captions, tooltips and menu entries for non-French sessions.
            if (!Local.French())
            {
                Message(buttonSociete, 42, 71);
                Message(buttonVille, 43, 72);
                Message(buttonNom, 44, 73);
                Message(buttonLogo, 471, 471);
                Message(buttonRefresh, 46, 75);
                Message(buttonMail, 100, 76);
                Message(buttonExport, 47, 77);
                Message(buttonModif, 48, 78);
                Message(buttonWeb, 103, 169);
                Message(buttonNew, 33, 79);
                Message(buttonQuit, 34, 66);
                Message(buttonPoste, 329, 329);
                Message(buttonAddress, 324, 324);
                Message(buttonFirstName, 331, 331);
                mailToolStripMenuItem.Text = Local.Text(100);
                siteWebToolStripMenuItem.Text = Local.Text(103);
                modifierToolStripMenuItem.Text = Local.Text(32);
                nouveauToolStripMenuItem.Text = Local.Text(33);
                labelToolStripMenuItem.Text = Local.Text(350);

                // With fewer than 11 columns the method returns here. That skips the NoSearch
                // hiding, colouring, renaming, layout, column widths and rentals menu setup below.
                if (dataGridView1.Columns.Count < 11)
                    return;
                dataGridView1.Columns[1].HeaderText = Local.Text(192);
                dataGridView1.Columns[2].HeaderText = Local.Text(193);
                dataGridView1.Columns[3].HeaderText = Local.Text(194);
                dataGridView1.Columns[4].HeaderText = Local.Text(195);
                dataGridView1.Columns[5].HeaderText = Local.Text(196);
                dataGridView1.Columns[6].HeaderText = Local.Text(197);
                dataGridView1.Columns[7].HeaderText = Local.Text(201);
                dataGridView1.Columns[8].HeaderText = Local.Text(198);
                dataGridView1.Columns[9].HeaderText = Local.Text(199);
                dataGridView1.Columns[10].HeaderText = Local.Text(202);
            }
            else
            {
                TP.SetToolTip(buttonSociete, "Affiche les sociétés qui contiennent ces caractères");
                TP.SetToolTip(buttonVille, "Affiche les villes qui contiennent ces caractères");
                TP.SetToolTip(buttonNom, "Affiche les noms qui contiennent ces caractères");
                TP.SetToolTip(buttonWeb, "Ouvre les site Internet du contact");
                TP.SetToolTip(buttonRefresh, "Affiche tous les contacts");
                TP.SetToolTip(buttonMail, "Envoie un mail au contact sélectionné");
                TP.SetToolTip(buttonExport, "Exporte les données vers un fichier Excel");
                TP.SetToolTip(buttonModif, "Modifie le contact sélectionné");
                TP.SetToolTip(buttonNew, "Crée un nouveau contact");
                TP.SetToolTip(buttonQuit, "Quitte l'application");
            }


            if (CConfig.NoSearch)
            {
                comboBoxNom.Visible = false;
                comboBoxVille.Visible = false;
                comboBoxSociete.Visible = false;
                buttonNom.Visible = false;
                buttonVille.Visible = false;
                buttonSociete.Visible = false;
            }

            DGV.ChangeColor(dataGridView1, CConfig.DesignColorTable);

            RenameColumnsAndbuttons();

            // Formats numeric Code values with five zero-padded digits, e.g. 42 shows as "00042".
            // Columns whose values are not numeric ignore the format. Any failure here is
            // swallowed so loading continues.
            if (m_TableName != "t_obdero")
            {
                try
                {
                    if (m_Section != "JOBS")
                    {
                        DataGridViewColumn Col = dataGridView1.Columns["Code"];
                        if (Col != null)
                            Col.DefaultCellStyle.Format = "00000";
                    }
                }
                catch { }
            }

            if (CConfig.Custom == CConfig.OEM.IXVOTIA_47)
                LoadIXVOTIA();

            NewSize();

            // The flag brackets the width restore so ColumnWidthChanged events raised by it do not
            // save the widths back.
            m_LoadingColWidth = true;
            FendatraGrid.LoadColWidth4(dataGridView1);
            m_LoadingColWidth = false;
            rentalsToolStripMenuItem.Text = CConfig.GetValue("LOCATIONS", "PAGE", Local.Msg("Locations", "Rentals"));
            // Rentals entry shows only for the clients table when rentals are enabled. Its caption
            // can be overridden by the LOCATIONS/PAGE setting.
            rentalsToolStripMenuItem.Visible = (m_TableName == "t_clients") && (CConfig.Rental > 0);
        }

        /// <summary>
        /// Reload without a resize or a null-table check. Searches, edits, imports and the Refresh
        /// button all return to the full list through here.
        /// </summary>
        private void RefreshAll()
        {
            string request = GetSpecialRequest();
            RefreshFromDB(request);
        }

        protected void EditWebSite(CContactGSM suppl)
        {
            Tools.Launcher(suppl.Web, true);
        }

        protected void SendMail(CContactGSM sup)
        {
            // Opens the default mail client through the shell with a mailto: URI built from the
            // contact's address.
            System.Diagnostics.Process.Start("mailto:" + sup.Mail);
        }

        /// <summary>
        /// Opens the editor that fits the table: F_Job for jobs, F_Contact with the table name for
        /// other tables, or, for OBDERO_80 business records, the external Obdero.exe with "!" plus
        /// the contact's Pays field, or "!New". Mode is 3 for modify and 4 for new, as passed by
        /// Action. The forms are modal, so the refresh at the end runs after the user closes them.
        /// </summary>
        private void ModifNew(CContactGSM contact, int Mode)
        {
            if (m_TableName == "t_jobs")
            {
                F_Job Af = new F_Job();
                Af.SetLabels(m_ColumnHeader);
                Af.StartPosition = FormStartPosition.CenterParent;
                Af.Set(contact, Mode);
                Af.ShowDialog();
            }
            else
            {
                if (CConfig.CUSTOM(CConfig.OEM.OBDERO_80) && (m_TableName == "t_obdero"))
                {
                    if (contact != null)
                        Tools.Launcher("Obdero.exe", "!" + contact.Pays);
                    else
                    {
                        Tools.Launcher("Obdero.exe", "!New");
                    }
                }
                else
                {
                    F_Contact Af = new F_Contact();
                    Af.SetLabels(m_ColumnHeader);
                    Af.m_Table = m_TableName;
                    Af.StartPosition = FormStartPosition.CenterParent;
                    Af.Set(contact, Mode);
                    Af.ShowDialog();
                }
            }

            RefreshAll();
        }

        /// <summary>
        /// Resolves the selected row's ID into a contact, then dispatches the action. For New with
        /// no selection the ID is 0, and a missing contact is allowed. If a row is selected, New
        /// receives that row's contact. The unboxing cast requires the selected value to be a boxed
        /// int; any other type throws. The grid is reloaded after every completed action.
        /// </summary>
        public void Action(ActionGSM Type)
        {
            int rt = 0;

            object oid = SelectionOK(Type);
            if (oid == null)
                return;

            int id = (int)oid;

            m_GSM.Open();
            CContactGSM contact = new CContactGSM();
            // Jobs come from their own lookup; every other table goes through the table-and-id
            // lookup.
            if (m_TableName == "t_jobs")
                contact = m_GSM.GetJob(id);
            else
                contact = m_GSM.GetContactByTableAndId(m_TableName, id);

            m_GSM.Close();

            if ((contact == null) && (Type != ActionGSM.New))
            {
                Local.MsgBox("Contact introuvable en base : " + id.ToString(), 87);
                return;
            }

            switch (Type)
            {
                case ActionGSM.Mail: SendMail(contact); break;

                case ActionGSM.Web: EditWebSite(contact); break;

                case ActionGSM.Modif: ModifNew(contact, 3); break;

                case ActionGSM.New: ModifNew(contact, 4); break;
            }

            if (rt != 0)
                Local.MsgBox("Ecriture dans le journal impossible : ", 88, m_GSM.ErrorMsg);

            RefreshAll();
        }

        /// <summary>
        /// Returns the selected object from the DGV helper for index 0. For New it returns 0 when
        /// nothing is selected; for other actions it shows a message and returns null, which makes
        /// Action stop.
        /// </summary>
        protected object SelectionOK(ActionGSM Type)
        {
            var oid = DGV.DGV_GetSelectedObject(dataGridView1, 0);
            if (oid == null)
            {
                if (Type == ActionGSM.New)
                    oid = 0;
                else
                {
                    Local.MsgBox("Selectionnez une ligne en cliquant à gauche", 86);
                    return null;
                }
            }
            return oid;
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            Action(ActionGSM.New);
        }

        /// <summary>
        /// Asks for confirmation before closing the whole application, not just this control.
        /// </summary>
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            bool rt = Local.MyQuestion2(this, "Voulez-vous quitter l'application ? ", Local.Text(21));
            if (!rt)
                return;
            Application.Exit();
        }

        private void buttonModif_Click(object sender, EventArgs e)
        {
            Action(ActionGSM.Modif);
        }

        private void buttonWeb_Click(object sender, EventArgs e)
        {
            Action(ActionGSM.Web);
        }

        private void buttonMail_Click(object sender, EventArgs e)
        {
            Action(ActionGSM.Mail);
        }

        private void buttonRefresh_Click_1(object sender, EventArgs e)
        {
            RefreshAll();
        }

        private void buttonAddress_Click(object sender, EventArgs e)
        {
            SearchAddress();
        }

        private void comboBoxAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                SearchAddress();
        }

        private void comboBoxLogo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                SearchLogo();
        }

        private void buttonFirstName_Click(object sender, EventArgs e)
        {
            SearchFirstName();
        }

        private void comboBoxFirstName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                SearchFirstName();
        }

        /// <summary>
        /// Writes the grid contents to a text file in the current directory and uploads it by FTP,
        /// for the LUIS_ACME_78 build. The CLIENTS and AFFAIRES sections each have their own file
        /// name and remote URI. The contents are generated before the file name is chosen, so the
        /// grid must already hold the rows to send.
        /// </summary>
        public void ExportFtpACME()
        {
            var exeDirectory = Environment.CurrentDirectory + @"\";
            CFtp.SetLogin("FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER");
            Uri myFtpUri = null;
            string contents = GenerateFileToFTP();
            switch (this.m_Section)
            {
                case "CLIENTS":
                    myFtpUri = CFtp.GetUri(@"ftp://ftp.files.example/CLIENT_ELTEVEL.txt");
                    exeDirectory += "CLIENT_ELTEVEL.txt";
                    break;
                case "AFFAIRES":
                    myFtpUri = CFtp.GetUri(@"ftp://ftp.files.example/AFFAIRE_ELTEVEL.txt");
                    exeDirectory += "AFFAIRE_ELTEVEL.txt";
                    break;
            }
            File.WriteAllText(exeDirectory, contents);

            CFtp.SendFileToFTP(myFtpUri, exeDirectory);
        }

        /// <summary>
        /// Serialises the grid as a single ';'-terminated line. CLIENTS uses column 1 only, e.g.
        /// "Alpha;Beta;". AFFAIRES writes column 2 "=" column 1, e.g. "A01=Alpha;". Any other
        /// section gives an empty string.
        /// </summary>
        public string GenerateFileToFTP()
        {
            string contents = "";
            switch (this.m_Section)
            {
                case "CLIENTS":
                    foreach (DataGridViewRow Row in dataGridView1.Rows)
                    {
                        var nom = Row.Cells[1].Value.ToString();
                        contents += (nom + ";");
                    }

                    break;
                case "AFFAIRES":
                    foreach (DataGridViewRow Row in dataGridView1.Rows)
                    {
                        var nom = Row.Cells[1].Value.ToString();
                        var code = Row.Cells[2].Value.ToString();
                        contents += (code + "=" + nom + ";");
                    }

                    break;
            }
            return contents;
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            // The LUIS_ACME_78 build reloads the full list first, so an active search filter does
            // not shrink the FTP export.
            if (CConfig.CUSTOM(CConfig.OEM.LUIS_ACME_78))
            {
                RefreshAll();
                ExportFtpACME();
                MessageBox.Show("Export terminé");
                return;
            }

            F_Export FX = new F_Export();
            FX.SetColors(BackColor, buttonAddress.BackColor);

            if (Local.GetLocal() != 0)
                FX.InitText(Local.Text(273), Local.Text(259));

            FX.ShowDialog();

            // Closing the export dialog without choosing a format ends the export.
            if (FX.m_Choice == F_Export.Format.none)
                return;

            string filter = null;
            switch (FX.m_Choice)
            {
                case F_Export.Format.csv: filter = "Import/Export(.csv)|*.csv"; break;

                case F_Export.Format.xls: filter = "Excel(.xls) | *.xls"; break;

                case F_Export.Format.xlsx: filter = "Excel(.xlsx) | *.xlsx"; break;
            }

            // The server format exports the table through the second connection, and only if both
            // connection strings are accepted (return 0).
            if (FX.m_Choice == F_Export.Format.server)
            {
                CExportMySQL Exp = new CExportMySQL();
                if (Exp.SetSqlConnection(CConfig.Connection, CConfig.Connection2) == 0)
                    Exp.ExportContactToServer(m_TableName);
            }
            else
            {
                var Ret = FendatraFile.BrowseSave(saveFileDialog1, filter);
                if (Ret == null)
                    return;

                DGV.m_Saved = Local.Text("Enregistré", 436);

                string msg1 = "Enregistré";
                string msg2 = "dans le fichier";
                string msg3 = "lignes incorrectes";
                if (!Local.French())
                {
                    msg1 = Local.Text(436);
                    msg2 = Local.Text(437);
                    msg3 = Local.Text(438);
                }

                // Excel targets are written as a CSV beside the chosen file, with the same name
                // and a .csv extension, then converted. The Contains test covers both ".xls" and
                // ".xlsx".
                if (Path.GetExtension(Ret).Contains(".xls"))
                {
                    var asd = Path.ChangeExtension(Ret, ".csv");
                    DGV.ExportCSV2(asd, dataGridView1, null, msg2, msg3, CConfig.SeparatorCSV);
                    CExcelDoc.ConvertFromCsvToXls(asd, Ret, CConfig.SeparatorCSV.ToString());
                }
                else
                {
                    DGV.ExportCSV2(Ret, dataGridView1, msg1, msg2, msg3, CConfig.SeparatorCSV);
                }

                // Opens the written file only when the user asked for it in the export dialog.
                if (FX.OpenFile())
                    Tools.Launcher(Ret, true);
            }
        }

        /// <summary>
        /// Runs a search query and, in STD_0 combo mode, records the searched text in the combo's
        /// history and saves that history to its file. Every build except lot Calverel_4 appends
        /// the ORDER BY id DESC suffix.
        /// </summary>
        private void RequestCombo(ComboBox CB, string Req)
        {
            if (CConfig.Lot != CConfig.TypLot.Calverel_4)
                Req += m_SQL_Order;
            RefreshFromDB(Req);
            if (CConfig.ComboMode == CConfig.ModeCombo.STD_0)
            {
                Tools.UpdateCombo(CB);
                Tools.SaveComboBox(CB, m_FileCombo + CB.Name + ".txt");
            }
        }

        /// <summary>
        /// Builds a LIKE '%text%' filter from the combo text, doubling single quotes so text such
        /// as "l'Isle" becomes 'l''Isle'. Example: "select * from t_clients where Ville like
        /// '%Lyon%'  ORDER BY id DESC". Empty text only shows a warning; the search still runs, and
        /// '%%' matches every non-null value.
        /// </summary>
        private void SearchFromCombo(ComboBox CB, string Req)
        {
            if (!Tools.IsValidString(CB.Text))
                MessageBox.Show(CConfig.ComboEmptyMessage());
            RequestCombo(CB, Req + " '%" + CB.Text.Replace("'", "''") + "%' ");
        }

        private void SearchFromCombo(ComboBox CB, string Req, string FileName)
        {
            RefreshFromDB(Req + " '%" + CB.Text.Replace("'", "''") + "%'");
            Tools.UpdateCombo(CB);
            Tools.SaveComboBox(CB, FileName);
        }

        /// <summary>
        /// On the OBDERO business-record table the company search targets the affaire column and
        /// returns the same narrow column list as the full reload. It does not apply the
        /// Archive/Attente filter.
        /// </summary>
        private void SearchCompany()
        {
            if (CConfig.CUSTOM(CConfig.OEM.OBDERO_80) && (m_TableName == "t_obdero"))
                SearchFromCombo(comboBoxSociete, "select id, affaire, sigle, typeaffaire, DateLivraisonInitial, DateLivraisonModifiee, Livre from " + m_TableName + " where affaire like");
            else
                SearchFromCombo(comboBoxSociete, "select * from " + m_TableName + " where Societe like");
        }

        private void SearchLogo()
        {
            if (CConfig.CUSTOM(CConfig.OEM.OBDERO_80) && (m_TableName == "t_obdero"))
                SearchFromCombo(comboBoxLogo, "select id, affaire, sigle, typeaffaire, DateLivraisonInitial, DateLivraisonModifiee, Livre from " + m_TableName + " where sigle like");
            else
                SearchFromCombo(comboBoxLogo, "select * from " + m_TableName + " where Sigle like");
        }

        private void SearchCity()
        {
            SearchFromCombo(comboBoxVille, "select * from " + m_TableName + "  where Ville like");
        }

        private void SearchCountry()
        {
            SearchFromCombo(comboBoxPays, "select * from " + m_TableName + "  where Pays like");
        }

        private void SearchAddress()
        {
            SearchFromCombo(comboBoxAddress, "select * from " + m_TableName + "  where Adresse like");
        }

        private void SearchID()
        {
            SearchFromCombo(comboBoxID, "select * from " + m_TableName + " where ID like");
        }

        private void SearchName()
        {
            SearchFromCombo(comboBoxNom, "select * from " + m_TableName + " where Nom like");
        }

        private void SearchFirstName()
        {
            SearchFromCombo(comboBoxFirstName, "select * from " + m_TableName + " where Prenom like");
        }

        private void SearchJob()
        {
            SearchFromCombo(comboBoxPoste, "select * from " + m_TableName + " where Poste like");
        }

        private void buttonSociete_Click(object sender, EventArgs e)
        {
            SearchCompany();
        }

        private void buttonLogo_Click(object sender, EventArgs e)
        {
            SearchLogo();
        }

        private void buttonVille_Click(object sender, EventArgs e)
        {
            SearchCity();
        }

        private void buttonPays_Click(object sender, EventArgs e)
        {
            SearchCountry();
        }

        private void buttonPoste_Click(object sender, EventArgs e)
        {
            SearchJob();
        }

        private void buttonNom_Click(object sender, EventArgs e)
        {
            SearchName();
        }

        private void comboBoxPays_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                SearchCountry();
        }

        private void comboBoxPoste_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                SearchJob();
        }

        private void comboBoxSociete_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                SearchCompany();
        }

        private void comboBoxVille_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                SearchCity();
        }

        private void comboBoxNom_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                SearchName();
        }

        /// <summary>
        /// Clicks on headers (index -1) are ignored. Selecting the row on mouse-down makes the
        /// right-click context menu act on the clicked row.
        /// </summary>
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == -1)
                return;
            if (e.RowIndex == -1)
                return;

            DataGridViewCell cell = (sender as DataGridView)[e.ColumnIndex, e.RowIndex];
            dataGridView1.Rows[cell.RowIndex].Selected = true;

            if ((m_TableName == "t_obdero") && (CConfig.CUSTOM(CConfig.OEM.OBDERO_80)))
                SetDossierObdero(e.RowIndex);
        }

        /// <summary>
        /// Stores the affaire value of the given row for the Dossier menu; the cell value must be
        /// non-null.
        /// </summary>
        private void SetDossierObdero(int row)
        {
            int colAffaireIndex = dataGridView1.Columns["affaire"].Index;
            m_affaire = dataGridView1.Rows[row].Cells[colAffaireIndex].Value.ToString();
        }

        /// <summary>
        /// Double-click opens the business record in Obdero.exe for the OBDERO_80 table. Otherwise
        /// it selects the row and pops up the context menu at the cursor.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1)
                return;
            if (e.RowIndex == -1)
                return;

            if (CConfig.CUSTOM(CConfig.OEM.OBDERO_80) && (m_TableName == "t_obdero"))
            {
                int colAffaireIndex = dataGridView1.Columns["affaire"].Index;
                DataGridViewCell colaffaire = dataGridView1.Rows[e.RowIndex].Cells[colAffaireIndex];
                if (colaffaire == null) return;
                var fol = colaffaire.Value.ToString();
                if (fol != null)
                    Tools.Launcher("Obdero.exe", "!" + fol);
                else
                {
                    Tools.Launcher("Obdero.exe", "!New");
                }

                return;
            }

            DataGridViewCell cell = (sender as DataGridView)[e.ColumnIndex, e.RowIndex];
            dataGridView1.Rows[cell.RowIndex].Selected = true;

            contextMenuStrip1.Show(Cursor.Position);
        }

        /// <summary>
        /// Each context menu entry runs the matching Action on the current selection and then
        /// closes the menu.
        /// </summary>
        private void mailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Action(ActionGSM.Mail);
            contextMenuStrip1.Close();
        }

        private void modifToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Action(ActionGSM.Modif);
            contextMenuStrip1.Close();
        }

        private void siteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Action(ActionGSM.Web);
            contextMenuStrip1.Close();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Action(ActionGSM.New);
            contextMenuStrip1.Close();
        }

        /// <summary>
        /// Opens the folder named after the last clicked business record under AFFAIRES in the
        /// current directory. m_affaire is set only by mouse-down on the OBDERO table.
        /// </summary>
        private void dossierToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string dir = Environment.CurrentDirectory + @"\AFFAIRES";
            Tools.Launcher(dir + @"\" + m_affaire, true);
            contextMenuStrip1.Close();
        }

        /// <summary>
        /// Returns the selected row's ID, or 0 when nothing is selected or the value is not a boxed
        /// int. The message for no selection does not stop the method; the failed cast is caught
        /// and 0 is returned.
        /// </summary>
        private int GetContactID()
        {
            int id = 0;
            object o = DGV.DGV_GetSelectedObject(dataGridView1, 0);
            if (o == null)
                Local.MsgBox("Sélectionnez une ligne en cliquant à gauche", 86);

            try
            {
                id = (int)o;
            }
            catch
            { }
            return id;
        }

        private int XXGetContactID(DataGridViewRow row)
        {
            int id = 0;
            object o = row.Cells[0].Value;

            try
            {
                id = (int)o;
            }
            catch
            { }

            return id;
        }

        /// <summary>
        /// Always looks the contact up in t_clients, whatever table this control shows, and prints
        /// a credit note for it.
        /// </summary>
        private void PrintCreditNoteCyledex()
        {
            int id = GetContactID();

            m_GSM.Open();
            CContactGSM contact = m_GSM.GetContactByTableAndId("t_clients", id);
            m_GSM.Close();

            ExpeRecepPrintClass expeRecepPrintClass = new ExpeRecepPrintClass();
            expeRecepPrintClass.PrintCreditNoteCyledex(contact);
        }

        /// <summary>
        /// The CYLEDEX_97 build first offers a credit note instead of a label. Label settings 3 and
        /// 100 print every selected row through ButtonLabel100. Otherwise a single label is made
        /// for the selected ID, with the page named by stripping "t_" from the table, e.g.
        /// "t_clients" gives "clients".
        /// </summary>
        private void ButtonLabel()
        {
            if (CConfig.CUSTOM(CConfig.OEM.CYLEDEX_97))
            {
                bool rt = Local.MyQuestion(this, "Générer une note de crédit ?", false);
                if (rt)
                {
                    PrintCreditNoteCyledex();
                    return;
                }
            }

            if ((CConfig.Etiquette == 3) || (CConfig.Etiquette == 100))
            {
                ButtonLabel100();
                return;
            }

            UC_BarCode2 UC = new UC_BarCode2();
            List<string> TableNames = new List<string>();
            TableNames.Add(m_TableName.Replace("t_", ""));
            UC.SetPages(TableNames);
            UC.InitParams();

            var id = GetContactID();

            m_GSM.Open();
            var label = LibLabelFactory.MakeLabelFromContact(m_GSM, m_TableName, id);
            m_GSM.Close();

            if (label == null)
            {
                MessageBox.Show("Contact introuvable");
                return;
            }

            UC.ClearList();
            UC.AddList(label);
            UC.PrintLabels();
        }

        /// <summary>
        /// Builds one label per selected row from the ID in column 0. If any row has no label, it
        /// returns before PrintLabels, so nothing is printed.
        /// </summary>
        private void ButtonLabel100()
        {
            UC_BarCode100 UC = new UC_BarCode100();
            string tbn = m_TableName;
            UC.SetLabel100TableName(tbn);
            UC.InitParams();
            UC.ClearList();

            foreach (DataGridViewRow row in dataGridView1.SelectedRows)
            {
                int id = Tools.ConvToInt(row.Cells[0].Value);
                FenviRia.CLabel4 lab = UC.getLabelFromId(id, tbn);
                if (lab == null)
                    return;
                UC.AddList(lab);
            }

            UC.PrintLabels();
        }

        private void toolStripMenuLabel_Click(object sender, EventArgs e)
        {
            ButtonLabel();
        }

        /// <summary>
        /// Adds column 1 of each selected row to the shared list F_Expedition.m_LstCustom, which
        /// outlives this control.
        /// </summary>
        public void AddCustomersToList()
        {
            foreach (DataGridViewRow row in dataGridView1.SelectedRows)
            {
                string id = row.Cells[1].Value.ToString();
                F_Expedition.m_LstCustom.Add(id);
            }
            MessageBox.Show("Client ajoutés à la liste, vous pouvez réalisez vos sorties");
        }

        /// <summary>
        /// Keyboard shortcut from the grid: 's' or 'S' adds the selected customers, but only when
        /// multiple output is set to 1.
        /// </summary>
        public void Raccourci(char KeyChar)
        {
            switch (KeyChar)
            {
                case 'S':
                case 's':
                    if (CConfig.MultipleOutput == 1)
                        AddCustomersToList();
                    break;
            }
        }

        /// <summary>
        /// Re-lays the controls at the control's current Size, with no visibility or same-size
        /// check; SizeChanged and Load both call it.
        /// </summary>
        protected void NewSize()
        {
            var left = m_GSMResize.AddControl(new Control[] { buttonID, buttonSociete, buttonLogo, buttonAddress, buttonVille, buttonPoste, buttonNom, buttonFirstName, buttonPays });
            var rtop = m_GSMResize.AddControl(new Control[] { comboBoxID, comboBoxSociete, comboBoxLogo, comboBoxAddress, comboBoxVille, comboBoxPoste, comboBoxNom, comboBoxFirstName, comboBoxPays });
            var rdown = m_GSMResize.AddControl(new Control[] { checkBoxArchive, checkBoxAttente, buttonInvisible, buttonRefresh, buttonExport, buttonMail, buttonWeb, buttonNew, buttonModif, buttonPlaning, buttonQuit });
            m_GSMResize.MyResizeAll(panel1, left, rtop, dataGridView1, rdown, Size, null);
        }

        private void UserControlContacts_SizeChanged(object sender, EventArgs e)
        {
            NewSize();
        }

        /// <summary>
        /// Empty hook that subclasses override; the Planning button calls it.
        /// </summary>
        public virtual void MyButton()
        {
        }

        public void buttonPlaning_Click(object sender, EventArgs e)
        {
            MyButton();
        }

        /// <summary>
        /// Empty hook that subclasses override to custom-paint grid cells; every CellPainting event
        /// is forwarded to it.
        /// </summary>
        public virtual void CellPainting(DataGridViewCellPaintingEventArgs e)
        {
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            CellPainting(e);
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            Raccourci(e.KeyChar);
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                m_GSM.Open();
                foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                {
                    int id = Tools.ConvToInt(row.Cells[0].Value);

                    string cmd = "DELETE FROM " + m_TableName + " WHERE ID = " + id;
                    var rt = m_GSM.NonQuery(cmd);
                    if (rt != 0)
                        m_GSM.Error();
                }
                m_GSM.Close();
            }
        }

        /// <summary>
        /// Persists the column widths on each user resize, but not while Load is applying saved
        /// widths.
        /// </summary>
        private void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!m_LoadingColWidth)
                FendatraGrid.SaveColWidth4(dataGridView1);
        }

        /// <summary>
        /// Shows running rentals for the selected client; 0 or a negative ID (no selection) does
        /// nothing.
        /// </summary>
        private void rentalsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int idClient = Tools.ConvToInt(DGV.DGV_GetSelectedObject(dataGridView1, 0));
            if (idClient < 1)
                return;
            DisplayRentalsRunning(idClient);
        }

        /// <summary>
        /// Looks up the contact, then the rentals running under its company name, and lists each
        /// one as quantity with reference and designation. Example line: "3 -&gt; REF /
        /// Designation". A rental whose product reference is not found gets an "unknown reference"
        /// line instead. The connection is closed on every exit path before any message is shown.
        /// </summary>
        private void DisplayRentalsRunning(int idClient)
        {
            m_GSM.Open();
            CContactGSM contact = new CContactGSM();

            contact = m_GSM.GetContactByTableAndId(m_TableName, idClient);
            if (contact == null)
            {
                Local.MsgBox("Contact introuvable en base : " + idClient.ToString(), 87);
                m_GSM.Close();
                return;
            }

            var list = m_GSM.GetRentalsRunningForClient(contact.Societe);
            if ((list == null) || (list.Count < 1))
            {
                MessageBox.Show(Local.Msg("Pas de locations en cours pour ce client", "No rental running for this client"));
                m_GSM.Close();
                return;
            }

            var msg = Local.Msg("Locations en cours pour ", "Rentals running for ") + contact.Societe + " :";
            foreach (CRental rental in list)
            {
                CProduct prod = m_GSM.GetProductByReference(rental.reference);
                if (prod == null)
                    msg += "\r\n" + rental.quantite.ToString() + "  " + Local.Msg("Reference inconnue ", "Unknown reference ") + rental.reference;
                else
                    msg += "\r\n" + rental.quantite.ToString() + " -> " + prod.Reference + " / " + prod.Designation;
            }

            m_GSM.Close();
            MessageBox.Show(msg);
        }

        /// <summary>
        /// After confirmation, runs the project import on this control's connection object and
        /// reloads the grid to show the imported rows.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            bool rt = Local.MyQuestion(new Form(), "Voulez-vous importer vos projets depuis Batigest ?", false);
            if (!rt)
                return;

            ProjectsImportBatigest Import = new ProjectsImportBatigest();
            Import.Run(m_GSM);
            RefreshAll();
        }

        /// <summary>
        /// Deletes each selected row by its column 0 ID, converted to uint, within one open
        /// connection.
        /// </summary>
        private void DeleteSelectedLines()
        {
            m_GSM.Open();
            foreach (DataGridViewRow row in dataGridView1.SelectedRows)
            {
                var index = Tools.ConvToInt((row.Cells[0]).Value);
                m_GSM.Delete(m_TableName, (uint)index);
            }
            m_GSM.Close();
        }

        /// <summary>
        /// Wired to the grid's KeyDown. Deletion needs both Delete and the Control key, plus a
        /// confirmation. The EVRAVIA_109 build also requires the typed text to match a fixed string
        /// before anything is removed.
        /// </summary>
        private void dataGridView1_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
                return;
            if (Tools.ControlKeyPressed())
            {
                if (Local.MyQuestion(this, "Etes vous sur de vous sûr de vouloir supprimer ces lignes ?", "Are you sure you want to remove these lines?", false))
                {
                    if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
                    {
                        FendatraMessageForm fendatraMessageForm = new FendatraMessageForm();
                        string txt = fendatraMessageForm.GetString2("Mot de passe ?", "");
                        if (txt != "PASSWORD_PLACEHOLDER")
                        {
                            MessageBox.Show("Mot de passe incorrect");
                            return;
                        }
                    }
                    DeleteSelectedLines();
                }
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal: the component container is disposed only on explicit
            // disposal, then the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid is read-only, cannot add rows, and takes its right-click menu
        /// from contextMenuStrip1. The Pays pair, the check boxes and several panel buttons start
        /// hidden and are revealed later by code. The grid's KeyDown event goes to
        /// dataGridView1_KeyDown_1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(UC_Contacts));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonWeb = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonMail = new System.Windows.Forms.Button();
            this.buttonModif = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonImport = new System.Windows.Forms.Button();
            this.checkBoxAttente = new System.Windows.Forms.CheckBox();
            this.checkBoxArchive = new System.Windows.Forms.CheckBox();
            this.buttonPlaning = new System.Windows.Forms.Button();
            this.buttonInvisible = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonNom = new System.Windows.Forms.Button();
            this.comboBoxNom = new System.Windows.Forms.ComboBox();
            this.comboBoxVille = new System.Windows.Forms.ComboBox();
            this.buttonSociete = new System.Windows.Forms.Button();
            this.comboBoxSociete = new System.Windows.Forms.ComboBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.buttonVille = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.siteWebToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nouveauToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dossierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rentalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.buttonPoste = new System.Windows.Forms.Button();
            this.comboBoxPoste = new System.Windows.Forms.ComboBox();
            this.buttonID = new System.Windows.Forms.Button();
            this.comboBoxID = new System.Windows.Forms.ComboBox();
            this.buttonAddress = new System.Windows.Forms.Button();
            this.comboBoxAddress = new System.Windows.Forms.ComboBox();
            this.buttonFirstName = new System.Windows.Forms.Button();
            this.comboBoxFirstName = new System.Windows.Forms.ComboBox();
            this.buttonLogo = new System.Windows.Forms.Button();
            this.comboBoxLogo = new System.Windows.Forms.ComboBox();
            this.comboBoxPays = new System.Windows.Forms.ComboBox();
            this.buttonPays = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonWeb
            // 
            this.buttonWeb.Image = ((System.Drawing.Image)(resources.GetObject("buttonWeb.Image")));
            this.buttonWeb.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonWeb.Location = new System.Drawing.Point(5, 343);
            this.buttonWeb.Margin = new System.Windows.Forms.Padding(5);
            this.buttonWeb.Name = "buttonWeb";
            this.buttonWeb.Size = new System.Drawing.Size(152, 64);
            this.buttonWeb.TabIndex = 39;
            this.buttonWeb.Text = "Site Web";
            this.buttonWeb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonWeb.UseVisualStyleBackColor = true;
            this.buttonWeb.Click += new System.EventHandler(this.buttonWeb_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Image = ((System.Drawing.Image)(resources.GetObject("buttonQuit.Image")));
            this.buttonQuit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonQuit.Location = new System.Drawing.Point(5, 580);
            this.buttonQuit.Margin = new System.Windows.Forms.Padding(5);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(152, 64);
            this.buttonQuit.TabIndex = 36;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonMail
            // 
            this.buttonMail.Image = ((System.Drawing.Image)(resources.GetObject("buttonMail.Image")));
            this.buttonMail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMail.Location = new System.Drawing.Point(5, 269);
            this.buttonMail.Margin = new System.Windows.Forms.Padding(5);
            this.buttonMail.Name = "buttonMail";
            this.buttonMail.Size = new System.Drawing.Size(152, 64);
            this.buttonMail.TabIndex = 38;
            this.buttonMail.Text = "Mail";
            this.buttonMail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMail.UseVisualStyleBackColor = true;
            this.buttonMail.Click += new System.EventHandler(this.buttonMail_Click);
            // 
            // buttonModif
            // 
            this.buttonModif.Image = ((System.Drawing.Image)(resources.GetObject("buttonModif.Image")));
            this.buttonModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonModif.Location = new System.Drawing.Point(5, 465);
            this.buttonModif.Margin = new System.Windows.Forms.Padding(5);
            this.buttonModif.Name = "buttonModif";
            this.buttonModif.Size = new System.Drawing.Size(152, 42);
            this.buttonModif.TabIndex = 34;
            this.buttonModif.Text = "Modifier";
            this.buttonModif.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonModif.UseVisualStyleBackColor = true;
            this.buttonModif.Click += new System.EventHandler(this.buttonModif_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.Location = new System.Drawing.Point(5, 416);
            this.buttonNew.Margin = new System.Windows.Forms.Padding(5);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(152, 40);
            this.buttonNew.TabIndex = 33;
            this.buttonNew.Text = "Nouveau";
            this.buttonNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonImport);
            this.panel1.Controls.Add(this.checkBoxAttente);
            this.panel1.Controls.Add(this.checkBoxArchive);
            this.panel1.Controls.Add(this.buttonPlaning);
            this.panel1.Controls.Add(this.buttonInvisible);
            this.panel1.Controls.Add(this.buttonWeb);
            this.panel1.Controls.Add(this.buttonQuit);
            this.panel1.Controls.Add(this.buttonMail);
            this.panel1.Controls.Add(this.buttonModif);
            this.panel1.Controls.Add(this.buttonRefresh);
            this.panel1.Controls.Add(this.buttonNew);
            this.panel1.Controls.Add(this.buttonExport);
            this.panel1.Location = new System.Drawing.Point(1268, 83);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(170, 649);
            this.panel1.TabIndex = 47;
            // 
            // buttonImport
            // 
            this.buttonImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonImport.Location = new System.Drawing.Point(5, 174);
            this.buttonImport.Margin = new System.Windows.Forms.Padding(5);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(152, 36);
            this.buttonImport.TabIndex = 64;
            this.buttonImport.Text = "Import";
            this.buttonImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Visible = false;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // checkBoxAttente
            // 
            this.checkBoxAttente.Location = new System.Drawing.Point(5, 36);
            this.checkBoxAttente.Name = "checkBoxAttente";
            this.checkBoxAttente.Size = new System.Drawing.Size(122, 25);
            this.checkBoxAttente.TabIndex = 0;
            this.checkBoxAttente.Text = "Attente";
            this.checkBoxAttente.UseVisualStyleBackColor = true;
            this.checkBoxAttente.Visible = false;
            // 
            // checkBoxArchive
            // 
            this.checkBoxArchive.AutoSize = true;
            this.checkBoxArchive.Location = new System.Drawing.Point(5, 5);
            this.checkBoxArchive.Name = "checkBoxArchive";
            this.checkBoxArchive.Size = new System.Drawing.Size(96, 25);
            this.checkBoxArchive.TabIndex = 63;
            this.checkBoxArchive.Text = "Archive";
            this.checkBoxArchive.UseVisualStyleBackColor = true;
            this.checkBoxArchive.Visible = false;
            // 
            // buttonPlaning
            // 
            this.buttonPlaning.Image = ((System.Drawing.Image)(resources.GetObject("buttonPlaning.Image")));
            this.buttonPlaning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPlaning.Location = new System.Drawing.Point(5, 516);
            this.buttonPlaning.Margin = new System.Windows.Forms.Padding(2);
            this.buttonPlaning.Name = "buttonPlaning";
            this.buttonPlaning.Size = new System.Drawing.Size(158, 54);
            this.buttonPlaning.TabIndex = 62;
            this.buttonPlaning.Text = "Planning";
            this.buttonPlaning.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPlaning.UseVisualStyleBackColor = true;
            this.buttonPlaning.Visible = false;
            this.buttonPlaning.Click += new System.EventHandler(this.buttonPlaning_Click);
            // 
            // buttonInvisible
            // 
            this.buttonInvisible.Location = new System.Drawing.Point(5, 69);
            this.buttonInvisible.Margin = new System.Windows.Forms.Padding(5);
            this.buttonInvisible.Name = "buttonInvisible";
            this.buttonInvisible.Size = new System.Drawing.Size(152, 48);
            this.buttonInvisible.TabIndex = 60;
            this.buttonInvisible.Text = "Invisible";
            this.buttonInvisible.UseVisualStyleBackColor = true;
            this.buttonInvisible.Visible = false;
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefresh.Image")));
            this.buttonRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRefresh.Location = new System.Drawing.Point(5, 118);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(5);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(152, 46);
            this.buttonRefresh.TabIndex = 17;
            this.buttonRefresh.Text = "Rafraichir";
            this.buttonRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click_1);
            // 
            // buttonExport
            // 
            this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
            this.buttonExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExport.Location = new System.Drawing.Point(5, 220);
            this.buttonExport.Margin = new System.Windows.Forms.Padding(5);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(152, 40);
            this.buttonExport.TabIndex = 26;
            this.buttonExport.Text = "Export";
            this.buttonExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonNom
            // 
            this.buttonNom.Location = new System.Drawing.Point(900, 1);
            this.buttonNom.Margin = new System.Windows.Forms.Padding(5);
            this.buttonNom.Name = "buttonNom";
            this.buttonNom.Size = new System.Drawing.Size(152, 35);
            this.buttonNom.TabIndex = 46;
            this.buttonNom.Text = "Nom";
            this.buttonNom.UseVisualStyleBackColor = true;
            this.buttonNom.Click += new System.EventHandler(this.buttonNom_Click);
            // 
            // comboBoxNom
            // 
            this.comboBoxNom.FormattingEnabled = true;
            this.comboBoxNom.Location = new System.Drawing.Point(905, 43);
            this.comboBoxNom.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxNom.Name = "comboBoxNom";
            this.comboBoxNom.Size = new System.Drawing.Size(146, 29);
            this.comboBoxNom.TabIndex = 45;
            this.comboBoxNom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxNom_KeyPress);
            // 
            // comboBoxVille
            // 
            this.comboBoxVille.FormattingEnabled = true;
            this.comboBoxVille.Location = new System.Drawing.Point(578, 43);
            this.comboBoxVille.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxVille.Name = "comboBoxVille";
            this.comboBoxVille.Size = new System.Drawing.Size(146, 29);
            this.comboBoxVille.TabIndex = 44;
            this.comboBoxVille.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxVille_KeyPress);
            // 
            // buttonSociete
            // 
            this.buttonSociete.Location = new System.Drawing.Point(92, 1);
            this.buttonSociete.Margin = new System.Windows.Forms.Padding(5);
            this.buttonSociete.Name = "buttonSociete";
            this.buttonSociete.Size = new System.Drawing.Size(150, 35);
            this.buttonSociete.TabIndex = 43;
            this.buttonSociete.Text = "Societe";
            this.buttonSociete.UseVisualStyleBackColor = true;
            this.buttonSociete.Click += new System.EventHandler(this.buttonSociete_Click);
            // 
            // comboBoxSociete
            // 
            this.comboBoxSociete.FormattingEnabled = true;
            this.comboBoxSociete.Location = new System.Drawing.Point(92, 43);
            this.comboBoxSociete.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxSociete.Name = "comboBoxSociete";
            this.comboBoxSociete.Size = new System.Drawing.Size(146, 29);
            this.comboBoxSociete.TabIndex = 42;
            this.comboBoxSociete.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxSociete_KeyPress);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // buttonVille
            // 
            this.buttonVille.Location = new System.Drawing.Point(578, 1);
            this.buttonVille.Margin = new System.Windows.Forms.Padding(5);
            this.buttonVille.Name = "buttonVille";
            this.buttonVille.Size = new System.Drawing.Size(150, 35);
            this.buttonVille.TabIndex = 41;
            this.buttonVille.Text = "Ville";
            this.buttonVille.UseVisualStyleBackColor = true;
            this.buttonVille.Click += new System.EventHandler(this.buttonVille_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeight = 29;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Location = new System.Drawing.Point(8, 83);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(5);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidth = 62;
            this.dataGridView1.Size = new System.Drawing.Size(1250, 649);
            this.dataGridView1.TabIndex = 40;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView1_ColumnWidthChanged);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown_1);
            this.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mailToolStripMenuItem,
            this.siteWebToolStripMenuItem,
            this.modifierToolStripMenuItem,
            this.nouveauToolStripMenuItem,
            this.labelToolStripMenuItem,
            this.dossierToolStripMenuItem,
            this.rentalsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(169, 214);
            // 
            // mailToolStripMenuItem
            // 
            this.mailToolStripMenuItem.Name = "mailToolStripMenuItem";
            this.mailToolStripMenuItem.Size = new System.Drawing.Size(168, 30);
            this.mailToolStripMenuItem.Text = "Mail";
            this.mailToolStripMenuItem.Click += new System.EventHandler(this.mailToolStripMenuItem_Click);
            // 
            // siteWebToolStripMenuItem
            // 
            this.siteWebToolStripMenuItem.Name = "siteWebToolStripMenuItem";
            this.siteWebToolStripMenuItem.Size = new System.Drawing.Size(168, 30);
            this.siteWebToolStripMenuItem.Text = "Site Web";
            this.siteWebToolStripMenuItem.Click += new System.EventHandler(this.siteToolStripMenuItem_Click);
            // 
            // modifierToolStripMenuItem
            // 
            this.modifierToolStripMenuItem.Name = "modifierToolStripMenuItem";
            this.modifierToolStripMenuItem.Size = new System.Drawing.Size(168, 30);
            this.modifierToolStripMenuItem.Text = "Modifier";
            this.modifierToolStripMenuItem.Click += new System.EventHandler(this.modifToolStripMenuItem_Click);
            // 
            // nouveauToolStripMenuItem
            // 
            this.nouveauToolStripMenuItem.Name = "nouveauToolStripMenuItem";
            this.nouveauToolStripMenuItem.Size = new System.Drawing.Size(168, 30);
            this.nouveauToolStripMenuItem.Text = "Nouveau";
            this.nouveauToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // labelToolStripMenuItem
            // 
            this.labelToolStripMenuItem.Name = "labelToolStripMenuItem";
            this.labelToolStripMenuItem.Size = new System.Drawing.Size(168, 30);
            this.labelToolStripMenuItem.Text = "Etiquette";
            this.labelToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuLabel_Click);
            // 
            // dossierToolStripMenuItem
            // 
            this.dossierToolStripMenuItem.Name = "dossierToolStripMenuItem";
            this.dossierToolStripMenuItem.Size = new System.Drawing.Size(168, 30);
            this.dossierToolStripMenuItem.Text = "Dossier";
            this.dossierToolStripMenuItem.Visible = false;
            this.dossierToolStripMenuItem.Click += new System.EventHandler(this.dossierToolStripMenuItem_Click);
            // 
            // rentalsToolStripMenuItem
            // 
            this.rentalsToolStripMenuItem.Name = "rentalsToolStripMenuItem";
            this.rentalsToolStripMenuItem.Size = new System.Drawing.Size(168, 30);
            this.rentalsToolStripMenuItem.Text = "Locations";
            this.rentalsToolStripMenuItem.Click += new System.EventHandler(this.rentalsToolStripMenuItem_Click);
            // 
            // buttonPoste
            // 
            this.buttonPoste.Location = new System.Drawing.Point(1228, 1);
            this.buttonPoste.Margin = new System.Windows.Forms.Padding(5);
            this.buttonPoste.Name = "buttonPoste";
            this.buttonPoste.Size = new System.Drawing.Size(150, 35);
            this.buttonPoste.TabIndex = 49;
            this.buttonPoste.Text = "Poste";
            this.buttonPoste.UseVisualStyleBackColor = true;
            this.buttonPoste.Click += new System.EventHandler(this.buttonPoste_Click);
            // 
            // comboBoxPoste
            // 
            this.comboBoxPoste.FormattingEnabled = true;
            this.comboBoxPoste.Location = new System.Drawing.Point(1228, 43);
            this.comboBoxPoste.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxPoste.Name = "comboBoxPoste";
            this.comboBoxPoste.Size = new System.Drawing.Size(146, 29);
            this.comboBoxPoste.TabIndex = 48;
            this.comboBoxPoste.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxPoste_KeyPress);
            // 
            // buttonID
            // 
            this.buttonID.Location = new System.Drawing.Point(10, 1);
            this.buttonID.Margin = new System.Windows.Forms.Padding(5);
            this.buttonID.Name = "buttonID";
            this.buttonID.Size = new System.Drawing.Size(68, 35);
            this.buttonID.TabIndex = 51;
            this.buttonID.Text = "ID";
            this.buttonID.UseVisualStyleBackColor = true;
            // 
            // comboBoxID
            // 
            this.comboBoxID.FormattingEnabled = true;
            this.comboBoxID.Location = new System.Drawing.Point(8, 43);
            this.comboBoxID.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxID.Name = "comboBoxID";
            this.comboBoxID.Size = new System.Drawing.Size(72, 29);
            this.comboBoxID.TabIndex = 50;
            // 
            // buttonAddress
            // 
            this.buttonAddress.Location = new System.Drawing.Point(415, 1);
            this.buttonAddress.Margin = new System.Windows.Forms.Padding(5);
            this.buttonAddress.Name = "buttonAddress";
            this.buttonAddress.Size = new System.Drawing.Size(150, 35);
            this.buttonAddress.TabIndex = 52;
            this.buttonAddress.Text = "Adresse";
            this.buttonAddress.UseVisualStyleBackColor = true;
            this.buttonAddress.Click += new System.EventHandler(this.buttonAddress_Click);
            // 
            // comboBoxAddress
            // 
            this.comboBoxAddress.FormattingEnabled = true;
            this.comboBoxAddress.Location = new System.Drawing.Point(418, 43);
            this.comboBoxAddress.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxAddress.Name = "comboBoxAddress";
            this.comboBoxAddress.Size = new System.Drawing.Size(146, 29);
            this.comboBoxAddress.TabIndex = 53;
            this.comboBoxAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxAddress_KeyPress);
            // 
            // buttonFirstName
            // 
            this.buttonFirstName.Location = new System.Drawing.Point(1065, 1);
            this.buttonFirstName.Margin = new System.Windows.Forms.Padding(5);
            this.buttonFirstName.Name = "buttonFirstName";
            this.buttonFirstName.Size = new System.Drawing.Size(148, 35);
            this.buttonFirstName.TabIndex = 55;
            this.buttonFirstName.Text = "Prénom";
            this.buttonFirstName.UseVisualStyleBackColor = true;
            this.buttonFirstName.Click += new System.EventHandler(this.buttonFirstName_Click);
            // 
            // comboBoxFirstName
            // 
            this.comboBoxFirstName.FormattingEnabled = true;
            this.comboBoxFirstName.Location = new System.Drawing.Point(1068, 43);
            this.comboBoxFirstName.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxFirstName.Name = "comboBoxFirstName";
            this.comboBoxFirstName.Size = new System.Drawing.Size(146, 29);
            this.comboBoxFirstName.TabIndex = 54;
            this.comboBoxFirstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxFirstName_KeyPress);
            // 
            // buttonLogo
            // 
            this.buttonLogo.Location = new System.Drawing.Point(252, 1);
            this.buttonLogo.Margin = new System.Windows.Forms.Padding(5);
            this.buttonLogo.Name = "buttonLogo";
            this.buttonLogo.Size = new System.Drawing.Size(150, 35);
            this.buttonLogo.TabIndex = 57;
            this.buttonLogo.Text = "Sigle";
            this.buttonLogo.UseVisualStyleBackColor = true;
            this.buttonLogo.Click += new System.EventHandler(this.buttonLogo_Click);
            // 
            // comboBoxLogo
            // 
            this.comboBoxLogo.FormattingEnabled = true;
            this.comboBoxLogo.Location = new System.Drawing.Point(255, 43);
            this.comboBoxLogo.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxLogo.Name = "comboBoxLogo";
            this.comboBoxLogo.Size = new System.Drawing.Size(146, 29);
            this.comboBoxLogo.TabIndex = 56;
            this.comboBoxLogo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxLogo_KeyPress);
            // 
            // comboBoxPays
            // 
            this.comboBoxPays.FormattingEnabled = true;
            this.comboBoxPays.Location = new System.Drawing.Point(742, 43);
            this.comboBoxPays.Margin = new System.Windows.Forms.Padding(5);
            this.comboBoxPays.Name = "comboBoxPays";
            this.comboBoxPays.Size = new System.Drawing.Size(146, 29);
            this.comboBoxPays.TabIndex = 59;
            this.comboBoxPays.Visible = false;
            this.comboBoxPays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxPays_KeyPress);
            // 
            // buttonPays
            // 
            this.buttonPays.Location = new System.Drawing.Point(738, 1);
            this.buttonPays.Margin = new System.Windows.Forms.Padding(5);
            this.buttonPays.Name = "buttonPays";
            this.buttonPays.Size = new System.Drawing.Size(150, 35);
            this.buttonPays.TabIndex = 58;
            this.buttonPays.Text = "Pays";
            this.buttonPays.UseVisualStyleBackColor = true;
            this.buttonPays.Visible = false;
            this.buttonPays.Click += new System.EventHandler(this.buttonPays_Click);
            // 
            // UC_Contacts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxPays);
            this.Controls.Add(this.buttonPays);
            this.Controls.Add(this.buttonLogo);
            this.Controls.Add(this.comboBoxLogo);
            this.Controls.Add(this.buttonFirstName);
            this.Controls.Add(this.comboBoxFirstName);
            this.Controls.Add(this.comboBoxAddress);
            this.Controls.Add(this.buttonAddress);
            this.Controls.Add(this.buttonID);
            this.Controls.Add(this.comboBoxID);
            this.Controls.Add(this.buttonPoste);
            this.Controls.Add(this.comboBoxPoste);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonNom);
            this.Controls.Add(this.comboBoxNom);
            this.Controls.Add(this.comboBoxVille);
            this.Controls.Add(this.buttonSociete);
            this.Controls.Add(this.comboBoxSociete);
            this.Controls.Add(this.buttonVille);
            this.Controls.Add(this.dataGridView1);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "UC_Contacts";
            this.Size = new System.Drawing.Size(1450, 783);
            this.Load += new System.EventHandler(this.UserControlContacts_Load);
            this.SizeChanged += new System.EventHandler(this.UserControlContacts_SizeChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

    }
}
