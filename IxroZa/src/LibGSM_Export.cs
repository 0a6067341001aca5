/*
 * Writes grid or query data to semicolon-separated files and uploads files through WellaNia.CFtp.
 * ExportRefQty and ExportQUANEVIA write a header row and then every grid row, or only the selected
 * rows when any are selected. Lines that fail to write are appended to the shared static
 * m_ErrorReport. FromRequestToCSV loads a query through LibGSM into an unshown grid, saves it with
 * DGV_CopyToCSV2, and records the loaded row count in m_LinesExported. SendFile builds the target
 * address from a destination and the file name, then uploads.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using TelneRo;

namespace IxroZa
{
    public class LibGSM_Export
    {
        /// <summary>
        /// Shared by both grid exports and only ever appended to here; each failure adds the
        /// exception message and then the line text.
        /// </summary>
        static string m_ErrorReport = "";
        // Columns of the web file: Reference, Quantite, PUA, PUV, Prix, Mini, Maxi
        static readonly string[] m_RefQtyColumns = { "Reference", "Quantite", "PUA", "PUV", "PUV2", "Mini", "Maxi" };

        // ***********************************************************************
        public static void ExportRefQty(string FileName, DataGridView DataGrid, string Msg1, string Msg2, string MsgErr, char SEP = ';')
        {
            StreamWriter SW = new StreamWriter(FileName, false, Encoding.GetEncoding("UTF-8")); if (SW == null) return;
            // When any row is selected only selected rows are exported; an empty grid leaves an
            // empty file without a header.
            int count = DataGrid.Rows.Count; bool Ligne_Selectionnee = (DataGrid.SelectedRows.Count != 0); if (count == 0) { SW.Close(); return; }

            // Every listed column must exist in the grid; each header cell, the last included,
            // ends with SEP, and data lines end the same way.
            foreach (string Col in m_RefQtyColumns) SW.Write(DataGrid.Columns[Col].HeaderText + SEP);
            SW.WriteLine();

            int ExportedCount = 0; int ErrorCount = 0;
            for (int i = 0; i < count; i++)
            {
                if (Ligne_Selectionnee == false || DataGrid.Rows[i].Selected == true)
                {
                    string LigneCSV = MakeLineCSVRefQty(DataGrid.Rows[i], SEP);
                    try { SW.WriteLine(LigneCSV); ExportedCount++; }
                    catch (Exception e) { ErrorCount++; m_ErrorReport = m_ErrorReport + e.Message + "\r\n" + LigneCSV + "\r\n"; }
                }
            }
            SW.Close();
            if (Msg1 != null)
            {
                // A null Msg1 suppresses this summary message.
                string Message = Msg1 + " " + ExportedCount.ToString() + "  " + Msg2 + " " + FileName;
                MessageBox.Show(Message);
            }
            if (ErrorCount != 0)
            {
                MessageBox.Show(ErrorCount.ToString() + " " + MsgErr);
            }
        }

        // ***********************************************************************
        public static int ExportSage()
        {
            MessageBox.Show("Export Sage");
            return 0;
        }

        // ***********************************************************************
        public static string MakeLineCSVRefQty(DataGridViewRow row, char SEP = ';')
        {
            string str = "";

            // A null cell gives an empty field through ?., so every line keeps seven fields.
            foreach (string Col in m_RefQtyColumns) str += row.Cells[Col].Value?.ToString() + SEP;
            return str;
        }

        // ***********************************************************************
        public static void ExportCsvRefQty(DataGridView DGV, string FileName)
        {
            if (File.Exists(FileName)) File.Delete(FileName);
            string Msg1 = "Enregistré"; //"Exported"
            string Msg2 = "dans le fichier"; // "in file"
            string MsgErr = "lignes incorrectes"; //"error Lines"
            // Uses the default ';' separator and fixed French message texts.
            ExportRefQty(FileName, DGV, Msg1, Msg2, MsgErr);
        }

        // *******************************************************************************
        public static int SendFile(string FileName, string Destination, string user, string pass)
        {
            // Any path containing ".db" anywhere is skipped and reported as success.
            if (FileName.Contains(".db")) return 0;

            // For example, destination D and file c:\x\b.csv give D/b.csv.
            string url = Destination + "/" + Path.GetFileName(FileName);

            // The login is set on CFtp's static state before the address is checked.
            WellaNia.CFtp.SetLogin(user, pass);
            Uri ValidUri = WellaNia.CFtp.GetUri(url);
            if (ValidUri == null)
            {
                MessageBox.Show("Adresse serveur incorrecte"); //"Server address error");
                return 1;
            }

            int retVal = WellaNia.CFtp.CreateFileOnServer2(ValidUri, FileName);
            if (retVal != 0) MessageBox.Show(WellaNia.CFtp.m_ErrorMsg);
            return retVal;
        }

        // ***********************************************************************
        public static void ExportQUANEVIA(string FileName, DataGridView DataGrid)
        {
            // Zero-based grid column indexes to export; the header writes these columns in grid
            // order.
            List<int> cols = new List<int>(); cols.Add(2); cols.Add(3); cols.Add(4); cols.Add(5); cols.Add(6); cols.Add(11); cols.Add(12);

            StreamWriter SW = new StreamWriter(FileName, false, Encoding.GetEncoding("UTF-8")); if (SW == null) return;
            int count = DataGrid.Rows.Count;
            bool Ligne_Selectionnee = (DataGrid.SelectedRows.Count != 0);

            for (int i = 0; i < DataGrid.Columns.Count; i++)
            {
                if (cols.IndexOf(i) != -1)  // Not found => discard column
                    SW.Write(DataGrid.Columns[i].HeaderText + ";");
            }
            SW.WriteLine();

            int ExportedCount = 0; int ErrorCount = 0;
            for (int i = 0; i < count; i++)
            {
                if (Ligne_Selectionnee == false || DataGrid.Rows[i].Selected == true)
                {
                    string LigneCSV = DGV.MakeLineCSV(DataGrid.Rows[i], cols, ';');
                    try { SW.WriteLine(LigneCSV); ExportedCount++; }
                    catch (Exception e) { ErrorCount++; m_ErrorReport = m_ErrorReport + e.Message + "\r\n" + LigneCSV + "\r\n"; }
                }
            }
            SW.Close();
        }

        public int m_LinesExported = 0;     // lignes du dernier FromRequestToCSV

        // ***********************************************************************
        public int FromRequestToCSV(LibGSM GSM, string req, string fileName, bool colRenaming=false, string section="")
        {
            int retVal = 0;
            // The grid is placed on a form that is never shown before the table is bound to it.
            Form form1 = new Form();
            DataGridView DGV = new DataGridView();
            form1.Controls.Add(DGV);

            DataTable t = new DataTable();
            t.AcceptChanges();

            GSM.Open(null);
            retVal = GSM.LoadTable(req, t);
            // Recorded before the error check, so it is set even when loading fails.
            m_LinesExported = t.Rows.Count;
            DataView view = new DataView(t);
            DGV.DataSource = view;

            if (retVal > 0) { MessageBox.Show(GSM.ErrorMsg); return retVal; }

            DGV.AllowUserToAddRows = false; DGV.Update(); DGV.Refresh();

            // Columns are renamed only when renaming is requested and a section name is given.
            if (colRenaming && TelneRo.Tools.IsValidString(section))
            {
                ProductGridTools.CustomizeDGV(DGV, section);
            }
            
            retVal = TelneRo.DGV.DGV_CopyToCSV2(fileName, DGV, true, ";");
            GSM.Close();

            // A successful export of zero rows returns 500, so callers can tell an empty result
            // from a successful one.
            if (retVal == 0 && DGV.Rows.Count < 1) retVal = 500;
            return retVal;
        }
    }
}
