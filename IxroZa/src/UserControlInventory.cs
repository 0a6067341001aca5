/*
 * Shows the inventory table joined to product prices in a grid and lets the user count stock
 * through it. Init opens the database through m_GSM, fills the filter combo boxes from distinct
 * values and history files, and binds the grid to bindingSource1. Every later load goes through
 * RefreshFromDB, which swaps in a new DataTable and then has RefreshInventoryColors compute each
 * row's Difference from Quantite and Reel. Counts are entered per row (Open_InventoryForm) or by
 * barcode scan (BarCode, then BarCodeAction3), and buttonRecord_Click writes them back to the
 * product stock. Each database step opens m_GSM and closes it again, and m_InitOK blocks the
 * public refresh methods until Init has succeeded.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;

using System.Windows.Forms;

namespace IxroZa
{
    public partial class UserControlInventory : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Index of the "Reel" column, set on the first successful refresh. It stays 0 until then,
        /// and RefreshInventoryColors reads the counted quantity through it.
        /// </summary>
        int m_COLUMN_REEL = 0; 
        public static bool DeleteProduct = false;
        /// <summary>
        /// Shared database helper. Each action opens it and closes it again, and the batch form is
        /// given this same instance.
        /// </summary>
        LibGSM m_GSM = new LibGSM();
        string NAME_TABLE = "t_inventaire";
        /// <summary>
        /// History files for the four search combo boxes, given as paths relative to the working
        /// directory. Init loads them, and each search saves them again.
        /// </summary>
        string m_FileComboBoxFamille = @".\TEMP\CBI_Famille.txt";
        string m_FileComboReference = @".\TEMP\CBI_Reference.txt";
        string m_FileComboDesignation = @".\TEMP\CBI_Designation.txt";
        string m_FileComboEmplacement = @".\TEMP\CBI_Emplacement.txt";

        /// <summary>
        /// Base query for every load. Filters are added as " AND ... like '%text%'", so it has to
        /// keep ending in a WHERE condition.
        /// </summary>
        string REFRESH_REQ = "select t_inventaire.*, t_produits.PUA, t_produits.PUV " + 
		 	 "from t_inventaire, t_produits " + 
			 "WHERE t_inventaire.reference = t_produits.reference";

        TelneRo.CSession m_Session = new TelneRo.CSession();
        string[] m_ColumnHeaders = new string[40]; 
        /// <summary>
        /// Default column widths, used by LoadColWidth on the first refresh.
        /// </summary>
        int[]m_ColWidth = new int[]{40,180,180,180,180,180,80,80,80};
        ToolTip TP = TelneRo.FendatraDesign.MyToolTip();
        /// <summary>
        /// Set only at the end of a successful Init, so RefreshAll and RefreshInventaire do nothing
        /// before the control has loaded.
        /// </summary>
        bool m_InitOK = false;
        bool m_FirstRefresh = true;
        /// <summary>
        /// Sub-stock chosen in the barcode form. BarCode sets it before each call to
        /// BarCodeAction3, which passes it to the movement form and the logbook.
        /// </summary>
        string m_SousStock = "";

        public UserControlInventory()
        {
            InitializeComponent();
        }

        // Chargement des tables de valeurs
        private int Init()
        {
            // Grid colour comes from the PRODUITS/COULEUR setting, with 0xEEFFEE when it is not
            // set.
            System.Drawing.Color C = TelneRo.CConfig.GetColorValue("PRODUITS", "COULEUR", 0xEEFFEE);
            TelneRo.DGV.ChangeColor(dataGridView1, C);
            m_GSM.SetDefaultConnection();

            // A positive result means the open failed. Init then returns 1, Load stops before any
            // refresh, and m_InitOK stays false.
            int I = m_GSM.Open();
            if (I > 0)
            {
                TelneRo.Local.MsgBox("Impossible d'ouvrir la base", 83);
                return 1;
            }

            // Must be first 
            string Str;
            //// inventory
            Str = "select distinct famille from " + NAME_TABLE + " order by famille ASC";
            // Family and location combos are filled from distinct table values, then their history
            // files are loaded. Reference and designation combos get only their history files.
            m_GSM.FillComboBox(comboBoxFamille, Str);
            TelneRo.Tools.LoadComboBox(comboBoxFamille, m_FileComboBoxFamille);
            TelneRo.Tools.LoadComboBox(comboBoxReference, m_FileComboReference);
            Str = "select distinct emplacement from " + NAME_TABLE + " order by emplacement ASC";
            m_GSM.FillComboBox(comboBoxEmplacement, Str);
            TelneRo.Tools.LoadComboBox(comboBoxEmplacement, m_FileComboEmplacement);
            TelneRo.Tools.LoadComboBox(comboBoxDesignation, m_FileComboDesignation);
	
            // The connection is closed here. Rows are loaded later by RefreshFromDB, once the grid
            // has been bound to bindingSource1.
            m_GSM.Close();
            dataGridView1.DataSource=bindingSource1;
   
            // column headers
            for (int J = 1; J < m_ColumnHeaders.Length; J++)
            {
                m_ColumnHeaders[J] = TelneRo.CConfig.GetColumnName("Inventaire", J, null); 
            }

            m_InitOK  = true;
            return 0;
        }

        // Local texts
        private void SetLocalTexts()
        {
            // In French only tooltips are set and the designer captions stay. In any other
            // language the captions come from the text table and no tooltips are set.
            if ( TelneRo.Local.French() ) 
            {
                TP.SetToolTip( buttonDesignation, "Affiche les désignations qui contiennent les caractères saisis");
                TP.SetToolTip( buttonReference, "Affiche les références qui contiennent les caractères saisis");
                TP.SetToolTip( buttonFamilly, "Affiche les familles qui contiennent les caractères saisis");
                TP.SetToolTip( buttonEmplacement, "Affiche les fournisseurs qui contiennent les caractères saisis");

                TP.SetToolTip( buttonHelp, "Manuel utilisateur et assistance");
                TP.SetToolTip( buttonRefresh, "Affiche toutes les opérations du journal");
                TP.SetToolTip( buttonClear, "Remplace tous les produits par ceux du stock");
                TP.SetToolTip( buttonNewInventory , "Remplace tous les produits par ceux du stock");
                TP.SetToolTip( buttonRecord, "Enregistre les quantités constatées dans le stock");
                TP.SetToolTip( buttonClear, "Supprime toutes les opérations");
                TP.SetToolTip( buttonExport, "Exporte les données vers un fichier Excel");
                TP.SetToolTip( buttonQuit, "Quitte l'application");
            }
            else
            {
                buttonDesignation.Text = TelneRo.Local.Text(204);
                buttonFamilly.Text = TelneRo.Local.Text(205);
                buttonReference.Text = TelneRo.Local.Text(473);
                buttonEmplacement.Text = TelneRo.Local.Text(207);

                buttonHelp.Text = TelneRo.Local.Text(208);
                buttonRefresh.Text = TelneRo.Local.Text(209);
                buttonClear.Text = TelneRo.Local.Text(210);
                buttonExport.Text = TelneRo.Local.Text(211);

                buttonRecord.Text = TelneRo.Local.Text(212);
                buttonNewInventory.Text = TelneRo.Local.Text(213);
                buttonQuit.Text = TelneRo.Local.Text(214);
                buttonBarcode.Text = TelneRo.Local.Text(472);
            }
        }
  

        //*** EVENTS ***	

        private void UserControl1_Load(object sender, System.EventArgs e)
        {
            // Init must succeed first. The first refresh has to run before the headers are
            // renamed, because the grid's columns exist only after the table is bound.
            int I = Init();
            if (I != 0)
            {
                return;
            }

            // Frist refresh
            RefreshFromDB(REFRESH_REQ);

            // Columns headers
            if (!TelneRo.Local.French())
            {
                // Colonnes de l'inventaire
                if (dataGridView1.Columns.Count < 8)
                {
                    return;
                }

                // C starts at 1 to skip the id column. The unit header is used only when
                // CConfig.Unit is non-zero, which moves every later header by one: Designation is
                // column 4 without unit and column 5 with it.
                int C = 1;
                dataGridView1.Columns[C++].HeaderText = TelneRo.Local.Text(221);		// Famille
                dataGridView1.Columns[C++].HeaderText = TelneRo.Local.Text(25);		// Sous famille
                dataGridView1.Columns[C++].HeaderText = TelneRo.Local.Text(22);		// Reference
                if (TelneRo.CConfig.Unit != 0)
                {
                    dataGridView1.Columns[C++].HeaderText = TelneRo.Local.Text(24);	// Unite
                }
                dataGridView1.Columns[C++].HeaderText = TelneRo.Local.Text(222);		// Designation
                dataGridView1.Columns[C++].HeaderText = TelneRo.Local.Text(223);		// Stock Maxi
                dataGridView1.Columns[C++].HeaderText = TelneRo.Local.Text(224);		// Stock Mini
                dataGridView1.Columns[C++].HeaderText = TelneRo.Local.Text(225);		// Seuil
                dataGridView1.Columns[C++].HeaderText = TelneRo.Local.Text(15);		// Emplacement
                dataGridView1.Columns[C++].HeaderText = TelneRo.Local.Text(17);		// Stock Reel
            }

            SetLocalTexts();
            // inventaire
            buttonBatch.Visible = (TelneRo.CConfig.Batch != 0);
            // Runs after SetLocalTexts, so a REF1 value in the Inventaire config replaces the
            // localized caption. The current caption is the fallback.
            buttonReference.Text = TelneRo.CConfig.GetValue("Inventaire", "REF1", buttonReference.Text);
            // inventaire

            buttonBarcode.Visible = (TelneRo.CConfig.CodeBarre != 0);
        }

        private void Message(Button BT, int Num)
        {
            TP.SetToolTip(BT, TelneRo.Local.Text(Num));
        }



        // Test si la valeur de l'objet entier est valide
        private bool ValidInt(object obj)
        {
            // True only for a boxed Int32. A long or decimal value returns false.
            if (obj == null)
            {
                return false;
            }

            if (!(obj is System.Int32))
            {
                return false;
            }

            return true;
        }

        // Test si la valeur de l'objet decimal est valide
        private bool ValidDecimal(object obj)
        {
            // Accepts boxed decimal, double or Int32. DBNull and strings are rejected, so an empty
            // cell makes CalculeDifference return 4.
            if ( obj == null)
            {
                return false;
            }
            if (obj is System.Decimal)
            {
                return true;
            }
            if (obj is System.Double)
            {
                return true;
            }
            if (obj is System.Int32)
            {
                return true;
            }

            return false;
        }

        // retourne 0: Qté reelle = Quantite
        private int CalculeDifference(DataGridViewCell MyCellQuantity, DataGridViewCell MyCellInventaire, DataGridViewCell MyCellDifference)
        {
            // Return codes: 0 count equals stock, 1 counted less, 2 counted more, 4 a value is not
            // numeric, 5 an exception, 6 not counted. For example, Quantite 10 and Reel 7.5 give D
            // = -2.5 and code 1.
            try
            {
                bool VQ = ValidDecimal(MyCellQuantity.Value);
                bool VI = ValidDecimal(MyCellInventaire.Value);
                if ( VQ && VI)
                {
                    // A Reel of -1 marks a product not yet counted. The Difference cell is left
                    // unchanged in that case.
                    double SQI = TelneRo.SafeRead.Double(MyCellInventaire.Value);
                    if (SQI == -1)
                    {
                        return 6;
                        // pas de stock dans l'inventaire
                    }

                    double SQ = TelneRo.SafeRead.Double(MyCellQuantity.Value);
                    // Rounding to three decimals means a difference of 0.0004 becomes 0 and
                    // returns code 0.
                    double D = System.Math.Round((SQI - SQ), 3);
                    MyCellDifference.Value = D;

                    if (D < 0)
                    {
                        return 1;
                        // rouge  mini
                    }
                    else if (D > 0)
                    {
                        return 2;
                        // jaune mini
                    }

                    return 0;
                }
                else
                {
                    return 4;
                }
            }
            catch (System.Exception)
            {
                return 5;
            }
        }
 
        /// <summary>
        /// Same as RefreshInventaire: reloads with the unfiltered base query, but only after Init
        /// has succeeded.
        /// </summary>
        public void RefreshAll()
        {
            if (!m_InitOK)
            {
                return;
            }
            RefreshFromDB(REFRESH_REQ);
        }

        public void RefreshInventaire()
        {
            if (!m_InitOK)
            {
                return;
            }
            RefreshFromDB(REFRESH_REQ);
        }

        

        private int RefreshFromDB(string Cmd)
        {
            // The grid is rebound to the new table before the error check, so a failed load still
            // replaces what was shown before the message appears.
            System.Data.DataTable DT = new System.Data.DataTable();
            int Err = m_GSM.LoadTable(Cmd, DT);
            bindingSource1.DataSource = DT;
            if (Err > 0)
            {
                TelneRo.Local.MsgBox(m_GSM.ErrorMsg);
                return 1;
            }

            // Runs only on the first load that succeeds. It restores the saved widths from
            // grids.txt under the "inventaire" key, right-aligns Quantite and Reel, and records
            // the Reel index.
            if (m_FirstRefresh)
            {
                m_FirstRefresh = false;
                int MaxCol = dataGridView1.Columns.Count;

                TelneRo.FendatraGrid.LoadColWidth(dataGridView1, @".\TEMP\grids.txt", "inventaire", m_ColWidth);
                dataGridView1.Columns["Quantite"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridView1.Columns["Reel"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                m_COLUMN_REEL = dataGridView1.Columns["Reel"].Index;

                if (MaxCol > 0)
                {
                    dataGridView1.Columns[0].ReadOnly = true;
                }
            }
            // Difference is computed here in the client and not by the query, so the colours are
            // redone after every load.
            RefreshInventoryColors();
            return Err;
        }
        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            // The first question gates the reset, and the second one confirms it again. Drop and
            // create failures are reported but do not stop the steps that follow.
            string Msg = "Etes-vous sûr de vouloir effacer l'inventaire?";
            string Title = TelneRo.Local.Text(245);
            bool Result = TelneRo.Tools.MyQuestion(Form.ActiveForm, Msg, Title);
            if (Result)
            {
                Msg = "Tous les produits vont être supprimés de l'inventaire!";
                Title = TelneRo.Local.Text(246);
                Result = TelneRo.Tools.MyQuestion(Form.ActiveForm, Msg, Title);
                if (!Result)
                {
                    return;
                }

                int I = m_GSM.Open();
                if (I > 0)
                {
                    TelneRo.Local.MsgBox("Impossible d'ouvrir la base", 85);
                    return;
                }

                I = m_GSM.DropTable(NAME_TABLE);
                if (I > 0)
                {
                    TelneRo.Local.MsgBox("Impossible de supprimer les tables", 86);
                }
                I = m_GSM.CreateTable(NAME_TABLE);
                if (I > 0)
                {
                    TelneRo.Local.MsgBox("Impossible de créer les tables", 87);
                }

                m_GSM.Close();
            }

            // Runs whether or not the user confirmed. It uses a plain select on the inventory
            // table without the product join, so PUA and PUV are not loaded here.
            RefreshFromDB("select * from " + NAME_TABLE);
        }
		
        private void RefreshInventoryColors()
        {
            // CalculeDifference writes each row's Difference cell. Only codes 1, 2 and 6 change
            // the colour, so rows with 0, 4 or 5 keep whatever style they already had.
            for (int J = 0 ; J < dataGridView1.Rows.Count ; J++ )
            {
                DataGridViewRow Row = dataGridView1.Rows[J];
                int Result = CalculeDifference(Row.Cells["Quantite"],
                    Row.Cells[m_COLUMN_REEL], Row.Cells["Difference"]);
                if (Result == 1)
                {
                    Row.Cells["Difference"].Style.BackColor = Color.Red;
                }
                if (Result == 2)
                {
                    Row.Cells["Difference"].Style.BackColor = Color.Yellow;
                }			

                if (Result == 1)
                {
                    Row.Cells["Difference"].Style.BackColor = Color.Red;
                }

                if (Result == 2)
                {
                    Row.Cells["Difference"].Style.BackColor = Color.Yellow;
                }

                if (Result == 6)
                {
                    Row.Cells["Difference"].Style.BackColor = Color.BlueViolet;
                }
            }
        }
        /// <summary>
        /// Handler of the Refresh button. RefreshFromDB already recolours the rows, and the second
        /// call computes the differences again on the same rows.
        /// </summary>
        private void buttonProducts_Click(object sender, System.EventArgs e)
        {
            RefreshFromDB(REFRESH_REQ);
            RefreshInventoryColors();
        }

        private void buttonFamily_Click(object sender, System.EventArgs e)
        {
            // Doubling each single quote keeps typed text inside the quoted LIKE pattern. After
            // the search, the typed text is added to the combo and saved to its history file.
            RefreshFromDB(REFRESH_REQ + " AND t_inventaire.Famille like '%" + comboBoxFamille.Text.Replace("'", "''") + "%'");
            TelneRo.Tools.UpdateCombo(comboBoxFamille);
            TelneRo.Tools.SaveComboBox(comboBoxFamille, m_FileComboBoxFamille);
        }

        private void buttonEmplacement_Click(object sender, System.EventArgs e)
        {
            RefreshFromDB(REFRESH_REQ + " AND t_inventaire.Emplacement like '%" + comboBoxEmplacement.Text.Replace("'", "''") + "%'");
            TelneRo.Tools.UpdateCombo(comboBoxEmplacement); 
			TelneRo.Tools.SaveComboBox(comboBoxEmplacement, m_FileComboEmplacement);
        }

        private void buttonDesignation_Click(object sender, System.EventArgs e)
        {
            RefreshFromDB(REFRESH_REQ + " AND t_inventaire.Designation like '%" + comboBoxDesignation.Text.Replace("'", "''") + "%'");
            TelneRo.Tools.UpdateCombo(comboBoxDesignation); 
			TelneRo.Tools.SaveComboBox(comboBoxDesignation, m_FileComboDesignation);
        }

  
        private void buttonReference_Click(object sender, System.EventArgs e)
        {
            RefreshFromDB(REFRESH_REQ + " AND t_inventaire.Reference like '%" + comboBoxReference.Text.Replace("'", "''") + "%'");
            TelneRo.Tools.UpdateCombo(comboBoxReference);
            TelneRo.Tools.SaveComboBox(comboBoxReference, m_FileComboReference);
        }

        /// <summary>
        /// Browse gets the filter by reference and may change it. On a non-zero result the filter
        /// value is shown in the message and null is returned.
        /// </summary>
        private string SaveFile()
        {
            TelneRo.FendatraExcel ExcelMgmt = new TelneRo.FendatraExcel();
            string Filter = @".\";
            int Err = ExcelMgmt.Browse(saveFileDialog1, ref Filter);
            if (Err != 0)
            {
                TelneRo.Local.MsgBox("Le fichier  n'est pas accessible", Filter);
                return null;
            }
            return saveFileDialog1.FileName;
        }  

        private void buttonExport_Click(object sender, System.EventArgs e)
        {
            // The export dialog returns a format choice and whether to open the file afterwards.
            // Any choice other than xls or xlsx falls back to the CSV filter.
            ExportForm DS = new ExportForm();
            DS.SetInventory(true);
            if (TelneRo.Local.GetLocal() != 0)
            {
                DS.InitText(TelneRo.Local.Text(273), TelneRo.Local.Text(259));
            }

            DS.ShowDialog();

            // get user choice
            string Filter = null;
            if ( DS.m_Choice == ExportForm.Format.xls)
            {
                Filter = "Excel (.xls)|*.xls";
            }
            else if (DS.m_Choice == ExportForm.Format.xlsx )
            {
                Filter = "Excel (.xlsx)|*.xlsx";
            }
            else
            {
                Filter = "Import/Export(.csv)|*.csv";
            }

            // get the real Excel file name
            string FileName = TelneRo.FendatraFile.Browse(saveFileDialog1, Filter);
  
            // A null name means the save dialog was cancelled, so nothing is exported.
            if ( FileName == null)
            {
                return;
            }

            TelneRo.FendatraExcel ExcelMgmt = new TelneRo.FendatraExcel();
            DataTable DT = (System.Data.DataTable)bindingSource1.DataSource;

            // The export reads the table currently bound to the grid, so only the rows of the last
            // filter are exported.
            if ( DT == null)
            {
                return;
            }

            // Uses the coma
            if (m_Session.GetIntValue("DIVERS", "VirguleExcel", 0) != 0)
            {
                ExcelMgmt.UseSeparatorComa();
            }

            string Extension = System.IO.Path.GetExtension(FileName);
            // The .xls and .xlsx files are written from the bound DataTable, while CSV is written from the
            // grid with ';', so CSV follows the visible columns and their order.
            if (Extension == ".xls" || Extension == ".xlsx")
            {
                // export product table to Excel
                int Err = m_GSM.ExportInventaire(FileName, DT);

                // On failure the message shows ExcelMgmt.ErrorMsg, while the file itself is
                // written by m_GSM.
                if (Err > 0)
                {
                    TelneRo.Local.MsgBox("Impossible de créer le fichier excel\r\n", 250, ExcelMgmt.ErrorMsg);
                }
                else
                {
                    TelneRo.Local.MsgBox("Le fichier a été créé: ", 251, FileName);
                }
            }
            else if (DS.m_Choice == ExportForm.Format.csv)
            {
                TelneRo.DGV.ExportCSV(FileName, dataGridView1, false, ';');
            }


            // The file is launched whenever the user asked for it, whatever the result of the
            // write.
            if (DS.m_OpenFile)
            {
                TelneRo.Tools.Launcher(FileName, true);
            }
        }

        private void buttonQuit_Click(object sender, System.EventArgs e)
        {
            // Column widths are saved only when the user confirms, just before the exit. The next
            // first refresh reads them back.
            bool B = TelneRo.Tools.MyQuestion2(this, "Voulez-vous quitter l'application ? ", TelneRo.Local.Text(21));
            if (!B)
            {
                return;
            }

            // save column width
            TelneRo.FendatraGrid.SaveColWidth(dataGridView1, @".\TEMP\grids.txt", "inventaire");
            Application.Exit();
        }


        /// <summary>
        /// Order is open, drop, create, copy stock rows into the inventory (LoadInventory), reset
        /// the counts (ClearInventory), close, then reload. The drop result is overwritten by the
        /// create result, so only create errors are reported.
        /// </summary>
        void CreateInventory()
        {
            m_GSM.Open();

            // create table
            int Err = m_GSM.DropTable(NAME_TABLE);
            Err = m_GSM.CreateTable(NAME_TABLE);
            if (Err != 0)
            {
                TelneRo.Local.MsgBox(m_GSM.ErrorMsg);
            }

            // copy stock table to inventory table
            Err = m_GSM.LoadInventory();
            
            if (Err != 0)
            {
                TelneRo.Local.MsgBox("Impossible de créer l'inventaire\n", 252, m_GSM.ErrorMsg);
                return;
            }

            // update quantite
            Err = m_GSM.ClearInventory();
            m_GSM.Close();

            // refresh arrays
            RefreshAll(); 
        }
        private void buttonNewInventory_Click(object sender, System.EventArgs e)
        {
		
            bool B = TelneRo.Tools.MyQuestion2(this, "Voulez-vous effacer la saisie en cours ?", TelneRo.Local.Text(256));
            if (!B)
            {
                return;
            }
            
            //*** inventory ***
            CreateInventory();
        }

        /// <summary>
        /// Returns null for a negative row or when Reel cannot be converted to decimal, such as
        /// DBNull. A Reel of -1 converts and still returns a product.
        /// </summary>
        CProduct GetSelectedProduct(int RowIndex)
        {
            // carefull
            if (RowIndex < 0)
            {
                return null;
            }
            // fill object
            DataGridViewRow Row = dataGridView1.Rows[RowIndex];

            // Get Quantity
            decimal Qty = -1;
            try
            {
                Qty = System.Convert.ToDecimal(Row.Cells["Reel"].Value);
            }
            catch
            {
                // Nothing: means not inventoried yet: do not record it
                return null;
            }

            // Fields are read by position after the id column. With SousFamille enabled, Reference
            // is cell 3 and Designation is cell 4; without it, they are cells 2 and 3.
            int I = 1;
            CProduct Prod = new CProduct();
            Prod.Famille = (string)Row.Cells[I++].Value;
            if (TelneRo.CConfig.SousFamille)
            {
                Prod.SousFamille = (string)Row.Cells[I++].Value;
            }
            Prod.Reference = (string)Row.Cells[I++].Value;
            Prod.Designation = (string)Row.Cells[I++].Value;
            try
            {
                Prod.Emplacement = (string)Row.Cells["emplacement"].Value;
            }
            catch
            {
            }
            // Cell 0 must hold a boxed int id, or this cast throws.
            Prod.Id = (int)Row.Cells[0].Value;


            return Prod;
        }

        private void Open_InventoryForm(int RowIndex)
        {
            // Walks down from the clicked row while the user picks Next. It stops after the last
            // row, at a row whose product cannot be read, on Cancel, or on any other action.
            int MaxRow = dataGridView1.RowCount - 1;
            while (true)
            {
                if ( RowIndex > MaxRow)
                {
                    return;
                }

                CProduct Prod = GetSelectedProduct(RowIndex);
                if (Prod == null)
                {
                    return;
                }

                InventoryForm F = new InventoryForm();
                F.StartPosition = FormStartPosition.CenterParent;
                F.Init(Prod);
                F.ShowDialog();

                //store quantity
                Prod.Quantite = F.m_Quantity;

                if (F.m_Action == InventoryForm.Action.Cancel)
                {
                    return;
                }

                // A failed open skips the update, yet Close and the refresh still run.
                int Err = m_GSM.Open();
                if (0 == Err)
                {
                    Err = m_GSM.UpdateInventoryQuantity(Prod);
                }
                m_GSM.Close();

                // The grid reloads after each save, so the next row is read from the fresh data.
                RefreshAll();
                if (F.m_Action == InventoryForm.Action.Next)
                {
                    RowIndex++;
                    continue;
                }

                return;
                
            }
        }
 

        /// <summary>
        /// Clicks on a column header report row -1.
        /// </summary>
        private void dataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // carefull
            if (e.RowIndex < 0)
            {
                return;
            }
            Open_InventoryForm(e.RowIndex);
        }

        private void buttonRecord_Click(object sender, System.EventArgs e)
        {
            // Stays 0 until the first row that touches a sub-stock. The notice is then shown once
            // per click and sub-stock 1 is used for every row.
            int NumSSt = 0;
            bool B = TelneRo.Tools.MyQuestion(this, "Voulez-vous mettre à jour les quantités dans le stock ? ", TelneRo.Local.Text(253));
            if (!B)
            {
                return;
            }

            int Err = m_GSM.Open();
            if (Err != 0)
            {
                TelneRo.Local.MsgBox("Impossible d'accéder à la base", 247);
                return;
            }

            // save changes
            int MaxRow = dataGridView1.Rows.Count;
            // For each counted row, the product is read by id, its quantity is set to Reel, its
            // totals are recomputed and it is saved. Then sub-stock 1 is changed by Difference and
            // a logbook line is added. For example, Quantite 10 and Reel 7 store 7 and add -3 to
            // sub-stock 1.
            for (int I = 0; I < MaxRow; I++)
            {
                DataGridViewRow Row = dataGridView1.Rows[I];
                int Id = (int)Row.Cells[0].Value;
                decimal Qty = TelneRo.SafeRead.Decimal(Row.Cells["Reel"].Value);

                string Ref = TelneRo.SafeRead.String2(Row.Cells["Reference"].Value);
                string Des = TelneRo.SafeRead.String2(Row.Cells["Designation"].Value);
                string Fam = TelneRo.SafeRead.String2(Row.Cells["Famille"].Value);

                // If qty == -1 it has not been inventoryed
                if ( Qty == -1)
                {
                    continue;
                }

                Err = 1;
                // An id with no product is reported and skipped, while a write error stops the
                // whole loop.
                CProduct Prod = m_GSM.GetProductById(Id);
                if (Prod == null)
                {
                    MessageBox.Show("Produit ID="+Id + " reférence " + Row.Cells["Reference"].Value + " inconnu\r\nIgnoré dans la mise à jour");
                    continue;
                }
 
                Prod.Quantite = Qty;
                Prod.UpdateTotalPricesAbsolute();
                Err = m_GSM.UpdateProduct(Prod);

                if (Err != 0)
                {
                    TelneRo.Local.MsgBox("Impossible d'écrire dans la base\r\n" + m_GSM.ErrorMsg, 247);
                    break;
                }

                // compute SGAVariation on produit
                decimal Diff = TelneRo.SafeRead.Decimal(Row.Cells["Difference"].Value);
                //  update SST
                if (TelneRo.CConfig.SousStock != 0)
                {
                    if (NumSSt == 0)
                    {
                        MessageBox.Show("Le premier sous stock sera modifié");
                        NumSSt = 1;
                    }

                    Err = m_GSM.IncrementSST(Id, NumSSt, Diff);
                    if (Err != 0)
                    {
                        TelneRo.Local.MsgBox("Impossible de modifier le sous stock\r\n" + m_GSM.ErrorMsg, 247);
                        break;
                    }
                }
                // The log entry is built from the grid values and the counted quantity, not from
                // the product read from the base.
                CProduct P = new CProduct();
                P.Reference = Ref;
                P.Designation = Des; 
                P.Famille = Fam;
                P.Quantite = Qty;
                P.Id = Id;
                m_GSM.InsertLogbook3("INVENT", P, Diff);
            }


            m_GSM.Close();

        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            GsmHelp.Show(this);
        }

  
        /// <summary>
        /// Req must end in "like". For example, "... like" with the text O'Neil gives "... like
        /// '%O''Neil%'".
        /// </summary>
        void SearchFromCombo(ComboBox CB,  string Req, string FileName)
        {
            RefreshFromDB(Req + " '%" + CB.Text.Replace("'", "''") + "%'");
            TelneRo.Tools.UpdateCombo(CB);
            TelneRo.Tools.SaveComboBox(CB, FileName);
        }

        void SearchFamily()
        {
            SearchFromCombo(comboBoxFamille, REFRESH_REQ + " AND t_inventaire.Famille like", m_FileComboBoxFamille);
        }

      

        private void comboBoxReference_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the combo runs the same search as the Reference button.
            if (e.KeyChar == '\r')
            {
                SearchFromCombo(comboBoxReference, REFRESH_REQ + " AND t_inventaire.Reference like", m_FileComboReference);
            }
        }

        private void comboBoxDesignation_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SearchFromCombo(comboBoxDesignation, REFRESH_REQ + " AND t_inventaire.Designation like", m_FileComboDesignation);
            }
        }

        private void comboBoxEmplacement_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SearchFromCombo(comboBoxEmplacement, REFRESH_REQ + " AND t_inventaire.Emplacement like", m_FileComboEmplacement);
            }
        }

        private void comboBoxFamille_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SearchFromCombo(comboBoxFamille, REFRESH_REQ + " AND t_inventaire.famille like", m_FileComboBoxFamille);
            }
        }

      
        // inventaire
        public void MyResize(System.Drawing.Size Siz)
        {
            // The grid keeps 160 pixels of width and 100 of height free, and the panel sits 148
            // pixels from the right edge. For example, a size of 1000x600 gives a 840x500 grid and
            // a panel at x = 852.
            Size = Siz;
            dataGridView1.Size = new System.Drawing.Size(Siz.Width - 160, Siz.Height - 100);
            panel1.Location = new Point(this.Width - 148, 36);
        }

        // gestion de l'inventaires
        private void buttonBatch_Click(object sender, System.EventArgs e)
        {
            BatchForm F = new BatchForm();
            F.SetBase(m_GSM);
            F.SetInventory();
            F.ShowDialog();
            // to see full results
            RefreshAll();
        }

        /// <summary>
        /// In repeat mode the movement form runs automatically through Init and is not shown.
        /// Otherwise it is modal, and the user enters the quantity.
        /// </summary>
        private void BarCodeAction3(CProduct Prod, bool Simple)
        {
            GsmMvt.BCMovementForm BCF = new GsmMvt.BCMovementForm();
            BCF.SetInventory(true);
            BCF.SetSousStock(m_SousStock);
            if (Simple)
            {
                BCF.SetAuto(true);
                BCF.Set(Prod, ActionGSM.InSimpleAuto);
                BCF.Init();
            }
            else
            {
                BCF.Set(Prod, ActionGSM.In);
                BCF.ShowDialog();
            }

            int Err = m_GSM.Open();
            decimal QtyDiff = 0;
            // The scanned quantity is added to the current count, and -1 (not counted) is treated
            // as 0. For example, -1 and a scan of 1 give 1, while 5 and 2 give 7.
            decimal QtyInv = m_GSM.GetInventoryQty(Prod.Reference);
            // Si le produit n'a pas encore été inventorié on initialise à 0
            if (QtyInv == -1)
            {
                QtyInv = 0;
            }
            CProduct LoggedProd = BCF.GetProduct();
            // If the form returns no product, the inventory and the logbook are left unchanged.
            if ( LoggedProd != null)
            {
                QtyDiff = LoggedProd.Quantite;
                Prod.Quantite = QtyInv + QtyDiff;
                Err = m_GSM.UpdateInventoryQuantity(Prod);
                if (Err != 0)
                {
                    m_GSM.Error();
                }
                else
                {
                    TelneRo.FendatraFile.SoundOK();
                }
                Err = m_GSM.InsertLogbook2("INVENT", Prod, QtyDiff, m_SousStock);
                if (Err != 0)
                {
                    TelneRo.Local.MsgBox("Ecriture dans le journal impossible : ", TelneRo.Local.Text(93), m_GSM.ErrorMsg);
                }
            }

            m_GSM.Close();
        
            
            RefreshAll();
        }

        private void BarCode(bool Inp, bool Out)
        {
            // One form is reused for every scan, with output disabled and placed at 200,200. The
            // loop ends when no reference is entered, or after one scan when repeat is off.
            BarCodeForm F = new BarCodeForm();
            TelneRo.FendatraDesign.ChangeAppearance(F, this.BackColor, buttonBarcode.BackColor);
            F.Init(m_GSM);
            F.DisableOutput();
            F.StartPosition = FormStartPosition.Manual;
            F.Location = new Point(200, 200);

            while (true)
            {
                F.ShowDialog();
                if (F.m_Input == null)
                {
                    break;
                }

                // Get object
                m_GSM.Open();
                CProduct Prod = m_GSM.GetProductByReference(F.m_Input);
                m_GSM.Close();
                if (Prod == null)
                {
                    TelneRo.FendatraFile.SoundBad();
                    MessageBox.Show("Réference " + F.m_Input + " inconnue et ignorée");
                }
                else
                {
                    // Client, project and sub-stock come from the form before the update, and
                    // m_Repeat picks the automatic mode of BarCodeAction3.
                    Prod.Client = F.GetClient();
                    Prod.Project = F.GetProject();
                    m_SousStock = F.GetSousStock();

                    BarCodeAction3(Prod, F.m_Repeat);
                }

                if (!F.m_Repeat)
                {
                    break;
                }

                // multi saisie repeat
                F.Clear();

            }

            // Reloads once more after the scan loop ends.
            RefreshAll();
        }

        private void buttonBarcode_Click(object sender, System.EventArgs e)
        {
            BarCode(true, true);
        }



    }
}
