namespace TALTALIX
{
    partial class UC_CustomData5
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
            this.button1 = new TelneRo.FendatraRButton();
            this.button2 = new TelneRo.FendatraRButton();
            this.button3 = new TelneRo.FendatraRButton();
            this.DataGridTarif = new TelneRo.FendatraDGV();
            this.labelTarif = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridTarif)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.Location = new System.Drawing.Point(887, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 29);
            this.button1.TabIndex = 5;
            this.button1.Text = "Document";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.buttonDocument);
            // 
            // button2
            // 
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.Location = new System.Drawing.Point(887, 54);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 31);
            this.button2.TabIndex = 6;
            this.button2.Text = "Details";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.buttonDetails);
            // 
            // button3
            // 
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.Location = new System.Drawing.Point(887, 101);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(100, 30);
            this.button3.TabIndex = 7;
            this.button3.Text = "Enregistrer";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.buttonEnregistrer);
            // 
            // DataGridTarif
            // 
            this.DataGridTarif.BackgroundColor = System.Drawing.Color.White;
            this.DataGridTarif.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridTarif.Location = new System.Drawing.Point(0, 0);
            this.DataGridTarif.Name = "dataGridView1";
            this.DataGridTarif.RowHeadersVisible = false;
            this.DataGridTarif.Size = new System.Drawing.Size(677, 178);
            this.DataGridTarif.TabIndex = 8;
            // 
            // labelTarif
            // 
            this.labelTarif.Location = new System.Drawing.Point(683, 149);
            this.labelTarif.Name = "labelTarif";
            this.labelTarif.Size = new System.Drawing.Size(100, 26);
            this.labelTarif.TabIndex = 9;
            this.labelTarif.Text = "labelTarif";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(683, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 22);
            this.label1.TabIndex = 10;
            this.label1.Text = "Tarif total:";
            // 
            // UC_CustomData5
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelTarif);
            this.Controls.Add(this.DataGridTarif);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "CustomDataControl5";
            this.Size = new System.Drawing.Size(996, 178);
            this.Load += new System.EventHandler(this.CustomDataControl5_Load_1);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridTarif)).EndInit();
            this.ResumeLayout(false);
        }

        private TelneRo.FendatraRButton button1;
        private TelneRo.FendatraRButton button2;
        private TelneRo.FendatraRButton button3;
        private TelneRo.FendatraDGV DataGridTarif;
        private System.Windows.Forms.Label labelTarif;
        private System.Windows.Forms.Label label1;
    }
}
