using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cash;
using IxroZa;
using TelneRo;
using Xunit;
using ZentaLin;

namespace GSM.Tests
{
    /// <summary>
    /// The till (Cash): its settings, basket totals, payment split, ticket number, the NF525
    /// journal t_nf and the stock exit, on the local MariaDB of db/init.sh (GSM_TEST_DB).
    /// Each test runs in a folder of its own (the till keeps its counters in files).
    /// </summary>
    public class CashTests : IDisposable
    {
        static readonly string Conn = Environment.GetEnvironmentVariable("GSM_TEST_DB")
            ?? "Server=127.0.0.1;Port=3306;Database=gsm;Uid=gsm;Pwd=gsm;SslMode=None;Convert Zero Datetime=True;CharSet=utf8mb4";
        readonly string m_OldDir = Environment.CurrentDirectory;
        readonly string m_Dir = Path.Combine(Path.GetTempPath(), "cash_" + Guid.NewGuid().ToString("N"));
        readonly LibSQL m_Sql = new LibSQL();
        // sale numbers far from the till's own ones
        readonly int m_Sale = 900000 + new Random().Next(99999);

        public CashTests()
        {
            Directory.CreateDirectory(m_Dir);
            Environment.CurrentDirectory = m_Dir;
            CConfig.Connection = Conn;
            m_Sql.SetConnexionString(Conn);
            Config("");
        }

        public void Dispose()
        {
            m_Sql.NonQuery("DELETE FROM t_nf WHERE vente >= 900000 OR famille LIKE 'CASH_9%'");
            Environment.CurrentDirectory = m_OldDir;
            try { Directory.Delete(m_Dir, true); } catch { }
        }

        static void Config(string cash)
        {
            File.WriteAllText("GSM.ini", "[CASH]\r\n" + cash);
            File.WriteAllText("cash_TVA.txt", "20%\r\n");   // the VAT list the basket's Load makes
            Assert.Equal(0, CCashConfig.Open("GSM.ini"));
        }

        [Fact]
        public void SettingsComeFromTheCashSection()
        {
            Config("MONEY=CHF\r\nCOL_HT=PUV\r\nREMISE=2\r\nGRID_TVA=0\r\nPRINT_TVA=5.5%\r\n");
            Assert.Equal("CHF", CCashConfig.Money);
            Assert.Equal("PUV", CCashConfig.Col_HT);
            Assert.Null(CCashConfig.Col_TTC);
            Assert.Equal(CCashConfig.TRemise.Detaille_2, CCashConfig.Remise);
            Assert.False(CCashConfig.GetBoolCash("GRID_TVA", true));
            Assert.True(CCashConfig.GetBoolCash("GRID_HT", true));
            Assert.Equal(5.5m, CCashConfig.Print_TVA);
            // CHF amounts are rounded to 0.05
            Assert.Equal(12.05m, CashTools.AddTax(10.04m, 20));
            Assert.NotEqual(0, CCashConfig.Open("missing.ini"));
        }

        [Fact]
        public void BasketLineTotalsFollowPriceQuantityAndDiscount()
        {
            Config("COL_TTC=PUV\r\nPRINT_TVA=20\r\n");
            File.WriteAllText("cash_TVA.txt", "0%\r\n");
            File.WriteAllText("cash_remise.txt", "0%\r\n10%\r\n");
            UC_DataGrid grid = new UC_DataGrid();
            grid.Init(new LibGSM(), null);
            Assert.Equal(0, grid.ApendToDataGrid(new CProduct { Reference = "R1", Designation = "D1", PUV = 12 }, 2));
            Assert.Equal(24m, grid.GetTotalFromGrid("TTC"));
            Assert.Equal(20m, grid.GetTotalFromGrid("HT"));

            grid.DGV1.Rows[0].Cells["Remise"].Value = "10%";
            typeof(UC_DataGrid).GetMethod("UpdateGrid", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { 0, "Remise" });
            Assert.Equal(21.6m, grid.GetTotalFromGrid("Final"));
            Assert.Equal(18m, grid.GetTotalFromGrid("HT"));
        }

        static T Ctl<T>(Form f, string name) { return (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f); }

        [Fact]
        public void PaymentIsSavedOnlyWhenTheModesCoverTheTotalAndCashGivesChange()
        {
            CashTools.CTicketData ticket = new CashTools.CTicketData { Total = 42.5m, TTC = 42.5m };
            F_Payment f = new F_Payment();
            f.Set(new LibGSM(), null, ticket);
            f.Show();
            Ctl<CheckBox>(f, "checkBoxCash").Checked = true;
            Ctl<CheckBox>(f, "checkBoxCB").Checked = true;
            Ctl<TextBox>(f, "textBoxCB").Text = "20";
            Ctl<TextBox>(f, "textBoxCash").Text = "10";
            Assert.False(Ctl<Button>(f, "buttonSave").Enabled);

            Ctl<TextBox>(f, "textBoxCash").Text = "30";
            Assert.Equal(-7.5m, ticket.Rendu);
            Assert.False(Ctl<Button>(f, "buttonSave").Enabled);
            Ctl<Button>(f, "buttonCashBackOK").PerformClick();
            Assert.True(Ctl<Button>(f, "buttonSave").Enabled);
            Assert.Equal(30m, ticket.Cash);
            Assert.Equal(20m, ticket.CCB);
            f.Close();

            // the day's cash takes the cash less the change
            CashTools.UpdateCashRegister(ticket);
            Assert.Equal(22.5m, Tools.ConvToDecimal(Persistant2.Get("EncaissementEspecesJourCash.txt")));
        }

