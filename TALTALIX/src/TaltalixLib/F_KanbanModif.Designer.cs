namespace TaltalixLib
{
    partial class F_KanbanModif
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
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelClient = new System.Windows.Forms.Label();
            this.labelTache = new System.Windows.Forms.Label();
            this.textBoxTask = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxDev = new System.Windows.Forms.ComboBox();
            this.buttonAdd = new TelneRo.FendatraRButton();
            this.textBoxClient = new System.Windows.Forms.TextBox();
            this.labelStatut = new System.Windows.Forms.Label();
            this.comboBoxStatut = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(12, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(125, 13);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Nouvelle tâche Kanban :";
            // 
            // labelClient
            // 
            this.labelClient.AutoSize = true;
            this.labelClient.Location = new System.Drawing.Point(12, 46);
            this.labelClient.Name = "labelClient";
            this.labelClient.Size = new System.Drawing.Size(39, 13);
            this.labelClient.TabIndex = 2;
            this.labelClient.Text = "Client :";
            // 
            // labelTache
            // 
            this.labelTache.AutoSize = true;
            this.labelTache.Location = new System.Drawing.Point(12, 77);
            this.labelTache.Name = "labelTache";
            this.labelTache.Size = new System.Drawing.Size(44, 13);
            this.labelTache.TabIndex = 3;
            this.labelTache.Text = "Tâche :";
            // 
            // textBoxTask
            // 
            this.textBoxTask.Location = new System.Drawing.Point(88, 74);
            this.textBoxTask.Name = "textBoxTask";
            this.textBoxTask.Size = new System.Drawing.Size(195, 20);
            this.textBoxTask.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 138);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Développeur :";
            // 
            // comboBoxDev
            // 
            this.comboBoxDev.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDev.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDev.FormattingEnabled = true;
            this.comboBoxDev.Location = new System.Drawing.Point(88, 135);
            this.comboBoxDev.Name = "comboBoxDev";
            this.comboBoxDev.Size = new System.Drawing.Size(195, 21);
            this.comboBoxDev.TabIndex = 6;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(104, 179);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(100, 30);
            this.buttonAdd.TabIndex = 7;
            this.buttonAdd.Text = "Ajouter la tâche";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // textBoxClient
            // 
            this.textBoxClient.Location = new System.Drawing.Point(88, 43);
            this.textBoxClient.Name = "textBoxClient";
            this.textBoxClient.Size = new System.Drawing.Size(195, 20);
            this.textBoxClient.TabIndex = 8;
            // 
            // labelStatut
            // 
            this.labelStatut.AutoSize = true;
            this.labelStatut.Location = new System.Drawing.Point(12, 108);
            this.labelStatut.Name = "labelStatut";
            this.labelStatut.Size = new System.Drawing.Size(41, 13);
            this.labelStatut.TabIndex = 9;
            this.labelStatut.Text = "Statut :";
            // 
            // comboBoxStatut
            // 
            this.comboBoxStatut.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxStatut.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxStatut.FormattingEnabled = true;
            this.comboBoxStatut.Location = new System.Drawing.Point(88, 105);
            this.comboBoxStatut.Name = "comboBoxStatut";
            this.comboBoxStatut.Size = new System.Drawing.Size(195, 21);
            this.comboBoxStatut.TabIndex = 10;
            // 
            // F_KanbanModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 232);
            this.Controls.Add(this.comboBoxStatut);
            this.Controls.Add(this.labelStatut);
            this.Controls.Add(this.textBoxClient);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.comboBoxDev);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxTask);
            this.Controls.Add(this.labelTache);
            this.Controls.Add(this.labelClient);
            this.Controls.Add(this.labelTitle);
            this.MaximizeBox = false;
            this.Name = "F_TaskKanban";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nouvelle tâche";
            this.Load += new System.EventHandler(this.F_TaskKanban_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelClient;
        private System.Windows.Forms.Label labelTache;
        private System.Windows.Forms.TextBox textBoxTask;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxDev;
        private TelneRo.FendatraRButton buttonAdd;
        private System.Windows.Forms.TextBox textBoxClient;
        private System.Windows.Forms.Label labelStatut;
        private System.Windows.Forms.ComboBox comboBoxStatut;
    }
}
