namespace Cash
{
    partial class F_Fdc2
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
            this.components = new System.ComponentModel.Container();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonTicket = new System.Windows.Forms.Button();
            this.DGV1 = new System.Windows.Forms.DataGridView();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.labelSold = new System.Windows.Forms.Label();
            this.labelFDC2 = new System.Windows.Forms.Label();
            this.textBox1Soir = new System.Windows.Forms.TextBox();
            this.labelCash = new System.Windows.Forms.Label();
            this.labelValCash = new System.Windows.Forms.Label();
            this.labelFDC1 = new System.Windows.Forms.Label();
            this.labelValFdc1 = new System.Windows.Forms.Label();
            this.labelValSold = new System.Windows.Forms.Label();
            this.labelValCheques = new System.Windows.Forms.Label();
            this.labelCheques = new System.Windows.Forms.Label();
            this.labelValCB = new System.Windows.Forms.Label();
            this.labelCB = new System.Windows.Forms.Label();
            this.labelValGift = new System.Windows.Forms.Label();
            this.labelGift = new System.Windows.Forms.Label();
            this.labelTVA = new System.Windows.Forms.Label();
            this.labelValTVA = new System.Windows.Forms.Label();
            this.labelFidelity = new System.Windows.Forms.Label();
            this.labelValFidelity = new System.Windows.Forms.Label();
            this.buttonExport = new System.Windows.Forms.Button();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.labelBeginning = new System.Windows.Forms.Label();
            this.labelEnd = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.labelValAccount = new System.Windows.Forms.Label();
            this.labelAccount = new System.Windows.Forms.Label();
            this.labelPersonalized = new System.Windows.Forms.Label();
            this.labelValPersonalized = new System.Windows.Forms.Label();
            this.buttonSaleDetails = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(1239, 577);
            this.buttonQuit.Margin = new System.Windows.Forms.Padding(4);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(139, 58);
            this.buttonQuit.TabIndex = 0;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(1239, 452);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(139, 58);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Retour CASH";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonTicket
            // 
            this.buttonTicket.Location = new System.Drawing.Point(1239, 515);
            this.buttonTicket.Margin = new System.Windows.Forms.Padding(4);
            this.buttonTicket.Name = "buttonTicket";
            this.buttonTicket.Size = new System.Drawing.Size(139, 58);
            this.buttonTicket.TabIndex = 2;
            this.buttonTicket.Text = "Imprimer";
            this.buttonTicket.UseVisualStyleBackColor = true;
            this.buttonTicket.Click += new System.EventHandler(this.buttonTicket_Click);
            // 
            // DGV1
            // 
            this.DGV1.AllowUserToAddRows = false;
            this.DGV1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.Location = new System.Drawing.Point(16, 89);
            this.DGV1.Margin = new System.Windows.Forms.Padding(4);
            this.DGV1.Name = "DGV1";
            this.DGV1.RowHeadersWidth = 51;
            this.DGV1.Size = new System.Drawing.Size(977, 546);
            this.DGV1.TabIndex = 3;
            // 
            // labelSold
            // 
            this.labelSold.AutoSize = true;
            this.labelSold.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSold.Location = new System.Drawing.Point(1028, 18);
            this.labelSold.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSold.Name = "labelSold";
            this.labelSold.Size = new System.Drawing.Size(97, 31);
            this.labelSold.TabIndex = 4;
            this.labelSold.Text = "Vendu";
            // 
            // labelFDC2
            // 
            this.labelFDC2.AutoSize = true;
            this.labelFDC2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFDC2.Location = new System.Drawing.Point(1028, 390);
            this.labelFDC2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFDC2.Name = "labelFDC2";
            this.labelFDC2.Size = new System.Drawing.Size(137, 31);
            this.labelFDC2.TabIndex = 6;
            this.labelFDC2.Text = "FDC Final";
            // 
            // textBox1Soir
            // 
            this.textBox1Soir.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1Soir.Location = new System.Drawing.Point(1239, 387);
            this.textBox1Soir.Margin = new System.Windows.Forms.Padding(4);
            this.textBox1Soir.Name = "textBox1Soir";
            this.textBox1Soir.Size = new System.Drawing.Size(132, 37);
            this.textBox1Soir.TabIndex = 7;
            // 
            // labelCash
            // 
            this.labelCash.AutoSize = true;
            this.labelCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCash.Location = new System.Drawing.Point(1028, 97);
            this.labelCash.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCash.Name = "labelCash";
            this.labelCash.Size = new System.Drawing.Size(119, 31);
            this.labelCash.TabIndex = 8;
            this.labelCash.Text = "Espèces";
            // 
            // labelValCash
            // 
            this.labelValCash.AutoSize = true;
            this.labelValCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValCash.Location = new System.Drawing.Point(1238, 97);
            this.labelValCash.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelValCash.Name = "labelValCash";
            this.labelValCash.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelValCash.Size = new System.Drawing.Size(22, 31);
            this.labelValCash.TabIndex = 9;
            this.labelValCash.Text = ".";
            // 
            // labelFDC1
            // 
            this.labelFDC1.AutoSize = true;
            this.labelFDC1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFDC1.Location = new System.Drawing.Point(1028, 345);
            this.labelFDC1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFDC1.Name = "labelFDC1";
            this.labelFDC1.Size = new System.Drawing.Size(142, 31);
            this.labelFDC1.TabIndex = 10;
            this.labelFDC1.Text = "FDC Initial";
            // 
            // labelValFdc1
            // 
            this.labelValFdc1.AutoSize = true;
            this.labelValFdc1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValFdc1.Location = new System.Drawing.Point(1238, 345);
            this.labelValFdc1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelValFdc1.Name = "labelValFdc1";
            this.labelValFdc1.Size = new System.Drawing.Size(22, 31);
            this.labelValFdc1.TabIndex = 11;
            this.labelValFdc1.Text = ".";
            // 
            // labelValSold
            // 
            this.labelValSold.AutoSize = true;
            this.labelValSold.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValSold.Location = new System.Drawing.Point(1238, 18);
            this.labelValSold.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelValSold.Name = "labelValSold";
            this.labelValSold.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelValSold.Size = new System.Drawing.Size(23, 31);
            this.labelValSold.TabIndex = 12;
            this.labelValSold.Text = ".";
            // 
            // labelValCheques
            // 
            this.labelValCheques.AutoSize = true;
            this.labelValCheques.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValCheques.Location = new System.Drawing.Point(1238, 128);
            this.labelValCheques.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelValCheques.Name = "labelValCheques";
            this.labelValCheques.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelValCheques.Size = new System.Drawing.Size(22, 31);
            this.labelValCheques.TabIndex = 14;
            this.labelValCheques.Text = ".";
            // 
            // labelCheques
            // 
            this.labelCheques.AutoSize = true;
            this.labelCheques.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCheques.Location = new System.Drawing.Point(1028, 128);
            this.labelCheques.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCheques.Name = "labelCheques";
            this.labelCheques.Size = new System.Drawing.Size(123, 31);
            this.labelCheques.TabIndex = 13;
            this.labelCheques.Text = "Chèques";
            // 
            // labelValCB
            // 
            this.labelValCB.AutoSize = true;
            this.labelValCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValCB.Location = new System.Drawing.Point(1238, 159);
            this.labelValCB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelValCB.Name = "labelValCB";
            this.labelValCB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelValCB.Size = new System.Drawing.Size(22, 31);
            this.labelValCB.TabIndex = 16;
            this.labelValCB.Text = ".";
            // 
            // labelCB
            // 
            this.labelCB.AutoSize = true;
            this.labelCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCB.Location = new System.Drawing.Point(1028, 159);
            this.labelCB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCB.Name = "labelCB";
            this.labelCB.Size = new System.Drawing.Size(195, 31);
            this.labelCB.TabIndex = 15;
            this.labelCB.Text = "Carte Bancaire";
            // 
            // labelValGift
            // 
            this.labelValGift.AutoSize = true;
            this.labelValGift.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValGift.Location = new System.Drawing.Point(1238, 221);
            this.labelValGift.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelValGift.Name = "labelValGift";
            this.labelValGift.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelValGift.Size = new System.Drawing.Size(22, 31);
            this.labelValGift.TabIndex = 23;
            this.labelValGift.Text = ".";
            // 
            // labelGift
            // 
            this.labelGift.AutoSize = true;
            this.labelGift.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGift.Location = new System.Drawing.Point(1028, 221);
            this.labelGift.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelGift.Name = "labelGift";
            this.labelGift.Size = new System.Drawing.Size(196, 31);
            this.labelGift.TabIndex = 22;
            this.labelGift.Text = "Carte Cadeaux";
            // 
            // labelTVA
            // 
            this.labelTVA.AutoSize = true;
            this.labelTVA.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTVA.Location = new System.Drawing.Point(1028, 52);
            this.labelTVA.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTVA.Name = "labelTVA";
            this.labelTVA.Size = new System.Drawing.Size(67, 31);
            this.labelTVA.TabIndex = 26;
            this.labelTVA.Text = "TVA";
            // 
            // labelValTVA
            // 
            this.labelValTVA.AutoSize = true;
            this.labelValTVA.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValTVA.Location = new System.Drawing.Point(1238, 52);
            this.labelValTVA.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelValTVA.Name = "labelValTVA";
            this.labelValTVA.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelValTVA.Size = new System.Drawing.Size(22, 31);
            this.labelValTVA.TabIndex = 27;
            this.labelValTVA.Text = ".";
            // 
            // labelFidelity
            // 
            this.labelFidelity.AutoSize = true;
            this.labelFidelity.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFidelity.Location = new System.Drawing.Point(1028, 252);
            this.labelFidelity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFidelity.Name = "labelFidelity";
            this.labelFidelity.Size = new System.Drawing.Size(176, 31);
            this.labelFidelity.TabIndex = 28;
            this.labelFidelity.Text = "Carte Fidélité";
            // 
            // labelValFidelity
            // 
            this.labelValFidelity.AutoSize = true;
            this.labelValFidelity.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValFidelity.Location = new System.Drawing.Point(1238, 252);
            this.labelValFidelity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelValFidelity.Name = "labelValFidelity";
            this.labelValFidelity.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelValFidelity.Size = new System.Drawing.Size(22, 31);
            this.labelValFidelity.TabIndex = 29;
            this.labelValFidelity.Text = ".";
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(817, 18);
            this.buttonExport.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(176, 52);
            this.buttonExport.TabIndex = 34;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(177, 22);
            this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(145, 22);
            this.dateTimePicker1.TabIndex = 35;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Location = new System.Drawing.Point(492, 22);
            this.dateTimePicker2.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(145, 22);
            this.dateTimePicker2.TabIndex = 36;
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // labelBeginning
            // 
            this.labelBeginning.AutoSize = true;
            this.labelBeginning.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBeginning.Location = new System.Drawing.Point(16, 18);
            this.labelBeginning.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBeginning.Name = "labelBeginning";
            this.labelBeginning.Size = new System.Drawing.Size(87, 31);
            this.labelBeginning.TabIndex = 37;
            this.labelBeginning.Text = "Début";
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEnd.Location = new System.Drawing.Point(377, 18);
            this.labelEnd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(52, 31);
            this.labelEnd.TabIndex = 38;
            this.labelEnd.Text = "Fin";
            // 
            // labelValAccount
            // 
            this.labelValAccount.AutoSize = true;
            this.labelValAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValAccount.Location = new System.Drawing.Point(1238, 283);
            this.labelValAccount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelValAccount.Name = "labelValAccount";
            this.labelValAccount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelValAccount.Size = new System.Drawing.Size(22, 31);
            this.labelValAccount.TabIndex = 40;
            this.labelValAccount.Text = ".";
            // 
            // labelAccount
            // 
            this.labelAccount.AutoSize = true;
            this.labelAccount.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAccount.Location = new System.Drawing.Point(1028, 283);
            this.labelAccount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelAccount.Name = "labelAccount";
            this.labelAccount.Size = new System.Drawing.Size(149, 31);
            this.labelAccount.TabIndex = 39;
            this.labelAccount.Text = "En Compte";
            // 
            // labelPersonalized
            // 
            this.labelPersonalized.AutoSize = true;
            this.labelPersonalized.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPersonalized.Location = new System.Drawing.Point(1028, 190);
            this.labelPersonalized.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPersonalized.Name = "labelPersonalized";
            this.labelPersonalized.Size = new System.Drawing.Size(79, 31);
            this.labelPersonalized.TabIndex = 41;
            this.labelPersonalized.Text = "Autre";
            // 
            // labelValPersonalized
            // 
            this.labelValPersonalized.AutoSize = true;
            this.labelValPersonalized.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValPersonalized.Location = new System.Drawing.Point(1238, 190);
            this.labelValPersonalized.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelValPersonalized.Name = "labelValPersonalized";
            this.labelValPersonalized.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelValPersonalized.Size = new System.Drawing.Size(22, 31);
            this.labelValPersonalized.TabIndex = 42;
            this.labelValPersonalized.Text = ".";
            // 
            // buttonSaleDetails
            // 
            this.buttonSaleDetails.Location = new System.Drawing.Point(1034, 515);
            this.buttonSaleDetails.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSaleDetails.Name = "buttonSaleDetails";
            this.buttonSaleDetails.Size = new System.Drawing.Size(139, 58);
            this.buttonSaleDetails.TabIndex = 43;
            this.buttonSaleDetails.Text = "Détails vente";
            this.buttonSaleDetails.UseVisualStyleBackColor = true;
            this.buttonSaleDetails.Click += new System.EventHandler(this.buttonSaleDetails_Click);
            // 
            // F_Fdc2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1464, 663);
            this.ControlBox = false;
            this.Controls.Add(this.buttonSaleDetails);
            this.Controls.Add(this.labelValPersonalized);
            this.Controls.Add(this.labelPersonalized);
            this.Controls.Add(this.labelValAccount);
            this.Controls.Add(this.labelAccount);
            this.Controls.Add(this.labelEnd);
            this.Controls.Add(this.labelBeginning);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.labelValFidelity);
            this.Controls.Add(this.labelFidelity);
            this.Controls.Add(this.labelValTVA);
            this.Controls.Add(this.labelTVA);
            this.Controls.Add(this.labelValGift);
            this.Controls.Add(this.labelGift);
            this.Controls.Add(this.labelValCB);
            this.Controls.Add(this.labelCB);
            this.Controls.Add(this.labelValCheques);
            this.Controls.Add(this.labelCheques);
            this.Controls.Add(this.labelValSold);
            this.Controls.Add(this.labelValFdc1);
            this.Controls.Add(this.labelFDC1);
            this.Controls.Add(this.labelValCash);
            this.Controls.Add(this.labelCash);
            this.Controls.Add(this.textBox1Soir);
            this.Controls.Add(this.labelFDC2);
            this.Controls.Add(this.labelSold);
            this.Controls.Add(this.DGV1);
            this.Controls.Add(this.buttonTicket);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonQuit);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "F_Fdc2";
            this.Text = "Fond de Caisse";
            this.Load += new System.EventHandler(this.QuitForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonTicket;
        private System.Windows.Forms.DataGridView DGV1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Label labelSold;
        private System.Windows.Forms.Label labelFDC2;
        private System.Windows.Forms.TextBox textBox1Soir;
        private System.Windows.Forms.Label labelCash;
        private System.Windows.Forms.Label labelValCash;
        private System.Windows.Forms.Label labelFDC1;
        private System.Windows.Forms.Label labelValFdc1;
        private System.Windows.Forms.Label labelValSold;
        private System.Windows.Forms.Label labelValCheques;
        private System.Windows.Forms.Label labelCheques;
        private System.Windows.Forms.Label labelValCB;
        private System.Windows.Forms.Label labelCB;
        private System.Windows.Forms.Label labelValGift;
        private System.Windows.Forms.Label labelGift;
        private System.Windows.Forms.Label labelTVA;
        private System.Windows.Forms.Label labelValTVA;
        private System.Windows.Forms.Label labelFidelity;
        private System.Windows.Forms.Label labelValFidelity;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label labelBeginning;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label labelValAccount;
        private System.Windows.Forms.Label labelAccount;
        private System.Windows.Forms.Label labelPersonalized;
        private System.Windows.Forms.Label labelValPersonalized;
        private System.Windows.Forms.Button buttonSaleDetails;
    }
}
