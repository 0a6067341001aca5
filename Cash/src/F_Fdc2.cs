/*
 * Loads the rows of table t_nf for a date range into the grid, totals them by payment family and
 * compares the evening till count with the morning fund plus cash takings. On load, the form hides
 * disabled payment rows and reads the morning fund from a persisted file. It then sets both date
 * pickers to today while m_FirstLoad keeps their handlers quiet, refreshes once and auto-saves a
 * CSV. Each refresh runs query, rebind, column widths, CalculateSum and header renaming in that
 * order. Printing reloads today's rows before building the ticket, and Quit checks the till
 * difference before returning OK.
 */
using System;
using System.Windows.Forms;
using IxroZa;
using TelneRo;
using ZentaLin;
using System.Data;
using System.IO;
using System.Drawing.Printing;

namespace Cash
{
    public partial class F_Fdc2: Form
    {
        ToolTip TP = FendatraDesign.MyToolTip();

        /// <summary>
        /// Its default connection is set in the constructor, and the sale detail dialog gets this
        /// same instance.
        /// </summary>
        IxroZa.LibGSM m_GSM = new IxroZa.LibGSM();

        CashTools.CTicketData m_Ticket = null;

        /// <summary>
        /// Per-payment totals; CalculateSum resets and rebuilds them on every refresh. They are
        /// doubles and are cast to decimal wherever they meet the fund amounts.
        /// </summary>
        double m_CASH = 0;
        double m_TVA = 0;
        double m_CHECK = 0;
        double m_CB = 0;
        double m_GIFT = 0;
        double m_FIDELITY = 0;
        double m_ACCOUNT = 0;
        double m_PERSONALIZED = 0;

        /// <summary>
        /// Sum of the payment totals without TVA; each CSV export ends with it as its last line.
        /// </summary>
        decimal m_PTV = 0;

        int[] m_ColWidth = new int[] { 50, 50, 50, 50, 50, 50, 50, 50 };

        public decimal m_GlobaleRemise = 0;

        /// <summary>
        /// True while Load sets both date pickers, so their ValueChanged handlers skip the query
        /// and only the one explicit refresh runs.
        /// </summary>
        bool m_FirstLoad = true;

        /// <summary>
        /// Morning fund comes from FCD_Cash.txt on load; the evening fund comes from textBox1Soir.
        /// </summary>
        decimal m_FDC_Matin = 0;
        decimal m_FDC_Soir = 0;

        CashLog m_NF525 = new CashLog();

        /// <summary>
        /// Relative path, so it is resolved against the current working directory.
        /// </summary>
        private const string FILE_HEADER = ".\\bordereau.txt";

        /// <summary>
        /// Printed x position for each grid column: column i goes to MARGIN[i], so the print loops
        /// need at most nine grid columns. LoadPrintParams can override the first eight; the ninth
        /// stays 800.
        /// </summary>
        private int[] MARGIN = { 50, 100, 250, 300, 400, 500, 600, 700, 800 };

        public F_Fdc2()
        {
            InitializeComponent();
            // Must run before any query, because the sale detail dialog reuses this connection.
            m_GSM.SetDefaultConnection();
            TP.SetToolTip(buttonCancel, "Retourne à CASH");
            TP.SetToolTip(buttonQuit, "Quitte l'application");
            TP.SetToolTip(buttonTicket, "Imprime le ticket récapitulatif");
        }

        /// <summary>
        /// Cancelling the dialog writes nothing. The grid is written as CSV first, then the same
        /// file is reopened in append mode to add m_PTV, so the order of the two writes matters.
        /// </summary>
        private void SaveDataToFiles()
        {
            saveFileDialog1.Filter = "Export(.csv)|*.csv";
            DialogResult R = saveFileDialog1.ShowDialog();
            if (R != DialogResult.OK)
                return;

            TelneRo.DGV.DGV_CopyToCSV(saveFileDialog1.FileName, DGV1);
            StreamWriter sw = new StreamWriter(saveFileDialog1.FileName, true);
            sw.WriteLine((m_PTV).ToString());

            sw.Close();
        }

