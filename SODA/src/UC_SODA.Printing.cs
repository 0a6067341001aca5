/*
 * Prints product labels and lists from the data grid, exports label lists to CSV, assigns batch
 * EANs, colors grid cells and handles grid errors and photos. Label printing starts in PrintCB. It
 * loads the label settings with CConfBC.Open, then hands off to a custom-specific routine or to
 * PrintLabelStandard for each selected row. Every label path clears and refills the static
 * CSodaLabel.m_Labels before calling CSodaLabel.PrintLabels. List printing in buttonPrint_Click_1
 * fills ListPositions, LP, m_FirstLine and m_ColPrintBarcode first, because PrintList reads all
 * four for the header line and each row. Cell painting goes through dataGridView1_CellPainting,
 * which picks logbook or data coloring from m_ModeLogbook.
 */
using FenviRia;
using TelneRo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Control = System.Windows.Forms.Control;
using Environment = System.Environment;
using Font = System.Drawing.Font;

namespace SODA
{
    public partial class UC_SODA : UC_Mother
    {

        /// <summary>
        /// Works out how many copies of one label to print. The count comes from the quantity
        /// column of the grid's current selection through DGV_GetSelectedObject, not from a row
        /// argument. GALRIDOR returns 1 before anything is read.
        /// </summary>
        int GetNumberOfLabelToPrint()
        {
            if (CConfig.Custom == CConfig.OEM.GALRIDOR) return 1;

            int qty = 1;

            // ColQty is -1 when the format has no quantity column, and the count then stays 1.
            if (Format.ColQty != -1)
            {
                var o = DGV.DGV_GetSelectedObject(DGV1, Format.ColQty);
                qty = Tools.ConvToInt(o);
            }

            // A quantity of 0 becomes 1 so at least one label prints. A negative value passes
            // through unchanged, and PrintLabelStandard's loop then adds no label.
            if (qty == 0) qty = 1;

            if (CConfig.CUSTOM(CConfig.OEM.DRATATRO_1_1)) qty = 1;
            else
            {
                // Any count other than 1 needs confirmation, and declining falls back to 1 instead
                // of cancelling. For example, a quantity of 5 asks "Print 5 times ?" and answering
                // No prints one label.
                if (qty != 1)
                {
                    bool ret = Local.MyQuestion(this, "Imprimer " + qty + " fois ? ", "Print " + qty + " times ? "
                        , false);
                    if (!ret) qty = 1;
                }
            }
            return qty;
        }
        /// <summary>
        /// Builds one CLabel4 from the row's six LINE values and applies per-custom edits to them.
        /// It then queues the same label the requested number of times and prints the batch,
        /// switching to a configured label printer if there is one.
        /// </summary>
        public void PrintLabelStandard(System.Windows.Forms.DataGridViewRow row)
        {
            List<string> lst = GetValuesForLabel(row);
            // For DRATATRO_2, a third value shorter than five characters is shown and then
            // replaced by the second value.
            if (CConfig.CUSTOM(CConfig.OEM.DRATATRO_2))
            {
                if (lst[2].Length < 5)
                {
                    System.Windows.Forms.MessageBox.Show(lst[1] + "\r\n" + lst[2]);
                    lst[2] = lst[1];
                }
            }
            // Appends metre units. For example, second and fourth values "2" and "3" become "2m X
            // " and "3m".
            if (CConfig.CUSTOM(CConfig.OEM.DRATATRO_1_1))
            {
                lst[1] = lst[1] + "m X ";
                lst[3] = lst[3] + "m";
            }
            // A null second value stops the print with a message before any label is queued.
            if (lst == null || lst[1] == null)
            {
                System.Windows.Forms.MessageBox.Show("Pas de données à imprimer");
                return;
            }

            CLabel4 l = new CLabel4();
            // ZALTELIN_RENT puts the row's first cell in the third line; elsewhere in this class
            // that cell is read as the row ID.
            if (CConfig.CUSTOM(CConfig.OEM.ZALTELIN_RENT)) lst[2] = row.Cells[0].Value.ToString();

            l.Set2(lst);
            // m_Labels is static and shared by every label path. It is cleared so that labels from
            // an earlier row or print are not printed again.
            CSodaLabel.m_Labels.Clear();

            // The count is asked after the list is cleared, and the same CLabel4 instance is added
            // that many times.
            int qty = GetNumberOfLabelToPrint();
            while (qty-- > 0) CSodaLabel.m_Labels.Add(l);

            // A configured printer is installed as the default only for the length of PrintLabels
            // and then restored. The restore must come after the print, or the labels would go to
            // the usual default printer.
            if (Tools.IsValidString2(CConfBC.m_Printer))
            {
                System.Windows.Forms.MessageBox.Show("Imprimante ciblée:  " + CConfBC.m_Printer);
                CLinePrinter2.DefaultPrinterInstall(CConfBC.m_Printer);
                CSodaLabel.PrintLabels();
                CLinePrinter2.DefaultPrinterRestore();
            }
            else CSodaLabel.PrintLabels();
        }
        /// <summary>
        /// Queues one four-line label per selected row, with no quantity prompt, and prints them
        /// all in one batch.
        /// </summary>
        void PrintLabelGalriDor()
        {
            int c1 = GetLabelColumn("LINE1");
            int c2 = GetLabelColumn("LINE2");
            int c3 = GetLabelColumn("LINE3");
            int c4 = GetLabelColumn("LINE4");

            // GetNumColumn returns -1 when the format has no "ean" column; otherwise the EAN
            // replaces the third label line.
            int eanc = Format.GetNumColumn("ean");
            if (eanc != -1) c3 = eanc;

            CSodaLabel.m_Labels.Clear();

            foreach (System.Windows.Forms.DataGridViewRow row in DGV1.SelectedRows)
            {
                CLabel4 l = GetLabel(row, c1, c2, c3, c4);
                CSodaLabel.m_Labels.Add(l);
            }
            CSodaLabel.PrintLabels();

        }

