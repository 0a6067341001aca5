using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELMERIA;
using TALTALIX;
using TaltalixLib;
using TelneRo;
using Xunit;

namespace GSM.Tests
{
    /// <summary>
    /// TALTALIX accounting page (UC_Compta: bank reconciliation, reminder, grid
    /// widths) and the tariff lines of the company sheet, on a company of the test.
    /// </summary>
    public class TaltalixComptaTests : IDisposable
    {
        readonly LibSQL_TALTALIX m_GP = new LibSQL_TALTALIX();
        readonly string m_Name = "cpt" + Guid.NewGuid().ToString("N").Substring(0, 5);   // document names keep 8 letters of it
        readonly int m_ID;

        public TaltalixComptaTests()
        {
            LocalBase.Open(m_GP);
            Assert.Equal(0, m_GP.NonQuery("INSERT INTO t_societes (nom, adresse, ville, documents) VALUES ('" + m_Name + "', '', '', '')"));
            m_ID = m_GP.GetMaxID("t_societes");
        }

        public void Dispose()
        {
            LocalBase.Open(m_GP);
            m_GP.NonQuery("DELETE FROM t_bank WHERE societe = '" + m_Name + "'");
            m_GP.NonQuery("DELETE FROM t_ventes WHERE id_societe = " + m_ID);
            m_GP.NonQuery("DELETE FROM t_contacts WHERE id_societe = " + m_ID);
            m_GP.NonQuery("DELETE FROM t_custom WHERE ID = " + m_ID);
            m_GP.NonQuery("DELETE FROM t_societes WHERE ID = " + m_ID);
            m_GP.Close();
            foreach (string file in Directory.GetFiles("DOC", "*" + m_Name + "*"))
                File.Delete(file);
        }

        static object Call(object o, string Method, params object[] Args)
        {
            return o.GetType().GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, Args);
        }

        // The page in a panel, as in the main window's content panel: its Resize takes its parent's size
        static UC_Compta ShowCompta(Form w)
        {
            UC_Compta page = new UC_Compta { Dock = DockStyle.Fill };
            LocalBase.Show(w, new Panel()).Controls.Add(page);
            Application.DoEvents();
            return page;
        }

