using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxroZa;
using TelneRo;
using Xunit;
using ZentaLin;

namespace GSM.Tests
{
    /// <summary>
    /// Module pages of the main window, created as MainForm5.InitTabPage creates them (parameterless
    /// constructor, hosted in a window that shows them) and driven through the members the window
    /// or their buttons call, against the local MariaDB and the GSM.ini of this machine.
    /// </summary>
    public class PagesTests : IDisposable
    {
        readonly LibSQL m_DB = new LibSQL();
        readonly string m_Tag = "PG" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly Form m_Window = new Form();

        public PagesTests()
        {
            LocalBase.Open(m_DB);
        }

        public void Dispose()
        {
            m_Window.Dispose();
            foreach (string t in new[] { "t_produits", "t_journal", "t_colis", "t_locations" })
                m_DB.NonQuery("DELETE FROM " + t + " WHERE reference LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_compos WHERE composition LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_commandes WHERE fournisseur = '" + m_Tag + "'");
            m_DB.NonQuery("DELETE FROM t_paniers WHERE nom LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_clients WHERE societe LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_jobs2 WHERE nom LIKE '" + m_Tag + "%'");
            m_DB.Close();
        }

        T Show<T>(T Page) where T : Control { return LocalBase.Show(m_Window, Page); }

        void Product(string Suffix, double Qty, double Mini = 0)
        {
            Assert.Equal(0, m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Famille, Quantite, Mini, PUA) VALUES ('"
                + m_Tag + Suffix + "', 'Test " + Suffix + "', 'F" + m_Tag + "', " + Qty + ", " + Mini + ", 2)"));
        }

        double Qty(string Suffix)
        {
            return Convert.ToDouble(m_DB.GetValue("SELECT Quantite FROM t_produits WHERE reference = '" + m_Tag + Suffix + "'"));
        }

        [Fact]
        public void Products_DailyDumpOfTheHost_WritesTheProductsItRefreshed()
        {
            Product("A", 5);
            UC_Products uc = Show(new UC_Products());
            uc.RefreshFromDB("SELECT * FROM t_produits WHERE reference LIKE '" + m_Tag + "%'");
            string file = Path.Combine(Path.GetTempPath(), m_Tag + ".csv");
            uc.ExportExcel(file, 0);
            string text = File.ReadAllText(file);
            File.Delete(file);
            Assert.Contains(m_Tag + "A", text);
        }

        // After a movement of the selected product its row is read again from the base, and the base is left as it is.
        [Fact]
        public void Products_RowAfterAMovement_ShowsTheQuantityOfTheBase()
        {
            Product("A", 5);
            UC_Products uc = Show(new UC_Products());
            uc.RefreshFromDB("SELECT * FROM t_produits WHERE reference LIKE '" + m_Tag + "%'");
            DataGridView grid = (DataGridView)uc.Controls.Find("DGV1", true)[0];
            grid.Rows[0].Selected = true;
            m_DB.NonQuery("UPDATE t_produits SET Quantite = 4 WHERE reference = '" + m_Tag + "A'");
            typeof(UC_Products).GetMethod("UpdateRowFromDB", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(uc, null);
            Assert.Equal(4, Qty("A"));
            Assert.Equal(4, Convert.ToDouble(grid.Rows[0].Cells["Quantite"].Value));
        }

        // "Commandé": stock and quantity of the launched orders side by side, under the names the page gives them.
        [Fact]
        public void Products_Ordered_ShowsTheQuantityOfTheLaunchedOrders()
        {
            Product("A", 5);
            m_DB.NonQuery("INSERT INTO t_commandes (Fournisseur, Statut) VALUES ('" + m_Tag + "', '" + COrder.LANCEE + "')");
            object id = m_DB.GetValue("SELECT MAX(ID) FROM t_commandes WHERE fournisseur = '" + m_Tag + "'");
            m_DB.NonQuery("INSERT INTO t_colis (Operation, Reference, Quantite) VALUES ('" + id + "', '" + m_Tag + "A', 7)");
            UC_Products uc = Show(new UC_Products());
            ((Button)uc.Controls.Find("buttonOrdered", true)[0]).PerformClick();
            DataGridView grid = (DataGridView)uc.Controls.Find("DGV1", true)[0];
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["Reference"].Value.ToString() == m_Tag + "A");
            Assert.Equal(7, Convert.ToDouble(row.Cells["t_encours.quantite"].Value));
            Assert.Equal(5, Convert.ToDouble(row.Cells["t_produits.quantite"].Value));
        }

