/*
 * Handles the records shown by the SODA control's grids: editing on double-click, creating items,
 * searching, exporting and reloading. Search turns the search combo texts into a SQL WHERE clause
 * through GetCharFromCombo and passes it to RefreshFromDB. RefreshFromDB points the query at
 * m_Table, stores it in m_LastRequest, adds the client filter, sort order and row limit, then has
 * RefreshTable load it into the grid of the active mode. A double-click edit reruns m_LastRequest,
 * so the grid shows the same search with the edited values. Many branches depend on the CConfig
 * custom setting, and m_ModeData, m_ModeLogbook and m_ModeCustom choose the table and grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace SODA
{
    public partial class UC_SODA : TelneRo.UC_Mother
    {

        /// <summary>
        /// Checks run in a fixed order and the first one that matches returns. Only when none
        /// matches is the cell opened through ItemModif, after which the last query is rerun unless
        /// NoRefresh is set.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Bit 13 of m_RightsSODA gates every double-click action; without it the event is
            // ignored.
            if (!TelneRo.Tools.TestBit(m_RightsSODA, 13)) return;

            int NumRow = e.RowIndex;
            int NumCol = e.ColumnIndex;
            // An index of -1 means a header cell was clicked, which has no record behind it.
            if (NumCol == -1) return;
            if (NumRow == -1) return;

            // For OBMEVIO_114, column 1 opens the product view with that cell's text instead of
            // the editor.
            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.OBMEVIO_114))
            {
                if (NumCol == 1)
                {
                    GSMProduct(DGV1.Rows[NumRow].Cells[1].Value.ToString());
                    return;
                }
            }

            // With CRM set to 1, a cell in the column named "Societe" opens the company view for
            // its value.
            if (TelneRo.CConfig.CRM==1) 
            {
                //TALTALIX
                string Col=DGV1.Columns[NumCol].Name;
                if (Col == "Societe")
                {
                    TaltalixCompany(DGV1.Rows[NumRow].Cells[NumCol].Value.ToString());
                    return;
                }                
            }

            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.CALLAVEL))
            {
                // For CALLAVEL, cells under the "Commande" header cannot be edited by
                // double-click.
                if (DGV1.Columns[NumCol].HeaderText == "Commande")
                    return;
            }


            // Task columns hold a file or link that is opened with Launcher. For IXNOLOR the
            // "ITEMIMAGEURL1=" prefix is stripped first, so "ITEMIMAGEURL1=pic.jpg" launches
            // "pic.jpg".
            if (NumCol == Format.ColTask1 || NumCol == Format.ColTask2)
            {
                string file = DGV1.Rows[NumRow].Cells[NumCol].Value.ToString();

                if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.IXNOLOR)) file = file.Replace("ITEMIMAGEURL1=", "");
                
                TelneRo.Tools.Launcher(file, true);
                return;
            }

            // For SOLNOFEN_74, a column 9 value of exactly "OUI" jumps to the anomaly for that
            // row. Any other value falls through to normal editing.
            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.SOLNOFEN_74))
            {
                if (NumCol == 9)
                {
                    string stock = DGV1.Rows[NumRow].Cells[9].Value.ToString();
                    if (stock == "OUI")
                    {
                        GotoAnomalie(NumRow);
                        return;
                    }
                }
            }

            // The scroll position is saved before the edit so the reload can put the view back
            // where it was.
            int FDSRI = DGV1.FirstDisplayedScrollingRowIndex;
            DGV1.Rows[NumRow].Selected = true;
            m_SelectedField = NumCol;
            
            List<CSoDaField> ListField = ItemModif(NumRow, m_SelectedField);

            if (!NoRefresh)
            {
                // The last query is rerun so the edited values show. Afterwards the same row index
                // is reselected, which assumes the row order did not change; when the reload
                // returns fewer rows, nothing is reselected.
                RefreshFromDB(m_LastRequest);    // refresh

                int Line = NumRow;

                if (Line < DGV1.Rows.Count)
                {
                    DGV1.Rows[Line].Selected = true;
                    DGV1.FirstDisplayedScrollingRowIndex = FDSRI;
                }
            }

            // The flag is cleared after every double-click, so setting it skips the reload for one
            // edit only.
            NoRefresh = false;
        }

        /// <summary>
        /// Writes the grid to data.csv with semicolons, plus an index.html that links to it, both
        /// in the HTML directory. It then opens the FTP form with the configured server, URL and
        /// credentials so the directory can be sent.
        /// </summary>
        void ExportWEB()
        {
            string html = TelneRo.FendatraFile.CreateDirectoryHTML("HTML");

            var x=TelneRo.DGV.DGV_CopyToCSV2(html+"\\data.csv", DGV1, true, ";");
            TelneRo.FendatraFile.StringToFile("<a href=\"data.csv\">DATA</a>", html+"\\index.html");
            
            var f = new GSM.FormFTP();
            string ftp = TelneRo.CConfig.HTML_FTP;
            string url = TelneRo.CConfig.HTML_URL;

            f.Set(html, ftp, url, TelneRo.CConfig.HTML_USER, TelneRo.CConfig.HTML_PASS, "web3");
            f.ShowDialog();
        }

        /// <summary>
        /// Alert export for VELRIZA, handed to AlarmsSpecific with the control's m_GSM.
        /// </summary>
        void ExportVelriZa()
        {
           var al=new IxroZa.AlarmsSpecific();
           al.AlarmsVelriZa(m_GSM,true);
        }

        /// <summary>
        /// The chosen format sets the file filter and separator. mySQL and web_reference are
        /// handled by their own routines. Every other format picks a grid, asks for a file, writes
        /// it, and reports success only when err is 0.
        /// </summary>
        void Export()
        {
            // Semicolon is the default separator. The xls and xlsx paths always write their
            // temporary CSV with ";", whatever Sep holds.
            string Sep = ";";
            int err=0;

            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.VELRIZA))
            {
                // For VELRIZA, answering yes exports only the alerts and skips the standard
                // export; no carries on to it.
                bool ok=TelneRo.Local.MyQuestion(this, "Exporter les alertes uniquement ?\r\nSi non, l'export standard se lancera." ,false);
                if (ok)
                {
                    ExportVelriZa();
                    return;
                }
            }
            
            var FormExport = new F_SodaExport();
            FormExport.SetColor(BackColor,button_Export.BackColor);
            FormExport.ShowDialog();
            // none means the format dialog was closed without a choice, so nothing is exported.
            if (FormExport.m_Choice == F_SodaExport.Format.none) return;

            // ******* Choix du format
            saveFileDialog1.FileName = m_ExportFile;
            if (FormExport.m_Choice == F_SodaExport.Format.csvSemi)  //  default = csv ;
            {
                saveFileDialog1.Filter = "*.csv|*.csv";
                Sep = ";";
            }
            if (FormExport.m_Choice == F_SodaExport.Format.csvCol)
            {
                saveFileDialog1.Filter = "*.csv|*.csv";
                Sep = ",";
            }
            if (FormExport.m_Choice == F_SodaExport.Format.csvTab)
            {
                saveFileDialog1.Filter = "*.csv|*.csv";
                Sep = "\t";
            }
            if (FormExport.m_Choice == F_SodaExport.Format.xls)
            {
                saveFileDialog1.Filter = "*.xls|*.xls";
            }
            if (FormExport.m_Choice == F_SodaExport.Format.xlsx)
            {
                saveFileDialog1.Filter = "*.xlsx|*.xlsx";
            }
            // These two formats bypass the save dialog, so m_ExportFile is not changed and no
            // success message is shown for them.
            if (FormExport.m_Choice == F_SodaExport.Format.mySQL)
            {
                F_SodaExport.ExportToMySQL();
            }
            else if (FormExport.m_Choice == F_SodaExport.Format.web_reference) 
            {
                ExportWEB();
            }
            else
            {
                DataGridView dgv=null;
                // A t_logbook table exports DGV2. Every other table, t_custom included, exports
                // DGV1.
                switch (m_Table)
                {
                    case "t_data": dgv = DGV1; break;
                    case "t_logbook": dgv = DGV2; break;
                    default:
                        dgv = DGV1;  break;
                }

                DialogResult ok = saveFileDialog1.ShowDialog();

                // ******* Choix du fichier
                if (ok != DialogResult.OK) return;
                
                // The chosen path is kept so the next export proposes it as the file name.
                m_ExportFile = saveFileDialog1.FileName;

                switch (FormExport.m_Choice)
                {
                    // The grid goes to a temporary CSV that ConvertFromCsvToXls turns into the
                    // target file. The err checked below is the value returned by the conversion.
                    case F_SodaExport.Format.xlsx:
                        {
                            string usefulName = TelneRo.FendatraFile.GetTempName("exportxls") + ".csv";
                            err = TelneRo.DGV.DGV_CopyToCSV2(usefulName, dgv, true, ";");

                            err = TelneRo.CExcelDoc.ConvertFromCsvToXls(usefulName, m_ExportFile, ";");
                        }
                        break;
                    case F_SodaExport.Format.xls:
                        {
                            string usefulName = TelneRo.FendatraFile.GetTempName("exportxls") + ".csv";
                            err = TelneRo.DGV.DGV_CopyToCSV2(usefulName, dgv, true, ";");

                            err = TelneRo.CExcelDoc.ConvertFromCsvToXls(usefulName, m_ExportFile, ";");
                        }
                        break;
                    case F_SodaExport.Format.csvCol:
                    case F_SodaExport.Format.csvSemi:
                    case F_SodaExport.Format.csvTab:
                        // [COLUMN] TEXT_ONLY names a column whose values get a leading apostrophe,
                        // so "00123" becomes "'00123". 0 is both the default and "no column", so
                        // column 0 can never be chosen. The prefix is written into the grid cells
                        // themselves, not only into the file.
                        int col = TelneRo.CConfig.GetIntValue("COLUMN", "TEXT_ONLY", 0);
                        if (col != 0) // 0 not found
                        {
                            foreach (DataGridViewRow r in dgv.Rows)
                            {
                                string str = (string)r.Cells[col].Value;
                                r.Cells[col].Value = "'" + str;
                            }
                        }

                        err = TelneRo.DGV.DGV_CopyToCSV2(m_ExportFile, dgv, true, Sep);

                        // For BELVINEX the file passes through TEMP.csv and back, with
                        // CSV_RemoveColumn called with index 0 on each pass.
                        if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.BELVINEX)
                        {
                            TelneRo.FendatraFile.CSV_RemoveColumn(m_ExportFile, "TEMP.csv", 0);
                            TelneRo.FendatraFile.CSV_RemoveColumn("TEMP.csv", m_ExportFile, 0);
                        }
                        break;

                }
                // The bilingual success message, and opening the file when the export form asked
                // for it, both depend on err being 0.
                if (err == 0)
                {
                    TelneRo.Local.MsgBox("Le fichier "+m_ExportFile+" a été créé avec succès", "File "+m_ExportFile+ " has been created");

                    if (FormExport.m_OpenFile)
                    {
                        TelneRo.Tools.Launcher(m_ExportFile, true);
                    }
                }            
            }
        }

        /// <summary>
        /// Offers Standard, Amazon or Wallmart export. The check requires the 44 columns the Amazon
        /// export reads (up to column 43), so a narrowed column selection is refused.
        /// </summary>
        void ExportIxnolor()
        {
             if (DGV1.Columns.Count < 44)
            {
                MessageBox.Show("Requires a selection with all columns");
                return;                
            }

            TelneRo.FendatraSelectForm Choice = new TelneRo.FendatraSelectForm();
            Choice.SetRadio();
            Choice.Set(new string[] { "Standard", "Amazon", "Wallmart" });
            Choice.SetColors(BackColor,button_Export.BackColor);
            Choice.ShowDialog();
            // A returned string that matches none of the three labels exports nothing.
            switch (Choice.GetString())
            {
                case "Standard" : Export();break;
                case "Amazon" : Soda.CIxnolor.ExportAmazon(DGV1);break;
                case "Wallmart" : Soda.CIxnolor.ExportWallmart(DGV1); break;
            }

        }

        /// <summary>
        /// Runs the creation form of the custom table for SOLNOFEN_74 and for BRINOREL. Each branch
        /// needs a selected row in DGV3 and returns 1 when there is none; otherwise the method
        /// returns 0.
        /// </summary>
        int CreateCustom()
        {
            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.SOLNOFEN_74))
            {
                if (DGV3.SelectedRows.Count == 0)
                {
                    MessageBox.Show("Choisissez une ligne");
                    return 1;
                }

                var FormSolnofen = new F_SolnofenAnomalie();

                // Create 
                // The IMEI, Gamme and Produit columns (3, 1 and 2) of the selected anomaly.
                string Type =       DGV3.SelectedRows[0].Cells[3].Value.ToString();
                string CodeBarre =  DGV3.SelectedRows[0].Cells[1].Value.ToString();
                string Client =     DGV3.SelectedRows[0].Cells[2].Value.ToString();

                // The anomaly form gets the database object, 0, and the three values read from the
                // selected row.
                FormSolnofen.Set(m_SODA, 0, Type, CodeBarre, Client,"","");
                FormSolnofen.SetColors(this.BackColor, button_Refresh.BackColor);
                FormSolnofen.ShowDialog();

            }

            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.BRINOREL))
            {
                if (DGV3.SelectedRows.Count == 0)
                {
                    MessageBox.Show("Choisissez une ligne");
                    return 1;
                }

                var FormImmo = new F_Immobilisations();

                // Create 
                string Type =       DGV3.SelectedRows[0].Cells[1].Value.ToString();
                string CodeBarre =  DGV3.SelectedRows[0].Cells[1].Value.ToString();
                string Client =     DGV3.SelectedRows[0].Cells[1].Value.ToString();

                FormImmo.Set(m_SODA, 0);
                FormImmo.SetColors(this.BackColor, button_Refresh.BackColor);
                FormImmo.ShowDialog();

            }
          return 0;
        }
 
        /// <summary>
        /// Opens F_Modif in create mode with the user's rights, the logbook mode and checkEtat. It
        /// returns 1 when the dialog is cancelled and 0 otherwise. The new record's barcode is
        /// remembered for the next creation.
        /// </summary>
        int CreateData()
        {
            int err = 0;
            // Create 


            var FormModif = new F_Modif();
            FormModif.SetRights(m_RightsSODA);
            FormModif.SetLogBookMode(m_ModeLogbook);
            
            FormModif.m_Create = true;
            FormModif.Set(checkEtat);
            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.SOLNOFEN_74) FormModif.SetSolnofen(true);

            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.VELVETRO))
            {
                var result=CreateDorbeLix();
                FormModif.SetCustomString(result);
                FormModif.SetCustomString2(result);
            }
            
            FormModif.m_CheckNew = true;

            // m_SearchedString presets the barcode and is replaced afterwards by the barcode the
            // user entered.
            FormModif.m_StringCodeBarre = m_SearchedString;

            // ************** if One line is selected
            if (DGV1.SelectedRows.Count == 1)
            {
                // With exactly one selected row, every column up to Format.NbCol gets its title
                // and current value, so the new record starts as a copy of that row. The field
                // type comes from [COLUMN] keyed by the column index, with TEXT as the default.
                for (var NoCol = 0; NoCol < Format.NbCol; NoCol++)
                {
                    string TypeFormat = TelneRo.CConfig.GetValue("COLUMN", NoCol.ToString(), "TEXT");
                    string Title = DGV1.Columns[NoCol].HeaderCell.Value.ToString();
                    string Value = DGV1.SelectedRows[0].Cells[NoCol].Value.ToString();
                    FormModif.Set(NoCol, Title, Value, TypeFormat);
                }
            }

            else
            {
                // Without a single selected row the fields get titles but null values. The loop
                // stops at the grid's column count, and column 0 is not passed to the form.
                for (int NoCol = 0; (NoCol < Format.NbCol); NoCol++)
                {
                    if (NoCol >= DGV1.ColumnCount) 
                    {
                        break;
                    }

                    string TypeFormat = TelneRo.CConfig.GetValue("COLUMN", NoCol.ToString(), "TEXT");

                    string Title = DGV1.Columns[NoCol].HeaderCell.Value.ToString();

                    if (NoCol != 0)
                        FormModif.Set(NoCol, Title, null, TypeFormat);
                }
            }

            // Dossier dans codebarre
            int BarCodeCol = Format.ColBarCode - 1;

            // Pour SAV : Numero incrémental commençant a 00001
            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.BELVINEX)
            {
                // The stored counter is prefilled with "SAV" appended, so "00042" becomes
                // "00042SAV", when IsValidString2 accepts it. The counter is incremented only
                // after a non-cancelled dialog, so a cancelled creation does not use up a number.
                string numero=TelneRo.Persistant.Get("Dossier.txt");
                if (TelneRo.Tools.IsValidString2( numero)) FormModif.SetTextBox(BarCodeCol, numero + "SAV");
            }

            DialogResult ok = FormModif.ShowDialog();
            // The grids reload before the result is checked, so they reload after a cancel too.
            RefreshAll(null);


            if (ok == DialogResult.Cancel) return 1;

            // Pour SAV : Numero incrémental commençant a 00001
            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.BELVINEX)
            {
                TelneRo.Persistant.Increment("Dossier.txt");
            }

            // The barcode entered for the new record becomes the preset for the next creation.
            m_SearchedString = FormModif.GetValue(BarCodeCol);

            return err;
        }
        
        /// <summary>
        /// Dispatches item creation: to the custom table, to the OBMEVIO form, or to the generic
        /// editor. Ref is not used.
        /// </summary>
        int ItemCreate(string Ref)  
        {
            if (m_ModeCustom)
            {
                return CreateCustom();
            }
            else
                if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.OBMEVIO_114))
                {
                    var Obmevio = new Soda.F_Obmevio();
                    // With one selected row, its column 0 value, which must be a boxed int for the
                    // cast, goes to the form with true. Otherwise the form gets 0 and false.
                    if (DGV1.SelectedRows.Count == 1) Obmevio.Set((int)DGV1.SelectedRows[0].Cells[0].Value, true);
                    else Obmevio.Set(0, false);

                    Obmevio.ShowDialog();
                    return 0;
                }
                else return CreateData();
        }



        /// <summary>
        /// Builds an OR chain of LIKE '%text%' tests over the first NbCol column names, with
        /// LogType added first in logbook mode. Single quotes are doubled so the text stays inside
        /// the literal. With NbCol 2 and text O'Neil the result is "(A like '%O''Neil%') OR (B like
        /// '%O''Neil%')". An empty combo gives '%%', which matches any non-null value.
        /// </summary>
        private string GetCharFromCombo(ComboBox CB)
        {
            int NbCol = SODA.Format.NbCol;
            string text = CB.Text.Replace("'", "''");
            string req = "";
            if (m_ModeLogbook)
            {
                req += @"(LogType like '%" + text + "%') OR ";
            }

            for (int col = 0; col < NbCol; col++)
            {
                req += "(" + SODA.Format.NameCol(col, "t_data") + @" like '%" + text + "%')";
                if (col < NbCol - 1) req += " OR ";
            }
            return req;
        }

        /// <summary>
        /// Only BRINOREL has a custom search. It applies the same LIKE pattern to a fixed list of
        /// t_custom columns, and RefreshFromDB then renames t_custom to m_Table.
        /// </summary>
        private void CustomSearch()
        {
            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.BRINOREL))
            {
                
                string p = " LIKE '%" + comboBoxSearch1.Text.Replace("'", "''") + "%'";

                string req = @"SELECT * from t_custom WHERE ";
                req += @"CodeBarres" + p + " OR ";
                req += @"NoContrat" + p + " OR ";
                req += @"NoSerie" + p + " OR ";
                req += @"RefFournisseur" + p + " OR ";
                req += @"NoFacture" + p + " OR ";
                req += @"Garantie" + p + " OR ";
                req += @"CodeImmmo" + p + " OR ";
                req += @"TypeAmort" + p;

                RefreshFromDB(req);
            }
        }
   
        private void Search()
        {
            if (m_ModeCustom)
            {
                CustomSearch();
            }
            else 
            {

            bool ok = false;
            // A degree sign is replaced by '-' in the combo itself. The flag then makes a search
            // with results select all rows and print their barcodes.
            if (comboBoxSearch1.Text.Contains("°"))
            {
                comboBoxSearch1.Text = comboBoxSearch1.Text.Replace('°', '-');
                ok = true;
            }

            // ********* Construction de la requete ************

            string req = "SELECT * FROM ";
            // The FROM table follows the active mode; RefreshFromDB later rewrites either name to
            // m_Table.
            if (m_ModeLogbook)      req += @" t_logbook ";
            if (m_ModeData)         req += @" t_data ";
            req += " WHERE (";

            // AND and OR join the second and first combos, plus the third for BELDETOR. With
            // neither box checked only the first combo is used. The whole condition is wrapped in
            // parentheses, so a LOT filter added afterwards applies to all of it, as in "WHERE
            // ((...) AND (...)) AND (LOT = 'X')".
            if (checkBoxSearchAnd.Checked)
            {
                req += "(" + GetCharFromCombo(comboBoxSearch2) + ")";
                req += " AND ";
                req += "(" + GetCharFromCombo(comboBoxSearch1) + ")";
                if (TelneRo.CConfig.Custom==TelneRo.CConfig.OEM.BELDETOR)
                {
                    req += " AND ";
                    req += "(" + GetCharFromCombo(comboBoxSearch3) + ")";
                }
            }
            else if (checkBoxSearchOr.Checked)
            {
                req += "(" + GetCharFromCombo(comboBoxSearch2) + ")";
                req += " OR ";
                req += "(" + GetCharFromCombo(comboBoxSearch1) + ")";
                if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.BELDETOR)
                {
                    req += " OR ";
                    req += "(" + GetCharFromCombo(comboBoxSearch3) + ")";
                }
            }
            else  req += GetCharFromCombo(comboBoxSearch1);
            
            req += ")";

            if (m_ModeData)
            {
                if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.BELVINEX)
                {
                    string p2 = comboBoxCustom.Text;
                    // For BELVINEX in data mode, any lot other than "TOUS" restricts rows to that
                    // LOT value, with its quotes doubled.
                    if (p2 != "TOUS") req += " AND (LOT = '" + p2.Replace("'", "''") + "')";
                }
            }
            // ********* Execution de la requete ************
           

            if (m_SODA.Open() == 0)
            {
                m_SODA.Open();
                TelneRo.CLog.Trace(req);
                RefreshFromDB(req);
            }
            m_SODA.Close();

            // transforme le code barre en cb
            if (ok && DGV1.Rows.Count > 0)
            {
                DGV1.SelectAll();
                PrintCB();
            }
            }
        }

         /// <summary>
         /// [DIVERS] CELLCHECK and COLORCELL give column indexes, both defaulting to 0. A row whose
         /// check cell is empty and whose color cell is not turns every cell red. With CELLCHECK 5
         /// and COLORCELL 7, a row with "" in cell 5 and "x" in cell 7 turns red. Rows with 11
         /// cells or fewer are skipped, and nothing here sets the red back.
         /// </summary>
         public void ColorTextOfCell()
                {
                    // recuperation du nom de colonne
                    int ColCheck = 0;
                    int ColColor = 0;
                    ColColor = TelneRo.CConfig.GetIntValue("DIVERS", "COLORCELL", 0);  // pour couleur cell
                    ColCheck = TelneRo.CConfig.GetIntValue("DIVERS", "CELLCHECK", 0);  // pour couleur cell

                    foreach (DataGridViewRow r in DGV1.Rows)
                    {
                        if (r.Cells.Count > 11)
                        {
                            // Check Cell if null
                            string str = r.Cells[ColCheck].Value.ToString();
                            if (str == "")
                            {
                                // color ok if not null
                                string color = r.Cells[ColColor].Value.ToString();
                                if (color != "")
                                {
                                    foreach (DataGridViewCell c in r.Cells) c.Style.ForeColor = System.Drawing.Color.Red;
                                }
                            }
                        }
                    }
                }

        /// <summary>
        /// Shows the last database error, then offers to create t_custom. CreateTableCustom runs
        /// between Open and Close, and its result code goes to Error.
        /// </summary>
        void CreateCustomTable()
        {
            TelneRo.Local.MsgBox(m_SODA.ErrorMsg);

            bool Ok = TelneRo.Local.MyQuestion(this, "Créer un table t_custom", false);
            if (Ok)
            {
                m_SODA.Open();
                int err = m_SODA.CreateTableCustom();
                m_SODA.Close();
                m_SODA.Error(err);
            }
        }

        /// <summary>
        /// The DataTable is bound through the BindingSource before LoadTable fills it. A load error
        /// shows the message and "?" as the row count. A successful load applies the saved column
        /// widths for this grid's name and shows the count, such as "42 lignes" or "42 lines".
        /// </summary>
        private void RefreshTable(BindingSource BS, DataGridView DGV, string req)
        {
            DataTable DT = new DataTable();

            // Permet d'affecter le adapter au Binding Source
            BS.DataSource = DT;

            // Lier le Binding Source au DataGridView
            DGV.DataSource = BS;

            // DONNNEES
            //=========
            int err = m_SODA.LoadTable(req, DT);
            // The grid takes the columns and rows loaded after it was bound (Mono's grid misses them).
            DGV.DataSource = null; DGV.DataSource = BS;

            if (err > 0)
            {
                TelneRo.Local.MsgBox(m_SODA.ErrorMsg);
                labelLineCounter.Text = "?";
            }
            else
            {
                // m_LoadingColWidth is true only while the saved widths are applied and is cleared
                // right after.
                m_LoadingColWidth = true;
                TelneRo.FendatraGrid.LoadColWidth2(DGV, "TEMP\\sodagrids.txt", DGV.Name);
                m_LoadingColWidth = false;
                labelLineCounter.Text = DGV.RowCount.ToString() + TelneRo.Local.Text(" lignes", " lines");
            }
        }

        /// <summary>
        /// Replaces "*" with an explicit column list that leaves out names containing "_Delai" or
        /// "_Doc". Columns ID, Nom, Nom_Doc and Date give "ID, Nom, Date".
        /// </summary>
        private string SpecialReqOBMEVIO(string req)
        {
            string col = "";
            int colNb = 0;
            while (colNb < SODA.Format.NbCol)
            {
                string titre = SODA.Format.NameCol(colNb, "t_data");
                if (titre.Contains("_Delai") || titre.Contains("_Doc"))
                {
                }
                else
                {
                    if (colNb != 0) col += ", ";
                    col += titre;
                }
                colNb++;
            }

            req = req.Replace("*", col);

            return req;
        }

        // Requete dans table   t_data / t_logbook + condition req 
        private void RefreshFromDB(string req)
        {
            // The wait cursor stays until the end of the method, after loading and coloring.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            
            // Every table name is rewritten to m_Table, so queries built for any table run against
            // the one currently shown.
            req = req.Replace("t_data", m_Table);
            req = req.Replace("t_logbook", m_Table);
            req = req.Replace("t_custom", m_Table);
            
            // The request is stored before the client filter, order and limit are added, so
            // rerunning it after a double-click edit applies them again.
            m_LastRequest = req;

            // When m_DrataTroettes is 1, rows are limited to a fixed CLIENT value. It is ANDed in
            // right after " WHERE ", or appended as a WHERE clause when the query has none.
            if (m_DrataTroettes == 1)
            {
                if (req.Contains("WHERE")) req = req.Replace(" WHERE ", " WHERE (CLIENT='LORSATRO') AND ");
                else req += " WHERE (CLIENT='LORSATRO')";
            }

           // OBMEVIO some columns are removed
            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.OBMEVIO_114) && m_ModeData) req = SpecialReqOBMEVIO(req);

            // The sort and the multi-search cleanup run only when the text "Date" appears nowhere
            // in the query; the test is case-sensitive. Logbook rows sort by LID and data rows by
            // ID, both descending.
            if (!req.Contains("Date"))
            {
                if (m_ModeLogbook)
                {
                    req += " ORDER by LID DESC";
                }
                if (m_ModeData)
                {
                    req += " ORDER by ID DESC";
                }
                // Deletes the last "AND " in the query: the trailing connector of the multi-criteria request.
                if (m_MultiSearch) req = RemoveLastCondition(req, "AND ");
            }

            // Mise en place d'une limite pour gérer les performances
            if (m_Limit != 0)
            {
                // The limit applies only to queries without WHERE, in any case. With m_Limit 500,
                // ACCESS gets "SELECT TOP 500 " and other databases get " LIMIT 500 " appended.
                if (!req.ToUpper().Contains("WHERE"))
                {
                    string sNum = m_Limit.ToString() + " ";

                    if (m_GSM.IsACCESS())    req = req.Replace("SELECT", "SELECT TOP " + sNum);
                    else    req = req + " LIMIT " + sNum;
                }
            }

            // Each active mode loads its own grid and binding source; custom mode appends its own
            // ORDER by ID DESC.
            if (m_ModeLogbook)  RefreshTable(bindingSource2, DGV2, req);
            if (m_ModeData)     RefreshTable(bindingSource1, DGV1, req);
            if (m_ModeCustom) RefreshTable(bindingSource3, DGV3, req+" ORDER by ID DESC;");

           
            // ===============================
            // Specifique DGV changeant 
            if (TelneRo.CConfig.Custom == TelneRo.CConfig.OEM.BELDETOR)          
                ColorTextOfCell();

            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.VELVETRO))
                CheckboxesValueDorbeLix();


            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Removes the last occurrence of wordToFind, so "A AND B AND " becomes "A AND B ". The
        /// text is returned unchanged when the word is absent.
        /// </summary>
        private string RemoveLastCondition(string req, string wordToFind)
        {
            var indexOfLastWord = req.LastIndexOf(wordToFind);

            if( indexOfLastWord !=- 1)
            {
                req = req.Remove(indexOfLastWord, wordToFind.Length).Insert(indexOfLastWord, "");
            }
         
            return req;
        }

        /// <summary>
        /// Tab 0 shows data: the time search is hidden and uC_Search13 is set up with 13 and
        /// t_data. Tab 1 shows the logbook: the time search is shown and uC_Search13 is set up with
        /// 2 and t_logbook. On any tab, a search control in panelSearch2 is hidden when its button
        /// text is empty.
        /// </summary>
        private void SetButtonsTab()
        {
            switch (tabControl1.SelectedIndex)
            {
                // ************ SODA DATA
                case 0:
                    panelTimeSearch.Visible = false;
                    InitCombo(uC_Search13, 13, "t_data");
                    break;

                case 1:
                    // ************ SODA LOGBOOK
                    panelTimeSearch.Visible = true;
                    InitCombo(uC_Search13, 2, "t_logbook");
                    break;
            }

            foreach (Control c in panelSearch2.Controls)
            {
                IxroZa.UC_Search UCS = c as IxroZa.UC_Search;
                if (UCS != null)
                {
                    // uc_search search not found 
                    UCS.Visible = (UCS.button1.Text != "");
                }
            }
        }

        /// <summary>
        /// Stacks the visible panels under the line counter. H is the Y where the next panel goes,
        /// and panelTop grows by each panel placed. With a 13 px label, 30 px tools and a 40 px
        /// panelSearch1, panelTop starts at 23, the tools go at 23 and panelSearch1 at 53, for a
        /// height of 93. panelTools is hidden when neither combo shows and is never made visible
        /// here.
        /// </summary>
        private void MySize()
        {
            panelTop.Height = 10 + labelLineCounter.Height;
            int H = panelTop.Height;

            if (comboBoxCustom.Visible || comboBoxMultiStock.Visible)
            {
                panelTop.Height += panelTools.Height;
                panelTools.Location = new System.Drawing.Point(panelTools.Location.X, H);
                H += panelTools.Height;
            }
            else panelTools.Visible = false;

            if (panelSearch1.Visible)
            {
                panelTop.Height += panelSearch1.Height;
                panelSearch1.Location = new System.Drawing.Point(panelSearch1.Location.X, H);
                H += panelSearch1.Height;
            }
            if (panelSearch2.Visible)
            {
                panelTop.Height += panelSearch2.Height;
                panelSearch2.Location = new System.Drawing.Point(panelSearch2.Location.X, H);
                H += panelSearch2.Height;
            }

            // The counter sits 100 px from the right edge and 20 px above the bottom of panelTop.
            labelLineCounter.Location = new System.Drawing.Point(panelTop.Width - 100, panelTop.Height - 20);
        }


        private void Form1_SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Holding Ctrl with right bit 7 opens the second toolbox. Any other case, Ctrl without the
        /// right included, opens the first. Both work on DGV1.
        /// </summary>
        private void buttonToolBox_Click(object sender, EventArgs e)
        {
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (TelneRo.Tools.TestBit(m_RightsSODA, 7))
                {
                    var F = new F_ToolBox2();
                    F.m_GridFromParent = DGV1;
                    F.ShowDialog();
                    return;
                }
            }

             var f = new F_ToolBox1();
            f.m_GridFromParent = DGV1;
            f.ShowDialog();
        }

        void MoveSearchButton()
        {
            // The button sits 40 px right of the first combo and moves further for each extra
            // combo shown. With combo1 at X 10 and 200 wide, and only combo2 shown, it lands at
            // 460.
            int posx = comboBoxSearch1.Location.X + comboBoxSearch1.Width + 40;

            if (comboBoxSearch2.Visible)
                posx += comboBoxSearch1.Width + 10;

            if (comboBoxSearch3.Visible)
                posx += comboBoxSearch2.Width + 10;

            buttonSearch.Location = new System.Drawing.Point(posx, buttonSearch.Location.Y);
        }

        /// <summary>
        /// Saves both check states and shows the second and third combos only when AND or OR is
        /// active.
        /// </summary>
        void SaveSearch()
        {
            TelneRo.Persistant2.SetBool("ComboBoxSearchAnd.txt", checkBoxSearchAnd.Checked);
            TelneRo.Persistant2.SetBool("ComboBoxSearchOr.txt", checkBoxSearchOr.Checked);

            comboBoxSearch2.Visible = (checkBoxSearchOr.Checked || checkBoxSearchAnd.Checked);
            comboBoxSearch3.Visible = comboBoxSearch2.Visible;
            MoveSearchButton();
        }

        private void checkBoxSearchAnd_CheckedChanged_1(object sender, EventArgs e)
        {
            // Clearing the other box keeps AND and OR mutually exclusive; that change fires the
            // other handler, which saves again.
            if (checkBoxSearchAnd.Checked) checkBoxSearchOr.Checked = false;
            SaveSearch();
        }

        private void checkBoxSearchOr_CheckedChanged_1(object sender, EventArgs e)
        {
            if (checkBoxSearchOr.Checked) checkBoxSearchAnd.Checked = false;
            SaveSearch();
        }

        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the search. The search button also updates the combo histories, which the
            // Enter key does not.
            if (e.KeyChar == '\r') Search();
        }

        private void comboBoxSearch2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') Search();
        }

        private void comboBoxSearch3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r') Search();
        }

        /// <summary>
        /// Loads a label list into CSodaLabel.m_Labels, clearing it first. Browse asks for a file,
        /// otherwise m_LastFile is reused. Returns 1 if the dialog is cancelled and 0 after
        /// reading.
        /// </summary>
        public int OpenList(bool Browse)
        {
            // *********************	
            // Ouverture import
            // *********************	
            openFileDialog1.FileName = m_LastFile;
            openFileDialog1.Filter = "List (*.csv)|*.csv|Text (.txt)|*.txt";

            if (Browse)
            {
                string cur_dir = System.Environment.CurrentDirectory;
                DialogResult ok = openFileDialog1.ShowDialog();
                // The current directory is restored because the file dialog can change it.
                System.Environment.CurrentDirectory = cur_dir;
                if (ok != DialogResult.OK)
                {
                    return 1;
                }

                m_LastFile = openFileDialog1.FileName;
            }

            CSodaLabel.m_Labels.Clear();
            System.IO.StreamReader sr = null;

            // SI fichier pas enregistré en 8 bits, erreur à la lecture 
            string file = "TEMP/import"+m_LastTempFile.ToString()+".txt";
            // Each call reads from a new copy: a counter of 3 gives TEMP/import3.txt and the next
            // call uses import4.
            m_LastTempFile++;

            System.IO.File.Copy(m_LastFile, file, true);

             sr = new System.IO.StreamReader(file,Encoding.UTF7);
            // Read the file while not EOF
            while (!sr.EndOfStream)
            {
                string Line = sr.ReadLine();
                // Lines with fewer than three fields are skipped, and '|' in the third field
                // becomes ';'. "A;B;x|y;D" gives CLabel4("A","B","x;y","D","",""). A fourth field
                // is used only when present, and anything after it is ignored.
                string[] words = Line.Split(';');

                if (words.Length < 3)
                {
                    continue;
                }
                words[2] = words[2].Replace('|', ';');
                if (words.Length > 3)
                {
                    CSodaLabel.m_Labels.Add(new FenviRia.CLabel4(words[0], words[1], words[2], words[3], "", ""));
                }
                else
                {
                    CSodaLabel.m_Labels.Add(new FenviRia.CLabel4(words[0], words[1], words[2], "", "", ""));
                }
            }

            sr.Close();

            return 0;
        }

        // Configuration
        private int GetLabelColumn(string Key)
        {
            int ColumnLabel = TelneRo.CConfig.GetIntValue("ETIQUETTE", Key, 1); // 1 par defaut
            if (ColumnLabel >= DGV1.Columns.Count)
            {
                TelneRo.Local.MsgBox("Incorrect [ETIQUETTE]\r\n" + Key + "=" + ColumnLabel + " parameter", "Paramètre [ETIQUETTE]\r\n" + Key + "=" + ColumnLabel + " incorrect");
                ColumnLabel = 1;        // 1 par defaut
            }

            return ColumnLabel;
        }

        private string GetColumnNameForLabelLine(int NumLine)
        {
            int NumberOfColumn = GetLabelColumn("Line" + NumLine);
            // Value of Label line
            return Format.NameCol(NumberOfColumn, "t_data");  // Nom de la colonne en fonction de sa position pour la ligne NumLine d'étiquette
        }

        /// <summary>
        /// Returns one column name for each label line from Line1 to LineNbCol. A missing key gives
        /// column 1's name.
        /// </summary>
        public List<string> GetColumnsFormLabel()
        {
            List<string> Array = new List<string>();

            for (var NoCol = 0; NoCol < Format.NbCol; NoCol++)
            {
                Array.Add( GetColumnNameForLabelLine(NoCol + 1));
            }

            return Array;
        }

        /// <summary>
        /// AJ opens the text import form without a refresh afterwards. IXDARIO_85 and the default
        /// keyboard form both get the grid and its binding source, and the grids are reloaded after
        /// them. The default form is skipped when Format.Barcode is null.
        /// </summary>
        private void buttonScan_Click(object sender, EventArgs e)
        {
             if (TelneRo.CConfig.Custom== TelneRo.CConfig.OEM.AJ) 
            {
                // textprompt
                  var F=new F_ImportTextAJ(); 
                  F.Set(m_SODA);
                  F.ShowDialog();
            }
             else if(TelneRo.CConfig.Custom== TelneRo.CConfig.OEM.IXDARIO_85)
            {
                 F_IXDARIO FK=new F_IXDARIO();

                FK.SetColors(BackColor, button_Help.BackColor);
                FK.SetLabel(Format.Barcode);
                 FK.SetRights(m_RightsSODA);
                 FK.SetDataGridView(DGV1, bindingSource1);  
                 FK.ShowDialog();
                 RefreshAll(null);
            }
            else
            {
                if (Format.Barcode == null) return;

                var FK = new F_Keyboard();

                FK.SetColors(BackColor, button_Help.BackColor);
                FK.SetLabel(Format.Barcode);
                FK.SetRights(m_RightsSODA);
                FK.SetDataGridView(DGV1, bindingSource1);
                FK.ShowDialog();
                RefreshAll(null);
            }
        }
        private void buttonExport_Click(object sender, EventArgs e)
        {
            // IXNOLOR first chooses among standard, Amazon and Wallmart exports.
            if (TelneRo.CConfig.CUSTOM(TelneRo.CConfig.OEM.IXNOLOR))
                ExportIxnolor();
            else
                Export();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // For Solbevo the refresh button does nothing.
            if(TelneRo.CConfig.Custom==TelneRo.CConfig.OEM.Solbevo) return;

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            RefreshAll(null); 
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sets the update archive and script names, picks the help page by language, and passes
        /// the manual with the data and ini files. Button labels and tips are set in English only
        /// when the language is not French. Show opens the help without blocking, unlike the modal
        /// dialogs elsewhere here.
        /// </summary>
        private void button_Help_Click(object sender, EventArgs e)
        {
            bool Fr = TelneRo.Local.French();

            TelneRo.FendatraHelp f = new TelneRo.FendatraHelp();

            f.SetMajFile("SODA-MAJ.zip","soda-update.bat");
            string url="https://www.stock-help.example/soda-fr.html";
            if(!Fr)  url= "https://www.stock-help.example/soda-en.html";

            f.Set("Soda.pdf",url,FILE_DATA,FILE_INI);

            if (!Fr)
            {
                f.SetButtons("eMail support", "User manual", "Quit", "Website", "Help window", "Send file", null);
                f.SetTips(  "Send an mail with attached files to FENDATRA",
                            "Open local or online user manual",
                            "Close this window",
                            "Open website",
                            "Quick assistance");
            }
            
            f.SetLicense(Fr);

            f.SetColors(this.BackColor, this.buttonNew.BackColor);
            f.Show();
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // The search runs first; the three combo histories are updated afterwards.
            Search();
            RequestCombo(comboBoxSearch2, m_FileComboSearch1);
            RequestCombo(comboBoxSearch1, m_FileComboSearch2);
            RequestCombo(comboBoxSearch3, m_FileComboSearch3);
        }

    }
}
