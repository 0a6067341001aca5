/*
 * Handles the user's actions on the product grid DGV1: mouse clicks, key presses and context-menu
 * items. Each action goes to a handler that opens a dialog, moves stock between sub-stocks, shows
 * lot or pallet counts, deletes products or starts a batch import. Database work goes through the
 * shared m_GSM, which a handler opens before reading or writing and closes afterwards, and many
 * handlers then call RefreshAll(null) to reload the grid. Static Config values (OEM custom codes
 * and the placement, lot, pallet and sub-stock settings) decide which branch runs, so the same
 * click can do different things on different installations. A CSV import reads semicolon files
 * from a configured folder, posts each line as a stock operation, writes a log and renames the
 * file with a _DONE suffix. A watchdog timer re-runs that import and exits the application once
 * its tick counter passes Config.Logout.
 */
using TelneRo;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Config = TelneRo.CConfig;

namespace IxroZa
{
    public partial class UC_Products : UC_Mother
    {
        /// <summary>
        /// Asks for one purchase price, applies it to every selected product, and recomputes PUV
        /// and PU1 from two configured percentages. Example: price 10 with POURCENTAGE "20%" gives
        /// PUV = 10 × (1 + 20/100) = 12. A percentage that converts to 0 copies PUA unchanged into
        /// the price.
        /// </summary>
        public void UpdatePuaSolmeVo()
        {
            // Without a selection, it returns before any prompt or database access.
            if (this.DGV1.SelectedRows.Count < 1)
            {
                MessageBox.Show("Vous devez sélectionner au moins une ligne");
                return;
            }
            //copy all the table objects to a list
            List<int> m_TableObjects = new List<int>();
            //The rows are direcetly linked to the table objects via the ID field
            foreach (DataGridViewRow rows in DGV1.SelectedRows)
            {
                // Column 0 of each selected row is read as the product ID and converted with
                // ConvToInt.
                m_TableObjects.Add(TelneRo.Tools.ConvToInt(rows.Cells[0].Value));
            }
            //the list size gives the amount of selected tableobjects
            //update all the selected tableobjects
                TelneRo.FendatraMessageForm sSMF = new TelneRo.FendatraMessageForm();
                sSMF.SetTitle("Mise à jour prix d'achat");

                decimal pua = 0;
                // The price is typed as text in the prompt and converted with ConvToDecimal3.
                string strpua = sSMF.GetString2("Prix d'achat : ", "");
                pua = Tools.ConvToDecimal3(strpua);
                // A price that converts to 0 cancels the whole update before the database is
                // opened.
                if (pua == 0)
                    return;
                string prixpourcent1 = Config.GetValue("PRIX", "POURCENTAGE", "");
                string prixpourcent2 = Config.GetValue("PRIX2", "POURCENTAGE2", "");
                if (prixpourcent1 == "")
                    MessageBox.Show("Aucun pourcentage défini dans la configuration pour le prix 1");
                if (prixpourcent2 == "")
                    MessageBox.Show("Aucun pourcentage défini dans la configuration pour le prix 2");
                // The "%" sign is removed so that a value such as "20%" converts to 20.
                prixpourcent1 = prixpourcent1.Replace("%", "");
                prixpourcent2 = prixpourcent2.Replace("%", "");
                decimal pourcent1 = Tools.ConvToDecimal3(prixpourcent1);
                decimal pourcent2 = Tools.ConvToDecimal3(prixpourcent2);
            // The connection is opened once for the whole loop and closed only after the last
            // product is written back.
            m_GSM.Open();
                foreach (int id in m_TableObjects)
                {
                    CProduct product = m_GSM.GetProductById(id);
                    // IDs for which no product is found are skipped without a message.
                    if (product != null)
                    {
                        product.PUA = pua;
                        // PUV comes from the PRIX/POURCENTAGE percentage and PU1 from
                        // PRIX2/POURCENTAGE2; both scale the new PUA, not each other.
                        if (pourcent1 != 0)
                        product.PUV = product.PUA * (1 + (pourcent1 / 100));
                        else
                            product.PUV = product.PUA;
                    if (pourcent2 != 0)
                            product.PU1 = product.PUA * (1 + (pourcent2 / 100));
                        else
                            product.PU1 = product.PUA;
                    m_GSM.UpdateProduct(product);
                    }
                }
            m_GSM.Close();
            // Reloads the grid so the new prices are shown.
            RefreshAll(null);
        }

        public void Raccourci(char KeyChar)
        {
            switch (KeyChar)
            {
                case 'E':
                case 'e':
                case 'I':
                case 'i':
                    BarCode(this.buttonInput.Visible, false, false);
                    break;
                case 'O':
                case 'o':
                case 'S':
                case 's':
                    BarCode(false, this.buttonOutput.Visible, false);
                    break;
            }
        }

        /// <summary>
        /// The control and the grid both send key presses to the same shortcut handler.
        /// </summary>
        private void UserControlProducts_KeyPress(object sender, KeyPressEventArgs e)
        {
            Raccourci(e.KeyChar);
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            Raccourci(e.KeyChar);
        }

