using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;
using TALTALIX;
using TaltalixLib;

namespace ELMERIA
{
    /// <summary>
    /// The company sheet: the company header (UC_ControlCompany), its contacts, its action text and,
    /// for customized setups, its complementary data. Opened by the CRM page, the query, accounting,
    /// licence and kanban screens, and SODA. SetID or SetName loads the company before it is shown.
    /// </summary>
    public class FormContact : Form
    {
        #region Fields
        LibSQL_TALTALIX m_GP = new LibSQL_TALTALIX();
        CCompany m_Company = new CCompany();
        DataTable m_Contacts = new DataTable();

        private UC_ControlCompany uC_ControlCompany1;
        private DataGridView dataGridViewContacts;
        private TextBox textBoxActions;
        private Panel panelButtons;
        private Button buttonSave;
        private Button buttonDeleteContact;
        private Button buttonDocument;
        private Button buttonQuit;
        private UC_CustomData2 uC_CustomData2;
        private UC_CustomData5 uC_CustomData5;
        #endregion

        #region Init
        public FormContact()
        {
            InitializeComponent();
            m_GP.SetTaltalixConnection(null);
            foreach (string col in new string[] { "id", "nom", "prenom", "poste", "mail", "tel1", "tel2", "listes" })
                m_Contacts.Columns.Add(col, col == "id" ? typeof(int) : typeof(string));
            m_Contacts.Columns["id"].DefaultValue = 0;
            dataGridViewContacts.DataSource = m_Contacts;
            uC_ControlCompany1.InitCombos(m_GP);
            CConfigTALTALIX.ChangeAppearance(this);
        }

        private void InitializeComponent()
        {
            uC_ControlCompany1 = new UC_ControlCompany();
            dataGridViewContacts = new DataGridView();
            textBoxActions = new TextBox();
            panelButtons = new Panel();
            buttonSave = new Button();
            buttonDeleteContact = new Button();
            buttonDocument = new Button();
            buttonQuit = new Button();

            uC_ControlCompany1.Dock = DockStyle.Top;
            dataGridViewContacts.Dock = DockStyle.Fill;
            dataGridViewContacts.AllowUserToAddRows = true;
            dataGridViewContacts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            textBoxActions.Multiline = true;
            textBoxActions.ScrollBars = ScrollBars.Vertical;
            textBoxActions.Dock = DockStyle.Bottom;
            textBoxActions.Height = 120;
            panelButtons.Dock = DockStyle.Right;
            panelButtons.Width = 150;

            int y = 10;
            foreach (Button b in new Button[] { buttonSave, buttonDeleteContact, buttonDocument, buttonQuit })
            {
                b.SetBounds(10, y, 130, 40);
                panelButtons.Controls.Add(b);
                y += 50;
            }
            buttonSave.Text = "Enregistrer";
            buttonDeleteContact.Text = "Supprimer contact";
            buttonDocument.Text = "Document";
            buttonQuit.Text = "Quitter";
            buttonSave.Click += buttonSave_Click;
            buttonDeleteContact.Click += buttonDeleteContact_Click;
            buttonDocument.Click += buttonDocument_Click;
            buttonQuit.Click += (s, e) => Close();
            FormClosing += FormContact_FormClosing;

            Controls.Add(dataGridViewContacts);
            Controls.Add(textBoxActions);
            if (CConfigTALTALIX.Customized == CConfigTALTALIX.Custom.BELVERA)
            {
                uC_CustomData2 = new UC_CustomData2();
                uC_CustomData2.Dock = DockStyle.Bottom;
                Controls.Add(uC_CustomData2);
            }
            else if (CConfigTALTALIX.Customized != CConfigTALTALIX.Custom.NONE)
            {
                uC_CustomData5 = new UC_CustomData5();
                uC_CustomData5.Dock = DockStyle.Bottom;
                Controls.Add(uC_CustomData5);
            }
            Controls.Add(uC_ControlCompany1);
            Controls.Add(panelButtons);
            Text = "Société";
            ClientSize = new Size(1000, 700);
            StartPosition = FormStartPosition.CenterParent;
        }

