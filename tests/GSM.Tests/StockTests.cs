using System;
using System.IO;
using System.Linq;
using IxroZa;
using TelneRo;
using Xunit;

namespace GSM.Tests
{
    /// <summary>
    /// Stock rules through IxroZa.LibGSM on the local MariaDB of db/init.sh (GSM_TEST_DB overrides
    /// the connection), and TelneRo.CConfig.Open on a small ini.
    /// </summary>
    [Collection("CConfig")]
    public class StockTests : IDisposable
    {
        static readonly string Conn = Environment.GetEnvironmentVariable("GSM_TEST_DB")
            ?? "Server=127.0.0.1;Port=3306;Database=gsm;Uid=gsm;Pwd=gsm;SslMode=None;Convert Zero Datetime=True;CharSet=utf8mb4";

        readonly LibGSM m_GSM = new LibGSM();
        readonly string m_Ref = "ST" + Guid.NewGuid().ToString("N").Substring(0, 10);
        readonly CProduct m_Prod;

        public StockTests()
        {
            m_GSM.SetConnexionString(Conn);
            m_Prod = new CProduct { Reference = m_Ref, Designation = "Test", Famille = "FAM", PUA = 2, PUV = 3 };
            Assert.Equal(0, m_GSM.InsertProduct(m_Prod));
        }

        public void Dispose()
        {
            foreach (string t in new[] { "t_produits", "t_journal", "t_places", "t_lots", "t_locations" })
                m_GSM.NonQuery("DELETE FROM " + t + " WHERE Reference = '" + m_Ref + "'");
        }

        int LogCount(string type) { return Tools.ConvToInt(m_GSM.GetValue("SELECT COUNT(*) FROM t_journal WHERE Reference = '" + m_Ref + "' AND Type = '" + type + "'")); }

        [Fact]
        public void EntryAndExitUpdateTheProductAndWriteTheLogbook()
        {
            CConfig.Zero = 0;
            Assert.Equal(0, m_GSM.Operation(m_Prod, 5));
            Assert.Equal(0, m_GSM.Operation(m_Prod, -2, "AFF1"));

            CProduct p = m_GSM.GetProductByReference(m_Ref);
            Assert.Equal(3, p.Quantite);
            Assert.Equal(6, p.PTA);
            Assert.Equal("AFF1", p.Project);
            Assert.Equal(1, LogCount(LibGSM.LOG_INPUT));
            Assert.Equal(1, LogCount(LibGSM.LOG_OUTPUT));
            Assert.Equal(-2m, Tools.ConvToDecimal3(m_GSM.GetValue("SELECT Mouvement FROM t_journal WHERE Reference = '" + m_Ref + "' AND Type = 'Sortie'")));
        }

        [Fact]
        public void NegativeStockIsRefusedWhenTheSettingForbidsIt()
        {
            m_GSM.Operation(m_Prod, 1);
            CConfig.Zero = 1;
            try
            {
                Assert.NotEqual(0, m_GSM.Operation(m_Prod, -2));
                Assert.Equal(1, m_GSM.GetProductQuantity(m_Ref));
                Assert.Equal(0, LogCount(LibGSM.LOG_OUTPUT));
            }
            finally { CConfig.Zero = 0; }
            Assert.Equal(0, m_GSM.Operation(m_Prod, -2));
            Assert.Equal(-1, m_GSM.GetProductQuantity(m_Ref));
        }

        [Fact]
        public void SubStocksAndPlacesHoldTheirQuantities()
        {
            Assert.Equal(0, m_GSM.IncrementSST0N(m_Prod.Id, 0, 4));
            Assert.Equal(0, m_GSM.IncrementSST1N(m_Prod.Id, 2, 6));
            Assert.Equal(0, m_GSM.IncrementSST0N(m_Prod.Id, 1, -1));
            Assert.Equal(5, m_GSM.GetSST(m_Prod.Id, "sst2"));
            int sst = CConfig.SousStock;
            CConfig.SousStock = 2;
            try { Assert.Equal(0, m_GSM.UpdateProductQtyFromSSTQtys(m_Ref)); }
            finally { CConfig.SousStock = sst; }
            Assert.Equal(9, m_GSM.GetProductQuantity(m_Ref));

            CProduct p = m_GSM.GetProductByReference(m_Ref);
            Assert.Equal(0, m_GSM.PlaceExpeRecept(p, "A01", 3, false));
            Assert.Equal(3, m_GSM.GetBoxByLocation("A01", m_Ref).quantite);
            Assert.Equal(12, m_GSM.GetProductQuantity(m_Ref));
            Assert.NotEqual(0, m_GSM.PlaceExpeRecept(p, "A01", -4, false));
            Assert.Equal(0, m_GSM.PlaceExpeRecept(p, "A01", -3, false));
            Assert.Null(m_GSM.GetBoxByLocation("A01", m_Ref));
        }