        /// <summary>
        /// The file name uses the start picker's day of year padded to three digits, e.g. 5
        /// February gives DOC\CASH036.csv. The same day number in another year writes to the same
        /// name.
        /// </summary>
        private void SaveAuto()
        {
            FendatraFile.CreateDirectoryIfNotExists("DOC");
            string lFName = "DOC\\CASH" + dateTimePicker1.Value.DayOfYear.ToString("000") + ".csv";

            TelneRo.DGV.DGV_CopyToCSV(lFName, DGV1);
            StreamWriter sw = new StreamWriter(lFName, true);
            sw.WriteLine((m_PTV).ToString());

            sw.Close();
        }

        public void Set(CashTools.CTicketData Ticket)
        {
            m_Ticket = Ticket;
        }

        /// <summary>
        /// Rebuilds the per-payment totals from the rows in DGV1. An empty grid gives zero totals.
        /// </summary>
        private void CalculateSum(decimal GlobaleRemises)
        {
            m_PTV = 0;
            m_TVA = 0;
            m_CHECK = 0;
            m_CB = 0;
            m_GIFT = 0;
            m_FIDELITY = 0;
            m_CASH = 0;
            m_ACCOUNT = 0;
            m_PERSONALIZED = 0;

            foreach (DataGridViewRow dgvR in DGV1.Rows)
            {
                // A row without a value in column 1 ends the scan. The return also skips the label
                // updates, so the fields hold reset or partial totals while the labels keep their
                // previous text.
                if (dgvR.Cells[1] == null)
                    return;

                if (dgvR.Cells[1].Value == null)
                    return;

                // Any family containing "CASH_" is left out of every total.
                if (dgvR.Cells["Famille"].Value.ToString().Contains("CASH_"))
                {
                    continue;
                }

                // Checked before the switch because the configured name is not a constant. If it
                // matched one of the switch labels, this branch would take the row.
                if (dgvR.Cells["Famille"].Value.ToString() == CCashConfig.PayPersonalized)
                {
                    m_PERSONALIZED += (double)dgvR.Cells["prix"].Value;
                    continue;
                }

                // Unboxing with (double) throws unless the cell holds a boxed double, e.g. a
                // DBNull price. The empty catch then drops that row from the totals without any
                // message.
                try
                {
                    switch (dgvR.Cells["Famille"].Value.ToString())
                    {
                        // Rows in this family are counted in no total.
                        case "SORTIE":
                            break;
                        case "VAT":
                        case "TVA":
                            m_TVA += (double)dgvR.Cells["prix"].Value;
                            break;
                        case "CASH":
                            m_CASH += (double)dgvR.Cells["prix"].Value;
                            break;

                        case "Card":
                        case "CB":
                            m_CB += (double)dgvR.Cells["prix"].Value;
                            break;

                        case "Check":
                        case "Cheque":
                            m_CHECK += (double)dgvR.Cells["prix"].Value;
                            break;

                        case "Gift":
                        case "Cadeau":
                            m_GIFT += (double)dgvR.Cells["prix"].Value;
                            break;

                        case "Fidelity":
                        case "Fidélité":
                            m_FIDELITY += (double)dgvR.Cells["prix"].Value;
                            break;

                        case "Account":
                        case "En compte":
                            m_ACCOUNT += (double)dgvR.Cells["prix"].Value;
                            break;

                        // These rows go into the same cash total as CASH, so their sign decides
                        // whether they raise or lower it.
                        case "Cash back":
                        case "Rendu":
                            m_CASH += (double)dgvR.Cells["prix"].Value;
                            break;

                        default:
                            // Index and family are joined without a separator, e.g. row 3 with
                            // family Xyz shows "Ligne 3Xyz".
                            MessageBox.Show("Ligne " + dgvR.Index.ToString() + dgvR.Cells["Famille"].Value.ToString());
                            break;
                    }

                }
                catch { }
            }

            // TVA is left out: cash 100, card 50 and TVA 25 give a sold total of 150.
            double catot = m_CASH + m_CHECK + m_CB + m_GIFT + m_FIDELITY + m_ACCOUNT + m_PERSONALIZED;


            m_PTV = (decimal)catot;

            labelValTVA.Text = CashTools.DV(m_TVA, true);
            labelValSold.Text = CashTools.DV(m_PTV, true);
            labelValCash.Text = CashTools.DV(m_CASH, true);
            labelValCheques.Text = CashTools.DV(m_CHECK, true);
            labelValCB.Text = CashTools.DV(m_CB, true);
            labelValGift.Text = CashTools.DV(m_GIFT, true);
            labelValFidelity.Text = CashTools.DV(m_FIDELITY, true);
            labelValAccount.Text = CashTools.DV(m_ACCOUNT, true);
            labelValPersonalized.Text = CashTools.DV(m_PERSONALIZED, true);
        }


