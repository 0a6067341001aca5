using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using TelneRo;

namespace ZentaLin
{
    /// <summary>
    /// Base of every database library (LibGSM, CSODALib, LibSQL_TALTALIX, the OBDERO libraries).
    /// The connection string chooses the engine: a string with a "Provider=" is OleDb (Access by
    /// Jet/ACE, or SQL Server by its OleDb providers), any other is MySQL.
    /// Three connections: the main one ('A' or 'X'), a second one ('B', for copies between bases)
    /// and a third one ('C') shared by all instances, on the default base.
    /// Methods return 0 when all went well; the text of the last failure is in ErrorMsg.
    /// </summary>
    public class LibSQL
    {
        #region Fields
        public enum Engine { ACCESS, MYSQL, SQLSERVER }

        // Last strings given to SetConnexionString / SetConnexionStringB: a new instance starts on
        // the default one, and the static helpers (DateToSQL ...) write for their engine.
        static string m_DefaultConnexion = "";
        static string m_DefaultConnexionB = "";
        static DbConnection m_ConnectionC = null;

        protected string m_ErrorMsg = "";
        string m_ConnexionString = null;   // null: the default one, as it is when used
        string m_ConnexionStringB = "";
        DbConnection m_Connection = null;
        DbConnection m_ConnectionB = null;
        DbDataAdapter m_Adapter1 = null;
        #endregion

        #region Connections
        public string ErrorMsg { get { return m_ErrorMsg; } }

        public void SetConnexionString(string cs)
        {
            Close();
            m_ConnexionString = cs ?? "";
            m_DefaultConnexion = m_ConnexionString;
        }

        public string GetConnexionString() { return m_ConnexionString ?? m_DefaultConnexion; }

        // The base of GSM.ini (CConfig.Connection): the default of every instance given no string of its own.
        public static void SetDefaultConnexionString(string cs) { m_DefaultConnexion = cs ?? ""; }

        public void SetConnexionStringB(string cs)
        {
            CloseB();
            m_ConnexionStringB = cs ?? "";
            m_DefaultConnexionB = m_ConnexionStringB;
        }

        public string GetConnexionStringB() { return m_ConnexionStringB; }

        public bool IsACCESS() { return GetEngine(GetConnexionString()) == Engine.ACCESS; }

        public bool GetConnexionMySQL() { return GetEngine(GetConnexionString()) == Engine.MYSQL; }

        // File of an Access base ("Data Source=" of the string); a base with no file (MySQL, SQL Server) has the settings file the program opened
        public string GetFileName() { return FileOf(GetConnexionString()); }
        public string GetFileNameB() { return FileOf(m_ConnexionStringB); }
        static string FileOf(string cs) { return GetEngine(cs) == Engine.ACCESS ? GetDataSource(cs) : ".\\GSM.ini"; }

        public static Engine GetEngine(string cs)
        {
            string s = (cs ?? "").ToUpperInvariant();
            if (!s.Contains("PROVIDER=")) return s.Trim() == "" ? Engine.ACCESS : Engine.MYSQL;
            if (s.Contains("SQLOLEDB") || s.Contains("SQLNCLI") || s.Contains("MSOLEDBSQL")) return Engine.SQLSERVER;
            return Engine.ACCESS;
        }

        static Engine GetEngine(char Base)
        {
            if (Base == 'B') return GetEngine(m_DefaultConnexionB);
            return GetEngine(m_DefaultConnexion);
        }

        static string GetDataSource(string cs)
        {
            Match m = Regex.Match(cs ?? "", "Data Source\\s*=\\s*\"?([^;\"]*)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : "";
        }

        public static string GetConnectionOledb4(string FileName)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FileName;
        }

        static DbProviderFactory Factory(string cs)
        {
            if (GetEngine(cs) == Engine.MYSQL) return MySqlClientFactory.Instance;
            return OleDbFactory.Instance;
        }

