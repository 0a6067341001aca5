/*
 * Shows lots or product affectations from the database in a grid, filtered by a
 * family-then-reference pair of combo boxes, and lets the user export, check and, in lots mode,
 * delete. Every view goes through RefreshFromDB, which loads a new DataTable into bindingSource1
 * through m_GSM. RefreshAll picks the query from m_Mode, and each selection in the reference combo
 * box re-runs it. The checks compare each product's total quantity with the sum of its
 * affectations and write mismatches to a text file. SetProduct and ChangeMode shape the first
 * display only when called before Load, which reads m_InitialReference and m_Mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    public partial class AffectationsTableForm : Form
    {
        /// <summary>
        /// The three grid views chosen by m_Mode: the raw lots table, raw affectation rows with
        /// ids, and affectations joined to readable product, lot and project names.
        /// </summary>
        public enum DisplayMode
        {
            Lots,
            Affectations,
            AffectationsClair,
        }
        private LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// Starts in the named affectation view. Load re-queries only for this mode, and the two
        /// buttons that change the mode are hidden unless the OEM setting matches.
        /// </summary>
        public DisplayMode m_Mode = DisplayMode.AffectationsClair;
        private string m_InitialReference = null;
        private string strRefreshLots = "select * from t_Lots";
        private ToolTip TP = FendatraDesign.MyToolTip();
        const string FILE_ERR = "ErreursAffectations.txt";

        public AffectationsTableForm()
        {
            // The grid is bound to bindingSource1 once here; later refreshes only replace the
            // binding source's DataSource.
            InitializeComponent(); dataGridView1.DataSource = bindingSource1;
            m_GSM.SetDefaultConnection();
            saveFileDialog1.FileName = "Lots.csv";
            ToolTip TP = FendatraDesign.MyToolTip();
            TP.SetToolTip(buttonExport, "Exporte les données dans un fichier CSV");
            TP.SetToolTip(buttonQuit, "Ferme cette fenêtre");
            TP.SetToolTip(buttonCheck, "Vérifie la cohérence des données des lots");
            TP.SetToolTip(buttonDelete, "Supprime un lot");
            TP.SetToolTip(buttonSave, "Enregistre");
            TP.SetToolTip(buttonCheck, "Verifie la table affichée");
            TP.SetToolTip(buttonAffectation2, "Affectation en clair, avec les noms");
            TP.SetToolTip(buttonAffectations, "Affectation avec les identifiants");
            TP.SetToolTip(buttonDelete, "Supprime un lot: dangereux!");
            TP.SetToolTip(buttonQuit, "Ferme cette fenêtre");
            TP.SetToolTip(buttonSave, "Sauvegarde les changements de lots");
            TP.SetToolTip(comboBoxReference, "Sélection d'une référence ou toutes les références");
        }
        public void SetProduct(string ProdRef)
        {
            m_InitialReference = ProdRef;
        }
        /// <summary>
        /// Lots mode keeps the current export file name. The Save button is hidden after any call,
        /// whatever the mode, and nothing in this form shows it again.
        /// </summary>
        public void ChangeMode(DisplayMode md)
        {
            m_Mode = md;
            switch (md)
            {
                case DisplayMode.Affectations:
                    saveFileDialog1.FileName = "Affectations.csv";
                    break;
                case DisplayMode.AffectationsClair:
                    saveFileDialog1.FileName = "Affectations.csv";
                    break;
            }
            buttonSave.Visible = false;
        }
        /// <summary>
        /// Returns 1 after showing m_GSM.ErrorMsg when LoadTable1 reports a positive code,
        /// otherwise LoadTable1's own code. The two width lines expect the result to have at least
        /// two columns.
        /// </summary>
        private int RefreshFromDB(string Cmd)
        {
            DataTable T = new DataTable();
            bindingSource1.DataSource = T;
            int err = m_GSM.LoadTable1(Cmd, bindingSource1);
            if (err>0)
            {   TelneRo.Local.MsgBox(m_GSM.ErrorMsg);
                return 1;
            }
            dataGridView1.Columns[0].Width = 50;
            dataGridView1.Columns[1].Width = 50;
            return err;
        }
        private int CheckAffectationsLot(int LotID, decimal QtLot, ref decimal QtAff)
        {
            QtAff = m_GSM.GetQtyInAffectations(LotID);
            if (QtAff == 0) return 2;
            if (QtLot != QtAff) return 1;
            return 0;
        }

        /* replace prop prod with '' if qty = 0 */
        private void NoProductsNoDLC()
        {
            m_GSM.Open();
            int err = m_GSM.NonQuery("UPDATE t_produits SET propriete='' WHERE quantite=0;");
            if (err!=0) MessageBox.Show(m_GSM.ErrorMsg);
            m_GSM.Close();
        }
        private void NoEmptyLots()
        {
            m_GSM.Open();
            object o = m_GSM.GetValue2("SELECT COUNT(*) FROM t_lots WHERE Qty=0", true);
            m_GSM.Close();
            int qt = Tools.ConvToInt(o);
            if (qt==0) return;
            bool rep = Tools.MyQuestion(this, "Voulez-vous supprimer les " + qt + " lots qui sont vides ? ");
            if (!rep) return;
            m_GSM.Open();
            int err = m_GSM.NonQuery("DELETE FROM t_lots WHERE Qty=0");
            if (err != 0) MessageBox.Show(m_GSM.ErrorMsg);
            m_GSM.Close();
        }
        /// <summary>
        /// Counts zero-quantity affectations first and asks only when there is at least one. The
        /// connection is closed while the question is shown and reopened for the delete.
        /// </summary>
        private void NoEmptyAffectations()
        {
            m_GSM.Open();
            object o = m_GSM.GetValue2("SELECT COUNT(*) FROM t_affectations WHERE Qty=0", true);
            m_GSM.Close();
            int qt = Tools.ConvToInt(o);
            if (qt == 0) return;
            bool rep = Tools.MyQuestion(this, "Voulez-vous supprimer les " + qt + " affectations qui sont vides ? ");
            if (!rep) return;
            m_GSM.Open();
            int err = m_GSM.NonQuery("DELETE FROM t_affectations WHERE Qty=0");
            if (err != 0) MessageBox.Show(m_GSM.ErrorMsg);
            m_GSM.Close();
        }
        private void RefreshClearAffectations()
        {
            // The four tables are joined in the WHERE clause, so an affectation whose lot, product
            // or project row is missing does not appear.
            string cmd = "SELECT t_affectations.Id, t_produits.reference, t_Lots.Nom, t_affectations.Qty, t_affaires.Societe FROM t_affectations, t_Lots, t_Produits, t_affaires";
            cmd += " WHERE (t_Lots.Id = t_affectations.Lot_Id)";
            cmd += " AND (t_produits.Id = t_affectations.Prod_Id)";
            cmd += " AND (t_affaires.Id = t_affectations.Proj_Id)";

            // Single quotes in the reference are doubled, so A'B becomes A''B inside the SQL
            // literal. An empty reference leaves the query unfiltered, as label3 says.
            if (Tools.IsValidString(comboBoxReference.Text))
                cmd += " AND (t_produits.reference = '" + comboBoxReference.Text.Replace("'", "''") + "')";
            RefreshFromDB(cmd);
            if (dataGridView1.Columns["Nom"] != null) dataGridView1.Columns["Nom"].HeaderText = "Lot/Coulée";
            if (dataGridView1.Columns["Societe"] != null) dataGridView1.Columns["Societe"].HeaderText = "Affaire";
            // Column 1 holds the product reference here; it is widened after RefreshFromDB set it
            // to 50.
            if (dataGridView1.Columns.Count>0) dataGridView1.Columns[1].Width = 200;
        }

        private void RefreshAffectations()
        {
            string cmd = "SELECT t_affectations.* FROM t_affectations";
            // The product table is joined only when filtering, so the unfiltered view lists every
            // affectation row.
            if (Tools.IsValidString(comboBoxReference.Text))
            {
                cmd += ", t_Produits";
                cmd += " WHERE (t_produits.reference = '" + comboBoxReference.Text.Replace("'", "''") + "')";
                cmd += " AND (t_produits.Id =  t_affectations.Prod_Id)";
            }
            RefreshFromDB(cmd);
            // A result with no columns returns here, before the header and width changes.
            if (dataGridView1.Columns.Count == 0) return;
            if (dataGridView1.Columns["Nom"] != null) dataGridView1.Columns["Nom"].HeaderText = "Lot/Coulée";
            if (dataGridView1.Columns["Societe"] != null) dataGridView1.Columns["Societe"].HeaderText = "Affaire";
            dataGridView1.Columns[1].Width = 200;
        }

        /* verifier qu'il n'y a pas d'affectation à quantité négative */
        private void CheckNegativeAffectation(int ProdId)
        {
            bool ok = m_GSM.CheckAllAffectationsPositive(ProdId);
            if (!ok) MessageBox.Show("Il existe pour le produit "+ProdId+" des affectations à quantités négative!");
        }
        /* Verifier que produit.qty == affectations pour un prod */
        private string CheckProductQtyInAffectations(CProduct Prod)
        {
            // Returns null when the totals match, otherwise a line such as "12 : 40 dans les
            // affectations au lieu de 50 au total" for product 12 with quantity 50 of which 40 is
            // affected.
            decimal QtAffec = m_GSM.GetRefQtyInAllAffectations(Prod.Id);
            if (QtAffec != Prod.Quantite)
                return Prod.Id + " : " + QtAffec + " dans les affectations au lieu de " + Prod.Quantite + " au total";
            return null;
        }

        /* Verifier que produit.qty == affectations */
        private void CheckAffectations(bool verbose)
        {
            // Collects mismatches for one product when a reference is chosen, otherwise for every
            // product id present in t_affectations. Negative quantities are reported in a separate
            // message box per product as they are found.
            List<string> errs = new List<string>();
            if (Tools.IsValidString(comboBoxReference.Text))
            {
                m_GSM.Open();
                // The connection stays open through the lookup and both checks, and is closed on
                // both exit paths.
                CProduct Prod = m_GSM.GetProductByReference(comboBoxReference.Text);
                if (Prod == null)
                {
                    m_GSM.Close();
                    MessageBox.Show("Produit inconnu: " + comboBoxReference.Text); return;
                }
                CheckNegativeAffectation(Prod.Id);
                String msg = CheckProductQtyInAffectations(Prod);
                if (msg != null) errs.Add(msg);
                m_GSM.Close();
            }
            else
            {
                List<object> All;
                CProduct product;
                String msg;
                Cursor.Current = Cursors.WaitCursor;
                m_GSM.Open();
                // Products with no affectation rows are not checked in this branch.
                All = m_GSM.ExecuteReader("SELECT DISTINCT Prod_id FROM t_affectations");
                if (All != null)
                    foreach (object o in All)    /* tous les prods */
                    {
                        // Prod_id must come back as a boxed int for this cast. An id that has no
                        // product is skipped, and later ids are still checked.
                        product = m_GSM.GetProductById((int)o);
                        if (product==null)
                            continue;
                        CheckNegativeAffectation(product.Id);
                        msg = CheckProductQtyInAffectations(product);
                        if (msg != null) errs.Add(msg);
                    }
                m_GSM.Close();
                Cursor.Current = Cursors.Default;
            }
            // Mismatch lines go to FILE_ERR in the current directory, overwriting any earlier run,
            // and the file is then opened with Tools.Launcher. With no mismatches only a
            // confirmation is shown.
            if (errs.Count > 0)
            {
                StreamWriter sw = File.CreateText(FILE_ERR);
                if (sw != null)
                {
                    foreach (string m in errs)
                    {   sw.WriteLine(m);
                    }
                    sw.Close();
                    Tools.Launcher(FILE_ERR, true);
                }
            }
            else
            {
                MessageBox.Show("Tout est OK");
            }
        }
        private void RefreshLots()
        {
            CProduct Prod = null;
            // An empty reference and one not found in t_produits both fall back to the full lots
            // table.
            if (Tools.IsValidString(comboBoxReference.Text))
            {
                m_GSM.Open();
                Prod = m_GSM.GetProductByReference(comboBoxReference.Text);
                m_GSM.Close();
            }
            if (Prod != null)
            {
                RefreshFromDB(strRefreshLots + " WHERE t_lots.prod_Id = " + Prod.Id);
                dataGridView1.Columns[0].HeaderText = "ID";
            }
            else
                RefreshFromDB(strRefreshLots);
        }

        private void RefreshAll()
        {
            // Rebuilds the grid for the current m_Mode with the current reference filter.
            switch (m_Mode)
            {
                case DisplayMode.Lots: RefreshLots(); break;
                case DisplayMode.Affectations: RefreshAffectations(); break;
                case DisplayMode.AffectationsClair: RefreshClearAffectations(); break;
            }
        }
        private void PropertyTableForm_Load(object sender, EventArgs e)
        {
            // The lots table is loaded first in every mode. Only AffectationsClair replaces it
            // here, so the other two modes show the lots table until the next refresh.
            RefreshFromDB(strRefreshLots); 
            if (m_Mode == DisplayMode.AffectationsClair) RefreshClearAffectations();
            m_GSM.Open();
            string cmd = "SELECT DISTINCT famille FROM t_produits";
            // Only the family list is filled here; the reference list stays empty until a family
            // is selected.
            m_GSM.FillComboBox(comboBoxFamilly, cmd);
            m_GSM.Close();
            // The reference goes into the combo box text, which the refresh methods read as their
            // filter.
            if (m_InitialReference != null) comboBoxReference.Text = m_InitialReference;
            // The two mode buttons stay visible only when CConfig.Custom is CConfig.OEM.TALDERO.
            if (CConfig.Custom != CConfig.OEM.TALDERO)
            {
                buttonAffectation2.Visible = false;
                buttonAffectations.Visible = false;
            }
        }
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "*.csv|*.csv";
            DialogResult rep = saveFileDialog1.ShowDialog();
            if (rep != DialogResult.OK) return;
            string fn = saveFileDialog1.FileName;
            // Writes the grid as displayed, with semicolons between values. The default file name
            // comes from the constructor or from ChangeMode.
            int err = DGV.DGV_CopyToCSV2(fn, dataGridView1, true, ";");
            if (err == 0) MessageBox.Show("Le fichier " + fn + " a été crée avec succès");
            else MessageBox.Show("Le fichier " + fn + " n'a pas pu être crée");
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            m_GSM.Open();
            // Writes the bound table back, with the lots query as the update source.
            m_GSM.UpdateTable1(strRefreshLots, (DataTable)bindingSource1.DataSource);
            m_GSM.Close();
        }

        private void buttonModif_Click(object sender, EventArgs e)
        {
            // Deleting is possible only in Lots mode; in the affectation views the button does
            // nothing. Column 0 of the selected row is taken as the lot id.
            if (m_Mode != DisplayMode.Lots) return;
            object o = DGV.DGV_GetSelectedObject(dataGridView1,0);
            if (o==null)
            {
                MessageBox.Show("Selectionnez une ligne en cliquant à gauche");
                return;
            }
            int id = 1;
            try
            {
                id = (int)o;
                string nom = (string)DGV.DGV_GetSelectedObject(dataGridView1, 1);
            }
            catch { }

            m_GSM.Open();
            m_GSM.RemoveLot(id);
            m_GSM.Close();
            // After removal the grid is reloaded with the current mode and reference filter.
            RefreshAll();
        }

        private void buttonCheck_Click(object sender, EventArgs e)
        {
            // Lots mode has no check. The Affectations view first offers to delete zero-quantity
            // affectations, then runs the quantity check.
            switch (m_Mode)
            {
                case DisplayMode.Affectations: NoEmptyAffectations(); CheckAffectations(false); break;
                case DisplayMode.AffectationsClair: CheckAffectations(true); break;
            }
        }

        private void buttonCertificatVisu_Click(object sender, EventArgs e)
        {
        }

        private void buttonModif_Click_1(object sender, EventArgs e)
        {

        }

        private void buttonAffectations_Click(object sender, EventArgs e)
        {
            ChangeMode(DisplayMode.Affectations);
            RefreshAll();
        }

        private void buttonAffectation2_Click(object sender, EventArgs e)
        {
            ChangeMode(DisplayMode.AffectationsClair);
            // Calling RefreshClearAffectations directly runs the same query that RefreshAll picks
            // for this mode.
            RefreshClearAffectations();
        }

        private void buttonLots_Click(object sender, EventArgs e)
        {
        }

        private void comboBoxReference_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The refresh is tied to SelectedIndexChanged, not to changes of the combo box text.
            RefreshAll();
        }

        private void comboBoxFamilly_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_GSM.Open();
            // Refills the reference list with the chosen family's references. The family text is
            // quote-escaped in the same way as the reference filter.
            string cmd = "SELECT DISTINCT reference FROM t_produits WHERE famille = '" + comboBoxFamilly.Text.Replace("'", "''") + "'";
            m_GSM.FillComboBox(comboBoxReference, cmd);
            m_GSM.Close();
        }

        private void buttonGoto_Click(object sender, EventArgs e)
        {
            // Hands the current reference to the lots window, then closes this one.
            F_LotsTable f = new IxroZa.F_LotsTable();
            f.SetProduct(comboBoxReference.Text);
            f.Show();
            Close();
        }

    }
}