        /// <summary>
        /// Loads the query into a fresh DataTable and rebinds the grid. Error reports the code from
        /// opening and from loading. Only a nonzero load result offers to reset the table. The load
        /// code is returned.
        /// </summary>
        private int RefreshFromDB(string Cmd)
        {
            DataTable T = new DataTable();
            int iErr = m_NF525.Open();
            m_NF525.Error(iErr);
            iErr = m_NF525.m_Lib.LoadTable1_B(Cmd, T);
            m_NF525.Error(iErr);
            bindingSource1.DataSource = T;
            // Mono builds the columns of a new table only when the grid is bound again
            DGV1.DataSource = null;
            DGV1.DataSource = bindingSource1;
            if (iErr != 0)
            {
                bool R = Local.MyQuestion(this, "Voulez-vous créer la base NF525", false);

                if (R)
                    m_NF525.ResetTable();
            }

            return iErr;
        }

        /// <summary>
        /// Column widths can only load after the rebind creates the columns. CalculateSum reads
        /// cells by column name, so the header renaming that follows does not affect it.
        /// </summary>
        private void MyRefresh(string req)
        {
            if (DGV1.Columns["Mouvement"] != null)
                DGV1.Columns["Mouvement"].HeaderText = "Qté";

            RefreshFromDB(req);

            FendatraGrid.LoadColWidth3(DGV1, "FDC");

            CalculateSum(m_GlobaleRemise);

            RenameDGVColumns();
        }

        /// <summary>
        /// SQL BETWEEN includes both ends, so picking day D for both pickers covers D 00:00 through
        /// D+1 00:00, including rows stamped exactly at that midnight.
        /// </summary>
        private void Refresh(DateTime Start, DateTime End)
        {
            string req = "SELECT * FROM t_nf";
            req += " WHERE Dates BETWEEN " + LibSQL.DateToSQL(Start, 'B');
            req += " AND " + LibSQL.DateToSQL(End, 'B');
            MyRefresh(req);
        }

  

        /// <summary>
        /// Looking up a column by name returns null when it is missing, so a query without these
        /// five columns throws here.
        /// </summary>
        private void RenameDGVColumns()
        {
            DGV1.Columns["vente"].HeaderText = "sale";
            DGV1.Columns["famille"].HeaderText = "familly";
            DGV1.Columns["quantite"].HeaderText = "quantity";
            DGV1.Columns["prix"].HeaderText = "price";
            DGV1.Columns["tva"].HeaderText = "VAT Rate";
        }

