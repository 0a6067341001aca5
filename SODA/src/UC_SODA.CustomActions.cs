/*
 * Vendor-specific actions and UI plumbing for the SODA stock grid, chosen at run time from
 * CConfig.Custom or the CUSTOM setting. Most actions read the rows selected in DGV1 (cell 0 holds
 * the record id), build SQL strings with quoted text passed through EscapeSql, and run them
 * between m_SODA.Open and m_SODA.Close. Many of them then call RefreshAll or RefreshFromDB so the
 * grid shows the new state. Other methods import CSV or Excel files, export or dump data, and
 * manage tab modes, button layout, the logout watchdog and right-click actions. The tab handler
 * sets m_ModeData, m_ModeLogbook, m_ModeCustom and m_Table, and the button and refresh code reads
 * them.
 */
using IxroZa;
using TelneRo;
using ZentaLin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using BarcodeLib;


namespace SODA
{
    public partial class UC_SODA : UC_Mother
    {
        /// <summary>
        /// Doubles every backslash, then every single quote, so a value can sit inside a quoted SQL
        /// literal; for example O'Brien becomes O''Brien. Null is returned unchanged, and
        /// concatenating it yields an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null) return value;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// ALGORITHME
        /// </summary>
        public Tuple<int, int, int> BestPrice(DataGridViewRow row)
        {
            Dictionary<int, double> Prices = new Dictionary<int, double>();

            int i = 0;
            int nbPrix = DGV1.ColumnCount - 6;

            for (int ind = 0; ind < nbPrix; ind++)
            {
                i = 6 + ind;
                object data = row.Cells[i].Value;
                if (data == null) continue;
                if (!Tools.IsValidString(Tools.ConvToString(data))) continue;
                double v = Tools.ConvToDouble(data);
                if (v > 0) Prices.Add(i, v);

            }

            Prices = Prices.OrderBy(d => d.Value).ToDictionary(x => x.Key, y => y.Value);
            int npdex = 1;
            int pdex1 = 0;
            int pdex2 = 0;
            int pdex3 = 0;

            foreach (KeyValuePair<int, double> kvp in Prices)
            {
                switch (npdex)
                {
                    case 1:
                        pdex1 = kvp.Key;
                        npdex++;
                        break;

                    case 2:
                        pdex2 = kvp.Key;
                        npdex++;
                        break;

                    case 3:
                        pdex3 = kvp.Key;
                        npdex++;
                        break;
                    default:
                        break;
                }
            }

            Tuple<int, int, int> B;

            B = Tuple.Create(pdex1, pdex2, pdex3);

            return B;
        }
        /// <summary>
        /// Highlights the three cheapest prices on each visible row: lime for the cheapest,
        /// yellow-green for the second and yellow for the third. A tuple item of 0 means no price,
        /// so that item is skipped. Other cells keep whatever colour they already had.
        /// </summary>
        private void CustomObmevio()
        {

            // The selection is cleared so the selection highlight does not hide the new back
            // colours.
            DGV1.ClearSelection();

            foreach (DataGridViewRow row in DGV1.Rows)
            {
                if (!row.Visible) continue;
                Tuple<int, int, int> ti = BestPrice(row);

                if (ti.Item1 > 0)
                    row.Cells[ti.Item1].Style.BackColor = Color.Lime;

                if (ti.Item2 > 0)
                    row.Cells[ti.Item2].Style.BackColor = Color.YellowGreen;

                if (ti.Item3 > 0)
                    row.Cells[ti.Item3].Style.BackColor = Color.Yellow;




            }
        }

        /// <summary>
        /// Records a definitive or site exit for each selected row. The user picks a reason from
        /// the lines of PelousesMotifsSortie.txt and then gives a comment and a delivery-note
        /// number. Cancelling either dialog stops before the database is opened.
        /// </summary>
        private void CustomOutputPelouses()
        {
            List<string> M = FendatraFile.FileToList("PelousesMotifsSortie.txt");

            FendatraSelectCombo ssc = new FendatraSelectCombo();
            ssc.Set(M, "Selectionnez le type de sortie" + "\r\n" + "(Toute sortie définitive supprimera le produit du stock)" + "\r\n", "Sélection");
            ssc.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            ssc.ShowDialog(this);
            if (ssc.DialogResult == DialogResult.Cancel) return;

            string motif = ssc.GetString(false);

            //demande commentaire
            FendatraMessageForm F = new FendatraMessageForm();
            F.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            F.ShowCancelButton("ANNULER");
            // Both strings go in by ref, carrying the prompt labels, and whatever the form leaves
            // in them is written to the row.
            string Commentaire = "Commentaire";
            string NumBLIndex = "Numéro BL";
            F.GetString(ref Commentaire, "", ref NumBLIndex, "");

            if (F.DialogResult == DialogResult.Cancel) return;

            int res = 0;

            m_SODA.Open();

            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                int id = Tools.ConvToInt(row.Cells[0].Value);

                string sql = "UPDATE t_data SET";
                sql += " statut = '" + EscapeSql(motif) + "'";
                sql += ", commentaire = '" + EscapeSql(Commentaire) + "'";
                sql += ", numero_bl = '" + EscapeSql(NumBLIndex) + "'";
                sql += " WHERE id=" + id.ToString();

                res = m_SODA.NonQuery(sql);

                res = m_SODA.InsertLogBook(CSODALib.LogType.Output, Tools.ConvToInt(id));

                // Only the "Chantier" reason keeps the product in t_data; every other reason
                // deletes it after it has been logged.
                if (motif != "Chantier")
                {
                    res = m_SODA.Delete("t_data", (uint)id);
                }
            }