        [Fact]
        public void PaymentTakesTheTicketNumberAfterTheLastCountedOne()
        {
            CashTools.TicketNumberSet(m_Sale);
            CashLog log = new CashLog();
            Assert.Equal(0, log.Open());
            CashTools.CTicketData ticket = new CashTools.CTicketData { CCB = 5 };
            Assert.Equal(0, log.InsertPayment(ticket));
            Assert.Equal(m_Sale + 1, ticket.ID);
            // counted after the sale: the next ticket gets the following number
            CashTools.TicketNumberInc();
            Assert.Equal(0, log.InsertPayment(ticket));
            Assert.Equal(m_Sale + 2, ticket.ID);
            log.Close();
        }

        [Fact]
        public void JournalHoldsOneRowPerPaymentModeAndPerProduct()
        {
            CashTools.TicketNumberSet(m_Sale);
            CashLog log = new CashLog();
            Assert.Equal(0, log.Open());
            CashTools.CTicketData ticket = new CashTools.CTicketData { Cash = 50, Rendu = -12.5m, CCB = 10, MultiTVA = 7.92m };
            Assert.Equal(0, log.InsertPayment(ticket));
            Assert.Equal(0, log.Insert(ticket.ID, "CASH_" + ticket.ID, "REF1", -2, 39.58m, 20));
            var lines = log.GetListLineNF525(ticket.ID);
            log.Close();

            Assert.Equal(new[] { "CASH", "CB", "Rendu", "TVA", "CASH_" + ticket.ID }, lines.ConvertAll(l => l.Familly).ToArray());
            Assert.Equal(-12.5m, lines[2].Price);
            Assert.Equal("REF1", lines[4].Reference);
            Assert.Equal(-2m, lines[4].Quantity);
            Assert.Equal(20m, lines[4].TVA);
            Assert.Equal(DateTime.Today, lines[0].Date.Date);
        }

        [Fact]
        public void DayJournalSumsEachPaymentModeAndLeavesOutProductRows()
        {
            DataTable t = new DataTable();
            t.Columns.Add("Famille");
            t.Columns.Add("prix", typeof(double));
            t.Rows.Add("CASH", 50.0);
            t.Rows.Add("Rendu", -12.5);
            t.Rows.Add("CB", 10.0);
            t.Rows.Add("TVA", 7.5);
            t.Rows.Add("CASH_1", 39.58);
            F_Fdc2 f = new F_Fdc2();
            Ctl<DataGridView>(f, "DGV1").DataSource = t;
            typeof(F_Fdc2).GetMethod("CalculateSum", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { 0m });
            Assert.Equal(CashTools.DV(47.5m), Ctl<Label>(f, "labelValSold").Text);
            Assert.Equal(CashTools.DV(37.5m), Ctl<Label>(f, "labelValCash").Text);
            Assert.Equal(CashTools.DV(10m), Ctl<Label>(f, "labelValCB").Text);
            Assert.Equal(CashTools.DV(7.5m), Ctl<Label>(f, "labelValTVA").Text);
        }

        [Fact]
        public void CancellationIsASaleOfItsOwnThatMarksTheCancelledOne()
        {
            CashLog log = new CashLog();
            Assert.Equal(0, log.Open());
            Assert.Equal(0, log.Insert(m_Sale, "CASH_" + m_Sale, "REF1", -1, 10, 20));
            Assert.False(log.IsSaleAlreadyCancelled(m_Sale));
            Assert.Equal(0, log.Insert(m_Sale + 1, "CASH_" + m_Sale + "_CANCELATION", "REF1", 1, -10, 20));
            Assert.True(log.IsSaleAlreadyCancelled(m_Sale));
            Assert.True(log.IsSaleACancelation(m_Sale + 1));
            Assert.False(log.IsSaleACancelation(m_Sale));
            log.Close();
        }

