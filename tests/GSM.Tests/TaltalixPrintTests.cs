using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELMERIA;
using TelneRo;
using TALTALIX;
using Xunit;

namespace GSM.Tests
{
    /// <summary>
    /// TALTALIX print jobs: the workflow list of the agenda (WORKFLOW=1), whose "action" column
    /// ("Print Facture", "Mail X", from GSM.ini [WORKFLOW]) is what "Action Auto" runs.
    /// </summary>
    public class TaltalixPrintTests
    {
        // Printing a text file on a machine with no printer (Mono's printer list then has no default):
        // the print fails, so Print does not give 0
        [Fact]
        public void FilePrint_WithNoPrinterIsNotASuccess()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "ligne");
            // Mono reads the printers once, then keeps their default
            Assert.NotNull(System.Drawing.Printing.PrinterSettings.InstalledPrinters);
            FieldInfo def = typeof(System.Drawing.Printing.PrintDocument).Assembly.GetType("System.Drawing.Printing.PrintingServicesUnix").GetField("default_printer", BindingFlags.NonPublic | BindingFlags.Static);
            object printer = def.GetValue(null);
            def.SetValue(null, "");
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList()) f.Close(); };
            t.Start();
            int res;
            try { res = new CFilePrinter().Print(file); }
            finally { t.Stop(); def.SetValue(null, printer); File.Delete(file); }
            Assert.Equal(1, res);
        }

        // The same document rendered twice, as a preview then a print: the second page is the first.
        [Fact]
        public void LinePrint_RenderedTwice_DrawsTheSamePage()
        {
            CLinePrinter p = new CLinePrinter("", "");
            p.AddLine("Important et Urgent", true);
            p.AddLine("appeler Durand");
            System.Drawing.Printing.PreviewPrintController preview = new System.Drawing.Printing.PreviewPrintController();
            p.PrintController = preview;
            string[] pages = new string[2];
            for (int i = 0; i < 2; i++)
            {
                p.Print();
                MemoryStream png = new MemoryStream();
                preview.GetPreviewPageInfo()[0].Image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                pages[i] = Convert.ToBase64String(png.ToArray());
            }
            Assert.Equal(pages[0], pages[1]);
        }

        [Fact]
        public void WorkflowList_HoldsTheActionColumnThatActionAutoReads()
        {
            LibSQL_TALTALIX gp = new LibSQL_TALTALIX();
            LocalBase.Open(gp);
            string name = "wf" + Guid.NewGuid().ToString("N").Substring(0, 6);   // document names keep 8 letters of it
            // A company without custom data, whose status GSM.ini [WORKFLOW] gives "Mail Relance"
            Assert.Equal(0, gp.NonQuery("INSERT INTO t_societes (nom, adresse, ville, documents, status, pays) VALUES ('" + name + "', '', '', '', '2.Relancer', '1')"));
            int id = gp.GetMaxID("t_societes");
            Assert.Equal(0, gp.NonQuery("INSERT INTO t_contacts (nom, prenom, poste, mail, id_societe) VALUES ('" + name + "', 'A', '', '" + name + "@h.test', " + id + ")"));
            gp.Close();
            try
            {
                // The CRM page creates the tables of the workflow on a fresh base
                new UC_Company().LoadCompanies();
                F_Alarms f = new F_Alarms();
                f.Set(gp);
                // "Rafraîchir" of the workflow tab
                typeof(F_Alarms).GetMethod("buttonAlarms_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                DataGridView g = (DataGridView)typeof(F_Alarms).GetField("dataGridView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                Assert.Equal("secteur", g.Columns["pays"].HeaderText);
                DataGridViewRow row = g.Rows.Cast<DataGridViewRow>().First(r => name.Equals(r.Cells["nom"].Value));
                Assert.Equal("Mail Relance", row.Cells["action"].Value);
                // "Action Auto" on that row (no question): the mail of MODELE\Relance.msg, recorded as a document
                typeof(F_Alarms).GetMethod("ActionAuto", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(DataGridViewRow), typeof(bool) }, null).Invoke(f, new object[] { row, false });
                LocalBase.Open(gp);
                Assert.Equal(1, Tools.ConvToInt(gp.GetValue("SELECT COUNT(*) FROM t_documents WHERE nom LIKE '%_Relance_" + name + ".msg'")));
            }
            finally
            {
                LocalBase.Open(gp);
                gp.NonQuery("DELETE FROM t_documents WHERE nom LIKE '%_Relance_" + name + ".msg'");
                gp.NonQuery("DELETE FROM t_contacts WHERE id_societe = " + id);
                gp.NonQuery("DELETE FROM t_societes WHERE ID = " + id);
                gp.Close();
                foreach (string file in Directory.GetFiles("DOC", "*_Relance_" + name + ".msg"))
                    File.Delete(file);
            }
        }
    }
}