        /// <summary>
        /// Same flow as PrintLabelGalriDor, but with five label lines built by GetLabelITP.
        /// </summary>
        void PrintLabelITP()
        {
            int c1 = GetLabelColumn("LINE1");
            int c2 = GetLabelColumn("LINE2");
            int c3 = GetLabelColumn("LINE3");
            int c4 = GetLabelColumn("LINE4");
            int c5 = GetLabelColumn("LINE5");

            int eanc = Format.GetNumColumn("ean");
            if (eanc != -1) c3 = eanc;

            CSodaLabel.m_Labels.Clear();

            foreach (System.Windows.Forms.DataGridViewRow row in DGV1.SelectedRows)
            {
                CLabel4 l = GetLabelITP(row, c1, c2, c3, c4, c5);
                CSodaLabel.m_Labels.Add(l);
            }
            CSodaLabel.PrintLabels();
        }

        /// <summary>
        /// Entry point for barcode labels. It needs at least one selected row and loaded label
        /// settings before it chooses a print routine.
        /// </summary>
        public void PrintCB()
        {
            if (DGV1.SelectedRows.Count == 0)
            {
                if (!Local.French()) System.Windows.Forms.MessageBox.Show("Please select line(s)");
                else System.Windows.Forms.MessageBox.Show("Merci de sélectionner au moins une ligne");
                return;
            }

            // A non-zero result means the label settings could not be opened, and nothing is
            // printed.
            int ret = CConfBC.Open(FILE_INI);
            if (ret != 0) return;

            // Custom-specific routines print every selected row in one batch and return before the
            // per-row standard path.
            if (CConfig.Custom == CConfig.OEM.GALRIDOR)
            {
                PrintLabelGalriDor();
                return;
            }

            if (CConfig.Custom == CConfig.OEM.ITP_31)
            {
                PrintLabelITP();
                return;
            }

            // On the standard path each row prints as its own batch, so each row can ask its own
            // quantity question and show its own printer message.
            foreach (System.Windows.Forms.DataGridViewRow row in DGV1.SelectedRows)
            {
                PrintLabelStandard(row);
            }
        }
        void buttonPrintCB_Click(object sender, System.EventArgs e)
        {
            PrintCB();
        }
        /// <summary>
        /// Sets the query kept in m_LastRefresh. Logbook mode wins over custom mode. Otherwise
        /// CConfig.Display caps the number of rows: for example, 500 gives "SELECT TOP 500 * FROM
        /// t_data", and 0 leaves no limit.
        /// </summary>
        void SetLastRefresh()
        {
            if (m_ModeLogbook) m_LastRefresh = "SELECT * FROM t_logbook";
            else
            if (m_ModeCustom) m_LastRefresh = "SELECT * FROM t_custom";
            else
            {
                if (CConfig.Display != 0)
                    m_LastRefresh = "SELECT TOP " + CConfig.Display.ToString() + " * FROM t_data";
                else
                    m_LastRefresh = "SELECT * FROM t_data";
            }
        }
        void buttonAdd_Click(object sender, System.EventArgs e)
        {
            // A non-zero result from ItemCreate means no item was created, so the grid is not
            // refreshed.
            int ret = ItemCreate(null);
            if (ret != 0) return;
            RefreshAll(null);
        }
        /// <summary>
        /// Reads the five LINE columns from the grid's current selection. It returns null when the
        /// first value is null, so callers must expect null as well as a five-item list.
        /// </summary>
        List<string> GetValuesForLabel()
        {
            int c1 = GetLabelColumn("LINE1");
            int c2 = GetLabelColumn("LINE2");
            int c3 = GetLabelColumn("LINE3");
            int c4 = GetLabelColumn("LINE4");
            int c5 = GetLabelColumn("LINE5");

            List<String> ret = new List<string>();
            var o1 = DGV.DGV_GetSelectedObject(DGV1, c1);
            var o2 = DGV.DGV_GetSelectedObject(DGV1, c2);
            var o3 = DGV.DGV_GetSelectedObject(DGV1, c3);
            var o4 = DGV.DGV_GetSelectedObject(DGV1, c4);
            var o5 = DGV.DGV_GetSelectedObject(DGV1, c5);

            if (o1 == null) return null;
            ret.Add(o1.ToString());
            ret.Add(o2.ToString());
            ret.Add(o3.ToString());
            ret.Add(o4.ToString());
            ret.Add(o5.ToString());
            return ret;
        }
        /// <summary>
        /// Reads the six LINE columns of the given row as indexes 0 to 5; PrintLabelStandard then
        /// edits indexes 1 to 3. Every configured cell must hold a value, because a null Value
        /// makes ToString throw.
        /// </summary>
        List<string> GetValuesForLabel(System.Windows.Forms.DataGridViewRow row)
        {
            int c1 = GetLabelColumn("LINE1");
            int c2 = GetLabelColumn("LINE2");
            int c3 = GetLabelColumn("LINE3");
            int c4 = GetLabelColumn("LINE4");
            int c5 = GetLabelColumn("LINE5");
            int c6 = GetLabelColumn("LINE6");

            List<String> ret = new List<string>();
            ret.Add(row.Cells[c1].Value.ToString());
            ret.Add(row.Cells[c2].Value.ToString());
            ret.Add(row.Cells[c3].Value.ToString());
            ret.Add(row.Cells[c4].Value.ToString());
            ret.Add(row.Cells[c5].Value.ToString());
            ret.Add(row.Cells[c6].Value.ToString());

            return ret;
        }
        /// <summary>
        /// Reads six given columns from the selection. When the first is null it falls back to
        /// GetValuesForLabel, so the result has six items, five items, or is null.
        /// </summary>
        List<string> GetValuesForLabel_10(int c5, int c6, int c7, int c8, int c9, int c10)
        {
            var o1 = DGV.DGV_GetSelectedObject(DGV1, c5);
            var o2 = DGV.DGV_GetSelectedObject(DGV1, c6);
            var o3 = DGV.DGV_GetSelectedObject(DGV1, c7);
            var o4 = DGV.DGV_GetSelectedObject(DGV1, c8);
            var o5 = DGV.DGV_GetSelectedObject(DGV1, c9);
            var o6 = DGV.DGV_GetSelectedObject(DGV1, c10);

            List<String> ret = new List<string>();
            if (o1 != null)
            {
                ret.Add(o1.ToString());
                ret.Add(o2.ToString());
                ret.Add(o3.ToString());
                ret.Add(o4.ToString());
                ret.Add(o5.ToString());
                ret.Add(o6.ToString());
            }
            else
                ret = GetValuesForLabel();
            return ret;
        }
        CLabel4 GetLabel(System.Windows.Forms.DataGridViewRow dataRow, int col1, int col2, int col3, int col4)
        {
            // An empty cell (DBNull) gives an empty line and a number its text. Only a cell with no
            // value at all gives null.
            string l1 = dataRow.Cells[col1].Value?.ToString();
            string l2 = dataRow.Cells[col2].Value?.ToString();
            string l3 = dataRow.Cells[col3].Value?.ToString();
            string l4 = dataRow.Cells[col4].Value?.ToString();

            // A missing first line means the column settings point at nothing. The user is told,
            // and null is returned in place of a label.
            if (l1 == null)
            {
                System.Windows.Forms.MessageBox.Show("No column to print\r\nCheck your settings");
                return null;
            }

            CLabel4 ret = new CLabel4();
            // The two unused lines are set to empty strings.
            ret.Set(l1, l2, l3, l4, "", "");
            return ret;
        }
        /// <summary>
        /// Same as GetLabel but fills a fifth label line; only the sixth is left empty.
        /// </summary>
        CLabel4 GetLabelITP(System.Windows.Forms.DataGridViewRow dataRow, int col1, int col2, int col3, int col4, int col5)
        {
            string l1 = dataRow.Cells[col1].Value?.ToString();
            string l2 = dataRow.Cells[col2].Value?.ToString();
            string l3 = dataRow.Cells[col3].Value?.ToString();
            string l4 = dataRow.Cells[col4].Value?.ToString();
            string l5 = dataRow.Cells[col5].Value?.ToString();

            if (l1 == null)
            {
                System.Windows.Forms.MessageBox.Show("No column to print\r\nCheck your settings");
                return null;
            }

            CLabel4 ret = new CLabel4();
            ret.Set(l1, l2, l3, l4, l5, "");
            return ret;
        }

