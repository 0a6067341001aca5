/*
 * Provides a Windows Forms tools screen over the contact database. It shows companies, contacts
 * and one chosen extra table in three grids, each fed by its own BindingSource, and offers
 * deletion, ID renumbering, an orphan search, a table reset, imports, exports and mailing-list
 * files. Database work goes through the single LibSQL_TALTALIX field; write paths wrap their calls
 * in Open(null) and Close(), and most actions end with RefreshAll so the grids reload from the
 * tables. The constructor builds the controls and binds the grids, and the Load handler then fills
 * the table combo, tooltips and style. Import and export handlers take the format picked in
 * FormExportImport and hand off to a method for that format, while mailing selection and
 * unsubscription share one rule: an 'x' in a contact's listes column means the address is removed.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using TALTALIX;
using TaltalixLib;
using TelneRo;
using ZentaLin;
using System.Drawing;
using System.IO;

namespace ELMERIA
{
    public class FormTools : Form
    {
        /// <summary>
        /// InitializeComponent must run first: Init touches the grids, buttons and binding sources
        /// that it creates, and would meet null fields otherwise.
        /// </summary>
        public FormTools()
        {
            InitializeComponent();
            Init(true);
        }
         /// <summary>
         /// Binds each grid to its own BindingSource, so later LoadTable1 calls and the
         /// UpdateTable1 save work through these sources. Because m_French starts as true through
         /// its field initializer before the constructor body runs, the English captions only
         /// appear when Init is called again after m_French has been set to false.
         /// </summary>
         public void Init(bool visible)
        {
            this.buttonImportExcel.Visible = false;
            this.dataGridViewCompany.DataSource = bindingSource1;
            this.dataGridViewContacts.DataSource = bindingSource2;
            this.dataGridViewCustom.DataSource = bindingSource3;
            
            // The helper and the static CImportCsv both get the connection call here, before the
            // Load handler's first RefreshAll reads any table.
            m_GP.SetTaltalixConnection(null);
            CImportCsv.SetTaltalixConnection(null);
            if (!visible) this.Visible = false;
            if (!m_French) InitEnglish();
            CConfigTALTALIX.ChangeAppearance(this);

            try
            {
                // The combo has no items at construction time (they are added in FormTools_Load),
                // so this throws ArgumentOutOfRangeException and the empty catch absorbs it; Load
                // sets the index again once the items exist.
                this.comboBoxTable.SelectedIndex = 1;
            }
            catch
            {
            }
         }

        /// <summary>
        /// Overrides only the form title and five button captions; every other control keeps its
        /// designer French text.
        /// </summary>
        void InitEnglish()
        { 
            this.Text = "Tools";
            this.buttonClean.Text = "Clean";
            this.buttonClear.Text = "Clear";
            this.buttonExcel.Text = "Excel import";
            this.buttonImportExcel.Text = "Save imports";
            this.buttonClose.Text = "Close";
        }
        void InitStyle()
        {
            // this.Controls is not recursive, so controls inside the tab control and its group
            // boxes are skipped; the only direct children are tabControl1 and buttonClose, and the
            // styling applies to whichever of them passes the Button type test.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is Button button)
                {
                    // The fixed 130x50 size replaces the designer size (116x40 for buttonClose)
                    // for any control this reaches.
                    button.Size = new Size(130, 50);
                    button.ForeColor = Color.White;
                    button.Font = new Font("Century Gothic", 10, FontStyle.Regular);
                    button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    button.FlatAppearance.BorderSize = 0;
                    button.ImageAlign = ContentAlignment.MiddleLeft;
                    button.TextAlign = ContentAlignment.MiddleRight;
                }     
            }
        }


        /// <summary>
        /// RefreshContacts fills these four from CConfigTALTALIX.m_Session values only in the
        /// French branch; when the UI is English they stay null.
        /// </summary>
        public string m_Poste = null; // texte du titre d'une colonne (ex: position ou fonction)
        public string m_label_CA = null; // texte du titre d'une colonne (ex: CA ou Subvention)
        public string m_label_Effectif = null; // texte du titre d'une colonne (ex: effectif ou statut)
        public string m_id_societe = null; // texte du titre d'une colonne (ex: id_societe ou tiers) 

        /// <summary>
        /// Relative path, resolved against the process working directory; ExportSocietes and
        /// ExportFTP each open a fresh CSession on it instead of using m_Session.
        /// </summary>
        private const string DB_FILE = ".\\GSM.ini";
        private const string COMBO_FILE_REQUEST = ".\\SQL.txt";
        TaltalixLib.CExportMySQL m_export = new CExportMySQL();

        /// <summary>
        /// One helper instance shared by every handler. Writes wrap their calls in Open(null) and
        /// Close(), while the grid loads in RefreshCompany, RefreshContacts, RefreshCustom and
        /// TelephoneSearch call LoadTable1 or LoadTable without that pair.
        /// </summary>
        LibSQL_TALTALIX m_GP = new LibSQL_TALTALIX();
        /// <summary>
        /// m_French picks the French tooltip set in Load and keeps the English captions off in
        /// Init; m_Collectivity switches messages to the 'organisme' wording and is passed on to
        /// FormExportImport.
        /// </summary>
        public bool m_French = true;
        public bool m_Collectivity = false;
        /// <summary>
        /// Only RefreshContacts sets this, switching it to true when the TALTALIX/HTML setting is
        /// nonzero and never back to false; Export passes it to FormExportImport.
        /// </summary>
        bool m_HTML = false;

        /// <summary>
        /// Copies the reference held in the static CConfigTALTALIX.m_Session when the form is
        /// built, so a later replacement of that static value is not seen by this form.
        /// </summary>
        CSession m_Session = CConfigTALTALIX.m_Session;

        /// <summary>
        /// Path of the last mailing file written: ExportMail2 stores 'Mailing.csv' and
        /// SelectionMailing stores '.\\Mailing.csv', both relative to the working directory.
        /// </summary>
        public string m_MailsFile = "";
        private string[] m_ColumnHeader = new string[30];

        private void FormTools_Load(object sender, EventArgs e)
        {
            // RefreshAll runs while the combo is still empty, so its RefreshCustom call returns
            // early on the empty text. Adding the items and setting SelectedIndex = 1 below then
            // raises SelectedIndexChanged, which loads the custom grid with 'contacts'.
            RefreshAll();
            InitStyle();
            CConfigTALTALIX.ChangeAppearance(this);

            ToolTip TT = FendatraDesign.MyToolTip();
            // The French set covers buttonImport and buttonSpecialImport, while the English set
            // covers buttonExcel and buttonImportExcel instead, so which buttons get a tooltip
            // depends on the language.
            if (m_French)
            {
                TT.SetToolTip(this.buttonClean, "Nettoie les doublons et les solitaires");
                TT.SetToolTip(this.buttonClear, "Vide la base");
                TT.SetToolTip(this.buttonClose, "Retourne à l'écran d'accueil");
                TT.SetToolTip(this.buttonOrphelin, "Supprime les contacts sans société");
                TT.SetToolTip(this.buttonImport, "Importe des données aux formats GSM");
                TT.SetToolTip(this.buttonSpecialImport, "Importe des données à un format quelconque");
            }
            else
            {
                TT.SetToolTip(this.buttonClean, "Clean up data base");
                TT.SetToolTip(this.buttonClear, "Erase all data");
                TT.SetToolTip(this.buttonExcel, "Import Excel file");
                TT.SetToolTip(this.buttonImportExcel, "Save Excel imports");
                TT.SetToolTip(this.buttonClose, "Return to company display");
                TT.SetToolTip(this.buttonOrphelin, "Delete orphan contacts");
            }
            this.comboBoxTable.Items.Add("actions");
            this.comboBoxTable.Items.Add("contacts");
            // The 'custom' entry is added only for a customized build, which moves documents,
            // societes and ventes down one index; RefreshCustom reads the text rather than the
            // index, and index 1 stays 'contacts' either way.
            if (CConfigTALTALIX.Customized != CConfigTALTALIX.Custom.NONE) this.comboBoxTable.Items.Add("custom");
            this.comboBoxTable.Items.Add("documents");
            this.comboBoxTable.Items.Add("societes");
            this.comboBoxTable.Items.Add("ventes");
            this.comboBoxTable.SelectedIndex = 1;
            CConfigTALTALIX.ChangeAppearance(this);
            CenterToScreen();
          
         
        }

        public void RefreshCompany()
        {
            // A positive return from LoadTable1 is treated as failure and the helper's ErrorMsg is
            // shown, but the grid is rebound in both cases.
            int Ret = m_GP.LoadTable1(m_RequestCompany, bindingSource1);
            // Bound again: under Mono a grid does not take the columns of a new data source given
            // to its BindingSource.
            dataGridViewCompany.DataSource = null;
            dataGridViewCompany.DataSource = bindingSource1;

            if (Ret > 0) 
            {
                MessageBox.Show(m_GP.ErrorMsg);
            }
        }

        /// <summary>
        /// The same select text is passed to UpdateTable1 when grid edits are saved in
        /// buttonSaveModifCompany_Click, so changing it changes what that save works from.
        /// </summary>
        const string m_RequestCompany = "select * from t_societes";

        const string m_RequestContacts = "select * from t_contacts";
       
        void RefreshContacts()
        {
            // On a load error the method returns at once, before the customization flag, m_HTML
            // and the column headers are updated.
            if (bindingSource2 != null)
            {
                int Ret2 = m_GP.LoadTable1(m_RequestContacts, bindingSource2);
                dataGridViewContacts.DataSource = null;
                dataGridViewContacts.DataSource = bindingSource2;
                if (Ret2 > 0)
                {
                    MessageBox.Show(m_GP.ErrorMsg);
                    return;
                }
            }
            m_GP.SetCustomized(CConfigTALTALIX.Customized != CConfigTALTALIX.Custom.NONE);
            if (CConfigTALTALIX.GetIntValue("TALTALIX", "HTML", 0) != 0)
            {
                m_HTML = true;
            }
            // Relabelling is skipped when the contacts grid has fewer than 8 columns, and any
            // exception thrown inside it is absorbed by the empty catch, leaving the headers as
            // the data source named them.
            if (dataGridViewContacts.Columns.Count < 8) return;

             try
            {
                // The French branch reads captions from session keys and also relabels company
                // grid columns 4 and 5; the English branch writes fixed names for contact columns
                // 0 to 8 only.
                if (Local.IsFrench())
                {

                    m_Poste = m_Session.GetValue("Contacts", "COLONNE3");
                    // When Tools.IsValidString rejects the stored value, the built-in French label
                    // is used instead; the chosen text is also kept in the public field for other
                    // code to read.
                    if (!Tools.IsValidString(m_Poste)) m_Poste = "poste";
                    this.dataGridViewContacts.Columns[3].HeaderText = m_Poste;

                    m_label_CA = m_Session.GetValue("Societes", "COLONNE5");
                    if (!Tools.IsValidString(m_label_CA)) m_label_CA = "CA";
                    this.dataGridViewCompany.Columns[4].HeaderText = m_label_CA;

                    m_label_Effectif = m_Session.GetValue("Societes", "COLONNE6");
                    if (!Tools.IsValidString(m_label_Effectif)) m_label_Effectif = "effectif";
                    this.dataGridViewCompany.Columns[5].HeaderText = m_label_Effectif;

                    m_id_societe = m_Session.GetValue("Contacts", "COLONNE7");
                    if (!Tools.IsValidString(m_id_societe)) m_id_societe = "id_societe"; // pas d'accent
                    this.dataGridViewContacts.Columns[8].HeaderText = m_id_societe;


                }
                else
                {
                    this.dataGridViewContacts.Columns[0].HeaderText = "ID";
                    this.dataGridViewContacts.Columns[1].HeaderText = "Lastname";
                    this.dataGridViewContacts.Columns[2].HeaderText = "Name";
                    this.dataGridViewContacts.Columns[3].HeaderText = "Position";
                    this.dataGridViewContacts.Columns[4].HeaderText = "Mail";
                    this.dataGridViewContacts.Columns[5].HeaderText = "tel1";
                    this.dataGridViewContacts.Columns[6].HeaderText = "tel2";
                    this.dataGridViewContacts.Columns[7].HeaderText = "Emailing";
                    this.dataGridViewContacts.Columns[8].HeaderText = "Company_ID";

                }
            }
            catch
            {
            }
        }

        void RefreshCustom()
        {
            // The combo text is put straight into the table name, so it is checked first: it must
            // have at least 3 characters, each a letter, digit or underscore. 'contacts' gives
            // 'select * from t_contacts'; 'ab' or 'con tacts' loads nothing and the grid keeps its
            // previous content.
            if (this.comboBoxTable.Text.Length <3 ) return;
            foreach (char c in this.comboBoxTable.Text)
            {
                if (!char.IsLetterOrDigit(c) && c != '_') return;
            }
            String req = "select * from t_" + this.comboBoxTable.Text;
            DataTable table = new DataTable();
            // Unlike the company and contact loads, this fills a new DataTable with LoadTable and
            // assigns it to bindingSource3, so each call replaces the bound table as a whole.
            int Ret2 = m_GP.LoadTable(req, table);
            this.bindingSource3.DataSource = table;
            dataGridViewCustom.DataSource = null; // bound again for Mono (see RefreshCompany)
            dataGridViewCustom.DataSource = bindingSource3;

            if ( Ret2 > 0) MessageBox.Show(m_GP.ErrorMsg);
            
        }

        public void RefreshAll()
        {
            // Order is company, contacts, then custom. Each load reports its own error in a
            // message box, so one broken connection can show up to three boxes.
            RefreshCompany();
            RefreshContacts();
            RefreshCustom();

        }


        private void button1_Click(object sender, EventArgs e)
        {
            
            RefreshAll();
        }

        string SaveFile()
        { 
            // The save dialog starts from the working directory; null is returned after a message
            // whenever Browse.ExcelWrite returns nonzero, otherwise the chosen file name.
            string path = ".\\";

            if (Browse.ExcelWrite(saveFileDialog1, path) != 0)
            {
                Local.MsgBox("Le fichier n'est pas accessible : ", "File cannot be accessed", path);
                return null;
            }

            return (saveFileDialog1.FileName);

        }
  
        private void Sauvegarde(string MdbFile)
        {
            // Any nonzero return is reported as a failed save, and the caller carries on
            // regardless, as buttonClean_Click_1 does.
            int Ret=FendatraFile.Sauvegarde(MdbFile);
            if (Ret != 0) Local.MsgBox("Impossible de sauvegarder la base\n", "Cannot save data base");
        }

        public void MethodeThread()
        {
           
            // Reports m_ImportCount, the counter that LoadSpecial resets to 0 and increments once
            // per updated line.
            MessageBox.Show("Importation de "  + m_ImportCount.ToString()+ " sociétés réussie"); 
        }

        private DataGridViewRow GetSelectedRow(DataGridView DGV)
        {

            // Returns the first entry of SelectedRows, or null when nothing is selected; when
            // several rows are selected only that one is used.
            DataGridViewSelectedRowCollection Row = DGV.SelectedRows;
            if (Row == null) return null;
            if (Row.Count == 0) return null;
            return Row[0];
        }

        private int GetSelectedID(DataGridView DGV)
        { 
            DataGridViewRow DVRow = GetSelectedRow(DGV);
            if (DVRow == null) return 0;

            DataGridViewCell cel0 = DVRow.Cells[0];
            if (cel0 == null) return 0;
            // A null value gives 0 through Convert.ToInt32, as an empty selection does, while
            // DBNull or non-numeric text makes the conversion throw.
            return Convert.ToInt32(cel0.Value );

        }
        
        private void MsgLineEmpty(int i)
        {
            // i is the zero-based grid row index.
            Local.MsgBox("Ligne vide : ", "Empty line : " , i.ToString());
        }

        void DeleteCompany(string Name, int ID)
        {
             int Ret;
            string Msg = Local.Msg("Voulez-vous supprimer ", "Do you want to delete ");
            // Only the t_societes row is deleted; contacts that still point at this ID become
            // orphans, which buttonOrphelin_Click_1 can list and remove.
            if (!Local.MyQuestion(this, Msg  + Name + " ?", false)) return;

            Ret = m_GP.Delete("t_societes", (uint)ID);

            if (Ret != 0) Local.MsgBox("Erreur", "Error");
        }
        void DeleteCompany(DataGridViewRow row)
        {
            // Cell 0 is read as the ID and cell 1 is cast to string as the name; a non-string name
            // cell such as DBNull makes that cast throw InvalidCastException.
            int ID = Convert.ToInt32(row.Cells[0].Value);
            DeleteCompany((string)row.Cells[1].Value, ID);
        }

        private void button4_Click(object sender, EventArgs e)
        {
          

         
            // Each selected company gets its own confirmation question inside DeleteCompany, and
            // the helper is opened once around the whole loop.
            DataGridViewSelectedRowCollection MyRows = dataGridViewCompany.SelectedRows;
            if ((MyRows == null) || (MyRows.Count == 0) )
            {
                MessageBox.Show("Selectionnez une ou plusieurs sociétés!");
                return ;
            }

            m_GP.Open(null);
            foreach (DataGridViewRow row in MyRows)
            {

                // A null row ends the handler at once, before Close and RefreshAll run.
                if (row == null) return;

                int ID= Convert.ToInt32(row.Cells[0].Value);
                DeleteCompany(row);
            }
            m_GP.Close();

            
            RefreshAll();


        }

       private void DeleteContact(DataGridViewRow MyRow)
        {
            int Ret;
            int ID = Convert.ToInt32(MyRow.Cells[0].Value);
            string Msg = "Voulez-vous supprimer ";
            // The question names the contact when cell 1 holds a string and uses the ID otherwise:
            // a contact with ID 42 and a DBNull name is asked as 'Voulez-vous supprimer 42 ?'.
            if (MyRow.Cells[1].Value is string)
            {
                string Nom = (string)MyRow.Cells[1].Value;

                Msg += Nom + " ?";
            }
            else
            {
                Msg += ID.ToString() + " ?";
            }

            if (!Local.MyQuestion(this, Msg, false)) return;

            // button7_Click also wraps its loop in Open and Close, so the calls are nested there,
            // while dataGridView2_KeyDown calls this with no outer Open.
            m_GP.Open(null);
            Ret = m_GP.Delete("t_contacts", (uint)ID);
            m_GP.Close();

            if (Ret != 0) Local.MsgBox("Erreur", "Error");
        }

        private void button7_Click(object sender, EventArgs e)
        {


            // Each selected contact gets its own confirmation question in DeleteContact, and the
            // grids reload once all of them are handled.
            DataGridViewSelectedRowCollection MyRows = dataGridViewContacts.SelectedRows;
            if ((MyRows == null) || (MyRows.Count == 0)) 
            {
                MessageBox.Show("Selectionnez un ou plusieurs contacts!");
                return;
            }

            m_GP.Open(null);
            foreach (DataGridViewRow row in MyRows)
            {

                if (row == null) return;

                int ID = Convert.ToInt32(row.Cells[0].Value);
                DeleteContact(row);
            }
            m_GP.Close();

            RefreshAll();


        }



        /// <summary>
        /// Renumbers companies so the IDs follow grid order as 1, 2, 3 and so on, and points each
        /// contact's, action's and sale's id_societe at the new ID. For example, grid rows with IDs
        /// 1, 2, 5: the third row becomes 3, and contacts with id_societe 5 then get 3.
        /// </summary>
        private void buttonClean_Click_1(object sender, EventArgs e)
        {
            int Ret = 0;
            int CountModif = 0;
            // A backup of Tools.m_DataSource is made first, because the renumbering rewrites IDs
            // in four tables; a failed backup only shows a message and the renumbering still goes
            // ahead.
            Sauvegarde(Tools.m_DataSource);
            // Reloading first makes the grid's row order and IDs match the current table before
            // positions are turned into new IDs.
            RefreshAll();
            m_GP.Open(null);

            // If the grid shows a new-row placeholder it is counted too; its null cell 0 value
            // sends it to MsgLineEmpty instead of the update.
            int Count = dataGridViewCompany.Rows.Count;

            String txt;
            
            for (int i=0; i< Count; i++)
            {
               DataGridViewRow row = dataGridViewCompany.Rows[i]; 
                if (row.Cells[0] == null)
                {
                    MsgLineEmpty(i);
                    continue;
                }
                if (row.Cells[0].Value == null)
                {
                    MsgLineEmpty(i);
                    continue; 
                 } 
              
                int ID_courant=0;
                SafeCopy.Int(ref ID_courant,  row.Cells[0].Value);
                // The target is the one-based row position: row index 2 gets ID 3. When the grid
                // lists IDs in ascending order, each target is smaller than the current ID and no
                // later row holds it, so the UPDATE does not collide; IDs 1, 2, 5 leave the first
                // two alone and move 5 to 3.
                int ID_corrigé = i + 1;
                if (ID_courant != ID_corrigé)
                {
                    String msg;
                    // Only the first ten changes get a message box, but CountModif keeps counting
                    // every change past that.
                    if (CountModif++ < 10) // si beaucoup de changement pas de msg
                    { 
                        msg = "Changement ID société " + ID_courant.ToString() + " devient " + ID_corrigé.ToString();
                        if (m_Collectivity) msg = "Changement ID organisme " + ID_courant.ToString() + " devient " + ID_corrigé.ToString();

                        string msg2 = "Changing company ID " + ID_courant.ToString() + " becomes " + ID_corrigé.ToString();
                        Local.MsgBox(msg, msg2);
                    }
                    // The cell is changed too, so the grid matches the table until the RefreshAll
                    // at the end reloads it.
                    row.Cells[0].Value = ID_corrigé;  
                    
                    txt = "UPDATE t_societes SET id = " + ID_corrigé.ToString() + " where id = " + ID_courant.ToString();
                    Ret = m_GP.NonQuery(txt);

                    // A positive NonQuery result stops the loop and shows the failing SQL;
                    // companies already renumbered keep their new IDs.
                    if (Ret > 0)
                    {
                        MessageBox.Show(txt + "\n" + m_GP.ErrorMsg) ;
                        break;
                    }
                    txt = "UPDATE t_contacts SET id_societe = " + ID_corrigé.ToString() + " where id_societe = " + ID_courant.ToString();
                    Ret = m_GP.NonQuery(txt);
                    // Actions and sales follow their company as the contacts do.
                    foreach (string Table in new string[] { "t_actions", "t_ventes" })
                    {
                        // Ret is checked at the top of each pass, so a failed contacts update
                        // skips actions and sales, and a failed actions update skips sales; the
                        // check after the loop then reports whichever text failed.
                        if (Ret > 0) break;
                        txt = "UPDATE " + Table + " SET id_societe = " + ID_corrigé.ToString() + " where id_societe = " + ID_courant.ToString();
                        Ret = m_GP.NonQuery(txt);
                    }
                    if (Ret > 0)
                    {
                       MessageBox.Show(txt+"\n" + m_GP.ErrorMsg);
                        break;
                    }
                }
            }
            m_GP.Close();
            
            RefreshAll();
        }
     
        private void buttonClear_Click_1(object sender, EventArgs e)
        {
            // Drops the six base tables and any extra tables of a customized build, then rebuilds
            // them with CreateTables.
            String msg = Local.Msg("Voulez-vous supprimer toutes les données ?", "Do you want to delete all data ? ");
            if (!Local.MyQuestion(this, msg, false)) return;

            int ret = m_GP.Open(null);
            // If opening fails the handler returns before any table is dropped.
            if (ret > 0) { Local.MsgBox("Impossible d'ouvrir la base", "Cannot open data base"); return; }
            // Only the six base drops are summed into ret, so only they can trigger the failure
            // message; table creation runs even after that message.
            ret = m_GP.DropTable("t_societes");
            ret += m_GP.DropTable("t_contacts");
            ret += m_GP.DropTable("t_actions");
            ret += m_GP.DropTable("t_ventes");
            ret += m_GP.DropTable("t_documents");
            ret += m_GP.DropTable("t_custom");
            // BELVERA and PRIRORIO drop the same three extra tables, SELTARIX drops t_codezone,
            // and any other value drops nothing extra.
            switch (CConfigTALTALIX.Customized)
            {
                case CConfigTALTALIX.Custom.SELTARIX:
                    m_GP.DropTable("t_codezone");
                    break;
                case CConfigTALTALIX.Custom.BELVERA:
                    m_GP.DropTable("t_produits");
                    m_GP.DropTable("t_achats");
                    m_GP.DropTable("t_utilises");
                    break;
                case CConfigTALTALIX.Custom.PRIRORIO:
                    m_GP.DropTable("t_produits");
                    m_GP.DropTable("t_achats");
                    m_GP.DropTable("t_utilises");
                    break;
            }

            if (ret > 0) Local.MsgBox("Impossible de supprimer les tables", "Cannot delete tables");
            ret = m_GP.CreateTables();
            if (ret > 0) Local.MsgBox("Impossible de créer les tables", "Cannot create tables");
            m_GP.Close();
            RefreshAll();
      
        }



        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Builds the export and import steps in both languages; French text goes first and
            // English second, the argument order used for Local.MsgBox throughout this form.
            string msg = "Pour exporter: \n"; 
            msg += "- rafraichir puis Exporter la base\n\n"; 
            msg +="Pour importer: \n"; 
            msg +="- faire une exportation par sécurité\n"; 
            msg +="- vider les tables\n";
			msg +="- importer un fichier excel au même format que l'exportation\n";
            msg +="- sauver les données importées\n\n";
            msg +="Remarque: \n";
            msg +="- il est possible - mais dangereux - de supprimer ou modifier des données dans cet écran\n";
            String msg2 = "To export: \n";
            msg2 += "- rafresh display and export data base\n\n";
            msg2 += "To import: \n";
            msg2 += "- make an export to save current data\n";
            msg2 += "- clear tables\n";
            msg2 += "- import an Excel file, made from a sample of Excel export\n";
            msg2 += "- save imported data\n\n";
            msg2 += "Warning: \n";
            msg2 += "- it is possible but dangerous to manually change data from these tables\n";
            Local.MsgBox(msg, msg2);
		}

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
 

        private void buttonOrphelin_Click_1(object sender, EventArgs e)
        {
            bool changes;

            // Works in two phases. After a yes answer, contacts whose id_societe matches no
            // company are read and deleted one by one. Then, whatever the answer, company IDs are
            // scanned for gaps, and the gaps and the contacts pointing into them are shown in
            // extra grid columns.
            changes = Local.MyQuestion(this, "Voulez-vous supprimer les orphelins ? ",false);
            if (changes)
            {
                // NOT IN is never true for a NULL id_societe in SQL, so contacts with no company
                // value at all are not picked up here.
                String txt = @"SELECT ID from t_contacts WHERE id_societe NOT IN (SELECT ID from t_societes);";
                {
                    m_GP.Open(null);
                    List<object> IdList = m_GP.ExecuteReader(txt);
                    // A null list is reported as no orphans; an empty list that is not null shows
                    // '0 orphelins' and deletes nothing.
                    if (IdList == null)
                    {
                        m_GP.Close();
                        MessageBox.Show("Aucun orphelin");
                        return;

                    }
                    MessageBox.Show(IdList.Count.ToString() + " orphelins");
                    foreach (object id in IdList)
                    {
                        m_GP.Delete("t_contacts", (uint)Tools.ConvToInt(id));

                    }
                    m_GP.Close();
                }
            }    

            int ret = m_GP.Open(null);
            if (ret > 0) { Local.MsgBox("Impossible d'ouvrir la base", "Cannot open data base"); return; }

            // The array holds at most 1000 values, and every scan below stops at the first null
            // slot, so unused slots mark the end of the data.
            object[] result = new object[1000];
            List<uint> SocietesManquantes = new List<uint>();
            string password = String.Format("select * from t_societes order by id");
            int nerr3 = m_GP.ExecuteReader(password, result, 5000);
            if (nerr3 > 0) MessageBox.Show(m_GP.ErrorMsg);

            int OldID = 0;
            int NewID = 0;
            // Each stored value is converted with Tools.ConvToInt and taken as a company ID in
            // ascending order. For 1, 2, 5, 6 the test fails at 5 (OldID 2 is not 4) and adds 3;
            // only OldID + 1 is added for each jump, so 4 is not listed. The first ID is compared
            // with OldID 0, so a list starting at 3 adds 1.
            for (int i = 0; i < result.Length; i++)
            {
                if (result[i] == null) break;
                NewID = Tools.ConvToInt(result[i]);
                if (OldID != NewID - 1) SocietesManquantes.Add((uint)(OldID + 1));
                OldID = NewID;

            }
            // Unbinding lets rows be added by hand; the next RefreshCompany rebinds the grid to
            // bindingSource1.
            dataGridViewCompany.DataSource = null;

            dataGridViewCompany.Columns.Add("Manquants", "ID societes");
            // display manquants
            foreach (uint id in SocietesManquantes) dataGridViewCompany.Rows.Add(id.ToString());
            dataGridViewCompany.Refresh();


            // liste contacts orphelins
            List<uint> ListeOrphelins = new List<uint>();
            List<uint> Peres = new List<uint>();

            foreach (uint id in SocietesManquantes)
            {
                password = "select id from t_contacts where id_societe = " + id.ToString();
                // The array is cleared before each query so that values from the previous missing
                // ID cannot follow the new ones.
                for (int i = 0; i < result.Length; i++) result[i] = null;
                nerr3 = m_GP.ExecuteReader(password, result, 1000);
                if (nerr3 > 0) MessageBox.Show(m_GP.ErrorMsg);
                for (int i = 0; i < result.Length; i++)
                {
                    if (result[i] == null) break;
                    ListeOrphelins.Add((uint)Tools.ConvToInt(result[i]));
                    Peres.Add(id); // Pere des orphelins du même rang
                }
            }
            // display manquants
            dataGridViewContacts.DataSource = null;
            dataGridViewContacts.Columns.Add("Orphelins", "ID Orphelins");
            dataGridViewContacts.Columns.Add("Pere", "ID Pere");

            // k walks Peres in step with ListeOrphelins, which grew together, so each row pairs an
            // orphan contact ID with the missing company ID it points to.
            int k = 0;
            foreach (uint id in ListeOrphelins)
            { 
                dataGridViewContacts.Rows.Add(id.ToString(), Peres[k]); 
                k++;
            }

            dataGridViewContacts.Refresh();
             
            m_GP.Close();

            
        }

        private void comboBoxRequest_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void buttonRequest_Click_1(object sender, EventArgs e)
        {

        }

        private void buttonSaveModifCompany_Click(object sender, EventArgs e)
        {
            m_GP.Open(null);
            // The cast expects bindingSource1.DataSource to be a DataTable, as RefreshCompany's
            // load leaves it. buttonImportExcel and buttonSave3 both reach this save.
            m_GP.UpdateTable1(m_RequestCompany, (DataTable)bindingSource1.DataSource);
            m_GP.Close();

        }

        //----------------------------------------------------------
         public void TelephoneSearch(DataGridView DGV, BindingSource Source, string sNum)
      {
            string str = sNum;

            // Only exactly four digits pass. A space is then put after the second digit, so '1047'
            // becomes '10 47' and the filter is tel1 or tel2 LIKE '%10 47', matching only numbers
            // whose last four digits are written with that space.
            if (str.Length != 4 || !System.Text.RegularExpressions.Regex.IsMatch(str, "^[0-9]{4}$"))
            {
                MessageBox.Show("Rentrez 4 chiffres sans ponctuation (1047, 2456, etc...) ");
                return;
            }

            string str2 = str.Insert(2, " ");

            String request = "select * from t_contacts where ";

            request += " (tel1 like '%" + str2 + "') ";
            request += " OR (tel2 like '%" + str2 + "') ";

            int Ret3;

            // Source is whatever the caller passes; buttonTelephone_Click passes bindingSource1,
            // so the matching contacts replace the company grid's data until the next refresh.
            Ret3 = m_GP.LoadTable1(request, Source);
            DGV.DataSource = null; // bound again for Mono (see RefreshCompany)
            DGV.DataSource = Source;
            if (Ret3 > 0)
            {
                MessageBox.Show(m_GP.ErrorMsg);
                return;
            }

            if (DGV.Rows.Count < 1) MessageBox.Show("Aucun numéro de téléphone ne correspond");

        }

        private void buttonTelephone_Click(object sender, EventArgs e)
        {
      
            FendatraMessageForm MF = new FendatraMessageForm();
            // The typed text goes to TelephoneSearch unchanged, and that method does the
            // validation.
            string PastFour = MF.GetString2("Entrez les 4 derniers chiffres du No de téléphone cherché", "");
            TelephoneSearch(dataGridViewCompany, bindingSource1, PastFour);

 
        }

        private void buttonImportSociete_Click_1(object sender, EventArgs e)
        {
            // true asks CImportCsv.InputCsv for companies and false for contacts, the same calls
            // as formats 2 and 3 in buttonImport_Click; the return code is not shown to the user.
            int ret = CImportCsv.InputCsv( openFileDialog1, true );
            RefreshAll();
        }

        private void buttonImportContacts_Click_1(object sender, EventArgs e)
        {
            int ret = CImportCsv.InputCsv(openFileDialog1, false);
            RefreshAll();
           
        }

        private void buttonImportExcel_Click(object sender, EventArgs e)
        {
            // Loads the spreadsheet into both grids through their binding sources, then shows the
            // button that Init hid; that button is wired to buttonSaveModifCompany_Click, which
            // writes the company table back.
            CImport.ImportExcel(dataGridViewCompany, dataGridViewContacts, bindingSource1, bindingSource2,openFileDialog1);
            this.buttonImportExcel.Visible = true;
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            FormExportImport BoxExport = new FormExportImport();
            BoxExport.m_Import = true;
            BoxExport.m_Collectivity = m_Collectivity;

            BoxExport.ShowDialog();
            
            // The wait cursor is set only after the modal dialog closes, so it covers the import
            // itself.
            Cursor.Current = Cursors.WaitCursor;
            int ret = 0;
            // The number from GetFormat picks the importer. A number with no case, such as 6 or 8,
            // sets ret to 33 and shows the error message; format 1 only shows a message and leaves
            // ret at 0; formats 4 and 18 both use InputCsvFull.
            switch (BoxExport.GetFormat())
            {
                 
                case 1: // XML MYSQL
                    MessageBox.Show("Non disponible");
                    break;
                case 2: // CSV Companies
                    ret = CImportCsv.InputCsv(openFileDialog1, true);
                    break;
                case 3: // CSV Contacts
                    ret = CImportCsv.InputCsv(openFileDialog1, false);
                    break;
                case 4: // CSV Full
                    ret = CImportCsv.InputCsvFull(openFileDialog1);
                    break;
                case 5: // CSV Mail
                    ret = CImportCsv.InputCsvMail(openFileDialog1);
                    break;
               
                case 7: // Custom SELTARIX
                    ret = CImportCsv.InputCustom(openFileDialog1);
                break; 
                case 9: // special  "EVDADEX"
                    ret = CImportCsv.InputSpecialEvdadex(openFileDialog1);
                break;
                case 10:// Belvera
                    ret = CImportCsv.InputBelvera(openFileDialog1);
                    break;
                case 14:// CA 
                    ret = CImportCsv.InputCA(openFileDialog1);
                    break;
                case 18:// CSV Full FTM
                    ret = CImportCsv.InputCsvFull(openFileDialog1);
                    break;
                case 21:// CSV PARTIALS 2023
                    ret = CImportCsv.InputCsv2023(openFileDialog1);
                    break;
                default:// plus de gestion
                    ret = 33;
                    break;
            }
            if (ret != 0) MessageBox.Show("Erreur à l'importation: " + ret.ToString());
            Cursor.Current = Cursors.Default;
            RefreshAll();
          }


        public int ExportSocietes(MyExcel MyExcel, string FileName, string TableName, DataTable MyTable)
        {
            CSession session = new CSession();
            // The CA and staff-count column names come from the ini file's Societes section, with
            // 'CA' and 'Effectif' as the third argument; they go into the SQL as written, as
            // column names.
            int ret = session.Open(DB_FILE);
            String CA = session.GetValue("Societes", "COLONNE5", "CA");
            String Effectif = session.GetValue("Societes", "COLONNE6", "Effectif");
            System.Data.OleDb.OleDbConnection ExcelConnection
                = new System.Data.OleDb.OleDbConnection(MyExcel.ConnectExcel(FileName));
 
            String Request1 = "DROP table " + TableName;
             
            string Request2 = "CREATE TABLE " + TableName + " (id int,";
            string Request3 = "INSERT INTO " + TableName + " (id, ";
            // Three statements go to MyExcel.UpdateExcel: a DROP and a CREATE of the sheet table
            // and an INSERT prefix ending in 'values ('. Cell3Formats carries one letter per
            // column in column order (i for the int id, S for text, d for the dates), so any
            // column added to Request2 and Request3 needs its letter here too.
            String Cell3Formats = "i";

            if (CConfigTALTALIX.Groupe)
            {
                Request2 += " groupe char(32),";
                Request3 += " groupe,";
                Cell3Formats += "S";
            }

            Request2 += " nom char(32), website char(64), activite char(64),  ";
            Request3 += " nom, website, activite,  ";
            Cell3Formats += "SSS"; // 3 textes

            Request2 += CA + " char(32),  " + Effectif + " char(32), status char(32),";
            Request3 += CA + ",  " + Effectif + ", status,";
            Cell3Formats += "SSS"; // 3 textes

            Request2 += "dernierRV date, prochainRV date, adresse char(64), cp char(8), ville char(64),";
            Request3 += "dernierRV, prochainRV, adresse, cp, ville,";
            Cell3Formats += "ddSSS"; // 2 dates 3 textes

            Request2 += "pays char(64), documents char(128), actions text)";
            Request3 += "pays, documents, actions)";
            // Without the group column the letters are i + SSS + SSS + ddSSS + SSS, 15 letters for
            // the 15 columns from id to actions; with it an extra S after i makes 16.
            Cell3Formats += "SSS"; // pays docs actions

            Request3 += "  values (";

            return MyExcel.UpdateExcel(ExcelConnection, Request1, Request2, Request3, Cell3Formats, MyTable);

        }
        public int ExportContacts(MyExcel MyExcel, string FileName, string TableName, DataTable MyTable)
        {

            // The position and company column names come from CConfigTALTALIX, with the same
            // defaults that RefreshContacts uses for its headers.
            string Poste = CConfigTALTALIX.GetValue("Contacts", "COLONNE3");
            if (!Tools.IsValidString(Poste)) Poste = "poste";


            string Societe = CConfigTALTALIX.GetValue("Contacts", "COLONNE7");
            if (!Tools.IsValidString(Societe)) Societe = "id_societe"; // pas d'accent

            System.Data.OleDb.OleDbConnection ExcelConnection
                = new System.Data.OleDb.OleDbConnection(MyExcel.ConnectExcel(FileName));

            string Request2 = "CREATE TABLE " + TableName + " (id int, nom char(32),prenom char(32), ";
            Request2 += Poste + " char(32), mail char(64), tel1 char(32), tel2 char(32), listes char(32),";
            Request2 += Societe + " int)";

            string Request3 = "INSERT INTO " + TableName + " (id, nom, prenom, ";
            Request3 += Poste + ", mail, tel1, tel2, listes," + Societe + ")";
            Request3 += " values (";

            String Request1 = "DROP table " + TableName;

            // Nine columns need nine letters: i for id, S for nom, prenom, position, mail, tel1,
            // tel2 and listes, and i for the company column.
            string Cell3Formats = "iSS";
            Cell3Formats += "SSSS";
            Cell3Formats += "Si";

            return MyExcel.UpdateExcel(ExcelConnection, Request1, Request2, Request3, Cell3Formats, MyTable);

        }
        #region Export

        public int ExportActions(string FileName)
        {
            // Actions.txt is written in the folder of FileName. Each company whose action text is
            // longer than 2 characters gets a header with its ID padded to five digits (ID 42
            // gives 'Action 00042') followed by the text; the method returns 0.
            string Repertoire = System.IO.Path.GetDirectoryName(FileName);
            string Path = Repertoire + "\\Actions.txt";
            System.IO.StreamWriter fs = new System.IO.StreamWriter(Path);
            m_GP.Open(null);
            List<object> IDs = m_GP.ExecuteReader("SELECT id FROM t_societes");

            foreach (int id in IDs)
            {
                CAction act = m_GP.GetAction(id);
                if ((act != null) && (act.texte.Length > 2))
                {
                    fs.WriteLine("Action " + id.ToString("00000") + " ----------------------------------");
                    fs.WriteLine(act.texte);
                }
            }
            m_GP.Close();
            fs.Close();
            return 0;

        }


        private void ExportExcel(DataGridView DGV)
        {
            int ret = 0;

            string MyFileName = FendatraFile.BrowseSave(saveFileDialog1, "*.*");

            MyExcel MyExcel = new MyExcel();
            DataTable MyTable = new DataTable();

            String Request;
            // Companies are joined with t_actions, so only companies that have an action row are
            // exported.
            Request = "Select t_societes.*, t_actions.texte from t_societes, t_actions WHERE t_societes.id = t_actions.Id_Societe";
            if (DGV.SelectedRows.Count != 0)
            {
                // With IDs 3 and 7 selected the filter becomes 'AND (0 OR (t_societes.id = 3) OR
                // (t_societes.id = 7))'; the leading 0 lets every ID add ' OR ...' without a
                // special case for the first one.
                Request += " AND (0  "; // 0 pour optims pas de OR sinon
                foreach (DataGridViewRow row in DGV.SelectedRows)
                {
                    int ID0 = Tools.ConvToInt(row.Cells[0].Value);
                    Request += " OR (t_societes.id = " + ID0.ToString() + ") ";
                }
                Request += ")";
            }
            m_GP.Open(null);
            m_GP.LoadTable(Request, MyTable);
            m_GP.Close();
            ret = ExportSocietes(MyExcel, MyFileName, "t_societes", MyTable);
 
            // Contacts are exported only when the company export returns 0, and the saved message
            // follows whatever the contact export returns.
            if (ret == 0)
            {
                Request = "Select * from t_contacts";
                m_GP.Open(null);
                m_GP.LoadTable(Request, MyTable);
                m_GP.Close();
                ret = ExportContacts(MyExcel, MyFileName, "t_contacts", MyTable);

                String m1 = MyFileName + " enregistré";
                String m2 = MyFileName + " saved";

                if (m_French) MessageBox.Show(m1);
                else MessageBox.Show(m2);
            }
        }

        private int SaveContacts(System.IO.StreamWriter SW, int ID)
        {
           
            int NbLignes = 0;
            // Writes one ToText line for each contact of the company and returns how many, which
            // ExportCSV2023 adds up into its contact total.
            List<int> Ids = m_GP.GetMyIntList("SELECT ID from t_contacts WHERE id_societe = " + ID.ToString());
            if (Tools.IsValidList(Ids))
            {
                foreach (int id2 in Ids)
                {
                    CContact contact = m_GP.GetContact(id2);
                    string ct= contact.ToText();
                    SW.WriteLine(ct);
                    NbLignes++;


                }
            }
            return NbLignes;

        }

        private int SaveAction(System.IO.StreamWriter SW, int ID)
        {
            // Writes the action text only when GetValue returns a value; the return is 0 in every
            // case.
            Object text = m_GP.GetValue("SELECT texte from t_actions WHERE id_societe = " + ID.ToString(), false);
            if (text != null) SW.WriteLine(text.ToString());
            return 0;
        }
        private int SaveCompany(System.IO.StreamWriter SW, int ID)
        {
            int inc = 0;
            // Each company is written as its own line, then its contacts, then its action text. A
            // company that GetCompany cannot load writes nothing and counts 0 contacts.
            CCompany co = m_GP.GetCompany(ID);
            if (co != null)
            {
                string ct = co.ToText(false);
                SW.WriteLine(ct);
                inc += SaveContacts(SW, ID);
                SaveAction(SW, ID);
            }
            return (inc);
        }

        private void ExportCSV2023(DataGridView DGV)
        {
            int ret = 0;

            // A cancelled dialog (null name) ends the export before anything is read or written.
            string MyFileName = FendatraFile.BrowseSave(saveFileDialog1,FendatraFile.CSV);

            if (MyFileName == null) return;

            String Request;
            Request = "SELECT ID from t_societes ";
            // Uses the same selection filter as ExportExcel but opens it with WHERE: IDs 3 and 7
            // give 'SELECT ID from t_societes WHERE ( 0 OR (t_societes.id = 3) OR (t_societes.id =
            // 7) )'. With no selection every company is exported.
            if (DGV.SelectedRows.Count != 0)
            {
                Request += " WHERE ( 0 "; // 0 pour optims pas de OR sinon
                foreach (DataGridViewRow row in DGV.SelectedRows)
                {
                    int ID0 = Tools.ConvToInt(row.Cells[0].Value);
                    Request += " OR (t_societes.id = " + ID0.ToString() + ") ";
                }
                Request += ")";
            }
            // The output file is created before the query runs.
            var sw = new System.IO.StreamWriter(MyFileName);
            m_GP.Open(null);
            List<int> Ids = m_GP.GetMyIntList(Request);


            if (Tools.IsValidList(Ids))
            {
                foreach (int id in Ids) ret += SaveCompany(sw, id);
            }
           
            sw.Close();
            m_GP.Close();
            // The message reports Ids.Count, the number of IDs read, together with the summed
            // contact lines.
            if (Ids != null)
                MessageBox.Show("Enregistré " + Ids.Count.ToString() + " sociétés "+ ret.ToString()+ " contacts");
            else  MessageBox.Show("Aucune données");
       }

        public static int geocodage(LibSQL_TALTALIX GP, CCompany Test)
        {
            int ret = 0;
             
            // Works on the LibSQL_TALTALIX instance passed in. A company whose address fails
            // IsValidString is skipped with 0; otherwise 'address postcode city' is geocoded, 1 is
            // returned when no coordinates come back, and otherwise the UpdateCompanyLatLong
            // result is returned.
            if (Tools.IsValidString(Test.adresse))
            {
                
                string Adresse = Test.adresse + " " + Test.cp + " " + Test.ville;
                GoogleGeocoder geocoder = new GoogleGeocoder();
                
                Coordinates result = geocoder.Geocode(Adresse);
                
                if (result == null) {  return 1; }

                ret = GP.UpdateCompanyLatLong(Test.id, Tools.ConvToDouble(result.Latitude), Tools.ConvToDouble(result.Longitude));
                if (ret != 0) GP.Error();
            }
            return ret;
        }
        /// <summary>
        /// genere un fichier .csv avec la liste
        /// </summary>
        /// <returns></returns>
        public int ExportMail()
        {

            // The list of the mailing is the one of ExportMail2 (the addresses still subscribed).
            return ExportMail2(null);
        }
        
        /// <summary>
        /// genere Mailing.csv avec les mails des contacts encore inscrits
        /// </summary>
        /// <param name="filters"></param>
        /// <returns></returns>
        public int ExportMail2(String[] filters)
        {
            // Returns -1 when the database cannot be opened. Otherwise it writes every contact
            // e-mail still subscribed, once, to Mailing.csv and returns how many there are.
            m_GP.SetTaltalixConnection(null);
            
            int ret = m_GP.Open(null);
            m_GP.Error(ret);
            if (ret != 0) return -1;



            // A NULL listes value fails NOT LIKE in SQL, so contacts with no listes value are left
            // out as well as unsubscribed ones.
            List<string> mails = m_GP.GetMyStringList("SELECT DISTINCT mail from t_contacts WHERE listes NOT like '%x%'");

            FendatraFile.ListToFile(mails, "Mailing.csv", false);
            m_MailsFile = "Mailing.csv";

        
            return mails.Count;
        }
      
 
        /// <summary>
        /// fait en sorte que le mail ne soit pas dans la liste de mailing ultérieure
        /// </summary>
        /// <param name="add"></param>
        /// <returns></returns>
        public int RemoveEmail(string add)
        {
            // An 'x' in listes marks an address as removed from later mailings. The NOT LIKE
            // condition means repeated calls never add a second 'x'.
            // '+' joins texts in Access only; MySQL needs CONCAT (with '+' it stores 0).
            string SQLtext = m_GP.GetConnexionMySQL() ? "UPDATE t_contacts SET listes= CONCAT(listes, 'x')" : "UPDATE t_contacts SET listes= listes + 'x'";
            SQLtext += "WHERE listes NOT like '%x%' ";
            // Single quotes in the address are doubled, so the address a'b becomes a''b inside the
            // literal; a null address is matched as an empty one.
            SQLtext += "AND mail = '" + (add ?? "").Replace("'", "''") + "'";

            int Ret=m_GP.Open(null);
            // NonQuery runs only when Open returns 0, Close is called in both cases, and the code
            // from whichever of the two ran last is returned.
            if (Ret== 0) Ret = m_GP.NonQuery(SQLtext);
            m_GP.Close();
            return (Ret);
        }

      public   int SelectionMailing( bool L1, bool L2, bool L3 , bool L4 , bool L5 )
         {
            
            string mailing = "";
            
            if(L1) mailing += "A";
            if(L2) mailing += "B";
             if(L3) mailing += "C";
             if(L4) mailing += "D";
             if(L5) mailing += "E";

             // ifor records that one term is already written, so ' OR ' only goes between terms.
             // With L1 and L3 set the condition reads 'listes NOT like '%x%' AND ( listes like
             // '%A%' OR listes like '%C%' )'.
             bool ifor = false;
             // Unsubscribed addresses (an 'x' in listes, see RemoveEmail) are left out, each address once.
             string SQLtext = "SELECT DISTINCT mail from t_contacts WHERE listes NOT like '%x%' AND (";

             if (L1)
             {
                 SQLtext += " listes like '%A%' ";
                 ifor = true;
             }
             if (L2)
             {
                 if (ifor) SQLtext += " OR ";
                 SQLtext += " listes like '%B%' ";
                 ifor = true;
             }
             if (L3)
             {
                 if (ifor) SQLtext += " OR ";
                 SQLtext += " listes like '%C%' ";
                 ifor = true;
             }
             if (L4)
             {
                 if (ifor) SQLtext += " OR ";
                 SQLtext += " listes like '%D%' ";
                 ifor = true;
             }
             if (L5)
             {
                 if (ifor) SQLtext += " OR ";
                 SQLtext += " listes like '%E%' ";
                 ifor = true;
             }
             SQLtext += ")";


             int ret = m_GP.Open(null);
             // Returns 0 both when opening fails and when the reader gives null, so a caller
             // cannot tell failure from an empty selection by the result alone.
             if (ret != 0)
             {
                 m_GP.Error();
                 return 0;
             }

             List<string> mails = m_GP.ExecReadStringColumn(SQLtext);
            
             m_GP.Close();
             if (mails == null) return 0;

             // ecriture fichier
             try
             {
                 
                 // The file is rewritten from the start on each call; a write error is absorbed
                 // and the address count is still returned.
                 m_MailsFile =".\\Mailing.csv";
                 var file1 = new StreamWriter(m_MailsFile);
                 foreach (string mail in mails) file1.WriteLine(mail);
                 file1.Close();
             }
             catch
             {
             }
             return mails.Count;
        }
        #endregion

        #region Exports versions externes

        int TableToCsv( string TableName, string FileName)
        {
            
            MessageBox.Show("Table To CSV");
            return 0;
        }
        
        
        private void ExportFTP(string FilePath)
        {
             
 
            // This local CSession hides the m_Session field inside the method; the FTP address and
            // login are read from the FTP section of the ini file.
            CSession m_Session = new CSession();
            m_Session.Open(DB_FILE);

            string form1_URL1 = m_Session.GetValue("FTP", "URL");
            string form1_User1 = m_Session.GetValue("FTP", "USER");
            string form1_pass1 = m_Session.GetValue("FTP", "PASS");

            TALTALIX.F_FTP test = new TALTALIX.F_FTP();
            test.Set(FilePath, form1_URL1, form1_User1, form1_pass1);
            // The HTML export gives a folder: each of its files is sent.
            int err = 0;
            // FilePath must be a folder: Directory.GetFiles lists only its top-level files, each
            // is sent on its own, and the codes are summed, so any nonzero total is reported
            // together with the library's last error text.
            foreach (string FileName in Directory.GetFiles(FilePath)) err += test.SendFile(FileName);
            Local.MsgBox(err == 0 ? "Envoyé!" : "Erreur FTP " + err.ToString() + "\r\n" + WellaNia.CFtp.m_ErrorMsg);
        }

         #endregion

        public void Export(DataGridView DGV)
        {
            
            // After the dialog closes, the chosen ExportMode picks the exporter; modes with no
            // case go to CExport.ExportTALTALIX with the contacts and custom grids.
            FormExportImport BoxExport = new FormExportImport();
            BoxExport.m_HTML = m_HTML;
            BoxExport.m_Customized = (int)CConfigTALTALIX.Customized;
            string HTML_dest = null;
            BoxExport.ShowDialog();
            TALTALIX.CExport.ExportMode format = BoxExport.GetExportFormat();

            switch (format)
            {
                case CExport.ExportMode.Excel:
                    ExportExcel(DGV);
                break;
                case CExport.ExportMode.HTML:
                    HTML_dest = CExport.ExportHTML(dataGridViewContacts, folderBrowserDialog1,  DGV);
                    // Output is uploaded only when ExportHTML returns a folder path.
                    if (HTML_dest != null) ExportFTP(HTML_dest);
                    break;
                case CExport.ExportMode.CSV_Companies:
                    MessageBox.Show("Copier table to CSV");
                    // Dumps the whole t_societes table, whatever is selected in DGV.
                    int res = ZentaLinDump.CopyTableToCsv(m_GP.GetConnexionString(), "t_societes", ";", ";");
                    if (res != 0) MessageBox.Show("Erreur Dump");
                break;

                case CExport.ExportMode.Geocodeur:
                    CExport.ExportTALTALIX(dataGridViewContacts, saveFileDialog1, CExport.ExportMode.Geocodeur, DGV, null);
                    Tools.Launcher("chrome.exe", "https://www.google.fr/maps/d/?hl=fr");
                    break;

                case CExport.ExportMode.GeocodeurAuto:
                    CExport.ExportTALTALIX(dataGridViewContacts, saveFileDialog1, CExport.ExportMode.GeocodeurAuto, DGV, null);
                   
                    string URLG = CConfigTALTALIX.GoogleMapUrl.Replace("ftp://", "http://");
                    URLG = URLG.Replace("FTP://", "HTTP://");
                    Tools.Launcher("chrome.exe", URLG);
                break;

                case CExport.ExportMode.Synchro:
                    CExportMySQL SynchroExport = new CExportMySQL();
                    SynchroExport.ExportDataBase(this);
                break;

                case CExport.ExportMode.None:
                break;

                case CExport.ExportMode.BelnenorEco_20:
                    CExport.ExportBelnenor(DGV, saveFileDialog1);
                    break;
                case CExport.ExportMode.CSV_Name:
                    CExport.ExportCSVNamesMails(DGV, saveFileDialog1);
                    break;
                case CExport.ExportMode.CSV2023:
                    ExportCSV2023(DGV); // specific
                    break;
                default:
                    CExport.ExportTALTALIX(dataGridViewContacts, saveFileDialog1, format, DGV, dataGridViewCustom);
                    break;
            }
            // When the dialog asks for the result to be opened, saveFileDialog1.FileName is
            // launched; that is the last name chosen in that dialog, even for a mode that wrote
            // its file elsewhere.
            if (BoxExport.m_OpenFile) Tools.Launcher(saveFileDialog1.FileName, true);
        }

        /// <summary>
        /// compteur de sociétés importées
        /// </summary>
        int m_ImportCount = 0;
        private int LoadSpecial(string FileName)
        {
            int Ret = 0;
    
            // Reads ';'-separated lines, skips any line containing 'RAISON', and for lines with at
            // least two fields uses the first as the company key and the second as the CA value,
            // doubling quotes in both before the UPDATE. The first failing update stops the loop,
            // but Ret is set to 0 after the loop, so only an exception returns 1.
            m_ImportCount = 0;
            try
            {
                StreamReader sr = new StreamReader(FileName, System.Text.Encoding.UTF7);
                while (true)
                {
                    string text = sr.ReadLine();
                    if (text == null)  break;
                    if (text.Contains("RAISON")) continue; // Titre standard

                    string[] sesLignes = text.Split(';');

                    if (sesLignes.Length > 1)
                    {
                        string ID = sesLignes[0];
                         string MFP = sesLignes[1];

                        ID = ID.Replace("'", "''");
                        MFP = MFP.Replace("'", "''");
                        string SQLText= "UPDATE Données.t_societes SET CA='" + MFP + "' WHERE = '" + ID + "';";

                        Ret = m_GP.NonQuery(SQLText);
                        if (Ret != 0)
                        {
                            MessageBox.Show(m_GP.ErrorMsg);
                            break;
                        }
                        m_ImportCount++;
                    }

                }

                sr.Close();
                Ret = 0;
            }
            catch (Exception e)
            {
                Local.MsgBox("Erreur ", "Error ", e.Message);
                Ret = 1;

            }
            if (m_Collectivity) Local.MsgBox(m_ImportCount.ToString() + " organismes importés", m_ImportCount.ToString() + " imported companies");
            else Local.MsgBox(m_ImportCount.ToString() + " sociétés importées", m_ImportCount.ToString() + " imported companies");
            return Ret;
        }

 
 private void buttonSpecialImport_Click_1(object sender, EventArgs e)
        {
            // Hands the shared helper to F_Import and shows it modally; the grids are not reloaded
            // afterwards.
            F_Import test = new F_Import();
            test.Set(m_GP);
            test.ShowDialog();
        }

        private void buttonMail_Click_1(object sender, EventArgs e)
        {
            int nb = 0;
            m_GP.Open(null);
            // Each contact whose mail holds a space is rewritten with every space removed; nb
            // counts the contacts updated.
            int count = m_GP.GetCount("t_contacts");
            for (int i=0;i< count;i++)
            {
                CContact test = m_GP.GetContact(i);
                if ((test != null) && (Tools.IsValidString2(test.mail)))
                {
                    if (test.mail.Contains(" "))
                    {
                        test.mail=test.mail.Replace(" ", "");
                        m_GP.UpdateContact(test);
                        nb++;
                    }
                }
            }
            m_GP.Close();
            MessageBox.Show(nb+" caractères espace supprimés");
        }

        private void buttonFileFilter_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Tous fichiers |*.*";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;

            StreamReader sr = new StreamReader(openFileDialog1.FileName);
            string Data=sr.ReadToEnd();
            sr.Close();
            // Replace does not overlap, so each pass roughly halves a run of blank lines: '\n\n\n'
            // becomes '\n\n' after the first pass and '\n' after the second, while runs of five or
            // more still keep a doubled break.
            Data = Data.Replace("\r\n\r\n", "\r\n");
            Data = Data.Replace("\n\n", "\n");
            Data = Data.Replace("\r\r", "\r");
            Data = Data.Replace("\r\n\r\n", "\r\n");
            Data = Data.Replace("\n\n", "\n");
            Data = Data.Replace("\r\r", "\r");

            // The file is deleted and rewritten under the same name; append mode on a file that
            // was just deleted simply creates it again.
            File.Delete(openFileDialog1.FileName);
            StreamWriter sw = new StreamWriter(openFileDialog1.FileName, true);
            sw.Write(Data);
            sw.Close();
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            Export(dataGridViewCompany);
        }

        private void comboBoxTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both SelectedIndexChanged handlers do the same thing; the designer wires the _1
            // version.
            RefreshCustom();
        }

        private void comboBoxTable_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            RefreshCustom();
        }

        private void dataGridView2_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {

        }

        private void comboBoxTable_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) reloads the custom grid from the typed text, which
            // RefreshCustom checks before building its query.
            if (e.KeyChar != 13) return;
            RefreshCustom();
        }

        private void dataGridView2_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes only the first selected contact, after confirmation, and the grid is
            // not reloaded afterwards.
            if (e.KeyCode == Keys.Delete)
            {
                DataGridViewRow row = GetSelectedRow(dataGridViewContacts);
                if (row == null) return;

                DeleteContact(row);
            }
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// test d'import d'une téte XML
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RButtonXML_Click(object sender, EventArgs e)
        {
            // The chosen file is read and deserialized into a company before the try block, and
            // only the create step and its message run inside it.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.ShowDialog();

            string fileName = openFileDialog.FileName;

            String readData = Persistant.GetAll(fileName);

            CCompany Test = new CCompany();
            Test = Test.Deserialize(readData);
            try
            {
                m_GP.Open(null);
                m_GP.CreateCompany(Test);
                m_GP.Close();
                MessageBox.Show("Import " + Test.Nom + "\r\nImportez les contacts (Ctrl-Copy) depuis la fiche");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void rButton1_Click(object sender, EventArgs e)
        {
            // Hosts UC_Compta, docked to fill a new 1200x800 window that is not modal, so each
            // click opens one more window.
            UC_Compta uc = new UC_Compta();
            Form host = new Form();
            host.Size = new Size(1200, 800);
            uc.Dock = DockStyle.Fill;
            host.Controls.Add(uc);
            host.Show();
        }

        private void buttonSave3_Click(object sender, EventArgs e)
        {
            // Same save as the Excel import's confirm button: the company grid's table goes back
            // through UpdateTable1.
            buttonSaveModifCompany_Click(sender, e);
        }

        void WebDisplay()
        {
             int Ret = m_GP.Open(null);
              
            // A null result is taken to mean the table is missing, and creating it is offered; a
            // result that is not null shows its first value, or 'Vide' when it is empty.
            List<Object> values = m_GP.ExecReadLine("SELECT * from t_webcounters");
            if (values != null) 
            { 
                if (values.Count == 0) MessageBox.Show("Vide");
                else MessageBox.Show( values[0].ToString());
            }
            if (values == null)
            {
                bool resp = Local.MyQuestion(this, "Voulez-vous créer la table",false);
                if (resp)
                {
                    // CreateTableBegin('X') supplies the start of the column list; Ret then holds
                    // the CREATE result that Error receives after Close.
                    string SQLText = "CREATE TABLE `t_webcounters` ( " + m_GP.CreateTableBegin('X') + ", ";
                    SQLText += " nom VARCHAR(64)";
                    SQLText += ", nombre INT";
                    SQLText += ", jour DATE";
                    SQLText += ")";
                    Ret = m_GP.NonQuery(SQLText);
                }
            }
            m_GP.Close();
            m_GP.Error(Ret);
        }

        static int GetCount(string fileName)
        {
          string count = "0";
          // The download address is the COUNTERS setting plus the name and '.txt'. It is saved as
          // counter.txt in the working directory and converted with Tools.ConvToInt, and the file
          // is read only when DownloadFile returns nonzero.
          fileName = CConfigTALTALIX.GetValue("TALTALIX", "COUNTERS", "https://counters.example/Compteur/") + fileName+".txt";
          int ret = TelneRo.HTTPDownloadFile.DownloadFile(fileName, "counter.txt");
            if (ret != 0) count = System.IO.File.ReadAllText("counter.txt");
            else { MessageBox.Show("cannot read file"); }
            return Tools.ConvToInt(count);
        }

        void WebRefresh()
        {
            // Inserts one row per counter: the GSM row gets today's date through LibSQL.DateToSQL,
            // and the SIM row is inserted without a date.
            string Jour = LibSQL.DateToSQL(DateTime.Now.Date,'X');
            m_GP.Open(null); 
            int count = GetCount("GSM");
            m_GP.NonQuery("INSERT INTO t_webcounters (nom, nombre, jour) VALUES ('GSM'," + count.ToString() + ", "+ Jour+ ")");
            count = GetCount("SIM");
            m_GP.NonQuery("INSERT INTO t_webcounters (nom, nombre) VALUES ('SIM'," + count.ToString() + ")");
            m_GP.Close();
        }
        private void buttonWebCounters_Click(object sender, EventArgs e)
        {

            // Yes refreshes the stored counters and No displays them.
            bool refresh = Local.MyQuestion(this, "Oui: Refresh\r\nNon: Display",false);
            if (refresh) WebRefresh();
            else WebDisplay();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

       // Requis pour la prise en charge du concepteur - ne pas modifier
        // le contenu de cette méthode avec l'éditeur de code.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(FormTools));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tabPageTables = new System.Windows.Forms.TabPage();
            this.dataGridViewCustom = new TelneRo.FendatraDGV();
            this.dataGridViewContacts = new TelneRo.FendatraDGV();
            this.groupBoxCustom = new System.Windows.Forms.GroupBox();
            this.buttonSave3 = new TelneRo.FendatraRButton();
            this.buttonTelephone = new TelneRo.FendatraRButton();
            this.comboBoxTable = new System.Windows.Forms.ComboBox();
            this.dataGridViewCompany = new TelneRo.FendatraDGV();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.userControlToolsGen1 = new ELMERIA.UserControlToolsGen();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBoxImport = new System.Windows.Forms.GroupBox();
            this.rButtonXML = new TelneRo.FendatraRButton();
            this.buttonSpecialImport = new TelneRo.FendatraRButton();
            this.buttonImport = new TelneRo.FendatraRButton();
            this.buttonClear = new TelneRo.FendatraRButton();
            this.groupBoxExcel = new System.Windows.Forms.GroupBox();
            this.buttonImportSociete = new TelneRo.FendatraRButton();
            this.buttonExcel = new TelneRo.FendatraRButton();
            this.buttonImportExcel = new TelneRo.FendatraRButton();
            this.buttonImportContacts = new TelneRo.FendatraRButton();
            this.groupBoxTools1 = new System.Windows.Forms.GroupBox();
            this.buttonWebCounters = new TelneRo.FendatraRButton();
            this.rButton1 = new TelneRo.FendatraRButton();
            this.buttonClean = new TelneRo.FendatraRButton();
            this.buttonOrphelin = new TelneRo.FendatraRButton();
            this.tabPageLicence = new System.Windows.Forms.TabPage();
            this.UC_Licence = new TaltalixLib.UC_Licence();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSource3 = new System.Windows.Forms.BindingSource(this.components);
            this.buttonClose = new TelneRo.FendatraRButton();
            this.tabPageTables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewContacts)).BeginInit();
            this.groupBoxCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCompany)).BeginInit();
            this.tabPageGeneral.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxImport.SuspendLayout();
            this.groupBoxExcel.SuspendLayout();
            this.groupBoxTools1.SuspendLayout();
            this.tabPageLicence.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource3)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // tabPageTables
            // 
            this.tabPageTables.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTables.Controls.Add(this.dataGridViewCustom);
            this.tabPageTables.Controls.Add(this.dataGridViewContacts);
            this.tabPageTables.Controls.Add(this.groupBoxCustom);
            this.tabPageTables.Controls.Add(this.dataGridViewCompany);
            this.tabPageTables.Location = new System.Drawing.Point(4, 22);
            this.tabPageTables.Name = "tabPageTables";
            this.tabPageTables.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTables.Size = new System.Drawing.Size(1018, 645);
            this.tabPageTables.TabIndex = 0;
            this.tabPageTables.Text = "Tables";
            // 
            // dataGridViewCustom
            // 
            dataGridViewCellStyle1.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridViewCustom.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCustom.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewCustom.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCustom.Location = new System.Drawing.Point(6, 312);
            this.dataGridViewCustom.Name = "dataGridViewCustom";
            this.dataGridViewCustom.RowHeadersWidth = 62;
            this.dataGridViewCustom.Size = new System.Drawing.Size(557, 153);
            this.dataGridViewCustom.TabIndex = 54;
            // 
            // dataGridViewContacts
            // 
            dataGridViewCellStyle3.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridViewContacts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewContacts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewContacts.Location = new System.Drawing.Point(6, 160);
            this.dataGridViewContacts.Name = "dataGridViewContacts";
            this.dataGridViewContacts.RowHeadersWidth = 62;
            this.dataGridViewContacts.Size = new System.Drawing.Size(557, 137);
            this.dataGridViewContacts.TabIndex = 53;
            this.dataGridViewContacts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView2_KeyDown);
            // 
            // groupBoxCustom
            // 
            this.groupBoxCustom.Controls.Add(this.buttonSave3);
            this.groupBoxCustom.Controls.Add(this.buttonTelephone);
            this.groupBoxCustom.Controls.Add(this.comboBoxTable);
            this.groupBoxCustom.Location = new System.Drawing.Point(601, 6);
            this.groupBoxCustom.Name = "groupBoxCustom";
            this.groupBoxCustom.Size = new System.Drawing.Size(381, 66);
            this.groupBoxCustom.TabIndex = 52;
            this.groupBoxCustom.TabStop = false;
            this.groupBoxCustom.Text = "Table";
            // 
            // buttonSave3
            // 
            this.buttonSave3.BorderRadius = 5;
            this.buttonSave3.Location = new System.Drawing.Point(140, 13);
            this.buttonSave3.Name = "buttonSave3";
            this.buttonSave3.Size = new System.Drawing.Size(112, 40);
            this.buttonSave3.TabIndex = 29;
            this.buttonSave3.Text = "Sauver modifs";
            this.buttonSave3.UseVisualStyleBackColor = true;
            this.buttonSave3.Click += new System.EventHandler(this.buttonSave3_Click);
            // 
            // buttonTelephone
            // 
            this.buttonTelephone.BorderRadius = 5;
            this.buttonTelephone.Location = new System.Drawing.Point(258, 13);
            this.buttonTelephone.Name = "buttonTelephone";
            this.buttonTelephone.Size = new System.Drawing.Size(112, 40);
            this.buttonTelephone.Text = "Téléphone";
            this.buttonTelephone.Click += new System.EventHandler(this.buttonTelephone_Click);
            // 
            // comboBoxTable
            // 
            this.comboBoxTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxTable.FormattingEnabled = true;
            this.comboBoxTable.Location = new System.Drawing.Point(6, 19);
            this.comboBoxTable.Name = "comboBoxTable";
            this.comboBoxTable.Size = new System.Drawing.Size(128, 28);
            this.comboBoxTable.TabIndex = 49;
            this.comboBoxTable.SelectedIndexChanged += new System.EventHandler(this.comboBoxTable_SelectedIndexChanged_1);
            // 
            // dataGridViewCompany
            // 
            dataGridViewCellStyle5.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridViewCompany.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCompany.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewCompany.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCompany.Location = new System.Drawing.Point(6, 6);
            this.dataGridViewCompany.Name = "dataGridViewCompany";
            this.dataGridViewCompany.RowHeadersWidth = 62;
            this.dataGridViewCompany.Size = new System.Drawing.Size(557, 139);
            this.dataGridViewCompany.TabIndex = 43;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.BackColor = System.Drawing.Color.Transparent;
            this.tabPageGeneral.Controls.Add(this.userControlToolsGen1);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(1018, 645);
            this.tabPageGeneral.TabIndex = 1;
            this.tabPageGeneral.Text = "Général";
            // 
            // userControlToolsGen1
            // 
            this.userControlToolsGen1.Location = new System.Drawing.Point(30, 86);
            this.userControlToolsGen1.Margin = new System.Windows.Forms.Padding(1);
            this.userControlToolsGen1.Name = "userControlToolsGen1";
            this.userControlToolsGen1.Size = new System.Drawing.Size(594, 356);
            this.userControlToolsGen1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGeneral);
            this.tabControl1.Controls.Add(this.tabPageTables);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPageLicence);
            this.tabControl1.Location = new System.Drawing.Point(3, 2);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1026, 671);
            this.tabControl1.TabIndex = 33;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.groupBoxImport);
            this.tabPage1.Controls.Add(this.groupBoxExcel);
            this.tabPage1.Controls.Add(this.groupBoxTools1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(1018, 645);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Données";
            // 
            // groupBoxImport
            // 
            this.groupBoxImport.Controls.Add(this.rButtonXML);
            this.groupBoxImport.Controls.Add(this.buttonSpecialImport);
            this.groupBoxImport.Controls.Add(this.buttonImport);
            this.groupBoxImport.Controls.Add(this.buttonClear);
            this.groupBoxImport.Location = new System.Drawing.Point(56, 55);
            this.groupBoxImport.Name = "groupBoxImport";
            this.groupBoxImport.Size = new System.Drawing.Size(138, 207);
            this.groupBoxImport.TabIndex = 48;
            this.groupBoxImport.TabStop = false;
            this.groupBoxImport.Text = "Importer";
            // 
            // rButtonXML
            // 
            this.rButtonXML.BorderRadius = 7;
            this.rButtonXML.Location = new System.Drawing.Point(12, 157);
            this.rButtonXML.Name = "rButtonXML";
            this.rButtonXML.Size = new System.Drawing.Size(112, 40);
            this.rButtonXML.TabIndex = 39;
            this.rButtonXML.Text = "Import XML";
            this.rButtonXML.UseVisualStyleBackColor = true;
            this.rButtonXML.Click += new System.EventHandler(this.RButtonXML_Click);
            // 
            // buttonSpecialImport
            // 
            this.buttonSpecialImport.BorderRadius = 7;
            this.buttonSpecialImport.Location = new System.Drawing.Point(12, 64);
            this.buttonSpecialImport.Name = "buttonSpecialImport";
            this.buttonSpecialImport.Size = new System.Drawing.Size(112, 40);
            this.buttonSpecialImport.TabIndex = 38;
            this.buttonSpecialImport.Text = "Sur mesure";
            this.buttonSpecialImport.UseVisualStyleBackColor = true;
            this.buttonSpecialImport.Click += new System.EventHandler(this.buttonSpecialImport_Click_1);
            // 
            // buttonImport
            // 
            this.buttonImport.BorderRadius = 7;
            this.buttonImport.Location = new System.Drawing.Point(12, 18);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(112, 40);
            this.buttonImport.TabIndex = 37;
            this.buttonImport.Text = "Importer";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.BorderRadius = 7;
            this.buttonClear.Location = new System.Drawing.Point(12, 110);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(112, 40);
            this.buttonClear.TabIndex = 36;
            this.buttonClear.Text = "Vider tables";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click_1);
            // 
            // groupBoxExcel
            // 
            this.groupBoxExcel.Controls.Add(this.buttonImportSociete);
            this.groupBoxExcel.Controls.Add(this.buttonExcel);
            this.groupBoxExcel.Controls.Add(this.buttonImportExcel);
            this.groupBoxExcel.Controls.Add(this.buttonImportContacts);
            this.groupBoxExcel.Location = new System.Drawing.Point(253, 55);
            this.groupBoxExcel.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxExcel.Name = "groupBoxExcel";
            this.groupBoxExcel.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxExcel.Size = new System.Drawing.Size(124, 207);
            this.groupBoxExcel.TabIndex = 41;
            this.groupBoxExcel.TabStop = false;
            this.groupBoxExcel.Text = "Excel";
            // 
            // buttonImportSociete
            // 
            this.buttonImportSociete.BorderRadius = 7;
            this.buttonImportSociete.Location = new System.Drawing.Point(5, 111);
            this.buttonImportSociete.Name = "buttonImportSociete";
            this.buttonImportSociete.Size = new System.Drawing.Size(112, 40);
            this.buttonImportSociete.TabIndex = 3;
            this.buttonImportSociete.Text = "Importer sociétés .csv";
            this.buttonImportSociete.UseVisualStyleBackColor = true;
            this.buttonImportSociete.Click += new System.EventHandler(this.buttonImportSociete_Click_1);
            // 
            // buttonExcel
            // 
            this.buttonExcel.BorderRadius = 7;
            this.buttonExcel.Location = new System.Drawing.Point(5, 19);
            this.buttonExcel.Name = "buttonExcel";
            this.buttonExcel.Size = new System.Drawing.Size(112, 40);
            this.buttonExcel.TabIndex = 15;
            this.buttonExcel.Text = "Importer Excel";
            this.buttonExcel.UseVisualStyleBackColor = true;
            this.buttonExcel.Click += new System.EventHandler(this.buttonImportExcel_Click);
            // 
            // buttonImportExcel
            // 
            this.buttonImportExcel.BorderRadius = 7;
            this.buttonImportExcel.Location = new System.Drawing.Point(5, 157);
            this.buttonImportExcel.Name = "buttonImportExcel";
            this.buttonImportExcel.Size = new System.Drawing.Size(112, 40);
            this.buttonImportExcel.TabIndex = 6;
            this.buttonImportExcel.Text = "Valider import Excel";
            this.buttonImportExcel.UseVisualStyleBackColor = true;
            this.buttonImportExcel.Click += new System.EventHandler(this.buttonSaveModifCompany_Click);
            // 
            // buttonImportContacts
            // 
            this.buttonImportContacts.BorderRadius = 7;
            this.buttonImportContacts.Location = new System.Drawing.Point(5, 65);
            this.buttonImportContacts.Name = "buttonImportContacts";
            this.buttonImportContacts.Size = new System.Drawing.Size(112, 40);
            this.buttonImportContacts.TabIndex = 14;
            this.buttonImportContacts.Text = "Importer contacts.csv";
            this.buttonImportContacts.UseVisualStyleBackColor = true;
            this.buttonImportContacts.Click += new System.EventHandler(this.buttonImportContacts_Click_1);
            // 
            // groupBoxTools1
            // 
            this.groupBoxTools1.Controls.Add(this.buttonWebCounters);
            this.groupBoxTools1.Controls.Add(this.rButton1);
            this.groupBoxTools1.Controls.Add(this.buttonClean);
            this.groupBoxTools1.Controls.Add(this.buttonOrphelin);
            this.groupBoxTools1.Location = new System.Drawing.Point(448, 55);
            this.groupBoxTools1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxTools1.Name = "groupBoxTools1";
            this.groupBoxTools1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxTools1.Size = new System.Drawing.Size(127, 197);
            this.groupBoxTools1.TabIndex = 40;
            this.groupBoxTools1.TabStop = false;
            this.groupBoxTools1.Text = "Outils";
            // 
            // rButton1
            // 
            this.rButton1.BorderRadius = 7;
            this.rButton1.Location = new System.Drawing.Point(5, 111);
            this.rButton1.Name = "rButton1";
            this.rButton1.Size = new System.Drawing.Size(112, 40);
            this.rButton1.TabIndex = 12;
            this.rButton1.Text = "Compta";
            this.rButton1.UseVisualStyleBackColor = true;
            this.rButton1.Click += new System.EventHandler(this.rButton1_Click);
            // 
            // buttonClean
            // 
            this.buttonClean.BorderRadius = 7;
            this.buttonClean.Location = new System.Drawing.Point(5, 65);
            this.buttonClean.Name = "buttonClean";
            this.buttonClean.Size = new System.Drawing.Size(112, 40);
            this.buttonClean.TabIndex = 2;
            this.buttonClean.Text = "Renuméroter";
            this.buttonClean.UseVisualStyleBackColor = true;
            this.buttonClean.Click += new System.EventHandler(this.buttonClean_Click_1);
            // 
            // buttonOrphelin
            // 
            this.buttonOrphelin.BorderRadius = 7;
            this.buttonOrphelin.Location = new System.Drawing.Point(5, 18);
            this.buttonOrphelin.Name = "buttonOrphelin";
            this.buttonOrphelin.Size = new System.Drawing.Size(112, 40);
            this.buttonOrphelin.TabIndex = 11;
            this.buttonOrphelin.Text = "Orphelins";
            this.buttonOrphelin.UseVisualStyleBackColor = true;
            this.buttonOrphelin.Click += new System.EventHandler(this.buttonOrphelin_Click_1);
            // 
            // tabPageLicence
            // 
            this.tabPageLicence.Controls.Add(this.UC_Licence);
            this.tabPageLicence.Location = new System.Drawing.Point(4, 22);
            this.tabPageLicence.Name = "tabPageLicence";
            this.tabPageLicence.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLicence.Size = new System.Drawing.Size(1018, 645);
            this.tabPageLicence.TabIndex = 3;
            this.tabPageLicence.Text = "Licences";
            this.tabPageLicence.UseVisualStyleBackColor = true;
            // 
            // UC_Licence
            // 
            this.UC_Licence.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UC_Licence.Location = new System.Drawing.Point(0, 7);
            this.UC_Licence.Margin = new System.Windows.Forms.Padding(5);
            this.UC_Licence.Name = "UC_Licence";
            this.UC_Licence.Size = new System.Drawing.Size(982, 599);
            this.UC_Licence.TabIndex = 0;
            // 
            // buttonClose
            // 
            this.buttonClose.BorderRadius = 5;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(1046, 24);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(116, 40);
            this.buttonClose.TabIndex = 10;
            this.buttonClose.Text = "Quitter";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonWebCounters
            // 
            this.buttonWebCounters.BorderRadius = 7;
            this.buttonWebCounters.Location = new System.Drawing.Point(5, 157);
            this.buttonWebCounters.Name = "buttonWebCounters";
            this.buttonWebCounters.Size = new System.Drawing.Size(112, 40);
            this.buttonWebCounters.TabIndex = 49;
            this.buttonWebCounters.Text = "Compteurs WEB";
            this.buttonWebCounters.UseVisualStyleBackColor = true;
            this.buttonWebCounters.Click += new System.EventHandler(this.buttonWebCounters_Click);
            // 
            // FormTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1179, 662);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MinimumSize = new System.Drawing.Size(912, 475);
            this.Name = "FormTools";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Outils";
            this.Load += new System.EventHandler(this.FormTools_Load);
            this.tabPageTables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewContacts)).EndInit();
            this.groupBoxCustom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCompany)).EndInit();
            this.tabPageGeneral.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBoxImport.ResumeLayout(false);
            this.groupBoxExcel.ResumeLayout(false);
            this.groupBoxTools1.ResumeLayout(false);
            this.tabPageLicence.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource3)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-created controls: buttonExcel runs the spreadsheet load and buttonImportExcel
        /// runs the company save, as wired in InitializeComponent.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private BindingSource bindingSource2;
        private FendatraRButton buttonClose;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private BindingSource bindingSource3;
        private FolderBrowserDialog folderBrowserDialog1;
        private TabPage tabPageTables;
        private GroupBox groupBoxCustom;
        private FendatraRButton buttonSave3;
        private FendatraRButton buttonTelephone;
        private ComboBox comboBoxTable;
        private FendatraDGV dataGridViewCompany;
        private TabPage tabPageGeneral;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private GroupBox groupBoxExcel;
        private FendatraRButton buttonImportSociete;
        private FendatraRButton buttonExcel;
        private FendatraRButton buttonImportExcel;
        private FendatraRButton buttonImportContacts;
        private GroupBox groupBoxTools1;
        private FendatraRButton buttonClean;        
        private FendatraRButton buttonOrphelin;
        private GroupBox groupBoxImport;
        private FendatraRButton buttonSpecialImport;
        private FendatraRButton buttonImport;
        private FendatraRButton buttonClear;
        public UserControlToolsGen userControlToolsGen1;
        private FendatraRButton rButtonXML;
        private FendatraRButton rButton1;
        private TabPage tabPageLicence;
        /// <summary>
        /// bindingSource1 to 3 feed the company, contacts and custom grids, bound in Init;
        /// RefreshCustom replaces the DataSource of bindingSource3 on each call.
        /// </summary>
        private BindingSource bindingSource1;
        private FendatraDGV dataGridViewContacts;
        private FendatraDGV dataGridViewCustom;
        private UC_Licence UC_Licence;
        private FendatraRButton buttonWebCounters;
    }
}