            m_SODA.Close();
        }
        /// <summary>
        /// Assigns a client to each selected product, logs an output for it, and deletes it from
        /// t_data. The client choices are the distinct clients already present in t_logbook.
        /// </summary>
        private void CustomOutputJalveZo()
        {
            bool rep = Local.MyQuestion(this, "Voulez-vous effectuer une sortie sur les " + DGV1.SelectedRows.Count.ToString() + " produits sélectionnés ?", false);
            if (!rep) return;

            FendatraSelectCombo ssc = new FendatraSelectCombo();
            ssc.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);

            m_SODA.Open();
            List<string> M = m_GSM.GetMyList("SELECT DISTINCT client FROM t_logbook");
            m_SODA.Close();

            ssc.Set(M, "Selectionnez un client", "Sélection");

            ssc.ShowDialog();


            // The chosen string is read before the cancel check, but it is used only when the
            // dialog was not cancelled.
            string Client = ssc.GetString(true);

            if (ssc.DialogResult == DialogResult.Cancel) return;


            m_SODA.Open();

            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                int id = Tools.ConvToInt(row.Cells[0].Value);

                string sql = "UPDATE t_data SET client = '" + EscapeSql(Client) + "' WHERE id = " + id.ToString();

                int res = m_SODA.NonQuery(sql);

                res = m_SODA.InsertLogBook(CSODALib.LogType.Output, id);

