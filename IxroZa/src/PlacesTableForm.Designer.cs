namespace IxroZa
{
    partial class PlacesTableForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonDeleteEmpl = new System.Windows.Forms.Button();
            this.buttonCheckAll = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonMove = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.comboBoxReference = new System.Windows.Forms.ComboBox();
            this.buttonReference = new System.Windows.Forms.Button();
            this.buttonEmplacement = new System.Windows.Forms.Button();
            this.comboBoxEmplacement = new System.Windows.Forms.ComboBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonFree = new System.Windows.Forms.Button();
            this.buttonTotal = new System.Windows.Forms.Button();
            this.buttonRef2 = new System.Windows.Forms.Button();
            this.comboBoxRef2 = new System.Windows.Forms.ComboBox();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(18, 89);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(741, 569);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentDoubleClick);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.Controls.Add(this.buttonDeleteEmpl);
            this.panel1.Controls.Add(this.buttonCheckAll);
            this.panel1.Controls.Add(this.buttonHelp);
            this.panel1.Controls.Add(this.buttonMove);
            this.panel1.Controls.Add(this.buttonRefresh);
            this.panel1.Controls.Add(this.buttonCheck);
            this.panel1.Controls.Add(this.buttonSave);
            this.panel1.Controls.Add(this.buttonExport);
            this.panel1.Controls.Add(this.buttonQuit);
            this.panel1.Location = new System.Drawing.Point(787, 88);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(161, 581);
            this.panel1.TabIndex = 7;
            // 
            // buttonDeleteEmpl
            // 
            this.buttonDeleteEmpl.Location = new System.Drawing.Point(0, 183);
            this.buttonDeleteEmpl.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDeleteEmpl.Name = "buttonDeleteEmpl";
            this.buttonDeleteEmpl.Size = new System.Drawing.Size(157, 54);
            this.buttonDeleteEmpl.TabIndex = 63;
            this.buttonDeleteEmpl.Text = "Supprimer";
            this.buttonDeleteEmpl.UseVisualStyleBackColor = true;
            this.buttonDeleteEmpl.Click += new System.EventHandler(this.buttonDeleteEmpl_Click);
            // 
            // buttonCheckAll
            // 
            this.buttonCheckAll.Location = new System.Drawing.Point(0, 300);
            this.buttonCheckAll.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCheckAll.Name = "buttonCheckAll";
            this.buttonCheckAll.Size = new System.Drawing.Size(157, 54);
            this.buttonCheckAll.TabIndex = 11;
            this.buttonCheckAll.Text = "Vérifier Tout";
            this.buttonCheckAll.UseVisualStyleBackColor = true;
            this.buttonCheckAll.Click += new System.EventHandler(this.buttonCheckAll_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonHelp.Location = new System.Drawing.Point(0, 1);
            this.buttonHelp.Margin = new System.Windows.Forms.Padding(4);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(157, 54);
            this.buttonHelp.TabIndex = 10;
            this.buttonHelp.Text = "Aide";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonMove
            // 
            this.buttonMove.Location = new System.Drawing.Point(0, 122);
            this.buttonMove.Margin = new System.Windows.Forms.Padding(4);
            this.buttonMove.Name = "buttonMove";
            this.buttonMove.Size = new System.Drawing.Size(157, 54);
            this.buttonMove.TabIndex = 9;
            this.buttonMove.Text = "Déplacer";
            this.buttonMove.UseVisualStyleBackColor = true;
            this.buttonMove.Click += new System.EventHandler(this.buttonMove_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(0, 62);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(4);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(157, 54);
            this.buttonRefresh.TabIndex = 8;
            this.buttonRefresh.Text = "Rafraîchir";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonCheck
            // 
            this.buttonCheck.Location = new System.Drawing.Point(0, 241);
            this.buttonCheck.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new System.Drawing.Size(157, 54);
            this.buttonCheck.TabIndex = 7;
            this.buttonCheck.Text = "Vérifier";
            this.buttonCheck.UseVisualStyleBackColor = true;
            this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(0, 419);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(157, 54);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(0, 359);
            this.buttonExport.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(157, 54);
            this.buttonExport.TabIndex = 4;
            this.buttonExport.Text = "Exporter";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(0, 483);
            this.buttonQuit.Margin = new System.Windows.Forms.Padding(4);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(157, 54);
            this.buttonQuit.TabIndex = 2;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(531, 45);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(157, 30);
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "Supprimer";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Visible = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // comboBoxReference
            // 
            this.comboBoxReference.FormattingEnabled = true;
            this.comboBoxReference.Location = new System.Drawing.Point(16, 49);
            this.comboBoxReference.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxReference.Name = "comboBoxReference";
            this.comboBoxReference.Size = new System.Drawing.Size(142, 24);
            this.comboBoxReference.TabIndex = 56;
            this.comboBoxReference.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxReference_KeyPress);
            // 
            // buttonReference
            // 
            this.buttonReference.Location = new System.Drawing.Point(16, 15);
            this.buttonReference.Margin = new System.Windows.Forms.Padding(4);
            this.buttonReference.Name = "buttonReference";
            this.buttonReference.Size = new System.Drawing.Size(142, 26);
            this.buttonReference.TabIndex = 55;
            this.buttonReference.Text = "Référence";
            this.buttonReference.UseVisualStyleBackColor = true;
            this.buttonReference.Click += new System.EventHandler(this.buttonReference_Click);
            // 
            // buttonEmplacement
            // 
            this.buttonEmplacement.Location = new System.Drawing.Point(343, 15);
            this.buttonEmplacement.Margin = new System.Windows.Forms.Padding(4);
            this.buttonEmplacement.Name = "buttonEmplacement";
            this.buttonEmplacement.Size = new System.Drawing.Size(132, 26);
            this.buttonEmplacement.TabIndex = 58;
            this.buttonEmplacement.Text = "Emplacement";
            this.buttonEmplacement.UseVisualStyleBackColor = true;
            this.buttonEmplacement.Click += new System.EventHandler(this.buttonEmplacement_Click);
            // 
            // comboBoxEmplacement
            // 
            this.comboBoxEmplacement.FormattingEnabled = true;
            this.comboBoxEmplacement.Location = new System.Drawing.Point(343, 49);
            this.comboBoxEmplacement.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxEmplacement.Name = "comboBoxEmplacement";
            this.comboBoxEmplacement.Size = new System.Drawing.Size(132, 24);
            this.comboBoxEmplacement.TabIndex = 57;
            this.comboBoxEmplacement.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxEmplacement_KeyPress);
            // 
            // buttonFree
            // 
            this.buttonFree.Location = new System.Drawing.Point(492, 15);
            this.buttonFree.Margin = new System.Windows.Forms.Padding(4);
            this.buttonFree.Name = "buttonFree";
            this.buttonFree.Size = new System.Drawing.Size(120, 26);
            this.buttonFree.TabIndex = 59;
            this.buttonFree.Text = "Libres";
            this.buttonFree.UseVisualStyleBackColor = true;
            this.buttonFree.Click += new System.EventHandler(this.buttonFree_Click);
            // 
            // buttonTotal
            // 
            this.buttonTotal.Location = new System.Drawing.Point(631, 15);
            this.buttonTotal.Margin = new System.Windows.Forms.Padding(4);
            this.buttonTotal.Name = "buttonTotal";
            this.buttonTotal.Size = new System.Drawing.Size(157, 26);
            this.buttonTotal.TabIndex = 60;
            this.buttonTotal.Text = "Total";
            this.buttonTotal.UseVisualStyleBackColor = true;
            this.buttonTotal.Click += new System.EventHandler(this.buttonTotal_Click);
            // 
            // buttonRef2
            // 
            this.buttonRef2.Location = new System.Drawing.Point(180, 15);
            this.buttonRef2.Margin = new System.Windows.Forms.Padding(4);
            this.buttonRef2.Name = "buttonRef2";
            this.buttonRef2.Size = new System.Drawing.Size(142, 26);
            this.buttonRef2.TabIndex = 61;
            this.buttonRef2.Text = "Ref2";
            this.buttonRef2.UseVisualStyleBackColor = true;
            this.buttonRef2.Click += new System.EventHandler(this.buttonRef2_Click);
            // 
            // comboBoxRef2
            // 
            this.comboBoxRef2.FormattingEnabled = true;
            this.comboBoxRef2.Location = new System.Drawing.Point(180, 49);
            this.comboBoxRef2.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxRef2.Name = "comboBoxRef2";
            this.comboBoxRef2.Size = new System.Drawing.Size(142, 24);
            this.comboBoxRef2.TabIndex = 62;
            this.comboBoxRef2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxRef2_KeyPress);
            // 
            // PlacesTableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(961, 671);
            this.ControlBox = false;
            this.Controls.Add(this.comboBoxRef2);
            this.Controls.Add(this.buttonRef2);
            this.Controls.Add(this.buttonTotal);
            this.Controls.Add(this.buttonFree);
            this.Controls.Add(this.buttonEmplacement);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.comboBoxEmplacement);
            this.Controls.Add(this.comboBoxReference);
            this.Controls.Add(this.buttonReference);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridView1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PlacesTableForm";
            this.Text = "Table des emplacements";
            this.Load += new System.EventHandler(this.EmplacementsTableForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonCheck;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.ComboBox comboBoxReference;
        private System.Windows.Forms.Button buttonReference;
        private System.Windows.Forms.Button buttonEmplacement;
        private System.Windows.Forms.ComboBox comboBoxEmplacement;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Button buttonMove;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button buttonFree;
        private System.Windows.Forms.Button buttonTotal;
        private System.Windows.Forms.Button buttonRef2;
        private System.Windows.Forms.ComboBox comboBoxRef2;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonCheckAll;
        private System.Windows.Forms.Button buttonDeleteEmpl;
    }
}
