/*
 * Lays out the SQL tool control: a history combo box, a multiline request box and a grid bound
 * through bindingSource1 on the left, with a group box of action buttons, a Total check box and a
 * row-count label on the right. InitializeComponent creates each control, wires each button's
 * Click and the control's Load to handlers in the other half of the class, and suspends layout
 * until all controls are placed. Dispose releases the component container before the base control.
 */
namespace IxroZa
{
    partial class UC_SQL
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container exists only after InitializeComponent has run, so it can be null here;
            // on the finalizer path (disposing false) managed components are left alone.
            if (disposing && (components != null))
            {
                // Disposing the container also disposes bindingSource1, which was registered with
                // it when it was constructed.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonRequest = new System.Windows.Forms.Button();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.buttonClear = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonPareto = new System.Windows.Forms.Button();
            this.buttonScript = new System.Windows.Forms.Button();
            this.buttonConnexion = new System.Windows.Forms.Button();
            this.comboBoxConnection = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panelTop = new System.Windows.Forms.Panel();
            this.textBoxRequest = new System.Windows.Forms.TextBox();
            this.comboBoxFileReq = new System.Windows.Forms.ComboBox();
            this.checkBoxSum = new System.Windows.Forms.CheckBox();
            this.labelCount = new System.Windows.Forms.Label();
            this.groupBoxButtons = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBoxButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonRequest
            // 
            this.buttonRequest.Location = new System.Drawing.Point(7, 64);
            this.buttonRequest.Margin = new System.Windows.Forms.Padding(4);
            this.buttonRequest.Name = "buttonRequest";
            this.buttonRequest.Size = new System.Drawing.Size(174, 47);
            this.buttonRequest.TabIndex = 5;
            this.buttonRequest.Text = "Executer";
            this.buttonRequest.UseVisualStyleBackColor = true;
            this.buttonRequest.Click += new System.EventHandler(this.buttonRequest_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(7, 174);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(174, 47);
            this.buttonSave.TabIndex = 10;
            this.buttonSave.Text = "Sauver requête";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(7, 119);
            this.buttonOpen.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(174, 47);
            this.buttonOpen.TabIndex = 11;
            this.buttonOpen.Text = "Ouvrir requête";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(7, 229);
            this.buttonExport.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(174, 47);
            this.buttonExport.TabIndex = 12;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(7, 284);
            this.buttonClear.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(174, 47);
            this.buttonClear.TabIndex = 15;
            this.buttonClear.Text = "Effacer tableau";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // panelButtons
            // 
            this.panelButtons.Location = new System.Drawing.Point(1053, 4);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(4);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(158, 611);
            this.panelButtons.TabIndex = 16;
            // 
            // buttonPareto
            // 
            this.buttonPareto.Location = new System.Drawing.Point(7, 449);
            this.buttonPareto.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPareto.Name = "buttonPareto";
            this.buttonPareto.Size = new System.Drawing.Size(174, 47);
            this.buttonPareto.TabIndex = 17;
            this.buttonPareto.Text = "Pareto";
            this.buttonPareto.UseVisualStyleBackColor = true;
            this.buttonPareto.Click += new System.EventHandler(this.buttonPareto_Click);
            // 
            // buttonScript
            // 
            this.buttonScript.Location = new System.Drawing.Point(7, 339);
            this.buttonScript.Margin = new System.Windows.Forms.Padding(4);
            this.buttonScript.Name = "buttonScript";
            this.buttonScript.Size = new System.Drawing.Size(174, 47);
            this.buttonScript.TabIndex = 18;
            this.buttonScript.Text = "Script";
            this.buttonScript.UseVisualStyleBackColor = true;
            this.buttonScript.Click += new System.EventHandler(this.buttonScript_Click);
            // 
            // buttonConnexion
            // 
            this.buttonConnexion.Location = new System.Drawing.Point(7, 394);
            this.buttonConnexion.Margin = new System.Windows.Forms.Padding(4);
            this.buttonConnexion.Name = "buttonConnexion";
            this.buttonConnexion.Size = new System.Drawing.Size(174, 47);
            this.buttonConnexion.TabIndex = 19;
            this.buttonConnexion.Text = "Batigest";
            this.buttonConnexion.UseVisualStyleBackColor = true;
            this.buttonConnexion.Click += new System.EventHandler(this.buttonConnexion_Click);
            // 
            // comboBoxConnection
            // 
            this.comboBoxConnection.FormattingEnabled = true;
            this.comboBoxConnection.Location = new System.Drawing.Point(44, 2);
            this.comboBoxConnection.Name = "comboBoxConnection";
            this.comboBoxConnection.Size = new System.Drawing.Size(752, 25);
            this.comboBoxConnection.TabIndex = 20;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(44, 290);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 62;
            this.dataGridView1.Size = new System.Drawing.Size(752, 285);
            this.dataGridView1.TabIndex = 6;
            // 
            // panelTop
            // 
            this.panelTop.Location = new System.Drawing.Point(3, 3);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1039, 258);
            this.panelTop.TabIndex = 19;
            // 
            // textBoxRequest
            // 
            this.textBoxRequest.Location = new System.Drawing.Point(44, 72);
            this.textBoxRequest.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxRequest.Multiline = true;
            this.textBoxRequest.Name = "textBoxRequest";
            this.textBoxRequest.Size = new System.Drawing.Size(752, 202);
            this.textBoxRequest.TabIndex = 4;
            // 
            // comboBoxFileReq
            // 
            this.comboBoxFileReq.BackColor = System.Drawing.Color.LightGray;
            this.comboBoxFileReq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFileReq.FormattingEnabled = true;
            this.comboBoxFileReq.Location = new System.Drawing.Point(44, 36);
            this.comboBoxFileReq.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxFileReq.Name = "comboBoxFileReq";
            this.comboBoxFileReq.Size = new System.Drawing.Size(752, 25);
            this.comboBoxFileReq.TabIndex = 17;
            this.comboBoxFileReq.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // checkBoxSum
            // 
            this.checkBoxSum.AutoSize = true;
            this.checkBoxSum.Location = new System.Drawing.Point(113, 35);
            this.checkBoxSum.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSum.Name = "checkBoxSum";
            this.checkBoxSum.Size = new System.Drawing.Size(58, 21);
            this.checkBoxSum.TabIndex = 14;
            this.checkBoxSum.Text = "Total";
            this.checkBoxSum.UseVisualStyleBackColor = true;
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(15, 35);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(20, 17);
            this.labelCount.TabIndex = 18;
            this.labelCount.Text = "...";
            // 
            // groupBoxButtons
            // 
            this.groupBoxButtons.Controls.Add(this.buttonSave);
            this.groupBoxButtons.Controls.Add(this.buttonPareto);
            this.groupBoxButtons.Controls.Add(this.buttonOpen);
            this.groupBoxButtons.Controls.Add(this.buttonClear);
            this.groupBoxButtons.Controls.Add(this.labelCount);
            this.groupBoxButtons.Controls.Add(this.checkBoxSum);
            this.groupBoxButtons.Controls.Add(this.buttonRequest);
            this.groupBoxButtons.Controls.Add(this.buttonExport);
            this.groupBoxButtons.Controls.Add(this.buttonScript);
            this.groupBoxButtons.Controls.Add(this.buttonConnexion);
            this.groupBoxButtons.Location = new System.Drawing.Point(820, 3);
            this.groupBoxButtons.Name = "groupBoxButtons";
            this.groupBoxButtons.Size = new System.Drawing.Size(191, 572);
            this.groupBoxButtons.TabIndex = 21;
            this.groupBoxButtons.TabStop = false;
            // 
            // UC_SQL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.groupBoxButtons);
            this.Controls.Add(this.comboBoxConnection);
            this.Controls.Add(this.comboBoxFileReq);
            this.Controls.Add(this.textBoxRequest);
            this.Controls.Add(this.dataGridView1);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "UC_SQL";
            this.Size = new System.Drawing.Size(1233, 745);
            this.Load += new System.EventHandler(this.UserControlSQL_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBoxButtons.ResumeLayout(false);
            this.groupBoxButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonRequest;
        /// <summary>
        /// The grid's data source; RefreshFromDB swaps its DataSource for a new DataTable on each
        /// query.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonPareto;
        private System.Windows.Forms.Button buttonScript;
        private System.Windows.Forms.Button buttonConnexion;
        private System.Windows.Forms.ComboBox comboBoxConnection;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.TextBox textBoxRequest;
        /// <summary>
        /// History of executed requests; choosing an entry copies its text into textBoxRequest.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxFileReq;
        private System.Windows.Forms.CheckBox checkBoxSum;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.GroupBox groupBoxButtons;
    }
}
