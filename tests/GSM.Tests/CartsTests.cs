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
    }
}