        static T Field<T>(object o, string Name)
        {
            return (T)o.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void BankReconciliation_KeepsTheDateOfTheCredit()
        {
            Assert.Equal(0, m_GP.NonQuery("INSERT INTO t_bank (jour, montant, societe, vente, payzen) VALUES ('2026-12-05', 500, '" + m_Name + "', '0', '')"));
            // As ExecuteSale: the bank row read again, its sale set, written back
            CBank bank = m_GP.GetSaleBankByID(m_GP.GetMaxID("t_bank"));
            bank.vente = "7";
            Assert.Equal(0, m_GP.UpdateSaleBank(bank));
            Assert.Equal(new DateTime(2026, 12, 5), Tools.ConvToDate(m_GP.GetValue("SELECT jour FROM t_bank WHERE ID = " + bank.id)));
        }

        [Fact]
        public void Reminder_OfASaleWithoutEstimateConvertsTheChosenInvoiceAndMailsTheContact()
        {
            Assert.Equal(0, m_GP.NonQuery("INSERT INTO t_ventes (id_societe, type, montant, reel, commentaire) VALUES (" + m_ID + ", 'Licence', 300, 0, '" + m_Name + "')"));
            int sale = m_GP.GetMaxID("t_ventes");
            Assert.Equal(0, m_GP.NonQuery("INSERT INTO t_contacts (nom, prenom, poste, mail, id_societe) VALUES ('" + m_Name + "', '', '', '" + m_Name + "@h.test', " + m_ID + ")"));
            string doc = "DOC" + Path.DirectorySeparatorChar + "0_" + m_ID.ToString("0000") + "_GSM_Facture_" + m_Name;
            foreach (string n in new[] { "1", "2" })
                using (var wb = new ClosedXML.Excel.XLWorkbook()) { wb.AddWorksheet("F").Cell(1, 1).Value = n; wb.SaveAs(doc + n + ".xlsx"); }
            Form w = new Form();
            UC_Compta page = ShowCompta(w);
            DataGridView sales = Field<DataGridView>(page, "dataGridViewSales");
            DataGridViewRow row = sales.Rows.Cast<DataGridViewRow>().First(r => sale.Equals(r.Cells["ID"].Value));
            sales.CurrentCell = row.Cells[0];
            sales.ClearSelection();
            row.Selected = true;
            // The invoice chosen in the list of the company's invoices: the second one
            EventHandler pick = null;
            pick = (s, e) =>
            {
                Form f = Application.OpenForms.OfType<FendatraSelectForm>().FirstOrDefault();
                if (f == null) return;
                Application.Idle -= pick;
                foreach (CheckBox c in new[] { "1", "2" }.Select(n => (CheckBox)f.Controls.Find(n, true)[0]))
                    c.Checked = c.Text.EndsWith("2.xlsx");
                ((Button)f.Controls.Find("buttonOK", true)[0]).PerformClick();
            };
            Application.Idle += pick;
            Call(page, "rButtonRelance_Click", null, EventArgs.Empty);
            w.Close();
            Assert.True(File.Exists(doc + "2.pdf"));
            // The mail shown (the Outlook stand-in's draft, written again once idle) goes to the first contact
            for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            File.Delete(Directory.GetFiles(Path.Combine("Outlook", "Drafts")).Single(f => File.ReadAllText(f).Contains("To: " + m_Name + "@h.test")));
        }

        [Fact]
        public void SalesGrid_OpensWithTheColumnWidthsSavedBefore()
        {
            Assert.Equal(0, m_GP.NonQuery("INSERT INTO t_ventes (id_societe, type, montant, reel, commentaire) VALUES (" + m_ID + ", 'Licence', 300, 0, '" + m_Name + "')"));
            string grids = Path.Combine("TEMP", "grids5.txt");
            string saved = File.Exists(grids) ? File.ReadAllText(grids) : null;
            try
            {
                Form w = new Form();
                DataGridView sales = Field<DataGridView>(ShowCompta(w), "dataGridViewSales");
                sales.Columns["nom"].Width = 263;
                w.Close();
                w = new Form();
                sales = Field<DataGridView>(ShowCompta(w), "dataGridViewSales");
                Assert.Equal(263, sales.Columns["nom"].Width);
                w.Close();
            }
            finally
            {
                if (saved != null) File.WriteAllText(grids, saved); else File.Delete(grids);
            }
        }

        [Fact]
        public void TariffLines_AreSavedWithTheCompanySheet()
        {
            CCompany comp = m_GP.GetCompany(m_ID);
            Form w = new Form();
            UC_CustomData5 uc = new UC_CustomData5();
            Assert.Equal(0, uc.SetData(m_GP, comp));
            LocalBase.Show(w, uc);
            DataGridView tarif = Field<DataGridView>(uc, "DataGridTarif");
            tarif.Rows.Add("A", "2", "10.5");
            tarif.Rows.Add("B", "1", "4");
            // "Enregistrer" of the company sheet (FormContact.Save)
            Assert.Equal(0, uc.SaveData(comp));
            // the grid's own "Enregistrer" sets the named slots champ00.. of the record it writes
            tarif.Rows.Add("C", "3", "7");
            uc.GetType().GetMethod("buttonEnregistrer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(uc, new object[] { null, EventArgs.Empty });
            w.Close();
            LocalBase.Open(m_GP);
            Assert.Equal("A;2;10.5", m_GP.GetCustom(m_ID).GetChamp(0));
            Assert.Equal("B;1;4", m_GP.GetCustom(m_ID).GetChamp(1));
            Assert.Equal("C;3;7", m_GP.GetCustom(m_ID).GetChamp(2));
        }

        [Fact]
        public void TariffLines_TheTwelfthAndThirteenthAreShownAgain()
        {
            TelneRo.CCustom custom = new TelneRo.CCustom(m_ID);
            custom.SetChamp(11, "L;12;1");
            custom.SetChamp(12, "M;13;1");
            Assert.Equal(0, m_GP.InsertCustom(custom));
            Form w = new Form();
            UC_CustomData5 uc = new UC_CustomData5();
            Assert.Equal(0, uc.SetData(m_GP, m_GP.GetCompany(m_ID)));
            LocalBase.Show(w, uc);
            DataGridView tarif = Field<DataGridView>(uc, "DataGridTarif");
            Assert.Equal(new object[] { "L", "M" }, tarif.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value).ToArray());
            w.Close();
        }

        [Fact]
        public void BankImport_TakesNoCreditOfTheNextDayForOneOfThisDay()
        {
            Assert.Equal(0, m_GP.NonQuery("INSERT INTO t_bank (jour, montant, societe, vente, payzen) VALUES ('2026-12-06', 500, '" + m_Name + "', '0', '')"));
            Assert.Null(m_GP.GetSaleBank("05/12/2026", m_Name));
        }

        [Fact]
        public void ManualReconciliation_ClosesTheTypedSaleWhenNoSaleRowIsSelected()
        {
            Assert.Equal(0, m_GP.NonQuery("INSERT INTO t_ventes (id_societe, type, montant, reel, commentaire) VALUES (" + m_ID + ", 'Licence', 300, 0, '')"));
            int sale = m_GP.GetMaxID("t_ventes");
            Assert.Equal(0, m_GP.NonQuery("INSERT INTO t_bank (jour, montant, societe, vente, payzen) VALUES ('2026-12-05', 300, '" + m_Name + "', '0', '')"));
            int bank = m_GP.GetMaxID("t_bank");
            Form w = new Form();
            UC_Compta page = ShowCompta(w);
            DataGridView banks = Field<DataGridView>(page, "dataGridViewBank");
            banks.ClearSelection();
            banks.Rows.Cast<DataGridViewRow>().First(r => bank.Equals(r.Cells[0].Value)).Selected = true;
            Field<DataGridView>(page, "dataGridViewSales").ClearSelection();
            // The sale ID typed after a double click on the bank row; the box of the closed sale is closed
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList()) f.Close(); };
            t.Start();
            Call(page, "ExecuteSale", sale.ToString());
            t.Stop();
            w.Close();
            LocalBase.Open(m_GP);
            Assert.Equal(300m, m_GP.GetVente(sale).reel);
        }
    }
}
