/*
 * Helpers for WinForms DataGridView grids. They cover styling, reading the selected row's cells,
 * clipboard copy and paste, copying into another grid or a DataTable, CSV export and import, and
 * column lookups. Most readers start from DGV_GetSelectedRow, which returns the first entry of
 * SelectedRows. Clipboard paste splits text on '\n' and '\t' and writes each value through
 * DGV_CellCopy, which strips the leftover '\r'. CSV lines are built by MakeCSVLine or
 * MakeLineCSVLegacy. The ExportCSV family shares the static m_ErrorReport text and the m_Export*
 * and message fields at the end of the class, so exports influence each other through that state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;


namespace TelneRo
{
    /// <summary>
    /// API pour DataGridView et  datatable
    /// </summary>
    public static class DGV
    {
        
        /// <summary>
        /// Changer la couleur des lignes impaires d'un DataGridView
        /// </summary>
        public static void ChangeColor(DataGridView DGV, Color RGB)
        {
            // A new style object is assigned, so the grid's previous alternating style is replaced
            // as a whole and not only its back colour.
            DataGridViewCellStyle CellStyle = new DataGridViewCellStyle();
            CellStyle.BackColor = RGB; ;
            DGV.AlternatingRowsDefaultCellStyle = CellStyle;
        }

        /// <summary>
        /// Changer la couleur des lignes impaires d'un DataGridView en spiécifiant les composants RVB
        /// </summary>
        public static void ChangeColor(DataGridView DGV, int R, int G, int B)
        {
            // Each component is cast to byte, keeping its low 8 bits: 255 stays 255, 256 becomes 0
            // and 300 becomes 44; the three-value FromArgb gives an opaque colour.
            Color col= Color.FromArgb((byte)R, (byte)G, (byte)B);
            ChangeColor(DGV, col);

        }

        /// <summary>
        /// Retourner la ligne sélectionné
        /// </summary>
        public static DataGridViewRow DGV_GetSelectedRow(DataGridView DGV)
        {
            // SelectedRows holds rows only when whole rows are selected, for example through row
            // headers or full-row selection mode, so selecting single cells makes this return
            // null.
            if( DGV.SelectedRows ==null) return null;
            if( DGV.SelectedRows.Count ==0) return null;

            // With several rows selected only the first entry of the collection is returned; every
            // selected-row reader below goes through this.
            return DGV.SelectedRows[0];
        }

        /// <summary>
        /// Supprimer la ligne sélectionnée
        /// </summary>
        public static int DGV_DeleteSelectedRows(DataGridView DGV)
        {
            DataGridViewSelectedRowCollection col = DGV.SelectedRows;
            if (col == null) return 0;
            int n = col.Count;
            
            for (int row = 0; row < n; row++)
            {
                DataGridViewRow Row = col[row];
                DGV.Rows.Remove(Row);
            }
            // The count is taken before any removal, and 0 is returned when there is no selection
            // collection.
            return n;
        }


        /// <summary>
        /// Récupérer la valeur de l'objet contenu danse cellule par son index
        /// </summary>
        public static Object DGV_GetSelectedObject(DataGridView Grid, int Index)
        {
            // Null comes back both when no row is selected and when the cell value itself is null,
            // so callers cannot tell the two apart.
            DataGridViewRow SelRow = DGV_GetSelectedRow(Grid);
            if (SelRow == null) return null;
            DataGridViewCell cell = SelRow.Cells[Index];
            if (cell == null) return null;
            return cell.Value;
        }

        /// <summary>
        /// Récupérer la valeur de l'objet contenu danse cellule par son nom
        /// </summary>
        public static Object DGV_GetSelectedObject(DataGridView Grid, string ColName)
        {
            DataGridViewRow SelRow = DGV_GetSelectedRow(Grid);
            if (SelRow == null) return null;
            DataGridViewCell cell = SelRow.Cells[ColName];
            if (cell == null) return null;
            return cell.Value;
        }

        /// <summary>
        /// Retourner un objet par le nom de sa colonne
        /// </summary>
        public static Object DGV_GetSelectedObject(DataGridViewRow row, string colName)
        {
            // A column name the grid lacks gives null instead of reaching the Cells indexer;
            // GetRowReference relies on this for a missing "reference" column.
            if (!row.DataGridView.Columns.Contains(colName)) return null;
            return row.Cells[colName].Value;
        }

        
        /// <summary>
        /// Obtenir la valeur entière de la cellule de la ligne sélectionnée
        /// </summary>
        public static uint DGV_GetSelectedValue(DataGridView Grid, int Index)
        {
            DataGridViewRow SelRow = DGV_GetSelectedRow(Grid);
            if (SelRow == null) return 0;
            DataGridViewCell cell = SelRow.Cells[Index];
            if (cell == null) return 0;
            // An int is reinterpreted as uint with no range check, so -1 becomes 4294967295 in the
            // default unchecked context; any other type, such as long, decimal or string, yields
            // 0, the same as having no selection.
            if (cell.Value is int) return (uint)(int)cell.Value;
            if (cell.Value is uint) return (uint)cell.Value;
            return 0;
        }


        /// <summary>
        /// Obtenir la première valeur de la ligne sélectionnée.
        /// </summary>
        public static uint DGV_GetSelectedValue(DataGridView Grid)
        {
            // Reads column 0 of the selected row only.
            return DGV_GetSelectedValue(Grid, 0);
        }

        /// <summary>
        /// Retourner une référence stockée en première colonne de la grille
        /// </summary>
        public static string DGV_GetSelectedReference(DataGridView Grid)
        {
            DataGridViewRow SelRow = DGV_GetSelectedRow(Grid);
            if (SelRow == null) return null;
            DataGridViewCell cell = SelRow.Cells[0];
            if (cell == null) return null;
            // A non-string value in the first column, such as a number, gives null rather than its
            // text.
            if (cell.Value is string) return (string)cell.Value;
            return null;
        }

        public static string GetRowReference(DataGridViewRow row)
        {
            string Ref = "";
            // The column is looked up by the name "reference"; when it is missing,
            // Tools.ConvToString receives null and its result for null is returned.
            object obj = DGV_GetSelectedObject(row, "reference");
            Ref = Tools.ConvToString(obj);
            return Ref;
        }

        public static int GetRowId(DataGridViewRow row)
        {
            int id = 0;
            // 0 is returned when the grid has no "id" column; otherwise the result is whatever
            // Tools.ConvToInt gives for the cell's value.
            if (row.DataGridView.Columns.Contains("id"))
            {
                id = Tools.ConvToInt(row.Cells["id"].Value);
            }

            return id;
        }


        /// <summary>
        /// Mettre à jour le DGV
        /// </summary>
        public static void UpdateRowCount(DataGridView DGV, Label counter, bool relocate = true )
        {
            // Rows.Count includes the empty new-row placeholder when users may add rows, so an
            // editable grid with 5 data rows shows 6.
            counter.Text = DGV.Rows.Count.ToString();
            int n = DGV.SelectedRows.Count;
            if( n > 0)
            { 
                counter.Text = Tools.CutStringAfter(counter.Text , " / ");

                // With a selection the text becomes the selected count, " / ", then the total,
                // e.g. 2 selected of 10 rows gives "2 / 10"; CutStringAfter runs on the fresh
                // count text before the prefix is added.
                counter.Text = n.ToString() + " / " + counter.Text;
            }
            // Places the label just above the grid with right edges aligned: a grid at X 10, Y 50,
            // width 400 and a 60 by 15 label gives X 350, Y 35.
            if(relocate)counter.Location = new Point(DGV.Location.X + DGV.Width - counter.Width, DGV.Location.Y - counter.Height);
        }

        /// <summary>
        /// Afficher le nombre de lignes visibles et sélectionnées
        /// </summary>
        public static void UpdateVisibleRowsCount(DataGridView DGV, Label counter, bool relocate = true) 
        {

            // Only rows whose Visible is true are counted, so hidden rows leave the total, while
            // the selected count still comes from SelectedRows.
            counter.Text = DGV.Rows.Cast<DataGridViewRow>().Where(row => row.Visible).Count().ToString();
 
            int n = DGV.SelectedRows.Count;
            if (n > 0)
            {
                counter.Text = Tools.CutStringAfter(counter.Text, " / ");

                counter.Text = n.ToString() + " / " + counter.Text;
            }
            if (relocate) counter.Location = new Point(DGV.Location.X + DGV.Width - counter.Width, DGV.Location.Y - counter.Height);
        }

        /// <summary>
        /// Copier une valeur dans une cellule
        /// </summary>
        public static void DGV_CellCopy(DataGridViewCell MyCell, string Val)
        {
            // Trim removes '\r' only at the two ends; DGV_Paste splits on '\n', so the last field
            // of a "\r\n" line would otherwise keep its carriage return.
            Val = Val.Trim('\r');
            
            MyCell.Value = Val;

        }

        /// <summary>
        /// Copier la sélection de la grille dans le presse-papiers
        /// </summary>
        /// <returns>nombre de lignes copiées</returns>
        public static int DGV_Copy(DataGridView DGV)
        {

            // A null result means there is nothing to copy, and 0 is returned without touching the
            // clipboard.
            DataObject dataObj = DGV.GetClipboardContent();

            
            if (dataObj == null)
            {
                return 0;
            }
            // The text is read back from the clipboard after setting it, so the count comes from
            // the text form placed there.
            Clipboard.SetDataObject(dataObj);

            string mystring = Clipboard.GetText();
            // The count is the number of '\n' plus one: "a\r\nb\r\n" splits into "a\r", "b\r" and
            // "" and gives 3.
            string[] lines = mystring.Split('\n');
            int lineCount = 0;

            foreach (string line in lines)
            {
                lineCount++;
            }

            return lineCount;

        }

        /// <summary>
        /// Coller à partir d'une ligne et d'une colonne spécifiées
        /// </summary>
        public static int DGV_Paste(DataGridView DGV, int row , int col, bool UseFirstRow )
        {


            string mystring = Clipboard.GetText();

            if (mystring.Length == 0) return 0;

            string[] lines = mystring.Split('\n');
            int lineCount = 0;

            foreach (string line in lines) lineCount++;
           
         
            // Before any value is written, lineCount blank rows are inserted at the start row, so
            // existing rows from that index move down by that many.
            DGV.Rows.Insert(row , lineCount);

            foreach (string line in lines)
            {
                // When UseFirstRow is false and the paste starts at row 0, the first line is
                // skipped, though row still advances past it.
                if (UseFirstRow || row != 0)
                {
                    // An empty line, such as the one after a trailing '\n', ends the paste.
                    if (line.Length == 0) break;

             
                
                    if (row < DGV.RowCount) ;
                    else
                    {
                        DataGridViewRow NewRow = new DataGridViewRow();
                        DGV.Rows.Add(NewRow);

                    }

                    string[] sep = line.Split('\t');

                    // A line with fewer than two tab-separated fields stops the whole paste, not
                    // only that line.
                    if (sep.Length < 2) break;
                   
                    for (int colindex = 0; colindex < sep.GetLength(0); colindex++)
                    {
                        // Fields that would land past the last column are dropped.
                        if (col + colindex >= DGV.ColumnCount) break;
                        else
                        {

                         
                            DataGridViewCell cell = DGV[col + colindex, row];


                            // Field colindex+1 goes to column col+colindex, so the first field of
                            // a line is never stored: "x\t5\t7" pasted at column 2 puts "5" in
                            // column 2 and "7" in column 3, and the third pass finds no field 3.
                            if (sep.Length > colindex + 1)
                            {
                                DGV_CellCopy(cell, sep[colindex + 1]);
                            }



                        }
                    }
                }
                row++;
            }

            // The clipboard is emptied after a paste; the return counts every split line,
            // including skipped ones.
            Clipboard.Clear();
            return lineCount;
        }


        /// <summary>
        /// Coller sur la ligne sélectionnée
        /// </summary>
        public static int DGV_PasteSel(DataGridView DGV)
        {
            // The paste starts at the current cell, which may differ from the selected rows.
            int row = DGV.CurrentCell.RowIndex;
            int col = DGV.CurrentCell.ColumnIndex;
            return DGV_Paste(DGV, row, col, false);
          }

        /// <summary>
        /// Coller la totalité
        /// </summary>
        public static int DGV_PasteAll(DataGridView DGV)
        {


            string mystring = Clipboard.GetText();

            // Passing true means the first clipboard line is written at row 0, unlike DGV_PasteSel
            // when the current row is 0.
            return DGV_Paste(DGV, 0,0 , true);
        }

        /// <summary>
        /// Copie intégrale entre deux grilles
        /// </summary>
        public static int DGV_CopyAll(DataGridView Source, DataGridView Dest)
        {

            // Columns are appended after any that Dest already has, while cells are written by
            // index from 0, so the copy lines up only with an empty Dest.
            for( int n=0;n < Source.Columns.Count; n++)
            {
                Dest.Columns.Add(Source.Columns[n].Name, Source.Columns[n].HeaderText);
            }


            // Blank rows are created first so each source row index maps to the same index in
            // Dest.
            for (int n = 0; n < Source.Rows.Count; n++)
            {
                DataGridViewRow row = new DataGridViewRow();
                
               Dest.Rows.Add(row);
            }

            for (int rowIndexInSource = 0; rowIndexInSource < Source.Rows.Count; rowIndexInSource++)
            {
                DataGridViewRow rowInSource = Source.Rows[rowIndexInSource];
                for (int columnIndex = 0; columnIndex < rowInSource.Cells.Count; columnIndex++)
                {
                    
                    DataGridViewCell cellInSource = rowInSource.Cells[columnIndex];
                    // Each cell is replaced by a clone of the source cell, which carries its cell
                    // type and style, and the value is then set separately.
                    Dest.Rows[rowIndexInSource].Cells[columnIndex] = (DataGridViewCell)cellInSource.Clone();
                    Dest.Rows[rowIndexInSource].Cells[columnIndex].Value = cellInSource.Value;

                }

            }

            // Source.Rows.Count includes the new-row placeholder when the source allows adding
            // rows, so that empty row is copied too.
            return Source.Rows.Count;
        }
        public static int DGV_CopyAll(DataGridView Source, DataTable Dest)
        {
            for (int n = 0; n < Source.Columns.Count; n++)
            {
                // DataTable columns are added by name only, so each gets the default string type.
                Dest.Columns.Add(Source.Columns[n].Name );
            }


            for (int i = 0; i < Source.Rows.Count; i++)
            {
                DataGridViewRow row = new DataGridViewRow();

                Dest.Rows.Add(row);
            }

            for (int rowIndexInSource = 0; rowIndexInSource < Source.Rows.Count; rowIndexInSource++)
            {
                DataGridViewRow rowInSource = Source.Rows[rowIndexInSource];

                DataRow rowInDest = Dest.Rows[rowIndexInSource];
                for (int columnIndex = 0; columnIndex < rowInSource.Cells.Count; columnIndex++)
                {

                    DataGridViewCell cellInSource = rowInSource.Cells[columnIndex];
                    rowInDest[columnIndex] = cellInSource.Value;

                }

            }

            return Source.Rows.Count;
        }


        /// <summary>
        /// Trouver un texte dans la colonne désignée
        /// indice de la ligne retrouvée , -1 si non retouvée
        /// </summary>
        public static int DGV_FindText(DataGridView Source, string keyword, int Column)
        {
            int Index = -1;
    
            foreach (DataGridViewRow Row in Source.Rows)
            {
                if (Row.Index != Source.NewRowIndex)
                {
                    // Returns the first row whose cell text contains keyword, case-sensitive,
                    // using the current culture's comparison; the new-row placeholder is skipped,
                    // and -1 means no match.
                    if (Row.Cells[Column].Value != null && Row.Cells[Column].Value.ToString().IndexOf(keyword) > -1)
                    {
                    
                        Index = Row.Index;
                        break;
                    }
                }
            }
            return Index;
        }


        /// <summary>
        /// Transférer le Datagridview à la clippoard
        /// </summary>
        public static int DGV_CopyToClip(string str, DataGridView DGV)
        {
            Clipboard.Clear();
            // The text is str and a line break, then every cell value that passes
            // Tools.IsValidString2, each on its own line, so cells are not tab-separated and row
            // boundaries are not marked.
            str += "\r\n";
            int iFail = DGV.Rows.Count;

            foreach (DataGridViewRow row in DGV.Rows)
            {


                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell != null)
                    {
                        if (Tools.IsValidString2(cell.Value) == true)
                        {
                            str += (string)cell.Value;
                            str += "\r\n";
                        }
                    }

                }
            }
            Clipboard.SetText(str);
            // Always returns 0.
            return 0;

        }





        /// <summary>
        /// Construire la ligne d'en-tête CSV du DataGridView
        /// </summary>
        private static String MakeCSVHeader(DataGridView DGV, string sep)
        {
            string head = "";
            // Every header is followed by sep, so the line ends with a trailing separator, like
            // the data lines.
            for (int n = 0; n < DGV.Columns.Count; n++)
               head += DGV.Columns[n].HeaderText +sep; ;
            return head;
        }
        /// <summary>
        /// Convertir une ligne au format CSV
        /// </summary>
        public static String MakeLineCSVLegacy(DataGridViewRow row,char SEP = ';' , DataGridView DGV = null)
        {
            // HeaderText stays empty when no grid is passed, so neither special case below
            // applies; ExportCSV23 and ExportCSV call it that way, and only the ExportCSV2
            // overload with messages passes the grid.
            string str = "";
            string HeaderText = "";
            for (int n = 0; n < row.Cells.Count; n++)
            {


                int n2= row.Cells[n].ColumnIndex;
                if (DGV != null) HeaderText  = DGV.Columns[n2].HeaderText;
                
                if( HeaderText == "Reference")
                {
                    // A value in the "Reference" column that starts with "0" is written with a
                    // leading apostrophe, e.g. "0123" becomes "'0123".
                    if((row.Cells[n].Value?.ToString() ?? "").StartsWith("0"))
                    {
                        str += "'" + row.Cells[n].Value?.ToString() +SEP;
                        continue;
                    }
                }

                if (HeaderText == "DLUO")
                {
                    // For "DLUO" only the text before the first space is kept, e.g. "A B" gives
                    // "A".
                    if ((row.Cells[n].Value?.ToString() ?? "").Contains(" "))
                    {
                        string[] str2 = row.Cells[n].Value.ToString().Split(' ');

                        str += str2[0] + SEP;
                        continue;
                    }
                }

                // Every field, including the last, is followed by SEP, and a null value gives an
                // empty field.
                str += row.Cells[n].Value?.ToString() + SEP; ;
              
            }
            return str;
        }
        private static String MakeCSVLine(DataGridViewRow row,  string sep , bool SINCO=false )
        {
            string str = "";
            for (int n = 0; n < row.Cells.Count; n++)
            {
                // Each value is formatted by its runtime type; a type matched by none of the
                // tests, such as bool, gives an empty field followed by sep.
                object obj = row.Cells[n].Value;

                if (obj == null) 
                {
                    str += Tools.ConvToString(obj) + sep;
                }

                else
                {
                    Type typ = obj.GetType();
                    if (obj is int) str += obj.ToString();
                    if (obj is uint) str += obj.ToString();
                    if (SINCO)
                    {
                        // Four decimals with SINCO, two otherwise, and at least two integer
                        // digits: 3.14159 gives "03.1416" or "03.14"; decimal is converted to
                        // double first, and the decimal mark follows the current culture.
                        if (obj is double) str += ((double)obj).ToString("00.0000");
                        if (obj is decimal) str += ((double)(decimal)obj).ToString("00.0000");
                    }
                    else
                    {
                        if (obj is double) str += ((double)obj).ToString("00.00");
                        if (obj is decimal) str += ((double)(decimal)obj).ToString("00.00");
                    }
                    if (obj is DateTime)
                    {
                        DateTime t = (DateTime)obj;
                        // Dates use the current culture's short date form.
                        str += t.ToShortDateString();
                    }
                    if (obj is string)
                    {
                        string tmp = Tools.ConvToString(obj);
                        // "\r\n" inside a string becomes a space so the value stays on one line; a
                        // lone '\n' is kept.
                        tmp = tmp.Replace("\r\n", " ");
                        str = str + tmp;

                    }
                    // float goes through Tools.ConvToDecimal and Int64 through Tools.ConvToInt
                    // before being formatted.
                    if (obj is float) str += Tools.ConvToDecimal(obj).ToString("00.00");
                    if (obj is Int64) str += Tools.ConvToInt(obj).ToString();
                    str += sep;
                }
              
            }
            return str;
        }
        /// <summary>
        /// Transférer le DataGridview au format CSV
        /// </summary>
        public static int DGV_CopyToCSV(string FileName, DataGridView DGV)
        {
            // Returns 0 on success and 1 on any exception; no header line is written, and numbers
            // get two decimals.
            try
            {
                StreamWriter sw = new StreamWriter(FileName, false, System.Text.Encoding.UTF8);

                for (int n = 0; n < DGV.Rows.Count; n++)
                    sw.WriteLine(MakeCSVLine(DGV.Rows[n], ";", false));
                sw.Close();
            }
            catch
            {
                return 1;
            }
            return 0;

        }
        /// <summary>
        /// Transférer le DataGridview au format CSV
        /// </summary>
        public static int DGV_CopyToCSV2(string FileName, DataGridView DGV, bool Header ,  string sep = ";")
        {
            // Same as DGV_CopyToCSV, with an optional header line and a chosen separator.
            try
            {
                StreamWriter sw = new StreamWriter(FileName, false, System.Text.Encoding.UTF8);
               if(Header ) sw.WriteLine(MakeCSVHeader(DGV, sep));

                for (int n = 0; n < DGV.Rows.Count; n++)
                    sw.WriteLine(MakeCSVLine(DGV.Rows[n], sep));
                sw.Close();
            }
            catch
            {
                return 1;
            }
            return 0;

        }
        /// <summary>
        /// Transférer le DataGridview au format CSV
        /// </summary>
        public static int DGV_CopyToCSV3(string FileName, DataGridView DGV, bool Header, string sep = ";")
        {
            // Same as DGV_CopyToCSV2, except that numbers are written with four decimals.
            try
            {
                StreamWriter sw = new StreamWriter(FileName, false, System.Text.Encoding.UTF8);
                if (Header) sw.WriteLine(MakeCSVHeader(DGV, sep));

                for (int n = 0; n < DGV.Rows.Count; n++)
                    sw.WriteLine(MakeCSVLine(DGV.Rows[n], sep , true));
                sw.Close();
            }
            catch
            {
                return 1;
            }
            return 0;

        }

        /// <summary>
        /// Convertir une ligne au format CSV en filtrant certaines colonnes
        /// </summary>
        static public String MakeLineCSV(DataGridViewRow row , List<int> SelectedColumns, char SEP = ';')
        {
            string str = "";
            for (int n = 0; n < row.Cells.Count; n++)
            {
                // Columns are kept by their index in row.Cells and written in grid order, not in
                // the order of SelectedColumns; duplicates in the list have no effect.
                if (SelectedColumns.IndexOf(n) == -1)
                {

                }
                else
                {
                    str += row.Cells[n].Value?.ToString() + SEP; ;

                }
            }
            return str;
        }


        /// <summary>
        /// Writes the grid to FileName as described below; the success message is suppressed by
        /// Mute, while the error count and report always appear when a write fails.
        /// </summary>
        static public void ExportCSV23(bool Header, string FileName, DataGridView DataGrid, bool Mute, int QtyColumn, char SEP = ';')
        {

            int added;
            // m_ErrorReport is reset here and collects each failing line with its exception
            // message.
            m_ErrorReport = "Liste des 100 première erreurs" + "\r\n";
            StreamWriter outfile = new StreamWriter(FileName, false, System.Text.Encoding.UTF8);
            if (outfile == null)
            {
                return;
            }

            int Qty = DataGrid.Rows.Count;
            // Any selected row limits the export to selected rows, so one highlighted row exports
            // a single line; with no selection every row is written.
            bool SelectedOnly = DataGrid.SelectedRows.Count != 0;

            if (Header)
            {
                for (int n = 0; n < DataGrid.Columns.Count; n++)
                {
                    outfile.Write(DataGrid.Columns[n].HeaderText + SEP);

                }
                outfile.WriteLine();
            }

            int Saved = 0;
            int Error = 0;


            for (int row = 0; row < Qty; row++)
            {

                bool stop = false;

                if (SelectedOnly)
                {

                    if (DataGrid.Rows[row].Selected) stop = false;
                    else stop = true;
                }


                if (stop == false)
                {

                    string line;

                   

                    line = MakeLineCSVLegacy(DataGrid.Rows[row], SEP);

                    try
                    {
                        outfile.WriteLine(line);
                        
                        Saved++;
                        // When QtyColumn is not -1, the line is repeated by that column's value: 3
                        // gives added = 2 and two more copies, three in all; 0, 1 or a negative
                        // value give one copy, and Saved still counts the line once.
                        if (QtyColumn != -1)
                        {
                            object cellval = DataGrid.Rows[row].Cells[QtyColumn].Value;
                            if(cellval != null )
                            {
                                added = Tools.ConvToInt(cellval) -1;
                                while (added-- > 0)
                                {
                                    outfile.WriteLine(line);                                }
                            }
                               
                        }
                    }
                    catch (Exception ex)
                    {
                        m_ErrorReport += line +"\r\n"+ ex.Message  ;
                        Error++;
                    }

                }


            }


            outfile.Close();
            // This summary uses fixed English words, unlike ExportCSV, which builds its summary
            // from m_Saved and m_LinesInFile.
            string s = Saved.ToString() + " lines in " + FileName;
            if (Mute == false )
            {
                MessageBox.Show(s);
            }    
            if (Error != 0)
            {
                MessageBox.Show(Error.ToString() + "  errors");
                MessageBox.Show(m_ErrorReport);
            }

        }
        static public void ExportCSV3(bool Header, string FileName, DataGridView DataGrid, int QuantityColumn, char SEP = ';')
        {
            // Always shows the summary and repeats lines by QuantityColumn.
            ExportCSV23(Header, FileName, DataGrid, false, QuantityColumn, SEP);
        }
        static public void ExportCSV2(bool Header, string FileName, DataGridView DataGrid, bool Mute=false)
        {
            // No repetition column; Mute chooses whether the summary is shown.
            ExportCSV23(Header, FileName, DataGrid, Mute, -1);
        }

        /// <summary>
        /// Exporter la grille au format CSV
        /// </summary>
        static public void ExportCSV(string FileName, DataGridView DataGrid, bool Mute = false, char SEP = ';')
        {
            // The report is reset without a trailing line break, so the first failing line is
            // appended on the same line.
            m_ErrorReport = "Liste des 100 première erreurs";

            StreamWriter outfile = null;
            // m_ExportUTF8 and m_ExportHeader are read once, then reset to true, so setting either
            // to false affects only the next ExportCSV call. UTF8Encoding(false) writes no byte
            // order mark; otherwise the file takes the system code page.
            if (m_ExportUTF8) outfile = new StreamWriter(FileName, false, new System.Text.UTF8Encoding(false));
            else outfile = new StreamWriter(FileName, false, System.Text.Encoding.Default);
            m_ExportUTF8 = true;
            if (outfile == null)
            {
                return;
            }

         

            int Qty = DataGrid.Rows.Count;
            // Same selection rule as ExportCSV23: any selected row limits the export to selected
            // rows.
            bool SelectedOnly = DataGrid.SelectedRows.Count != 0;

            if (m_ExportHeader)
            {
                for (int n = 0; n < DataGrid.Columns.Count; n++)
                {
                    outfile.Write(DataGrid.Columns[n].HeaderText + SEP);

                }
                outfile.WriteLine();
            }
            m_ExportHeader = true;

            int Saved = 0;
            int Error = 0;


            for (int row = 0; row < Qty; row++)
            {

                bool stop = false;

                if (SelectedOnly)
                {

                    if (DataGrid.Rows[row].Selected) stop = false;
                    else stop = true;
                }


                if (stop == false)
                {

                    string line;
                    line = MakeLineCSVLegacy(DataGrid.Rows[row], SEP);

                    try
                    {
                        outfile.WriteLine(line);
                        Saved++;
                    }
                    catch (Exception ex)
                    {
                        Error++;
                        m_ErrorReport += line + "\r\n" + ex.Message;
                    }

                }


            }


            outfile.Close();

           
            // The summary is built from m_Saved, the count, m_LinesInFile and the file name, e.g.
            // "Enregistré 12 lignes dans le fichier" followed by the name, so assigning those
            // fields changes the wording.
            string s = m_Saved + " " + Saved.ToString() + " " + m_LinesInFile + " " + FileName;
            if (Mute == false )
            {
                MessageBox.Show(s);
            }
            if (Error != 0)
            {
                MessageBox.Show(Error.ToString() + "  ligne(s) en erreur");

                MessageBox.Show(m_ErrorReport);
            }
        }

        /// <summary>
        /// Export avec affcihage personnalisés
        /// </summary>
        static public void ExportCSV2(string FileName, DataGridView DataGrid, string Msg1, string Msg2, string MsgErr, char SEP = ';')
        {

            StreamWriter outfile = new StreamWriter(FileName, false, System.Text.Encoding.UTF8);
            if(outfile == null) 
            {        
                return;   
            }
            {
                // The header is always written here, and the grid is passed to MakeLineCSVLegacy
                // so the "Reference" and "DLUO" rules apply.
                int Qty = DataGrid.Rows.Count;
                bool SelectedOnly = DataGrid.SelectedRows.Count != 0;


                for (int n = 0; n < DataGrid.Columns.Count; n++)
                {
                    outfile.Write(DataGrid.Columns[n].HeaderText + SEP);
                  
                }
                outfile.WriteLine();

                int Saved = 0;
                int Error = 0;


                for (int row = 0; row < Qty; row++)
                {

                    bool stop = false;

                    if (SelectedOnly)
                    {

                        if (DataGrid.Rows[row].Selected ) stop = false;
                        else stop = true;
                    }


                    if (stop == false)
                    {

                        string line;

                        line = MakeLineCSVLegacy(DataGrid.Rows[row],SEP, DataGrid);

                        try
                        {
                            outfile.WriteLine(line);
                            Saved++;
                        }
                        catch (Exception ex)
                        {
                            Error++;
                            // This method neither resets nor shows m_ErrorReport, so errors pile
                            // up on top of whatever an earlier export left.
                            m_ErrorReport += ex.Message + "\r\n" + line + "\r\n";
                        }

                    }


                }
                

                outfile.Close();
                // A null Msg1 suppresses the success message; the error count with MsgErr is shown
                // whenever a write fails.
                if (Msg1 != null)
                {
                    string s = Msg1 + " " + Saved.ToString() + "  " + Msg2 + " " + FileName;
                    MessageBox.Show(s);
                }
                if (Error != 0)
                {
                    MessageBox.Show(Error.ToString() + " " + MsgErr);
                }


            }

        }



        /// <summary>
        /// Importer l'intégralité du fichier
        /// </summary>
        public static int ImportCSV(string FileName, DataGridView dgv, char Separator = ';')
        {
            // The result counts lines consumed, header included, so a header and 3 data lines give
            // 4.
            int lg = 0;

            StreamReader file = new StreamReader(FileName, System.Text.Encoding.UTF8);
            if (file == null) return 0;

            while (!file.EndOfStream)
            {
                string Line = file.ReadLine();
                if (Line == null) break;
                // Fields are split on Separator with no quote handling, so a separator inside a
                // quoted value starts a new field.
                string[] sep = Line.Split(Separator);

                // Reading stops at the first line with fewer than two fields, such as an empty
                // line, and later lines are ignored.
                if (sep.Length < 2) break;

                if (lg == 0)
                {
                    // The first line creates one column per field, using the field as both name
                    // and header text, after any columns already present.
                    for (int n = 0; n < sep.Length; n++)
                        dgv.Columns.Add(sep[n], sep[n]);
                }
                else
                    dgv.Rows.Add(sep);


                lg++;
            }
            file.Close();

            return lg;
        }



        /// <summary>
        /// Retourner une colonne par son nom
        /// </summary>
        public static DataGridViewColumn GetColumnByName(DataGridView DGV, string str)
        {
            // Compares Name, not HeaderText, with an exact case-sensitive match, and returns the
            // first match or null.
            foreach (DataGridViewColumn A in DGV.Columns)
            {
                if( A.Name == str) return A;

            }
            return null;
        }
        public static void HideColumnIfExists(DataGridView DGV, string colName)
        {
            if (DGV.Columns.Contains(colName))
            {
                DGV.Columns[colName].Visible = false;
            }
        }

        /// <summary>
        /// Construire la requête pour un DataGridView à partir du mode Virtual sur base des en-têttes de colonnes.
        /// </summary>
        public static string GetSearchRequest(DataGridView DGV)
        {
            // Builds one OR clause per column from its Name and the literal text MySearch: columns
            // a and b give "a LIKE '%MySearch%'  OR b LIKE '%MySearch%' ", and a grid with no
            // columns gives an empty string.
            string str = "";
            int n = 0;
            foreach (DataGridViewColumn col in DGV.Columns)
            {
                if (n > 0) str += " OR ";
                str += col.Name + " LIKE '%MySearch%' ";
                n++;
            }
            return str;
        }

        public static List<string> GetColumnsName( DataGridView dgv)
        {
            List<string> l = new List<string>();
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // Names are returned in the order of the Columns collection.
                l.Add(col.Name);
            }
            return l;
        }
        /// <summary>
        /// Lignes et en-tête plus hauts, en-tête en gras
        /// </summary>
        public static void ChangeDesign(DataGridView dgv , bool Virtual = false)
        {
            // These are the same height and bold header settings that the FendatraDGV constructor
            // applies.
            dgv.RowTemplate.Height = 30;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;

            dgv.ColumnHeadersHeight = 30;
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font(dgv.Font, FontStyle.Bold);

          


            if (Virtual)
            {
                // With VirtualMode set, the grid asks for cell values through its CellValueNeeded
                // event instead of storing them.
                dgv.VirtualMode = true;
                // DoubleBuffered is protected on DataGridView, so it is set through reflection
                // with NonPublic binding.
                typeof(DataGridView).InvokeMember("DoubleBuffered",
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.SetProperty,
                    null, dgv, new object[] { true });
            }
        }

        public static void NormalizeColumnsNames(DataGridView dgv)
        {
           
            

            foreach ( DataGridViewColumn col in dgv.Columns)
            {
                // Names become lower case, and header text gets a capital first letter with the
                // rest lowered: "UNIT Price" gives "Unit price"; empty headers are left as they
                // are.
                col.Name = col.Name.ToLower();
                if (col.HeaderText.Length > 0)
                    col.HeaderText = col.HeaderText.First().ToString().ToUpper() + col.HeaderText.Substring(1).ToLower();
            }
            
        }
        /// <summary>
        /// Takes a FendatraDGV but returns a plain DataGridView with cloned columns and the values
        /// of every row except the new-row placeholder; styles set on individual source cells are
        /// not copied.
        /// </summary>
        public static DataGridView CloneDataGridView(FendatraDGV sourceDGV)
        {
            DataGridView newDGV = new DataGridView();

            // Clone columns
            foreach (DataGridViewColumn column in sourceDGV.Columns)
                newDGV.Columns.Add((DataGridViewColumn)column.Clone());

            // Clone rows and cell values
            foreach (DataGridViewRow row in sourceDGV.Rows)
            {
                if (!row.IsNewRow)
                {
                    // Rows.Add() returns the index of the added row, which is then used to fill
                    // its cells.
                    int rowIndex = newDGV.Rows.Add();
                    for (int i = 0; i < row.Cells.Count; i++)
                        newDGV.Rows[rowIndex].Cells[i].Value = row.Cells[i].Value;
                }
            }

            return newDGV;
        }


        /// <summary>
        /// Holds the error text of the last export; ExportCSV23 and ExportCSV reset it, and the
        /// ExportCSV2 overload with messages only appends to it.
        /// </summary>
        private static string m_ErrorReport ="";
        
        public static bool m_ExportHeader = true;

        public static bool m_ExportUTF8 = true;

        /// <summary>
        /// Words placed around the count in ExportCSV's summary message.
        /// </summary>
        public static string m_Saved = "Enregistré";
        public static string m_LinesInFile = "lignes dans le fichier";
    }


}
