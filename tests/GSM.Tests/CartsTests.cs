using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IxroZa;
using TelneRo;
using Xunit;
using ZentaLin;

namespace GSM.Tests
{
    /// <summary>
    /// Cart editors opened by the "Paniers" page, against the local MariaDB and the GSM.ini of this machine.
    /// </summary>
    [Collection("CConfig")]
    public class CartsTests : IDisposable
    {
        readonly LibSQL m_DB = new LibSQL();
        readonly string m_Tag = "CT" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public CartsTests()
        {
            LocalBase.Open(m_DB);
        }

        public void Dispose()
        {
            m_DB.NonQuery("DELETE FROM t_mouvements WHERE reference LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_paniers WHERE nom LIKE '%" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_produits WHERE reference LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_places WHERE reference LIKE '" + m_Tag + "%'");
            m_DB.Close();
        }

        static object Member(object O, string Name) { return O.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(O); }
        static void Click(object O, string Handler) { O.GetType().GetMethod(Handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(O, new object[] { null, EventArgs.Empty }); }

        [Fact]
        public void Split_MovesTheSelectedLineIntoANewCart()
        {
            foreach (string s in new[] { "A", "B" })
                m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite) VALUES ('" + m_Tag + s + "', 'Test', 10)");
            m_DB.NonQuery("INSERT INTO t_paniers (Nom, Jour) VALUES ('" + m_Tag + "', NOW())");
            int cart = Convert.ToInt32(m_DB.GetValue("SELECT ID FROM t_paniers WHERE Nom = '" + m_Tag + "'"));
            m_DB.NonQuery("INSERT INTO t_mouvements (id_cart, Reference, Quantite) VALUES (" + cart + ", '" + m_Tag + "A', -3), (" + cart + ", '" + m_Tag + "B', -4)");
            LibGSM GSM = new LibGSM();
            GSM.SetDefaultConnection();
            F_CartSplit F = new F_CartSplit();
            F.Set(cart, GSM);
            F.Show();
            Application.DoEvents();

            DataGridView source = (DataGridView)Member(F, "DGVSource");
            source.ClearSelection();
            foreach (DataGridViewRow row in source.Rows)
                row.Selected = Convert.ToString(row.Cells["reference"].Value) == m_Tag + "B";
            Click(F, "buttonSourceToDest_Click");
            Click(F, "buttonSave_Click");

            int split = Convert.ToInt32(m_DB.GetValue("SELECT ID FROM t_paniers WHERE Nom = '2" + m_Tag + "'"));
            Assert.Equal(-4, Convert.ToDouble(m_DB.GetValue("SELECT Quantite FROM t_mouvements WHERE id_cart = " + split + " AND Reference = '" + m_Tag + "B'")));
            Assert.Equal(1, Convert.ToInt32(m_DB.GetValue("SELECT COUNT(*) FROM t_mouvements WHERE id_cart = " + cart)));
        }

        [Fact]
        public void ModifMcDistrib_SaveWritesTheEditedQuantityToTheReaderFile()
        {
            // [DIVERS] ImportCart=17: Enregistrer rewrites DOC\<id>§<BL>_EN_COURS.txt from the quantities as edited, 10 - 4 = 6
            m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite) VALUES ('" + m_Tag + "A', 'Test', 10)");
            m_DB.NonQuery("INSERT INTO t_paniers (Nom, Jour) VALUES ('" + m_Tag + "-EN_COURS', NOW())");
            int cart = Convert.ToInt32(m_DB.GetValue("SELECT ID FROM t_paniers WHERE Nom = '" + m_Tag + "-EN_COURS'"));
            string doc = Directory.CreateDirectory(Path.Combine(Environment.CurrentDirectory, "DOC")).FullName;
            File.WriteAllText(Path.Combine(doc, cart + "§" + m_Tag + "_IMPORT.txt"), m_Tag + "A;10\r\n");
            DataGridView grid = new DataGridView { AllowUserToAddRows = false };
            foreach (string c in new[] { "ID", "reference", "designation", "quantite" }) grid.Columns.Add(c, c);
            grid.Rows.Add(1, m_Tag + "A", "Test", 10);
            LibGSM GSM = new LibGSM();
            GSM.SetDefaultConnection();
            CConfig.ImportCart = CConfig.ImportCartFormat.BRALELOR17;
            try
            {
                F_CartModif F = new F_CartModif();
                F.Set(GSM, cart, grid, m_Tag, false);
                F.Show();
                Application.DoEvents();
                ((DataGridView)Member(F, "DGV2")).Rows[0].Cells["quantite"].Value = "4";
                Click(F, "buttonSave_Click");
                Assert.Equal(m_Tag + "A;6", File.ReadAllText(Path.Combine(doc, cart + "§" + m_Tag + "_EN_COURS.txt")).Trim());
            }
            finally
            {
                CConfig.Open(LocalBase.Ini());
                foreach (string f in Directory.GetFiles(doc, cart + "§" + m_Tag + "_*")) File.Delete(f);
            }
        }

