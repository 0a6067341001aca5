using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FenviRia;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// Base part of the products tab: designer fields, constructor, Load, refresh, selection,
    /// stock movements and exports that the other UC_Products parts call.
    /// </summary>
    public partial class UC_Products : UC_Mother
    {
        #region Designer fields

        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuInput;
        private ToolStripMenuItem toolStripMenuOutput;
        private ToolStripMenuItem ToolStripMenuDetail;
        private ToolStripMenuItem toolStripMenuModif;
        private ToolStripMenuItem toolStripMenuNew;
        private ToolStripMenuItem toolStripMenuLabel;
        private ToolStripMenuItem toolStripMenuOrder;
        private ToolStripMenuItem toolStripMenuCart;
        private ToolStripMenuItem toolStripMenuCompos;
        private ToolStripMenuItem toolStripMenuDetails;
        private ToolStripMenuItem toolStripMenuCancel;
        private ToolStripMenuItem toolStripMenuPlaces;
        private ToolStripMenuItem toolStripMenuTransfert;
        private ToolStripMenuItem toolStripMenuMajStock;
        private ToolStripMenuItem toolStripMenuFlag;
        private ToolStripMenuItem toolStripMenuLot;
        private Button buttonRefresh;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private Button buttonInput;
        private Button buttonOutput;
        private Button buttonModif;
        private Button buttonExport;
        private Button buttonNew;
        private Button buttonQuit;
        private Button buttonAlarms;
        private BindingSource bindingSource1;
        private Button buttonHelp;
        private Button buttonBarCode;
        private Panel panelButtons;
        private Button buttonOPN;
        private Button buttonSynchro;
        private Button buttonCarts;
        private Button buttonBatch;
        private Button buttonOrdered;
        private System.Windows.Forms.Timer timerWatchDog;
        private CheckBox checkBoxAND;
        private CheckBox checkBoxSum;
        private CheckBox checkBoxLots;
        private CheckBox checkBoxAutoFilter;
        private DataGridView DGV1;
        private System.Windows.Forms.Timer timerBatch;
        private Button buttonMultiple;
        private Button buttonSpecial;
        private Button buttonCallageCheckBox;
        private Label labelCount;
        private UC_Search uC_SearchID;
        private UC_Search uC_SearchFamille;
        private UC_Search uC_SearchSousFamille;
        private UC_Search uC_SearchReference;
        private UC_Search uC_SearchRef2;
        private UC_Search uC_SearchRef3;
        private UC_Search uC_SearchRef4;
        private UC_Search uC_SearchRef5;
        private UC_Search uC_SearchRef6;
        private UC_Search uC_SearchRef7;
        private UC_Search uC_SearchRef8;
        private UC_Search uC_SearchRef9;
        private UC_Search uC_SearchRef10;
        private UC_Search uC_SearchDesignation;
        private UC_Search uC_SearchFournisseur;
        private UC_Search uC_SearchPlace;
        private UC_Search uC_SearchSerial;
        private UC_SearchGlobal uC_SearchGlobal;

        #endregion

        /// <summary>Host callback: (tab name, argument), e.g. ("TabPageOrders", supplier).</summary>
        public delegate void MyDelegate(string Tab, string Arg);

        const int MAX_PRODUCTS_FREE = 40;
        const string FAM_REF_FILE = "FamRef.txt";
        public static string FORMAT_CATM = "Web CATM";
        const string REFRESH_REQ = "SELECT * FROM t_produits";

        LibGSM m_GSM = new LibGSM();
        LibGSM m_GSM_Pelvanex = new LibGSM();
        Resize m_GSMResize = new Resize();
        ToolTip TP = FendatraDesign.MyToolTip();
        MyDelegate m_F1 = null;
        bool m_Licensed = true;
        string m_User = "";
        string m_INI = "GSM.ini";
        bool m_InitOK = false;
        bool m_Busy = false;
        int m_WatchDog = 0;
        int m_ScannerCount = 0;
        Size m_LastSize = new Size(0, 0);
        bool m_LoadingColWidth = false;
        decimal m_Moved = 0;
        List<string> m_ProdColumns = null;
        string m_RequestTalvivik = "";
        bool m_SpecialCmdMelbetro = false;
        bool m_MoveMultiStock = false;
        bool m_MoveSousStock = false;
        string m_SSTSource = "";
        string m_SSTDest = "";
        DateTime m_DlcLimitDate1 = DateTime.Now;
        DateTime m_DlcLimitDate2 = DateTime.Now.AddDays(7);
        DateTime m_DlcLimitDate3 = DateTime.Now.AddDays(30);
        int RefreshCount = 0;
        string m_LastRequest = REFRESH_REQ;
        int m_COLUMN_REFERENCE = -1;
        int m_COLUMN_DESIGNATION = -1;
        int m_COLUMN_QTY = -1;
        int m_COLUMN_PUA = -1;
        int m_COLUMN_PLACE = -1;
        int m_COLUMN_PROPERTY = -1;
        int m_COLUMN_SST1 = -1;
        int[] m_COLUMN_SST = new int[10];

        public UC_Products()
        {
            InitializeComponent();
            m_GSM.SetDefaultConnection();
            DGV1.DataSource = bindingSource1;
        }

        #region LOAD

        int Init()
        {
            DGV.ChangeColor(DGV1, CConfig.DesignColorTable);
            int See = m_GSM.Open(null);
            if (See != 0)
            {
                Local.MsgBox("Impossible d'ouvrir la base", 83);
                return 1;
            }
            m_ProdColumns = m_GSM.GetColumnsNameFromTable("t_produits");
            int count = m_GSM.GetCount("t_produits");
            m_GSM.Close();
            LicenseManagement(count);


            uC_SearchID.Set("ID", "SELECT * FROM t_produits WHERE ID", RefreshFromDB);
            uC_SearchReference.Set("Reference", "SELECT * FROM t_produits WHERE reference", RefreshFromDB);
            UC_Search[] refs = { uC_SearchRef2, uC_SearchRef3, uC_SearchRef4, uC_SearchRef5, uC_SearchRef6, uC_SearchRef7, uC_SearchRef8, uC_SearchRef9, uC_SearchRef10 };
            for (int i = 0; i < refs.Length; i++)
            {
                refs[i].Set("Ref" + (i + 2), "SELECT * FROM t_produits WHERE ref" + (i + 2), RefreshFromDB);
                refs[i].Visible = CConfig.Option > i;
            }
            uC_SearchDesignation.Set("Designation", "SELECT * FROM t_produits WHERE designation", RefreshFromDB);
            uC_SearchFournisseur.Set("Fournisseur", "SELECT * FROM t_produits WHERE fournisseur", RefreshFromDB);
            uC_SearchPlace.Set("Emplacement", "SELECT * FROM t_produits WHERE emplacement", RefreshFromDB);
            uC_SearchSerial.Set("Serial", "SELECT t_produits.* FROM t_produits, t_lots WHERE t_lots.reference = t_produits.reference AND t_lots.nom", RefreshFromDB);
            uC_SearchSerial.Visible = CConfig.NumeroSerie != 0;
            uC_SearchSousFamille.Visible = CConfig.SousFamille;
            checkBoxAND.Visible = CConfig.SousFamille;
            checkBoxAND.Checked = Persistant2.GetBool(FAM_REF_FILE);
            checkBoxFamRef_CheckedChanged(null, null);
            uC_SearchGlobal.SetDelegate(RefreshFromDB);
            uC_SearchGlobal.SetDGVAndTable(DGV1, "t_produits");

            buttonBatch.Visible = CConfig.Batch != 0;
            buttonOPN.Visible = CConfig.Batch != 0;
            buttonBarCode.Visible = (CConfig.CodeBarre != CConfig.BC.NONE);
            buttonCarts.Visible = CConfig.Panier > 0;
            buttonOrdered.Visible = CConfig.Commande != CConfig.CO.None;
            buttonSpecial.Visible = CConfig.ButtonSpecial != CConfig.ButtonS.NONE0;
            buttonSynchro.Visible = CConfig.GetValue("BATCH_VOICE_01", "PATH") != null || File.Exists("MailClient.exe");
            checkBoxLots.Visible = CConfig.Lot == CConfig.TypLot.Calverel_4;
            if (File.Exists("version5.txt")) buttonQuit.Visible = false;
            return 0;
        }

        private void UserControl1_Load(object sender, EventArgs e)
        {
            if (CConfig.Nogo) return;
            if (Init() != 0) return;
            if (!Local.IsFrench()) SetLocalTexts();
            ToolTips();
            m_InitOK = true;
            RefreshFromDB(m_LastRequest);
            timerWatchDog.Enabled = true;
            if (CConfig.GetValue("BATCH_REMOTE", "CONNECTION") != null) timerBatch.Enabled = true;
        }

        #endregion

        #region REFRESH

        public override void RefreshAll(Control Mother = null)
        {
            if (!m_InitOK) return;
            if (Mother != null) NewSize(Mother.Size);
            RefreshFromDB(REFRESH_REQ);
        }

        /// <summary>Reloads the grid with the last request.</summary>
        void LastRefresh()
        {
            RefreshFromDB(m_LastRequest);
        }

        /// <summary>The WHERE/ORDER part that follows "FROM t_produits" of a plain products request, else null.</summary>
        static string ConditionOf(string sql)
        {
            const string head = "SELECT * FROM T_PRODUITS";
            if (sql == null || !sql.Trim().ToUpper().StartsWith(head)) return null;
            return sql.Trim().Substring(head.Length).Trim();
        }

        public void RefreshFromDB(string sql)
        {
            if (sql == null) return;
            m_LastRequest = sql;
            string condition = ConditionOf(sql);
            if (condition != null && !m_SpecialCmdMelbetro)
            {
                if (CConfig.CUSTOM(CConfig.OEM.MELBETRO_120)) sql = SpecialRequestMelbetro(condition);
                else if (CConfig.CUSTOM(CConfig.OEM.CYLEDEX_97)) sql = SpecialRequestCyledex(condition);
                else if (CConfig.Custom == CConfig.OEM.Talvivik) sql = SpecialRequestTalvivik(condition);
                else if (CConfig.ProdNewCartOrderVisu) sql = GetProductsWithCartsAndOrdersReservationsRequest(condition);
            }
            m_WatchDog = 0;
            m_LoadingColWidth = true;
            DataTable dt = new DataTable();
            int retval = m_GSM.LoadTable(sql, dt);
            // A column that the products share with the table joined is named "table.column" (RefreshOrdersOnly reads it so); the MySQL reader names the second one "column1"
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(sql, @"(\w+)\.(\w+)\s+FROM\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                if (dt.Columns.Contains(m.Groups[2].Value) && dt.Columns.Contains(m.Groups[2].Value + "1"))
                {
                    dt.Columns[m.Groups[2].Value].ColumnName = "t_produits." + m.Groups[2].Value;
                    dt.Columns[m.Groups[2].Value + "1"].ColumnName = m.Groups[1].Value + "." + m.Groups[2].Value;
                }
            bindingSource1.DataSource = dt;
            DGV1.DataSource = null; DGV1.DataSource = bindingSource1;
            m_GSM.Error(retval);
            FendatraGrid.LoadColWidth4(DGV1);
            m_LoadingColWidth = false;
            SetColumnIndexes();
            labelCount.Text = "0 / " + dt.Rows.Count.ToString();
        }

        int ColIndex(string name)
        {
            foreach (DataGridViewColumn c in DGV1.Columns)
                if (string.Compare(c.Name, name, true) == 0) return c.Index;
            return -1;
        }

        void SetColumnIndexes()
        {
            m_COLUMN_REFERENCE = ColIndex("Reference");
            m_COLUMN_DESIGNATION = ColIndex("Designation");
            m_COLUMN_QTY = ColIndex("Quantite");
            m_COLUMN_PUA = ColIndex("PUA");
            m_COLUMN_PLACE = ColIndex("Emplacement");
            m_COLUMN_PROPERTY = ColIndex("Propriete");
            for (int i = 0; i < m_COLUMN_SST.Length; i++) m_COLUMN_SST[i] = ColIndex("sst" + (i + 1));
            m_COLUMN_SST1 = m_COLUMN_SST[0];
        }

        /// <summary>Fills t_OFenCours with the quantities of the fabrication orders in progress.</summary>
        void GetQuantitesOFenCours()
        {
            m_GSM.Open(null);
            m_GSM.DropTable("t_OFenCours");
            int err = m_GSM.NonQuery("CREATE TABLE t_OFenCours (reference VARCHAR(255), quantite DOUBLE)");
            if (err == 0)
                err = m_GSM.NonQuery("INSERT INTO t_OFenCours (reference, quantite) SELECT reference, SUM(quantite) FROM t_operations WHERE statut = '"
                    + COperation.ENCOURS.Replace("'", "''") + "' GROUP BY reference");
            m_GSM.Close();
            m_GSM.Error(err);
        }

        void RefreshOpenedFabricationOrders()
        {
            RefreshFromDB(SpecialRequestTalvivik());
        }

        #endregion

        #region SELECTION

        DataGridViewRow SelectedRow(bool Verbose)
        {
            DataGridViewRow row = DGV1.CurrentRow;
            if (DGV1.SelectedRows.Count > 0) row = DGV1.SelectedRows[0];
            if (row == null && Verbose) Local.MsgBox("Sélectionnez un produit", "Select a product");
            return row;
        }

        int GetSelectedProductID(DataGridViewRow row)
        {
            if (row == null) return -1;
            int col = ColIndex("ID");
            if (col < 0) col = 0;
            object v = row.Cells[col].Value;
            if (v == null || v == DBNull.Value) return -1;
            return Tools.ConvToInt(v);
        }

        int GetSelectedProductID(bool Verbose)
        {
            return GetSelectedProductID(SelectedRow(Verbose));
        }

        int GetSelectedProductID()
        {
            return GetSelectedProductID(false);
        }

        string GetSelectedProductReference(DataGridViewRow row)
        {
            if (row == null || m_COLUMN_REFERENCE < 0) return null;
            object v = row.Cells[m_COLUMN_REFERENCE].Value;
            return v == null ? null : v.ToString();
        }

        string GetSelectedProductReference(bool Verbose)
        {
            return GetSelectedProductReference(SelectedRow(Verbose));
        }

        string GetSelectedProductReference()
        {
            return GetSelectedProductReference(false);
        }

        List<string> GetSelectedProducts(bool Verbose)
        {
            List<string> L = new List<string>();
            foreach (DataGridViewRow row in DGV1.SelectedRows)
            {
                string r = GetSelectedProductReference(row);
                if (r != null) L.Add(r);
            }
            if (L.Count == 0 && Verbose) Local.MsgBox("Sélectionnez un produit", "Select a product");
            return L;
        }

        string GetCell(DataGridViewRow row, string col)
        {
            int i = ColIndex(col);
            if (row == null || i < 0 || row.Cells[i].Value == null) return null;
            return row.Cells[i].Value.ToString();
        }

        string GetSelectedFamily()
        {
            return GetCell(SelectedRow(false), "Famille");
        }

        string GetSelectedProductSupplier(bool Verbose)
        {
            return GetCell(SelectedRow(Verbose), "Fournisseur");
        }

        bool IsAdminUser()
        {
            return Tools.TestBit(CConfig.LoginRights, 7);
        }

        #endregion

        #region INPUT / OUTPUT

        private void buttonInput_Click(object sender, EventArgs e)
        {
            ButtonInput(false);
        }

        /// <summary>Single: input of the selected product (F_MoveIn); else a reception of several products.</summary>
        void ButtonInput(bool Single)
        {
            if (!buttonInput.Visible) return;
            if (!m_Licensed)
            {
                AskForLicense();
                return;
            }
            if (Single)
            {
                int ID = GetSelectedProductID(true);
                if (ID == -1) return;
                F_MoveIn F = new F_MoveIn();
                F.SetInput();
                F.SetCurrentProduct(ID);
                F.ShowDialog(this);
                UpdateRowFromDB();
                return;
            }
            F_Reception dlg = new F_Reception();
            dlg.SetData(GetSelectedProductID(false));
            dlg.ShowDialog(this);
            RefreshAll();
        }

        void ButtonOutputSingle()
        {
            int ID = GetSelectedProductID(true);
            if (ID == -1) return;
            if (CConfig.CUSTOM(CConfig.OEM.CROIX_ROUGE_136))
            {
                OutputPelviTec(ID);
                RefreshAll();
                return;
            }
            F_MoveOut F = new F_MoveOut();
            F.SetOutput();
            F.SetCurrentProduct(ID);
            F.ShowDialog(this);
            UpdateRowFromDB();
        }

        void ButtonOutputExpedition()
        {
            F_Expedition dlg = new F_Expedition();
            dlg.SetData(GetSelectedProductID(false));
            dlg.ShowDialog(this);
            RefreshAll();
        }

        /// <summary>Exit from a CSV file: one "reference;quantity" per line.</summary>
        void ButtonOutputCSV()
        {
            string file = FendatraFile.BrowseOpen(openFileDialog1, "CSV|*.csv");
            if (!Tools.IsValidString(file)) return;
            int done = 0;
            List<string> unknown = new List<string>();
            m_GSM.Open(null);
            foreach (string line in File.ReadAllLines(file))
            {
                string[] tok = line.Split(CConfig.SeparatorCSV);
                if (tok.Length < 2) continue;
                decimal qty = Tools.ConvToDecimal(tok[1]);
                if (qty == 0) continue;
                CProduct Prod = m_GSM.GetProductByReference(tok[0].Trim());
                if (Prod == null) { unknown.Add(tok[0]); continue; }
                if (m_GSM.Operation(Prod, -qty) == 0) done++;
            }
            m_GSM.Close();
            string msg = done.ToString() + " sorties";
            if (unknown.Count > 0) msg += "\r\nRéférences inconnues : " + string.Join(", ", unknown);
            MessageBox.Show(msg);
            RefreshAll();
        }

        /// <summary>Scanner entry: F_BarCode does the movements; the disabled side follows the buttons.</summary>
        void BarCode(bool Input, bool Output, bool Clone)
        {
            if (!Input && !Output) return;
            F_BarCode frmcb = CConfig.CodeBarre == CConfig.BC.DGV_8 ? new F_BarCodeDGV() : new F_BarCode();
            frmcb.m_Inventory = false;
            FendatraDesign.ChangeAppearance(frmcb, this.BackColor, buttonBarCode.BackColor, 0);
            frmcb.Init(m_GSM);
            frmcb.Clone(Clone);
            if (!Input) frmcb.DisableInput();
            if (!Output) frmcb.DisableOutput();
            frmcb.StartPosition = FormStartPosition.Manual;
            frmcb.Location = new Point(200, 150);
            frmcb.ShowDialog(this);
            frmcb.Dispose();
            RefreshAll();
        }

        /// <summary>GALVEZA: the selected pallets are brought back to quantity 0 (logged exit).</summary>
        void SpecialModifGalveza()
        {
            List<string> L = GetSelectedProducts(true);
            if (L.Count == 0) return;
            if (!Local.MyQuestion(this, "Remettre " + L.Count + " palette(s) en quantité 0 ?", false)) return;
            m_GSM.Open(null);
            foreach (string r in L)
            {
                CProduct P = m_GSM.GetProductByReference(r);
                if (P != null && P.Quantite != 0) m_GSM.Operation(P, -P.Quantite);
            }
            m_GSM.Close();
            RefreshAll();
        }

        /// <summary>GALVEZA: shows every product that shares the Ref2 of the clicked one.</summary>
        void SpecialDisplayGALVEZA(string reference)
        {
            if (reference == null) return;
            m_GSM.Open(null);
            CProduct P = m_GSM.GetProductByReference(reference);
            m_GSM.Close();
            if (P == null) return;
            m_SpecialCmdMelbetro = true;
            RefreshFromDB("SELECT * FROM t_produits WHERE ref2 = '" + (P.Ref[0] ?? "").Replace("'", "''") + "'");
            m_SpecialCmdMelbetro = false;
        }

        /// <summary>GARSAVEL: the codes between reference and designation are edited in the product form.</summary>
        void SpecialDisplayGarsaVel(string reference)
        {
            m_GSM.Open(null);
            int id = m_GSM.GetProductIdByReference(reference);
            m_GSM.Close();
            if (id <= 0) return;
            F_ProductModif2 dlg = new F_ProductModif2();
            dlg.SetRights(TelneRo.UC_Mother.m_Rights);
            dlg.SetCreate(false);
            dlg.Set(m_GSM, id);
            dlg.ShowDialog(this);
        }

        void PhotoClick(int row)
        {
            if (row < 0) return;
            int id = GetSelectedProductID(DGV1.Rows[row]);
            if (id == -1) return;
            string file = CPhotoAlbum.GetPhotoFile(id);
            if (Tools.IsValidString(file) && File.Exists(file)) Tools.Launcher(file);
            else Local.MsgBox("Pas de photo", "No photo");
        }

        /// <summary>PELVANEX: faulty rims of the selected pallet are created in the second stock.</summary>
        void SendToGSM2Pelvanex()
        {
            int id = GetSelectedProductID(true);
            if (id == -1) return;
            m_GSM.Open(null);
            CProduct palette = m_GSM.GetProductById(id);
            m_GSM.Close();
            if (palette == null) return;
            CProduct PA = CreateFaultedProductPelvanex(palette);
            if (PA == null) return;
            List<CProduct> L = SendProductToGSM2_Pelvanex(PA);
            MessageBox.Show(L.Count.ToString() + " jante(s) créée(s) dans le stock 2");
        }

        void PrintLabelsPelvanex(List<CProduct> Products)
        {
            if (Products == null || Products.Count == 0) return;
            UC_BarCode2 UC_b = new UC_BarCode2();
            UC_b.SetPages(new List<string>() { "Produits" });
            UC_b.InitParams();
            UC_b.ClearList();
            foreach (CProduct P in Products)
                UC_b.AddList(new CLabel4(P.Reference, P.Famille + " " + P.Ref[1], P.Ref[2], P.Comment));
            UC_b.PrintLabels();
        }

        #endregion

        #region EXPORTS

        string ExportMessage(int id, string fr)
        {
            return Local.French() ? fr : Local.Text(id);
        }

        /// <summary>Writes the grid to a file whose extension gives the format (.csv, .xls, .xlsx, .pdf).</summary>
        int ExportGridTo(string file)
        {
            string ext = Path.GetExtension(file).ToLower();
            if (ext == ".csv")
            {
                DGV.ExportCSV2(file, DGV1, null, ExportMessage(437, "dans le fichier"), ExportMessage(438, "lignes incorrectes"), CConfig.SeparatorCSV);
                return 0;
            }
            string csv = Path.ChangeExtension(file, ".csv");
            DGV.ExportCSV2(csv, DGV1, null, ExportMessage(437, "dans le fichier"), ExportMessage(438, "lignes incorrectes"), CConfig.SeparatorCSV);
            if (ext == ".pdf")
            {
                string xls = Path.ChangeExtension(file, ".xlsx");
                int r = CExcelDoc.ConvertFromCsvToXls(csv, xls, CConfig.SeparatorCSV.ToString());
                if (r != 0) return r;
                return CExcelDoc.ConvertXlsToPdf(xls, file);
            }
            return CExcelDoc.ConvertFromCsvToXls(csv, file, CConfig.SeparatorCSV.ToString());
        }

        /// <summary>Host's daily dump: the displayed list written to FileName without dialog; Mode 1 opens it.</summary>
        public void ExportExcel(string FileName, int Mode)
        {
            DGV1.ClearSelection();
            int r = ExportGridTo(FileName);
            if (r != 0) MessageBox.Show("Export " + FileName + " : " + r);
            else if (Mode != 0) Tools.Launcher(FileName, true);
        }

        void ExportExcel(string Export, bool OpenFile)
        {
            string filter = "Excel(.xlsx)|*.xlsx";
            if (Export.Contains(".xls") && !Export.Contains(".xlsx")) filter = "Excel(.xls)|*.xls";
            if (Export == "PDF") filter = "PDF|*.pdf";
            if (Export == "CATM-EBP.csv") filter = "CSV|*.csv";
            string file = FendatraFile.BrowseSave(saveFileDialog1, filter);
            if (!Tools.IsValidString(file)) return;
            if (Export == "CATM-EBP.csv") LibGSM_Export.ExportCsvRefQty(DGV1, file);
            else if (ExportGridTo(file) != 0) { Local.MsgBox("Erreur d'export", "Export error"); return; }
            if (OpenFile) Tools.Launcher(file, true);
        }

        void ExportCSV(bool OpenFile)
        {
            string file = FendatraFile.BrowseSave(saveFileDialog1, "CSV|*.csv");
            if (!Tools.IsValidString(file)) return;
            DGV.ExportCSV2(file, DGV1, ExportMessage(436, "Enregistré"), ExportMessage(437, "dans le fichier"), ExportMessage(438, "lignes incorrectes"), CConfig.SeparatorCSV);
            if (OpenFile) Tools.Launcher(file, true);
        }

        /// <summary>"Web ..." choices: an HTML table of the displayed products in .\HTML; "Web FTP" sends reference/quantity.</summary>
        void ExportWeb(string Export)
        {
            if (Export == "Web FTP") { SendRefQtyToFTP(); return; }
            string dir = Path.Combine(Environment.CurrentDirectory, "HTML");
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, Export.Replace(' ', '_') + ".html");
            using (StreamWriter sw = new StreamWriter(file, false, System.Text.Encoding.UTF8))
            {
                sw.WriteLine("<html><head><meta charset=\"utf-8\"><title>" + System.Net.WebUtility.HtmlEncode(Export) + "</title></head><body><table border=\"1\"><tr>");
                foreach (DataGridViewColumn c in DGV1.Columns)
                    if (c.Visible) sw.Write("<th>" + System.Net.WebUtility.HtmlEncode(c.HeaderText) + "</th>");
                sw.WriteLine("</tr>");
                foreach (DataGridViewRow row in DGV1.Rows)
                {
                    sw.Write("<tr>");
                    foreach (DataGridViewColumn c in DGV1.Columns)
                        if (c.Visible) sw.Write("<td>" + System.Net.WebUtility.HtmlEncode(Convert.ToString(row.Cells[c.Index].Value)) + "</td>");
                    sw.WriteLine("</tr>");
                }
                sw.WriteLine("</table></body></html>");
            }
            Tools.Launcher(file, true);
        }

        void ExportEBP(Form Owner, DataGridView Grid)
        {
            int num = Persistant.GetInt("ExportEBP.txt");
            CEBP ebp = new CEBP();
            ebp.ExportEBP_FTP(Grid, num, "STOCK");
            Persistant.Increment("ExportEBP.txt");
        }

        /// <summary>Creates the selected products (all displayed when none is selected) in Pennylane.</summary>
        void ExportPENNYLANE(Form Owner, DataGridView Grid)
        {
            LibJson.CJSON_Pennylane P = new LibJson.CJSON_Pennylane();
            P.Init(CConfig.GetValue("PENNYLANE", "URL"), CConfig.GetValue("PENNYLANE", "TOKEN"));
            int errors = 0, count = 0;
            System.Collections.IEnumerable rows = Grid.SelectedRows.Count > 0 ? (System.Collections.IEnumerable)Grid.SelectedRows : Grid.Rows;
            foreach (DataGridViewRow row in rows)
            {
                LibJson.CJSON_Pennylane.CPennyLaneProduct PP = new LibJson.CJSON_Pennylane.CPennyLaneProduct();
                PP.reference = GetCell(row, "Reference");
                PP.source_id = GetCell(row, "ID");
                PP.label = GetCell(row, "Designation");
                PP.description = PP.label;
                PP.price_before_tax = Tools.ConvToDecimal(GetCell(row, "PUV"));
                PP.price = PP.price_before_tax;
                string res = P.CreateProduct(PP);
                count++;
                if (res == null) errors++;
            }
            MessageBox.Show(Owner, count + " produits envoyés, " + errors + " erreurs");
        }

        void ExportBrimefen()
        {
            LibGSM_Excel_Exports_Brimefen.m_Inventory = false;
            LibGSM_Excel_Exports_Brimefen.ExportInventoryBrimefen(m_GSM, "t_produits");
        }

        /// <summary>Inventory export from the filter combos (famille, reference, designation, emplacement).</summary>
        public static void ExportInventorySpecific(List<ComboBox> Combos, LibGSM GSM, string Table, bool Detailed)
        {
            string[] cols = { "famille", "reference", "designation", "emplacement" };
            string filter = null;
            for (int i = 0; i < Combos.Count && i < cols.Length; i++)
            {
                string t = Combos[i].Text;
                if (!Tools.IsValidString(t)) continue;
                string f = Table + "." + cols[i] + " like '%" + t.Replace("'", "''") + "%'";
                filter = filter == null ? f : filter + " AND " + f;
            }
            if (!Detailed)
            {
                string f = Table + ".Reel <> -1";
                filter = filter == null ? f : filter + " AND " + f;
            }
            LibGSM_Excel_Exports_Brimefen.ExportInventoryBrimefen(GSM, Table, filter);
        }

        /// <summary>LEMTRO: stock value with the devaluation rate given by the user, exported to CSV.</summary>
        void ExportDevaluation()
        {
            FendatraMessageForm f = new FendatraMessageForm();
            CConfig.ChangeAppearance(f);
            decimal rate = Tools.ConvToDecimal(f.GetString("Taux de dépréciation (%)", "0", "Dépréciation"));
            string file = FendatraFile.BrowseSave(saveFileDialog1, "CSV|*.csv");
            if (!Tools.IsValidString(file)) return;
            char S = CConfig.SeparatorCSV;
            decimal total = 0;
            using (StreamWriter sw = new StreamWriter(file, false, System.Text.Encoding.UTF8))
            {
                sw.WriteLine("Reference" + S + "Designation" + S + "Quantite" + S + "PUA" + S + "Valeur" + S + "Valeur dépréciée");
                foreach (DataGridViewRow row in DGV1.Rows)
                {
                    decimal q = Tools.ConvToDecimal(GetCell(row, "Quantite"));
                    decimal pua = Tools.ConvToDecimal(GetCell(row, "PUA"));
                    decimal v = q * pua, d = v * (100 - rate) / 100;
                    total += d;
                    sw.WriteLine(GetCell(row, "Reference") + S + GetCell(row, "Designation") + S + q + S + pua + S + v + S + d);
                }
                sw.WriteLine("" + S + S + S + S + "Total" + S + total);
            }
            Tools.Launcher(file, true);
        }

        /// <summary>LEMTRO2 special button: total stock value with and without devaluation.</summary>
        void DevaluationLemtronic2()
        {
            FendatraMessageForm f = new FendatraMessageForm();
            CConfig.ChangeAppearance(f);
            decimal rate = Tools.ConvToDecimal(f.GetString("Taux de dépréciation (%)", "0", "Dépréciation"));
            decimal total = 0;
            foreach (DataGridViewRow row in DGV1.Rows)
                total += Tools.ConvToDecimal(GetCell(row, "Quantite")) * Tools.ConvToDecimal(GetCell(row, "PUA"));
            MessageBox.Show("Valeur du stock : " + total.ToString("0.00") + "\r\nValeur dépréciée : " + (total * (100 - rate) / 100).ToString("0.00"));
        }

        #endregion
    }
}
