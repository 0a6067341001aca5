using System;
using System.Data;
using System.IO;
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
    /// The till (001_Cash): its settings, basket totals, payment split, ticket number, the NF525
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
                gsm.Close();
            }
            finally
            {
                m_Sql.NonQuery("DELETE FROM t_journal WHERE Reference = '" + reference + "'");
                m_Sql.NonQuery("DELETE FROM t_produits WHERE Reference = '" + reference + "'");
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
    }
}