        /// <summary>
        /// Reads config keys journee_col1 to journee_col8 from section CASH; each key falls back to
        /// the value already in MARGIN. It only runs on load.
        /// </summary>
        private void LoadPrintParams()
        {
            MARGIN[0] = CCashConfig.GetIntValue("CASH", "journee_col1", MARGIN[0]);
            MARGIN[1] = CCashConfig.GetIntValue("CASH", "journee_col2", MARGIN[1]);
            MARGIN[2] = CCashConfig.GetIntValue("CASH", "journee_col3", MARGIN[2]);
            MARGIN[3] = CCashConfig.GetIntValue("CASH", "journee_col4", MARGIN[3]);
            MARGIN[4] = CCashConfig.GetIntValue("CASH", "journee_col5", MARGIN[4]);
            MARGIN[5] = CCashConfig.GetIntValue("CASH", "journee_col6", MARGIN[5]);
            MARGIN[6] = CCashConfig.GetIntValue("CASH", "journee_col7", MARGIN[6]);
            MARGIN[7] = CCashConfig.GetIntValue("CASH", "journee_col8", MARGIN[7]);
        }

        private void PrintJournee()
        {
            // Today is always reloaded, whatever the pickers show, so the grid and labels switch
            // to today before printing.
            DateTime now = DateTime.Now;
            DateTime beginning = now.Date;
            now = DateTime.Now;
            DateTime end = now.Date;
            Refresh(beginning, end.AddHours(24));

            CLinePrinter2 LP = new CLinePrinter2("Ticket Journée");

            // The text box is read only while no evening amount has been stored yet, e.g. by an
            // earlier Quit attempt.
            if (m_FDC_Soir == 0)
                if (textBox1Soir.Text != null)
                    m_FDC_Soir = Tools.ConvToDecimal2(textBox1Soir.Text);


            if(File.Exists(FILE_HEADER))
            {
                // The optional header file is read as UTF-8, like CPrint reads its text files, and printed before the summary.
                StreamReader SR = new StreamReader(FILE_HEADER, System.Text.Encoding.UTF8, false);

                // Each header line is printed at x = 10 before the summary.
                while (SR.EndOfStream == false)
                    LP.AddLineX(10, SR.ReadLine(), true);
                
                SR.Close();
            }

            LP.AddTextX(MARGIN[1], System.DateTime.Now.ToString(), false);
            LP.AddLine("", false);
            LP.AddLine("", false);
            LP.AddTextX(MARGIN[1], "TOTAL:", true);
            LP.AddTextX(MARGIN[3], CashTools.DV(m_PTV, true), false);
            LP.AddLine("", false);
            LP.AddTextX(MARGIN[1], "TVA:", true);
            LP.AddTextX(MARGIN[3], CashTools.DV(m_TVA, true), false);
            LP.AddLine("", false);
            LP.AddTextX(MARGIN[1], "Espèces:", true);
            LP.AddTextX(MARGIN[3], CashTools.DV(m_CASH, true), false);
            LP.AddLine("", false);
            LP.AddTextX(MARGIN[1], "Chèques:", true);
            LP.AddTextX(MARGIN[3], CashTools.DV(m_CHECK, true), false);
            LP.AddLine("", false);
            LP.AddTextX(MARGIN[1], "Carte Bancaire:", true);
            LP.AddTextX(MARGIN[3], CashTools.DV(m_CB, true), false);
            LP.AddLine("", false);
            LP.AddTextX(MARGIN[1], "Cadeau:", true);
            LP.AddTextX(MARGIN[3], CashTools.DV(m_GIFT, true), false);
            LP.AddLine("", false);
            LP.AddTextX(MARGIN[1], "Fidélité:", true);
            LP.AddTextX(MARGIN[3], CashTools.DV(m_FIDELITY, true), false);
            LP.AddLine("", false);
            LP.AddTextX(MARGIN[1], "En Compte:", true);
            LP.AddTextX(MARGIN[3], CashTools.DV(m_ACCOUNT, true), false);
            LP.AddLine("", false);
            LP.AddTextX(MARGIN[1], "Matin:", true);
            LP.AddTextX(MARGIN[3], CashTools.DV(m_FDC_Matin, true), false);  
            LP.AddLine("", false);
            LP.AddTextX(MARGIN[1], "Soir:", true);
            LP.AddTextX(MARGIN[3], CashTools.DV(m_FDC_Soir, true), false);  
            LP.AddLine("", false);
            LP.AddTextX(MARGIN[1], "Différence:", true);
            // Same formula as Quit, without the multi-register case: morning 150, cash 320 and
            // evening 470 give 0.
            LP.AddTextX(MARGIN[3], CashTools.DV(m_FDC_Soir - m_FDC_Matin - (decimal)m_CASH, true), false);
            LP.AddLine("", false);
            LP.AddLine("", false);

            // Column headers print in small font, then rows print in medium font.
            LP.SetSize(CPrintLine2.FontSize.Small);

            for (int i = 0; i < DGV1.Columns.Count; i++)
            {
                string S = DGV1.Columns[i].HeaderText;
                LP.AddTextX(MARGIN[i], S, true);
            }

            LP.AddLine("", false);
            LP.SetSize(CPrintLine2.FontSize.Medium);

            foreach (DataGridViewRow dgvR in DGV1.Rows)
            {
                for (int i = 0; i < DGV1.Columns.Count; i++)
                {
                    // Cells from a DataTable hold DBNull for SQL nulls; ToString gives an empty
                    // string for DBNull.
                    string S = dgvR.Cells[i].Value.ToString();

                    LP.AddTextX(MARGIN[i], S, false);
                }
                LP.AddLine("", false);
            }
            // The printer object is only disposed after Print returns.
            LP.Print();
            LP.Dispose();
        }

