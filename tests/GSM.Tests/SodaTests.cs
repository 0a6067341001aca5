using System;
using System.Collections.Generic;
using System.IO;
using SODA;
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
        static readonly string Conn2 = (Environment.GetEnvironmentVariable("GSM_TEST_DB")
            ?? "Server=127.0.0.1;Port=3306;Database=gsm;Uid=gsm;Pwd=gsm;SslMode=None;Convert Zero Datetime=True;CharSet=utf8mb4")
            .Replace("Database=gsm;", "Database=gsm2;");

        readonly CSODALib m_Lib = new CSODALib();
        readonly string m_Default;

        public SodaTests()
        {
            // the base every new library starts on, given back at the end
            m_Default = m_Lib.GetConnexionString();
            m_Lib.SetConnexionString(Conn2);
            // SODA-35: new base from the header of a file, its lines imported
            Assert.Equal(1, new F_ToolBox2().CreateBase(new[] { "Code Barres;Designation;Quantite", "A1;Vis;10" }, true));
            Format.m_Type[3] = "REAL";
            Format.ColBarCode = 1; Format.Barcode = "Code_Barres";
            Format.ColQty = 3; Format.Quantite = "Quantite";
            Assert.Equal(0, m_Lib.Open());
        }

        public void Dispose()
        {
            m_Lib.SetConnexionString(m_Default);
        }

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
            // SODA-58: an empty barcode becomes 10000 + highest ID + 1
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
        public void DeletedRecordLeavesItsCopyInTheJournal()
        {
            // SODA-60 / SODA-11: journal line Delete (a copy of the row), then the row goes
            int id = m_Lib.GetID("A1", "Code_Barres");
            Assert.Equal(0, m_Lib.InsertLogBook(CSODALib.LogType.Delete, id));
            Assert.Equal(0, m_Lib.Delete("t_data", (uint)id));
            Assert.Null(Value("SELECT ID FROM t_data WHERE ID=" + id));
            Assert.Equal("Vis", Value("SELECT Designation FROM t_logbook WHERE LogType='Delete' AND ID=" + id));
            // SODA-12: a journal line is removed by its LID
            int lid = TelneRo.Tools.ConvToInt(Value("SELECT MAX(LID) FROM t_logbook"));
            Assert.Equal(0, m_Lib.DeleteLogbook(lid));
            Assert.Null(Value("SELECT LID FROM t_logbook WHERE LID=" + lid));
        }

        [Fact]
        public void BatchMovesTheStockOfKnownCodes()
        {
            // SODA-29: "barcode;quantity;" lines, an input adds them, an unknown code is reported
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
            // SODA-20: l1;l2;l3;l4 per label, '|' in l3 stands for ';', short lines are skipped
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
    }
}
