using System;

namespace IxroZa
{
    partial class F_MoveIn
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UC_Destination userControlDestination1;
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
            this.userControlDestination1 = new IxroZa.UC_Destination();
            this.SuspendLayout();
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonSave.FlatAppearance.BorderSize = 0;
            this.comboBoxInternal2.Size = new System.Drawing.Size(312, 25);
            this.comboBoxSousStock2.Size = new System.Drawing.Size(188, 25);
            this.comboBoxComment2.Size = new System.Drawing.Size(188, 25);
            this.userControlDestination1.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userControlDestination1.Location = new System.Drawing.Point(14, 307);
            this.userControlDestination1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.userControlDestination1.Name = "userControlDestination1";
            this.userControlDestination1.Size = new System.Drawing.Size(828, 237);
            this.userControlDestination1.TabIndex = 175;
            this.ClientSize = new System.Drawing.Size(1068, 507);
            this.Controls.Add(this.userControlDestination1);
            this.Name = "F_MoveIn";
            this.Text = "Entrée de stock unitaire";
            this.Load += new EventHandler(this.MoveInForm_Load);
            this.Controls.SetChildIndex(this.comboBoxInternal2, 0);
            this.Controls.SetChildIndex(this.comboBoxSousStock2, 0);
            this.Controls.SetChildIndex(this.comboBoxComment2, 0);
            this.Controls.SetChildIndex(this.dateTimePickerFacturation, 0);
            this.Controls.SetChildIndex(this.userControlProperties1, 0);
            this.Controls.SetChildIndex(this.userControlDestination1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
