namespace SODA
{
    partial class F_Solnofen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonQuit = new TelneRo.FendatraRButton();
            this.comboBoxModel = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSave = new TelneRo.FendatraRButton();
            this.labelGamme = new System.Windows.Forms.Label();
            this.comboBoxGamme = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(365, 371);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(142, 50);
            this.buttonQuit.TabIndex = 0;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // comboBoxModel
            // 
            this.comboBoxModel.FormattingEnabled = true;
            this.comboBoxModel.Location = new System.Drawing.Point(111, 54);
            this.comboBoxModel.Name = "comboBoxModel";
            this.comboBoxModel.Size = new System.Drawing.Size(189, 21);
            this.comboBoxModel.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Modèle";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(107, 115);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(192, 306);
            this.textBox1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Code-barres";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(365, 305);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(142, 50);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelGamme
            // 
            this.labelGamme.AutoSize = true;
            this.labelGamme.Location = new System.Drawing.Point(19, 27);
            this.labelGamme.Name = "labelGamme";
            this.labelGamme.Size = new System.Drawing.Size(43, 13);
            this.labelGamme.TabIndex = 7;
            this.labelGamme.Text = "Gamme";
            // 
            // comboBoxGamme
            // 
            this.comboBoxGamme.FormattingEnabled = true;
            this.comboBoxGamme.Location = new System.Drawing.Point(111, 27);
            this.comboBoxGamme.Name = "comboBoxGamme";
            this.comboBoxGamme.Size = new System.Drawing.Size(189, 21);
            this.comboBoxGamme.TabIndex = 6;
            this.comboBoxGamme.SelectedIndexChanged += new System.EventHandler(this.comboBoxGamme_SelectedIndexChanged);
            // 
            // F_Solnofen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(537, 450);
            this.Controls.Add(this.labelGamme);
            this.Controls.Add(this.comboBoxGamme);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxModel);
            this.Controls.Add(this.buttonQuit);
            this.Name = "F_Solnofen";
            this.Text = "F_Solnofen";
            this.Load += new System.EventHandler(this.F_Solnofen_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TelneRo.FendatraRButton buttonQuit;
        private System.Windows.Forms.ComboBox comboBoxModel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private TelneRo.FendatraRButton buttonSave;
        private System.Windows.Forms.Label labelGamme;
        private System.Windows.Forms.ComboBox comboBoxGamme;
    }
}
