using TelneRo;
using System.Windows.Forms;
namespace ELMERIA
{
    partial class FormSelection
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(FormSelection));
            this.dataGridView1 = new TelneRo.FendatraDGV();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.checkBoxStatut = new System.Windows.Forms.CheckBox();
            this.checkBoxProduit = new System.Windows.Forms.CheckBox();
            this.listBoxStatut = new System.Windows.Forms.ListBox();
            this.listBoxProduit = new System.Windows.Forms.ListBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.textBoxRequest = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxTotalSales = new System.Windows.Forms.CheckBox();
            this.labelEnd = new System.Windows.Forms.CheckBox();
            this.labelStart = new System.Windows.Forms.CheckBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.checkBoxCA = new System.Windows.Forms.CheckBox();
            this.listBoxCA = new System.Windows.Forms.ListBox();
            this.labelCP4 = new System.Windows.Forms.Label();
            this.textBoxCP4 = new System.Windows.Forms.TextBox();
            this.labelCP3 = new System.Windows.Forms.Label();
            this.textBoxCP3 = new System.Windows.Forms.TextBox();
            this.checkBoxCode = new System.Windows.Forms.CheckBox();
            this.labelCP2 = new System.Windows.Forms.Label();
            this.textBoxCP2 = new System.Windows.Forms.TextBox();
            this.labelCP1 = new System.Windows.Forms.Label();
            this.textBoxCP1 = new System.Windows.Forms.TextBox();
            this.listBoxActivity = new System.Windows.Forms.ListBox();
            this.checkBoxActivity = new System.Windows.Forms.CheckBox();
            this.labelName = new System.Windows.Forms.Label();
            this.checkBoxOpen = new System.Windows.Forms.CheckBox();
            this.checkBoxComma = new System.Windows.Forms.CheckBox();
            this.labelCount = new System.Windows.Forms.Label();
            this.comboBoxFileReq = new System.Windows.Forms.ComboBox();
            this.buttonDelete = new TelneRo.FendatraRButton();
            this.buttonEnregistrer = new TelneRo.FendatraRButton();
            this.buttonNouvelle = new TelneRo.FendatraRButton();
            this.buttonSave = new TelneRo.FendatraRButton();
            this.buttonOuvrir = new TelneRo.FendatraRButton();
            this.buttonQuit = new TelneRo.FendatraRButton();
            this.buttonSearch = new TelneRo.FendatraRButton();
            this.checkBoxRequeteAuto = new System.Windows.Forms.CheckBox();
            this.checkBoxEmails = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ColumnHeadersHeight = 30;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Location = new System.Drawing.Point(18, 372);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidth = 62;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(851, 284);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentDoubleClick);
            // 
            // checkBoxStatut
            // 
            this.checkBoxStatut.AutoSize = true;
            this.checkBoxStatut.Location = new System.Drawing.Point(231, 26);
            this.checkBoxStatut.Name = "checkBoxStatut";
            this.checkBoxStatut.Size = new System.Drawing.Size(54, 17);
            this.checkBoxStatut.TabIndex = 29;
            this.checkBoxStatut.Text = "Statut";
            this.checkBoxStatut.UseVisualStyleBackColor = true;
            this.checkBoxStatut.CheckedChanged += new System.EventHandler(this.checkBoxStatut_CheckedChanged);
            // 
            // checkBoxProduit
            // 
            this.checkBoxProduit.AutoSize = true;
            this.checkBoxProduit.Location = new System.Drawing.Point(713, 86);
            this.checkBoxProduit.Name = "checkBoxProduit";
            this.checkBoxProduit.Size = new System.Drawing.Size(59, 17);
            this.checkBoxProduit.TabIndex = 32;
            this.checkBoxProduit.Text = "Produit";
            this.checkBoxProduit.UseVisualStyleBackColor = true;
            this.checkBoxProduit.Visible = false;
            this.checkBoxProduit.CheckedChanged += new System.EventHandler(this.checkBoxPoste_CheckedChanged);
            // 
            // listBoxStatut
            // 
            this.listBoxStatut.FormattingEnabled = true;
            this.listBoxStatut.Location = new System.Drawing.Point(231, 51);
            this.listBoxStatut.Name = "listBoxStatut";
            this.listBoxStatut.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxStatut.Size = new System.Drawing.Size(114, 186);
            this.listBoxStatut.TabIndex = 38;
            this.listBoxStatut.Visible = false;
            this.listBoxStatut.SelectedIndexChanged += new System.EventHandler(this.listBoxProduit_SelectedIndexChanged);
            // 
            // listBoxProduit
            // 
            this.listBoxProduit.FormattingEnabled = true;
            this.listBoxProduit.Location = new System.Drawing.Point(713, 114);
            this.listBoxProduit.Name = "listBoxProduit";
            this.listBoxProduit.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxProduit.Size = new System.Drawing.Size(114, 186);
            this.listBoxProduit.TabIndex = 39;
            this.listBoxProduit.Visible = false;
            this.listBoxProduit.SelectedIndexChanged += new System.EventHandler(this.listBoxProduit_SelectedIndexChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // textBoxRequest
            // 
            this.textBoxRequest.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxRequest.Location = new System.Drawing.Point(75, 36);
            this.textBoxRequest.Multiline = true;
            this.textBoxRequest.Name = "textBoxRequest";
            this.textBoxRequest.Size = new System.Drawing.Size(795, 78);
            this.textBoxRequest.TabIndex = 43;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxTotalSales);
            this.groupBox1.Controls.Add(this.labelEnd);
            this.groupBox1.Controls.Add(this.labelStart);
            this.groupBox1.Controls.Add(this.dateTimePicker2);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Controls.Add(this.checkBoxCA);
            this.groupBox1.Controls.Add(this.listBoxCA);
            this.groupBox1.Controls.Add(this.labelCP4);
            this.groupBox1.Controls.Add(this.textBoxCP4);
            this.groupBox1.Controls.Add(this.labelCP3);
            this.groupBox1.Controls.Add(this.textBoxCP3);
            this.groupBox1.Controls.Add(this.checkBoxCode);
            this.groupBox1.Controls.Add(this.labelCP2);
            this.groupBox1.Controls.Add(this.textBoxCP2);
            this.groupBox1.Controls.Add(this.labelCP1);
            this.groupBox1.Controls.Add(this.textBoxCP1);
            this.groupBox1.Controls.Add(this.listBoxActivity);
            this.groupBox1.Controls.Add(this.checkBoxActivity);
            this.groupBox1.Controls.Add(this.listBoxProduit);
            this.groupBox1.Controls.Add(this.listBoxStatut);
            this.groupBox1.Controls.Add(this.checkBoxProduit);
            this.groupBox1.Controls.Add(this.checkBoxStatut);
            this.groupBox1.Location = new System.Drawing.Point(19, 120);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(850, 246);
            this.groupBox1.TabIndex = 45;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Paramètres";
            // 
            // checkBoxTotalSales
            // 
            this.checkBoxTotalSales.AutoSize = true;
            this.checkBoxTotalSales.Location = new System.Drawing.Point(606, 138);
            this.checkBoxTotalSales.Name = "checkBoxTotalSales";
            this.checkBoxTotalSales.Size = new System.Drawing.Size(86, 17);
            this.checkBoxTotalSales.TabIndex = 63;
            this.checkBoxTotalSales.Text = "Total Ventes";
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new System.Drawing.Point(605, 28);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(40, 17);
            this.labelEnd.TabIndex = 62;
            this.labelEnd.Text = "Fin";
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(484, 28);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(55, 17);
            this.labelStart.TabIndex = 61;
            this.labelStart.Text = "Début";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Location = new System.Drawing.Point(608, 48);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(97, 20);
            this.dateTimePicker2.TabIndex = 60;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(484, 48);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(103, 20);
            this.dateTimePicker1.TabIndex = 59;
            // 
            // checkBoxCA
            // 
            this.checkBoxCA.AutoSize = true;
            this.checkBoxCA.Location = new System.Drawing.Point(351, 26);
            this.checkBoxCA.Name = "checkBoxCA";
            this.checkBoxCA.Size = new System.Drawing.Size(40, 17);
            this.checkBoxCA.TabIndex = 58;
            this.checkBoxCA.Text = "CA";
            this.checkBoxCA.UseVisualStyleBackColor = true;
            this.checkBoxCA.CheckedChanged += new System.EventHandler(this.checkBoxCA_CheckedChanged);
            // 
            // listBoxCA
            // 
            this.listBoxCA.FormattingEnabled = true;
            this.listBoxCA.Location = new System.Drawing.Point(351, 51);
            this.listBoxCA.Name = "listBoxCA";
            this.listBoxCA.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxCA.Size = new System.Drawing.Size(114, 186);
            this.listBoxCA.TabIndex = 57;
            this.listBoxCA.Visible = false;
            this.listBoxCA.SelectedIndexChanged += new System.EventHandler(this.listBoxOrigin_SelectedIndexChanged);
            // 
            // labelCP4
            // 
            this.labelCP4.AutoSize = true;
            this.labelCP4.Location = new System.Drawing.Point(10, 142);
            this.labelCP4.Name = "labelCP4";
            this.labelCP4.Size = new System.Drawing.Size(46, 13);
            this.labelCP4.TabIndex = 54;
            this.labelCP4.Text = "Contient";
            this.labelCP4.Visible = false;
            // 
            // textBoxCP4
            // 
            this.textBoxCP4.Location = new System.Drawing.Point(58, 139);
            this.textBoxCP4.Name = "textBoxCP4";
            this.textBoxCP4.Size = new System.Drawing.Size(47, 20);
            this.textBoxCP4.TabIndex = 53;
            this.textBoxCP4.Visible = false;
            // 
            // labelCP3
            // 
            this.labelCP3.AutoSize = true;
            this.labelCP3.Location = new System.Drawing.Point(9, 114);
            this.labelCP3.Name = "labelCP3";
            this.labelCP3.Size = new System.Drawing.Size(46, 13);
            this.labelCP3.TabIndex = 52;
            this.labelCP3.Text = "Contient";
            this.labelCP3.Visible = false;
            // 
            // textBoxCP3
            // 
            this.textBoxCP3.Location = new System.Drawing.Point(57, 111);
            this.textBoxCP3.Name = "textBoxCP3";
            this.textBoxCP3.Size = new System.Drawing.Size(47, 20);
            this.textBoxCP3.TabIndex = 51;
            this.textBoxCP3.Visible = false;
            // 
            // checkBoxCode
            // 
            this.checkBoxCode.AutoSize = true;
            this.checkBoxCode.Location = new System.Drawing.Point(13, 26);
            this.checkBoxCode.Name = "checkBoxCode";
            this.checkBoxCode.Size = new System.Drawing.Size(80, 17);
            this.checkBoxCode.TabIndex = 50;
            this.checkBoxCode.Text = "CodePostal";
            this.checkBoxCode.UseVisualStyleBackColor = true;
            this.checkBoxCode.CheckedChanged += new System.EventHandler(this.checkBoxCode_CheckedChanged_1);
            // 
            // labelCP2
            // 
            this.labelCP2.AutoSize = true;
            this.labelCP2.Location = new System.Drawing.Point(9, 86);
            this.labelCP2.Name = "labelCP2";
            this.labelCP2.Size = new System.Drawing.Size(46, 13);
            this.labelCP2.TabIndex = 49;
            this.labelCP2.Text = "Contient";
            this.labelCP2.Visible = false;
            // 
            // textBoxCP2
            // 
            this.textBoxCP2.Location = new System.Drawing.Point(57, 82);
            this.textBoxCP2.Name = "textBoxCP2";
            this.textBoxCP2.Size = new System.Drawing.Size(47, 20);
            this.textBoxCP2.TabIndex = 48;
            this.textBoxCP2.Visible = false;
            // 
            // labelCP1
            // 
            this.labelCP1.AutoSize = true;
            this.labelCP1.Location = new System.Drawing.Point(9, 56);
            this.labelCP1.Name = "labelCP1";
            this.labelCP1.Size = new System.Drawing.Size(46, 13);
            this.labelCP1.TabIndex = 47;
            this.labelCP1.Text = "Contient";
            this.labelCP1.Visible = false;
            // 
            // textBoxCP1
            // 
            this.textBoxCP1.Location = new System.Drawing.Point(57, 53);
            this.textBoxCP1.Name = "textBoxCP1";
            this.textBoxCP1.Size = new System.Drawing.Size(47, 20);
            this.textBoxCP1.TabIndex = 46;
            this.textBoxCP1.Visible = false;
            // 
            // listBoxActivity
            // 
            this.listBoxActivity.FormattingEnabled = true;
            this.listBoxActivity.Location = new System.Drawing.Point(111, 51);
            this.listBoxActivity.Name = "listBoxActivity";
            this.listBoxActivity.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxActivity.Size = new System.Drawing.Size(114, 186);
            this.listBoxActivity.TabIndex = 43;
            this.listBoxActivity.Visible = false;
            this.listBoxActivity.SelectedIndexChanged += new System.EventHandler(this.listBoxActivity_SelectedIndexChanged);
            // 
            // checkBoxActivity
            // 
            this.checkBoxActivity.AutoSize = true;
            this.checkBoxActivity.Location = new System.Drawing.Point(114, 26);
            this.checkBoxActivity.Name = "checkBoxActivity";
            this.checkBoxActivity.Size = new System.Drawing.Size(61, 17);
            this.checkBoxActivity.TabIndex = 42;
            this.checkBoxActivity.Text = "Activité";
            this.checkBoxActivity.UseVisualStyleBackColor = true;
            this.checkBoxActivity.CheckedChanged += new System.EventHandler(this.checkBoxActivity_CheckedChanged);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelName.Location = new System.Drawing.Point(15, 12);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(60, 16);
            this.labelName.TabIndex = 46;
            this.labelName.Text = "Requête";
            // 
            // checkBoxOpen
            // 
            this.checkBoxOpen.AutoSize = true;
            this.checkBoxOpen.Location = new System.Drawing.Point(894, 395);
            this.checkBoxOpen.Name = "checkBoxOpen";
            this.checkBoxOpen.Size = new System.Drawing.Size(96, 17);
            this.checkBoxOpen.TabIndex = 51;
            this.checkBoxOpen.Text = "Ouvrir le fichier";
            this.checkBoxOpen.UseVisualStyleBackColor = true;
            // 
            // checkBoxComma
            // 
            this.checkBoxComma.AutoSize = true;
            this.checkBoxComma.Location = new System.Drawing.Point(894, 372);
            this.checkBoxComma.Name = "checkBoxComma";
            this.checkBoxComma.Size = new System.Drawing.Size(82, 18);
            this.checkBoxComma.TabIndex = 52;
            this.checkBoxComma.Text = "GoogleMap";
            this.checkBoxComma.UseCompatibleTextRendering = true;
            this.checkBoxComma.UseVisualStyleBackColor = true;
            this.checkBoxComma.CheckedChanged += new System.EventHandler(this.checkBoxComma_CheckedChanged);
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCount.Location = new System.Drawing.Point(891, 16);
            this.labelCount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(14, 13);
            this.labelCount.TabIndex = 53;
            this.labelCount.Text = "0";
            // 
            // comboBoxFileReq
            // 
            this.comboBoxFileReq.FormattingEnabled = true;
            this.comboBoxFileReq.Location = new System.Drawing.Point(77, 6);
            this.comboBoxFileReq.Name = "comboBoxFileReq";
            this.comboBoxFileReq.Size = new System.Drawing.Size(793, 21);
            this.comboBoxFileReq.TabIndex = 55;
            this.comboBoxFileReq.SelectedIndexChanged += new System.EventHandler(this.comboBoxFileReq_SelectedIndexChanged);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BorderRadius = 7;
            this.buttonDelete.Location = new System.Drawing.Point(889, 305);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(124, 49);
            this.buttonDelete.TabIndex = 48;
            this.buttonDelete.Text = "Supprimer";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonEnregistrer
            // 
            this.buttonEnregistrer.BorderRadius = 7;
            this.buttonEnregistrer.Location = new System.Drawing.Point(894, 417);
            this.buttonEnregistrer.Name = "buttonEnregistrer";
            this.buttonEnregistrer.Size = new System.Drawing.Size(124, 49);
            this.buttonEnregistrer.TabIndex = 47;
            this.buttonEnregistrer.Text = "Exporter";
            this.buttonEnregistrer.UseVisualStyleBackColor = true;
            this.buttonEnregistrer.Click += new System.EventHandler(this.buttonEnregistrer_Click);
            // 
            // buttonNouvelle
            // 
            this.buttonNouvelle.BorderRadius = 7;
            this.buttonNouvelle.Location = new System.Drawing.Point(889, 188);
            this.buttonNouvelle.Name = "buttonNouvelle";
            this.buttonNouvelle.Size = new System.Drawing.Size(124, 49);
            this.buttonNouvelle.TabIndex = 44;
            this.buttonNouvelle.Text = "Nouvelle";
            this.buttonNouvelle.UseVisualStyleBackColor = true;
            this.buttonNouvelle.Click += new System.EventHandler(this.buttonNouvelle_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.BorderRadius = 7;
            this.buttonSave.Location = new System.Drawing.Point(889, 244);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(124, 49);
            this.buttonSave.TabIndex = 41;
            this.buttonSave.Text = "Sauvegarder";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonOuvrir
            // 
            this.buttonOuvrir.BorderRadius = 7;
            this.buttonOuvrir.Location = new System.Drawing.Point(889, 131);
            this.buttonOuvrir.Name = "buttonOuvrir";
            this.buttonOuvrir.Size = new System.Drawing.Size(124, 49);
            this.buttonOuvrir.TabIndex = 42;
            this.buttonOuvrir.Text = "Ouvrir une requète";
            this.buttonOuvrir.UseVisualStyleBackColor = true;
            this.buttonOuvrir.Click += new System.EventHandler(this.buttonOuvrir_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.BorderRadius = 7;
            this.buttonQuit.Location = new System.Drawing.Point(887, 607);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(124, 49);
            this.buttonQuit.TabIndex = 40;
            this.buttonQuit.Text = "Fermer";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.BorderRadius = 7;
            this.buttonSearch.Location = new System.Drawing.Point(889, 64);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(124, 49);
            this.buttonSearch.TabIndex = 26;
            this.buttonSearch.Text = "Lancer";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // checkBoxRequeteAuto
            // 
            this.checkBoxRequeteAuto.AutoSize = true;
            this.checkBoxRequeteAuto.Location = new System.Drawing.Point(12, 96);
            this.checkBoxRequeteAuto.Name = "checkBoxRequeteAuto";
            this.checkBoxRequeteAuto.Size = new System.Drawing.Size(48, 17);
            this.checkBoxRequeteAuto.TabIndex = 56;
            this.checkBoxRequeteAuto.Text = "Auto";
            this.checkBoxRequeteAuto.UseVisualStyleBackColor = true;
            this.checkBoxRequeteAuto.CheckedChanged += new System.EventHandler(this.checkBoxRequeteAuto_CheckedChanged);
            // 
            // checkBoxEmails
            // 
            this.checkBoxEmails.AutoSize = true;
            this.checkBoxEmails.Location = new System.Drawing.Point(12, 64);
            this.checkBoxEmails.Name = "checkBoxEmails";
            this.checkBoxEmails.Size = new System.Drawing.Size(56, 17);
            this.checkBoxEmails.TabIndex = 57;
            this.checkBoxEmails.Text = "eMails";
            this.checkBoxEmails.UseVisualStyleBackColor = true;
            // 
            // FormSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1023, 668);
            this.Controls.Add(this.checkBoxEmails);
            this.Controls.Add(this.checkBoxRequeteAuto);
            this.Controls.Add(this.comboBoxFileReq);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.checkBoxComma);
            this.Controls.Add(this.checkBoxOpen);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonEnregistrer);
            this.Controls.Add(this.textBoxRequest);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonNouvelle);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonOuvrir);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSelection";
            this.Text = "Requête V2.0";
            this.Load += new System.EventHandler(this.FormSelection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private FendatraDGV dataGridView1;
        private FendatraRButton buttonSearch;
        private BindingSource bindingSource1;
        private SaveFileDialog saveFileDialog1;
        private CheckBox checkBoxStatut;
        private CheckBox checkBoxProduit;
        private ListBox listBoxStatut;
        private ListBox listBoxProduit;
        private FendatraRButton buttonQuit;
        private FendatraRButton buttonSave;
        private FendatraRButton buttonOuvrir;
        private OpenFileDialog openFileDialog1;
        private TextBox textBoxRequest;
        private FendatraRButton buttonNouvelle;
        private GroupBox groupBox1;
        private Label labelName;
        private FendatraRButton buttonEnregistrer;
        private ListBox listBoxActivity;
        private CheckBox checkBoxActivity;
        private FendatraRButton buttonDelete;
        private CheckBox checkBoxCode;
        private Label labelCP2;
        private TextBox textBoxCP2;
        private Label labelCP1;
        private TextBox textBoxCP1;
        private Label labelCP4;
        private TextBox textBoxCP4;
        private Label labelCP3;
        private TextBox textBoxCP3;
        private CheckBox checkBoxCA;
        private ListBox listBoxCA;
        private CheckBox checkBoxOpen;
        private CheckBox checkBoxComma;
        private Label labelCount;
        private ComboBox comboBoxFileReq;
        private CheckBox checkBoxRequeteAuto;
        private CheckBox checkBoxEmails;
        private CheckBox labelEnd;
        private CheckBox labelStart;
        private DateTimePicker dateTimePicker2;
        private DateTimePicker dateTimePicker1;
        private CheckBox checkBoxTotalSales;

    }
}