        // A MySQL string may carry the word NOSSL (GSM retries a dump with ";NOSSL;"): no encryption.
        static string CleanConnexion(string cs)
        {
            if (GetEngine(cs) != Engine.MYSQL) return cs;
            string s = Regex.Replace(cs, "(^|;)\\s*NOSSL\\s*(?=;|$)", "$1", RegexOptions.IgnoreCase);
            if (s != cs) s = s.TrimEnd(';') + ";SslMode=None";
            return s;
        }

        int OpenConnection(ref DbConnection Con, string cs)
        {
            if (Con != null && Con.State == ConnectionState.Open) return 0;
            try
            {
                Con = Factory(cs).CreateConnection();
                Con.ConnectionString = CleanConnexion(cs);
                Con.Open();
                return 0;
            }
            catch (Exception e)
            {
                m_ErrorMsg = e.Message;
                Con = null;
                return 1;
            }
        }

        static void CloseConnection(ref DbConnection Con)
        {
            if (Con == null) return;
            try { Con.Close(); } catch { }
            Con = null;
        }

        public int Open(string Caller = null) { return OpenConnection(ref m_Connection, GetConnexionString()); }
        public void Close() { CloseConnection(ref m_Connection); }
        public bool IsOpen() { return m_Connection != null && m_Connection.State == ConnectionState.Open; }

        public int OpenB() { return OpenConnection(ref m_ConnectionB, m_ConnexionStringB); }
        public void CloseB() { CloseConnection(ref m_ConnectionB); }

        public int OpenC() { return OpenConnection(ref m_ConnectionC, m_DefaultConnexion); }
        public void CloseC() { CloseConnection(ref m_ConnectionC); }
        public bool IsOpenC() { return m_ConnectionC != null && m_ConnectionC.State == ConnectionState.Open; }
        #endregion

        #region Errors
        // Shows the text of the last failure
        public virtual void Error()
        {
            if (Tools.IsValidString(m_ErrorMsg)) MessageBox.Show(m_ErrorMsg, "Base de données");
        }

        // Shows the last failure when Code (a result of the methods here) is not 0
        public void Error(int Code)
        {
            if (Code != 0) Error();
        }

        #endregion

        #region Execution
        // Runs Job on the connection of Base ('B' second, 'C' third, else main), opened for the job
        // when closed. On a failure ErrorMsg holds its text and Failed is returned.
        T Run<T>(char Base, Func<DbConnection, T> Job, T Failed)
        {
            bool opened;
            int err;
            switch (Base)
            {
                case 'B': opened = m_ConnectionB != null; err = OpenB(); break;
                case 'C': opened = IsOpenC(); err = OpenC(); break;
                default: opened = IsOpen(); err = Open(); break;
            }
            if (err != 0) return Failed;
            DbConnection Con = Base == 'B' ? m_ConnectionB : (Base == 'C' ? m_ConnectionC : m_Connection);
            try
            {
                m_ErrorMsg = "";
                return Job(Con);
            }
            catch (Exception e)
            {
                m_ErrorMsg = e.Message;
                return Failed;
            }
            finally
            {
                if (!opened)
                {
                    if (Base == 'B') CloseB();
                    else if (Base == 'C') CloseC();
                    else Close();
                }
            }
        }

        // Values are written @p0, @p1 ... (OleDb takes them in order as ?)
        public static DbCommand Command(DbConnection Con, string Sql, params object[] Values)
        {
            DbCommand Cmd = Con.CreateCommand();
            Cmd.CommandText = (Con is OleDbConnection) ? Regex.Replace(Sql, "@p\\d+", "?") : AccessToMySQL(Sql);
            for (int i = 0; i < Values.Length; i++)
            {
                DbParameter P = Cmd.CreateParameter();
                P.ParameterName = "@p" + i;
                P.Value = Values[i] ?? DBNull.Value;
                Cmd.Parameters.Add(P);
            }
            return Cmd;
        }

