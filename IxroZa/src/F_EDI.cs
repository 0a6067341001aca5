/*
 * Edits one EDI record. DataToForm copies the record into the controls on Load, or from Send when
 * the form was never shown. FormToData copies the controls back at the start of every Save, and
 * Save stores the record through LibGSM as an insert for a new record or an update otherwise. The
 * two date pickers' ValueChanged handlers uncheck one picker when the other is already checked, so
 * a record carries a reception date or an emission date. Send stamps the emission date and status,
 * saves, and goes no further if the save returns nonzero.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TelneRo;
using System.Data.SqlClient;

namespace IxroZa
{
    public partial class F_EDI : F_Mother
    {
        /// <summary>
        /// Database access passed in by the caller; Save opens and closes it around each insert or
        /// update.
        /// </summary>
        private LibGSM m_GSM;
        private CEdi m_Edi;
        private string m_FolderReceived = Environment.CurrentDirectory + @"\EDI\" + "Received";
        private string m_FolderSent = Environment.CurrentDirectory + @"\EDI\" + "Sent";
        /// <summary>
        /// True only when the form was built without a record; it selects insert over update and is
        /// cleared after a successful insert, so a second Save updates the same record.
        /// </summary>
        private bool m_New = false;

        /// <summary>
        /// A null edi gives an empty CEdi and puts the form in new-record mode.
        /// </summary>
        public F_EDI(LibGSM gsm, CEdi edi = null)
        {
            InitializeComponent();
            m_GSM = gsm;
            if (edi == null)
            {
                m_Edi = new CEdi();
                m_New = true;
            }
            else
                m_Edi = edi;
        }

        private void FillComboStatus()
        {
            // Cleared first so that loading again does not duplicate the status entries.
            comboBoxStatus.Items.Clear();
            foreach (string status in CEdi.CEdiStatus)
                comboBoxStatus.Items.Add(status);
        }

        /// <summary>
        /// For an existing record DateTime.MinValue means "no date": that picker is left unchecked
        /// rather than showing the minimum date. For a new record both pickers are enabled and
        /// blanked.
        /// </summary>
        private void SetDatePickers()
        {
            if (m_New)
            {
                dateTimePickerEmission.Enabled = true;
                dateTimePickerEmission.Text = null;
                dateTimePickerReception.Enabled = true;
                dateTimePickerReception.Text = null;
            }
            else
            {
                if (m_Edi.reception == DateTime.MinValue)
                {
                    dateTimePickerReception.Text = "";
                    dateTimePickerReception.Checked = false;
                }
                else
                {
                    dateTimePickerReception.Value = m_Edi.reception;
                    dateTimePickerReception.Checked = true;
                }

                if (m_Edi.emission == DateTime.MinValue)
                {
                    dateTimePickerEmission.Text = "";
                    dateTimePickerEmission.Checked = false;
                }
                else
                {
                    dateTimePickerEmission.Value = m_Edi.emission;
                    dateTimePickerEmission.Checked = true;
                }
            }
        }

        /// <summary>
        /// A missing extension or a missing file at m_Edi.link returns before the panel is cleared,
        /// so any earlier preview stays. An existing file with another extension, e.g.
        /// "report.pdf", clears the panel and adds nothing; only .csv and .txt get a read-only text
        /// view.
        /// </summary>
        private void SetFilePreview()
        {
            if (m_Edi == null)
                return;
            string ext = Path.GetExtension(m_Edi.name);
            if (!Tools.IsValidString(ext))
                return;
            if (!File.Exists(m_Edi.link))
                return;
            panelPreview.Controls.Clear();

            switch (ext.ToUpper())
            {
                case ".CSV":
                case ".TXT":
                    TextBox tb = new TextBox();
                    tb.Multiline = true;
                    tb.ReadOnly = true;
                    tb.Dock = DockStyle.Fill;
                    tb.Text = File.ReadAllText(m_Edi.link);
                    tb.ScrollBars = ScrollBars.Both;

                    panelPreview.Controls.Add(tb);
                    break;
            }
        }

        private void DataToForm()
        {
            if (m_Edi == null)
                return;

            // A new record always shows CEdi.NEW, whatever status the empty CEdi holds.
            if (m_New)
                comboBoxStatus.Text = CEdi.NEW;
            else
                comboBoxStatus.Text = m_Edi.status;
            textBoxPath.Text = m_Edi.link;
            textBoxFileName.Text = m_Edi.name;
            textBoxComment.Text = m_Edi.comment;
            SetDatePickers();

            SetFilePreview();
        }

        /// <summary>
        /// An unchecked picker yields DateTime.MinValue, the same value SetDatePickers reads back
        /// as "no date".
        /// </summary>
        private DateTime GetDateFromPicker(DateTimePicker picker)
        {
            if (picker.Checked)
            {
                return picker.Value;
            }
            else
                return DateTime.MinValue;
        }

        private void FormToData()
        {
            if (m_Edi == null)
                m_Edi = new CEdi();

            m_Edi.status = comboBoxStatus.Text;
            m_Edi.link = textBoxPath.Text;
            m_Edi.name = textBoxFileName.Text;
            m_Edi.comment = textBoxComment.Text;

            // The content is read from the path in textBoxPath; File.ReadAllText throws if that
            // file does not exist, and since FormToData runs first in Save, the exception leaves
            // before the database is opened.
            string ext = Path.GetExtension(m_Edi.name);
            switch (ext.ToUpper())
            {
                case ".CSV":
                case ".TXT":
                    m_Edi.fileContent = File.ReadAllText(m_Edi.link);
                    break;
            }

            m_Edi.reception = GetDateFromPicker(dateTimePickerReception);
            m_Edi.emission = GetDateFromPicker(dateTimePickerEmission);
        }

        /// <summary>
        /// Returns the LibGSM code, where 0 is success as Send reads it; m_GSM.Error receives the
        /// code whatever its value.
        /// </summary>
        private int Save()
        {
            FormToData();

            int ret = 0;
            m_GSM.Open();

            if (m_New)
            {
                ret = m_GSM.InsertEDI(m_Edi);
                if (ret == 0)
                    m_New = false;
            }
            else
                ret = m_GSM.UpdateEDI(m_Edi);

            m_GSM.Close();
            m_GSM.Error(ret);
            return ret;
        }

        private int SendToFTP()
        {
            return 0;
        }

        private void MoveFile()
        {
        }

        /// <summary>
        /// Order matters: the form is filled, the emission date set, the status changed, and only
        /// then is the record saved, so the stored row carries the send date and PROCESSED status.
        /// </summary>
        public void Send()
        {
            int ret = 0;

            // Sent from the EDI tab without being shown, the form has not read the record yet.
            if (!Created)
                DataToForm();

            // Setting Value raises ValueChanged, so the check against a checked reception date
            // runs here too; a record with a reception date is not sent.
            dateTimePickerEmission.Value = DateTime.Now;
            // A record with a reception date is neither saved nor sent.
            if (dateTimePickerReception.Checked)
                return;
            dateTimePickerEmission.Checked = true;
            comboBoxStatus.Text = CEdi.PROCESSED;

            // enregistrement BDD avec la date d'envoi
            ret = Save();

            if (ret != 0)
            {
                MessageBox.Show("Erreur à l'enregistrement. Envoi annulé");
                return;
            }

            ret = SendToFTP();
            // Envoi par FTP

            if (CConfig.CUSTOM(CConfig.OEM.PELVANEX_101))
                MoveFile();
        }

        /// <summary>
        /// The status list is filled before DataToForm sets comboBoxStatus.Text.
        /// </summary>
        private void F_EDI_Load(object sender, EventArgs e)
        {
            CConfig.ChangeAppearance(this);
            FillComboStatus();
            DataToForm();
        }

        private void buttonExploreFiles_Click(object sender, EventArgs e)
        {
            // Browsing starts in the folder of the current link; the chosen path and its file name
            // replace both text boxes.
            string currentPath = Path.GetDirectoryName(m_Edi.link);
            string filename = FendatraFile.BrowseOpen("Tous|*.*", currentPath);
            if (!Tools.IsValidString(filename))
                return;
            textBoxPath.Text = filename;
            textBoxFileName.Text = Path.GetFileName(filename);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// With a reception date already checked, the emission date is refused and unchecked again.
        /// </summary>
        private void dateTimePickerEmission_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePickerReception.Checked)
            {
                MessageBox.Show("Impossible d'avoir une date d'envoi et une date de réception");
                dateTimePickerEmission.Checked = false;
            }
        }

        /// <summary>
        /// Mirror of the emission handler: a checked emission date forces the reception picker back
        /// to unchecked.
        /// </summary>
        private void dateTimePickerReception_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePickerEmission.Checked)
            {
                MessageBox.Show("Impossible d'avoir une date d'envoi et une date de réception");
                dateTimePickerReception.Checked = false;
            }
        }

        private void buttonOpenFile_Click(object sender, EventArgs e)
        {
            Tools.Launcher(m_Edi.link, true);
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            // Send runs only after the user confirms.
            bool ret = Local.MyQuestion(this, "Envoyer le message ?");
            if (!ret)
                return;
            Send();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {

        }
    }
}
