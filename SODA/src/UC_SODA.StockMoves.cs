using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace SODA
{
    /// <summary>
    /// Handlers wired by the designer and the methods the other parts of UC_SODA call: totals,
    /// deliveries, cuts, stock movements, imports and the Dorbelix search panel.
    /// </summary>
    public partial class UC_SODA : TelneRo.UC_Mother
    {
        #region Grid and buttons
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The clicked column is the field the record editor gives the focus to.
            if (e.ColumnIndex >= 0) m_SelectedField = e.ColumnIndex;
        }

        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click on a row outside the selection selects it, so the right-click
            // helpers work on the row under the mouse.
            if (e.Button != MouseButtons.Right || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (!DGV1.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected)
            {
                DGV1.ClearSelection();
                DGV1.CurrentCell = DGV1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                DGV1.Rows[e.RowIndex].Selected = true;
            }
            // Mono's grid scrolls on a right click and then raises CellMouseClick on another cell
            // or none: the right-click helpers run from here.
            dataGridView1_CellMouseClick(sender, e);
        }

        private void buttonTotal_Click(object sender, EventArgs e)
        {
            Total();
        }

        private void comboBoxMulti_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_InitMultiStockDone) return;
            int i = comboBoxMultiStock.SelectedIndex;
            if (i < 0 || m_Stocks[i] == null || m_Stocks[i].Directory == Environment.CurrentDirectory) return;
            if (m_Stocks[i].Launch() == 0) Application.Exit();
        }

        /// <summary>
        /// Totals of the shown grid for the columns given a [TOTAL] n entry (other than 0), or of
        /// the QUANTITY column when none is given.
        /// </summary>
        private void Total()
        {
            DataGridView G = m_ModeLogbook ? DGV2 : DGV1;
            List<string> Names = new List<string>();
            for (int i = 0; i < G.ColumnCount; i++) Names.Add(G.Columns[i].Name);
            string s = "";
            for (int i = 0; i < Format.m_Total.Count && i < G.ColumnCount; i++)
            {
                if (Format.m_Total[i] == '!' || Format.m_Total[i] == '0') continue;
                s += G.Columns[i].HeaderText + " : " + CDatagridSumSODA.Calculate3(G, Names, i).ToString() + "\r\n";
            }
            if (s == "" && Format.Quantite != null && G.Columns.Contains(Format.Quantite))
                s = Format.Quantite + " : " + CDatagridSumSODA.Calculate3(G, Names, G.Columns[Format.Quantite].Index).ToString();
            if (s == "") Local.MsgBox("Aucune colonne à totaliser ([TOTAL] n, [COLUMN] QUANTITY)", "No column to total ([TOTAL] n, [COLUMN] QUANTITY)");
            else MessageBox.Show(s, Local.Text("Total (" + G.Rows.Count.ToString() + " lignes)", "Total (" + G.Rows.Count.ToString() + " lines)"));
        }
        #endregion

        #region Stock movements
        private void DeleteLineFromLogbook(int LID)
        {
            m_SODA.Open();
            int rc = m_SODA.DeleteLogbook(LID);
            m_SODA.Close();
            m_SODA.Error(rc);
        }

        /// <summary>
        /// Delivery of the selected pallets: the quantity asked for each one (all by default).
        /// A whole pallet becomes LIVREE; a part lowers its quantity and weight, and the part and
        /// the weight of one unit are kept by ID for the delivery note. Returns the pallets delivered.
        /// </summary>
        private int Delivery()
        {
            m_DrataTroPartialOutputs = new Dictionary<int, decimal>();
            m_DrataTroUnitWeight = new Dictionary<int, decimal>();
            if (DGV1.SelectedRows.Count == 0)
            {
                Local.MsgBox("Aucune ligne sélectionnée", "No row selected");
                return 0;
            }
            int n = 0;
            m_SODA.Open();
            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                int id = Tools.ConvToInt(row.Cells[0].Value);
                decimal qty = Tools.ConvToDecimal3(row.Cells["Quantite"].Value);
                decimal weight = DGV1.Columns.Contains("PoidsPalette") ? Tools.ConvToDecimal3(row.Cells["PoidsPalette"].Value) : 0;
                FendatraMessageForm fm = new FendatraMessageForm();
                string answer = fm.GetString(Local.Text("Quantité livrée, palette ", "Quantity delivered, pallet ") + id.ToString(), qty.ToString(CultureInfo.InvariantCulture));
                if (fm.m_Cancel || !Tools.IsValidString(answer)) continue;
                decimal part = Tools.ConvToDecimal3(answer);
                if (part <= 0) continue;
                string sql;
                if (part >= qty) sql = "UPDATE t_data SET Statut = 'LIVREE' WHERE ID = " + id.ToString();
                else
                {
                    decimal unit = qty == 0 ? 0 : weight / qty;
                    m_DrataTroPartialOutputs[id] = part;
                    m_DrataTroUnitWeight[id] = unit;
                    sql = "UPDATE t_data SET Quantite = '" + (qty - part).ToString(CultureInfo.InvariantCulture) + "'";
                    if (DGV1.Columns.Contains("PoidsPalette")) sql += ", PoidsPalette = '" + Math.Round((qty - part) * unit, 2).ToString(CultureInfo.InvariantCulture) + "'";
                    sql += " WHERE ID = " + id.ToString();
                }
                int rc = m_SODA.NonQuery(sql);
                if (rc == 0) rc = m_SODA.InsertLogBook(CSODALib.LogType.Output, id);
                if (rc != 0) { m_SODA.Error(rc); continue; }
                n++;
            }
            m_SODA.Close();
            return n;
        }

        /// <summary>Cut of a roll: the cut dialog on the record, then the grid is reloaded.</summary>
        private void DecoupageGARDATRO(int id)
        {
            F_Custom66 f = new F_Custom66();
            f.Set(m_SODA, id);
            f.SetColors(CConfig.DesignColorWindow, CConfig.DesignColorButton);
            f.ShowDialog(this);
            RefreshAll();
        }

        /// <summary>
        /// Metal supply ("Entrée") or issue ("Sortie") of the selected rows: the quantity asked is
        /// added to or taken from the QUANTITY column, with a journal line Input or Output.
        /// </summary>
        private void ApproMetal(string Sens)
        {
            if (Format.Quantite == null || DGV1.SelectedRows.Count == 0) return;
            bool input = Sens == "Entrée";
            m_SODA.Open();
            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                int id = Tools.ConvToInt(row.Cells[0].Value);
                string answer = new FendatraMessageForm().GetString(Sens + " : " + Local.Text("quantité pour ", "quantity for ") + Tools.ConvToString(row.Cells[Format.ColBarCode].Value), "1");
                decimal q = Tools.ConvToDecimal3(answer);
                if (q <= 0) continue;
                decimal stock = Tools.ConvToDecimal3(m_SODA.GetValue("SELECT " + Format.Quantite + " FROM t_data WHERE ID=" + id.ToString()));
                stock = input ? stock + q : stock - q;
                int rc = m_SODA.NonQuery("UPDATE t_data SET " + Format.Quantite + " = '" + stock.ToString(CultureInfo.InvariantCulture) + "' WHERE ID=" + id.ToString());
                if (rc == 0) rc = m_SODA.InsertLogBook(input ? CSODALib.LogType.Input : CSODALib.LogType.Output, id);
                if (rc != 0) { m_SODA.Error(rc); break; }
            }
            m_SODA.Close();
            RefreshAll();
        }

        /// <summary>Output of one row (the first selected one unless given): its quantity less one.</summary>
        private string CustomOutputBelvaVia(bool multiple, DataGridViewRow row = null)
        {
            if (row == null) row = DGV1.SelectedRows[0];
            string q = Format.Quantite ?? "Quantite";
            return "UPDATE t_data SET " + q + " = " + q + " - 1 WHERE ID = " + Tools.ConvToInt(row.Cells[0].Value).ToString();
        }

        /// <summary>Shows the rows whose column of the current cell holds the value of that cell.</summary>
        private void FiltreArmor()
        {
            if (DGV1.CurrentCell == null) return;
            string col = DGV1.Columns[DGV1.CurrentCell.ColumnIndex].Name;
            RefreshFromDB("SELECT * FROM t_data WHERE " + col + " = '" + SqlQuote(Tools.ConvToString(DGV1.CurrentCell.Value)) + "'");
        }
        #endregion

        #region Imports
        private void ImportGARDATRO()
        {
            ImportCsvToData();
        }

        private void Import_SAGE_FENVODOR()
        {
            ImportCsvToData();
        }

        /// <summary>
        /// Adds to t_data the lines of a CSV file chosen by the user (";" separated, one header
        /// line, the values in the order of the columns after ID).
        /// </summary>
        private int ImportCsvToData()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "*.csv;*.txt|*.csv;*.txt";
            if (ofd.ShowDialog() != DialogResult.OK) return 0;
            string[] lines = File.ReadAllLines(ofd.FileName, System.Text.Encoding.Default);
            int n = 0;
            m_SODA.Open();
            m_SODA.InitDataClone();
            for (int i = 1; i < lines.Length; i++)
            {
                if (!Tools.IsValidString(lines[i].Trim())) continue;
                if (m_SODA.InsertData(lines[i], false, ';') != 0) break;
                n++;
            }
            m_SODA.Close();
            Local.MsgBox(n.ToString() + " lignes importées", n.ToString() + " lines imported");
            RefreshAll();
            return n;
        }
        #endregion

        #region DorbeLix
        /// <summary>Puts the brand panel among the search boxes and fills it.</summary>
        private void LoadCMSolution()
        {
            panelSearch2.Controls.Add(uC_CustomDorbeLix);
            m_SODA.Open();
            uC_CustomDorbeLix.SetMarques(m_SODA.ExecReadStringColumn("SELECT DISTINCT Marque FROM t_data ORDER BY Marque"));
            m_SODA.Close();
        }

        /// <summary>Condition on the checked brands, ending in " AND "; empty when none is checked.</summary>
        private string CheckboxesSearchDorbeLix()
        {
            if (uC_CustomDorbeLix == null) return "";
            List<string> L = uC_CustomDorbeLix.GetChecked();
            if (L.Count == 0) return "";
            m_req_MachineLink = "";
            foreach (string m in L) m_req_MachineLink += (m_req_MachineLink == "" ? "" : " OR ") + "Marque = '" + SqlQuote(m) + "'";
            return "(" + m_req_MachineLink + ") AND ";
        }

        /// <summary>The brands of the shown rows are offered in the panel.</summary>
        private void CheckboxesValueDorbeLix()
        {
            if (uC_CustomDorbeLix == null || !DGV1.Columns.Contains("Marque")) return;
            List<string> L = new List<string>();
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                string m = Tools.ConvToString(row.Cells["Marque"].Value);
                if (Tools.IsValidString(m) && !L.Contains(m)) L.Add(m);
            }
            L.Sort();
            uC_CustomDorbeLix.SetMarques(L);
        }

        /// <summary>Brand and machine link of a new record: the first checked brand, no link.</summary>
        private string[] CreateDorbeLix()
        {
            string marque = "";
            if (uC_CustomDorbeLix != null && uC_CustomDorbeLix.GetChecked().Count > 0) marque = uC_CustomDorbeLix.GetChecked()[0];
            return new string[] { marque, "" };
        }

        /// <summary>The DATE columns of t_data are shown as day/month/year, without the time.</summary>
        private void ReformatDate_DorbeLix(DataGridView G)
        {
            // The journal holds LID, LogDate, LogType before the columns of t_data.
            int shift = (G == DGV2) ? 3 : 0;
            for (int c = 1; c + shift < G.ColumnCount && c < Format.m_Type.Count; c++)
            {
                if (Format.m_Type[c] != "DATE") continue;
                foreach (DataGridViewRow row in G.Rows)
                {
                    DateTime d;
                    if (DateTime.TryParse(Tools.ConvToString(row.Cells[c + shift].Value), out d)) row.Cells[c + shift].Value = d.ToString("dd/MM/yyyy");
                }
            }
        }
        #endregion
    }
}