        public void SetColors(Color ColW, Color ColB)
        {
            BackColor = ColW;
            foreach (Control c in panelButtons.Controls)
                c.BackColor = ColB;
        }
        #endregion

        #region Load
        /// <summary>
        /// Loads the company, its contacts, its action and custom data; 0 creates a new company.
        /// Must be called before ShowDialog.
        /// </summary>
        public void SetID(int ID)
        {
            m_Contacts.Clear();
            textBoxActions.Text = "";
            int err = m_GP.Open("FormContact");
            CCompany comp = ID == 0 ? null : m_GP.GetCompany(ID);
            if (comp != null)
            {
                m_Company = comp;
                List<CContact> contacts = m_GP.GetAllContactID(ID);
                if (contacts != null)
                    foreach (CContact c in contacts)
                        m_Contacts.Rows.Add(c.id, c.nom, c.prenom, c.poste, c.mail, c.tel1, c.tel2, c.listes);
                CAction act = m_GP.GetAction(ID);
                if (act != null)
                    textBoxActions.Text = act.texte;
            }
            else
                m_Company = new CCompany();
            m_GP.Close();
            m_GP.Error(err);
            m_Contacts.AcceptChanges();
            // Bound again: under Mono the grid does not follow a table emptied and filled again.
            dataGridViewContacts.DataSource = null;
            dataGridViewContacts.DataSource = m_Contacts;
            uC_ControlCompany1.CompanyToForm(m_Company);
            uC_ControlCompany1.m_Modif = 0;
            if (m_Company.id != 0)
            {
                if (uC_CustomData2 != null) { uC_CustomData2.SetData(m_GP, m_Company); uC_CustomData2.DataToForm(); }
                if (uC_CustomData5 != null) { uC_CustomData5.SetData(m_GP, m_Company); uC_CustomData5.DataToForm(); }
            }
            Text = m_Company.Nom;
        }

        /// <summary>
        /// Loads the company of that name; 0 when found, 1 otherwise.
        /// </summary>
        public int SetName(string Name)
        {
            int err = m_GP.Open("FormContact");
            CCompany comp = m_GP.GetCompanyByName(Name);
            m_GP.Close();
            m_GP.Error(err);
            if (comp == null)
                return 1;
            SetID(comp.id);
            return 0;
        }

        public CCompany FormToCompany()
        {
            return uC_ControlCompany1.FormToCompany();
        }
        #endregion

        #region Save
        /// <summary>
        /// Saves the company (created when new), its contacts (new rows created, removed rows
        /// deleted), its action text and custom data; then reloads the sheet. Returns 0 when saved.
        /// </summary>
        public int Save()
        {
            dataGridViewContacts.EndEdit();
            if (uC_ControlCompany1.SaveCodeZone() != 0)
                return 1;
            CCompany comp = uC_ControlCompany1.FormToCompany();
            int err = m_GP.Open("FormContact save");
            if (err != 0)
            {
                m_GP.Error(err);
                return err;
            }
            if (comp.id == 0)
            {
                err = m_GP.CreateCompany(comp);
                comp.id = m_GP.GetMaxID("t_societes");
            }
            else
                err = m_GP.UpdateCompany(comp);

            DataTable deleted = m_Contacts.GetChanges(DataRowState.Deleted);
            if (deleted != null)
                foreach (DataRow row in deleted.Rows)
                    err += m_GP.Delete("t_contacts", (uint)(int)row["id", DataRowVersion.Original]);
            foreach (DataRow row in m_Contacts.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Unchanged)
                    continue;
                CContact c = new CContact();
                c.id = Tools.ConvToInt(row["id"]);
                c.nom = Tools.ConvToString(row["nom"]);
                c.prenom = Tools.ConvToString(row["prenom"]);
                c.poste = Tools.ConvToString(row["poste"]);
                c.mail = Tools.ConvToString(row["mail"]);
                c.tel1 = Tools.ConvToString(row["tel1"]);
                c.tel2 = Tools.ConvToString(row["tel2"]);
                c.listes = Tools.ConvToString(row["listes"]);
                c.id_societe = comp.id;
                err += m_GP.UpdateContact(c);
            }

