namespace GSM
{
	partial class MainForm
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
			System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(MainForm));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.labelLogin = new System.Windows.Forms.Label();
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			this.comboBoxBase = new System.Windows.Forms.ComboBox();
			this.panelControlButtons = new System.Windows.Forms.Panel();
			this.selectedButtonIndicator = new System.Windows.Forms.Panel();
			this.buttonExit = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.panelDisplayContent = new System.Windows.Forms.Panel();
			this.pictureBoxSpace = new System.Windows.Forms.PictureBox();
			this.pictureBoxReduct = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panelBase = new System.Windows.Forms.Panel();
			this.panelControl = new System.Windows.Forms.Panel();
			this.pictureBoxMinim = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
			this.panelControlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.tabControl1.Location = new System.Drawing.Point(23, 57);
			this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.ShowToolTips = true;
			this.tabControl1.Size = new System.Drawing.Size(1264, 661);
			this.tabControl1.TabIndex = 6;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			this.tabControl1.SizeChanged += new System.EventHandler(this.tabControl1_SizeChanged);
			// 
			// labelLogin
			// 
			this.labelLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelLogin.AutoSize = true;
			this.labelLogin.Location = new System.Drawing.Point(1503, 13);
			this.labelLogin.Name = "labelLogin";
			this.labelLogin.Size = new System.Drawing.Size(45, 19);
			this.labelLogin.TabIndex = 8;
			this.labelLogin.Text = "Login";
			this.labelLogin.Click += new System.EventHandler(this.labelLogin_Click);
			// 
			// pictureBoxLogo
			// 
			this.pictureBoxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxLogo.Location = new System.Drawing.Point(825, 12);
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.Size = new System.Drawing.Size(135, 43);
			this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxLogo.TabIndex = 9;
			this.pictureBoxLogo.TabStop = false;
			this.pictureBoxLogo.Click += new System.EventHandler(this.pictureBoxLogo_Click);
			// 
			// comboBoxBase
			// 
			this.comboBoxBase.FormattingEnabled = true;
			this.comboBoxBase.Location = new System.Drawing.Point(20, 2);
			this.comboBoxBase.Name = "comboBoxBase";
			this.comboBoxBase.Size = new System.Drawing.Size(212, 25);
			this.comboBoxBase.TabIndex = 10;
			this.comboBoxBase.SelectedIndexChanged += new System.EventHandler(this.comboBoxBase_SelectedIndexChanged);
			this.comboBoxBase.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxBase_KeyUp);
			// 
			// panelControlButtons
			// 
			this.panelControlButtons.AutoScroll = true;
			this.panelControlButtons.Controls.Add(this.selectedButtonIndicator);
			this.panelControlButtons.Controls.Add(this.panelBase);
			this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelControlButtons.Location = new System.Drawing.Point(0, 0);
			this.panelControlButtons.Margin = new System.Windows.Forms.Padding(2);
			this.panelControlButtons.Name = "panelControlButtons";
			this.panelControlButtons.Size = new System.Drawing.Size(150, 744);
			this.panelControlButtons.TabIndex = 13;
			// 
			// selectedButtonIndicator
			// 
			this.selectedButtonIndicator.BackColor = System.Drawing.Color.Gold;
			this.selectedButtonIndicator.Location = new System.Drawing.Point(23, 351);
			this.selectedButtonIndicator.Margin = new System.Windows.Forms.Padding(2);
			this.selectedButtonIndicator.Name = "selectedButtonIndicator";
			this.selectedButtonIndicator.Size = new System.Drawing.Size(9, 64);
			this.selectedButtonIndicator.TabIndex = 4;
			// 
			// panelBase
			// 
			this.panelBase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.panelBase.Controls.Add(this.comboBoxBase);
			this.panelBase.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBase.Location = new System.Drawing.Point(0, 0);
			this.panelBase.Margin = new System.Windows.Forms.Padding(2);
			this.panelBase.Name = "panelBase";
			this.panelBase.Size = new System.Drawing.Size(173, 51);
			this.panelBase.TabIndex = 0;
			// 
			// buttonHelp
			// 
			this.buttonHelp.Font = new System.Drawing.Font("Century Gothic", 14F);
			this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
			this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonHelp.Location = new System.Drawing.Point(820, 12);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(140, 44);
			this.buttonHelp.TabIndex = 12;
			this.buttonHelp.Text = "Aide";
			this.buttonHelp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// panelDisplayContent
			// 
			this.panelDisplayContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDisplayContent.Location = new System.Drawing.Point(173, 0);
			this.panelDisplayContent.Margin = new System.Windows.Forms.Padding(2);
			this.panelDisplayContent.Name = "panelDisplayContent";
			this.panelDisplayContent.Size = new System.Drawing.Size(1144, 744);
			this.panelDisplayContent.TabIndex = 14;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
			this.ClientSize = new System.Drawing.Size(1317, 744);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.pictureBoxLogo);
			this.Controls.Add(this.panelDisplayContent);
			this.Controls.Add(this.comboBoxBase);
			this.Controls.Add(this.panelControlButtons);
			this.Controls.Add(this.labelLogin);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "MainForm";
			this.Text = "Form1";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
			this.panelControlButtons.ResumeLayout(false);
			this.panelBase.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.BindingSource bindingSource1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.Label labelLogin;
		private System.Windows.Forms.PictureBox pictureBoxLogo;
		private System.Windows.Forms.ComboBox comboBoxBase;
		private System.Windows.Forms.Panel panelControlButtons;
		public System.Windows.Forms.Panel selectedButtonIndicator;
		private System.Windows.Forms.Panel panelDisplayContent;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.PictureBox pictureBoxSpace;
		private System.Windows.Forms.PictureBox pictureBoxReduct;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panelControl;
		private System.Windows.Forms.PictureBox pictureBoxMinim;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Panel panelBase;
	}
}
