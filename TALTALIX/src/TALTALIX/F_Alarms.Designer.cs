namespace TALTALIX
{
    partial class F_Alarms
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonAlarms = new System.Windows.Forms.Button();
            this.dataGridView1 = new TelneRo.FendatraDGV();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.buttonAction = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonAuto = new System.Windows.Forms.Button();
            this.comboBoxStatuts = new System.Windows.Forms.ComboBox();
            this.buttonStatuts = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonSecteur = new System.Windows.Forms.Button();
            this.comboBoxSecteur = new System.Windows.Forms.ComboBox();
            this.comboBoxLogic = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageList = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxTodo4 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxTodo3 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxTodo2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonEnregistrer = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.textBoxTodo1 = new System.Windows.Forms.TextBox();
            this.tabPageWorkFlow = new System.Windows.Forms.TabPage();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonActionsOnly = new System.Windows.Forms.Button();
            this.buttonRequête = new System.Windows.Forms.Button();
            this.calendarControl1 = new UC_Calendar();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageList.SuspendLayout();
            this.tabPageWorkFlow.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(716, 319);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(111, 42);
            this.buttonQuit.TabIndex = 0;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonAlarms
            // 
            this.buttonAlarms.Location = new System.Drawing.Point(716, 79);
            this.buttonAlarms.Name = "buttonAlarms";
            this.buttonAlarms.Size = new System.Drawing.Size(111, 42);
            this.buttonAlarms.TabIndex = 2;
            this.buttonAlarms.Text = "Rafraîchir";
            this.buttonAlarms.UseVisualStyleBackColor = true;
            this.buttonAlarms.Click += new System.EventHandler(this.buttonAlarms_Click);
            // 
            // dataGridView1
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Tan;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(9, 88);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(692, 273);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.Sorted += new System.EventHandler(this.dataGridView1_Sorted);
            // 
            // buttonAction
            // 
            this.buttonAction.Location = new System.Drawing.Point(716, 175);
            this.buttonAction.Name = "buttonAction";
            this.buttonAction.Size = new System.Drawing.Size(111, 42);
            this.buttonAction.TabIndex = 4;
            this.buttonAction.Text = "Action";
            this.buttonAction.UseVisualStyleBackColor = true;
            this.buttonAction.Click += new System.EventHandler(this.buttonAction_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(716, 127);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(111, 42);
            this.buttonOpen.TabIndex = 5;
            this.buttonOpen.Text = "Ouvrir la fiche";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click_1);
            // 
            // buttonAuto
            // 
            this.buttonAuto.Location = new System.Drawing.Point(716, 271);
            this.buttonAuto.Name = "buttonAuto";
            this.buttonAuto.Size = new System.Drawing.Size(111, 42);
            this.buttonAuto.TabIndex = 6;
            this.buttonAuto.Text = "Action Auto";
            this.buttonAuto.UseVisualStyleBackColor = true;
            this.buttonAuto.Click += new System.EventHandler(this.buttonAuto_Click);
            // 
            // comboBoxStatuts
            // 
            this.comboBoxStatuts.FormattingEnabled = true;
            this.comboBoxStatuts.Location = new System.Drawing.Point(9, 59);
            this.comboBoxStatuts.Name = "comboBoxStatuts";
            this.comboBoxStatuts.Size = new System.Drawing.Size(121, 21);
            this.comboBoxStatuts.TabIndex = 7;
            this.comboBoxStatuts.SelectedIndexChanged += new System.EventHandler(this.comboBoxStatuts_SelectedIndexChanged);
            this.comboBoxStatuts.SelectedValueChanged += new System.EventHandler(this.comboBoxStatuts_SelectedValueChanged);
            // 
            // buttonStatuts
            // 
            this.buttonStatuts.Location = new System.Drawing.Point(136, 59);
            this.buttonStatuts.Name = "buttonStatuts";
            this.buttonStatuts.Size = new System.Drawing.Size(75, 24);
            this.buttonStatuts.TabIndex = 9;
            this.buttonStatuts.Text = "Statuts";
            this.buttonStatuts.UseVisualStyleBackColor = true;
            this.buttonStatuts.Click += new System.EventHandler(this.buttonStatuts_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(716, 223);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(111, 42);
            this.buttonExport.TabIndex = 10;
            this.buttonExport.Text = "Exporter";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonSecteur
            // 
            this.buttonSecteur.Location = new System.Drawing.Point(497, 58);
            this.buttonSecteur.Name = "buttonSecteur";
            this.buttonSecteur.Size = new System.Drawing.Size(75, 24);
            this.buttonSecteur.TabIndex = 12;
            this.buttonSecteur.Text = "Secteur";
            this.buttonSecteur.UseVisualStyleBackColor = true;
            this.buttonSecteur.Click += new System.EventHandler(this.buttonSecteur_Click);
            // 
            // comboBoxSecteur
            // 
            this.comboBoxSecteur.FormattingEnabled = true;
            this.comboBoxSecteur.Location = new System.Drawing.Point(363, 59);
            this.comboBoxSecteur.Name = "comboBoxSecteur";
            this.comboBoxSecteur.Size = new System.Drawing.Size(121, 21);
            this.comboBoxSecteur.TabIndex = 11;
            // 
            // comboBoxLogic
            // 
            this.comboBoxLogic.FormattingEnabled = true;
            this.comboBoxLogic.Location = new System.Drawing.Point(251, 59);
            this.comboBoxLogic.Name = "comboBoxLogic";
            this.comboBoxLogic.Size = new System.Drawing.Size(77, 21);
            this.comboBoxLogic.TabIndex = 14;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageList);
            this.tabControl1.Controls.Add(this.tabPageWorkFlow);
            this.tabControl1.Location = new System.Drawing.Point(31, 193);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(841, 407);
            this.tabControl1.TabIndex = 15;
            // 
            // tabPageList
            // 
            this.tabPageList.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageList.Controls.Add(this.label3);
            this.tabPageList.Controls.Add(this.textBoxTodo4);
            this.tabPageList.Controls.Add(this.label4);
            this.tabPageList.Controls.Add(this.textBoxTodo3);
            this.tabPageList.Controls.Add(this.label2);
            this.tabPageList.Controls.Add(this.textBoxTodo2);
            this.tabPageList.Controls.Add(this.label1);
            this.tabPageList.Controls.Add(this.buttonEnregistrer);
            this.tabPageList.Controls.Add(this.button2);
            this.tabPageList.Controls.Add(this.button1);
            this.tabPageList.Controls.Add(this.buttonCopy);
            this.tabPageList.Controls.Add(this.buttonNew);
            this.tabPageList.Controls.Add(this.textBoxTodo1);
            this.tabPageList.Location = new System.Drawing.Point(4, 22);
            this.tabPageList.Name = "tabPageList";
            this.tabPageList.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageList.Size = new System.Drawing.Size(833, 381);
            this.tabPageList.TabIndex = 1;
            this.tabPageList.Text = "A faire";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(368, 191);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(140, 13);
            this.label3.TabIndex = 77;
            this.label3.Text = "Pas Important et Pas Urgent";
            // 
            // textBoxTodo4
            // 
            this.textBoxTodo4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxTodo4.BackColor = System.Drawing.Color.White;
            this.textBoxTodo4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTodo4.Location = new System.Drawing.Point(358, 209);
            this.textBoxTodo4.Multiline = true;
            this.textBoxTodo4.Name = "textBoxTodo4";
            this.textBoxTodo4.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxTodo4.Size = new System.Drawing.Size(346, 155);
            this.textBoxTodo4.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 191);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(131, 13);
            this.label4.TabIndex = 75;
            this.label4.Text = "Pas Important mais Urgent";
            // 
            // textBoxTodo3
            // 
            this.textBoxTodo3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxTodo3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.textBoxTodo3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTodo3.Location = new System.Drawing.Point(6, 209);
            this.textBoxTodo3.Multiline = true;
            this.textBoxTodo3.Name = "textBoxTodo3";
            this.textBoxTodo3.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxTodo3.Size = new System.Drawing.Size(346, 155);
            this.textBoxTodo3.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(364, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 13);
            this.label2.TabIndex = 73;
            this.label2.Text = "Important et Pas Urgent";
            // 
            // textBoxTodo2
            // 
            this.textBoxTodo2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxTodo2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.textBoxTodo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTodo2.Location = new System.Drawing.Point(358, 25);
            this.textBoxTodo2.Multiline = true;
            this.textBoxTodo2.Name = "textBoxTodo2";
            this.textBoxTodo2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxTodo2.Size = new System.Drawing.Size(346, 155);
            this.textBoxTodo2.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 13);
            this.label1.TabIndex = 71;
            this.label1.Text = "Important et Urgent";
            // 
            // buttonEnregistrer
            // 
            this.buttonEnregistrer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEnregistrer.Location = new System.Drawing.Point(712, 269);
            this.buttonEnregistrer.Name = "buttonEnregistrer";
            this.buttonEnregistrer.Size = new System.Drawing.Size(111, 42);
            this.buttonEnregistrer.TabIndex = 8;
            this.buttonEnregistrer.Text = "Enregistrer";
            this.buttonEnregistrer.UseVisualStyleBackColor = true;
            this.buttonEnregistrer.Click += new System.EventHandler(this.buttonEnregistrer_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(712, 328);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(111, 42);
            this.button2.TabIndex = 9;
            this.button2.Text = "Quitter";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(712, 151);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(111, 42);
            this.button1.TabIndex = 6;
            this.button1.Text = "Imprimer";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonCopy
            // 
            this.buttonCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCopy.Location = new System.Drawing.Point(712, 92);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(111, 42);
            this.buttonCopy.TabIndex = 5;
            this.buttonCopy.Text = "Copier";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNew.Location = new System.Drawing.Point(712, 210);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(111, 42);
            this.buttonNew.TabIndex = 7;
            this.buttonNew.Text = "Nouvelle action";
            this.buttonNew.UseVisualStyleBackColor = true;
            // 
            // textBoxTodo1
            // 
            this.textBoxTodo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxTodo1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.textBoxTodo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTodo1.Location = new System.Drawing.Point(6, 25);
            this.textBoxTodo1.Multiline = true;
            this.textBoxTodo1.Name = "textBoxTodo1";
            this.textBoxTodo1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxTodo1.Size = new System.Drawing.Size(346, 155);
            this.textBoxTodo1.TabIndex = 1;
            // 
            // tabPageWorkFlow
            // 
            this.tabPageWorkFlow.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageWorkFlow.Controls.Add(this.labelMessage);
            this.tabPageWorkFlow.Controls.Add(this.buttonActionsOnly);
            this.tabPageWorkFlow.Controls.Add(this.buttonRequête);
            this.tabPageWorkFlow.Controls.Add(this.dataGridView1);
            this.tabPageWorkFlow.Controls.Add(this.buttonAuto);
            this.tabPageWorkFlow.Controls.Add(this.buttonQuit);
            this.tabPageWorkFlow.Controls.Add(this.buttonExport);
            this.tabPageWorkFlow.Controls.Add(this.buttonSecteur);
            this.tabPageWorkFlow.Controls.Add(this.comboBoxLogic);
            this.tabPageWorkFlow.Controls.Add(this.buttonAction);
            this.tabPageWorkFlow.Controls.Add(this.buttonOpen);
            this.tabPageWorkFlow.Controls.Add(this.comboBoxSecteur);
            this.tabPageWorkFlow.Controls.Add(this.comboBoxStatuts);
            this.tabPageWorkFlow.Controls.Add(this.buttonAlarms);
            this.tabPageWorkFlow.Controls.Add(this.buttonStatuts);
            this.tabPageWorkFlow.Location = new System.Drawing.Point(4, 22);
            this.tabPageWorkFlow.Name = "tabPageWorkFlow";
            this.tabPageWorkFlow.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWorkFlow.Size = new System.Drawing.Size(833, 381);
            this.tabPageWorkFlow.TabIndex = 0;
            this.tabPageWorkFlow.Text = "Workflow";
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.Location = new System.Drawing.Point(6, 11);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(72, 42);
            this.labelMessage.TabIndex = 17;
            this.labelMessage.Text = "OK";
            // 
            // buttonActionsOnly
            // 
            this.buttonActionsOnly.Location = new System.Drawing.Point(716, 25);
            this.buttonActionsOnly.Name = "buttonActionsOnly";
            this.buttonActionsOnly.Size = new System.Drawing.Size(111, 48);
            this.buttonActionsOnly.TabIndex = 16;
            this.buttonActionsOnly.Text = "Actions!";
            this.buttonActionsOnly.UseVisualStyleBackColor = true;
            this.buttonActionsOnly.Click += new System.EventHandler(this.button3_Click);
            // 
            // buttonRequête
            // 
            this.buttonRequête.Location = new System.Drawing.Point(587, 58);
            this.buttonRequête.Name = "buttonRequête";
            this.buttonRequête.Size = new System.Drawing.Size(111, 24);
            this.buttonRequête.TabIndex = 15;
            this.buttonRequête.Text = "Requête";
            this.buttonRequête.UseVisualStyleBackColor = true;
            // 
            // calendarControl1
            // 
            this.calendarControl1.Location = new System.Drawing.Point(12, 12);
            this.calendarControl1.Name = "calendarControl1";
            this.calendarControl1.Size = new System.Drawing.Size(860, 186);
            this.calendarControl1.TabIndex = 1;
            // 
            // F_Alarms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 611);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.calendarControl1);
            this.MaximumSize = new System.Drawing.Size(900, 650);
            this.Name = "F_Alarms";
            this.Text = "FormAlarms";
            this.Load += new System.EventHandler(this.FormAlarms_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageList.ResumeLayout(false);
            this.tabPageList.PerformLayout();
            this.tabPageWorkFlow.ResumeLayout(false);
            this.tabPageWorkFlow.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button buttonQuit;
        private UC_Calendar calendarControl1;
        private System.Windows.Forms.Button buttonAlarms;
        private TelneRo.FendatraDGV dataGridView1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Button buttonAction;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonAuto;
        private System.Windows.Forms.ComboBox comboBoxStatuts;
        private System.Windows.Forms.Button buttonStatuts;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonSecteur;
        private System.Windows.Forms.ComboBox comboBoxSecteur;
        private System.Windows.Forms.ComboBox comboBoxLogic;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageList;
        private System.Windows.Forms.TabPage tabPageWorkFlow;
        private System.Windows.Forms.TextBox textBoxTodo1;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonEnregistrer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxTodo4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxTodo3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxTodo2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonRequête;
        private System.Windows.Forms.Button buttonActionsOnly;
        private System.Windows.Forms.Label labelMessage;
    }
}
