namespace TALTALIX
{
	partial class UC_CustomData3
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.textBoxUtilise = new System.Windows.Forms.TextBox();
			this.labelUtilise = new System.Windows.Forms.Label();
			this.labelProduit = new System.Windows.Forms.Label();
			this.textBoxProduit = new System.Windows.Forms.TextBox();
			this.buttonUtilise = new TelneRo.FendatraRButton();
			this.buttonProduit = new TelneRo.FendatraRButton();
			this.labelAchats = new System.Windows.Forms.Label();
			this.textBoxAchats = new System.Windows.Forms.TextBox();
			this.buttonAchats = new TelneRo.FendatraRButton();
			this.buttonRefresh = new TelneRo.FendatraRButton();
			this.comboBoxAchats = new System.Windows.Forms.ComboBox();
			this.labelCompany = new System.Windows.Forms.Label();
			this.comboBoxUtilises = new System.Windows.Forms.ComboBox();
			this.comboBoxProduits = new System.Windows.Forms.ComboBox();
			this.labelAdd = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxCP = new System.Windows.Forms.TextBox();
			this.textBoxAdresse = new System.Windows.Forms.TextBox();
			this.labelCP = new System.Windows.Forms.Label();
			this.textBoxVille = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBoxUtilise
			// 
			this.textBoxUtilise.Location = new System.Drawing.Point(8, 65);
			this.textBoxUtilise.Name = "textBoxUtilise";
			this.textBoxUtilise.ReadOnly = true;
			this.textBoxUtilise.Size = new System.Drawing.Size(159, 26);
			this.textBoxUtilise.TabIndex = 1;
			// 
			// labelUtilise
			// 
			this.labelUtilise.AutoSize = true;
			this.labelUtilise.Location = new System.Drawing.Point(183, 71);
			this.labelUtilise.Name = "labelUtilise";
			this.labelUtilise.Size = new System.Drawing.Size(144, 20);
			this.labelUtilise.TabIndex = 4;
			this.labelUtilise.Text = "Emballages utilisés";
			// 
			// labelProduit
			// 
			this.labelProduit.AutoSize = true;
			this.labelProduit.Location = new System.Drawing.Point(183, 41);
			this.labelProduit.Name = "labelProduit";
			this.labelProduit.Size = new System.Drawing.Size(144, 20);
			this.labelProduit.TabIndex = 6;
			this.labelProduit.Text = "Produits transporté";
			// 
			// textBoxProduit
			// 
			this.textBoxProduit.Location = new System.Drawing.Point(345, 4);
			this.textBoxProduit.Name = "textBoxProduit";
			this.textBoxProduit.Size = new System.Drawing.Size(225, 26);
			this.textBoxProduit.TabIndex = 5;
			// 
			// buttonUtilise
			// 
			this.buttonUtilise.Location = new System.Drawing.Point(576, 67);
			this.buttonUtilise.Name = "buttonUtilise";
			this.buttonUtilise.Size = new System.Drawing.Size(106, 29);
			this.buttonUtilise.TabIndex = 11;
			this.buttonUtilise.Text = "Modifier";
			this.buttonUtilise.UseVisualStyleBackColor = true;
			this.buttonUtilise.Click += new System.EventHandler(this.buttonUtilise_Click);
			// 
			// buttonProduit
			// 
			this.buttonProduit.Location = new System.Drawing.Point(576, 37);
			this.buttonProduit.Name = "buttonProduit";
			this.buttonProduit.Size = new System.Drawing.Size(106, 29);
			this.buttonProduit.TabIndex = 12;
			this.buttonProduit.Text = "Modifier";
			this.buttonProduit.UseVisualStyleBackColor = true;
			this.buttonProduit.Click += new System.EventHandler(this.buttonProduit_Click);
			// 
			// labelAchats
			// 
			this.labelAchats.AutoSize = true;
			this.labelAchats.Location = new System.Drawing.Point(183, 101);
			this.labelAchats.Name = "labelAchats";
			this.labelAchats.Size = new System.Drawing.Size(153, 20);
			this.labelAchats.TabIndex = 13;
			this.labelAchats.Text = "Emballages achetés";
			// 
			// textBoxAchats
			// 
			this.textBoxAchats.Location = new System.Drawing.Point(8, 95);
			this.textBoxAchats.Name = "textBoxAchats";
			this.textBoxAchats.ReadOnly = true;
			this.textBoxAchats.Size = new System.Drawing.Size(159, 26);
			this.textBoxAchats.TabIndex = 14;
			// 
			// buttonAchats
			// 
			this.buttonAchats.Location = new System.Drawing.Point(576, 97);
			this.buttonAchats.Name = "buttonAchats";
			this.buttonAchats.Size = new System.Drawing.Size(106, 29);
			this.buttonAchats.TabIndex = 15;
			this.buttonAchats.Text = "Modifier";
			this.buttonAchats.UseVisualStyleBackColor = true;
			this.buttonAchats.Click += new System.EventHandler(this.buttonAchats_Click);
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Location = new System.Drawing.Point(576, 4);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(106, 29);
			this.buttonRefresh.TabIndex = 16;
			this.buttonRefresh.Text = "Rafraîchir";
			this.buttonRefresh.UseVisualStyleBackColor = true;
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// comboBoxAchats
			// 
			this.comboBoxAchats.FormattingEnabled = true;
			this.comboBoxAchats.Location = new System.Drawing.Point(347, 98);
			this.comboBoxAchats.Name = "comboBoxAchats";
			this.comboBoxAchats.Size = new System.Drawing.Size(223, 28);
			this.comboBoxAchats.TabIndex = 17;
			// 
			// labelCompany
			// 
			this.labelCompany.AutoSize = true;
			this.labelCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCompany.Location = new System.Drawing.Point(13, 11);
			this.labelCompany.Name = "labelCompany";
			this.labelCompany.Size = new System.Drawing.Size(57, 20);
			this.labelCompany.TabIndex = 19;
			this.labelCompany.Text = "label1";
			// 
			// comboBoxUtilises
			// 
			this.comboBoxUtilises.FormattingEnabled = true;
			this.comboBoxUtilises.Location = new System.Drawing.Point(347, 67);
			this.comboBoxUtilises.Name = "comboBoxUtilises";
			this.comboBoxUtilises.Size = new System.Drawing.Size(223, 28);
			this.comboBoxUtilises.TabIndex = 20;
			// 
			// comboBoxProduits
			// 
			this.comboBoxProduits.FormattingEnabled = true;
			this.comboBoxProduits.Location = new System.Drawing.Point(347, 35);
			this.comboBoxProduits.Name = "comboBoxProduits";
			this.comboBoxProduits.Size = new System.Drawing.Size(223, 28);
			this.comboBoxProduits.TabIndex = 21;
			// 
			// labelAdd
			// 
			this.labelAdd.AutoSize = true;
			this.labelAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAdd.Location = new System.Drawing.Point(693, 19);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(69, 16);
			this.labelAdd.TabIndex = 125;
			this.labelAdd.Text = "Adresse 2";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label11.Location = new System.Drawing.Point(773, 80);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(34, 16);
			this.label11.TabIndex = 126;
			this.label11.Text = "Ville";
			this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxCP
			// 
			this.textBoxCP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxCP.Location = new System.Drawing.Point(696, 100);
			this.textBoxCP.Name = "textBoxCP";
			this.textBoxCP.Size = new System.Drawing.Size(71, 22);
			this.textBoxCP.TabIndex = 127;
			// 
			// textBoxAdresse
			// 
			this.textBoxAdresse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxAdresse.Location = new System.Drawing.Point(696, 43);
			this.textBoxAdresse.Name = "textBoxAdresse";
			this.textBoxAdresse.Size = new System.Drawing.Size(224, 22);
			this.textBoxAdresse.TabIndex = 123;
			// 
			// labelCP
			// 
			this.labelCP.AutoSize = true;
			this.labelCP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCP.Location = new System.Drawing.Point(693, 78);
			this.labelCP.Name = "labelCP";
			this.labelCP.Size = new System.Drawing.Size(26, 16);
			this.labelCP.TabIndex = 128;
			this.labelCP.Text = "CP";
			this.labelCP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxVille
			// 
			this.textBoxVille.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxVille.Location = new System.Drawing.Point(776, 100);
			this.textBoxVille.Name = "textBoxVille";
			this.textBoxVille.Size = new System.Drawing.Size(144, 22);
			this.textBoxVille.TabIndex = 124;
			// 
			// UC_CustomData3
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.labelAdd);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.textBoxCP);
			this.Controls.Add(this.textBoxAdresse);
			this.Controls.Add(this.labelCP);
			this.Controls.Add(this.textBoxVille);
			this.Controls.Add(this.comboBoxProduits);
			this.Controls.Add(this.comboBoxUtilises);
			this.Controls.Add(this.labelCompany);
			this.Controls.Add(this.comboBoxAchats);
			this.Controls.Add(this.buttonRefresh);
			this.Controls.Add(this.buttonAchats);
			this.Controls.Add(this.textBoxAchats);
			this.Controls.Add(this.labelAchats);
			this.Controls.Add(this.buttonProduit);
			this.Controls.Add(this.buttonUtilise);
			this.Controls.Add(this.labelProduit);
			this.Controls.Add(this.textBoxProduit);
			this.Controls.Add(this.labelUtilise);
			this.Controls.Add(this.textBoxUtilise);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MaximumSize = new System.Drawing.Size(980, 148);
			this.Name = "CustomDataControl2";
			this.Size = new System.Drawing.Size(966, 148);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TextBox textBoxUtilise;
		private System.Windows.Forms.Label labelUtilise;
		private System.Windows.Forms.Label labelProduit;
		private System.Windows.Forms.TextBox textBoxProduit;
		private TelneRo.FendatraRButton buttonUtilise;
		private TelneRo.FendatraRButton buttonProduit;
		private System.Windows.Forms.Label labelAchats;
		private System.Windows.Forms.TextBox textBoxAchats;
		private TelneRo.FendatraRButton buttonAchats;
		private TelneRo.FendatraRButton buttonRefresh;
		private System.Windows.Forms.ComboBox comboBoxAchats;
		private System.Windows.Forms.Label labelCompany;
		private System.Windows.Forms.ComboBox comboBoxUtilises;
		private System.Windows.Forms.ComboBox comboBoxProduits;
		private System.Windows.Forms.Label labelAdd;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBoxCP;
		private System.Windows.Forms.TextBox textBoxAdresse;
		private System.Windows.Forms.Label labelCP;
		private System.Windows.Forms.TextBox textBoxVille;
	}
}
