/*
 * Windows Forms dialog that reads three folder pairs from config sections BATCH_MULTI_01 to 03,
 * creating any missing directory. The user picks one of three share folders, which lists its
 * files, then creates a file there through CImportProduct.SimulVellarix in the format chosen by
 * the radio buttons. The format code is kept in "h32format.txt" through Persistant2: restored on
 * Load, written on Quit and after a create that returns 0. Set must supply the LibGSM before
 * Create is used, because m_GSM is passed straight through.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    public class F_BatchVellarixTools : F_Mother
    {
        /// <summary>
        /// Static, so these keep their values across instances of the form until GetParams reloads
        /// them.
        /// </summary>
        private static string m_DataPath1;
        private static bool m_Trace;
        private const string DEVICE_ROOT = @"Windows/Desktop/FENDATRA";

        private LibGSM m_GSM = null;
        private bool m_KeepFile = true;
        private string m_DataPath2 = null;
        private string m_DataPath3 = null;
        private string m_ComPort = null;

        private string m_H32Path1 = null;
        private string m_H32Path2 = null;
        private string m_H32Path3 = null;

        /// <summary>
        /// Folder chosen by the last share button; null until one is clicked, and read by Create,
        /// Simul and the double-click handler.
        /// </summary>
        private string m_DataPath = null;

        private int ErrorCount = 0;

        private Button buttonQuit;
        private RadioButton radioButton1;
        private RadioButton radioButtonTSM;
        private RadioButton radioButtonAlize;
        private RadioButton radioButtonBelvofen;
        private Button buttonWINCE;
        private ListBox listBox1;
        private Button buttonSimul;
        private ListBox listBox2;
        private Button buttonShared1;
        private Button buttonShared2;
        private Button button3;
        private Button buttonCreate;
        private Button buttonInject;

        private System.ComponentModel.IContainer components = null;

        public F_BatchVellarixTools()
        {
            InitializeComponent();
        }

        public void Set(LibGSM gsm)
        {
            m_GSM = gsm;
        }

        /// <summary>
        /// Uses a local m_DataPath, so the field of the same name is untouched. A null config value
        /// is returned without any directory check. The post-increment lets eleven failures pass:
        /// counts 0 through 10 compare false, and the twelfth failure sees 11 &gt; 10 and exits the
        /// application.
        /// </summary>
        private string GetDataPath(string Section, string Key)
        {
            string m_DataPath = CConfig.GetValue(Section, Key, null);
            if (m_DataPath != null)
            {
                try
                {
                    if (!Directory.Exists(m_DataPath)) Directory.CreateDirectory(m_DataPath);
                }
                catch
                {
                    MessageBox.Show("Cannot create directory " + m_DataPath);
                    if (ErrorCount++ > 10) Application.Exit();
                }
            }
            return m_DataPath;
        }

        /// <summary>
        /// Each PATH and DEVICEFOLDER value goes through GetDataPath, so every configured folder
        /// exists after this runs, unless its creation failed.
        /// </summary>
        private void GetParams()
        {
            m_Trace = CConfig.GetBoolValue("BATCH_MULTI_01", "TRACE", 0);
            m_KeepFile = CConfig.GetBoolValue("BATCH_MULTI_01", "FICHIER", 0);
            m_ComPort = CConfig.GetValue("BATCH_MULTI_01", "COMPORT", null);
            m_DataPath1 = GetDataPath("BATCH_MULTI_01", "PATH");
            m_H32Path1 = GetDataPath("BATCH_MULTI_01", "DEVICEFOLDER");
            m_DataPath2 = GetDataPath("BATCH_MULTI_02", "PATH");
            m_H32Path2 = GetDataPath("BATCH_MULTI_02", "DEVICEFOLDER");
            m_DataPath3 = GetDataPath("BATCH_MULTI_03", "PATH");
            m_H32Path3 = GetDataPath("BATCH_MULTI_03", "DEVICEFOLDER");
        }

        private void buttonWINCE_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Il faut le module NTCF");
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            int Format = GetFormatFromCheck();
            Persistant2.Set("h32format.txt", Format.ToString());
            this.Close();
        }

        /// <summary>
        /// Keys the stored number by CBatchScanner.GetFileCount of the current folder, shows the
        /// current value, and stores whatever the user types as the next one.
        /// </summary>
        private void buttonSimul_Click(object sender, EventArgs e)
        {
            var m_MessageForm = new TelneRo.FendatraMessageForm();
            string p = m_MessageForm.GetString2("Numéro de fichier VELLARIX: " + Persistant.Get(CBatchScanner.GetFileCount(m_DataPath)) + "\r\nProchain: ", "");
            Persistant.Set(CBatchScanner.GetFileCount(m_DataPath), p);
        }

        /// <summary>
        /// Defaults to 1 when no button is checked. For example, a stored format of 3 in Load
        /// checks nothing, so this returns 1.
        /// </summary>
        private int GetFormatFromCheck()
        {
            int Format = 1;
            if (this.radioButton1.Checked) Format = 1;
            if (this.radioButtonTSM.Checked) Format = 2;
            if (this.radioButtonAlize.Checked) Format = 5;
            if (this.radioButtonBelvofen.Checked) Format = 6;
            return Format;
        }

        /// <summary>
        /// Only codes 1, 2, 5 and 6 select a button, matching the codes GetFormatFromCheck can
        /// return.
        /// </summary>
        private void VellarixTools_Load(object sender, EventArgs e)
        {
            GetParams();
            int format = TelneRo.Persistant2.GetInt("h32format.txt");
            switch (format)
            {
                case 1:
                    radioButton1.Checked = true;
                    break;
                case 2:
                    radioButtonTSM.Checked = true;
                    break;
                case 5:
                    radioButtonAlize.Checked = true;
                    break;
                case 6:
                    radioButtonBelvofen.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// The path and a separator fill the first two rows, so file names start at index 2.
        /// </summary>
        private void FillDirList()
        {
            listBox2.Items.Clear();
            if (m_DataPath == null)
            {
                listBox2.Items.Add("Non défini");
                return;
            }
            listBox2.Items.Add(m_DataPath);
            listBox2.Items.Add("-------------");
            List<string> list = FendatraFile.DirToList(m_DataPath, "*.*", true);
            foreach (var l in list) listBox2.Items.Add(l);
        }

        private void buttonShared_Click(object sender, EventArgs e)
        {
            m_DataPath = m_DataPath1;
            FillDirList();
        }

        private void buttonShared2_Click(object sender, EventArgs e)
        {
            m_DataPath = m_DataPath2;
            FillDirList();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            m_DataPath = m_DataPath3;
            FillDirList();
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            int Format = GetFormatFromCheck();
            // The folder is checked after the format is read, so nothing is created or persisted
            // without a chosen share.
            if (m_DataPath == null)
            {
                MessageBox.Show("Choisissez un dossier");
                return;
            }
            int iRet = CImportProduct.SimulVellarix(m_GSM, m_DataPath, Format);
            if (iRet == 0) TelneRo.Persistant2.Set("h32format.txt", Format.ToString());
        }

        private void listBox2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            string s = (string)listBox2.SelectedItem;
            // Indexes 0 and 1 are the header rows from FillDirList, and "Non défini" also sits at
            // index 0, so none of them launch anything.
            if (s == null || listBox2.SelectedIndex < 2) return;
            Tools.Launcher(m_DataPath + "\\" + s, true);
        }

        /// <summary>
        /// Gives the code that showed this form a Yes result, which Quit does not set.
        /// </summary>
        private void buttonInject_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonQuit = new Button();
            this.radioButton1 = new RadioButton();
            this.radioButtonTSM = new RadioButton();
            this.radioButtonAlize = new RadioButton();
            this.radioButtonBelvofen = new RadioButton();
            this.buttonWINCE = new Button();
            this.listBox1 = new ListBox();
            this.buttonSimul = new Button();
            this.listBox2 = new ListBox();
            this.buttonShared1 = new Button();
            this.buttonShared2 = new Button();
            this.button3 = new Button();
            this.buttonCreate = new Button();
            this.buttonInject = new Button();
            this.SuspendLayout();
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new Point(679, 353);
            this.buttonQuit.Margin = new Padding(4, 4, 4, 4);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new Size(215, 75);
            this.buttonQuit.TabIndex = 0;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new EventHandler(this.buttonQuit_Click);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(913, 136);
            this.radioButton1.Margin = new Padding(4, 4, 4, 4);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(76, 23);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Normal";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButtonTSM
            // 
            this.radioButtonTSM.AutoSize = true;
            this.radioButtonTSM.Location = new Point(913, 157);
            this.radioButtonTSM.Margin = new Padding(4, 4, 4, 4);
            this.radioButtonTSM.Name = "radioButtonTSM";
            this.radioButtonTSM.Size = new Size(52, 23);
            this.radioButtonTSM.TabIndex = 2;
            this.radioButtonTSM.TabStop = true;
            this.radioButtonTSM.Text = "TSM";
            this.radioButtonTSM.UseVisualStyleBackColor = true;
            // 
            // radioButtonAlize
            // 
            this.radioButtonAlize.AutoSize = true;
            this.radioButtonAlize.Location = new Point(913, 179);
            this.radioButtonAlize.Margin = new Padding(4, 4, 4, 4);
            this.radioButtonAlize.Name = "radioButtonAlize";
            this.radioButtonAlize.Size = new Size(57, 23);
            this.radioButtonAlize.TabIndex = 3;
            this.radioButtonAlize.TabStop = true;
            this.radioButtonAlize.Text = "Alizé";
            this.radioButtonAlize.UseVisualStyleBackColor = true;
            // 
            // radioButtonBelvofen
            // 
            this.radioButtonBelvofen.AutoSize = true;
            this.radioButtonBelvofen.Location = new Point(913, 200);
            this.radioButtonBelvofen.Margin = new Padding(4, 4, 4, 4);
            this.radioButtonBelvofen.Name = "radioButtonBelvofen";
            this.radioButtonBelvofen.Size = new Size(71, 23);
            this.radioButtonBelvofen.TabIndex = 4;
            this.radioButtonBelvofen.TabStop = true;
            this.radioButtonBelvofen.Text = "Belvofen";
            this.radioButtonBelvofen.UseVisualStyleBackColor = true;
            // 
            // buttonWINCE
            // 
            this.buttonWINCE.Location = new Point(11, 7);
            this.buttonWINCE.Margin = new Padding(4, 4, 4, 4);
            this.buttonWINCE.Name = "buttonWINCE";
            this.buttonWINCE.Size = new Size(297, 41);
            this.buttonWINCE.TabIndex = 5;
            this.buttonWINCE.Text = "Wince USB";
            this.buttonWINCE.UseVisualStyleBackColor = true;
            this.buttonWINCE.Click += new EventHandler(this.buttonWINCE_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 17;
            this.listBox1.Location = new Point(11, 68);
            this.listBox1.Margin = new Padding(4, 4, 4, 4);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(296, 361);
            this.listBox1.TabIndex = 6;
            // 
            // buttonSimul
            // 
            this.buttonSimul.Location = new Point(679, 68);
            this.buttonSimul.Margin = new Padding(4, 4, 4, 4);
            this.buttonSimul.Name = "buttonSimul";
            this.buttonSimul.Size = new Size(208, 71);
            this.buttonSimul.TabIndex = 7;
            this.buttonSimul.Text = "Prochain No";
            this.buttonSimul.UseVisualStyleBackColor = true;
            this.buttonSimul.Click += new EventHandler(this.buttonSimul_Click);
            // 
            // listBox2
            // 
            this.listBox2.FormattingEnabled = true;
            this.listBox2.ItemHeight = 17;
            this.listBox2.Location = new Point(333, 68);
            this.listBox2.Margin = new Padding(4, 4, 4, 4);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new Size(296, 361);
            this.listBox2.TabIndex = 9;
            this.listBox2.MouseDoubleClick += new MouseEventHandler(this.listBox2_MouseDoubleClick);
            // 
            // buttonShared1
            // 
            this.buttonShared1.Location = new Point(333, 7);
            this.buttonShared1.Margin = new Padding(4, 4, 4, 4);
            this.buttonShared1.Name = "buttonShared1";
            this.buttonShared1.Size = new Size(91, 41);
            this.buttonShared1.TabIndex = 8;
            this.buttonShared1.Text = "Partage 1";
            this.buttonShared1.UseVisualStyleBackColor = true;
            this.buttonShared1.Click += new EventHandler(this.buttonShared_Click);
            // 
            // buttonShared2
            // 
            this.buttonShared2.Location = new Point(437, 7);
            this.buttonShared2.Margin = new Padding(4, 4, 4, 4);
            this.buttonShared2.Name = "buttonShared2";
            this.buttonShared2.Size = new Size(88, 41);
            this.buttonShared2.TabIndex = 10;
            this.buttonShared2.Text = "Partage 2";
            this.buttonShared2.UseVisualStyleBackColor = true;
            this.buttonShared2.Click += new EventHandler(this.buttonShared2_Click);
            // 
            // button3
            // 
            this.button3.Location = new Point(539, 7);
            this.button3.Margin = new Padding(4, 4, 4, 4);
            this.button3.Name = "button3";
            this.button3.Size = new Size(90, 41);
            this.button3.TabIndex = 11;
            this.button3.Text = "Partage 3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new Point(679, 154);
            this.buttonCreate.Margin = new Padding(4, 4, 4, 4);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new Size(208, 71);
            this.buttonCreate.TabIndex = 12;
            this.buttonCreate.Text = "Créer fichier";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new EventHandler(this.buttonCreate_Click);
            // 
            // buttonInject
            // 
            this.buttonInject.Location = new Point(679, 248);
            this.buttonInject.Margin = new Padding(4, 4, 4, 4);
            this.buttonInject.Name = "buttonInject";
            this.buttonInject.Size = new Size(208, 71);
            this.buttonInject.TabIndex = 13;
            this.buttonInject.Text = "Injecter";
            this.buttonInject.UseVisualStyleBackColor = true;
            this.buttonInject.Click += new EventHandler(this.buttonInject_Click);
            // 
            // F_BatchVellarixTools
            // 
            this.AutoScaleDimensions = new SizeF(8F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1060, 439);
            this.Controls.Add(this.buttonInject);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.buttonShared2);
            this.Controls.Add(this.listBox2);
            this.Controls.Add(this.buttonShared1);
            this.Controls.Add(this.buttonSimul);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.buttonWINCE);
            this.Controls.Add(this.radioButtonBelvofen);
            this.Controls.Add(this.radioButtonAlize);
            this.Controls.Add(this.radioButtonTSM);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.buttonQuit);
            this.Margin = new Padding(7, 8, 7, 8);
            this.Name = "F_BatchVellarixTools";
            this.Text = "VellarixTools";
            this.Load += new EventHandler(this.VellarixTools_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
