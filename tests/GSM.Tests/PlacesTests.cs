using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxroZa;
using TelneRo;
using Xunit;

namespace GSM.Tests
{
    /// <summary>
    /// The "Emplacements" page (UC_Places) and IxroZa.CMapping: a place string built from the map's
    /// numbers reads back to the same place, for the layouts set in GSM.ini [DIVERS] Emplacement.
    /// </summary>
    [Collection("CConfig")]
    public class PlacesTests : IDisposable
    {
        readonly string m_Ini = Path.Combine(Path.GetTempPath(), "places_" + Guid.NewGuid().ToString("N") + ".ini");

        void Open(params string[] lines)
        {
            File.WriteAllLines(m_Ini, lines);
            Assert.Equal(0, CConfig.Open(m_Ini));
        }

        public void Dispose()
        {
            File.Delete(m_Ini);
            CConfig.Placement = CConfig.Placements.Standard;
        }

        [Fact]
        public void Flexible3PlaceOfEachCellReadsBackToThatCell()
        {
            Open("[DIVERS]", "Emplacement=3", "[EMPLACEMENTS]", "ALLEES=2", "RACKS=4", "NIVEAUX=3", "POSITIONS=2");
            CMapping map = new CMapping();
            UC_Places page = new UC_Places();
            for (int row = 0; row < 6; row++)
                for (int col = 0; col < 8; col++)
                {
                    CLocation l = page.GetLocationFromString(map.GetLocationStringFlexible3(row, col));
                    Assert.Equal(col, l.Rack * 2 + l.Position);
                    Assert.Equal(row, (l.Alley + 1) * 3 - l.Level - 1);
                }
            Assert.Equal("B3A0", map.GetLocationStringFlexible3(5, 4));
            Assert.Null(CMapping.GetLocationFromString3("3A"));
        }

        [Fact]
        public void Flexible8ExportedPlaceReadsBack()
        {
            Open("[DIVERS]", "Emplacement=8");
            CLocation l = new UC_Places().GetLocationFromString("B03-2C");
            Assert.Equal(new[] { 1, 3, 2, 2 }, new[] { l.Alley, l.Rack, l.Level, l.Position });
            Assert.Null(new UC_Places().GetLocationFromString("B032C"));
        }

        [Fact]
        public void AngelMapHeadersSpellThePlaceTheValidatorAccepts()
        {
            Open("[DIVERS]", "Emplacement=17", "[EMPLACEMENTS]", "ALLEES=2", "RACKS=3", "NIVEAUX=2",
                 "MAXRACKSPERALLEY=3;2", "MAXLEVELSPERALLEY=2;2", "VRAC_LOCATIONS=VRAC");
            DataGridView dgv = new DataGridView { AllowUserToAddRows = false };
            new CMapping().InitDataGridView(3, 6, 80, dgv);
            Assert.Equal(4, dgv.RowCount);

            string place = dgv.Rows[3].HeaderCell.Value + dgv.Columns[1].HeaderText;
            Assert.Equal("2A02", place);
            Assert.True(CMapping.IsValidPlaceAngel17(place));
            CLocation l = new UC_Places().GetLocationFromString(place);
            Assert.Equal(place, CMapping.GetStringFromLocation17(l));
        }

        [Fact]
        public void Flexible19PlaceFollowsTheConfiguredFormatAndPlan()
        {
            Open("[DIVERS]", "Emplacement=19", "[EMPLACEMENTS]", "ALLEES=2", "RACKS=10", "NIVEAUX=3", "POSITIONS=1",
                 "SEPARATOR=-", "FORMAT=A;00;0", "VRAC_LOCATIONS=QUAI", "ALLEE_2=5;1;2");
            CMapping map = new CMapping();
            map.SetFormatFromConfigXX();
            string place = map.GetAlleyFlexibleXX(2) + map.Separator + map.GetFormatedRack(5) + map.Separator + map.GetLevelFlexibleXX(1);
            Assert.Equal("B-05-1", place);
            CLocation l = map.GetLocationFromString(place, null);
            Assert.Equal(new[] { 2, 5, 1 }, new[] { l.Alley, l.Rack, l.Level });

            Assert.True(CMapping.IsValidPlaceXX(place, false));
            Assert.True(CMapping.IsValidPlaceXX("QUAI", false));
            Assert.False(CMapping.IsValidPlaceXX("B-5-1", false));
            Assert.False(CMapping.IsValidPlaceXX("B-06-1", false));
            Assert.False(CMapping.IsValidPlaceXX("B-05-2", false));
            Assert.False(CMapping.IsValidPlaceXX("C-01-0", false));
        }
        [Fact]
        public void Flexible19DoubleClickMovesFromThePlaceOfTheClickedCell()
        {
            Open("[DIVERS]", "Emplacement=19", "[EMPLACEMENTS]", "ALLEES=2", "RACKS=4", "NIVEAUX=2", "POSITIONS=1", "SEPARATOR=-", "FORMAT=A;00;0");
            UC_Places page = new UC_Places();
            BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(UC_Places).GetMethod("LoadPlacesXX", f).Invoke(page, null);
            DataGridView dgv = (DataGridView)typeof(UC_Places).GetField("DGV1", f).GetValue(page);
            dgv.CurrentCell = dgv[0, 1];
            typeof(UC_Places).GetMethod("dataGridView1_CellClick", f).Invoke(page, new object[] { dgv, new DataGridViewCellEventArgs(0, 1) });
            Assert.Equal("A-01-0", typeof(UC_Places).GetMethod("GetEmplacementFromCombos", f).Invoke(page, null));
        }

            [Fact]
        public void MovingBoxTakesTheWholePlaceAndKeepsTheStock()
        {
            Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
            string tag = "PT" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LibGSM gsm = new LibGSM();
            gsm.SetDefaultConnection();
            Assert.Equal(0, gsm.Open());
            try
            {
                gsm.NonQuery("INSERT INTO t_produits (Reference, Quantite) VALUES ('" + tag + "', 10)");
                gsm.NonQuery("INSERT INTO t_places (Reference, Emplacement, Quantite) VALUES ('" + tag + "', 'A1', 4), ('" + tag + "', 'B2', 6)");
                // "Déplacer" of the places table: F_MovingBox starts at the whole box, then MoveBox
                Assert.NotEqual(0, gsm.MoveBox(null, gsm.GetBoxByLocation("A1", tag), "B2", 5, null));
                Assert.Equal(0, gsm.MoveBox(null, gsm.GetBoxByLocation("A1", tag), "B2", 4, null));
                Assert.Null(gsm.GetBoxByLocation("A1", tag));
                Assert.Equal(10m, gsm.GetBoxesByReference(tag).Single().quantite);
                Assert.Equal(10m, gsm.GetProductByReference(tag).Quantite);
            }
            finally
            {
                gsm.NonQuery("DELETE FROM t_places WHERE Reference = '" + tag + "'");
                gsm.NonQuery("DELETE FROM t_journal WHERE Reference = '" + tag + "'");
                gsm.NonQuery("DELETE FROM t_produits WHERE Reference = '" + tag + "'");
                gsm.Close();
            }
        }
    }
}
