/*
 * Lets the logged-in technician start and stop a job on a machine. On load, the form relabels
 * controls from configuration, then looks for in-progress jobs assigned to the login user; if it
 * finds one, it switches to Stop mode with the job and machine locked. Start looks the job up by
 * name, marks it "En cours" with the current time and inserts it. Stop marks it "FAIT" with an end
 * time and updates it. Each handler opens and closes m_GSM around its own work, and m_Job is
 * shared state that several handlers replace.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TelneRo;

namespace IxroZa
{
    public class F_JobJALDERIO : F_Mother
    {
        private Button buttonStart;
        private ComboBox comboBoxJobs;
        private Label labelCombo1;
        private Label labelCombo2;
        private ComboBox comboBoxMachine;
        private DateTimePicker dateTimePicker1Day;
        private Label labelDate1;
        private ComboBox comboBoxTech;
        private Label labelCombo3;
        private DateTimePicker dateTimePicker1Time;
        private Button buttonStop;

        LibGSM m_GSM = new LibGSM();

        public string       m_Table  = "t_jobs";
        private string[]    m_CustomLabels = null;
        public CContactGSM  m_Job = new CContactGSM(); // null si cancel;

        /// <summary>
        /// Because this field is static, the "JOBS" value set in ContactForm_Load persists for
        /// every later instance and for any other RenameControl call.
        /// </summary>
        private static string m_Section = "FOURNISEURS";

        // Constructor
        public F_JobJALDERIO()
        {
            InitializeComponent();

            m_GSM.SetDefaultConnection();

            dateTimePicker1Time.CustomFormat = "H:m";
        }

        public void SetLabels(string[] Labels)
        {
            m_CustomLabels = Labels;
        }


        /// <summary>
        /// Copies a job into the controls, with its timestamp split into a date picker and a time
        /// picker. A null job leaves the controls unchanged.
        /// </summary>
        public void Set(CContactGSM Job, int Mode)
        {
            m_Job = Job;

            if (Job != null)
            {
                comboBoxJobs.Text = Job.Societe;
                comboBoxMachine.Text = Job.Web;
                comboBoxTech.Text = Job.Adresse;
                dateTimePicker1Day.Value = Job.Date1.Date;
                dateTimePicker1Time.Value = Job.Date1;
            }
            else
            {
                MakeTitle();
            }
        }





        /// <summary>
        /// The question is asked in the interface language. On a yes, the row with m_Job.Id is
        /// deleted from m_Table. The form closes whatever the answer.
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            int Err;

            Err = m_GSM.Open(null);

            bool rep = false;

            if (!Local.French())
                rep = Local.MyQuestion(this, "Do you really want to delete this job ?", false);
            else
                rep = Local.MyQuestion(this, "Etes-vous sûr de vouloir supprimer ce job ?", false);

            if (rep)
                m_GSM.Delete(m_Table, (uint)m_Job.Id);

            m_GSM.Close();

            Close();
        }

        /// <summary>
        /// Returns 0 on success and 1 if any step throws. The start time combines the day picker's
        /// date with the time picker's time of day, for example the chosen day at 14:30. Both dates
        /// are then normalised with CPeriod, to the day or to the hour depending on the configured
        /// period.
        /// </summary>
        private int FormToData()
        {
            int Err = 1;

            if (m_Job == null)
                m_Job = new CContactGSM();

            try
            {
                m_Job.Sigle = comboBoxJobs.Text;
                m_Job.Web = comboBoxMachine.Text;
                m_Job.Adresse = comboBoxTech.Text;
                m_Job.Date1 = dateTimePicker1Day.Value.Date + dateTimePicker1Time.Value.TimeOfDay;

                if (CPeriod.IsDay())
                {
                    m_Job.Date1 = CPeriod.GetDay(m_Job.Date1);
                    m_Job.Date2 = CPeriod.GetDay(m_Job.Date2);
                }
                else
                {
                    m_Job.Date1 = CPeriod.RoundToHour(m_Job.Date1);
                    m_Job.Date2 = CPeriod.RoundToHour(m_Job.Date2);
                }

                Err = 0;
            }

            catch
            {}

            return Err;
        }

        // Also used for saving new Job !!!
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            // The FormToData result and the Open result are summed, so a failure in either one
            // shows an error and aborts. Only the success code of FormToData is used, because
            // m_Job is replaced just below.
            int Err = FormToData();

            Err += m_GSM.Open(null);
            m_GSM.Error(Err);
            if (Err != 0)
            {
                m_GSM.Close();
                return;
            }

            // get job category
            m_Job = m_GSM.GetJobByName(comboBoxJobs.Text);
            m_Job.Societe = comboBoxJobs.Text;
            m_Job.Sigle = "En cours";
            // The start time is the current clock, not the pickers. The form closes only when the
            // insert returns 0.
            m_Job.Date1 = DateTime.Now;
            m_Job.Adresse = comboBoxTech.Text;
            m_Job.Web = comboBoxMachine.Text;

            // insert job
            Err = m_GSM.InsertJob(m_Job);

            m_GSM.Close();
            m_GSM.Error(Err);

            if (Err == 0)
                Close();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            m_GSM.Close();

            m_Job = null;

            Close();
        }


        /// <summary>
        /// Reads the label text from the configuration section in m_Section under Field, keeping
        /// the current text as the default. The value "NUL" or "NULL" hides both the label and its
        /// control.
        /// </summary>
        static private void RenameControl(string Field, Control label, Control textBox)
        {
            label.Text = CConfig.GetValue(m_Section, Field, label.Text);
            if (label.Text == "NUL" || label.Text == "NULL")
            {
                label.Visible = false;
                textBox.Visible = false;
            }
        }

        private void ColorButton(CContactGSM job)
        {
            Color T = FendatraDesign.ColorFromString(job.Fax);
        }

        private void ContactForm_Load(object sender, EventArgs e)
        {
            int Err = 0;

            // This must be set before the RenameControl calls, because they read m_Section.
            m_Section = "JOBS";

            // rename control labels
            RenameControl("COL_STATUT", labelCombo1, comboBoxJobs);
            RenameControl("COL_MACHINE", labelCombo2, comboBoxMachine);
            RenameControl("COL_TECH", labelCombo3, comboBoxTech);

            // fill comboboxes

            m_GSM.Open(null);

            // Every in-progress job is loaded in turn, and each one assigned to the login user
            // overwrites the controls, so the last match wins. m_Job ends up holding the last job
            // fetched, even when that job did not match.
            var over = m_GSM.GetMyIntList("SELECT id FROM t_jobs WHERE statut = 'En cours'");

            if (over != null)
            {
                foreach (int i in over)
                {
                    m_Job = m_GSM.GetJob(i);

                    if (m_Job.Adresse == CConfig.LoginUser)
                    {
                        buttonStart.Visible = false;
                        buttonStop.Visible = true;

                        comboBoxJobs.Enabled = false;
                        comboBoxMachine.Enabled = false;

                        comboBoxJobs.Text = m_Job.Societe;
                        comboBoxMachine.Text = m_Job.Web;
                        dateTimePicker1Day.Value = m_Job.Date1;
                        dateTimePicker1Time.Value = m_Job.Date1;
                    }

                }
            }

            // The fill results are summed, so any failure produces the single message below.
            Err += m_GSM.FillComboBox4A(comboBoxJobs, "SELECT DISTINCT Nom from t_jobs WHERE statut = 'A FAIRE' ORDER BY Nom", 1);
            Err += m_GSM.FillComboBox4A(comboBoxMachine, "SELECT DISTINCT societe from t_machines ORDER BY societe", 1);
            Err += m_GSM.FillComboBox4A(comboBoxTech, "SELECT DISTINCT societe from t_techs ORDER BY societe", 1);

            // The technician is preset to the login user and locked, so starts and stops are
            // recorded for that user.
            comboBoxTech.SelectedItem = CConfig.LoginUser;
            comboBoxTech.Enabled = false;

            m_GSM.Close();

            // error message
            if (Err != 0)
                MessageBox.Show("Cannot fill country list");

            // The machine field is hidden entirely when machines are disabled in the
            // configuration.
            if (CConfig.Machines == false)
            {
                comboBoxMachine.Visible = false;
                labelCombo2.Visible = false;
            }

            CConfig.ChangeAppearance(this);
        }

        /// <summary>
        /// Builds a line of the form "-- date -- time -- machine name" using the current culture's
        /// short formats, followed by dashes and two line breaks.
        /// </summary>
        public static string GetHeader()
        {
            DateTime dt;
            string Str;

            dt = DateTime.Now;
            Str = "-- " + dt.ToShortDateString() + " -- " + dt.ToShortTimeString() +
            " -- " + Environment.MachineName;

            Str += "  -------------------------------------------------\r\n\r\n";

            return Str;
        }

        private void MakeTitle()
        {
            string Str = GetHeader();
        }

        private void buttonModif_Click(object sender, System.EventArgs e)
        {
            MakeTitle();
        }


        /// <summary>
        /// Stores the chosen colour's name in the job's Fax field. A cancelled dialog changes
        /// nothing.
        /// </summary>
        private void buttonColor_Click(object sender, System.EventArgs e)
        {
            ColorDialog colorDialog1 = new ColorDialog();

            DialogResult Result = colorDialog1.ShowDialog();

            if (Result != DialogResult.OK)
                return;

            m_Job.Fax = colorDialog1.Color.Name;

            ColorButton(m_Job);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            // This uses the same error handling as start. The job is looked up by name, marked
            // "FAIT" with the current time as its end, and updated. The form closes only when the
            // update returns 0.
            int Err = FormToData();

            Err += m_GSM.Open(null);
            m_GSM.Error(Err);
            if (Err != 0)
            {
                m_GSM.Close();
                return;
            }

            // get job category
            m_Job = m_GSM.GetJobByName(comboBoxJobs.Text);
            m_Job.Societe = comboBoxJobs.Text;
            m_Job.Sigle = "FAIT";
            m_Job.Date2 = DateTime.Now;
            m_Job.Adresse = comboBoxTech.Text;
            m_Job.Web = comboBoxMachine.Text;

            // update job
            Err = m_GSM.UpdateJob2(m_Job);

            m_GSM.Close();
            m_GSM.Error(Err);

            if (Err == 0)
                Close();
        }

        #region Code généré par le Concepteur Windows Form
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// buttonStart is wired to buttonSave_Click. buttonStop starts hidden and becomes visible
        /// only when load finds an open job for the login user.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonStart = new System.Windows.Forms.Button();
            this.comboBoxJobs = new System.Windows.Forms.ComboBox();
            this.labelCombo1 = new System.Windows.Forms.Label();
            this.labelCombo2 = new System.Windows.Forms.Label();
            this.comboBoxMachine = new System.Windows.Forms.ComboBox();
            this.dateTimePicker1Day = new System.Windows.Forms.DateTimePicker();
            this.labelDate1 = new System.Windows.Forms.Label();
            this.comboBoxTech = new System.Windows.Forms.ComboBox();
            this.labelCombo3 = new System.Windows.Forms.Label();
            this.dateTimePicker1Time = new System.Windows.Forms.DateTimePicker();
            this.buttonStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(757, 86);
            this.buttonStart.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(144, 69);
            this.buttonStart.TabIndex = 15;
            this.buttonStart.Text = "Commencer";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // comboBoxJobs
            // 
            this.comboBoxJobs.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxJobs.FormattingEnabled = true;
            this.comboBoxJobs.Location = new System.Drawing.Point(159, 11);
            this.comboBoxJobs.Name = "comboBoxJobs";
            this.comboBoxJobs.Size = new System.Drawing.Size(289, 33);
            this.comboBoxJobs.TabIndex = 91;
            // 
            // labelCombo1
            // 
            this.labelCombo1.AutoSize = true;
            this.labelCombo1.Location = new System.Drawing.Point(26, 14);
            this.labelCombo1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCombo1.Name = "labelCombo1";
            this.labelCombo1.Size = new System.Drawing.Size(55, 25);
            this.labelCombo1.TabIndex = 92;
            this.labelCombo1.Text = "Jobs";
            // 
            // labelCombo2
            // 
            this.labelCombo2.AutoSize = true;
            this.labelCombo2.Location = new System.Drawing.Point(25, 59);
            this.labelCombo2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCombo2.Name = "labelCombo2";
            this.labelCombo2.Size = new System.Drawing.Size(87, 25);
            this.labelCombo2.TabIndex = 93;
            this.labelCombo2.Text = "Machine";
            // 
            // comboBoxMachine
            // 
            this.comboBoxMachine.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxMachine.FormattingEnabled = true;
            this.comboBoxMachine.Location = new System.Drawing.Point(159, 55);
            this.comboBoxMachine.Name = "comboBoxMachine";
            this.comboBoxMachine.Size = new System.Drawing.Size(289, 33);
            this.comboBoxMachine.TabIndex = 94;
            // 
            // dateTimePicker1Day
            // 
            this.dateTimePicker1Day.Location = new System.Drawing.Point(492, 43);
            this.dateTimePicker1Day.Name = "dateTimePicker1Day";
            this.dateTimePicker1Day.Size = new System.Drawing.Size(267, 30);
            this.dateTimePicker1Day.TabIndex = 95;
            // 
            // labelDate1
            // 
            this.labelDate1.AutoSize = true;
            this.labelDate1.Location = new System.Drawing.Point(487, 7);
            this.labelDate1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDate1.Name = "labelDate1";
            this.labelDate1.Size = new System.Drawing.Size(64, 25);
            this.labelDate1.TabIndex = 97;
            this.labelDate1.Text = "Début";
            // 
            // comboBoxTech
            // 
            this.comboBoxTech.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxTech.FormattingEnabled = true;
            this.comboBoxTech.Location = new System.Drawing.Point(159, 99);
            this.comboBoxTech.Name = "comboBoxTech";
            this.comboBoxTech.Size = new System.Drawing.Size(289, 33);
            this.comboBoxTech.TabIndex = 100;
            // 
            // labelCombo3
            // 
            this.labelCombo3.AutoSize = true;
            this.labelCombo3.Location = new System.Drawing.Point(30, 101);
            this.labelCombo3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCombo3.Name = "labelCombo3";
            this.labelCombo3.Size = new System.Drawing.Size(57, 25);
            this.labelCombo3.TabIndex = 99;
            this.labelCombo3.Text = "Tech";
            // 
            // dateTimePicker1Time
            // 
            this.dateTimePicker1Time.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker1Time.Location = new System.Drawing.Point(793, 44);
            this.dateTimePicker1Time.Name = "dateTimePicker1Time";
            this.dateTimePicker1Time.ShowUpDown = true;
            this.dateTimePicker1Time.Size = new System.Drawing.Size(108, 30);
            this.dateTimePicker1Time.TabIndex = 102;
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(605, 86);
            this.buttonStop.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(144, 69);
            this.buttonStop.TabIndex = 103;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Visible = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // ContactForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(914, 169);
            this.ControlBox = true;
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.dateTimePicker1Time);
            this.Controls.Add(this.comboBoxTech);
            this.Controls.Add(this.labelCombo3);
            this.Controls.Add(this.labelDate1);
            this.Controls.Add(this.dateTimePicker1Day);
            this.Controls.Add(this.comboBoxMachine);
            this.Controls.Add(this.labelCombo2);
            this.Controls.Add(this.labelCombo1);
            this.Controls.Add(this.comboBoxJobs);
            this.Controls.Add(this.buttonStart);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F_JobJALDERIO";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Jobs";
            this.Load += new System.EventHandler(this.ContactForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
