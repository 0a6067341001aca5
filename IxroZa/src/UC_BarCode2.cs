/*
 * Builds barcode labels from one of three edit panels and prints them or exports them as CSV
 * lists, with per-customer variants chosen from CConfig.Custom. InitParams hides all panels, then
 * InitLabel shows panel 0 or 1 by the sub-family setting; panel 2 appears only through the
 * Ctrl-click branch of buttonBuildList_Click. The print buttons call FillMyListFromForm, which
 * turns the visible panel into one CLabel4 in m_Labels, then PrintLabels. Handlers that touch the
 * database open m_GSM, use it and close it themselves. Some customers first pick a GSM.ini section
 * into m_Conf and reopen CConfBC with it before printing.
 */
using FenviRia;
using TelneRo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace IxroZa {
    public partial class UC_BarCode2 : UC_BarCode {

        /// <summary>
        /// Relative name, so the list is written to and launched from whatever the current
        /// directory is at that moment.
        /// </summary>
        const string SPECIAL_LIST = "SpecialLabels.csv";

        public UC_BarCode2() {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the PAGE key of section StandardName (default empty) and compares
        /// case-insensitively: with PAGE "Stock" and CurrentName "stock" it returns StandardName,
        /// otherwise CurrentName unchanged.
        /// </summary>
        string GetUserPage(string StandardName, string CurrentName)
        {
            string user_page = CConfig.GetValue(StandardName, "PAGE", "");
            if (CurrentName.ToUpper() == user_page.ToUpper())
                return StandardName;
            else
                return CurrentName;
        }

        /// <summary>
        /// Expects all panels hidden beforehand (InitParams does that) and makes exactly one of
        /// panel 0 or panel 1 visible.
        /// </summary>
        private void InitLabel()
        {
            if (CConfig.SousFamille)
            {
                uc_EditLabel1.Visible = true;
                uc_EditLabel1.LoadCombos3();
            }
            else
            {
                uc_EditLabel0.Visible = true; 
                uc_EditLabel0.LoadCombos3();
                // French captions by default; other languages replace three of them from the text
                // table, while l2 keeps its French value.
                string l1 = "Famille", l2 = "Produit", l3 = "Designation", l4 = "Référence";
                if (!Local.IsFrench() )
                {
                    l1 = Local.Text(11);
                    l3 = Local.Text(540);
                    l4 = Local.Text(25);
                }
                // With a 2D code the captions read product, designation, reference; otherwise
                // family, reference, designation, so the last two swap places.
                if (CConfBC.m_Code2D != 0)
                    uc_EditLabel0.SetText(l2, l3, l4);
                else
                    uc_EditLabel0.SetText(l1, l4, l3);
                uc_EditLabel0.SetLabel(CConfBC.m_Code128);
            }
        }

        /// <summary>
        /// With a parent it only matches the parent's size; without one it refills the family combo
        /// of panel 0, even when panel 1 is the one shown.
        /// </summary>
        public override void RefreshAll(Control Mother = null) {
            if (Mother != null) {
                Size = Mother.Size;
            }else
                uc_EditLabel0.FillComboFamily();
        }

        /// <summary>
        /// A null argument reuses the stored m_Settings, so InitParams() re-applies the last
        /// settings, as the Ctrl-click branch does to leave project mode.
        /// </summary>
        public override void InitParams(string settings = null) {
            if (settings != null)
                m_Settings = settings;
            base.InitParams(m_Settings);
            m_EtiquetteSelected = comboBoxPage.Text;
            uc_EditLabel0.Visible = false;
            uc_EditLabel1.Visible = false;
            uC_EditLabel2.Visible = false;
            InitLabel();
        }

        /// <summary>
        /// Only type 0 builds a label; any other type leaves Lab null and returns 5. Returns 1 if
        /// the customer step drops the label, 0 after replacing m_Labels with the single new label.
        /// </summary>
        protected override int FillMyListFromForm(int TypeLabel) {
            CLabel4 Lab = null;
            if (TypeLabel == 0) {
                if (CConfig.SousFamille) {
                    // With lot tracking on, panel 1 only supplies the reference and lot; the label
                    // itself is rebuilt from the product data through m_GSM.
                    if (CConfig.Lot != CConfig.LOT.NONE)
                    {
                        string reference = uc_EditLabel1.GetReference();
                        string lot = uc_EditLabel1.GetLot();
                        Lab = LibLabelFactory.MakeLabelFromProduct2(m_GSM, reference, lot, false);
                    }
                    else
                        Lab = uc_EditLabel1.GetLabel();
                }
                else
                {
                    // Panel 0 receives the selected lot when lots are tracked, otherwise the title
                    // text box content.
                    if (CConfig.Lot != CConfig.LOT.NONE) 
                        Lab = uc_EditLabel0.GetLabel(uc_EditLabel0.GetLot());
                    else
                        Lab = uc_EditLabel0.GetLabel(textBoxTitle.Text);
                }
            }
            if (Lab == null)
                return 5;
            // An invalid barcode value is reported but printing still goes on, with "1234" put in
            // its place.
            if (!Tools.IsValidString(Lab.line3)){
                Local.MsgBox("Pas de code-barre!", MESSAGES.ERROR_ARNING);
                Lab.line3 = "1234";
            }
            if (CConfig.CUSTOM(CConfig.OEM.MINOTERIE_91))
                Lab = GetLabelMinoterie(Lab);
            if (Lab == null)
                return 1;
            m_Labels.Clear();
            m_Labels.Add(Lab);
            return 0;
        }

        /// <summary>
        /// Concatenates the prefixes 01, 10 and 15 with line3, panel 0's DDM value and line4, with
        /// no separators: line3 "123", DDM "45", line4 "67" give "0112310451567". line4 is then
        /// emptied because its value now sits inside the code.
        /// </summary>
        public CLabel4 GetLabelMinoterie(CLabel4 Lab) {
            string AI01 = "01";
            string AI10 = "10";
            string AI15 = "15";
            string sql = Lab.line4;
            string ddm = uc_EditLabel0.GetDDM();
            string s3 = Lab.line3;
            string code = AI01 + s3 + AI10 + ddm + AI15 + sql;
            Lab.line3 = code;
            Lab.line4 = "";
            return Lab;
        }

        /// <summary>
        /// For this customer the user picks the GSM.ini section first, so the base handler works
        /// with the reloaded configuration.
        /// </summary>
        protected override void buttonPrintFromFile_Click(object sender, EventArgs e) {
            if (CConfig.Custom == CConfig.OEM.IXRITRO_64) {
                m_Conf = SelectConfigROFA();
                CConfBC.Open("GSM.ini", m_Conf, false);
            }
            base.buttonPrintFromFile_Click(sender, e);
        }

        protected override void buttonPrintTest_Click(object sender, EventArgs e) {
            int numErr = 1;
            // Label type selection applies only when the two-label option is on; otherwise the
            // CConfBC section already loaded stays in use.
            if (CConfig.Etiquette1_2 == 1)
            {
                if (CConfig.Custom == CConfig.OEM.IXRITRO_64)
                    m_Conf = SelectConfigROFA();
                else 
                    m_Conf = SelectConfigLabel1_2();
                CConfBC.Open("GSM.ini", m_Conf, false);
            }
            if (CConfig.Custom == CConfig.OEM.TELVAVIO_66)
                SetInfoBitel();
            // This customer bypasses FillMyListFromForm entirely and builds its own list.
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109)){
                PrintEVRAVIA();
                return;
            }
            numErr = FillMyListFromForm(0);
            if (numErr > 0)
                return;
            PrintLabels();
            if (m_PrintError != 0)
                MessageBox.Show("Barcode value error (2) : " + m_PrintError.ToString() + "\r\n" + CLabel2.ErrorMsg);
        }

        /// <summary>
        /// Opens m_GSM and must close it on every exit; both cancel paths close it before
        /// returning.
        /// </summary>
        private void PrintEVRAVIA() {
            m_GSM.Open(null);
            m_Labels.Clear();
            int nblabel = Tools.ConvToInt(textBoxQty.Text);
            CConfBC.Open("GSM.ini");
            // A mode other than 0 or 1 adds no labels, yet PrintLabels is still called with the
            // emptied list.
            switch (m_ModeEVRAVIA) {
            case 0:
                FendatraDatePicker sdp = new FendatraDatePicker();
                sdp.Set("Date de réception", "Etiquette");
                sdp.ShowDialog();
                DateTime dt = sdp.GetDate();
                if (sdp.m_Cancel) {
                    m_GSM.Close();
                    return;
                }

                if (!Specifique_EVRAVIA.ChoicePrinter()) {
                    m_GSM.Close();
                    return;
                }

                // Each copy re-reads the reference; a value holding several references separated
                // by ';' yields one label per reference, so "A;B" with quantity 2 gives 4 labels.
                for (int i = 0; i < nblabel; i++) {
                    string reference = uc_EditLabel0.GetReference();
                    if (reference.Contains(";")) {
                        string[] pbs = reference.Split(';');
                        foreach (string pb in pbs) {
                            CProduct p = m_GSM.GetProductByReference(pb);
                            CLabel4 Lab = new CLabel4();
                            // Ref[0], Ref[2], Ref[3] and Ref[4] are indexed directly, so the
                            // product needs at least five Ref entries.
                            Lab.line1 = p.Ref[0];   //Famille
                            Lab.line2 = p.Designation;  //Reference = designation
                            Lab.line3 = p.Reference;    //et Reference = code-barres
                            Lab.line5 = p.Ref[4] + " CTRL : " + p.Ref[3];
                            Lab.line4 = dt.ToShortDateString();
                            Lab.line6 = p.Ref[2];
                            m_Labels.Add(Lab);

                        }
                    } else {
                        CProduct p = m_GSM.GetProductByReference(reference);
                        CLabel4 Lab = new CLabel4();
                        Lab.line1 = p.Ref[0];   //Famille
                        Lab.line2 = p.Designation;  //Reference = designation
                        Lab.line3 = p.Reference;    //et Reference = code-barres
                        Lab.line5 = p.Ref[4] + " CTRL : " + p.Ref[3];
                        Lab.line4 = dt.ToShortDateString();
                        Lab.line6 = p.Ref[2];
                        m_Labels.Add(Lab);
                    }
                }
                break;
            case 1:
                if (!Specifique_EVRAVIA.ChoicePrinter()) {
                    m_GSM.Close();
                    return;
                }
                // Mode 1 takes all text from panel 0's combos and does not query the product
                // table.
                for (int i = 0; i < nblabel; i++) {
                    string reference = uc_EditLabel0.GetReference();
                    string designation = uc_EditLabel0.GetDesignation();
                    string famille = uc_EditLabel0.GetFamille();
                    CLabel4 Lab = new CLabel4();
                    Lab.line2 = designation;
                    Lab.line3 = famille;
                    Lab.line1 = reference;
                    m_Labels.Add(Lab);
                }
                break;
            }
            m_GSM.Close();
            PrintLabels();
            if (m_PrintError != 0)
                MessageBox.Show("Barcode value error (2) : " + m_PrintError.ToString() + "\r\n" + CLabel2.ErrorMsg);
            // After printing, the form is reset for the next entry: combo cleared and quantity
            // back to 1.
            uc_EditLabel0.ResetCombo();
            textBoxQty.Text = "1";
        }

        /// <summary>
        /// Each of the quantity copies rebuilds and prints the single label; the loop stops at the
        /// first non-zero error, and a quantity of 0 prints nothing.
        /// </summary>
        protected override void buttonPrint_Click(object sender, EventArgs e) {
            int numErr = 0;
            int nblabel = Tools.ConvToInt(textBoxQty.Text);
            if (CConfig.Custom == CConfig.OEM.TELVAVIO_66)
                SetInfoBitel();
            for (int i = 0; i < nblabel; i++) {
                // Only page index 0 produces a label; other indexes make FillMyListFromForm return
                // 5, which ends the loop without printing.
                numErr = FillMyListFromForm(comboBoxPage.SelectedIndex);
                numErr += PrintLabels();
                if (numErr != 0)
                    return;
            }
        }
        /// <summary>
        /// A result of 0 (first entry) selects section Etiquette1; any other result, the second
        /// entry included, selects Etiquette2.
        /// </summary>
        public string SelectConfigROFA() {
            FendatraSelectForm sf=new FendatraSelectForm();
            sf.SetRadio();
            List<string> l = new List<string>();
            string s1 = "88 Etiquette produit semi-fini";
            string s2 = "89 Etiquette produit fini";
            l.Add(s1);
            l.Add(s2);
            sf.Set(l);
            DialogResult rc = sf.ShowDialog();
            if (sf.GetResult() == 0)
                return "Etiquette1";
            else
                return "Etiquette2";
        }
        /// <summary>
        /// The choice is matched on the text before its first space, "1." or "2."; an empty or
        /// unmatched string keeps the default Etiquette1.
        /// </summary>
        public string SelectConfigLabel1_2() {
            string res = "Etiquette1";

            List<string> l = new List<string>();
            l.Add("1. Etiquette produit");
            l.Add("2. Etiquette affaire/client");
            string s1 = SelectConfigEtiquette(l);
            string[] s0;
            s0 = s1.Split(' ');
            switch (s0[0]) {
                case "1.":
                    res = "Etiquette1";
                    break;
                case "2.":
                    res = "Etiquette2";
                    break;
            }
            return res;
        }
        public string SelectConfigEtiquette(List<string> lst) {
            string t = "";
            FendatraSelectForm sf = new FendatraSelectForm();
            sf.SetLst(lst);
            sf.SetColors(BackColor);
            sf.ShowDialog();
            t = sf.GetString();
            return t;
        }
        /// <summary>
        /// Asks for a quantity (default "1") and norms (default empty) and stores them in fields
        /// for the later print step.
        /// </summary>
        public void SetInfoBitel() {

            FendatraMessageForm sm = new FendatraMessageForm();
            FendatraMessageForm sm2 = new FendatraMessageForm();
            m_BitelQte = sm.GetString("Quantité", "1", null, false);
            m_BitelNormes = sm2.GetString("Normes", "", null, false);
        }

        protected override void buttonConfig_Click(object sender, EventArgs e) {
            if (CConfig.Custom == CConfig.OEM.IXRITRO_64) {
                m_Conf = SelectConfigROFA();
            }
            base.buttonConfig_Click(sender, e);
        }

        /// <summary>
        /// Writes one CSV line of six fields per lot of each reference into the chosen list file.
        /// Stops at the first null entry, and returns the number of references handled, not the
        /// number of lines written.
        /// </summary>
        private int GenerateListLabelLotsToques(List<object> MyObj, bool multiple){
            int nb = 0;
            Cursor.Current = Cursors.WaitCursor;
            StreamWriter w = new StreamWriter(saveFileDialog1.FileName, false, Encoding.UTF8);
            m_GSM.Open(null);
            foreach (object o in MyObj)
            {
                if (o == null)
                    break;
                // Single quotes in the reference are doubled so the value stays inside the SQL
                // string literal.
                List<string> lk = m_GSM.GetMyStringList("SELECT Nom FROM t_lots where reference = '" + ((string)o).Replace("'", "''") + "'");
                if (lk == null)
                    MessageBox.Show("Aucun lot pour la référence " + (string)o);
                else
                {
                    foreach (string s in lk)
                    {
                        CLabel4 Lab = LibLabelFactory.MakeLabelFromProduct2Express(m_GSM, (string)o, s, multiple);
                        w.WriteLine(Lab.line1 + ";" + Lab.line2 + ";" + Lab.line3 + ";" + Lab.line4 + ";" + Lab.line5 + ";" + Lab.line6 + ";");
                    }
                }
                nb++;
            }
            m_GSM.Close();
            w.Close();
            Cursor.Current = Cursors.Default;
            return nb;
        }
        /// <summary>
        /// Writes quantity lines to SPECIAL_LIST, appending a running index to line3: line3 "P"
        /// with quantity 3 gives P0, P1, P2. Then opens the file.
        /// </summary>
        private void GenerateProjectsList()
        {
            CLabel4 l4 = uC_EditLabel2.GetLabel(textBoxTitle.Text);
            string s3 = l4.line3;
            int nb = Tools.ConvToInt(textBoxQty.Text);
            StreamWriter w = new StreamWriter(SPECIAL_LIST, false, Encoding.UTF8);
            for (int i = 0; i < nb; i++)
                w.WriteLine(l4.line1 + ";" + l4.line2 + ";" + s3 + i + ";");
            w.Close();
            Tools.Launcher(SPECIAL_LIST, true);

        }

        protected override void buttonBuildList_Click(object sender, EventArgs e) {
            // The selected lot is kept in m_Lot before any list is built.
            if (CConfig.Lot != CConfig.LOT.NONE)
                m_Lot = uc_EditLabel0.comboBoxLot.Text;
             if ((ModifierKeys & Keys.Control) == Keys.Control)
             {
                // First Ctrl+click: the project to number is chosen in UC_EditLabel2; the second writes the list and goes back to the page's labels
                if (!uC_EditLabel2.Visible)
                {
                    m_EtiquetteSelected = "Affaires";
                    uc_EditLabel0.Visible = uc_EditLabel1.Visible = false;
                    uC_EditLabel2.Visible = true;
                    uC_EditLabel2.LoadCombos3();
                    return;
                }
                GenerateProjectsList();
                InitParams();
                 return;
            }
            else
            {
                 bool bEAN = false;
                if (CConfBC.m_CodeEAN != 0)
                    bEAN = VerifyEAN();
                saveFileDialog1.FileName = m_LastFile;
                if (Local.IsFrench())
                    saveFileDialog1.Filter = "fichier liste (*.csv)|*.csv";
                else {
                    saveFileDialog1.Filter = "list (*.csv)|*.csv";
                }
                saveFileDialog1.FilterIndex = 1;
                string s = Local.Text(603);
                // The current directory is saved and restored around the dialog, since the dialog
                // can change it and relative names such as GSM.ini and SPECIAL_LIST depend on it.
                string cu = Environment.CurrentDirectory;
                DialogResult rc = saveFileDialog1.ShowDialog();
                Environment.CurrentDirectory = cu;
                if (rc != DialogResult.OK)
                    return;
                m_LastFile = saveFileDialog1.FileName;
                int openval = m_GSM.Open(null);
                if (openval != 0) {
                    m_GSM.Error();
                    return;
                }
                int k = 0;
                List<object> MyObj = null;
                List<CLabel4> lstLabel = new List<CLabel4>();
                // Code 128 type 35 writes two files: lot labels to a sibling file with "_Lots"
                // added to its name ("list.csv" gives "list_Lots.csv"), then the product list to
                // the chosen file.
                if (CConfBC.m_Code128 == 35)
                {
                    MyObj = m_GSM.ExecuteReader("SELECT DISTINCT reference from t_lots");
                    foreach (object o in MyObj)
                    {
                        // Lot labels from every reference accumulate in lstLabel, and k sums the
                        // counts generateList128Lots returns.
                        List<CLot> l = m_GSM.GetLotList((string)o, 'X');
                        k += generateList128Lots(l, lstLabel);
                    }
                    string sf = Path.Combine(Path.GetDirectoryName(saveFileDialog1.FileName), Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "_Lots" + Path.GetExtension(saveFileDialog1.FileName));
                    StreamWriter t = null;
                    // The encoding follows the import setting: UTF-8 when ImportCSV_UTF7 is 0,
                    // UTF-7 otherwise.
                    if (CConfig.ImportCSV_UTF7 == 0)
                        t = new StreamWriter(sf, false, Encoding.UTF8);
                    else
                        t = new StreamWriter(sf, false, Encoding.UTF7);
                    foreach (CLabel4 l2 in lstLabel)
                        t.WriteLine(l2.line1 + ";" + l2.line2 + ";" + l2.line3 + ";" + l2.line4 + ";" + l2.line5 + ";" + l2.line6 + ";");
                    t.Close();
                    MyObj = m_GSM.ExecuteReader("SELECT reference from t_produits WHERE Famille like '%§%'");
                    // k is overwritten here, so the reported line count covers only the products
                    // whose family contains '§'.
                    k = GenerateListLabel(MyObj);
                } else {
                    if (CConfig.Custom == CConfig.OEM.IXRITRO_64)
                    {
                        m_Conf = SelectConfigROFA();
                        CConfBC.Open("GSM.ini", m_Conf, false);
                    }
                    // References come newest first (descending ID), and the list follows that
                    // order.
                    MyObj = m_GSM.ExecuteReader("SELECT reference from t_produits ORDER BY ID DESC");
                    switch (CConfig.Custom) {
                        case CConfig.OEM.TOQUES_82:
                            k = GenerateListLabelLotsToques(MyObj, multiple);
                            break;
                        case CConfig.OEM.EVRAVIA_109:
                            k = Specifique_EVRAVIA.GenerateListLabelEVRAVIA(m_GSM, saveFileDialog1, m_ModeEVRAVIA);
                            break;
                        default:
                            k = GenerateListLabel(MyObj);
                            break;
                    }
                }
                // The connection is closed before the result prompt so it is not held open while
                // the dialog waits.
                m_GSM.Close();
                string msg0 = Local.Text(259);
                string msg = saveFileDialog1.FileName + "\r\ngénéré avec succès: " + k.ToString() + " lignes\r\n";
                bool kk = Local.MyQuestion(this, msg + "\r\nOuvrir le fichier", msg0, false);

                if (kk)
                    Tools.Launcher(saveFileDialog1.FileName, true);
            }
        }
    }
}