        // Values of the first Columns columns (all when -1), row after row; DBNull gives ""
        static List<object> Read(DbCommand Cmd, int Columns = -1, int MaxRows = int.MaxValue)
        {
            List<object> L = new List<object>();
            using (DbDataReader R = Cmd.ExecuteReader())
            {
                int n = Columns < 0 ? R.FieldCount : Math.Min(Columns, R.FieldCount);
                for (int row = 0; row < MaxRows && R.Read(); row++)
                    for (int i = 0; i < n; i++)
                        L.Add(R.IsDBNull(i) ? "" : R.GetValue(i));
            }
            return L;
        }

        static List<string> ToStrings(List<object> L)
        {
            if (L == null) return null;
            return L.ConvertAll(o => o.ToString());
        }

        int NonQuery(char Base, string Sql)
        {
            return Run(Base, c => { Command(c, Sql).ExecuteNonQuery(); return 0; }, 1);
        }

        public int NonQuery(string Sql) { return NonQuery('A', Sql); }
        public int NonQueryB(string Sql) { return NonQuery('B', Sql); }
        public int NonQueryC(string Sql) { return NonQuery('C', Sql); }

        // Same as NonQuery but throws on a failure; returns the count of rows changed
        public int ExecuteNonQuery(string Sql)
        {
            int err = Open();
            if (err != 0) throw new Exception(m_ErrorMsg);
            return Command(m_Connection, Sql).ExecuteNonQuery();
        }

        // Every column of every row, one after the other; null on a failure
        public List<object> ExecuteReader(string Sql) { return Run('A', c => Read(Command(c, Sql)), null); }
        public List<object> ExecuteReaderB(string Sql) { return Run('B', c => Read(Command(c, Sql)), null); }
        public List<object> GetMyListObject(string Sql) { return ExecuteReader(Sql); }
        public List<object> GetMyListObjectB(string Sql) { return ExecuteReaderB(Sql); }

        // First column of the rows into Result (at most Max values); 0 when all went well
        public int ExecuteReader(string Sql, object[] Result, int Max)
        {
            List<object> L = ExecReadColumn(Sql);
            if (L == null) return 1;
            for (int i = 0; i < L.Count && i < Max && i < Result.Length; i++) Result[i] = L[i];
            return 0;
        }

        // Columns 0 and Col of the rows, one pair after the other, into Result (at most Max values)
        public int ExecReadLine2Columns(string Sql, object[] Result, int Max, int Col)
        {
            return Run('A', c =>
            {
                using (DbDataReader R = Command(c, Sql).ExecuteReader())
                    for (int n = 0; n + 1 < Max && n + 1 < Result.Length && R.Read(); n += 2)
                    {
                        Result[n] = R.IsDBNull(0) ? "" : R.GetValue(0);
                        Result[n + 1] = R.IsDBNull(Col) ? "" : R.GetValue(Col);
                    }
                return 0;
            }, 1);
        }

        // Columns of the first row (empty when no row); null on a failure
        public List<object> ExecReadLine(string Sql) { return Run('A', c => Read(Command(c, Sql), -1, 1), null); }
        public List<object> ExecReadLineB(string Sql) { return Run('B', c => Read(Command(c, Sql), -1, 1), null); }
        public List<object> ExecReadLineC(string Sql) { return Run('C', c => Read(Command(c, Sql), -1, 1), null); }

        public List<object> ExecReadColumn(string Sql) { return Run('A', c => Read(Command(c, Sql), 1), null); }
        public List<string> ExecReadStringColumn(string Sql) { return ToStrings(ExecReadColumn(Sql)); }

        public List<int> ExecReadIntColumn(string Sql)
        {
            List<object> L = ExecReadColumn(Sql);
            return L == null ? null : L.ConvertAll(o => Tools.ConvToInt(o));
        }

        // First value of the first row; null when there is none or on a failure (shown when Verbose)
        public object GetValue(string Sql, bool Verbose = false) { return Value('A', Sql, Verbose); }
        public object GetValue2(string Sql, bool Verbose = false) { return Value('A', Sql, Verbose); }
        public object GetValue3(string Sql) { return Value('C', Sql, false); }

