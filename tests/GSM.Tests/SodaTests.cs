using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SODA;
using TelneRo;
using Xunit;

// SodaTests turn the default base of every new library to gsm2 while they run (and other classes
// turn it back with CConfig.Open): run in parallel, the SODA tables of gsm would be replaced.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GSM.Tests
{
    /// <summary>
    /// SODA jobs on a SODA base (t_data, t_logbook) made in the second local base gsm2 by the
    /// expert toolbox, as a user would from a CSV file.
    /// </summary>
    public class SodaTests : IDisposable
    {
        static readonly string Conn = Environment.GetEnvironmentVariable("GSM_TEST_DB")
            ?? "Server=127.0.0.1;Port=3306;Database=gsm;Uid=gsm;Pwd=gsm;SslMode=None;Convert Zero Datetime=True;CharSet=utf8mb4";
        // gsm -> gsm2; another base X -> Xb
        static readonly string Conn2 = Conn.Contains("Database=gsm;") ? Conn.Replace("Database=gsm;", "Database=gsm2;")
            : Regex.Replace(Conn, "Database=([^;]+);", "Database=$1b;");

        readonly CSODALib m_Lib = new CSODALib();
        readonly string m_Default;

        public SodaTests()
        {
            // the base every new library starts on, given back at the end
            m_Default = m_Lib.GetConnexionString();
            m_Lib.SetConnexionString(Conn2);
            // new base from the header of a file, its lines imported
            Assert.Equal(1, new F_ToolBox2().CreateBase(new[] { "Code Barres;Designation;Quantite", "A1;Vis;10" }, true));
            Format.m_Type[3] = "REAL";
            Format.ColBarCode = 1; Format.Barcode = "Code_Barres";
            Format.ColQty = 3; Format.Quantite = "Quantite";
            Assert.Equal(0, m_Lib.Open());
        }

        public void Dispose()
        {
            CConfig.Custom = CConfig.OEM.None;
            m_Lib.SetConnexionString(m_Default);
        }

        static object Member(object O, string Name) { return O.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(O); }
        static object Call(object O, string Name, params object[] Args) { return O.GetType().GetMethod(Name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(O, Args); }
        static IEnumerable<Control> All(Control C) { foreach (Control k in C.Controls) { yield return k; foreach (Control g in All(k)) yield return g; } }
        static bool Click(Form F, string Text) { Button b = All(F).OfType<Button>().FirstOrDefault(x => x.Text == Text); if (b != null) b.PerformClick(); return b != null; }

        // Runs Job; each modal window it opens is noted (a message box by its text) and given to
        // Answer, or closed
        static List<string> Dialogs(Action Job, Func<Form, bool> Answer = null)
        {
            List<string> seen = new List<string>();
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(text != null ? (string)text.GetValue(f) : f.GetType().Name);
                    if (Answer == null || !Answer(f)) f.Close();
                }
            };
            t.Start();
            try { Job(); }
            finally { t.Stop(); }
            return seen;
        }

        // The SODA page on the test base, its grids bound without a window; its Load (GSM.ini and
        // its base, run once a box takes the page as owner) is left out
        static UC_SODA Page()
        {
            UC_SODA.m_ModeData = true;
            UC_SODA p = new UC_SODA();
            p.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), p, typeof(UC_SODA).GetMethod("Form1_Load", BindingFlags.NonPublic | BindingFlags.Instance));
            p.BindingContext = new BindingContext();
            return p;
        }

        static int Rows(UC_SODA P) { return ((BindingSource)Member(P, "bindingSource1")).Count; }

        object Value(string Sql) { return m_Lib.GetValue(Sql); }

        F_Modif Editor(bool Create, int ID, string Barcode, string Designation, string Qty)
        {
            F_Modif f = new F_Modif();
            f.m_Create = Create;
            f.m_ID = ID;
            f.m_StringCodeBarre = Barcode;
            f.Set(0, "ID", ID.ToString(), "INT");
            f.Set(1, "Code_Barres", Barcode, "TEXT");
            f.Set(2, "Designation", Designation, "TEXT");
            f.Set(3, "Quantite", Qty, "REAL");
            return f;
        }

        [Fact]
        public void ImportMakesBothTablesFromTheHeader()
        {
            Assert.Equal(new List<string> { "ID", "Code_Barres", "Designation", "Quantite" }, m_Lib.GetColumnsFromDB("t_data"));
            Assert.Equal(new List<string> { "LID", "LogDate", "LogType", "ID", "Code_Barres", "Designation", "Quantite" }, m_Lib.GetColumnsFromDB("t_logbook"));
            Assert.Equal("Vis", Value("SELECT Designation FROM t_data WHERE Code_Barres='A1'"));
        }

        [Fact]
        public void CreatedRecordGetsNextBarcodeAndJournalNew()
        {
            // an empty barcode becomes 10000 + highest ID + 1
            Editor(true, 0, "", "Ecrou", "5").Save();
            Assert.Equal("Ecrou", Value("SELECT Designation FROM t_data WHERE Code_Barres='10002'"));
            Assert.Equal("New", Value("SELECT LogType FROM t_logbook WHERE Code_Barres='10002'"));
        }

        [Fact]
        public void EditedRecordIsUpdatedAndJournalled()
        {
            int id = m_Lib.GetID("A1", "Code_Barres");
            // a REAL value is stored with a dot: 12,5 -> 12.5
            Editor(false, id, "A1", "Vis inox", "12,5").Save();
            Assert.Equal("Vis inox", Value("SELECT Designation FROM t_data WHERE ID=" + id));
            Assert.Equal("12.5", Value("SELECT Quantite FROM t_data WHERE ID=" + id));
            Assert.Equal("Change", Value("SELECT LogType FROM t_logbook WHERE ID=" + id));
        }

        [Fact]
        public void EditThatLeavesTheSearchKeepsThePage()
        {
            // Vis, double-clicked in the "Vis" list and renamed Ecrou, leaves it: the list reloads empty
            UC_SODA p = Page();
            typeof(UC_SODA).GetField("m_RightsSODA", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p, 0xFFFFFFFu);
            Call(p, "RefreshFromDB", "SELECT * FROM t_data WHERE Designation = 'Vis'");
            p.CreateControl();
            Dialogs(() => Call(p, "dataGridView1_CellDoubleClick", null, new DataGridViewCellEventArgs(2, 0)), f =>
            {
                TextBox t = All(f).OfType<TextBox>().FirstOrDefault(x => x.Text == "Vis");
                if (t != null) t.Text = "Ecrou";
                return t != null && (Click(f, "Enregistrer") || Click(f, "Save"));
            });
            Assert.Equal("Ecrou", Value("SELECT Designation FROM t_data WHERE Code_Barres='A1'"));
            Assert.Equal(0, Rows(p));
        }

        [Fact]
        public void DeletedRecordLeavesItsCopyInTheJournal()
        {
            // journal line Delete (a copy of the row), then the row goes
            int id = m_Lib.GetID("A1", "Code_Barres");
            Assert.Equal(0, m_Lib.InsertLogBook(CSODALib.LogType.Delete, id));
            Assert.Equal(0, m_Lib.Delete("t_data", (uint)id));
            Assert.Null(Value("SELECT ID FROM t_data WHERE ID=" + id));
            Assert.Equal("Vis", Value("SELECT Designation FROM t_logbook WHERE LogType='Delete' AND ID=" + id));
            // a journal line is removed by its LID
            int lid = TelneRo.Tools.ConvToInt(Value("SELECT MAX(LID) FROM t_logbook"));
            Assert.Equal(0, m_Lib.DeleteLogbook(lid));
            Assert.Null(Value("SELECT LID FROM t_logbook WHERE LID=" + lid));
        }

        [Fact]
        public void BatchMovesTheStockOfKnownCodes()
        {
            // "barcode;quantity;" lines, an input adds them, an unknown code is reported
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "A1;2;", "ZZ;1;" });
            List<F_BatchSODA.SODABatchClass> lines = F_BatchSODA.ReadBatchFile(file);
            File.Delete(file);
            List<string> errors = new List<string>();
            Assert.Equal(1, new F_BatchSODA().Apply(lines, true, errors));
            Assert.Null(errors[0]);
            Assert.NotNull(errors[1]);
            Assert.Equal(12m, TelneRo.Tools.ConvToDecimal3(Value("SELECT Quantite FROM t_data WHERE Code_Barres='A1'")));
            Assert.Equal("Input", Value("SELECT LogType FROM t_logbook WHERE Code_Barres='A1'"));
        }

        [Fact]
        public void LabelListFileGivesOneLabelPerLine()
        {
            // l1;l2;l3;l4 per label, '|' in l3 stands for ';', short lines are skipped
            Directory.CreateDirectory("TEMP");
            File.WriteAllLines("etiquette.csv", new[] { "A1;Vis;M6|20;Lot 3", "A2;Ecrou;M8", "bad;line" });
            try
            {
                Assert.Equal(0, new UC_SODA().OpenList(false));
                Assert.Equal(2, CSodaLabel.m_Labels.Count);
                Assert.Equal("M6;20", CSodaLabel.m_Labels[0].line3);
                Assert.Equal("Lot 3", CSodaLabel.m_Labels[0].line4);
                Assert.Equal("Ecrou", CSodaLabel.m_Labels[1].line2);
            }
            finally { File.Delete("etiquette.csv"); }
        }

        [Fact]
        public void AndSearchKeepsBothTexts()
        {
            // two texts joined by AND list the row that holds both
            Assert.Equal(0, m_Lib.NonQuery("INSERT INTO t_data (Code_Barres, Designation, Quantite) VALUES ('B2', 'Vis', 5), ('C3', 'Ecrou', 5)"));
            UC_SODA p = Page();
            ((ComboBox)Member(p, "comboBoxSearch1")).Text = "Vis";
            ((ComboBox)Member(p, "comboBoxSearch2")).Text = "5";
            ((CheckBox)Member(p, "checkBoxSearchAnd")).Checked = true;
            try
            {
                Assert.Empty(Dialogs(() => Call(p, "Search")));
                Assert.Equal(1, Rows(p));
            }
            finally { ((CheckBox)Member(p, "checkBoxSearchAnd")).Checked = false; }
        }

        [Fact]
        public void CtrlDeleteAsMonoGivesItReachesBothGrids()
        {
            // Mono's KeyValue of Ctrl+Delete carries the Ctrl bit; both grids
            // take it as Delete (without Ctrl held here: each answers with its message)
            UC_SODA p = Page();
            KeyEventArgs k = new KeyEventArgs(Keys.Delete | Keys.Control);
            Assert.Equal(2, Dialogs(() => { Call(p, "dataGridView1_KeyDown", null, k); Call(p, "DGV2_KeyDown", null, k); }).Distinct().Count());
        }

        [Fact]
        public void MySQLExportCopiesTheConfiguredBase()
        {
            // "Base MySQL" copies t_data of [DIVERS] Connection (a row of the test's own)
            // to CONNECTION2, and the default base stays the configured one
            string ini = Path.GetTempFileName();
            File.WriteAllLines(ini, new[] { "[DIVERS]", "Connection=" + Conn, "CONNECTION2=" + Conn2 });
            CSODALib main = new CSODALib();
            main.SetConnexionString(Conn);
            Assert.Equal(0, main.Open());
            string tag = "EX" + Guid.NewGuid().ToString("N").Substring(0, 8), col = null;
            try
            {
                Assert.Equal(0, CConfig.Open(ini));
                Format.Init(main.GetColumnsFromDB("t_data"));
                col = Format.NameCol(1, "t_data");
                Assert.Equal(0, main.NonQuery("INSERT INTO t_data (" + col + ") VALUES ('" + tag + "')"));
                Assert.Empty(Dialogs(F_SodaExport.ExportToMySQL));
                Assert.Equal(tag, Value("SELECT " + col + " FROM t_data WHERE " + col + " = '" + tag + "'"));
                Assert.Equal(Conn, new CSODALib().GetConnexionString());
            }
            finally
            {
                if (col != null) main.NonQuery("DELETE FROM t_data WHERE " + col + " = '" + tag + "'");
                main.Close();
                File.Delete(ini);
                CConfig.Open(LocalBase.Ini());
            }
        }

        [Fact]
        public void IxnolorAmazonExportNeedsTheColumnsItReads()
        {
            // 43 columns get the message (Amazon reads column 43); 44 fill Export.xlsx
            // from its plain model
            UC_SODA p = Page();
            DataGridView g = (DataGridView)Member(p, "DGV1");
            DataTable t = new DataTable();
            for (int i = 0; i < 43; i++) t.Columns.Add("C" + i);
            t.Rows.Add(t.NewRow());
            g.DataSource = t;
            Assert.Equal(new[] { "Requires a selection with all columns" }, Dialogs(() => Call(p, "ExportIxnolor")).Distinct());
            t.Columns.Add("C43");
            g.DataSource = null; g.DataSource = t;
            File.Delete("Export.xlsx");
            Dialogs(() => Call(p, "ExportIxnolor"), f => { RadioButton r = All(f).OfType<RadioButton>().FirstOrDefault(x => x.Text == "Amazon"); if (r != null) r.Checked = true; return r != null && Click(f, "Ok"); });
            Assert.True(File.Exists("Export.xlsx"));
        }

        [Fact]
        public void PalletSheetSSCCScans()
        {
            // the SSCC of the pallet sheet (cell 1 of the row) scans back from the page
            List<string> row = Enumerable.Range(0, 13).Select(i => "P" + i).ToList();
            row[1] = "376123450000000017";
            PrintDocument doc = null;
            PrintLib.m_impressionDratatro = false;
            Dialogs(() => PrintLib.PaletteDratatro(row), f => { if (f is PrintPreviewDialog) doc = ((PrintPreviewDialog)f).Document; return false; });
            PreviewPrintController preview = new PreviewPrintController();
            doc.PrintController = preview;
            doc.Print();
            Bitmap page = new Bitmap(preview.GetPreviewPageInfo()[0].Image);
            Bitmap top = page.Clone(new Rectangle(0, 0, page.Width, page.Height * 18 / 100), page.PixelFormat);
            ZXing.Result r = new ZXing.BarcodeReader().Decode(top);
            Assert.Equal(row[1], r == null ? null : r.Text);
        }

        [Fact]
        public void CustomersServedByTheCustomButtonsSeeThem()
        {
            // each customer the Custom1/Custom2 clicks serve gets
            // its labelled buttons
            UC_SODA p = Page();
            foreach (CConfig.OEM oem in new[] { CConfig.OEM.DRATATRO_3, CConfig.OEM.CalsaRen, CConfig.OEM.FENVODOR, CConfig.OEM.EVLALOR_71,
                CConfig.OEM.GARDATRO_67, CConfig.OEM.Evlalor2, CConfig.OEM.SOLNOFEN_74, CConfig.OEM.BelvaVia, CConfig.OEM.OBMEVIO_114,
                CConfig.OEM.PELOUSES_VERTES_115, CConfig.OEM.ZALVIRIO_119, CConfig.OEM.JALVEZO, CConfig.OEM.SolnofenDesign, CConfig.OEM.ChampagneGalrotra })
            {
                CConfig.Custom = oem;
                Call(p, "ShowCustomButtons");
                Assert.NotEqual("", ((Control)Member(p, "buttonCustom1")).Text + ((Control)Member(p, "buttonCustom2")).Text);
            }
            CConfig.Custom = CConfig.OEM.DRATATRO_3;
            Call(p, "ShowCustomButtons");
            Assert.Equal("Livraison", ((Control)Member(p, "buttonCustom1")).Text);
        }

        [Fact]
        public void PastedCodesAreStampedOneALine()
        {
            // AJ: codes pasted one a line (Mono's box holds "\n") each get the arrival
            // date; an unknown one is listed
            Assert.Equal(2, new F_ToolBox2().CreateBase(new[] { "CodeBarres;Arrivee", "A1;", "A2;" }, true));
            Format.Barcode = "CodeBarres";
            F_ImportTextAJ f = new F_ImportTextAJ();
            f.Set(m_Lib);
            ((TextBox)Member(f, "textBox1")).Text = "A1\nA2\nZZ\n";
            Dialogs(() => Call(f, "buttonSave_Click", null, EventArgs.Empty));
            Assert.Equal("OK: 2", ((Label)Member(f, "label1")).Text);
            Assert.Equal(new object[] { "ZZ" }, ((ListBox)Member(f, "listBox1")).Items.Cast<object>());
        }

        [Fact]
        public void PdfTextAnalysedTwiceIsSavedOnce()
        {
            // an order's text analysed twice, then saved, gives its line once
            Assert.Equal(0, new F_ToolBox2().CreateBase(new[] { "ReferenceFournisseur;Reference_GAZON;CodeBarres;Arrivee;Longueur;Largeur" }, true));
            F_ImportPDF f = new F_ImportPDF();
            f.Set(m_Lib);
            Call(f, "Analyse1", "Product: Code Larg Long\nGreen Turf 12 1234 4 25");
            Call(f, "Analyse1", "Product: Code Larg Long\nGreen Turf 12 1234 4 25");
            Dialogs(() => Call(f, "buttonSave_Click", null, EventArgs.Empty));
            Assert.Equal(new List<object> { "1234" }, m_Lib.ExecuteReader("SELECT CodeBarres FROM t_data"));
        }

        [Fact]
        public void GalridorEansTakeTheLotChosen()
        {
            // Batch for GALRIDOR: no lot gives the message (GSM stays); lot 12 gives
            // EAN prefix + (1200000 + ID) and the image URLs; an ID 1000 higher in lot 11 its own EAN
            Assert.Equal(1, new F_ToolBox2().CreateBase(new[] { "Code Barres;EAN;Image_1;Image_2;Image_3", "A1;x;x;x;x" }, true));
            Assert.Equal(0, m_Lib.NonQuery("UPDATE t_data SET EAN = ''"));
            CConfig.Custom = CConfig.OEM.GALRIDOR;
            UC_SODA p = Page();
            ComboBox lot = (ComboBox)Member(p, "comboBoxCustom");
            lot.Text = "";
            Assert.Contains("Selectionnez un lot", Dialogs(() => Call(p, "buttonBatch_Click", null, EventArgs.Empty), f => Click(f, "Yes")));
            Assert.Equal("", Value("SELECT EAN FROM t_data"));
            lot.Items.Add("12");
            lot.SelectedIndex = 0;
            Dialogs(() => Call(p, "buttonBatch_Click", null, EventArgs.Empty), f => Click(f, "Yes"));
            int id = TelneRo.Tools.ConvToInt(Value("SELECT ID FROM t_data"));
            Assert.Equal(CConfig.GetValue("GALRIDOR", "EAN", "3333") + (1200000 + id).ToString("00000000"), Value("SELECT EAN FROM t_data"));
            Assert.Equal(0, m_Lib.NonQuery("INSERT INTO t_data (ID, Code_Barres, EAN) VALUES (" + (id + 1000) + ", 'A2', '')"));
            lot.Items.Add("11");
            lot.SelectedIndex = 1;
            Dialogs(() => Call(p, "buttonBatch_Click", null, EventArgs.Empty), f => Click(f, "Yes"));
            Assert.Equal(2, TelneRo.Tools.ConvToInt(Value("SELECT COUNT(DISTINCT EAN) FROM t_data")));
        }

        [Fact]
        public void GalridorLabelOfAProductWithoutEan()
        {
            // GALRIDOR labels: a product whose EAN is empty in the base prints an empty EAN line
            Assert.Equal(1, new F_ToolBox2().CreateBase(new[] { "Code Barres;ean", "A1;x" }, true));
            Assert.Equal(0, m_Lib.NonQuery("UPDATE t_data SET ean = NULL"));
            CConfig.Custom = CConfig.OEM.GALRIDOR;
            UC_SODA p = Page();
            p.RefreshAll(null);
            p.CreateControl();
            ((DataGridView)Member(p, "DGV1")).Rows[0].Selected = true;
            Dialogs(p.PrintCB);
            Assert.Equal("", CSodaLabel.m_Labels[0].line3);
        }

        [Fact]
        public void RightClickOnAWeightSumsTheRowUnderTheMouse()
        {
            // Mono raises the cell's MouseDown of a right click; the
            // helpers run from it on the row under the mouse
            Assert.Equal(2, new F_ToolBox2().CreateBase(new[] { "Code Barres;PoidsPalette", "A1;12.5", "A2;7.5" }, true));
            UC_SODA p = Page();
            p.RefreshAll(null);
            DataGridViewCellMouseEventArgs right = new DataGridViewCellMouseEventArgs(2, 0, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0));
            Assert.Equal(new[] { "1 articles = 7.5 kg" }, Dialogs(() => Call(p, "dataGridView1_CellMouseDown", Member(p, "DGV1"), right)).Distinct());
        }

        [Fact]
        public void AutostartFilterStaysTheDataRefresh()
        {
            // the "field:value" start request is what the host's refresh reloads
            Assert.Equal(0, m_Lib.NonQuery("INSERT INTO t_data (Code_Barres, Designation, Quantite) VALUES ('B2', 'Ecrou', 5)"));
            UC_SODA p = Page();
            typeof(UC_SODA).GetField("m_AutoStartRequest", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p, "SELECT * from t_data WHERE Code_Barres='B2'");
            p.RefreshAll(null);
            Assert.Equal(1, Rows(p));
        }

        [Fact]
        public void LanrarixMakesTheLinesAsked()
        {
            // LANRARIX_JEU asks how many identical lines; each gets the next number
            CConfig.Custom = CConfig.OEM.LANRARIX_JEU;
            Dialogs(Editor(true, 0, "", "Jeton", "1").Save, f =>
            {
                TextBox n = All(f).OfType<TextBox>().FirstOrDefault(x => x.Name == "textBox1");
                if (n != null) n.Text = "3";
                return n != null && Click(f, "OK");
            });
            Assert.Equal(3, TelneRo.Tools.ConvToInt(Value("SELECT COUNT(DISTINCT Code_Barres) FROM t_data WHERE Designation = 'Jeton'")));
        }

        [Fact]
        public void ListFieldOpensWithoutARowToCopy()
        {
            // "Nouveau" with no row to copy gives a LISTB field no value; the editor opens
            F_Modif f = new F_Modif();
            f.m_Create = true;
            f.Set(0, "ID", "0", "INT");
            f.Set(1, "Code_Barres", null, "TEXT");
            f.Set(2, "Designation", null, "LISTB");
            f.Show();
            f.Close();
        }

        [Fact]
        public void SolnofenImeisTypedOneALineMakeOneRowEach()
        {
            // IMEIs typed one a line (Mono's box holds "\n") each get their row
            Assert.Equal(0, new F_ToolBox2().CreateBase(new[] { "GAMME;PRODUIT;N_IMEI;N_SERIE" }, true));
            using (F_Solnofen f = new F_Solnofen())
            {
                f.Set(m_Lib, Color.White);
                ((TextBox)Member(f, "textBox1")).Text = "111\n222\n";
                Dialogs(() => Call(f, "buttonSave_Click", null, EventArgs.Empty));
            }
            Assert.Equal(new List<object> { "111", "222" }, m_Lib.ExecuteReader("SELECT N_IMEI FROM t_data ORDER BY ID"));
        }

        [Fact]
        public void SolnofenAnomalyFromARowTakesItsDevice()
        {
            // a new anomaly made from a selected one takes its IMEI, range and product
            m_Lib.NonQuery("DROP TABLE IF EXISTS t_custom");
            Assert.Equal(0, m_Lib.NonQuery("CREATE TABLE t_custom (ID INT AUTO_INCREMENT PRIMARY KEY, Gamme TEXT, Produit TEXT, IMEI TEXT, SERIE TEXT, Magasin TEXT, "
                + "Enseigne TEXT, Type TEXT, DateAnomalie TEXT, Detail TEXT, EnvoiCEAT TEXT, DateCEAT TEXT, Tracking TEXT, DateRetour TEXT)"));
            Assert.Equal(0, m_Lib.NonQuery("INSERT INTO t_custom (Gamme, Produit, IMEI) VALUES ('G1', 'P1', '111')"));
            CConfig.Custom = CConfig.OEM.SOLNOFEN_74;
            UC_SODA p = Page();
            DataGridView g = (DataGridView)Member(p, "DGV3");
            Call(p, "RefreshTable", Member(p, "bindingSource3"), g, "SELECT * FROM t_custom");
            p.CreateControl();
            g.Rows[0].Selected = true;
            Dialogs(() => Call(p, "CreateCustom"));
            Assert.Equal("111;G1;P1", Value("SELECT CONCAT_WS(';', IMEI, Gamme, Produit) FROM t_custom ORDER BY ID DESC LIMIT 1"));
        }

        [Fact]
        public void PelousesOutputOffersTheShippedReasons()
        {
            // Pelouses: "Sortie" reads its reasons beside GSM.exe; "Chantier" keeps the item
            Assert.Equal(1, new F_ToolBox2().CreateBase(new[] { "Code Barres;statut;commentaire;numero_bl", "A1;x;x;x" }, true));
            UC_SODA p = Page();
            p.RefreshAll(null);
            p.CreateControl();
            ((DataGridView)Member(p, "DGV1")).Rows[0].Selected = true;
            Dialogs(() => Call(p, "CustomOutputPelouses"), f =>
            {
                ComboBox c = All(f).OfType<ComboBox>().FirstOrDefault();
                if (c != null) c.SelectedItem = "Chantier";
                return Click(f, "Valider") || Click(f, "Validate") || Click(f, "OK");
            });
            Assert.Equal("Chantier", Value("SELECT statut FROM t_data WHERE Code_Barres='A1'"));
        }

        [Fact]
        public void NotSearchLeavesOutTheTerm()
        {
            // TALLAVAN's refresh reads "NOT Vis" in the second search box: every row but Vis
            Assert.Equal(0, m_Lib.NonQuery("INSERT INTO t_data (Code_Barres, Designation, Quantite) VALUES ('B2', 'Ecrou', 5)"));
            CConfig.Custom = CConfig.OEM.TALLAVAN;
            UC_SODA p = Page();
            IxroZa.UC_Search s = (IxroZa.UC_Search)Member(p, "uC_Search2");
            s.button1.Text = "Designation";
            s.comboBox1.Text = "NOT Vis";
            p.RefreshAll(null);
            Assert.Equal(1, Rows(p));
        }

        [Fact]
        public void CreatingATakenBarcodeIsNotSaved()
        {
            // A1 is taken: the editor gives the message and does not close as saved
            F_Modif f = Editor(true, 0, "A1", "Ecrou", "5");
            Assert.NotEmpty(Dialogs(f.Save));
            Assert.NotEqual(DialogResult.OK, f.DialogResult);
        }

        [Fact]
        public void FullCutIsJournalledAsAnOutput()
        {
            // a generic cut of the whole length removes the record and journals it as an output
            Assert.Equal(1, new F_ToolBox2().CreateBase(new[] { "Code Barres;Designation;Quantite;Lot;Client;Longueur;Largeur", "A1;Gazon;1;L;C;2;1" }, true));
            int id = TelneRo.Tools.ConvToInt(Value("SELECT ID FROM t_data"));
            using (F_Custom66 f = new F_Custom66())
            {
                f.Set(m_Lib, id);
                f.Show();
                ((TextBox)Member(f, "textBoxLong")).Text = "2";
                Dialogs(() => Call(f, "buttonCut_Click", null, EventArgs.Empty));
            }
            Assert.Null(Value("SELECT ID FROM t_data"));
            Assert.Equal("Output", Value("SELECT LogType FROM t_logbook WHERE ID=" + id));
        }
    }
}
