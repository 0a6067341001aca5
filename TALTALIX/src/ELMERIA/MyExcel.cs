using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ELMERIA
{
    /// <summary>
    /// Excel workbooks read and written as tables through OleDb (one sheet = one table).
    /// </summary>
    public class MyExcel
    {
        public string m_ErrorMsg = "";

        public string ConnectExcel(string FileName)
        {
            return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FileName + ";Extended Properties=\"Excel 12.0 Xml;HDR=YES\"";
        }

        /// <summary>
        /// Drops (errors ignored) and creates the sheet, then inserts every row of MyTable.
        /// Formats holds one letter per inserted column: i int, d date, S text.
        /// Returns 0, or 1 with m_ErrorMsg set.
        /// </summary>
        public int UpdateExcel(OleDbConnection Conn, string Drop, string Create, string Insert, string Formats, DataTable MyTable)
        {
            try
            {
                Conn.Open();
                try { new OleDbCommand(Drop, Conn).ExecuteNonQuery(); } catch { }
                new OleDbCommand(Create, Conn).ExecuteNonQuery();
                foreach (DataRow row in MyTable.Rows)
                {
                    OleDbCommand cmd = new OleDbCommand("", Conn);
                    string values = "";
                    for (int i = 0; i < Formats.Length && i < MyTable.Columns.Count; i++)
                    {
                        object v = row[i];
                        if (Formats[i] == 'i')
                            v = v == DBNull.Value ? 0 : Convert.ToInt32(v);
                        else if (Formats[i] == 'd')
                            v = v == DBNull.Value ? DateTime.Now : Convert.ToDateTime(v);
                        else
                            v = v == DBNull.Value ? "" : v.ToString();
                        values += (i == 0 ? "?" : ",?");
                        cmd.Parameters.AddWithValue("p" + i, v);
                    }
                    cmd.CommandText = Insert + values + ")";
                    cmd.ExecuteNonQuery();
                }
                Conn.Close();
                return 0;
            }
            catch (Exception e)
            {
                m_ErrorMsg = e.Message;
                Conn.Close();
                return 1;
            }
        }

        /// <summary>
        /// Loads the sheet into the binding source. Returns 0, or 1 with m_ErrorMsg set.
        /// </summary>
        public int Import(string FileName, string Sheet, BindingSource BS)
        {
            try
            {
                DataTable table = new DataTable(Sheet);
                using (OleDbConnection conn = new OleDbConnection(ConnectExcel(FileName)))
                    new OleDbDataAdapter("SELECT * FROM [" + Sheet + "$]", conn).Fill(table);
                BS.DataSource = table;
                return 0;
            }
            catch (Exception e)
            {
                m_ErrorMsg = e.Message;
                return 1;
            }
        }
    }
}
