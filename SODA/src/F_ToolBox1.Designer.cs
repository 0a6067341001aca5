namespace SODA
{
  partial class F_ToolBox1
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
      System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(F_ToolBox1));
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.buttonQuit = new TelneRo.FendatraRButton();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.buttonLabel = new TelneRo.FendatraRButton();
      this.buttonExpert = new TelneRo.FendatraRButton();
      this.buttonDoubles = new TelneRo.FendatraRButton();
      this.buttonArchive = new TelneRo.FendatraRButton();
      this.SuspendLayout();
      // 
      // buttonQuit
      // 
      this.buttonQuit.Image = ((System.Drawing.Image)(resources.GetObject("buttonQuit.Image")));
      this.buttonQuit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonQuit.Location = new System.Drawing.Point(10, 261);
      this.buttonQuit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.buttonQuit.Name = "buttonQuit";
      this.buttonQuit.Size = new System.Drawing.Size(148, 54);
      this.buttonQuit.TabIndex = 21;
      this.buttonQuit.Text = "Quit";
      this.buttonQuit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonQuit.UseVisualStyleBackColor = true;
      this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.FileName = "openFileDialog1";
      // 
      // buttonLabel
      // 
      this.buttonLabel.Image = ((System.Drawing.Image)(resources.GetObject("buttonLabel.Image")));
      this.buttonLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonLabel.Location = new System.Drawing.Point(10, 13);
      this.buttonLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.buttonLabel.Name = "buttonLabel";
      this.buttonLabel.Size = new System.Drawing.Size(148, 54);
      this.buttonLabel.TabIndex = 26;
      this.buttonLabel.Text = "Label";
      this.buttonLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonLabel.UseVisualStyleBackColor = true;
      this.buttonLabel.Click += new System.EventHandler(this.buttonLabel_Click);
      // 
      // buttonExpert
      // 
      this.buttonExpert.Image = ((System.Drawing.Image)(resources.GetObject("buttonExpert.Image")));
      this.buttonExpert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonExpert.Location = new System.Drawing.Point(10, 137);
      this.buttonExpert.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.buttonExpert.Name = "buttonExpert";
      this.buttonExpert.Size = new System.Drawing.Size(148, 54);
      this.buttonExpert.TabIndex = 27;
      this.buttonExpert.Text = "Expert Tools";
      this.buttonExpert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonExpert.UseVisualStyleBackColor = true;
      this.buttonExpert.Click += new System.EventHandler(this.buttonExpert_Click);
      // 
      // buttonDoubles
      // 
      this.buttonDoubles.Image = ((System.Drawing.Image)(resources.GetObject("buttonDoubles.Image")));
      this.buttonDoubles.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonDoubles.Location = new System.Drawing.Point(10, 75);
      this.buttonDoubles.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.buttonDoubles.Name = "buttonDoubles";
      this.buttonDoubles.Size = new System.Drawing.Size(148, 54);
      this.buttonDoubles.TabIndex = 28;
      this.buttonDoubles.Text = "Doubles";
      this.buttonDoubles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonDoubles.UseVisualStyleBackColor = true;
      this.buttonDoubles.Click += new System.EventHandler(this.ButtonDoubles_Click);
      // 
      // buttonArchive
      // 
      this.buttonArchive.Image = ((System.Drawing.Image)(resources.GetObject("buttonArchive.Image")));
      this.buttonArchive.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonArchive.Location = new System.Drawing.Point(10, 199);
      this.buttonArchive.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.buttonArchive.Name = "buttonArchive";
      this.buttonArchive.Size = new System.Drawing.Size(148, 54);
      this.buttonArchive.TabIndex = 29;
      this.buttonArchive.Text = "Archiver";
      this.buttonArchive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonArchive.UseVisualStyleBackColor = true;
      this.buttonArchive.Click += new System.EventHandler(this.buttonArchive_Click);
      // 
      // F_ToolBox1
      // 
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(170, 327);
      this.ControlBox = false;
      this.Controls.Add(this.buttonArchive);
      this.Controls.Add(this.buttonDoubles);
      this.Controls.Add(this.buttonExpert);
      this.Controls.Add(this.buttonLabel);
      this.Controls.Add(this.buttonQuit);
      this.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.Name = "F_ToolBox1";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Toolbox";
      this.Load += new System.EventHandler(this.ToolBoxForm_Load);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private TelneRo.FendatraRButton buttonQuit;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private TelneRo.FendatraRButton buttonLabel;
    private TelneRo.FendatraRButton buttonExpert;
    private TelneRo.FendatraRButton buttonDoubles;
    private TelneRo.FendatraRButton buttonArchive;
  }
}
