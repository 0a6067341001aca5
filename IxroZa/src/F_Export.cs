/*
 * Shows a dialog of export formats, records the user's pick as a Format value when OK is pressed,
 * and remembers that pick between sessions. Callers set the mode flags (SetBrimefen, SetJournal,
 * SetInventory, SetDbTools) before the form loads, because ExportForm_Load reads them to decide
 * which options are visible. Load then relabels the controls for the current language and
 * re-checks the option saved by the previous OK. After the dialog closes, the caller reads
 * m_Choice and m_OpenFile; Cancel leaves m_Choice at none and saves nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxroZa
{
    public partial class F_Export : F_Mother
    {
        /// <summary>
        /// The numeric values are saved by buttonOK_Click and read back in ExportForm_Load, where
        /// value minus one indexes the options array (xls=1 → index 0, brimefen2=18 → index 17), so
        /// members must not be reordered without updating that array.
        /// </summary>
        public enum Format
        {
            none, xls, xlsx, csv, EAN, web_reference, web_designation, web3,
            web4, web5, photoxlsx, famille, inventory, server, sftp, photoxls,
            toutonprint, brimefen1, brimefen2
        }

        /// <summary>
        /// Result for the caller; if OK is pressed with no option checked, it keeps its previous
        /// value, which starts as none.
        /// </summary>
        public Format m_Choice = Format.none;
        private bool m_Journal = false;
        private bool m_Inventory = false;
        private bool m_DbTools = false;
        /// <summary>
        /// 0 shows the standard XLSX/XLS/CSV options; any nonzero value hides them and shows Print
        /// and Simple Export, and 2 also shows Filtered Export.
        /// </summary>
        private int m_Brimefen = 0;
        public bool m_OpenFile = false;

        public F_Export()
        {
            InitializeComponent();
            Text = "Export";
            // Only a default until the form loads; ExportForm_Load overwrites every option's
            // Checked state from the saved choice.
            radioButtonXlsx.Checked = true;
        }

        public void SetBrimefen(int brimefen)
        {
            m_Brimefen = brimefen;
        }

        public void SetColors(Color col1, Color col2)
        {
             TelneRo.FendatraDesign.ChangeAppearance(this, col1, col2, TelneRo.CConfig.ButtonStyle);
        }

        private void but_Click(object sender, EventArgs e)
        {
            // Nothing is saved here, so the previously saved choice is still restored next time.
            m_Choice = Format.none;
            Close();
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // All these radio buttons sit directly on the form, so WinForms keeps at most one
            // checked; if several were checked, the last matching test would win.
            if (radioButtonWebFD.Checked)
                m_Choice = Format.web_designation;

            if (checkBoxWebFR.Checked)
                m_Choice = Format.web_reference;

            if (radioButtonWeb3.Checked)
                m_Choice = Format.web3;

            if (radioButtonWeb4.Checked)
                m_Choice = Format.web4;

            if (radioButtonWeb5.Checked)
                m_Choice = Format.web5;

            if (checkBoxCsv.Checked)
                m_Choice = Format.csv;

            if (checkBoxXls.Checked)
                m_Choice = Format.xls;

            if (radioButtonXlsx.Checked)
                m_Choice = Format.xlsx;

            if (radioButtonCB.Checked)
                m_Choice = Format.EAN;

            if (radioButtonXlsPictures.Checked)
                m_Choice = Format.photoxls;

            if (radioButtonXlsxPictures.Checked)
                m_Choice = Format.photoxlsx;

            if (radioButtonWebFamille.Checked)
                m_Choice = Format.famille;

            if (radioButtonInventory.Checked)
                m_Choice = Format.inventory;

            if (radioButtonServer.Checked)
                m_Choice = Format.server;

            if (radioSftp.Checked)
                m_Choice = Format.sftp;

            if (radioButtonBrimefenE1.Checked)
                m_Choice = Format.brimefen1;

            if (radioButtonBrimefenE2.Checked)
                m_Choice = Format.brimefen2;

            if (radioButtonBrimefenPrint.Checked)
                m_Choice = Format.toutonprint;

            m_OpenFile = checkBoxOpen.Checked;
            // Saves the enum's integer value, such as 3 for csv, which ExportForm_Load turns back
            // into an index into its options array.
            TelneRo.Persistant2.Set("ExportForm.txt", ((int)m_Choice).ToString());
            Close();
        }

        public void InitText(string btCancel, string Openfile = "Open")
        {
            // On a non-French locale, SetTexts runs at load time and replaces the open checkbox
            // label with a localized text, so the Openfile argument lasts only on the French path.
            buttonCancel.Text = btCancel;
            checkBoxOpen.Text = Openfile;
        }

        public void SetJournal(bool journal)
        {
            // Used only by ExportForm_Load, so it must be called before the form is shown.
            m_Journal = journal;
        }

        public void SetInventory(bool invent)
        {
            m_Inventory = invent;
        }

        public void SetDbTools(bool dbt)
        {
            m_DbTools = dbt;
        }

         private void SetTexts()
        {
            // The French branch sets tooltips and rebuilds the CSV label; the other branch takes
            // labels from localized texts and then appends the separator to the CSV label.
            ToolTip myFendatraHelp = TelneRo.FendatraDesign.MyToolTip();

            if (TelneRo.Local.French())
            {
                myFendatraHelp.SetToolTip(radioButtonXlsx, "Pour travailler avec Excel");
                myFendatraHelp.SetToolTip(checkBoxXls, "Pour travailler avec Excel 2007");
                myFendatraHelp.SetToolTip(checkBoxCsv, "Pour les opérations d'import/export");
                myFendatraHelp.SetToolTip(checkBoxWebFR, "Pour publier le stock sur le WEB");
                myFendatraHelp.SetToolTip(radioButtonCB, "Pour exporter avec le code CB EAN13");
                myFendatraHelp.SetToolTip(radioButtonXlsPictures, "Pour exporter un fichier XLS avec les photos");
                myFendatraHelp.SetToolTip(radioButtonXlsxPictures, "Pour exporter un fichier XLSX avec les photos");
                myFendatraHelp.SetToolTip(radioButtonInventory, "Fiches d'inventaire");
                myFendatraHelp.SetToolTip(radioButtonServer, "Export vers un serveur MySQL");
                checkBoxCsv.Text = "Format CSV avec "+ TelneRo.CConfig.SeparatorCSV;
            }
            else
            {
                radioButtonXlsx.Text = TelneRo.Local.Text(514);
                checkBoxXls.Text = TelneRo.Local.Text(515);
                checkBoxCsv.Text = TelneRo.Local.Text(516);
                checkBoxOpen.Text = TelneRo.Local.Text(517);

                myFendatraHelp.SetToolTip(radioButtonXlsx, "Excel format");
                myFendatraHelp.SetToolTip(checkBoxXls, "Excel legacy format");
                myFendatraHelp.SetToolTip(checkBoxCsv, "Excel compatible, required for import operations");
                myFendatraHelp.SetToolTip(checkBoxWebFR, "To publish catalog on your Website");
                myFendatraHelp.SetToolTip(radioButtonCB, "To generate EAN13 barcodes");
                myFendatraHelp.SetToolTip(radioButtonXlsPictures, "Excel file XLS including photos");
                myFendatraHelp.SetToolTip(radioButtonXlsxPictures, "Excel file XLSX including photos");
                myFendatraHelp.SetToolTip(radioButtonInventory, "Inventory lists");
                myFendatraHelp.SetToolTip(radioButtonServer, "Export to MySQL database");
                checkBoxCsv.Text = checkBoxCsv.Text+ " with " + TelneRo.CConfig.SeparatorCSV;
            }
        }

         public bool OpenFile()
         {
             // Reads the checkbox live, unlike m_OpenFile, which is only filled in when OK is
             // pressed.
             return checkBoxOpen.Checked;
         }

        private void ExportForm_Load(object sender, EventArgs e)
        {
            radioButtonWeb5.Visible = TelneRo.CConfig.HTML;

            if (TelneRo.CConfig.Etiquette != TelneRo.CConfig.Critere.NONE)
            {
                radioButtonCB.Visible = true;
            }

            radioButtonWebFD.Visible = TelneRo.CConfig.HTML;
            // Every optional choice is hidden first; only the final else branch below shows the
            // web, inventory and photo options again, so journal, inventory and DbTools modes keep
            // them hidden.
            radioButtonXlsxPictures.Visible = false;
            radioButtonXlsPictures.Visible = false;
            checkBoxWebFR.Visible = false;
            radioButtonWebFD.Visible = false;
            radioButtonWeb3.Visible = false;
            radioButtonWeb4.Visible = false;
            radioButtonWeb5.Visible = false;
            radioButtonWebFamille.Visible = false;
            radioButtonInventory.Visible = false;
            // Example: m_Brimefen = 1 shows Print and Simple Export and hides XLSX, XLS, CSV and
            // the open checkbox; 2 also shows Filtered Export.
            radioButtonBrimefenE1.Visible = m_Brimefen != 0;
            radioButtonBrimefenE2.Visible = m_Brimefen == 2;
            radioButtonBrimefenPrint.Visible = m_Brimefen != 0;
            radioButtonXlsx.Visible = (m_Brimefen == 0);
            checkBoxXls.Visible = (m_Brimefen == 0);
            checkBoxCsv.Visible = (m_Brimefen == 0);
            checkBoxOpen.Visible = (m_Brimefen == 0);

            if (m_Journal)
            {                
            }
            else if (m_Inventory)
            {
            }
            else if (m_DbTools)
            {
                // In DbTools mode the same dialog is titled for import and offers no option to
                // open the file.
                Text = "Import";
                checkBoxOpen.Visible = false;
            }
            else
	        {
                checkBoxWebFR.Visible = TelneRo.CConfig.HTML;
                radioButtonWeb3.Visible = TelneRo.CConfig.HTML;
                radioButtonWeb4.Visible = TelneRo.CConfig.HTML;
                radioButtonWeb5.Visible = TelneRo.CConfig.HTML;
                radioButtonWebFamille.Visible = TelneRo.CConfig.HTML;
                radioButtonInventory.Visible = TelneRo.CConfig.Placement > TelneRo.CConfig.Placements.Standard;
                radioButtonXlsxPictures.Visible = TelneRo.CConfig.Photo != TelneRo.CConfig.PhotoDoc.None;
                radioButtonXlsPictures.Visible = TelneRo.CConfig.Photo != TelneRo.CConfig.PhotoDoc.None;
	        }

            radioButtonWCDif.Visible = false;
            radioButtonWC_Complet.Visible = false;
            radioSftp.Visible = TelneRo.CConfig.SFTP != 0;

            // With the default "0", meaning no second connection setting, the server export choice
            // stays hidden.
            string connexion = TelneRo.CConfig.GetValue("DIVERS", "Connection2", "0");
            if (connexion == "0")
                radioButtonServer.Visible = false;

            radioButtonCB.Visible = false;
            // Labels are set after visibility so the CSV label reflects the configured separator
            // for whichever options remain shown.
            SetTexts();

            int i = 0;
            // Converts the saved enum value into an options index. A saved 0 (none) wraps to
            // uint.MaxValue in unsigned arithmetic, which matches no index. Example: saved 3 (csv)
            // gives 2, which selects checkBoxCsv.
            uint ne = TelneRo.Persistant2.GetUInt("ExportForm.txt") - 1;
            Control[] options = { checkBoxXls, radioButtonXlsx, checkBoxCsv, radioButtonCB, checkBoxWebFR, radioButtonWebFD, radioButtonWeb3, radioButtonWeb4, radioButtonWeb5, radioButtonXlsxPictures, radioButtonWebFamille, radioButtonInventory, radioButtonServer, radioSftp, radioButtonXlsPictures, radioButtonBrimefenPrint, radioButtonBrimefenE1, radioButtonBrimefenE2 };
            // A saved choice whose control is hidden in this mode is dropped, so no invisible
            // option ends up checked; values past the array's end are left as they are and match
            // nothing below.
            if (ne < options.Length && !options[ne].Visible)
                ne = uint.MaxValue;
            // Each line compares ne with the next index in the options array's order, so exactly
            // one option is checked when ne is valid; otherwise none is checked, which also clears
            // the constructor's XLSX default.
            checkBoxXls.Checked = (ne == i++);
            radioButtonXlsx.Checked = (ne == i++);
            checkBoxCsv.Checked = (ne == i++);
            radioButtonCB.Checked = (ne == i++);
            checkBoxWebFR.Checked = (ne == i++);
            radioButtonWebFD.Checked = (ne == i++);
            radioButtonWeb3.Checked = ne == i++;
            radioButtonWeb4.Checked = ne == i++;
            radioButtonWeb5.Checked = ne == i++;
            radioButtonXlsxPictures.Checked = (ne == i++);
            radioButtonWebFamille.Checked = (ne == i++);
            radioButtonInventory.Checked = (ne == i++);
            radioButtonServer.Checked = (ne == i++);
            radioSftp.Checked = (ne == i++);
            radioButtonXlsPictures.Checked = (ne == i++);
            radioButtonBrimefenPrint.Checked = (ne == i++);
            radioButtonBrimefenE1.Checked = (ne == i++);
            radioButtonBrimefenE2.Checked = (ne == i++);
        }
    }
}
