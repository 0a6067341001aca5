using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ZentaLin;

// In namespace TelneRo, which every caller imports (GSM, IxroZa, SODA, ELMERIA, ZentaLin).
namespace TelneRo
{
    /// <summary>
    /// Copies a table of a base (any connection string LibSQL takes) to a CSV file.
    /// </summary>
    public static class ZentaLinDump
    {
        static string m_ErrorMsg = "";

        public static string Error() { return m_ErrorMsg; }

        // Writes Destination + TableName + ".csv" (Destination is a folder ending with its
        // separator): a line of column names, then one line per row. Returns 0 when all went well.
        public static int CopyTableToCsv(string Destination, string Connection, string TableName, string Separator = ";")
        {
            LibSQL Base = new LibSQL();
            Base.SetConnexionString(Connection);
            List<string> Columns = Base.GetColumnsNameFromTable(TableName);
            List<object> Values = Columns == null ? null : Base.ExecuteReader("SELECT * FROM " + TableName);
            m_ErrorMsg = Base.ErrorMsg;
            if (Values == null) return 1;
            try
            {
                using (StreamWriter W = new StreamWriter(Destination + TableName + ".csv", false, Encoding.UTF8))
                {
                    W.WriteLine(string.Join(Separator, Columns.ConvertAll(c => Field(c, Separator))));
                    for (int i = 0; i < Values.Count; i += Columns.Count)
                        W.WriteLine(string.Join(Separator, Values.GetRange(i, Columns.Count).ConvertAll(v => Field(v, Separator))));
                }
                return 0;
            }
            catch (Exception e)
            {
                m_ErrorMsg = e.Message;
                return 2;
            }
        }

        // A value holding the separator, a quote or a line end goes between quotes
        static string Field(object Value, string Separator)
        {
            string s = Value is DateTime ? ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(Value);
            if (s.Contains(Separator) || s.Contains("\"") || s.Contains("\n") || s.Contains("\r"))
                s = "\"" + s.Replace("\"", "\"\"") + "\"";
            return s;
        }
    }
}
