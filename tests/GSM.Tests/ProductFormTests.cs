using System;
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
    /// The product form (F_ProductModif2) as the Produits page opens it, on the base of bin/GSM.ini.
    /// </summary>
    public class ProductFormTests : IDisposable
    {
        readonly LibSQL m_DB = new LibSQL();
        readonly string m_Mark = "PF" + Guid.NewGuid().ToString("N").Substring(0, 8);
        LibGSM m_GSM = new LibGSM();

        public ProductFormTests()
        {
            LocalBase.Open(m_DB);
            m_GSM.SetConnexionString(CConfig.Connection);
        }

        public void Dispose()
        {
            m_DB.NonQuery("DELETE FROM t_journal WHERE Designation = '" + m_Mark + "'");
            m_DB.NonQuery("DELETE FROM t_produits WHERE Designation = '" + m_Mark + "'");
            m_DB.Close();
        }

        // Clicks a button of the form; a message or question it opens is closed.
        static void Invoke(Form f, string method)
        {
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) => { foreach (Form w in Application.OpenForms) if (w.GetType().Name == "MessageBoxForm" || w is FendatraMessageForm) { w.Close(); return; } };
            t.Start();
            try { typeof(F_ProductModif2).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty }); }
            finally { t.Dispose(); }
        }

        static UC_MyCombo Combo(F_ProductModif2 f, string name)
        {
            UC_Properties p = (UC_Properties)typeof(F_ProductModif2).GetField("userControlProperties1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            return (UC_MyCombo)typeof(UC_Properties).GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p);
        }

        [Fact]
        public void ProductWithoutReferenceIsNotCreated()
        {
            F_ProductModif2 f = new F_ProductModif2();
            f.SetCreate(true);
            f.Set(m_GSM, -1);
            f.Show();
            Combo(f, "comboBoxReference").SetText("");
            Combo(f, "comboBoxDesignation").SetText(m_Mark);
            Invoke(f, "buttonSave_Click");   // "Référence incorrecte"
            Assert.True(f.Visible);
            Assert.Equal(0L, Convert.ToInt64(m_DB.GetValue("SELECT COUNT(*) FROM t_produits WHERE Designation = '" + m_Mark + "'")));
            f.Close();
        }

        [Fact]
        public void ProductSheetFillsTheTagsOfTheModel()
        {
            string reference = m_Mark;
            Assert.Equal(0, m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Famille, PUV, Quantite) VALUES ('" + reference + "', '" + m_Mark + "', 'FAMPF', 15, 7)"));
            int id = Convert.ToInt32(m_DB.GetValue("SELECT ID FROM t_produits WHERE Reference = '" + reference + "'"));
            int sheet = CConfig.ProductSheet;
            CConfig.ProductSheet = 2;
            F_ProductModif2 f = new F_ProductModif2();
            try
            {
                f.SetCreate(false);
                f.Set(m_GSM, id);
                Invoke(f, "buttonPrint_Click");
                Directory.CreateDirectory("Temp");
                Assert.True(File.Exists(Path.Combine("DOC", "FP_" + reference + ".xls")));
                Assert.Equal(0, CExcelDoc.ConvertExcelToCSV(Path.Combine("DOC", "FP_" + reference + ".xls"), ';'));
                string text = File.ReadAllText(CExcelDoc.m_CSV_FILE);
                Assert.DoesNotContain("§", text);
                Assert.Contains("Famille;FAMPF", text);
                Assert.Contains("Quantité;7", text);
            }
            finally
            {
                CConfig.ProductSheet = sheet;
                f.Dispose();
                File.Delete(Path.Combine("DOC", "FP_" + reference + ".xls"));
                File.Delete(Path.Combine("DOC", "FP_" + reference + ".pdf"));
            }
        }
    }
}