            CAction act = m_GP.GetAction(comp.id);
            if (act == null)
                err += m_GP.InsertAction(new CAction(textBoxActions.Text, comp.id));
            else if (act.texte != textBoxActions.Text)
                err += m_GP.UpdateSocieteActions(comp.id, textBoxActions.Text);
            m_GP.Close();
            m_GP.Error(err);

            uC_ControlCompany1.SaveNextDate();
            if (uC_CustomData2 != null) uC_CustomData2.SaveData(comp);
            if (uC_CustomData5 != null) uC_CustomData5.SaveData(comp);
            SetID(comp.id);
            return err;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Changes not saved yet (counted by the header, the contacts, the action text) are saved
        /// on closing when the user agrees.
        /// </summary>
        private void FormContact_FormClosing(object sender, FormClosingEventArgs e)
        {
            dataGridViewContacts.EndEdit();
            bool changed = uC_ControlCompany1.m_Modif > 0 || m_Contacts.GetChanges() != null || textBoxActions.Modified;
            if (changed && Local.MyQuestion(this, "Enregistrer les modifications ?"))
                Save();
        }

        private void buttonDeleteContact_Click(object sender, EventArgs e)
        {
            if (dataGridViewContacts.SelectedRows.Count == 0)
                return;
            if (!Local.MyQuestion(this, "Supprimer le(s) contact(s) sélectionné(s) ?"))
                return;
            // The rows of the table are deleted (the grid follows), so that Save finds them.
            List<DataRowView> rows = new List<DataRowView>();
            foreach (DataGridViewRow row in dataGridViewContacts.SelectedRows)
                if (!row.IsNewRow && row.DataBoundItem is DataRowView)
                    rows.Add((DataRowView)row.DataBoundItem);
            foreach (DataRowView r in rows)
                r.Row.Delete();
        }
        #endregion

        #region Document
        /// <summary>
        /// Creates a document for the company and its selected (or first) contact; an invoice
        /// opens a sale of the company, to be completed in accounting.
        /// </summary>
        private void buttonDocument_Click(object sender, EventArgs e)
        {
            if (m_Company.id == 0)
                return;
            DataGridViewRow row = dataGridViewContacts.CurrentRow;
            if (row == null || row.IsNewRow)
                row = dataGridViewContacts.Rows.Count > 1 ? dataGridViewContacts.Rows[0] : null;
            CDocData data = row == null ? new CDocData("", "", "", "", "", null, null)
                : new CDocData(Tools.ConvToString(row.Cells["nom"].Value), Tools.ConvToString(row.Cells["prenom"].Value), Tools.ConvToString(row.Cells["tel1"].Value),
                    Tools.ConvToString(row.Cells["tel2"].Value), Tools.ConvToString(row.Cells["mail"].Value), Tools.ConvToString(row.Cells["listes"].Value), "");
            int err = m_GP.Open("FormContact document");
            data.Custom = m_GP.GetCustom(m_Company.id) ?? new TelneRo.CCustom(m_Company.id);
            m_GP.Close();
            m_GP.Error(err);

            F_DocumentChoice Choice = new F_DocumentChoice();
            Choice.SetFileNameFormat(CConfigTALTALIX.Customized);
            Choice.Set(m_Company, data);
            Choice.ShowDialog();
            if (Choice.NewSale())
            {
                err = m_GP.Open("FormContact sale");
                DateTime now = DateTime.Now;
                err += m_GP.InsertVente2(m_Company.id, "Facture", now, now, now, 0, 0, 0, Choice.GetFileName());
                m_GP.Close();
                m_GP.Error(err);
            }
            Choice.Dispose();
        }
        #endregion
    }
}
