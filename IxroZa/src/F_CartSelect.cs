/*
 * Lets the user pick one saved cart for a sub-stock. The caller passes the LibGSM instance, two
 * colours and the sub-stock code through Set before showing the form. On Load the grid is filled
 * with the t_paniers rows for that sub-stock. Save stores the first cell of the selected row in
 * m_Cart and closes with DialogResult OK, which the caller reads back through GetCartID. Cancel
 * closes with DialogResult Cancel and leaves m_Cart at 0.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using TelneRo;

namespace IxroZa
{
    public class F_CartSelect : Form
    {
        private DataGridView dataGridViewCarts;
        private Button buttonCancel;
        private Button buttonSave;
        private BindingSource bindingSource1;
        private System.ComponentModel.IContainer components = null;

        #region Data Members

        /// <summary>
        /// Sub-stock code used in the load query; it stays empty if Set is never called, and the
        /// query then matches carts whose sub-stock is empty.
        /// </summary>
        string m_SST = "";
        LibGSM m_GSM = new LibGSM();
        /// <summary>
        /// True until the first load that reports no error, so saved column widths and English
        /// headers are applied only once per form.
        /// </summary>
        bool m_FirstRefresh1 = true;

        // Output
        public int m_Cart = 0;

        #endregion
        #region Constructor

        public F_CartSelect()
        {
            InitializeComponent();
            this.dataGridViewCarts.DataSource = bindingSource1;
        }

        public void Set(LibGSM gsm, Color c1, Color c2, string sst)
        {
            m_GSM = gsm;
            BackColor = c1;
            buttonCancel.BackColor = c2;
            buttonSave.BackColor = c2;
            m_SST = sst;
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// The table is bound even when the load reports an error, so the grid shows whatever was
        /// loaded. Returns 1 after showing the error, otherwise the load's own result.
        /// </summary>
        int RefreshCarts(string Cmd)
        {
            DataTable DT = new DataTable();
            int Ret = m_GSM.LoadTable1(Cmd, DT);
            bindingSource1.DataSource = DT;
            dataGridViewCarts.DataSource = null; dataGridViewCarts.DataSource = bindingSource1;
            if (Ret > 0)
            {
                m_GSM.Error();
                return 1;
            }
            // First refresh: load column widths
            if (m_FirstRefresh1)
            {
                m_FirstRefresh1 = false;
                // Widths are restored under the "paniers1" key. When the UI is not French, headers
                // 1 and 2 are replaced, but only if there are at least three columns.
                FendatraGrid.LoadColWidth3(dataGridViewCarts, "paniers1");
                if (!(TelneRo.Local.IsFrench()))
                {
                    if (dataGridViewCarts.Columns.Count > 2)
                    {
                        dataGridViewCarts.Columns[1].HeaderText = "Date";
                        dataGridViewCarts.Columns[2].HeaderText = "Name";
                    }
                }
            }
            return Ret;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        public int GetCartID()
        {
            return m_Cart;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Column 0 of the selected row must hold a boxed int, because the cast unboxes it as
            // the cart id.
            if (dataGridViewCarts.SelectedRows.Count == 0)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            m_Cart = (int)dataGridViewCarts.SelectedRows[0].Cells[0].Value;
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        private void CartSelectForm_Load(object sender, EventArgs e)
        {
            // Single quotes in the sub-stock code are doubled so the value stays inside the SQL
            // string literal.
            RefreshCarts("Select * from t_paniers where sstock = '" + (m_SST ?? "").Replace("'", "''") + "'");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.dataGridViewCarts = new DataGridView();
            this.buttonCancel = new Button();
            this.buttonSave = new Button();
            this.bindingSource1 = new BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCarts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewCarts
            // 
            this.dataGridViewCarts.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 224, 192);
            this.dataGridViewCarts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewCarts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCarts.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewCarts.Location = new Point(48, 47);
            this.dataGridViewCarts.Margin = new Padding(5, 6, 5, 6);
            this.dataGridViewCarts.Name = "dataGridViewCarts";
            this.dataGridViewCarts.RowHeadersVisible = false;
            this.dataGridViewCarts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCarts.Size = new Size(796, 591);
            this.dataGridViewCarts.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(884, 428);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(184, 76);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Abandonner";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new Point(884, 528);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(184, 76);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            // 
            // F_CartSelect
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1091, 679);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.dataGridViewCarts);
            this.Name = "CartSelectForm";
            this.Text = "CartSelectForm";
            this.Load += new EventHandler(this.CartSelectForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCarts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