        /// <summary>
        /// Shows the lots recorded for the selected product and compares their total with the
        /// product's stock quantity. It returns silently for families where CProduct.NeedsLot is
        /// false. Example: stock 10 with lots of 4 and 8 gives a total of 12, so the message adds
        /// the "too many lots (12)" line.
        /// </summary>
        private void DetailDLC()
        {
            // Trouve
            object selea = DGV.DGV_GetSelectedObject(DGV1, 0);
            // A row must be selected, otherwise a hint is shown and nothing else happens.
            if (selea == null) { TelneRo.Local.MsgBox("Selectionnez une ligne en cliquant à gauche"); return; }
            // Test si le produit doit etre géré en lot
            string ff = (string)DGV.DGV_GetSelectedObject(DGV1, "Famille");
            if (!CProduct.NeedsLot(ff))
                return;
            object reference = DGV.DGV_GetSelectedObject(DGV1, "Reference");
            // Forme requete
            int err = m_GSM.Open();
            // Lots are fetched by reference with the 'X' flag. The connection is closed before
            // m_GSM.Error reports any error code from Open.
            List<CLot> listlot = m_GSM.GetLotList(((string)reference), 'X');
            m_GSM.Close();
            m_GSM.Error(err);
            // Affiche
            string s = TelneRo.Local.Msg("Liste des lots ", "Lots ");
            // The title uses the reference, or the ID from column 0 when the reference cell is
            // null.
            if (reference != null)
                s += ((string)reference);
            else
                s += ((int)selea).ToString();
            s += "\r\n";
            if (listlot == null || listlot.Count == 0)
                TelneRo.Local.MsgBox("Aucun lot pour ce produit", "No lot available");
            else
            {
                foreach (CLot lot in listlot)
                    s += lot.ToStringQty() + "\r\n";
                // Test quantité
                decimal qty = Tools.ConvToDecimal(DGV.DGV_GetSelectedObject(DGV1, this.m_COLUMN_QTY));
                decimal lotqty = listlot.Sum(x => x.Qty);
                // Each mismatch adds its own line after the lot list; equal totals add nothing.
                if (lotqty > qty)
                    s += "\r\nIl y a trop de lots (" + lotqty.ToString() + ") pour ce produit en quantité " + qty.ToString();
                if (lotqty < qty)
                    s += "\r\nIl n'y a pas assez de lots (" + lotqty.ToString() + ") pour ce produit en quantité " + qty.ToString();
                System.Windows.Forms.MessageBox.Show(s);
            }
        }

        /// <summary>
        /// Hands the read to a new CBatchScanner, passing this control and m_GSM. The checkbox
        /// label then shows m_ScannerCount modulo 10, taken before the increment, so the first call
        /// shows "TOTAL 0" and the eleventh shows 0 again.
        /// </summary>
        public void ReadBatchVellarix(bool Verbose = true)
        {
            CBatchScanner batchScanner = new CBatchScanner();
            batchScanner.ReadVellarix2(this, m_GSM, Verbose);
            this.checkBoxSum.Text = "TOTAL     " + ((m_ScannerCount++) % 10).ToString();
        }