        private void buttonTicket_Click(object sender, EventArgs e)
        {
            PrintJournee();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            // Retourne le montant matin si maintien de la touche enfoncée

            FendatraGrid.SaveColWidth3(DGV1, "FDC");

            if(Tools.ControlKeyPressed())
            {
                // With Ctrl held down, the evening fund is set to the morning amount and every
                // check is skipped.
                textBox1Soir.Text = m_FDC_Matin.ToString();
                DialogResult = DialogResult.OK;
            }
            else
            {
                m_FDC_Soir = Tools.ConvToDecimal2(textBox1Soir.Text);

                // A zero result is accepted only if the text is exactly "0"; any other text that
                // converts to zero asks for the amount again.
                if ((m_FDC_Soir == 0)&&(textBox1Soir.Text != "0"))
                {
                    Local.MsgBox("Saisissez le montant en caisse", "Enter final change fund");
                    textBox1Soir.Focus();
                    return;
                }

                decimal ca = (m_FDC_Soir - m_FDC_Matin - (decimal)m_CASH);

                if (CCashConfig.MultiCashRegister)
                {
                    // With several registers, the cash takings come from the persisted file
                    // instead of this grid's cash total.
                    decimal r = Tools.ConvToDecimal3(Persistant2.Get("EncaissementEspecesJourCash.txt"));

                    ca = (m_FDC_Soir - m_FDC_Matin - r);
                }

                if (ca > 0)
                    Local.MsgBox("Trop d'argent en caisse: " + CashTools.DV(ca, true), "Too much money in change fund" + CashTools.DV(ca, true));
                if (ca < 0)
                    Local.MsgBox("Il manque de l'argent en caisse: " + CashTools.DV(-ca, true), "Money missing in change fund" + CashTools.DV(-ca, true));

                // A nonzero difference needs confirmation; answering no keeps the form open with
                // DialogResult unchanged.
                if (ca != 0)
                {
                    bool R = Local.MyQuestion(this, "Quitter ?", "Exit ?");
                    if (R == false)
                        return;
                }

                DialogResult = DialogResult.OK;
            }
        }


