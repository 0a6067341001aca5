using System;
using System.IO;
using TelneRo;
using Xunit;
using ZentaLin;

namespace GSM.Tests
{
    /// <summary>
    /// ZentaLin.LibSQL, SqlTools and ZentaLinDump against the local MariaDB of db/init.sh
    /// (connection string in GSM_TEST_DB, else the one db/init.sh makes).
    /// </summary>
    public class LibSQLTests : IDisposable
    {
        static readonly string Conn = Environment.GetEnvironmentVariable("GSM_TEST_DB")
            ?? "Server=127.0.0.1;Port=3306;Database=gsm;Uid=gsm;Pwd=gsm;SslMode=None;Convert Zero Datetime=True;CharSet=utf8mb4";
        static readonly string Conn2 = Conn.Replace("Database=gsm;", "Database=gsm2;");
        const string Jet = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=GSM.mdb";

        // Records the errors that LibSQL would show in a message box
        class Lib : LibSQL
        {
            public int Shown;
            public override void Error() { Shown++; }
        }

        readonly Lib m_Lib = new Lib();
        readonly string m_Table = "t_zltest_" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public LibSQLTests()
        {
            m_Lib.SetConnexionString(Conn);
            Assert.Equal(0, m_Lib.Open());
            Assert.Equal(0, m_Lib.NonQuery("CREATE TABLE " + m_Table + " (" + m_Lib.CreateTableBegin('X') + ", nom VARCHAR(64), jour DATE)"));
        }

        public void Dispose()
        {
            m_Lib.DropTable(m_Table);
            m_Lib.Close();
        }

        [Fact]
        public void DateFormatFollowsTheEngineOfTheBase()
        {
            DateTime d = new DateTime(2024, 3, 5, 14, 7, 9);
            Assert.Equal("'2024-03-05'", LibSQL.DateToSQL(d, 'X'));
            Assert.Equal("'2024-03-05 14:07:09'", LibSQL.DateTimeToSQL(d, 'X'));
            Assert.Equal(0, m_Lib.NonQuery("INSERT INTO " + m_Table + " (nom, jour) VALUES ('a', " + LibSQL.DateToSQL(d) + ")"));
            Assert.Equal(d.Date, m_Lib.GetValue("SELECT jour FROM " + m_Table + " WHERE jour" + SqlTools.DateRangeSQL(d, d)));

            LibSQL access = new LibSQL();
            access.SetConnexionStringB(Jet);
            Assert.Equal("#03/05/2024#", LibSQL.DateToSQL(d, 'B'));
            Assert.Equal("'2024-03-05'", LibSQL.DateToSQL(d, 'X'));
            Assert.Equal("`ID` AUTOINCREMENT PRIMARY KEY", access.CreateTableBegin('B'));
            access.SetConnexionStringB(Conn2);
        }

        [Fact]
        public void QuotesAreDoubledInRequests()
        {
            string name = "l'atelier d'Anne";
            Assert.Equal(0, m_Lib.NonQuery("INSERT INTO " + m_Table + " (nom) VALUES ('" + LibSQL.FilterApos(name) + "')"));
            Assert.Equal(name, m_Lib.GetValue("SELECT nom FROM " + m_Table + " WHERE nom = '" + LibSQL.FilterApos(name) + "'"));
            Assert.True(m_Lib.Exists(m_Table, name, "nom"));
        }

        [Fact]
        public void ReloadedTableHoldsEachRowOnceAndWritesBack()
        {
            Assert.Equal(0, m_Lib.NonQuery("INSERT INTO " + m_Table + " (nom) VALUES ('a'), ('b')"));
            var T = new System.Data.DataTable();
            string sql = "SELECT ID, nom FROM " + m_Table;
            Assert.Equal(0, m_Lib.LoadTable1(sql, T));
            Assert.Equal(0, m_Lib.LoadTable1(sql, T));
            Assert.Equal(2, T.Rows.Count);
            T.Rows[0]["nom"] = "c";
            Assert.Equal(0, m_Lib.UpdateTable1(sql, T));
            Assert.True(m_Lib.Exists(m_Table, "c", "nom"));
        }

        [Fact]
        public void AFailingStatementLeavesItsErrorAndNoResult()
        {
            Assert.NotEqual(0, m_Lib.NonQuery("INSERT INTO t_zl_missing (nom) VALUES ('x')"));
            Assert.Contains("t_zl_missing", m_Lib.ErrorMsg);
            Assert.Null(m_Lib.ExecuteReader("SELECT nom FROM t_zl_missing"));
            Assert.Equal(-1, m_Lib.GetCount("t_zl_missing"));
            Assert.True(m_Lib.IsOpen());
        }

        [Fact]
        public void ScriptStopsAtTheFirstFailingLine()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] {
                "INSERT INTO " + m_Table + " (nom) VALUES ('un')",
                "",
                "INSERT INTO " + m_Table + " (nom, inconnue) VALUES ('deux', 1)",
                "INSERT INTO " + m_Table + " (nom) VALUES ('trois')" });
            int last = SqlTools.ExecuteScript(m_Lib, file);
            File.Delete(file);
            Assert.Equal(2, last);
            Assert.Equal(1, m_Lib.Shown);
            Assert.Equal(new[] { "un" }, m_Lib.GetMyList("SELECT nom FROM " + m_Table));
        }

        [Fact]
        public void SecondConnectionCopiesIntoTheOtherBase()
        {
            m_Lib.NonQuery("INSERT INTO " + m_Table + " (nom) VALUES ('copie')");
            m_Lib.SetConnexionStringB(Conn2);
            Assert.Equal(0, m_Lib.OpenB());
            Assert.Equal(0, m_Lib.NonQueryB("CREATE TABLE " + m_Table + " (" + m_Lib.CreateTableBegin('B') + ", nom VARCHAR(64))"));
            foreach (object nom in m_Lib.ExecuteReader("SELECT nom FROM " + m_Table))
                Assert.Equal(0, m_Lib.NonQueryB("INSERT INTO " + m_Table + " (nom) VALUES ('" + nom + "')"));
            Assert.Equal(new object[] { "copie" }, m_Lib.ExecuteReaderB("SELECT nom FROM " + m_Table));
            Assert.Equal(0, m_Lib.DropTableB(m_Table));
            m_Lib.CloseB();
            Assert.Equal(1, m_Lib.GetCount(m_Table));
        }

        [Fact]
        public void TableIsDumpedToCsv()
        {
            m_Lib.NonQuery("INSERT INTO " + m_Table + " (nom) VALUES ('a;b')");
            string dir = Path.Combine(Path.GetTempPath(), m_Table) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            Assert.Equal(0, ZentaLinDump.CopyTableToCsv(dir, Conn, m_Table, ";"));
            string[] lines = File.ReadAllLines(dir + m_Table + ".csv");
            Assert.Equal("ID;nom;jour", lines[0]);
            Assert.EndsWith(";\"a;b\";", lines[1]);
            Assert.NotEqual(0, ZentaLinDump.CopyTableToCsv(dir, Conn, "t_zl_missing"));
            Assert.Contains("t_zl_missing", ZentaLinDump.Error());
            Directory.Delete(dir, true);
        }
    }
}