        static readonly object FAILED = new object();

        object Value(char Base, string Sql, bool Verbose)
        {
            object o = Run(Base, c => Command(c, Sql).ExecuteScalar(), FAILED);
            if (o == FAILED && Verbose) Error();
            return (o == FAILED || o is DBNull) ? null : o;
        }

        // Every value as text (every column of every row)
        public List<string> GetMyList(string Sql) { return ToStrings(ExecuteReader(Sql)); }
        public List<string> GetMyStringList(string Sql) { return GetMyList(Sql); }

        // The first N columns of every row as text, one after the other
        public List<string> GetMyListN(string Sql, int N) { return ToStrings(Run('A', c => Read(Command(c, Sql), N), null)); }

        public List<int> GetMyIntList(string Sql) { return ExecReadIntColumn(Sql); }

        // Column Col of every row as text
        public List<string> FillMyList(string Sql, int Col)
        {
            return Run('A', c =>
            {
                List<string> L = new List<string>();
                using (DbDataReader R = Command(c, Sql).ExecuteReader())
                    while (R.Read()) L.Add(R.IsDBNull(Col) ? "" : R.GetValue(Col).ToString());
                return L;
            }, null);
        }

        // First column of the rows in one text, separated by ";" (SemiColon) or by line ends
        public string GetMyStringText(string Sql, bool SemiColon)
        {
            List<string> L = ExecReadStringColumn(Sql);
            if (L == null) return "";
            return string.Join(SemiColon ? ";" : "\r\n", L);
        }
        #endregion

        #region Tables
        // Count of the rows of Table (may be followed by a WHERE clause); -1 on a failure (no table)
        public int GetCount(string Table)
        {
            return Run('A', c => Tools.ConvToInt(Command(c, "SELECT COUNT(*) FROM " + Table).ExecuteScalar()), -1);
        }

        public int GetMyCount(string Table) { return GetCount(Table); }

        public int GetMaxID(string Table) { return Tools.ConvToInt(GetValue("SELECT MAX(ID) FROM " + Table)); }

        public List<object> GetListID(string Table) { return ExecReadColumn("SELECT ID FROM " + Table + " ORDER BY ID"); }

        public bool CheckTableExistance(string Table) { return GetColumnsNameFromTable(Table) != null; }

        public List<string> GetColumnsFromDB(string Table) { return GetColumnsNameFromTable(Table); }

        public List<string> GetColumnsNameFromTable(string Table, char Base = 'X')
        {
            return Run(Base == 'B' ? 'B' : 'A', c =>
            {
                List<string> L = new List<string>();
                using (DbDataReader R = Command(c, "SELECT * FROM " + Table + " WHERE 1=0").ExecuteReader())
                    for (int i = 0; i < R.FieldCount; i++) L.Add(R.GetName(i));
                return L;
            }, null);
        }

        public int DropTable(string Table) { return NonQuery("DROP TABLE " + Table); }
        public int DropTableB(string Table) { return NonQueryB("DROP TABLE " + Table); }

        // Empties Table
        public int ResetTable(string Table) { return NonQuery("DELETE FROM " + Table); }

