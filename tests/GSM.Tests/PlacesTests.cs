using System;
using System.Collections.Generic;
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
            #region Map jobs on a base with rows of the test's own
        const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Instance;

        // The dialogs a job opens are answered by Act (which returns true when it took the form) or closed.
        static Timer Answer(Func<Form, bool> Act)
        {
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                    if (!Act(f)) f.Close();
            };
            t.Start();
            return t;
        }

        // F_MoveIn as the map opens it: the place each one shows is kept; the first, if it shows Place, saves 4 of Tag there.
        static Func<Form, bool> SaveInput(string Place, string Tag, List<string> Shown)
        {
            return f =>
            {
                if (!(f is F_MoveIn)) return false;
                Shown.Add(f.Controls.Find("comboBoxLocation", true)[0].Text);
                if (Shown.Count > 1 || Shown[0] != Place) return false;
                f.Controls.Find("textBoxQty", true)[0].Text = "4";
                foreach (string c in new[] { "comboBoxClient", "comboBoxProject" })
                    f.Controls.Find(c, true)[0].Controls.Find("comboBox", true)[0].Text = Tag;
                ((Button)f.Controls.Find("buttonSave", true)[0]).PerformClick();
                return true;
            };
        }

        LibGSM Base(string Tag, params string[] Places)
        {
            LibGSM gsm = new LibGSM();
            gsm.SetDefaultConnection();
            Assert.Equal(0, gsm.Open());
            gsm.NonQuery("INSERT INTO t_produits (Reference, Designation, Quantite) VALUES ('" + Tag + "', 'Test', 15)");
            foreach (string p in Places)
                gsm.NonQuery("INSERT INTO t_places (Jour, Reference, Emplacement, Quantite, Reserve) VALUES (NOW(), '" + Tag + "', '" + p.Split('=')[0] + "', " + p.Split('=')[1] + ", '')");
            return gsm;
        }

        static void Clean(LibGSM Gsm, string Tag)
        {
            foreach (string t in new[] { "t_places", "t_journal", "t_produits" })
                Gsm.NonQuery("DELETE FROM " + t + " WHERE Reference = '" + Tag + "'");
            Gsm.Close();
        }

        UC_Places Map19(string Tag, params string[] More)
        {
            string ini = File.ReadAllText(LocalBase.Ini()).Replace("Emplacement=1\n", "Emplacement=19\n");
            if (More.Length > 0) ini = ini.Replace("[EMPLACEMENTS]\n", "[EMPLACEMENTS]\n" + string.Join("\n", More) + "\n");
            File.WriteAllText(m_Ini, ini);
            Assert.Equal(0, CConfig.Open(m_Ini));
            CConfig.Nogo = false;
            UC_Places page = new UC_Places();
            typeof(UC_Places).GetMethod("LoadPlacesXX", F).Invoke(page, null);
            page.Controls.Find("comboBoxReference", true)[0].Text = Tag;
            return page;
        }

        // "Libres" of the places table: the occupied first place of the list is not reported free.
        [Fact]
        public void FreePlaces_OccupiedFirstPlaceIsNotListedFree()
        {
            Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
            string tag = "PF" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LibGSM gsm = Base(tag, "A0101A00=2");
            Timer t = Answer(f => false);
            try
            {
                typeof(F_PlacesTable).GetMethod("buttonFree_Click", F).Invoke(new F_PlacesTable(), new object[] { null, EventArgs.Empty });
                string[] free = File.ReadAllLines("Emplacements-Libres.txt");
                Assert.DoesNotContain("A0101A00", free);
                Assert.Contains("A0101A01", free);
            }
            finally { t.Stop(); File.Delete("Emplacements-Libres.txt"); Clean(gsm, tag); }
        }

        // "Entrée" with INPUT_FROM_MAP: the stock input form opens on the selected place and stores it there.
        [Fact]
        public void MapInput_SelectedPlaceIsStoredThroughTheInputForm()
        {
            string tag = "PI" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LibGSM gsm = Base(tag);
            UC_Places page = Map19(tag, "INPUT_FROM_MAP=1");
            DataGridView dgv = (DataGridView)typeof(UC_Places).GetField("DGV1", F).GetValue(page);
            dgv.ClearSelection();
            dgv[3, 0].Selected = true;
            string place = (string)typeof(UC_Places).GetMethod("GetPlaceFromCell", F).Invoke(page, new object[] { 0, 3 });
            List<string> shown = new List<string>();
            Timer t = Answer(SaveInput(place, tag, shown));
            try
            {
                typeof(UC_Places).GetMethod("buttonInput_Click", F).Invoke(page, new object[] { null, EventArgs.Empty });
                Assert.Equal(new[] { place }, shown);
                Assert.Equal(4m, gsm.GetBoxByLocation(place, tag).quantite);
            }
            finally { t.Stop(); Clean(gsm, tag); }
        }

        // "Entrée" on a Flexible3 map: the stock input form opens on the place picked on the map and stores it there.
        [Fact]
        public void MapInputFlexible3_PickedPlaceIsStoredThroughTheInputForm()
        {
            string tag = "PJ" + Guid.NewGuid().ToString("N").Substring(0, 8);
            File.WriteAllText(m_Ini, File.ReadAllText(LocalBase.Ini()).Replace("Emplacement=1\n", "Emplacement=3\n").Replace("POSITIONS=1\n", "POSITIONS=2\n"));
            Assert.Equal(0, CConfig.Open(m_Ini));
            LibGSM gsm = Base(tag);
            UC_Places page = new UC_Places();
            page.Controls.Find("comboBoxReference", true)[0].Text = tag;
            typeof(UC_Places).GetMethod("LoadCombox3", F).Invoke(page, new object[] { 7, 3 });
            List<string> shown = new List<string>();
            Timer t = Answer(SaveInput("B4B0", tag, shown));
            try
            {
                typeof(UC_Places).GetMethod("buttonInput_Click", F).Invoke(page, new object[] { null, EventArgs.Empty });
                Assert.Equal("B4B0", shown.FirstOrDefault());
                Assert.Equal(4m, gsm.GetBoxByLocation("B4B0", tag).quantite);
            }
            finally { t.Stop(); Clean(gsm, tag); }
        }

        // "Sortie" with the supplier combo at "*": the output is planned on the places holding the stock, oldest first.
        [Fact]
        public void MapOutput_AnySupplierTakesTheStockOfThePlaces()
        {
            Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
            string tag = "PO" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LibGSM gsm = Base(tag, "A-01-0=5");
            Timer t = Answer(f => false);
            try
            {
                F_MoveOutNewPlace f = new F_MoveOutNewPlace();
                f.Set(tag, "*", null);
                f.Controls.OfType<TextBox>().First().Text = "3";
                typeof(F_MoveOutNewPlace).GetMethod("Plan", F).Invoke(f, null);
                Assert.Contains("A-01-0;" + tag + ";3", File.ReadAllLines(UC_Places.WORKFILE));
            }
            finally
            {
                t.Stop();
                string[] rest = File.Exists(UC_Places.WORKFILE) ? File.ReadAllLines(UC_Places.WORKFILE).Where(l => !l.Contains(tag)).ToArray() : new string[0];
                if (rest.Length > 0) File.WriteAllLines(UC_Places.WORKFILE, rest); else File.Delete(UC_Places.WORKFILE);
                Clean(gsm, tag);
            }
        }

        // Right-click on a cell holding the chosen reference: its content is shown and nothing more.
        [Fact]
        public void MapRightClick_ShowsTheContentWithoutError()
        {
            string tag = "PR" + Guid.NewGuid().ToString("N").Substring(0, 8);
            UC_Places page = Map19(tag);
            string place = (string)typeof(UC_Places).GetMethod("GetPlaceFromCell", F).Invoke(page, new object[] { 1, 2 });
            LibGSM gsm = Base(tag, place + "=6");
            DataGridView dgv = (DataGridView)typeof(UC_Places).GetField("DGV1", F).GetValue(page);
            dgv[2, 1].Value = tag;
            int shown = 0;
            Timer t = Answer(f => { if (f is FendatraMessageForm) shown++; return false; });
            try
            {
                typeof(UC_Places).GetMethod("dataGridView1_CellMouseClick", F).Invoke(page, new object[] { dgv,
                    new DataGridViewCellMouseEventArgs(2, 1, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)) });
                Assert.Equal(1, shown);
            }
            finally { t.Stop(); Clean(gsm, tag); }
        }

        // EVRAVIA "Transfert emplacement" offers its places (place) and the LABSA places table its names (emplacement), both from t_custom_places.
        [Fact]
        public void CustomPlaces_EvraviaTransferAndLabsaTableListTheirPlaces()
        {
            Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
            string tag = "PC" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LibGSM gsm = Base(tag);
            Assert.Equal(0, gsm.NonQuery("INSERT INTO t_custom_places (place, reference) VALUES ('" + tag + "', 'R" + tag + "')"));
            Assert.Equal(0, gsm.NonQuery("INSERT INTO t_custom_places (emplacement) VALUES ('L" + tag + "')"));
            List<object> to = new List<object>();
            Timer t = Answer(f => { if (f is F_TransfertEVRAVIA) to.AddRange(f.Controls.OfType<ComboBox>().Last().Items.Cast<object>()); return false; });
            CConfig.Custom = CConfig.OEM.TALDATRO_73;
            F_PlacesTable table = new F_PlacesTable();
            try
            {
                Specifique_EVRAVIA.TransfertPlace(gsm);
                Assert.Contains(tag, to);
                table.Show();
                Assert.Contains("L" + tag, ((ComboBox)typeof(F_PlacesTable).GetField("comboBoxEmplacement", F).GetValue(table)).Items.Cast<object>());
            }
            finally
            {
                t.Stop();
                table.Dispose();
                CConfig.Open(LocalBase.Ini());
                gsm.NonQuery("DELETE FROM t_custom_places WHERE place = '" + tag + "' OR emplacement = 'L" + tag + "'");
                Clean(gsm, tag);
            }
        }

        // "Export" of the map: each place is written with what it holds.
        [Fact]
        public void MapExport_WritesTheContentOfEachPlace()
        {
            string tag = "PE" + Guid.NewGuid().ToString("N").Substring(0, 8);
            UC_Places page = Map19(tag);
            string place = (string)typeof(UC_Places).GetMethod("GetPlaceFromCell", F).Invoke(page, new object[] { 2, 3 });
            LibGSM gsm = Base(tag, place + "=7");
            LibGSM map = (LibGSM)typeof(UC_Places).GetField("m_GSM", F).GetValue(page);
            string file = Path.Combine(Path.GetTempPath(), tag + ".csv");
            try
            {
                map.Open();
                using (StreamWriter sw = new StreamWriter(file))
                    typeof(UC_Places).GetMethod("Export2", F).Invoke(page, new object[] { sw, 4, 4 });
                map.Close();
                Assert.EndsWith(";;;;;;" + tag + ";7;", File.ReadAllLines(file)[2]);
            }
            finally { File.Delete(file); Clean(gsm, tag); }
        }

        UC_Places Map13(Form Window)
        {
            File.WriteAllText(m_Ini, File.ReadAllText(LocalBase.Ini()).Replace("Emplacement=1\n", "Emplacement=13\n"));
            Assert.Equal(0, CConfig.Open(m_Ini));
            CConfig.Nogo = false;
            return LocalBase.Show(Window, new UC_Places());
        }

        // Opening the MELMENIX_13 map, then an output ("Sortie" refreshes it): each alley is listed once.
        [Fact]
        public void Map13_RefreshListsEachAlleyOnce()
        {
            using (Form w = new Form())
            {
                UC_Places page = Map13(w);
                page.RefreshAll(true);
                Assert.Equal(CConfig.Placements_nbAlleys, ((ComboBox)page.Controls.Find("comboBoxAlley", true)[0]).Items.Count);
            }
        }

        // "Enregistrer" of the places table with MELMENIX_13 and no Ref2 (seven columns): the rewritten row keeps its reserve (OF).
        [Fact]
        public void PlacesTableSave_Map13WithoutRef2_KeepsTheReserve()
        {
            string tag = "PS" + Guid.NewGuid().ToString("N").Substring(0, 8);
            File.WriteAllText(m_Ini, File.ReadAllText(LocalBase.Ini()).Replace("Emplacement=1\n", "Emplacement=13\n"));
            Assert.Equal(0, CConfig.Open(m_Ini));
            CConfig.Option = 0;
            LibGSM gsm = Base(tag, "A1=3");
            gsm.NonQuery("UPDATE t_places SET Reserve = 'OF" + tag + "' WHERE Reference = '" + tag + "'");
            F_PlacesTable table = new F_PlacesTable();
            Timer t = Answer(f => false);
            try
            {
                table.SetReference(tag);
                table.Show();
                ((DataGridView)typeof(F_PlacesTable).GetField("DGV1", F).GetValue(table)).Rows[0].Selected = true;
                typeof(F_PlacesTable).GetMethod("SaveEmplacements", F).Invoke(table, null);
                Assert.Equal("OF" + tag, gsm.GetValue("SELECT Reserve FROM t_places WHERE Reference = '" + tag + "'"));
            }
            finally { t.Stop(); table.Dispose(); CConfig.Open(LocalBase.Ini()); Clean(gsm, tag); }
        }

        // "Localiser" on the MELMENIX_13 map with no client chosen: the reference is shown at its place.
        [Fact]
        public void Map13_SearchWithoutClientShowsThePlace()
        {
            string tag = "PM" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (Form w = new Form())
            {
                UC_Places page = Map13(w);
                LibGSM gsm = Base(tag, "B0101=5");
                Timer t = Answer(f => false);
                try
                {
                    page.Controls.Find("comboBoxReference", true)[0].Text = tag;
                    typeof(UC_Places).GetMethod("ButtonSearch", F).Invoke(page, null);
                    Assert.Equal("Reference (1)", page.Controls.Find("labelRef", true)[0].Text);
                }
                finally { t.Stop(); Clean(gsm, tag); }
            }
        }

        // BRAROVAN custom: a click on a column header of the map (row -1) shows nothing and does not fail.
        [Fact]
        public void MapHeaderClick_BrarovanDoesNotFail()
        {
            using (Form w = new Form())
            {
                UC_Places page = Map13(w);
                CConfig.Custom = CConfig.OEM.BRAROVAN_72;
                try
                {
                    DataGridView dgv = (DataGridView)typeof(UC_Places).GetField("DGV1", F).GetValue(page);
                    typeof(UC_Places).GetMethod("dataGridView1_CellClick", F).Invoke(page, new object[] { dgv, new DataGridViewCellEventArgs(1, -1) });
                }
                finally { CConfig.Open(LocalBase.Ini()); }
            }
        }

        // An exit picker with no place in stock ("Aucun produit") gives no quantity rather than failing.
        [Fact]
        public void Placement2_NoOutputPlaceGivesNoQuantity()
        {
            UC_Placement2 p = new UC_Placement2();
            p.FillOutputPlaces(null);
            Assert.Equal(-1, p.GetAvailable());
        }
        #endregion
    }
}