        /// <summary>
        /// Loads a label list into the grid and exports it to CSV. Answering Yes builds the query
        /// from a text search over the label columns. Answering No builds it from the IDs of the
        /// selected rows. Either query replaces the grid contents before the save dialog opens.
        /// </summary>
        void buttonMakeList_Click(object sender, System.EventArgs e)
        {
            string sql = "";

            // The combined-search checkboxes only trigger a warning; the single search box is
            // still used.
            if (checkBoxSearchAnd.Checked || checkBoxSearchOr.Checked)
                Local.MsgBox("Pas de recherche combinée pour les étiquettes", "No combined search for label list");

            int ret = CConfBC.Open(FILE_INI);
            if (ret != 0) return;

            // Holds the label column names. The query needs at least four, or five when the label
            // format is 2.
            List<string> Cols = GetColumnsFormLabel();

            string qty = Format.NameCol(Format.ColQty, "t_data");

            string question = "Do you want to create the list of all labels";
            if (Local.French()) question = "Voulez-vous créer la liste de toutes les étiquettes";
            if (Tools.IsValidString(comboBoxSearch1.Text))
            {
                question = "Do you want to create the list of labels containing ";
                if (Local.French()) question = "Voulez-vous créer la liste des étiquettes contenant ";
            }

            // With an empty search box the question is about all labels, and the condition becomes
            // LIKE '%%', which matches any non-null value.
            bool menu = Local.MyQuestion(this, question + comboBoxSearch1.Text + " ?", false);

            if (menu)
            {
                // Single quotes are doubled for the SQL literal: for example, "l'an" becomes LIKE
                // '%l''an%'.
                string cond = " LIKE '%" + comboBoxSearch1.Text.Replace("'", "''") + "%' ";
                // Format 2 joins the fourth and fifth label columns with four spaces into one
                // result column and adds the quantity column.
                if (CConfBC.m_Format == 2) sql = "Select "
                    + Cols[0] + "," + Cols[1] + "," + Cols[2] + "," + Cols[3] + "+ '    ' + "
                    + Cols[4]
                    + "," + qty
                    + " from t_data ";
                else
                    sql = "Select " + Cols[0] + "," + Cols[1] + "," + Cols[2] + "," + Cols[3]
                        + " from t_data ";

                // The search matches any of the first twelve label columns (fewer when the base has
                // fewer columns).
                sql = sql + " WHERE (" + Cols[0] + cond + ")";
                for (int i = 1; i < 12 && i < Cols.Count; i++)
                    sql = sql + " OR (" + Cols[i] + cond + ")";

                bool qlabel = false;
                if (CConfBC.m_Format == 2)
                    qlabel = Local.MyQuestion(this, "Etiquette multiples (OUI)\r\n"
                                + "Une étiquette par ligne (NON)\r\n"
                                , "One label per unit (YES)\r\n"
                                + "One label per line (NO)\r\n"
                        , false);
            }
            else
            {
                // The selection path matches rows by ID. For example, selected IDs 4 and 9 give
                // "WHERE ID=4 OR ID=9".
                int count = DGV1.SelectedRows.Count;
                bool first = true;

                // With no selected rows there is nothing to list, and the grid is left as it was.
                if (count < 1) return;

                menu = Local.MyQuestion(this,
                    "Voulez-vous créer une liste d'étiquettes de tous les produits sélectionnés ?"
                    , "Do you want to create a list of labels foreach selected product ?"
                    , false);
                if (menu)
                {
                    sql = "Select " + Cols[0] + "," + Cols[1] + "," + Cols[2] + "," + Cols[3] + " from t_data ";
                    foreach (System.Windows.Forms.DataGridViewRow row in DGV1.SelectedRows)
                    {
                        if (first)
                        {
                            sql += " WHERE ";
                            first = false;
                        }
                        else sql += " OR ";

                        sql = sql + "ID=" + row.Cells[0].Value.ToString();
                    }
                }
                else return;
            }

            // The connection is opened only around RefreshFromDB, and all the loaded rows are then
            // selected before the export dialog opens.
            m_SODA.Open();
            RefreshFromDB(sql);

            m_SODA.Close();
            DGV1.SelectAll();

            // The save dialog can change the process's current directory, so it is saved here and
            // put back afterwards.
            string filePath = Environment.CurrentDirectory;

            System.Windows.Forms.DialogResult result;
            saveFileDialog1.Filter = "*.csv|*.csv";
            result = saveFileDialog1.ShowDialog();

            Environment.CurrentDirectory = filePath;

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                DGV.ExportCSV2(false, saveFileDialog1.FileName, DGV1, false);
            }
            m_LastFile = saveFileDialog1.FileName;
        }


