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
    /// "Operations" page of the main window: a production order launched from the page's
    /// "Modifier" button and the "Lancer" button of the order dialog (local MariaDB, GSM.ini of this machine).
    /// </summary>
    public class OperationsTests : IDisposable
    {
        readonly LibSQL m_DB = new LibSQL();
        readonly string m_Tag = "OP" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly Form m_Window = new Form();

        public OperationsTests()
        {
            LocalBase.Open(m_DB);
        }

        public void Dispose()
        {
            m_Window.Dispose();
            foreach (string t in new[] { "t_produits", "t_journal", "t_locations", "t_operations" })
                m_DB.NonQuery("DELETE FROM " + t + " WHERE reference LIKE '" + m_Tag + "%'");
            m_DB.NonQuery("DELETE FROM t_compos WHERE composition LIKE '" + m_Tag + "%'");
            m_DB.Close();
        }

        double Qty(string Suffix)
        {
            return Convert.ToDouble(m_DB.GetValue("SELECT Quantite FROM t_produits WHERE reference = '" + m_Tag + Suffix + "'"));
        }

        [Fact]
        public void Launch_FromThePage_TakesTheComponentsOutOfStock_AndMarksTheOrderLaunched()
        {
            foreach (string p in new[] { "K 0", "C1 10", "C2 10" })
                m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite, PUA) VALUES ('" + m_Tag + p.Split(' ')[0] + "', 'Test', " + p.Split(' ')[1] + ", 1)");
            m_DB.NonQuery("INSERT INTO t_compos (Composition, Composant, Nombre) VALUES ('" + m_Tag + "K', '" + m_Tag + "C1', 2), ('" + m_Tag + "K', '" + m_Tag + "C2', 1)");
            m_DB.NonQuery("INSERT INTO t_operations (Numero, Reference, Quantite, Statut, Debut, Fin) VALUES ('1', '" + m_Tag + "K', 3, '" + COperation.ENCOURS + "', NOW(), NOW())");
            UC_Operations uc = LocalBase.Show(m_Window, new UC_Operations());
            uc.RefreshFromDB("SELECT * FROM t_operations WHERE reference = '" + m_Tag + "K'");
            uc.DGV1.Rows[0].Selected = true;
            // The order dialog opened by "Modifier": "Lancer".
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                F_Operation f = Application.OpenForms.OfType<F_Operation>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                t.Stop();
                Button launch = (Button)f.Controls.Find("buttonExecute", true)[0];
                if (launch.Visible) launch.PerformClick();
                f.Close();
            };
            t.Start();
            uc.Controls.Find("panelButtons", true)[0].Controls.OfType<Button>().First(b => b.Text == Local.Text("Modifier", "Modify")).PerformClick();
            t.Dispose();
            Assert.Equal(4, Qty("C1"));
            Assert.Equal(7, Qty("C2"));
            Assert.Equal(COperation.LANCE, m_DB.GetValue("SELECT Statut FROM t_operations WHERE reference = '" + m_Tag + "K'").ToString());
        }

        [Fact]
        public void Execute_WithANumberThatIsNoInteger_TakesNoComponentOutOfStock()
        {
            // "Exécuter" of the order dialog: the number "x" is refused ("Numéro ou quantité incorrecte"), so nothing moves
            foreach (string p in new[] { "K 0", "C1 10" })
                m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite, PUA) VALUES ('" + m_Tag + p.Split(' ')[0] + "', 'Test', " + p.Split(' ')[1] + ", 1)");
            m_DB.NonQuery("INSERT INTO t_compos (Composition, Composant, Nombre) VALUES ('" + m_Tag + "K', '" + m_Tag + "C1', 2)");
            OperationForm f = new OperationForm();
            f.Set(0, 0, false, true);
            f.Show();
            f.Controls.Find("comboBoxReference", true)[0].Text = m_Tag + "K";
            f.Controls.Find("textBoxOperationNum", true)[0].Text = "x";
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) => { foreach (Form w in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList()) w.Close(); };
            t.Start();
            try { typeof(OperationForm).GetMethod("buttonExecute_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty }); }
            finally { t.Dispose(); f.Dispose(); }
            Assert.Equal(10, Qty("C1"));
        }

        [Fact]
        public void Save_WithANumberThatIsNoInteger_KeepsTheDialogOpen()
        {
            // "Enregistrer" of the order dialog: the number "x" is refused, the order typed stays on screen
            OperationForm f = new OperationForm();
            f.Set(0, 0, false, false);
            f.Show();
            f.Controls.Find("comboBoxReference", true)[0].Text = m_Tag + "K";
            f.Controls.Find("textBoxOperationNum", true)[0].Text = "x";
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) => { foreach (Form w in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList()) w.Close(); };
            t.Start();
            try
            {
                typeof(OperationForm).GetMethod("buttonSave_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                Assert.False(f.IsDisposed);
                Assert.Equal(m_Tag + "K", f.Controls.Find("comboBoxReference", true)[0].Text);
                // the number put right, the order is saved and the dialog closes
                f.Controls.Find("textBoxOperationNum", true)[0].Text = "7";
                typeof(OperationForm).GetMethod("buttonSave_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                Assert.True(f.IsDisposed);
                Assert.Equal("7", m_DB.GetValue("SELECT Numero FROM t_operations WHERE reference = '" + m_Tag + "K'").ToString());
            }
            finally { t.Dispose(); f.Dispose(); }
        }

        [Fact]
        public void LaunchCustomizable_TakesOutTheComponentsForTheOrderedQuantity_OfARecipeWithATarget()
        {
            // The recipe makes 2 K (row CIBLE) from 4 C1; an order of 3 K takes out 6 C1.
            foreach (string p in new[] { "K 0", "C1 100" })
                m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite, PUA) VALUES ('" + m_Tag + p.Split(' ')[0] + "', 'Test', " + p.Split(' ')[1] + ", 1)");
            m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite, PUA) VALUES ('CIBLE', '" + m_Tag + "', 0, 0)");
            m_DB.NonQuery("INSERT INTO t_compos (Composition, Composant, Nombre) VALUES ('" + m_Tag + "K', 'CIBLE', 2), ('" + m_Tag + "K', '" + m_Tag + "C1', 4)");
            UC_Operations uc = LocalBase.Show(m_Window, new UC_Operations());
            COperation op = new COperation { numero = 1, reference = m_Tag + "K", quantite = 3 };
            CConfig.Placements placement = CConfig.Placement;
            CConfig.Placement = CConfig.Placements.Standard;    // no destination place asked
            // The composition form: "Exécuter", then "Yes" to leave it.
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Visible && f.GetType().Name == "MessageBoxForm") { f.DialogResult = DialogResult.Yes; return; }
                F_Composition_CUSTOMIZABLE c = Application.OpenForms.OfType<F_Composition_CUSTOMIZABLE>().FirstOrDefault(x => x.Visible);
                if (c != null && c.Tag == null) { c.Tag = 1; c.BeginInvoke(new Action(() => ((Button)c.Controls.Find("buttonExecute", true)[0]).PerformClick())); }
            };
            t.Start();
            try { Assert.True(uc.LaunchCustomizable(op, 3)); }
            finally { t.Dispose(); CConfig.Placement = placement; m_DB.NonQuery("DELETE FROM t_produits WHERE reference = 'CIBLE' AND designation = '" + m_Tag + "'"); }
            Assert.Equal(94, Qty("C1"));
        }
    }
}
