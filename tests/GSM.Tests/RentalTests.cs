using System;
using System.IO;
using System.Windows.Forms;
using IxroZa;
using TelneRo;
using Xunit;
using ZentaLin;

namespace GSM.Tests
{
    /// <summary>
    /// The rental job of the "Locations" page ([DIVERS] Location=1 in GSM.ini): a product leaves
    /// to a client through F_MoveOut, comes back through F_MoveIn, and the page shows the rental.
    /// </summary>
    [Collection("CConfig")]
    public class RentalTests : IDisposable
    {
        readonly LibSQL m_DB = new LibSQL();
        readonly string m_Ref = "REN-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly Form m_Window = new Form();

        class MoveOut : F_MoveOut { public UC_Properties Props { get { return userControlProperties1; } } }
        class MoveIn : F_MoveIn { public UC_Properties Props { get { return userControlProperties1; } } }

        public RentalTests()
        {
            LocalBase.Open(m_DB);
        }

        public void Dispose()
        {
            m_Window.Dispose();
            foreach (string t in new[] { "t_produits", "t_journal", "t_locations" })
                m_DB.NonQuery("DELETE FROM " + t + " WHERE reference = '" + m_Ref + "'");
            m_DB.Close();
        }

        string Status(UC_Rental Page)
        {
            Page.RefreshFromDB("SELECT * FROM t_locations WHERE reference = '" + m_Ref + "'");
            Application.DoEvents();
            Assert.Equal(1, Page.DGV1.Rows.Count);
            return Convert.ToString(Page.DGV1.Rows[0].Cells["Statut"].Value);
        }

        [Fact]
        public void RentOutThenReturn_ShowsTheRentalRunningThenSettled()
        {
            Assert.Equal(0, m_DB.NonQuery("INSERT INTO t_produits (Reference, Designation, Famille, Quantite, PUA) VALUES ('" + m_Ref + "', 'Test', 'RENFAM', 5, 10)"));
            int id = Convert.ToInt32(m_DB.GetValue("SELECT ID FROM t_produits WHERE reference = '" + m_Ref + "'"));
            Assert.NotEqual(0, CConfig.Rental);
            bool quiet = CConfig.RentalQuiet;
            CConfig.RentalQuiet = true;
            try
            {
                MoveOut o = new MoveOut();
                o.SetCurrentProduct(id);
                o.Props.SetClient(m_Ref + "-CLI");
                o.Props.SetProject("AFF");
                Assert.Equal(0, o.MySave(2));

                UC_Rental page = LocalBase.Show(m_Window, new UC_Rental());
                Assert.Equal("En cours", Status(page));
                Assert.Equal(3, Convert.ToDouble(m_DB.GetValue("SELECT Quantite FROM t_produits WHERE reference = '" + m_Ref + "'")));

                MoveIn i = new MoveIn();
                i.SetCurrentProduct(id);
                i.Props.SetClient(m_Ref + "-CLI");
                i.Props.SetProject("AFF");
                i.Props.SetQty("2");
                Assert.Equal(0, i.MySave(2));
                Assert.Equal(CRental.SOLDEE, Status(page));
                Assert.Equal(5, Convert.ToDouble(m_DB.GetValue("SELECT Quantite FROM t_produits WHERE reference = '" + m_Ref + "'")));
            }
            finally { CConfig.RentalQuiet = quiet; }
        }
    }
}
