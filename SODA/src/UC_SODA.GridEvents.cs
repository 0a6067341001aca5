/*
 * Handles the grid, search and date-button events of this control, mostly by building a query or
 * acting on selected rows and then reloading the grids through RefreshFromDB or RefreshAll.
 * Deletions in the main grid and the logbook grid both need the Ctrl key held and a confirmation,
 * and logbook deletion is also gated by the LogbookModif setting. Column widths of the three grids
 * are written to one shared text file whenever they change, except while m_LoadingColWidth is set.
 * On close, the two search combo boxes are saved before the base close runs.
 */
#define SQL
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BarcodeLib;
using IxroZa;
using TelneRo;

namespace SODA
{
    public partial class UC_SODA : UC_Mother
    {
        void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Equality, not a bit test, so the reset runs only for Ctrl alone; Ctrl+Shift clicking
            // a header does nothing here.
            if(ModifierKeys == Keys.Control)
            {
                bool result;
                result = Local.MyQuestion(this, "Tout redimensionner ?", "Resize all ?", false);
                if (result == false) return;
                // Every column of the main grid is set to 30 pixels, which also fires
                // DGV1_ColumnWidthChanged once per column and so rewrites the saved widths unless
                // widths are being loaded.
                foreach (DataGridViewColumn item in DGV1.Columns) item.Width = 30;
            }
        } 

