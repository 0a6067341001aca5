/*
 * Shows the rows of the t_kanban table in a read-only grid and lets the user search them, filter
 * them by status, edit, add or delete tasks, open the matching company and export the grid to CSV.
 * Every reload passes through RefreshFromDB, which adds the Active or Archives filter and the
 * ORDER BY to the query it is given, binds the result and colours column 4. Search builds a query
 * on one of five columns, while the edit, new, delete and refresh buttons reload with the base
 * query. The radio choice is restored from Persistant2 when the form loads and is written back
 * only by the Quit button. All database work goes through the one m_GP object, which is opened and
 * closed around company lookups and deletes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using TelneRo;
using ZentaLin;
using BeldaTro;
using ELMERIA;

namespace TaltalixLib
{
	/// <summary>
	/// Tableau Kanban
	/// </summary>
	public class F_Kanban : Form
	{
		FendatraRButton buttonEdit;
		FendatraRButton buttonDelete;
		FendatraDGV DGV1;
		FendatraRButton buttonUpdate;
		FendatraRButton buttonRefresh;
		BindingSource bindingSource1;
		System.ComponentModel.IContainer components = null;
		Panel panelButtons;
		FendatraRButton buttonNewTask;
		/// <summary>
		/// Shared by every method. Open(null) and Close are called around company lookups and
		/// deletes, while LoadTable1 and CreateTableKanban are called here without them.
		/// </summary>
		LibSQL_TALTALIX m_GP = new ELMERIA.LibSQL_TALTALIX();
		ComboBox comboBoxID;
		FendatraRButton buttonID;
		ComboBox comboBoxClient;
		FendatraRButton buttonClient;
		ComboBox comboBoxTache;
		FendatraRButton buttonTache;
		FendatraRButton buttonStatut;
		ComboBox comboBoxStatut;
		ComboBox comboBoxDev;
		FendatraRButton buttonDev;
		FendatraRButton buttonExport;
		FendatraRButton buttonQuit;
		RadioButton radioButtonAll;
		RadioButton radioButtonActive;
		RadioButton radioButtonArchives;
		/// <summary>
		/// Holds the query built by the last Search; the other reloads pass m_reqSelect instead.
		/// </summary>
		string m_LastLoadRequest = "";
		/// <summary>
		/// The base query has no WHERE, so RefreshFromDB starts one when a filter applies.
		/// </summary>
		string m_reqSelect = "SELECT * from t_kanban ";

		#region open-close
		public F_Kanban()
		{
			// Must run first, since it creates DGV1 and bindingSource1 before they are bound.
			InitializeComponent();

			// remplace la DataSource de la DGV1 par bindingSource
			DGV1.DataSource = bindingSource1;
		}
		#endregion

		#region Recherche
		/// <summary>
		/// Recherche sur un numéro de tâche ou un nom de client
		/// </summary>
		void Search(int NumCombo, string Name)
		{
			// When the text is rejected, only a message is shown and the grid keeps its rows.
			if (!Tools.IsValidString(Name))
			{ MessageBox.Show("Merci de saisir un paramètre de recherche."); return; }

			// Doubling single quotes keeps a quote typed in the search box inside the SQL string
			// literal, so "l'eau" becomes "l''eau".
			string safeName = Name.Replace("'", "''");

			m_LastLoadRequest = "SELECT * from t_kanban WHERE ";
			// Indexes 0 to 4 match the ID, Client, Tâche, Statut and Développeur buttons and their
			// combo boxes.
			switch (NumCombo)
			{
				case 0:
					// The id search turns the text into an integer, so only a number is placed in
					// the query.
					m_LastLoadRequest += "id =" + Tools.ConvToInt(Name);
					break;
				case 1:
					// Example: Search(1, "l'eau") with Active checked ends as "SELECT * from
					// t_kanban WHERE Societe like '%l''eau%' AND  statut NOT like '5%'  ORDER BY
					// id DESC ".
					m_LastLoadRequest += "Societe like '%" + safeName + "%'";
					break;
				case 2:
					m_LastLoadRequest += "Tache like '%" + safeName + "%'";
					break;
				case 3:
					m_LastLoadRequest += "Statut like '%" + safeName + "%'";
					break;
				case 4:
					m_LastLoadRequest += "Developpeur like '%" + safeName + "%'";
					break;
			}

			RefreshFromDB(m_LastLoadRequest);
		}
		#endregion

		#region Création du Kanban
		/// <summary>
		/// Asks first and creates the table only on a yes answer. The grid is not reloaded
		/// afterwards.
		/// </summary>
		public void CreateKanban()
		{
			bool ret = Local.MyQuestion(this, "Voulez-vous créer la table t_kanban ?",false);
			if (ret) m_GP.CreateTableKanban();
		}
		#endregion

		private void F_Kanban_Load(object sender, EventArgs e)
		{
			CConfigTALTALIX.ChangeAppearance(this);

			DGV1.ReadOnly = true;

			// The stored choice restores the radio button. Any other value leaves none checked,
			// which shows all rows.
			string readString = Persistant2.Get("kabanradio.txt");
			switch (readString)
			{
				case "all":
					radioButtonAll.Checked = true;
					break;
				case "active":
					radioButtonActive.Checked = true;
					break;
				case "archives":
					radioButtonArchives.Checked = true;
					break;
			}
			// Loaded once the stored choice is restored, so its filter applies.
			RefreshFromDB(m_reqSelect);
		}

		#region Gestion de la BDD
		/// <summary>
		/// Refresh from DB les tâches en cours
		/// </summary>
		private void RefreshFromDB(string Cmd)
		{
			// Only the Active and Archives choices narrow the query; with All checked the command
			// is run as given.
			if (radioButtonArchives.Checked || radioButtonActive.Checked)
			{
				// The base query has no WHERE while a Search query already has one, so the filter
				// is joined with AND or starts its own WHERE clause.
				if (Cmd.Contains("WHERE")) Cmd += " AND "; else Cmd += " WHERE ";
				// A status whose text starts with '5' counts as archived; Active takes every other
				// status, including ones that don't start with a digit.
				if (radioButtonArchives.Checked) Cmd += " statut like '5%' ";
				if (radioButtonActive.Checked) Cmd += " statut NOT like '5%' ";
			}

			// ORDER BY goes on last so it follows any WHERE and filter clauses built above; newest
			// ids come first.
			Cmd += " ORDER BY id DESC ";

			DataTable dt = new DataTable();
			// A result of 0 means success, and any other value is handled below as an error code.
			int ret = m_GP.LoadTable1(Cmd, dt);

			// The table is bound even when loading fails, so the grid shows an empty list rather
			// than the previous rows.
			this.bindingSource1.DataSource = dt;
			// Bound again: under Mono the grid does not take the columns of a new data source
			// given to its BindingSource.
			DGV1.DataSource = null;
			DGV1.DataSource = bindingSource1;

			if (ret != 0)
			{
				m_GP.Error(ret);
				// After a failed load the user is offered to create the table. The grid stays
				// empty until the next reload.
				bool res = Local.MyQuestion(this, "Créer la table kanban ?",false);
				if (res)
				{
					m_GP.CreateTableKanban();
				}
			}
			else
			{
				// Colours are applied only after a successful load, once the rows exist.
				ColorDGV();
			}
			// Runs after every load, whether or not it succeeded.
			DGV1.LoadColWidthAndHeaderHeight();
		}

		/// <summary>
		/// Coloration de la DGV
		/// </summary>
		private void ColorDGV()
		{
			// coloration
			foreach (DataGridViewRow r in DGV1.Rows)
			{
				// Column 4 is coloured by the first character of its value: '1' yellow, '2'
				// orange, '3' red, '4' lime, anything else white. An empty value keeps its current
				// colour.
				string cell = r.Cells[4].Value.ToString(); // poids
				if (Tools.IsValidString(cell))
				{
					Color c = Color.White;
					switch (cell[0])
					{
						case '1':
							c = Color.Yellow;
							break;
						case '2':
							c = Color.Orange;
							break;
						case '3':
							c = Color.Red;
							break;
						case '4':
							c = Color.Lime;
							break;
					}
					r.Cells[4].Style.BackColor = c;
				}
			}
		}
		#endregion

		#region Clic Boutons
		private void buttonEdit_Click(object sender, EventArgs e)
		{
			// With no selected row, the handler does nothing.
			DataGridViewRow row = DGV.DGV_GetSelectedRow(DGV1);
			if (row == null) return;

			// EditCompany accepts this value either as a company name or as a numeric id.
			string Clt = row.Cells[2].Value.ToString(); // client

			EditCompany(Clt);
		}
		private void buttonUpdate_Click(object sender, EventArgs e)
		{
			DataGridViewRow row = DGV.DGV_GetSelectedRow(DGV1);
			if (row == null) return;

			//numtache, objet, clt, statut, poids, dev
			int id = (int)row.Cells[0].Value;
			string objet = row.Cells[1].Value.ToString();
			string client = row.Cells[2].Value.ToString();
			string statut = row.Cells[3].Value.ToString();
			string poids = row.Cells[4].Value.ToString();
			string dev = row.Cells[5].Value.ToString();

			// A client value shorter than 5 characters is taken as a company id and replaced by
			// the company name before editing. If no company matches, the raw value is kept.
			if (client.Length < 5)
			{
				m_GP.Open(null);
				CCompany c = m_GP.GetCompany(Tools.ConvToInt(client));
				if (c != null) client = c.Nom;
				m_GP.Close();
			}

			// The dialog is filled with the row's current values before it opens. buttonNewTask
			// opens the same dialog without calling GetData.
			var form = new F_KanbanModif();
			form.GetData(id, objet, client, statut, poids, dev);
			form.ShowDialog();

			// Reloads with the base query, so any active search is dropped; the radio filter still
			// applies.
			RefreshFromDB(m_reqSelect);
		}
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			DataGridViewRow row = DGV.DGV_GetSelectedRow(DGV1);
			if (row == null) return;
			// The unboxing cast requires column 0 to hold an Int32.
			int id = (int)row.Cells[0].Value;    // numtache
			string objet = row.Cells[2].Value.ToString(); // client

			bool res = Local.MyQuestion(this, "Voulez-vous supprimer la tâche ?" + objet,false);
			if (!res) return;
			int ret = m_GP.Open(null);
			m_GP.DeleteKanban(id);
			m_GP.Close();
			// The result of Open is reported only after the delete and close have run.
			m_GP.Error(ret);
			RefreshFromDB(m_reqSelect);
		}
		/// <summary>
		/// Clears the five search boxes, then reloads the unsearched list. The radio filter still
		/// applies.
		/// </summary>
		private void buttonRefresh_Click(object sender, EventArgs e)
		{
			// Efface les comboboxes de recherche
			foreach (Control c in this.Controls)
			{
				// Only controls placed directly on the form are visited. The combo boxes are
				// there, but the panel's buttons are not.
				ComboBox cb = c as ComboBox;
				if (cb != null) cb.Text = "";
			}

			RefreshFromDB(m_reqSelect);
		}
		private void buttonNewTask_Click(object sender, EventArgs e)
		{
			var form = new F_KanbanModif();
			form.ShowDialog();
			RefreshFromDB(m_reqSelect);
		}
		/// <summary>
		/// Double-clicking the header row gives RowIndex -1, which is ignored.
		/// </summary>
		private void DGV1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0) return;
			string Clt = DGV1.Rows[e.RowIndex].Cells[2].Value.ToString(); // client
			EditCompany(Clt);
		}
		private void buttonID_Click(object sender, EventArgs e)
		{
			Search(0, comboBoxID.Text);
		}
		private void buttonClient_Click(object sender, EventArgs e)
		{
			Search(1, comboBoxClient.Text);
		}
		private void buttonTache_Click(object sender, EventArgs e)
		{
			Search(2, comboBoxTache.Text);
		}
		private void buttonStatut_Click(object sender, EventArgs e)
		{
			Search(3, comboBoxStatut.Text);
		}
		private void buttonDev_Click(object sender, EventArgs e)
		{
			Search(4, comboBoxDev.Text);
		}
		private void comboBoxID_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter (13) runs the same search as the matching button.
			if (e.KeyChar == (char)13) Search(0,comboBoxID.Text);
		}
		private void comboBoxClient_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)13) Search(1,comboBoxClient.Text);
		}
		private void comboBoxTache_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)13) Search(2, comboBoxTache.Text);
		}
		private void comboBoxStatut_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)13) Search(3, comboBoxStatut.Text);
		}
		private void comboBoxDev_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)13) Search(4, comboBoxDev.Text);
		}
		#endregion

		#region Export du Kanban
		/// <summary>
		/// Rows are selected first, then counted. Because AllowUserToAddRows is false, no blank
		/// new-row line is counted, so an empty table gives 0.
		/// </summary>
		public void ExportKanbanToCSV()
		{
			// sélectionne toutes les lignes
			DGV1.SelectAll();

			if (DGV1.Rows.Count > 0)
			{
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = "CSV (*.csv)|*.csv";
				// Pre-fills the name box with the extension only, so the user types just the base
				// name.
				sfd.FileName = ".csv";
				// Cancelling the dialog leaves without exporting.
				if (sfd.ShowDialog() != DialogResult.OK) return;
				
				DGV.ExportCSV2(true, sfd.FileName, DGV1, false);
			}
			else
			{
				MessageBox.Show("Pas de données à exporter");
			}
		}
		private void buttonExport_Click_1(object sender, EventArgs e)
		{
			ExportKanbanToCSV();
		}
		#endregion

		#region Edition de société
		/// <summary>
		/// Both lookups share a single Open and Close, and the result of Open is reported after
		/// Close.
		/// </summary>
		public void EditCompany(string CompName)
		{
			int ret = m_GP.Open(null);
			CCompany c = m_GP.GetCompanyByName(CompName);
			// Lookup by name comes first, then falls back to reading the text as a numeric company
			// id.
			if (c==null) c = m_GP.GetCompany(Tools.ConvToInt(CompName));
			m_GP.Close();
			m_GP.Error(ret);

			// With no matching company, no contact form is opened.
			if (c == null) return;

			var f = new ELMERIA.FormContact();
			f.SetID(c.id);
			f.ShowDialog();
			// Runs after the contact dialog has closed.
			f.FormToCompany();
		}
		#endregion

		#region Quit
		/// <summary>
		/// Saving the radio choice happens in buttonQuit_Click. The form has no control box because
		/// ControlBox is false.
		/// </summary>
		private void F_Kanban_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// Writes one of the three strings that F_Kanban_Load reads back, under the same key.
		/// </summary>
		private void buttonQuit_Click(object sender, EventArgs e)
		{
			// Defaults to "all" when neither Active nor Archives is checked.
			string writeString = "all";
			if (radioButtonActive.Checked) writeString = "active";
			// The radio buttons share one container, so at most one of them is checked and only
			// one of these assignments can apply.
			if (radioButtonArchives.Checked) writeString = "archives";

			// Ecrire les options du radio bouton
			Persistant2.Set("kabanradio.txt", writeString);

			Close();
		}
		#endregion

		/// <summary>
		/// Colours are applied again after each sort.
		/// </summary>
		private void DGV1_Sorted(object sender, EventArgs e)
		{
			ColorDGV();
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns bindingSource1, which was created with it, so disposing it also
			// disposes the binding source.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// None of the three radio buttons has a CheckedChanged handler, so a new filter choice
		/// takes effect only at the next reload.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(F_Kanban));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.buttonEdit = new TelneRo.FendatraRButton();
			this.buttonDelete = new TelneRo.FendatraRButton();
			this.DGV1 = new TelneRo.FendatraDGV();
			this.buttonUpdate = new TelneRo.FendatraRButton();
			this.buttonRefresh = new TelneRo.FendatraRButton();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonQuit = new TelneRo.FendatraRButton();
			this.buttonExport = new TelneRo.FendatraRButton();
			this.buttonNewTask = new TelneRo.FendatraRButton();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.comboBoxID = new System.Windows.Forms.ComboBox();
			this.comboBoxClient = new System.Windows.Forms.ComboBox();
			this.comboBoxTache = new System.Windows.Forms.ComboBox();
			this.comboBoxStatut = new System.Windows.Forms.ComboBox();
			this.comboBoxDev = new System.Windows.Forms.ComboBox();
			this.buttonDev = new TelneRo.FendatraRButton();
			this.buttonStatut = new TelneRo.FendatraRButton();
			this.buttonTache = new TelneRo.FendatraRButton();
			this.buttonClient = new TelneRo.FendatraRButton();
			this.buttonID = new TelneRo.FendatraRButton();
			this.radioButtonAll = new System.Windows.Forms.RadioButton();
			this.radioButtonActive = new System.Windows.Forms.RadioButton();
			this.radioButtonArchives = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
			this.panelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonEdit
			// 
			this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
			this.buttonEdit.Location = new System.Drawing.Point(24, 171);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(140, 50);
			this.buttonEdit.TabIndex = 7;
			this.buttonEdit.Text = "Société";
			this.buttonEdit.UseVisualStyleBackColor = true;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
			this.buttonDelete.Location = new System.Drawing.Point(24, 285);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(140, 50);
			this.buttonDelete.TabIndex = 9;
			this.buttonDelete.Text = "Supprimer";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// DGV1
			// 
			this.DGV1.AllowUserToAddRows = false;
			this.DGV1.AllowUserToDeleteRows = false;
			this.DGV1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.DGV1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DGV1.Location = new System.Drawing.Point(14, 80);
			this.DGV1.Name = "DGV1";
			this.DGV1.ReadOnly = true;
			this.DGV1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.DGV1.Size = new System.Drawing.Size(866, 519);
			this.DGV1.TabIndex = 10;
			this.DGV1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV1_CellDoubleClick);
			this.DGV1.Sorted += new System.EventHandler(this.DGV1_Sorted);
			// 
			// buttonUpdate
			// 
			this.buttonUpdate.Image = ((System.Drawing.Image)(resources.GetObject("buttonUpdate.Image")));
			this.buttonUpdate.Location = new System.Drawing.Point(24, 57);
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.Size = new System.Drawing.Size(140, 50);
			this.buttonUpdate.TabIndex = 11;
			this.buttonUpdate.Text = "Modifier";
			this.buttonUpdate.UseVisualStyleBackColor = true;
			this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefresh.Image")));
			this.buttonRefresh.Location = new System.Drawing.Point(24, 0);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(140, 50);
			this.buttonRefresh.TabIndex = 12;
			this.buttonRefresh.Text = "Rafraichir";
			this.buttonRefresh.UseVisualStyleBackColor = true;
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonQuit);
			this.panelButtons.Controls.Add(this.buttonExport);
			this.panelButtons.Controls.Add(this.buttonNewTask);
			this.panelButtons.Controls.Add(this.buttonDelete);
			this.panelButtons.Controls.Add(this.buttonUpdate);
			this.panelButtons.Controls.Add(this.buttonEdit);
			this.panelButtons.Controls.Add(this.buttonRefresh);
			this.panelButtons.Location = new System.Drawing.Point(886, 80);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(173, 519);
			this.panelButtons.TabIndex = 13;
			// 
			// buttonQuit
			// 
			this.buttonQuit.Image = ((System.Drawing.Image)(resources.GetObject("buttonQuit.Image")));
			this.buttonQuit.Location = new System.Drawing.Point(24, 453);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new System.Drawing.Size(140, 50);
			this.buttonQuit.TabIndex = 84;
			this.buttonQuit.Text = "Quitter";
			this.buttonQuit.UseVisualStyleBackColor = true;
			this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
			// 
			// buttonExport
			// 
			this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
			this.buttonExport.Location = new System.Drawing.Point(24, 228);
			this.buttonExport.Name = "buttonExport";
			this.buttonExport.Size = new System.Drawing.Size(140, 50);
			this.buttonExport.TabIndex = 14;
			this.buttonExport.Text = "Export";
			this.buttonExport.UseVisualStyleBackColor = true;
			this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click_1);
			// 
			// buttonNewTask
			// 
			this.buttonNewTask.Image = ((System.Drawing.Image)(resources.GetObject("buttonNewTask.Image")));
			this.buttonNewTask.Location = new System.Drawing.Point(24, 114);
			this.buttonNewTask.Name = "buttonNewTask";
			this.buttonNewTask.Size = new System.Drawing.Size(140, 50);
			this.buttonNewTask.TabIndex = 13;
			this.buttonNewTask.Text = "Nouveau";
			this.buttonNewTask.UseVisualStyleBackColor = true;
			this.buttonNewTask.Click += new System.EventHandler(this.buttonNewTask_Click);
			// 
			// comboBoxID
			// 
			this.comboBoxID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxID.Location = new System.Drawing.Point(14, 49);
			this.comboBoxID.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxID.Name = "comboBoxID";
			this.comboBoxID.Size = new System.Drawing.Size(55, 24);
			this.comboBoxID.TabIndex = 75;
			this.comboBoxID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxID_KeyPress);
			// 
			// comboBoxClient
			// 
			this.comboBoxClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxClient.Location = new System.Drawing.Point(90, 49);
			this.comboBoxClient.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxClient.Name = "comboBoxClient";
			this.comboBoxClient.Size = new System.Drawing.Size(89, 24);
			this.comboBoxClient.TabIndex = 77;
			this.comboBoxClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxClient_KeyPress);
			// 
			// comboBoxTache
			// 
			this.comboBoxTache.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxTache.Location = new System.Drawing.Point(224, 49);
			this.comboBoxTache.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxTache.Name = "comboBoxTache";
			this.comboBoxTache.Size = new System.Drawing.Size(88, 24);
			this.comboBoxTache.TabIndex = 79;
			this.comboBoxTache.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxTache_KeyPress);
			// 
			// comboBoxStatut
			// 
			this.comboBoxStatut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxStatut.Location = new System.Drawing.Point(369, 49);
			this.comboBoxStatut.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxStatut.Name = "comboBoxStatut";
			this.comboBoxStatut.Size = new System.Drawing.Size(87, 24);
			this.comboBoxStatut.TabIndex = 81;
			this.comboBoxStatut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxStatut_KeyPress);
			// 
			// comboBoxDev
			// 
			this.comboBoxDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxDev.Location = new System.Drawing.Point(532, 49);
			this.comboBoxDev.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxDev.Name = "comboBoxDev";
			this.comboBoxDev.Size = new System.Drawing.Size(109, 24);
			this.comboBoxDev.TabIndex = 83;
			this.comboBoxDev.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxDev_KeyPress);
			// 
			// buttonDev
			// 
			this.buttonDev.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonDev.Location = new System.Drawing.Point(531, 13);
			this.buttonDev.Margin = new System.Windows.Forms.Padding(4);
			this.buttonDev.Name = "buttonDev";
			this.buttonDev.Size = new System.Drawing.Size(110, 31);
			this.buttonDev.TabIndex = 82;
			this.buttonDev.Text = "Developpeur";
			this.buttonDev.UseVisualStyleBackColor = true;
			this.buttonDev.Click += new System.EventHandler(this.buttonDev_Click);
			// 
			// buttonStatut
			// 
			this.buttonStatut.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonStatut.Location = new System.Drawing.Point(369, 13);
			this.buttonStatut.Margin = new System.Windows.Forms.Padding(4);
			this.buttonStatut.Name = "buttonStatut";
			this.buttonStatut.Size = new System.Drawing.Size(87, 31);
			this.buttonStatut.TabIndex = 80;
			this.buttonStatut.Text = "Statut";
			this.buttonStatut.UseVisualStyleBackColor = true;
			this.buttonStatut.Click += new System.EventHandler(this.buttonStatut_Click);
			// 
			// buttonTache
			// 
			this.buttonTache.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonTache.Location = new System.Drawing.Point(224, 13);
			this.buttonTache.Margin = new System.Windows.Forms.Padding(4);
			this.buttonTache.Name = "buttonTache";
			this.buttonTache.Size = new System.Drawing.Size(88, 31);
			this.buttonTache.TabIndex = 78;
			this.buttonTache.Text = "Tâche";
			this.buttonTache.UseVisualStyleBackColor = true;
			this.buttonTache.Click += new System.EventHandler(this.buttonTache_Click);
			// 
			// buttonClient
			// 
			this.buttonClient.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonClient.Location = new System.Drawing.Point(89, 13);
			this.buttonClient.Margin = new System.Windows.Forms.Padding(4);
			this.buttonClient.Name = "buttonClient";
			this.buttonClient.Size = new System.Drawing.Size(90, 31);
			this.buttonClient.TabIndex = 76;
			this.buttonClient.Text = "Client";
			this.buttonClient.UseVisualStyleBackColor = true;
			this.buttonClient.Click += new System.EventHandler(this.buttonClient_Click);
			// 
			// buttonID
			// 
			this.buttonID.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonID.Location = new System.Drawing.Point(13, 13);
			this.buttonID.Margin = new System.Windows.Forms.Padding(4);
			this.buttonID.Name = "buttonID";
			this.buttonID.Size = new System.Drawing.Size(56, 31);
			this.buttonID.TabIndex = 74;
			this.buttonID.Text = "ID";
			this.buttonID.UseVisualStyleBackColor = true;
			this.buttonID.Click += new System.EventHandler(this.buttonID_Click);
			// 
			// radioButtonAll
			// 
			this.radioButtonAll.AutoSize = true;
			this.radioButtonAll.Location = new System.Drawing.Point(705, 12);
			this.radioButtonAll.Name = "radioButtonAll";
			this.radioButtonAll.Size = new System.Drawing.Size(47, 17);
			this.radioButtonAll.TabIndex = 84;
			this.radioButtonAll.TabStop = true;
			this.radioButtonAll.Text = "Tout";
			this.radioButtonAll.UseVisualStyleBackColor = true;
			// 
			// radioButtonActive
			// 
			this.radioButtonActive.AutoSize = true;
			this.radioButtonActive.Location = new System.Drawing.Point(705, 35);
			this.radioButtonActive.Name = "radioButtonActive";
			this.radioButtonActive.Size = new System.Drawing.Size(46, 17);
			this.radioButtonActive.TabIndex = 85;
			this.radioButtonActive.TabStop = true;
			this.radioButtonActive.Text = "Actif";
			this.radioButtonActive.UseVisualStyleBackColor = true;
			// 
			// radioButtonArchives
			// 
			this.radioButtonArchives.AutoSize = true;
			this.radioButtonArchives.Location = new System.Drawing.Point(705, 58);
			this.radioButtonArchives.Name = "radioButtonArchives";
			this.radioButtonArchives.Size = new System.Drawing.Size(66, 17);
			this.radioButtonArchives.TabIndex = 86;
			this.radioButtonArchives.TabStop = true;
			this.radioButtonArchives.Text = "Archives";
			this.radioButtonArchives.UseVisualStyleBackColor = true;
			// 
			// F_Kanban
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1069, 599);
			this.ControlBox = false;
			this.Controls.Add(this.radioButtonArchives);
			this.Controls.Add(this.radioButtonActive);
			this.Controls.Add(this.radioButtonAll);
			this.Controls.Add(this.comboBoxDev);
			this.Controls.Add(this.buttonDev);
			this.Controls.Add(this.comboBoxStatut);
			this.Controls.Add(this.buttonStatut);
			this.Controls.Add(this.comboBoxTache);
			this.Controls.Add(this.buttonTache);
			this.Controls.Add(this.comboBoxClient);
			this.Controls.Add(this.buttonClient);
			this.Controls.Add(this.comboBoxID);
			this.Controls.Add(this.buttonID);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.DGV1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "F_Kanban";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Kanban";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.F_Kanban_FormClosing);
			this.Load += new System.EventHandler(this.F_Kanban_Load);
			((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
			this.panelButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
