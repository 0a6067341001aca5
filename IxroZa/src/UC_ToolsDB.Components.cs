/*
 * Builds the layout of the database tools user control: one outer panel holds an import button
 * strip, a strip of delete buttons with an unlock button beside its heading, a row of small action
 * panels (backup, lots, places, checks, journal, multi-stock) and a find-and-replace group box.
 * Most buttons have their Click bound to a handler method of this class, and the control's Load
 * event goes to ToolsDBControl_Load. Hidden controls stay in place but are not shown until
 * something sets Visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TelneRo;

namespace IxroZa
{
    public partial class UC_ToolsDB : UC_Mother
    {
        #region Form
        /// <summary>
        /// Every control is constructed first, then layout is suspended on each container before
        /// any property is set, so sizes and positions do not trigger a relayout one at a time. The
        /// parents are resumed only at the end, and PerformLayout then runs on the containers that
        /// hold AutoSize labels. AutoScaleDimensions of 10 by 21 with font scaling means every
        /// Location and Size here rescales when the runtime font's metrics differ from those
        /// values.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.textBoxHelp = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panelTables = new System.Windows.Forms.Panel();
            this.panelActions = new System.Windows.Forms.Panel();
            this.panelBackup = new System.Windows.Forms.Panel();
            this.buttonExportServer = new System.Windows.Forms.Button();
            this.buttonBackUp = new System.Windows.Forms.Button();
            this.labelBackup = new System.Windows.Forms.Label();
            this.panelActStock = new System.Windows.Forms.Panel();
            this.labelSynchro = new System.Windows.Forms.Label();
            this.buttonSynchro = new System.Windows.Forms.Button();
            this.panelActLogbook = new System.Windows.Forms.Panel();
            this.labelJournal = new System.Windows.Forms.Label();
            this.buttonFilter = new System.Windows.Forms.Button();
            this.buttonCheckLogbook = new System.Windows.Forms.Button();
            this.panelActVerif = new System.Windows.Forms.Panel();
            this.buttonSousStocks = new System.Windows.Forms.Button();
            this.buttonLogs = new System.Windows.Forms.Button();
            this.labelCheks = new System.Windows.Forms.Label();
            this.buttonDoubles = new System.Windows.Forms.Button();
            this.panelActEmpl = new System.Windows.Forms.Panel();
            this.labelPlaces = new System.Windows.Forms.Label();
            this.buttonPlaces = new System.Windows.Forms.Button();
            this.buttonPlacesImport = new System.Windows.Forms.Button();
            this.panelActLots = new System.Windows.Forms.Panel();
            this.buttonSubLots = new System.Windows.Forms.Button();
            this.buttonLots = new System.Windows.Forms.Button();
            this.buttonDocuments = new System.Windows.Forms.Button();
            this.labelPropriete = new System.Windows.Forms.Label();
            this.panelDelete = new System.Windows.Forms.Panel();
            this.buttonPickings = new System.Windows.Forms.Button();
            this.buttonDeleteProducts = new System.Windows.Forms.Button();
            this.buttonQuantity = new System.Windows.Forms.Button();
            this.buttonDeleteLogs = new System.Windows.Forms.Button();
            this.buttonBatchs = new System.Windows.Forms.Button();
            this.buttonBatigest = new System.Windows.Forms.Button();
            this.buttonCreateDocuments = new System.Windows.Forms.Button();
            this.buttonClearContacts = new System.Windows.Forms.Button();
            this.buttonEmplacementSupp = new System.Windows.Forms.Button();
            this.buttonFifo = new System.Windows.Forms.Button();
            this.buttonMessages = new System.Windows.Forms.Button();
            this.buttonOperations = new System.Windows.Forms.Button();
            this.buttonRental = new System.Windows.Forms.Button();
            this.buttonPaniers = new System.Windows.Forms.Button();
            this.buttonCustomDelete = new System.Windows.Forms.Button();
            this.buttonAppros = new System.Windows.Forms.Button();
            this.buttonDeleteOrders = new System.Windows.Forms.Button();
            this.buttonColis = new System.Windows.Forms.Button();
            this.buttonLogFilter = new System.Windows.Forms.Button();
            this.buttonDeleteCompos = new System.Windows.Forms.Button();
            this.buttonDropBox = new System.Windows.Forms.Button();
            this.buttonJobLogbook = new System.Windows.Forms.Button();
            this.buttonLotSuppression = new System.Windows.Forms.Button();
            this.buttonSubLotsSuppression = new System.Windows.Forms.Button();
            this.labelDelete = new System.Windows.Forms.Label();
            this.panelImport = new System.Windows.Forms.Panel();
            this.buttonProducts = new System.Windows.Forms.Button();
            this.buttonProdSpecial = new System.Windows.Forms.Button();
            this.buttonImportFifo = new System.Windows.Forms.Button();
            this.buttonImportContacts = new System.Windows.Forms.Button();
            this.buttonSAGE_BELNOLIA = new System.Windows.Forms.Button();
            this.buttonCustomImport = new System.Windows.Forms.Button();
            this.buttonRemote = new System.Windows.Forms.Button();
            this.buttonPrices = new System.Windows.Forms.Button();
            this.buttonImportCompos = new System.Windows.Forms.Button();
            this.buttonImportLogBook = new System.Windows.Forms.Button();
            this.buttonImportExcel = new System.Windows.Forms.Button();
            this.buttonOrders = new System.Windows.Forms.Button();
            this.buttonSpecial = new System.Windows.Forms.Button();
            this.groupBoxReplace = new System.Windows.Forms.GroupBox();
            this.labelField = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelTitleReplace = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.comboBoxTable = new System.Windows.Forms.ComboBox();
            this.buttonReplace = new System.Windows.Forms.Button();
            this.labelValeur = new System.Windows.Forms.Label();
            this.comboBoxColonne = new System.Windows.Forms.ComboBox();
            this.textBoxMotReplace = new System.Windows.Forms.TextBox();
            this.labelCible = new System.Windows.Forms.Label();
            this.textBoxMotCible = new System.Windows.Forms.TextBox();
            this.labelImport = new System.Windows.Forms.Label();
            this.buttonUnlockDelete = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.panelTables.SuspendLayout();
            this.panelActions.SuspendLayout();
            this.panelBackup.SuspendLayout();
            this.panelActStock.SuspendLayout();
            this.panelActLogbook.SuspendLayout();
            this.panelActVerif.SuspendLayout();
            this.panelActEmpl.SuspendLayout();
            this.panelActLots.SuspendLayout();
            this.panelDelete.SuspendLayout();
            this.panelImport.SuspendLayout();
            this.groupBoxReplace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(376, 552);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 33);
            this.label1.TabIndex = 7;
            this.label1.Text = "Importer";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // panelTables
            // 
            this.panelTables.Controls.Add(this.buttonUnlockDelete);
            this.panelTables.Controls.Add(this.panelActions);
            this.panelTables.Controls.Add(this.panelDelete);
            this.panelTables.Controls.Add(this.labelDelete);
            this.panelTables.Controls.Add(this.panelImport);
            this.panelTables.Controls.Add(this.groupBoxReplace);
            this.panelTables.Controls.Add(this.labelImport);
            this.panelTables.Controls.Add(this.textBoxHelp);
            this.panelTables.Location = new System.Drawing.Point(5, 5);
            this.panelTables.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.panelTables.Name = "panelTables";
            this.panelTables.Size = new System.Drawing.Size(1323, 707);
            this.panelTables.TabIndex = 17;
            // 
            // panelActions
            // 
            this.panelActions.Controls.Add(this.panelBackup);
            this.panelActions.Controls.Add(this.panelActStock);
            this.panelActions.Controls.Add(this.panelActLogbook);
            this.panelActions.Controls.Add(this.panelActVerif);
            this.panelActions.Controls.Add(this.panelActEmpl);
            this.panelActions.Controls.Add(this.panelActLots);
            this.panelActions.Location = new System.Drawing.Point(26, 409);
            this.panelActions.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelActions.Name = "panelActions";
            this.panelActions.Size = new System.Drawing.Size(1255, 211);
            this.panelActions.TabIndex = 77;
            // 
            // panelBackup
            // 
            this.panelBackup.Controls.Add(this.buttonExportServer);
            this.panelBackup.Controls.Add(this.buttonBackUp);
            this.panelBackup.Controls.Add(this.labelBackup);
            this.panelBackup.Location = new System.Drawing.Point(2, 6);
            this.panelBackup.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelBackup.Name = "panelBackup";
            this.panelBackup.Size = new System.Drawing.Size(162, 152);
            this.panelBackup.TabIndex = 98;
            // 
            // buttonExportServer
            // 
            this.buttonExportServer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonExportServer.Location = new System.Drawing.Point(2, 89);
            this.buttonExportServer.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonExportServer.Name = "buttonExportServer";
            this.buttonExportServer.Size = new System.Drawing.Size(154, 48);
            this.buttonExportServer.TabIndex = 87;
            this.buttonExportServer.Text = "Export serveur";
            this.buttonExportServer.UseVisualStyleBackColor = true;
            this.buttonExportServer.Click += new System.EventHandler(this.buttonExportServer_Click);
            // 
            // buttonBackUp
            // 
            this.buttonBackUp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBackUp.Location = new System.Drawing.Point(2, 31);
            this.buttonBackUp.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonBackUp.Name = "buttonBackUp";
            this.buttonBackUp.Size = new System.Drawing.Size(154, 48);
            this.buttonBackUp.TabIndex = 85;
            this.buttonBackUp.Text = "Sauvegarde";
            this.buttonBackUp.UseVisualStyleBackColor = true;
            this.buttonBackUp.Click += new System.EventHandler(this.buttonBackup_Click);
            // 
            // labelBackup
            // 
            this.labelBackup.AutoSize = true;
            this.labelBackup.Font = new System.Drawing.Font("Century Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBackup.Location = new System.Drawing.Point(5, 4);
            this.labelBackup.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelBackup.Name = "labelBackup";
            this.labelBackup.Size = new System.Drawing.Size(72, 19);
            this.labelBackup.TabIndex = 86;
            this.labelBackup.Text = "Backup";
            // 
            // panelActStock
            // 
            this.panelActStock.Controls.Add(this.labelSynchro);
            this.panelActStock.Controls.Add(this.buttonSynchro);
            this.panelActStock.Location = new System.Drawing.Point(1070, 7);
            this.panelActStock.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelActStock.Name = "panelActStock";
            this.panelActStock.Size = new System.Drawing.Size(165, 90);
            this.panelActStock.TabIndex = 96;
            // 
            // labelSynchro
            // 
            this.labelSynchro.AutoSize = true;
            this.labelSynchro.Font = new System.Drawing.Font("Century Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSynchro.Location = new System.Drawing.Point(25, 4);
            this.labelSynchro.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelSynchro.Name = "labelSynchro";
            this.labelSynchro.Size = new System.Drawing.Size(99, 19);
            this.labelSynchro.TabIndex = 80;
            this.labelSynchro.Text = "MultiStocks";
            // 
            // buttonSynchro
            // 
            this.buttonSynchro.Location = new System.Drawing.Point(1, 30);
            this.buttonSynchro.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonSynchro.Name = "buttonSynchro";
            this.buttonSynchro.Size = new System.Drawing.Size(164, 48);
            this.buttonSynchro.TabIndex = 81;
            this.buttonSynchro.Text = "Synchro";
            this.buttonSynchro.UseVisualStyleBackColor = true;
            this.buttonSynchro.Click += new System.EventHandler(this.buttonSynchro_Click);
            // 
            // panelActLogbook
            // 
            this.panelActLogbook.BackColor = System.Drawing.SystemColors.Control;
            this.panelActLogbook.Controls.Add(this.labelJournal);
            this.panelActLogbook.Controls.Add(this.buttonFilter);
            this.panelActLogbook.Controls.Add(this.buttonCheckLogbook);
            this.panelActLogbook.Location = new System.Drawing.Point(888, 6);
            this.panelActLogbook.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelActLogbook.Name = "panelActLogbook";
            this.panelActLogbook.Size = new System.Drawing.Size(175, 153);
            this.panelActLogbook.TabIndex = 95;
            // 
            // labelJournal
            // 
            this.labelJournal.AutoSize = true;
            this.labelJournal.Font = new System.Drawing.Font("Century Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelJournal.Location = new System.Drawing.Point(40, 5);
            this.labelJournal.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelJournal.Name = "labelJournal";
            this.labelJournal.Size = new System.Drawing.Size(68, 19);
            this.labelJournal.TabIndex = 85;
            this.labelJournal.Text = "Journal";
            // 
            // buttonFilter
            // 
            this.buttonFilter.Location = new System.Drawing.Point(2, 90);
            this.buttonFilter.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonFilter.Name = "buttonFilter";
            this.buttonFilter.Size = new System.Drawing.Size(154, 48);
            this.buttonFilter.TabIndex = 84;
            this.buttonFilter.Text = "Filter";
            this.buttonFilter.UseVisualStyleBackColor = true;
            this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
            // 
            // buttonCheckLogbook
            // 
            this.buttonCheckLogbook.Location = new System.Drawing.Point(2, 30);
            this.buttonCheckLogbook.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonCheckLogbook.Name = "buttonCheckLogbook";
            this.buttonCheckLogbook.Size = new System.Drawing.Size(154, 48);
            this.buttonCheckLogbook.TabIndex = 83;
            this.buttonCheckLogbook.Text = "Verif Journal";
            this.buttonCheckLogbook.UseVisualStyleBackColor = true;
            this.buttonCheckLogbook.Click += new System.EventHandler(this.buttonCheckLogbook_Click_1);
            // 
            // panelActVerif
            // 
            this.panelActVerif.Controls.Add(this.buttonSousStocks);
            this.panelActVerif.Controls.Add(this.buttonLogs);
            this.panelActVerif.Controls.Add(this.labelCheks);
            this.panelActVerif.Controls.Add(this.buttonDoubles);
            this.panelActVerif.Location = new System.Drawing.Point(519, 6);
            this.panelActVerif.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelActVerif.Name = "panelActVerif";
            this.panelActVerif.Size = new System.Drawing.Size(316, 154);
            this.panelActVerif.TabIndex = 94;
            // 
            // buttonSousStocks
            // 
            this.buttonSousStocks.Location = new System.Drawing.Point(1, 93);
            this.buttonSousStocks.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonSousStocks.Name = "buttonSousStocks";
            this.buttonSousStocks.Size = new System.Drawing.Size(154, 48);
            this.buttonSousStocks.TabIndex = 84;
            this.buttonSousStocks.Text = "Sous Stocks";
            this.buttonSousStocks.UseVisualStyleBackColor = true;
            this.buttonSousStocks.Click += new System.EventHandler(this.buttonSousStocks_Click);
            // 
            // buttonLogs
            // 
            this.buttonLogs.Location = new System.Drawing.Point(161, 28);
            this.buttonLogs.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonLogs.Name = "buttonLogs";
            this.buttonLogs.Size = new System.Drawing.Size(154, 48);
            this.buttonLogs.TabIndex = 84;
            this.buttonLogs.Text = "Logs";
            this.buttonLogs.UseVisualStyleBackColor = true;
            this.buttonLogs.Click += new System.EventHandler(this.buttonLogs_Click);
            // 
            // labelCheks
            // 
            this.labelCheks.AutoSize = true;
            this.labelCheks.Font = new System.Drawing.Font("Century Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCheks.Location = new System.Drawing.Point(20, 2);
            this.labelCheks.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelCheks.Name = "labelCheks";
            this.labelCheks.Size = new System.Drawing.Size(109, 19);
            this.labelCheks.TabIndex = 82;
            this.labelCheks.Text = "Vérifications";
            // 
            // buttonDoubles
            // 
            this.buttonDoubles.Location = new System.Drawing.Point(1, 28);
            this.buttonDoubles.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonDoubles.Name = "buttonDoubles";
            this.buttonDoubles.Size = new System.Drawing.Size(154, 48);
            this.buttonDoubles.TabIndex = 83;
            this.buttonDoubles.Text = "Doublons";
            this.buttonDoubles.UseVisualStyleBackColor = true;
            this.buttonDoubles.Click += new System.EventHandler(this.buttonDoubles_Click);
            // 
            // panelActEmpl
            // 
            this.panelActEmpl.Controls.Add(this.labelPlaces);
            this.panelActEmpl.Controls.Add(this.buttonPlaces);
            this.panelActEmpl.Controls.Add(this.buttonPlacesImport);
            this.panelActEmpl.Location = new System.Drawing.Point(338, 5);
            this.panelActEmpl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelActEmpl.Name = "panelActEmpl";
            this.panelActEmpl.Size = new System.Drawing.Size(172, 154);
            this.panelActEmpl.TabIndex = 92;
            // 
            // labelPlaces
            // 
            this.labelPlaces.AutoSize = true;
            this.labelPlaces.Font = new System.Drawing.Font("Century Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlaces.Location = new System.Drawing.Point(1, 2);
            this.labelPlaces.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPlaces.Name = "labelPlaces";
            this.labelPlaces.Size = new System.Drawing.Size(131, 19);
            this.labelPlaces.TabIndex = 75;
            this.labelPlaces.Text = "Emplacements";
            // 
            // buttonPlaces
            // 
            this.buttonPlaces.Location = new System.Drawing.Point(0, 31);
            this.buttonPlaces.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonPlaces.Name = "buttonPlaces";
            this.buttonPlaces.Size = new System.Drawing.Size(154, 48);
            this.buttonPlaces.TabIndex = 76;
            this.buttonPlaces.Text = "Editer";
            this.buttonPlaces.UseVisualStyleBackColor = true;
            this.buttonPlaces.Click += new System.EventHandler(this.buttonPlaces_Click);
            // 
            // buttonPlacesImport
            // 
            this.buttonPlacesImport.Location = new System.Drawing.Point(0, 96);
            this.buttonPlacesImport.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonPlacesImport.Name = "buttonPlacesImport";
            this.buttonPlacesImport.Size = new System.Drawing.Size(154, 48);
            this.buttonPlacesImport.TabIndex = 77;
            this.buttonPlacesImport.Text = "Importer";
            this.buttonPlacesImport.UseVisualStyleBackColor = true;
            this.buttonPlacesImport.Click += new System.EventHandler(this.buttonPlacesImport_Click);
            // 
            // panelActLots
            // 
            this.panelActLots.Controls.Add(this.buttonSubLots);
            this.panelActLots.Controls.Add(this.buttonLots);
            this.panelActLots.Controls.Add(this.buttonDocuments);
            this.panelActLots.Controls.Add(this.labelPropriete);
            this.panelActLots.Location = new System.Drawing.Point(166, 6);
            this.panelActLots.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelActLots.Name = "panelActLots";
            this.panelActLots.Size = new System.Drawing.Size(164, 199);
            this.panelActLots.TabIndex = 91;
            // 
            // buttonSubLots
            // 
            this.buttonSubLots.Location = new System.Drawing.Point(5, 152);
            this.buttonSubLots.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonSubLots.Name = "buttonSubLots";
            this.buttonSubLots.Size = new System.Drawing.Size(154, 48);
            this.buttonSubLots.TabIndex = 99;
            this.buttonSubLots.Text = "SubLots";
            this.buttonSubLots.UseVisualStyleBackColor = true;
            this.buttonSubLots.Click += new System.EventHandler(this.buttonSubLots_Click);
            // 
            // buttonLots
            // 
            this.buttonLots.Location = new System.Drawing.Point(1, 31);
            this.buttonLots.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonLots.Name = "buttonLots";
            this.buttonLots.Size = new System.Drawing.Size(154, 48);
            this.buttonLots.TabIndex = 10;
            this.buttonLots.Text = "Editer";
            this.buttonLots.UseVisualStyleBackColor = true;
            this.buttonLots.Click += new System.EventHandler(this.buttonLots_Click);
            // 
            // buttonDocuments
            // 
            this.buttonDocuments.Location = new System.Drawing.Point(1, 94);
            this.buttonDocuments.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonDocuments.Name = "buttonDocuments";
            this.buttonDocuments.Size = new System.Drawing.Size(154, 48);
            this.buttonDocuments.TabIndex = 22;
            this.buttonDocuments.Text = "Documents";
            this.buttonDocuments.UseVisualStyleBackColor = true;
            this.buttonDocuments.Click += new System.EventHandler(this.buttonDocuments_Click);
            // 
            // labelPropriete
            // 
            this.labelPropriete.AutoSize = true;
            this.labelPropriete.Font = new System.Drawing.Font("Century Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPropriete.Location = new System.Drawing.Point(8, 2);
            this.labelPropriete.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelPropriete.Name = "labelPropriete";
            this.labelPropriete.Size = new System.Drawing.Size(39, 19);
            this.labelPropriete.TabIndex = 11;
            this.labelPropriete.Text = "Lots";
            // 
            // panelDelete
            // 
            this.panelDelete.Controls.Add(this.buttonPickings);
            this.panelDelete.Controls.Add(this.buttonDeleteProducts);
            this.panelDelete.Controls.Add(this.buttonQuantity);
            this.panelDelete.Controls.Add(this.buttonDeleteLogs);
            this.panelDelete.Controls.Add(this.buttonBatchs);
            this.panelDelete.Controls.Add(this.buttonBatigest);
            this.panelDelete.Controls.Add(this.buttonCreateDocuments);
            this.panelDelete.Controls.Add(this.buttonClearContacts);
            this.panelDelete.Controls.Add(this.buttonEmplacementSupp);
            this.panelDelete.Controls.Add(this.buttonFifo);
            this.panelDelete.Controls.Add(this.buttonMessages);
            this.panelDelete.Controls.Add(this.buttonOperations);
            this.panelDelete.Controls.Add(this.buttonRental);
            this.panelDelete.Controls.Add(this.buttonPaniers);
            this.panelDelete.Controls.Add(this.buttonCustomDelete);
            this.panelDelete.Controls.Add(this.buttonAppros);
            this.panelDelete.Controls.Add(this.buttonDeleteOrders);
            this.panelDelete.Controls.Add(this.buttonColis);
            this.panelDelete.Controls.Add(this.buttonLogFilter);
            this.panelDelete.Controls.Add(this.buttonDeleteCompos);
            this.panelDelete.Controls.Add(this.buttonDropBox);
            this.panelDelete.Controls.Add(this.buttonJobLogbook);
            this.panelDelete.Controls.Add(this.buttonLotSuppression);
            this.panelDelete.Controls.Add(this.buttonSubLotsSuppression);
            this.panelDelete.Location = new System.Drawing.Point(28, 221);
            this.panelDelete.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panelDelete.Name = "panelDelete";
            this.panelDelete.Size = new System.Drawing.Size(1281, 167);
            this.panelDelete.TabIndex = 75;
            // 
            // buttonPickings
            // 
            this.buttonPickings.Location = new System.Drawing.Point(961, 109);
            this.buttonPickings.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonPickings.Name = "buttonPickings";
            this.buttonPickings.Size = new System.Drawing.Size(150, 44);
            this.buttonPickings.TabIndex = 102;
            this.buttonPickings.Text = "Pickings";
            this.buttonPickings.UseVisualStyleBackColor = true;
            this.buttonPickings.Click += new System.EventHandler(this.buttonDeletePickings_Click);
            // 
            // buttonDeleteProducts
            // 
            this.buttonDeleteProducts.Location = new System.Drawing.Point(10, 11);
            this.buttonDeleteProducts.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonDeleteProducts.Name = "buttonDeleteProducts";
            this.buttonDeleteProducts.Size = new System.Drawing.Size(150, 44);
            this.buttonDeleteProducts.TabIndex = 2;
            this.buttonDeleteProducts.Text = "Produits";
            this.buttonDeleteProducts.UseVisualStyleBackColor = true;
            this.buttonDeleteProducts.Click += new System.EventHandler(this.buttonDeleteProducts_Click);
            // 
            // buttonQuantity
            // 
            this.buttonQuantity.Location = new System.Drawing.Point(10, 56);
            this.buttonQuantity.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonQuantity.Name = "buttonQuantity";
            this.buttonQuantity.Size = new System.Drawing.Size(150, 44);
            this.buttonQuantity.TabIndex = 21;
            this.buttonQuantity.Text = "Quantités";
            this.buttonQuantity.UseVisualStyleBackColor = true;
            this.buttonQuantity.Click += new System.EventHandler(this.buttonQuantity_Click);
            // 
            // buttonDeleteLogs
            // 
            this.buttonDeleteLogs.Location = new System.Drawing.Point(168, 5);
            this.buttonDeleteLogs.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonDeleteLogs.Name = "buttonDeleteLogs";
            this.buttonDeleteLogs.Size = new System.Drawing.Size(150, 44);
            this.buttonDeleteLogs.TabIndex = 9;
            this.buttonDeleteLogs.Text = "Journal";
            this.buttonDeleteLogs.UseVisualStyleBackColor = true;
            this.buttonDeleteLogs.Click += new System.EventHandler(this.buttonDeleteLogs_Click);
            // 
            // buttonBatchs
            // 
            this.buttonBatchs.Location = new System.Drawing.Point(486, 56);
            this.buttonBatchs.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonBatchs.Name = "buttonBatchs";
            this.buttonBatchs.Size = new System.Drawing.Size(150, 44);
            this.buttonBatchs.TabIndex = 47;
            this.buttonBatchs.Text = "Batchs";
            this.buttonBatchs.UseVisualStyleBackColor = true;
            this.buttonBatchs.Click += new System.EventHandler(this.buttonBatchs_Click);
            // 
            // buttonBatigest
            // 
            this.buttonBatigest.Location = new System.Drawing.Point(489, 110);
            this.buttonBatigest.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonBatigest.Name = "buttonBatigest";
            this.buttonBatigest.Size = new System.Drawing.Size(150, 44);
            this.buttonBatigest.TabIndex = 72;
            this.buttonBatigest.Text = "Batigest";
            this.buttonBatigest.UseVisualStyleBackColor = true;
            this.buttonBatigest.Click += new System.EventHandler(this.buttonBatigest_Click);
            // 
            // buttonCreateDocuments
            // 
            this.buttonCreateDocuments.Location = new System.Drawing.Point(960, 58);
            this.buttonCreateDocuments.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonCreateDocuments.Name = "buttonCreateDocuments";
            this.buttonCreateDocuments.Size = new System.Drawing.Size(150, 44);
            this.buttonCreateDocuments.TabIndex = 71;
            this.buttonCreateDocuments.Text = "Documents";
            this.buttonCreateDocuments.UseVisualStyleBackColor = true;
            this.buttonCreateDocuments.Click += new System.EventHandler(this.buttonCreateDocuments_Click);
            // 
            // buttonClearContacts
            // 
            this.buttonClearContacts.Location = new System.Drawing.Point(329, 5);
            this.buttonClearContacts.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonClearContacts.Name = "buttonClearContacts";
            this.buttonClearContacts.Size = new System.Drawing.Size(150, 44);
            this.buttonClearContacts.TabIndex = 70;
            this.buttonClearContacts.Text = "Contacts";
            this.buttonClearContacts.UseVisualStyleBackColor = true;
            this.buttonClearContacts.Click += new System.EventHandler(this.buttonClearContacts_Click);
            // 
            // buttonEmplacementSupp
            // 
            this.buttonEmplacementSupp.Location = new System.Drawing.Point(646, 112);
            this.buttonEmplacementSupp.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonEmplacementSupp.Name = "buttonEmplacementSupp";
            this.buttonEmplacementSupp.Size = new System.Drawing.Size(150, 44);
            this.buttonEmplacementSupp.TabIndex = 100;
            this.buttonEmplacementSupp.Text = "Emplacements";
            this.buttonEmplacementSupp.UseVisualStyleBackColor = true;
            this.buttonEmplacementSupp.Click += new System.EventHandler(this.buttonEmplacementSupp_Click);
            // 
            // buttonFifo
            // 
            this.buttonFifo.Location = new System.Drawing.Point(329, 111);
            this.buttonFifo.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonFifo.Name = "buttonFifo";
            this.buttonFifo.Size = new System.Drawing.Size(150, 44);
            this.buttonFifo.TabIndex = 69;
            this.buttonFifo.Text = "Fifo";
            this.buttonFifo.UseVisualStyleBackColor = true;
            this.buttonFifo.Click += new System.EventHandler(this.buttonFifo_Click_1);
            // 
            // buttonMessages
            // 
            this.buttonMessages.Location = new System.Drawing.Point(17, 109);
            this.buttonMessages.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonMessages.Name = "buttonMessages";
            this.buttonMessages.Size = new System.Drawing.Size(150, 44);
            this.buttonMessages.TabIndex = 68;
            this.buttonMessages.Text = "Messages";
            this.buttonMessages.UseVisualStyleBackColor = true;
            this.buttonMessages.Click += new System.EventHandler(this.buttonMesages_Click);
            // 
            // buttonOperations
            // 
            this.buttonOperations.Location = new System.Drawing.Point(168, 56);
            this.buttonOperations.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonOperations.Name = "buttonOperations";
            this.buttonOperations.Size = new System.Drawing.Size(150, 44);
            this.buttonOperations.TabIndex = 18;
            this.buttonOperations.Text = "Opérations";
            this.buttonOperations.UseVisualStyleBackColor = true;
            this.buttonOperations.Click += new System.EventHandler(this.buttonOperations_Click);
            // 
            // buttonRental
            // 
            this.buttonRental.Location = new System.Drawing.Point(329, 56);
            this.buttonRental.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonRental.Name = "buttonRental";
            this.buttonRental.Size = new System.Drawing.Size(150, 44);
            this.buttonRental.TabIndex = 43;
            this.buttonRental.Text = "Locations";
            this.buttonRental.UseVisualStyleBackColor = true;
            this.buttonRental.Click += new System.EventHandler(this.buttonRental_Click);
            // 
            // buttonPaniers
            // 
            this.buttonPaniers.Location = new System.Drawing.Point(166, 109);
            this.buttonPaniers.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonPaniers.Name = "buttonPaniers";
            this.buttonPaniers.Size = new System.Drawing.Size(150, 44);
            this.buttonPaniers.TabIndex = 24;
            this.buttonPaniers.Text = "Paniers";
            this.buttonPaniers.UseVisualStyleBackColor = true;
            this.buttonPaniers.Click += new System.EventHandler(this.buttonPaniers_Click);
            // 
            // buttonCustomDelete
            // 
            this.buttonCustomDelete.Location = new System.Drawing.Point(489, 5);
            this.buttonCustomDelete.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonCustomDelete.Name = "buttonCustomDelete";
            this.buttonCustomDelete.Size = new System.Drawing.Size(150, 44);
            this.buttonCustomDelete.TabIndex = 46;
            this.buttonCustomDelete.Text = "Custom";
            this.buttonCustomDelete.UseVisualStyleBackColor = true;
            this.buttonCustomDelete.Click += new System.EventHandler(this.buttonCustomDelete_Click);
            // 
            // buttonAppros
            // 
            this.buttonAppros.Location = new System.Drawing.Point(959, 9);
            this.buttonAppros.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonAppros.Name = "buttonAppros";
            this.buttonAppros.Size = new System.Drawing.Size(150, 44);
            this.buttonAppros.TabIndex = 52;
            this.buttonAppros.Text = "Appros";
            this.buttonAppros.UseVisualStyleBackColor = true;
            this.buttonAppros.Visible = false;
            this.buttonAppros.Click += new System.EventHandler(this.buttonAppros_Click);
            // 
            // buttonDeleteOrders
            // 
            this.buttonDeleteOrders.Location = new System.Drawing.Point(645, 7);
            this.buttonDeleteOrders.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonDeleteOrders.Name = "buttonDeleteOrders";
            this.buttonDeleteOrders.Size = new System.Drawing.Size(150, 44);
            this.buttonDeleteOrders.TabIndex = 32;
            this.buttonDeleteOrders.Text = "Commandes";
            this.buttonDeleteOrders.UseVisualStyleBackColor = true;
            this.buttonDeleteOrders.Click += new System.EventHandler(this.buttonDeleteOrders_Click);
            // 
            // buttonColis
            // 
            this.buttonColis.Location = new System.Drawing.Point(645, 58);
            this.buttonColis.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonColis.Name = "buttonColis";
            this.buttonColis.Size = new System.Drawing.Size(150, 44);
            this.buttonColis.TabIndex = 34;
            this.buttonColis.Text = "Colis";
            this.buttonColis.UseVisualStyleBackColor = true;
            this.buttonColis.Click += new System.EventHandler(this.buttonColis_Click);
            // 
            // buttonLogFilter
            // 
            this.buttonLogFilter.Location = new System.Drawing.Point(805, 7);
            this.buttonLogFilter.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonLogFilter.Name = "buttonLogFilter";
            this.buttonLogFilter.Size = new System.Drawing.Size(150, 44);
            this.buttonLogFilter.TabIndex = 19;
            this.buttonLogFilter.Text = "Filtrer le journal";
            this.buttonLogFilter.UseVisualStyleBackColor = true;
            // 
            // buttonDeleteCompos
            // 
            this.buttonDeleteCompos.Location = new System.Drawing.Point(806, 58);
            this.buttonDeleteCompos.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonDeleteCompos.Name = "buttonDeleteCompos";
            this.buttonDeleteCompos.Size = new System.Drawing.Size(150, 44);
            this.buttonDeleteCompos.TabIndex = 28;
            this.buttonDeleteCompos.Text = "Compositions";
            this.buttonDeleteCompos.UseVisualStyleBackColor = true;
            this.buttonDeleteCompos.Click += new System.EventHandler(this.buttonDeleteCompos_Click);
            // 
            // buttonDropBox
            // 
            this.buttonDropBox.Location = new System.Drawing.Point(1114, 11);
            this.buttonDropBox.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonDropBox.Name = "buttonDropBox";
            this.buttonDropBox.Size = new System.Drawing.Size(150, 44);
            this.buttonDropBox.TabIndex = 98;
            this.buttonDropBox.Text = "DropBox";
            this.buttonDropBox.UseVisualStyleBackColor = true;
            this.buttonDropBox.Click += new System.EventHandler(this.buttonDropBox_Click);
            // 
            // buttonJobLogbook
            // 
            this.buttonJobLogbook.Location = new System.Drawing.Point(808, 111);
            this.buttonJobLogbook.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonJobLogbook.Name = "buttonJobLogbook";
            this.buttonJobLogbook.Size = new System.Drawing.Size(150, 44);
            this.buttonJobLogbook.TabIndex = 101;
            this.buttonJobLogbook.Text = "Journal Jobs";
            this.buttonJobLogbook.UseVisualStyleBackColor = true;
            this.buttonJobLogbook.Click += new System.EventHandler(this.buttonJobLogbook_Click);
            // 
            // buttonLotSuppression
            // 
            this.buttonLotSuppression.Location = new System.Drawing.Point(1116, 58);
            this.buttonLotSuppression.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonLotSuppression.Name = "buttonLotSuppression";
            this.buttonLotSuppression.Size = new System.Drawing.Size(150, 44);
            this.buttonLotSuppression.TabIndex = 99;
            this.buttonLotSuppression.Text = "Lots";
            this.buttonLotSuppression.UseVisualStyleBackColor = true;
            this.buttonLotSuppression.Click += new System.EventHandler(this.buttonLotSuppression_Click);
            // 
            // buttonSubLotsSuppression
            // 
            this.buttonSubLotsSuppression.Location = new System.Drawing.Point(1119, 110);
            this.buttonSubLotsSuppression.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonSubLotsSuppression.Name = "buttonSubLotsSuppression";
            this.buttonSubLotsSuppression.Size = new System.Drawing.Size(150, 44);
            this.buttonSubLotsSuppression.TabIndex = 103;
            this.buttonSubLotsSuppression.Text = "Sous Lots";
            this.buttonSubLotsSuppression.UseVisualStyleBackColor = true;
            this.buttonSubLotsSuppression.Click += new System.EventHandler(this.buttonSubLotsSuppression_Click);
            // 
            // labelDelete
            // 
            this.labelDelete.AutoSize = true;
            this.labelDelete.Font = new System.Drawing.Font("Century Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDelete.Location = new System.Drawing.Point(29, 191);
            this.labelDelete.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(91, 19);
            this.labelDelete.TabIndex = 74;
            this.labelDelete.Text = "Supprimer";
            // 
            // panelImport
            // 
            this.panelImport.Controls.Add(this.buttonProducts);
            this.panelImport.Controls.Add(this.buttonProdSpecial);
            this.panelImport.Controls.Add(this.buttonImportFifo);
            this.panelImport.Controls.Add(this.buttonImportContacts);
            this.panelImport.Controls.Add(this.buttonSAGE_BELNOLIA);
            this.panelImport.Controls.Add(this.buttonCustomImport);
            this.panelImport.Controls.Add(this.buttonRemote);
            this.panelImport.Controls.Add(this.buttonPrices);
            this.panelImport.Controls.Add(this.buttonImportCompos);
            this.panelImport.Controls.Add(this.buttonImportLogBook);
            this.panelImport.Controls.Add(this.buttonImportExcel);
            this.panelImport.Controls.Add(this.buttonOrders);
            this.panelImport.Controls.Add(this.buttonSpecial);
            this.panelImport.Location = new System.Drawing.Point(26, 31);
            this.panelImport.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panelImport.Name = "panelImport";
            this.panelImport.Size = new System.Drawing.Size(1177, 143);
            this.panelImport.TabIndex = 72;
            // 
            // buttonProducts
            // 
            this.buttonProducts.Location = new System.Drawing.Point(11, 5);
            this.buttonProducts.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonProducts.Name = "buttonProducts";
            this.buttonProducts.Size = new System.Drawing.Size(150, 62);
            this.buttonProducts.TabIndex = 6;
            this.buttonProducts.Text = "Produits GSM";
            this.buttonProducts.UseVisualStyleBackColor = true;
            this.buttonProducts.Click += new System.EventHandler(this.buttonProducts_Click);
            // 
            // buttonProdSpecial
            // 
            this.buttonProdSpecial.Location = new System.Drawing.Point(171, 5);
            this.buttonProdSpecial.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonProdSpecial.Name = "buttonProdSpecial";
            this.buttonProdSpecial.Size = new System.Drawing.Size(150, 62);
            this.buttonProdSpecial.TabIndex = 41;
            this.buttonProdSpecial.Text = "Produits Spécifiques";
            this.buttonProdSpecial.UseVisualStyleBackColor = true;
            this.buttonProdSpecial.Click += new System.EventHandler(this.buttonProdSpecial_Click);
            // 
            // buttonImportFifo
            // 
            this.buttonImportFifo.Location = new System.Drawing.Point(978, 5);
            this.buttonImportFifo.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonImportFifo.Name = "buttonImportFifo";
            this.buttonImportFifo.Size = new System.Drawing.Size(150, 62);
            this.buttonImportFifo.TabIndex = 70;
            this.buttonImportFifo.Text = "Fifo";
            this.buttonImportFifo.UseVisualStyleBackColor = true;
            this.buttonImportFifo.Click += new System.EventHandler(this.buttonImportFifo_Click);
            // 
            // buttonImportContacts
            // 
            this.buttonImportContacts.Location = new System.Drawing.Point(336, 5);
            this.buttonImportContacts.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonImportContacts.Name = "buttonImportContacts";
            this.buttonImportContacts.Size = new System.Drawing.Size(150, 62);
            this.buttonImportContacts.TabIndex = 56;
            this.buttonImportContacts.Text = "Contacts";
            this.buttonImportContacts.UseVisualStyleBackColor = true;
            this.buttonImportContacts.Click += new System.EventHandler(this.buttonImportContacts_Click);
            // 
            // buttonSAGE_BELNOLIA
            // 
            this.buttonSAGE_BELNOLIA.Location = new System.Drawing.Point(818, 5);
            this.buttonSAGE_BELNOLIA.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonSAGE_BELNOLIA.Name = "buttonSAGE_BELNOLIA";
            this.buttonSAGE_BELNOLIA.Size = new System.Drawing.Size(150, 62);
            this.buttonSAGE_BELNOLIA.TabIndex = 55;
            this.buttonSAGE_BELNOLIA.Text = "SAGE";
            this.buttonSAGE_BELNOLIA.UseVisualStyleBackColor = true;
            this.buttonSAGE_BELNOLIA.Click += new System.EventHandler(this.ButtonSpecial_Click);
            // 
            // buttonCustomImport
            // 
            this.buttonCustomImport.Location = new System.Drawing.Point(658, 5);
            this.buttonCustomImport.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonCustomImport.Name = "buttonCustomImport";
            this.buttonCustomImport.Size = new System.Drawing.Size(150, 62);
            this.buttonCustomImport.TabIndex = 54;
            this.buttonCustomImport.Text = "CustomImport";
            this.buttonCustomImport.UseVisualStyleBackColor = true;
            this.buttonCustomImport.Click += new System.EventHandler(this.buttonCustomImport_Click);
            // 
            // buttonRemote
            // 
            this.buttonRemote.Location = new System.Drawing.Point(818, 72);
            this.buttonRemote.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.buttonRemote.Name = "buttonRemote";
            this.buttonRemote.Size = new System.Drawing.Size(150, 62);
            this.buttonRemote.TabIndex = 53;
            this.buttonRemote.Text = "Paramètres sur serveur";
            this.buttonRemote.Click += new System.EventHandler(this.buttonServer_Click_1);
            // 
            // buttonPrices
            // 
            this.buttonPrices.Location = new System.Drawing.Point(658, 72);
            this.buttonPrices.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonPrices.Name = "buttonPrices";
            this.buttonPrices.Size = new System.Drawing.Size(150, 62);
            this.buttonPrices.TabIndex = 40;
            this.buttonPrices.Text = "Prix";
            this.buttonPrices.UseVisualStyleBackColor = true;
            this.buttonPrices.Click += new System.EventHandler(this.buttonPrices_Click);
            // 
            // buttonImportCompos
            // 
            this.buttonImportCompos.Location = new System.Drawing.Point(171, 72);
            this.buttonImportCompos.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonImportCompos.Name = "buttonImportCompos";
            this.buttonImportCompos.Size = new System.Drawing.Size(150, 62);
            this.buttonImportCompos.TabIndex = 48;
            this.buttonImportCompos.Text = "Compositions";
            this.buttonImportCompos.UseVisualStyleBackColor = true;
            this.buttonImportCompos.Click += new System.EventHandler(this.buttonImportCompos_Click);
            // 
            // buttonImportLogBook
            // 
            this.buttonImportLogBook.Location = new System.Drawing.Point(496, 5);
            this.buttonImportLogBook.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonImportLogBook.Name = "buttonImportLogBook";
            this.buttonImportLogBook.Size = new System.Drawing.Size(150, 62);
            this.buttonImportLogBook.TabIndex = 45;
            this.buttonImportLogBook.Text = "Journal";
            this.buttonImportLogBook.UseVisualStyleBackColor = true;
            this.buttonImportLogBook.Click += new System.EventHandler(this.buttonImportLogBook_Click);
            // 
            // buttonImportExcel
            // 
            this.buttonImportExcel.Location = new System.Drawing.Point(11, 72);
            this.buttonImportExcel.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonImportExcel.Name = "buttonImportExcel";
            this.buttonImportExcel.Size = new System.Drawing.Size(150, 62);
            this.buttonImportExcel.TabIndex = 44;
            this.buttonImportExcel.Text = "Format Excel";
            this.buttonImportExcel.UseVisualStyleBackColor = true;
            this.buttonImportExcel.Visible = false;
            this.buttonImportExcel.Click += new System.EventHandler(this.buttonImportExcel_Click);
            // 
            // buttonOrders
            // 
            this.buttonOrders.Location = new System.Drawing.Point(336, 72);
            this.buttonOrders.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonOrders.Name = "buttonOrders";
            this.buttonOrders.Size = new System.Drawing.Size(150, 62);
            this.buttonOrders.TabIndex = 33;
            this.buttonOrders.Text = "Commandes";
            this.buttonOrders.UseVisualStyleBackColor = true;
            this.buttonOrders.Click += new System.EventHandler(this.buttonOrders_Click);
            // 
            // buttonSpecial
            // 
            this.buttonSpecial.Location = new System.Drawing.Point(496, 72);
            this.buttonSpecial.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonSpecial.Name = "buttonSpecial";
            this.buttonSpecial.Size = new System.Drawing.Size(150, 62);
            this.buttonSpecial.TabIndex = 17;
            this.buttonSpecial.Text = "Spécial";
            this.buttonSpecial.UseVisualStyleBackColor = true;
            this.buttonSpecial.Click += new System.EventHandler(this.buttonSpecial_Click);
            // 
            // groupBoxReplace
            // 
            this.groupBoxReplace.Controls.Add(this.labelField);
            this.groupBoxReplace.Controls.Add(this.label6);
            this.groupBoxReplace.Controls.Add(this.labelTitleReplace);
            this.groupBoxReplace.Controls.Add(this.dataGridView1);
            this.groupBoxReplace.Controls.Add(this.comboBoxTable);
            this.groupBoxReplace.Controls.Add(this.buttonReplace);
            this.groupBoxReplace.Controls.Add(this.labelValeur);
            this.groupBoxReplace.Controls.Add(this.comboBoxColonne);
            this.groupBoxReplace.Controls.Add(this.textBoxMotReplace);
            this.groupBoxReplace.Controls.Add(this.labelCible);
            this.groupBoxReplace.Controls.Add(this.textBoxMotCible);
            this.groupBoxReplace.Location = new System.Drawing.Point(21, 623);
            this.groupBoxReplace.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxReplace.Name = "groupBoxReplace";
            this.groupBoxReplace.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBoxReplace.Size = new System.Drawing.Size(1240, 79);
            this.groupBoxReplace.TabIndex = 66;
            this.groupBoxReplace.TabStop = false;
            // 
            // labelField
            // 
            this.labelField.AutoSize = true;
            this.labelField.Location = new System.Drawing.Point(412, 17);
            this.labelField.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelField.Name = "labelField";
            this.labelField.Size = new System.Drawing.Size(73, 21);
            this.labelField.TabIndex = 68;
            this.labelField.Text = "Champ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(211, 17);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 21);
            this.label6.TabIndex = 67;
            this.label6.Text = "Table";
            // 
            // labelTitleReplace
            // 
            this.labelTitleReplace.AutoSize = true;
            this.labelTitleReplace.Font = new System.Drawing.Font("Century Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitleReplace.Location = new System.Drawing.Point(11, 23);
            this.labelTitleReplace.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelTitleReplace.Name = "labelTitleReplace";
            this.labelTitleReplace.Size = new System.Drawing.Size(99, 19);
            this.labelTitleReplace.TabIndex = 57;
            this.labelTitleReplace.Text = "Remplacer";
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(945, 36);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 62;
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.Size = new System.Drawing.Size(54, 32);
            this.dataGridView1.TabIndex = 65;
            this.dataGridView1.Visible = false;
            // 
            // comboBoxTable
            // 
            this.comboBoxTable.FormattingEnabled = true;
            this.comboBoxTable.Items.AddRange(new object[] {
            "t_affaires",
            "t_batchs",
            "t_clients",
            "t_commandes",
            "t_encours",
            "t_fournisseurs",
            "t_inventaire",
            "t_journal",
            "t_locations",
            "t_places",
            "t_produits"});
            this.comboBoxTable.Location = new System.Drawing.Point(170, 40);
            this.comboBoxTable.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxTable.Name = "comboBoxTable";
            this.comboBoxTable.Size = new System.Drawing.Size(178, 29);
            this.comboBoxTable.TabIndex = 58;
            this.comboBoxTable.SelectedIndexChanged += new System.EventHandler(this.comboBoxTable_SelectedIndexChanged);
            // 
            // buttonReplace
            // 
            this.buttonReplace.Location = new System.Drawing.Point(1032, 6);
            this.buttonReplace.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.Size = new System.Drawing.Size(150, 62);
            this.buttonReplace.TabIndex = 62;
            this.buttonReplace.Text = "Remplacer";
            this.buttonReplace.UseVisualStyleBackColor = true;
            this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
            // 
            // labelValeur
            // 
            this.labelValeur.AutoSize = true;
            this.labelValeur.Location = new System.Drawing.Point(779, 12);
            this.labelValeur.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelValeur.Name = "labelValeur";
            this.labelValeur.Size = new System.Drawing.Size(64, 21);
            this.labelValeur.TabIndex = 64;
            this.labelValeur.Text = "Valeur";
            // 
            // comboBoxColonne
            // 
            this.comboBoxColonne.FormattingEnabled = true;
            this.comboBoxColonne.Location = new System.Drawing.Point(364, 40);
            this.comboBoxColonne.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxColonne.Name = "comboBoxColonne";
            this.comboBoxColonne.Size = new System.Drawing.Size(178, 29);
            this.comboBoxColonne.TabIndex = 59;
            // 
            // textBoxMotReplace
            // 
            this.textBoxMotReplace.Location = new System.Drawing.Point(742, 40);
            this.textBoxMotReplace.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxMotReplace.Name = "textBoxMotReplace";
            this.textBoxMotReplace.Size = new System.Drawing.Size(163, 27);
            this.textBoxMotReplace.TabIndex = 61;
            // 
            // labelCible
            // 
            this.labelCible.AutoSize = true;
            this.labelCible.Location = new System.Drawing.Point(591, 12);
            this.labelCible.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.labelCible.Name = "labelCible";
            this.labelCible.Size = new System.Drawing.Size(53, 21);
            this.labelCible.TabIndex = 63;
            this.labelCible.Text = "Cible";
            // 
            // textBoxMotCible
            // 
            this.textBoxMotCible.Location = new System.Drawing.Point(560, 40);
            this.textBoxMotCible.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxMotCible.Name = "textBoxMotCible";
            this.textBoxMotCible.Size = new System.Drawing.Size(163, 27);
            this.textBoxMotCible.TabIndex = 60;
            // 
            // labelImport
            // 
            this.labelImport.Font = new System.Drawing.Font("Century Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelImport.Location = new System.Drawing.Point(29, 7);
            this.labelImport.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelImport.Name = "labelImport";
            this.labelImport.Size = new System.Drawing.Size(111, 23);
            this.labelImport.TabIndex = 54;
            this.labelImport.Text = "Importer";
            // 
            // textBoxHelp
            // 
            this.textBoxHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxHelp.Location = new System.Drawing.Point(-70, -105);
            this.textBoxHelp.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.textBoxHelp.Multiline = true;
            this.textBoxHelp.Name = "textBoxHelp";
            this.textBoxHelp.ReadOnly = true;
            this.textBoxHelp.Size = new System.Drawing.Size(1111, 103);
            this.textBoxHelp.TabIndex = 12;
            this.textBoxHelp.Visible = false;
            // 
            // buttonUnlockDelete
            // 
            this.buttonUnlockDelete.Location = new System.Drawing.Point(159, 187);
            this.buttonUnlockDelete.Name = "buttonUnlockDelete";
            this.buttonUnlockDelete.Size = new System.Drawing.Size(129, 27);
            this.buttonUnlockDelete.TabIndex = 78;
            this.buttonUnlockDelete.Text = "Déverrouiller";
            this.buttonUnlockDelete.UseVisualStyleBackColor = true;
            this.buttonUnlockDelete.Click += new System.EventHandler(this.buttonUnlockDelete_Click);
            // 
            // UC_ToolsDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelTables);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "UC_ToolsDB";
            this.Size = new System.Drawing.Size(1372, 776);
            this.Load += new System.EventHandler(this.ToolsDBControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.panelTables.ResumeLayout(false);
            this.panelTables.PerformLayout();
            this.panelActions.ResumeLayout(false);
            this.panelBackup.ResumeLayout(false);
            this.panelBackup.PerformLayout();
            this.panelActStock.ResumeLayout(false);
            this.panelActStock.PerformLayout();
            this.panelActLogbook.ResumeLayout(false);
            this.panelActLogbook.PerformLayout();
            this.panelActVerif.ResumeLayout(false);
            this.panelActVerif.PerformLayout();
            this.panelActEmpl.ResumeLayout(false);
            this.panelActEmpl.PerformLayout();
            this.panelActLots.ResumeLayout(false);
            this.panelActLots.PerformLayout();
            this.panelDelete.ResumeLayout(false);
            this.panelImport.ResumeLayout(false);
            this.groupBoxReplace.ResumeLayout(false);
            this.groupBoxReplace.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
        
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Owned by the components container, which disposes it along with the other components
        /// that are registered there.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Panel panelTables;
        private System.Windows.Forms.Panel panelActions;
        private System.Windows.Forms.Panel panelBackup;
        private System.Windows.Forms.Button buttonExportServer;
        private System.Windows.Forms.Button buttonBackUp;
        private System.Windows.Forms.Label labelBackup;
        private System.Windows.Forms.Panel panelActStock;
        private System.Windows.Forms.Label labelSynchro;
        private System.Windows.Forms.Button buttonSynchro;
        private System.Windows.Forms.Panel panelActLogbook;
        private System.Windows.Forms.Label labelJournal;
        private System.Windows.Forms.Button buttonFilter;
        private System.Windows.Forms.Button buttonCheckLogbook;
        private System.Windows.Forms.Panel panelActVerif;
        private System.Windows.Forms.Button buttonSousStocks;
        private System.Windows.Forms.Button buttonLogs;
        private System.Windows.Forms.Label labelCheks;
        private System.Windows.Forms.Button buttonDoubles;
        private System.Windows.Forms.Panel panelActEmpl;
        private System.Windows.Forms.Label labelPlaces;
        private System.Windows.Forms.Button buttonPlaces;
        private System.Windows.Forms.Button buttonPlacesImport;
        private System.Windows.Forms.Panel panelActLots;
        private System.Windows.Forms.Button buttonLots;
        private System.Windows.Forms.Button buttonDocuments;
        private System.Windows.Forms.Label labelPropriete;
        private System.Windows.Forms.Panel panelDelete;
        private System.Windows.Forms.Button buttonDeleteProducts;
        private System.Windows.Forms.Button buttonQuantity;
        private System.Windows.Forms.Button buttonDeleteLogs;
        private System.Windows.Forms.Button buttonBatchs;
        private System.Windows.Forms.Button buttonBatigest;
        private System.Windows.Forms.Button buttonCreateDocuments;
        private System.Windows.Forms.Button buttonClearContacts;
        private System.Windows.Forms.Button buttonEmplacementSupp;
        private System.Windows.Forms.Button buttonFifo;
        private System.Windows.Forms.Button buttonMessages;
        private System.Windows.Forms.Button buttonOperations;
        private System.Windows.Forms.Button buttonRental;
        private System.Windows.Forms.Button buttonPaniers;
        private System.Windows.Forms.Button buttonCustomDelete;
        private System.Windows.Forms.Button buttonAppros;
        private System.Windows.Forms.Button buttonDeleteOrders;
        private System.Windows.Forms.Button buttonColis;
        private System.Windows.Forms.Button buttonLogFilter;
        private System.Windows.Forms.Button buttonDeleteCompos;
        private System.Windows.Forms.Button buttonDropBox;
        private System.Windows.Forms.Button buttonJobLogbook;
        private System.Windows.Forms.Button buttonLotSuppression;
        private System.Windows.Forms.Button buttonSubLots;
        private System.Windows.Forms.Button buttonSubLotsSuppression;
        private System.Windows.Forms.Label labelDelete;
        private System.Windows.Forms.Panel panelImport;
        private System.Windows.Forms.Button buttonProducts;
        private System.Windows.Forms.Button buttonProdSpecial;
        private System.Windows.Forms.Button buttonImportFifo;
        private System.Windows.Forms.Button buttonImportContacts;
        /// <summary>
        /// Its Click goes to ButtonSpecial_Click, whereas buttonSpecial uses buttonSpecial_Click.
        /// C# is case-sensitive, so these are two separate handlers.
        /// </summary>
        private System.Windows.Forms.Button buttonSAGE_BELNOLIA;
        private System.Windows.Forms.Button buttonCustomImport;
        private System.Windows.Forms.Button buttonRemote;
        private System.Windows.Forms.Button buttonPrices;
        private System.Windows.Forms.Button buttonImportCompos;
        private System.Windows.Forms.Button buttonImportLogBook;
        private System.Windows.Forms.Button buttonImportExcel;
        private System.Windows.Forms.Button buttonOrders;
        private System.Windows.Forms.Button buttonSpecial;
        private System.Windows.Forms.GroupBox groupBoxReplace;
        private System.Windows.Forms.Label labelField;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelTitleReplace;
        /// <summary>
        /// Created at 54 by 32 pixels with Visible set to false, so it never shows on screen in
        /// this layout.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        /// <summary>
        /// Filled with a fixed list of eleven table names at design time; choosing one raises
        /// comboBoxTable_SelectedIndexChanged. The column combo next to it starts out empty.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxTable;
        private System.Windows.Forms.Button buttonReplace;
        private System.Windows.Forms.Label labelValeur;
        private System.Windows.Forms.ComboBox comboBoxColonne;
        private System.Windows.Forms.TextBox textBoxMotReplace;
        private System.Windows.Forms.Label labelCible;
        private System.Windows.Forms.TextBox textBoxMotCible;
        private System.Windows.Forms.Label labelImport;
        /// <summary>
        /// Read-only, borderless and hidden, and placed at a negative location. Even when made
        /// visible, its top part lies outside panelTables until it is moved.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxHelp;
        private System.Windows.Forms.Button buttonPickings;
        /// <summary>
        /// Placed next to the "Supprimer" heading, above panelDelete, and handled by
        /// buttonUnlockDelete_Click.
        /// </summary>
        private System.Windows.Forms.Button buttonUnlockDelete;
    }
}