        void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Delete)
            {
                // Delete alone only shows a hint; the Ctrl check is what lets DeleteLines run, and
                // this handler asks no confirmation of its own.
                if(Tools.ControlKeyPressed())
                {
                    DeleteLines();
                }
                else
                {
                    Local.MsgBox("Utilisez le bouton MODIFIER pour supprimer une référence", "Use MODIF to delete line");
                }
            }
        }

        /// <summary>
        /// Blanks the text of the thirteen search controls' combo boxes; their items and modes are
        /// left as they are.
        /// </summary>
        void ClearSearch()
        {
            uC_Search1.comboBox1.Text = "";
            uC_Search2.comboBox1.Text = "";
            uC_Search3.comboBox1.Text = "";
            uC_Search4.comboBox1.Text = "";
            uC_Search5.comboBox1.Text = "";
            uC_Search6.comboBox1.Text = "";
            uC_Search7.comboBox1.Text = "";
            uC_Search8.comboBox1.Text = "";
            uC_Search9.comboBox1.Text = "";
            uC_Search10.comboBox1.Text = "";
            uC_Search11.comboBox1.Text = "";
            uC_Search12.comboBox1.Text = "";
            uC_Search13.comboBox1.Text = "";
        }

        void dataGridView3_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // An index of -1 means the row or column header was double-clicked, which has no data
            // row to open.
            if (e.ColumnIndex == -1) return;
            if (e.RowIndex == -1) return;
            if (CConfig.CUSTOM(CConfig.OEM.ICC))
            {
                F_SolnofenAnomalie f = new F_SolnofenAnomalie();
                DataGridViewRow r = DGV3.Rows[e.RowIndex];
                // The first cell must hold a boxed int and cells 1, 2, 3, 5 and 6 must be
                // non-null, or the cast or ToString throws before the form opens.
                f.Set(m_SODA, (int)r.Cells[0].Value, r.Cells[1].Value.ToString(), r.Cells[2].Value.ToString(), r.Cells[3].Value.ToString(), r.Cells[5].Value.ToString(), r.Cells[6].Value.ToString());
                f.SetColors(BackColor, button_Refresh.BackColor);
                f.ShowDialog();
            }
            // Not an else branch: if both customisations were active, the two dialogs would open
            // one after the other.
            if (CConfig.CUSTOM(CConfig.OEM.POMPEY))
            {
                F_Immobilisations f = new F_Immobilisations();
                DataGridViewRow r = DGV3.Rows[e.RowIndex];
                f.Set(m_SODA, (int)r.Cells[0].Value);
                f.SetColors(BackColor, button_Refresh.BackColor);
                f.ShowDialog();
            }
            // Runs after any double-click on a data cell, even when neither customisation applies,
            // so the grids reload each time.
            RefreshAll(null);
        }

        public override void MyClose(Control Mother = null)
        {
            Tools.SaveComboBox(comboBoxSearch2, m_FileComboSearch1);
            Tools.SaveComboBox(comboBoxSearch1, m_FileComboSearch2);
            base.MyClose(Mother);
        }

        void DGV1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The flag keeps width restoring from writing back to the file while it is being read;
            // all three grids share the file and are told apart by grid name.
            if(m_LoadingColWidth==false)FendatraGrid.SaveColWidth(DGV1, "TEMP\\sodagrids.txt", DGV1.Name);
        }

        void DGV2_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (m_LoadingColWidth == false) FendatraGrid.SaveColWidth(DGV2, "TEMP\\sodagrids.txt", DGV2.Name);
        }

        void DGV3_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (m_LoadingColWidth == false) FendatraGrid.SaveColWidth(DGV3, "TEMP\\sodagrids.txt", DGV3.Name);
        }

        void buttonPeriod_Click(object sender, System.EventArgs e)
        {
            string s1 = dateTimePicker1.Value.ToString("yyyy-MM-dd");
            // One day is added so the upper bound is midnight after the chosen end date, e.g. an
            // end day N gives s2 of day N+1 and entries logged late on day N are kept.
            DateTime datetime2 = dateTimePicker2.Value + new TimeSpan(1,0,0,0);
            string s2 = datetime2.ToString("yyyy-MM-dd");
            // Access-style date literals wrapped in #; replaced below by quoted strings when the
            // connection is MySQL.
            string dbQuery = "SELECT * FROM t_Logbook WHERE LogDate >= #"+ s1+ "# AND LogDate <= #"+s2+"#";
            if(m_SODA.GetConnexionMySQL())
            {
                dbQuery = "SELECT * FROM t_logbook WHERE LogDate BETWEEN '"+s1+"' AND '"+s2+"'";
            }
            RefreshFromDB(dbQuery);
        }

        /// <summary>
        /// Selects t_data rows whose arrival is strictly after Start's date and on or before End's
        /// date, using only the date part of each bound.
        /// </summary>
        void SearchPeriod(DateTime Start, DateTime End)
        {
            string s2 = End.ToString("yyyy-MM-dd");
            string s = Start.ToString("yyyy-MM-dd");
            string dbQuery = "SELECT* FROM t_data WHERE ";
            dbQuery += " (arrival > FORMAT('" + s + "', 'yyyy/mm/dd')) ";
            dbQuery += " AND (arrival <= FORMAT('" + s2 + "', 'yyyy/mm/dd'))";
            RefreshFromDB(dbQuery);
        }

        void buttonDates_Click(object sender, System.EventArgs e)
        {
            DateTime datetimeStop = DateTime.Now;
            // Last 15 days up to now.
            DateTime datetimeStart = datetimeStop - new TimeSpan(15, 0, 0, 0);
            SearchPeriod(datetimeStart, datetimeStop);
        }

        void buttonDate2_Click(object sender, System.EventArgs e)
        {
            DateTime datetimeStop = DateTime.Now;
            datetimeStop -= new TimeSpan(15, 0, 0, 0);
            // Stop is now minus 15 days and start is 14 days before that, so the window covers
            // from 29 to 15 days ago, just before the range of buttonDates_Click.
            DateTime datetimeStart = datetimeStop - new TimeSpan(14, 0, 0, 0);
            SearchPeriod(datetimeStart, datetimeStop);
        }

        void buttonDate3_Click(object sender, System.EventArgs e)
        {
            DateTime datetimeStop = DateTime.Now;
            datetimeStop -= new TimeSpan(10, 0, 0, 0);
            // MinValue as start means everything up to 10 days ago.
            DateTime datetimeStart = DateTime.MinValue;
            SearchPeriod(datetimeStart, datetimeStop);
        }

        void DGV2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // A LogbookModif of zero disables deletion in the logbook grid altogether.
                if(CConfig.LogbookModif == 0)
                {
                    Local.MsgBox("DELETE est en option", "DELETE is an option");
                    return;
                }
                // Bit test, so Ctrl combined with other modifiers also passes, unlike the
                // header-click check above.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (Local.French())
                    {
                        // The wording only changes between one and several rows; either way,
                        // declining the question returns before anything is deleted.
                        if (DGV2.SelectedRows.Count > 1)
                        {
                            if (Local.MyQuestion(this, "Etes-vous sûr de vouloir supprimer ces lignes du journal ?", false) == false) return;
                        }
                        else
                        {
                            if (Local.MyQuestion(this, "Etes-vous sûr de vouloir supprimer cette ligne du journal ?", false) == false) return;
                        }
                    }
                    else
                    {
                        if (DGV2.SelectedRows.Count > 1)
                        {
                            if (Local.MyQuestion(this, "Are you sure you want to delete these log lines ?", false) == false) return;
                        }
                        else
                        {
                            if (Local.MyQuestion(this, "Are you sure you want to delete this log line ?", false) == false) return;
                        }
                    }
                    foreach (DataGridViewRow r in DGV2.SelectedRows)
                    {
                        // The first cell of each selected row must hold the log entry's int id;
                        // rows are deleted one call at a time and the grids reload once
                        // afterwards.
                        DeleteLineFromLogbook((int)r.Cells[0].Value);
                    }
                    RefreshAll(null);
                }
                else
                {
                    Local.MsgBox("Utilisez la touche CTRL", "Use CTRL key");
                }
            }
        }

        void buttonSoltiscan_Click(object sender, System.EventArgs e)
        {
            // A configured voice batch path switches the launched program from the mail client to
            // the voice tool.
            if (CConfig.GetValue("BATCH_VOICE_01", "PATH", null) != null)
            {
                Tools.Launcher("GSMVoice", true);
                return;
            }
            Tools.Launcher("MailClient", true);
        }

        void DGV1_SelectionChanged(object sender, System.EventArgs e)
        {
            // Keeps the line counter label in step with the selection in the main grid; DGV2
            // shares the same label.
            DGV.UpdateRowCount(DGV1, labelLineCounter, false);
        }


        void comboBoxSearchMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The chosen mode text is copied to uC_Search1 through uC_Search9 only.
            uC_Search1.m_Mode = comboBoxSearchMode.Text;
            uC_Search2.m_Mode = comboBoxSearchMode.Text;
            uC_Search3.m_Mode = comboBoxSearchMode.Text;
            uC_Search4.m_Mode = comboBoxSearchMode.Text;
            uC_Search5.m_Mode = comboBoxSearchMode.Text;
            uC_Search6.m_Mode = comboBoxSearchMode.Text;
            uC_Search7.m_Mode = comboBoxSearchMode.Text;
            uC_Search8.m_Mode = comboBoxSearchMode.Text;
            uC_Search9.m_Mode = comboBoxSearchMode.Text;
        }

        void DGV2_SelectionChanged(object sender, System.EventArgs e)
        {
            DGV.UpdateRowCount(DGV2, labelLineCounter, false);
        }

        #region Designer
        /// <summary> 
        /// Clean all used ressources
        /// </summary>
        /// <param name="disposing"> TRUE if managed ressources must be deleted</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