        // An order PDF of these text lines, in the temporary folder where the file dialogs open
        string OrderPdf(params string[] Lines)
        {
            string pdf = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "GSM.Tests")).FullName, m_Tag + ".pdf");
            iTextSharp.text.Document d = new iTextSharp.text.Document();
            iTextSharp.text.pdf.PdfWriter.GetInstance(d, new FileStream(pdf, FileMode.Create));
            d.Open();
            foreach (string line in Lines)
                d.Add(new iTextSharp.text.Paragraph(line));
            d.Close();
            return pdf;
        }

        // Paniers > Importer in the given [DIVERS] ImportCart format; the file dialog gets Pdf, any other dialog is closed
        static void Import(CConfig.ImportCartFormat Format, string Pdf)
        {
            CConfig.ImportCart = Format;
            Form window = new Form();
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                {
                    Button open = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open");
                    if (open == null) { f.Close(); continue; }
                    f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Pdf;
                    open.PerformClick();
                }
            };
            try
            {
                UC_Carts uc = LocalBase.Show(window, new UC_Carts());
                t.Start();
                uc.Controls.Find("groupBox2", true)[0].Controls.OfType<Button>().First(b => b.Text == "Importer").PerformClick();
            }
            finally
            {
                t.Dispose();
                window.Dispose();
                File.Delete(Pdf);
                CConfig.Open(LocalBase.Ini());
            }
        }

        [Fact]
        public void AngelImport_MakesACartFromTheChosenOrderPdf()
        {
            // Paniers > Importer ([DIVERS] ImportCart=26) reads the order PDF chosen; each family is picked from its pallet
            string pdf = OrderPdf("Bon de commande", "Client", "Epicerie " + m_Tag + " LYON", "Client # C1", "CMD1", "Date 19/12/2026", "Livraison lundi", "1 rue du Port",
                "69000 LYON", "Article Designation Unite Quantite", m_Tag + "F Farine de ble CTN 5", m_Tag + "S Sucre en poudre PCE 3", "Total Quantité 8", "Merci", "Page 1");
            foreach (string s in new[] { "F", "S" })
            {
                m_DB.NonQuery("INSERT INTO t_produits (Reference, Famille, Designation, Quantite) VALUES ('" + m_Tag + s + "1', '" + m_Tag + s + "', 'Test', 10)");
                m_DB.NonQuery("INSERT INTO t_places (Reference, Emplacement, Quantite) VALUES ('" + m_Tag + s + "1', 'A" + s + "', 10)");
            }
            Import(CConfig.ImportCartFormat.ANGEL_26, pdf);
            int cart = Convert.ToInt32(m_DB.GetValue("SELECT ID FROM t_paniers WHERE Nom = 'Epicerie " + m_Tag + "_CMD1'"));
            Assert.Equal("-5|-3", string.Join("|", m_DB.ExecuteReader("SELECT Quantite FROM t_mouvements WHERE id_cart = " + cart + " ORDER BY Reference").Select(Convert.ToInt32)));
        }

        [Fact]
        public void OblafenImport_MakesACartFromTheChosenOrderPdf()
        {
            // Paniers > Importer ([DIVERS] ImportCart=25) reads the order PDF chosen (here the PLG layout)
            foreach (string s in new[] { "A", "B" })
                m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite) VALUES ('" + m_Tag + s + "', 'Test', 10)");
            Import(CConfig.ImportCartFormat.OBLAFEN_25, OrderPdf("PLG - Bon de commande", "N° DE COMMANDE: " + m_Tag + " du 19/12/2026",
                "1 " + m_Tag + "A Savon liquide 4 PCE 12,50 50,00 20 60,00", "2 " + m_Tag + "B Gants nitrile 6 BTE 3,00 18,00 20 21,60", "TOTAL TTC 81,60"));
            int cart = Convert.ToInt32(m_DB.GetValue("SELECT ID FROM t_paniers WHERE Nom = 'PLG_" + m_Tag + "'"));
            Assert.Equal("4|6", string.Join("|", m_DB.ExecuteReader("SELECT Quantite FROM t_mouvements WHERE id_cart = " + cart + " ORDER BY Reference").Select(Convert.ToInt32)));
        }

        [Fact]
        public void GalteRiaImport_KeepsTheLastArticleOfTheFile()
        {
            // Paniers > Importer ([DIVERS] ImportCart=9) reads the order CSV chosen, whose last line is an article
            foreach (string s in new[] { "A", "B" })
                m_DB.NonQuery("INSERT INTO t_produits (Reference, Ref2, Designation, Quantite) VALUES ('" + m_Tag + s + "', '" + m_Tag + s + "', 'Test', 10)");
            string csv = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "GSM.Tests")).FullName, m_Tag + ".csv");
            File.WriteAllText(csv, "Text9;Texte13;Text59;Text84;QuantityColumn_HidableField_MovableField\r\nCommande;;;;\r\n;;;Numéro;\r\n;19/12/2026;"
                + m_Tag + ";1;\r\n;;;" + m_Tag + "A;2\r\n;;;" + m_Tag + "B;3\r\n");
            Import(CConfig.ImportCartFormat.GALTERIA_9, csv);
            int cart = Convert.ToInt32(m_DB.GetValue("SELECT ID FROM t_paniers WHERE Nom = '" + m_Tag + "_1'"));
            Assert.Equal("-2|-3", string.Join("|", m_DB.ExecuteReader("SELECT Quantite FROM t_mouvements WHERE id_cart = " + cart + " ORDER BY Reference").Select(Convert.ToInt32)));
        }

        [Fact]
        public void TaltaRoImport_MakesOneCartPerOrderOfAClient()
        {
            // Paniers > Importer ([DIVERS] ImportCart=27) reads the sheet chosen; one client, two orders one after the other
            foreach (string s in new[] { "A", "B" })
                m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite) VALUES ('" + m_Tag + s + "', 'Test', 10)");
            string xlsx = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "GSM.Tests")).FullName, m_Tag + ".xlsx");
            using (var wb = new ClosedXML.Excel.XLWorkbook())
            {
                var ws = wb.AddWorksheet("Commandes");
                string[][] rows = { new[] { "NomClient", "CLIENT", "Piece", "gencod", "qteinit", "datelivsouhaitee" },
                    new[] { m_Tag + "S", m_Tag, "P1", m_Tag + "A", "2", "19/12/2026" }, new[] { m_Tag + "S", m_Tag, "P2", m_Tag + "B", "3", "19/12/2026" } };
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        ws.Cell(r + 1, c + 1).Value = rows[r][c];
                wb.SaveAs(xlsx);
            }
            try
            {
                Import(CConfig.ImportCartFormat.TALTARO_27, xlsx);
                Assert.Equal(m_Tag + "A", m_DB.GetValue("SELECT m.Reference FROM t_mouvements m JOIN t_paniers p ON p.ID = m.id_cart WHERE p.Nom = '" + m_Tag + "S_P1'"));
                Assert.Equal(m_Tag + "B", m_DB.GetValue("SELECT m.Reference FROM t_mouvements m JOIN t_paniers p ON p.ID = m.id_cart WHERE p.Nom = '" + m_Tag + "S_P2'"));
            }
            finally
            {
                m_DB.NonQuery("DELETE FROM t_clients WHERE Sigle = '" + m_Tag + "'");
            }
        }

        [Fact]
        public void BraretecImport_BooksTheLastColumnAsTheQuantity()
        {
            // Paniers > Importer ([DIVERS] ImportCart=18): the PDF text copied to the clipboard ends each E2-TEF line with its price then its quantity
            m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite) VALUES ('" + m_Tag + "A', 'Test', 10)");
            string text = "\r\n\r\n\r\n\r\n\r\nClient livre :   " + m_Tag + "\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n" + m_Tag + "A Vis E2-TEF 12,50 3\r\n";
            Timer clip = new Timer { Interval = 50 };
            clip.Tick += (s, e) => { if (Application.OpenForms.Cast<Form>().Any(f => f.Modal) && !Clipboard.ContainsText()) Clipboard.SetText(text); };
            clip.Start();
            try { Import(CConfig.ImportCartFormat.BRARETEC18, OrderPdf("Bon")); }
            finally { clip.Dispose(); }
            int cart = Convert.ToInt32(m_DB.GetValue("SELECT ID FROM t_paniers WHERE Nom = '" + m_Tag + "'"));
            Assert.Equal(-3, Convert.ToDouble(m_DB.GetValue("SELECT Quantite FROM t_mouvements WHERE id_cart = " + cart)));
        }

        [Fact]
        public void Select_SaveOnASubStockWithoutCarts_ClosesWithoutACart()
        {
            // a sub-stock with no saved cart leaves the grid empty; Enregistrer closes as Abandonner
            LibGSM GSM = new LibGSM();
            GSM.SetDefaultConnection();
            F_CartSelect F = new F_CartSelect();
            F.Set(GSM, System.Drawing.Color.White, System.Drawing.Color.White, m_Tag);
            F.Show();
            Application.DoEvents();
            Click(F, "buttonSave_Click");
            Assert.Equal(DialogResult.Cancel, F.DialogResult);
        }
    }
}
