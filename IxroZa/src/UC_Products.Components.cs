/*
 * Builds the product page: read-only grid with context menu, button panel, search boxes, timers.
 */
using System;

namespace IxroZa
{
    public partial class UC_Products : TelneRo.UC_Mother
    {
        /// <summary>
        /// Layout stays suspended until every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new TaltalixLib.BlankResources(typeof(UC_Products));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuInput = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuModif = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuCart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuCompos = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuPlaces = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuTransfert = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuMajStock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuFlag = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuLot = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonInput = new System.Windows.Forms.Button();
            this.buttonOutput = new System.Windows.Forms.Button();
            this.buttonModif = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonAlarms = new System.Windows.Forms.Button();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonBarCode = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonOPN = new System.Windows.Forms.Button();
            this.buttonSynchro = new System.Windows.Forms.Button();
            this.buttonCarts = new System.Windows.Forms.Button();
            this.buttonBatch = new System.Windows.Forms.Button();
            this.buttonOrdered = new System.Windows.Forms.Button();
            this.timerWatchDog = new System.Windows.Forms.Timer(this.components);
            this.checkBoxAND = new System.Windows.Forms.CheckBox();
            this.checkBoxSum = new System.Windows.Forms.CheckBox();
            this.DGV1 = new System.Windows.Forms.DataGridView();
            this.timerBatch = new System.Windows.Forms.Timer(this.components);
            this.buttonMultiple = new System.Windows.Forms.Button();
            this.buttonSpecial = new System.Windows.Forms.Button();
            this.checkBoxLots = new System.Windows.Forms.CheckBox();
            this.buttonCallageCheckBox = new System.Windows.Forms.Button();
            this.labelCount = new System.Windows.Forms.Label();
            this.checkBoxAutoFilter = new System.Windows.Forms.CheckBox();
            this.uC_SearchRef10 = new IxroZa.UC_Search();
            this.uC_SearchRef9 = new IxroZa.UC_Search();
            this.uC_SearchRef8 = new IxroZa.UC_Search();
            this.uC_SearchRef7 = new IxroZa.UC_Search();
            this.uC_SearchDesignation = new IxroZa.UC_Search();
            this.uC_SearchID = new IxroZa.UC_Search();
            this.uC_SearchRef6 = new IxroZa.UC_Search();
            this.uC_SearchRef5 = new IxroZa.UC_Search();
            this.uC_SearchSerial = new IxroZa.UC_Search();
            this.uC_SearchPlace = new IxroZa.UC_Search();
            this.uC_SearchFournisseur = new IxroZa.UC_Search();
            this.uC_SearchRef4 = new IxroZa.UC_Search();
            this.uC_SearchRef3 = new IxroZa.UC_Search();
            this.uC_SearchRef2 = new IxroZa.UC_Search();
            this.uC_SearchReference = new IxroZa.UC_Search();
            this.uC_SearchSousFamille = new IxroZa.UC_Search();
            this.uC_SearchFamille = new IxroZa.UC_Search();
            this.uC_SearchGlobal = new IxroZa.UC_SearchGlobal();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuInput,
            this.toolStripMenuOutput,
            this.ToolStripMenuDetail,
            this.toolStripMenuModif,
            this.toolStripMenuNew,
            this.toolStripMenuLabel,
            this.toolStripMenuOrder,
            this.toolStripMenuCart,
            this.toolStripMenuCompos,
            this.toolStripMenuDetails,
            this.toolStripMenuCancel,
            this.toolStripMenuPlaces,
            this.toolStripMenuTransfert,
            this.toolStripMenuMajStock,
            this.toolStripMenuFlag,
            this.toolStripMenuLot});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(218, 388);
            this.contextMenuStrip1.Text = "Action sur la référence";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripMenuInput
            // 
            this.toolStripMenuInput.Name = "toolStripMenuInput";
            this.toolStripMenuInput.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuInput.Text = "Entrée de stock";
            this.toolStripMenuInput.Click += new System.EventHandler(this.toolStripMenuInput_Click);
            // 
            // toolStripMenuOutput
            // 
            this.toolStripMenuOutput.Name = "toolStripMenuOutput";
            this.toolStripMenuOutput.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuOutput.Text = "Sortie de stock";
            this.toolStripMenuOutput.Click += new System.EventHandler(this.toolStripMenuOutput_Click);
            // 
            // ToolStripMenuDetail
            // 
            this.ToolStripMenuDetail.Name = "ToolStripMenuDetail";
            this.ToolStripMenuDetail.Size = new System.Drawing.Size(217, 24);
            this.ToolStripMenuDetail.Text = "Déplacement";
            this.ToolStripMenuDetail.Click += new System.EventHandler(this.toolStripMenuDetail_Click);
            // 
            // toolStripMenuModif
            // 
            this.toolStripMenuModif.Name = "toolStripMenuModif";
            this.toolStripMenuModif.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuModif.Text = "Modifier la référence";
            this.toolStripMenuModif.Click += new System.EventHandler(this.toolStripMenuModif_Click);
            // 
            // toolStripMenuNew
            // 
            this.toolStripMenuNew.Name = "toolStripMenuNew";
            this.toolStripMenuNew.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuNew.Text = "Nouvelle référence";
            this.toolStripMenuNew.Click += new System.EventHandler(this.toolStripMenuNew_Click);
            // 
            // toolStripMenuLabel
            // 
            this.toolStripMenuLabel.Name = "toolStripMenuLabel";
            this.toolStripMenuLabel.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuLabel.Text = "Etiquette";
            this.toolStripMenuLabel.Click += new System.EventHandler(this.toolStripMenuLabel_Click);
            // 
            // toolStripMenuOrder
            // 
            this.toolStripMenuOrder.Name = "toolStripMenuOrder";
            this.toolStripMenuOrder.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuOrder.Text = "Commandes";
            this.toolStripMenuOrder.Click += new System.EventHandler(this.commandesToolStripMenuItem_Click);
            // 
            // toolStripMenuCart
            // 
            this.toolStripMenuCart.Name = "toolStripMenuCart";
            this.toolStripMenuCart.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuCart.Text = "Reservations paniers";
            this.toolStripMenuCart.Visible = false;
            this.toolStripMenuCart.Click += new System.EventHandler(this.toolStripMenuCart_Click);
            // 
            // toolStripMenuCompos
            // 
            this.toolStripMenuCompos.Name = "toolStripMenuCompos";
            this.toolStripMenuCompos.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuCompos.Text = "Compositions liées";
            this.toolStripMenuCompos.Visible = false;
            this.toolStripMenuCompos.Click += new System.EventHandler(this.toolStripMenuCompos_Click);
            // 
            // toolStripMenuDetails
            // 
            this.toolStripMenuDetails.Name = "toolStripMenuDetails";
            this.toolStripMenuDetails.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuDetails.Text = "Détails";
            this.toolStripMenuDetails.Visible = false;
            this.toolStripMenuDetails.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
            // 
            // toolStripMenuCancel
            // 
            this.toolStripMenuCancel.Name = "toolStripMenuCancel";
            this.toolStripMenuCancel.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuCancel.Text = "Annuler";
            this.toolStripMenuCancel.Click += new System.EventHandler(this.toolStripMenuCancel_Click);
            // 
            // toolStripMenuPlaces
            // 
            this.toolStripMenuPlaces.Name = "toolStripMenuPlaces";
            this.toolStripMenuPlaces.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuPlaces.Text = "Emplacement";
            this.toolStripMenuPlaces.Click += new System.EventHandler(this.toolStripMenuPlaces_Click);
            // 
            // toolStripMenuTransfert
            // 
            this.toolStripMenuTransfert.Name = "toolStripMenuTransfert";
            this.toolStripMenuTransfert.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuTransfert.Text = "Transfert";
            this.toolStripMenuTransfert.Click += new System.EventHandler(this.toolStripMenuTransfert_Click);
            // 
            // toolStripMenuMajStock
            // 
            this.toolStripMenuMajStock.Name = "toolStripMenuMajStock";
            this.toolStripMenuMajStock.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuMajStock.Text = "MAJ Stock";
            this.toolStripMenuMajStock.Click += new System.EventHandler(this.toolStripMenuItMajStock_Click);
            // 
            // toolStripMenuFlag
            // 
            this.toolStripMenuFlag.Name = "toolStripMenuFlag";
            this.toolStripMenuFlag.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuFlag.Text = "Flag";
            this.toolStripMenuFlag.Click += new System.EventHandler(this.toolStripMenuFlag_Click);
            // 
            // toolStripMenuLot
            // 
            this.toolStripMenuLot.Name = "toolStripMenuLot";
            this.toolStripMenuLot.Size = new System.Drawing.Size(217, 24);
            this.toolStripMenuLot.Text = "Lot";
            this.toolStripMenuLot.Click += new System.EventHandler(this.toolStripMenuLot_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefresh.Image")));
            this.buttonRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRefresh.Location = new System.Drawing.Point(8, 70);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(160, 64);
            this.buttonRefresh.TabIndex = 2;
            this.buttonRefresh.Text = "Rafraichir";
            this.buttonRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefreshProducts_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // buttonInput
            // 
            this.buttonInput.Image = ((System.Drawing.Image)(resources.GetObject("buttonInput.Image")));
            this.buttonInput.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonInput.Location = new System.Drawing.Point(8, 527);
            this.buttonInput.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonInput.Name = "buttonInput";
            this.buttonInput.Size = new System.Drawing.Size(160, 64);
            this.buttonInput.TabIndex = 7;
            this.buttonInput.Text = "Entrée";
            this.buttonInput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonInput.UseVisualStyleBackColor = true;
            this.buttonInput.Click += new System.EventHandler(this.buttonInput_Click);
            // 
            // buttonOutput
            // 
            this.buttonOutput.Image = ((System.Drawing.Image)(resources.GetObject("buttonOutput.Image")));
            this.buttonOutput.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOutput.Location = new System.Drawing.Point(8, 594);
            this.buttonOutput.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonOutput.Name = "buttonOutput";
            this.buttonOutput.Size = new System.Drawing.Size(160, 64);
            this.buttonOutput.TabIndex = 8;
            this.buttonOutput.Text = "Sortie";
            this.buttonOutput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOutput.UseVisualStyleBackColor = true;
            this.buttonOutput.Click += new System.EventHandler(this.buttonOutput_Click);
            // 
            // buttonModif
            // 
            this.buttonModif.Image = ((System.Drawing.Image)(resources.GetObject("buttonModif.Image")));
            this.buttonModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonModif.Location = new System.Drawing.Point(8, 709);
            this.buttonModif.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonModif.Name = "buttonModif";
            this.buttonModif.Size = new System.Drawing.Size(160, 41);
            this.buttonModif.TabIndex = 10;
            this.buttonModif.Text = "Modifier";
            this.buttonModif.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonModif.UseVisualStyleBackColor = true;
            this.buttonModif.Click += new System.EventHandler(this.buttonModif_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
            this.buttonExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExport.Location = new System.Drawing.Point(8, 140);
            this.buttonExport.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(160, 41);
            this.buttonExport.TabIndex = 3;
            this.buttonExport.Text = "Export";
            this.buttonExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.Location = new System.Drawing.Point(8, 665);
            this.buttonNew.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(160, 42);
            this.buttonNew.TabIndex = 9;
            this.buttonNew.Text = "Nouveau";
            this.buttonNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Image = ((System.Drawing.Image)(resources.GetObject("buttonQuit.Image")));
            this.buttonQuit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonQuit.Location = new System.Drawing.Point(8, 751);
            this.buttonQuit.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(160, 64);
            this.buttonQuit.TabIndex = 11;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonAlarms
            // 
            this.buttonAlarms.Image = ((System.Drawing.Image)(resources.GetObject("buttonAlarms.Image")));
            this.buttonAlarms.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAlarms.Location = new System.Drawing.Point(8, 182);
            this.buttonAlarms.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonAlarms.Name = "buttonAlarms";
            this.buttonAlarms.Size = new System.Drawing.Size(160, 64);
            this.buttonAlarms.TabIndex = 4;
            this.buttonAlarms.Text = "Alarmes";
            this.buttonAlarms.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAlarms.UseVisualStyleBackColor = true;
            this.buttonAlarms.Click += new System.EventHandler(this.buttonAlarms_Click_1);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(0, 0);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 0;
            // 
            // buttonBarCode
            // 
            this.buttonBarCode.Image = ((System.Drawing.Image)(resources.GetObject("buttonBarCode.Image")));
            this.buttonBarCode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBarCode.Location = new System.Drawing.Point(8, 250);
            this.buttonBarCode.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonBarCode.Name = "buttonBarCode";
            this.buttonBarCode.Size = new System.Drawing.Size(160, 64);
            this.buttonBarCode.TabIndex = 5;
            this.buttonBarCode.Text = "Code-Barres";
            this.buttonBarCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonBarCode.UseVisualStyleBackColor = true;
            this.buttonBarCode.Click += new System.EventHandler(this.buttonBarCode_Click);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonOPN);
            this.panelButtons.Controls.Add(this.buttonSynchro);
            this.panelButtons.Controls.Add(this.buttonCarts);
            this.panelButtons.Controls.Add(this.buttonBatch);
            this.panelButtons.Controls.Add(this.buttonQuit);
            this.panelButtons.Controls.Add(this.buttonBarCode);
            this.panelButtons.Controls.Add(this.buttonRefresh);
            this.panelButtons.Controls.Add(this.buttonAlarms);
            this.panelButtons.Controls.Add(this.buttonNew);
            this.panelButtons.Controls.Add(this.buttonModif);
            this.panelButtons.Controls.Add(this.buttonExport);
            this.panelButtons.Controls.Add(this.buttonInput);
            this.panelButtons.Controls.Add(this.buttonOutput);
            this.panelButtons.Controls.Add(this.buttonOrdered);
            this.panelButtons.Location = new System.Drawing.Point(1268, 83);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(168, 935);
            this.panelButtons.TabIndex = 26;
            // 
            // buttonOPN
            // 
            this.buttonOPN.Image = ((System.Drawing.Image)(resources.GetObject("buttonOPN.Image")));
            this.buttonOPN.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOPN.Location = new System.Drawing.Point(5, 388);
            this.buttonOPN.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonOPN.Name = "buttonOPN";
            this.buttonOPN.Size = new System.Drawing.Size(160, 64);
            this.buttonOPN.TabIndex = 69;
            this.buttonOPN.Text = "OPN";
            this.buttonOPN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOPN.UseVisualStyleBackColor = true;
            this.buttonOPN.Click += new System.EventHandler(this.buttonOPN_Click);
            // 
            // buttonSynchro
            // 
            this.buttonSynchro.Image = ((System.Drawing.Image)(resources.GetObject("buttonSynchro.Image")));
            this.buttonSynchro.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSynchro.Location = new System.Drawing.Point(8, 460);
            this.buttonSynchro.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonSynchro.Name = "buttonSynchro";
            this.buttonSynchro.Size = new System.Drawing.Size(160, 64);
            this.buttonSynchro.TabIndex = 68;
            this.buttonSynchro.Text = "Synchro";
            this.buttonSynchro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSynchro.UseVisualStyleBackColor = true;
            this.buttonSynchro.Click += new System.EventHandler(this.buttonSynchro_Click);
            // 
            // buttonCarts
            // 
            this.buttonCarts.Image = ((System.Drawing.Image)(resources.GetObject("buttonCarts.Image")));
            this.buttonCarts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCarts.Location = new System.Drawing.Point(2, 37);
            this.buttonCarts.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonCarts.Name = "buttonCarts";
            this.buttonCarts.Size = new System.Drawing.Size(160, 35);
            this.buttonCarts.TabIndex = 67;
            this.buttonCarts.Text = "Paniers";
            this.buttonCarts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCarts.UseVisualStyleBackColor = true;
            this.buttonCarts.Visible = false;
            this.buttonCarts.Click += new System.EventHandler(this.buttonCarts_Click);
            // 
            // buttonBatch
            // 
            this.buttonBatch.Image = ((System.Drawing.Image)(resources.GetObject("buttonBatch.Image")));
            this.buttonBatch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBatch.Location = new System.Drawing.Point(8, 319);
            this.buttonBatch.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonBatch.Name = "buttonBatch";
            this.buttonBatch.Size = new System.Drawing.Size(160, 64);
            this.buttonBatch.TabIndex = 6;
            this.buttonBatch.Text = "Batch";
            this.buttonBatch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonBatch.UseVisualStyleBackColor = true;
            this.buttonBatch.Click += new System.EventHandler(this.buttonBatch_Click);
            // 
            // buttonOrdered
            // 
            this.buttonOrdered.Image = ((System.Drawing.Image)(resources.GetObject("buttonOrdered.Image")));
            this.buttonOrdered.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOrdered.Location = new System.Drawing.Point(0, 4);
            this.buttonOrdered.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonOrdered.Name = "buttonOrdered";
            this.buttonOrdered.Size = new System.Drawing.Size(160, 35);
            this.buttonOrdered.TabIndex = 39;
            this.buttonOrdered.Text = "Commandé";
            this.buttonOrdered.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOrdered.UseVisualStyleBackColor = true;
            this.buttonOrdered.Visible = false;
            this.buttonOrdered.Click += new System.EventHandler(this.buttonOrdered_Click);
            // 
            // timerWatchDog
            // 
            this.timerWatchDog.Interval = 1000;
            this.timerWatchDog.Tick += new System.EventHandler(this.timerWatchDog_Tick);
            // 
            // checkBoxAND
            // 
            this.checkBoxAND.AutoSize = true;
            this.checkBoxAND.Location = new System.Drawing.Point(510, 43);
            this.checkBoxAND.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.checkBoxAND.Name = "checkBoxAND";
            this.checkBoxAND.Size = new System.Drawing.Size(49, 25);
            this.checkBoxAND.TabIndex = 29;
            this.checkBoxAND.Text = "ET";
            this.checkBoxAND.UseVisualStyleBackColor = true;
            this.checkBoxAND.Visible = false;
            this.checkBoxAND.CheckedChanged += new System.EventHandler(this.checkBoxFamRef_CheckedChanged);
            // 
            // checkBoxSum
            // 
            this.checkBoxSum.AutoSize = true;
            this.checkBoxSum.Location = new System.Drawing.Point(1328, 7);
            this.checkBoxSum.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.checkBoxSum.Name = "checkBoxSum";
            this.checkBoxSum.Size = new System.Drawing.Size(73, 25);
            this.checkBoxSum.TabIndex = 30;
            this.checkBoxSum.Text = "Total";
            this.checkBoxSum.UseVisualStyleBackColor = true;
            this.checkBoxSum.CheckedChanged += new System.EventHandler(this.checkBoxSum_CheckedChanged);
            // 
            // DGV1
            // 
            this.DGV1.AllowUserToAddRows = false;
            this.DGV1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.DGV1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.ContextMenuStrip = this.contextMenuStrip1;
            this.DGV1.Location = new System.Drawing.Point(5, 77);
            this.DGV1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.DGV1.Name = "DGV1";
            this.DGV1.ReadOnly = true;
            this.DGV1.RowHeadersWidth = 62;
            this.DGV1.Size = new System.Drawing.Size(1250, 644);
            this.DGV1.TabIndex = 3;
            this.DGV1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.DGV1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.DGV1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.DGV1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.DGV1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView1_ColumnWidthChanged);
            this.DGV1.SelectionChanged += new System.EventHandler(this.DGV1_SelectionChanged);
            this.DGV1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.DGV1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            // 
            // timerBatch
            // 
            this.timerBatch.Interval = 1000;
            this.timerBatch.Tick += new System.EventHandler(this.timerBatch_Tick);
            // 
            // buttonMultiple
            // 
            this.buttonMultiple.Location = new System.Drawing.Point(1410, 7);
            this.buttonMultiple.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonMultiple.Name = "buttonMultiple";
            this.buttonMultiple.Size = new System.Drawing.Size(150, 35);
            this.buttonMultiple.TabIndex = MAX_PRODUCTS_FREE;
            this.buttonMultiple.Text = "Tous les critères";
            this.buttonMultiple.UseVisualStyleBackColor = true;
            this.buttonMultiple.Click += new System.EventHandler(this.buttonMultiple_Click);
            // 
            // buttonSpecial
            // 
            this.buttonSpecial.Location = new System.Drawing.Point(1160, 2);
            this.buttonSpecial.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.buttonSpecial.Name = "buttonSpecial";
            this.buttonSpecial.Size = new System.Drawing.Size(125, 35);
            this.buttonSpecial.TabIndex = 41;
            this.buttonSpecial.Text = "Special";
            this.buttonSpecial.UseVisualStyleBackColor = true;
            this.buttonSpecial.Click += new System.EventHandler(this.buttonSpecial_Click);
            // 
            // checkBoxLots
            // 
            this.checkBoxLots.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxLots.AutoSize = true;
            this.checkBoxLots.Checked = true;
            this.checkBoxLots.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLots.Location = new System.Drawing.Point(1568, 33);
            this.checkBoxLots.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.checkBoxLots.Name = "checkBoxLots";
            this.checkBoxLots.Size = new System.Drawing.Size(65, 25);
            this.checkBoxLots.TabIndex = 47;
            this.checkBoxLots.Text = "Lots";
            this.checkBoxLots.UseVisualStyleBackColor = true;
            this.checkBoxLots.Visible = false;
            this.checkBoxLots.CheckedChanged += new System.EventHandler(this.checkBoxLots_CheckedChanged);
            // 
            // buttonCallageCheckBox
            // 
            this.buttonCallageCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.buttonCallageCheckBox.Enabled = false;
            this.buttonCallageCheckBox.ForeColor = System.Drawing.Color.Transparent;
            this.buttonCallageCheckBox.Location = new System.Drawing.Point(502, 7);
            this.buttonCallageCheckBox.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.buttonCallageCheckBox.Name = "buttonCallageCheckBox";
            this.buttonCallageCheckBox.Size = new System.Drawing.Size(55, 27);
            this.buttonCallageCheckBox.TabIndex = 42;
            this.buttonCallageCheckBox.UseVisualStyleBackColor = false;
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(1268, 48);
            this.labelCount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(15, 21);
            this.labelCount.TabIndex = 67;
            this.labelCount.Text = ".";
            // 
            // checkBoxAutoFilter
            // 
            this.checkBoxAutoFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.checkBoxAutoFilter.AutoSize = true;
            this.checkBoxAutoFilter.Location = new System.Drawing.Point(1424, 74);
            this.checkBoxAutoFilter.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.checkBoxAutoFilter.Name = "checkBoxAutoFilter";
            this.checkBoxAutoFilter.Size = new System.Drawing.Size(110, 25);
            this.checkBoxAutoFilter.TabIndex = 68;
            this.checkBoxAutoFilter.Text = "AutoFilter";
            this.checkBoxAutoFilter.UseVisualStyleBackColor = true;
            this.checkBoxAutoFilter.Visible = false;
            // 
            // uC_SearchRef10
            // 
            this.uC_SearchRef10.AutoSize = true;
            this.uC_SearchRef10.Location = new System.Drawing.Point(1455, 763);
            this.uC_SearchRef10.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchRef10.Name = "uC_SearchRef10";
            this.uC_SearchRef10.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchRef10.TabIndex = 66;
            // 
            // uC_SearchRef9
            // 
            this.uC_SearchRef9.AutoSize = true;
            this.uC_SearchRef9.Location = new System.Drawing.Point(1452, 679);
            this.uC_SearchRef9.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchRef9.Name = "uC_SearchRef9";
            this.uC_SearchRef9.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchRef9.TabIndex = 65;
            // 
            // uC_SearchRef8
            // 
            this.uC_SearchRef8.AutoSize = true;
            this.uC_SearchRef8.Location = new System.Drawing.Point(1452, 611);
            this.uC_SearchRef8.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchRef8.Name = "uC_SearchRef8";
            this.uC_SearchRef8.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchRef8.TabIndex = 64;
            // 
            // uC_SearchRef7
            // 
            this.uC_SearchRef7.AutoSize = true;
            this.uC_SearchRef7.Location = new System.Drawing.Point(1455, 535);
            this.uC_SearchRef7.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchRef7.Name = "uC_SearchRef7";
            this.uC_SearchRef7.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchRef7.TabIndex = 63;
            // 
            // uC_SearchDesignation
            // 
            this.uC_SearchDesignation.AutoSize = true;
            this.uC_SearchDesignation.Location = new System.Drawing.Point(782, 2);
            this.uC_SearchDesignation.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchDesignation.Name = "uC_SearchDesignation";
            this.uC_SearchDesignation.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchDesignation.TabIndex = 62;
            // 
            // uC_SearchID
            // 
            this.uC_SearchID.AutoSize = true;
            this.uC_SearchID.Location = new System.Drawing.Point(0, 0);
            this.uC_SearchID.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchID.Name = "uC_SearchID";
            this.uC_SearchID.Size = new System.Drawing.Size(160, 77);
            this.uC_SearchID.TabIndex = 61;
            // 
            // uC_SearchRef6
            // 
            this.uC_SearchRef6.AutoSize = true;
            this.uC_SearchRef6.Location = new System.Drawing.Point(1448, 458);
            this.uC_SearchRef6.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchRef6.Name = "uC_SearchRef6";
            this.uC_SearchRef6.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchRef6.TabIndex = 60;
            // 
            // uC_SearchRef5
            // 
            this.uC_SearchRef5.AutoSize = true;
            this.uC_SearchRef5.Location = new System.Drawing.Point(1448, 382);
            this.uC_SearchRef5.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchRef5.Name = "uC_SearchRef5";
            this.uC_SearchRef5.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchRef5.TabIndex = 59;
            // 
            // uC_SearchSerial
            // 
            this.uC_SearchSerial.AutoSize = true;
            this.uC_SearchSerial.Location = new System.Drawing.Point(655, 26);
            this.uC_SearchSerial.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchSerial.Name = "uC_SearchSerial";
            this.uC_SearchSerial.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchSerial.TabIndex = 58;
            // 
            // uC_SearchPlace
            // 
            this.uC_SearchPlace.AutoSize = true;
            this.uC_SearchPlace.Location = new System.Drawing.Point(992, -2);
            this.uC_SearchPlace.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchPlace.Name = "uC_SearchPlace";
            this.uC_SearchPlace.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchPlace.TabIndex = 57;
            // 
            // uC_SearchFournisseur
            // 
            this.uC_SearchFournisseur.AutoSize = true;
            this.uC_SearchFournisseur.Location = new System.Drawing.Point(892, 26);
            this.uC_SearchFournisseur.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchFournisseur.Name = "uC_SearchFournisseur";
            this.uC_SearchFournisseur.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchFournisseur.TabIndex = 56;
            // 
            // uC_SearchRef4
            // 
            this.uC_SearchRef4.AutoSize = true;
            this.uC_SearchRef4.Location = new System.Drawing.Point(1455, 305);
            this.uC_SearchRef4.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchRef4.Name = "uC_SearchRef4";
            this.uC_SearchRef4.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchRef4.TabIndex = 55;
            // 
            // uC_SearchRef3
            // 
            this.uC_SearchRef3.AutoSize = true;
            this.uC_SearchRef3.Location = new System.Drawing.Point(1442, 229);
            this.uC_SearchRef3.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchRef3.Name = "uC_SearchRef3";
            this.uC_SearchRef3.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchRef3.TabIndex = 54;
            // 
            // uC_SearchRef2
            // 
            this.uC_SearchRef2.AutoSize = true;
            this.uC_SearchRef2.Location = new System.Drawing.Point(1442, 152);
            this.uC_SearchRef2.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchRef2.Name = "uC_SearchRef2";
            this.uC_SearchRef2.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchRef2.TabIndex = 53;
            // 
            // uC_SearchReference
            // 
            this.uC_SearchReference.AutoSize = true;
            this.uC_SearchReference.Location = new System.Drawing.Point(578, 2);
            this.uC_SearchReference.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchReference.Name = "uC_SearchReference";
            this.uC_SearchReference.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchReference.TabIndex = 52;
            // 
            // uC_SearchSousFamille
            // 
            this.uC_SearchSousFamille.AutoSize = true;
            this.uC_SearchSousFamille.Location = new System.Drawing.Point(335, 5);
            this.uC_SearchSousFamille.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchSousFamille.Name = "uC_SearchSousFamille";
            this.uC_SearchSousFamille.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchSousFamille.TabIndex = 51;
            // 
            // uC_SearchFamille
            // 
            this.uC_SearchFamille.AutoSize = true;
            this.uC_SearchFamille.Location = new System.Drawing.Point(168, 2);
            this.uC_SearchFamille.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchFamille.Name = "uC_SearchFamille";
            this.uC_SearchFamille.Size = new System.Drawing.Size(160, 72);
            this.uC_SearchFamille.TabIndex = 50;
            // 
            // uC_SearchGlobal
            // 
            this.uC_SearchGlobal.AutoSize = true;
            this.uC_SearchGlobal.Location = new System.Drawing.Point(1645, 188);
            this.uC_SearchGlobal.Margin = new System.Windows.Forms.Padding(2);
            this.uC_SearchGlobal.MaximumSize = new System.Drawing.Size(200, 100);
            this.uC_SearchGlobal.Name = "uC_SearchGlobal1";
            this.uC_SearchGlobal.Size = new System.Drawing.Size(158, 76);
            this.uC_SearchGlobal.TabIndex = 69;
            // 
            // UC_Products
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uC_SearchGlobal);
            this.Controls.Add(this.checkBoxAutoFilter);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.uC_SearchRef10);
            this.Controls.Add(this.uC_SearchRef9);
            this.Controls.Add(this.uC_SearchRef8);
            this.Controls.Add(this.uC_SearchRef7);
            this.Controls.Add(this.uC_SearchDesignation);
            this.Controls.Add(this.uC_SearchID);
            this.Controls.Add(this.uC_SearchRef6);
            this.Controls.Add(this.uC_SearchRef5);
            this.Controls.Add(this.uC_SearchSerial);
            this.Controls.Add(this.uC_SearchPlace);
            this.Controls.Add(this.uC_SearchFournisseur);
            this.Controls.Add(this.uC_SearchRef4);
            this.Controls.Add(this.uC_SearchRef3);
            this.Controls.Add(this.uC_SearchRef2);
            this.Controls.Add(this.uC_SearchReference);
            this.Controls.Add(this.uC_SearchSousFamille);
            this.Controls.Add(this.uC_SearchFamille);
            this.Controls.Add(this.checkBoxLots);
            this.Controls.Add(this.buttonCallageCheckBox);
            this.Controls.Add(this.buttonSpecial);
            this.Controls.Add(this.buttonMultiple);
            this.Controls.Add(this.checkBoxSum);
            this.Controls.Add(this.checkBoxAND);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.DGV1);
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "UC_Products";
            this.Size = new System.Drawing.Size(1670, 844);
            this.Load += new System.EventHandler(this.UserControl1_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UserControlProducts_KeyPress);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
