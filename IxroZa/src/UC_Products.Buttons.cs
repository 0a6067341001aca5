/*
 * Button and menu handlers for the products grid. Each one reads configuration flags and the
 * active OEM customisation, and sends the action either to a specialised routine or dialog or to
 * the default one. The product ID is read from column 0 of the selected grid rows. Every database
 * step opens the shared m_GSM connection and closes it again. The output click handler sets the
 * m_MoveMultiStock and m_MoveSousStock flags before ButtonOutput runs. The alarm routines replace
 * the grid's contents, either by rebuilding unbound columns or by passing a SQL query to
 * RefreshFromDB.
 */
using FenviRia;
using TelneRo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;

namespace IxroZa
{
    public partial class UC_Products : TelneRo.UC_Mother
    {
        /// <summary>
        /// Scans the rows in order and returns the first row whose column 0 holds a boxed int equal
        /// to ID, or null. Rows whose first cell is not an int are skipped. A row with no first
        /// cell ends the scan early, so later rows are never checked.
        /// </summary>
        private System.Windows.Forms.DataGridViewRow GetMyRow2(DataGridView table, int ID)
        {
            System.Windows.Forms.DataGridViewRow found = null;

            foreach (System.Windows.Forms.DataGridViewRow myRow in table.Rows)
            {
                if (myRow.Cells[0] == null)
                {
                    break;
                }
                if (!(myRow.Cells[0].Value is int))
                {
                    continue;
                }
                if ((int)myRow.Cells[0].Value == ID)
                {
                    found = myRow;
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// Chooses how a stock output is carried out. The checks run in a fixed order and the first
        /// match wins: the licence check, then TALDERO with a selected product, then single output,
        /// then barcode mode (NumeroSerie 3), then Jalvirel CSV, then an optional CSV prompt.
        /// Expedition is the fallback when nothing else matches.
        /// </summary>
        private void ButtonOutput(bool Single)
        {
            // For these two OEMs the answer sets the location mode before any other check runs.
            // Answering yes passes false to SetLocationCustom.
            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.JALDERIO2_83)
            {
                bool dev = TelneRo.Local.MyQuestion(this,"Attribution (OUI)\r\nNON: Retourner en fin de mission", false);
                LibGSM.SetLocationCustom(!dev);
            }
            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.HELIOS_61)
            {
                bool dev = TelneRo.Local.MyQuestion(this, "Attribution (OUI)\r\nNON: Retourner en fin de mission", false);
                LibGSM.SetLocationCustom(!dev);
            }

            // Returns without doing anything when the output button is hidden and the MELMENIX_13
            // placement is active.
            if (!buttonOutput.Visible && (TelneRo.CConfig.PLACEMENT(TelneRo.CConfig.Placements.MELMENIX_13))) return;
            if (!m_Licensed)
            {
                AskForLicense();
                return;
            }

            // For TALDERO, a selected product (an ID other than -1) goes straight to expedition,
            // even when a single output was requested.
            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.TALDERO)
            {
                int val1;
                val1 = GetSelectedProductID(false);
                if (val1 != -1)
                {
                    ButtonOutputExpedition();
                    return;
                }
            }

            if (Single)
            {
                ButtonOutputSingle();
                return;
            }

            // Barcode output mode: the scan dialog opens with m_Inventory false and manual input
            // disabled. The control's background is turned orange before the dialog opens, and the
            // grid is reloaded after the dialog closes.
            if (TelneRo.CConfig.NumeroSerie==3)
            {
                F_BarCode f_BarCode = new F_BarCode();
                f_BarCode.m_Inventory = false;
                this.BackColor = System.Drawing.Color.Orange;
                f_BarCode.Init(m_GSM);
                f_BarCode.DisableInput();
                f_BarCode.StartPosition = FormStartPosition.Manual;
                f_BarCode.Location = new System.Drawing.Point(200, 150);
                f_BarCode.ShowDialog();

                RefreshAll();
                return;
            }

            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.Jalvirel)
            {
                ButtonOutputCSV();
                return;
            }

