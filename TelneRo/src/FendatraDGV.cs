/*
 * Sets bold headers and 30-pixel rows and header at construction, then ties grid events to
 * FendatraGrid. A left press within 3 pixels of the header's bottom edge marks a header resize
 * until the mouse is released. Header-height changes are saved only during such a resize, and
 * column-width changes are saved at any time except while LoadColWidth runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelneRo
{
    /// <summary>
    /// Grid that saves column widths and header height through FendatraGrid when they change, and
    /// restores them with LoadColWidthAndHeaderHeight. Flags keep restored values from being saved
    /// back.
    /// </summary>
    public class FendatraDGV : DataGridView
    {
        bool m_LoadingHeaderRowHeight = false;
        bool m_UserResizingHeader = false;
        bool m_LoadingColWidth = false;
        public FendatraDGV()
        {
            RowTemplate.Height = 30;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            ColumnHeadersHeight = 30;
            ColumnHeadersDefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
            this.ColumnWidthChanged += FendatraDGV_ColumnWidthChanged;
            this.ColumnHeadersHeightChanged += FendatraDGV_RowHeightChanged;

            this.MouseDown += FendatraDGV_MouseDown;
            this.MouseUp += FendatraDGV_MouseUp;
        }

        private void FendatraDGV_MouseDown(object sender, MouseEventArgs e)
        {

            DataGridView dgv = sender as DataGridView;


            // Détection du début d'un redimensionnement
            DataGridView.HitTestInfo hti = dgv.HitTest(e.X, e.Y);
            // Détecter RowHeader
            bool isRowHeader = hti.Type == DataGridViewHitTestType.ColumnHeader ||
                               hti.Type == DataGridViewHitTestType.TopLeftHeader ||
                               hti.Type == DataGridViewHitTestType.RowHeader;

          

            // With a 30-pixel header, presses from Y 27 through 33 count as near its bottom edge.
            bool isNearHeaderBottom = e.Y >= dgv.ColumnHeadersHeight - 3 && e.Y <= dgv.ColumnHeadersHeight + 3;

            if (isRowHeader && isNearHeaderBottom && e.Button == MouseButtons.Left)
            {
                m_UserResizingHeader = true;
            }
        }
        private void FendatraDGV_MouseUp(object sender, MouseEventArgs e)
        {
            // Fin du redimensionnement
            if (m_UserResizingHeader)
            {
                m_UserResizingHeader = false;

            }
        }




        private void FendatraDGV_RowHeightChanged(object sender, EventArgs e)
        {
                DataGridView dgv = sender as DataGridView;
            if (m_LoadingHeaderRowHeight) return;
            // Height changes made outside a user drag on the header edge are not saved.
            if (!m_UserResizingHeader) return;


            
                FendatraGrid.SaveHeaderRowHeight(this);
           
        }
        private void LoadHeaderRowHeight()
        {
            // The flag is raised around the load so any height change it causes is not written
            // back.
            m_LoadingHeaderRowHeight = true;
            FendatraGrid.LoadHeaderRowHeight(this);
            m_LoadingHeaderRowHeight = false;
        }
        private void FendatraDGV_ColumnWidthChanged( object sender, DataGridViewColumnEventArgs e)
        {
            if (!m_LoadingColWidth) FendatraGrid.SaveColWidth5(this);    
        }
        private void LoadColWidth()
        {
            // Without this flag, each width set during loading would raise ColumnWidthChanged and
            // save partly restored widths.
            m_LoadingColWidth = true;
            FendatraGrid.LoadColWidth5(this);
            m_LoadingColWidth = false;
        }
        public void LoadColWidthAndHeaderHeight()
        {
            // The header height is restored before the column widths.
            LoadHeaderRowHeight();
            LoadColWidth();
        }

    }

}