        void buttonPrintList_Click(object sender, System.EventArgs e)
        {
            int ret = CConfBC.Open(FILE_INI);
            if (ret != 0) return;

            // Holding Ctrl while clicking passes false to OpenList; a plain click passes true.
            bool nplabels = ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control);

            ret = OpenList(!nplabels);
            if (ret != 0)
            {
                System.Windows.Forms.MessageBox.Show("Impossible d'ouvrir la liste d'étiquettes");
                return;
            }
            // Prints whatever CSodaLabel holds once OpenList has succeeded.
            CSodaLabel.PrintLabels();
        }

        /// <summary>
        /// Gives every product that has an empty EAN a generated EAN and image file names, after
        /// confirmation and the choice of a single lot.
        /// </summary>
        void GalriDor()
        {
            int ret = m_SODA.Open();
            if (ret != 0) { m_SODA.Error(); return; }
            // The connection is closed right after reading the IDs and opened again later for the
            // updates.
            var rets = m_SODA.ExecuteReader("SELECT ID from t_data WHERE EAN=''");
            m_SODA.Close();
            // A null result is treated as no product without an EAN.
            if (rets == null) { System.Windows.Forms.MessageBox.Show("Aucun produit sans EAN"); return; }

            bool ret2 = Local.MyQuestion(this, "Voulez-vous étiquetter " + rets.Count.ToString()
                + " produits ? ", false);
            if (!ret2) return;

            // The URL, the number of images, the image column prefix and the EAN prefix come from
            // the GALRIDOR section, with built-in defaults.
            string url = CConfig.GetValue("GALRIDOR", "URL", "http://images.example/");
            int imgnb = CConfig.GetIntValue("GALRIDOR", "IMAGE_NB", 3);
            string imgbase = CConfig.GetValue("GALRIDOR", "IMAGE_NAME", "Image_");
            string code = CConfig.GetValue("GALRIDOR", "EAN", "3333");

            string text = comboBoxCustom.Text;
            // "TOUS" stands for all lots, and it cannot produce a single lot prefix, so the user
            // must pick one lot (a plain lot number).
            short lot;
            // The lot must parse as a short: for example, "12" is accepted, while "TOUS" or any
            // non-number stops here.
            if (text == "TOUS" || !short.TryParse(text, out lot))
            {
                System.Windows.Forms.MessageBox.Show("Selectionnez un lot");
                return;
            }

            m_SODA.Open();

            // Each ID gets its own UPDATE. lot * 100000L is a long, so lots above 21474 do not
            // overflow int. Lots of 1000 or more give nine or more digits, and IDs of 100000 or
            // more carry into the lot digits: lot 12 and ID 100045 give 1300045.
            foreach (int id in rets)
            {
                // The product ID is offset by the lot number times 100000 and padded to eight digits
                // after the configured prefix. For example, lot 12 and ID 45 give 1200045, which
                // becomes "01200045" appended to the prefix: three lot digits, five ID digits.
                string ean = code + ((lot * 100000L) + id).ToString("00000000");
                var update = "UPDATE t_data SET ";
                update = update + "EAN = '" + ean.Replace("'", "''") + "' ";
                // Sets one image column per image: for example, with three images and prefix
                // "Image_", columns Image_1 to Image_3 get url + ean + "_1.jpg" to "_3.jpg".
                for (int i = 0; i < imgnb; i++)
                {
                    string s = (i + 1).ToString();
                    string names = url + ean + "_" + s + ".jpg";
                    update = update + "," + imgbase + s + " ='" + names.Replace("'", "''") + "'";
                }
                update = update + "WHERE ID=" + id.ToString();

                ret = m_SODA.NonQuery(update);
                // The first failed update shows its SQL and stops the loop; products updated
                // before it keep their new values.
                if (ret != 0)
                {
                    System.Windows.Forms.MessageBox.Show(update);
                    m_SODA.Error();
                    break;
                }
            }
            m_SODA.Close();
        }
        /// <summary>
        /// GALRIDOR runs the EAN batch. Other customs open the batch form only when a barcode
        /// column is configured. The grid refreshes after either path, but not after the early
        /// return.
        /// </summary>
        void buttonBatch_Click(object sender, System.EventArgs e)
        {
            if (CConfig.Custom == CConfig.OEM.GALRIDOR)
            {
                GalriDor();
            }
            else
            {
                if (Format.Barcode == null) return;

                F_BatchSODA fb = new F_BatchSODA();
                fb.SetRights(m_RightsSODA);
                bool french = CConfig.GetBoolValue("DIVERS", "FRENCH", 0);

                fb.ShowDialog();
            }
            RefreshAll(null);
        }

        /// <summary>
        /// Colors every cell of a logbook row by its LogType. LogType must hold a string or null;
        /// null and unknown types leave the style unchanged.
        /// </summary>
        void LogbookPaint(int y, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            if (y < 0) return;
            System.Windows.Forms.DataGridViewRow row = DGV1.Rows[y];
            // Rows with three or fewer cells are skipped.
            if (row != null && row.Cells.Count > 3)
            {
                switch ((string)row.Cells["LogType"].Value)
                {
                    case "Input":
                        e.CellStyle.BackColor = System.Drawing.Color.Lime;
                        break;
                    case "New":
                        e.CellStyle.BackColor = System.Drawing.Color.Yellow;
                        break;
                    case "Output":
                        e.CellStyle.BackColor = System.Drawing.Color.Orange;
                        break;
                    case "Change":
                        e.CellStyle.BackColor = System.Drawing.Color.Aqua;
                        break;
                }

            }
        }

        /// <summary>
        /// Maps color names stored in the cell to a background. The dark colors NOIR and BLEU FONCE
        /// also switch the text to white; any other text leaves the style unchanged.
        /// </summary>
        void ColorColSoldeTro(System.Windows.Forms.DataGridViewCellPaintingEventArgs myCell)
        {
            string text = Tools.ConvToString(myCell.Value);

            switch (text)
            {
                case "ORANGE":
                    myCell.CellStyle.BackColor = System.Drawing.Color.Orange;
                    break;
                case "BLEU":
                    myCell.CellStyle.BackColor = System.Drawing.Color.Blue;
                    break;
                case "ROUGE":
                    myCell.CellStyle.BackColor = System.Drawing.Color.Red;
                    break;
                case "VERT":
                    myCell.CellStyle.BackColor = System.Drawing.Color.Green;
                    break;
                case "NOIR":
                    myCell.CellStyle.BackColor = System.Drawing.Color.Black;
                    myCell.CellStyle.ForeColor = System.Drawing.Color.White;
                    break;
                case "JAUNE":
                    myCell.CellStyle.BackColor = System.Drawing.Color.Yellow;
                    break;
                case "ROSE":
                    myCell.CellStyle.BackColor = System.Drawing.Color.MistyRose;
                    break;
                case "GRIS":
                    myCell.CellStyle.BackColor = System.Drawing.Color.Gray;
                    break;
                case "VIOLET":
                    myCell.CellStyle.BackColor = System.Drawing.Color.MediumPurple;
                    break;
                case "BLEU CIEL":
                    myCell.CellStyle.BackColor = System.Drawing.Color.AliceBlue;
                    break;
                case "BLEU FONCE":
                    myCell.CellStyle.BackColor = System.Drawing.Color.DarkBlue;
                    myCell.CellStyle.ForeColor = System.Drawing.Color.White;
                    break;
            }
        }
        /// <summary>
        /// Colors a date cell by how close it is to today, using the DLC1 and DLC2 day offsets. An
        /// empty value is skipped.
        /// </summary>
        private void ColorDateTelrovanMare(System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            if (!Tools.IsValidString(e.Value.ToString())) return;
            var aft = DateTime.Now.Date;
            var orange = aft.AddDays((double)CConfig.DLC1);
            var yellow = aft.AddDays((double)CConfig.DLC2);
            var date1 = Tools.ConvToDate(e.Value);

            {
                // The checks run in order so that a later, closer threshold overrides an earlier
                // one. With DLC1=7 and DLC2=30, a date 10 days ahead is yellow, 5 days ahead is
                // orange, and today or earlier is red.
                if (date1 <= yellow) e.CellStyle.BackColor = System.Drawing.Color.Yellow;
                if (date1 <= orange) e.CellStyle.BackColor = System.Drawing.Color.Orange;
                if (date1 <= aft) e.CellStyle.BackColor = System.Drawing.Color.Red;
            }
        }
        /// <summary>
        /// Colors the three status columns and, in inventory mode, the quantity column. Each column
        /// is tested separately, and the default for a status column is the workflow color matching
        /// its number.
        /// </summary>
        void DataPaint(int x, int y, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            int status = 0;
            if (x == Format.ColStatus1)
            {
                status = CWorkFlow.ColoredCell(DGV1, x, y);
                e.CellStyle.BackColor = CWorkFlow.GetColorFromNum(status, 1);
            }
            if (x == Format.ColStatus2)
            {
                switch (CConfig.Custom)
                {
                    case CConfig.OEM.FENDATRA_DEVIS:
                        // Later tests override earlier ones: 50 is lime, 60 is light blue, 30 is
                        // orange, and 7 turns orange and then misty rose.
                        decimal value = Tools.ConvToDecimal(DGV1.Rows[y].Cells[x].Value);
                        if (value == 50) e.CellStyle.BackColor = System.Drawing.Color.Lime;
                        if (value > 50) e.CellStyle.BackColor = System.Drawing.Color.LightBlue;
                        if (value < 50) e.CellStyle.BackColor = System.Drawing.Color.Orange;
                        if (value < 10) e.CellStyle.BackColor = System.Drawing.Color.MistyRose;
                        break;
                    case CConfig.OEM.TELROVAN_MARIS:
                        ColorDateTelrovanMare(e);
                        break;

                    default:
                        status = CWorkFlow.ColoredCell(DGV1, x, y);
                        e.CellStyle.BackColor = CWorkFlow.GetColorFromNum(status, 2);
                        break;
                }
            }
            if (x == Format.ColStatus3)
            {
                switch (CConfig.Custom)
                {
                    case CConfig.OEM.DRATATRO_3:
                        // Any text containing "BIO" turns lime; the cell's Value must not be null.
                        if (DGV1.Rows[y].Cells[x].Value.ToString().Contains("BIO"))
                            e.CellStyle.BackColor = System.Drawing.Color.Lime;
                        break;

                    case CConfig.OEM.FENDATRA_DEVIS:
                        decimal value = Tools.ConvToDecimal(DGV1.Rows[y].Cells[x].Value);
                        if (value >= 5) e.CellStyle.BackColor = System.Drawing.Color.LightBlue;
                        if (value < 5) e.CellStyle.BackColor = System.Drawing.Color.AliceBlue;
                        break;
                    case CConfig.OEM.SOLDETRO:
                        ColorColSoldeTro(e);
                        break;
                    case CConfig.OEM.TELROVAN_MARIS:
                        ColorDateTelrovanMare(e);
                        break;
                    default:
                        status = CWorkFlow.ColoredCell(DGV1, x, y);
                        e.CellStyle.BackColor = CWorkFlow.GetColorFromNum(status, 3);
                        break;
                }
            }

            // In inventory mode a quantity cell turns lime when CWorkFlow.GetCellColor2 returns
            // true.
            if (CConfig.Inventaire)
            {
                if (x == Format.ColQty)
                    if (CWorkFlow.GetCellColor2(DGV1, x, y)) e.CellStyle.BackColor = System.Drawing.Color.Lime;
            }
        }
        void dataGridView1_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have a row or column index of -1 and keep their default painting.
            int y = e.RowIndex;
            if (y < 0) return;
            int x = e.ColumnIndex;
            if (x < 0) return;

            if (m_ModeLogbook) LogbookPaint(y, e);
            else DataPaint(x, y, e);
        }
        public void Print()
        {
            // Sets the configured default printer before printing the grid as a bordereau.
            PrintLib.SetMyDefaultPrinter(DefaultPrinter);
            PrintLib.PrintBordereauSoda2(DGV1);
            return;
        }
        /// <summary>
        /// Writes one list as one printed line, placing item i at horizontal position
        /// ListPositions[i] and skipping positions of -1. Returns 1 to abort; otherwise returns 0.
        /// </summary>
        int PrintList(List<string> Lst, bool trace = false)
        {
            int maxindex = 0;
            int i = 0;
            foreach (string item in Lst)
            {
                if (trace == true)
                {
                    System.Windows.Forms.MessageBox.Show(item);
                }
                // Items beyond the configured positions show a message. errcount is a field and is
                // not reset here, so the fifth missing position counted since it was last reset
                // returns 1.
                if (i >= ListPositions.Count)
                {
                    System.Windows.Forms.MessageBox.Show("Settings missing for column " + i.ToString());
                    if (errcount++ > 3) return 1;
                }
                else
                {
                    int ix = ListPositions[i];
                    if (ix != -1) LP.AddTextX(ix, Tools.ConvToString(item));
                    // maxindex tracks the rightmost position used so the barcode goes to its
                    // right. For example, positions 100 and 200 put it at 400.
                    if (ix > maxindex) maxindex = ix;
                }

                i++;
            }
            // The first call, for the header line, writes the title "Code-Barres". Later calls
            // draw a 100 by 20 barcode from the item at index m_ColPrintBarcode.
            if (m_ColPrintBarcode != -1)
            {
                if (m_FirstLine)
                {
                    LP.AddTextX(maxindex + 200, "Code-Barres");
                }
                else
                {
                    Bitmap b = PrintLib.PrepareBarcode(Lst[m_ColPrintBarcode], 100, 20);
                    LP.AddImageX(maxindex + 200, b);
                }
                m_FirstLine = false;
            }
            // Each printed list is followed by two empty lines.
            LP.AddLine("");
            LP.AddLine("");

            return 0;
        }

        /// <summary>
        /// Shows a choice of four DRATATRO prints and runs the one picked; any other answer does
        /// nothing.
        /// </summary>
        void SpecialPrintDratatro()
        {
            bool ask1 = false;
            TelneRo.FendatraSelectForm form = new TelneRo.FendatraSelectForm();
            form.SetColors(BackColor);
            form.Set(new List<string>() { "Fiche palette", "Synthèse", "Excel", "Synthèse facturation" });
            form.ShowDialog();

            switch (form.GetString())
            {
                case "Fiche palette":
                    List<string> row0 = new List<string>();
                    int rowidx = -1;

                    if (DGV1.SelectedRows.Count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Aucune ligne sélectionnée"); break;
                    }
                    foreach (System.Windows.Forms.DataGridViewRow row in DGV1.SelectedRows)
                    {
                        // Until the user says yes, each row asks again with the count still left.
                        // For example, with 3 rows selected, refusing twice asks about 3 and then
                        // 2, and the third row asks about 1.
                        if (ask1 == false)
                        {
                            rowidx++;
                            int qq = DGV1.SelectedRows.Count - rowidx;
                            bool ask = Local.MyQuestion(this,
                                "Voulez-vous imprimer " + qq.ToString() + " palettes en une fois ?", false);
                            if (ask)
                            {
                                PrintLib.m_impressionDratatro = true;
                                ask1 = true;
                            }
                        }
                        // Every cell of the row is passed as text, so no cell Value may be null.
                        // row0 is cleared after each palette so rows do not mix.
                        foreach (System.Windows.Forms.DataGridViewCell cc in row.Cells)
                            row0.Add(cc.Value.ToString());

                        PrintLib.PaletteDratatro(row0);
                        row0.Clear();
                    }
                    break;
                case "Synthèse":
                    PrintLib.SyntheseDratatro(m_SODA, DGV1, uC_Search2.GetText());
                    break;
                case "Excel":
                    PrintLib.PrintExcelDratatro(m_SODA, DGV1, "ETAT");
                    break;
                case "Synthèse facturation":
                    PrintLib.SyntheseFacturationDratatro(m_SODA, this);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Prints the selected rows as text lines, with column positions taken from the [PRINT]
        /// settings. DRATATRO_3 uses its own print menu instead.
        /// </summary>
        void buttonPrint_Click_1(object sender, System.EventArgs e)
        {
            if (CConfig.Custom == CConfig.OEM.DRATATRO_3)
            {
                SpecialPrintDratatro();
                return;
            }

            {
                int countrows = DGV1.SelectedRows.Count;
                if (countrows == 0)
                {
                    string msge = "Please select lines with a clic on the left\r\n"
                        + "and Ctrl or Shift key";
                    string msgf = "Selectionnez une ou plusieurs lignes en cliquant à gauche\r\n"
                        + "avec les touches Ctrl ou Maj";
                    Local.MsgBox(msgf, msge);
                    return;
                }

                int countpos = 0;
                // Print positions come from the [PRINT] section, keys 1 to 30. A
                // value of -1 means the column is not printed.
                for (int i = 0; i < 30; i++)
                {
                    int ix = CConfig.GetIntValue("PRINT", (i + 1).ToString(), -1);
                    ListPositions.Add(ix); //  default -1 = no print
                    if (ix != -1) countpos++;
                }
                // With no position configured the user is told which setting to add, and printing
                // still goes on.
                if (countpos == 0) System.Windows.Forms.MessageBox.Show("Please use setting\r\n[PRINT]\r\n1=100\r\n2=200");
                m_ColPrintBarcode = CConfig.GetIntValue("PRINT", "BARCODE", -1);

                // A new printer object and m_FirstLine set to true make the next PrintList call,
                // which prints the headers, write the barcode title.
                LP = new CLinePrinter2();
                m_FirstLine = true;

                LP.SetSize(8);

                PrintLib.SetMyDefaultPrinter(DefaultPrinter);
                List<String> ColName = new List<string>();
                for (int jj = 0; jj < DGV1.Columns.Count; jj++)
                {
                    ColName.Add(DGV1.Columns[jj].HeaderText);
                }
                // A failure on the header line aborts before anything is printed.
                int ret = PrintList(ColName, false);
                if (ret != 0) return;

                // Rows are printed in the order of DGV1.SelectedRows.
                for (int index = 0; index < DGV1.SelectedRows.Count; index++)
                {
                    List<String> ColValue = new List<string>();
                    for (int jy = 0; jy < DGV1.Columns.Count; jy++)
                    {
                        ColValue.Add(Tools.ConvToString(DGV1.SelectedRows[index].Cells[jy].Value));
                    }
                    PrintList(ColValue, false);
                }
                LP.Print();
            }
        }

        void dataGridView1_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs anError)
        {
            // Every grid data error shows its context, and some contexts add a second message.
            System.Windows.Forms.MessageBox.Show("Error happened " + anError.Context.ToString());

            if (anError.Context == System.Windows.Forms.DataGridViewDataErrorContexts.Commit)
            {
                System.Windows.Forms.MessageBox.Show("Commit error");
            }
            if (anError.Context == System.Windows.Forms.DataGridViewDataErrorContexts.CurrentCellChange)
            {
                System.Windows.Forms.MessageBox.Show("Cell change");
            }
            if (anError.Context == System.Windows.Forms.DataGridViewDataErrorContexts.Parsing)
            {
            }
            if (anError.Context == System.Windows.Forms.DataGridViewDataErrorContexts.LeaveControl)
            {
                System.Windows.Forms.MessageBox.Show("leave control error");
            }

            // A constraint violation marks both the row and the cell with error text, and clearing
            // ThrowException keeps the grid from throwing it.
            if (anError.Exception is System.Data.ConstraintException)
            {
                System.Windows.Forms.DataGridView view = (System.Windows.Forms.DataGridView)sender;
                view.Rows[anError.RowIndex].ErrorText = "an error";
                view.Rows[anError.RowIndex].Cells[anError.ColumnIndex].ErrorText = "an error";

                anError.ThrowException = false;
            }
        }
        /// <summary>
        /// Shows the control in a new, non-modal window at a fixed place, sized 20 wider and 30
        /// taller than the control to allow for the window frame. Adding Ctrl to the form's
        /// controls takes it out of any earlier parent.
        /// </summary>
        void ShowPhoto(Control Ctrl)
        {
            m_PhotoForm = new System.Windows.Forms.Form();
            m_PhotoForm.Text = " Photo";
            m_PhotoForm.Location = new System.Drawing.Point(50, 50);
            m_PhotoForm.ShowIcon = false;
            m_PhotoForm.Size = new System.Drawing.Size(Ctrl.Size.Width + 20, Ctrl.Size.Height + 30);

            m_PhotoForm.Controls.Add(Ctrl);
            m_PhotoForm.Show();
        }
        /// <summary>
        /// With a photo file on disk, a plain click opens it, while holding Ctrl asks whether to
        /// delete it. With no file an error message is shown. Every path returns 0.
        /// </summary>
        int PhotoCreate(string reference)
        {
            string filepath = IxroZa.CPhotoAlbum.GetPhotoFile(reference);
            if (filepath != null)
            {
                if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
                {
                    bool ret = Local.MyQuestion(this, "Voulez-vous supprimer " + filepath + " ?", false);
                    if (ret) { System.IO.File.Delete(filepath); }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    Tools.Launcher(filepath, true);
                    return 0;
                }
            }
            else
            {
                int ret = 1;

                if (ret != 0)
                {
                    System.Windows.Forms.MessageBox.Show("Impossible de lier la photo, erreur : " + ret.ToString());
                }
            }
            return 0;
        }
    }
}
