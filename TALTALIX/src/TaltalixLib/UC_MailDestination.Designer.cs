using TelneRo;

namespace TaltalixLib
{
    partial class UC_MailDestination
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxDestinataires = new System.Windows.Forms.GroupBox();
            this.buttonDelete = new FendatraRButton();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxRemoveAdd = new System.Windows.Forms.TextBox();
            this.buttonTest = new FendatraRButton();
            this.checkBoxLists = new System.Windows.Forms.CheckBox();
            this.checkBoxA = new System.Windows.Forms.CheckBox();
            this.checkBoxE = new System.Windows.Forms.CheckBox();
            this.checkBoxF = new System.Windows.Forms.CheckBox();
            this.checkBoxI = new System.Windows.Forms.CheckBox();
            this.checkBoxP = new System.Windows.Forms.CheckBox();
            this.button3 = new FendatraRButton();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonSave = new FendatraRButton();
            this.buttonCreateList = new FendatraRButton();
            this.buttonClear = new FendatraRButton();
            this.textBoxDestination = new System.Windows.Forms.TextBox();
            this.buttonLoad = new FendatraRButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.groupBoxDestinataires.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDestinataires
            // 
            this.groupBoxDestinataires.Controls.Add(this.buttonDelete);
            this.groupBoxDestinataires.Controls.Add(this.label1);
            this.groupBoxDestinataires.Controls.Add(this.textBoxRemoveAdd);
            this.groupBoxDestinataires.Controls.Add(this.buttonTest);
            this.groupBoxDestinataires.Controls.Add(this.checkBoxLists);
            this.groupBoxDestinataires.Controls.Add(this.checkBoxA);
            this.groupBoxDestinataires.Controls.Add(this.checkBoxE);
            this.groupBoxDestinataires.Controls.Add(this.checkBoxF);
            this.groupBoxDestinataires.Controls.Add(this.checkBoxI);
            this.groupBoxDestinataires.Controls.Add(this.checkBoxP);
            this.groupBoxDestinataires.Controls.Add(this.button3);
            this.groupBoxDestinataires.Controls.Add(this.labelStatus);
            this.groupBoxDestinataires.Controls.Add(this.buttonSave);
            this.groupBoxDestinataires.Controls.Add(this.buttonCreateList);
            this.groupBoxDestinataires.Controls.Add(this.buttonClear);
            this.groupBoxDestinataires.Controls.Add(this.textBoxDestination);
            this.groupBoxDestinataires.Controls.Add(this.buttonLoad);
            this.groupBoxDestinataires.Location = new System.Drawing.Point(4, 4);
            this.groupBoxDestinataires.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxDestinataires.Name = "groupBoxDestinataires";
            this.groupBoxDestinataires.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxDestinataires.Size = new System.Drawing.Size(708, 383);
            this.groupBoxDestinataires.TabIndex = 97;
            this.groupBoxDestinataires.TabStop = false;
            this.groupBoxDestinataires.Text = "Destinataires";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(461, 330);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(117, 38);
            this.buttonDelete.TabIndex = 78;
            this.buttonDelete.Text = "Supprimer ";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDeteleteEmail_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 342);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 13);
            this.label1.TabIndex = 77;
            this.label1.Text = "Supprimer cette adresse";
            // 
            // textBoxRemoveAdd
            // 
            this.textBoxRemoveAdd.Location = new System.Drawing.Point(154, 339);
            this.textBoxRemoveAdd.Name = "textBoxRemoveAdd";
            this.textBoxRemoveAdd.Size = new System.Drawing.Size(277, 20);
            this.textBoxRemoveAdd.TabIndex = 76;
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(598, 16);
            this.buttonTest.Margin = new System.Windows.Forms.Padding(4);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(96, 25);
            this.buttonTest.TabIndex = 75;
            this.buttonTest.Text = "Test";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.button2_Click);
            // 
            // checkBoxLists
            // 
            this.checkBoxLists.AutoSize = true;
            this.checkBoxLists.Location = new System.Drawing.Point(8, 21);
            this.checkBoxLists.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxLists.Name = "checkBox1";
            this.checkBoxLists.Size = new System.Drawing.Size(121, 17);
            this.checkBoxLists.TabIndex = 74;
            this.checkBoxLists.Text = "Listes de distribution";
            this.checkBoxLists.UseVisualStyleBackColor = true;
            this.checkBoxLists.CheckedChanged += new System.EventHandler(this.checkBoxLists_CheckedChanged);
            // 
            // checkBoxA
            // 
            this.checkBoxA.AutoSize = true;
            this.checkBoxA.Location = new System.Drawing.Point(484, 19);
            this.checkBoxA.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxA.Name = "checkBoxA";
            this.checkBoxA.Size = new System.Drawing.Size(65, 17);
            this.checkBoxA.TabIndex = 73;
            this.checkBoxA.Text = "A Anglais";
            this.checkBoxA.UseVisualStyleBackColor = true;
            // 
            // checkBoxE
            // 
            this.checkBoxE.AutoSize = true;
            this.checkBoxE.Location = new System.Drawing.Point(303, 19);
            this.checkBoxE.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxE.Name = "checkBoxE";
            this.checkBoxE.Size = new System.Drawing.Size(75, 17);
            this.checkBoxE.TabIndex = 72;
            this.checkBoxE.Text = "E Espagnol";
            this.checkBoxE.UseVisualStyleBackColor = true;
            // 
            // checkBoxF
            // 
            this.checkBoxF.AutoSize = true;
            this.checkBoxF.Location = new System.Drawing.Point(215, 19);
            this.checkBoxF.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxF.Name = "checkBoxF";
            this.checkBoxF.Size = new System.Drawing.Size(80, 17);
            this.checkBoxF.TabIndex = 71;
            this.checkBoxF.Text = "F Francais";
            this.checkBoxF.UseVisualStyleBackColor = true;
            // 
            // checkBoxI
            // 
            this.checkBoxI.AutoSize = true;
            this.checkBoxI.Location = new System.Drawing.Point(386, 19);
            this.checkBoxI.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxI.Name = "checkBoxI";
            this.checkBoxI.Size = new System.Drawing.Size(90, 17);
            this.checkBoxI.TabIndex = 70;
            this.checkBoxI.Text = "I Informatique";
            this.checkBoxI.UseVisualStyleBackColor = true;
            // 
            // checkBoxP
            // 
            this.checkBoxP.AutoSize = true;
            this.checkBoxP.Location = new System.Drawing.Point(137, 19);
            this.checkBoxP.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxP.Name = "checkBoxP";
            this.checkBoxP.Size = new System.Drawing.Size(70, 17);
            this.checkBoxP.TabIndex = 68;
            this.checkBoxP.Text = "P Public";
            this.checkBoxP.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(596, 174);
            this.button3.Margin = new System.Windows.Forms.Padding(4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(98, 46);
            this.button3.TabIndex = 67;
            this.button3.Text = "Purger";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.buttonPurge_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(607, 49);
            this.labelStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(26, 13);
            this.labelStatus.TabIndex = 66;
            this.labelStatus.Text = "Prêt";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(596, 228);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(98, 43);
            this.buttonSave.TabIndex = 65;
            this.buttonSave.Text = "Enregistrer";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.button4_Click);
            // 
            // buttonCreateList
            // 
            this.buttonCreateList.Location = new System.Drawing.Point(598, 66);
            this.buttonCreateList.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCreateList.Name = "buttonCreateList";
            this.buttonCreateList.Size = new System.Drawing.Size(98, 46);
            this.buttonCreateList.TabIndex = 64;
            this.buttonCreateList.Text = "Créer la liste";
            this.buttonCreateList.UseVisualStyleBackColor = true;
            this.buttonCreateList.Click += new System.EventHandler(this.buttonCreateList_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(596, 279);
            this.buttonClear.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(98, 50);
            this.buttonClear.TabIndex = 63;
            this.buttonClear.Text = "Effacer";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.button6_Click);
            // 
            // textBoxDestination
            // 
            this.textBoxDestination.Location = new System.Drawing.Point(8, 46);
            this.textBoxDestination.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxDestination.Multiline = true;
            this.textBoxDestination.Name = "textBoxDestination";
            this.textBoxDestination.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDestination.Size = new System.Drawing.Size(570, 281);
            this.textBoxDestination.TabIndex = 62;
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(596, 120);
            this.buttonLoad.Margin = new System.Windows.Forms.Padding(4);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(98, 46);
            this.buttonLoad.TabIndex = 61;
            this.buttonLoad.Text = "Charger";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // UC_MailDestination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxDestinataires);
            this.Name = "UC_MailDestination";
            this.Size = new System.Drawing.Size(724, 397);
            this.Load += new System.EventHandler(this.UC_MailDestination_Load);
            this.groupBoxDestinataires.ResumeLayout(false);
            this.groupBoxDestinataires.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxDestinataires;
        private FendatraRButton buttonDelete;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxRemoveAdd;
        private FendatraRButton buttonTest;
        private System.Windows.Forms.CheckBox checkBoxLists;
        private System.Windows.Forms.CheckBox checkBoxA;
        private System.Windows.Forms.CheckBox checkBoxE;
        private System.Windows.Forms.CheckBox checkBoxF;
        private System.Windows.Forms.CheckBox checkBoxI;
        private System.Windows.Forms.CheckBox checkBoxP;
        private FendatraRButton button3;
        private System.Windows.Forms.Label labelStatus;
        private FendatraRButton buttonSave;
        private FendatraRButton buttonCreateList;
        private FendatraRButton buttonClear;
        public System.Windows.Forms.TextBox textBoxDestination;
        private FendatraRButton buttonLoad;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
