namespace IxroZa
{
  partial class ProductModifForm2
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label labelUnit;
    private System.Windows.Forms.Label labelPUA;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonSave;
    private System.Windows.Forms.Label labelPUV;
    private System.Windows.Forms.TextBox textBoxPUA;
    private System.Windows.Forms.TextBox textBoxPUV;
    private System.Windows.Forms.ComboBox comboBoxUnit;
    private System.Windows.Forms.Button buttonDelete;
    private System.Windows.Forms.Button buttonPhoto;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.TextBox textBoxPUV2;
    private System.Windows.Forms.TextBox textBoxPUV3;
    private System.Windows.Forms.ComboBox comboBoxTVA;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.labelUnit = new System.Windows.Forms.Label();
      this.labelPUA = new System.Windows.Forms.Label();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonSave = new System.Windows.Forms.Button();
      this.labelPUV = new System.Windows.Forms.Label();
      this.textBoxPUA = new System.Windows.Forms.TextBox();
      this.textBoxPUV = new System.Windows.Forms.TextBox();
      this.comboBoxUnit = new System.Windows.Forms.ComboBox();
      this.buttonDelete = new System.Windows.Forms.Button();
      this.buttonPhoto = new System.Windows.Forms.Button();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.textBoxPUV2 = new System.Windows.Forms.TextBox();
      this.textBoxPUV3 = new System.Windows.Forms.TextBox();
      this.comboBoxTVA = new System.Windows.Forms.ComboBox();
      this.userControlProperties1 = new IxroZa.UC_Properties();
      this.webBrowser1 = new System.Windows.Forms.WebBrowser();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // labelUnit
      // 
      this.labelUnit.AutoSize = true;
      this.labelUnit.Location = new System.Drawing.Point(286, 844);
      this.labelUnit.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
      this.labelUnit.Name = "labelUnit";
      this.labelUnit.Size = new System.Drawing.Size(47, 20);
      this.labelUnit.TabIndex = 142;
      this.labelUnit.Text = "Unité";
      // 
      // labelPUA
      // 
      this.labelPUA.AutoSize = true;
      this.labelPUA.Location = new System.Drawing.Point(286, 779);
      this.labelPUA.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
      this.labelPUA.Name = "labelPUA";
      this.labelPUA.Size = new System.Drawing.Size(77, 20);
      this.labelPUA.TabIndex = 139;
      this.labelPUA.Text = "PU Achat";
      // 
      // buttonCancel
      // 
      this.buttonCancel.Location = new System.Drawing.Point(913, 321);
      this.buttonCancel.Margin = new System.Windows.Forms.Padding(12);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(163, 57);
      this.buttonCancel.TabIndex = 15;
      this.buttonCancel.Text = "Annuler";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonSave
      // 
      this.buttonSave.Location = new System.Drawing.Point(913, 387);
      this.buttonSave.Margin = new System.Windows.Forms.Padding(12);
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.Size = new System.Drawing.Size(163, 57);
      this.buttonSave.TabIndex = 14;
      this.buttonSave.Text = "Enregistrer";
      this.buttonSave.UseVisualStyleBackColor = true;
      this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
      // 
      // labelPUV
      // 
      this.labelPUV.AutoSize = true;
      this.labelPUV.Location = new System.Drawing.Point(286, 811);
      this.labelPUV.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
      this.labelPUV.Name = "labelPUV";
      this.labelPUV.Size = new System.Drawing.Size(78, 20);
      this.labelPUV.TabIndex = 147;
      this.labelPUV.Text = "PU Vente";
      // 
      // textBoxPUA
      // 
      this.textBoxPUA.Location = new System.Drawing.Point(414, 774);
      this.textBoxPUA.Margin = new System.Windows.Forms.Padding(12);
      this.textBoxPUA.Name = "textBoxPUA";
      this.textBoxPUA.Size = new System.Drawing.Size(116, 26);
      this.textBoxPUA.TabIndex = 16;
      // 
      // textBoxPUV
      // 
      this.textBoxPUV.Location = new System.Drawing.Point(414, 806);
      this.textBoxPUV.Margin = new System.Windows.Forms.Padding(12);
      this.textBoxPUV.Name = "textBoxPUV";
      this.textBoxPUV.Size = new System.Drawing.Size(116, 26);
      this.textBoxPUV.TabIndex = 17;
      // 
      // comboBoxUnit
      // 
      this.comboBoxUnit.FormattingEnabled = true;
      this.comboBoxUnit.Location = new System.Drawing.Point(414, 836);
      this.comboBoxUnit.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
      this.comboBoxUnit.Name = "comboBoxUnit";
      this.comboBoxUnit.Size = new System.Drawing.Size(212, 28);
      this.comboBoxUnit.TabIndex = 12;
      // 
      // buttonDelete
      // 
      this.buttonDelete.Location = new System.Drawing.Point(913, 255);
      this.buttonDelete.Margin = new System.Windows.Forms.Padding(12);
      this.buttonDelete.Name = "buttonDelete";
      this.buttonDelete.Size = new System.Drawing.Size(163, 57);
      this.buttonDelete.TabIndex = 16;
      this.buttonDelete.Text = "Supprimer";
      this.buttonDelete.UseVisualStyleBackColor = true;
      this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
      // 
      // buttonPhoto
      // 
      this.buttonPhoto.Location = new System.Drawing.Point(913, 189);
      this.buttonPhoto.Name = "buttonPhoto";
      this.buttonPhoto.Size = new System.Drawing.Size(163, 57);
      this.buttonPhoto.TabIndex = 165;
      this.buttonPhoto.Text = "Photo";
      this.buttonPhoto.UseVisualStyleBackColor = true;
      this.buttonPhoto.Click += new System.EventHandler(this.buttonPhoto_Click);
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.FileName = "openFileDialog1";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Location = new System.Drawing.Point(913, 41);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(163, 142);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox1.TabIndex = 166;
      this.pictureBox1.TabStop = false;
      this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
      // 
      // textBoxPUV2
      // 
      this.textBoxPUV2.Location = new System.Drawing.Point(534, 806);
      this.textBoxPUV2.Margin = new System.Windows.Forms.Padding(12);
      this.textBoxPUV2.Name = "textBoxPUV2";
      this.textBoxPUV2.Size = new System.Drawing.Size(79, 26);
      this.textBoxPUV2.TabIndex = 170;
      // 
      // textBoxPUV3
      // 
      this.textBoxPUV3.Location = new System.Drawing.Point(618, 806);
      this.textBoxPUV3.Margin = new System.Windows.Forms.Padding(12);
      this.textBoxPUV3.Name = "textBoxPUV3";
      this.textBoxPUV3.Size = new System.Drawing.Size(83, 26);
      this.textBoxPUV3.TabIndex = 171;
      // 
      // comboBoxTVA
      // 
      this.comboBoxTVA.FormattingEnabled = true;
      this.comboBoxTVA.Location = new System.Drawing.Point(618, 771);
      this.comboBoxTVA.Name = "comboBoxTVA";
      this.comboBoxTVA.Size = new System.Drawing.Size(149, 28);
      this.comboBoxTVA.TabIndex = 174;
      // 
      // userControlProperties1
      // 
      this.userControlProperties1.BackColor = System.Drawing.Color.Transparent;
      this.userControlProperties1.Location = new System.Drawing.Point(-1, 0);
      this.userControlProperties1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.userControlProperties1.MaximumSize = new System.Drawing.Size(830, 800);
      this.userControlProperties1.MinimumSize = new System.Drawing.Size(830, 235);
      this.userControlProperties1.Name = "userControlProperties1";
      this.userControlProperties1.Size = new System.Drawing.Size(830, 470);
      this.userControlProperties1.TabIndex = 188;
      // 
      // webBrowser1
      // 
      this.webBrowser1.Location = new System.Drawing.Point(873, 41);
      this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
      this.webBrowser1.Name = "webBrowser1";
      this.webBrowser1.Size = new System.Drawing.Size(190, 142);
      this.webBrowser1.TabIndex = 189;
      this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
      // 
      // ProductModifForm2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1089, 514);
      this.ControlBox = false;
      this.Controls.Add(this.webBrowser1);
      this.Controls.Add(this.userControlProperties1);
      this.Controls.Add(this.comboBoxTVA);
      this.Controls.Add(this.textBoxPUV3);
      this.Controls.Add(this.textBoxPUV2);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.buttonPhoto);
      this.Controls.Add(this.buttonDelete);
      this.Controls.Add(this.comboBoxUnit);
      this.Controls.Add(this.textBoxPUV);
      this.Controls.Add(this.textBoxPUA);
      this.Controls.Add(this.labelPUV);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonSave);
      this.Controls.Add(this.labelUnit);
      this.Controls.Add(this.labelPUA);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
      this.MaximumSize = new System.Drawing.Size(1500, 1500);
      this.MinimumSize = new System.Drawing.Size(740, 530);
      this.Name = "ProductModifForm2";
      this.Text = "Produit";
      this.Load += new System.EventHandler(this.ProductModifForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.WebBrowser webBrowser1;
    protected UC_Properties userControlProperties1;
  }
}
