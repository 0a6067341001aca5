/*
 * Edits one task (a CJob2) with its name, links, status, start and end times, notes and a grid of
 * products, and writes it back through a single LibGSM instance. A caller must call Set, and
 * optionally SetDates, before showing the form, because Load reads m_Mode and m_Job. Load fills
 * the combos, builds the grid columns, then copies the task into the controls under the m_Load
 * flag. Saving goes through SaveModif or SaveCreate, and both end in SaveJobsProd, which rewrites
 * the product rows from the grid. Choosing the finished status on an existing task can first take
 * stock out through Output, then saves and closes.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace IxroZa
{
    /// <summary>
    /// Form for one task. The task object, the mode and the grid are shared state read by nearly
    /// every handler below.
    /// </summary>
    public class F_Job2 : F_Mother
    {
        /// <summary>
        /// One LibGSM object serves the whole form. Each method opens and closes it around its own
        /// calls, and SaveJobsProd relies on the connection its caller has already opened.
        /// </summary>
        private LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Null in New mode when no template was given. Modif mode reads it without a null check,
        /// so Set must have supplied a task.
        /// </summary>
        private CJob2 m_Job = null;
        /// <summary>
        /// With the default None, LoadData fills nothing and buttonSave_Click saves nothing but
        /// still shows the saved message.
        /// </summary>
        private ActionGSM m_Mode = ActionGSM.None;
        private bool m_LoadingColWidth = false;

        /// <summary>
        /// True only while F_Job2_Load runs.
        /// </summary>
        private bool m_Load = false;
        /// <summary>
        /// The save methods set this to false on failure. Callers read it to decide whether to show
        /// the saved message and close the form.
        /// </summary>
        private bool m_Saved = false;

        /// <summary>
        /// Column keys shared by InitDGV, AddRowToDGV, SaveJobsProd and Output.
        /// </summary>
        private string COL_ID = "id";
        private string COL_ID_JOB = "id_job2";
        private string COL_REFERENCE = "reference";
        private string COL_DESIGNATION = "designation";
        private string COL_QTY = "quantite";
        private string COL_PUA = "pua";
        private string COL_INITIAL_QTY = "initial";
        private string COL_TYPE = "type";


        public F_Job2()
        {
            // Creates every control, so Set and SetDates can be called on the new form before it
            // is shown.
            InitializeComponent();
            // The default connection is set here, before Load opens it for the combos and the
            // product list.
            m_GSM.SetDefaultConnection();

            dateTimePickerDebutTime.CustomFormat = "H:m";
            dateTimePickerFinTime.CustomFormat = "H:m";
        }

        private void F_Job2_Load(object sender, EventArgs e)
        {
            // m_Load stays true until LoadData has filled every control, which silences
            // comboBoxStatus_SelectedIndexChanged.
            m_Load = true;

            CConfig.ChangeAppearance(this);

            if (!Local.IsFrench()) SetEnglishText();

            // RenameControl runs after SetEnglishText, so labels configured in the PAGE settings
            // take priority over the built-in English text.
            RenameControl();

            HideControl();

            // Combos are filled before LoadData sets their Text, so the text can match an existing
            // item.
            LoadCombos();

            // InitDGV must come before LoadData, since LoadJobProd adds rows addressed by the
            // column names created there.
            InitDGV();

            LoadData();

            m_Load = false;
        }

        /// <summary>
        /// Stores the task and mode that F_Job2_Load reads, so it must be called before the form is
        /// shown. In Modif mode job must not be null.
        /// </summary>
        public void Set(CJob2 job, ActionGSM mode)
        {
            m_Job = job;
            m_Mode = mode;

            // In New mode a given job acts as a template, and the passed object itself is changed.
            // ID 0 and an empty Done make it save as a fresh task.
            if (mode == ActionGSM.New && job != null)
            {
                m_Job.ID = 0;
                m_Job.Done = "";
            }
        }

        /// <summary>
        /// Sets only the two date pickers. In Modif mode LoadData overwrites them from the task
        /// when the form loads. In New mode they are kept, and the time pickers stay unchanged.
        /// </summary>
        public void SetDates(DateTime begin, DateTime end)
        {
            dateTimePickerDebutDate.Value = begin;
            dateTimePickerFinDate.Value = end;
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void LoadData()
        {
            // Any mode other than Modif or New leaves every control at its designer value.
            switch (m_Mode)
            {
                case ActionGSM.Modif:
                    this.Text = "Tâche n°" + m_Job.ID;
                    textBoxName.Text = m_Job.Nom;
                    comboBoxClient.Text = m_Job.Client;
                    comboBoxProject.Text = m_Job.Affaire;
                    comboBoxTechs.Text = m_Job.Tech;
                    comboBoxMachine.Text = m_Job.Machine;
                    comboBoxStatus.Text = m_Job.Statut;
                    // Both pickers of a pair get the full date and time. getDateDebut and
                    // getDateFin later read only the date part of one and the time part of the
                    // other.
                    dateTimePickerDebutDate.Value = m_Job.Debut;
                    dateTimePickerFinDate.Value = m_Job.Fin;
                    dateTimePickerDebutTime.Value = m_Job.Debut;
                    dateTimePickerFinTime.Value = m_Job.Fin;

                    textBoxToDo.Text = m_Job.Todo;
                    textBoxDone.Text = m_Job.Done;

                    LoadJobProd();

                    // il faut bloquer les modifs
                    if (comboBoxStatus.Text == CJob2.FINISHED)
                    {
                        DGV1.ReadOnly = true;
                        buttonAddProduct.Enabled = false;
                        comboBoxStatus.Enabled = false;
                    }
                    break;

                case ActionGSM.New:
                    // Without a template the form opens blank apart from the pending status.
                    if (m_Job != null)
                    {
                        textBoxName.Text = m_Job.Nom;
                        comboBoxClient.Text = m_Job.Client;
                        comboBoxProject.Text = m_Job.Affaire;
                        comboBoxTechs.Text = m_Job.Tech;
                        comboBoxMachine.Text = m_Job.Machine;

                        textBoxToDo.Text = m_Job.Todo;
                    }

                    // A task being created has no completed work yet, so Done stays empty and the
                    // status starts as pending.
                    textBoxDone.Enabled = false;
                    comboBoxStatus.Text = CJob2.PENDING;

                    break;
            }
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void LoadJobProd()
        {
            // Opens its own connection, because LoadData runs after LoadCombos has closed its
            // connection.
            m_GSM.Open();

            List<CJobProd> jobProds = m_GSM.GetAllJobProds(m_Job.ID);

            // The connection is closed before the early return, so it is not left open when
            // Tools.IsValidList rejects the list.
            if (!Tools.IsValidList<CJobProd>(jobProds))
            {
                m_GSM.Close();
                return;
            }

            foreach (CJobProd jobProd in jobProds)
            {
                // A stored product whose reference finds no product is not shown. Because
                // SaveJobsProd rewrites from the grid, such rows are not inserted again on save.
                CProduct prod = m_GSM.GetProductByReference(jobProd.reference);
                if (prod != null) AddRowToDGV(prod, jobProd);
            }

            m_GSM.Close();
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void AddRowToDGV(CProduct prod, CJobProd jobProd)
        {
            // Both objects are needed because the row mixes stored job data with the product's
            // current designation and PUA.
            if (prod == null) return;
            if (jobProd == null) return;

            // Rows.Add() returns the index of the new row. The designer sets AllowUserToAddRows to
            // false, so there is no empty placeholder row to skip.
            int nextIndex = DGV1.Rows.Add();
            DataGridViewRow row = DGV1.Rows[nextIndex];

            // The ID and id_job2 cells are display only. SaveJobsProd rebuilds rows without
            // reading them.
            row.Cells[COL_ID].Value = jobProd.ID;
            row.Cells[COL_ID_JOB].Value = jobProd.id_job2;
            row.Cells[COL_REFERENCE].Value = prod.Reference;

            row.Cells[COL_DESIGNATION].Value = prod.Designation;

            row.Cells[COL_QTY].Value = jobProd.quantite;
            row.Cells[COL_PUA].Value = prod.PUA;

            row.Cells[COL_INITIAL_QTY].Value = jobProd.initialQty;
            row.Cells[COL_TYPE].Value = jobProd.type;
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void InitDGV()
        {
            // The names given here are the keys used by every Cells[...] access. Renaming a COL_
            // constant changes the column it addresses.
            DGV1.Columns.Add(COL_ID, "ID");
            DGV1.Columns.Add(COL_ID_JOB, "id_job2");
            DGV1.Columns.Add(COL_REFERENCE, "reference");
            DGV1.Columns.Add(COL_DESIGNATION, "designation");
            DGV1.Columns.Add(COL_QTY, "quantite");
            DGV1.Columns.Add(COL_PUA, "PUA");
            DGV1.Columns.Add(COL_INITIAL_QTY, "initialQty");
            DGV1.Columns.Add(COL_TYPE, "type");

            // Runs after every column exists, so it sees the full set.
            DGV.NormalizeColumnsNames(DGV1);

            ProductGridTools.CustomizeDGV(DGV1, "PRODUITS", true);

            DGV1.LoadColWidthAndHeaderHeight();
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void HideControl()
        {
            // A hidden combo still carries the Text that LoadData set from the task. SaveModif
            // therefore writes back the existing value rather than clearing it.
            if (!CConfig.Client)
            {
                labelClient.Visible = false;
                comboBoxClient.Visible = false;
            }

            if (!CConfig.Affaire)
            {
                labelProject.Visible = false;
                comboBoxProject.Visible = false;
            }

            if (!CConfig.Techs)
            {
                labelTech.Visible = false;
                comboBoxTechs.Visible = false;
            }

            if (!CConfig.Machines)
            {
                labelMachine.Visible = false;
                comboBoxMachine.Visible = false;
            }
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void RenameControl()
        {
            // Each label is replaced only when a PAGE setting exists for it. Otherwise the
            // designer or English text stays.
            string data = CConfig.GetValue("CLIENTS", "PAGE");
            if (data != null) labelClient.Text = data;

            data = CConfig.GetValue("AFFAIRES", "PAGE");
            if (data != null) labelProject.Text = data;

            data = CConfig.GetValue("TECHS", "PAGE");
            if (data != null) labelTech.Text = data;

            data = CConfig.GetValue("PRODUITS", "PAGE");
            if (data != null) labelProduct.Text = data;

            data = CConfig.GetValue("MACHINES", "PAGE");
            if (data != null) labelMachine.Text = data;
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void SetEnglishText()
        {
            labelNom.Text = "Name";
            labelClient.Text = "Customer";
            labelProject.Text = "Project";
            labelTech.Text = "Tech";
            labelStatut.Text = "Status";
            labelStart.Text = "Start";
            labelEnd.Text = "End";
            labelToDo.Text = "Tasks to complete";
            labelDo.Text = "Completed tasks";
            labelProduct.Text = "Products";
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void LoadCombos()
        {
            // One connection is opened around all combo fills. The LoadCombo methods assume it is
            // already open.
            m_GSM.Open();

            // The status list needs no database query and is always filled, whatever the feature
            // flags are.
            LoadComboStatut();

            // Each combo is filled only when its feature is enabled. HideControl hides the same
            // controls under the same flags.
            if (CConfig.Techs) LoadComboTech();
            if (CConfig.Client) LoadComboClient();
            if (CConfig.Affaire) LoadComboProject();
            if (CConfig.Machines) LoadComboMachine();

            m_GSM.Close();
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void LoadComboStatut()
        {
            // Clearing first keeps the list from doubling if this runs again. The items come from
            // CJob2.CJob2Status, and the code compares Text against CJob2.FINISHED and
            // CJob2.PENDING.
            comboBoxStatus.Items.Clear();
            foreach (string statut in CJob2.CJob2Status) comboBoxStatus.Items.Add(statut);
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void LoadComboTech()
        {
            // DISTINCT and ORDER BY give one sorted entry per Societe value. The other combo
            // loaders follow the same pattern on their own tables.
            string sql = "SELECT DISTINCT(Societe) FROM t_techs ORDER BY Societe";
            m_GSM.FillComboBox2(this.comboBoxTechs, sql, true);
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void LoadComboClient()
        {
            string sql = "SELECT DISTINCT(Societe) FROM t_clients ORDER BY Societe";
            m_GSM.FillComboBox2(this.comboBoxClient, sql, true);
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void LoadComboProject()
        {
            string sql = "SELECT DISTINCT(Societe) FROM t_affaires ORDER BY Societe";
            m_GSM.FillComboBox2(this.comboBoxProject, sql, true);
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void LoadComboMachine()
        {
            string sql = "SELECT DISTINCT(Societe) FROM t_machines ORDER BY Societe";
            m_GSM.FillComboBox2(this.comboBoxMachine, sql, true);
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void ClientIndexChangedFadeur()
        {
            // Runs from a selection event outside LoadCombos, so it opens and closes its own
            // connection.
            string client = comboBoxClient.Text;
            // Quotes in the client name are doubled so the value stays inside the SQL string
            // literal. The project list is narrowed to projects whose Sigle equals the client.
            string sql = "SELECT DISTINCT(Societe) FROM t_affaires WHERE Sigle = '" + (client ?? "").Replace("'", "''") + "'";

            m_GSM.Open();
            // Refills comboBoxProject. The previous entries are not kept in the combo's list.
            m_GSM.FillComboBox2(this.comboBoxProject, sql, true);
            m_GSM.Close();
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void comboBoxClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The project list is filtered by client only for this OEM setting. Otherwise the full
            // list from LoadComboProject stays.
            if (CConfig.CUSTOM(CConfig.OEM.FADEUR)) ClientIndexChangedFadeur();
        }

        // ---------------------------------------------------------
        //
        //---------------------------------------------------------
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written. In Modif mode m_Job changes only in SaveModif, so the caller's
            // object is unchanged. In New mode Set has already reset its ID and Done.
            if (Local.MyQuestion(this, "Aucune données enregistrées, êtes-vous sûr ?",
                                       "No data saved, are you sure?")) this.Close();
        }

        // ---------------------------------------------------------
        //
        //---------------------------------------------------------
        private void buttonAddProduct_Click(object sender, EventArgs e)
        {
            F_ProductSimpleSelection fSel = new F_ProductSimpleSelection();

            // The dialog receives this form's LibGSM object rather than creating its own.
            fSel.Init(m_GSM);

            // Modal, so the code below runs only after the dialog closes.
            fSel.ShowDialog();

            // Closing the selection dialog counts as cancelling, and nothing is added.
            if (fSel.DialogResult == DialogResult.Cancel) { fSel.Dispose(); return; }

            CProduct prod = fSel.GetProd();
            // The quantity is used as returned, with no range check here.
            decimal qty = fSel.GetQuantity();
            fSel.Dispose();

            if (prod == null)
            {
                Local.MsgBox("Produit introuvable", "Product not found");
                return;
            }

            // creer un CJobprod
            CJobProd jobProd = new CJobProd();
            // ID 0 marks a row that is not yet stored. SaveJobsProd inserts every row afresh in
            // any case.
            jobProd.ID = 0;
            jobProd.reference = prod.Reference;
            jobProd.quantite = qty;
            jobProd.initialQty = qty;
            // A product added here counts as planned. Its initial quantity equals the chosen
            // quantity, so Output can later zero quantite while initialQty keeps the plan.
            jobProd.type = CJobProd.PLANNED;

            // Only an existing task has an ID to link to. Otherwise 0 is kept until SaveJobsProd
            // sets the real ID.
            switch (m_Mode)
            {
                default:
                    jobProd.id_job2 = 0;
                    break;

                case ActionGSM.Modif:
                    jobProd.id_job2 = m_Job.ID;
                    break;
            }

            // The row lives only in the grid until the task is saved.
            AddRowToDGV(prod, jobProd);
        }

        // ---------------------------------------------------------
        //
        //---------------------------------------------------------
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // m_Job is null only in New mode without a template.
            if (m_Job == null)
            {
                Local.MsgBox("Aucune tâche", "No Job");
                return;
            }

            if (!Local.MyQuestion(this, "Voulez-vous supprimer cette tâche ?",
                                        "Do you want to delete this task?")) return;

            // In New mode with a template, m_Job.ID was set to 0 by Set, so the delete is called
            // with ID 0.
            m_GSM.Open();
            // The job and all its product rows are deleted in one call. The error is reported
            // after the connection is closed.
            int err = m_GSM.DeleteJob2AndProds(m_Job.ID);
            m_GSM.Close();
            m_GSM.Error(err);

            // The form closes whether or not the delete succeeded.
            Close();
        }

        // ---------------------------------------------------------
        //
        //---------------------------------------------------------
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Only Modif and New save anything. Any other mode goes straight to the message and
            // closes the form.
            m_Saved = true;
            switch (m_Mode)
            {
                case ActionGSM.Modif:
                    SaveModif();
                    break;

                case ActionGSM.New:
                    SaveCreate();
                    break;
            }

            // On failure the error has already been shown, and the form stays open so the user can
            // correct it.
            if (!m_Saved) return;
            Local.MsgBox("Données enregistrées", "Data saved");
            Close();
        }

        /// <summary>
        /// Takes the day from the date picker and the time from the time picker. For example, a
        /// date picker on some day plus a time picker at 14:30:00 gives that day at 14:30:00.
        /// </summary>
        private DateTime getDateDebut()
        {
            DateTime date = new DateTime(dateTimePickerDebutDate.Value.Year, dateTimePickerDebutDate.Value.Month, dateTimePickerDebutDate.Value.Day,
                                         dateTimePickerDebutTime.Value.Hour, dateTimePickerDebutTime.Value.Minute, dateTimePickerDebutTime.Value.Second);

            return date;
        }

        /// <summary>
        /// Same combination as getDateDebut, using the end pickers.
        /// </summary>
        private DateTime getDateFin()
        {
            // For example, the end date picker on some day plus the time picker at 17:05:00 gives
            // that day at 17:05:00.
            DateTime date = new DateTime(dateTimePickerFinDate.Value.Year, dateTimePickerFinDate.Value.Month, dateTimePickerFinDate.Value.Day,  
                                         dateTimePickerFinTime.Value.Hour, dateTimePickerFinTime.Value.Minute, dateTimePickerFinTime.Value.Second);

            return date;
        }

        /// <summary>
        /// Updates the task passed to Set in place. Its fields are overwritten before the database
        /// call, so after a failed update the object already holds the form values.
        /// </summary>
        private void SaveModif()
        {
            m_Job.Nom = textBoxName.Text;
            m_Job.Client = comboBoxClient.Text;
            m_Job.Affaire = comboBoxProject.Text;
            m_Job.Statut = comboBoxStatus.Text;
            m_Job.Tech = comboBoxTechs.Text;
            m_Job.Machine = comboBoxMachine.Text;

            m_Job.Debut = getDateDebut();
            m_Job.Fin = getDateFin();

            m_Job.Todo = textBoxToDo.Text;
            m_Job.Done = textBoxDone.Text;

            // Reset here because comboBoxStatus_SelectedIndexChanged calls this method directly,
            // without going through buttonSave_Click.
            m_Saved = true;
            m_GSM.Open();

            int err = m_GSM.UpdateJob2(m_Job);

            // The product rows are rewritten only after the task update succeeds. The connection
            // stays open, and SaveJobsProd uses it.
            if (err != 0) { m_GSM.Error(); m_Saved = false; }
            else
            {
                SaveJobsProd(m_Job.ID);
            }

            m_GSM.Close();
        }

        private void SaveCreate()
        {
            // A new object is built, so the template passed to Set keeps its ID of 0 and m_Job is
            // not updated.
            CJob2 job = new CJob2();

            job.Nom = textBoxName.Text;
            job.Client = comboBoxClient.Text;
            job.Affaire = comboBoxProject.Text;
            job.Tech = comboBoxTechs.Text;
            job.Machine = comboBoxMachine.Text;
            job.Statut = comboBoxStatus.Text;

            job.Debut = getDateDebut();
            job.Fin = getDateFin();

            job.Todo = textBoxToDo.Text;
            job.Done = textBoxDone.Text;

            // A new task cannot be saved as finished. The check comes before the connection is
            // opened, so nothing is written.
            if (job.Statut == CJob2.FINISHED)
            {
                Local.MsgBox("Impossible d'affecter ce statut à une nouvelle tâche",
                             "Unable to assign this status to a new task");
                m_Saved = false;
                return;
            }

            // The connection opened here stays open for InsertJob2, GetMaxID and SaveJobsProd.
            m_GSM.Open();

            int err = m_GSM.InsertJob2(job);
            if (err != 0) { m_GSM.Error(); m_Saved = false; }
            else
            {
                // The new job's ID is read back as the highest ID in t_jobs2 right after the
                // insert, and the products are attached to that ID.
                int id = m_GSM.GetMaxID("t_jobs2");
                SaveJobsProd(id);
            }

            m_GSM.Close();
        }

        /// <summary>
        /// Expects an open connection from SaveModif or SaveCreate.
        /// </summary>
        private void SaveJobsProd(int idJob2)
        {
            // The grid is the full list of products for the job. Every stored row for idJob2 is
            // deleted and the grid rows are inserted again, so a row missing from the grid is gone
            // from the database after saving.
            int err = m_GSM.DeleteJobProdsFromJobId(idJob2);
            // If the delete fails, no rows are inserted and the grid stays as it is.
            if (err != 0)
            {
                m_GSM.Error(err);
                return;
            }

            // sauvegarde les produits
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                CJobProd jobProd = new CJobProd();

                // Every row is saved under idJob2 whatever its id_job2 cell holds. Rows added in
                // New mode with id 0 are attached to the new job this way.
                jobProd.id_job2 = idJob2;
                // The reference, quantities and type are the only values taken from the grid.
                // Designation and PUA are shown only for display.
                jobProd.reference = row.Cells[COL_REFERENCE].Value.ToString();
                jobProd.quantite = Tools.ConvToDecimal3(row.Cells[COL_QTY].Value);
                jobProd.initialQty = Tools.ConvToDecimal3(row.Cells[COL_INITIAL_QTY].Value);
                jobProd.type = Tools.ConvToString(row.Cells[COL_TYPE].Value);

                err = m_GSM.InsertJobProd(jobProd);

                // An insert error is reported for that row, and the loop goes on to the remaining
                // rows.
                if (err != 0) m_GSM.Error();
            }
        }

        // ---------------------------------------------------------
        //
        // ---------------------------------------------------------
        private void comboBoxStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // LoadData sets comboBoxStatus.Text while the form loads, which can raise this event.
            // Without the m_Load guard, opening a task that is already finished would start the
            // completion dialogs.
            if (m_Load) return;

            // Reads the combo text, so a status typed in by hand is handled the same way as one
            // picked from the list.
            string statut = comboBoxStatus.Text;

            // Only the change to finished triggers anything. Other statuses are saved when the
            // Save button is used.
            if (statut == CJob2.FINISHED)
            {
                // The text is cleared so a task being created is never left showing the finished
                // status.
                if (m_Mode == ActionGSM.New)
                {
                    comboBoxStatus.Text = "";
                    Local.MsgBox("Impossible de solder une tâche qui est en cours de création",
                                 "Unable to complete a task that is currently being created");
                    return;
                }

                // If the user refuses here, the status combo still shows finished but nothing is
                // saved until Save is used.
                if (!Local.MyQuestion(this, "Voulez-vous solder cette tâche ?",
                                            "Do you want to complete this task?")) return;

                if (Local.MyQuestion(this, "Voulez-vous effectuer les sorties de stocks ?",
                                           "Do you want to make the output movement?"))
                {
                    // Output runs before SaveModif because it sets each moved row's quantity to 0
                    // in the grid. SaveModif then writes those zeros through SaveJobsProd, while
                    // initialQty keeps the planned amount.
                    int err = Output();
                    // The message appears once, after all rows, and not for each row that failed.
                    if (err != 0) m_GSM.Error();
                    else Local.MsgBox("Sortie effectuées", "Output done");

                    // The task is saved and the form closed even when an output failed. Rows that
                    // did move are already at 0 in the grid.
                    SaveModif();
                    if (!m_Saved) return;
                    Local.MsgBox("Données enregistrées", "Data saved");
                    this.Close();
                }
                else
                {
                    // Completing the task without stock movement still writes the finished status
                    // and the grid as it stands.
                    SaveModif();
                    if (!m_Saved) return;
                    Local.MsgBox("Données enregistrées", "Data saved");
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Takes stock out for each grid row and returns 0 only if every row succeeded. err keeps
        /// the last failure code: for example, a row failing with code 5 and a later missing
        /// product give 1.
        /// </summary>
        private int Output()
        {
            int err = 0;
            // Opens and closes its own connection before SaveModif opens the next one.
            m_GSM.Open();

            foreach (DataGridViewRow row in DGV1.Rows)
            {
                // Every row is moved, including rows whose quantity is already 0.
                string reference = row.Cells[COL_REFERENCE].Value.ToString();
                decimal qty = Tools.ConvToDecimal3(row.Cells[COL_QTY].Value);

                // The product is fetched again from its reference rather than taken from the grid.
                CProduct prod = m_GSM.GetProductByReference(reference);
                if (prod != null)
                {
                    // Client and project are copied onto the product only when those features are
                    // enabled, matching the fields shown by HideControl.
                    if (CConfig.Client) prod.Client = comboBoxClient.Text;
                    if (CConfig.Affaire) prod.Project = comboBoxProject.Text;

                    // The quantity is negated so the operation takes stock out. For example, a row
                    // of 3 becomes an operation of -3.
                    int opErr = m_GSM.Operation(prod, -qty, comboBoxProject.Text);
                    if (opErr == 0)
                    {
                        // Setting the row to 0 after a successful move records that nothing is
                        // left to take out for that row.
                        row.Cells[COL_QTY].Value = 0;
                    }
                    else err = opErr;
                }
                else
                {
                    // A missing product gives error code 1 and its own message. The remaining rows
                    // are still processed.
                    err = 1;
                    Local.MsgBox("Produit introuvable", "Product not found");
                }
            }

            m_GSM.Close();

            return err;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the form's child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and sizes the controls and wires their events, including Load to
        /// F_Job2_Load and the status combo to comboBoxStatus_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelNom = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.comboBoxClient = new System.Windows.Forms.ComboBox();
            this.labelClient = new System.Windows.Forms.Label();
            this.labelStatut = new System.Windows.Forms.Label();
            this.comboBoxStatus = new System.Windows.Forms.ComboBox();
            this.comboBoxProject = new System.Windows.Forms.ComboBox();
            this.labelProject = new System.Windows.Forms.Label();
            this.dateTimePickerDebutTime = new System.Windows.Forms.DateTimePicker();
            this.labelStart = new System.Windows.Forms.Label();
            this.dateTimePickerDebutDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFinTime = new System.Windows.Forms.DateTimePicker();
            this.labelEnd = new System.Windows.Forms.Label();
            this.dateTimePickerFinDate = new System.Windows.Forms.DateTimePicker();
            this.comboBoxTechs = new System.Windows.Forms.ComboBox();
            this.labelTech = new System.Windows.Forms.Label();
            this.textBoxToDo = new System.Windows.Forms.TextBox();
            this.labelToDo = new System.Windows.Forms.Label();
            this.textBoxDone = new System.Windows.Forms.TextBox();
            this.labelDo = new System.Windows.Forms.Label();
            this.labelProduct = new System.Windows.Forms.Label();
            this.DGV1 = new TelneRo.FendatraDGV();
            this.buttonDelete = new TelneRo.FendatraRButton();
            this.buttonCancel = new TelneRo.FendatraRButton();
            this.buttonSave = new TelneRo.FendatraRButton();
            this.buttonAddProduct = new TelneRo.FendatraRButton();
            this.comboBoxMachine = new System.Windows.Forms.ComboBox();
            this.labelMachine = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelNom
            // 
            this.labelNom.AutoSize = true;
            this.labelNom.Location = new System.Drawing.Point(10, 14);
            this.labelNom.Name = "labelNom";
            this.labelNom.Size = new System.Drawing.Size(41, 19);
            this.labelNom.TabIndex = 84;
            this.labelNom.Text = "Nom";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(98, 13);
            this.textBoxName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(394, 24);
            this.textBoxName.TabIndex = 83;
            // 
            // comboBoxClient
            // 
            this.comboBoxClient.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxClient.FormattingEnabled = true;
            this.comboBoxClient.Location = new System.Drawing.Point(432, 49);
            this.comboBoxClient.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxClient.Name = "comboBoxClient";
            this.comboBoxClient.Size = new System.Drawing.Size(200, 25);
            this.comboBoxClient.TabIndex = 98;
            this.comboBoxClient.SelectedIndexChanged += new System.EventHandler(this.comboBoxClient_SelectedIndexChanged);
            // 
            // labelClient
            // 
            this.labelClient.AutoSize = true;
            this.labelClient.Location = new System.Drawing.Point(345, 51);
            this.labelClient.Name = "labelClient";
            this.labelClient.Size = new System.Drawing.Size(49, 19);
            this.labelClient.TabIndex = 97;
            this.labelClient.Text = "Client";
            // 
            // labelStatut
            // 
            this.labelStatut.AutoSize = true;
            this.labelStatut.Location = new System.Drawing.Point(648, 16);
            this.labelStatut.Name = "labelStatut";
            this.labelStatut.Size = new System.Drawing.Size(50, 19);
            this.labelStatut.TabIndex = 96;
            this.labelStatut.Text = "Statut";
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxStatus.FormattingEnabled = true;
            this.comboBoxStatus.Location = new System.Drawing.Point(735, 14);
            this.comboBoxStatus.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new System.Drawing.Size(200, 25);
            this.comboBoxStatus.TabIndex = 95;
            this.comboBoxStatus.SelectedIndexChanged += new System.EventHandler(this.comboBoxStatus_SelectedIndexChanged);
            // 
            // comboBoxProject
            // 
            this.comboBoxProject.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxProject.FormattingEnabled = true;
            this.comboBoxProject.Location = new System.Drawing.Point(432, 77);
            this.comboBoxProject.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxProject.Name = "comboBoxProject";
            this.comboBoxProject.Size = new System.Drawing.Size(200, 25);
            this.comboBoxProject.TabIndex = 100;
            // 
            // labelProject
            // 
            this.labelProject.AutoSize = true;
            this.labelProject.Location = new System.Drawing.Point(345, 79);
            this.labelProject.Name = "labelProject";
            this.labelProject.Size = new System.Drawing.Size(52, 19);
            this.labelProject.TabIndex = 99;
            this.labelProject.Text = "Affaire";
            // 
            // dateTimePickerDebutTime
            // 
            this.dateTimePickerDebutTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerDebutTime.Location = new System.Drawing.Point(846, 45);
            this.dateTimePickerDebutTime.Margin = new System.Windows.Forms.Padding(2);
            this.dateTimePickerDebutTime.Name = "dateTimePickerDebutTime";
            this.dateTimePickerDebutTime.ShowUpDown = true;
            this.dateTimePickerDebutTime.Size = new System.Drawing.Size(87, 24);
            this.dateTimePickerDebutTime.TabIndex = 105;
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(679, 48);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(52, 19);
            this.labelStart.TabIndex = 104;
            this.labelStart.Text = "Début";
            // 
            // dateTimePickerDebutDate
            // 
            this.dateTimePickerDebutDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDebutDate.Location = new System.Drawing.Point(735, 45);
            this.dateTimePickerDebutDate.Margin = new System.Windows.Forms.Padding(2);
            this.dateTimePickerDebutDate.Name = "dateTimePickerDebutDate";
            this.dateTimePickerDebutDate.Size = new System.Drawing.Size(106, 24);
            this.dateTimePickerDebutDate.TabIndex = 103;
            // 
            // dateTimePickerFinTime
            // 
            this.dateTimePickerFinTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerFinTime.Location = new System.Drawing.Point(846, 73);
            this.dateTimePickerFinTime.Margin = new System.Windows.Forms.Padding(2);
            this.dateTimePickerFinTime.Name = "dateTimePickerFinTime";
            this.dateTimePickerFinTime.ShowUpDown = true;
            this.dateTimePickerFinTime.Size = new System.Drawing.Size(87, 24);
            this.dateTimePickerFinTime.TabIndex = 108;
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new System.Drawing.Point(679, 75);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(28, 19);
            this.labelEnd.TabIndex = 107;
            this.labelEnd.Text = "Fin";
            // 
            // dateTimePickerFinDate
            // 
            this.dateTimePickerFinDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFinDate.Location = new System.Drawing.Point(735, 73);
            this.dateTimePickerFinDate.Margin = new System.Windows.Forms.Padding(2);
            this.dateTimePickerFinDate.Name = "dateTimePickerFinDate";
            this.dateTimePickerFinDate.Size = new System.Drawing.Size(106, 24);
            this.dateTimePickerFinDate.TabIndex = 106;
            // 
            // comboBoxTechs
            // 
            this.comboBoxTechs.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxTechs.FormattingEnabled = true;
            this.comboBoxTechs.Location = new System.Drawing.Point(98, 49);
            this.comboBoxTechs.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxTechs.Name = "comboBoxTechs";
            this.comboBoxTechs.Size = new System.Drawing.Size(200, 25);
            this.comboBoxTechs.TabIndex = 110;
            // 
            // labelTech
            // 
            this.labelTech.AutoSize = true;
            this.labelTech.Location = new System.Drawing.Point(10, 51);
            this.labelTech.Name = "labelTech";
            this.labelTech.Size = new System.Drawing.Size(41, 19);
            this.labelTech.TabIndex = 109;
            this.labelTech.Text = "Tech";
            // 
            // textBoxToDo
            // 
            this.textBoxToDo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxToDo.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxToDo.Location = new System.Drawing.Point(98, 116);
            this.textBoxToDo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxToDo.Multiline = true;
            this.textBoxToDo.Name = "textBoxToDo";
            this.textBoxToDo.Size = new System.Drawing.Size(835, 132);
            this.textBoxToDo.TabIndex = 111;
            // 
            // labelToDo
            // 
            this.labelToDo.AutoSize = true;
            this.labelToDo.Location = new System.Drawing.Point(14, 116);
            this.labelToDo.Name = "labelToDo";
            this.labelToDo.Size = new System.Drawing.Size(52, 19);
            this.labelToDo.TabIndex = 112;
            this.labelToDo.Text = "A faire";
            // 
            // textBoxDone
            // 
            this.textBoxDone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDone.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxDone.Location = new System.Drawing.Point(98, 261);
            this.textBoxDone.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxDone.Multiline = true;
            this.textBoxDone.Name = "textBoxDone";
            this.textBoxDone.Size = new System.Drawing.Size(835, 134);
            this.textBoxDone.TabIndex = 113;
            // 
            // labelDo
            // 
            this.labelDo.AutoSize = true;
            this.labelDo.Location = new System.Drawing.Point(14, 261);
            this.labelDo.Name = "labelDo";
            this.labelDo.Size = new System.Drawing.Size(57, 19);
            this.labelDo.TabIndex = 114;
            this.labelDo.Text = "Réalisé";
            // 
            // labelProduct
            // 
            this.labelProduct.AutoSize = true;
            this.labelProduct.Location = new System.Drawing.Point(14, 409);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(62, 19);
            this.labelProduct.TabIndex = 115;
            this.labelProduct.Text = "Produits";
            // 
            // DGV1
            // 
            this.DGV1.AllowUserToAddRows = false;
            this.DGV1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.Location = new System.Drawing.Point(98, 409);
            this.DGV1.Margin = new System.Windows.Forms.Padding(2);
            this.DGV1.Name = "DGV1";
            this.DGV1.RowHeadersWidth = 51;
            this.DGV1.RowTemplate.Height = 24;
            this.DGV1.Size = new System.Drawing.Size(737, 159);
            this.DGV1.TabIndex = 116;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDelete.BorderRadius = 7;
            this.buttonDelete.Location = new System.Drawing.Point(842, 459);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(90, 42);
            this.buttonDelete.TabIndex = 117;
            this.buttonDelete.Text = "Supprimer";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BorderRadius = 7;
            this.buttonCancel.Location = new System.Drawing.Point(950, 476);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(110, 42);
            this.buttonCancel.TabIndex = 118;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.BorderRadius = 7;
            this.buttonSave.Location = new System.Drawing.Point(948, 526);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(115, 42);
            this.buttonSave.TabIndex = 119;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonAddProduct
            // 
            this.buttonAddProduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddProduct.BorderRadius = 7;
            this.buttonAddProduct.Location = new System.Drawing.Point(843, 409);
            this.buttonAddProduct.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAddProduct.Name = "buttonAddProduct";
            this.buttonAddProduct.Size = new System.Drawing.Size(90, 42);
            this.buttonAddProduct.TabIndex = 120;
            this.buttonAddProduct.Text = "Ajouter";
            this.buttonAddProduct.UseVisualStyleBackColor = true;
            this.buttonAddProduct.Click += new System.EventHandler(this.buttonAddProduct_Click);
            // 
            // comboBoxMachine
            // 
            this.comboBoxMachine.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxMachine.FormattingEnabled = true;
            this.comboBoxMachine.Location = new System.Drawing.Point(98, 77);
            this.comboBoxMachine.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxMachine.Name = "comboBoxMachine";
            this.comboBoxMachine.Size = new System.Drawing.Size(200, 25);
            this.comboBoxMachine.TabIndex = 122;
            // 
            // labelMachine
            // 
            this.labelMachine.AutoSize = true;
            this.labelMachine.Location = new System.Drawing.Point(10, 79);
            this.labelMachine.Name = "labelMachine";
            this.labelMachine.Size = new System.Drawing.Size(71, 19);
            this.labelMachine.TabIndex = 121;
            this.labelMachine.Text = "Machine";
            // 
            // F_Job2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1066, 601);
            this.ControlBox = true;
            this.Controls.Add(this.comboBoxMachine);
            this.Controls.Add(this.labelMachine);
            this.Controls.Add(this.buttonAddProduct);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.DGV1);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.textBoxDone);
            this.Controls.Add(this.labelDo);
            this.Controls.Add(this.textBoxToDo);
            this.Controls.Add(this.labelToDo);
            this.Controls.Add(this.comboBoxTechs);
            this.Controls.Add(this.labelTech);
            this.Controls.Add(this.dateTimePickerFinTime);
            this.Controls.Add(this.labelEnd);
            this.Controls.Add(this.dateTimePickerFinDate);
            this.Controls.Add(this.dateTimePickerDebutTime);
            this.Controls.Add(this.labelStart);
            this.Controls.Add(this.dateTimePickerDebutDate);
            this.Controls.Add(this.comboBoxProject);
            this.Controls.Add(this.labelProject);
            this.Controls.Add(this.comboBoxClient);
            this.Controls.Add(this.labelClient);
            this.Controls.Add(this.labelStatut);
            this.Controls.Add(this.comboBoxStatus);
            this.Controls.Add(this.labelNom);
            this.Controls.Add(this.textBoxName);
            this.MinimumSize = new System.Drawing.Size(827, 589);
            this.Name = "F_Job2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Job";
            this.Load += new System.EventHandler(this.F_Job2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelNom;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.ComboBox comboBoxClient;
        private System.Windows.Forms.Label labelClient;
        private System.Windows.Forms.Label labelStatut;
        /// <summary>
        /// Its text decides whether the form locks on load and whether the completion flow starts.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxStatus;
        private System.Windows.Forms.ComboBox comboBoxProject;
        private System.Windows.Forms.Label labelProject;
        private System.Windows.Forms.DateTimePicker dateTimePickerDebutTime;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.DateTimePicker dateTimePickerDebutDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerFinTime;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.DateTimePicker dateTimePickerFinDate;
        private System.Windows.Forms.ComboBox comboBoxTechs;
        private System.Windows.Forms.Label labelTech;
        private System.Windows.Forms.TextBox textBoxToDo;
        private System.Windows.Forms.Label labelToDo;
        /// <summary>
        /// Disabled in New mode, so a new task is saved with whatever Done text the control already
        /// holds.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxDone;
        private System.Windows.Forms.Label labelDo;
        private System.Windows.Forms.Label labelProduct;
        /// <summary>
        /// The designer sets no columns. InitDGV adds them at run time, and the grid then holds the
        /// task's product list.
        /// </summary>
        private TelneRo.FendatraDGV DGV1;
        private TelneRo.FendatraRButton buttonDelete;
        private TelneRo.FendatraRButton buttonCancel;
        private TelneRo.FendatraRButton buttonSave;
        private TelneRo.FendatraRButton buttonAddProduct;
        private System.Windows.Forms.ComboBox comboBoxMachine;
        private System.Windows.Forms.Label labelMachine;
    }
}
