/*
 * Shows a dialog that lets the user choose one export format, or one import format when the caller
 * sets m_Import, and hands that choice back to the caller. The caller sets the public fields
 * before showing the form. Form_Load reads them to show, hide and relabel the radio buttons in
 * groupBox1. In import mode, checking some of the formats fills textBox1 with the column layout
 * the file must follow. Either button closes the form and copies the "open file" checkbox into
 * m_OpenFile. The caller then reads the choice back from the same instance through GetFormat or
 * GetExportFormat; Cancel signals itself by leaving every format unchecked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelneRo;
using TaltalixLib;
using TALTALIX;

namespace ELMERIA
{
    /// <summary>
    /// No result is stored when the form closes apart from m_OpenFile. The chosen format stays in
    /// the Checked state of the radio buttons, so it is read back from this instance after Close.
    /// </summary>
    public class FormExportImport : Form
    {
        /// <summary>
        /// Closing through this button empties the format selection, which callers treat as a
        /// cancel.
        /// </summary>
        private FendatraRButton buttonCancel;
        /// <summary>
        /// Relabelled "Importer" in import mode; its handler is the same in both modes.
        /// </summary>
        private FendatraRButton buttonExport;
        /// <summary>
        /// Despite its name this is a radio button in groupBox1. It gives code 1 and is the format
        /// checked by default in import mode.
        /// </summary>
        private RadioButton checkBoxExcel;
        private RadioButton radioButtonCSV1;
        private RadioButton radioButtonCSV2;
        private GroupBox groupBox1;
        /// <summary>
        /// Also a radio button despite its name; it gives code 2, and its label changes in import
        /// mode.
        /// </summary>
        private RadioButton checkBoxCSV0;
        private RadioButton radioButtonGmail;
        private RadioButton radioButtonHTML;
        private RadioButton radioButtonSELTARIX1;
        /// <summary>
        /// Read-only help area. Only the CheckedChanged handlers write to it, and only in import
        /// mode, so in export mode it stays blank.
        /// </summary>
        private TextBox textBox1;
        private RadioButton radioButtonSELTARIX2;
        private RadioButton radioButtonSpecial;
        private RadioButton radioButtonBelvera;
        private RadioButton radioButtonSELTARIX3;
        private RadioButton radioButtonCustom4;
        private RadioButton radioButtonBatchGeo;
        /// <summary>
        /// Despite its name this is a checkbox, read into m_OpenFile when the dialog closes.
        /// </summary>
        private CheckBox radioButtonOpen;
        private RadioButton radioButtonCA;
        private RadioButton radioButtonBatchGeoAuto;
        private RadioButton radioButtonsynchro;
        private RadioButton radioButtonCSV_Noact;
        private RadioButton radioButtonCSV_Companies;
        private RadioButton radioButtonBelnenorEco;
        private RadioButton radioButton2023;

        private LibSQL_TALTALIX m_GP = new LibSQL_TALTALIX();
        private ZentaLin.LibSQL m_PROD = new ZentaLin.LibSQL();

        /// <summary>
        /// Set by the caller before showing the form; switches labels and visible formats to import
        /// mode.
        /// </summary>
        public bool m_Import = false;
        /// <summary>
        /// Has an effect only in import mode, where it replaces the label of checkBoxCSV0.
        /// </summary>
        public bool m_Collectivity = false;
        /// <summary>
        /// Only a true value is acted on, by setting radioButtonHTML visible. Import mode hides
        /// that button whatever this flag holds.
        /// </summary>
        public bool m_HTML = false;
        /// <summary>
        /// Value 1 shows the three SELTARIX format buttons.
        /// </summary>
        public int m_Customized = 0;
        public bool m_synchro = false;
        /// <summary>
        /// Filled when either button closes the form; tells the caller whether to open the exported
        /// file.
        /// </summary>
        public bool m_OpenFile = false;

        private IContainer components = null;

        public FormExportImport()
        {
            // Visibility and labels are not adjusted here but in Form_Load, so flags the caller
            // sets after construction still take effect.
            InitializeComponent();
        }

        /// <summary>
        /// Returns a numeric code for the checked format, or 0 when none is checked. The buttons
        /// share groupBox1, so at most one is checked and the order of tests does not change the
        /// result. Code 16 is never returned.
        /// </summary>
        public int GetFormat()
        {
            // Example: with radioButtonCSV_Noact checked, every earlier test is false and 18 is
            // returned.
            if (checkBoxExcel.Checked)
                return 1;
            else if (checkBoxCSV0.Checked)
                return 2;
            else if (radioButtonCSV1.Checked)
                return 3;
            else if (radioButtonCSV2.Checked)
                return 4;
            else if (radioButtonGmail.Checked)
                return 5;
            else if (radioButtonHTML.Checked)
                return 6;
            else if (radioButtonSELTARIX1.Checked)
                return 7;
            else if (radioButtonSELTARIX2.Checked)
                return 8;
            else if (radioButtonSpecial.Checked)
                return 9;
            else if (radioButtonBelvera.Checked)
                return 10;
            else if (radioButtonSELTARIX3.Checked)
                return 11;
            else if (radioButtonCustom4.Checked)
                return 12;
            else if (radioButtonBatchGeo.Checked)
                return 13;
            else if (radioButtonCA.Checked)
                return 14;
            else if (radioButtonBatchGeoAuto.Checked)
                return 15;
            else if (radioButtonsynchro.Checked)
                return 17;
            else if (radioButtonCSV_Noact.Checked)
                return 18;
            else if (radioButtonCSV_Companies.Checked)
                return 19;
            else if (radioButtonBelnenorEco.Checked)
                return 20;
            else if (radioButton2023.Checked)
                return 21;
            else
                return 0;
        }

        /// <summary>
        /// Maps the checked button to an export mode, defaulting to None. Because only one button
        /// in the group can be checked, each later test overrides nothing in practice.
        /// </summary>
        public CExport.ExportMode GetExportFormat()
        {
            // radioButtonSpecial, radioButtonBelvera and radioButtonCA have no line below. When
            // one of them is checked, r stays None here, while GetFormat returns 9, 10 or 14 for
            // the same state.
            CExport.ExportMode r = CExport.ExportMode.None;

            if (checkBoxExcel.Checked) r = CExport.ExportMode.Excel;
            if (checkBoxCSV0.Checked) r = CExport.ExportMode.CSV_All_Action;
            if (radioButtonCSV1.Checked) r = CExport.ExportMode.CSV_Name;
            if (radioButtonCSV2.Checked) r = CExport.ExportMode.TXT_Mail;
            if (radioButtonGmail.Checked) r = CExport.ExportMode.CSV_GMail;
            if (radioButtonHTML.Checked) r = CExport.ExportMode.HTML;
            if (radioButtonSELTARIX1.Checked) r = CExport.ExportMode.None;
            if (radioButtonSELTARIX2.Checked) r = CExport.ExportMode.SELTARIX2;
            if (radioButtonSELTARIX3.Checked) r = CExport.ExportMode.SELTARIX3;
            if (radioButtonCustom4.Checked) r = CExport.ExportMode.Adresses;
            if (radioButtonBatchGeo.Checked) r = CExport.ExportMode.Geocodeur;
            if (radioButtonBatchGeoAuto.Checked) r = CExport.ExportMode.GeocodeurAuto;
            if (radioButtonsynchro.Checked) r = CExport.ExportMode.Synchro;
            if (radioButtonCSV_Noact.Checked) r = CExport.ExportMode.CSV_All_No_Action;
            if (radioButtonCSV_Companies.Checked) r = CExport.ExportMode.CSV_Companies;
            if (radioButtonBelnenorEco.Checked) r = CExport.ExportMode.BelnenorEco_20;
            if (radioButton2023.Checked) r = CExport.ExportMode.CSV2023;

            return r;
        }

        /// <summary>
        /// Only records the open-file choice and closes; no DialogResult is set, so the caller
        /// reads the chosen format through GetFormat or GetExportFormat.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            // The checkbox sits outside groupBox1, so choosing a format never changes it.
            m_OpenFile = radioButtonOpen.Checked;
            this.Close();
        }

        /// <summary>
        /// Cancelling is signalled by leaving every format unchecked, so GetFormat returns 0 and
        /// GetExportFormat returns None.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            checkBoxExcel.Checked = false;
            checkBoxCSV0.Checked = false;
            radioButtonCSV1.Checked = false;
            radioButtonCSV2.Checked = false;
            radioButtonGmail.Checked = false;
            radioButtonHTML.Checked = false;
            radioButtonsynchro.Checked = false;
            // Every format button sits in groupBox1, so this loop clears all of them, including
            // those not listed above.
            foreach (RadioButton radioButton in groupBox1.Controls.OfType<RadioButton>())
                radioButton.Checked = false;
            // The checkbox is copied here as well, so m_OpenFile can be true after a cancel;
            // callers should test the format for 0 or None first.
            m_OpenFile = radioButtonOpen.Checked;
            this.Close();
        }

        /// <summary>
        /// m_Import, m_HTML, m_Collectivity and m_Customized are read here, so callers must set
        /// them before the form is shown.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            CConfigTALTALIX.ChangeAppearance(this);

            if (m_HTML)
                radioButtonHTML.Visible = true;
            // All three buttons share one condition, so they appear or hide together.
            radioButtonSELTARIX1.Visible = (m_Customized == (int)CConfigTALTALIX.Custom.SELTARIX);
            radioButtonSELTARIX2.Visible = (m_Customized == (int)CConfigTALTALIX.Custom.SELTARIX);
            radioButtonSELTARIX3.Visible = (m_Customized == (int)CConfigTALTALIX.Custom.SELTARIX);
            // Both map formats are offered only when a map URL is configured.
            radioButtonBatchGeoAuto.Visible = Tools.IsValidString(CConfigTALTALIX.GoogleMapUrl);
            radioButtonBatchGeo.Visible = Tools.IsValidString(CConfigTALTALIX.GoogleMapUrl);
            // The designer starts this button hidden; export mode shows it, and import mode hides
            // it again below.
            radioButtonBelnenorEco.Visible = true;

            // Everything below switches the dialog to import mode and relabels the shared buttons,
            // so the same format codes carry import meanings.
            if (!m_Import) return;

            radioButtonBelnenorEco.Visible = false;

            Text = "Importer";
            groupBox1.Text = "Format d'importation";
            buttonExport.Text = "Importer";
            // Excel is hidden here yet checked further down. Excel has no CheckedChanged handler,
            // so textBox1 stays blank until the user picks another format.
            checkBoxExcel.Visible = false;
            checkBoxCSV0.Text = "Import CSV sociétés";
            // This overrides the label set on the previous line only when m_Collectivity is set.
            if (m_Collectivity) checkBoxCSV0.Text = "Import organismes.csv";
            radioButtonCSV1.Text = "Import CSV contacts";
            radioButtonCSV2.Text = "Import CSV complet";
            radioButtonGmail.Text = "Import liste mails";
            radioButtonHTML.Visible = false;
            // Preselects a format in import mode so GetFormat returns 1 rather than 0 unless the
            // user picks another one.
            checkBoxExcel.Checked = true;
            radioButtonSpecial.Visible = false;

            radioButtonSpecial.Visible = true;
            radioButtonBatchGeo.Visible = false;
            radioButtonsynchro.Visible = false;
            // Export-only formats, which FormTools does not import.
            radioButtonBatchGeoAuto.Visible = false;
            radioButtonCSV_Companies.Visible = false;
            radioButtonCustom4.Visible = false;
            // These client-specific import formats appear only for the matching customised
            // configuration.
            radioButtonBelvera.Visible = (CConfigTALTALIX.Customized == CConfigTALTALIX.Custom.BELVERA);
            radioButtonCA.Visible = (CConfigTALTALIX.Customized == CConfigTALTALIX.Custom.SELTARIX);

        }

        /// <summary>
        /// Fires when the button is checked or unchecked; it rewrites the column help only in
        /// import mode, where it describes the semicolon-separated columns the import expects.
        /// </summary>
        private void checkBoxCSV0_CheckedChanged(object sender, EventArgs e)
        {
            // Each help handler replaces the whole text with its first assignment and appends the
            // rest, so only the latest handler's text remains.
            if (!m_Import) return;
            textBox1.Text = "Format du fichier CSV societes:\r\n";
            textBox1.Text += "ID (nombre); Nom; Website; Activite; CA (nombre);";
            textBox1.Text += "Effectif; Status; Dernier RV; Prochain RV;";
            textBox1.Text += "Adresse; Code postal; Ville; Pays; Document, Action";
        }
        /// <summary>
        /// Wired to radioButtonCSV1 and describes the contacts file, the label import mode gives
        /// that button.
        /// </summary>
        private void checkBoxCSV1_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_Import) return;
            textBox1.Text = "Format du fichier CSV contacts:\r\n";
            // The last column links each contact to the company ID from the companies file.
            textBox1.Text += "ID(nombre); Nom; Prénom; Poste; Mail; Tel1; Tel2; Listes; ID_societe (nombre);";
        }

        /// <summary>
        /// Wired to radioButtonCSV2, which import mode labels as the complete CSV import; its
        /// columns join company and contact fields in one row.
        /// </summary>
        private void checkBoxCSV2_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_Import) return;
            textBox1.Text = "Format du fichier CSV complet:\r\n";
            textBox1.Text += "Société; Site Web; Activite; CA; Effectif; Status; Dernier RV; Prochain RV;";
            textBox1.Text += "Adresse; Code postal; Ville; Pays, Documents; Nom;";
            textBox1.Text += "Prenom; Poste; Mail; Tel1; Tel2; Listes; Action;";
        }

        /// <summary>
        /// In import mode each line holds one address, written as first name, dot, last name at the
        /// company domain.
        /// </summary>
        private void radioButtonGmail_CheckedChanged(object sender, EventArgs e)
        {
            // A second call replaces rather than appends, because the first assignment resets the
            // text.
            if (!m_Import) return;
            textBox1.Text = "Format du fichier CSV mail:\r\n";
            textBox1.Text += "Prenom.Nom@Societe.xxx";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose also disposes the controls added to the form's Controls collection.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Putting every format button inside groupBox1 makes them mutually
        /// exclusive. Several buttons start hidden (Belnenor, CA, Belvera, Special and the three
        /// SELTARIX ones) and Form_Load decides their visibility. Only the two buttons and four
        /// format radios get handlers, besides Load. ControlBox is off, so the title bar shows no
        /// close box.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new FendatraRButton();
            this.buttonExport = new FendatraRButton();
            this.checkBoxExcel = new RadioButton();
            this.radioButtonCSV1 = new RadioButton();
            this.radioButtonCSV2 = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.radioButton2023 = new RadioButton();
            this.radioButtonBelnenorEco = new RadioButton();
            this.radioButtonCSV_Companies = new RadioButton();
            this.radioButtonCSV_Noact = new RadioButton();
            this.radioButtonsynchro = new RadioButton();
            this.radioButtonBatchGeoAuto = new RadioButton();
            this.radioButtonCA = new RadioButton();
            this.radioButtonBatchGeo = new RadioButton();
            this.radioButtonCustom4 = new RadioButton();
            this.radioButtonSELTARIX3 = new RadioButton();
            this.radioButtonBelvera = new RadioButton();
            this.radioButtonSpecial = new RadioButton();
            this.radioButtonSELTARIX2 = new RadioButton();
            this.radioButtonSELTARIX1 = new RadioButton();
            this.radioButtonHTML = new RadioButton();
            this.radioButtonGmail = new RadioButton();
            this.checkBoxCSV0 = new RadioButton();
            this.textBox1 = new TextBox();
            this.radioButtonOpen = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(371, 364);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(97, 44);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Abandonner";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new Point(371, 314);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new Size(97, 44);
            this.buttonExport.TabIndex = 1;
            this.buttonExport.Text = "Exporter";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
            // 
            // checkBoxExcel
            // 
            this.checkBoxExcel.AutoSize = true;
            this.checkBoxExcel.Location = new Point(23, 25);
            this.checkBoxExcel.Name = "checkBoxExcel";
            this.checkBoxExcel.Size = new Size(51, 17);
            this.checkBoxExcel.TabIndex = 2;
            this.checkBoxExcel.Text = "Excel";
            this.checkBoxExcel.UseVisualStyleBackColor = true;
            // 
            // radioButtonCSV1
            // 
            this.radioButtonCSV1.AutoSize = true;
            this.radioButtonCSV1.Location = new Point(23, 88);
            this.radioButtonCSV1.Name = "radioButtonCSV1";
            this.radioButtonCSV1.Size = new Size(132, 17);
            this.radioButtonCSV1.TabIndex = 3;
            this.radioButtonCSV1.Text = "CSV Mail;Nom;Prénom";
            this.radioButtonCSV1.UseVisualStyleBackColor = true;
            this.radioButtonCSV1.CheckedChanged += new EventHandler(this.checkBoxCSV1_CheckedChanged);
            // 
            // radioButtonCSV2
            // 
            this.radioButtonCSV2.AutoSize = true;
            this.radioButtonCSV2.Location = new Point(23, 109);
            this.radioButtonCSV2.Name = "radioButtonCSV2";
            this.radioButtonCSV2.Size = new Size(68, 17);
            this.radioButtonCSV2.TabIndex = 4;
            this.radioButtonCSV2.Text = "CSV Mail";
            this.radioButtonCSV2.UseVisualStyleBackColor = true;
            this.radioButtonCSV2.CheckedChanged += new EventHandler(this.checkBoxCSV2_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2023);
            this.groupBox1.Controls.Add(this.radioButtonBelnenorEco);
            this.groupBox1.Controls.Add(this.radioButtonCSV_Companies);
            this.groupBox1.Controls.Add(this.radioButtonCSV_Noact);
            this.groupBox1.Controls.Add(this.radioButtonsynchro);
            this.groupBox1.Controls.Add(this.radioButtonBatchGeoAuto);
            this.groupBox1.Controls.Add(this.radioButtonCA);
            this.groupBox1.Controls.Add(this.radioButtonBatchGeo);
            this.groupBox1.Controls.Add(this.radioButtonCustom4);
            this.groupBox1.Controls.Add(this.radioButtonSELTARIX3);
            this.groupBox1.Controls.Add(this.radioButtonBelvera);
            this.groupBox1.Controls.Add(this.radioButtonSpecial);
            this.groupBox1.Controls.Add(this.radioButtonSELTARIX2);
            this.groupBox1.Controls.Add(this.radioButtonSELTARIX1);
            this.groupBox1.Controls.Add(this.radioButtonHTML);
            this.groupBox1.Controls.Add(this.radioButtonGmail);
            this.groupBox1.Controls.Add(this.checkBoxCSV0);
            this.groupBox1.Controls.Add(this.radioButtonCSV2);
            this.groupBox1.Controls.Add(this.radioButtonCSV1);
            this.groupBox1.Controls.Add(this.checkBoxExcel);
            this.groupBox1.Location = new Point(27, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(331, 299);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Format d'exportation";
            // 
            // radioButton2023
            // 
            this.radioButton2023.AutoSize = true;
            this.radioButton2023.Location = new Point(211, 243);
            this.radioButton2023.Name = "radioButton2023";
            this.radioButton2023.Size = new Size(73, 17);
            this.radioButton2023.TabIndex = 21;
            this.radioButton2023.Text = "CSV 2023";
            this.radioButton2023.UseVisualStyleBackColor = true;
            // 
            // radioButtonBelnenorEco
            // 
            this.radioButtonBelnenorEco.AutoSize = true;
            this.radioButtonBelnenorEco.Location = new Point(23, 243);
            this.radioButtonBelnenorEco.Name = "radioButtonBelnenorEco";
            this.radioButtonBelnenorEco.Size = new Size(57, 17);
            this.radioButtonBelnenorEco.TabIndex = 20;
            this.radioButtonBelnenorEco.Text = "Belnenor";
            this.radioButtonBelnenorEco.UseVisualStyleBackColor = true;
            this.radioButtonBelnenorEco.Visible = false;
            // 
            // radioButtonCSV_Companies
            // 
            this.radioButtonCSV_Companies.AutoSize = true;
            this.radioButtonCSV_Companies.Location = new Point(23, 154);
            this.radioButtonCSV_Companies.Name = "radioButtonCSV_Companies";
            this.radioButtonCSV_Companies.Size = new Size(90, 17);
            this.radioButtonCSV_Companies.TabIndex = 19;
            this.radioButtonCSV_Companies.Text = "CSV Societes";
            this.radioButtonCSV_Companies.UseVisualStyleBackColor = true;
            // 
            // radioButtonCSV_Noact
            // 
            this.radioButtonCSV_Noact.AutoSize = true;
            this.radioButtonCSV_Noact.Location = new Point(23, 66);
            this.radioButtonCSV_Noact.Name = "radioButtonCSV_Noact";
            this.radioButtonCSV_Noact.Size = new Size(108, 17);
            this.radioButtonCSV_Noact.TabIndex = 18;
            this.radioButtonCSV_Noact.Text = "CSV sans actions";
            this.radioButtonCSV_Noact.UseVisualStyleBackColor = true;
            // 
            // radioButtonsynchro
            // 
            this.radioButtonsynchro.AutoSize = true;
            this.radioButtonsynchro.Location = new Point(213, 200);
            this.radioButtonsynchro.Name = "radioButtonsynchro";
            this.radioButtonsynchro.Size = new Size(93, 17);
            this.radioButtonsynchro.TabIndex = 17;
            this.radioButtonsynchro.Text = "Export serveur";
            this.radioButtonsynchro.UseVisualStyleBackColor = true;
            // 
            // radioButtonBatchGeoAuto
            // 
            this.radioButtonBatchGeoAuto.AutoSize = true;
            this.radioButtonBatchGeoAuto.Location = new Point(213, 89);
            this.radioButtonBatchGeoAuto.Name = "radioButtonBatchGeoAuto";
            this.radioButtonBatchGeoAuto.Size = new Size(102, 17);
            this.radioButtonBatchGeoAuto.TabIndex = 16;
            this.radioButtonBatchGeoAuto.Text = "GoogleMapAuto";
            this.radioButtonBatchGeoAuto.UseVisualStyleBackColor = true;
            // 
            // radioButtonCA
            // 
            this.radioButtonCA.AutoSize = true;
            this.radioButtonCA.Location = new Point(213, 132);
            this.radioButtonCA.Name = "radioButtonCA";
            this.radioButtonCA.Size = new Size(76, 17);
            this.radioButtonCA.TabIndex = 15;
            this.radioButtonCA.Text = "CA société";
            this.radioButtonCA.UseVisualStyleBackColor = true;
            this.radioButtonCA.Visible = false;
            // 
            // radioButtonBatchGeo
            // 
            this.radioButtonBatchGeo.AutoSize = true;
            this.radioButtonBatchGeo.Location = new Point(213, 68);
            this.radioButtonBatchGeo.Name = "radioButtonBatchGeo";
            this.radioButtonBatchGeo.Size = new Size(80, 17);
            this.radioButtonBatchGeo.TabIndex = 14;
            this.radioButtonBatchGeo.Text = "GoogleMap";
            this.radioButtonBatchGeo.UseVisualStyleBackColor = true;
            // 
            // radioButtonCustom4
            // 
            this.radioButtonCustom4.AutoSize = true;
            this.radioButtonCustom4.Location = new Point(213, 47);
            this.radioButtonCustom4.Name = "radioButtonCustom4";
            this.radioButtonCustom4.Size = new Size(68, 17);
            this.radioButtonCustom4.TabIndex = 13;
            this.radioButtonCustom4.Text = "Adresses";
            this.radioButtonCustom4.UseVisualStyleBackColor = true;
            // 
            // radioButtonSELTARIX3
            // 
            this.radioButtonSELTARIX3.AutoSize = true;
            this.radioButtonSELTARIX3.Location = new Point(23, 220);
            this.radioButtonSELTARIX3.Name = "radioButtonSELTARIX3";
            this.radioButtonSELTARIX3.Size = new Size(104, 17);
            this.radioButtonSELTARIX3.TabIndex = 12;
            this.radioButtonSELTARIX3.Text = "SELTARIX Adhérents";
            this.radioButtonSELTARIX3.UseVisualStyleBackColor = true;
            this.radioButtonSELTARIX3.Visible = false;
            // 
            // radioButtonBelvera
            // 
            this.radioButtonBelvera.AutoSize = true;
            this.radioButtonBelvera.Location = new Point(213, 177);
            this.radioButtonBelvera.Name = "radioButtonBelvera";
            this.radioButtonBelvera.Size = new Size(68, 17);
            this.radioButtonBelvera.TabIndex = 11;
            this.radioButtonBelvera.Text = "Belvera";
            this.radioButtonBelvera.UseVisualStyleBackColor = true;
            this.radioButtonBelvera.Visible = false;
            // 
            // radioButtonSpecial
            // 
            this.radioButtonSpecial.AutoSize = true;
            this.radioButtonSpecial.Location = new Point(213, 110);
            this.radioButtonSpecial.Name = "radioButtonSpecial";
            this.radioButtonSpecial.Size = new Size(60, 17);
            this.radioButtonSpecial.TabIndex = 10;
            this.radioButtonSpecial.Text = "Special";
            this.radioButtonSpecial.UseVisualStyleBackColor = true;
            this.radioButtonSpecial.Visible = false;
            // 
            // radioButtonSELTARIX2
            // 
            this.radioButtonSELTARIX2.AutoSize = true;
            this.radioButtonSELTARIX2.Location = new Point(23, 199);
            this.radioButtonSELTARIX2.Name = "radioButtonSELTARIX2";
            this.radioButtonSELTARIX2.Size = new Size(90, 17);
            this.radioButtonSELTARIX2.TabIndex = 9;
            this.radioButtonSELTARIX2.Text = "SELTARIX Région";
            this.radioButtonSELTARIX2.UseVisualStyleBackColor = true;
            this.radioButtonSELTARIX2.Visible = false;
            // 
            // radioButtonSELTARIX1
            // 
            this.radioButtonSELTARIX1.AutoSize = true;
            this.radioButtonSELTARIX1.Location = new Point(23, 177);
            this.radioButtonSELTARIX1.Name = "radioButtonSELTARIX1";
            this.radioButtonSELTARIX1.Size = new Size(89, 17);
            this.radioButtonSELTARIX1.TabIndex = 8;
            this.radioButtonSELTARIX1.Text = "SELTARIX Savoie";
            this.radioButtonSELTARIX1.UseVisualStyleBackColor = true;
            this.radioButtonSELTARIX1.Visible = false;
            // 
            // radioButtonHTML
            // 
            this.radioButtonHTML.AutoSize = true;
            this.radioButtonHTML.Location = new Point(213, 25);
            this.radioButtonHTML.Name = "radioButtonHTML";
            this.radioButtonHTML.Size = new Size(55, 17);
            this.radioButtonHTML.TabIndex = 7;
            this.radioButtonHTML.Text = "HTML";
            this.radioButtonHTML.UseVisualStyleBackColor = true;
            // 
            // radioButtonGmail
            // 
            this.radioButtonGmail.AutoSize = true;
            this.radioButtonGmail.Location = new Point(23, 131);
            this.radioButtonGmail.Name = "radioButtonGmail";
            this.radioButtonGmail.Size = new Size(75, 17);
            this.radioButtonGmail.TabIndex = 6;
            this.radioButtonGmail.Text = "CSV Gmail";
            this.radioButtonGmail.UseVisualStyleBackColor = true;
            this.radioButtonGmail.CheckedChanged += new EventHandler(this.radioButtonGmail_CheckedChanged);
            // 
            // checkBoxCSV0
            // 
            this.checkBoxCSV0.AutoSize = true;
            this.checkBoxCSV0.Location = new Point(23, 46);
            this.checkBoxCSV0.Name = "checkBoxCSV0";
            this.checkBoxCSV0.Size = new Size(86, 17);
            this.checkBoxCSV0.TabIndex = 5;
            this.checkBoxCSV0.Text = "CSV complet";
            this.checkBoxCSV0.UseVisualStyleBackColor = true;
            this.checkBoxCSV0.CheckedChanged += new EventHandler(this.checkBoxCSV0_CheckedChanged);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(27, 317);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(331, 94);
            this.textBox1.TabIndex = 6;
            // 
            // radioButtonOpen
            // 
            this.radioButtonOpen.AutoSize = true;
            this.radioButtonOpen.Location = new Point(371, 272);
            this.radioButtonOpen.Name = "radioButtonOpen";
            this.radioButtonOpen.Size = new Size(96, 17);
            this.radioButtonOpen.TabIndex = 15;
            this.radioButtonOpen.Text = "Ouvrir le fichier";
            this.radioButtonOpen.UseVisualStyleBackColor = true;
            // 
            // FormExportImport
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(513, 443);
            this.ControlBox = false;
            this.Controls.Add(this.radioButtonOpen);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "FormExportImport";
            this.Text = "Export";
            this.Load += new EventHandler(this.Form_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