        [Fact]
        public void StockExitLowersTheStockAndWritesLogbookAndJournal()
        {
            Config("COL_TTC=PUV\r\nPRINT_TVA=20\r\n");
            string reference = "CT" + m_Sale;
            Assert.Equal(0, m_Sql.NonQuery("INSERT INTO t_produits (Reference, Designation, Famille, PUV, Quantite) VALUES ('" + reference + "', 'Vis', 'F', 12, 10)"));
            try
            {
                LibGSM gsm = new LibGSM();
                gsm.SetConnexionString(Conn);
                gsm.Open();
                COutputGSM v = new COutputGSM { m_Prod = gsm.GetProductByReference(reference), m_Qty = 3, m_FinalUnitPrice = 10, m_TVA = 20 };
                CashTools.CTicketData ticket = new CashTools.CTicketData { ID = m_Sale };
                CashLog log = new CashLog();
                log.Open();
                CashTools.SortieStock(gsm, log, ticket, v);
                log.Close();

                Assert.Equal(7m, gsm.GetProductByReference(reference).Quantite);
                Assert.Equal(-3m, Tools.ConvToDecimal3(gsm.GetValue("SELECT Mouvement FROM t_journal WHERE Type = 'CASH_" + m_Sale + "' AND Reference = '" + reference + "'")));
                var lines = log.GetListLineNF525(m_Sale);
                Assert.Single(lines);
                Assert.Equal(30m, lines[0].Price);
                Assert.Equal(-3m, lines[0].Quantity);
                // a basket row whose quantity is typed down to 0 is still read
                UC_DataGrid grid = new UC_DataGrid();
                grid.Init(gsm, null);
                grid.ApendToDataGrid(gsm.GetProductByReference(reference), 1);
                grid.DGV1.Rows[0].Cells["Quantité"].Value = "0";
                Call(grid, "dataGridView1_CellEndEdit", grid.DGV1, new DataGridViewCellEventArgs(grid.DGV1.Columns["Quantité"].Index, 0));
                Assert.Equal(0m, grid.GetVente(0).m_Qty);
                gsm.Close();
            }
            finally
            {
                m_Sql.NonQuery("DELETE FROM t_journal WHERE Reference = '" + reference + "'");
                m_Sql.NonQuery("DELETE FROM t_produits WHERE Reference = '" + reference + "'");
            }
        }

        // The till as Cash.exe starts it in the test folder: the DLLs it looks for, GSM.ini with the
        // test base and the [CASH] settings given, then its Load.
        AA_MainCashForm Till(string cash)
        {
            File.WriteAllText("IxroZa.dll", "");
            File.WriteAllText("TelneRo.dll", "");
            File.WriteAllText("GSM.ini", "[DIVERS]\r\nCONNECTION=" + Conn + "\r\n[CASH]\r\nFASTEXIT=1\r\nMAXIMIZED=0\r\n" + cash);
            AA_MainCashForm f = new AA_MainCashForm();
            f.Show();
            Application.DoEvents();
            return f;
        }

