using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroZa;
using TelneRo;
using Xunit;
using ZentaLin;

namespace GSM.Tests
{
    /// <summary>
    /// More module pages of the main window (Affaires, Graphiques, Documents, Produits), created
    /// as MainForm5.InitTabPage creates them and driven through their own buttons.
    /// </summary>
    public class PagesMoreTests : IDisposable
    {
        readonly LibSQL m_DB = new LibSQL();
        readonly string m_Tag = "PM" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly Form m_Window = new Form();

        public PagesMoreTests()
        {
            LocalBase.Open(m_DB);
        }

        public void Dispose()
        {
            m_Window.Dispose();
            m_DB.NonQuery("DELETE FROM t_produits WHERE reference LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_affaires WHERE societe LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_obdero WHERE societe LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_documents WHERE nom LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_inventaire WHERE reference LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_journal WHERE reference LIKE '" + m_Tag + "%'");
            m_DB.Close();
        }

        T Show<T>(T Page) where T : Control { return LocalBase.Show(m_Window, Page); }

        static T Find<T>(Control Page, string Name) where T : Control
        {
            return (T)Page.Controls.Find(Name, true)[0];
        }

        // "Nouveau" on the Inventaire page: a count sheet of the products, none of them counted yet (Reel = -1).
        [Fact]
        public void Inventory_New_MakesASheetOfTheProductsNotCountedYet()
        {
            m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite) VALUES ('" + m_Tag + "A', 'Test', 4)");
            UC_Inventory uc = Show(new UC_Inventory());
            typeof(UC_Inventory).GetMethod("CreateInventory", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(uc, null);
            Assert.Equal(-1, Convert.ToDouble(m_DB.GetValue("SELECT Reel FROM t_inventaire WHERE reference = '" + m_Tag + "A'")));
        }

        class Projects : UC_Projects
        {
            public DataGridView Grid { get { return dataGridView1; } }
        }

        [Fact]
        public void Projects_SearchByCompany_ListsOnlyThatProject()
        {
            m_DB.NonQuery("INSERT INTO t_affaires (Societe, Ville) VALUES ('" + m_Tag + "A', 'Lille')");
            m_DB.NonQuery("INSERT INTO t_affaires (Societe, Ville) VALUES ('" + m_Tag + "B', 'Brest')");
            Projects uc = Show(new Projects());
            uc.comboBoxSociete.Text = m_Tag + "A";
            uc.buttonSociete.PerformClick();
            Application.DoEvents();
            Assert.Equal(1, uc.Grid.Rows.Count);
            Assert.Equal(m_Tag + "A", Convert.ToString(uc.Grid.Rows[0].Cells["Societe"].Value));
        }

        // An OBDERO affaire (t_obdero) whose company, number and address hold an apostrophe: written, found by its number, changed.
        [Fact]
        public void ObderoAffaire_WithApostrophes_IsInsertedReadAndUpdated()
        {
            OBDERO.LibObdero lib = new OBDERO.LibObdero();
            if (lib.GetCount("t_obdero") == -1) Assert.Equal(0, lib.CreateTableAffaire());
            OBDERO.CAffaire aff = new OBDERO.CAffaire();
            aff.Societe = m_Tag + " l'Atelier"; aff.Affaire = m_Tag + "-d'Arc"; aff.ville = "L'Isle-Adam";
            Assert.Equal(0, lib.InsertAffaire(aff));
            aff = lib.GetAffaire(m_Tag + "-d'Arc");
            Assert.Equal(m_Tag + " l'Atelier", aff.Societe);
            aff.adresse = "2 rue de l'Église"; aff.DateFinProd = new DateTime(2024, 5, 17);
            Assert.Equal(0, lib.UpdateAffaire(aff));
            aff = lib.GetAffaire(m_Tag + "-d'Arc");
            Assert.Equal(new[] { "2 rue de l'Église", "L'Isle-Adam" }, new[] { aff.adresse, aff.ville });
            Assert.Equal(new[] { new DateTime(2024, 5, 17), DateTime.Today }, new[] { aff.DateFinProd, aff.LastModif });
        }

        [Fact]
        public void Chart_StockTab_DrawsTheQuantityOfTheChosenReference()
        {
            m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite) VALUES ('" + m_Tag + "S', 'Chart', 7)");
            UC_Chart uc = Show(new UC_Chart());
            uc.RefreshAll();
            Application.DoEvents();
            Find<ComboBox>(uc, "comboBox1").Text = m_Tag + "S";
            Find<TabControl>(uc, "tabControl1").SelectedTab = Find<TabPage>(uc, "tabPageStock");
            Find<Button>(uc, "buttonRefresh").PerformClick();
            Chart chart = Find<Chart>(uc, "chartStockBar");
            Assert.Equal(7, chart.Series["Entrees"].Points[0].YValues[0]);
        }

