/*
 * A WinForms user control that lists t_edi rows in a grid and lets the user receive, open and send
 * them. On load it prepares the table, fills the grid, makes sure the receive and send folders
 * exist, and wires a global search and a status filter that both call RefreshFromDB. Receiving may
 * first download files for one configuration. It then scans m_FolderReceived, and each file not
 * yet recorded is moved into a Saved subfolder and inserted as a NEW row. Open and Send reload a
 * row by id and pass it to F_EDI, then refresh. Database work is wrapped in explicit Open/Close
 * calls on the shared m_GSM.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelneRo;
using BeldaTro;
using System.IO;

namespace IxroZa
{
    public class UC_EDI : UC_Mother

    {
        private Panel panelButtons;
        private Panel panelSearch;
        private Panel panelDGVEdi;
        private FendatraDGV DGV1;
        private FendatraRButton buttonRefresh;
        private FendatraRButton buttonReceive;
        private FendatraRButton buttonOpen;
        private UC_SearchGlobal uC_SearchGlobal;
        private UC_Search uC_SearchStatus;
        private FendatraRButton buttonSend;

        /// <summary>
        /// Single database helper shared by every method; each caller opens and closes it around
        /// its own queries, so nested calls must check IsOpen before closing.
        /// </summary>
        private LibGSM m_GSM = new LibGSM();
        private bool m_LoadingColWidth = false;

        private IContainer components = null;

        /// <summary>
        /// Built from the working directory when the type is first used and shared by all
        /// instances, so launching from another directory changes both folders.
        /// </summary>
        public static string m_FolderReceived = Environment.CurrentDirectory + "\\EDI\\Receive";
        public static string m_FolderSent = Environment.CurrentDirectory + "\\EDI\\Send";

        public UC_EDI()
        {
            InitializeComponent();
        }
        /// <summary>
        /// With a parent control the method only resizes to match it and skips the reload; with no
        /// argument it reloads every row ordered by statut.
        /// </summary>
        public override void RefreshAll(Control Mother = null)
        {
            if (Mother != null)
            {
                MySize(Mother.Size);
                return;
            }
            string Cmd = "SELECT * FROM t_edi ORDER BY statut";
            RefreshFromDB(Cmd);
        }

        /// <summary>
        /// Loads the query into a new table; a positive error code is reported and leaves the grid
        /// bound to its previous data. Otherwise the table is bound and the column design is
        /// reapplied, so every reload (full, search or filter) looks the same.
        /// </summary>
        private void RefreshFromDB(string Cmd)
        {
            DataTable table = new DataTable();
            int Error = m_GSM.LoadTable(Cmd, table);
            if (Error > 0) { m_GSM.Error(); return; }
            DGV1.DataSource = table;   // 2 - Affecter la source des données à la datagridview //
            ColumnsReload();
        }

        private void SetSearchGlobal()
        {
            uC_SearchGlobal.SetDelegate(RefreshFromDB);                    // Afectation de la function RefreshFromDB à uC_SearchGlobal //
            uC_SearchGlobal.SetDGVAndTable(DGV1, "t_edi");
            uC_SearchGlobal.button1.Text = Local.Text("Recherche", "Search");
        }

        private void SetFilterStatus()
        {
            uC_SearchStatus.button1.Text = Local.Text("Statut", 469);
            // The query prefix stops at the statut column, and the choices offered are the
            // CEdi.CEdiStatus values in sorted order.
            uC_SearchStatus.SetNoLoad("SELECT * FROM t_edi WHERE statut", RefreshFromDB);
            uC_SearchStatus.SetDataBaseInfo(CEdi.CEdiStatus.OrderBy(s => s).ToList());
        }

        private void ColumnsReload()
        {
            DGV.ChangeDesign(DGV1, false);
            DGV.NormalizeColumnsNames(DGV1);  // pour afficher les noms des champs à la place des variables //
            DGV1.LoadColWidthAndHeaderHeight();
            // Checked first because the column is present only when the query returns it; it stays
            // hidden whenever it is present.
            if (DGV1.Columns.Contains("contenuFichier")) DGV1.Columns["contenuFichier"].Visible = false;
        }

        private void MySize(Size newSize)
        {
            Size = newSize;
        }

        private void CheckAndCreateFolders()
        {
            FendatraFile.CreateDirectoryIfNotExists(m_FolderReceived);
            FendatraFile.CreateDirectoryIfNotExists(m_FolderSent);
        }

        /// <summary>
        /// Moves the file from the receive folder into its Saved subfolder, creating that subfolder
        /// first, and returns the destination path. For example, "a.txt" becomes
        /// m_FolderReceived\Saved\a.txt. File.Move throws if the destination already exists.
        /// </summary>
        private string MoveFile(string fileName, string newFileName)
        {
            string origFile = m_FolderReceived + "\\";
            string folder = m_FolderReceived + "\\Saved\\";
            FendatraFile.CreateDirectoryIfNotExists(folder);
            string destFile = folder + newFileName;
            System.IO.File.Move(origFile + fileName, destFile);
            return destFile;
        }

        /// <summary>
        /// Opens the connection only if it is closed and closes only what it opened, so a call
        /// inside CheckReceivedFiles keeps that session alive. newFileName falls back to fileName
        /// when Tools.IsValidString rejects it. The file is moved before the insert, so an insert
        /// error is reported while the file already sits in Saved. Emission is set to
        /// DateTime.MinValue.
        /// </summary>
        private void InsertNewEdiAndMoveFile(string fileName, string newFileName = "")
        {
            bool isOpen = m_GSM.IsOpen();
            if (!isOpen) m_GSM.Open();
            if (!Tools.IsValidString(newFileName)) newFileName = fileName;
            string link = MoveFile(fileName, newFileName);
            CEdi edi = new CEdi();
            edi.status = CEdi.NEW;
            edi.name = newFileName;
            edi.reception = DateTime.Now;
            edi.emission = DateTime.MinValue;
            edi.link = link;
            int Error = m_GSM.InsertEDI(edi);
            m_GSM.Error(Error);
            if (!isOpen) m_GSM.Close();
        }

        /// <summary>
        /// When the folder is empty the method shows a message and returns without touching the
        /// database. Otherwise it holds one connection for the whole loop, and the finally block
        /// closes it even if a move or an insert throws.
        /// </summary>
        private void CheckReceivedFiles()
        {
            List<string> listFileNames = FendatraFile.DirToList(m_FolderReceived, "*", true, true);
            if (listFileNames.Count == 0) {
                MessageBox.Show("Pas de nouveau fichier réceptionné");
                return;
            }
            m_GSM.Open();
            try {
            //       Loop files found         //
            foreach (string fileName in listFileNames)
            {
                // Files whose name already has a row are reported and skipped. They stay in the
                // receive folder and are found again on every later scan.
                CEdi ediExisting = m_GSM.GetEdiByFileName(fileName);
                if (ediExisting != null) {
                    MessageBox.Show("Fichier existe déjà : " + fileName);
                    continue;
                }
                InsertNewEdiAndMoveFile(fileName);
            }
            } finally { m_GSM.Close(); }
            // Reached only when the loop finishes without an exception, so the grid then shows the
            // newly inserted rows.
            RefreshAll();
        }

        /// <summary>
        /// Only downloads into the receive folder and reports how many files came in; the rows are
        /// created afterwards by CheckReceivedFiles.
        /// </summary>
        private void DownloadFilesDratatro()
        {
            Specifique_DRATATRO THP = new Specifique_DRATATRO(m_GSM);
            List<string> listDownloadFile = THP.DownloadFilesFromFTP(m_FolderReceived);
            if (!Tools.IsValidList(listDownloadFile)) { MessageBox.Show("Aucun fichier récupéré"); return; }
            MessageBox.Show(listDownloadFile.Count.ToString() + " fichiers récupérés.");
        }

        /// <summary>
        /// Always returns 0 and always shows the completion message, even when the configuration
        /// check runs no download.
        /// </summary>
        private int DownloadFiles()
        {
            // Spécifique Dratatro //
            if (CConfig.CUSTOM(CConfig.OEM.FENRANO_70)) DownloadFilesDratatro();
            MessageBox.Show("Import terminé");
            return 0;
        }

        /// <summary>
        /// Sends every selected row whose statut text equals CEdi.TO_SEND and reports the others by
        /// id. Each row is reloaded with its own Open/Close before F_EDI.Send runs without showing
        /// the form. The grid is refreshed once, after the whole loop.
        /// </summary>
        private void SendSelectedLines()
        {
            if (DGV1.SelectedRows.Count == 0) {
                MessageBox.Show("Veuillez selectionner les lignes à envoyer");
                return;
            }
            // Loop into selected rows //
            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                string status = row.Cells["statut"].Value.ToString();
                string id = row.Cells["id"].Value.ToString();
                int n_id = Tools.ConvToInt(id);
                if (status != CEdi.TO_SEND) {
                    MessageBox.Show("Ligne " + n_id.ToString() + " ignorée, statut incompatible");
                    continue;
                }
                m_GSM.Open();
                CEdi edi = m_GSM.GetEdiById(n_id);
                m_GSM.Close();
                if (edi == null) {
                    MessageBox.Show("Erreur à la récupération des détails : id -> " + n_id.ToString());
                    continue;
                }
                F_EDI fEdi = new F_EDI(m_GSM, edi);
                fEdi.Send();
            }
            RefreshAll();
        }

        /// <summary>
        /// Reloads the record so the dialog sees current data. The dialog is modal, so RefreshAll
        /// runs only after it closes and then shows any changes made in it.
        /// </summary>
        private void OpenSelectedEdi(int id)
        {
            m_GSM.Open();
            CEdi edi = m_GSM.GetEdiById(id);
            m_GSM.Close();
            if (edi == null) { 
                MessageBox.Show("Erreur à la récupération des détails"); 
                return;
            }
            F_EDI fEdi = new F_EDI(m_GSM, edi);
            fEdi.ShowDialog();
            RefreshAll();
        }

        /// <summary>
        /// Does nothing unless PELVANEX_101 is configured; this control is given as the parent for
        /// the import.
        /// </summary>
        private void ImportEdiMappingFilePelvanex()
        {
            if (!CConfig.CUSTOM(CConfig.OEM.PELVANEX_101)) return;
            Specifique_PELVANEX_EDI edi = new Specifique_PELVANEX_EDI(m_GSM);
            edi.SetParentControl(this);
            edi.ImportExcelFileMapping();
        }

        private void OpenFilePelvanex(int row)
        {
            int id = Tools.ConvToInt(DGV1.Rows[row].Cells["id"].Value);
            m_GSM.Open();
            CEdi edi = m_GSM.GetEdiById(id);
            m_GSM.Close();
            Specifique_PELVANEX_EDI f = new Specifique_PELVANEX_EDI(m_GSM);
            f.ReadFile(edi.link);
        }

        /// <summary>
        /// When CConfig.Nogo is set, everything below is skipped, including creating the folders
        /// and wiring the search controls. The connection settings must be applied before Open, and
        /// the table must exist before RefreshAll selects from it.
        /// </summary>
        private void UC_EDI_Load(object sender, EventArgs e)
        {
            if (CConfig.Nogo) return;
            m_GSM.SetDefaultConnection();
            m_GSM.Open();
            m_GSM.CreateTableIfNotExists("t_edi");
            RefreshAll();
            m_GSM.Close();
            CheckAndCreateFolders();
            SetSearchGlobal();
            SetFilterStatus();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            RefreshAll();
        }

        private void buttonReceive_Click(object sender, EventArgs e)
        {
            // Holding Ctrl replaces receiving with the mapping import, which returns immediately
            // unless the PELVANEX_101 configuration is active.
            if (Tools.ControlKeyPressed())
            {   // Appuis sur ctrl => Patch Pelvanex //
                ImportEdiMappingFilePelvanex();
            }
            else
            {
                // The download runs before the scan, so files fetched in this click are recorded
                // in the same click.
                DownloadFiles();
                CheckReceivedFiles();
            }
        }

        private void DGV1_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex means the header row was double-clicked, which has no id to
            // open.
            if (e.RowIndex < 0) return;
            string id = DGV1.Rows[e.RowIndex].Cells["id"].Value.ToString();
            OpenSelectedEdi(Tools.ConvToInt(id));
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            // Exactly one selected row is required, because only one dialog can be opened.
            if (DGV1.SelectedRows.Count == 0 || DGV1.SelectedRows.Count > 1)
            {
                MessageBox.Show("Veuillez selectionner une ligne");
                return;
            }
            string id = DGV1.SelectedRows[0].Cells["id"].Value.ToString();
            int n_id = Tools.ConvToInt(id);
            OpenSelectedEdi(n_id);
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            SendSelectedLines();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking is applied starting from the last control added. panelButtons therefore takes
        /// the right edge first, panelSearch takes the top of what remains (width 1039 = 1257 −
        /// 218), and panelDGVEdi fills the rest. Changing the Add order changes this layout. The
        /// grid is read-only and has row add and delete turned off.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.panelButtons = new Panel();
            this.buttonSend = new FendatraRButton();
            this.buttonOpen = new FendatraRButton();
            this.buttonReceive = new FendatraRButton();
            this.buttonRefresh = new FendatraRButton();
            this.panelSearch = new Panel();
            this.uC_SearchGlobal = new UC_SearchGlobal();
            this.uC_SearchStatus = new UC_Search();
            this.panelDGVEdi = new Panel();
            this.DGV1 = new FendatraDGV();
            this.panelButtons.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.panelDGVEdi.SuspendLayout();
            ((ISupportInitialize)(this.DGV1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonSend);
            this.panelButtons.Controls.Add(this.buttonOpen);
            this.panelButtons.Controls.Add(this.buttonReceive);
            this.panelButtons.Controls.Add(this.buttonRefresh);
            this.panelButtons.Dock = DockStyle.Right;
            this.panelButtons.Location = new Point(1039, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new Size(218, 897);
            this.panelButtons.TabIndex = 0;
            // 
            // buttonSend
            // 
            this.buttonSend.BorderRadius = 7;
            this.buttonSend.Location = new Point(33, 260);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new Size(155, 64);
            this.buttonSend.TabIndex = 3;
            this.buttonSend.Text = "Envoyer";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new EventHandler(this.buttonSend_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.BorderRadius = 7;
            this.buttonOpen.Location = new Point(33, 350);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new Size(155, 64);
            this.buttonOpen.TabIndex = 2;
            this.buttonOpen.Text = "Ouvrir";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            // 
            // buttonReceive
            // 
            this.buttonReceive.BorderRadius = 7;
            this.buttonReceive.Location = new Point(33, 169);
            this.buttonReceive.Name = "buttonReceive";
            this.buttonReceive.Size = new Size(155, 64);
            this.buttonReceive.TabIndex = 1;
            this.buttonReceive.Text = "Recevoir";
            this.buttonReceive.UseVisualStyleBackColor = true;
            this.buttonReceive.Click += new EventHandler(this.buttonReceive_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.BorderRadius = 7;
            this.buttonRefresh.Location = new Point(33, 80);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new Size(155, 64);
            this.buttonRefresh.TabIndex = 0;
            this.buttonRefresh.Text = "Rafraichir";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.uC_SearchGlobal);
            this.panelSearch.Controls.Add(this.uC_SearchStatus);
            this.panelSearch.Dock = DockStyle.Top;
            this.panelSearch.Location = new Point(0, 0);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new Size(1039, 125);
            this.panelSearch.TabIndex = 1;
            // 
            // uC_SearchGlobal
            // 
            this.uC_SearchGlobal.AutoSize = true;
            this.uC_SearchGlobal.Location = new Point(238, 17);
            this.uC_SearchGlobal.Margin = new Padding(2);
            this.uC_SearchGlobal.Name = "uC_SearchGlobal";
            this.uC_SearchGlobal.Size = new Size(156, 69);
            this.uC_SearchGlobal.TabIndex = 1;
            // 
            // uC_SearchStatus
            // 
            this.uC_SearchStatus.AutoSize = true;
            this.uC_SearchStatus.Location = new Point(30, 17);
            this.uC_SearchStatus.Margin = new Padding(2);
            this.uC_SearchStatus.Name = "uC_SearchStatus";
            this.uC_SearchStatus.Size = new Size(156, 69);
            this.uC_SearchStatus.TabIndex = 0;
            // 
            // panelDGVEdi
            // 
            this.panelDGVEdi.Controls.Add(this.DGV1);
            this.panelDGVEdi.Dock = DockStyle.Fill;
            this.panelDGVEdi.Location = new Point(0, 125);
            this.panelDGVEdi.Name = "panelDGVEdi";
            this.panelDGVEdi.Padding = new Padding(30);
            this.panelDGVEdi.Size = new Size(1039, 772);
            this.panelDGVEdi.TabIndex = 2;
            // 
            // DGV1
            // 
            this.DGV1.AllowUserToAddRows = false;
            this.DGV1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.DGV1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.Dock = DockStyle.Fill;
            this.DGV1.Location = new Point(30, 30);
            this.DGV1.Name = "DGV1";
            this.DGV1.ReadOnly = true;
            this.DGV1.RowTemplate.Height = 24;
            this.DGV1.Size = new Size(979, 712);
            this.DGV1.TabIndex = 0;
            this.DGV1.CellContentDoubleClick += new DataGridViewCellEventHandler(this.DGV1_CellContentDoubleClick);
            // 
            // UC_EDI
            // 
            this.AutoScaleDimensions = new SizeF(10F, 21F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelDGVEdi);
            this.Controls.Add(this.panelSearch);
            this.Controls.Add(this.panelButtons);
            this.Name = "UC_EDI";
            this.Load += new EventHandler(this.UC_EDI_Load);
            this.panelButtons.ResumeLayout(false);
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            this.panelDGVEdi.ResumeLayout(false);
            ((ISupportInitialize)(this.DGV1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
