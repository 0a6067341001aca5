namespace Cash
{
    partial class F_Tools
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonConfig = new System.Windows.Forms.Button();
            this.buttonGSM = new System.Windows.Forms.Button();
            this.buttonRestart = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonFiles = new System.Windows.Forms.Button();
            this.buttonBilling = new System.Windows.Forms.Button();
            this.buttonClient = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonConfig
            // 
            this.buttonConfig.Location = new System.Drawing.Point(12, 70);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Size = new System.Drawing.Size(159, 53);
            this.buttonConfig.TabIndex = 0;
            this.buttonConfig.Text = "Configuration";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
            // 
            // buttonGSM
            // 
            this.buttonGSM.Location = new System.Drawing.Point(12, 242);
            this.buttonGSM.Name = "buttonGSM";
            this.buttonGSM.Size = new System.Drawing.Size(159, 53);
            this.buttonGSM.TabIndex = 1;
            this.buttonGSM.Text = "Lancer GSM";
            this.buttonGSM.UseVisualStyleBackColor = true;
            this.buttonGSM.Click += new System.EventHandler(this.buttonGSM_Click);
            // 
            // buttonRestart
            // 
            this.buttonRestart.Location = new System.Drawing.Point(12, 127);
            this.buttonRestart.Name = "buttonRestart";
            this.buttonRestart.Size = new System.Drawing.Size(159, 53);
            this.buttonRestart.TabIndex = 2;
            this.buttonRestart.Text = "Réinitialiser";
            this.buttonRestart.UseVisualStyleBackColor = true;
            this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(12, 360);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(159, 53);
            this.buttonQuit.TabIndex = 3;
            this.buttonQuit.Text = "Fermer";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonFiles
            // 
            this.buttonFiles.Location = new System.Drawing.Point(12, 186);
            this.buttonFiles.Name = "buttonFiles";
            this.buttonFiles.Size = new System.Drawing.Size(159, 53);
            this.buttonFiles.TabIndex = 4;
            this.buttonFiles.Text = "Fichiers";
            this.buttonFiles.UseVisualStyleBackColor = true;
            this.buttonFiles.Click += new System.EventHandler(this.buttonFiles_Click);
            // 
            // buttonBilling
            // 
            this.buttonBilling.Location = new System.Drawing.Point(12, 301);
            this.buttonBilling.Name = "buttonBilling";
            this.buttonBilling.Size = new System.Drawing.Size(159, 53);
            this.buttonBilling.TabIndex = 5;
            this.buttonBilling.Text = "Facturation";
            this.buttonBilling.UseVisualStyleBackColor = true;
            // 
            // buttonClient
            // 
            this.buttonClient.Location = new System.Drawing.Point(12, 11);
            this.buttonClient.Name = "buttonClient";
            this.buttonClient.Size = new System.Drawing.Size(159, 53);
            this.buttonClient.TabIndex = 6;
            this.buttonClient.Text = "Clients";
            this.buttonClient.UseVisualStyleBackColor = true;
            this.buttonClient.Click += new System.EventHandler(this.buttonClient_Click);
            // 
            // ToolsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(187, 429);
            this.ControlBox = false;
            this.Controls.Add(this.buttonClient);
            this.Controls.Add(this.buttonBilling);
            this.Controls.Add(this.buttonFiles);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.buttonRestart);
            this.Controls.Add(this.buttonGSM);
            this.Controls.Add(this.buttonConfig);
            this.Name = "ToolsForm";
            this.Text = "Outils CASH";
            this.Load += new System.EventHandler(this.ToolsForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonConfig;
        private System.Windows.Forms.Button buttonGSM;
        private System.Windows.Forms.Button buttonRestart;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Button buttonFiles;
        private System.Windows.Forms.Button buttonBilling;
        private System.Windows.Forms.Button buttonClient;
        private System.Windows.Forms.ToolTip TP = TelneRo.FendatraDesign.MyToolTip();
    }
}