        // Empties Table after a question: row by row in SQL (fsql), or all at once with its counter (Ctrl on the purge page)
        public int MyDelete(Control Parent, string Table, bool fsql = true)
        {
            if (MessageBox.Show(Parent, "Vider la table " + Table + " ?", "GSM", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return 0;
            int err = fsql || IsACCESS() ? ResetTable(Table) : NonQuery("TRUNCATE TABLE " + Table);
            Error(err);
            return err;
        }

        public int Delete(string Table, uint ID)
        {
            return Run('A', c => { Command(c, "DELETE FROM " + Table + " WHERE ID = @p0", (int)ID).ExecuteNonQuery(); return 0; }, 1);
        }

        public bool Exists(string Table, string Value, string Label)
        {
            return Run('A', c => Tools.ConvToInt(Command(c, "SELECT COUNT(*) FROM " + Table + " WHERE " + Label + " = @p0", Value).ExecuteScalar()) > 0, false);
        }

        // A row other than ID has Value in Label
        public bool ExistsExceptID(string Table, string Value, string Label, int ID)
        {
            return Run('A', c => Tools.ConvToInt(Command(c, "SELECT COUNT(*) FROM " + Table + " WHERE " + Label + " = @p0 AND ID <> @p1", Value, ID).ExecuteScalar()) > 0, false);
        }

        // Columns of the first row whose Label is Value; null when none or on a failure
        public object[] GetFromLabel(string Table, string Value, string Label) { return FromLabel(Table, Value, Label); }
        public object[] GetFromLabelInt(string Table, int Value, string Label) { return FromLabel(Table, Value, Label); }

        object[] FromLabel(string Table, object Value, string Label)
        {
            List<object> L = Run('A', c => Read(Command(c, "SELECT * FROM " + Table + " WHERE " + Label + " = @p0", Value), -1, 1), null);
            return (L == null || L.Count == 0) ? null : L.ToArray();
        }

        // Every column of the rows whose Label is Value, one after the other
        public List<object> GetListFromLabel(string Table, string Value, string Label)
        {
            return Run('A', c => Read(Command(c, "SELECT * FROM " + Table + " WHERE " + Label + " = @p0", Value)), null);
        }

        // Start of a CREATE TABLE: the ID column, auto-numbered, for the engine of Base
        public string CreateTableBegin(char Base) { return CreateTableBegin2("ID", Base); }

        public string CreateTableBegin2(string IdName, char Base)
        {
            switch (GetEngine(Base))
            {
                case Engine.MYSQL: return "`" + IdName + "` int NOT NULL AUTO_INCREMENT PRIMARY KEY";
                case Engine.SQLSERVER: return IdName + " int IDENTITY(1,1) PRIMARY KEY";
                default: return "`" + IdName + "` AUTOINCREMENT PRIMARY KEY";
            }
        }

        // Rewrites a MySQL/Access CREATE request for SQL Server; unchanged for the other engines
        public static string FilterSQLServerRequest(string Sql, char Base = 'X')
        {
            if (GetEngine(Base) != Engine.SQLSERVER) return Sql;
            Sql = Regex.Replace(Sql, "`([^`]*)`", "[$1]");
            Sql = Regex.Replace(Sql, "\\bint NOT NULL AUTO_INCREMENT\\b|\\bAUTO_?INCREMENT\\b", "int IDENTITY(1,1)", RegexOptions.IgnoreCase);
            return Regex.Replace(Sql, "\\bDOUBLE\\b", "FLOAT", RegexOptions.IgnoreCase);
        }
        #endregion

        #region DataTables and combos
        int Fill(char Base, string Sql, DataTable Table, bool Keep = false)
        {
            return Run(Base, c =>
            {
                DbDataAdapter A = Factory(Base == 'B' ? m_ConnexionStringB : GetConnexionString()).CreateDataAdapter();
                A.SelectCommand = Command(c, Sql);
                A.Fill(Table);
                if (Keep) m_Adapter1 = A;
                return 0;
            }, 1);
        }

        public int LoadTable(string Sql, DataTable Table) { return Fill('A', Sql, Table); }
        public int LoadTable2(string Sql, DataTable Table) { return Fill('A', Sql, Table); }
        // Loads Table again (its rows replaced), the adapter kept for UpdateTable1
        public int LoadTable1(string Sql, DataTable Table) { Table.Clear(); return Fill('A', Sql, Table, true); }
        public int LoadTable1_B(string Sql, DataTable Table) { return Fill('B', Sql, Table); }

        public int LoadTable1(string Sql, BindingSource Source)
        {
            DataTable T = new DataTable();
            int err = LoadTable1(Sql, T);
            if (err == 0) Source.DataSource = T;
            return err;
        }

        // Writes the changes of Table (loaded by Sql) back to the base
        public int UpdateTable1(string Sql, DataTable Table)
        {
            return Run('A', c =>
            {
                DbProviderFactory F = Factory(GetConnexionString());
                DbDataAdapter A = F.CreateDataAdapter();
                A.SelectCommand = Command(c, Sql);
                DbCommandBuilder B = F.CreateCommandBuilder();
                B.DataAdapter = A;
                A.Update(Table);
                return 0;
            }, 1);
        }

        // Replaces the items of CB by the first column of the rows (Max at most), after a blank one
        int Fill(ComboBox CB, string Sql, bool Blank, int Max = int.MaxValue)
        {
            List<string> L = ExecReadStringColumn(Sql);
            if (L == null) return 1;
            CB.Items.Clear();
            if (Blank) CB.Items.Add("");
            for (int i = 0; i < L.Count && i < Max; i++) CB.Items.Add(L[i]);
            return 0;
        }

        public int FillComboBox(ComboBox CB, string Sql) { return Fill(CB, Sql, false); }
        public int FillComboBox2(ComboBox CB, string Sql, bool Blank = false) { return Fill(CB, Sql, Blank); }
        public int FillComboBox3(ComboBox CB, string Sql, int Max) { return Fill(CB, Sql, false, Max); }

        // Fills the auto-completion of CB, and its items too when Items is 1
        public int FillComboBox4(ComboBox CB, string Sql, int Items)
        {
            List<string> L = ExecReadStringColumn(Sql);
            if (L == null) return 1;
            if (Items == 1)
            {
                CB.Items.Clear();
                CB.Items.AddRange(L.ToArray());
            }
            AutoCompleteStringCollection A = new AutoCompleteStringCollection();
            A.AddRange(L.ToArray());
            CB.AutoCompleteCustomSource = A;
            CB.AutoCompleteSource = AutoCompleteSource.CustomSource;
            CB.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            return 0;
        }

        public int FillComboBox4A(ComboBox CB, string Sql, int Items) { return FillComboBox4(CB, Sql, Items); }
        #endregion

        #region Custom table (t_custom: ID, champ0 .. champ29)
        const int CUSTOM_FIELDS = 30;

        public int CreateTableCustom(string Table = "t_custom")
        {
            string Sql = "CREATE TABLE " + Table + " (" + CreateTableBegin('X');
            for (int i = 0; i < CUSTOM_FIELDS; i++) Sql += ", champ" + i + " VARCHAR(255)";
            return NonQuery(Sql + ")");
        }

        // The row whose Column is Value (or whose ID is ID); null when none
        public CCustom GetCustom(string Column, string Value, string Table = "t_custom") { return Custom(Column, Value, Table); }
        public CCustom GetCustom(int ID, string Table = "t_custom") { return Custom("ID", ID, Table); }

        CCustom Custom(string Column, object Value, string Table)
        {
            return Run<CCustom>('A', c =>
            {
                using (DbDataReader R = Command(c, "SELECT * FROM " + Table + " WHERE " + Column + " = @p0", Value).ExecuteReader())
                {
                    if (!R.Read()) return null;
                    CCustom Cust = new CCustom(Tools.ConvToInt(R["ID"]));
                    for (int i = 0; i < R.FieldCount; i++)
                    {
                        Match m = Regex.Match(R.GetName(i), "^champ(\\d+)$", RegexOptions.IgnoreCase);
                        if (m.Success) Cust.SetChamp(int.Parse(m.Groups[1].Value), R.IsDBNull(i) ? "" : R.GetValue(i).ToString());
                    }
                    return Cust;
                }
            }, null);
        }

        // A slot as the caller set it: its named field champ00..champ29 (set directly by some callers), else SetChamp's value
        static string Champ(CCustom Cust, int i)
        {
            return (string)typeof(CCustom).GetField("champ" + i.ToString("00")).GetValue(Cust) ?? Cust.GetChamp(i);
        }

        // Inserts the fields (and the ID when set)
        public int InsertCustom(CCustom Cust, string Table = "t_custom")
        {
            List<object> V = new List<object>();
            string Cols = "", Pars = "";
            if (Cust.ID > 0) { Cols = "ID, "; Pars = "@p0, "; V.Add(Cust.ID); }
            for (int i = 0; i < CUSTOM_FIELDS; i++)
            {
                Cols += (i > 0 ? ", " : "") + "champ" + i;
                Pars += (i > 0 ? ", " : "") + "@p" + V.Count;
                V.Add(Champ(Cust, i));
            }
            return Run('A', c => { Command(c, "INSERT INTO " + Table + " (" + Cols + ") VALUES (" + Pars + ")", V.ToArray()).ExecuteNonQuery(); return 0; }, 1);
        }

        public int UpdateCustom(CCustom Cust, string Table = "t_custom")
        {
            List<object> V = new List<object>();
            string Sql = "UPDATE " + Table + " SET ";
            for (int i = 0; i < CUSTOM_FIELDS; i++)
            {
                Sql += (i > 0 ? ", " : "") + "champ" + i + " = @p" + i;
                V.Add(Champ(Cust, i));
            }
            Sql += " WHERE ID = @p" + CUSTOM_FIELDS;
            V.Add(Cust.ID);
            return Run('A', c => { Command(c, Sql, V.ToArray()).ExecuteNonQuery(); return 0; }, 1);
        }
        #endregion

        #region SQL text
        // Date literal for the engine of Base: #MM/dd/yyyy# (Access), 'yyyy-MM-dd' (MySQL, SQL Server)
        public static string DateToSQL(DateTime Date, char Base = 'X')
        {
            if (GetEngine(Base) == Engine.ACCESS) return "#" + Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
            return "'" + Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
        }

        public static string DateTimeToSQL(DateTime Date, char Base = 'X')
        {
            if (GetEngine(Base) == Engine.ACCESS) return "#" + Date.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            return "'" + Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
        }

        // MariaDB stands in for the Access engine: the Access forms of a request (#date#, SELECT TOP n,
        // SELECT … INTO table, & between texts) are written as MariaDB's; quoted texts and names stay.
        static readonly Regex SqlToken = new Regex("'(?:[^'\\\\]|\\\\.|'')*'|\"(?:[^\"\\\\]|\\\\.|\"\")*\"|`[^`]*`|#[^#'\"\\r\\n]+#|[\\w.@]+|\\s+|.", RegexOptions.Singleline);
        static readonly string[] AccessDates = { "yyyy-M-d", "yyyy-M-d H:m:s", "yyyy-M-d H:m", "M/d/yyyy", "M/d/yyyy H:m:s", "M/d/yyyy H:m" };

        public static string AccessToMySQL(string Sql)
        {
            if (string.IsNullOrEmpty(Sql) || !Regex.IsMatch(Sql, "[#&]|\\bTOP\\b|\\bINTO\\b", RegexOptions.IgnoreCase)) return Sql;
            List<string> T = new List<string>();
            foreach (Match m in SqlToken.Matches(Sql)) T.Add(m.Value);
            Func<int, int> Prev = i => { do i--; while (i >= 0 && T[i].Trim() == ""); return i; };
            Func<int, int> Next = i => { do i++; while (i < T.Count && T[i].Trim() == ""); return i; };
            Func<int, string, bool> Is = (i, w) => i >= 0 && i < T.Count && string.Equals(T[i], w, StringComparison.OrdinalIgnoreCase);
            // Index of the bracket that matches the one at i, in the direction Dir
            Func<int, int, int> Pair = (i, Dir) =>
            {
                for (int d = 0; i >= 0 && i < T.Count; i += Dir)
                    if ((d += T[i] == "(" ? Dir : T[i] == ")" ? -Dir : 0) == 0) return i;
                return -1;
            };
            for (int i = 0; i < T.Count; i++)
            {
                DateTime d;
                if (T[i].Length > 2 && T[i][0] == '#' && DateTime.TryParseExact(T[i].Trim('#').Trim(), AccessDates, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                    T[i] = "'" + d.ToString(d.TimeOfDay.Ticks == 0 ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            }
            // a & b & ... (operands: a name, a number, a text, a (group) or a function(...)) when a text is among them
            for (int i = 0; i < T.Count; i++)
            {
                if (T[i] != "&") continue;
                Func<int, int> Start = e => { int s = T[e] == ")" ? Pair(e, -1) : e; return (s > 0 && T[s] == "(" && Regex.IsMatch(T[s - 1], "^\\w+$")) ? s - 1 : s; };
                Func<int, int> End = s => T[s] == "(" ? Pair(s, 1) : (s + 1 < T.Count && T[s + 1] == "(" && Regex.IsMatch(T[s], "^\\w+$")) ? Pair(s + 1, 1) : s;
                List<int> Bounds = new List<int>();
                int e0 = Prev(i), s0 = e0 < 0 ? -1 : Start(e0);
                if (s0 < 0) continue;
                Bounds.Add(s0); Bounds.Add(e0);
                int a = i;
                while (a < T.Count && T[a] == "&")
                {
                    int s = Next(a), e = s < T.Count ? End(s) : -1;
                    if (e < 0) break;
                    Bounds.Add(s); Bounds.Add(e);
                    a = Next(e);
                }
                List<string> Ops = new List<string>();
                for (int k = 0; k < Bounds.Count; k += 2) Ops.Add(string.Concat(T.GetRange(Bounds[k], Bounds[k + 1] - Bounds[k] + 1)));
                if (Bounds.Count < 4 || !Ops.Exists(o => o[0] == '\'' || o[0] == '"' || o.StartsWith("CONCAT_WS('', "))) continue;
                int last = Bounds[Bounds.Count - 1];
                for (int k = s0; k <= last; k++) T[k] = "";
                T[s0] = "CONCAT_WS('', " + string.Join(", ", Ops) + ")";
                i = last;
            }
            for (int i = 0; i < T.Count; i++)
            {
                // SELECT [DISTINCT] TOP n ... : LIMIT n at the end of that SELECT
                int n = Next(i);
                if (Is(i, "TOP") && (Is(Prev(i), "SELECT") || Is(Prev(i), "DISTINCT")) && n < T.Count && Regex.IsMatch(T[n], "^\\d+$") && !Is(Next(n), "PERCENT"))
                {
                    string Limit = " LIMIT " + T[n];
                    for (int k = i; k <= n || (k < T.Count && T[k].Trim() == ""); k++) T[k] = "";
                    int end = i;
                    for (int d = 0; end < T.Count && (d += T[end] == "(" ? 1 : T[end] == ")" ? -1 : 0) >= 0; end++) ;
                    if (end == T.Count) { end = Prev(end); end = T[end] == ";" ? end : end + 1; }
                    T.Insert(end, Limit);
                }
            }
            // SELECT ... INTO table FROM ... : CREATE TABLE table AS SELECT ...
            int first = Next(-1);
            for (int i = 0, d = 0; i < T.Count && Is(first, "SELECT"); i++)
            {
                d += T[i] == "(" ? 1 : T[i] == ")" ? -1 : 0;
                int n = Next(i);
                if (d == 0 && Is(i, "INTO") && n < T.Count && Regex.IsMatch(T[n], "^[\\w.]+$|^`") && !Is(n, "OUTFILE") && !Is(n, "DUMPFILE"))
                {
                    T[first] = "CREATE TABLE " + T[n] + " AS " + T[first];
                    T[i] = T[n] = "";
                    break;
                }
            }
            return string.Concat(T);
        }

        // Doubles the quotes of a text put between quotes in a request
        public static string FilterApos(string Text)
        {
            return (Text ?? "").Replace("'", "''");
        }
        #endregion
    }
}
