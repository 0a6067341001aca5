namespace SODA
{
    partial class F_Modif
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
            this.buttonCancel = new TelneRo.FendatraRButton();
            this.buttonSave = new TelneRo.FendatraRButton();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.button1 = new TelneRo.FendatraRButton();
            this.buttonDelete = new TelneRo.FendatraRButton();
            this.buttonPrintReceipt = new TelneRo.FendatraRButton();
            this.checkBoxDoublePrint = new System.Windows.Forms.CheckBox();
            this.buttonPrintTicket = new TelneRo.FendatraRButton();
            this.buttonDictionnary = new TelneRo.FendatraRButton();
            this.SuspendLayout();
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(836, 575);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(153, 50);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.button_quit_Click);
            //
            // buttonSave
            //
            this.buttonSave.Location = new System.Drawing.Point(836, 517);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(153, 50);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.button_save_Click);
            //
            // listBox1
            //
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 16;
            this.listBox1.Location = new System.Drawing.Point(12, 687);
            this.listBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(830, 36);
            this.listBox1.TabIndex = 68;
            this.listBox1.Visible = false;
            //
            // button1
            //
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            //
            // buttonDelete
            //
            this.buttonDelete.Location = new System.Drawing.Point(836, 443);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(153, 49);
            this.buttonDelete.TabIndex = 70;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            //
            // buttonPrintReceipt
            //
            this.buttonPrintReceipt.Location = new System.Drawing.Point(836, 290);
            this.buttonPrintReceipt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonPrintReceipt.Name = "buttonPrintReceipt";
            this.buttonPrintReceipt.Size = new System.Drawing.Size(153, 49);
            this.buttonPrintReceipt.TabIndex = 71;
            this.buttonPrintReceipt.Text = "Print receipt";
            this.buttonPrintReceipt.UseVisualStyleBackColor = true;
            this.buttonPrintReceipt.Click += new System.EventHandler(this.buttonPrint1_Click);
            //
            // checkBoxDoublePrint
            //
            this.checkBoxDoublePrint.AutoSize = true;
            this.checkBoxDoublePrint.Location = new System.Drawing.Point(859, 347);
            this.checkBoxDoublePrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxDoublePrint.Name = "checkBoxDoublePrint";
            this.checkBoxDoublePrint.Size = new System.Drawing.Size(93, 20);
            this.checkBoxDoublePrint.TabIndex = 72;
            this.checkBoxDoublePrint.Text = "Double print";
            this.checkBoxDoublePrint.UseVisualStyleBackColor = true;
            this.checkBoxDoublePrint.Visible = false;
            //
            // buttonPrintTicket
            //
            this.buttonPrintTicket.Location = new System.Drawing.Point(836, 374);
            this.buttonPrintTicket.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonPrintTicket.Name = "buttonPrintTicket";
            this.buttonPrintTicket.Size = new System.Drawing.Size(153, 49);
            this.buttonPrintTicket.TabIndex = 73;
            this.buttonPrintTicket.Text = "Print ticket";
            this.buttonPrintTicket.UseVisualStyleBackColor = true;
            this.buttonPrintTicket.Click += new System.EventHandler(this.buttonPrint2_Click);
            //
            // buttonDictionnary
            //
            this.buttonDictionnary.Location = new System.Drawing.Point(12, 655);
            this.buttonDictionnary.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDictionnary.Name = "buttonDictionnary";
            this.buttonDictionnary.Size = new System.Drawing.Size(107, 26);
            this.buttonDictionnary.TabIndex = 74;
            this.buttonDictionnary.Text = "Dictionary";
            this.buttonDictionnary.UseVisualStyleBackColor = true;
            this.buttonDictionnary.Click += new System.EventHandler(this.buttonDictionnary_Click);
            //
            // F_Modif
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1017, 739);
            this.ControlBox = false;
            this.Controls.Add(this.buttonDictionnary);
            this.Controls.Add(this.buttonPrintTicket);
            this.Controls.Add(this.checkBoxDoublePrint);
            this.Controls.Add(this.buttonPrintReceipt);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "F_Modif";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SODA";
            this.Load += new System.EventHandler(this.FormModif_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_request_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TelneRo.FendatraRButton buttonCancel;
        private TelneRo.FendatraRButton buttonSave;
        private System.Windows.Forms.ListBox listBox1;
        private TelneRo.FendatraRButton button1;
        private TelneRo.FendatraRButton buttonDelete;
        private TelneRo.FendatraRButton buttonPrintReceipt;
        private System.Windows.Forms.CheckBox checkBoxDoublePrint;
        private TelneRo.FendatraRButton buttonPrintTicket;
        private TelneRo.FendatraRButton buttonDictionnary;
    }
}
