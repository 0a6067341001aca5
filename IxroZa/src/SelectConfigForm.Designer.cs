namespace IxroZa
{
    partial class SelectConfigForm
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
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonRestart = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.checkBoxEnglish = new System.Windows.Forms.RadioButton();
            this.checkBoxGerman = new System.Windows.Forms.RadioButton();
            this.checkBoxFrench = new System.Windows.Forms.RadioButton();
            this.buttonTexts = new System.Windows.Forms.Button();
            this.radioButtonSpanish = new System.Windows.Forms.RadioButton();
            this.buttonStart = new System.Windows.Forms.Button();
            this.radioButtonChinese = new System.Windows.Forms.RadioButton();
            this.buttonExplore = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(26, 34);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(161, 329);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(356, 325);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(130, 46);
            this.button1.TabIndex = 1;
            this.button1.Text = "Quitter";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonRestart
            // 
            this.buttonRestart.Location = new System.Drawing.Point(210, 326);
            this.buttonRestart.Name = "buttonRestart";
            this.buttonRestart.Size = new System.Drawing.Size(130, 46);
            this.buttonRestart.TabIndex = 2;
            this.buttonRestart.Text = "Restart";
            this.buttonRestart.UseVisualStyleBackColor = true;
            this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Configurations";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(356, 80);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(130, 43);
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "Enregistrer sous";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(210, 300);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(131, 20);
            this.textBox1.TabIndex = 7;
            this.textBox1.Visible = false;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(210, 45);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(130, 21);
            this.comboBox1.TabIndex = 8;
            // 
            // checkBoxEnglish
            // 
            this.checkBoxEnglish.AutoSize = true;
            this.checkBoxEnglish.Location = new System.Drawing.Point(211, 165);
            this.checkBoxEnglish.Name = "checkBoxEnglish";
            this.checkBoxEnglish.Size = new System.Drawing.Size(59, 17);
            this.checkBoxEnglish.TabIndex = 9;
            this.checkBoxEnglish.Text = "Anglais";
            this.checkBoxEnglish.UseVisualStyleBackColor = true;
            this.checkBoxEnglish.CheckedChanged += new System.EventHandler(this.checkBoxEnglish_CheckedChanged);
            // 
            // checkBoxGerman
            // 
            this.checkBoxGerman.AutoSize = true;
            this.checkBoxGerman.Location = new System.Drawing.Point(211, 183);
            this.checkBoxGerman.Name = "checkBoxGerman";
            this.checkBoxGerman.Size = new System.Drawing.Size(68, 17);
            this.checkBoxGerman.TabIndex = 10;
            this.checkBoxGerman.Text = "Allemand";
            this.checkBoxGerman.UseVisualStyleBackColor = true;
            this.checkBoxGerman.CheckedChanged += new System.EventHandler(this.checkBoxGerman_CheckedChanged);
            // 
            // checkBoxFrench
            // 
            this.checkBoxFrench.AutoSize = true;
            this.checkBoxFrench.Location = new System.Drawing.Point(211, 203);
            this.checkBoxFrench.Name = "checkBoxFrench";
            this.checkBoxFrench.Size = new System.Drawing.Size(65, 17);
            this.checkBoxFrench.TabIndex = 11;
            this.checkBoxFrench.Text = "Francais";
            this.checkBoxFrench.UseVisualStyleBackColor = true;
            this.checkBoxFrench.CheckedChanged += new System.EventHandler(this.checkBoxFrench_CheckedChanged);
            // 
            // buttonTexts
            // 
            this.buttonTexts.Location = new System.Drawing.Point(211, 268);
            this.buttonTexts.Name = "buttonTexts";
            this.buttonTexts.Size = new System.Drawing.Size(130, 26);
            this.buttonTexts.TabIndex = 12;
            this.buttonTexts.Text = "Textes";
            this.buttonTexts.UseVisualStyleBackColor = true;
            this.buttonTexts.Click += new System.EventHandler(this.buttonTexts_Click);
            // 
            // radioButtonSpanish
            // 
            this.radioButtonSpanish.AutoSize = true;
            this.radioButtonSpanish.Location = new System.Drawing.Point(211, 223);
            this.radioButtonSpanish.Name = "radioButtonSpanish";
            this.radioButtonSpanish.Size = new System.Drawing.Size(69, 17);
            this.radioButtonSpanish.TabIndex = 13;
            this.radioButtonSpanish.Text = "Espagnol";
            this.radioButtonSpanish.UseVisualStyleBackColor = true;
            this.radioButtonSpanish.CheckedChanged += new System.EventHandler(this.radioButtonSpanish_CheckedChanged);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(356, 34);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(130, 40);
            this.buttonStart.TabIndex = 14;
            this.buttonStart.Text = "Démarrer";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // radioButtonChinese
            // 
            this.radioButtonChinese.AutoSize = true;
            this.radioButtonChinese.Location = new System.Drawing.Point(212, 245);
            this.radioButtonChinese.Name = "radioButtonChinese";
            this.radioButtonChinese.Size = new System.Drawing.Size(59, 17);
            this.radioButtonChinese.TabIndex = 15;
            this.radioButtonChinese.Text = "Chinois";
            this.radioButtonChinese.UseVisualStyleBackColor = true;
            this.radioButtonChinese.CheckedChanged += new System.EventHandler(this.radioButtonChinese_CheckedChanged);
            // 
            // buttonExplore
            // 
            this.buttonExplore.Location = new System.Drawing.Point(210, 80);
            this.buttonExplore.Name = "buttonExplore";
            this.buttonExplore.Size = new System.Drawing.Size(130, 26);
            this.buttonExplore.TabIndex = 16;
            this.buttonExplore.Text = "Explorer";
            this.buttonExplore.UseVisualStyleBackColor = true;
            this.buttonExplore.Click += new System.EventHandler(this.buttonExplore_Click);
            // 
            // SelectConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 389);
            this.ControlBox = false;
            this.Controls.Add(this.buttonExplore);
            this.Controls.Add(this.radioButtonChinese);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.radioButtonSpanish);
            this.Controls.Add(this.buttonTexts);
            this.Controls.Add(this.checkBoxFrench);
            this.Controls.Add(this.checkBoxGerman);
            this.Controls.Add(this.checkBoxEnglish);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonRestart);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listBox1);
            this.Name = "SelectConfigForm";
            this.Text = "Gestion des configurations";
            this.Load += new System.EventHandler(this.SelectConfigForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonRestart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.RadioButton checkBoxEnglish;
        private System.Windows.Forms.RadioButton checkBoxGerman;
        private System.Windows.Forms.RadioButton checkBoxFrench;
        private System.Windows.Forms.Button buttonTexts;
        private System.Windows.Forms.RadioButton radioButtonSpanish;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.RadioButton radioButtonChinese;
        private System.Windows.Forms.Button buttonExplore;
    }
}
