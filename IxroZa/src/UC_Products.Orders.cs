/*
 * Maintains the t_encours table of quantities in progress and handles the product screen's
 * buttons. UpdateOrders, UpdateCarts and UpdateCriticalOrders each open the connection, drop and
 * recreate t_encours, and stamp t_produits.propriete. Each then walks a flat list in which a
 * reference string is followed by its quantities, inserting or adding to one row per reference,
 * and closes the connection. The button handlers call them before refreshing the grid. The other
 * methods parse a semicolon file to update supplier availability, fold a sub-stock site back into
 * main stock, build AND search queries from the search boxes, route the export menu and lay out
 * the controls on resize. SQL is built by string concatenation, and quoted text values go through
 * EscapeSql first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using TelneRo;

namespace IxroZa
{
    public partial class UC_Products : UC_Mother
    {
        #region GESTION d'EN-COURS

        /// <summary>
        /// Rebuilds t_encours from launched orders. The list from GetProductsFromOrders is flat: a
        /// string sets the current reference, and each double after it is added to that reference's
        /// row. For example, ["A", 2.0, "B", 1.0, "A", 3.0] inserts A=2 and B=1, then updates A to
        /// 5. A nonzero status stops the loop after Error() is called, and the connection is then
        /// closed normally.
        /// </summary>
        void UpdateOrders()
        {
            // Holds the most recent reference string from the list, so a quantity is always
            // credited to the reference that precedes it.
            string Ref = null;

            m_GSM.Open(null);
            // The table is dropped first so every run starts from an empty table and quantities
            // are never added on top of a previous run.
            m_GSM.DropTable("t_encours");

           
            // propriete is set on every product row, to the current time as text when
            // ProprieteDate is on and to an empty string otherwise.
            if (CConfig.ProprieteDate) m_GSM.NonQuery("UPDATE t_produits SET propriete = '" + EscapeSql(DateTime.Now.ToString()) + "'");
            else m_GSM.NonQuery("UPDATE t_produits SET propriete = ''");

            // Zero is treated as success; any other value closes the connection, reports through
            // Error() and leaves without filling the table.
            int ret = m_GSM.CreateTableEnCours();
            if (ret == 0)
            {
                // This assignment changes COrder.LANCEE itself, so the "Launched" status stays in
                // effect for later calls that read it, including UpdateCriticalOrders.
                if (CConfig.CUSTOM(CConfig.OEM.PRIVONEX_117)) COrder.LANCEE = "Launched";

                List<object> R = m_GSM.GetProductsFromOrders(COrder.LANCEE);
                // Both an absent list and an empty list close the connection before returning,
                // leaving t_encours recreated but empty.
                if (R == null) { m_GSM.Close(); return; }
                if (R.Count == 0) { m_GSM.Close(); return; }

                foreach (object o in R)
                {
                    if (o is double)
                    {
                        // The double is cast to decimal so that it can be summed with the decimal
                        // value that GetEnCours returns.
                        decimal newqty = (decimal) (double) o;
                        decimal oldqty = m_GSM.GetEnCours(Ref);
                        // As it is used here, GetEnCours returns -1 when the reference has no row
                        // yet, which selects an insert; otherwise the new quantity is added to the
                        // stored one.
                        if (oldqty == -1) 
                        {
                            ret = m_GSM.InsertEnCours(Ref, newqty, "reference");
                        }
                        else
                        {
                            ret = m_GSM.UpdateEnCours(Ref, oldqty + newqty, "reference");
                        }

                        // A failed insert or update ends the whole loop, so references later in
                        // the list are not written.
                        if (ret != 0) { m_GSM.Error(); break; }
                    }
                    else if (o is string)
                        {
                            Ref = (string)o;
                        }
                    else MessageBox.Show(o.ToString());
                }

                
            }
            else { m_GSM.Close(); m_GSM.Error(); return; }
            
            m_GSM.Close();

        }

        /// <summary>
        /// Same rebuild as UpdateOrders, but fed from carts instead of orders. The three OEM
        /// configurations listed in the switch read carts through the COGIT query, and all others
        /// use the standard one. The flat reference/quantity list is summed per reference in the
        /// same way.
        /// </summary>
        void UpdateCarts()
        {
            string Ref = null;

            m_GSM.Open(null);
            m_GSM.DropTable("t_encours");

            if (CConfig.ProprieteDate) m_GSM.NonQuery("UPDATE t_produits SET propriete = '" + EscapeSql(DateTime.Now.ToString()) + "'");
            else m_GSM.NonQuery("UPDATE t_produits SET propriete = ''");


            int ret = m_GSM.CreateTableEnCours();
            if (ret == 0)
            {
                // Every path through the switch replaces this empty list, so the new instance only
                // serves as an initial value.
                List<object> R = new List<object>();
                switch(CConfig.Custom)
                {
                    case CConfig.OEM.QUANEVIA_40:
                    case CConfig.OEM.MELTAVAN_79:
                    case CConfig.OEM.DRAREDOR_100:
                        R = m_GSM.GetProductsFromCartsCOGIT();
                        break;
                    default:
                        R = m_GSM.GetProductsFromCarts();
                        break;

                }
               
                if (R == null) { m_GSM.Close(); return; }
                if (R.Count == 0) { m_GSM.Close(); return; }


                foreach (object o in R)
                {
                    if (o is double)
                    {
                        decimal newqty = (decimal)(double)o;
                        decimal oldqty = m_GSM.GetEnCours(Ref);
                        // -1 from GetEnCours means no row yet for the reference, so an insert is
                        // used; otherwise the quantities are accumulated.
                        if (oldqty == -1)
                        {
                            ret = m_GSM.InsertEnCours(Ref, newqty, "reference");
                        }
                        else
                        {
                            ret = m_GSM.UpdateEnCours(Ref, oldqty + newqty, "reference");
                        }

                        // The first write error stops the loop, and the connection is closed after
                        // the loop.
                        if (ret != 0) { m_GSM.Error(); break; }
                    }
                    else if (o is string)
                        {
                            Ref = (string)o;
                        }
                    else MessageBox.Show(o.ToString());
                }

                
            }
            else { m_GSM.Close(); m_GSM.Error(); return; }

            m_GSM.Close();

        }

        /// <summary>
        /// Gives every product in t_produits a t_encours row, inserting a quantity of 0 for each
        /// reference not already present, so products missing from carts still appear. It does not
        /// drop the table, so it must run after UpdateCarts has recreated it, as buttonCarts_Click
        /// does.
        /// </summary>
        void UpdateAllCarts()
        {
            

            m_GSM.Open(null);

         

            
            // Selecting a single column makes the flat result one reference per element.
            List<object> R = m_GSM.ExecuteReader("SELECT reference FROM t_produits");

            foreach (object o in R)
            {

                // Existing rows keep the cart quantity that UpdateCarts wrote; only missing
                // references are added.
                if (!m_GSM.Exists("t_encours", o.ToString(), "reference")) m_GSM.InsertEnCours(o.ToString(), 0,"reference");
                
            }
            m_GSM.Close();


        }

        /// <summary>
        /// Same drop, stamp and rebuild sequence as UpdateOrders, but the source list comes from
        /// GetCriticalProductsFromOrders with the current COrder.LANCEE status. Reference strings
        /// and the quantities that follow them are accumulated in the same way.
        /// </summary>
        void UpdateCriticalOrders()
        {
            string Ref = null;

            m_GSM.Open(null);
            m_GSM.DropTable("t_encours");

            if (CConfig.ProprieteDate) m_GSM.NonQuery("UPDATE t_produits SET propriete = '" + EscapeSql(DateTime.Now.ToString()) + "'");
            else m_GSM.NonQuery("UPDATE t_produits SET propriete = ''");

            int ret = m_GSM.CreateTableEnCours();
            if (ret == 0)
            {
               

                List<object> R = m_GSM.GetCriticalProductsFromOrders(COrder.LANCEE);
                if (R == null) { m_GSM.Close(); return; }
                if (R.Count == 0) { m_GSM.Close(); return; }


                foreach (object o in R)
                {
                    if (o is double)
                    {
                        decimal newqty = (decimal)(double)o;
                        decimal oldqty = m_GSM.GetEnCours(Ref);
                        // -1 means the reference has no row, so the quantity is inserted;
                        // otherwise it is added to the existing amount.
                        if (oldqty == -1) ret = m_GSM.InsertEnCours(Ref, newqty, "reference");
                        else ret = m_GSM.UpdateEnCours(Ref, oldqty + newqty, "reference");

                        if (ret != 0) { m_GSM.Error(); break; }
                    }
                    else if (o is string)
                        {
                            Ref = (string)o;
                        }
                    else MessageBox.Show(o.ToString());
                }


            }
            else { m_GSM.Close(); m_GSM.Error(); return; }

            m_GSM.Close();

        }

        #endregion

        /// <summary>
        /// Reads the value whose name is this GUID from the per-user Shell Folders registry key and
        /// returns it as text. If the key exists but the value does not, the string.Empty default
        /// is returned.
        /// </summary>
        public string GetDownloadPath()
        {
            return Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "{374DE290-123F-4565-9164-39C4925E467B}", string.Empty).ToString();

        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null input is returned unchanged.
        /// </summary>
        static string EscapeSql(string s)
        {
            if (s == null) return s;
            return s.Replace("'", "''");
        }

        #region PRASCO

        /// <summary>
        /// Applies a semicolon-separated supplier file to the products. Lines are skipped up to and
        /// including the header line containing "Codice part". Each later line is split on ';', its
        /// first field stripped of double quotes becomes the article code, and the line is handed
        /// to AnalysePrasco. The finally block closes both the database connection and the reader
        /// even if a line fails to parse.
        /// </summary>
        public void AnalyseAPIFilePrasco(string pathToFile)
        {

            m_GSM.Open(null);

            System.IO.StreamReader file = new System.IO.StreamReader(pathToFile);
            try
            {
            // If no header line is found, this loop reads to the end of the file and the product
            // loop below never runs.
            while (!file.EndOfStream)
            {
                string line = file.ReadLine();
                // Premiere ligne de produit
                if (line.Contains("Codice part"))
                {
                    break;
                }
            }

            int cnt = 0;
            while (!file.EndOfStream)
            {
                // cnt++ compares the old value, so DoEvents runs when the counter has reached 1001
                // and then restarts at zero, keeping the window responsive roughly once per
                // thousand lines.
                if (cnt++ > 1000)
                {
                    Application.DoEvents();
                    cnt = 0;
                }

                String line = file.ReadLine();

                string[] tokens = line.Split(';');

                string codearticle = tokens[0];

                codearticle = codearticle.Replace("\"", "");

                AnalysePrasco(codearticle, tokens);
            }
            }
            finally
            {
            m_GSM.Close();
            file.Close();
            }

        }

        /// <summary>
        /// Same file walk as AnalyseAPIFilePrasco, but only lines whose cleaned first field equals
        /// ref2 are analysed. The whole file is still read, so every matching line is applied.
        /// </summary>
        public void GetDispoPrasco(string pathToFile, string ref2)
        {
            m_GSM.Open(null);

            System.IO.StreamReader file = new System.IO.StreamReader(pathToFile);
            try
            {
            while (!file.EndOfStream)
            {
                string line = file.ReadLine();
                // Premiere ligne de produit
                if (line.Contains("Codice part"))
                {
                    break;
                }
            }

            int cnt = 0;
            while (!file.EndOfStream)
            {
                if (cnt++ > 1000)
                {
                    Application.DoEvents();
                    cnt = 0;
                }

                String line = file.ReadLine();

                string[] tokens = line.Split(';');

                string codearticle = tokens[0];

                codearticle = codearticle.Replace("\"", "");

                // Comparison is exact and case-sensitive against the quote-stripped code.
                if (codearticle != ref2) continue;
                AnalysePrasco(codearticle, tokens);

            }
            }
            finally
            {
            m_GSM.Close();
            file.Close();
            }

        }
        /// <summary>
        /// Looks up products whose Ref2 equals the article code. If any are found, the third field
        /// of the line, stripped of quotes, becomes the availability value. When that value differs
        /// from R[8], it is written to Ref7 for rows supplied by PRASCO. ExecuteReader returns the
        /// row values as one flat list, so R[8] is the ninth value of the first matching row in
        /// table column order.
        /// </summary>
        public void AnalysePrasco(string codeArticle, string[] token)
        {

            // ANALYSE d'une refence
            string query = "SELECT * FROM t_produits WHERE Ref2 = '" + EscapeSql(codeArticle) + "'";
            List<object> R = m_GSM.ExecuteReader(query);

            if (R.Count > 0)
            {
                // token[2] is read without a length check, so the line must contain at least three
                // fields.
                string disponibilite = token[2];
                disponibilite = disponibilite.Replace("\"", "");

                if (R[8].ToString() != disponibilite)
                {
                    // Unlike the SELECT, the update also filters on Fournisseur = 'PRASCO', so
                    // products with the same Ref2 from other suppliers are left untouched.
                    string update = "UPDATE t_produits SET Ref7 = '" + EscapeSql(disponibilite) + "' WHERE Ref2 = '" + EscapeSql(codeArticle) + "' AND Fournisseur = 'PRASCO'";
                    int ret = m_GSM.NonQuery(update);
                }
            }

        }
        /// <summary>
        /// Shows a three-entry selection menu. Entries 0 and 1 both display the same instruction
        /// message, and entry 2 displays the path from GetDownloadPath. Any other result, such as
        /// closing the form, does nothing.
        /// </summary>
        public void DispoPrascoBelnolia()
        {
          

            List<string> L = new List<string>();
            L.Add("Connexion API");
            L.Add("Mise à jour dispo PRASCO");
            L.Add("Dossier de téléchargement");
            
            TelneRo.FendatraSelectForm f = new FendatraSelectForm();
            f.SetColors(BackColor);
            f.Set(L);
            f.ShowDialog();
            int ret = f.GetResult();
            switch (ret)
            {
                case 0:
                    System.Windows.Forms.MessageBox.Show("Pour télécharger la dernière version du fichier télécharger la depuis le module commande semi auto !");
                    break;
                case 1:
                    System.Windows.Forms.MessageBox.Show("Pour télécharger la dernière version du fichier télécharger la depuis le module commande semi auto !");
                    break;
                case 2:
                    string path = GetDownloadPath();
                    System.Windows.Forms.MessageBox.Show(path);
                    break;
            }


        }

        #endregion Prasco

        #region EVENTS
        /// <summary>
        /// Chooses what the button does from the OEM configuration. In the default branch, Talvivik
        /// order mode refreshes fabrication orders. Holding Ctrl opens the PRASCO menu for BELNOLIA
        /// or shows critical quantities otherwise. TELRETIA closes a site. ProdNewCartOrderVisu
        /// only refreshes the combined view. In every other case t_encours is rebuilt from orders
        /// and then shown.
        /// </summary>
        private void buttonOrdered_Click(object sender, EventArgs e)//UPDATE
        {
            switch (CConfig.Custom)
            {
                case CConfig.OEM.QUANEVIA_40:
                    UpdateCarts();
                    // The table is rebuilt before the refresh so the grid reads the new
                    // quantities.
                    RefreshCartsOnly();
                    break;
                case CConfig.OEM.TALDATRO_73:

                    F_PlacesTable f = new F_PlacesTable();
                    f.ShowDialog();
                    break;
                case CConfig.OEM.EVRAVIA_109:
                    Specifique_EVRAVIA.ChoiceAction(m_GSM, BackColor, buttonBatch.BackColor);

                    break;
                default:
                    if (CConfig.Commande == CConfig.CO.Talvivik)
                    {
                        RefreshOpenedFabricationOrders();
                    }
                    else
                    if (Tools.ControlKeyPressed())
                        {
                        if(CConfig.Custom == CConfig.OEM.BELNOLIA_CAR_43)
                            {
                            DispoPrascoBelnolia();

                        }
                        else
                            {
                            // Rebuilds t_encours from critical orders, which replaces any normal
                            // order quantities stored earlier.
                            UpdateCriticalOrders();
                           
                            RefreshOrdersOnly();

                            // Done after RefreshOrdersOnly so the rename is applied to the column
                            // that this refresh displays.
                            DGV1.Columns["t_encours.quantite"].HeaderText = "Critique";
                            }
                        }
                    else if (CConfig.Custom == CConfig.OEM.TELRETIA_57)
                        {
                        // On clôture les chantiers
                        CloseChantierEPTP();
                        }
                    else if (CConfig.ProdNewCartOrderVisu)
                        {
                        // This branch refreshes without rebuilding t_encours.
                        RefreshCartsAndOrders();
                        }
                        else
                    {
                        UpdateOrders();
                        RefreshOrdersOnly();
                    }
                        break;
            }
           
        }

        /// <summary>
        /// When carts are enabled and either combined view flag is set, only the combined refresh
        /// runs. Otherwise t_encours is rebuilt from carts and then padded with zero rows for every
        /// product. In both paths RefreshCount is set to 1 at the end.
        /// </summary>
        private void buttonCarts_Click(object sender, EventArgs e)
        {
            // The two nested conditions mean both must hold: Panier above zero and one of the two
            // view flags set.
            if (CConfig.Panier > 0) if (CConfig.OrdersInProductsCartVisu || CConfig.ProdNewCartOrderVisu)
                {

                    RefreshCartsAndOrders();

                    RefreshCount = 1;
                    return;
                }

            UpdateCarts();

            // Must follow UpdateCarts, which drops and recreates t_encours; in the reverse order
            // the zero rows would be discarded.
            UpdateAllCarts();


            RefreshCartsOnly();
           
            if (CConfig.CUSTOM(CConfig.OEM.TALDATRO_73)) ColorPaniers();

            RefreshCount = 1;
        }

        private void checkBoxSum_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the checkbox state as the text "True" or "False" under P_checkbox_sum.txt.
            Persistant2.Set("P_checkbox_sum.txt", checkBoxSum.Checked.ToString());
        }

        /// <summary>
        /// Paints a row red when its column 3 value is below its column 4 value, comparing absolute
        /// values. For example, 3 against -5 compares 3 with 5 and colours the row, while 7 against
        /// 5 leaves it unchanged. Rows are only ever set to red here, never reset.
        /// </summary>
        public void ColorPaniers()
        {
            foreach (DataGridViewRow  row in DGV1.Rows)
            {
                double minimum = Tools.ConvToDouble(row.Cells[4].Value);
                double actual = Tools.ConvToDouble(row.Cells[3].Value);

                if (minimum < 0.0) minimum = Math.Abs(minimum);
                if (actual < 0.0) actual = Math.Abs(actual);

                if (actual < minimum)
                {
                    row.DefaultCellStyle.BackColor = Color.Red;
                }

            }

        }

        #endregion

        #region EPTP

        /// <summary>
        /// Closes a site held in a sub-stock column. The user picks a sub-stock name and confirms.
        /// Then, for each product ID, a non-negative sub-stock quantity is added to Quantite and
        /// the column is set to 0, while a negative one is only set to 0. Each failed statement
        /// adds one to the error count shown at the end.
        /// </summary>
        public void CloseChantierEPTP()
        {
            int ret = 0;
            int erreur = 0;


            TelneRo.FendatraSelectForm SSF = new FendatraSelectForm();
            SSF.Set(getAllSST_EPTP());
            SSF.ShowDialog();
            // The chosen text is kept only for the confirmation and result messages.
            string DISABLED_sst = SSF.GetString();
            int sstI = SSF.GetResult();
            if (sstI == -1) return;
            // The picked index refers to the filtered list, so it is mapped back to a position in
            // SousStockNames and made 1-based. For example, with names [X, sst2, Y], picking Y
            // (filtered index 1) gives position 2 and column sst3.
            sstI = SousStockIndex(sstI);
            sstI++;

            string sst = "sst" + sstI.ToString();

            bool ok = Local.MyQuestion(this, "Voulez-vous clôturer le chantier : " + DISABLED_sst + " ?");
            if (!ok) return;

            m_GSM.Open(null);

            // ON TEST tout les articles
            string query = "SELECT ID FROM t_produits";
            List<object> L = m_GSM.ExecuteReader(query);
            // An empty product list stops the whole operation before any update, after closing the
            // connection.
            if (L.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Impossible de récupérer les produits");
                m_GSM.Close();
                return;
            }

            foreach (object o in L)
            {
                // Called once per product so the window stays responsive during a long loop.
                System.Windows.Forms.Application.DoEvents();

                string ID = o.ToString();

                string query2 = "SELECT " + sst + " FROM t_produits WHERE ID = " + ID;

                List<object> SSTQT = m_GSM.ExecuteReader(query2);
                // The value is read as text; containing '-' is how a negative quantity is
                // recognised.
                string SUBSTOCK = SSTQT[0].ToString();
                if (!SUBSTOCK.Contains("-"))
                {
                    // On met à jour le stock
                    string update = "UPDATE t_produits SET Quantite = Quantite + " + SUBSTOCK + " WHERE ID = " + ID;

                    ret = m_GSM.NonQuery(update);
                    if (ret != 0)
                    {
                        erreur++;

                    }

                    // The column is cleared even when the addition failed, and that failure is
                    // only counted.
                    string update2 = "UPDATE t_produits SET " + sst + " = 0 WHERE ID = " + ID;
                    ret = m_GSM.NonQuery(update2);
                    if (ret != 0)
                    {
                        erreur++;

                    }
                }

                else
                {
                    string update3 = "UPDATE t_produits SET " + sst + " = 0 WHERE ID = " + ID;
                    ret = m_GSM.NonQuery(update3);
                    if (ret != 0)
                    {
                        erreur++;

                    }
                }
            }

            System.Windows.Forms.MessageBox.Show("Clôture du chantier : '" + DISABLED_sst + "' terminé avec : \r\n" + erreur.ToString() + " erreurs");
            m_GSM.Close();


        }

        /// <summary>
        /// Lists the sub-stock names that do not contain "sst". The order matches the one
        /// SousStockIndex uses, so an index into this list maps back correctly.
        /// </summary>
        public List<string> getAllSST_EPTP()
        {
            List<string> SSL = new List<string>();
            foreach (string s in CConfig.SousStockNames) if (!s.Contains("sst")) SSL.Add(s);
            return SSL;
        
        }

        /// <summary>
        /// Returns the position in SousStockNames of the filtered-th name without "sst", or -1 when
        /// there are fewer such names than requested.
        /// </summary>
        private static int SousStockIndex(int filtered)
        {
            int i = 0;
            foreach (string s in CConfig.SousStockNames)
            {
                // The && short-circuits, so filtered is counted down only on names that pass the
                // filter.
                if (!s.Contains("sst") && filtered-- == 0) return i;
                i++;
            }
            return -1;
        }

        #endregion

        /// <summary>
        /// Only acts for the Calverel_4 lot type. Checking the box fully resets the grid and
        /// reloads everything, and unchecking it loads the grouped product query.
        /// </summary>
        private void checkBoxLots_CheckedChanged(object sender, EventArgs e)
        {
            if (CConfig.Lot != CConfig.TypLot.Calverel_4) return;
            
            if (checkBoxLots.Checked)
            {
                // The binding is released before the columns and rows are cleared, because a
                // data-bound DataGridView does not allow its rows to be cleared.
                bindingSource1.DataSource = null;
                DGV1.DataSource = null;
                DGV1.Columns.Clear();
                DGV1.Rows.Clear();
                RefreshAll(null);
                return;
            }
            else
            {
                string req = Specifique_Sincopharm.m_RefreshReqProducts + Specifique_Sincopharm.m_RefreshReqProducts_GroupBy;
                RefreshFromDB(req);
            }
        }

        /// <summary>
        /// Each timer tick reads the batch with a false argument.
        /// </summary>
        private void timerBatch_Tick(object sender, EventArgs e)
        {
            ReadBatchVellarix(false);
        }

        #region  SEARCH and

        /// <summary>
        /// Returns an empty string when the search box is hidden or empty. Otherwise it returns a
        /// LIKE clause with a trailing " AND ", for example "(famille like '%vis%') AND ".
        /// </summary>
        string  AndRequest(string sfield, UC_Search CB)
        {
            if (!CB.Visible) return "";
            string ss = CB.GetText();
            if (ss.Length < 1) return "";
            return "(" + sfield + " like '%" + EscapeSql(ss) + "%') AND ";
        }

        /// <summary>
        /// Joins the active search boxes into one WHERE clause. With Option = 3, the boxes for ref2
        /// to ref4 are included. On Access a literal TRUE closes the trailing AND; on other
        /// databases the characters A, N, D and space are trimmed from the end, and trimming stops
        /// at the closing parenthesis.
        /// </summary>
        void SearchAnd()
        {
            string ss = "";
            ss += AndRequest("famille", uC_SearchFamille);
            if (CConfig.SousFamille) ss += AndRequest("sousfamille", uC_SearchSousFamille);
            ss += AndRequest("reference", uC_SearchReference);
            if (CConfig.Option > 0) ss += AndRequest("ref2", uC_SearchRef2);
            if (CConfig.Option > 1) ss += AndRequest("ref3", uC_SearchRef3);
            if (CConfig.Option > 2) ss += AndRequest("ref4", uC_SearchRef4);
            if (CConfig.Option > 3) ss += AndRequest("ref5", uC_SearchRef5);
            if (CConfig.Option > 4) ss += AndRequest("ref6", uC_SearchRef6);
            if (CConfig.Option > 5) ss += AndRequest("ref7", uC_SearchRef7);
            if (CConfig.Option > 6) ss += AndRequest("ref8", uC_SearchRef8);
            if (CConfig.Option > 7) ss += AndRequest("ref9", uC_SearchRef9);
            if (CConfig.Option > 8) ss += AndRequest("ref10", uC_SearchRef10);
            ss += AndRequest("designation", uC_SearchDesignation);
            ss += AndRequest("fournisseur", uC_SearchFournisseur);
            ss += AndRequest("emplacement", uC_SearchPlace);
            // On Access, an empty set of criteria becomes just "TRUE", so the prompt below is
            // skipped and every product is selected.
            if (m_GSM.IsACCESS()) ss = ss + "TRUE";
            else ss = ss.TrimEnd('A', 'N', 'D', ' ');
            // This prompt can only appear on non-Access databases, when every box was empty.
            if (ss.Length == 0) MessageBox.Show("Saisissez les critères de votre recherche");
            else
            {
                ss = "SELECT * from t_produits WHERE " + ss;
                RefreshFromDB(ss);
            }
        }

        /// <summary>
        /// With Ctrl held, clears the combo text of every UC_Search placed directly on this control
        /// and does not search; otherwise runs the AND search.
        /// </summary>
        private void buttonMultiple_Click(object sender, EventArgs e)
        {
            if(Tools.ControlKeyPressed())
            {
                foreach (Control cc in Controls)
                {
                    if (cc is UC_Search) ((UC_Search)cc).comboBox1.Text = "";

                }
                return;
            }
            SearchAnd();

        }

        #endregion SEARCH and

        /// <summary>
        /// Stores the delegate in m_F1 for later use.
        /// </summary>
        public void SetCallBack(MyDelegate Proc) { m_F1 = Proc; }

        #region BUTTON SPECIAL



        /// <summary>
        /// Looks up the code in t_prices and shows the values of the returned row in one message
        /// box. Value 1 heads the message and values 2 to 5 follow with labels. Value 6 is added
        /// only when exactly seven values come back, that is, when a single row with seven columns
        /// matched.
        /// </summary>
        void WBot(string OemCode)
        {
            string req = "SELECT * FROM t_prices WHERE reference='" + EscapeSql(OemCode) + "'";
            m_GSM.Open(null);
            List<object> L = m_GSM.ExecuteReader(req);
            m_GSM.Close();
            if (L == null) return;
            if (L.Count == 0) return;
         
            string mm = L[1].ToString();

            if (L.Count > 0) mm += "\r\nGSM:    " + L[2].ToString();
            if (L.Count > 1) mm += "\r\nCarser: " + L[3].ToString();
            if (L.Count > 2) mm += "\r\nKiauto: " + L[4].ToString();
            if (L.Count > 3) mm += "\r\nTaro:   " + L[5].ToString();
            if (L.Count == 7) mm += "\r\nRepiauto:   " + L[6].ToString();
         
            MessageBox.Show(mm);
        }
     
        /// <summary>
        /// Runs the action for the configured special button. CYLERO2 asks before running a
        /// devaluation. SUBSTOCK3 lets the user tick which sub-stock columns to show. WBOT4 looks
        /// up column 4 of the first selected row. NONE0, CYLERO1 and any other value do nothing.
        /// </summary>
        private void buttonSpecial_Click(object sender, EventArgs e)
        {
            switch (CConfig.ButtonSpecial)
            {
                case CConfig.ButtonS.NONE0:
                    break;
                case CConfig.ButtonS.CYLERO1:
                    break;
                case CConfig.ButtonS.CYLERO2:
                    bool ok;
                    ok = Local.MyQuestion2(this, "Voulez-vous lancer une dévaluation ?", "");
                    if (!ok) return;
                    DevaluationLemtronic2();
                    break;
                case CConfig.ButtonS.SUBSTOCK3:
                    FendatraSelectForm Sel = new FendatraSelectForm();
                 
                    Sel.SetColors(BackColor);
                    Sel.Set(CConfig.SousStockNames, CConfig.SousStock);
                    Sel.ShowDialog();
                    // Column visibility follows the checkbox at the same index, starting at the
                    // column index m_COLUMN_SST1.
                    for (int i = 0; i < CConfig.SousStock; i++)
                    {
                        DGV1.Columns[m_COLUMN_SST1 + i].Visible = Sel.Checked(i);
                    }
                    break;
                case CConfig.ButtonS.WBOT4:
                    if (DGV1.SelectedRows.Count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Selectionnez une ligne");
                        return;
                    }
                    DataGridViewRow row = DGV1.SelectedRows[0];
                    if (row != null) WBot(row.Cells[4].Value.ToString());
                    break;
            }
        }



        #endregion

        #region EXPORT & SORAPY

        /// <summary>
        /// Exports reference quantities from the grid to a numbered CSV file in the HTML folder
        /// under the current directory and sends it by FTP. A counter of 7 gives
        /// ReferenceQuantities_0007.csv.
        /// </summary>
        public void SendRefQtyToFTP()
        {
            Cursor.Current = Cursors.WaitCursor;

            int FilenameCnt = Persistant.GetInt("ExportQtyFtp.txt");
            // CreateDirectory does nothing when the folder already exists.
            if (!System.IO.File.Exists(System.Environment.CurrentDirectory + @"\HTML")) System.IO.Directory.CreateDirectory(System.Environment.CurrentDirectory + @"\HTML");

            string fullname = System.Environment.CurrentDirectory + @"\HTML\" + "ReferenceQuantities_"
                    + FilenameCnt.ToString("0000") + ".csv";

            LibGSM_Export.ExportCsvRefQty(DGV1, fullname);
            int n = LibGSM_Export.SendFile(fullname, CConfig.HTML_FTP, CConfig.HTML_USER, CConfig.HTML_PASS);

            // The counter advances only when SendFile returns 0, so after a failed send the next
            // export reuses the same file name.
            if (n == 0) Persistant.Increment("ExportQtyFtp.txt");
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Adds the web export entries to the menu list. SELRELIO gets only its three entries.
        /// GALVEZA adds SOTRAC and continues. The BRARETEC placement adds the CATM format plus one
        /// entry per distinct supplier and stops. BRINERO keeps ModalM, the optional global entry
        /// and the family entry, after removing the five standard ones.
        /// </summary>
        private void AddWebLabels(List<string> Labels)
        {
            if (CConfig.CUSTOM(CConfig.OEM.SELRELIO_95))
            {
                Labels.Add("Capely Web Fournisseur");
                Labels.Add("Capely Web Prix");
                Labels.Add("Capely Web Sans Prix");
                return;
            }

            if (CConfig.CUSTOM(CConfig.OEM.GALVEZA_106))
            {
                Labels.Add("Web SOTRAC");
            }

            if (CConfig.Placement == CConfig.Placements.BRARETEC_14)
            {
                Labels.Add(UC_Products.FORMAT_CATM);
                string req = "SELECT DISTINCT societe FROM t_fournisseurs ORDER by societe";
                m_GSM.Open(null);
                List<string> F = m_GSM.GetMyList(req);
                m_GSM.Close();
                // An absent supplier list leaves only the CATM entry added.
                if (F == null) return;
                foreach (string s in F) Labels.Add("Web fournisseur " + s);
                return;
            }


            if (CConfig.HTML_GLOBAL) Labels.Add("Web Global");

            Labels.Add("Web reference");
            Labels.Add("Web designation");
            Labels.Add("Web 3");
            Labels.Add("Web 4");
            Labels.Add("Web FTP");
            if (Local.IsFrench()) Labels.Add("Web famille"); else Labels.Add("Web category");
            if (CConfig.CUSTOM(CConfig.OEM.BRINERO_129))
            {
                Labels.Add("Web ModalM");
                Labels.Remove("Web reference");
                Labels.Remove("Web designation");
                Labels.Remove("Web 3");
                Labels.Remove("Web 4");
                Labels.Remove("Web FTP");
            }

        }

        /// <summary>
        /// Shows three inventory choices as radio buttons. The first two share one method with a
        /// flag, true meaning direction, and the third runs the logistics inventory. Any other
        /// result does nothing.
        /// </summary>
        private void SpecialExportATLInvest()
        {
            List<string> L = new List<string>();
            L.Add("Inventaire direction");
            L.Add("Inventaire commercial");
            L.Add("Inventaire logistique");

            TelneRo.FendatraSelectForm f = new FendatraSelectForm();
            f.SetRadio();
            f.Set(L);
            int ret = -1;
            f.ShowDialog();
            ret = f.GetResult();
            LogbookSynthesis_Specific LB = new LogbookSynthesis_Specific();
            switch (ret)
            {
                case 0:
                    LB.InventaireDirectionOrCommercial(true);
                    break;
                case 1:
                    LB.InventaireDirectionOrCommercial(false);
                    break;
                case 2:
                    LB.InventaireLogistique();
                    break;
            }

        }
  
        /// <summary>
        /// Without a licence only the licence request is shown. ATL_INVEST has its own menu. With
        /// Ctrl held, the alarm mail or the EBP or PENNYLANE export runs first if configured;
        /// otherwise it falls through to the normal path. A declined Quanedor question also
        /// continues. The remaining path builds a menu from the configuration and dispatches on the
        /// chosen text.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (!m_Licensed)
            {
                AskForLicense();
                return;
            }

            if (CConfig.CUSTOM(CConfig.OEM.ATL_INVEST_121))
            {
                SpecialExportATLInvest();
                return;
            }

            if (Tools.ControlKeyPressed())
            {
                if (CConfig.Alarms != CConfig.Alarm.None)
                {
                    // The confirmation is shown before the mail is prepared and the alarms are
                    // checked.
                    MessageBox.Show("Message envoyé");
                    // This local named Tools hides the Tools class inside this block only.
                    UC_Tools Tools = new UC_Tools();
                    Tools.PrepareMail();
                    Tools.CheckAlarmsQty();
                    Tools.CheckAlarmsDlc();
                    return;
                }
                if (CConfig.ERP == "EBP")
                {
                    ExportEBP(ParentForm, DGV1);
                    return;

                }
                if (CConfig.ERP == "PENNYLANE")
                {
                    ExportPENNYLANE(ParentForm, DGV1);
                    return;

                }
            }

            if (CConfig.Synthese == CConfig.SynthesysLogbook.QUANEDOR_14)
            {
                bool ok;
                ok = Local.MyQuestion(this, "Analyse Méphisto");
                if (ok)
                {
                    LogbookSynthesis_QUANEDOR LB = new LogbookSynthesis_QUANEDOR();
                    LB.ExecuteQuanedor(m_GSM, BackColor);
                    return;
                }
            }

            if (CConfig.ButtonSpecial == CConfig.ButtonS.CYLERO1)
            {
                ExportDevaluation();
            }
            else if (CConfig.ButtonSpecial == CConfig.ButtonS.CYLERO2)
            {
                ExportDevaluation();
            }
            else if (CConfig.PrintInventory == 1)
            {
                ExportBrimefen();
            }
            else
            {
                TelneRo.FendatraSelectForm Sel = new FendatraSelectForm();
              
                Sel.SetColors(BackColor);

                List<string> L = new List<string>();
                L.Add(".xls");
                L.Add(".xlsx");
                L.Add(".csv " + CConfig.SeparatorCSV);
                if (CConfig.ERP == "CATM")
                {
                    L.Add("CATM-EBP.csv");
                }
                if (CConfig.Photo != CConfig.Photos.NONE_0)
                {
                    L.Add("photos.xlsx");
                    L.Add("photos.xls");
                }

                if (CConfig.Custom == CConfig.OEM.Jalvirel) L.Add("Inventaire.csv");
                if (CConfig.PdfExcel != CConfig.P.NONE_0) L.Add("PDF");
                if (CConfig.HTML || CConfig.HTML_LOT) AddWebLabels(L);
                if (CConfig.SFTP != 0) L.Add("SFTP");
                // This label starts with the ERP name, so for EBP it reaches ExportEBP through the
                // StartsWith check below.
                if (CConfig.ERP != null) L.Add(CConfig.ERP + " (Ctrl Export)");
                if (CConfig.CUSTOM(CConfig.OEM.BRINERO_129)) L.Add("Inventaire par emplacement");

                // A value of "0", which is also the default, keeps the Server entry out of the
                // menu.
                string conn2 = CConfig.GetValue("DIVERS", "Connection2", "0");
                if (conn2 != "0") L.Add("Server");

                if (CConfig.Sage != 0) L.Add("Sage");
                if (CConfig.PrintStock != null) L.Add("Stock");
                if (CConfig.Sauvegarde != null) L.Add("Backup");

                Sel.SetRadio();
                Sel.Set(L);
                Sel.SetFileCheck();
                Sel.ShowDialog();

                string Export = Sel.GetString();
                // Null means no entry was chosen, so nothing is exported.
                if (Export == null) return;

                // Handled on its own because its name contains ".csv" and would otherwise also
                // trigger the CSV export below.
                if (Export == "CATM-EBP.csv")
                {
                    ExportExcel(Export, Sel.OpenFile());
                }
                else if (Export == "Stock")
                {
                    ExpeRecepPrintClass EP = new ExpeRecepPrintClass();
                    EP.PrintExcelColumns(DGV1, "STOCK", CConfig.PrintStock);
                }
                else
                {
                    // These checks are not exclusive, so one choice can match several of them. For
                    // example, "photos.xlsx" matches the ".xls" test and goes to ExportExcel with
                    // the chosen text.
                    if (Export == "Sage") LibGSM_Export.ExportSage();

                    if (Export == "SFTP") SendRefQtyToFTP();
                    // Every label containing "Web" is passed on as is, so the export can tell the
                    // web formats apart by their text.
                    if (Export.Contains("Web")) ExportWeb(Export);

                    if (Export == "Backup")
                    {
                        int ret = UC_ToolsDB.DistantFileBackup(CConfig.Sauvegarde);
                        // On success "sauvegardé" is appended to this control's Text.
                        if (ret != 0) MessageBox.Show("Erreurs pendant la sauvegarde vers " + CConfig.Sauvegarde);
                        else Text = Text + " sauvegardé";
                        if (Sel.OpenFile()) Tools.Launcher(CConfig.Sauvegarde, true);

                    }

                    if (Export == "Server")
                    {
                        MessageBox.Show("ATTENTION: outils/données permet de conserver les ID pour les paniers et les compos");
                        CExportMySQL ES = new CExportMySQL();
                        int ret = ES.ExportDataBase();
                        if (ret != 0) MessageBox.Show(ret.ToString());
                    }
                    if (Export.StartsWith("EBP")) ExportEBP(ParentForm, DGV1);
                    if (Export == "PENNYLANE") ExportPENNYLANE(ParentForm, DGV1);
                    if (Export.Contains(".xls")) ExportExcel(Export, Sel.OpenFile());
                    if (Export.Contains(".csv")) ExportCSV(Sel.OpenFile());
                    if (Export == "PDF") ExportExcel(Export, Sel.OpenFile());
                    if (Export == "Inventaire par emplacement") ExportInventaireEmplacementModalM(Sel.OpenFile());
                }
            }
        }

        #endregion

        #region RESIZE COLUMNS

        /// <summary>
        /// Lays out the controls for a new size, skipping the work when hidden or when the size has
        /// not changed since the last call. Search and filter controls and the action buttons are
        /// passed as two groups, with the button panel and the grid, to MyResizeAll2.
        /// </summary>
        private void NewSize(Size NewSize)
        {
            if (!Visible) return;
            // m_LastSize is updated only after this check, so repeated resize events with the same
            // size do nothing.
            if (m_LastSize == NewSize) return;
            Size = NewSize;
            m_LastSize = NewSize;


            List<Control> DataCtrl = m_GSMResize.AddControl(
              uC_SearchID,
            uC_SearchFamille,
              checkBoxAND,
            uC_SearchSousFamille,
            buttonCallageCheckBox,
            uC_SearchReference,
              uC_SearchRef2,
              uC_SearchRef3,
              uC_SearchRef4,
              uC_SearchRef5,
              uC_SearchRef6,

              uC_SearchRef7,
              uC_SearchRef8,
              uC_SearchRef9,
              uC_SearchRef10,

            uC_SearchDesignation,
              uC_SearchFournisseur,
              uC_SearchPlace,
           uC_SearchSerial,
           uC_SearchGlobal,
              buttonSpecial,
              buttonMultiple,
              checkBoxSum,
              checkBoxLots,
            checkBoxAutoFilter
            );



           List<Control> AutoArrange = m_GSMResize.AddControl(buttonOrdered,buttonCarts,buttonRefresh,buttonExport,
            buttonAlarms,buttonBarCode,buttonBatch,buttonOPN,buttonSynchro,buttonInput,
            buttonOutput,buttonNew,buttonModif, buttonQuit);

            m_GSMResize.MyResizeAll2(panelButtons, DataCtrl, DGV1, AutoArrange, NewSize, null);

            // The count label is placed 18 pixels above the button panel after the panel has been
            // positioned.
            labelCount.Location = new Point(panelButtons.Location.X, panelButtons.Location.Y - 18);
        }

        /// <summary>
        /// Saves the grid's column widths after each change, except while m_LoadingColWidth is set,
        /// so widths applied during loading are not saved back.
        /// </summary>
        private void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (m_LoadingColWidth) return;
            FendatraGrid.SaveColWidth4(DGV1);
        }

        /// <summary>
        /// For GALVEZA, the context menu opens only for administrators; for other configurations it
        /// always opens.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (CConfig.CUSTOM(CConfig.OEM.GALVEZA_106))
            {
                if (!IsAdminUser()) e.Cancel = true;
            }
                
        }

        #endregion

    }
}
