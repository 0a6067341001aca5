using TelneRo;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxroZa.Other
{
    public partial class GenericContextMenu : Component
    {
        private DataGridViewRow m_Row;

        public GenericContextMenu(DataGridViewRow row)
        {
            this.InitializeComponent();
            m_Row = row;
        }

        public GenericContextMenu(IContainer container)
        {
            container.Add(this);

            this.InitializeComponent();
        }

        public void Show()
        {
            contextMenuStrip1.Show(Cursor.Position);
        }

        private void MenuItemLogbookPreview_Click(object sender, EventArgs e)
        {
            string reference = DGV.GetRowReference(m_Row);

            if (!Tools.IsValidString(reference))
                return;

            UC_Logbook HM_UC_Logbook = new UC_Logbook();
            HM_UC_Logbook.m_PreviewMode = true;
            HM_UC_Logbook.DGV1.Location = new System.Drawing.Point(0, 0);
            HM_UC_Logbook.DGV1.BringToFront();
            HM_UC_Logbook.DGV1.Dock = DockStyle.Fill;
            HM_UC_Logbook.Dock = DockStyle.Fill;
            HM_UC_Logbook.DoSearchFromRef(reference);
            F_Mother Fm = new F_Mother();

            Fm.Size = new System.Drawing.Size(700, 300);
            Fm.AutoScroll = true;
            Fm.ShowIcon = false;
            Fm.ControlBox = true;
            Fm.Text = Local.Text("Aperçu Journal", "LogBook Preview");
            Fm.Controls.Add(HM_UC_Logbook);
            Fm.Show();

            ProductGridTools.CustomizeDGV(HM_UC_Logbook.DGV1, "JOURNAL", true);
        }

        private void ContextMenuStrip1_Opening(object sender, EventArgs e)
        {

        }
    }
}