        // Runs Act while a timer hands each new visible window that Is picks to Answer.
        static void Answering(Func<Form, bool> Is, Action<Form> Answer, Action Act)
        {
            var done = new System.Collections.Generic.List<Form>();
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && Is(f) && !done.Contains(f)) { done.Add(f); Answer(f); return; }
            };
            t.Start();
            try { Act(); } finally { t.Dispose(); }
        }

        static bool IsMessage(Form f) { return f.GetType().Name == "MessageBoxForm"; }

        static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        // The texts of a line printer (CLinePrinter2), joined by "|".
        static string Printed(object printer)
        {
            var lines = (System.Collections.Generic.List<CPrintLine2>)typeof(CLinePrinter2).GetField("m_Lines", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(printer);
            FieldInfo text = typeof(CPrintLine2).GetField("Text", BindingFlags.NonPublic | BindingFlags.Instance);
            return "|" + string.Join("|", lines.ConvertAll(l => (string)text.GetValue(l))) + "|";
        }

        // The texts of a print preview's document, then the preview is closed.
        static string PreviewText(Form f)
        {
            f.Close();
            return Printed(((PrintPreviewDialog)f).Document);
        }

        string Product(string reference, decimal puv)
        {
            Assert.Equal(0, m_Sql.NonQuery("INSERT INTO t_produits (Reference, Designation, Famille, PUV, Quantite) VALUES ('" + reference + "', 'Art " + reference + "', 'F', " + puv.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", 100)"));
            return reference;
        }

        void DropProducts(string like)
        {
            m_Sql.NonQuery("DELETE FROM t_journal WHERE Reference LIKE '" + like + "'");
            m_Sql.NonQuery("DELETE FROM t_produits WHERE Reference LIKE '" + like + "'");
        }

        [Fact]
        public void ReducedRightsKeepPayDisabledWhenArticlesAreAdded()
        {
            AA_MainCashForm f = Till("COL_TTC=PUV\r\n");
            try
            {
                Button pay = Ctl<Button>(f, "buttonPayment");
                CCashConfig.Login = true;
                CCashConfig.LoginRights = 0;   // a wrong password
                f.userControlPanier.ApendToDataGrid(new CProduct { Reference = "R1", Designation = "D1", PUV = 12 }, 1);
                f.PanierChangedEvent();
                Assert.False(pay.Enabled);
                CCashConfig.LoginRights = 2;   // rights bit 1
                f.PanierChangedEvent();
                Assert.True(pay.Enabled);
            }
            finally
            {
                CCashConfig.Login = false;
                f.Close();
            }
        }

        [Fact]
        public void ProductCreatedFromTheTillIsSavedUnderTheScannedCodeAndComesBackOk()
        {
            string reference = "CN" + m_Sale;
            LibGSM gsm = new LibGSM();
            gsm.SetConnexionString(Conn);
            F_ProductModif2 f = new F_ProductModif2();
            try
            {
                // as AA_MainCashForm.CreateNewProduct: the unknown code scanned, then Enregistrer
                f.Set(gsm, -1);
                f.SetCreate(true);
                f.SetBarCode(reference);
                Answering(w => w is F_ProductModif2 || IsMessage(w), w => { if (IsMessage(w)) w.Close(); else w.BeginInvoke(new Action(() => Call(w, "buttonSave_Click", null, EventArgs.Empty))); }, () => f.ShowDialog());
                Assert.Equal(DialogResult.OK, f.DialogResult);
                gsm.Open();
                Assert.NotNull(gsm.GetProductByReference(reference));
                gsm.Close();
            }
            finally
            {
                DropProducts(reference);
            }
        }

        [Fact]
        public void HeaderPickAndEnglishEditsRecomputeTheBasket()
        {
            Config("COL_TTC=PUV\r\nPRINT_TVA=20\r\nFRENCH=0\r\n");
            File.WriteAllText("cash_remise.txt", "0%\r\n10%\r\n");
            UC_DataGrid grid = new UC_DataGrid();
            grid.Init(new LibGSM(), null);
            grid.ApendToDataGrid(new CProduct { Reference = "R1", Designation = "D1", PUV = 10 }, 1);
            // Mono raises only ColumnHeaderMouseClick for a click on the Remise header
            Answering(w => w is FendatraSelectForm, w =>
            {
                foreach (Control c in w.Controls) if (c is RadioButton && c.Text == "10%") ((RadioButton)c).Checked = true;
                foreach (Control c in w.Controls) if (c.Name == "buttonOK") ((Button)c).PerformClick();
            }, () => Call(grid.DGV1, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(grid.DGV1.Columns["Remise"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0))));
            Assert.Equal(9m, grid.GetTotalFromGrid("Final"));
            // a quantity typed with English headers ("Quantity")
            grid.DGV1.Rows[0].Cells["Quantité"].Value = "3";
            Call(grid, "dataGridView1_CellEndEdit", grid.DGV1, new DataGridViewCellEventArgs(grid.DGV1.Columns["Quantité"].Index, 0));
            Assert.Equal(27m, grid.GetTotalFromGrid("Final"));
        }

        [Fact]
        public void SavedBasketIsOfferedAndLoadsBack()
        {
            Config("COL_TTC=PUV\r\nPRINT_TVA=20\r\nLIST=1\r\n");
            UC_DataGrid grid = new UC_DataGrid();
            grid.Init(new LibGSM(), null);
            grid.ApendToDataGrid(new CProduct { Reference = "R1", Designation = "D1", PUV = 12 }, 2);
            Call(grid, "buttonListSave_Click", null, EventArgs.Empty);
            grid.Clear();
            grid.ChangeWidth(900, 300);   // the list of saved baskets is read again
            ComboBox lists = (ComboBox)typeof(UC_DataGrid).GetField("comboBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
            Assert.Contains("0001", lists.Items.Cast<object>().Select(o => o.ToString()));
            lists.Text = "0001";
            Answering(IsMessage, w => w.Close(), () => Call(grid, "buttonLoad_Click", null, EventArgs.Empty));
            Assert.Equal(1, grid.DGV1.RowCount);
            Assert.Equal(24m, grid.GetTotalFromGrid("Final"));
        }

        [Fact]
        public void BasketSavedWithEnglishHeadersLoadsBack()
        {
            Config("COL_TTC=PUV\r\nPRINT_TVA=20\r\nLIST=1\r\nFRENCH=0\r\n");
            UC_DataGrid grid = new UC_DataGrid();
            grid.Init(new LibGSM(), null);
            grid.ApendToDataGrid(new CProduct { Reference = "R1", Designation = "D1", PUV = 12 }, 2);
            Call(grid, "buttonListSave_Click", null, EventArgs.Empty);
            grid.Clear();
            ((ComboBox)typeof(UC_DataGrid).GetField("comboBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid)).Text = "0001";
            Answering(IsMessage, w => w.Close(), () => Call(grid, "buttonLoad_Click", null, EventArgs.Empty));
            // the till's totals after the load
            Assert.Equal(24m, grid.GetTotalFromGrid("TTC"));
            Assert.Equal(20m, grid.GetTotalFromGrid("HT"));
        }

        [Fact]
        public void TillTotalFollowsTheBasketAfterAMissingList()
        {
            AA_MainCashForm f = Till("COL_TTC=PUV\r\nPRINT_TVA=20\r\nLIST=1\r\n");
            try
            {
                ((ComboBox)typeof(UC_DataGrid).GetField("comboBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f.userControlPanier)).Text = "absente";
                Answering(IsMessage, w => w.Close(), () => Call(f.userControlPanier, "buttonLoad_Click", null, EventArgs.Empty));
                f.userControlPanier.ApendToDataGrid(new CProduct { Reference = "R1", Designation = "D1", PUV = 19.5m }, 1);
                f.PanierChangedEvent();
                Assert.Equal("19.50 EUR", Ctl<Label>(f, "labelTotal").Text);
            }
            finally
            {
                f.Dispose();
            }
        }

        [Fact]
        public void PaymentWithNoRememberedModeCannotBeSaved()
        {
            F_Payment f = new F_Payment();
            f.Set(new LibGSM(), null, new CashTools.CTicketData { Total = 6.5m, TTC = 6.5m });
            f.Show();
            Assert.False(Ctl<Button>(f, "buttonSave").Enabled);
            f.Close();
        }

        [Fact]
        public void AccountPaymentIsDebitedOncePerSale()
        {
            string client = "CLT" + m_Sale;
            Assert.Equal(0, m_Sql.NonQuery("INSERT INTO t_clients (Societe, Fax) VALUES ('" + client + "', '100')"));
            AA_MainCashForm f = Till("COL_TTC=PUV\r\nPRINT_TVA=20\r\nCLIENT=1\r\nCLIENTACCOUNT=1\r\n");
            try
            {
                LibGSM gsm = new LibGSM();
                gsm.SetConnexionString(Conn);
                gsm.Open();
                f.userControlPanier.ApendToDataGrid(gsm.GetProductByReference(Product("CA" + m_Sale, 10)), 1);
                f.userControlPanier.ApendToDataGrid(gsm.GetProductByReference(Product("CB" + m_Sale, 5)), 2);
                gsm.Close();
                CashTools.CTicketData ticket = (CashTools.CTicketData)typeof(AA_MainCashForm).GetField("m_Ticket", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                ticket.ID = m_Sale;
                ticket.Client = client;
                ticket.Account = 20;
                // the sale is closed, then "Sans ticket"
                Answering(w => w is F_PrintTicket, w => Ctl<Button>(w, "buttonCancel").PerformClick(), () => Call(f, "CloseSale2"));
                Assert.Equal(80m, Tools.ConvToDecimal(m_Sql.GetValue("SELECT Fax FROM t_clients WHERE Societe = '" + client + "'")));
            }
            finally
            {
                f.Close();
                m_Sql.NonQuery("DELETE FROM t_clients WHERE Societe = '" + client + "'");
                DropProducts("C_" + m_Sale);
            }
        }

        [Fact]
        public void TicketFormatsPrintTheBasketLinesAndTotal()
        {
            Config("COL_TTC=PUV\r\nPRINT_TVA=20\r\nPRINT_A4_MODEL=FACTURE\r\n");
            File.Copy(Path.Combine(m_OldDir, "FACTURE.xlsx"), "FACTURE.xlsx");
            string reference = Product("CP" + m_Sale, 15);
            try
            {
                UC_DataGrid grid = new UC_DataGrid();
                grid.Init(new LibGSM(), null);
                grid.ApendToDataGrid(new CProduct { Reference = reference, Designation = "Marteau", PUV = 15 }, 2);
                CashTools.CTicketData ticket = new CashTools.CTicketData { ID = m_Sale, Total = 30, TTC = 30, HT = 25, CCB = 30 };
                F_PrintTicket f = new F_PrintTicket();
                f.Set(grid.DGV1, ticket);
                f.Show();
                Ctl<CheckBox>(f, "checkBoxPreview").Checked = true;
                Ctl<RadioButton>(f, "radioButtonTwoTickets").Checked = true;
                var shown = new System.Collections.Generic.List<string>();
                foreach (int format in new[] { 2, 3, 15 })
                {
                    CCashConfig.Print_Format = format;
                    Answering(w => w is PrintPreviewDialog, w => shown.Add(PreviewText(w)), () => Call(f, "PrintTicket"));
                }
                Assert.Equal(4, shown.Count);
                Assert.Contains("15 EUR", shown[0]);      // format 2: unit price and total
                Assert.Contains("30 EUR", shown[0]);
                Assert.Contains("25.0 EUR", shown[1]);    // format 3: the line amount and the total
                Assert.Contains("|Net à payer|30 EUR|", shown[1]);
                Assert.Equal(shown[2], shown[3]);         // format 15: two same tickets
                // format 10: the A4 ticket from FACTURE.xlsx holds the line
                CCashConfig.Print_Format = 10;
                Ctl<CheckBox>(f, "checkBoxPreview").Checked = false;
                Call(f, "PrintTicket");
                f.Close();
                Directory.CreateDirectory("Temp");
                Assert.Equal(0, CExcelDoc.ConvertExcelToCSV(Path.Combine("DOC", "FACTURE_" + m_Sale.ToString("00000") + ".xlsx"), ';'));
                string sheet = File.ReadAllText(CExcelDoc.m_CSV_FILE);
                Assert.Contains(reference, sheet);
                Assert.Matches(@"TOTAL TTC;30(\.0+)? EUR", sheet);
            }
            finally
            {
                DropProducts(reference);
            }
        }

        [Fact]
        public void TicketPrintedAgainKeepsTheGlobalDiscountOffTheTotal()
        {
            Config("COL_TTC=PUV\r\nPRINT_TVA=20\r\n");
            UC_DataGrid grid = new UC_DataGrid();
            grid.Init(new LibGSM(), null);
            grid.ApendToDataGrid(new CProduct { Reference = "R1", Designation = "Marteau", PUV = 15 }, 2);
            CashTools.CTicketData ticket = new CashTools.CTicketData { ID = m_Sale, Total = 25, TTC = 25, CCB = 25, RemiseGlobale = 5 };
            F_PrintTicket f = new F_PrintTicket();
            f.Set(grid.DGV1, ticket);
            f.Show();
            Ctl<CheckBox>(f, "checkBoxPreview").Checked = true;
            Ctl<RadioButton>(f, "radioButtonTwoTickets").Checked = true;
            var shown = new System.Collections.Generic.List<string>();
            foreach (int format in new[] { 12, 12, 15 })   // format 12: "Double" then "Imprimer"; 15: two tickets
            {
                CCashConfig.Print_Format = format;
                Answering(w => w is PrintPreviewDialog, w => shown.Add(PreviewText(w)), () => Call(f, "PrintTicket"));
            }
            f.Close();
            // the standard ticket reads a grid of its own columns
            DataGridView dgv = new DataGridView();
            foreach (string column in new[] { "Article", "Designation", "Quantité", "Final" }) dgv.Columns.Add(column, column);
            dgv.Rows.Add("R1", "Marteau", "2", "30");
            CPrint standard = new CPrint();
            standard.Set(dgv, new CashTools.CTicketData { ID = m_Sale, RemiseGlobale = 5 });
            Answering(w => w is PrintPreviewDialog, w => shown.Add(PreviewText(w)), () => { standard.PrintWithGraphicsStandard(true); standard.PrintWithGraphicsStandard(true); });
            Assert.Equal(6, shown.Count);
            Assert.All(shown, s => Assert.Matches(@"\|TOTAL A PAYER\| *25(\.0)? EUR\|", s));
            Assert.Contains("|TVA 20%|5.00 EUR|", shown[3]);   // the second format 15 ticket: the VAT of its own lines, not added to the first's
        }

        [Fact]
        public void Format3TicketGoesToThePrinterAfterItsPreview()
        {
            Config("COL_TTC=PUV\r\nPRINT_TVA=20\r\nPRINT_FORMAT=3\r\n");
            UC_DataGrid grid = new UC_DataGrid();
            grid.Init(new LibGSM(), null);
            grid.ApendToDataGrid(new CProduct { Reference = "R1", Designation = "Marteau", PUV = 15 }, 2);
            F_PrintTicket f = new F_PrintTicket();
            f.Set(grid.DGV1, new CashTools.CTicketData { ID = m_Sale, Total = 30, TTC = 30 });
            f.Show();
            Ctl<CheckBox>(f, "checkBoxPreview").Checked = true;
            var previews = new System.Collections.Generic.List<bool>();
            Answering(w => w is PrintPreviewDialog, w =>
            {
                ((PrintPreviewDialog)w).Document.PrintPage += (s, e) => previews.Add(((System.Drawing.Printing.PrintDocument)s).PrintController.IsPreview);
                using (var b = new System.Drawing.Bitmap(100, 100))   // the preview is drawn (if not yet)
                    Call(w.Controls.OfType<PrintPreviewControl>().First(), "OnPaint", new PaintEventArgs(System.Drawing.Graphics.FromImage(b), new System.Drawing.Rectangle(0, 0, 100, 100)));
                w.Close();
            }, () => Call(f, "PrintTicket"));
            f.Dispose();
            Assert.False(previews.Last());   // the page printed after the preview went to the printer
        }

        [Fact]
        public void A4ReceiptShowsTheLineDiscountNotTheVat()
        {
            Config("COL_TTC=PUV\r\nPRINT_TVA=20\r\n");
            File.WriteAllText("cash_remise.txt", "0%\r\n10%\r\n");
            string reference = Product("CR" + m_Sale, 10);
            try
            {
                UC_DataGrid grid = new UC_DataGrid();
                grid.Init(new LibGSM(), null);
                grid.ApendToDataGrid(new CProduct { Reference = reference, Designation = "Vis", PUV = 10 }, 3);
                CPrintRemi pr = new CPrintRemi();
                pr.Set(grid.DGV1, new CashTools.CTicketData { ID = m_Sale, Total = 30, TTC = 30, CCB = 30 }, false, false);
                pr.PrintTalvivik(false);
                // no discount on the line: no "Remise" although HT (25) is below 3 x 10
                Assert.DoesNotContain("|Remise", Printed(typeof(CPrintRemi).GetField("LP", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pr)));
            }
            finally
            {
                DropProducts(reference);
            }
        }

        [Fact]
        public void DayJournalOfAnEmptyRangeShowsZero()
        {
            DataTable t = new DataTable();
            t.Columns.Add("Famille");
            t.Columns.Add("prix", typeof(double));
            t.Rows.Add("CB", 10.0);
            F_Fdc2 f = new F_Fdc2();
            Ctl<DataGridView>(f, "DGV1").DataSource = t;
            typeof(F_Fdc2).GetMethod("CalculateSum", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { 0m });
            t.Rows.Clear();
            typeof(F_Fdc2).GetMethod("CalculateSum", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { 0m });
            Assert.Equal(CashTools.DV(0m), Ctl<Label>(f, "labelValSold").Text);
            Assert.Equal(CashTools.DV(0m), Ctl<Label>(f, "labelValCB").Text);
        }

        [Fact]
        public void SaleDetailKeepsTheVatChangedInTheBasket()
        {
            Config("COL_TTC=PUV\r\nPRINT_TVA=20\r\n");
            string reference = Product("CS" + m_Sale, 3.5m);
            try
            {
                CashLog log = new CashLog();
                Assert.Equal(0, log.Open());
                // 3 sold at 3.15 with the VAT set to 0% in the basket: logged 9.45 at 0
                Assert.Equal(0, log.Insert(m_Sale, "CASH_" + m_Sale, reference, -3, 9.45m, 0));
                log.Close();
                LibGSM gsm = new LibGSM();
                gsm.SetConnexionString(Conn);
                F_SaleDetail f = new F_SaleDetail();
                f.Set(gsm, m_Sale);
                f.Show();
                UC_DataGrid grid = Ctl<UC_DataGrid>(f, "userControlPanier");
                Assert.Equal(9.45m, grid.GetTotalFromGrid("TTC"));
                Assert.Equal(9.45m, grid.GetTotalFromGrid("HT"));
                f.Close();
            }
            finally
            {
                DropProducts(reference);
            }
        }

        // A till with lots on and a product of 10 named Reference, in lots L1 (today) and L2 (in 30 days) of First and Second.
        void LotSale(LibGSM gsm, string Reference, decimal First, decimal Second, out CProduct Prod, out CLot L1, out CLot L2)
        {
            Config("COL_TTC=PUV\r\nPRINT_TVA=20\r\n");
            File.WriteAllText("cash_TVA.txt", "20%\r\n");
            CConfig.Lot = CConfig.TypLot._1;
            Assert.Equal(0, m_Sql.NonQuery("INSERT INTO t_produits (Reference, Designation, Famille, PUV, Quantite) VALUES ('" + Reference + "', 'Vis', 'F', 12, 10)"));
            gsm.Open();
            Prod = gsm.GetProductByReference(Reference);
            L1 = new CLot { Reference = Reference, Prod_Id = Prod.Id, Nom = "L1", Qty = First, Dlc = DateTime.Today };
            L2 = new CLot { Reference = Reference, Prod_Id = Prod.Id, Nom = "L2", Qty = Second, Dlc = DateTime.Today.AddDays(30) };
            Assert.Equal(0, gsm.InsertLot(L1));
            Assert.Equal(0, gsm.InsertLot(L2));
        }

        void EndLotSale(string Reference)
        {
            CConfig.Lot = CConfig.TypLot.NONE;
            foreach (string table in new[] { "t_journal", "t_lots", "t_produits" })
                m_Sql.NonQuery("DELETE FROM " + table + " WHERE Reference = '" + Reference + "'");
        }

        [Fact]
        public void TillExitLowersTheLotChosenOnTheBasketRow()
        {
            string reference = "CL" + m_Sale;
            LibGSM gsm = new LibGSM();
            gsm.SetConnexionString(Conn);
            try
            {
                CProduct prod;
                CLot old, chosen;
                LotSale(gsm, reference, 4, 6, out prod, out old, out chosen);
                UC_DataGrid grid = new UC_DataGrid();
                grid.Init(gsm, null);
                grid.ApendToDataGrid(new COutputGSM { m_Prod = prod, m_Qty = 2, m_TVA = 20 });
                // the designation as GetLot writes it after the lot choice (F_LotOutput) took L2
                grid.DGV1.Rows[0].Cells[1].Value = "Vis (L2) ";
                CashLog log = new CashLog();
                log.Open();
                CashTools.SortieStock(gsm, log, new CashTools.CTicketData { ID = m_Sale }, grid.GetVente(0));
                log.Close();

                Assert.Equal(4m, gsm.GetLotById(old.Id).Qty);
                Assert.Equal(4m, gsm.GetLotById(chosen.Id).Qty);
                Assert.Equal("L2", gsm.GetValue("SELECT Lot FROM t_journal WHERE Type = 'CASH_" + m_Sale + "' AND Reference = '" + reference + "'").ToString());
                gsm.Close();
            }
            finally
            {
                EndLotSale(reference);
            }
        }

        [Fact]
        public void TillExitLowersEachLotTakenInTheLotDialog()
        {
            string reference = "CM" + m_Sale;
            LibGSM gsm = new LibGSM();
            gsm.SetConnexionString(Conn);
            // the lot dialog of the sale of 5: 1 from the older lot, 4 from the other, then OK
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!(f is F_LotOutput)) continue;
                    t.Stop();
                    DataGridView dgv = null;
                    foreach (Control c in f.Controls) if (c is DataGridView) dgv = (DataGridView)c;
                    dgv.Rows[0].Cells["out"].Value = 1m;
                    dgv.Rows[1].Cells["out"].Value = 4m;
                    foreach (Control c in f.Controls) if (c.Text == "OK") ((Button)c).PerformClick();
                    return;
                }
            };
            try
            {
                CProduct prod;
                CLot older, newer;
                LotSale(gsm, reference, 3, 7, out prod, out older, out newer);
                UC_DataGrid grid = new UC_DataGrid();
                grid.Init(gsm, null);
                t.Start();
                grid.ApendToDataGrid(prod, 5);
                gsm.Open();
                CashLog log = new CashLog();
                log.Open();
                CashTools.SortieStock(gsm, log, new CashTools.CTicketData { ID = m_Sale }, grid.GetVente(0));
                log.Close();

                Assert.Equal(2m, gsm.GetLotById(older.Id).Qty);
                Assert.Equal(3m, gsm.GetLotById(newer.Id).Qty);
                Assert.Equal(5m, gsm.GetProductByReference(reference).Quantite);
                gsm.Close();
            }
            finally
            {
                t.Dispose();
                EndLotSale(reference);
            }
        }

        [Fact]
        public void OfferedLineKeepsItsPriceBeforeDiscount()
        {
            Config("COL_TTC=PUV\r\nPRINT_TVA=20\r\n");
            File.WriteAllText("cash_remise.txt", "0%\r\n100%\r\n");
            UC_DataGrid grid = new UC_DataGrid();
            grid.Init(new LibGSM(), null);
            grid.ApendToDataGrid(new CProduct { Reference = "R1", Designation = "D1", PUV = 12 }, 2);
            grid.DGV1.Rows[0].Cells["Remise"].Value = "100%";
            typeof(UC_DataGrid).GetMethod("UpdateGrid", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { 0, "Remise" });
            CLineSale line = new CLineSale(grid.DGV1.Rows[0]);
            Assert.Equal(20m, line.TotalBeforeDiscountHT);
            Assert.Equal(24m, line.TotalBeforeDiscountTTC);
        }

        [Fact]
        public void ResellOfASaleWhoseLinesAreMissingAddsNothing()
        {
            foreach (Form left in Application.OpenForms.Cast<Form>().ToList()) left.Dispose();   // the resale takes the first window as the till
            AA_MainCashForm till = Till("COL_TTC=PUV\r\n");
            try
            {
                LibGSM gsm = new LibGSM();
                gsm.SetConnexionString(Conn);
                F_SaleDetail f = new F_SaleDetail();
                f.Set(gsm, m_Sale);   // no journal line for this sale
                Answering(IsMessage, w => w.Close(), () => f.Show());
                Answering(IsMessage, w => w.DialogResult = DialogResult.Yes, () => Call(f, "buttonResell_Click", null, EventArgs.Empty));
                Assert.True(f.IsDisposed);
                Assert.Equal(0, till.userControlPanier.DGV1.RowCount);
            }
            finally
            {
                till.Dispose();
            }
        }

        [Fact]
        public void SaleDetailTakesTheClientOfItsOwnSale()
        {
            string reference = "CJ" + m_Sale;
            try
            {
                Assert.Equal(0, m_Sql.NonQuery("INSERT INTO t_journal (Dates, Type, Reference, Client) VALUES (NOW() - INTERVAL 1 DAY, 'CASH_" + m_Sale + "', '" + reference + "', 'Dupont')"));
                Assert.Equal(0, m_Sql.NonQuery("INSERT INTO t_journal (Dates, Type, Reference, Client) VALUES (NOW(), 'CASH_" + m_Sale + "0', '" + reference + "', 'Martin')"));
                LibGSM gsm = new LibGSM();
                gsm.SetConnexionString(Conn);
                Assert.Equal("Dupont", CashTools.GetCustomerBySaleNumber(gsm, m_Sale));
            }
            finally
            {
                m_Sql.NonQuery("DELETE FROM t_journal WHERE Reference = '" + reference + "'");
            }
        }

        [Fact]
        public void A4TicketListsALineWhoseProductIsGone()
        {
            Config("COL_TTC=PUV\r\nPRINT_TVA=20\r\n");
            CCashConfig.Print_Format = 10;
            File.Copy(Path.Combine(m_OldDir, "FACTURE.xlsx"), "FACTURE.xlsx");
            string reference = Product("CQ" + m_Sale, 15);
            try
            {
                UC_DataGrid grid = new UC_DataGrid();
                grid.Init(new LibGSM(), null);
                grid.ApendToDataGrid(new CProduct { Reference = "CG" + m_Sale, Designation = "Pince", PUV = 5 }, 1);
                grid.ApendToDataGrid(new CProduct { Reference = reference, Designation = "Marteau", PUV = 15 }, 2);
                CPrintTicketA4 pa4 = new CPrintTicketA4();
                pa4.Set(grid.DGV1, new CashTools.CTicketData { ID = m_Sale, Total = 35, TTC = 35, CCB = 35 }, false, null, "FACTURE", 1);
                pa4.PrintFactureExcel();
                Directory.CreateDirectory("Temp");
                Assert.Equal(0, CExcelDoc.ConvertExcelToCSV(Path.Combine("DOC", "FACTURE_" + m_Sale.ToString("00000") + ".xlsx"), ';'));
                string sheet = File.ReadAllText(CExcelDoc.m_CSV_FILE);
                Assert.Contains("CG" + m_Sale, sheet);
                Assert.Matches(@"TOTAL TTC;35(\.0+)? EUR", sheet);
            }
            finally
            {
                DropProducts(reference);
            }
        }
    }
}
