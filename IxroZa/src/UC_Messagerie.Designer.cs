namespace IxroZa
{
  partial class UC_Messagerie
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

    #region Code généré par le Concepteur de composants

    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonNewMessage = new System.Windows.Forms.Button();
            this.DGV1 = new System.Windows.Forms.DataGridView();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.buttonDeleteMessage = new System.Windows.Forms.Button();
            this.buttonReceiver = new System.Windows.Forms.Button();
            this.buttonSender = new System.Windows.Forms.Button();
            this.comboBoxReceiver = new System.Windows.Forms.ComboBox();
            this.comboBoxSender = new System.Windows.Forms.ComboBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.buttonPeriod = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.panelGridView = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.panelTop.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelGridView.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(3, 4);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(133, 52);
            this.buttonRefresh.TabIndex = 0;
            this.buttonRefresh.Text = "Rafraîchir";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonrefresh_Click);
            // 
            // buttonNewMessage
            // 
            this.buttonNewMessage.Location = new System.Drawing.Point(3, 64);
            this.buttonNewMessage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonNewMessage.Name = "buttonNewMessage";
            this.buttonNewMessage.Size = new System.Drawing.Size(133, 52);
            this.buttonNewMessage.TabIndex = 1;
            this.buttonNewMessage.Text = "Nouveau";
            this.buttonNewMessage.UseVisualStyleBackColor = true;
            this.buttonNewMessage.Click += new System.EventHandler(this.buttonNewMessage_Click);
            // 
            // DGV1
            // 
            this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV1.Location = new System.Drawing.Point(10, 10);
            this.DGV1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.DGV1.Name = "dataGridViewMessages";
            this.DGV1.RowTemplate.Height = 24;
            this.DGV1.Size = new System.Drawing.Size(807, 498);
            this.DGV1.TabIndex = 2;
            this.DGV1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewMessages_ColumnWidthChanged);
            // 
            // buttonDeleteMessage
            // 
            this.buttonDeleteMessage.Location = new System.Drawing.Point(3, 184);
            this.buttonDeleteMessage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDeleteMessage.Name = "buttonDeleteMessage";
            this.buttonDeleteMessage.Size = new System.Drawing.Size(133, 52);
            this.buttonDeleteMessage.TabIndex = 4;
            this.buttonDeleteMessage.Text = "Supprimer";
            this.buttonDeleteMessage.UseVisualStyleBackColor = true;
            this.buttonDeleteMessage.Click += new System.EventHandler(this.buttonDeleteMessage_Click);
            // 
            // buttonReceiver
            // 
            this.buttonReceiver.Location = new System.Drawing.Point(528, 4);
            this.buttonReceiver.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonReceiver.Name = "buttonReceiver";
            this.buttonReceiver.Size = new System.Drawing.Size(161, 30);
            this.buttonReceiver.TabIndex = 5;
            this.buttonReceiver.Text = "Destinataire";
            this.buttonReceiver.UseVisualStyleBackColor = true;
            this.buttonReceiver.Click += new System.EventHandler(this.buttonReceiver_Click_1);
            // 
            // buttonSender
            // 
            this.buttonSender.Location = new System.Drawing.Point(360, 5);
            this.buttonSender.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSender.Name = "buttonSender";
            this.buttonSender.Size = new System.Drawing.Size(161, 30);
            this.buttonSender.TabIndex = 6;
            this.buttonSender.Text = "Emetteur";
            this.buttonSender.UseVisualStyleBackColor = true;
            this.buttonSender.Click += new System.EventHandler(this.buttonSender_Click);
            // 
            // comboBoxReceiver
            // 
            this.comboBoxReceiver.FormattingEnabled = true;
            this.comboBoxReceiver.Location = new System.Drawing.Point(528, 38);
            this.comboBoxReceiver.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxReceiver.Name = "comboBoxReceiver";
            this.comboBoxReceiver.Size = new System.Drawing.Size(160, 25);
            this.comboBoxReceiver.TabIndex = 7;
            this.comboBoxReceiver.SelectedIndexChanged += new System.EventHandler(this.comboBoxReceiver_SelectedIndexChanged);
            this.comboBoxReceiver.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxReceiver_KeyPress);
            // 
            // comboBoxSender
            // 
            this.comboBoxSender.FormattingEnabled = true;
            this.comboBoxSender.Location = new System.Drawing.Point(361, 37);
            this.comboBoxSender.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxSender.Name = "comboBoxSender";
            this.comboBoxSender.Size = new System.Drawing.Size(160, 25);
            this.comboBoxSender.TabIndex = 8;
            this.comboBoxSender.SelectedIndexChanged += new System.EventHandler(this.comboBoxSender_SelectedIndexChanged);
            this.comboBoxSender.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxSender_KeyPress);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Location = new System.Drawing.Point(124, 39);
            this.dateTimePicker2.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(109, 23);
            this.dateTimePicker2.TabIndex = 83;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(5, 39);
            this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(109, 23);
            this.dateTimePicker1.TabIndex = 82;
            // 
            // buttonPeriod
            // 
            this.buttonPeriod.Location = new System.Drawing.Point(242, 38);
            this.buttonPeriod.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPeriod.Name = "buttonPeriod";
            this.buttonPeriod.Size = new System.Drawing.Size(107, 27);
            this.buttonPeriod.TabIndex = 85;
            this.buttonPeriod.Text = "Période";
            this.buttonPeriod.UseVisualStyleBackColor = true;
            this.buttonPeriod.Click += new System.EventHandler(this.buttonPeriod_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(3, 124);
            this.buttonOpen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(133, 52);
            this.buttonOpen.TabIndex = 86;
            this.buttonOpen.Text = "Ouvrir";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.buttonReceiver);
            this.panelTop.Controls.Add(this.buttonSender);
            this.panelTop.Controls.Add(this.buttonPeriod);
            this.panelTop.Controls.Add(this.comboBoxSender);
            this.panelTop.Controls.Add(this.dateTimePicker2);
            this.panelTop.Controls.Add(this.comboBoxReceiver);
            this.panelTop.Controls.Add(this.dateTimePicker1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(973, 69);
            this.panelTop.TabIndex = 87;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonRefresh);
            this.panelButtons.Controls.Add(this.buttonNewMessage);
            this.panelButtons.Controls.Add(this.buttonDeleteMessage);
            this.panelButtons.Controls.Add(this.buttonOpen);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtons.Location = new System.Drawing.Point(827, 69);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(146, 518);
            this.panelButtons.TabIndex = 88;
            // 
            // panelGridView
            // 
            this.panelGridView.Controls.Add(this.DGV1);
            this.panelGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGridView.Location = new System.Drawing.Point(0, 69);
            this.panelGridView.Margin = new System.Windows.Forms.Padding(3, 3, 3, 100);
            this.panelGridView.Name = "panelGridView";
            this.panelGridView.Padding = new System.Windows.Forms.Padding(10);
            this.panelGridView.Size = new System.Drawing.Size(827, 518);
            this.panelGridView.TabIndex = 89;
            // 
            // UC_Messagerie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelGridView);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelTop);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UC_Messagerie";
            this.Size = new System.Drawing.Size(973, 587);
            this.Load += new System.EventHandler(this.UserControlMessagerie_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelGridView.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    private System.Windows.Forms.Button buttonRefresh;
    private System.Windows.Forms.Button buttonNewMessage;
    public System.Windows.Forms.DataGridView DGV1;
    private System.Windows.Forms.BindingSource bindingSource1;
    private System.Windows.Forms.Button buttonDeleteMessage;
    private System.Windows.Forms.Button buttonReceiver;
    private System.Windows.Forms.Button buttonSender;
    private System.Windows.Forms.ComboBox comboBoxReceiver;
    private System.Windows.Forms.ComboBox comboBoxSender;
    private System.Windows.Forms.DateTimePicker dateTimePicker2;
    private System.Windows.Forms.DateTimePicker dateTimePicker1;
    private System.Windows.Forms.Button buttonPeriod;
    private System.Windows.Forms.Button buttonOpen;
    private System.Windows.Forms.Panel panelTop;
    private System.Windows.Forms.Panel panelButtons;
    private System.Windows.Forms.Panel panelGridView;
    #endregion
  }
}
