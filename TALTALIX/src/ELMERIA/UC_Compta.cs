/*
 * Accounting screen that reconciles unpaid sales with lines imported from bank statements. Sales
 * are loaded into the top grid by queries on t_ventes joined to t_societes. Bank credits and
 * debits go into the bottom grids from t_bank and t_expenses, and a card-payment CSV fills an
 * unbound grid. Every query result passes through RefreshFromDB, which rebinds whichever grid
 * shares the given BindingSource. A sale is matched to a bank line by writing the sale ID list
 * into the bank row and closing each sale; afterwards only bank lines whose vente is '0' are shown
 * again. Database access goes through the single m_GP instance, opened and closed around each
 * operation.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BeldaTro;
using TaltalixLib;

namespace ELMERIA
{
    public partial class UC_Compta : TelneRo.UC_Mother
    {
        #region Properties

        /// <summary>
        /// Relative path, resolved against the working directory. It is deleted when the control
        /// loads and opened by the Logs button.
        /// </summary>
        private const string LOGFILE = "temp\\log.txt";

        /// <summary>
        /// One shared connection object for every handler. Each operation brackets its calls with
        /// Open and Close, so a handler must not return between them without closing.
        /// </summary>
        private LibSQL_TALTALIX m_GP = new LibSQL_TALTALIX();

        #endregion

        #region Constructors

        /// <summary>
        /// Sales, bank and expenses grids are bound through the designer's three BindingSources.
        /// The card-payment grid stays unbound and is filled row by row in rButtonPayzen_Click.
        /// </summary>
        public UC_Compta()
        {
            InitializeComponent();
            // Binding must follow InitializeComponent, because the grids and BindingSources are
            // created there.
            dataGridViewSales.DataSource = this.bindingSource1;
            dataGridViewBank.DataSource = this.bindingSource2;
            dataGridViewExpenses.DataSource = this.bindingSource3;
            Text = "Compta 15/09";
        }

        #endregion

        #region DB
        // Requete des ventes
        const string ReqTaltalix = "SELECT t_ventes.ID, nom, type, montant, commentaire from t_ventes, t_societes WHERE" +
                                                " (t_societes.id = t_ventes.id_societe) AND (reel = 0)";
        /// <summary>
        /// Unlike ReqTaltalix, this query has no reel filter and only four columns, with no
        /// commentaire. UpdateVenteRowFromDB therefore checks the column count before writing
        /// column 4.
        /// </summary>
        const string ReqTaltalixClosed = "SELECT t_ventes.ID, nom, type, montant from t_ventes, t_societes WHERE" +
                                                " (t_societes.id = t_ventes.id_societe)";

        /// <summary>
        /// Doubles each single quote so the text can sit inside a '...' SQL literal, e.g. l'atelier
        /// becomes l''atelier. A null value gives an empty string, which turns a LIKE '%%' filter
        /// into a match on every row.
        /// </summary>
        private static string SqlEscape(string value)
        {
            if (value == null) return "";
            return value.Replace("'", "''");
        }

        private void RefreshFromDB(string Cmd, BindingSource BS)
        {
            // A fresh table on each call. The grid is rebound to it even when LoadTable1 reports
            // an error, so a failed query leaves whatever rows the table holds, possibly none.
            DataTable DT = new DataTable();
            int iError = m_GP.LoadTable1(Cmd, DT);
            // The current cell (in edit after a double click) is left first: under Mono the grid
            // fails on it once its row is removed.
            foreach (DataGridView DGV in new DataGridView[] { dataGridViewSales, dataGridViewBank, dataGridViewExpenses })
                if (DGV.DataSource == BS) DGV.CurrentCell = null;
            BS.DataSource = DT;
            // Bound again: under Mono a grid does not take the columns of a new data source given
            // to its BindingSource. The new columns then take the saved widths.
            foreach (TelneRo.FendatraDGV DGV in new TelneRo.FendatraDGV[] { dataGridViewSales, dataGridViewBank, dataGridViewExpenses })
                if (DGV.DataSource == BS) { DGV.DataSource = null; DGV.DataSource = BS; DGV.LoadColWidthAndHeaderHeight(); }
            // After a load error the user may create the tables. CreateBank ends by reloading the
            // bank grids through this same method.
            if (iError != 0)
            {
                m_GP.Error(iError);
                bool b1 = TelneRo.Local.MyQuestion(this, "Créer les tables compta");
                if (b1) CreateBank();
            }
        }

        private void RefreshAllVentes()
        {
            RefreshFromDB(ReqTaltalix, bindingSource1);
        }

        #endregion

        #region Events

        /// <summary>
        /// Only Enter triggers the search. Other keys are left to the TextBox, so typing builds the
        /// filter text first.
        /// </summary>
        private void textBoxClient_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            // Same base query as ReqTaltalix, narrowed to company names containing the typed text.
            RefreshFromDB("SELECT t_ventes.ID, nom, type, montant, commentaire from t_ventes, t_societes WHERE" +
                                                " (t_societes.id = t_ventes.id_societe) AND (reel = 0)" +
                                                " AND nom like '%" + SqlEscape(textBoxClient.Text) + "%'", bindingSource1);
        }

        /// <summary>
        /// The filter is inserted between the table name and ORDER BY, so it must be empty or start
        /// with WHERE. Example: "WHERE vente='0'" gives "select * from t_bank WHERE vente='0' ORDER
        /// by ID DESC". The expenses grid is always reloaded without any filter.
        /// </summary>
        private void RefreshAllBank(string filter="")
        {
            string strCmd = "select * from t_bank ";
            strCmd += filter;
            strCmd += " ORDER by ID DESC";
            RefreshFromDB(strCmd, bindingSource2);

            strCmd = "select * from t_expenses";
            RefreshFromDB(strCmd, bindingSource3);
        }

        private void textBoxMontantBank_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            // The amount is matched as text with LIKE, so typing 50 also finds 150 and 50.5.
            RefreshFromDB("select * from t_bank WHERE montant like '%" + SqlEscape(textBoxMontantBank.Text) + "%'", bindingSource2);
        }

        private void textBoxClientBank_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            RefreshFromDB("select * from t_bank WHERE societe like '%" + SqlEscape(textBoxClientBank.Text) + "%'", bindingSource2);
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            RefreshAllVentes();
        }

        /// <summary>
        /// Saved column widths are restored before the first load. RefreshFromDB restores them
        /// again on each rebind, but the card-payment grid relies only on this call. The bank grid
        /// starts on unmatched lines only.
        /// </summary>
        private void F_Compta_Load(object sender, EventArgs e)
        {
            dataGridViewSales.LoadColWidthAndHeaderHeight();
            dataGridViewPayzen.LoadColWidthAndHeaderHeight();
            dataGridViewBank.LoadColWidthAndHeaderHeight();
            // The log from the previous session is removed, so the Logs button shows only this
            // session's traces.
            File.Delete(LOGFILE);
            RefreshAllVentes();
            RefreshAllBank("WHERE vente='0'");

            rButtonBank.BackColor = System.Drawing.Color.LimeGreen;
            rButtonPayzen.BackColor = System.Drawing.Color.LimeGreen;

            ToolTip myToolTip1 = new ToolTip();
            myToolTip1.SetToolTip(rButtonExport, "export");
            myToolTip1.SetToolTip(buttonRefresh, "Affiche les ventes TALTALIX en cours");
            myToolTip1.SetToolTip(rButtonVerifTaltalix1, "RAZ statut DETTE si plus de dette");
            myToolTip1.SetToolTip(rButtonVerifTaltalix2, "Positionne statut DETTE");
            myToolTip1.SetToolTip(rButtonLogs, "Affiche le log");
            myToolTip1.SetToolTip(rButtonExportVentes, "Exporte le fichier Vente");
            myToolTip1.SetToolTip(rButtonPayzen, "Affiche le fichier Payzen\r\nCtrl pour le site");
            myToolTip1.SetToolTip(rButtonBank, "Charge fichier BPDA\r\nCtrl pour le site");
            myToolTip1.SetToolTip(rButtonCreateBank, "RAZ table Recettes et Débits! DANGER!");
            myToolTip1.SetToolTip(rButtonTotal2, "Total des lignes banque selectionnées");
        }

        /// <summary>
        /// Lists companies whose status contains "ette". For each one it fills a CBank object, then
        /// closes the connection and reloads the sales.
        /// </summary>
        private void ButtonStatusDettes_Click(object sender, EventArgs e)
        {
            int iError = 0;
            m_GP.Open();
            const string cmd = "SELECT nom from t_societes WHERE status like '%ette%'";
            var compList = m_GP.GetMyStringList(cmd);
            if (compList != null)
            {
                foreach (string sVente in compList)
                {
                    CBank bank = new CBank();
                    bank.montant = 0;
                    bank.company = sVente;
                    bank.vente = "0";
                    bank.facture = "";
                    bank.statut = "";
                    m_GP.Error(iError);
                }
            }
            m_GP.Close();
            RefreshAllVentes();
        }

        /// <summary>
        /// Each table gets its own confirmation, so the user can recreate t_bank without touching
        /// t_expenses, or the reverse. The connection is opened before the questions and closed
        /// after both.
        /// </summary>
        public void CreateBank()
        {
            int iError = 0;
            m_GP.Open();
            bool b2 = TelneRo.Local.MyQuestion(this, "Etes-vous sûr de créer la banque des crédits ?");
            if (b2)
            {
                iError = m_GP.CreateBank("t_bank");
                m_GP.Error(iError);
            }

            b2 = TelneRo.Local.MyQuestion(this, "Etes-vous sûr de créer la banque des dépenses ?");
            if (b2)
            {
                iError = m_GP.CreateBank("t_expenses");
                m_GP.Error(iError);
            }
            m_GP.Close();
            RefreshAllBank("WHERE vente='0'");
        }
        private void rButtonCreateBank_Click(object sender, EventArgs e)
        {
            CreateBank();
        }

        /// <summary>
        /// ExecuteReader returns one flat list of values, four per row in the select order: ID,
        /// nom, type, montant. Example: 12 values give iMax = 3, and i1 walks 0..11.
        /// </summary>
        private void rButtonVentes_Click(object sender, EventArgs e)
        {
            int iError = 0;
            m_GP.Open();
            string strCmd = "SELECT t_ventes.ID, nom, type, montant from t_ventes, t_societes WHERE";
            strCmd += " (t_societes.id = t_ventes.id_societe) AND (reel = 0)";
            var archivySales = m_GP.ExecuteReader(strCmd);
            int i1 = 0;
            if (archivySales != null)
            {
                int iMax = archivySales.Count / 4;
                while (iMax-- > 0)
                {
                    CBank bank = new CBank();
                    bank.id = TelneRo.Tools.ConvToInt(archivySales[i1++]);
                    bank.company = archivySales[i1++].ToString();
                    bank.vente = archivySales[i1++].ToString();
                    bank.montant = TelneRo.Tools.ConvToDecimal(archivySales[i1++]);
                    bank.facture = "";
                    bank.statut = "";
                    m_GP.Error(iError);
                }
            }
            m_GP.Close();
            RefreshAllVentes();
        }

        /// <summary>
        /// With Ctrl held, the payment provider's merchant site is opened instead of a file.
        /// </summary>
        private void rButtonPayzen_Click(object sender, EventArgs e)
        {
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                TelneRo.Tools.Launcher("https://secure.payzen.eu/vads-merchant/");
                return;
            }
            openFileDialog1.Filter = "fichier csv (Listing*.csv)|Listing*.csv|All Files|*.*";
            DialogResult dr = openFileDialog1.ShowDialog();
            if (dr != DialogResult.OK) return;

            // Columns are rebuilt on each load, so the grid always holds Date, Libelle and Montant
            // in that order. SearchInDGV reads column 2 as the amount.
            dataGridViewPayzen.Rows.Clear();
            dataGridViewPayzen.Columns.Clear();
            dataGridViewPayzen.Columns.Add("Date", "Date");
            dataGridViewPayzen.Columns.Add("Libelle", "Libelle");
            dataGridViewPayzen.Columns.Add("Montant", "Montant");

            m_GP.Open();
            string strPath = openFileDialog1.FileName;
            StreamReader sr = new StreamReader(strPath);
            while (!sr.EndOfStream)
            {
                string s1 = sr.ReadLine();
                string[] tabS = s1.Split(';');
                // Lines with four or more fields are kept. Field 1 goes to Montant and field 2 to
                // Libelle, so the file order is swapped in the grid.
                if (tabS.Length > 3)
                    dataGridViewPayzen.Rows.Add(tabS[0], tabS[2], tabS[1]);
            }
            sr.Close();
            m_GP.Close();
        }

        /// <summary>
        /// Updates the grid in place instead of re-running the query, so the user's selection and
        /// scroll position stay as they are. The data row is found by its ID in column 0.
        /// </summary>
        private void UpdateVenteRowFromDB(CVente Vente)
        {
            DataGridViewRow row = TelneRo.DGV.DGV_GetSelectedRow(dataGridViewSales);
            if (row == null) return;
            DataTable dt1 = (DataTable)bindingSource1.DataSource;
            // Marks the table as unchanged before the values below are written.
            dt1.AcceptChanges();
            DataRow oRow = null;
            // Recherche de la ligne du datatable
            foreach (DataRow dr in dt1.Rows)
            {
                if (dr[0] == null) return;
                // Rows whose first cell is not a boxed int are skipped rather than compared.
                if (!(dr[0] is int)) continue;
                if ((int)dr[0] == Vente.id)
                {
                    oRow = dr;
                    break;
                }
            }
            if (oRow == null) return;
            // Only queries with a fifth column (commentaire) get the comment. The closed-sales
            // view has four columns.
            if (dt1.Columns.Count > 4) oRow[4] = Vente.commentaire;
            oRow[3] = Vente.montant;
            // Refresh de la ligne affichée
            dataGridViewSales.Enabled = false;
            dataGridViewSales.Enabled = true;
        }

        /// <summary>
        /// The current cell value becomes the default answer. When it holds at least two ':'
        /// separators, only the third part is kept, e.g. "a:b:c" proposes "c". It returns whatever
        /// GetString returns, and callers test it with IsValidString.
        /// </summary>
        private string GetText(string question, object val)
        {
            TelneRo.FendatraMessageForm SMF1 = new TelneRo.FendatraMessageForm();
            string str1 = val.ToString();
            string[] st = str1.Split(':');
            if (st.Length > 2) str1 = st[2];
            SMF1.ShowCancelButton("Annuler");
            return SMF1.GetString(question, str1, null, false);
        }

        /// <summary>
        /// Double clic sur une vente (Taltalix)
        /// Eventuellement afficher info client
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewSales_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            int iRow = e.RowIndex;
            int iCol = e.ColumnIndex;
            if (iRow < 0) return;
            if (iCol < 0) return;

            string rep = null;
            DataGridViewRow row = dataGridViewSales.Rows[iRow];
            // Column 1 holds the company name (nom) in both sales queries, and the contact form
            // opens on that name.
            string strCompanyName = row.Cells[1].Value.ToString();

            // Columns are told apart by the names that come from the SQL select ("montant",
            // "commentaire"). Renaming them in a query changes which branch runs.
            if (dataGridViewSales.Columns[iCol].Name == "montant")
            {
                rep = GetText("Nouveau montant", row.Cells[iCol].Value);
                if (TelneRo.Tools.IsValidString(rep))
                {
                    // Column 0 must hold the sale ID as an int, as produced by the ReqTaltalix select.
                    int iVente = (int)row.Cells[0].Value;
                    // Open's return value seeds iError, so a failed open and a failed update are
                    // added into one code for Error.
                    int iError = m_GP.Open();
                    iError += m_GP.UpdateVenteMontant(iVente, TelneRo.Tools.ConvToDecimal(rep));
                    // reread row
                    CVente vente = m_GP.GetVente(iVente);
                    m_GP.Close();
                    m_GP.Error(iError);
                    UpdateVenteRowFromDB(vente);
                }
            } //is montant
            else if (dataGridViewSales.Columns[iCol].Name == "commentaire")
            {
                rep = GetText("Nouveau commentaire", row.Cells[iCol].Value);
                if (TelneRo.Tools.IsValidString(rep))
                {
                    // The stored comment is stamped with the short date and the machine name, e.g.
                    // "<date> PC1 relancé".
                    rep = DateTime.Now.ToShortDateString() + " " + Environment.MachineName + " " + rep;
                    int iVente = (int)row.Cells[0].Value;
                    int iError = m_GP.Open();
                    iError += m_GP.UpdateVenteComment(iVente, rep);
                    // reread row
                    CVente vente = m_GP.GetVente(iVente);
                    m_GP.Close();
                    m_GP.Error(iError);
                    UpdateVenteRowFromDB(vente);
                }
            } //is commment
            else
            {
                // A double click on any other column opens the contact form for that sale's
                // company.
                FormContact dlg = new FormContact();
                dlg.SetColors(BackColor, buttonRefresh.BackColor);
                dlg.SetName(strCompanyName);
                dlg.Show();
            }
        }

        //--------------------------------------

        private void SearchInDGV(TextBox TxBox, DataGridView DGV)
        {
            // The box colour tells the result: lime when at least one row matched, yellow when
            // none.
            TxBox.BackColor = Color.White;
            string strSearch = TxBox.Text;
            decimal d1 = TelneRo.Tools.ConvToDecimal(strSearch);
            // Rows are selected when their amount lies strictly within ±10% of the typed value.
            // Example: 100 gives bounds 90 and 110; 95 and 109.99 match, while 90 and 110 do not.
            decimal dBorne1 = d1 * (decimal)1.1;
            decimal dBorne2 = d1 * (decimal)0.9;
            int iCount = 0;
            DGV.ClearSelection();
            // Col 2 -> montant
            foreach (DataGridViewRow row in DGV.Rows)
            {
                string str1 = row.Cells[2].Value.ToString();
                // The decimal point is turned into a comma before ConvToDecimal, so "12.50" and
                // "12,50" give the same value.
                str1 = str1.Replace(".", ",");
                decimal dMontant = TelneRo.Tools.ConvToDecimal(str1);
                if (dMontant > dBorne2 && dMontant < dBorne1)
                {
                    row.Selected = true; // DGVRow avec scroll
                    iCount++;
                }
            }
            if (iCount > 0) TxBox.BackColor = Color.Lime;
            else TxBox.BackColor = Color.Yellow;
        }
        #endregion

        private void rButtonLogs_Click(object sender, EventArgs e)
        {
            // Opens the log file with whatever program the system associates with it.
            TelneRo.Tools.Launcher(LOGFILE);
        }

        private void textBoxPayzen_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') SearchInDGV(textBoxPayzen, dataGridViewPayzen);
        }

        private void textBoxVenteMontant_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            // Same as the client search, narrowed by an amount matched as text with LIKE.
            RefreshFromDB("SELECT t_ventes.ID, nom, type, montant, commentaire from t_ventes, t_societes WHERE" +
                                                " (t_societes.id = t_ventes.id_societe) AND (reel = 0)" +
                                                " AND montant like '%" + SqlEscape(textBoxVenteMontant.Text) + "%'", bindingSource1);
        }

        /// <summary>
        /// Conversion d'une date jj/mm/aaaa en aaaa/mm/jj
        /// </summary>
        /// <param name="sdate"></param>
        /// <returns></returns>
        private string UsDate(string sdate)
        {
            // Example: "03/05/2021" splits into 03, 05, 2021 and becomes "2021/05/03".
            string sOut;
            string[] tabUsDate = sdate.Split('/');
            // Any text that does not split into exactly three parts gets a fixed fallback string
            // instead of an error.
            if (tabUsDate.Length != 3) return "2020/31/12";
            // if date is already US exit
            if (tabUsDate[0].Contains("202")) return sdate;
            sOut = tabUsDate[2] + "/" + tabUsDate[1] + "/" + tabUsDate[0];
            return sOut;
        }

        /// <summary>
        /// Suppression du statut DETTE pour les sociétés n'en ayant pas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rButtonSupprimeDette_Click(object sender, EventArgs e)
        {
            // Companies are read by their ca field containing "DET". A company stays in debt while
            // any of its sales still has reel = 0.
            int iCount = 0;
            int iError = 0;
            m_GP.Open();
            var compList = m_GP.GetMyIntList("SELECT id from t_societes WHERE ca like '%DET%'");
            // When the list is null the connection is closed before returning.
            if (compList == null) { m_GP.Close(); return; }
            foreach (int id in compList)
            {
                string strCmd = "SELECT id from t_ventes where reel = 0 AND id_societe=" + id.ToString();
                // A null result and an empty list both mean no open sale.
                var payDebts = m_GP.ExecuteReader(strCmd);
                if (payDebts == null || payDebts.Count == 0)
                {
                    CCompany company = m_GP.GetCompany(id);
                    bool b1 = TelneRo.Local.MyQuestion(this, "Aucune dette pour " + company.Nom + "\r\nmise à jour");
                    if (b1)
                    {
                        string sca = company.ca;
                        // "_DETTE" is removed before "_DET". In the other order, "X_DETTE" would
                        // become "XTE"; in this order it becomes "X".
                        sca = sca.Replace("_DETTE", "");
                        sca = sca.Replace("_DET", "");
                        company.ca = sca;
                        m_GP.UpdateCompany(company);
                        TelneRo.CLog.Trace("Fin DETTE pour la société " + company.Nom);
                        iCount++;
                    }
                    m_GP.Error(iError);
                }
            }
            m_GP.Close();
            // iCount counts only the companies the user confirmed.
            MessageBox.Show(iCount.ToString() + " suppression(s) du statut DETTE\r\nConsultez les logs");
        }

        /// <summary>
        /// Mise en DETTE pour tous les états en cours
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rButtonMiseEnDette_Click(object sender, EventArgs e)
        {
            // Every company that has an open sale (reel = 0) and no "DET" in ca is marked. The
            // join returns one id per open sale, so a company can appear several times.
            int iCount = 0;
            int iError = 0;
            m_GP.Open();
            string strCmd = "SELECT t_societes.id from t_societes, t_ventes ";
            strCmd += " WHERE reel = 0 ";
            strCmd += " AND t_societes.id = t_ventes.id_societe";
            strCmd += " AND t_societes.ca NOT like '%DET%'";
            var compList = m_GP.GetMyIntList(strCmd);
            if (compList != null)
            {
                foreach (int id in compList)
                {
                    CCompany company = m_GP.GetCompany(id);
                    TelneRo.CLog.Trace("Mise en DETTE " + company.Nom);
                    // The SQL filter already excludes "DET", but the company is read again and
                    // checked so that a status changed in the meantime is not marked twice. iCount
                    // counts only the companies actually marked.
                    if (!company.ca.Contains("DET"))
                    {
                        // A marked company's status is reset to the first to-do step.
                        company.status = "1.A faire";
                        // An empty ca first receives a default value, so the marker is never the
                        // whole field. Example: "" becomes " 1.Client_PA_DET", and "X" becomes
                        // "X_DET".
                        if (!TelneRo.Tools.IsValidString(company.ca))
                            company.ca = " 1.Client_PA";
                        company.ca += "_DET";
                        iError = m_GP.UpdateCompany(company);
                        m_GP.Error(iError);
                        iCount++;
                    }
                }
            }
            m_GP.Close();
            MessageBox.Show(iCount.ToString() + " sociétés ont été passées en  DETTE.\r\nConsultez les logs");
        }

        private void rButtonExportVentes_Click(object sender, EventArgs e)
        {
            // Exports the sales grid as shown, including any current filter, to a file in the
            // working directory.
            TelneRo.DGV.ExportCSV2(true, "ExportVentes.csv", dataGridViewSales);
            bool b1 = TelneRo.Local.MyQuestion(this, "Ouvrir le fichier");
            if (b1) TelneRo.Tools.Launcher("ExportVentes.csv");
        }

        /// <summary>
        /// Matches the selected bank line to sales. With no argument, the ID of the selected sale
        /// is used; otherwise sSale is a comma-separated ID list such as "12,15". At least one bank
        /// row, plus one sales row when sSale is null, must be selected.
        /// </summary>
        private void ExecuteSale(string sSale=null)
        {
            DataGridViewRow rBank = dataGridViewBank.SelectedRows[0];
            DataGridViewRow rSale = sSale == null ? dataGridViewSales.SelectedRows[0] : null;
            if (sSale == null) sSale = rSale.Cells["ID"].Value.ToString();

            m_GP.Open();
            var bankObj = m_GP.GetSaleBankByID((int)rBank.Cells[0].Value);
            // The bank row keeps the whole ID text, list included. This is what takes it out of
            // the vente='0' view.
            bankObj.vente = sSale;
            int iError = m_GP.UpdateSaleBank(bankObj);
            if (iError == 0)
            {
                // Sales are closed only after the bank row was saved. Each listed ID is closed
                // with nothing left to pay.
                string[] arrS = sSale.Split(',');
                foreach (string sVente in arrS)
                {
                    CVente vente = m_GP.GetVente(TelneRo.Tools.ConvToInt(sVente));
                    // Pas de reste a payer
                    int iClose = m_GP.CloseVente(TelneRo.Tools.ConvToInt(sVente), 0.0M);
                    if (iClose == 0)
                        MessageBox.Show("Vente " + sVente + " terminée");
                    else
                        iError = iClose;
                }
                // The error from the last failing CloseVente reaches Error, even when later sales
                // close successfully.
                m_GP.Error(iError);
            }
            // Reloads the bank view with unmatched lines only, so the line just matched
            // disappears.
            RefreshAllBank("WHERE vente='0'");
            m_GP.Close();
        }

        private void ManualSale(DataGridViewRow rBank)
        {
            TelneRo.FendatraMessageForm SMF1 = new TelneRo.FendatraMessageForm();
            SMF1.SetTitle("Rapprochement vente");
            SMF1.ShowCancelButton("Abandonner");
            // Free input allows several IDs at once. Cancel leaves without touching the database.
            string sr1 = SMF1.GetString("ID [,ID] vente : (99 = administratif", "", null, false);
            if (SMF1.DialogResult == DialogResult.Cancel) return;
            // The bank line is checked again in the database before anything is written.
            if (!BankExists()) return;
            ExecuteSale(sr1);
        }

        private void dataGridViewBank_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Exactly one bank row must be selected. This is also what ExecuteSale reads through
            // SelectedRows[0].
            if (dataGridViewBank.SelectedRows.Count != 1) return;
            DataGridViewRow rBank = dataGridViewBank.SelectedRows[0];
            ManualSale(rBank);
        }

        private void textBoxVenteClient_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            // The typed company ID is looked up, and its name replaces the client search text.
            m_GP.Open();
            CCompany company = m_GP.GetCompany(TelneRo.Tools.ConvToInt(textBoxVenteClient.Text));
            m_GP.Close();
            string sName = company.Nom;
            textBoxClient.Text = sName;
            // The name is matched with LIKE, so other companies whose names contain it are listed
            // too.
            RefreshFromDB("SELECT t_ventes.ID, nom, type, montant, commentaire from t_ventes, t_societes WHERE" +
                                                " (t_societes.id = t_ventes.id_societe) AND (reel = 0)" +
                                                " AND nom like '%" + SqlEscape(textBoxClient.Text) + "%'", bindingSource1);
        }

        private void rButtonExport_Click(object sender, EventArgs e)
        {
            // The two extra columns are added once. Later exports reuse them, and new text is
            // appended after what their cells already hold.
            if (dataGridViewBank.Columns.Count < 9)
            {
                dataGridViewBank.Columns.Add("Pays", "Pays");
                dataGridViewBank.Columns.Add("Client", "Client");
            }
            m_GP.Open();
            foreach (DataGridViewRow rBank in dataGridViewBank.SelectedRows)
            {
                // "0" marks an unmatched bank line. Other values are comma-separated sale IDs;
                // empty parts such as a trailing comma are skipped.
                string vente = rBank.Cells["Vente"].Value.ToString();
                if (vente != "0")
                {
                    string[] sarray = vente.Split(',');
                    foreach (string sVente in sarray)
                    {
                        if (sVente == "") continue;
                        CCompany company = GetCompanyFromVente(sVente);
                        if (company == null)
                            MessageBox.Show("La vente " + sVente + " n'a pas de société");
                        else
                        {
                            // Values are appended with a trailing space, so several sales on one
                            // transfer give, e.g., "FR BE " in Pays.
                            rBank.Cells["Pays"].Value = rBank.Cells["Pays"].Value + company.pays + " ";
                            rBank.Cells["Client"].Value = rBank.Cells["Client"].Value + company.Nom + " ";
                        }
                    }
                }
            }
            m_GP.Close();
            // The whole grid is exported, added columns included, while only the selected rows
            // received Pays and Client.
            TelneRo.DGV.ExportCSV2(true, "ExportBanque.csv", dataGridViewBank);
            bool b1 = TelneRo.Local.MyQuestion(this, "Ouvrir le fichier");
            if (b1) TelneRo.Tools.Launcher("ExportBanque.csv");
        }

        private void rButtonBankTable_Click(object sender, EventArgs e)
        {
            // With Ctrl held, the bank's website is opened instead of a file.
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                TelneRo.Tools.Launcher("https://www.banquepopulaire.fr");
                return;
            }
            openFileDialog1.Filter = "fichier csv (BPAURA*.csv)|BPAURA*.csv|All Files|*.*";
            DialogResult dr = openFileDialog1.ShowDialog();
            if (dr != DialogResult.OK) return;

            int iError = 0;
            m_GP.Open();
            string strPath = openFileDialog1.FileName;
            StreamReader sr = new StreamReader(strPath);
            int iCounter = 0;
            // '0' means not yet detected. The first line read decides the separator for the whole
            // file: tab if it contains one, otherwise ';'.
            char cSeparateur = '0';
            while (!sr.EndOfStream)
            {
                string s1 = sr.ReadLine();
                if (cSeparateur == '0')
                {
                    if (s1.Contains("\t")) cSeparateur = '\t';
                    else cSeparateur = ';';
                }
                string[] tabS = s1.Split(cSeparateur);
                // Only lines with at least seven fields are read. Field 1 is the date, field 3 the
                // label, and field 6 both the amount and its sign.
                if (tabS.Length > 6)
                {
                    string strSigne = tabS[6];
                    CBank bank = new CBank();
                    bank.company = TelneRo.Tools.CutString(tabS[3], 200);
                    // The label is cut to 200 characters, and its single quotes are replaced by
                    // '_'.
                    bank.company = bank.company.Replace("'", "_");
                    bank.date = tabS[1];
                    bank.montant = TelneRo.Tools.ConvToDecimal2(tabS[6]);
                    bank.vente = "0";
                    // The header line is recognised by "Date" in the date field and skipped after
                    // the split.
                    if (bank.date.Contains("Date")) // entête
                    {
                        continue;
                    }
                    bank.date = UsDate(bank.date);
                    // Lines without a minus sign are credits and go to t_bank. Lines with one are
                    // debits and go to t_expenses.
                    if (!strSigne.Contains("-")) // CA
                    {
                        // Duplicates are found by date and label only. A second line with the same
                        // date and label is counted as already saved, whatever its amount.
                        if (m_GP.GetSaleBank(bank.date, bank.company) == null)
                        {
                            iError = m_GP.InsertSaleBank(bank);
                            if (iError != 0) m_GP.Error(iError);
                        }
                        else iCounter++;
                    }
                    if (strSigne.Contains("-")) // DEPENSES
                    {
                        if (m_GP.GetExpenseBank(bank.date, bank.company) == null)
                        {
                            iError = m_GP.InsertExpenseBank(bank);
                            if (iError != 0) m_GP.Error(iError);
                        }
                        else iCounter++;
                    }
                }
            }
            sr.Close();
            m_GP.Close();
            RefreshAllBank("WHERE vente='0'");
            MessageBox.Show(iCounter.ToString() + " lignes ignorées car déja enregistrées");
        }

        private void rButtonRefreshBank_Click(object sender, EventArgs e)
        {
            // No filter, so matched bank lines are shown too.
            RefreshAllBank();
        }

        /// <summary>
        /// Returns the country of the sale's company. "0", text that is not a number, or a sale
        /// with no row gives an empty string.
        /// </summary>
        private string GetPaysFromVente(string sVente)
        {
            if (sVente == "0") return "";
            int iVente;
            if (!int.TryParse(sVente, out iVente)) return "";
            string strCmd = "SELECT pays FROM t_societes, t_ventes";
            strCmd += " WHERE t_societes.ID = t_ventes.id_societe";
            strCmd += " AND t_ventes.id = " + iVente.ToString();
            var archivySales = m_GP.ExecuteReader(strCmd);
            if (archivySales == null) return "";
            if (archivySales.Count == 0) return "";
            return archivySales[0].ToString();
        }

        /// <summary>
        /// Returns null for "0", for text that is not a number, and when the sale has no company
        /// row. The caller reports the null case.
        /// </summary>
        private CCompany GetCompanyFromVente(string sVente)
        {
            if (sVente == "0") return null;
            int iVente;
            if (!int.TryParse(sVente, out iVente)) return null;
            string strCmd = "SELECT t_societes.ID FROM t_societes, t_ventes";
            strCmd += " WHERE t_societes.ID = t_ventes.id_societe";
            strCmd += " AND t_ventes.id = " + iVente.ToString();
            var archivySales = m_GP.ExecuteReader(strCmd);
            if (archivySales == null) return null;
            if (archivySales.Count == 0) return null;
            // The first value of the flat result is the company ID, unboxed as int.
            return m_GP.GetCompany((int)archivySales[0]);
        }

        private void F_Compta_Resize(object sender, EventArgs e)
        {
            // The control takes the size of its parent, so it must already be hosted when it is
            // resized.
            MyResize(this.Parent.Size);
        }

        /// <summary>
        /// A bank line whose vente is "99" adds nothing and sets m_Msg99, so DisplayTotal can say
        /// those lines were left out. Such lines still count in the line total.
        /// </summary>
        private decimal MakeTotal(DataGridViewRow row)
        {
            if (row.Cells["vente"].Value.ToString() == "99")
            {
                m_Msg99 = true;
                return 0.0M;
            }

            string sMontant = row.Cells["montant"].Value.ToString();
            return TelneRo.Tools.ConvToDecimal(sMontant);
        }

        /// <summary>
        /// Sums either the selected rows or all rows of the given grid. The grid needs "vente" and
        /// "montant" columns.
        /// </summary>
        private void DisplayTotal(DataGridView DGV, bool AllRows=false)
        {
            int iCount = 0;
            decimal dMontant = new decimal();
            // The flag is shared with MakeTotal and must be cleared before each run, or an earlier
            // run's "99" notice would leak into this one.
            m_Msg99 = false;
            m_GP.Open();
            if (AllRows)
            {
                foreach (DataGridViewRow row in DGV.Rows)
                {
                    dMontant += MakeTotal(row);
                    iCount++;
                }
            }
            else
            {
                foreach (DataGridViewRow row in DGV.SelectedRows)
                {
                    dMontant += MakeTotal(row);
                    iCount++;
                }
            }
            m_GP.Close();
            // Example: three rows of 10, 20 and a "99" line give "3 lignes" with a total of 30,
            // preceded by the notice.
            string strInfo = iCount.ToString() + " lignes\r\nTotal: " + dMontant.ToString();
            if (m_Msg99)
                strInfo = "Les ventes 99 sont ignorées\r\n" + strInfo;
            MessageBox.Show(strInfo);
        }

        private void rButtonTotalExpanses_Click(object sender, EventArgs e)
        {
            // Totals the selected rows of the bank credits grid. The button's handler name says
            // expenses, but it is wired to the bank grid.
            DisplayTotal(dataGridViewBank);
        }

        private void rButtonTotalDettes_Click(object sender, EventArgs e)
        {
            int iCount = 0;
            // Sums the montant of the selected sales rows only.
            decimal dMontant = new decimal(); ;
            m_GP.Open();
            foreach (DataGridViewRow row in dataGridViewSales.SelectedRows)
            {
                string sMontant = row.Cells["montant"].Value.ToString();
                dMontant += TelneRo.Tools.ConvToDecimal(sMontant);
                iCount++;
            }
            m_GP.Close();
            MessageBox.Show(iCount.ToString() + " ventes\r\nTotal: " + dMontant.ToString());
        }

        private void rButtonBankAll_Click(object sender, EventArgs e)
        {
            RefreshAllBank();
            // The totals run after the unfiltered reload, so they cover every bank line.
            DisplayTotal(dataGridViewBank, true);
        }

        /// <summary>
        /// Dates are wrapped in ' on a MySQL connection and in # otherwise. The start bound is
        /// inclusive and the end bound exclusive. The filter applies to t_bank only, since
        /// RefreshAllBank reloads expenses unfiltered.
        /// </summary>
        private void DiplayPeriod(string sDate,string sEnd = null)
        {
            string marker = "#";
            string filter = " WHERE jour >=";
            bool bMySQL = m_GP.GetConnexionMySQL();
            if (bMySQL) marker = "'";
            filter += marker + sDate + marker;
            if (sEnd != null) filter += " AND jour < " + marker + sEnd + marker;
            RefreshAllBank(filter);
            DisplayTotal(dataGridViewBank, true);

        }
        
        private void rButtonBanckMonthly_Click(object sender, EventArgs e)
        {
            // The month is not zero-padded: March gives "<year>-3-01". With no end bound,
            // everything from the first of the month onwards is shown.
            string sDate = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + "01" ;
            DiplayPeriod(sDate);
        }


        private void fendatraRButton1_Click(object sender, EventArgs e)
        {
            // AddMonths handles the year change, so in January the start is the first of December
            // of the previous year.
            DateTime time = DateTime.Now.AddMonths(-1);
            string sDate = time.Year.ToString() + "-" + time.Month.ToString() + "-" + "01";
            // The end bound is the first day of the current month, and the bound is exclusive,
            // so the whole previous month is included.
            string sEnd  = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + "01";
            DiplayPeriod(sDate,sEnd);
        }

        // Mail_Relance-Comptable.msg
        public CDocParams CreateMaiRelance(CCompany Comp, string mail)
        {
            // The model is built twice. Only the second CDocParams, built with the .msg name,
            // supplies Model and Path to BuildOutlook2.
            string strModel = "Mail_Relance-Comptable";
            int iError = 1;
            CDocParams cParam = new CDocParams(Comp, strModel);
            cParam = new CDocParams(Comp, "Mail_Relance-Comptable.msg");
            // Only the mail argument is filled. The other fields are empty strings or null.
            var dataParam = new CDocData("", "", "", "", mail, "", "", null, null);
            iError = TALTALIX.F_DocumentChoice.BuildOutlook2(Comp, cParam.Model, cParam.Path, "DocName.msg", false, dataParam);
            if (iError != 0)
            {
                TelneRo.Local.MsgBox("Erreur à la création du fichier " + cParam.FileName);
                return null;
            }
            return cParam;
        }

        private void SearchDocuments(string sCompanyID)
        {
            // Invoices are searched as "*<company id>_GSM_Facture_*.xlsx" in DOC under the working
            // directory. A single match is opened as is; with several, the chosen one is converted
            // to PDF first.
            string strPath = Environment.CurrentDirectory + @"\DOC\";
            string strExt = "*" + sCompanyID + "_GSM_Facture_*.xlsx";
            var filesList = TelneRo.FendatraFile.DirToList(strPath, strExt, true);
            if (filesList == null)
            {
                // The message box gets the folder as its text, and its title is built from the
                // company ID and pattern.
                MessageBox.Show(strPath,"*" + sCompanyID + strExt + " Introuvable");
                return;
            }
            // An empty list opens nothing. Exactly one match is opened directly.
            if (filesList.Count == 1)
                TelneRo.Tools.Launcher(strPath + filesList[0]);
            if (filesList.Count > 1)
            {
                TelneRo.FendatraSelectForm SSF1 = new TelneRo.FendatraSelectForm();
                SSF1.Set(filesList);
                SSF1.ShowDialog();
                string strFile = SSF1.GetString();
                // The chosen name is relative to DOC. The PDF is written next to the workbook with
                // the same base name.
                strFile = strPath + strFile; 
                string strOutPDF = strFile.Replace(".xlsx", ".pdf");
                FendatraExcelPlus.ExcelToPDF(strFile, strOutPDF);
                TelneRo.Tools.Launcher(strOutPDF);
            }
        }

        /// <summary>
        /// Needs a selected sale. It opens the company's invoices, then prepares a reminder mail to
        /// the first contact address found.
        /// </summary>
        private void rButtonRelance_Click(object sender, EventArgs e)
        {
            DataGridViewRow rSale = dataGridViewSales.SelectedRows[0];
            m_GP.Open();
            // The connection is closed before returning if the sale is not found.
            CVente vente = m_GP.GetVente((int)rSale.Cells[0].Value);
            if (vente == null) { m_GP.Close(); return; }
            int iCompanyID = vente.societe;
            string sCompanyID = iCompanyID.ToString();
            SearchDocuments(sCompanyID);
            CCompany company = m_GP.GetCompany(iCompanyID);
            // Only the first address is used. With no contact address, nothing is mailed or
            // logged.
            var mailArray = m_GP.GetMyStringList("SELECT mail from t_contacts WHERE id_societe = " + sCompanyID);
            m_GP.Close();
            if (mailArray == null || mailArray.Count == 0) return;
            string sMail = mailArray[0];
            CreateMaiRelance(company, sMail);
            // The reminder is appended to Relances.txt with a separator line and the machine name.
            TelneRo.CLog.MyLog("\r\n-----------------" + Environment.MachineName + "\r\nRELANCE: " + company.Nom, "Relances.txt", true);
        }

        /// <summary>
        /// Checks the pairing in the database. A missing bank line stops it; otherwise differing
        /// amounts need confirmation unless the sale ID is 99, and then the pairing itself is
        /// confirmed.
        /// </summary>
        private bool VenteOK()
        {
            DataGridViewRow rBank = dataGridViewBank.SelectedRows[0];
            DataGridViewRow rSale = dataGridViewSales.SelectedRows[0];
            bool bOk = true;
            int iError = m_GP.Open();
            var bankOne = m_GP.GetSaleBankByID((int)rBank.Cells[0].Value);
            if (bankOne == null)
            {
                MessageBox.Show("Vente introuvable");
                m_GP.Close();
                return false;
            }

            string sVente = rSale.Cells["ID"].Value.ToString();
            var vente = m_GP.GetVente(TelneRo.Tools.ConvToInt(sVente));
            if (TelneRo.Tools.ConvToDecimal(bankOne.montant) != vente.montant)
            {
                if (vente.id != 99)
                    bOk = TelneRo.Local.MyQuestion(this, "Vente: " + vente.montant.ToString() + "€\r\n" +
                                "Banque: " + bankOne.montant.ToString() + "€\r\n" +
                                "Corrigez la vente!\r\nContinuer");
            }
            if (bOk)
            {
                CCompany company = m_GP.GetCompany(TelneRo.Tools.ConvToInt(vente.societe));
                bOk = TelneRo.Local.MyQuestion(this, "Associer la vente\r\n" + company.Nom + "\r\nà\r\n" + bankOne.company);
            }
            m_GP.Close();
            return bOk;
        }

        /// <summary>
        /// Confirms that the selected bank row's ID still exists in the database, and shows a
        /// message when it does not.
        /// </summary>
        private bool BankExists()
        {
            DataGridViewRow rBank = dataGridViewBank.SelectedRows[0];
            m_GP.Open();
            var bankOne = m_GP.GetSaleBankByID((int)rBank.Cells[0].Value);
            m_GP.Close();
            if (bankOne == null)
            {
                MessageBox.Show("Vente introuvable");
                return false;
            }
            return true;
        }

        // Des montants différents peuvent être associés après confirmation
        private bool SameValue()
        {
            // Compares the grid values, not the database. Two confirmations are asked in turn, and
            // the first is skipped for sale 99.
            bool bOk = true;
            DataGridViewRow rBank = dataGridViewBank.SelectedRows[0];
            DataGridViewRow rSale = dataGridViewSales.SelectedRows[0];
            decimal dValBank = TelneRo.Tools.ConvToDecimal(rBank.Cells["montant"].Value);
            decimal dValSale = TelneRo.Tools.ConvToDecimal(rSale.Cells["montant"].Value);
            string sVente = rSale.Cells["ID"].Value.ToString();

            if (TelneRo.Tools.ConvToDecimal(dValBank) != dValSale)
            {
                if (sVente != "99")
                    bOk = TelneRo.Local.MyQuestion(this, "Vente: " + dValSale.ToString() + "€\r\n" +
                            "Banque: " + dValBank.ToString() + "€\r\n" +
                            "Corrigez la vente!\r\nContinuer");
                if (!bOk) return false;
            }
            if (bOk)
            {
                bOk = TelneRo.Local.MyQuestion(this, "Associer la vente\r\n" + rSale.Cells["nom"].Value?.ToString() + "\r\nà\r\n" + rBank.Cells["societe"].Value?.ToString());
            }
            return bOk;
        }

        private void dataGridViewSales_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click with exactly one sale and one bank line selected starts an automatic
            // match.
            if (e.Button != MouseButtons.Right) return;
            if (dataGridViewSales.SelectedRows.Count > 1)
            {
                MessageBox.Show("Pour associer plusieures ventes à un virement, procédez manuellement par double clic gauche sur le virement");
                return;
            }
            if (dataGridViewSales.SelectedRows.Count != 1) return;
            if (dataGridViewBank.SelectedRows.Count != 1) return;
            if (!SameValue()) return;
            if (!BankExists()) return; // plus de confirmation : ambiguité avec le virement
            ExecuteSale();
        }

        private void rButtonClosedSales_Click(object sender, EventArgs e)
        {
            // Shows every sale, closed or not, with four columns and no comment.
            RefreshFromDB(ReqTaltalixClosed, bindingSource1);
        }

        private void rButton1_Click(object sender, EventArgs e)
        {
            // Totals the selected rows of the expenses grid.
            DisplayTotal(dataGridViewExpenses);
        }
        #region Other
        public override void RefreshAll(Control Mother=null)
        {
            // Only resizes. Nothing is reloaded from the database.
            if (Mother != null) MyResize(Mother.Size);
        }

        /// <summary>
        /// Mise à l'échelle de la page par rapport
        /// à l'écran
        /// </summary>
        /// <param name="ParentSize"></param>
        public void MyResize(Size ParentSize)
        {
            Height = ParentSize.Height;
            Width = ParentSize.Width;

            const int iTall = 10;
            const int iFree = 70;
            // Each group box gets half the height less 10 px, and each grid 70 px less than its
            // box. Example: height 696 gives boxes of 338 and grids of 268, with the bottom box
            // starting at y = 338.
            int iGBHeight = Height / 2 - iTall;
            int iDGHeight = iGBHeight - iFree;
            groupBoxTop.Height = iGBHeight;
            groupBoxBottom.Height = iGBHeight;
            groupBoxBottom.Location = new Point(groupBoxBottom.Location.X, iGBHeight);
            dataGridViewBank.Height = iDGHeight;
            dataGridViewSales.Height = iDGHeight;
            dataGridViewPayzen.Height = iDGHeight;
            dataGridViewExpenses.Height = iDGHeight;

            // The width is split in thirds: two thirds for the main grid and one for the side
            // grid. Example: width 1257 gives iCol 419, boxes 1237, main grids 808 and side grids
            // 379.
            int iCol = Width / 3;
            groupBoxTop.Width = 3 * iCol - 20;
            groupBoxBottom.Width = 3 * iCol - 20;
            dataGridViewSales.Width = iCol * 2 - 30;
            dataGridViewPayzen.Width = iCol - 40;
            // Side grids are placed 20 px to the right of the main grid at the same height, so
            // they follow its new width.
            dataGridViewPayzen.Location = new Point(dataGridViewSales.Location.X + dataGridViewSales.Width + 20,
                                                    dataGridViewSales.Location.Y);
            dataGridViewBank.Width = iCol * 2 - 30;
            dataGridViewExpenses.Width = iCol - 40;
            dataGridViewExpenses.Location = new Point(dataGridViewBank.Location.X + dataGridViewBank.Width + 20,
                                                    dataGridViewBank.Location.Y);

        }

        #endregion

        private void buttonPaypal_Click(object sender, EventArgs e)
        {
            // Opens the payment service's sign-in page in the default browser.
            TelneRo.Tools.Launcher("https://www.paypal.com/signin");
        }

    }
}