            // A nonzero SortieCSV only offers the file route. Declining the prompt still falls
            // through to expedition.
            bool sortieCSV = false;
            if (TelneRo.CConfig.SortieCSV != 0) sortieCSV = true;
            if (sortieCSV)
            {
                bool exit1 = TelneRo.Local.MyQuestion(this, "Sortie par fichier ?", TelneRo.Local.Text(363), false);
                if (exit1)
                {
                    ButtonOutputCSV();
                    return;
                }
            }
            ButtonOutputExpedition();
        }
        /// <summary>
        /// m_MoveMultiStock is cleared on every click, so a transfer only happens when it is chosen
        /// again during this click. Holding Ctrl opens the extra prompts. The PELVANEX prompt ends
        /// the click after a refresh, whatever the answer.
        /// </summary>
        private void buttonOutput_Click(object sender, EventArgs e)
        {
            m_MoveMultiStock = false;

            if (TelneRo.Tools.ControlKeyPressed())
            {
                if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.PELVANEX_101))
                {
                    bool exit1 = TelneRo.Local.MyQuestion(new Form(), "Sortir des jantes déffectueuses ?", false);
                    if (exit1) SendToGSM2Pelvanex();
                    RefreshAll();
                    return;
                }
                if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.GALVEZA_106) || (TelneRo.CConfig.MultiStocks && TelneRo.CConfig.ProdMultistockTransfer))
                {
                    bool exit1 = TelneRo.Local.MyQuestion(new Form(), "Effectuer un transfert vers un autre site ?", false);
                    if (exit1) m_MoveMultiStock = true;
                }
                // Sets m_MoveSousStock when the user confirms a sub-stock move. It is never
                // cleared in this handler.
                if (TelneRo.CConfig.SousStock != 0)
                {
                    bool MoveSousStock = TelneRo.Local.MyQuestion2(this, "Voulez-vous effectuer un mouvement entre sous-stocks ?", TelneRo.Local.Text(654));
                    if (MoveSousStock) this.m_MoveSousStock = true;
                }
            }
            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.QUANEVIA_40) UpdateCarts();
            // With PalDislock set, the pallet output dialog replaces the normal output. For
            // BRINERO it is used only if the user confirms automated picking.
            if (TelneRo.CConfig.PalDislock)
            {
                bool palGo = true;
                if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.BRINERO_129)) palGo = TelneRo.Local.MyQuestion(this, "Sortie picking automatisé ?", false);
                if (palGo)
                {
                    OpenPalOutput();
                    return;
                }
            }
            ButtonOutput(false);
        }
        /// <summary>
        /// Opens the pallet expedition dialog modally. It passes the shared connection and the
        /// current colours so the dialog matches this control.
        /// </summary>
        public void OpenPalOutput()
        {
            F_ExpePallet dlg = new F_ExpePallet();
            dlg.Set(m_GSM);
            dlg.SetColors(this.BackColor, buttonAlarms.BackColor);
            dlg.ShowDialog();
        }
        /// <summary>
        /// Ctrl-click for GALVEZA and confirmed bulk status edits for LANVENOR both bypass the
        /// standard edit. A LANVENOR user who declines the prompt, or has no rows selected, gets
        /// the normal ButtonModif path.
        /// </summary>
        private void buttonModif_Click(object sender, EventArgs e)
        {
            if (TelneRo.Tools.ControlKeyPressed())
            {
                if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.GALVEZA_106))
                {
                    SpecialModifGalveza();
                    return;
                }
            }
            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.LANVENOR_137))
            {
                if (this.DGV1.SelectedRows.Count>0)
                {
                    bool exit1 = TelneRo.Local.MyQuestion(new Form(), "Modifier le statut de commande des lignes sélectionnées ?", false);
                    if (exit1)
                    {
                        SpecialModifLANVENOR();
                        return;
                    }
                }
            }
            ButtonModif();
        }

        /// <summary>
        /// Refreshes the selected grid row from the database after an edit. Column 0 must hold the
        /// int product ID, because it is cast directly. Pending DataTable changes are accepted
        /// first, and the connection is opened only if it is not already open.
        /// </summary>
        private void UpdateRowFromDB()
        {
            DataGridViewRow currentRow = DGV.DGV_GetSelectedRow(DGV1);
            if (currentRow == null) return;
            int curRow = currentRow.Index;
            int ID = (int)currentRow.Cells[0].Value;
            DataTable dt = (DataTable)bindingSource1.DataSource;
            dt.AcceptChanges();
            int err = 0;
            if (!m_GSM.IsOpen()) m_GSM.Open("UpdateRowFormDB");
            m_GSM.Error(err);
            CProduct product = m_GSM.GetProductById(ID);
            // The product no longer exists, so its row is removed and a neighbour is selected. For
            // example, removing index 3 selects index 2. Removing index 0 or 1 selects whatever
            // now sits at that same index, if it exists.
            if (product == null)
            {
                m_GSM.Close();
                DGV1.Rows.RemoveAt(curRow);
                if (curRow > 1) DGV1.Rows[curRow - 1].Selected = true;
                else
                if (curRow < DGV1.Rows.Count) DGV1.Rows[curRow].Selected = true;
            }
            else
            {
                // The row is looked up again by product ID rather than by the saved index, and the
                // connection is closed even when no row is found.
                DataGridViewRow row = this.GetMyRow2(DGV1, product.Id);
                if (row == null) { m_GSM.Close(); return; }
                m_GSM.UpdateProductsRow2(row, product);
                m_GSM.Close();
                DGV1.Enabled = false;
                DGV1.Enabled = true;
                m_GSM.Error(err);
            }
        }
        /// <summary>
        /// Opens the custom-details dialog for the given reference. A GetCount of -1 on t_custom is
        /// taken to mean the table is missing, so it is created first. The record is inserted when
        /// none existed for col00 and updated otherwise. Nothing is written when the dialog returns
        /// null.
        /// </summary>
        private void GetCustomData(string product)
        {
            int err = 0;
            m_GSM.Open(null);
            if (m_GSM.GetCount("t_custom") == -1)
            {
                err = m_GSM.CreateTableCustom();
                if (err != 0) MessageBox.Show(m_GSM.ErrorMsg);
            }
            F_Custom dlg = new F_Custom();
            CCustom cCustom = m_GSM.GetCustom("col00", product);
            dlg.Set(m_GSM, cCustom);
            dlg.SetReference(product);
            dlg.ShowDialog();
            CCustom cCustom2 = dlg.GetCustom();
            if (cCustom2 != null)
            {
                if (cCustom == null) err = m_GSM.InsertCustom(cCustom2);
                else err = m_GSM.UpdateCustom(cCustom2);
            }
            m_GSM.Close();
            // err may hold the table-creation code or the insert/update code, whichever ran last.
            // The message is shown after the connection has been closed.
            if (err != 0) MessageBox.Show("Erreur à la modification des détails\r\n" + m_GSM.ErrorMsg);
        }
        /// <summary>
        /// Standard product edit. The EVRAVIA rights check, licence check and visibility check come
        /// first.
        /// </summary>
        private void ButtonModif()
        {
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                if (!Specifique_EVRAVIA.CheckUserRights(CConfig.LoginUser, "PROD_"))
                {
                    MessageBox.Show("Vous n'avez pas les droits");
                    return;
                }
            }
            if (!m_Licensed)
            {
                AskForLicense();
                return;
            }
            if (!buttonModif.Visible) return;
            // Multi-row selections: PELVANEX always ends here, whether or not the bulk quantity
            // edit is confirmed. For IXRITRO, declining falls through to the single-product editor
            // for the current selection.
            if (DGV1.SelectedRows.Count > 1)
            {
                if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.PELVANEX_101))
                {
                    bool go = TelneRo.Local.MyQuestion(new Form(), "Faire des modifications de quantités en nombre", false);
                    if (go) this.SpecialModifPelvanex();
                    return;
                }
                if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.IXRITRO_64))
                {
                    bool go = TelneRo.Local.MyQuestion(new Form(), "Requête", false);
                    if (go)
                    {
                        SpecialModifIxritro();
                        return;
                    }
                }
            }

            F_ProductModif2 dlg;
            dlg = new F_ProductModif2();
            dlg.SetRights(TelneRo.UC_Mother.m_Rights);
            dlg.SetCreate(false);
            int ID;
            ID = GetSelectedProductID(true);
            if (ID == -1) return;
            // For FENRORA, the selected reference is also shown and passed to the external
            // SODA.exe before the editor opens.
            if (CConfig.CUSTOM(CConfig.OEM.FENRORA_81))
            {
                string refN1 = GetSelectedProductReference(false);
                MessageBox.Show("SODA: " + refN1);
                TelneRo.Tools.Launcher("SODA.exe", "Item_Code " + refN1);
            }
            dlg.Set(m_GSM, ID);
            dlg.ShowDialog(this);
            // The edited row is reloaded from the database, so deletions and changes made in the
            // dialog show without a full refresh.
            UpdateRowFromDB();
        }
        /// <summary>
        /// Writes one typed value into Ref[2] of every selected product. The numeric change is
        /// logged. For example, an old value of "10" and an entry of "12" log a difference of 2.
        /// </summary>
        private void SpecialModifPelvanex()
        {
            TelneRo.FendatraMessageForm frm = new TelneRo.FendatraMessageForm();
            string v1=frm.GetString("Remplacer le nombre de produits par palette pour les lignes selectionnées","");
            List<string> list1 = GetSelectedProducts(true);
            m_GSM.Open();
            foreach(string cur in list1)
            {
                CProduct curProduct = m_GSM.GetProductByReference(cur);
                decimal newVal=TelneRo.Tools.ConvToDecimal2(v1);
                decimal diff= newVal-TelneRo.Tools.ConvToDecimal2(curProduct.Ref[2]);
                curProduct.Ref[2] = v1;
                m_GSM.UpdateProduct(curProduct);

                m_GSM.InsertLogbook3("Modif", curProduct, diff);
            }
            m_GSM.Close();
            RefreshAll();
        }
        /// <summary>
        /// Shows one message per selected reference, combining the chosen query name with that
        /// reference, then refreshes the grid.
        /// </summary>
        private void SpecialModifIxritro()
        {
            TelneRo.FendatraSelectForm frm = new TelneRo.FendatraSelectForm();
            frm.Set(new string[] { "Modifier","Requete1","Requete2","Requete3" });
            frm.ShowDialog();
            string v1 = frm.GetString();
            List<string> list1 = GetSelectedProducts(true);
            m_GSM.Open();
            foreach(string cur in list1)
            {
                MessageBox.Show(v1 + " " + cur);
            }
            m_GSM.Close();
            RefreshAll();
        }
        /// <summary>
        /// Builds one label for the selected product and asks for a lot and a copy count, which is
        /// returned through count. With reference label line3 "ABC" and lot "L1", SYLARO gives
        /// "ABCL1" and the other OEMs give "ABC_L1". ATN also copies the lot into line4.
        /// </summary>
        private CLabel4 GetLabelLot(out int count)
        {
            string reference = GetSelectedProductReference(true);
            CLabel4 label = LibLabelFactory.MakeLabelFromProduct2(m_GSM, reference, null);
            F_LotPrint dlg = new F_LotPrint();
            dlg.SetColors(this.BackColor, buttonAlarms.BackColor);
            dlg.SetData(GetSelectedProductID(false));
            dlg.SetData(reference);
            dlg.ShowDialog();
            string lot = dlg.GetLot();
            count = dlg.GetCount();
            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.SYLARO_29))
            {
                if (lot!=null) label.line3 += lot;
            }
            else
            {
                if (lot != null) label.line3 = label.line3 + '_' + lot;
                if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.ATN_41)) label.line4 = lot;
            }
            return label;
        }
        /// <summary>
        /// Prints labels for the selected rows. The checks run in order: the A4 product sheet (if
        /// accepted), then PELVANEX sheets, then the Etiquette 3/100 format, and finally the
        /// standard UC_BarCode2 label printer.
        /// </summary>
        private void ButtonLabel()
        {
            if (TelneRo.CConfig.ProdPrintLabelA4)
            {
                bool exit1 = TelneRo.Local.MyQuestion(this, "Voulez vous générer une étiquette A4 ?", "Do you want to generate an A4 format label ?", false);
                if (exit1)
                {
                    bool exit2 = TelneRo.Local.MyQuestion(this, "Imprimer directement ?", "Print directly ?", false);
                    foreach (DataGridViewRow selectectRow in DGV1.SelectedRows)
                    {
                        int ID = GetSelectedProductID(selectectRow);
                        ExpeRecepPrintClass e = new ExpeRecepPrintClass();
                        e.ProductSheet(ID, exit2);
                    }
                    return;
                }
            }
            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.PELVANEX_101))
            {
                foreach (DataGridViewRow selectectRow in DGV1.SelectedRows)
                {
                    int ID = GetSelectedProductID(selectectRow);
                    ExpeRecepPrintClass e = new ExpeRecepPrintClass();
                    e.ProductSheetPelvanex(ID);
                }               
                return;
            }
            if ((TelneRo.CConfig.Etiquette == 3) || (TelneRo.CConfig.Etiquette == 100))
            {
                ButtonLabel100();
                return;
            }
            UC_BarCode2 UC_b;
            UC_b = new UC_BarCode2();
            UC_b.SetPages(new List<string>() { "Produits" });
            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.IXRITRO_64)
            {
                string ixritro = UC_b.SelectConfigROFA();
                UC_b.InitParams(ixritro);
            }
            else UC_b.InitParams();

            UC_b.ClearList();
            string family1 = GetSelectedFamily();
            // When lots are managed and the selected family needs one, the single lot label is
            // added count times. For example, count 3 adds three copies. The other selected rows
            // are not used in this case.
            if ((TelneRo.CConfig.Lot != 0) && CProduct.NeedsLot(family1))
            {
                int count;
                CLabel4 label11 = this.GetLabelLot(out count);
                while (count-- > 0) UC_b.AddList(label11);
            }
            else
            foreach (DataGridViewRow source1 in DGV1.SelectedRows)
                {
                    string reference = GetSelectedProductReference(source1);
                    CLabel4 label = LibLabelFactory.MakeLabelFromProduct2(m_GSM, reference);
                    UC_b.AddList(label);

                    // With m_Code128 83 the label has already been added once, so the
                    // pre-decrement loop adds count-1 more. An entry of 3 gives three labels in
                    // total, and 0 or 1 gives only the first.
                    if (FenviRia.CConfBC.m_Code128 == 83)
                    {
                        FendatraMessageForm m = new FendatraMessageForm();
                        int count = m.GetInt("How many labels ?");
                        while (--count > 0) UC_b.AddList(label);
                    }

                    // A nonzero ETIQUETTE/DOUBLE value adds a second label built with that barcode
                    // setting. The global m_Code128 is swapped only around the build and then
                    // restored, so later rows still use the original setting.
                    int second = TelneRo.CConfig.GetIntValue("ETIQUETTE", "DOUBLE", 0);
                    if (second != 0)
                    {
                        int conf = FenviRia.CConfBC.m_Code128;
                        FenviRia.CConfBC.m_Code128 = second;
                        CLabel4 label2 = LibLabelFactory.MakeLabelFromProduct2(m_GSM, reference);
                        UC_b.AddList(label2);
                        FenviRia.CConfBC.m_Code128 = conf;
                    }
                }
            UC_b.PrintLabels();
        }
        /// <summary>
        /// Label printing for the Etiquette 3/100 formats. Labels are read from t_produits by the
        /// ID in column 0 of each selected row.
        /// </summary>
        private void ButtonLabel100()
        {
            UC_BarCode100 UC_b;
            UC_b = new UC_BarCode100();
            string tableName = "t_produits";
            UC_b.SetLabel100TableName(tableName);

            UC_b.InitParams();
            UC_b.ClearList();
            foreach(DataGridViewRow selectecRow in DGV1.SelectedRows)
            {
                int ID = TelneRo.Tools.ConvToInt(selectecRow.Cells[0].Value);
                CLabel4 label = UC_b.getLabelFromId(ID, tableName);
                // A missing label ends the whole method, so nothing is printed, not even the
                // labels already collected.
                if (label == null) return;
                UC_b.AddList(label);

                // When ETIQUETTE/DOUBLE is nonzero, each row gets a second label read from the
                // same ID.
                int second = TelneRo.CConfig.GetIntValue("ETIQUETTE", "DOUBLE", 0);
                if (second != 0)
                {
                    CLabel4 label2 = UC_b.getLabelFromId(ID, tableName);
                    UC_b.AddList(label2);
                }
            }

            UC_b.PrintLabels();
        }
        /// <summary>
        /// Sets a new emplacement for every product that shares the family in column 1 of the
        /// selected row. A null answer cancels. For the Lorvivel_12 placement an empty answer also
        /// cancels. Single quotes are doubled before they go into the SQL.
        /// </summary>
        private void ButtonDetail()
        {
            TelneRo.FendatraMessageForm frm = new TelneRo.FendatraMessageForm();
            string v1 = frm.GetString2("Nouvel emplacement","");
            if (v1 == null) return;
            if (TelneRo.CConfig.Placement == TelneRo.CConfig.Placements.Lorvivel_12)
            {
                if (v1 == "") return;
            }

            object v = DGV.DGV_GetSelectedObject(DGV1, 1);
            if (v==null) MessageBox.Show("Selectionnez une caisse");
            else
            {
                string fam = (string)v;
                m_GSM.Open();
                int err = m_GSM.NonQuery("UPDATE  t_produits SET emplacement = '" + v1.Replace("'", "''") + "' WHERE  Famille = '" + (fam ?? "").Replace("'", "''") + "'");
                m_GSM.Close();
                m_GSM.Error(err);
            }
        }
        /// <summary>
        /// Sends the selected product's supplier to the host's m_F1 callback with "TabPageOrders".
        /// Nothing happens when there is no supplier or no callback.
        /// </summary>
        private void ButtonOrdered()
        {
            string supplier = GetSelectedProductSupplier(true);
            if (supplier == null) return;
            if (m_F1 != null) m_F1("TabPageOrders", supplier);
        }

        /// <summary>
        /// Creates a product after the rights, visibility and licence checks. BRINERO must confirm
        /// EAN-based creation first.
        /// </summary>
        private void ButtonNew()
        {
            if (CConfig.CUSTOM(CConfig.OEM.EVRAVIA_109))
            {
                if (!Specifique_EVRAVIA.CheckUserRights(CConfig.LoginUser, "PROD_"))
                {
                    MessageBox.Show("Vous n'avez pas les droits");
                    return;
                }
            }
            if (!buttonNew.Visible) return;

            if (!m_Licensed)
            {
                AskForLicense();
                return;
            }

            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.BRINERO_129))
            {
                bool exit1 = TelneRo.Local.MyQuestion(this, "Voulez vous créer un produit avec gestion directe par code EAN ?", true);
                if (!exit1) return;
            }
            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.HR)
            {
                // For HR, the custom creation dialog is used, and the grid is reloaded only when
                // it returns OK.
                F_CustomCreateProduct dlg2 = new F_CustomCreateProduct();
                dlg2.Set(m_GSM);
                DialogResult res = dlg2.ShowDialog();
                if (res == DialogResult.OK) RefreshAll();
            }
            else
            {
                F_ProductModif2 dlg;
                dlg = new F_ProductModif2();
                dlg.SetCreate(true);
                // The editor in create mode is seeded with the selected product's ID, which is -1
                // when nothing is selected. Talvivik uses LastRefresh instead of a full refresh.
                int ID = GetSelectedProductID(false);
                dlg.Set(m_GSM, ID);
                dlg.SetRights(TelneRo.UC_Mother.m_Rights);
                dlg.ShowDialog();
                if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.Talvivik) LastRefresh();
                else
                    RefreshAll();
            }
        }
        private void buttonNew_Click(object sender, EventArgs e)
        {
            ButtonNew();
        }
        public override void MyClose(Control Mother = null)
        {
            base.MyClose(Mother);
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            MyClose();
        }
        #region Alarms
        /// <summary>
        /// Rebuilds DGV1 as an unbound grid with one row per distinct famille. Each query groups on
        /// families that start with that name, and only the first two returned values (family and
        /// summed quantity) are shown. If "A" and "AB" both exist, the prefix "A%" returns two
        /// groups and only the first pair is kept. The Mini column is left empty.
        /// </summary>
        private void AlarmsAllBatches()
        {
            this.DGV1.DataSource = null;
            this.DGV1.Rows.Clear();
            this.DGV1.Columns.Clear();
            DGV1.Columns.Add("Famille", "Famille");
            DGV1.Columns.Add("Quantite", "Quantite");
            DGV1.Columns.Add("Mini", "Mini");
            List<object> list = new List<object>();
            int err = 0;
            m_GSM.Open();
            List<object> prog = m_GSM.ExecuteReader("SELECT DISTINCT famille from t_produits");
            foreach (object sTmp in prog)
            {
                string query = "select famille, SUM(quantite) from t_produits WHERE famille like '" + ((string)sTmp ?? "").Replace("'", "''") + "%' group by famille";
                List<object> result = m_GSM.ExecuteReader(query);
                list.Add(result[0]);
                list.Add(result[1]);
                DGV1.Rows.Add(new object[] { result[0], result[1] });
            }
            m_GSM.Close();
        }
        /// <summary>
        /// Same grouping as AlarmsAllBatches, but on ref2. A second pass then fills Mini with
        /// MAX(mini) for each ref2 and marks "ALARM" when that minimum exceeds the summed quantity.
        /// The second pass needs the rows from the first pass, so the order matters.
        /// </summary>
        private void AlarmsAllIXRITRO()
        {
            this.DGV1.DataSource = null;
            this.DGV1.Rows.Clear();
            this.DGV1.Columns.Clear();
            DGV1.Columns.Add("Produit", "Produit");
            DGV1.Columns.Add("Quantite", "Quantite");
            DGV1.Columns.Add("Mini", "Mini");
            DGV1.Columns.Add("Rupture", "Rupture");
            List<object> list = new List<object>();
            m_GSM.Open();
            List<object> prog = m_GSM.ExecuteReader("SELECT DISTINCT ref2 from t_produits");
            foreach (object sTmp in prog)
            {
                string query = "select ref2, SUM(quantite) from t_produits WHERE ref2 like '" + ((string)sTmp ?? "").Replace("'", "''") + "%' group by ref2";
                List<object> result = m_GSM.ExecuteReader(query);
                list.Add(result[0]);
                list.Add(result[1]);
                DGV1.Rows.Add(new object[] { result[0], result[1], "" });
            }
            foreach (DataGridViewRow line in this.DGV1.Rows)
            {
                string lab = line.Cells[0].Value.ToString();
                string q0 = "SELECT MAX(mini) FROM t_produits WHERE REF2 = '" + lab.Replace("'", "''") + "'";
                List<object> prog2 = m_GSM.ExecuteReader(q0);
                if (prog2 != null && (prog2.Count > 0))
                {
                    double d = TelneRo.Tools.ConvToDouble(prog2[0]);
                    line.Cells[2].Value = d;
                    if (d > (double)line.Cells[1].Value) line.Cells[3].Value = "ALARM";
                }
            }
            m_GSM.Close();
        }
        /// <summary>
        /// Shows alarms. Some configurations handle the whole job themselves and return early (ATL
        /// export, Alarms 4, MINOTERIE, IXRITRO, BOCAGE, alarms by place). The others build a SQL
        /// condition that is changed step by step and then sent to RefreshFromDB.
        /// </summary>
        private void buttonAlarms_Click_1(object sender, EventArgs e)
        {
            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.ATL_INVEST_121))
            {
                ExpeRecepPrintClass atl = new ExpeRecepPrintClass();
                atl.ExcelSolmeVo(this.DGV1);
                return;
            }
            AlarmsSpecific AC = new AlarmsSpecific();
            // Alarms 3 sends the Valritix test mail and then carries on into the normal alarm
            // query, because this branch does not return.
            if(TelneRo.CConfig.Alarms==3)
            {
                AlarmsValritix AV = new AlarmsValritix();
                AV.Init();
                AV.CreateAlarmsValritix(false);
                MessageBox.Show("Mail de test envoyé.");
            }
            if (TelneRo.CConfig.Alarms==4)
            {
                AC.AlarmesBelvofen(m_GSM);
                return;
            }
            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.MINOTERIE_91))
            {
                AC.AlarmsMinoterie(m_GSM,DGV1);
                return;
            }
            string query = null;
            switch (TelneRo.CConfig.Custom)
            {
                case TelneRo.CConfig.OEM.IXRITRO_64:
                    AlarmsAllIXRITRO();
                    return;
                case TelneRo.CConfig.OEM.HELIOS_30:
                    query = "SELECT * FROM t_produits WHERE ((Quantite < Mini) OR (sst1 < Mini))";
                    break;
                case TelneRo.CConfig.OEM.CYLEDEX_97:
                    query = "SELECT * FROM t_produits WHERE (Quantite < Mini)";
                    break;
                case TelneRo.CConfig.OEM.PRIVONEX_117:
                    // query is still null at this point, and concatenating a string onto null in
                    // C# gives just that string.
                    query += "SELECT * FROM t_produits WHERE (sst1 < Mini)";
                    break;
                case TelneRo.CConfig.OEM.BRINERO_129:
                    query = "SELECT * FROM t_produits";
                    break;
                default:
                    query = "SELECT * FROM t_produits WHERE (Quantite < Mini)";
                    break;
            }

            if (TelneRo.CConfig.Synthese == TelneRo.CConfig.SynthesysLogbook.BOCAGE_22)
            {
                AC.AlarmsBocage(m_GSM);
                return;
            }
            // Each DLC limit date adds an OR clause for products in stock whose Propriete date is
            // earlier than the limit. The clauses are appended after the OEM condition, before any
            // ORDER BY.
            if (TelneRo.CConfig.ProprieteDate && !TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.EVRAVIA_109))
            {
                query += " OR ((Quantite > 0) AND (Propriete < " + ZentaLin.LibSQL.DateToSQL(m_DlcLimitDate1,'X') + "))";
                query += " OR ((Quantite > 0) AND (Propriete < " + ZentaLin.LibSQL.DateToSQL(m_DlcLimitDate2, 'X') + "))";
                query += " OR ((Quantite > 0) AND (Propriete < " + ZentaLin.LibSQL.DateToSQL(m_DlcLimitDate3, 'X') + "))";
            }
            if (TelneRo.CConfig.Commande == TelneRo.CConfig.CO.MIRALIN_REF2) query += " ORDER BY fournisseur ";
            // MaxiAlarms 1 replaces the whole query, dropping the date clauses and the supplier
            // ordering added above.
            if (TelneRo.CConfig.MaxiAlarms == 1) query = "SELECT * FROM t_produits WHERE (Quantite < Maxi)";

            if (TelneRo.CConfig.AlarmsByPlace)
            {
                AlarmsByPlace();
                return;
            }

            if (TelneRo.CConfig.AlarmsWithOrders && (TelneRo.CConfig.Commande!=0))
            {
                // The query built so far is replaced by the orders-aware query, and RefreshCount
                // is reset to 0.
                query = AC.AlarmsWithOrders(m_GSM);
                this.RefreshCount = 0;
            }

            if (TelneRo.CConfig.AlarmsBySubstock && (TelneRo.CConfig.SousStock > 0))
            {
                bool exit1 = TelneRo.Local.MyQuestion(this, "Alarmes depuis un Sous-Stock ?", "Alarms from a Substock ?",false);
                if (exit1) query = AC.AlarmsBySubstock();
            }

            // BRINERO's base query has no WHERE, so appended date clauses would begin with OR.
            // "SELECT * FROM t_produits OR ((Quantite > 0)..." becomes "SELECT * FROM t_produits
            // WHERE ((Quantite > 0)...".
            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.BRINERO_129)) query = query.Replace("t_produits OR", "t_produits WHERE");

            RefreshFromDB(query);
        }
        /// <summary>
        /// Asks for a location from t_places and lists the products whose quantity at that location
        /// is below Mini. The join on reference replaces the product quantity with
        /// t_places.quantite.
        /// </summary>
        private void AlarmsByPlace()
        {
            TelneRo.FendatraSelectCombo dlg = new TelneRo.FendatraSelectCombo();
            string query = "SELECT DISTINCT emplacement FROM t_places";
            m_GSM.Open();
            List<string> list1 = m_GSM.GetMyList(query);
            m_GSM.Close();
            dlg.Set(list1,"Veuillez sélectionner l'emplacement de vérification", "Sélection");
            dlg.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            dlg.ShowDialog(this);
            string localisation1 = dlg.GetString();
            query = "SELECT t_produits.ID, Famille, t_produits.Reference";
            if (TelneRo.CConfig.Option > 0)
            {
                // Adds one extra reference column per Option. For example, Option 2 adds
                // ",ref2,ref3".
                for (int i = 0; i < TelneRo.CConfig.Option; i++) query = query + ",ref" + (i + 2).ToString();
            }
            query += ", Designation, Fournisseur, t_places.quantite, Mini";
            if (TelneRo.CConfig.Maxi > 0)
                query += ", Maxi";
            query += ", t_places.emplacement";
            query += " FROM t_produits, t_places";
            query += " WHERE t_produits.reference = t_places.reference";
            query += " AND t_places.emplacement = '" + (localisation1 ?? "").Replace("'", "''") + "'";
            query += " AND t_places.quantite < Mini";
            // m_SpecialCmdMelbetro is true only while this query is refreshed and is cleared
            // straight afterwards.
            m_SpecialCmdMelbetro = true;
            RefreshFromDB(query);
            m_SpecialCmdMelbetro = false;
        }
        #endregion

        /// <summary>
        /// Checks that every value of Field in t_produits passes IsNum64. ExecuteReader returns a
        /// flat list of alternating reference and Field values, so even positions are stored as the
        /// reference and odd positions are tested.
        /// </summary>
        private bool FilterNumeric(string Field)
        {
            int ret = 0;
            bool allNum = true;
            m_GSM.Open();
            List<object> list = m_GSM.ExecuteReader("SELECT reference, "+Field+" from t_produits");
            int n = 0;
            object m1=null;
            foreach (object r in list)
            {
                string str = r.ToString();
                if (n++ % 2 != 0)
                {
                    if (!TelneRo.Tools.IsNum64(str))
                    {
                        MessageBox.Show(Field+ " non numérique : " + m1 + " : " + str);
                        allNum = false;
                    }
                }
                else m1 = str;
                // After the first failure, each further item raises ret, and the loop stops on the
                // sixth item after the failing one. That allows up to three more values to be
                // checked, so at most four messages are shown.
                if (!allNum && ret++>5)
                {
                    break;
                }
            }
            m_GSM.Close();
            return allNum;
        }
        /// <summary>
        /// RefreshCount is set to 1 before any branch.
        /// </summary>
        private void buttonRefreshProducts_Click(object sender, EventArgs e)
        {
            RefreshCount = 1;
            if (TelneRo.CConfig.WooCommerce != null)
            {
                // With WooCommerce configured, Ctrl-click lists the products whose ref3 differs
                // from their quantity. The query runs only when both reference and ref3 are
                // numeric, because it applies INT to ref3. The click always ends here, without a
                // full refresh.
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if(FilterNumeric("reference"))
                    {
                        if(FilterNumeric("ref3")) RefreshFromDB("select * from t_produits WHERE INT(ref3) <> INT(quantite) ");
                    }
                    return;
                }
            }
            // For these OEMs every search combo is reset to no selection and the sub-family list
            // is emptied before reloading.
            if ((TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.IXVOTIA_47) || (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.TELRETIA_57))
            {
                this.uC_SearchFamille.comboBox1.SelectedIndex = -1;
                this.uC_SearchSousFamille.comboBox1.SelectedIndex = -1;
                this.uC_SearchReference.comboBox1.SelectedIndex = -1;
                this.uC_SearchDesignation.comboBox1.SelectedIndex = -1;
                this.uC_SearchFournisseur.comboBox1.SelectedIndex = -1;

                this.uC_SearchSousFamille.comboBox1.Items.Clear();
            }
            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.HELIOS_61)
            {
                // Recomputes ref5 for every product as whole units of ref4 held in stock. For
                // example, a Quantite of 25 and a ref4 of 10 store "2".
                string query = "update t_produits set ref5 = STR(INT(INT(Quantite) / INT(ref4)))";
                m_GSM.Open();
                m_GSM.NonQuery(query);
                m_GSM.Close();
            }
            if (TelneRo.CConfig.ImportCart==TelneRo.CConfig.ImportCartFormat.GALTERIA_9)
            {
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    SpecialUpdateQuantityGalteRia();
                }
            }
            RefreshAll();
        }
        /// <summary>
        /// Barcode entry mode depends on the OEM. SYLARO never enables input and only follows the
        /// output button's visibility. EVRAVIA and ATL_INVEST run their own imports instead. The
        /// default case follows the visibility of both the input and output buttons.
        /// </summary>
        private void buttonBarCode_Click(object sender, EventArgs e)
        {
            switch(TelneRo.CConfig.Custom)
            {
                case TelneRo.CConfig.OEM.SYLARO_29:
                    BarCode(false, buttonOutput.Visible, false);
                    break;
                case TelneRo.CConfig.OEM.EVRAVIA_109:
                    Specifique_EVRAVIA.ImportEverWinEvravia(m_GSM);
                    break;
                case TelneRo.CConfig.OEM.ATL_INVEST_121:
                    UpdatePuaSolmeVo();
                    break;
                default:
                    BarCode(buttonInput.Visible, buttonOutput.Visible, false);
                    break;
            }
        }
    }
}
