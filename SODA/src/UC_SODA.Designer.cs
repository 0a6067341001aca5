using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using IxroZa;
using TelneRo;
using ZentaLin;
using System.Data.SqlClient;

namespace SODA
{
    public partial class UC_SODA : UC_Mother
    {
        /// <summary>
        /// Designer-built layout; BeginInit/SuspendLayout calls must stay paired with the
        /// EndInit/ResumeLayout calls at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(UC_SODA));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DGV1 = new TelneRo.FendatraDGV();
            this.button_Export = new TelneRo.FendatraRButton();
            this.button_Refresh = new TelneRo.FendatraRButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.button_Help = new TelneRo.FendatraRButton();
            this.buttonScan = new TelneRo.FendatraRButton();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonSoltiscan = new TelneRo.FendatraRButton();
            this.buttonCustom2 = new TelneRo.FendatraRButton();
            this.buttonCustom1 = new TelneRo.FendatraRButton();
            this.buttonTotal = new TelneRo.FendatraRButton();
            this.buttonPrint = new TelneRo.FendatraRButton();
            this.buttonBatch = new TelneRo.FendatraRButton();
            this.buttonPrintList = new TelneRo.FendatraRButton();
            this.buttonMakeList = new TelneRo.FendatraRButton();
            this.buttonNew = new TelneRo.FendatraRButton();
            this.buttonPrintCB = new TelneRo.FendatraRButton();
            this.buttonToolBox = new TelneRo.FendatraRButton();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.labelLineCounter = new System.Windows.Forms.Label();
            this.comboBoxMultiStock = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.tabPageLogbook = new System.Windows.Forms.TabPage();
            this.DGV2 = new TelneRo.FendatraDGV();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.DGV3 = new TelneRo.FendatraDGV();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSource3 = new System.Windows.Forms.BindingSource(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelTimeSearch = new System.Windows.Forms.Panel();
            this.checkBoxIncludeDateInMultipleSearch = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.buttonPeriod = new TelneRo.FendatraRButton();
            this.panelSearch2 = new System.Windows.Forms.FlowLayoutPanel();
            this.uC_Search1 = new IxroZa.UC_Search();
            this.uC_Search2 = new IxroZa.UC_Search();
            this.uC_Search3 = new IxroZa.UC_Search();
            this.uC_Search4 = new IxroZa.UC_Search();
            this.uC_Search5 = new IxroZa.UC_Search();
            this.uC_Search6 = new IxroZa.UC_Search();
            this.uC_Search7 = new IxroZa.UC_Search();
            this.uC_Search8 = new IxroZa.UC_Search();
            this.uC_Search9 = new IxroZa.UC_Search();
            this.uC_Search10 = new IxroZa.UC_Search();
            this.uC_Search11 = new IxroZa.UC_Search();
            this.uC_Search12 = new IxroZa.UC_Search();
            this.uC_Search13 = new IxroZa.UC_Search();
            this.buttonMultiple = new TelneRo.FendatraRButton();
            this.comboBoxSearchMode = new System.Windows.Forms.ComboBox();
            this.panelSearch1 = new System.Windows.Forms.FlowLayoutPanel();
            this.comboBoxSearch1 = new System.Windows.Forms.ComboBox();
            this.checkBoxSearchAnd = new System.Windows.Forms.CheckBox();
            this.checkBoxSearchOr = new System.Windows.Forms.CheckBox();
            this.comboBoxSearch2 = new System.Windows.Forms.ComboBox();
            this.comboBoxSearch3 = new System.Windows.Forms.ComboBox();
            this.buttonSearch = new TelneRo.FendatraRButton();
            this.comboBoxCustom = new System.Windows.Forms.ComboBox();
            this.panelTools = new System.Windows.Forms.Panel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelTabControl = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageData.SuspendLayout();
            this.tabPageLogbook.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV2)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource3)).BeginInit();
            this.panelTimeSearch.SuspendLayout();
            this.panelSearch2.SuspendLayout();
            this.panelSearch1.SuspendLayout();
            this.panelTools.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // DGV1
            // 
            this.DGV1.AllowUserToAddRows = false;
            this.DGV1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LemonChiffon;
            this.DGV1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.DGV1.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.DGV1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV1.Location = new System.Drawing.Point(4, 4);
            this.DGV1.Margin = new System.Windows.Forms.Padding(0);
            this.DGV1.Name = "DGV1";
            this.DGV1.ReadOnly = true;
            this.DGV1.RowHeadersWidth = 47;
            this.DGV1.Size = new System.Drawing.Size(1422, 483);
            this.DGV1.TabIndex = 5;
            this.DGV1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.DGV1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.DGV1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.DGV1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.DGV1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.DGV1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DGV1_ColumnWidthChanged);
            this.DGV1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.DGV1.SelectionChanged += new System.EventHandler(this.DGV1_SelectionChanged);
            this.DGV1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // button_Export
            // 
            this.button_Export.BorderRadius = 7;
            this.button_Export.Image = ((System.Drawing.Image)(resources.GetObject("button_Export.Image")));
            this.button_Export.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Export.Location = new System.Drawing.Point(8, 143);
            this.button_Export.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_Export.Name = "button_Export";
            this.button_Export.Size = new System.Drawing.Size(119, 44);
            this.button_Export.TabIndex = 10;
            this.button_Export.Text = "Export";
            this.button_Export.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_Export.UseVisualStyleBackColor = true;
            this.button_Export.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // button_Refresh
            // 
            this.button_Refresh.BackColor = System.Drawing.Color.Red;
            this.button_Refresh.BorderRadius = 7;
            this.button_Refresh.Image = ((System.Drawing.Image)(resources.GetObject("button_Refresh.Image")));
            this.button_Refresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Refresh.Location = new System.Drawing.Point(8, 99);
            this.button_Refresh.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_Refresh.Name = "button_Refresh";
            this.button_Refresh.Size = new System.Drawing.Size(119, 44);
            this.button_Refresh.TabIndex = 12;
            this.button_Refresh.Text = "Refresh";
            this.button_Refresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_Refresh.UseVisualStyleBackColor = true;
            this.button_Refresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // button_Help
            // 
            this.button_Help.BorderRadius = 7;
            this.button_Help.Image = ((System.Drawing.Image)(resources.GetObject("button_Help.Image")));
            this.button_Help.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Help.Location = new System.Drawing.Point(8, 9);
            this.button_Help.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_Help.Name = "button_Help";
            this.button_Help.Size = new System.Drawing.Size(119, 45);
            this.button_Help.TabIndex = 15;
            this.button_Help.Text = "Help";
            this.button_Help.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_Help.UseVisualStyleBackColor = true;
            this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
            // 
            // buttonScan
            // 
            this.buttonScan.BorderRadius = 7;
            this.buttonScan.Image = ((System.Drawing.Image)(resources.GetObject("buttonScan.Image")));
            this.buttonScan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonScan.Location = new System.Drawing.Point(8, 187);
            this.buttonScan.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new System.Drawing.Size(119, 44);
            this.buttonScan.TabIndex = 20;
            this.buttonScan.Text = "Scan";
            this.buttonScan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonScan.UseVisualStyleBackColor = true;
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.Transparent;
            this.panelButtons.Controls.Add(this.buttonSoltiscan);
            this.panelButtons.Controls.Add(this.buttonCustom2);
            this.panelButtons.Controls.Add(this.buttonCustom1);
            this.panelButtons.Controls.Add(this.buttonTotal);
            this.panelButtons.Controls.Add(this.buttonPrint);
            this.panelButtons.Controls.Add(this.buttonBatch);
            this.panelButtons.Controls.Add(this.buttonPrintList);
            this.panelButtons.Controls.Add(this.buttonMakeList);
            this.panelButtons.Controls.Add(this.button_Help);
            this.panelButtons.Controls.Add(this.buttonNew);
            this.panelButtons.Controls.Add(this.button_Refresh);
            this.panelButtons.Controls.Add(this.buttonPrintCB);
            this.panelButtons.Controls.Add(this.buttonToolBox);
            this.panelButtons.Controls.Add(this.buttonScan);
            this.panelButtons.Controls.Add(this.button_Export);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtons.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelButtons.Location = new System.Drawing.Point(1448, 0);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(132, 803);
            this.panelButtons.TabIndex = 22;
            // 
            // buttonSoltiscan
            // 
            this.buttonSoltiscan.BorderRadius = 7;
            this.buttonSoltiscan.Image = ((System.Drawing.Image)(resources.GetObject("buttonSoltiscan.Image")));
            this.buttonSoltiscan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSoltiscan.Location = new System.Drawing.Point(8, 257);
            this.buttonSoltiscan.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSoltiscan.Name = "buttonSoltiscan";
            this.buttonSoltiscan.Size = new System.Drawing.Size(119, 44);
            this.buttonSoltiscan.TabIndex = 68;
            this.buttonSoltiscan.Text = "Batch";
            this.buttonSoltiscan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSoltiscan.UseVisualStyleBackColor = true;
            this.buttonSoltiscan.Click += new System.EventHandler(this.buttonSoltiscan_Click);
            // 
            // buttonCustom2
            // 
            this.buttonCustom2.BorderRadius = 7;
            this.buttonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("buttonCustom2.Image")));
            this.buttonCustom2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCustom2.Location = new System.Drawing.Point(8, 341);
            this.buttonCustom2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCustom2.Name = "buttonCustom2";
            this.buttonCustom2.Size = new System.Drawing.Size(119, 44);
            this.buttonCustom2.TabIndex = 34;
            this.buttonCustom2.Text = "Custom2";
            this.buttonCustom2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCustom2.UseVisualStyleBackColor = true;
            this.buttonCustom2.Click += new System.EventHandler(this.buttonCustom2_Click);
            // 
            // buttonCustom1
            // 
            this.buttonCustom1.BorderRadius = 7;
            this.buttonCustom1.Image = ((System.Drawing.Image)(resources.GetObject("buttonCustom1.Image")));
            this.buttonCustom1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCustom1.Location = new System.Drawing.Point(8, 297);
            this.buttonCustom1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCustom1.Name = "buttonCustom1";
            this.buttonCustom1.Size = new System.Drawing.Size(119, 44);
            this.buttonCustom1.TabIndex = 33;
            this.buttonCustom1.Text = "Custom1";
            this.buttonCustom1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCustom1.UseVisualStyleBackColor = true;
            this.buttonCustom1.Click += new System.EventHandler(this.buttonCustom1_Click);
            // 
            // buttonTotal
            // 
            this.buttonTotal.BorderRadius = 7;
            this.buttonTotal.Image = ((System.Drawing.Image)(resources.GetObject("buttonTotal.Image")));
            this.buttonTotal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonTotal.Location = new System.Drawing.Point(8, 56);
            this.buttonTotal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonTotal.Name = "buttonTotal";
            this.buttonTotal.Size = new System.Drawing.Size(119, 42);
            this.buttonTotal.TabIndex = 25;
            this.buttonTotal.Text = "Total";
            this.buttonTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonTotal.UseVisualStyleBackColor = true;
            this.buttonTotal.Click += new System.EventHandler(this.buttonTotal_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.BorderRadius = 7;
            this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
            this.buttonPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPrint.Location = new System.Drawing.Point(8, 429);
            this.buttonPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(119, 44);
            this.buttonPrint.TabIndex = 32;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click_1);
            // 
            // buttonBatch
            // 
            this.buttonBatch.BorderRadius = 7;
            this.buttonBatch.Image = ((System.Drawing.Image)(resources.GetObject("buttonBatch.Image")));
            this.buttonBatch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBatch.Location = new System.Drawing.Point(8, 221);
            this.buttonBatch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonBatch.Name = "buttonBatch";
            this.buttonBatch.Size = new System.Drawing.Size(119, 44);
            this.buttonBatch.TabIndex = 31;
            this.buttonBatch.Text = "Batch";
            this.buttonBatch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonBatch.UseVisualStyleBackColor = true;
            this.buttonBatch.Click += new System.EventHandler(this.buttonBatch_Click);
            // 
            // buttonPrintList
            // 
            this.buttonPrintList.BorderRadius = 7;
            this.buttonPrintList.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrintList.Image")));
            this.buttonPrintList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPrintList.Location = new System.Drawing.Point(8, 561);
            this.buttonPrintList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonPrintList.Name = "buttonPrintList";
            this.buttonPrintList.Size = new System.Drawing.Size(119, 44);
            this.buttonPrintList.TabIndex = 30;
            this.buttonPrintList.Text = "Print list";
            this.buttonPrintList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPrintList.UseVisualStyleBackColor = true;
            this.buttonPrintList.Click += new System.EventHandler(this.buttonPrintList_Click);
            // 
            // buttonMakeList
            // 
            this.buttonMakeList.BorderRadius = 7;
            this.buttonMakeList.Image = ((System.Drawing.Image)(resources.GetObject("buttonMakeList.Image")));
            this.buttonMakeList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMakeList.Location = new System.Drawing.Point(8, 517);
            this.buttonMakeList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonMakeList.Name = "buttonMakeList";
            this.buttonMakeList.Size = new System.Drawing.Size(119, 44);
            this.buttonMakeList.TabIndex = 29;
            this.buttonMakeList.Text = "List";
            this.buttonMakeList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMakeList.UseVisualStyleBackColor = true;
            this.buttonMakeList.Click += new System.EventHandler(this.buttonMakeList_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.BorderRadius = 7;
            this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.Location = new System.Drawing.Point(8, 385);
            this.buttonNew.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(119, 44);
            this.buttonNew.TabIndex = 27;
            this.buttonNew.Text = "New item";
            this.buttonNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonPrintCB
            // 
            this.buttonPrintCB.BorderRadius = 7;
            this.buttonPrintCB.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrintCB.Image")));
            this.buttonPrintCB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPrintCB.Location = new System.Drawing.Point(8, 473);
            this.buttonPrintCB.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonPrintCB.Name = "buttonPrintCB";
            this.buttonPrintCB.Size = new System.Drawing.Size(119, 44);
            this.buttonPrintCB.TabIndex = 28;
            this.buttonPrintCB.Text = "Label";
            this.buttonPrintCB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPrintCB.UseVisualStyleBackColor = true;
            this.buttonPrintCB.Click += new System.EventHandler(this.buttonPrintCB_Click);
            // 
            // buttonToolBox
            // 
            this.buttonToolBox.BorderRadius = 7;
            this.buttonToolBox.Image = ((System.Drawing.Image)(resources.GetObject("buttonToolBox.Image")));
            this.buttonToolBox.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonToolBox.Location = new System.Drawing.Point(8, 605);
            this.buttonToolBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonToolBox.Name = "buttonToolBox";
            this.buttonToolBox.Size = new System.Drawing.Size(119, 44);
            this.buttonToolBox.TabIndex = 22;
            this.buttonToolBox.Text = "Tools";
            this.buttonToolBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonToolBox.UseVisualStyleBackColor = true;
            this.buttonToolBox.Click += new System.EventHandler(this.buttonToolBox_Click);
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.FileName = "openFileDialog2";
            // 
            // labelLineCounter
            // 
            this.labelLineCounter.AutoSize = true;
            this.labelLineCounter.Location = new System.Drawing.Point(1109, 247);
            this.labelLineCounter.Name = "labelLineCounter";
            this.labelLineCounter.Size = new System.Drawing.Size(38, 19);
            this.labelLineCounter.TabIndex = 30;
            this.labelLineCounter.Text = "lines";
            // 
            // comboBoxMultiStock
            // 
            this.comboBoxMultiStock.FormattingEnabled = true;
            this.comboBoxMultiStock.Location = new System.Drawing.Point(144, 9);
            this.comboBoxMultiStock.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxMultiStock.Name = "comboBoxMultiStock";
            this.comboBoxMultiStock.Size = new System.Drawing.Size(108, 27);
            this.comboBoxMultiStock.TabIndex = 32;
            this.comboBoxMultiStock.SelectedIndexChanged += new System.EventHandler(this.comboBoxMulti_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageData);
            this.tabControl1.Controls.Add(this.tabPageLogbook);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(5, 5);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(10);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1438, 523);
            this.tabControl1.TabIndex = 33;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl1_SelectedIndexChanged);
            this.tabControl1.TabIndexChanged += new System.EventHandler(this.TabControl1_TabIndexChanged);
            // 
            // tabPageData
            // 
            this.tabPageData.Controls.Add(this.DGV1);
            this.tabPageData.Location = new System.Drawing.Point(4, 28);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageData.Size = new System.Drawing.Size(1430, 491);
            this.tabPageData.TabIndex = 0;
            this.tabPageData.Text = "Données";
            this.tabPageData.UseVisualStyleBackColor = true;
            // 
            // tabPageLogbook
            // 
            this.tabPageLogbook.Controls.Add(this.DGV2);
            this.tabPageLogbook.Location = new System.Drawing.Point(4, 28);
            this.tabPageLogbook.Name = "tabPageLogbook";
            this.tabPageLogbook.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageLogbook.Size = new System.Drawing.Size(1430, 491);
            this.tabPageLogbook.TabIndex = 1;
            this.tabPageLogbook.Text = "Journal";
            this.tabPageLogbook.UseVisualStyleBackColor = true;
            // 
            // DGV2
            // 
            this.DGV2.AllowUserToAddRows = false;
            this.DGV2.AllowUserToDeleteRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.LemonChiffon;
            this.DGV2.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.DGV2.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.DGV2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.DGV2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV2.Location = new System.Drawing.Point(4, 4);
            this.DGV2.Margin = new System.Windows.Forms.Padding(0);
            this.DGV2.Name = "DGV2";
            this.DGV2.ReadOnly = true;
            this.DGV2.RowHeadersWidth = 47;
            this.DGV2.Size = new System.Drawing.Size(1422, 483);
            this.DGV2.TabIndex = 6;
            this.DGV2.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DGV2_ColumnWidthChanged);
            this.DGV2.SelectionChanged += new System.EventHandler(this.DGV2_SelectionChanged);
            this.DGV2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DGV2_KeyDown);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.DGV3);
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(1430, 491);
            this.tabPage2.TabIndex = 3;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // DGV3
            // 
            this.DGV3.AllowUserToAddRows = false;
            this.DGV3.AllowUserToDeleteRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.LemonChiffon;
            this.DGV3.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.DGV3.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.DGV3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.DGV3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DGV3.Location = new System.Drawing.Point(0, 0);
            this.DGV3.Margin = new System.Windows.Forms.Padding(0);
            this.DGV3.Name = "DGV3";
            this.DGV3.ReadOnly = true;
            this.DGV3.RowHeadersWidth = 47;
            this.DGV3.Size = new System.Drawing.Size(1430, 491);
            this.DGV3.TabIndex = 7;
            this.DGV3.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView3_CellDoubleClick);
            this.DGV3.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DGV3_ColumnWidthChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // panelTimeSearch
            // 
            this.panelTimeSearch.BackColor = System.Drawing.Color.Transparent;
            this.panelTimeSearch.Controls.Add(this.checkBoxIncludeDateInMultipleSearch);
            this.panelTimeSearch.Controls.Add(this.label2);
            this.panelTimeSearch.Controls.Add(this.label1);
            this.panelTimeSearch.Controls.Add(this.dateTimePicker1);
            this.panelTimeSearch.Controls.Add(this.dateTimePicker2);
            this.panelTimeSearch.Controls.Add(this.buttonPeriod);
            this.panelTimeSearch.Location = new System.Drawing.Point(803, 74);
            this.panelTimeSearch.Name = "panelTimeSearch";
            this.panelTimeSearch.Size = new System.Drawing.Size(270, 54);
            this.panelTimeSearch.TabIndex = 71;
            // 
            // checkBoxIncludeDateInMultipleSearch
            // 
            this.checkBoxIncludeDateInMultipleSearch.AutoSize = true;
            this.checkBoxIncludeDateInMultipleSearch.Location = new System.Drawing.Point(161, 32);
            this.checkBoxIncludeDateInMultipleSearch.Name = "checkBoxIncludeDateInMultipleSearch";
            this.checkBoxIncludeDateInMultipleSearch.Size = new System.Drawing.Size(111, 23);
            this.checkBoxIncludeDateInMultipleSearch.TabIndex = 87;
            this.checkBoxIncludeDateInMultipleSearch.Text = "Tous critères";
            this.checkBoxIncludeDateInMultipleSearch.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 19);
            this.label2.TabIndex = 86;
            this.label2.Text = "Au";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(9, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 19);
            this.label1.TabIndex = 85;
            this.label1.Text = "Du";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(35, 2);
            this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(116, 24);
            this.dateTimePicker1.TabIndex = 82;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Location = new System.Drawing.Point(35, 30);
            this.dateTimePicker2.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(116, 24);
            this.dateTimePicker2.TabIndex = 84;
            // 
            // buttonPeriod
            // 
            this.buttonPeriod.BorderRadius = 5;
            this.buttonPeriod.Location = new System.Drawing.Point(161, 1);
            this.buttonPeriod.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.buttonPeriod.Name = "buttonPeriod";
            this.buttonPeriod.Size = new System.Drawing.Size(92, 27);
            this.buttonPeriod.TabIndex = 83;
            this.buttonPeriod.Text = "Période";
            this.buttonPeriod.UseVisualStyleBackColor = true;
            this.buttonPeriod.Click += new System.EventHandler(this.buttonPeriod_Click);
            // 
            // panelSearch2
            // 
            this.panelSearch2.BackColor = System.Drawing.Color.Transparent;
            this.panelSearch2.Controls.Add(this.uC_Search1);
            this.panelSearch2.Controls.Add(this.uC_Search2);
            this.panelSearch2.Controls.Add(this.uC_Search3);
            this.panelSearch2.Controls.Add(this.uC_Search4);
            this.panelSearch2.Controls.Add(this.uC_Search5);
            this.panelSearch2.Controls.Add(this.uC_Search6);
            this.panelSearch2.Controls.Add(this.uC_Search7);
            this.panelSearch2.Controls.Add(this.uC_Search8);
            this.panelSearch2.Controls.Add(this.uC_Search9);
            this.panelSearch2.Controls.Add(this.uC_Search10);
            this.panelSearch2.Controls.Add(this.uC_Search11);
            this.panelSearch2.Controls.Add(this.uC_Search12);
            this.panelSearch2.Controls.Add(this.uC_Search13);
            this.panelSearch2.Controls.Add(this.panelTimeSearch);
            this.panelSearch2.Controls.Add(this.buttonMultiple);
            this.panelSearch2.Controls.Add(this.comboBoxSearchMode);
            this.panelSearch2.Location = new System.Drawing.Point(20, 119);
            this.panelSearch2.Name = "panelSearch2";
            this.panelSearch2.Size = new System.Drawing.Size(1303, 159);
            this.panelSearch2.TabIndex = 62;
            this.panelSearch2.Visible = false;
            // 
            // uC_Search1
            // 
            this.uC_Search1.AutoSize = true;
            this.uC_Search1.Location = new System.Drawing.Point(2, 2);
            this.uC_Search1.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search1.Name = "uC_Search1";
            this.uC_Search1.Size = new System.Drawing.Size(156, 67);
            this.uC_Search1.TabIndex = 0;
            // 
            // uC_Search2
            // 
            this.uC_Search2.AutoSize = true;
            this.uC_Search2.Location = new System.Drawing.Point(162, 2);
            this.uC_Search2.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search2.Name = "uC_Search2";
            this.uC_Search2.Size = new System.Drawing.Size(156, 67);
            this.uC_Search2.TabIndex = 1;
            // 
            // uC_Search3
            // 
            this.uC_Search3.AutoSize = true;
            this.uC_Search3.Location = new System.Drawing.Point(322, 2);
            this.uC_Search3.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search3.Name = "uC_Search3";
            this.uC_Search3.Size = new System.Drawing.Size(156, 67);
            this.uC_Search3.TabIndex = 2;
            // 
            // uC_Search4
            // 
            this.uC_Search4.AutoSize = true;
            this.uC_Search4.Location = new System.Drawing.Point(482, 2);
            this.uC_Search4.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search4.Name = "uC_Search4";
            this.uC_Search4.Size = new System.Drawing.Size(156, 67);
            this.uC_Search4.TabIndex = 3;
            // 
            // uC_Search5
            // 
            this.uC_Search5.AutoSize = true;
            this.uC_Search5.Location = new System.Drawing.Point(642, 2);
            this.uC_Search5.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search5.Name = "uC_Search5";
            this.uC_Search5.Size = new System.Drawing.Size(156, 67);
            this.uC_Search5.TabIndex = 4;
            // 
            // uC_Search6
            // 
            this.uC_Search6.AutoSize = true;
            this.uC_Search6.Location = new System.Drawing.Point(802, 2);
            this.uC_Search6.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search6.Name = "uC_Search6";
            this.uC_Search6.Size = new System.Drawing.Size(156, 67);
            this.uC_Search6.TabIndex = 5;
            // 
            // uC_Search7
            // 
            this.uC_Search7.AutoSize = true;
            this.uC_Search7.Location = new System.Drawing.Point(962, 2);
            this.uC_Search7.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search7.Name = "uC_Search7";
            this.uC_Search7.Size = new System.Drawing.Size(156, 67);
            this.uC_Search7.TabIndex = 6;
            // 
            // uC_Search8
            // 
            this.uC_Search8.AutoSize = true;
            this.uC_Search8.Location = new System.Drawing.Point(1122, 2);
            this.uC_Search8.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search8.Name = "uC_Search8";
            this.uC_Search8.Size = new System.Drawing.Size(156, 67);
            this.uC_Search8.TabIndex = 7;
            // 
            // uC_Search9
            // 
            this.uC_Search9.AutoSize = true;
            this.uC_Search9.Location = new System.Drawing.Point(2, 73);
            this.uC_Search9.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search9.Name = "uC_Search9";
            this.uC_Search9.Size = new System.Drawing.Size(156, 67);
            this.uC_Search9.TabIndex = 8;
            // 
            // uC_Search10
            // 
            this.uC_Search10.AutoSize = true;
            this.uC_Search10.Location = new System.Drawing.Point(162, 73);
            this.uC_Search10.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search10.Name = "uC_Search10";
            this.uC_Search10.Size = new System.Drawing.Size(156, 67);
            this.uC_Search10.TabIndex = 9;
            // 
            // uC_Search11
            // 
            this.uC_Search11.AutoSize = true;
            this.uC_Search11.Location = new System.Drawing.Point(322, 73);
            this.uC_Search11.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search11.Name = "uC_Search11";
            this.uC_Search11.Size = new System.Drawing.Size(156, 67);
            this.uC_Search11.TabIndex = 10;
            // 
            // uC_Search12
            // 
            this.uC_Search12.AutoSize = true;
            this.uC_Search12.Location = new System.Drawing.Point(482, 73);
            this.uC_Search12.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search12.Name = "uC_Search12";
            this.uC_Search12.Size = new System.Drawing.Size(156, 67);
            this.uC_Search12.TabIndex = 70;
            // 
            // uC_Search13
            // 
            this.uC_Search13.AutoSize = true;
            this.uC_Search13.Location = new System.Drawing.Point(642, 73);
            this.uC_Search13.Margin = new System.Windows.Forms.Padding(2);
            this.uC_Search13.Name = "uC_Search13";
            this.uC_Search13.Size = new System.Drawing.Size(156, 67);
            this.uC_Search13.TabIndex = 74;
            // 
            // buttonMultiple
            // 
            this.buttonMultiple.BorderRadius = 7;
            this.buttonMultiple.Location = new System.Drawing.Point(1081, 75);
            this.buttonMultiple.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonMultiple.Name = "buttonMultiple";
            this.buttonMultiple.Size = new System.Drawing.Size(130, 50);
            this.buttonMultiple.TabIndex = 73;
            this.buttonMultiple.Text = "Tous les critères";
            this.buttonMultiple.UseVisualStyleBackColor = true;
            this.buttonMultiple.Click += new System.EventHandler(this.buttonMultiple_Click_1);
            // 
            // comboBoxSearchMode
            // 
            this.comboBoxSearchMode.FormattingEnabled = true;
            this.comboBoxSearchMode.Location = new System.Drawing.Point(3, 145);
            this.comboBoxSearchMode.Name = "comboBoxSearchMode";
            this.comboBoxSearchMode.Size = new System.Drawing.Size(128, 27);
            this.comboBoxSearchMode.TabIndex = 75;
            this.comboBoxSearchMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxSearchMode_SelectedIndexChanged);
            // 
            // panelSearch1
            // 
            this.panelSearch1.BackColor = System.Drawing.Color.LightGray;
            this.panelSearch1.Controls.Add(this.comboBoxSearch1);
            this.panelSearch1.Controls.Add(this.checkBoxSearchAnd);
            this.panelSearch1.Controls.Add(this.checkBoxSearchOr);
            this.panelSearch1.Controls.Add(this.comboBoxSearch2);
            this.panelSearch1.Controls.Add(this.comboBoxSearch3);
            this.panelSearch1.Controls.Add(this.buttonSearch);
            this.panelSearch1.Location = new System.Drawing.Point(20, 70);
            this.panelSearch1.Name = "panelSearch1";
            this.panelSearch1.Size = new System.Drawing.Size(815, 47);
            this.panelSearch1.TabIndex = 63;
            // 
            // comboBoxSearch1
            // 
            this.comboBoxSearch1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxSearch1.FormattingEnabled = true;
            this.comboBoxSearch1.Location = new System.Drawing.Point(3, 10);
            this.comboBoxSearch1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxSearch1.Name = "comboBoxSearch1";
            this.comboBoxSearch1.Size = new System.Drawing.Size(169, 27);
            this.comboBoxSearch1.TabIndex = 67;
            this.comboBoxSearch1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox1_KeyPress);
            // 
            // checkBoxSearchAnd
            // 
            this.checkBoxSearchAnd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxSearchAnd.AutoSize = true;
            this.checkBoxSearchAnd.Location = new System.Drawing.Point(178, 11);
            this.checkBoxSearchAnd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxSearchAnd.Name = "checkBoxSearchAnd";
            this.checkBoxSearchAnd.Size = new System.Drawing.Size(60, 23);
            this.checkBoxSearchAnd.TabIndex = 68;
            this.checkBoxSearchAnd.Text = "AND";
            this.checkBoxSearchAnd.UseVisualStyleBackColor = true;
            this.checkBoxSearchAnd.CheckedChanged += new System.EventHandler(this.checkBoxSearchAnd_CheckedChanged_1);
            // 
            // checkBoxSearchOr
            // 
            this.checkBoxSearchOr.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxSearchOr.AutoSize = true;
            this.checkBoxSearchOr.Location = new System.Drawing.Point(244, 11);
            this.checkBoxSearchOr.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxSearchOr.Name = "checkBoxSearchOr";
            this.checkBoxSearchOr.Size = new System.Drawing.Size(52, 23);
            this.checkBoxSearchOr.TabIndex = 69;
            this.checkBoxSearchOr.Text = "OR";
            this.checkBoxSearchOr.UseVisualStyleBackColor = true;
            this.checkBoxSearchOr.CheckedChanged += new System.EventHandler(this.checkBoxSearchOr_CheckedChanged_1);
            // 
            // comboBoxSearch2
            // 
            this.comboBoxSearch2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxSearch2.FormattingEnabled = true;
            this.comboBoxSearch2.Location = new System.Drawing.Point(302, 10);
            this.comboBoxSearch2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxSearch2.Name = "comboBoxSearch2";
            this.comboBoxSearch2.Size = new System.Drawing.Size(141, 27);
            this.comboBoxSearch2.TabIndex = 65;
            this.comboBoxSearch2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxSearch2_KeyPress);
            // 
            // comboBoxSearch3
            // 
            this.comboBoxSearch3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.comboBoxSearch3.FormattingEnabled = true;
            this.comboBoxSearch3.Location = new System.Drawing.Point(449, 10);
            this.comboBoxSearch3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxSearch3.Name = "comboBoxSearch3";
            this.comboBoxSearch3.Size = new System.Drawing.Size(132, 27);
            this.comboBoxSearch3.TabIndex = 70;
            this.comboBoxSearch3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxSearch3_KeyPress);
            // 
            // buttonSearch
            // 
            this.buttonSearch.BorderRadius = 7;
            this.buttonSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Image")));
            this.buttonSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSearch.Location = new System.Drawing.Point(587, 4);
            this.buttonSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(124, 38);
            this.buttonSearch.TabIndex = 66;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // comboBoxCustom
            // 
            this.comboBoxCustom.FormattingEnabled = true;
            this.comboBoxCustom.Location = new System.Drawing.Point(10, 9);
            this.comboBoxCustom.Name = "comboBoxCustom";
            this.comboBoxCustom.Size = new System.Drawing.Size(121, 27);
            this.comboBoxCustom.TabIndex = 66;
            // 
            // panelTools
            // 
            this.panelTools.BackColor = System.Drawing.Color.PeachPuff;
            this.panelTools.Controls.Add(this.comboBoxCustom);
            this.panelTools.Controls.Add(this.comboBoxMultiStock);
            this.panelTools.Location = new System.Drawing.Point(20, 20);
            this.panelTools.Name = "panelTools";
            this.panelTools.Size = new System.Drawing.Size(278, 44);
            this.panelTools.TabIndex = 67;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelLineCounter);
            this.panelTop.Controls.Add(this.panelSearch2);
            this.panelTop.Controls.Add(this.panelTools);
            this.panelTop.Controls.Add(this.panelSearch1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1448, 270);
            this.panelTop.TabIndex = 68;
            // 
            // panelTabControl
            // 
            this.panelTabControl.Controls.Add(this.tabControl1);
            this.panelTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabControl.Location = new System.Drawing.Point(0, 270);
            this.panelTabControl.Name = "panelTabControl";
            this.panelTabControl.Padding = new System.Windows.Forms.Padding(5);
            this.panelTabControl.Size = new System.Drawing.Size(1448, 533);
            this.panelTabControl.TabIndex = 69;
            // 
            // UC_SODA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelTabControl);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelButtons);
            this.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UC_SODA";
            this.Size = new System.Drawing.Size(1580, 803);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageData.ResumeLayout(false);
            this.tabPageLogbook.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV2)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource3)).EndInit();
            this.panelTimeSearch.ResumeLayout(false);
            this.panelTimeSearch.PerformLayout();
            this.panelSearch2.ResumeLayout(false);
            this.panelSearch2.PerformLayout();
            this.panelSearch1.ResumeLayout(false);
            this.panelSearch1.PerformLayout();
            this.panelTools.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