                // A row is removed only when InsertLogBook returned 0, so a failed log entry
                // leaves the product in the table.
                if (res == 0)
                    res = m_SODA.Delete("t_data", (uint)id);


            }

            m_SODA.Close();
        }


        /// <summary>
        /// Asks for confirmation once and then runs the exit SQL built by CustomOutputBelvaVia. For
        /// one selected row, the question names the product from cell 2. For several rows, the
        /// multiple flag makes the question appear only once. With no selection, the loop does not
        /// run, userYes stays false and nothing happens.
        /// </summary>
        private void CustomBelvaVia()
        {
            string strRows;
            bool userYes;
            userYes = false;
            bool multiple = false;
            bool multiple2 = false;
            string previsionSortie = "";
            int res = 0;
            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {

                if (DGV1.SelectedRows.Count == 0)
                    MessageBox.Show("Merci de sélecionner un produit.");
                else if (DGV1.SelectedRows.Count == 1)
                {
                    strRows = DGV1.SelectedRows[0].Cells[2].Value.ToString();
                    userYes = Local.MyQuestion(this, "Voulez-vous effectuer une sortie sur le produit " + strRows + " ?", false);
                    
                }
                else
                {
                    if (!multiple)
                        userYes = Local.MyQuestion(this, "Voulez-vous effectuer une sortie sur ces produits ?", false);
                    multiple2 = true;
                    multiple = true;
                }

            }
            if (userYes)
            {
                

                m_SODA.Open();
                // In single mode, CustomOutputBelvaVia receives no row. In multiple mode, it is
                // called once per selected row, and each returned statement is executed.
                if (!multiple2)
                {
                    previsionSortie = CustomOutputBelvaVia(multiple2);

                    res = m_SODA.NonQuery(previsionSortie);

                }
                else
                {

                    foreach (DataGridViewRow row in DGV1.SelectedRows)
                    {
                        previsionSortie = CustomOutputBelvaVia(multiple2, row);

                        res = m_SODA.NonQuery(previsionSortie);
                    }
                }

                // Only the result of the last statement reaches Error, because res is overwritten
                // on each pass.
                m_SODA.Error(res);
                m_SODA.Close();

                RefreshAll();
            }
            else
            {
                return;
            }





        }
        /// <summary>
        /// For this vendor, only the caption of the batch button changes.
        /// </summary>
        private void CustomLoadNorvevo()
        {
            buttonBatch.Text = "Déchargement";
        }

        /// <summary>
        /// Dispatches the first custom button by vendor. A CUSTOM value of ARMOR runs FiltreArmor
        /// and returns before the wait cursor is set. Otherwise the wait cursor is shown for the
        /// whole switch and reset at the end.
        /// </summary>
        private void buttonCustom1_Click(object sender, EventArgs e)
        {
            if (CConfig.GetValue("SODA","CUSTOM",null) == "ARMOR")
            {
                FiltreArmor();
                return;
            }


            Cursor.Current = Cursors.WaitCursor;

            List<int> lst;
            F_ToolBox2 toolbox;

            switch (CConfig.Custom)
            {
                case CConfig.OEM.None:
                    break;
                case CConfig.OEM.DRATATRO_3:
                    // In logbook mode the DGV2 logbook grid is printed. Otherwise a delivery is
                    // recorded first, and the sheet is printed only when Delivery returns a
                    // positive value.
                    if (m_ModeLogbook)
                    {
                        PrintLib.PrintExcelDratatro(m_SODA, DGV2, "BLT", null, null, true);
                    }
                    else
                    {

                        if (Delivery() > 0)
                        {
                            PrintLib.PrintExcelDratatro(m_SODA, DGV1, "BLT", m_DrataTroPartialOutputs, m_DrataTroUnitWeight, false);
                            lst = new List<int>();
                            // Row indexes are saved before the refresh because RefreshFromDB
                            // rebuilds the grid and loses the selection.
                            foreach (DataGridViewRow row in DGV1.SelectedRows)
                                lst.Add(row.Index);

                            RefreshFromDB(m_LastRequest);

                            // The selection is restored only when the grid still has more rows
                            // than were selected and still contains the highest saved index.
                            if (DGV1.Rows.Count > lst.Count && DGV1.Rows.Count > lst.Max())
                            {
                                foreach (int ind in lst)
                                {
                                    DGV1.Rows[ind].Selected = true;
                                }
                                // The lowest saved index is scrolled into view so that the
                                // restored selection is visible.
                                int firstIndex = lst.Min();
                                DGV1.FirstDisplayedCell = DGV1.Rows[firstIndex].Cells[0];
                            }
                        }
                    }
                    break;

                case CConfig.OEM.CalsaRen:


                    toolbox = new F_ToolBox2();
                    // Opens the toolbox with NewSodaBase(true); the form is created but not shown
                    // here.
                    toolbox.NewSodaBase(true);


                    break;


                case CConfig.OEM.FENVODOR:
                    Import_SAGE_FENVODOR();
                    break;

                case CConfig.OEM.EVLALOR_71:
                    ApproMetal("Entrée");
                    break;

                case CConfig.OEM.GARDATRO_67:

                    ImportGARDATRO();
                    break;

                case CConfig.OEM.Evlalor2:

                    CustomEvlalorImport();

                    break;

                case CConfig.OEM.SOLNOFEN_74:
                    m_SODA.CustomSolnofenSyntheseStock();
                    break;
                case CConfig.OEM.BelvaVia:
                    CustomBelvaVia();
                    break;
                case CConfig.OEM.OBMEVIO_114:
                    CustomObmevio();
                    break;
                case CConfig.OEM.PELOUSES_VERTES_115:
                    CustomOutputPelouses();
                    // The grid is refreshed after the exit so that deleted rows disappear.
                    RefreshAll();
                    break;
                case CConfig.OEM.ZALVIRIO_119:
                    ResetInventoryZalvirio();
                    break;
                case CConfig.OEM.JALVEZO:
                    CustomOutputJalveZo();
                    RefreshAll();
                    break;
                default:
                    break;
            }

            Cursor.Current = Cursors.Default;

        }


        /// <summary>
        /// Writes one line per distinct CodeBarre, as code;total quantity;total of quantity × PUA,
        /// to FILE_Altador and then opens that file. ExecuteReader returns the two selected columns
        /// as one flat list, so even positions are quantities and odd positions are prices. For
        /// example, rows (2, 3.5) and (1, 10) give the list [2, 3.5, 1, 10], which yields 3 and 17.
        /// DoEvents keeps the window responsive during the per-code queries.
        /// </summary>
        public void CalculAltadorSmart()
        {
            
            m_SODA.Open();

            string sql = "SELECT DISTINCT CodeBarre FROM t_data";

            List<object> codebarre = m_SODA.ExecuteReader(sql);
            decimal ht = 0;
            List<string> results = new List<string>();       
            foreach (var item in codebarre)
            {
                Application.DoEvents();
                string sql1 = "SELECT Quantite,PUA FROM t_data WHERE CodeBarre = '"+EscapeSql(item.ToString())+"'";

                List<object> liste = m_SODA.ExecuteReader(sql1);


                int j = 0;
                decimal newCumul = 0;
                decimal cumulQty = 0;
                string qty = "";
                string prix = "";
                foreach (string i in liste)
                {
                    if (j % 2 == 0)
                        qty = i;
                    else
                    {
                        prix = i;
                        decimal seeQty = Tools.ConvToDecimal3(qty);
                        decimal see = Tools.ConvToDecimal3(prix);
                        newCumul = see * seeQty;
                        cumulQty += seeQty;
                        CLog.Trace("prix : " + prix);
                        CLog.Trace("qty : " + seeQty.ToString());
                        ht += newCumul;
                    }
                    j++;
                }
                results.Add(item.ToString() + ";" + cumulQty.ToString() + ";" + ht.ToString());
                // Both totals are reset for the next code; newCumul needs no reset because each
                // price pair overwrites it.
                ht = 0;
                cumulQty = 0;

            }

            // No file is created or opened when t_data has no barcodes.
            if (results.Count > 0)
            {
                StreamWriter sw = File.CreateText(FILE_Altador);
                if (sw != null)
                {
                    foreach (string item in results)
                    {
                        sw.WriteLine(item);
                    }

                    sw.Close();

                    Tools.Launcher(FILE_Altador, true);
                }
            }


            m_SODA.Close();
        
    }

        /// <summary>
        /// Deletes between one and five selected rows by id, except for the USER-GE login. Ids that
        /// do not parse as integers are skipped and left out of the final message. The message
        /// lists the deleted ids with a trailing comma, for example "12,15,".
        /// </summary>
        private void Custom2Vallera()
        {
            if (CConfig.LoginUser == "USER-GE")
            {
                MessageBox.Show("Vous n'avez pas les droits");
                return;
            }
            int nbCheck = DGV1.SelectedRows.Count;
            if (nbCheck > 5)
            {
                MessageBox.Show("Vous pouvez supprimer 5 lignes maximum !");
                return;
            }
            else if (nbCheck == 0)
            {
                MessageBox.Show("vous devez sélectionner au moins une ligne !");
                return;
            }
            List<string> cell = new List<string>();
            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                cell.Add(row.Cells[0].Value.ToString());
            }
            string p = "";

            m_SODA.Open();
                
                foreach (string item in cell)
                {
                    int id;
                    if (!int.TryParse(item, out id)) continue;
                    string sql = "DELETE FROM t_data WHERE ID = "+id.ToString();
                    m_SODA.NonQuery(sql);
                    p += item + ",";
                }
            m_SODA.Close();          
            MessageBox.Show("Les articles suivants ont été supprimer : \r\n"+p);
        }


        private void ImportSolnofenDesign()
        {
            F_Solnofen F = new F_Solnofen();
            F.Set(m_SODA, BackColor);
            F.ShowDialog();

        }

        private void ResetInventoryZalvirio()
        {
            // A new Form serves only as the owner of the confirmation dialog.
            bool userYes = Local.MyQuestion(new Form(), "Les données de la colonne inventaire vont être remises à 0.\r\nContinuer ?");
            if (!userYes) return;
            // There is no WHERE clause, so every row in t_data gets Inventaire = 0.
            string sql = "UPDATE t_data SET Inventaire = 0";
            m_SODA.Open();
            m_SODA.NonQuery(sql);
            m_SODA.Close();
            RefreshAll();
        }

        /// <summary>
        /// Dispatches the second custom button by vendor; many vendors have no action. The first
        /// selected row is captured only so the cutting case can return when nothing is selected.
        /// </summary>
        public void buttonCustom2_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = null;
            if (DGV1.SelectedRows.Count>0)
                row = DGV1.SelectedRows[0];

            switch (CConfig.Custom)
            {
                case CConfig.OEM.BelvaVia:
                    break;
                case CConfig.OEM.OBMEVIO_114:
                    break;
                case CConfig.OEM.VALLERA_28:
                    break;
                case CConfig.OEM.None:
                    break;
                case CConfig.OEM.FENVODOR:
                    break;
                case CConfig.OEM.AlreDor:
                    break;
                case CConfig.OEM.DRATATRO_3:
                    BarCodePalletCreation();
                    break;
                case CConfig.OEM.CalsaRen:
                    break;
                case CConfig.OEM.EVLALOR_71:
                    ApproMetal("Sortie");
                    break;
                case CConfig.OEM.Evlalor2:
                    CustomEvlalorSynthese();
                    break;
                case CConfig.OEM.GARDATRO_67:
                case CConfig.OEM.SolnofenDesign:
                case CConfig.OEM.JALVEZO:
                case CConfig.OEM.PELOUSES_VERTES_115:
                case CConfig.OEM.ChampagneGalrotra:
                    if (row == null) return;
                    // Cell 0 is unboxed directly as int, so the cell must hold a boxed int or the
                    // cast throws.
                    DecoupageGARDATRO((int)DGV1.SelectedRows[0].Cells[0].Value);
                    break;
                case CConfig.OEM.SOLNOFEN_74:
                    ImportSolnofenDesign();
                    break;
                case CConfig.OEM.DGRenvedor:
                    break;

                case CConfig.OEM.ZALVIRIO_119:
                    break;

                case CConfig.OEM.MitaFen:
                    break;

                case CConfig.OEM.DrataTro2:
                    break;


            }
        }



        /// <summary>
        /// Imports a semicolon-separated file into t_data. Only lines whose field 9 contains "C_"
        /// are imported. Each line must have at least 22 fields, because index 21 is read
        /// unconditionally. The barcode number comes from the counter stored in cptBC.txt, which is
        /// read on every line and incremented after every insert, so each inserted row gets the
        /// next number. PositionX, PositionY, SizeX and SizeY are always set to 10, 10, 30 and 30.
        /// </summary>
        private void ImportVallera()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            DialogResult dr = ofd.ShowDialog();
            if (dr != DialogResult.OK) return;
            string path = ofd.FileName;
            if (path == null) return;
            string l, CodeFamille, FamilleDesc, SousFamilleDesc, CodeArticle, CodeFournisseur, DevisClient, Magasin;
            CodeFamille = FamilleDesc = SousFamilleDesc = CodeArticle = CodeFournisseur = DevisClient = Magasin = "";
            string Emplacement, Quantite;
            Emplacement = Quantite = "";
            // The file is read with the system default code page, and the session is switched to
            // UTF8 before any insert is made.
            StreamReader sr = new StreamReader(path, System.Text.Encoding.Default);
            try
            {
            int res = m_SODA.Open();
            if (res != 0)
                m_SODA.Error();
            m_SODA.NonQuery("SET NAMES UTF8");
            while (!sr.EndOfStream)
            {
                Application.DoEvents();
                int NbreBC = Persistant.GetInt(Environment.CurrentDirectory + @"\" + "cptBC.txt");
                l = sr.ReadLine();
                string[] liste = l.Split(';');
                CodeFamille = liste[0];
                CodeArticle = liste[4];
                DevisClient = liste[18];
                CodeFournisseur = liste[3];
                FamilleDesc = liste[9];
                SousFamilleDesc = liste[10];
                Magasin = liste[21];
                // Location exists only when the line has more than 22 fields and quantity only
                // when it has more than 23; otherwise they default to "" and "0".
                if (liste.Length > 22)
                {
                    if (liste[22] != null)
                        Emplacement = liste[22];
                    else Emplacement = "";

                    Quantite = liste.Length > 23 ? liste[23] : "0";


                }
                else
                {
                    Emplacement = "";
                    Quantite = "0";
                }

                if (SousFamilleDesc.Contains("'"))
                {
                    // Single quotes in the sub-family text become spaces before escaping, so that
                    // field never contains a quote.
                    SousFamilleDesc = SousFamilleDesc.Replace("'", " ");
                }
                if (FamilleDesc.Contains("C_"))
                {
                    string sql = "SELECT * FROM t_data WHERE Article = '" + EscapeSql(FamilleDesc) + "'";
                    List<object> lst = m_SODA.ExecuteReader(sql);
                    // A new article goes through ExecuteReader and an existing article goes
                    // through NonQuery; both branches insert a row and increment the counter.
                    if (lst.Count == 0)
                    {
                        string sql2 = "INSERT INTO t_data (Article, Code_barre, Designation, DA, Cde_interne, Cde_achat, Poste, Compose, Manutention, Quantite, Unite, Quantite_attente_controle, Quantite_Non_Conform, Longueur, Largeur, Emplacement, PUA, PTA, PositionX, PositionY, SizeX, SizeY) VALUES ('" + EscapeSql(FamilleDesc) + "', '" + NbreBC + "', '" + EscapeSql(SousFamilleDesc) + "', '" + EscapeSql(CodeFamille) + "','" + EscapeSql(DevisClient) + "', '" + EscapeSql(CodeFournisseur) + "', '" + EscapeSql(CodeArticle) + "','" + EscapeSql(Magasin) + "','','" + EscapeSql(Quantite) + "','','','','','','" + EscapeSql(Emplacement) + "','','','10','10','30','30')";
                        m_SODA.ExecuteReader(sql2);
                        Persistant.Add(Environment.CurrentDirectory + @"\" + "cptBC.txt", 1);
                    }
                    else
                    {
                        string sql2 = "INSERT INTO t_data (Article, Code_barre, Designation, DA, Cde_interne, Cde_achat, Poste, Compose, Manutention, Quantite, Unite, Quantite_attente_controle, Quantite_Non_Conform, Longueur, Largeur, Emplacement, PUA, PTA, PositionX, PositionY, SizeX, SizeY) VALUES ('" + EscapeSql(FamilleDesc) + "', '" + NbreBC + "', '" + EscapeSql(SousFamilleDesc) + "', '" + EscapeSql(CodeFamille) + "', '" + EscapeSql(DevisClient) + "', '" + EscapeSql(CodeFournisseur) + "', '" + EscapeSql(CodeArticle) + "', '" + EscapeSql(Magasin) + "', '', '" + EscapeSql(Quantite) + "', '', '', '', '', '', '" + EscapeSql(Emplacement) + "', '', '', '10', '10', '30', '30')";
                        m_SODA.NonQuery(sql2);
                        Persistant.Add(Environment.CurrentDirectory + @"\" + "cptBC.txt", 1);
                    }
                }
            }
            }
            finally
            {
                // The connection and the reader are closed even when a line throws, for example on
                // a line that is too short.
                m_SODA.Close();
                sr.Close();
            }
            MessageBox.Show("Importation terminées !");
        }
 
        /// <summary>
        /// Returns 1 when the user cancels the dialog. Otherwise it chooses a new temporary CSV
        /// name in m_CSV_FILE and returns the result of converting the chosen file into it.
        /// </summary>
        private int PrepareDataCSV()
        {

            DialogResult dr = openFileDialog1.ShowDialog();

            if (dr != DialogResult.OK) return 1;

            m_CSV_FILE = FendatraFile.GetTempName("IMPORT") + ".csv";

            return ImportExcelFile(openFileDialog1.FileName);

        }
        /// <summary>
        /// Returns the tab-separated column names from the first line, or null if the file is
        /// missing. The file is expected to be the m_CSV_FILE made by ImportExcelFile, whose
        /// m_FromXls flag picks the encoding.
        /// </summary>
        private string[] ReadCSVHeader(string FileName)
        {
            string[] Columns = null;
            string buff = "";
            if (!File.Exists(FileName))
            {
                Local.MsgBox("Le fichier " + FileName + " n'existe pas", "File " + FileName + " does not exist");
                return null;
            }

            StreamReader sr = null;
            if (m_FromXls)
                sr = new StreamReader(FileName, System.Text.Encoding.UTF7);
            else
                sr = new StreamReader(FileName, System.Text.Encoding.UTF8);
            buff = sr.ReadLine();
            sr.Close();

            Columns = buff.Split('\t');




            return Columns;
        }
        /// <summary>
        /// Both branches leave a tab-separated, UTF-readable file in m_CSV_FILE and set m_FromXls
        /// for ReadCSVHeader. The CSV branch always returns 0; the Excel branch returns the
        /// converter's result. The ".CSV" test ignores case and matches anywhere in the path, not
        /// only at its end.
        /// </summary>
        private int ImportExcelFile(string FileName)
        {
            Cursor.Current = Cursors.WaitCursor;
            int res = 0;
            // The CSV branch copies the source into m_CSV_FILE, then removes quotes and swaps
            // separators there; the Excel branch converts into m_CSV_FILE first.
            if (FileName.ToUpper().Contains(".CSV"))
            {
                File.Copy(FileName, m_CSV_FILE, true);
                FendatraFile.ReplaceInFile(m_CSV_FILE, "\"", "");
                FendatraFile.ReplaceInFile(m_CSV_FILE, ';', '\t');
                m_FromXls = false;
            }
            else
            {
                CExcelDoc ED = new CExcelDoc();
                res = CExcelDoc.ConvertFromXlsToCsv3(FileName, m_CSV_FILE);
                FendatraFile.ReplaceInFile(m_CSV_FILE, ',', '\t');
                // m_FromXls is true only for old .xls files, and it selects the UTF7 reader for the
                // header.
                m_FromXls = !FileName.ToUpper().Contains(".XLSX");
            }
            return res;
        }

        /// <summary>
        /// Replaces a placeholder written between section signs in the Excel template; for example,
        /// target Nom replaces §Nom§ with data.ToString().
        /// </summary>
        private void MyReplace(CExcelDoc M, string target, object data)
        {
            M.Replace2("§" + target + "§", data.ToString());
        }
        private void TabControl1_TabIndexChanged(object sender, EventArgs e)
        {
            RefreshAll();
        }

        /// <summary>
        /// The three barcode and list buttons appear only on the data tab when label printing is
        /// enabled.
        /// </summary>
        private void ShowButtonsCB()
        {
            bool b = m_PrintLabel && m_ModeData;
            buttonPrintCB.Visible = b;
            buttonPrintList.Visible = b;
            buttonMakeList.Visible = b;

        }
        /// <summary>
        /// Places a visible button at height Y and returns the next free slot 50 pixels lower. A
        /// hidden button keeps its place and returns Y unchanged, so it leaves no gap.
        /// </summary>
        private int NextButton(Button bt, int Y)
        {
            if (!bt.Visible) return Y;
            bt.Location = new Point(bt.Location.X, Y);
            return Y + 50;
        }
        /// <summary>
        /// Stacks the visible buttons from Y = 20 in the listed order and sizes the panel to fit
        /// them. For example, if only Help and Refresh are visible, they land at 20 and 70 and the
        /// panel height becomes 120. It must run after the visibility flags are set.
        /// </summary>
        private void AlignButtons()
        {
            int Y = 20;

            Y = NextButton(button_Help, Y);
            Y = NextButton(buttonTotal, Y);
            Y = NextButton(button_Refresh, Y);
            Y = NextButton(button_Export, Y);
            Y = NextButton(buttonScan, Y);
            Y = NextButton(buttonBatch, Y);
            Y = NextButton(buttonSoltiscan, Y);
            Y = NextButton(buttonCustom1, Y);
            Y = NextButton(buttonCustom2, Y);
            Y = NextButton(buttonNew, Y);
            Y = NextButton(buttonPrint, Y);
            Y = NextButton(buttonPrintCB, Y);
            Y = NextButton(buttonMakeList, Y);
            Y = NextButton(buttonPrintList, Y);
            Y = NextButton(buttonToolBox, Y);

            panelButtons.Height = Y;


            if (CConfig.CUSTOM(CConfig.OEM.IXDARIO_85)) DisplayIXDARIO();


        }
        /// <summary>
        /// Stores the tab index in SodaMode.txt and derives the mode flags and the working table
        /// from the tab name. An unknown tab name shows the name, leaves all three modes false and
        /// keeps the previous m_Table. Button visibility is set next, then ShowButtonsCB and
        /// AlignButtons, which depend on that visibility, and finally the grid is refreshed.
        /// </summary>
        private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl T = (TabControl)sender;


            int Onglet = tabControl1.SelectedIndex;
            Persistant2.Set("SodaMode.txt", Onglet.ToString());
            m_ModeLogbook = false;
            m_ModeCustom = false;
            m_ModeData = false;
            if (T.SelectedTab != null)
            {
                switch (T.SelectedTab.Name)
                {
                    case "tabPageData":
                        m_ModeData = true;
                        m_Table = "t_data";
                        break;
                    case "tabPageLogbook":
                        m_ModeLogbook = true;
                        m_Table = "t_logbook";
                        break;
                    case "tabPage2":
                        m_ModeCustom = true;
                        m_Table = "t_custom";
                        break;
                    default:
                        MessageBox.Show(T.SelectedTab.Name);
                        break;
                }
            }


            ShowCustomButtons();

            // Switching tabs counts as activity, so the logout watchdog restarts.
            m_WatchDogLogout = 0;

            buttonScan.Visible = m_ModeData;
            buttonPrint.Visible = m_ModeData;

            buttonNew.Visible = m_ModeData;

            if (CConfig.CUSTOM(CConfig.OEM.BelvaVia))
                buttonCustom1.Visible = m_ModeData;

            if (CConfig.CUSTOM(CConfig.OEM.SOLNOFEN_74))
            {
                buttonNew.Visible = m_ModeData || m_ModeCustom;
            }

            // DGRenvedor overrides the visibility rules above, so this block must come after them.
            if (CConfig.CUSTOM(CConfig.OEM.DGRenvedor))
            {
                m_PrintLabel = false;
                buttonPrint.Visible = false;
                buttonScan.Visible = false;
            }

            // ShowButtonsCB reads m_PrintLabel, so it must come after the DGRenvedor block clears
            // that flag.
            ShowButtonsCB();

            AlignButtons();

            RefreshAll();


        }


        /// <summary>
        /// Counts ticks since the last reset and exits the application once the count exceeds
        /// CConfig.Logout. The comparison uses the value before the increment, so with Logout = 10
        /// the twelfth tick after a reset exits.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            if (m_WatchDogLogout++ > CConfig.Logout)
            {
                m_WatchDogLogout = 0;

                Application.Exit();
            }
        }

        /// <summary>
        /// Deletes a request only when exactly one row is selected in DGV3. The matching order
        /// number is removed from both t_data2 and t_temp. Any exception is shown to the user, and
        /// the connection is closed in every case.
        /// </summary>
        private void ButtonDeleteDemande_Click(object sender, EventArgs e)
        {
            if (DGV3.SelectedRows.Count > 1)
            {
                MessageBox.Show("Vous devez sélectionner une seule demande !");
                return;

            }
            else if (DGV3.SelectedRows.Count < 1)
            {
                MessageBox.Show("Vous devez sélectionner au moins une demande !");
                return;
            }
            // The order number comes from the selected row.
            string numCmd = DGV3.SelectedRows[0].Cells[1].Value.ToString();
            string sql = "DELETE FROM t_data2 WHERE NoCommande = '" + EscapeSql(numCmd) + "'";
            string sql2 = "DELETE FROM t_temp WHERE NoCommande = '" + EscapeSql(numCmd) + "'";
            try
            {
                m_SODA.Open();
                m_SODA.NonQuery(sql);
                m_SODA.NonQuery(sql2);
                MessageBox.Show("Demande " + numCmd + " supprimer !");
            }
            catch(Exception ey)
            {
                MessageBox.Show(ey.Message);
            }
            finally
            {
                m_SODA.Close();
            }


        }

        /// <summary>
        /// Handles right-clicks on real cells only, not on headers.
        /// </summary>
        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex < 0) return;

            // For SOLNOFEN, the store and brand entered by the user are written to every selected
            // row. The ids are unboxed from cell 0 as int, and at most the first two are shown
            // before the prompts.
            if (CConfig.CUSTOM(CConfig.OEM.SOLNOFEN_74))
            {
                if (DGV1.SelectedRows.Count < 1) return;
                List<int> ids = new List<int>();
                foreach (DataGridViewRow row in DGV1.SelectedRows)
                    ids.Add((int)row.Cells[0].Value);

                MessageBox.Show(ids[0].ToString() + (ids.Count > 1 ? "\r\n" + ids[1].ToString() : ""));
                string magasin = "magasin", enseigne = " enseigne";
                FendatraMessageForm smf = new FendatraMessageForm();
                // The initial values of both strings are replaced by the prompts before use.
                enseigne = smf.GetString("Enseigne", "", null, false);
                magasin = smf.GetString("Magasin", "", null, false);
                string sql = "UPDATE t_data SET MAGASIN='" + EscapeSql(magasin) + "', ENSEIGNE='" + EscapeSql(enseigne) + "'";
                sql += " WHERE ID = ";
                int res = m_SODA.Open();
                foreach (int id in ids)
                {
                    // The SQL ends with "WHERE ID = ", so each id is appended to form one
                    // statement per row. res adds up the Open result and every NonQuery result
                    // before a single Error call.
                    res += m_SODA.NonQuery(sql + id.ToString());
                }
                m_SODA.Close();
                m_SODA.Error(res);

            }
            else
            {
                // On the PoidsPalette column, only selected cells in the clicked column are
                // summed; for example, 12.5 and 7 show "2 articles = 19.5 kg".
                if (DGV1.Columns[e.ColumnIndex].Name == "PoidsPalette")
                {
                    decimal So = 0;
                    int cpt = 0;
                    foreach (DataGridViewCell row in DGV1.SelectedCells)
                    {
                        if (row.ColumnIndex != e.ColumnIndex) continue;
                        So += Tools.ConvToDecimal3(row.Value);
                        cpt++;
                    }
                    MessageBox.Show(cpt.ToString() + " articles = " + So.ToString() + " kg");
                }

                // On the Fichier column, the clicked cell's text is passed as the file name to the
                // configured Excel viewer.
                if (DGV1.Columns[e.ColumnIndex].Name == "Fichier")
                {
                    object o = DGV1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    string FileName = o.ToString();
                    FendatraProcess.Start(CConfig.ExcelViewer, FileName);
                }
            }
        }

        /// <summary>
        /// Asks for a quantity, suggesting cmd, and rejects any amount above qteEnStock. Zero, a
        /// negative number or unparsable input clears the order by passing an empty string. A
        /// positive amount sets the order to that quantity, and the grid is then reloaded with the
        /// last query.
        /// </summary>
        private void CommandeLorsatro(int cmd, string ID, int qteEnStock)
        {
            int i = 0;
            FendatraMessageForm F = new FendatraMessageForm();
            i = Tools.ConvToInt(F.GetString("Quantité à commander :", cmd.ToString()));
            if (i > qteEnStock)
            {
                MessageBox.Show("Erreur : Quantité de stock indisponible");
                return;
            }

            m_SODA.Open();
            if (i == 0 || i < 0)
                m_SODA.UpdateCommandeDratatro("", ID);
            else
                m_SODA.UpdateCommandeDratatro(i.ToString(), ID);
            m_SODA.Close();
            RefreshFromDB(m_LastRequest);
        }
        /// <summary>
        /// Runs at most once per day of the year, as tracked in DernierJour.txt, and returns false
        /// when that day has already been handled. The day is saved before the dump, so a failed
        /// dump is not retried that day. ZentaLinDump writes t_data.csv into the DOC folder, and
        /// the file is renamed to SODA_yyyy_MM_dd.csv. The method returns true even when the dump
        /// or the rename is reported as failed.
        /// </summary>
        public bool GestionQuotidienne()
        {
            int day = Persistant2.GetInt("DernierJour.txt");
            if (day == DateTime.Now.DayOfYear)
                return false;
            day = DateTime.Now.DayOfYear;
            Persistant2.Set("DernierJour.txt", day.ToString());


            string folder = Environment.CurrentDirectory + @"\DOC\";
            string FileName = folder + "SODA_" + DateTime.Now.ToString("yyyy_MM_dd") + ".csv";
            string tableName = "t_data";
            CConfig.Open("GSM.ini");
            int res = ZentaLinDump.CopyTableToCsv(folder, CConfig.Connection, tableName);
            if (res != 0)
                MessageBox.Show("Dump error " + folder);
            else
            {
                string old = folder + "t_data.csv";
                if (!File.Exists(old))
                    MessageBox.Show(old+"\r\nN'existe pas");
                else
                    File.Move(old, FileName);
            }
            return true;

           

        }
    

        /// <summary>
        /// Runs the combined multi-criteria search.
        /// </summary>
        private void buttonMultiple_Click_1(object sender, EventArgs e)
        {
            SearchAnd();
        }
}
}
