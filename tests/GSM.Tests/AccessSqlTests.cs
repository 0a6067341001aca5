using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeldaTro;
using GSM;
using IxroZa;
using TelneRo;
using Xunit;
using ZentaLin;

namespace GSM.Tests
{
    /// <summary>
    /// Jobs whose SQL is written in Access's forms (#date#, SELECT TOP, SELECT … INTO, &amp;) run on the
    /// MariaDB base, and the stock documents and exports of the journal and products, through the
    /// pages and classes the program calls, on rows of their own.
    /// </summary>
    public class AccessSqlTests : IDisposable
    {
        readonly LibSQL m_DB = new LibSQL();
        readonly string m_Tag = "AQ" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly Form m_Window = new Form();
        readonly CConfig.SynthesysLogbook m_Synthese = CConfig.Synthese;
        readonly List<string> m_Files = new List<string>();
        // The message boxes the jobs end with (file written, totals): their text kept, then closed
        readonly Timer m_Boxes = new Timer { Interval = 200 };
        readonly List<string> m_Texts = new List<string>();

        public AccessSqlTests()
        {
            LocalBase.Open(m_DB);
            m_Boxes.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    m_Texts.Add(fi == null ? f.Text : (string)fi.GetValue(f));
                    f.Close();
                }
            };
            m_Boxes.Start();
        }

        public void Dispose()
        {
            m_Boxes.Dispose();
            m_Window.Dispose();
            CConfig.Synthese = m_Synthese;
            foreach (string t in new[] { "t_produits", "t_journal", "t_inventaire" })
                m_DB.NonQuery("DELETE FROM " + t + " WHERE reference LIKE '" + m_Tag + "%' OR famille LIKE '" + m_Tag + "%'");
            foreach (string t in new[] { "t_affaires", "t_clients" })
                m_DB.NonQuery("DELETE FROM " + t + " WHERE societe LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_compos WHERE composition LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_operations WHERE reference LIKE '" + m_Tag + "%'");
            m_DB.Close();
            foreach (string f in m_Files) File.Delete(f);
        }

        void Journal(string Type, string Reference, double Mouvement, string Dates, string More = "", string Values = "")
        {
            Assert.Equal(0, m_DB.NonQuery("INSERT INTO t_journal (Type, Reference, Famille, Mouvement, Quantite, PUA, PTA, PUV, PTV, Dates" + More
                + ") VALUES ('" + Type + "', '" + Reference + "', '" + m_Tag + "', " + Mouvement + ", 1, 2, " + (2 * Mouvement) + ", 5, " + (5 * Mouvement) + ", " + Dates + Values + ")"));
        }

        static Button ButtonOf(Control Page, string Text)
        {
            return All(Page).OfType<Button>().First(b => b.Text == Text);
        }

        static IEnumerable<Control> All(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (Control g in All(k)) yield return g;
            }
        }

        // The newest document of the DOC folder named Prefix*, kept for removal
        string Document(string Prefix)
        {
            string f = new DirectoryInfo(Path.Combine(Environment.CurrentDirectory, "DOC")).GetFiles(Prefix + "*").OrderBy(i => i.LastWriteTime).Last().FullName;
            m_Files.Add(f);
            return f;
        }

        static void Wait(int Ms)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(Ms); DateTime.Now < end; ) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        [Fact]
        public void AccessForms_AreWrittenAsMariaDBs_AndMariaDBsStayAsTheyAre()
        {
            Assert.Equal("SELECT CONCAT_WS('', Nom, '_', Prenom) FROM t WHERE d > '2026-03-05' AND n = 'a & #1/2/2026#' LIMIT 3",
                LibSQL.AccessToMySQL("SELECT TOP 3 Nom & '_' & Prenom FROM t WHERE d > #03/05/2026# AND n = 'a & #1/2/2026#'"));
            foreach (string sql in new[] { "SELECT a & 4, 'x # y' FROM t WHERE c = '#1/2/2026#'", "SELECT a INTO @v FROM t", "INSERT INTO t (a) SELECT b FROM u" })
                Assert.Equal(sql, LibSQL.AccessToMySQL(sql));
        }

        [Fact]
        public void Budget_Detail_ListsTheOutputsOfTheSelectedProject()
        {
            Assert.Equal(0, m_DB.NonQuery("INSERT INTO t_affaires (Societe, Fax) VALUES ('" + m_Tag + "', '1000')"));
            Journal("Sortie", m_Tag + "A", -3, "NOW()", ", Affaire", ", '" + m_Tag + "'");
            Journal("Sortie", m_Tag + "B", -4, "NOW()", ", Affaire", ", '" + m_Tag + "'");
            Journal("Entree", m_Tag + "A", 10, "NOW()", ", Affaire", ", '" + m_Tag + "'");
            UC_Budget uc = LocalBase.Show(m_Window, new UC_Budget());
            DataGridView dgv = (DataGridView)uc.Controls.Find("DGV1", true)[0];
            dgv.ClearSelection();
            dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == m_Tag).Selected = true;
            ((Button)uc.Controls.Find("buttonDetail", true)[0]).PerformClick();
            Assert.Equal(2, dgv.Rows.Count);
            Assert.Equal(7, dgv.Rows.Cast<DataGridViewRow>().Sum(r => Convert.ToDouble(r.Cells["Consommation"].Value)));
        }

        [Fact]
        public void Logbook_ValritixSynthesis_WritesTheOutputsOfThePeriod_ItsLastDayToo()
        {
            Journal("Sortie", m_Tag + "V", -6, "NOW()");
            CConfig.Synthese = CConfig.SynthesysLogbook.VALRITIX_SMV_16;
            UC_Logbook uc = LocalBase.Show(m_Window, new UC_Logbook());
            string file = DateTime.Now.ToShortDateString().Replace("/", "_") + ".csv";
            m_Files.Add(file);
            ButtonOf(uc, Local.Text("Synthèse", "Synthesis")).PerformClick();
            Assert.DoesNotContain(m_Texts, t => t.StartsWith("Aucune"));
            Assert.Contains(File.ReadAllLines(file), l => l.Contains(";-6;2;-12;5;-30;") && l.Contains(";1;"));
        }

        [Fact]
        public void Logbook_VapoteurSynthesis_TotalsTheOutputsOfEachReference()
        {
            Journal("Sortie", m_Tag + "A", -2, "NOW()");
            Journal("Sortie", m_Tag + "A", -3, "NOW()");
            CConfig.Synthese = CConfig.SynthesysLogbook.VAPOTEUR_18;
            UC_Logbook uc = LocalBase.Show(m_Window, new UC_Logbook());
            string file = DateTime.Now.ToShortDateString().Replace("/", "_") + ".csv";
            m_Files.Add(file);
            ButtonOf(uc, Local.Text("Synthèse", "Synthesis")).PerformClick();
            Assert.Equal(new[] { m_Tag + "A;" + m_Tag + ";;-5;" }, File.ReadAllLines(file).Where(l => l.StartsWith(m_Tag)));
        }

        [Fact]
        public void ZenvoroAlarms_ListAProductUnderItsMinimum_WhateverOtherReferencesHold()
        {
            // AQ..S is short (1 for a minimum of 5); AQ..S0, another product, holds 10
            m_DB.NonQuery("INSERT INTO t_produits (Reference, Ref2, Famille, Quantite, Mini) VALUES ('" + m_Tag + "S', '', 'F', 1, 5), ('" + m_Tag + "S0', '', 'F', 10, 0)");
            File.Copy("BLT.xls", "ALARMS_PROD.xls", true);
            m_Files.Add("ALARMS_PROD.xls");
            LibGSM GSM = new LibGSM();
            GSM.SetDefaultConnection();
            Specifique_ZENVORO.Alarms(GSM);
            CExcelDoc xl = new CExcelDoc();
            Assert.Equal(0, xl.OpenExcelDocument(Document("ALARMS_PROD")));
            int row = Enumerable.Range(2, xl.GetLastRow()).FirstOrDefault(r => xl.ReadCell(r, 4) == m_Tag + "S");
            Assert.NotEqual(0, row);
            Assert.Equal("1", xl.ReadCell(row, 8));
            xl.CloseExcelDocument(false);
        }

        [Fact]
        public void Logbook_OrchardSynthesis_NamesThePickersOfTheirCrates()
        {
            Assert.Equal(0, m_DB.NonQuery("INSERT INTO t_clients (Societe, Nom, Prenom, Sigle) VALUES ('" + m_Tag + "', 'Dupont', NULL, '" + m_Tag + "')"));
            // a crate of the period's last day counts too
            Journal("Entree", m_Tag + "001", 1, "NOW()");
            CConfig.Synthese = CConfig.SynthesysLogbook.VERGERS_11;
            UC_Logbook uc = LocalBase.Show(m_Window, new UC_Logbook());
            List<string> pickers = new List<string>();
            // The hours of the teams: "Valider"; the pickers of the teams: read, then "Annuler" (no document)
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Text.StartsWith("V") && x.Text.Contains("cueilleurs"));
                Form h = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Text.StartsWith("Choix des heures"));
                if (h != null) ButtonOf(h, "Valider").PerformClick();
                if (f == null) return;
                t.Stop();
                pickers.AddRange(f.Controls.OfType<DataGridView>().First().Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));
                ButtonOf(f, "Annuler").PerformClick();
            };
            t.Start();
            ButtonOf(uc, Local.Text("Synthèse", "Synthesis")).PerformClick();
            t.Dispose();
            Assert.Equal(m_Tag + "_Dupont_", m_DB.GetValue("SELECT Client FROM t_journal WHERE reference = '" + m_Tag + "001'"));
            Assert.Contains(m_Tag + "_Dupont_", pickers);
        }

        [Fact]
        public void DashBoard_Top10_ChartsTheReferencesMostTakenOut()
        {
            Journal("Sortie", m_Tag + "T", -900000, "NOW()");
            UC_DashBoard uc = LocalBase.Show(m_Window, new UC_DashBoard());
            ((RadioButton)uc.Controls.Find("radioButtonYear", true)[0]).Checked = true;
            CheckBox top = (CheckBox)uc.Controls.Find("checkBoxTop10", true)[0];
            top.Checked = false;
            top.Checked = true;
            Assert.Equal(-900000.0, Convert.ToDouble(m_DB.GetValue("SELECT `SUM(mouvement)` FROM t_outputs WHERE reference = '" + m_Tag + "T'")));
            List<string> labels = new List<string>();
            dynamic chart = uc.Controls.Find("chart1", true)[0];
            foreach (dynamic p in chart.Series[0].Points) labels.Add((string)p.AxisLabel);
            Assert.Contains(m_Tag + "T  900000", labels);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]    // [COMPOSITIONS] Connexion: the components are read in another base
        public void Operations_Print_WritesTheOrderSheetFromItsModel(bool SecondBase)
        {
            string numero = new Random().Next(90000, 99999).ToString();
            m_DB.SetConnexionStringB(SecondBase ? CConfig.Connection2 : CConfig.Connection);
            if (SecondBase) CConfig.m_Session.Set("COMPOSITIONS", "Connexion", CConfig.Connection2);
            m_DB.NonQueryB("CREATE TABLE IF NOT EXISTS t_produits LIKE " + m_DB.GetValue("SELECT DATABASE()") + ".t_produits");
            m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Famille, Quantite, PUA) VALUES ('" + m_Tag + "K', 'Test', 'F', 10, 1)");
            m_DB.NonQueryB("INSERT INTO t_produits (Reference, Designation, Famille, Quantite, PUA) VALUES ('" + m_Tag + "C1', 'Test', 'F', 10, 1)");
            m_DB.NonQuery("INSERT INTO t_compos (Composition, Composant, Nombre) VALUES ('" + m_Tag + "K', '" + m_Tag + "C1', 2)");
            m_DB.NonQuery("INSERT INTO t_operations (Numero, Reference, Quantite, Statut, Debut, Fin) VALUES ('" + numero + "', '" + m_Tag + "K', 3, '" + COperation.ENCOURS + "', NOW(), NOW())");
            UC_Operations uc = LocalBase.Show(m_Window, new UC_Operations());
            uc.RefreshFromDB("SELECT * FROM t_operations WHERE reference = '" + m_Tag + "K'");
            uc.DGV1.Rows[0].Selected = true;
            ButtonOf(uc, Local.Text("Imprimer", "Print")).PerformClick();
            Wait(1000);
            m_DB.NonQueryB("DELETE FROM t_produits WHERE Reference = '" + m_Tag + "C1'");
            CExcelDoc xl = new CExcelDoc();
            Assert.Equal(0, xl.OpenExcelDocument(Document("OF" + numero)));
            Assert.Equal("OF" + numero, xl.ReadCell(3, 2));    // §NUMERO§ of the model
            Assert.Equal("6", xl.ReadCell(22, 2));
            Assert.Equal(m_Tag + "C1", xl.ReadCell(22, 5));
            xl.CloseExcelDocument(false);
            Assert.NotNull(CConfig.GetValue("DIVERS", "CONNECTION", null));    // the settings are still read
        }

        [Fact]
        public void Products_AtlDirectionInventory_WritesOneLinePerRef3()
        {
            m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Famille, Ref3, Ref4, Mini, Unite, PUA) VALUES ('" + m_Tag + "I', 'Test', 'F', '" + m_Tag + "', 'EAN" + m_Tag + "', 2, '3', 4.5)");
            new LogbookSynthesis_Specific().InventaireDirectionOrCommercial(true);
            CExcelDoc xl = new CExcelDoc();
            Assert.Equal(0, xl.OpenExcelDocument(Document("INVENTAIRE_DIRECTION_")));
            Assert.Equal("Ref3", xl.ReadCell(4, 2));        // header of the model
            int row = Enumerable.Range(5, xl.GetLastRow()).First(r => xl.ReadCell(r, 2) == m_Tag);
            Assert.Equal(new[] { "EAN" + m_Tag, "6", "3", 4.5.ToString() }, new[] { 3, 6, 7, 8 }.Select(c => xl.ReadCell(row, c)));
            xl.CloseExcelDocument(false);
        }

        [Fact]
        public void Products_WebExport_WritesReferenceQuantityAndPricesByName()
        {
            m_DB.NonQuery("INSERT INTO t_produits (Reference, Famille, Quantite, PUA, PUV, PUV2, Mini, Maxi) VALUES ('" + m_Tag + "W', 'F', 7, 2, 5, 6, 1, 9)");
            UC_Products uc = LocalBase.Show(m_Window, new UC_Products());
            DataGridView dgv = (DataGridView)uc.Controls.Find("DGV1", true)[0];
            string file = Path.Combine(Path.GetTempPath(), m_Tag + ".csv");
            m_Files.Add(file);
            LibGSM_Export.ExportCsvRefQty(dgv, file);
            Assert.Contains(m_Tag + "W;7;2;5;6;1;9;", File.ReadAllLines(file));
        }

        [Fact]
        public void ProductsAndInventory_CsvWithTotals_PutEachTotalUnderItsColumn()
        {
            m_DB.NonQuery("INSERT INTO t_produits (Reference, Famille, Quantite, PUA, PTA) VALUES ('" + m_Tag + "X', 'F', 7, 2, 14)");
            m_DB.NonQuery("INSERT INTO t_inventaire (Reference, Quantite, Reel, Difference, Jour) VALUES ('" + m_Tag + "X', 7, 5, -2, NOW())");
            LibGSM GSM = new LibGSM();
            GSM.SetDefaultConnection();
            foreach (string t in new[] { "t_produits", "t_inventaire" })
            {
                LibGSM_Excel_Exports_Brimefen.m_Inventory = t == "t_inventaire";
                Assert.Equal(0, LibGSM_Excel_Exports_Brimefen.ExportInventoryBrimefen(GSM, t, t + ".Reference = '" + m_Tag + "X'"));
                string[] lines = File.ReadAllLines(Document(t == "t_produits" ? "Products" : "Inventory"));
                List<string> head = lines[0].Split(CConfig.SeparatorCSV).ToList();
                string[] total = lines.Last().Split(CConfig.SeparatorCSV);
                int col = head.IndexOf("Quantite");
                Assert.Equal(new[] { "TOTAL", "7", t == "t_produits" ? "14.00" : "10.00" }, new[] { col - 1, col, head.IndexOf("PTA") }.Select(i => total[i]));
            }
        }

        [Fact]
        public void Logbook_StorageBilling_CountsPalletDaysFromTheEntryDay()
        {
            m_DB.NonQuery("INSERT INTO t_produits (Reference, Famille, Quantite) VALUES ('" + m_Tag + "P', '" + m_Tag + "', 1)");
            Journal("Entree", m_Tag + "P", 1, "'2026-03-05 10:00:00'", ", Client, Affaire, Ref5", ", '" + m_Tag + "', 'Palette 100/120 NEGATIF', '250'");
            LibGSM GSM = new LibGSM();
            GSM.SetDefaultConnection();
            GSM.Open();
            new Logbook_SynthesisBrarovan().ANALYSE(GSM, new DateTime(2026, 3, 1), new DateTime(2026, 3, 10), m_Tag);
            GSM.Close();
            // entered on 5 March at 10:00, to 10 March 00:00: 4 whole days, and the first one
            Assert.Equal("Total palettes 100/120 negatif : 5 total poids : 250", m_Texts.First());
        }

        [Fact]
        public void Tools_Pareto_ListsTheLinesOfTheBiggestMargins()
        {
            // listed: the lines above the margin that brings the sum past a fifth of the total
            Journal("Sortie", m_Tag + "M", -500000, "NOW()");
            Journal("Sortie", m_Tag + "N", -400000, "NOW()");
            UC_Tools uc = LocalBase.Show(m_Window, new UC_Tools());
            TabPage sql = (TabPage)uc.Controls.Find("tabPageSQL", true)[0];
            ((TabControl)uc.Controls.Find("tabControl1", true)[0]).SelectedTab = sql;
            Application.DoEvents();
            ((Button)sql.Controls.Find("buttonPareto", true)[0]).PerformClick();
            DataGridView dgv = (DataGridView)sql.Controls.Find("dataGridView1", true)[0];
            Assert.Contains(dgv.Rows.Cast<DataGridViewRow>(), r => r.Cells["Reference"].Value.ToString() == m_Tag + "M");
        }

        [Fact]
        public void Logbook_StorageBilling_CountsOnlyThePalletDaysInsideThePeriod()
        {
            // Q: in 20 February, out 15 March: 1 to 10 March, 10 days; R: out 25 February, before the period: none
            string cols = ", Client, Affaire, Ref5", vals = ", '" + m_Tag + "', 'Palette 100/120 NEGATIF', '100'";
            foreach (string r in new[] { "Q", "R" })
                m_DB.NonQuery("INSERT INTO t_produits (Reference, Famille, Quantite) VALUES ('" + m_Tag + r + "', '" + m_Tag + "', 1)");
            Journal("Entree", m_Tag + "Q", 1, "'2026-02-20 10:00:00'", cols, vals);
            Journal("Sortie", m_Tag + "Q", -1, "'2026-03-15 10:00:00'", cols, vals);
            Journal("Entree", m_Tag + "R", 1, "'2026-02-01 10:00:00'", cols, vals);
            Journal("Sortie", m_Tag + "R", -1, "'2026-02-25 10:00:00'", cols, vals);
            LibGSM GSM = new LibGSM();
            GSM.SetDefaultConnection();
            GSM.Open();
            new Logbook_SynthesisBrarovan().ANALYSE(GSM, new DateTime(2026, 3, 1), new DateTime(2026, 3, 10), m_Tag);
            GSM.Close();
            Assert.Equal("Total palettes 100/120 negatif : 10 total poids : 200", m_Texts.First());
        }
    }
}
