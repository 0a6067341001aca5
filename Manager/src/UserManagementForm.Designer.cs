namespace TelneRo
{
    partial class UserManagementForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserManagementForm));
            this.checkBox20 = new System.Windows.Forms.CheckBox();
            this.buttonNewUser = new System.Windows.Forms.Button();
            this.buttonSaveRights = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxUser = new System.Windows.Forms.ComboBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelMask = new System.Windows.Forms.Label();
            this.textBoxLanguage = new System.Windows.Forms.TextBox();
            this.buttonLanguage = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // checkBox20
            // 
            this.checkBox20.AutoSize = true;
            this.checkBox20.Location = new System.Drawing.Point(2027, 768);
            this.checkBox20.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.checkBox20.Name = "checkBox20";
            this.checkBox20.Size = new System.Drawing.Size(112, 20);
            this.checkBox20.TabIndex = 29;
            this.checkBox20.Text = "Onglet budgets";
            this.checkBox20.UseVisualStyleBackColor = true;
            this.checkBox20.Visible = false;
            // 
            // buttonNewUser
            // 
            this.buttonNewUser.Image = new System.Drawing.Bitmap(1, 1); // blank placeholder: the image is not shipped
            this.buttonNewUser.Location = new System.Drawing.Point(757, 317);
            this.buttonNewUser.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonNewUser.Name = "buttonNewUser";
            this.buttonNewUser.Size = new System.Drawing.Size(222, 62);
            this.buttonNewUser.TabIndex = 17;
            this.buttonNewUser.Text = "Nouveau";
            this.buttonNewUser.UseVisualStyleBackColor = true;
            this.buttonNewUser.Click += new System.EventHandler(this.ButtonNewUser_Click);
            // 
            // buttonSaveRights
            // 
            this.buttonSaveRights.Image = new System.Drawing.Bitmap(1, 1); // blank placeholder: the image is not shipped
            this.buttonSaveRights.Location = new System.Drawing.Point(757, 389);
            this.buttonSaveRights.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonSaveRights.Name = "buttonSaveRights";
            this.buttonSaveRights.Size = new System.Drawing.Size(222, 69);
            this.buttonSaveRights.TabIndex = 16;
            this.buttonSaveRights.Text = "Enregistrer";
            this.buttonSaveRights.UseVisualStyleBackColor = true;
            this.buttonSaveRights.Click += new System.EventHandler(this.ButtonSaveRights_Click_1);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(36, 69);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Droits";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(36, 28);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Utilisateur";
            // 
            // comboBoxUser
            // 
            this.comboBoxUser.FormattingEnabled = true;
            this.comboBoxUser.Location = new System.Drawing.Point(230, 20);
            this.comboBoxUser.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxUser.Name = "comboBoxUser";
            this.comboBoxUser.Size = new System.Drawing.Size(244, 24);
            this.comboBoxUser.TabIndex = 5;
            this.comboBoxUser.SelectedIndexChanged += new System.EventHandler(this.ComboBoxUser_SelectedIndexChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = new System.Drawing.Bitmap(1, 1); // blank placeholder: the image is not shipped
            this.buttonCancel.Location = new System.Drawing.Point(757, 468);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(222, 69);
            this.buttonCancel.TabIndex = 30;
            this.buttonCancel.Text = "Quitter";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // labelMask
            // 
            this.labelMask.AutoSize = true;
            this.labelMask.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMask.Location = new System.Drawing.Point(229, 69);
            this.labelMask.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMask.Name = "labelMask";
            this.labelMask.Size = new System.Drawing.Size(45, 16);
            this.labelMask.TabIndex = 31;
            this.labelMask.Text = "Mask";
            // 
            // textBoxLanguage
            // 
            this.textBoxLanguage.Location = new System.Drawing.Point(604, 22);
            this.textBoxLanguage.Name = "textBoxLanguage";
            this.textBoxLanguage.Size = new System.Drawing.Size(192, 21);
            this.textBoxLanguage.TabIndex = 33;
            // 
            // buttonLanguage
            // 
            this.buttonLanguage.Location = new System.Drawing.Point(499, 16);
            this.buttonLanguage.Name = "buttonLanguage";
            this.buttonLanguage.Size = new System.Drawing.Size(90, 30);
            this.buttonLanguage.TabIndex = 34;
            this.buttonLanguage.Text = "Language";
            this.buttonLanguage.UseVisualStyleBackColor = true;
            this.buttonLanguage.Click += new System.EventHandler(this.buttonLanguage_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // UserManagementForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1004, 558);
            this.ControlBox = false;
            this.Controls.Add(this.buttonLanguage);
            this.Controls.Add(this.textBoxLanguage);
            this.Controls.Add(this.labelMask);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.checkBox20);
            this.Controls.Add(this.buttonNewUser);
            this.Controls.Add(this.buttonSaveRights);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxUser);
            this.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UserManagementForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UserManagementForm";
            this.Load += new System.EventHandler(this.UserManagementForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.CheckBox checkBox20;
        private System.Windows.Forms.Button buttonNewUser;
        private System.Windows.Forms.Button buttonSaveRights;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxUser;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelMask;
        private System.Windows.Forms.TextBox textBoxLanguage;
        private System.Windows.Forms.Button buttonLanguage;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