        [Fact]
        public void LotsAreTakenOldestFirstAndFollowTheirMovements()
        {
            CLot old = new CLot { Reference = m_Ref, Nom = "L1", Qty = 2, Dlc = DateTime.Today.AddDays(10) };
            CLot young = new CLot { Reference = m_Ref, Nom = "L2", Qty = 5, Dlc = DateTime.Today.AddDays(30) };
            Assert.Equal(0, m_GSM.InsertLot(young));
            Assert.Equal(0, m_GSM.InsertLot(old));
            Assert.Equal(m_Prod.Id, old.Prod_Id);
            Assert.Equal("L1", m_GSM.GetNextLot(m_Ref).Nom);

            m_GSM.Operation(m_Prod, 7);
            CConfig.Lot = CConfig.TypLot._1;
            try { Assert.Equal(0, m_GSM.OperationLot(m_Prod, -2, "L1")); }
            finally { CConfig.Lot = CConfig.TypLot.NONE; }
            Assert.Equal(0, m_GSM.GetLotById(old.Id).Qty);
            Assert.Equal("L2", m_GSM.GetNextLot(m_Ref).Nom);
            Assert.Equal("L1", m_GSM.GetValue("SELECT Lot FROM t_journal WHERE Reference = '" + m_Ref + "' AND Type = 'Sortie'").ToString());
        }

