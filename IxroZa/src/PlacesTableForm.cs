/*
 * Shows the rows of t_places joined to their product in a grid, filtered by reference, second
 * reference or location text, and lets the user edit quantities, move or delete a row, list free
 * slots and check location totals against product totals. The constructor builds one base SELECT;
 * each search appends an "AND … LIKE" clause to REQ3 and passes it to RefreshFromDB, which rebinds
 * the grid through bindingSource1. Handlers wrap their database work in m_GSM.Open and Close, and
 * helpers such as CheckProduct, UpdateQuantityOnly and UpdateRef2 run inside that open connection.
 * The selected columns depend on CConfig.Option and CConfig.Custom, so grid column indexes shift
 * with configuration.
 */
using TelneRo;

using System;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace IxroZa
{
    public partial class PlacesTableForm : Form
    {
        /// <summary>
        /// Relative path, so it resolves against the current directory; buttonExport_Click restores
        /// that directory after its dialog for this reason.
        /// </summary>
        const string FILE_FREE = ".\\Emplacements-Libres.txt";

        /// <summary>
        /// One LibGSM instance is shared by every handler; its connection is opened and closed
        /// around each batch of calls rather than held open.
        /// </summary>
        LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// One history file per search combo, written by RequestCombo after each search with that
        /// combo.
        /// </summary>
        string m_FilePlaceRef = ".\\TEMP\\ComboPlaceReference.text";
        string m_FilePlaceRef2 = ".\\TEMP\\ComboPlaceRef2.text";
        string m_FilePlaceEmpl = ".\\TEMP\\ComboPlaceEmplacement.text";

        /// <summary>
        /// REQ1 is the column list with no WHERE; REQ3 adds the join condition, so filters are
        /// always appended to REQ3 with AND.
        /// </summary>
        string REQ1 = ""; 
        string REQ3 = ""; 
        /// <summary>
        /// Set for each generated slot code in buttonFree_Click and compared by Detect.
        /// </summary>
        string m_Target = ""; 
        /// <summary>
        /// Duplicate-location report built by Doublons across all CheckProduct calls of one Verify
        /// run.
        /// </summary>
        string m_MsgDoublons = ""; 
        
        /// <summary>
        /// buttonHelp_Click joins help1 to help10 into one message; each ends with CRLF so every
        /// sentence shows on its own line.
        /// </summary>
        string help1 = "Cette fenêtre permet de visualiser et modifier les emplacements\r\n";
        string help2 = "Un emplacement peut apparaître plusieurs fois si il contient plusieurs références\r\n";
        string help3 = "Une recherche par EAN ou ref interne affiche les emplacements qui en contiennnent\r\n";
        string help4 = "Le bouton vérifier compare le total des emplacements au total de l'onglet quantité\r\n";
        string help5 = "Si aucune référence n'est selectionnée, on examine TOUTES les références\r\n";
        string help6 = "On peut modifier le tableau et faire ENREGISTRER pour corriger\r\n";
        string help7 = "L'enregistrement laisse un message dans le journal\r\n";
        string help8 = "Un simple clic sur la quantité permet de modifier SANS CHANGER LE TOTAL PRODUIT\r\n";
        string help9 = "Un double clic permet lors d'un inventaire de corriger l'emplacement ET LE TOTAL PRODUIT\r\n";
        string help10 = "Les modification inventaire sont tracées dans le fichier inventaire.txt\r\n";

        public PlacesTableForm()
        {
            InitializeComponent();

            dataGridView1.DataSource = bindingSource1;
            // Runs before any Open call so later Open/Close pairs use this connection.
            m_GSM.SetDefaultConnection();

            this.Text = "Table des emplacements 10/09/2015";

            // requete sans le where
            REQ1 = "SELECT t_places.id, t_places.jour, t_places.reference";
            // Column order is id, jour, reference, [ref2], emplacement, quantite, designation,
            // [reserve]. With Option > 0, ref2 takes index 3 and pushes emplacement to 4 and
            // quantite to 5; the double-click handler computes its indexes from this order.
            if (CConfig.Option > 0)
            {
                REQ1 += ", t_produits.ref2";
            }
            REQ1 += ",  t_places.emplacement, t_places.quantite ";
            REQ1 += " , t_produits.designation";
            if (CConfig.Custom == CConfig.OEM.Jalvirel)
            {
                REQ1 += " , t_places.reserve";
            }

            REQ1 += " from t_places, t_produits";

            // The comma join with this WHERE keeps only places whose reference exists in
            // t_produits.
            REQ3 = REQ1 + " WHERE t_places.reference= t_produits.reference ";
        }
        public void Set(string reference)
        {
            // Sets the reference filter before the form is shown; the Load handler reads this text
            // to choose the first query.
            comboBoxReference.Text = reference;
        }
        private static string SqlText(string Value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil. Null comes back as null.
            if (Value == null) return null;
            return Value.Replace("'", "''");
        }
        /// <summary>
        /// Binds a fresh DataTable to the binding source, then lets LoadTable1 fill it. A positive
        /// result is reported and returns 1 before any column is touched; otherwise the result is
        /// returned after setting widths of columns 0 to 3, which assumes the query returned at
        /// least four columns.
        /// </summary>
        private int RefreshFromDB(string Cmd) 
        {
            //--Binding of the Datagridview and a dataTable  
            DataTable mydataTabble = new DataTable();
            bindingSource1.DataSource = mydataTabble;

            //Load the Datagridview with the records from Database  
            int Result = m_GSM.LoadTable1(Cmd, bindingSource1);
            if (Result > 0)
            {
                Local.MsgBox(m_GSM.ErrorMsg);
                return 1;
            }

            dataGridView1.Columns[0].Width = 50;
            dataGridView1.Columns[1].Width = 100;
            dataGridView1.Columns[2].Width = 100;
            dataGridView1.Columns[3].Width = 80;

            if (CConfig.Custom == CConfig.OEM.Jalvirel)
            {
                // Only the headers at index 2 and 3 are renamed; the index of each column still
                // follows the order built in the constructor.
                dataGridView1.Columns[2].HeaderText = "EAN";
                dataGridView1.Columns[3].HeaderText = "ref.Interne";
            }
            return Result;
        }
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Asks first; on "no" nothing is dropped.
            bool Yes = Tools.MyQuestion(this, "Voulez-vous supprimer toute la table ? ");
            if (!Yes)
            {
                return;
            }
            // Connect to base sql
            m_GSM.Open();
            // Empties the whole table by dropping and recreating it, then reloads the grid with no
            // filter.
            int Result = m_GSM.DropTable("t_places");
            Result = m_GSM.CreateTable("t_places");
            m_GSM.Close();
            if (Result != 0) m_GSM.Error();

            RefreshFromDB(REQ3);
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void EmplacementsTableForm_Load(object sender, EventArgs e)
        {
            // Kept because FillComboBox2 refills the combo's items; the text is put back
            // afterwards so the filter used for the first query stays visible.
            string vString = comboBoxReference.Text;
            if (Tools.IsValidString(comboBoxReference.Text))
            {
                // Wrapping in % makes LIKE match anywhere in the value: "AB" becomes '%AB%'.
                string vTarget = "'%" + SqlText(comboBoxReference.Text) + "%'";
                RefreshFromDB(REQ3 + " AND t_produits.reference LIKE " + vTarget);
            }
            else RefreshFromDB(REQ3);

            m_GSM.Open();
            m_GSM.FillComboBox2(comboBoxReference, "SELECT DISTINCT reference FROM t_produits ORDER BY reference");
            m_GSM.Close();
  
            comboBoxReference.Text = vString;
            // The ref2 search controls are shown only when the query selects ref2.
            comboBoxRef2.Visible = (CConfig.Option > 0);
            buttonRef2.Visible = (CConfig.Option > 0);

            if (CConfig.Custom == CConfig.OEM.Jalvirel)
            {
                buttonReference.Text = "EAN";
                buttonRef2.Text = "Ref Interne";
            }
            else
            {
                // The free-slot listing is available only in the OEM configuration tested above.
                buttonFree.Visible = false;
            }
        }

        /// <summary>
        /// Runs the filtered query, then updates the combo's history and saves it to FileName, so
        /// the searched text is remembered.
        /// </summary>
        private void RequestCombo(ComboBox CB, string Req, string FileName) 
        {
            RefreshFromDB(Req);

            // Update comboreference
            Tools.UpdateCombo(CB);

            // Sauvegarder
            Tools.SaveComboBox(CB, FileName);
        }

        private void SearchReference()  
        {
            string vTarget = "'%" + SqlText(comboBoxReference.Text) + "%'";
            string Req = REQ3 + " AND t_produits.reference LIKE " + vTarget;
            RequestCombo(comboBoxReference, Req, m_FilePlaceRef);
        }

        private void SearchRef2()  
        {
            string vTarget = "'%" + SqlText(comboBoxRef2.Text) + "%'";
            // Filters on ref2, which REQ1 selects only when Option > 0; the matching controls are
            // hidden otherwise.
            string Req = REQ3 + " AND ref2 LIKE " + vTarget;
            RequestCombo(comboBoxRef2, Req, m_FilePlaceRef2);
        }

        private void comboBoxReference_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the Enter key, so pressing Enter in the combo runs the same search
            // as the button.
            if (e.KeyChar == (char)13)
            {
                SearchReference();
            }
        }

        private void buttonReference_Click(object sender, EventArgs e)
        {
            SearchReference();
        }
        private void buttonRef2_Click(object sender, EventArgs e)
        {
            SearchRef2();
        }

        private void comboBoxRef2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                SearchRef2();
            }
        }
        private void SearchEmplacement()  
        {
            string vTarget = "'%" + SqlText(comboBoxEmplacement.Text) + "%'";
            string Req = REQ3 + " AND t_places.emplacement like " + vTarget;
            RequestCombo(comboBoxEmplacement, Req, m_FilePlaceEmpl);
        }

        private void comboBoxEmplacement_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                SearchEmplacement();
            }
        }

        private void buttonEmplacement_Click(object sender, EventArgs e)
        {
            SearchEmplacement();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // With an empty combo the pattern is '%%', which matches every non-null reference.
            string vTarget = "'%" + SqlText(comboBoxReference.Text) + "%'";
            RefreshFromDB(REQ3 + " AND t_produits.reference LIKE " + vTarget);
        }

        private void buttonMove_Click(object sender, EventArgs e)
        {
            // A move needs a whole row selected; the grid uses full-row selection.
            if (dataGridView1.SelectedRows.Count == 0)
            {
                Local.MsgBox("Selectionnez une ligne en cliquant à gauche", 86);
                return;
            }
            DataGridViewRow R = dataGridView1.SelectedRows[0];
            if (R == null) return;

            CBox Box = new CBox();
            // The casts assume the DataTable holds id as int and quantite as double; quantite is
            // converted to decimal for CBox.
            Box.id = (int)R.Cells[0].Value;
            Box.reference = (string)R.Cells["reference"].Value;
            Box.quantite = (decimal)((double)R.Cells["quantite"].Value);
            Box.emplacement = (string)R.Cells["emplacement"].Value;

            MovingBoxForm F2 = new MovingBoxForm();
            F2.Set(m_GSM, Box, null);
            F2.SetRichMode(1);
            F2.ShowDialog();
            // A zero m_Quantity after the dialog means no move was requested.
            if (F2.m_Quantity != 0)
            {
                m_GSM.Open();
                // Looks up what is already stored at the destination for this reference; if
                // nothing, an empty CBox for the destination is used.
                CBox BBox = m_GSM.GetBoxByLocation(F2.m_Destination, Box.reference);
                if (BBox == null)
                {
                    BBox = new CBox();
                    BBox.emplacement = F2.m_Destination;
                    BBox.reference = Box.reference;
                }
                // A destination holding another reference with stock asks this question and then
                // the next one; closing the connection before each return matches the Open above.
                if (BBox.reference != Box.reference && BBox.quantite != 0)
                {
                    bool Yes = Tools.MyQuestion(this, "Cet emplacement contient déja " + BBox.quantite + " de la référence "+BBox.reference +" produits\r\nContinuer ?");
                    if (Yes == false) { m_GSM.Close(); return; }
                }
                if (BBox.quantite != 0)
                {
                    bool Yes = Tools.MyQuestion(this, "Cet emplacement contient déja " + BBox.quantite + " produits\r\nContinuer ?");
                    if (Yes == false) { m_GSM.Close(); return; }
                }
                int Result = m_GSM.MoveProduct2(Box, BBox, F2.m_Quantity);
                m_GSM.Close();
                if (Result != 0) m_GSM.Error();
                // Reloads the grid using the reference combo's filter.
                SearchReference();
            }
        }
        private void buttonExport_Click(object sender, EventArgs e)
        {
            
            // Saved so it can be restored: the file dialog can change the process's current
            // directory, and this form's relative paths depend on it.
            string InitialPath = System.Environment.CurrentDirectory;
            saveFileDialog1.Filter = "*.csv|*.csv";
            DialogResult R = saveFileDialog1.ShowDialog();
            if (R != DialogResult.OK) return;
            string FileName = saveFileDialog1.FileName;

            // Writes the grid to CSV with ';' as separator; 0 means success.
            int Result = DGV.DGV_CopyToCSV2(FileName, dataGridView1, true, ";");
            if (Result == 0)
            {
                System.Windows.Forms.MessageBox.Show("Le fichier " + FileName + " a été crée avec succès");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Le fichier " + FileName + " n'a pas pu être crée");
            }
            System.Environment.CurrentDirectory = InitialPath;
        }
        private bool Detect(Object Name)
        {
            // True when Name, cast to string, equals m_Target.
            if ((string)Name == m_Target) return true;
            return false;
        }

        // sauvegarde le résultat dans un fichier txt
        private void buttonFree_Click(object sender, EventArgs e)
        {
            // Builds every slot code as aisle A–N, rack 01–02, level 01–23, side A–C and position
            // 00–05, giving 14×2×23×3×6 = 11592 codes; the first is "A0101A00". Each code not
            // found among the stored locations is listed as free.
            List<string> Frees = new List<string>();

            string SQLReq = "SELECT DISTINCT emplacement from t_places ORDER BY emplacement";
            m_GSM.Open();
            List<string> L = m_GSM.GetMyList(SQLReq);
            m_GSM.Close();
            if (L == null)
            {
                MessageBox.Show("Erreur accès table des placements");
                return;
            }

            int startPos = 0;
            int Total = 0;
            int p;

            for (char A = 'A'; A < 'O'; A++) // Allées A-N
            {
                string Allee = "" + A;
                for (int Rack = 1; Rack < 3; Rack++) // Racks 1-2
                {
                    string Rack2 = Allee + "0" + Rack;
                    for (int H = 1; H < 24; H++)
                    {
                        string H2 = Rack2 + H.ToString("00"); 
                        for (char S = 'A'; S < 'D'; S++)
                        {
                            string S2 = H2 + S; 
                            for (int P = 0; P < 6; P++)
                            {
                                string P2 = S2 + P.ToString("00");
                                m_Target = P2;
                                Total++;
                                // The search resumes at the last found entry, so entries before it
                                // are not checked again; a code not found from there on counts as
                                // free.
                                p = L.IndexOf(P2, startPos);
                                if (p >= 0)
                                {
                                    startPos = p;
                                }
                                else 
                                {
                                    Frees.Add(P2);
                                }
                            }
                        }
                    }
                }
            }
            int Nfree = Frees.Count;
            int Nocu = L.Count;

            string Msg = "Libres  : " + Nfree.ToString() + "\r\n";
            Msg += "Occupés: " + Nocu.ToString() + "\r\n";
            Msg += "Total  : " + Total.ToString() + "\r\n";
            // Diff equals codes found minus distinct stored locations; it is zero when every
            // stored location is a generated code that was found, and negative otherwise.
            Msg += "Diff.  : " + (Total - (Nocu + Nfree)).ToString() + "\r\n";

            // The summary goes first, then one free code per line, and the file is handed to
            // Tools.Launcher.
            System.IO.StreamWriter sw = System.IO.File.CreateText(FILE_FREE);

            if (sw != null)
            {
                sw.WriteLine(Msg);
                foreach (string f in Frees) sw.WriteLine(f);
                sw.Close();
                Tools.Launcher(FILE_FREE, true);
            }
        }
        /// <summary>
        /// Lists the locations of one reference and records any that appear more than once. For [A,
        /// B, A, A] the repeated list is [A, A], so A is reported twice. Returns 1 only when the
        /// reader gives null.
        /// </summary>
        private int Doublons(string reference)
        {
            List<object> L = m_GSM.ExecuteReader("SELECT emplacement FROM t_places WHERE reference ='" + SqlText(reference) +"'");
            if (L == null)
            {
                MessageBox.Show("Aucun emplacement trouvé");
                return 1;
            }
            List<string> yes = new List<string>();
            List<string> not = new List<string>();
            
            foreach (string t in L)
            {
                if (yes.Contains(t)) not.Add(t);
                else yes.Add(t);
            }
            if (not.Count > 0)
            {
                // m_MsgDoublons is appended to here and emptied at the start of each Verify.
                m_MsgDoublons += "Doublons référence " + reference +"\r\n";
                foreach (string t in not)
                {
                    m_MsgDoublons += t + "\r\n";
                }
            }
            return 0;
        }
        /// <summary>
        /// Returns a line describing a mismatch, an "unknown" line when the product is missing, a
        /// summary when Verbose and totals match, or null when neither. Appending null to a string
        /// in C# leaves it unchanged, so Verify can concatenate results directly.
        /// </summary>
        private string CheckProduct(string reference, bool Verbose)
        {
            CProduct P = m_GSM.GetProductByReference(reference);
            if (P == null) return reference + " inconnue\r\n";

            Doublons(reference);

            object QTY = m_GSM.GetValue2("SELECT SUM(quantite) FROM t_places WHERE reference ='" + SqlText(reference) + "'",true);
            double Value = 0;
            // Any result that is not a double counts as 0.
            if (QTY is double) Value = (double)QTY;

            string Log = null;
            if (P.Quantite == (decimal)Value)
            {
                if (Verbose) Log ="Ref: "+reference+"\r\nQuantité: "+Value.ToString() + "\r\nOK!";
            }
            else
            {
                // Example: product total 10 and places summing to 8 gives "Emplacements: 8 Total:
                // 10 Différence: -2".
                Log = reference + " Emplacements: " + Value.ToString() + "\tTotal: " + P.Quantite.ToString() + "\tDifférence: " + ((decimal)Value - P.Quantite).ToString()+ "\r\n";
            }
            return Log;
        }
        private void Verify(bool Verbose)
        {
            string Log = null;
            // Cleared here so each run reports only its own duplicates.
            m_MsgDoublons = "";
            string reference = comboBoxReference.Text;
            // With a reference typed, only that product is checked and shown in a message box; the
            // duplicate report is written to file only in the all-references path below.
            if (reference.Length > 0) 
            {
                m_GSM.Open();
                Log = CheckProduct(reference, true);
                m_GSM.Close();
                MessageBox.Show(Log);
                return;
            }
            Log = "";
            m_GSM.Open();
            List<object> L = m_GSM.ExecuteReader("SELECT DISTINCT reference FROM t_places ORDER BY reference");
            if (L == null)
            {
                MessageBox.Show("Aucune référence");
                m_GSM.Close();
                return;
            }
            foreach (string R in L)
            {
                // Places with an empty reference are skipped.
                if (R.Length == 0) continue;
                Log += CheckProduct(R, false);
            }
            m_GSM.Close();
            // The file is written only when some quantity differs or a duplicate was found.
            if (Log.Length == 0 && m_MsgDoublons.Length == 0)
            {
                MessageBox.Show("Les quantités sont OK");
            }
            else
            {
                System.IO.StreamWriter sw = System.IO.File.CreateText("Verification.txt");
                sw.Write("Doublons **************************\r\n");
                sw.Write(m_MsgDoublons);
                sw.Write("Quantités **************************\r\n");
                sw.WriteLine(Log);
                sw.Close();
                Tools.Launcher("Verification.txt",true);

            }
        }
        private void buttonCheck_Click(object sender, EventArgs e)
        {
            Verify(true);
        }
        private void buttonSave_Click(object sender, EventArgs e)
        {
            m_GSM.Open();

            // Every row is written back by id, whether edited or not.
            int Total = dataGridView1.Rows.Count;
            for (int j = 0; j < Total; j++)
            {
                DataGridViewRow R = dataGridView1.Rows[j];
                // A row with no id ends the loop.
                if (R.Cells[0].Value == null ) break;           

                int iD = (int)(R.Cells[0].Value);
                double quantite = (double)(R.Cells["quantite"].Value);

                // InvariantCulture makes the decimal separator a dot whatever the user's locale,
                // so 2,5 shown in French settings is sent as 2.5.
                string Cmd = "UPDATE t_places SET quantite = " + quantite.ToString(CultureInfo.InvariantCulture);
                if (CConfig.Custom == CConfig.OEM.Jalvirel)
                {
                    Cmd += ", reserve = '" + SqlText((string)(R.Cells["Reserve"].Value))+"'";  
                }
                Cmd += " WHERE id= "+iD.ToString();

                int Result = m_GSM.NonQuery(Cmd);
                // The first failed update stops the loop; rows before it stay written.
                if (Result != 0)
                {
                    m_GSM.Error();
                    break;
                }
            }

            CProduct R2 = new CProduct();
            R2.Reference = comboBoxReference.Text;
            R2.Ref2 = comboBoxRef2.Text;
            // One logbook entry is written for the whole save, then a silent Verify(false) reports
            // only problems.
            m_GSM.InsertLogbook3("Emplacement", R2, 0, null, null, null, null, null);
            m_GSM.Close();
            Verify(false);
            

        }
        private void buttonTotal_Click(object sender, EventArgs e)
        {
            // Sums quantite over the rows currently shown; null cells are skipped.
            decimal total = 0;
            int R = dataGridView1.Rows.Count;
            for (int j = 0; j < R; j++)
            {
                object O = dataGridView1.Rows[j].Cells["quantite"].Value;
                if (O != null)
                {
                    total += Convert.ToDecimal(O);
                }
            }
            System.Windows.Forms.MessageBox.Show("Total: "+total.ToString());
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show(help1 + help2 + help3 + help4 + help5 + help6 + help7+help8+help9+help10);
        }

        private void buttonCheckAll_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Clearing the reference makes Verify take the all-references path.
            comboBoxReference.Text = "";
            Verify(true);
            Cursor.Current = Cursors.Default;
        }

        private void buttonDeleteEmpl_Click(object sender, EventArgs e)
        {
            // Confirmation comes before checking that a row is selected.
            bool Yes = Tools.MyQuestion(this, "Voulez-vous supprimer cet emplacement ?");
            if (!Yes) return;

            if (dataGridView1.SelectedRows.Count == 0)
            {
                Local.MsgBox("Selectionnez une ligne en cliquant à gauche", 86);
                return;
            }
            DataGridViewRow R = dataGridView1.SelectedRows[0];
            if (R == null) return;

            int id = (int)(R.Cells[0].Value);

            m_GSM.Open();
            int Result = m_GSM.NonQuery("DELETE FROM t_places WHERE id=" + id.ToString());
            m_GSM.Close();

            if (Result != 0) m_GSM.Error();

            // The reload uses the reference filter if one is set, otherwise the ref2 filter when
            // ref2 is selected, otherwise no filter.
            if (Tools.IsValidString(comboBoxReference.Text))
            {
                string vTarget = "'%" + SqlText(comboBoxReference.Text) + "%'";
                RefreshFromDB(REQ3 + " AND t_produits.reference LIKE " + vTarget);
            }
            else 
            if (CConfig.Option > 0)
            {
                string vTarget = "'%" + SqlText(comboBoxRef2.Text) + "%'";
                RefreshFromDB(REQ3 + " AND t_produits.ref2 LIKE " + vTarget);
            }
            else RefreshFromDB(REQ3);            

        }
        /// <summary>
        /// Sets the box at Reference/Emplacement to the new quantity and moves the product total by
        /// the difference: product 100 with the box going 10 → 12 gives 102 and a logbook entry of
        /// +2. Returns 1 or 2 when the product or box is missing, otherwise the first non-zero
        /// result of the three steps.
        /// </summary>
        private int UpdateQuantityOnly(string Reference, string Emplacement, decimal Quantite, CBox BoxAfter)
        {
            CProduct P = m_GSM.GetProductByReference(Reference);
            if (P == null)
            {
                MessageBox.Show("Produit introuvable: "+Reference);
                m_GSM.Close();
                return 1;
            }
            CBox Box = m_GSM.GetBoxByReferenceAndLocation(Reference, Emplacement);
            if (Box == null)
            {
                MessageBox.Show("Box introuvable: " + Reference +", "+Emplacement);
                m_GSM.Close();
                return 2;
            }
            int Result = m_GSM.UpdateBoxQty(Box.id, BoxAfter.quantite);

            if (Result == 0) 
            {
                P.Quantite += (BoxAfter.quantite - Quantite);
                Result = m_GSM.UpdateProduct(P);
            }

            if (Result == 0)
            {
                Result = m_GSM.InsertLogbook3("Inventaire", P, BoxAfter.quantite - Quantite, "", null, null, null, null);
            }
            return Result;
        }

        /// <summary>
        /// Moves a box to another product found by its ref2: the old box is removed, its quantity
        /// subtracted from the old product and logged as negative, then BoxAfter is inserted under
        /// the new product's main reference and its quantity added and logged. Example: 5 of
        /// product X moved to the product with ref2 "Y" as 7 gives X −5 and that product +7.
        /// </summary>
        private int UpdateRef2(string Reference, string Emplacement, decimal Quantite, CBox BoxAfter)
        {
            CProduct P = m_GSM.GetProductByReference(Reference);
            CBox Box = m_GSM.GetBoxByReferenceAndLocation(Reference, Emplacement);

            int Result = m_GSM.RemoveBox(Box.id);
            if (Result == 0)
            {
                P.Quantite -= Quantite;
                Result = m_GSM.UpdateProduct(P);
            }

            if (Result != 0)
            {
                MessageBox.Show("Suppression Box impossible: " + Reference + ", " + Emplacement);
                return 2;
            }

            Result = m_GSM.InsertLogbook3("Inventaire", P, -Quantite, "", null, null, null, null);
            if (Result != 0) m_GSM.Error();
            CProduct P2 = m_GSM.GetProductByRef2(BoxAfter.reference);
            if (P2 == null)
            {
                MessageBox.Show("Produit introuvable ref interne: " + BoxAfter.reference);
                return 3;
            }
            
            // BoxAfter holds the ref2 typed in the dialog; it is replaced by the main reference
            // before insertion.
            BoxAfter.reference = P2.Reference;
            Result = m_GSM.InsertBox(BoxAfter);

            if (Result == 0)
            {
                P2.Quantite += BoxAfter.quantite;
                Result = m_GSM.UpdateProduct(P2);
            }

            if (Result != 0)
            {
                MessageBox.Show("CHangement de référence impossible: " + Reference + ", " + Emplacement);
                return 2;
            }
            Result = m_GSM.InsertLogbook3("Inventaire", P2, BoxAfter.quantite, "", null, null, null, null);
            return Result;
        }

        private void dataGridView1_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Editing by double click only exists for the Jalvirel configuration.
            if (CConfig.Custom != CConfig.OEM.Jalvirel) return;

            // Indexes follow the constructor's column order: emplacement is 3 or 4, quantity 4 or
            // 5, and reserve two past quantity, after designation.
            string emplacement = (string)(DGV.DGV_GetSelectedObject(dataGridView1, (CConfig.Option > 0) ? 4 : 3));
            string reference = (string)DGV.DGV_GetSelectedObject(dataGridView1, 2);
            string ref2 = (string)DGV.DGV_GetSelectedObject(dataGridView1, 3);
            int ifield = 4;
            if (CConfig.Option > 0) ifield++;
            decimal quantity = (decimal)((double)DGV.DGV_GetSelectedObject(dataGridView1, ifield));
            string reserve = (string)DGV.DGV_GetSelectedObject(dataGridView1, ifield + 2);

            F_PlaceModif F = new F_PlaceModif();
            F.Set(emplacement, reference, ref2, reserve, quantity);
            DialogResult result = F.ShowDialog();
            if (result != DialogResult.OK) return;

            CBox BoxAfter = F.Get();

            // Records before → after, for example "X A0101A00 5 -> X A0101A00 7"; this line is
            // written to Inventaire.txt unless the unchanged-quantity return below is taken.
            string log = reference + " " + emplacement + " " + quantity.ToString() + " -> " + BoxAfter.reference + " " + BoxAfter.emplacement + " " + BoxAfter.quantite.ToString();
            int Result = 0;
            CProduct P = new CProduct();
            P.Ref2 = ref2;
            P.Reference = reference;
            P.Emplacement = BoxAfter.emplacement;
              
            Result = m_GSM.Open();
            if (Result != 0)
            {
                m_GSM.Error();
            }
            else
            { 
                // The dialog edits the ref2 value, so an unchanged ref2 means only the quantity
                // can have changed; an equal quantity means nothing to do.
                if (BoxAfter.reference == ref2)
                {
                    // Closes the connection opened above before leaving.
                    if (BoxAfter.quantite == quantity) { m_GSM.Close(); return; }
                    Result = UpdateQuantityOnly(reference, emplacement, quantity, BoxAfter);
                    if (Result != 0) m_GSM.Error();
                }
                else
                {
                    Result = UpdateRef2(reference, emplacement, quantity, BoxAfter);
                    if (Result != 0) MessageBox.Show("Erreur 1000");
                }
            }
            m_GSM.Close();
            // A non-zero result shows this general message after any specific one already shown.
            if (Result != 0) MessageBox.Show("Erreur lors du traitement");
            // Log file

            CLog.MyLog(log, "Inventaire.txt", true);
        }
    }
}