        /// <summary>
        /// Opens the batch form modally with m_GSM and the OPN flag, then disposes it once it
        /// closes.
        /// </summary>
        private void StartBatch(bool OPN)
        {
            F_Batch frmBatch = new F_Batch();
            frmBatch.SetBase(m_GSM);
            frmBatch.SetOPN(OPN);
            frmBatch.ShowDialog();
            frmBatch.Dispose();
        }
        /// <summary>
        /// Picks one batch path in this order. A BELVOFEN flag of 1 runs the CSV import. A
        /// BATCH_REMOTE connection runs the scanner read. A BATCH_MULTI_01 path also runs the
        /// scanner read. Batch mode 3 runs the special file link. Anything else opens the F_Batch
        /// dialog. Only the path branch and the dialog branch end with RefreshAll.
        /// </summary>
        private void buttonBatch_Click(object sender, EventArgs e)
        {
            if(TelneRo.CConfig.GetIntValue("BATCH_MULTI_01","BELVOFEN", 0) == 1)
            {
                ReceptionBelvofen();
            }
            else
            if (Config.GetValue("BATCH_REMOTE", "CONNECTION") != null)
            {
                ReadBatchVellarix();
            }
            else
            {
                if(Config.GetValue("BATCH_MULTI_01","PATH") != null)
                {
                    // Holding Ctrl or Shift first opens the tools form, and the scanner read runs
                    // only if that form returns Yes.
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control ||
                        (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                    {
                        F_BatchVellarixTools form = new F_BatchVellarixTools();
                        form.Set(m_GSM);
                        DialogResult res = form.ShowDialog();
                        if (res == DialogResult.Yes)
                            ReadBatchVellarix();
                    }
                    else
                        ReadBatchVellarix();
                }
                else
                {
                    // Batch mode 3 returns right after the file link, so the grid is not
                    // refreshed.
                    if (TelneRo.CConfig.Batch == 3)
                    {
                    Specifique_Calverel.GetFileBalanceLinkPririVik(m_GSM);
                    return;
                    }
                StartBatch(false);
                }
                RefreshAll(null);
            }
        }
        private void buttonOPN_Click(object sender, EventArgs e)
        {
            // The OPN button opens the same batch form with OPN set to true.
            StartBatch(true);
        }

        /// <summary>
        /// Launches GSMVoice when a BATCH_VOICE_01 path is configured. Otherwise it launches
        /// MailClient, with the "FAST" argument when Ctrl is held.
        /// </summary>
        private void buttonSynchro_Click(object sender, EventArgs e)
        {
            if (Config.GetValue("BATCH_VOICE_01", "PATH") != null)
            {
                Tools.Launcher("GSMVoice", true);
            }
            else
                if(Tools.ControlKeyPressed())
                Tools.Launcher("MailClient", "FAST");
                else
                Tools.Launcher("MailClient", true);
        }

        /// <summary>
        /// Opens m_GSM once for all files and closes it in finally, even when a file throws. Each
        /// .csv in the configured folder goes to AnalyseFileBelvofen. A missing folder only shows a
        /// message.
        /// </summary>
        public void ReceptionBelvofen()
        {
            m_GSM.Open();
            try
            {
            string TargetPath = Config.GetValue("BATCH_MULTI_01", "PATH");
            if (Directory.Exists(TargetPath))
            {
                // The *.csv pattern also matches files already renamed to _DONE.csv;
                // AnalyseFileBelvofen skips those.
                string[] files = Directory.GetFiles(TargetPath, @"*.csv");
                foreach (string file in files)
                    AnalyseFileBelvofen(file);
            }
            else
                MessageBox.Show("Le répertoire '" + TargetPath + "' n'existe pas !");
            }
            finally
            {
                m_GSM.Close();
            }
        }

        /// <summary>
        /// Imports one semicolon file whose lines read direction;reference;qty;client;order with an
        /// optional sixth operator field. Example: C:\in\a.csv writes the log C:\in\a_DONE_LOG.txt
        /// and is renamed to C:\in\a_DONE.csv. It expects m_GSM to be open already.
        /// </summary>
        public void AnalyseFileBelvofen(string fileName)
        {
            // Files already marked done are left untouched.
            if (fileName.Contains("_DONE.csv"))
                return;
           var fichier = new System.IO.StreamReader(fileName);
            // The path is split on backslashes; every element except the last is rejoined with a
            // trailing backslash to form the folder prefix.
            string[] fileSplit = fileName.Split('\\');
            int taille = fileSplit.Length;
            string strResult = "";
            string strNewName = "";
            for (int i = 0; i < taille - 1; i++)
            {
                strResult += fileSplit[i] + "\\";
                strNewName += fileSplit[i] + "\\";
            }
            string LastPathElement = fileSplit[taille - 1];
            string LastPathElement1 = fileSplit[taille - 1];

            // Replace removes every ".csv" in the file name before the suffixes are added.
            LastPathElement = LastPathElement.Replace(".csv", "");
            LastPathElement += "_DONE_LOG.txt";
            LastPathElement1 = LastPathElement1.Replace(".csv", "");
            LastPathElement1 += "_DONE.csv";
            strResult += (LastPathElement);
            strNewName += LastPathElement1;

            // These fields are declared outside the loop, so a line with only five fields reuses
            // ChkOperate from the last line that had six.
            string msgLog = "";
            string Sens = "";
            string ChkName = "";
            string Reference = "";
            string ChkQty = "";
            string ChkClient = "";
            string ChkCde = "";
            string ChkOperate = "";
            try
            {
            while (!fichier.EndOfStream)
            {
                string line = fichier.ReadLine();
                string[] lineSplit = line.Split(';');
                // Lines with fewer than five fields, such as blank lines, are ignored.
                if (lineSplit.Length < 5)
                    continue;
                Sens = lineSplit[0];
                Reference = lineSplit[1];
                ChkQty = lineSplit[2];
                ChkClient = lineSplit[3];
                ChkCde = lineSplit[4];
                if (lineSplit.Length > 5)
                    ChkOperate = lineSplit[5];


                decimal qty = Tools.ConvToDecimal3(ChkQty);
                // Direction "O" negates the quantity, so "O;REF1;3;..." posts -3. Any other
                // direction value posts +3.
                if (Sens == "O")
                    qty = -qty;
                // Unknown references are not posted; each one adds a line to the log text.
                CProduct p1 = m_GSM.GetProductByReference(Reference);
                if (p1 != null)
                {
                    // The client is stored on the product's Project before the stock operation is
                    // posted.
                    p1.Project = ChkClient;
                    m_GSM.Operation(p1, qty, ChkClient, ChkCde, ChkOperate);
                }
                else
                    msgLog += Reference + " : n'existe pas \r\n";
            }
            }
            finally
            {
                // The reader is closed in finally, before the file is renamed.
                fichier.Close();
            }
            // The log is written even when it is empty, and it replaces any log of the same name.
            File.WriteAllText(strResult, msgLog);
            // The rename marks the file as done so the next run skips it. File.Move throws if the
            // destination name already exists.
            System.IO.File.Move(fileName, strNewName);
        }

        /// <summary>
        /// Ignores txt and builds a filter from both search boxes. Single quotes are doubled for
        /// the SQL literal, and null text counts as empty. Example: family "Vis" with an empty
        /// sub-family gives Famille like '%Vis%' AND SousFamille like '%%', and the second
        /// condition matches any value.
        /// </summary>
        public void SearchFamillyAndSubFamilly(string txt)
        {
            string sql = "SELECT * FROM t_produits WHERE ";
            sql = sql + " Famille like '%" + (uC_SearchFamille.GetText() ?? "").Replace("'", "''") + "%'";
            sql = sql + " AND SousFamille like '%" + (uC_SearchSousFamille.GetText() ?? "").Replace("'", "''") + "%'";
            RefreshFromDB(sql);
        }
        /// <summary>
        /// Re-wires both search boxes. When AND is checked, each box calls the combined family and
        /// sub-family search; when it is unchecked, each box filters on its own through
        /// RefreshFromDB. The checkbox state is saved under FAM_REF_FILE.
        /// </summary>
        private void checkBoxFamRef_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxAND.Checked)
            {
                uC_SearchFamille.Set("Famille", "SELECT * FROM t_produits WHERE famille", new UC_Search.MyDelegate(SearchFamillyAndSubFamilly));
                uC_SearchSousFamille.Set("SousFamille", "SELECT * FROM t_produits WHERE Sousfamille", new UC_Search.MyDelegate(SearchFamillyAndSubFamilly));
            }
            else
            {
                uC_SearchFamille.Set("Famille", "SELECT * FROM t_produits WHERE famille", new UC_Search.MyDelegate(RefreshFromDB));
                uC_SearchSousFamille.Set("SousFamille", "SELECT * FROM t_produits WHERE Sousfamille", new UC_Search.MyDelegate(RefreshFromDB));
            }
            TelneRo.Persistant2.SetBool(FAM_REF_FILE, checkBoxAND.Checked);
        }
        /// <summary>
        /// m_WatchDog counts ticks, and the post-increment compares the old value. Example: with
        /// Logout 5 the exit branch runs on the seventh tick, when the value 6 is seen. m_Busy
        /// keeps the exit sequence from starting twice.
        /// </summary>
        private void timerWatchDog_Tick(object sender, EventArgs e)
        {
            if (m_WatchDog++ > Config.Logout)
            {
                m_WatchDog = 0;

                if (!m_Busy)
                {
                    m_Busy = true;
                    FendatraProcess.Suicide3(this);

                    Application.Exit();
                    m_Busy = false;
                }
            }
            
            // The CSV import runs on every tick when BELVOFEN is 1, whatever the logout counter
            // says.
            if (Config.GetIntValue("BATCH_MULTI_01", "BELVOFEN", 0) == 1)
                ReceptionBelvofen();
        }

