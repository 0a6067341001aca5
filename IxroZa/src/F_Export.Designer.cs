namespace IxroZa
{
    partial class F_Export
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
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxXls = new System.Windows.Forms.RadioButton();
            this.checkBoxCsv = new System.Windows.Forms.RadioButton();
            this.checkBoxWebFR = new System.Windows.Forms.RadioButton();
            this.radioButtonWebFD = new System.Windows.Forms.RadioButton();
            this.radioButtonCB = new System.Windows.Forms.RadioButton();
            this.radioButtonXlsxPictures = new System.Windows.Forms.RadioButton();
            this.radioButtonWeb3 = new System.Windows.Forms.RadioButton();
            this.radioButtonWebFamille = new System.Windows.Forms.RadioButton();
            this.checkBoxOpen = new System.Windows.Forms.CheckBox();
            this.radioButtonInventory = new System.Windows.Forms.RadioButton();
            this.radioButtonXlsx = new System.Windows.Forms.RadioButton();
            this.radioButtonServer = new System.Windows.Forms.RadioButton();
            this.radioButtonWeb4 = new System.Windows.Forms.RadioButton();
            this.radioSftp = new System.Windows.Forms.RadioButton();
            this.radioButtonXlsPictures = new System.Windows.Forms.RadioButton();
            this.radioButtonWeb5 = new System.Windows.Forms.RadioButton();
            this.radioButtonBrimefenPrint = new System.Windows.Forms.RadioButton();
            this.radioButtonBrimefenE1 = new System.Windows.Forms.RadioButton();
            this.radioButtonBrimefenE2 = new System.Windows.Forms.RadioButton();
            this.radioButtonWCDif = new System.Windows.Forms.RadioButton();
            this.radioButtonWC_Complet = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(362, 467);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(180, 72);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(358, 48);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(180, 72);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.but_Click);
            // 
            // checkBoxXls
            // 
            this.checkBoxXls.AutoSize = true;
            this.checkBoxXls.Location = new System.Drawing.Point(42, 48);
            this.checkBoxXls.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.checkBoxXls.Name = "checkBoxXls";
            this.checkBoxXls.Size = new System.Drawing.Size(141, 27);
            this.checkBoxXls.TabIndex = 2;
            this.checkBoxXls.Text = "Format XLS";
            this.checkBoxXls.UseVisualStyleBackColor = true;
            // 
            // checkBoxCsv
            // 
            this.checkBoxCsv.AutoSize = true;
            this.checkBoxCsv.Location = new System.Drawing.Point(42, 87);
            this.checkBoxCsv.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.checkBoxCsv.Name = "checkBoxCsv";
            this.checkBoxCsv.Size = new System.Drawing.Size(151, 27);
            this.checkBoxCsv.TabIndex = 3;
            this.checkBoxCsv.Text = "Format CSV";
            this.checkBoxCsv.UseVisualStyleBackColor = true;
            // 
            // checkBoxWebFR
            // 
            this.checkBoxWebFR.AutoSize = true;
            this.checkBoxWebFR.Location = new System.Drawing.Point(44, 164);
            this.checkBoxWebFR.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.checkBoxWebFR.Name = "checkBoxWebFR";
            this.checkBoxWebFR.Size = new System.Drawing.Size(264, 27);
            this.checkBoxWebFR.TabIndex = 4;
            this.checkBoxWebFR.Text = "Web (famille,reférence)";
            this.checkBoxWebFR.UseVisualStyleBackColor = true;
            // 
            // radioButtonWebFD
            // 
            this.radioButtonWebFD.AutoSize = true;
            this.radioButtonWebFD.Location = new System.Drawing.Point(44, 204);
            this.radioButtonWebFD.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonWebFD.Name = "radioButtonWebFD";
            this.radioButtonWebFD.Size = new System.Drawing.Size(287, 27);
            this.radioButtonWebFD.TabIndex = 5;
            this.radioButtonWebFD.Text = "Web (famille, designation)";
            this.radioButtonWebFD.UseVisualStyleBackColor = true;
            // 
            // radioButtonCB
            // 
            this.radioButtonCB.AutoSize = true;
            this.radioButtonCB.Location = new System.Drawing.Point(44, 126);
            this.radioButtonCB.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonCB.Name = "radioButtonCB";
            this.radioButtonCB.Size = new System.Drawing.Size(220, 27);
            this.radioButtonCB.TabIndex = 6;
            this.radioButtonCB.Text = "Format CSV EAN13";
            this.radioButtonCB.UseVisualStyleBackColor = true;
            // 
            // radioButtonXlsxPictures
            // 
            this.radioButtonXlsxPictures.AutoSize = true;
            this.radioButtonXlsxPictures.Location = new System.Drawing.Point(42, 391);
            this.radioButtonXlsxPictures.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonXlsxPictures.Name = "radioButtonXlsxPictures";
            this.radioButtonXlsxPictures.Size = new System.Drawing.Size(243, 27);
            this.radioButtonXlsxPictures.TabIndex = 7;
            this.radioButtonXlsxPictures.Text = "Format XLSX + photos";
            this.radioButtonXlsxPictures.UseVisualStyleBackColor = true;
            // 
            // radioButtonWeb3
            // 
            this.radioButtonWeb3.AutoSize = true;
            this.radioButtonWeb3.Location = new System.Drawing.Point(42, 242);
            this.radioButtonWeb3.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonWeb3.Name = "radioButtonWeb3";
            this.radioButtonWeb3.Size = new System.Drawing.Size(96, 27);
            this.radioButtonWeb3.TabIndex = 8;
            this.radioButtonWeb3.Text = "Web 3";
            this.radioButtonWeb3.UseVisualStyleBackColor = true;
            // 
            // radioButtonWebFamille
            // 
            this.radioButtonWebFamille.AutoSize = true;
            this.radioButtonWebFamille.Location = new System.Drawing.Point(42, 313);
            this.radioButtonWebFamille.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonWebFamille.Name = "radioButtonWebFamille";
            this.radioButtonWebFamille.Size = new System.Drawing.Size(154, 27);
            this.radioButtonWebFamille.TabIndex = 9;
            this.radioButtonWebFamille.Text = "Web Famille";
            this.radioButtonWebFamille.UseVisualStyleBackColor = true;
            // 
            // checkBoxOpen
            // 
            this.checkBoxOpen.AutoSize = true;
            this.checkBoxOpen.Location = new System.Drawing.Point(358, 9);
            this.checkBoxOpen.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.checkBoxOpen.Name = "checkBoxOpen";
            this.checkBoxOpen.Size = new System.Drawing.Size(179, 27);
            this.checkBoxOpen.TabIndex = 10;
            this.checkBoxOpen.Text = "Ouvrir le fichier";
            this.checkBoxOpen.UseVisualStyleBackColor = true;
            // 
            // radioButtonInventory
            // 
            this.radioButtonInventory.AutoSize = true;
            this.radioButtonInventory.Location = new System.Drawing.Point(44, 432);
            this.radioButtonInventory.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonInventory.Name = "radioButtonInventory";
            this.radioButtonInventory.Size = new System.Drawing.Size(198, 27);
            this.radioButtonInventory.TabIndex = 11;
            this.radioButtonInventory.Text = "Fiches Inventaire";
            this.radioButtonInventory.UseVisualStyleBackColor = true;
            // 
            // radioButtonXlsx
            // 
            this.radioButtonXlsx.AutoSize = true;
            this.radioButtonXlsx.Location = new System.Drawing.Point(42, 9);
            this.radioButtonXlsx.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonXlsx.Name = "radioButtonXlsx";
            this.radioButtonXlsx.Size = new System.Drawing.Size(153, 27);
            this.radioButtonXlsx.TabIndex = 12;
            this.radioButtonXlsx.Text = "Format XLSX";
            this.radioButtonXlsx.UseVisualStyleBackColor = true;
            // 
            // radioButtonServer
            // 
            this.radioButtonServer.AutoSize = true;
            this.radioButtonServer.Location = new System.Drawing.Point(46, 467);
            this.radioButtonServer.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonServer.Name = "radioButtonServer";
            this.radioButtonServer.Size = new System.Drawing.Size(175, 27);
            this.radioButtonServer.TabIndex = 13;
            this.radioButtonServer.Text = "Export Serveur";
            this.radioButtonServer.UseVisualStyleBackColor = true;
            // 
            // radioButtonWeb4
            // 
            this.radioButtonWeb4.AutoSize = true;
            this.radioButtonWeb4.Location = new System.Drawing.Point(44, 279);
            this.radioButtonWeb4.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonWeb4.Name = "radioButtonWeb4";
            this.radioButtonWeb4.Size = new System.Drawing.Size(96, 27);
            this.radioButtonWeb4.TabIndex = 14;
            this.radioButtonWeb4.Text = "Web 4";
            this.radioButtonWeb4.UseVisualStyleBackColor = true;
            // 
            // radioSftp
            // 
            this.radioSftp.AutoSize = true;
            this.radioSftp.Location = new System.Drawing.Point(48, 508);
            this.radioSftp.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioSftp.Name = "radioSftp";
            this.radioSftp.Size = new System.Drawing.Size(142, 27);
            this.radioSftp.TabIndex = 15;
            this.radioSftp.Text = "Export SFTP";
            this.radioSftp.UseVisualStyleBackColor = true;
            // 
            // radioButtonXlsPictures
            // 
            this.radioButtonXlsPictures.AutoSize = true;
            this.radioButtonXlsPictures.Location = new System.Drawing.Point(42, 354);
            this.radioButtonXlsPictures.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonXlsPictures.Name = "radioButtonXlsPictures";
            this.radioButtonXlsPictures.Size = new System.Drawing.Size(231, 27);
            this.radioButtonXlsPictures.TabIndex = 16;
            this.radioButtonXlsPictures.Text = "Format XLS + photos";
            this.radioButtonXlsPictures.UseVisualStyleBackColor = true;
            // 
            // radioButtonWeb5
            // 
            this.radioButtonWeb5.AutoSize = true;
            this.radioButtonWeb5.Location = new System.Drawing.Point(186, 242);
            this.radioButtonWeb5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonWeb5.Name = "radioButtonWeb5";
            this.radioButtonWeb5.Size = new System.Drawing.Size(170, 27);
            this.radioButtonWeb5.TabIndex = 17;
            this.radioButtonWeb5.TabStop = true;
            this.radioButtonWeb5.Text = "Web (Ref,Qty)";
            this.radioButtonWeb5.UseVisualStyleBackColor = true;
            // 
            // radioButtonBrimefenPrint
            // 
            this.radioButtonBrimefenPrint.AutoSize = true;
            this.radioButtonBrimefenPrint.Location = new System.Drawing.Point(366, 148);
            this.radioButtonBrimefenPrint.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonBrimefenPrint.Name = "radioButtonBrimefenPrint";
            this.radioButtonBrimefenPrint.Size = new System.Drawing.Size(75, 27);
            this.radioButtonBrimefenPrint.TabIndex = 18;
            this.radioButtonBrimefenPrint.Text = "Print";
            this.radioButtonBrimefenPrint.UseVisualStyleBackColor = true;
            // 
            // radioButtonBrimefenE1
            // 
            this.radioButtonBrimefenE1.AutoSize = true;
            this.radioButtonBrimefenE1.Location = new System.Drawing.Point(366, 204);
            this.radioButtonBrimefenE1.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonBrimefenE1.Name = "radioButtonBrimefenE1";
            this.radioButtonBrimefenE1.Size = new System.Drawing.Size(166, 27);
            this.radioButtonBrimefenE1.TabIndex = 19;
            this.radioButtonBrimefenE1.Text = "Simple Export";
            this.radioButtonBrimefenE1.UseVisualStyleBackColor = true;
            // 
            // radioButtonBrimefenE2
            // 
            this.radioButtonBrimefenE2.AutoSize = true;
            this.radioButtonBrimefenE2.Location = new System.Drawing.Point(366, 259);
            this.radioButtonBrimefenE2.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonBrimefenE2.Name = "radioButtonBrimefenE2";
            this.radioButtonBrimefenE2.Size = new System.Drawing.Size(173, 27);
            this.radioButtonBrimefenE2.TabIndex = 20;
            this.radioButtonBrimefenE2.Text = "Filtered Export";
            this.radioButtonBrimefenE2.UseVisualStyleBackColor = true;
            // 
            // radioButtonWCDif
            // 
            this.radioButtonWCDif.AutoSize = true;
            this.radioButtonWCDif.Location = new System.Drawing.Point(362, 323);
            this.radioButtonWCDif.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonWCDif.Name = "radioButtonWCDif";
            this.radioButtonWCDif.Size = new System.Drawing.Size(182, 27);
            this.radioButtonWCDif.TabIndex = 21;
            this.radioButtonWCDif.Text = "WC Differences";
            this.radioButtonWCDif.UseMnemonic = false;
            this.radioButtonWCDif.UseVisualStyleBackColor = true;
            // 
            // radioButtonWC_Complet
            // 
            this.radioButtonWC_Complet.AutoSize = true;
            this.radioButtonWC_Complet.Location = new System.Drawing.Point(362, 366);
            this.radioButtonWC_Complet.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.radioButtonWC_Complet.Name = "radioButtonWC_Complet";
            this.radioButtonWC_Complet.Size = new System.Drawing.Size(161, 27);
            this.radioButtonWC_Complet.TabIndex = 22;
            this.radioButtonWC_Complet.Text = "WC Complet";
            this.radioButtonWC_Complet.UseMnemonic = false;
            this.radioButtonWC_Complet.UseVisualStyleBackColor = true;
            // 
            // F_Export
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 23F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 559);
            this.Controls.Add(this.radioButtonWC_Complet);
            this.Controls.Add(this.radioButtonWCDif);
            this.Controls.Add(this.radioButtonBrimefenE2);
            this.Controls.Add(this.radioButtonBrimefenE1);
            this.Controls.Add(this.radioButtonBrimefenPrint);
            this.Controls.Add(this.radioButtonWeb5);
            this.Controls.Add(this.radioButtonXlsPictures);
            this.Controls.Add(this.radioSftp);
            this.Controls.Add(this.radioButtonWeb4);
            this.Controls.Add(this.radioButtonServer);
            this.Controls.Add(this.radioButtonXlsx);
            this.Controls.Add(this.radioButtonInventory);
            this.Controls.Add(this.checkBoxOpen);
            this.Controls.Add(this.radioButtonWebFamille);
            this.Controls.Add(this.radioButtonWeb3);
            this.Controls.Add(this.radioButtonXlsxPictures);
            this.Controls.Add(this.radioButtonCB);
            this.Controls.Add(this.radioButtonWebFD);
            this.Controls.Add(this.checkBoxWebFR);
            this.Controls.Add(this.checkBoxCsv);
            this.Controls.Add(this.checkBoxXls);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Margin = new System.Windows.Forms.Padding(10, 11, 10, 11);
            this.Name = "ExportForm";
            this.Text = "ExportForm";
            this.Load += new System.EventHandler(this.ExportForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.RadioButton checkBoxXls;
        private System.Windows.Forms.RadioButton checkBoxCsv;
        private System.Windows.Forms.RadioButton checkBoxWebFR;
        private System.Windows.Forms.RadioButton radioButtonWebFD;
        private System.Windows.Forms.RadioButton radioButtonCB;
        private System.Windows.Forms.RadioButton radioButtonXlsxPictures;
        private System.Windows.Forms.RadioButton radioButtonWeb3;
        private System.Windows.Forms.RadioButton radioButtonWebFamille;
        private System.Windows.Forms.CheckBox checkBoxOpen;
        private System.Windows.Forms.RadioButton radioButtonInventory;
        private System.Windows.Forms.RadioButton radioButtonXlsx;
        private System.Windows.Forms.RadioButton radioButtonServer;
        private System.Windows.Forms.RadioButton radioButtonWeb4;
        private System.Windows.Forms.RadioButton radioSftp;
        private System.Windows.Forms.RadioButton radioButtonXlsPictures;
        private System.Windows.Forms.RadioButton radioButtonWeb5;
        private System.Windows.Forms.RadioButton radioButtonBrimefenPrint;
        private System.Windows.Forms.RadioButton radioButtonBrimefenE1;
        private System.Windows.Forms.RadioButton radioButtonBrimefenE2;
        private System.Windows.Forms.RadioButton radioButtonWCDif;
        private System.Windows.Forms.RadioButton radioButtonWC_Complet;
    }
}
