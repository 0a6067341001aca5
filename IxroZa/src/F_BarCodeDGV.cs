/*
 * Collects scanned product movements in a grid and writes them to stock only when the user saves.
 * A scan in the input or output box looks up the product by reference and checks the client and
 * project fields against the configuration. It then appends a row with quantity 1. Save walks the
 * rows that have no colour yet, reloads each product, applies a signed quantity, and writes the
 * product and a logbook entry. It then colours the row so a later save skips it. The grid columns
 * must exist before any code reads them by name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TelneRo;
using BarcodeLib;

namespace IxroZa
{
    public class F_BarCodeDGV : F_BarCode
    {
        private DataGridView DGV1;

        /// <summary>
        /// INPUT and OUTPUT are both the text written into the Type column and the keys compared in
        /// GetProduct, UpdateStockFromMovement and ColorDGVLine. TranslateForm replaces them during
        /// load, before scanning starts, so scanned rows match the current values.
        /// </summary>
        private string      INPUT   = "Entree";
        private string      OUTPUT  = "Sortie";

        public F_BarCodeDGV()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The first argument is the column Name that all cell and column lookups use. The second
        /// is only the header, so headers can change without affecting lookups.
        /// </summary>
        private void SetDGVColumns()
        {
            DGV1.Columns.Add("Type", "Type");
            DGV1.Columns.Add("Reference", "Référence");
            DGV1.Columns.Add("Designation", "Désignation");
            DGV1.Columns.Add("Quantite", "Quantité");
            DGV1.Columns.Add("Client", "Client");
            DGV1.Columns.Add("Affaire", "Affaire");
            DGV1.Columns.Add("SousStock", "Sous Stock");
            DGV1.Columns.Add("Emplacement", "Emplacement");
        }

        /// <summary>
        /// Only header texts are translated; the column Names stay as created, so Cells["Quantite"]
        /// and similar lookups keep working. The Type header is left unchanged.
        /// </summary>
        private void TranslateForm()
        {
            DGV1.Columns["Reference"].HeaderText = "Reference";
            DGV1.Columns["Designation"].HeaderText = "Designation";
            DGV1.Columns["Quantite"].HeaderText = "Quantity";
            DGV1.Columns["Client"].HeaderText = "Customer";
            DGV1.Columns["Affaire"].HeaderText = "Project";
            DGV1.Columns["SousStock"].HeaderText = "Substock";
            DGV1.Columns["Emplacement"].HeaderText = "Location";

            buttonClose.Text = "Save";
            INPUT = "Input";
            OUTPUT = "Output";
        }

        private void HideDGVColumns()
        {
            // Hidden columns still exist and are still filled by InsertRowInDGV. SousStock and
            // Emplacement are only shown or hidden here and are never filled in this class.
            DGV1.Columns["Client"].Visible = CConfig.Client;
            DGV1.Columns["Affaire"].Visible = CConfig.Affaire;
            DGV1.Columns["SousStock"].Visible = (CConfig.SousStock != 0);
            DGV1.Columns["Emplacement"].Visible = (CConfig.Placement != CConfig.Placements.Standard);
        }

        private void InsertRowInDGV(string moveType, CProduct prod)
        {
            // Rows.Add() returns the index of the new row, which lands before the empty new-row
            // placeholder. Quantity is stored as the text "1" and converted back to a number in
            // AnalyseRow.
            int Index = DGV1.Rows.Add();
            DataGridViewRow row = DGV1.Rows[Index];

            row.Cells["Type"].Value = moveType;
            row.Cells["Reference"].Value = prod.Reference;
            row.Cells["Designation"].Value = prod.Designation;
            row.Cells["Quantite"].Value = "1";
            row.Cells["Client"].Value = prod.Client;
            row.Cells["Affaire"].Value = prod.Project;
        }

        private void CheckFieldsAndInsertInDGV(string moveType)
        {
            // Checks run in order: product lookup, then client, then project. Any failure returns
            // before a row is added, so a rejected scan leaves the grid unchanged.
            CProduct prod = GetProduct(moveType);
            if (prod == null)
                return;

            if (!IsValidFieldClient(moveType))
                return;
            prod.Client = comboBoxClient.Text;

            if (!IsValidFieldProject(moveType))
                return;
            prod.Project = comboBoxProject.Text;


            InsertRowInDGV(moveType, prod);
        }

        private CProduct GetProduct(string moveType)
        {
            // A move type matching neither key leaves the reference empty. Each lookup opens and
            // closes its own connection, and an unknown reference is reported in listBox1.
            string reference = "";

            if (moveType == INPUT)
                reference = textBoxInput.Text;

            if (moveType == OUTPUT)
                reference = textBoxOutput.Text;

            m_GSM.Open(null);
            CProduct prod = m_GSM.GetProductByReference(reference);
            m_GSM.Close();

            if (prod == null)
            {
                listBox1.Items.Add(reference + " inconnue");
            }

            return prod;
        }

        // vérifie que le champ est renseigné
        private bool IsValidFieldClient(string moveType)
        {
            // The client is required only when the client feature is on, except for inputs when
            // RentalUniqueProducts is on or EntreeClient is off. When required, the combo text
            // must pass Tools.IsValidString, otherwise focus moves to the combo.
            if (!TelneRo.CConfig.Client)
                return true;

            if (moveType == INPUT && TelneRo.CConfig.RentalUniqueProducts)
                return true;

            if (moveType == INPUT && !TelneRo.CConfig.EntreeClient)
                return true;

            string field = comboBoxClient.Text;

            if (!Tools.IsValidString(field))
            {
                Local.MsgBox("Veuillez renseigner un client", "Select a customer");
                comboBoxClient.Focus();
                return false;
            }

            return true;
        }
        // vérifie que le champ est renseigné
        private bool IsValidFieldProject(string moveType)
        {
            // The project follows the same pattern: it is required when Affaire is on, and for
            // inputs only when EntreeAffaire is also on.
            if (!TelneRo.CConfig.Affaire)
                return true;

            if (moveType == INPUT && !TelneRo.CConfig.EntreeAffaire)
                return true;

            string field = comboBoxProject.Text;

            if (!Tools.IsValidString(field))
            {
                Local.MsgBox("Veuillez renseigner une affaire", "Select a project");
                comboBoxProject.Focus();
                return false;
            }

            return true;
        }

        // override
        public override void OutputKeyPressed()
        {
            // The scan is processed only when ChangeField returns 'X'. Any other result returns
            // before the box is cleared.
            if (ChangeField() != 'X')
                return;

            CheckFieldsAndInsertInDGV(OUTPUT);

            // The box is cleared whether or not a row was added, so the next scan starts empty.
            textBoxOutput.Text = "";
        }

        // override
        public override void InputKeyPressed()
        {
            if (ChangeField() != 'X')
                return;

            CheckFieldsAndInsertInDGV(INPUT);

            textBoxInput.Text = "";
        }

        /// <summary>
        /// The product is reloaded from the database, so the stock change applies to the current
        /// stored quantity rather than the one seen at scan time. Client and project come from the
        /// row cells, which the user may have edited. An unknown reference returns 1 before
        /// colouring, so the row stays uncoloured and Save tries it again.
        /// </summary>
        private int AnalyseRow(DataGridViewRow row)
        {
            int Err = 0;

            // get fields values
            string movementType = Convert.ToString(row.Cells["Type"].Value);

            string reference = Convert.ToString(row.Cells["Reference"].Value);

            m_GSM.Open(null);
            CProduct prod = m_GSM.GetProductByReference(reference);
            m_GSM.Close();
            if (prod == null)
                return 1;

            decimal qty = Tools.ConvToDecimal2(Convert.ToString(row.Cells["Quantite"].Value));

            string client = Convert.ToString(row.Cells["Client"].Value);
            prod.Client = client;

            string project = Convert.ToString(row.Cells["Affaire"].Value);
            prod.Project = project;


            // update DB
            Err = UpdateStockFromMovement(movementType, prod, qty);


            // visual feedback of success
            ColorDGVLine(movementType, row, Err);


            return Err;
        }

        private void ColorDGVLine(string movementType, DataGridViewRow row, int err)
        {
            // A positive error code colours the row orange-red. Save skips coloured rows, so a
            // failed row is not retried on the next save.
            if (err > 0)
            {
                row.DefaultCellStyle.BackColor = Color.OrangeRed;
                return;
            }

            if (movementType == INPUT)
                row.DefaultCellStyle.BackColor = Color.Lime;

            // A type matching neither key leaves BackColor empty, so Save will process that row
            // again.
            if (movementType == OUTPUT)
                row.DefaultCellStyle.BackColor = Color.Orange;
        }

        private int UpdateStockFromMovement(string movementType, CProduct prod, decimal qty)
        {
            int Err = 0;

            if (movementType == INPUT)
                Err = InputProduct(prod, qty);

            if (movementType == OUTPUT)
                Err = OutputProduct(prod, qty);

            return Err;
        }

        private int InputProduct(CProduct prod, decimal qty)
        {
            int err = 0;

            // An input always adds stock. For example, a quantity of -2 becomes 2 and a stock of 5
            // becomes 7.
            if (qty < 0)
                qty = -qty;

            // compute new stock
            prod.Quantite += qty;

            // update DB
            m_GSM.Open(null);

            err = m_GSM.UpdateProduct(prod);

            // The logbook entry is written only after the product update returns 0. It records the
            // positive quantity.
            if (err == 0)
                err = m_GSM.InsertLogbook3(INPUT, prod, qty, "", null, null, null, null);

            m_GSM.Close();

            return err;
        }

        // attention inversion !!!
        private int OutputProduct(CProduct prod, decimal qty)
        {
            int err = 0;

            // An output always removes stock. For example, a quantity of 3 becomes -3 and a stock
            // of 5 becomes 2; the logbook also receives -3.
            if (qty > 0)
                qty = -qty;

            // compute new stock
            prod.Quantite += qty;

            // update DB
            m_GSM.Open(null);

            err = m_GSM.UpdateProduct(prod);

            if (err == 0)
                err = m_GSM.InsertLogbook3(OUTPUT, prod, qty, "", null, null, null, null);

            m_GSM.Close();

            return err;
        }

        // override
        public override void Save()
        {
            foreach (DataGridViewRow row in DGV1.Rows)
            {
                // The last entry in Rows is treated as the empty placeholder that a user-editable
                // grid keeps at the bottom, and it stops the loop.
                if (row.Index == (DGV1.Rows.Count - 1))
                {
                    // Ignorer la dernière ligne, qui est vide.
                    break;
                }

                if (row.DefaultCellStyle.BackColor != Color.Empty)
                {
                    // Ignorer les lignes déjà traitées en couleur.
                    continue;
                }


                // Each row's outcome is recorded by its colour, set inside AnalyseRow.
                int Err = AnalyseRow(row);
            }
        }

        // override
        public override void ButtonQuit()
        {
            // Closing discards any rows not yet saved, so the user must confirm first.
            bool rep = Local.MyQuestion2(new UserControl(), "Les données non enregistrées seront perdues.\r\n\r\nQuitter ?", "Unsaved datas will be lost.\r\n\r\nQuit ?");

            if (!rep)
                return;

            Close();
        }

        private void F_BarCodeDGV_Load(object sender, EventArgs e)
        {
            // The base form load runs first so its layout exists. The grid then takes the list
            // box's place and size, minus 120 pixels of width (a 752-wide list gives a 632-wide
            // grid), and the list box moves 5 pixels below it.
            this.BarCodeForm_Load(sender, e);

            DGV1.Size = listBox1.Size;

            DGV1.Width = DGV1.Width - 120;

            DGV1.Location = listBox1.Location;

            listBox1.Location = new Point(DGV1.Location.X, (DGV1.Location.Y + DGV1.Height + 5));

            listBox1.Height = 200;
            listBox1.Width = DGV1.Width;

            Height += 160;

            checkBoxRepeat.Visible = false; // Plus de raison d'exister !

            // The quit button is placed at the same 160-pixel offset that was added to the form
            // height.
            buttonQuit.Location = new Point(buttonQuit.Location.X, (Height - 160));

            CConfig.ChangeAppearance(this);


            // Columns must be created before HideDGVColumns, TranslateForm and LoadColWidth4,
            // because each of these indexes or sizes columns by name.
            SetDGVColumns();
            HideDGVColumns();

            // The French caption is set first and is overwritten by TranslateForm when the
            // interface is not French.
            buttonClose.Text = "Enregistrer";

            ToolTip myToolTip = FendatraDesign.MyToolTip();

            myToolTip.SetToolTip(buttonClose, Local.Msg2("Enregistrer les données scannées", "Save scanned movements"));

            if (!Local.IsFrench())
                TranslateForm();

            FendatraGrid.LoadColWidth4(DGV1);

            // The Save button takes the row colour of the only visible movement box: orange for
            // output only, lime for input only. If both boxes are hidden, the second test wins and
            // the button is lime.
            if (!textBoxInput.Visible)
                buttonClose.BackColor = Color.Orange;

            if (!textBoxOutput.Visible)
                buttonClose.BackColor = Color.Lime;

            UpdateRowCounter();
        }

        private void F_BarCodeDGV_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stores the column widths that LoadColWidth4 restores on the next load.
            FendatraGrid.SaveColWidth4(DGV1);
        }

        private void DGV1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            UpdateRowCounter();
        }

        private void DGV1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            UpdateRowCounter();
        }

        private void UpdateRowCounter()
        {
            // The placeholder row is left out of the count. For example, 4 rows including the
            // placeholder show 3. The label is right-aligned above the grid with a 5-pixel gap.
            int sub = 0;

            if (DGV1.AllowUserToAddRows)
                sub = 1;

            int nbRows = DGV1.Rows.Count - sub;

            labelCount.Text = nbRows.ToString();

            labelCount.Location = new Point(DGV1.Location.X + DGV1.Width - labelCount.Width, DGV1.Location.Y - labelCount.Height - 5);
        }

        #region Code généré par le Concepteur Windows Form
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Repositions controls inherited from F_BarCode and adds the grid. The grid's designer
        /// location and size are replaced in F_BarCodeDGV_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.DGV1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPlace
            // 
            this.labelPlace.Size = new System.Drawing.Size(0, 21);
            this.labelPlace.Text = "";
            // 
            // listBox1
            // 
            this.listBox1.ItemHeight = 21;
            this.listBox1.Location = new System.Drawing.Point(24, 188);
            this.listBox1.Size = new System.Drawing.Size(752, 130);
            // 
            // buttonClient
            // 
            this.buttonClient.Location = new System.Drawing.Point(485, 36);
            // 
            // labelProject
            // 
            this.labelProject.Location = new System.Drawing.Point(20, 72);
            // 
            // comboBoxProject
            // 
            this.comboBoxProject.Location = new System.Drawing.Point(140, 72);
            // 
            // labelClient
            // 
            this.labelClient.Location = new System.Drawing.Point(20, 36);
            // 
            // comboBoxClient
            // 
            this.comboBoxClient.Location = new System.Drawing.Point(140, 36);
            // 
            // checkBoxRepeat
            // 
            this.checkBoxRepeat.Checked = true;
            this.checkBoxRepeat.CheckState = System.Windows.Forms.CheckState.Checked;
            // 
            // textBoxOutput
            // 
            this.textBoxOutput.Location = new System.Drawing.Point(140, 144);
            // 
            // textBoxInput
            // 
            this.textBoxInput.Location = new System.Drawing.Point(140, 108);
            // 
            // labelOutput
            // 
            this.labelOutput.Location = new System.Drawing.Point(20, 144);
            // 
            // labelInput
            // 
            this.labelInput.Location = new System.Drawing.Point(20, 108);
            // 
            // DGV1
            // 
            this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.Location = new System.Drawing.Point(157, 604);
            this.DGV1.Name = "DGV1";
            this.DGV1.RowHeadersWidth = 62;
            this.DGV1.RowTemplate.Height = 28;
            this.DGV1.Size = new System.Drawing.Size(107, 66);
            this.DGV1.TabIndex = 196;
            this.DGV1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.DGV1_RowsAdded);
            this.DGV1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.DGV1_RowsRemoved);
            // 
            // F_BarCodeDGV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1348, 520);
            this.Controls.Add(this.DGV1);
            this.MaximumSize = new System.Drawing.Size(1396, 886);
            this.MinimumSize = new System.Drawing.Size(1364, 546);
            this.Name = "F_BarCodeDGV";
            this.Text = "F_BarCodeDGV";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.F_BarCodeDGV_FormClosing);
            this.Load += new System.EventHandler(this.F_BarCodeDGV_Load);
            this.Controls.SetChildIndex(this.labelInput, 0);
            this.Controls.SetChildIndex(this.labelOutput, 0);
            this.Controls.SetChildIndex(this.textBoxInput, 0);
            this.Controls.SetChildIndex(this.textBoxOutput, 0);
            this.Controls.SetChildIndex(this.buttonClose, 0);
            this.Controls.SetChildIndex(this.buttonQuit, 0);
            this.Controls.SetChildIndex(this.checkBoxRepeat, 0);
            this.Controls.SetChildIndex(this.comboBoxClient, 0);
            this.Controls.SetChildIndex(this.labelClient, 0);
            this.Controls.SetChildIndex(this.comboBoxProject, 0);
            this.Controls.SetChildIndex(this.labelProject, 0);
            this.Controls.SetChildIndex(this.labelSousStock, 0);
            this.Controls.SetChildIndex(this.comboBoxSousStock, 0);
            this.Controls.SetChildIndex(this.buttonClient, 0);
            this.Controls.SetChildIndex(this.listBox1, 0);
            this.Controls.SetChildIndex(this.labelCount, 0);
            this.Controls.SetChildIndex(this.comboBoxFamily, 0);
            this.Controls.SetChildIndex(this.labelFamily, 0);
            this.Controls.SetChildIndex(this.comboBoxPlace, 0);
            this.Controls.SetChildIndex(this.labelPlace, 0);
            this.Controls.SetChildIndex(this.buttonRFID, 0);
            this.Controls.SetChildIndex(this.labelQty, 0);
            this.Controls.SetChildIndex(this.textBoxQty, 0);
            this.Controls.SetChildIndex(this.checkBoxPrint, 0);
            this.Controls.SetChildIndex(this.checkBoxMaintenance, 0);
            this.Controls.SetChildIndex(this.checkBoxWeb, 0);
            this.Controls.SetChildIndex(this.comboBoxCustom1, 0);
            this.Controls.SetChildIndex(this.labelCustom1, 0);
            this.Controls.SetChildIndex(this.buttonCustom1, 0);
            this.Controls.SetChildIndex(this.comboBoxCustom2, 0);
            this.Controls.SetChildIndex(this.labelCustom2, 0);
            this.Controls.SetChildIndex(this.DGV1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