        // 7 moved in yesterday, 22 in stock: 15 before, 22 after.
        [Fact]
        public void Chart_HistoryAndForecastTabs_ShowTheStockOfEachDay()
        {
            m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite) VALUES ('" + m_Tag + "H', 'Chart', 22)");
            m_DB.NonQuery("INSERT INTO t_journal (Type, Reference, Mouvement, Quantite, Dates) VALUES ('Entree', '" + m_Tag + "H', 7, 22, NOW() - INTERVAL 1 DAY)");
            CConfig.Graphics = "ABCDEFG";
            UC_Chart uc = Show(new UC_Chart());
            uc.RefreshAll();
            Application.DoEvents();
            Find<DateTimePicker>(uc, "dateTimePicker1").Value = DateTime.Now.AddDays(-3);
            Find<TabControl>(uc, "tabControl1").SelectedTab = Find<TabPage>(uc, "tabPageStockHist");
            Find<Button>(uc, "buttonRefresh").PerformClick();
            DataGridViewRow row = Find<DataGridView>(uc, "dataGridViewHisto").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == m_Tag + "H");
            Assert.Equal(new[] { "15", "7", "22" }, new[] { 1, 2, 3 }.Select(i => row.Cells[i].Value.ToString()));
            // the inventory layout's rows (five values) go with its columns only: French keeps its four
            CConfig.PrintInventory = 1;
            try { Find<Button>(uc, "buttonRefresh").PerformClick(); } finally { CConfig.PrintInventory = 0; }
            row = Find<DataGridView>(uc, "dataGridViewHisto").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == m_Tag + "H");
            Assert.Equal("22", row.Cells[3].Value.ToString());
            Find<TabControl>(uc, "tabControl1").SelectedTab = Find<TabPage>(uc, "tabPageForecast");
            Find<Button>(uc, "buttonRefresh").PerformClick();
            row = Find<DataGridView>(uc, "dataGridViewForecast").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == m_Tag + "H");
            Assert.Equal(new[] { 15.0, 22.0 }, new[] { 1, 4 }.Select(i => Convert.ToDouble(row.Cells[i].Value)));
        }

        // "Export" of the forecast trace: each day on its own row from the second, the first reference in
        // columns 1-3 (day, reference, quantity), the next reference in the two columns after them.
        [Fact]
        public void Previsions_Export_WritesEachReferenceFromTheTopRowBesideThePreviousOne()
        {
            ListBox trace = new ListBox();
            trace.Items.AddRange(new object[] { "01/03/2025;" + m_Tag + "A;5;", "02/03/2025;" + m_Tag + "A;7;", "01/03/2025;" + m_Tag + "B;3;" });
            string file = Path.Combine(Environment.CurrentDirectory, "DOC", "Previsions" + Persistant.GetInt("Previsions.txt").ToString("00000") + ".xlsx");
            // The export opens the file at the end: the message that no program opens it here is closed.
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList()) f.Close(); };
            t.Start();
            try { Assert.Equal(0, new PrintPrevisionsExcel().PrintPrevisionsExel(trace)); }
            finally { t.Stop(); }
            CExcelDoc xl = new CExcelDoc();
            Assert.Equal(0, xl.OpenExcelDocument(file));
            Assert.Equal(new[] { "01/03/2025", m_Tag + "A", "5", m_Tag + "B", "3" }, Enumerable.Range(1, 5).Select(c => xl.ReadCell(2, c)));
            Assert.Equal(new[] { "02/03/2025", m_Tag + "A", "7", "" }, Enumerable.Range(1, 4).Select(c => xl.ReadCell(3, c)));
            xl.CloseExcelDocument(false);
        }

        [Fact]
        public void Documents_SearchByName_ListsOnlyThatDocument()
        {
            m_DB.NonQuery("INSERT INTO t_documents (nom, creation, description) VALUES ('" + m_Tag + "A.xls', CURDATE(), 'one')");
            m_DB.NonQuery("INSERT INTO t_documents (nom, creation, description) VALUES ('" + m_Tag + "B.xls', CURDATE(), 'two')");
            UC_Documents uc = Show(new UC_Documents());
            UC_Search byName = Find<UC_Search>(uc, "UC_Search");
            byName.comboBox1.Text = m_Tag + "A";
            byName.button1.PerformClick();
            Application.DoEvents();
            Assert.Equal(1, uc.DGV1.Rows.Count);
            Assert.Equal(m_Tag + "A.xls", Convert.ToString(uc.DGV1.Rows[0].Cells["nom"].Value));
        }

        [Fact]
        public void Products_InFrench_KeepTheFrenchCaptions_NotTheNumberedTexts()
        {
            Assert.True(Local.IsFrench());
            UC_Products uc = Show(new UC_Products());
            Assert.Equal("Rafraichir", Find<Button>(uc, "buttonRefresh").Text);
        }
    }
}