        // The products request of a configuration, as RefreshFromDB builds it for a plain "SELECT * FROM t_produits WHERE ...", loaded from the base.
        int RowsOfRequest(string Method)
        {
            UC_Products uc = Show(new UC_Products());
            string sql = (string)typeof(UC_Products).GetMethod(Method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(uc, new object[] { "WHERE reference = '" + m_Tag + "A'" });
            System.Data.DataTable dt = new System.Data.DataTable();
            Assert.Equal(0, m_DB.LoadTable(sql, dt));
            return dt.Rows.Count;
        }

        // Reservations shown without the operations feature: the available stock comes from the carts alone.
        [Fact]
        public void Products_ReservationsWithoutOperations_ListTheProduct()
        {
            Product("A", 5);
            CConfig.Operation = 0;
            try { Assert.Equal(1, RowsOfRequest("SpecialRequestCyledex")); }
            finally { CConfig.Open(LocalBase.Ini()); }
        }

        // New cart and order view with neither carts nor orders in use.
        [Fact]
        public void Products_CartOrderViewWithoutCartsOrOrders_ListTheProduct()
        {
            Product("A", 5);
            CConfig.Panier = 0;
            CConfig.Commande = CConfig.CO.None;
            try { Assert.Equal(1, RowsOfRequest("GetProductsWithCartsAndOrdersReservationsRequest")); }
            finally { CConfig.Open(LocalBase.Ini()); }
        }

        // Choosing a family lists only its own references, not those of a family whose name contains it.
        [Fact]
        public void ProductSimpleSelection_Family_ListsOnlyItsReferences()
        {
            Product("A", 5);
            m_DB.NonQuery("INSERT INTO t_produits (Reference, Famille) VALUES ('" + m_Tag + "B', 'F" + m_Tag + "X')");
            UC_ProductSimpleSelection uc = Show(new UC_ProductSimpleSelection());
            LibGSM GSM = new LibGSM();
            GSM.SetDefaultConnection();
            uc.Init(GSM);
            uc.comboBoxFamilly.SelectedIndex = uc.comboBoxFamilly.Items.IndexOf("F" + m_Tag);
            Assert.Equal(new[] { m_Tag + "A" }, uc.comboBoxReference.Items.Cast<object>().Select(o => o.ToString()).Where(r => r.StartsWith(m_Tag)));
        }

        [Fact]
        public void Logbook_SearchFromAReference_ShowsOnlyItsLines()
        {
            m_DB.NonQuery("INSERT INTO t_journal (Dates, Type, Reference, Quantite) VALUES (NOW(), 'Entrée', '" + m_Tag + "A', 3)");
            m_DB.NonQuery("INSERT INTO t_journal (Dates, Type, Reference, Quantite) VALUES (NOW(), 'Sortie', '" + m_Tag + "B', -1)");
            UC_Logbook uc = Show(new UC_Logbook());
            uc.DoSearchFromRef(m_Tag + "A");
            Application.DoEvents();
            Assert.Equal(1, uc.DGV1.Rows.Count);
        }

        [Fact]
        public void Logbook_InTheMainWindowWidth_ShowsBothPeriodDates()
        {
            UC_Logbook uc = Show(new UC_Logbook());
            // Content panel of the main window on a 1280-wide screen.
            m_Window.ClientSize = new System.Drawing.Size(1066, 800);
            Application.DoEvents();
            Control search = uc.Controls.Find("panelSearch", true)[0];
            int dates = 0;
            foreach (Control c in search.Controls)
                foreach (Control d in c.Controls.Cast<Control>().Concat(new[] { c }))
                    if (d is DateTimePicker)
                    {
                        dates++;
                        Assert.True(search.ClientRectangle.Contains(search.RectangleToClient(d.RectangleToScreen(d.ClientRectangle))));
                    }
            Assert.Equal(2, dates);
        }

        static bool Lists(DataGridView Grid, string Column, string Value)
        {
            foreach (DataGridViewRow r in Grid.Rows)
                if (Grid.Columns.Contains(Column) && Convert.ToString(r.Cells[Column].Value) == Value) return true;
            return false;
        }

        class Customers : UC_Customer
        {
            public DataGridView Grid { get { return dataGridView1; } }
        }

        [Fact]
        public void Customers_Page_ListsTheClients()
        {
            m_DB.NonQuery("INSERT INTO t_clients (Societe, Ville) VALUES ('" + m_Tag + "C', 'Lyon')");
            Customers uc = Show(new Customers());
            Assert.True(Lists(uc.Grid, "Societe", m_Tag + "C"));
        }

        // In English a list of ten columns (a view of the clients) loads without an error and lists its rows.
        [Fact]
        public void Contacts_InEnglish_AListOfTenColumns_Loads()
        {
            string view = "v_" + m_Tag;
            m_DB.NonQuery("CREATE VIEW " + view + " AS SELECT ID, Societe, Sigle, Web, Adresse, Code, Ville, Pays, Nom, Prenom FROM t_clients");
            m_DB.NonQuery("INSERT INTO t_clients (Societe, Ville) VALUES ('" + m_Tag + "E', 'Metz')");
            Exception thrown = null;
            System.Threading.ThreadExceptionEventHandler failed = (s, e) => thrown = e.Exception;
            Application.ThreadException += failed;
            Local.SetLocal(1);
            try
            {
                Customers uc = Show(new Customers { m_TableName = view });
                Assert.Null(thrown);
                Assert.Equal(10, uc.Grid.Columns.Count);
                Assert.True(Lists(uc.Grid, "Societe", m_Tag + "E"));
            }
            finally { Application.ThreadException -= failed; Local.SetLocal(0); FendatraText.ResetTexts(); m_DB.NonQuery("DROP VIEW " + view); }
        }

        // "Export" > "Export Serveur" of the Clients page: the clients are copied into the base of GSM.ini Connection2.
        [Fact]
        public void Customers_ServerExport_CopiesTheClientsToTheSecondBase()
        {
            m_DB.NonQuery("INSERT INTO t_clients (Societe, Ville) VALUES ('" + m_Tag + "S', 'Nantes')");
            Customers uc = Show(new Customers());
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                    if (f is F_Export)
                    {
                        ((RadioButton)f.Controls.Find("radioButtonServer", true)[0]).Checked = true;
                        ((Button)f.Controls.Find("buttonOK", true)[0]).PerformClick();
                    }
                    else f.Close();
            };
            t.Start();
            try { typeof(UC_Contacts).GetMethod("buttonExport_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(uc, new object[] { null, EventArgs.Empty }); }
            finally { t.Stop(); }
            LibSQL dest = new LibSQL();
            dest.SetConnexionString(CConfig.Connection2);
            Assert.Equal(0, dest.Open());
            Assert.Equal("Nantes", Convert.ToString(dest.GetValue("SELECT Ville FROM t_clients WHERE Societe = '" + m_Tag + "S'")));
            dest.NonQuery("DELETE FROM t_clients WHERE Societe = '" + m_Tag + "S'");
            dest.Close();
        }

        [Fact]
        public void Planning_ShowsTheJobsOfTheCurrentWeekOnly()
        {
            m_DB.NonQuery("INSERT INTO t_jobs2 (Nom, Debut, Fin) VALUES ('" + m_Tag + "NOW', NOW(), NOW())");
            m_DB.NonQuery("INSERT INTO t_jobs2 (Nom, Debut, Fin) VALUES ('" + m_Tag + "LATER', NOW() + INTERVAL 40 DAY, NOW() + INTERVAL 41 DAY)");
            UC_Planning uc = Show(new UC_Planning());
            Assert.True(Lists(uc.DGV1, "Nom", m_Tag + "NOW"));
            Assert.False(Lists(uc.DGV1, "Nom", m_Tag + "LATER"));
        }

        [Fact]
        public void Orders_JumpFromProductsToASupplier_ListsItsOrders_AndGlobalSumsTheOpenOnes()
        {
            m_DB.NonQuery("INSERT INTO t_commandes (Code, Fournisseur, Statut) VALUES ('C1', '" + m_Tag + "', 'Lancée')");
            object id = m_DB.GetValue("SELECT MAX(ID) FROM t_commandes WHERE fournisseur = '" + m_Tag + "'");
            m_DB.NonQuery("INSERT INTO t_colis (Operation, Reference, Quantite) VALUES ('" + id + "', '" + m_Tag + "A', 4)");
            UC_Orders uc = Show(new UC_Orders());
            uc.SearchSupplier(m_Tag);
            Application.DoEvents();
            Assert.Equal(1, uc.DGV1.Rows.Count);
            uc.ButtonGlobal(m_Tag + "A");
            Application.DoEvents();
            Assert.Equal(1, uc.DGV1.Rows.Count);
        }

        class Carts : UC_Carts
        {
            public int Shown { get { return DGVCarts.Rows.Count; } }
            public void Closed(bool Yes) { checkBoxCLOSED.Checked = Yes; }
        }

        [Fact]
        public void Carts_Page_HidesClosedCartsUnlessAsked()
        {
            int open = Convert.ToInt32(m_DB.GetValue("SELECT COUNT(*) FROM t_paniers WHERE nom NOT LIKE '%CLOSED%'"));
            int all = Convert.ToInt32(m_DB.GetValue("SELECT COUNT(*) FROM t_paniers"));
            m_DB.NonQuery("INSERT INTO t_paniers (Nom, Jour) VALUES ('" + m_Tag + "_1', NOW())");
            m_DB.NonQuery("INSERT INTO t_paniers (Nom, Jour) VALUES ('" + m_Tag + "_2_CLOSED', NOW())");
            Carts uc = Show(new Carts());
            Assert.Equal(open + 1, uc.Shown);
            uc.Closed(true);
            Application.DoEvents();
            Assert.Equal(all + 2, uc.Shown);
        }

        [Fact]
        public void Tools_Alarms_ListTheProductsUnderTheirMinimum()
        {
            Product("LOW", 1, 10);
            Product("OK", 20, 10);
            UC_Tools uc = Show(new UC_Tools());
            uc.MakeAlarms();
            string file = Path.Combine(Environment.CurrentDirectory, "DOC", "Alarmes_" + DateTime.Now.ToString("yyyyMMdd") + ".csv");
            string text = File.ReadAllText(file);
            Assert.Contains(m_Tag + "LOW", text);
            Assert.DoesNotContain(m_Tag + "OK", text);
        }

        [Fact]
        public void Tools_SqlRequest_ListsItsRowsInTheGrid()
        {
            Product("A", 1);
            Product("B", 2);
            UC_Tools uc = Show(new UC_Tools());
            ((TabControl)uc.Controls.Find("tabControl1", true)[0]).SelectedTab = (TabPage)uc.Controls.Find("tabPageSQL", true)[0];
            uc.Controls.Find("textBoxRequest", true)[0].Text = "SELECT * FROM t_produits WHERE reference LIKE '" + m_Tag + "%'";
            ((Button)uc.Controls.Find("buttonRequest", true)[0]).PerformClick();
            Assert.Equal("2", uc.Controls.Find("labelCount", true)[0].Text);
            // The "OK" popup of the request closes on a timer; closed here so no later test meets it.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != m_Window).ToList()) f.Close();
        }

        [Fact]
        public void Compositions_LaunchOfAnOrder_TakesTheComponentsOutOfStock()
        {
            Product("K", 0);
            Product("C1", 10);
            Product("C2", 10);
            m_DB.NonQuery("INSERT INTO t_compos (Composition, Composant, Nombre) VALUES ('" + m_Tag + "K', '" + m_Tag + "C1', 2)");
            m_DB.NonQuery("INSERT INTO t_compos (Composition, Composant, Nombre) VALUES ('" + m_Tag + "K', '" + m_Tag + "C2', 1)");
            UC_Compositions uc = Show(new UC_Compositions());
            LibGSM GSM = new LibGSM();
            GSM.SetDefaultConnection();
            uc.CompositionCreate(GSM, GSM, m_Tag + "K", 3, false, "OF 1");
            Assert.Equal(0, uc.getError());
            Assert.Equal(4, Qty("C1"));
            Assert.Equal(7, Qty("C2"));
            Assert.Equal(0, Qty("K"));
        }

        [Fact]
        public void ToolsDB_PricesFile_SetsThePurchasePriceOfKnownReferences()
        {
            Product("P", 1);
            string file = Path.Combine(Path.GetTempPath(), m_Tag + "prices.csv");
            File.WriteAllLines(file, new[] { m_Tag + "P" + CConfig.SeparatorCSV + "12.5", "UNKNOWN" + m_Tag + CConfig.SeparatorCSV + "3" });
            UC_ToolsDB uc = new UC_ToolsDB();
            Assert.Equal(0, uc.InputSimplePricesFromFile2(file, 100, 1, "PUA"));
            File.Delete(file);
            Assert.Equal(12.5, Convert.ToDouble(m_DB.GetValue("SELECT PUA FROM t_produits WHERE reference = '" + m_Tag + "P'")));
        }

        [Fact]
        public void Planning_SavingAJob_KeepsTheDecimalQuantitiesOfItsProducts()
        {
            // Enregistrer rewrites the job's product rows from the grid
            Product("J", 10);
            m_DB.NonQuery("INSERT INTO t_jobs2 (Nom, Debut, Fin) VALUES ('" + m_Tag + "J', NOW(), NOW())");
            int id = Convert.ToInt32(m_DB.GetValue("SELECT MAX(ID) FROM t_jobs2 WHERE Nom = '" + m_Tag + "J'"));
            m_DB.NonQuery("INSERT INTO t_jobprods (id_job2, Reference, Quantite, InitialQty, Type) VALUES (" + id + ", '" + m_Tag + "J', 2.5, 2.5, 'P')");
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList()) f.Close(); };
            try
            {
                using (F_Job2 F = new F_Job2())
                {
                    F.Set(new CJob2 { ID = id, Nom = m_Tag + "J" }, ActionGSM.Modif);
                    F.Show(m_Window);
                    Application.DoEvents();
                    t.Start();
                    typeof(F_Job2).GetMethod("buttonSave_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(F, new object[] { null, EventArgs.Empty });
                }
                Assert.Equal(2.5, Convert.ToDouble(m_DB.GetValue("SELECT Quantite FROM t_jobprods WHERE id_job2 = " + id)));
                Assert.Equal(2.5, Convert.ToDouble(m_DB.GetValue("SELECT InitialQty FROM t_jobprods WHERE id_job2 = " + id)));
            }
            finally
            {
                t.Dispose();
                m_DB.NonQuery("DELETE FROM t_jobprods WHERE id_job2 = " + id);
            }
        }

        // Techs and Jobs pages in planning mode: the colour column is painted with the colour it
        // names, "Black" included
        [Fact]
        public void Planning_ColourColumnPaintsTheColourNamedBlack()
        {
            System.Reflection.FieldInfo gannt = typeof(UC_Contacts).GetField("m_Gannt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object old = gannt.GetValue(null);
            gannt.SetValue(null, 1);
            try
            {
                foreach (Tuple<UC_Contacts, int> page in new[] { Tuple.Create((UC_Contacts)new UC_Techs(), 14), Tuple.Create((UC_Contacts)new UC_Jobs(), 8) })
                {
                    DataGridView grid = (DataGridView)typeof(UC_Contacts).GetField("dataGridView1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page.Item1);
                    grid.ColumnCount = 15;
                    grid.Rows.Add();
                    grid.Rows[0].Cells[page.Item2].Value = "Black";
                    page.Item1.CellPainting(new DataGridViewCellPaintingEventArgs(grid, null, System.Drawing.Rectangle.Empty, System.Drawing.Rectangle.Empty, 0, page.Item2, DataGridViewElementStates.None, "Black", "Black", "", new DataGridViewCellStyle(), new DataGridViewAdvancedBorderStyle(), DataGridViewPaintParts.All));
                    Assert.Equal(System.Drawing.Color.Black.ToArgb(), grid.Rows[0].Cells[page.Item2].Style.BackColor.ToArgb());
                }
            }
            finally
            {
                gannt.SetValue(null, old);
            }
        }
    }
}
