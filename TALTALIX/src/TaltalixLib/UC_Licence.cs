/*
 * Shows licence rows joined with their company in a grid and filters them by options, company id,
 * company name, serial, or a date falling inside the licence period. Every filter rebuilds the
 * query from m_loadData: the Order By clause is removed, one AND condition is appended, and the
 * order is put back before RefreshFromDB loads a DataTable into DGV1. Buttons, the Enter key in a
 * combo box, and date picker changes all call Search with a case number. Double-clicking a cell
 * when the current cell is in the idSociete column opens the contact form for that company.
 */
using TelneRo;
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using ELMERIA;

namespace TaltalixLib
{
    public partial class UC_Licence : UC_Mother
    {
        private ELMERIA.LibSQL_TALTALIX m_GP = new LibSQL_TALTALIX();
        /// <summary>
        /// Search removes the trailing " Order By t_licences.ID DESC " by exact text match, so any
        /// edit to that clause must also be made to Search's Order string.
        /// </summary>
        private string m_loadData = "SELECT t_licences.ID, Code, Options, DateDebut, DateFin, idSociete, nom, Serial, Comment "
                        + " FROM t_licences, t_societes "
                        + " WHERE idSociete = t_societes.ID "
                        + " Order By t_licences.ID DESC ";



        public UC_Licence()
        {
            InitializeComponent();
        }

        /// <summary>
        /// NumCombo selects the column: 0 Options, 1 date, 2 idSociete, 3 Serial, 4 Nom. Any other
        /// value runs the unfiltered query.
        /// </summary>
        private void Search(int NumCombo,string Name)
        {
            if (!Tools.IsValidString(Name)) { MessageBox.Show("Merci de saisir un paramètre de recherche."); return; }

            // Single quotes are doubled, so "O'Neil" becomes like '%O''Neil%'.
            string Filter = " like '%" + Name.Replace("'", "''") + "%'";
            string Order = " Order By t_licences.ID DESC ";
            // For example, Search(3, "AB") ends with "... WHERE idSociete = t_societes.ID  AND
            // Serial like '%AB%' Order By t_licences.ID DESC ".
            string sqlFilld = m_loadData.Replace(Order, "");
            switch (NumCombo)
            {
                case 0:
                    sqlFilld = sqlFilld + " AND Options"+ Filter; break;
                case 1:
                    // The picker's displayed text is parsed back to a date, and rows whose
                    // DateDebut..DateFin range contains it, bounds included, are kept.
                    sqlFilld = sqlFilld + " AND '" + Tools.DateSharpToSQL(CPeriod.StringToDate(Name)) + "' BETWEEN " + "DateDebut AND DateFin"; break;
                case 2:
                    sqlFilld = sqlFilld + " AND idSociete"+ Filter; break;
                case 3:
                    sqlFilld = sqlFilld + " AND Serial"+ Filter; break;
                case 4:
                    sqlFilld = sqlFilld + " AND Nom"+ Filter; break;
            }

            RefreshFromDB(sqlFilld + Order);
        }
        private void UC_Licence_Load(object sender, EventArgs e)
        {
            RefreshFromDB(m_loadData);
        }

        private void RefreshFromDB(string req)
        {
            DataTable dt = new DataTable();
            // The return code goes to m_GP.Error, and the grid is bound to dt whatever that code
            // is.
            var retcode = m_GP.LoadTable(req, dt);
            m_GP.Error(retcode);

            DGV1.DataSource = dt;
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.Control c in Controls)
            {
                ComboBox cb = c as ComboBox;

                if (cb != null) cb.Text = "";
            }

            // Holding Ctrl while clicking offers to create the licences table instead of doing a
            // plain reload.
            if (Tools.ControlKeyPressed())
            {
                if (Local.MyQuestion(this, "Voulez-vous créer la table de gestion des licences ?"))
                {
                    var retCode = m_GP.Open();  // nécessaire pour la création
                    retCode += m_GP.CreateTableLicences();
                    m_GP.Close();
                    m_GP.Error(retCode);
                    RefreshFromDB(m_loadData);
                }
            }
            else
                RefreshFromDB(m_loadData);
        }

        /// <summary>
        /// The text is tried first as a company name, then converted to an int and tried as an id.
        /// The connection is closed before the dialog opens.
        /// </summary>
        public void EditCompany(string CompName)
        {
            var retcode = m_GP.Open();
            ELMERIA.CCompany cmp = m_GP.GetCompanyByName(CompName);
            if (cmp == null) cmp = m_GP.GetCompany(Tools.ConvToInt(CompName));
            m_GP.Close();
            m_GP.Error(retcode);

            if (cmp == null) return;
            ELMERIA.FormContact fc = new FormContact();
            fc.SetID(cmp.id);   // DOIT ETRE APPELE AVANT ShowDialog
            fc.ShowDialog();
            fc.FormToCompany();
        }

        private void buttonOptions_Click(object sender, EventArgs e)
        {
            Search(0, comboBoxOptions.Text);
        }

        private void buttonIdSociete_Click(object sender, EventArgs e)
        {
            Search(2, comboBoxID.Text);
        }

        private void buttonSociete_Click(object sender, EventArgs e)
        {
            Search(4, comboBoxSociete.Text);
        }

        private void buttonSerial_Click(object sender, EventArgs e)
        {
            Search(3, comboBoxSerial.Text);
        }

        private void buttonDateDeb_Click(object sender, EventArgs e)
        {
            Search(1, dtpDateDebut.Text);
        }

        private void buttonDateFin_Click(object sender, EventArgs e)
        {
            Search(1, dtpDateFin.Text);
        }

        private void comboBoxOptions_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13) Search(0, comboBoxOptions.Text);
        }

        private void comboBoxID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13) Search(2, comboBoxID.Text);
        }

        private void comboBoxSociete_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13) Search(4, comboBoxSociete.Text);
        }

        private void comboBoxSerial_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13) Search(3, comboBoxSerial.Text);
        }

        /// <summary>
        /// Every value change runs a new query, including each step taken with the picker's arrows.
        /// </summary>
        private void dtpDateDebut_ValueChanged(object sender, EventArgs e)
        {
            Search(1, dtpDateDebut.Text);
        }

        private void dtpDateFin_ValueChanged(object sender, EventArgs e)
        {
            Search(1, dtpDateFin.Text);
        }

        private void DGV1_CellMouseDoubleClick_1(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // Index 5 is idSociete in m_loadData's column order, so reordering the SELECT changes
            // which value reaches EditCompany.
            if (DGV1.CurrentCell.ColumnIndex.Equals(5))
            {
                string Name = DGV1.Rows[e.RowIndex].Cells[5].Value.ToString();
                EditCompany(Name);
            }
        }

        private void buttonLicenceAnalyst_Click(object sender, EventArgs e)
        {
            F_LicenseAnalyst form = new F_LicenseAnalyst();

            // The appearance is applied before Show; the form is modeless and owned by this
            // control.
            CConfigTALTALIX.ChangeAppearance(form);
            
            form.Show(this);
        }
    }
}
