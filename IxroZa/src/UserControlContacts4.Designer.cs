using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    partial class UserControlContacts
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        protected LibGSM m_GSM = new LibGSM();

        public string m_TableName = "t_CONTACTS_NON_INITIALISEE";

        string m_FileComboSociete = ".\\TEMP\\ComboSociete.txt";
        string m_FileComboSigle = ".\\TEMP\\ComboSigle.txt";
        string m_FileComboVille = ".\\TEMP\\ComboVille.txt";
        string m_FileComboNom = ".\\TEMP\\ComboNom.txt";
        string m_FileComboPoste = ".\\TEMP\\ComboPoste.txt";
        string m_FileComboAddress = ".\\TEMP\\ComboAdd.txt";
        string m_FileComboPrenom = ".\\TEMP\\ComboPrenom.txt";
                     
        int[] m_ColWidth = new int[] {40,100,80,80,80,80,80,80,80,80,80,80,70,70,50,50,50};
        public string[] m_ColumnHeader = new string[18];

        System.Windows.Forms.ToolTip TP = TelneRo.FendatraDesign.MyToolTip();    

        /// <summary>
        ///  Set les droits de l'utilisateur au logiciel
        /// </summary>
        /// <param name="rights"></param>
        public void SetRights(uint rights)
        {
                buttonNew.Visible = Tools.TestBit(TelneRo.CConfig.LoginRights, 2);
                buttonModif.Visible = buttonNew.Visible;
        }

        void Init()
        {
            m_GSM.SetDefaultConnection();
            m_GSM.Open();

            //  Remplit les comboBox avec les données de la base
            string Cmd;

            if (CConfig.Custom == CConfig.OEM.TALDERO)
            {
                Cmd = "select distinct societe from " + m_TableName + " order by societe ASC";
                m_GSM.FillComboBox(this.comboBoxSociete, Cmd);

                Cmd = "select distinct ville from " + m_TableName + " order by ville ASC";
                m_GSM.FillComboBox(this.comboBoxVille, Cmd);

                Cmd = "select distinct nom from " + m_TableName + " order by nom ASC";
                m_GSM.FillComboBox(this.comboBoxNom, Cmd);
            }
            else
            {
                Tools.LoadComboBox(this.comboBoxSociete, m_FileComboSociete);
                Tools.LoadComboBox(this.comboBoxVille, m_FileComboVille);
                Tools.LoadComboBox(this.comboBoxNom, m_FileComboNom);
            }

            m_GSM.Close();
            
            dataGridView1.DataSource = this.bindingSource1;

            //  Change la couleur de fond de la première colonne
            Color c = CConfig.GetColorValue("CLIENTS", "COULEUR", 0xEEFFEE);
            DGV.ChangeColor(dataGridView1,c);

            string col = CConfig.GetValue("Clients", "Couleur","");
            if (Tools.IsValidString2(col))
            {
                DGV.ChangeColor(dataGridView1, FendatraDesign.GetColorFromString(col));
            }

            string tName = m_TableName.Replace("t_", "");
            for(int i=0; i<m_ColumnHeader.Length;i++)
            {
                m_ColumnHeader[i] = (string)CConfig.GetColumnName(tName, i, null); 
            }

            if (!TelneRo.Local.French())
                SetLocalTexts();
           
        }

        void SetLocalTexts()
        {
        }

        /// <summary>
        /// rafraichit la dataGridView
        /// </summary>
        public void RefreshAll()
        {
            RefreshFromDB("select * from " + m_TableName);
        }

        int RefreshFromDB(string Cmd)
        {
            DataTable table = new DataTable();
            int rc = m_GSM.LoadTable(Cmd, table);
            bindingSource1.DataSource = table;
            if (rc > 0)
            {
                TelneRo.Local.MsgBox(m_GSM.ErrorMsg);
                return 1;
            }

            int count = dataGridView1.Columns.Count;

            FendatraGrid.LoadColWidth(dataGridView1,".\\TEMP\\grids.txt",m_TableName, m_ColWidth);

            // Grise la colonne ID
            if (count > 0)
                dataGridView1.Columns[0].ReadOnly = true;

            // Change le titre des colonnes
            for (int i = 0; i < dataGridView1.Columns.Count;i++)
            {
                if (m_ColumnHeader[i] != null)
                    dataGridView1.Columns[i].HeaderText = m_ColumnHeader[i];
            }
 
            return rc;
        }
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            RefreshFromDB("select * from " + m_TableName);
        }

        void Message(Button BT, int mm, int tt)
        {
            string strButton;
            strButton = TelneRo.Local.Text(mm);
            BT.Text = strButton;

            strButton = TelneRo.Local.Text(tt);
            TP.SetToolTip(BT, strButton);
  
        }
        private void UserControlContacts_Load(object sender, EventArgs e)
        {
            Init();

            RefreshFromDB("select * from " + m_TableName);
            
            System.Windows.Forms.ToolTip TP2 = FendatraDesign.MyToolTip();

            if (!TelneRo.Local.French())
            {
                Message(this.buttonSociete,42,71);
                Message(this.buttonVille,43,72);
                Message(this.buttonNom,44,73);
                Message(this.buttonLogo, 471, 471);
                Message(this.buttonRefresh,46,75);
                Message(this.buttonMail, 100,76);
                Message(this.buttonExport,47,77);
                Message(this.buttonModif, 48, 78);
                Message(this.buttonWeb, 103, 169);
                Message(this.buttonNew, 33, 79);
                Message(this.buttonQuit, 34, 66);
                Message(this.buttonPoste, 329, 329);
                Message(this.buttonAddress, 324, 324);
                Message(this.buttonFirstName, 331, 331);

                mailToolStripMenuItem.Text = TelneRo.Local.Text(100);
                siteWebToolStripMenuItem.Text = TelneRo.Local.Text(103);
                modifierToolStripMenuItem.Text = TelneRo.Local.Text(32);
                nouveauToolStripMenuItem.Text = TelneRo.Local.Text(33);
                this.labelToolStripMenuItem.Text = TelneRo.Local.Text(350);

                if (dataGridView1.Columns.Count < 10)
                    return;

                dataGridView1.Columns[1].HeaderText = TelneRo.Local.Text(192);
                dataGridView1.Columns[2].HeaderText = TelneRo.Local.Text(193);
                dataGridView1.Columns[3].HeaderText = TelneRo.Local.Text(194);
                dataGridView1.Columns[4].HeaderText = TelneRo.Local.Text(195);
                dataGridView1.Columns[5].HeaderText = TelneRo.Local.Text(196);
                dataGridView1.Columns[6].HeaderText = TelneRo.Local.Text(197);
                dataGridView1.Columns[7].HeaderText = TelneRo.Local.Text(198);
                dataGridView1.Columns[8].HeaderText = TelneRo.Local.Text(199);
                dataGridView1.Columns[9].HeaderText = TelneRo.Local.Text(200);
               
                return;
            }

            TP2.SetToolTip(this.buttonSociete, "Affiche les sociétés qui contiennent ces caractères");
            TP2.SetToolTip(this.buttonVille, "Affiche les villes qui contiennent ces caractères");
            TP2.SetToolTip(this.buttonNom, "Affiche les noms qui contiennent ces caractères");

            TP2.SetToolTip(this.buttonWeb, "Ouvre les site Internet du contact");
            TP2.SetToolTip(this.buttonRefresh, "Affiche tous les contacts");
            TP2.SetToolTip(this.buttonMail, "Envoie un mail au contact sélectionné");
            TP2.SetToolTip(this.buttonExport, "Exporte les données vers un fichier Excel");
            TP2.SetToolTip(this.buttonModif, "Modifie le contact sélectionné");
            TP2.SetToolTip(this.buttonNew, "Crée un nouveau contact");
            TP2.SetToolTip(this.buttonQuit, "Quitte l'application");

             if (CConfig.NoSearch)
            {
                this.comboBoxNom.Visible = false;
                this.comboBoxVille.Visible = false;
                this.comboBoxSociete.Visible = false; ;
                this.buttonNom.Visible = false;
                this.buttonVille.Visible = false;
                this.buttonSociete.Visible = false;
            }

            string Section = "FOURNISSEURS";
            if (this.m_TableName == "t_clients")
                Section = "CLIENTS";
            if (this.m_TableName == "t_affaires")
                Section = "AFFAIRES";

            buttonSociete.Text = TelneRo.CConfig.GetValue(Section, "Colonne1", buttonSociete.Text);
            buttonLogo.Text = TelneRo.CConfig.GetValue(Section, "Colonne2", buttonLogo.Text);
            buttonAddress.Text = TelneRo.CConfig.GetValue(Section, "Colonne3", buttonAddress.Text);
            buttonVille.Text = TelneRo.CConfig.GetValue(Section, "Colonne4", buttonVille.Text);

        }

        /// <summary>
        /// On redimentionne les éléments graphiques de l'écran
        /// </summary>
        /// <param name="Siz"></param>
        public void MyResize(Size Siz)
        {
            this.Size = Siz;
            dataGridView1.Size = new Size(Siz.Width - 160, Siz.Height - 120);
            panel1.Location = new Point(this.Width - 148, 36);
       }

        protected void EditWebSite(CContactGSM suppl)
        {
            System.Diagnostics.Process Site = new System.Diagnostics.Process();
            try
            {
                string url = suppl.Web;
                if (url != null)
                    url = "\"" + url.Replace("\"", "") + "\"";
                System.Diagnostics.Process.Start("iexplore.exe", url);
            }
            catch (Exception e)
            {
                TelneRo.Local.MsgBox("Impossible de lancer le navigateur ", 98, e.Message);
                return;
            }
        }

        protected void SendMail(CContactGSM sup)
        {
            string Address = sup.Mail;
            System.Diagnostics.Process.Start("mailto:" + Address);

        }

        public virtual void Action(ActionGSM Type)
        {

        }

        protected object SelectionOK(ActionGSM Type)
        {
            object val = DGV.DGV_GetSelectedObject(dataGridView1, 0);
              if (val == null)
            {
                if (Type == ActionGSM.New)
                {
                    val = 0;
                }
                else
                {
                    TelneRo.Local.MsgBox("Selectionnez une ligne en cliquant à gauche", 86);
                    
                    return null;
                }
            }
            return val; 
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            this.Action(ActionGSM.New);
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            bool rslt = Tools.MyQuestion2(this, "Voulez-vous quitter l'application ? ", TelneRo.Local.Text(21));

            if (!rslt)
                return;
            FendatraGrid.SaveColWidth(dataGridView1, ".\\TEMP\\grids.txt", m_TableName);
            Application.Exit();
        }


        private void buttonModif_Click(object sender, EventArgs e)
        {
            this.Action(ActionGSM.Modif);

        }

        private void buttonWeb_Click(object sender, EventArgs e)
        {
            this.Action(ActionGSM.Web);
        }

        private void buttonMail_Click(object sender, EventArgs e)
        {
            this.Action(ActionGSM.Mail);
        }

        private void buttonRefresh_Click_1(object sender, EventArgs e)
        {
            RefreshFromDB("select * from " + m_TableName);
        }
        /// <summary>
        ///  Recherche par adresse en clickant le bouton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAddress_Click(object sender, EventArgs e)
        {
            this.SearchAddress();
        }

        /// <summary>
        /// Recherche par adresse avec le clavier
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                this.SearchAddress();
        }
        /// <summary>
        /// Recherche par LOGO avec le clavier
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxLogo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                this.SearchLogo(); 
        }


        private void buttonFirstName_Click(object sender, EventArgs e)
        {
            this.SearchFirstName();
        }

        private void comboBoxFirstName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                this.SearchFirstName();
        }

        public void ExportExcel(string FileName)
        {
            int rc = 0;

            FendatraExcel xls = new FendatraExcel();

            DataTable table = (DataTable)bindingSource1.DataSource;

            if (table == null)
                return;

            if (CConfig.SeparatorCSV == ',')
            {
                xls.UseSeparatorComa();
            }

            rc = m_GSM.ExportFournisseurs(FileName, m_TableName, table);

            if (rc > 0)
            {
                TelneRo.Local.MsgBox("Impossible de créer le fichier : ",96,FileName);
                return;
            }
            else
            {

                TelneRo.Local.MsgBox("Le fichier a été créé : ", 97, FileName);
                return;
                
            }



        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            string txt = "Import/Export(.csv)|*.csv | Excel (.xls)|*.xls";
            string FileName = FendatraFile.Browse(this.saveFileDialog1, txt);

            if (FileName == null)
                return;
         
            if (Path.GetExtension(FileName) == ".xls")
            {
                this.ExportExcel(FileName);
                return;
            }

            DGV.ExportCSV(FileName, dataGridView1, false, ';');
        }

        static string SqlText(string text)
        {
            if (text == null)
                return "";
            return text.Replace("\\", "\\\\").Replace("'", "''");
        }

        private void SearchFromCombo(ComboBox CB, string Req, string FileName)
        {
           // Recherche à partir d'une combobox nom de colonne et nom de combobox

            RefreshFromDB(Req + " '%" + SqlText(CB.Text) + "%'");
            Tools.UpdateCombo(CB);
            Tools.SaveComboBox(CB, FileName);
        }

        void SearchCompany()
        {
            SearchFromCombo(comboBoxSociete, "select * from " + m_TableName + " where Societe like", m_FileComboSociete);
        }

        void SearchLogo()
        {
            SearchFromCombo(comboBoxLogo, "select * from " + m_TableName + " where Sigle like", m_FileComboSigle);
        }

        void SearchCity()
        {
            SearchFromCombo(comboBoxVille, "select * from " + m_TableName + "  where Ville like", m_FileComboVille);
        }

        void SearchAddress()
        {
            SearchFromCombo(comboBoxAddress, "select * from " + m_TableName + "  where Adresse like", m_FileComboAddress);
        }

        void SearchName()
        {
            RefreshFromDB("select * from " + m_TableName + "  where Nom like '%" + SqlText(comboBoxNom.Text) + "%'");
            Tools.UpdateCombo(comboBoxNom);
            Tools.SaveComboBox(comboBoxNom, m_FileComboNom);
        }

        void SearchFirstName()
        {
            RefreshFromDB("select * from " + m_TableName + "  where Prenom like '%" + SqlText(comboBoxFirstName.Text) + "%'");
            Tools.UpdateCombo(this.comboBoxFirstName);
            Tools.SaveComboBox(this.comboBoxFirstName, m_FileComboPrenom);
        }


        void SearchFunction()
        {
            RefreshFromDB("select * from " + m_TableName + "  where Poste like '%" + SqlText(comboBoxPoste.Text) + "%'");
            Tools.UpdateCombo(comboBoxPoste);
            Tools.SaveComboBox(comboBoxPoste, m_FileComboPoste);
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

        private void buttonNom_Click(object sender, EventArgs e)
        {
            SearchName();
        }

        private void comboBoxPoste_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                SearchFunction();
        }

        private void buttonPoste_Click(object sender, EventArgs e)
        {
            SearchFunction();
        }

        private void comboBoxSociete_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                SearchCompany();
        }

        private void comboBoxVille_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                SearchCity();
        }

        private void comboBoxNom_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
                SearchName();
        }

        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == -1)
                return;
            if (e.RowIndex == -1)
                return;

            DataGridViewCell cell = (dataGridView1)[e.ColumnIndex, e.RowIndex];
            dataGridView1.Rows[cell.RowIndex].Selected = true;

        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == -1)
                return;
            if (e.RowIndex == -1)
                return;

            DataGridViewCell cell = (dataGridView1)[e.ColumnIndex, e.RowIndex];
            dataGridView1.Rows[cell.RowIndex].Selected = true;

            contextMenuStrip1.Show(Cursor.Position);
        }

        private void mailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Action(ActionGSM.Mail);
            contextMenuStrip1.Close();
        }

        private void modifToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Action(ActionGSM.Modif);
            contextMenuStrip1.Close();
        }

        private void siteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Action(ActionGSM.Web);
            contextMenuStrip1.Close();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Action(ActionGSM.New);
         contextMenuStrip1.Close();
        }

        /// <summary>
        /// Retourne l'identifiant du contact sélectionné s'il y en a un.
        /// S'il n'y a pas de sélection retourne 0
        /// </summary>
        /// <param name="Verbose"></param>
        /// <returns></returns>
        int GetContactID(bool Verbose)
        {
            int ID = 0;

            object val = DGV.DGV_GetSelectedObject(dataGridView1, 0);
            if (val == null)
            {
                if (Verbose)
                {
                    TelneRo.Local.MsgBox("Sélectionnez une ligne en cliquant à gauche", 86);
                }
            }

            try
            {
                ID = (int)val;
            }
            catch { }
            return ID;
        }

        void ButtonLabel()
        {
            // Crée le format des etiquettes
            UserControlBarCode2 ctrl = new UserControlBarCode2();
            ctrl.InitParams();


            int ID = GetContactID(true);

            m_GSM.Open();
            FenviRia.CLabel4 lbl = LibLabelFactory.MakeLabelFromContact(m_GSM, m_TableName, ID);
            m_GSM.Close();

            if (lbl == null)
            {
                MessageBox.Show("Contact introuvable");
                return;
            }

            ctrl.AddList(lbl);
            ctrl.PrintLabels();
        }

        private void toolStripMenuLabel_Click(object sender, EventArgs e)
        {
            ButtonLabel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codigo generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonWeb = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonMail = new System.Windows.Forms.Button();
            this.buttonModif = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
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
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();

            this.buttonWeb.Location = new System.Drawing.Point(0, 122);
            this.buttonWeb.Name = "buttonWeb";
            this.buttonWeb.Size = new System.Drawing.Size(92, 40);
            this.buttonWeb.TabIndex = 39;
            this.buttonWeb.Text = "Site Web";
            this.buttonWeb.UseVisualStyleBackColor = true;
            this.buttonWeb.Click += new System.EventHandler(this.buttonWeb_Click);

            this.buttonQuit.Location = new System.Drawing.Point(0, 230);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(92, 40);
            this.buttonQuit.TabIndex = 36;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);

            this.buttonMail.Location = new System.Drawing.Point(0, 76);
            this.buttonMail.Name = "buttonMail";
            this.buttonMail.Size = new System.Drawing.Size(92, 40);
            this.buttonMail.TabIndex = 38;
            this.buttonMail.Text = "Mail";
            this.buttonMail.UseVisualStyleBackColor = true;
            this.buttonMail.Click += new System.EventHandler(this.buttonMail_Click);

            this.buttonModif.Location = new System.Drawing.Point(0, 198);
            this.buttonModif.Name = "buttonModif";
            this.buttonModif.Size = new System.Drawing.Size(92, 26);
            this.buttonModif.TabIndex = 34;
            this.buttonModif.Text = "Modifier";
            this.buttonModif.UseVisualStyleBackColor = true;
            this.buttonModif.Click += new System.EventHandler(this.buttonModif_Click);

            this.buttonNew.Location = new System.Drawing.Point(0, 168);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(92, 24);
            this.buttonNew.TabIndex = 33;
            this.buttonNew.Text = "Nouveau";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);

            this.panel1.Controls.Add(this.buttonWeb);
            this.panel1.Controls.Add(this.buttonQuit);
            this.panel1.Controls.Add(this.buttonMail);
            this.panel1.Controls.Add(this.buttonModif);
            this.panel1.Controls.Add(this.buttonRefresh);
            this.panel1.Controls.Add(this.buttonNew);
            this.panel1.Controls.Add(this.buttonExport);
            this.panel1.Location = new System.Drawing.Point(760, 57);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(102, 375);
            this.panel1.TabIndex = 47;

            this.buttonRefresh.Location = new System.Drawing.Point(0, 0);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(92, 40);
            this.buttonRefresh.TabIndex = 17;
            this.buttonRefresh.Text = "Rafraichir";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click_1);

            this.buttonExport.Location = new System.Drawing.Point(0, 46);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(92, 24);
            this.buttonExport.TabIndex = 26;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);

            this.buttonNom.Location = new System.Drawing.Point(545, 2);
            this.buttonNom.Name = "buttonNom";
            this.buttonNom.Size = new System.Drawing.Size(92, 21);
            this.buttonNom.TabIndex = 46;
            this.buttonNom.Text = "Nom";
            this.buttonNom.UseVisualStyleBackColor = true;
            this.buttonNom.Click += new System.EventHandler(this.buttonNom_Click);

            this.comboBoxNom.FormattingEnabled = true;
            this.comboBoxNom.Location = new System.Drawing.Point(547, 28);
            this.comboBoxNom.Name = "comboBoxNom";
            this.comboBoxNom.Size = new System.Drawing.Size(90, 21);
            this.comboBoxNom.TabIndex = 45;
            this.comboBoxNom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxNom_KeyPress);

            this.comboBoxVille.FormattingEnabled = true;
            this.comboBoxVille.Location = new System.Drawing.Point(348, 28);
            this.comboBoxVille.Name = "comboBoxVille";
            this.comboBoxVille.Size = new System.Drawing.Size(90, 21);
            this.comboBoxVille.TabIndex = 44;
            this.comboBoxVille.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxVille_KeyPress);

            this.buttonSociete.Location = new System.Drawing.Point(57, 1);
            this.buttonSociete.Name = "buttonSociete";
            this.buttonSociete.Size = new System.Drawing.Size(90, 21);
            this.buttonSociete.TabIndex = 43;
            this.buttonSociete.Text = "Societe";
            this.buttonSociete.UseVisualStyleBackColor = true;
            this.buttonSociete.Click += new System.EventHandler(this.buttonSociete_Click);

            this.comboBoxSociete.FormattingEnabled = true;
            this.comboBoxSociete.Location = new System.Drawing.Point(57, 28);
            this.comboBoxSociete.Name = "comboBoxSociete";
            this.comboBoxSociete.Size = new System.Drawing.Size(90, 21);
            this.comboBoxSociete.TabIndex = 42;
            this.comboBoxSociete.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxSociete_KeyPress);

            this.openFileDialog1.FileName = "openFileDialog1";

            this.buttonVille.Location = new System.Drawing.Point(348, 2);
            this.buttonVille.Name = "buttonVille";
            this.buttonVille.Size = new System.Drawing.Size(90, 21);
            this.buttonVille.TabIndex = 41;
            this.buttonVille.Text = "Ville";
            this.buttonVille.UseVisualStyleBackColor = true;
            this.buttonVille.Click += new System.EventHandler(this.buttonVille_Click);

            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Location = new System.Drawing.Point(4, 57);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(750, 343);
            this.dataGridView1.TabIndex = 40;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);

            this.contextMenuStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mailToolStripMenuItem,
            this.siteWebToolStripMenuItem,
            this.modifierToolStripMenuItem,
            this.nouveauToolStripMenuItem,
            this.labelToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(144, 124);

            this.mailToolStripMenuItem.Name = "mailToolStripMenuItem";
            this.mailToolStripMenuItem.Size = new System.Drawing.Size(143, 24);
            this.mailToolStripMenuItem.Text = "Mail";
            this.mailToolStripMenuItem.Click += new System.EventHandler(this.mailToolStripMenuItem_Click);

            this.siteWebToolStripMenuItem.Name = "siteWebToolStripMenuItem";
            this.siteWebToolStripMenuItem.Size = new System.Drawing.Size(143, 24);
            this.siteWebToolStripMenuItem.Text = "Site Web";
            this.siteWebToolStripMenuItem.Click += new System.EventHandler(this.siteToolStripMenuItem_Click);

            this.modifierToolStripMenuItem.Name = "modifierToolStripMenuItem";
            this.modifierToolStripMenuItem.Size = new System.Drawing.Size(143, 24);
            this.modifierToolStripMenuItem.Text = "Modifier";
            this.modifierToolStripMenuItem.Click += new System.EventHandler(this.modifToolStripMenuItem_Click);

            this.nouveauToolStripMenuItem.Name = "nouveauToolStripMenuItem";
            this.nouveauToolStripMenuItem.Size = new System.Drawing.Size(143, 24);
            this.nouveauToolStripMenuItem.Text = "Nouveau";
            this.nouveauToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);

            this.labelToolStripMenuItem.Name = "labelToolStripMenuItem";
            this.labelToolStripMenuItem.Size = new System.Drawing.Size(143, 24);
            this.labelToolStripMenuItem.Text = "Etiquette";
            this.labelToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuLabel_Click);

            this.buttonPoste.Location = new System.Drawing.Point(448, 2);
            this.buttonPoste.Name = "buttonPoste";
            this.buttonPoste.Size = new System.Drawing.Size(90, 21);
            this.buttonPoste.TabIndex = 49;
            this.buttonPoste.Text = "Poste";
            this.buttonPoste.UseVisualStyleBackColor = true;
            this.buttonPoste.Click += new System.EventHandler(this.buttonPoste_Click);

            this.comboBoxPoste.FormattingEnabled = true;
            this.comboBoxPoste.Location = new System.Drawing.Point(448, 28);
            this.comboBoxPoste.Name = "comboBoxPoste";
            this.comboBoxPoste.Size = new System.Drawing.Size(90, 21);
            this.comboBoxPoste.TabIndex = 48;
            this.comboBoxPoste.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxPoste_KeyPress);

            this.buttonID.Location = new System.Drawing.Point(6, 3);
            this.buttonID.Name = "buttonID";
            this.buttonID.Size = new System.Drawing.Size(41, 21);
            this.buttonID.TabIndex = 51;
            this.buttonID.Text = "ID";
            this.buttonID.UseVisualStyleBackColor = true;

            this.comboBoxID.FormattingEnabled = true;
            this.comboBoxID.Location = new System.Drawing.Point(4, 25);
            this.comboBoxID.Name = "comboBoxID";
            this.comboBoxID.Size = new System.Drawing.Size(44, 21);
            this.comboBoxID.TabIndex = 50;

            this.buttonAddress.Location = new System.Drawing.Point(249, 2);
            this.buttonAddress.Name = "buttonAddress";
            this.buttonAddress.Size = new System.Drawing.Size(90, 21);
            this.buttonAddress.TabIndex = 52;
            this.buttonAddress.Text = "Adresse";
            this.buttonAddress.UseVisualStyleBackColor = true;
            this.buttonAddress.Click += new System.EventHandler(this.buttonAddress_Click);

            this.comboBoxAddress.FormattingEnabled = true;
            this.comboBoxAddress.Location = new System.Drawing.Point(249, 29);
            this.comboBoxAddress.Name = "comboBoxAddress";
            this.comboBoxAddress.Size = new System.Drawing.Size(90, 21);
            this.comboBoxAddress.TabIndex = 53;
            this.comboBoxAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxAddress_KeyPress);

            this.buttonFirstName.Location = new System.Drawing.Point(645, 2);
            this.buttonFirstName.Name = "buttonFirstName";
            this.buttonFirstName.Size = new System.Drawing.Size(89, 21);
            this.buttonFirstName.TabIndex = 55;
            this.buttonFirstName.Text = "Prénom";
            this.buttonFirstName.UseVisualStyleBackColor = true;
            this.buttonFirstName.Click += new System.EventHandler(this.buttonFirstName_Click);

            this.comboBoxFirstName.FormattingEnabled = true;
            this.comboBoxFirstName.Location = new System.Drawing.Point(645, 27);
            this.comboBoxFirstName.Name = "comboBoxFirstName";
            this.comboBoxFirstName.Size = new System.Drawing.Size(90, 21);
            this.comboBoxFirstName.TabIndex = 54;
            this.comboBoxFirstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxFirstName_KeyPress);

            this.buttonLogo.Location = new System.Drawing.Point(153, 1);
            this.buttonLogo.Name = "buttonLogo";
            this.buttonLogo.Size = new System.Drawing.Size(90, 21);
            this.buttonLogo.TabIndex = 57;
            this.buttonLogo.Text = "Sigle";
            this.buttonLogo.UseVisualStyleBackColor = true;
            this.buttonLogo.Click += new System.EventHandler(this.buttonLogo_Click);

            this.comboBoxLogo.FormattingEnabled = true;
            this.comboBoxLogo.Location = new System.Drawing.Point(153, 28);
            this.comboBoxLogo.Name = "comboBoxLogo";
            this.comboBoxLogo.Size = new System.Drawing.Size(90, 21);
            this.comboBoxLogo.TabIndex = 56;
            this.comboBoxLogo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxLogo_KeyPress);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
            this.Name = "UserControlContacts";
            this.Size = new System.Drawing.Size(870, 485);
            this.Load += new System.EventHandler(this.UserControlContacts_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonWeb;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Button buttonMail;
        private System.Windows.Forms.Button buttonModif;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonNom;
        private System.Windows.Forms.ComboBox comboBoxNom;
        private System.Windows.Forms.ComboBox comboBoxVille;
        private System.Windows.Forms.Button buttonSociete;
        private System.Windows.Forms.ComboBox comboBoxSociete;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button buttonVille;
        private System.Windows.Forms.BindingSource bindingSource1;
        protected System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem siteWebToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifierToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nouveauToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem labelToolStripMenuItem;
        private System.Windows.Forms.Button buttonPoste;
        private System.Windows.Forms.ComboBox comboBoxPoste;
        private System.Windows.Forms.Button buttonID;
        private System.Windows.Forms.ComboBox comboBoxID;
        private System.Windows.Forms.Button buttonAddress;
        private System.Windows.Forms.ComboBox comboBoxAddress;
        private System.Windows.Forms.Button buttonFirstName;
        private System.Windows.Forms.ComboBox comboBoxFirstName;
        private System.Windows.Forms.Button buttonLogo;
        private System.Windows.Forms.ComboBox comboBoxLogo;
    }
}
