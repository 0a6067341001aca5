using System;
using System.Reflection;
using System.Windows.Forms;
using ELMERIA;
using TALTALIX;
using Xunit;

namespace GSM.Tests
{
    /// <summary>
    /// TALTALIX print jobs: the workflow list of the agenda (WORKFLOW=1), whose "action" column
    /// ("Print Facture", "Mail X") is what "Action Auto" runs (TAL-55/56).
    /// </summary>
    public class TaltalixPrintTests
    {
        [Fact]
        public void WorkflowList_HoldsTheActionColumnThatActionAutoReads()
        {
            LibSQL_TALTALIX gp = new LibSQL_TALTALIX();
            LocalBase.Open(gp);
            if (gp.GetCount("t_societes") == -1 || gp.GetCount("t_custom") == -1)
                Assert.Equal(0, gp.CreateTables());
            gp.Close();
            F_Alarms f = new F_Alarms();
            f.Set(gp);
            // "Rafraîchir" of the workflow tab
            typeof(F_Alarms).GetMethod("buttonAlarms_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
            DataGridView g = (DataGridView)typeof(F_Alarms).GetField("dataGridView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            Assert.True(g.Columns.Contains("action"));
            Assert.Equal("secteur", g.Columns["pays"].HeaderText);
        }
    }
}
