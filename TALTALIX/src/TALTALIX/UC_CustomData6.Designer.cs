namespace TALTALIX
{
    partial class UC_CustomData6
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
            this.buttonAction1 = new TelneRo.FendatraRButton();
            this.dataGridView1 = new TelneRo.FendatraDGV();
            this.ButtonAction2 = new TelneRo.FendatraRButton();
            this.Button3 = new TelneRo.FendatraRButton();
            this.labelTarif = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonAction1
            // 
            this.buttonAction1.FlatAppearance.BorderSize = 0;
            this.buttonAction1.Location = new System.Drawing.Point(843, 17);
            this.buttonAction1.Name = "buttonAction1";
            this.buttonAction1.Size = new System.Drawing.Size(100, 35);
            this.buttonAction1.TabIndex = 7;
            this.buttonAction1.Text = "Action1";
            this.buttonAction1.UseVisualStyleBackColor = true;
            this.buttonAction1.Click += new System.EventHandler(this.buttonEnregistrer);
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 62;
            this.dataGridView1.Size = new System.Drawing.Size(677, 178);
            this.dataGridView1.TabIndex = 8;
            // 
            // ButtonAction2
            // 
            this.ButtonAction2.FlatAppearance.BorderSize = 0;
            this.ButtonAction2.Location = new System.Drawing.Point(843, 67);
            this.ButtonAction2.Name = "ButtonAction2";
            this.ButtonAction2.Size = new System.Drawing.Size(100, 35);
            this.ButtonAction2.TabIndex = 9;
            this.ButtonAction2.Text = "Action2";
            this.ButtonAction2.UseVisualStyleBackColor = true;
            this.ButtonAction2.Click += new System.EventHandler(this.ButtonAction2_Click);
            // 
            // Button3
            // 
            this.Button3.FlatAppearance.BorderSize = 0;
            this.Button3.Location = new System.Drawing.Point(843, 120);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(100, 35);
            this.Button3.TabIndex = 10;
            this.Button3.Text = "Action3";
            this.Button3.UseVisualStyleBackColor = true;
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            // 
            // labelTarif
            // 
            this.labelTarif.AutoSize = true;
            this.labelTarif.Location = new System.Drawing.Point(701, 32);
            this.labelTarif.Name = "labelTarif";
            this.labelTarif.Size = new System.Drawing.Size(66, 30);
            this.labelTarif.TabIndex = 11;
            this.labelTarif.Text = "Total";
            // 
            // UC_CustomData6
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelTarif);
            this.Controls.Add(this.Button3);
            this.Controls.Add(this.ButtonAction2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.buttonAction1);
            this.Name = "CustomDataControl6";
            this.Size = new System.Drawing.Size(996, 178);
            this.Load += new System.EventHandler(this.CustomDataControl5_Load_1);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TelneRo.FendatraRButton buttonAction1;
        private TelneRo.FendatraDGV dataGridView1;
        private TelneRo.FendatraRButton ButtonAction2;
        private TelneRo.FendatraRButton Button3;
        private System.Windows.Forms.Label labelTarif;
    }
}
