using System.Windows.Forms;

namespace TelneRo
{
    partial class FendatraSelectCombo : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ComboBox comboBox1;
        private FendatraRButton buttonValidate;
        private FendatraRButton buttonCancel;
        private Label label1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The French button texts are defaults that Load replaces when Local.French() is false.
        /// ControlBox is false, so the dialog closes only through the buttons or Enter.
        /// </summary>
        private void InitializeComponent()
        {
            comboBox1 = new ComboBox();
            buttonValidate = new FendatraRButton();
            buttonCancel = new FendatraRButton();
            label1 = new Label();
            SuspendLayout();
            // 
            // comboBox1
            // 
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new System.Drawing.Point(43, 52);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(220, 21);
            comboBox1.TabIndex = 0;
            comboBox1.KeyPress += comboBox1_KeyPress;
            // 
            // buttonValidate
            // 
            buttonValidate.BorderRadius = 7;
            buttonValidate.Location = new System.Drawing.Point(422, 81);
            buttonValidate.Name = "buttonValidate";
            buttonValidate.Size = new System.Drawing.Size(92, 34);
            buttonValidate.TabIndex = 1;
            buttonValidate.Text = "Valider";
            buttonValidate.UseVisualStyleBackColor = true;
            buttonValidate.Click += ButtonValidate_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.BorderRadius = 7;
            buttonCancel.Location = new System.Drawing.Point(422, 37);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(92, 34);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "Annuler";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(40, 27);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(35, 13);
            label1.TabIndex = 3;
            label1.Text = "label1";
            // 
            // FendatraSelectCombo
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(538, 158);
            ControlBox = false;
            Controls.Add(label1);
            Controls.Add(buttonCancel);
            Controls.Add(buttonValidate);
            Controls.Add(comboBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "FendatraSelectCombo";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Sélection";
            Load += F_FendatraSelectCombo_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }

}