        [Fact]
        public void ConfigOpensWithDefaultsMixedCaseSectionsAndTheOemSwitch()
        {
            string file = Path.Combine(Path.GetTempPath(), "stock_" + m_Ref + ".ini");
            File.WriteAllLines(file, new[] { "[divers]", "Custom=73", "zero=1", "[Orders]", "mail=1" });
            try
            {
                Assert.Equal(0, CConfig.Open(file));
                Assert.True(CConfig.CUSTOM(CConfig.OEM.TALDATRO_73));
                Assert.Equal(1, CConfig.Zero);
                Assert.Equal(CConfig.ORDERSMAIL.MAPI, CConfig.OrdersMail);
                Assert.Equal("€", CConfig.Money);
                Assert.Equal(CConfig.TypLot.NONE, CConfig.Lot);
                Assert.Equal(3, CConfig.GetIntValue("DIVERS", "missing", 3));
                Assert.Equal(0, CConfig.GetIntValue("DIVERS", "missing"));
            }
            finally
            {
                File.Delete(file);
                CConfig.Zero = 0;
                CConfig.Custom = CConfig.OEM.None;
            }
        }
            // Closes the message boxes a step opens (here the import log that the program opens when it ends).
        static System.Windows.Forms.Timer CloseMessages()
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
                    if (f.GetType().Name == "MessageBoxForm") f.Close();
            };
            t.Start();
            return t;
        }

        class MoveOut : F_MoveOut { public UC_Properties Props { get { return userControlProperties1; } } }
        class MoveIn : F_MoveIn { public UC_Properties Props { get { return userControlProperties1; } } }

        // "Entrée" with [DIVERS] Sous_Stock=2: the sub-stocks are listed and the one picked takes the quantity.
        [Fact]
        public void InputForm_ListsTheSubStocksAndStoresThePickedOne()
        {
            Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
            CConfig.Nogo = false;
            CConfig.SousStock = 2;
            MoveIn i = new MoveIn();
            try
            {
                i.SetCurrentProduct(m_Prod.Id);
                i.Show();
                System.Windows.Forms.ComboBox sst = i.Props.comboBoxSubStock.comboBox;
                Assert.Equal(new[] { CConfig.SousStockNames[0], CConfig.SousStockNames[1] }, sst.Items.Cast<string>());
                sst.SelectedIndex = 1;
                i.Props.SetClient(m_Ref);
                i.Props.SetProject("AFF");
                i.Props.SetQty("3");
                Assert.Equal(0, i.MySave(3));
                Assert.Equal(3, m_GSM.GetSST(m_Prod.Id, "sst2"));
            }
            finally { i.Dispose(); CConfig.Open(LocalBase.Ini()); }
        }

        // "Entrée" with [DIVERS] COLUMN=3: a Ref4 typed and validated shows its product.
        [Fact]
        public void InputForm_Ref4ShowsItsProduct()
        {
            Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
            CConfig.Nogo = false;
            CConfig.Option = 3;
            m_GSM.NonQuery("UPDATE t_produits SET Ref4 = 'R4" + m_Ref + "' WHERE Reference = '" + m_Ref + "'");
            MoveIn i = new MoveIn();
            try
            {
                i.SetCurrentProduct(m_Prod.Id);
                i.Show();
                i.Props.comboBoxRef4.m_CallBackKeyPressed("R4" + m_Ref);
                Assert.Equal(m_Ref, i.Props.comboBoxReference.GetText());
            }
            finally { i.Dispose(); CConfig.Open(LocalBase.Ini()); }
        }

        // "Entrée" with [DIVERS] ERROR_ON_COMBO_DISPLAY=1: the product picked in the list stays, not the one of the text typed.
        [Theory]
        [InlineData("comboBoxReference", "{0}", "X{0}")]
        [InlineData("comboBoxDesignation", "D{0}", "DX{0}")]
        public void InputForm_ErrorOnComboDisplay_KeepsTheProductPickedInTheList(string Combo, string Picked, string Typed)
        {
            Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
            CConfig.Nogo = false;
            CConfig.ErrorOnComboDisplay = true;
            m_GSM.NonQuery("UPDATE t_produits SET Designation = 'D" + m_Ref + "' WHERE Reference = '" + m_Ref + "'");
            Assert.Equal(0, m_GSM.InsertProduct(new CProduct { Reference = "X" + m_Ref, Designation = "DX" + m_Ref, Famille = "FAM" }));
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (F_CustomSelect f in System.Windows.Forms.Application.OpenForms.OfType<F_CustomSelect>().Where(x => x.Visible).ToList())
                {
                    f.Controls.Find("panel1", true)[0].Controls.OfType<System.Windows.Forms.RadioButton>().First(r => r.Text == string.Format(Picked, m_Ref)).Checked = true;
                    ((System.Windows.Forms.Button)f.Controls.Find("buttonValid", true)[0]).PerformClick();
                }
            };
            MoveIn i = new MoveIn();
            try
            {
                i.Show();
                t.Start();
                UC_MyCombo c = (UC_MyCombo)typeof(UC_Properties).GetField(Combo).GetValue(i.Props);
                c.comboBox.Text = string.Format(Typed, m_Ref);
                c.m_CallBackKeyPressed(c.comboBox.Text);
                Assert.Equal(m_Ref, i.Props.comboBoxReference.GetText());
            }
            finally { t.Dispose(); i.Dispose(); CConfig.Open(LocalBase.Ini()); m_GSM.NonQuery("DELETE FROM t_produits WHERE Reference = 'X" + m_Ref + "'"); }
        }

        // "Entrée" with [DIVERS] Fifo=1 on a base without t_fifo: the entry is written there with its PUA.
        [Fact]
        public void InputForm_WithFifo_WritesTheEntryOnABaseWithoutTheTable()
        {
            Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
            CConfig.Nogo = false;
            CConfig.Fifo = 1;
            m_GSM.DropTable("t_fifo");
            MoveIn i = new MoveIn();
            System.Windows.Forms.Timer t = CloseMessages();
            try
            {
                i.SetCurrentProduct(m_Prod.Id);
                i.Show();
                i.Props.SetClient(m_Ref);
                i.Props.SetProject("AFF");
                i.Props.SetQty("3");
                Assert.Equal(0, i.MySave(3));
                Assert.Equal("3|2", string.Join("|", m_GSM.ExecuteReader("SELECT CONCAT(Quantite, '|', PUA) FROM t_fifo WHERE Reference = '" + m_Ref + "'")));
            }
            finally { t.Stop(); i.Dispose(); CConfig.Open(LocalBase.Ini()); m_GSM.NonQuery("DELETE FROM t_fifo WHERE Reference = '" + m_Ref + "'"); }
        }

        // "Synthèse prix de vente" (SYNTHESE=36): each cart line is written with its sale price.
        [Fact]
        public void SalePriceSynthesis_WritesThePriceOfTheCartLines()
        {
            m_GSM.NonQuery("INSERT INTO t_paniers (Nom) VALUES ('" + m_Ref + "')");
            m_GSM.NonQuery("INSERT INTO t_mouvements (id_cart, Reference, Quantite) VALUES (" + m_GSM.GetMaxID("t_paniers") + ", '" + m_Ref + "', 1)");
            m_GSM.NonQuery("INSERT INTO t_mouvementprix (id_mouvement, prix) VALUES (" + m_GSM.GetMaxID("t_mouvements") + ", 7)");
            LogbookSynthesis_Specific s = new LogbookSynthesis_Specific();
            s.SetLibGSM(m_GSM);
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (o, e) =>
            {
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(x => x.Modal).ToList())
                {
                    if (!(f is FendatraSelectForm)) { f.Close(); continue; }
                    f.Controls.Find("2", true).OfType<System.Windows.Forms.RadioButton>().First().Checked = true;
                    ((System.Windows.Forms.Button)f.Controls.Find("buttonOK", true)[0]).PerformClick();
                }
            };
            t.Start();
            try
            {
                s.SyntheseCyledex();
                Assert.Contains(File.ReadAllLines("SynthesePrixVente.csv"), l => l.StartsWith(m_Ref + ";") && Tools.ConvToDecimal2(l.Split(';')[4]) == 7);
            }
            finally
            {
                t.Dispose();
                File.Delete("SynthesePrixVente.csv");
                m_GSM.NonQuery("DELETE FROM t_mouvementprix WHERE id_mouvement IN (SELECT ID FROM t_mouvements WHERE Reference = '" + m_Ref + "')");
                m_GSM.NonQuery("DELETE FROM t_mouvements WHERE Reference = '" + m_Ref + "'");
                m_GSM.NonQuery("DELETE FROM t_paniers WHERE Nom = '" + m_Ref + "'");
            }
        }


        [Fact]
        public void RowColExit_LowersThePlacePickedInTheList()
        {
            // with Emplacement=2 an exit picks "03_B (4)" in the row/letter picker and takes from place 03_B
            Assert.Equal(0, CConfig.Open(LocalBase.Ini()));
            CConfig.Nogo = false;
            CConfig.Placement = CConfig.Placements.RowCol2;
            Assert.Equal(0, m_GSM.Operation(m_Prod, 4));
            Assert.Equal(0, m_GSM.UpdatePlacements(m_Ref, "03_B", 4));
            MoveOut o = new MoveOut();
            try
            {
                o.SetOutput();
                o.SetCurrentProduct(m_Prod.Id);
                o.Show();
                System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.ComboBox row = (System.Windows.Forms.ComboBox)o.Props.Controls.Find("comboBoxRow", true)[0];
                Assert.True(row.Visible);
                row.SelectedIndex = row.Items.IndexOf("03_B (4)");
                o.Props.SetClient(m_Ref);
                o.Props.SetProject("AFF");
                Assert.Equal(0, o.MySave(1));
                Assert.Equal(3, m_GSM.GetBoxByLocation("03_B", m_Ref).quantite);
                Assert.Equal("03_B", m_GSM.GetValue("SELECT Emplacement FROM t_journal WHERE Reference = '" + m_Ref + "' AND Type = '" + LibGSM.LOG_OUTPUT + "'"));
            }
            finally { o.Dispose(); CConfig.Open(LocalBase.Ini()); }
        }

        [Theory]
        [InlineData("Reference;Quantite", "{0};3")]
        [InlineData("Operation;Reference;Quantite;Affaire;Commande;Belvofen", "I;{0};3;AFF;CMD")]
        public void VellarixImport_LogsAnAddedQuantityAsAnInput(string Header, string Line)
        {
            // a "Reference;Quantite" reader file or an "I" line of the Belvofen layout adds the quantity and logs an "Entree"
            string file = Path.Combine(Path.GetTempPath(), m_Ref + ".csv");
            File.WriteAllLines(file, new[] { Header, string.Format(Line, m_Ref) });
            System.Windows.Forms.Timer t = CloseMessages();
            try
            {
                CImportVellarix.Set(m_GSM);
                Assert.Equal(0, CImportVellarix.InputVellarix(file));
                Assert.Equal(3, m_GSM.GetProductQuantity(m_Ref));
                Assert.Equal(1, LogCount(LibGSM.LOG_INPUT));
                Assert.Equal(0, LogCount(LibGSM.LOG_OUTPUT));
            }
            finally
            {
                t.Dispose();
                File.Delete(file);
                File.Delete(file.Replace(".csv", "_LOG.txt"));
            }
        }

        [Fact]
        public void ConfigFindsTheVatFileThePriceFieldsRead()
        {
            // The VAT list file is looked for under the name UC_Properties.FillComboTVA reads (TVA.txt)
            string file = Path.Combine(Path.GetTempPath(), "tva_" + m_Ref + ".ini");
            File.WriteAllLines(file, new[] { "[DIVERS]", "PUA_TVA_PUV=1" });
            bool had = File.Exists("TVA.txt");
            if (!had) File.WriteAllText("TVA.txt", "20\r\n");
            int messages = 0;
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
                    if (f.GetType().Name == "MessageBoxForm") { messages++; f.Close(); }
            };
            t.Start();
            try
            {
                Assert.Equal(0, CConfig.Open(file));
                Assert.Equal(0, messages);
            }
            finally
            {
                t.Dispose();
                File.Delete(file);
                if (!had) File.Delete("TVA.txt");
                CConfig.PUA_TVA_PUV = false;
            }
        }

        [Fact]
        public void ALogbookLineIsDeletedByItsId()
        {
            Assert.Equal(0, m_GSM.Operation(m_Prod, 5));
            int id = Tools.ConvToInt(m_GSM.GetValue("SELECT ID FROM t_journal WHERE Reference = '" + m_Ref + "'"));
            Assert.Equal(0, m_GSM.DeleteLogbook(id));
            Assert.Equal(0, LogCount(LibGSM.LOG_INPUT));
        }
    }
}