        /// <summary>
        /// Opens the placements table without blocking, for the clicked row's reference.
        /// PELVANEX_101 uses the ref2 column instead, and MELMENIX_13 placement switches the form
        /// to output mode.
        /// </summary>
        private void DisplayPlacements(int rownum)
        {
            F_PlacesTable form = new F_PlacesTable();

            DataGridViewRow row = DGV1.Rows[rownum];
            object oref = row.Cells["reference"].Value;
            if (Config.CUSTOM(CConfig.OEM.PELVANEX_101))
                oref = row.Cells["ref2"].Value;
            form.SetReference((string)oref);
            if (Config.PLACEMENT(CConfig.Placements.MELMENIX_13))
                form.SetOutput();

            form.Show();
        }

        /// <summary>
        /// Each context-menu item calls its matching Button method and then closes the menu. Input
        /// shows "Pb1" if m_GSM is still open afterwards.
        /// </summary>
        private void toolStripMenuInput_Click(object sender, EventArgs e)
        {
            ButtonInput(true);
            contextMenuStrip1.Close();
            if (m_GSM.IsOpen())
                MessageBox.Show("Pb1");
        }
        private void toolStripMenuOutput_Click(object sender, EventArgs e)
        {
            // Output and Modif close m_GSM if the called method left it open.
            ButtonOutput(true);
            contextMenuStrip1.Close();
            if (m_GSM.IsOpen())
                m_GSM.Close();
        }
        private void toolStripMenuDetail_Click(object sender, EventArgs e)
        {
            // Detail is the only item that reloads the grid afterwards.
            ButtonDetail();
            contextMenuStrip1.Close();
            RefreshAll(null);
        }
        private void toolStripMenuModif_Click(object sender, EventArgs e)
        {
            ButtonModif();
            contextMenuStrip1.Close();
            if (m_GSM.IsOpen())
                m_GSM.Close();
        }
        private void toolStripMenuNew_Click(object sender, EventArgs e)
        {
            ButtonNew();
            contextMenuStrip1.Close();
        }
        private void toolStripMenuLabel_Click(object sender, EventArgs e)
        {
            ButtonLabel();
        }
        private void toolStripMenuCancel_Click(object sender, EventArgs e)
        {
            contextMenuStrip1.Close();
        }
        private void commandesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ButtonOrdered();
            contextMenuStrip1.Close();
        }

        /// <summary>
        /// With several rows selected, source and destination are asked once, then each row is
        /// moved with SousStockClick2. With one row, the clicked column maps to a sub-stock number
        /// and a move dialog opens for that reference.
        /// </summary>
        private void SousStockClick(int row, int col)
        {
            if (row < 0)
                return;
            if (col < 0)
                return;
            if (DGV1.SelectedRows.Count > 1)
            {
                GetSSTSourceDest(col);
                // The selected row indexes are copied before any move dialog runs, because each OK
                // result calls RefreshAll.
                List<int> lst_rows = new List<int>();
                foreach (DataGridViewRow r in DGV1.SelectedRows)
                    lst_rows.Add(r.Index);
                foreach (int i in lst_rows)
                    SousStockClick2(i);
            }
            else
            {
                int sst = 0;
                // Example: with m_COLUMN_SST {8, 9, 10}, clicking column 9 gives sst 2. A result
                // of 0 means the column is not a sub-stock column, and no dialog opens.
                for (int i = 0; i < Config.SousStock; i++)
                {
                    if (col == m_COLUMN_SST[i])
                        sst = i + 1;
                }
                if (sst != 0)
                {
                    string reference = (string)DGV1.Rows[row].Cells[m_COLUMN_REFERENCE].Value;
                    F_MoveSStock form = new F_MoveSStock();
                    form.Set(m_GSM, sst, reference);
                    DialogResult res = form.ShowDialog();
                    if (res == DialogResult.OK)
                        RefreshAll(null);
                }
            }
        }
        /// <summary>
        /// Maps a column to its 1-based sub-stock number, or 0 when none matches. If two entries
        /// share a column, the later one wins.
        /// </summary>
        public int GetSousStockIndex(int col)
        {
            int sst = 0;
            for (int i = 0; i < Config.SousStock; i++)
            {
                if (col == m_COLUMN_SST[i])
                    sst = i + 1;
            }
            return sst;
        }
        /// <summary>
        /// Asks for source and destination in F_MoveSStock's DefineSourceDest mode and stores them
        /// in m_SSTSource and m_SSTDest for SousStockClick2.
        /// </summary>
        private void GetSSTSourceDest(int col)
        {
            int sst = GetSousStockIndex(col);
            F_MoveSStock form = new F_MoveSStock();
            form.DefineSourceDest();
            form.m_TestMultistocks = 1;
            DialogResult res = form.ShowDialog();
            m_SSTDest = form.m_SSTDest;
            m_SSTSource = form.m_SSTSource;
        }
        /// <summary>
        /// Moves one row's reference from the stored source sub-stock to the stored destination,
        /// and reloads the grid on OK.
        /// </summary>
        private void SousStockClick2(int row)
        {
            string reference = (string)DGV1.Rows[row].Cells[m_COLUMN_REFERENCE].Value;
            F_MoveSStock form = new F_MoveSStock();
            form.SetMultiMoveSST(m_GSM, reference, m_SSTSource, m_SSTDest);
            DialogResult res = form.ShowDialog();
            if (res == DialogResult.OK)
                RefreshAll(null);

        }
        /// <summary>
        /// A right-click on a column header asks for confirmation, then sets every column to 30
        /// pixels wide.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (e.Button == MouseButtons.Right)
            {
                bool? res = TelneRo.Local.MyQuestion(this, "Resize all ?", false);
                if (!res.Value)
                    return;
                foreach (DataGridViewColumn c in DGV1.Columns)
                    c.Width = 30;
            }
        }
        /// <summary>
        /// In Atlantic_2 or Bsi_3 pallet mode, a Ctrl-click on a quantity column shows quantity
        /// divided by quantity per pallet. Example: 45 with 10 per pallet shows "4.5 Palets". Any
        /// other Ctrl-click selects the row and opens the modification.
        /// </summary>
        private void CtrlClick(int row, int col)
        {
            string code;
            if (Config.PALLET == CConfig.Pallets.Atlantic_2 || Config.PALLET == CConfig.Pallets.Bsi_3)
            {
                // colx is the offset from the quantity column; offsets 0 to SousStock+1 count as
                // quantity columns.
                int colx = col - m_COLUMN_QTY;
                if (colx >= 0 && colx < CConfig.SousStock + 2)
                {
                    // Atlantic reads the per-pallet quantity from the PUA column. BSI parses the
                    // text in the column just before it.
                    double pua = 1;
                    // Pour Atlantic
                    if(Config.PALLET == CConfig.Pallets.Atlantic_2)
                        pua = (double)DGV1.Rows[row].Cells[m_COLUMN_PUA].Value;
                    // Pour BSI
                    if (Config.PALLET == CConfig.Pallets.Bsi_3)
                    {
                        string qty_per_plt = (string)DGV1.Rows[row].Cells[m_COLUMN_PUA - 1].Value;
                        pua = TelneRo.Tools.ConvToDouble(qty_per_plt);
                    }
                    // A per-pallet quantity of 0 stops here, before the division.
                    if (pua == 0)
                    {
                        MessageBox.Show("Quantité par palette incorrecte");
                        return;
                    }
                    double qty = (double)DGV1.Rows[row].Cells[col].Value;
                    double nbpalets;
                    nbpalets = (qty / pua);
                    MessageBox.Show(nbpalets.ToString("0.0") + " Palets");
                    return;
                }
            }
            code = GetSelectedProductReference();
            if (Config.CUSTOM(CConfig.OEM.BELNOLIA_CAR_43))
            {
                this.DGV1.Rows[row].Selected = true;
            }
            this.DGV1.Rows[row].Selected = true;
            ButtonModif();
        }
        /// <summary>
        /// Passes the row's reference to each static add callback of the composition, expedition
        /// and order-create forms. Callbacks that are null are skipped, so any mix of them can
        /// receive it.
        /// </summary>
        private void AddReferenceToSelection(int row)
        {
            string reference = (string)this.DGV1.Rows[row].Cells[m_COLUMN_REFERENCE].Value;
            if (F_Composition.m_CallBackAdd != null)
                F_Composition.m_CallBackAdd(reference);
            if (F_Expedition.m_CallBack != null)
                F_Expedition.m_CallBack(reference);
            if (F_OrderCreate.m_CallBackAdd != null)
                F_OrderCreate.m_CallBackAdd(reference);
        }
        /// <summary>
        /// For CYLEDEX_97, the "Commandé" column opens an orders view and the "Famille" column
        /// opens the photo. Otherwise these are checked in order: photo on designation, lot details
        /// on property or quantity, placement menu on the place column, and lot details on column 7
        /// for DRAREDOR_100. The first match returns.
        /// </summary>
        private void LeftClickSpecial(int row, int col)
        {
            if (Config.CUSTOM(CConfig.OEM.CYLEDEX_97))
            {
                if (col == DGV1.Columns.IndexOf(DGV1.Columns["Commandé"]))
                {
                    // Answering no stops here, before the orders window is built.
                    bool? bt = TelneRo.Local.MyQuestion(new System.Windows.Forms.Form(), "Voir les commandes liées ?");
                    if (!bt.Value)
                        return;

                    System.Windows.Forms.Form frm = new System.Windows.Forms.Form();

                    UC_Orders order = new UC_Orders();
                    frm.Controls.Add(order);
                    frm.Width = order.Width;
                    frm.Height = order.Height;

                    // The window is sized to the orders control and styled before it is shown.
                    // ButtonGlobal then loads the orders for the clicked row's reference.
                    CConfig.ChangeAppearance(frm);

                    frm.Show();
                    order.ButtonGlobal(this.GetSelectedProductReference(this.DGV1.Rows[row]));
                }
                if (col == DGV1.Columns.IndexOf(DGV1.Columns["Famille"]))
                {
                    PhotoClick(row);
                }
            }
            else
            {
                if (Config.Photo != CConfig.Photos.Normal_0)
                {
                    if (col == this.m_COLUMN_DESIGNATION)
                    {
                        PhotoClick(row);
                        return;
                    }
                }
                if (Config.Lot != CConfig.Lots.No_0)
                {
                    if (col == this.m_COLUMN_PROPERTY ||
                        col == this.m_COLUMN_QTY)
                    {
                        this.DGV1.Rows[row].Selected = true;
                        DetailDLC();
                        return;
                    }
                }

                if (Config.Placement != CConfig.Placements.Standard)
                {
                    if (col == this.m_COLUMN_PLACE)
                    {
                        if (OpenMenuPlace(row))
                            return;
                        return;
                    }
                }
                if(Config.CUSTOM(CConfig.OEM.DRAREDOR_100))
                {
                    if (col == 7)
                    {
                        this.DGV1.Rows[row].Selected = true;
                        DetailDLC();
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when the click was handled. The listed placement modes need both the
        /// placement-generation and placement-assignment rights; if either is missing, a message is
        /// shown and false is returned. In other modes only CROIX_ROUGE_136 handles the click, by
        /// moving and refreshing.
        /// </summary>
        private bool OpenMenuPlace(int row)
        {
            switch (Config.Placement)
            {
                case CConfig.Placements.Simple1:
                case CConfig.Placements.RowCol2:
                case CConfig.Placements.Flexible3:
                case CConfig.Placements.Jalvirel4:
                case CConfig.Placements.Flexible8:
                case CConfig.Placements.Flexible9:
                case CConfig.Placements.Lorvivel_12:
                case CConfig.Placements.MELMENIX_13:
                case CConfig.Placements.BRARETEC_14:
                case CConfig.Placements.ANGEL_17:
                case CConfig.Placements.Flexible_19:
                    if (!TelneRo.Tools.TestBit(UC_Mother.m_Rights, (int)Users.Rights.EmplacementsGeneration) ||
                        !TelneRo.Tools.TestBit(UC_Mother.m_Rights, (int)Users.Rights.EmplacementsAffectation))
                    {
                        MessageBox.Show("Vous n'avez pas les droits utilisateur");
                        return false;
                    }
                    DisplayPlacements(row);
                    break;
                default:
                    if (Config.CUSTOM(CConfig.OEM.CROIX_ROUGE_136))
                    {
                        MoveSacPelviTec(row);
                        LastRefresh();
                        return true;
                    }

                    return false;
            }
            return true;
        }
        /// <summary>
        /// Works only when PALLET is 1. It shows two pallet counts: the QTY column and the column
        /// two to its right, each divided by the PUA column. Example: PUA 20 with quantities 50 and
        /// 90 shows "2.5 4.5".
        /// </summary>
        private bool OpenMenuPallet(int row)
        {
            if (Config.PALLET != 1)
                return false;
            double pua = (double)DGV1.Rows[row].Cells[m_COLUMN_PUA].Value;
            if (pua == 0)
            {
                MessageBox.Show("Quantité par palette incorrecte");
                return false;
            }
            double qty_qtp = (double)DGV1.Rows[row].Cells[m_COLUMN_QTY].Value;
            double qty_tot = (double)DGV1.Rows[row].Cells[m_COLUMN_QTY + 2].Value;
            double nbpalets, nbpalets2;
            nbpalets = (qty_qtp / pua);
            nbpalets2 = (qty_tot / pua);
            MessageBox.Show("Nombre de palettes: " + (nbpalets).ToString("0.0") + " " + (nbpalets2).ToString("0.0"));
            return true;
        }
        /// <summary>
        /// For GALVEZA_106 only, a right-click on Ref2 shows the special display for the row's
        /// reference and returns true.
        /// </summary>
        private bool OpenMenuRef2(int row)
        {
            if (!Config.CUSTOM(CConfig.OEM.GALVEZA_106))
                return false;
            SpecialDisplayGALVEZA(this.GetSelectedProductReference(this.DGV1.Rows[row]));
            return true;
        }

        /// <summary>
        /// Handles a right-click on a cell. Handlers tied to column names run first and return if
        /// they handled the click. Then OEM settings hide menu items, or, for NINO_JEANS_107,
        /// columns strictly between reference and designation show a special display instead of the
        /// menu. Optional items are shown according to config, the menu opens at the cursor, and
        /// the row is selected.
        /// </summary>
        private void OpenMenu(int row, int col)
        {
            if (col == -1)
                return;
            string name = DGV1.Columns[col].Name;
            switch (name)
            {
                case "Quantite": //Quantité
                    if (OpenMenuPallet(row))
                        return;
                    break;
                case "Ref2":
                    if (OpenMenuRef2(row))
                        return;
                    break;
            }

            switch (Config.Custom)
            {
                case CConfig.OEM.SYLARO_29:
                    // Items are hidden by index, so this depends on the item order in
                    // contextMenuStrip1.
                    this.contextMenuStrip1.Items[0].Visible = false;
                    this.contextMenuStrip1.Items[1].Visible = false;
                    break;
                case CConfig.OEM.EVRAVIA_109:
                    this.contextMenuStrip1.Items[5].Visible = false;
                    this.contextMenuStrip1.Items[0].Visible = false;
                    this.contextMenuStrip1.Items[1].Visible = false;
                    break;
                case CConfig.OEM.NINO_JEANS_107:
                    if (col > m_COLUMN_REFERENCE && col < m_COLUMN_DESIGNATION)
                    {
                        string strCode = this.DGV1.Rows[row].Cells[m_COLUMN_REFERENCE].Value.ToString();
                        SpecialDisplayGarsaVel(strCode);
                        LastRefresh();
                        return;
                    }
                    break;
            }
            // In this method these items are only ever made visible, never hidden again.
            if (Config.Panier > 0 && Config.ProdCartReservation)
                toolStripMenuCart.Visible = true;
            if (Config.Composition > 0 && Config.ProdComposAssociation)
                toolStripMenuCompos.Visible = true;
            if (Config.ProdDetails > 0)
            {
                toolStripMenuDetails.Visible = true;
                if (Config.ProdDetails == 1)
                    toolStripMenuDetails.Text = "Fiche de vie";
            }
            this.contextMenuStrip1.Show(Cursor.Position);
            this.DGV1.Rows[row].Selected = true;
        }

        /// <summary>
        /// Handles a mouse press on the grid in this order. On the header row, a right-click
        /// resizes all columns to MAX_PRODUCTS_FREE after confirmation. Sub-stock columns go to
        /// SousStockClick with any button. On the row header, Ctrl adds the reference to the
        /// selection. On a cell, Ctrl-click, right-click and left-click each have their own
        /// handler.
        /// </summary>
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            int col = e.ColumnIndex;
            int row = e.RowIndex;
            if (row < 0)
            {
                if (e.Button == MouseButtons.Right)
                {
                    bool? res = TelneRo.Local.MyQuestion(this, "Redimensionner les colonnes", "Resize all ?", false);
                    if (!res.Value)
                        return;
                    foreach (DataGridViewColumn c in DGV1.Columns)
                        c.Width = MAX_PRODUCTS_FREE;
                    return;
                }
                else
                {
                    return;
                }
            }
            if (Config.SousStock != 0)
            {
                // The sub-stock columns are contiguous. Example: SST1 at 8 with 3 sub-stocks
                // covers columns 8 to 10.
                if (col >= m_COLUMN_SST1 && col < m_COLUMN_SST1 + CConfig.SousStock)
                {
                    SousStockClick(row, col);
                    return;
                }
            }
            bool ctrl = TelneRo.Tools.ControlKeyPressed();
            if (col < 0)
            {
                if (ctrl)
                    AddReferenceToSelection(row);
                return;
            }
            else
            {
                if (ctrl)
                {
                    CtrlClick(row, col);
                    return;
                }
                if (e.Button == MouseButtons.Right)
                {
                    OpenMenu(row, col);
                }
                if (e.Button == MouseButtons.Left)
                {
                    LeftClickSpecial(row, col);
                }
            }
        }
        /// <summary>
        /// On a task column, a left double-click launches the cell text when it contains ":". On
        /// other columns it opens the details item when ProdDetails is set, and the context menu
        /// otherwise.
        /// </summary>
        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int row = e.RowIndex;
            if (row < 0)
                return;
            if (e.Button == MouseButtons.Left)
            {
                int col = e.ColumnIndex;
                if (col == Config.ColTask1 ||
                    col == Config.ColTask2 ||
                    col == Config.ColTask3)
                {
                    string task = this.DGV1.Rows[row].Cells[col].Value.ToString();
                    if (task.Contains(":"))
                        Tools.Launcher(task.Trim(), true);
                }
                else
                {
                    if (Config.ProdDetails != 0)
                    {
                        this.DGV1.Rows[row].Selected = true;
                        toolStripMenuDetails.PerformClick();
                    }
                    else
                        OpenMenu(row, col);
                }
            }
        }
        /// <summary>
        /// After confirmation, deletes each selected product: a logbook entry first, then the
        /// product row, then its boxes when placement is enabled. A logbook or box-removal error
        /// stops the loop; a failed delete moves on to the next row. If fewer products were deleted
        /// than selected, a message gives the count.
        /// </summary>
        private void DeleteLines()
        {
            int err = 0;
            int count = 0;
            int nb = DGV1.SelectedRows.Count;

            bool? res = TelneRo.Local.MyQuestion(this, "Supprimer " + nb.ToString() + " produits",
                                                        "Delete " + nb.ToString() + " lines", false);
            if (!res.Value)
                return;

            m_GSM.Open();

            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                // The cast requires column 0 to hold a boxed int.
                int id = ((int)row.Cells[0].Value);
                // The product is loaded before deletion, so the logbook entry and the box removal
                // still have its data.
                CProduct object1 = m_GSM.GetProductById(id);
                err = m_GSM.InsertLogbook3("Suprression", object1);
                if (err != 0)
                    break;
                // Delete product
                err = m_GSM.Delete("t_produits", (uint)id);
                if (err != 0)
                    continue;
                // Delete box
                if ((int)Config.Placement > 0) // PLACEMETRS
                {
                    // Runs only when placement mode is above 0; err keeps the delete's result of 0
                    // otherwise.
                    err = m_GSM.RemoveAllBoxesByReference(object1.Reference);
                }
                if (err != 0)
                    break;
                count++;
            }
            m_GSM.Close();

            if (count != nb)
                MessageBox.Show("Supprimé " + count.ToString() + " produits seulement");

            RefreshAll(null);
        }
        /// <summary>
        /// Delete removes products only while Ctrl is held; a plain Delete shows a hint to use the
        /// MODIFIER button.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (TelneRo.Tools.ControlKeyPressed())
                {
                    DeleteLines();
                    return;
                }
                TelneRo.Local.MsgBox("Utilisez le bouton MODIFIER pour supprimer une référence");
            }
        }

        /// <summary>
        /// Lists products joined with t_encours on reference, or on ref2 for BELNOLIA_CAR_43. The
        /// header renames rely on the column names that query produces. Does nothing before
        /// m_InitOK is set.
        /// </summary>
        public void RefreshOrdersOnly()
        {
            if (!m_InitOK)
                return;
            string sql = "SELECT t_produits.*, t_encours.quantite FROM t_produits, t_encours WHERE t_encours.reference =";
            if (Config.Custom == CConfig.OEM.BELNOLIA_CAR_43)
                RefreshFromDB(sql += "t_produits.ref2");
            else
                RefreshFromDB(sql += "t_produits.reference");
            DGV1.Columns["t_encours.quantite"].HeaderText = "Commandé";
            DGV1.Columns["t_produits.quantite"].HeaderText = "Quantité";
        }

        /// <summary>
        /// Builds the column list ID, Reference, Designation, an optional propriete, stock, cart
        /// quantity, and available = stock minus cart quantity, with French or English aliases.
        /// Example: stock 10 and carts 3 give Dispo 7. The inner join leaves out products with no
        /// t_encours row.
        /// </summary>
        public void RefreshCartsOnly()
        {
            if (!m_InitOK)
                return;
            string sql = "SELECT t_produits.ID, t_produits.Reference, t_produits.Designation";
            if (Config.ProprieteDate)
                sql += ", t_produits.propriete";
            sql += ",t_produits.Quantite as Stock, t_encours.quantite";
            if (Local.IsFrench())
                sql += " as Paniers";
            else
                sql += " as Carts";
            sql += ",(t_produits.Quantite - t_encours.quantite)";
            if (Local.IsFrench())
                sql += "as Dispo";
            else
                sql += " as Available";
            sql += " FROM t_produits, t_encours";
            sql += " WHERE t_produits.reference = t_encours.reference";
            RefreshFromDB(sql);
        }
        /// <summary>
        /// LEFT JOINs keep every product in the result. reservé sums the movements of carts whose
        /// name does not contain CLOSED, and dispo adds it to quantite. commandé sums the parcel
        /// quantities of orders whose status is neither SOLDEE nor CREATION.
        /// </summary>
        private void RefreshCartsAndOrders()
        {
            string sql = "SELECT t_produits.id, t_produits.reference, t_produits.designation";
            if (Config.ProprieteDate)
                sql += ", t_produits.propriete";
            sql += ", t_produits.quantite AS stock";
            if (Config.Panier > 0)
                sql += ", tm.reservé, t_produits.quantite + tm.reservé AS dispo";
            if (Config.Commande > 0)
                sql += ", tc.commandé";
            sql += " FROM (t_produits";
            if (Config.Panier > 0)
            {
                sql += " LEFT JOIN (";
                sql += "SELECT t_mouvements.reference, SUM(t_mouvements.quantite) as Reservé";
                sql += " FROM t_mouvements, t_paniers";
                sql += " WHERE t_mouvements.id_cart = t_paniers.id";
                sql += " AND t_paniers.nom NOT LIKE '%CLOSED%'";
                sql += " GROUP BY t_mouvements.reference";
                sql += ") AS tm";
                sql += " ON tm.reference = t_produits.reference)";

            }
            if (Config.Commande > 0)
            {
                sql += " LEFT JOIN (";
                sql += "SELECT t_colis.reference, SUM(t_colis.quantite) as commandé";
                sql += " FROM t_colis, t_commandes";
                sql += " WHERE t_commandes.statut NOT LIKE '%" + COrder.SOLDEE + "%'";
                sql += " AND t_commandes.statut NOT LIKE '%" + COrder.CREATION + "%'";
                sql += " AND t_commandes.id=t_colis.operation";
                sql += " GROUP BY t_colis.reference";
                sql += ") AS tc ON tc.reference = t_produits.reference";
                // The parenthesis opened after FROM is closed by the carts join, or here when
                // there is no carts join.
                if (Config.Panier == 0)
                    sql += ")";
            }
            // The flag is set only for the duration of this one RefreshFromDB call.
            m_SpecialCmdMelbetro = true;
            RefreshFromDB(sql);
            m_SpecialCmdMelbetro = false;
        }

        /// <summary>
        /// Copies each t_encours quantity into t_produits.propriete for the matching reference with
        /// one multi-table UPDATE. err is overwritten by NonQuery, so Error reports the result of
        /// the update.
        /// </summary>
        public void FillOrders()
        {
            if (!m_InitOK)
                return;
            int err = m_GSM.Open();
            string sql = "UPDATE t_produits, t_encours SET ";
            sql += "t_produits.propriete = t_encours.quantite WHERE ";
            sql += "t_produits.reference = t_encours.reference";
            err = m_GSM.NonQuery(sql);
            m_GSM.Close();
            m_GSM.Error(err);
        }
    }
}