        private void QuitForm_Load(object sender, EventArgs e)
        {
            if (CCashConfig.PayCheck == false)
            {
                labelCheques.Visible = false;
                labelValCheques.Visible = false;
            }

            if (CCashConfig.PayAccount == false)
            {
                labelAccount.Visible = false;
                labelValAccount.Visible = false;
            }

            if (CCashConfig.PayFidelity == false)
            {
                labelFidelity.Visible = false;
                labelValFidelity.Visible = false;
            }

            if (CCashConfig.PayGift == false)
            {
                labelGift.Visible = false;
                labelValGift.Visible = false;
            }

            if (Tools.IsValidString(CCashConfig.PayPersonalized) == false)
            {
                labelPersonalized.Visible = false;
                labelValPersonalized.Visible = false;
            }

            // The label text is set even when hidden, and RenameTexts leaves it alone because it
            // shows the configured name.
            labelPersonalized.Text = CCashConfig.PayPersonalized;

            DGV1.DataSource = bindingSource1;

            string FondStr = Persistant2.Get(".\\FCD_Cash.txt");

            m_FDC_Matin = Tools.ConvToDecimal2(FondStr);
            labelValFdc1.Text = CashTools.DV(m_FDC_Matin, true);

            CConfig.ChangeAppearance(this);

            // The log is opened and closed once before the first query; every query after that
            // opens it again.
            m_NF525.Open();
            m_NF525.Close();

            // Setting Value raises ValueChanged, which the flag turns into a no-op until both
            // pickers hold today.
            m_FirstLoad = true;
            dateTimePicker1.Value = System.DateTime.Now.Date;
            dateTimePicker2.Value = System.DateTime.Now.Date;
            m_FirstLoad = false;

            RefreshFromDatePickers();

            // Runs after the refresh, so the CSV holds today's rows and m_PTV.
            SaveAuto();

            LoadPrintParams();

            textBox1Soir.SelectAll();
            textBox1Soir.Focus();

            if (!CCashConfig.French)
                RenameTexts();

            buttonSaleDetails.Visible = true;
        }

        private void RenameTexts()
        {
            labelBeginning.Text = "Beginning";
            labelEnd.Text = "End";
            labelSold.Text = "Sold";
            labelTVA.Text = "VAT";
            labelCash.Text = "Cash";
            labelCB.Text = "Credit Card";
            labelAccount.Text = "Account";
            labelCheques.Text = "Check";
            labelFidelity.Text = "Fidelity";
            labelGift.Text = "Gift";
            labelFDC1.Text = "Initial Change fund";
            labelFDC2.Text = "Final Change fund";
            buttonCancel.Text = "Cancel";
            buttonTicket.Text = "Print";
            buttonQuit.Text = "Quit";
            buttonSaleDetails.Text = "Sale details";
        }

        /// <summary>
        /// The end picker's date plus 24 hours becomes the upper bound, so the whole last day is
        /// included.
        /// </summary>
        private void RefreshFromDatePickers()
        {
            DateTime dateStart = dateTimePicker1.Value.Date;
            DateTime dateEnd = dateTimePicker2.Value.Date;
            DateTime dateEndEx = dateEnd.AddHours(24);

            Refresh(dateStart, dateEndEx);
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            if (m_FirstLoad)
                return;

            RefreshFromDatePickers();
        }

        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            if (m_FirstLoad)
                return;

            RefreshFromDatePickers();
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            SaveDataToFiles();
        }

        private void buttonSaleDetails_Click(object sender, EventArgs e)
        {
            if(DGV1.SelectedCells.Count < 1)
            {
                Local.MsgBox("Veuillez selectionner au moins une ligne", "Select at least one line");
                return;
            }

            // Only the row of the first entry in SelectedCells is used; the selection is narrowed
            // to that whole row before its sale number is read.
            int firstSelectedCellRow = DGV1.SelectedCells[0].RowIndex;
            DGV1.ClearSelection();
            DGV1.Rows[firstSelectedCellRow].Selected = true;
            DataGridViewSelectedRowCollection rr = DGV1.SelectedRows;
            int idVente = Tools.ConvToInt(rr[0].Cells["Vente"].Value);

            bool R = Local.MyQuestion(this, "Ouvrir la vente " + idVente, "Open sale " + idVente);
            if (R == false)
                return;

            F_SaleDetail F = new F_SaleDetail();
            F.Set(m_GSM, idVente);
            F.ShowDialog();

            // Reloads with the picker range after the dialog closes, so edits made there show up
            // in the grid and totals.
            RefreshFromDatePickers();

        }
    }
}
