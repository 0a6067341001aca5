using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ELMERIA;
using TaltalixLib;
using Xunit;

namespace GSM.Tests
{
    /// <summary>
    /// TALTALIX CRM jobs: text formats of the imports/exports and the special import
    /// and, against the local MariaDB (GSM_TEST_DB as in LibSQLTests), company sheet records, sales closing,
    /// bank import look-up, kanban tasks; the mailing against a
    /// local mail server of the test, and the message prepared on the Emailing page.
    /// </summary>
    public class TaltalixTests : IDisposable
    {
        static readonly string Conn = Environment.GetEnvironmentVariable("GSM_TEST_DB")
            ?? "Server=127.0.0.1;Port=3306;Database=gsm;Uid=gsm;Pwd=gsm;SslMode=None;Convert Zero Datetime=True;CharSet=utf8mb4";

        // Records the errors LibSQL would show in a message box
        class Lib : LibSQL_TALTALIX
        {
            public int Shown;
            public override void Error() { Shown++; }
        }

        readonly Lib m_GP = new Lib();
        readonly string m_Name = "tal" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public TaltalixTests()
        {
            m_GP.SetConnexionString(Conn);
            Assert.Equal(0, m_GP.Open());
            if (m_GP.GetCount("t_societes") == -1)
                Assert.Equal(0, m_GP.CreateTables());
        }

        public void Dispose()
        {
            m_GP.NonQuery("DELETE FROM t_contacts WHERE nom = '" + m_Name + "'");
            m_GP.NonQuery("DELETE FROM t_societes WHERE nom = '" + m_Name + "'");
            m_GP.NonQuery("DELETE FROM t_ventes WHERE commentaire = '" + m_Name + "'");
            m_GP.NonQuery("DELETE FROM t_produits WHERE Produit = '" + m_Name + "'");
            m_GP.Close();
        }

        static CCompany Sample()
        {
            CCompany c = new CCompany();
            c.id = 12; c.Nom = "Acme"; c.Website = "acme.fr"; c.activite = "Négoce"; c.ca = "100k"; c.effectif = "5";
            c.status = "2. Proposition"; c.dernierRV = new DateTime(2024, 3, 5); c.prochainRV = new DateTime(2024, 4, 6);
            c.adresse = "1 rue A; bât B"; c.cp = "73000"; c.ville = "Chambéry"; c.pays = "FRANCE"; c.documents = "./doc"; c.latitude = "45.5"; c.longitude = "5.9";
            return c;
        }

        [Fact]
        public void Csv2023_CompanyAndContactLinesReadBackAsWritten()
        {
            CCompany c = CCompany.FromText(Sample().ToText(false), false);
            Assert.Equal(12, c.id);
            Assert.Equal("Acme", c.Nom);
            Assert.Equal("1 rue A, bât B", c.adresse);
            Assert.Equal(new DateTime(2024, 4, 6), c.prochainRV);
            Assert.Equal("5.9", c.longitude);

            CContact k = new CContact { nom = "Durand", prenom = "Lea", mail = "lea@acme.fr", listes = "ab", id_societe = 12 };
            CContact r = CContact.FromText2(k.ToText(), 40);
            Assert.Equal("lea@acme.fr", r.mail);
            Assert.Equal("ab", r.listes);
            Assert.Equal(40, r.id_societe);
        }

        [Fact]
        public void CsvFull_SkipsHeaderAndReadsCompanyContactAndMultiLineAction()
        {
            CCompany c = new CCompany(); CContact k = new CContact(); CAction a = new CAction();
            Assert.Equal(1, CImport.AnalyseSocieteContact("NOM;website", c, k, false, ref a));
            string line = "7;Acme;acme.fr;Négoce;1M;5;actif;05/03/2024;06/04/2024;rue de l'Eglise;73000;Chambéry;FRANCE;docs;D'Arc;Lea;DG;lea@acme.fr;0102;0304;ab;appel§§relance";
            Assert.Equal(0, CImport.AnalyseSocieteContact(line, c, k, true, ref a));
            Assert.Equal("Acme", c.Nom);
            Assert.Equal("rue de l'Eglise", c.adresse);
            Assert.Equal("D'Arc", k.nom);
            Assert.Equal("73000", c.cp);
            Assert.Equal("lea@acme.fr", k.mail);
            Assert.Equal("appel\r\nrelance", a.texte);
        }

        [Fact]
        public void MailList_MakesCompanyFromDomainAndContactFromAddress()
        {
            CCompany c = new CCompany(); CContact k = new CContact();
            Assert.Equal(0, CImport.AnalyseMail("jean.dupont@acme.fr", c, k));
            Assert.Equal("acme", c.Nom);
            Assert.Equal("acme.fr", c.Website);
            Assert.Equal("FRANCE", c.pays);
            Assert.Equal("dupont", k.nom);
            Assert.Equal("jean", k.prenom);
            Assert.Equal(2, CImport.AnalyseMail("no-address", c, k));
        }

        [Fact]
        public void Seltarix_ReadsCompanyTwoContactsAndCustomFields()
        {
            CCompany c = new CCompany(); CContact k1 = new CContact(); CContact k2 = new CContact();
            TelneRo.CCustom cu = new TelneRo.CCustom(0);
            string line = Sample().ToText(false) + ";Durand;Lea;DG;lea@acme.fr;01;02;a;Martin;Paul;;;;;;120;01/01/2025";
            Assert.Equal(0, CImport.AnalyseSELTARIX(line, c, k1, k2, cu));
            Assert.Equal("Chambéry", c.ville);
            Assert.Equal("Lea", k1.prenom);
            Assert.Equal("Martin", k2.nom);
            Assert.Equal("120", cu.champ00);
            Assert.Equal("01/01/2025", cu.champ01);
            Assert.Equal(1, CImport.AnalyseSELTARIX("id;nom", c, k1, k2, cu));
        }

        [Fact]
        public void CompanySheet_HeaderKeepsTheGeocodeAndPadsThePostalCode()
        {
            CCompany c = Sample();
            c.cp = "7300";
            TALTALIX.UC_ControlCompany uc = new TALTALIX.UC_ControlCompany();
            uc.CompanyToForm(c);
            CCompany back = uc.FormToCompany();
            Assert.Equal("45.5", back.latitude);
            Assert.Equal("5.9", back.longitude);
            Assert.Equal("07300", back.cp);
            Assert.Equal("Acme", back.Nom);
        }

        [Fact]
        public void CompanySheet_CreatedCompanyAndContactAreReadAndUpdated()
        {
            CCompany c = Sample();
            c.Nom = m_Name;
            c.adresse = "rue de l'Eglise";
            Assert.Equal(0, m_GP.CreateCompany(c));
            CCompany read = m_GP.GetCompanyByName(m_Name);
            Assert.Equal("Chambéry", read.ville);
            Assert.Equal("rue de l'Eglise", read.adresse);
            Assert.Equal(new DateTime(2024, 4, 6), read.prochainRV.Date);

            read.status = "3. Client";
            Assert.Equal(0, m_GP.UpdateCompany(read));
            Assert.Equal("3. Client", m_GP.GetCompany(read.id).status);

            CContact k = new CContact { nom = m_Name, prenom = "Jeanne", poste = "D'Arc", mail = "lea@acme.fr", id_societe = read.id };
            Assert.Equal(0, m_GP.UpdateContact(k));
            Assert.Equal("D'Arc", m_GP.GetCompanyContact(read.id).poste);
            Assert.Equal(0, m_GP.Shown);
        }

        [Fact]
        public void CompaniesCsv_ReadsTheLinesOfTheCompaniesTableExport()
        {
            CCompany c = Sample();
            c.Nom = m_Name;
            c.adresse = "1 rue A";
            Assert.Equal(0, m_GP.CreateCompany(c));
            string dir = Path.GetTempPath();
            Assert.Equal(0, TelneRo.ZentaLinDump.CopyTableToCsv(dir, Conn, "t_societes", ";"));
            string[] lines = File.ReadAllLines(Path.Combine(dir, "t_societes.csv"));
            CAction a = new CAction();
            Assert.Null(CCompany.FromText(lines[0], 0, ref a));
            CCompany read = CCompany.FromText(Array.Find(lines, l => l.Contains(m_Name)), 4, ref a);
            Assert.Equal("Chambéry", read.ville);
            Assert.Equal(new DateTime(2024, 4, 6), read.prochainRV);
            Assert.Equal("", a.texte);
            File.Delete(Path.Combine(dir, "t_societes.csv"));
        }

        [Fact]
        public void SpecialImport_PutsEachColumnInTheNamedFieldAndSkipsLinesWithoutName()
        {
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllLines(file, new[] { m_Name + ";x;73000;" + m_Name + ";lea@acme.fr", ";;;;" });
            TALTALIX.F_Import f = new TALTALIX.F_Import();
            f.Set(m_GP);
            Assert.Equal(1, f.Import(file, "nom;;cp;contact.nom;contact.mail"));
            Assert.Equal(0, m_GP.Open());
            CCompany c = m_GP.GetCompanyByName(m_Name);
            Assert.Equal("73000", c.cp);
            Assert.Equal("", c.adresse);
            Assert.Equal("lea@acme.fr", m_GP.GetCompanyContact(c.id).mail);
            System.IO.File.Delete(file);
        }

        [Fact]
        public void Accounting_ClosingASaleSetsTheRealAmountToTheAmount()
        {
            DateTime d = new DateTime(2024, 3, 5);
            Assert.Equal(0, m_GP.InsertVente2(1, "Facture", d, d, d, 0, 120.5m, 0, m_Name));
            int id = m_GP.GetMaxID("t_ventes");
            Assert.Equal(0m, m_GP.GetVente(id).reel);
            Assert.Equal(0, m_GP.CloseVente(id));
            CVente v = m_GP.GetVente(id);
            Assert.Equal(120.5m, v.reel);
            Assert.Equal(DateTime.Now.Date, v.Fin.Date);
        }

        // Minimal mail server on a free local port: keeps the DATA of each session
        class FakeSmtp
        {
            readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
            public string Data = "";
            public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }
            public FakeSmtp()
            {
                m_Listener.Start();
                Thread t = new Thread(() =>
                {
                    while (true)
                    {
                        using (TcpClient c = m_Listener.AcceptTcpClient())
                        using (StreamReader r = new StreamReader(c.GetStream()))
                        using (StreamWriter w = new StreamWriter(c.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                        {
                            w.WriteLine("220 local");
                            string line; bool data = false;
                            while ((line = r.ReadLine()) != null)
                            {
                                if (data) { if (line == ".") { data = false; w.WriteLine("250 ok"); } else Data += line + "\n"; }
                                else if (line.StartsWith("DATA")) { data = true; w.WriteLine("354 go"); }
                                else if (line.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
                                else w.WriteLine("250 ok");
                            }
                        }
                    }
                });
                t.IsBackground = true;
                t.Start();
            }
        }

        [Fact]
        public void Mailing_SendsTheHtmlMessageWithFooterAndLogsEachAddress()
        {
            Assert.True(File.Exists("Mailing.html")); // shipped: without it F_Mailing stops on a message box
            FakeSmtp smtp = new FakeSmtp();
            TALTALIX.F_Mailing f = new TALTALIX.F_Mailing();
            Func<string, Control> ctl = n => (Control)typeof(TALTALIX.F_Mailing).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            ctl("textBoxSMTP").Text = "127.0.0.1";
            ctl("textBoxPort").Text = smtp.Port.ToString();
            ctl("textBoxFrom").Text = "gsm@localhost";
            ctl("textBoxTitle").Text = "Offre";
            ((CheckBox)ctl("checkBoxHTML")).Checked = true;
            MethodInfo send = typeof(TALTALIX.F_Mailing).GetMethod("Send", BindingFlags.NonPublic | BindingFlags.Instance);
            send.Invoke(f, new object[] { "a@client.example", true });
            send.Invoke(f, new object[] { "b@client.example", false });
            ListBox log = (ListBox)ctl("listBox1");
            Assert.Equal("a@client.example : OK", log.Items[0]);
            Assert.Equal("b@client.example : OK", log.Items[1]);
            Assert.Contains("Subject: Offre", smtp.Data);
            Assert.Contains("text/html", smtp.Data);
            Assert.Contains("TALTALIX", smtp.Data);
        }

        [Fact]
        public void MailingPage_OpensOnTheShippedMessageAndSavesTheEditedOne()
        {
            // Préparer reads .\Mailing.html as it loads: without it a message box stops the page
            Assert.True(File.Exists("Mailing.html"));
            string shipped = File.ReadAllText("Mailing.html");
            using (Form w = new Form())
            {
                UC_MailPrepare p = Field<UC_MailPrepare>(LocalBase.Show(w, new TALTALIX.UC_Mailing()), "uC_MailPrepare1");
                MethodInfo modif = typeof(UC_MailPrepare).GetMethod("buttonModifMail_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                modif.Invoke(p, new object[] { null, EventArgs.Empty });
                p.richTextBoxContent.Text = "<p>Offre</p>";
                modif.Invoke(p, new object[] { null, EventArgs.Empty });
            }
            Assert.Equal("<p>Offre</p>", File.ReadAllText("Mailing.html").Trim());
            File.WriteAllText("Mailing.html", shipped);
        }

        [Fact]
        public void Kanban_TaskIsCreatedChangedAndDeleted()
        {
            if (m_GP.GetCount("t_kanban") == -1)
                m_GP.CreateTableKanban();
            Assert.Equal(0, m_GP.Open());
            Assert.Equal(0, m_GP.InsertKanban("05/03/2024", m_Name, "Devis", "1.A faire", "Paul"));
            int id = m_GP.GetMaxID("t_kanban");
            Assert.Equal(0, m_GP.UpdateKanban(id, "05/03/2024", m_Name, "Devis", "5.Facturation", "Paul"));
            Assert.Equal("5.Facturation", m_GP.GetValue("SELECT Statut FROM t_kanban WHERE ID = " + id));
            Assert.Equal(0, m_GP.DeleteKanban(id));
            Assert.Null(m_GP.GetValue("SELECT Statut FROM t_kanban WHERE ID = " + id));
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void CrmPage_ListsTheCompaniesOfTheBase()
        {
            CCompany c = Sample();
            c.Nom = m_Name;
            Assert.Equal(0, m_GP.CreateCompany(c));
            TALTALIX.UC_Company uc = new TALTALIX.UC_Company();
            uc.LoadCompanies();
            DataGridView g = Field<DataGridView>(uc, "dataGridViewCompany");
            Assert.True(g.Columns.Contains("nom"));
            Assert.Contains(g.Rows.Cast<DataGridViewRow>(), r => m_Name.Equals(r.Cells["nom"].Value));
        }

        [Fact]
        public void Kanban_BoardShowsTheTasksOfTheTable()
        {
            if (m_GP.GetCount("t_kanban") == -1)
                m_GP.CreateTableKanban();
            Assert.Equal(0, m_GP.InsertKanban("05/03/2024", m_Name, "Devis", "1.A faire", "Paul"));
            int id = m_GP.GetMaxID("t_kanban");
            F_Kanban f = new F_Kanban();
            typeof(F_Kanban).GetMethod("RefreshFromDB", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { "SELECT * from t_kanban " });
            DataGridView g = Field<DataGridView>(f, "DGV1");
            Assert.Contains(g.Rows.Cast<DataGridViewRow>(), r => m_Name.Equals(r.Cells["Societe"].Value));
            m_GP.DeleteKanban(id);
        }

        [Fact]
        public void Kanban_OpensWithTheSavedActiveFilterApplied()
        {
            if (m_GP.GetCount("t_kanban") == -1)
                m_GP.CreateTableKanban();
            Assert.Equal(0, m_GP.InsertKanban("05/03/2024", m_Name, "Devis", "1.A faire", "Paul"));
            Assert.Equal(0, m_GP.InsertKanban("05/03/2024", m_Name, "Devis", "5.Fait", "Paul"));
            TelneRo.Persistant2.Set("kabanradio.txt", "active");
            F_Kanban f = new F_Kanban();
            Call(f, "F_Kanban_Load", f, EventArgs.Empty);
            TelneRo.Persistant2.Set("kabanradio.txt", "all");
            m_GP.NonQuery("DELETE FROM t_kanban WHERE Societe = '" + m_Name + "'");
            Assert.Equal(new[] { "1.A faire" }, Field<DataGridView>(f, "DGV1").Rows.Cast<DataGridViewRow>()
                .Where(r => m_Name.Equals(r.Cells["Societe"].Value)).Select(r => r.Cells["Statut"].Value));
        }

        [Fact]
        public void Duplicates_KeepTwoContactsWithoutMail()
        {
            int id = NewCompany();
            // Two contacts without mail, and a mail given twice with another one read between them
            foreach (string mail in new[] { "", "", "a" + m_Name + "@client.example", "b" + m_Name + "@client.example", "a" + m_Name + "@client.example" })
                Assert.Equal(0, m_GP.UpdateContact(new CContact { nom = m_Name, mail = mail, id_societe = id }));
            System.Windows.Forms.Timer t = Answer();
            Call(new UserControlToolsGen(), "buttonDoublons_Click", null, EventArgs.Empty);
            t.Stop();
            Assert.Equal(4, Convert.ToInt32(m_GP.GetValue("SELECT COUNT(*) FROM t_contacts WHERE nom = '" + m_Name + "'")));
            Assert.Equal(1, Convert.ToInt32(m_GP.GetValue("SELECT COUNT(*) FROM t_contacts WHERE mail = 'a" + m_Name + "@client.example'")));
        }

        [Fact]
        public void Unsubscribe_MarksTheAddressOutOfTheMailingLists()
        {
            CContact k = new CContact { nom = m_Name, mail = m_Name + "@client.example", listes = "ab" };
            Assert.Equal(0, m_GP.UpdateContact(k));
            FormTools ft = new FormTools();
            ft.Init(false);
            Assert.Equal(0, ft.RemoveEmail(m_Name + "@client.example"));
            Assert.Equal("abx", m_GP.GetValue("SELECT listes FROM t_contacts WHERE nom = '" + m_Name + "'"));
        }

        [Fact]
        public void Mailing_ListFileWithUnixLineEndsGivesOneAddressPerLine()
        {
            Assert.True(File.Exists("Mailing.html"));
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "mail\na@client.example\nb@client.example\n");
            TALTALIX.F_Mailing f = new TALTALIX.F_Mailing();
            typeof(TALTALIX.F_Mailing).GetMethod("LoadList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { file });
            ListBox l = Field<ListBox>(f, "listBoxDestination");
            Assert.Equal(new object[] { "a@client.example", "b@client.example" }, l.Items.Cast<object>().ToArray());
            File.Delete(file);
        }

        [Fact]
        public void BankImport_FindsACreditOfTheSameDayAndPayer()
        {
            if (m_GP.GetCount("t_bank") == -1)
                Assert.Equal(0, m_GP.CreateBank("t_bank"));
            CBank b = new CBank { date = "05/03/2024", montant = 99m, company = m_Name, vente = "", payzen = "" };
            Assert.Null(m_GP.GetSaleBank("05/03/2024", m_Name));
            Assert.Equal(0, m_GP.InsertSaleBank(b));
            Assert.Equal(99m, m_GP.GetSaleBank("05/03/2024", m_Name).montant);
            Assert.Null(m_GP.GetSaleBank("07/03/2024", m_Name));
            m_GP.NonQuery("DELETE FROM t_bank WHERE societe = '" + m_Name + "'");
        }

        // Answers what the CRM tools open (Yes to a question, the file to an open or save dialog, closes the
        // other boxes) and keeps the titles of the windows closed
        readonly System.Collections.Generic.List<string> m_Closed = new System.Collections.Generic.List<string>();
        // The file dialogs are given a folder that stays: Mono's starts in the last folder it remembers, which may be gone.
        System.Windows.Forms.Timer Answer(string FileName = null)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                {
                    Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes" || b.Text == "Open" || (FileName != null && b.Text == "Save"));
                    if (yes != null && yes.Text != "Yes")
                        f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = FileName;
                    m_Closed.Add(f.Text);
                    if (yes != null) yes.PerformClick(); else f.Close();
                }
            };
            t.Start();
            return t;
        }

        static void Call(object o, string Method, params object[] Args)
        {
            o.GetType().GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, Args);
        }

        int NewCompany(string Ville = "Chambéry")
        {
            CCompany c = Sample();
            c.Nom = m_Name;
            c.ville = Ville;
            Assert.Equal(0, m_GP.CreateCompany(c));
            return m_GP.GetMaxID("t_societes");
        }

        [Fact]
        public void ToolsTables_ChoosingAnotherTableShowsItsColumns()
        {
            FormTools ft = new FormTools();
            ft.Show();
            Field<TabControl>(ft, "tabControl1").SelectedTab = Field<TabPage>(ft, "tabPageTables");
            Application.DoEvents();
            Field<ComboBox>(ft, "comboBoxTable").SelectedItem = "actions";
            Application.DoEvents();
            Assert.True(Field<DataGridView>(ft, "dataGridViewCustom").Columns.Contains("texte"));
            ft.Close();
        }

        [Fact]
        public void ImportCompaniesCsv_ActionGoesToTheCreatedCompanyWithItsAccents()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "GSM.Tests")).FullName, file = Path.Combine(dir, m_Name + ".csv");
            File.WriteAllText(file, "id;nom\n1;" + m_Name + ";;;;;;05/03/2024;06/04/2024;rue;73000;Chambéry;FRANCE;;;;;Appel été§§suite\n");
            FormTools ft = new FormTools();
            Field<OpenFileDialog>(ft, "openFileDialog1").InitialDirectory = dir;
            ft.Show();
            System.Windows.Forms.Timer t = Answer(file);
            Call(ft, "buttonImportSociete_Click_1", ft, EventArgs.Empty);
            t.Stop();
            ft.Close();
            int id = m_GP.GetCompanyByName(m_Name).id;
            Assert.Equal("Appel été\r\nsuite", m_GP.GetValue("SELECT texte FROM t_actions WHERE id_societe = " + id));
            m_GP.NonQuery("DELETE FROM t_actions WHERE id_societe = " + id);
            File.Delete(file);
        }

        [Fact]
        public void ImportCsv2023_EachActionGoesToTheCompanyItFollows()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "GSM.Tests")).FullName, file = Path.Combine(dir, m_Name + ".csv");
            File.WriteAllText(file, "5;" + m_Name + ";;;;;;;;;;Lyon\n5;" + m_Name + ";Léa\nappel Lyon\n6;" + m_Name + ";;;;;;;;;;Metz\n");
            System.Windows.Forms.Timer t = Answer(file);
            TALTALIX.CImportCsv.InputCsv2023(new OpenFileDialog { InitialDirectory = dir });
            t.Stop();
            int lyon = TelneRo.Tools.ConvToInt(m_GP.GetValue("SELECT ID FROM t_societes WHERE ville = 'Lyon' AND nom = '" + m_Name + "'"));
            Assert.Equal("appel Lyon\r\n", m_GP.GetValue("SELECT texte FROM t_actions WHERE id_societe = " + lyon));
            Assert.Equal(lyon, TelneRo.Tools.ConvToInt(m_GP.GetValue("SELECT id_societe FROM t_contacts WHERE nom = '" + m_Name + "'")));
            Assert.Null(m_GP.GetValue("SELECT texte FROM t_actions WHERE id_societe = " + (lyon + 1)));
            m_GP.NonQuery("DELETE FROM t_actions WHERE id_societe = " + lyon);
            File.Delete(file);
        }

        [Fact]
        public void ImportDialog_OffersOnlyTheFormatsTheToolsImport()
        {
            FormExportImport f = new FormExportImport { m_Import = true };
            f.Show();
            foreach (RadioButton r in Field<GroupBox>(f, "groupBox1").Controls.OfType<RadioButton>().Where(r => r.Visible))
            {
                r.Checked = true;
                Assert.Contains(f.GetFormat(), new[] { 2, 3, 4, 5, 7, 9, 10, 14, 18, 21 });
            }
            f.Close();
        }

        [Fact]
        public void Renumber_ActionsAndSalesFollowTheirCompany()
        {
            int gap = NewCompany();
            int id = NewCompany("Lyon");
            m_GP.NonQuery("DELETE FROM t_societes WHERE ID = " + gap);
            Assert.Equal(0, m_GP.InsertAction(new CAction(m_Name, id)));
            DateTime d = new DateTime(2024, 3, 5);
            Assert.Equal(0, m_GP.InsertVente2(id, "Facture", d, d, d, 0, 10m, 0, m_Name));
            FormTools ft = new FormTools();
            ft.Show();
            System.Windows.Forms.Timer t = Answer();
            Call(ft, "buttonClean_Click_1", ft, EventArgs.Empty);
            t.Stop();
            ft.Close();
            int now = m_GP.GetCompanyByName(m_Name).id;
            Assert.NotEqual(id, now);
            Assert.Equal(now, TelneRo.Tools.ConvToInt(m_GP.GetValue("SELECT id_societe FROM t_actions WHERE texte = '" + m_Name + "'")));
            Assert.Equal(now, TelneRo.Tools.ConvToInt(m_GP.GetValue("SELECT id_societe FROM t_ventes WHERE commentaire = '" + m_Name + "'")));
            m_GP.NonQuery("DELETE FROM t_actions WHERE texte = '" + m_Name + "'");
        }

        [Fact]
        public void WebCounters_TableIsMadeAndTheCountersRecorded()
        {
            HttpListener web = new HttpListener();
            int port = new Random().Next(20000, 30000);
            web.Prefixes.Add("http://127.0.0.1:" + port + "/");
            web.Start();
            new Thread(() =>
            {
                while (web.IsListening)
                {
                    try
                    {
                        HttpListenerContext c = web.GetContext();
                        byte[] b = System.Text.Encoding.ASCII.GetBytes(c.Request.Url.AbsolutePath.EndsWith("GSM.txt") ? "1234" : "56");
                        c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                    catch (Exception) { return; }
                }
            }) { IsBackground = true }.Start();
            m_GP.NonQuery("DROP TABLE IF EXISTS t_webcounters");
            FormTools ft = new FormTools();
            CConfigTALTALIX.m_Session.Set("TALTALIX", "COUNTERS", "http://127.0.0.1:" + port + "/Compteur/");
            System.Windows.Forms.Timer t = Answer();
            Call(ft, "WebDisplay");
            Call(ft, "WebRefresh");
            t.Stop();
            web.Stop();
            CConfigTALTALIX.Open(@".\GSM.ini");
            Assert.Equal("1234", Convert.ToString(m_GP.GetValue("SELECT nombre FROM t_webcounters WHERE nom = 'GSM'")));
            Assert.Equal("56", Convert.ToString(m_GP.GetValue("SELECT nombre FROM t_webcounters WHERE nom = 'SIM'")));
            m_GP.NonQuery("DROP TABLE t_webcounters");
        }

        // Geocoder export (google.php): each company is one double-quoted PHP string of the array
        [Fact]
        public void GeoAutoExport_QuotesInANameStayInsideItsPhpString()
        {
            DataGridView companies = new DataGridView { AllowUserToAddRows = false };
            foreach (string col in new[] { "id", "nom", "Latitude", "Longitude", "Activite", "Adresse", "Cp", "Ville" })
                companies.Columns.Add(col, col);
            companies.Rows.Add(12, "Garage \"Le Relais\"", "45,5", "5,9", "Négoce", "1 rue A", "73000", "Chambéry");
            string file = Path.Combine(Path.GetTempPath(), m_Name + ".php");
            string url = CConfigTALTALIX.GoogleMapUrl;
            CConfigTALTALIX.GoogleMapUrl = null;
            System.Windows.Forms.Timer t = Answer();
            try { TALTALIX.CExport.ExportCSV(new DataGridView(), file, TALTALIX.CExport.ExportMode.GeocodeurAuto, companies); }
            finally { t.Stop(); CConfigTALTALIX.GoogleMapUrl = url; }
            Assert.Contains("\"45.5,5.9,Garage \\\"Le Relais\\\",Négoce,1 rue A,73000,Chambéry\"", File.ReadAllText(file));
            File.Delete(file);
        }

        [Fact]
        public void HtmlExportUpload_SendsEachFileOfTheFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), m_Name);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, m_Name + "A.html"), "A");
            File.WriteAllText(Path.Combine(dir, m_Name + "B.html"), "B");
            FormTools ft = new FormTools();
            System.Windows.Forms.Timer t = Answer();
            Call(ft, "ExportFTP", dir);
            t.Stop();
            string url = CConfigTALTALIX.GetValue("HTML", "URL");
            Assert.Equal("A", new WebClient().DownloadString(url + m_Name + "A.html"));
            Assert.Equal("B", new WebClient().DownloadString(url + m_Name + "B.html"));
            WellaNia.CFtp.SetParams(CConfigTALTALIX.GetValue("FTP", "URL"), "gsm", "gsm");
            WellaNia.CFtp.DeleteFileOnServer(m_Name + "A.html");
            WellaNia.CFtp.DeleteFileOnServer(m_Name + "B.html");
            Directory.Delete(dir, true);
        }

        [Fact]
        public void QueryResult_DoubleClickOpensTheCompany()
        {
            NewCompany();
            FormSelection f = new FormSelection();
            f.Show();
            Field<TextBox>(f, "textBoxRequest").Text = "SELECT * FROM t_societes WHERE nom = '" + m_Name + "'";
            Call(f, "buttonSearch_Click", f, EventArgs.Empty);
            DataGridView g = Field<DataGridView>(f, "dataGridView1");
            g.CurrentCell = g.Rows[0].Cells[1];
            System.Windows.Forms.Timer t = Answer();
            Call(g, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 0));
            t.Stop();
            f.Close();
            Assert.Contains(m_Name, m_Closed);
        }

        [Fact]
        public void HtmlExport_WritesThePagesIntoTheFolderOfTheChosenFile()
        {
            NewCompany();
            string dir = Path.Combine(Path.GetTempPath(), m_Name);
            Directory.CreateDirectory(dir);
            System.Windows.Forms.Timer t = Answer(Path.Combine(dir, "index.html"));
            TALTALIX.CExport.ExportTALTALIX(new DataGridView(), new SaveFileDialog(), TALTALIX.CExport.ExportMode.HTML, new DataGridView());
            t.Stop();
            Assert.Contains(m_Name, File.ReadAllText(Path.Combine(dir, "T.html")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void QueryByProduct_ListsTheCompaniesOfTheProduct()
        {
            int id = NewCompany();
            Assert.Equal(0, m_GP.NonQuery("INSERT INTO t_produits (Produit, id_societe) VALUES ('" + m_Name + "', " + id + ")"));
            FormSelection f = new FormSelection();
            f.Show();
            Field<CheckBox>(f, "checkBoxRequeteAuto").Checked = true;
            Field<CheckBox>(f, "checkBoxProduit").Checked = true;
            Field<ListBox>(f, "listBoxProduit").SelectedItem = m_Name;
            System.Windows.Forms.Timer t = Answer();
            Call(f, "buttonSearch_Click", f, EventArgs.Empty);
            t.Stop();
            Assert.Contains(Field<DataGridView>(f, "dataGridView1").Rows.Cast<DataGridViewRow>(), r => m_Name.Equals(r.Cells["nom"].Value));
            f.Close();
        }

        [Fact]
        public void QueryWithMails_DoubleClickOpensTheCompany()
        {
            int id = NewCompany();
            Assert.Equal(0, m_GP.UpdateContact(new CContact { nom = m_Name, mail = m_Name + "@client.example", id_societe = id }));
            FormSelection f = new FormSelection();
            f.Show();
            Field<TextBox>(f, "textBoxRequest").Text = "SELECT t_societes.id, nom FROM t_societes WHERE nom = '" + m_Name + "';";
            Field<CheckBox>(f, "checkBoxEmails").Checked = true;
            Call(f, "buttonSearch_Click", f, EventArgs.Empty);
            DataGridView g = Field<DataGridView>(f, "dataGridView1");
            g.CurrentCell = g.Rows[0].Cells[2];
            System.Windows.Forms.Timer t = Answer();
            Call(g, "OnCellDoubleClick", new DataGridViewCellEventArgs(2, 0));
            t.Stop();
            f.Close();
            Assert.Contains(m_Name, m_Closed);
        }

        [Fact]
        public void SavedQuery_OpensWithItsAccents()
        {
            string file = Path.Combine(Path.GetTempPath(), m_Name + ".req");
            File.WriteAllText(file, "SELECT * FROM t_societes WHERE ville = 'Chambéry'");
            FormSelection f = new FormSelection();
            f.Show();
            System.Windows.Forms.Timer t = Answer(file);
            Call(f, "buttonOuvrir_Click", f, EventArgs.Empty);
            t.Stop();
            f.Close();
            File.Delete(file);
            Assert.Equal("SELECT * FROM t_societes WHERE ville = 'Chambéry'", Field<TextBox>(f, "textBoxRequest").Text);
        }

        // "CSV Nom" export: each contact on its own "mail;nom;prenom" line
        [Fact]
        public void NameCsvExport_WritesEachContactOnItsOwnLine()
        {
            DataGridView companies = new DataGridView { AllowUserToAddRows = false };
            companies.Columns.Add("id", "id");
            companies.Rows.Add((object)12);
            DataGridView contacts = new DataGridView();
            foreach (string col in new[] { "id", "nom", "prenom", "poste", "mail", "tel1", "tel2", "listes", "id_societe" })
                contacts.Columns.Add(col, col);
            contacts.Rows.Add(1, "Durand", "Lea", "", "lea@acme.fr", "", "", "", 12);
            contacts.Rows.Add(2, "Martin", "Paul", "", "paul@acme.fr", "", "", "", 12);
            string file = Path.Combine(Path.GetTempPath(), m_Name + ".csv");
            System.Windows.Forms.Timer t = Answer();
            try { TALTALIX.CExport.ExportCSV(contacts, file, TALTALIX.CExport.ExportMode.CSV_Name, companies); }
            finally { t.Stop(); }
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            Assert.Contains("lea@acme.fr;Durand;Lea", lines);
            Assert.Contains("paul@acme.fr;Martin;Paul", lines);
        }

        // Export "Mail;Nom;Prenom" of the chosen companies: every contact of a company is written
        [Fact]
        public void NameMailList_WritesEveryContactOfTheCompany()
        {
            int id = NewCompany();
            foreach (string prenom in new[] { "Lea", "Paul" })
                Assert.Equal(0, m_GP.UpdateContact(new CContact { nom = m_Name, prenom = prenom, mail = prenom + "@acme.fr", id_societe = id }));
            DataGridView companies = new DataGridView { AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            companies.Columns.Add("id", "id");
            companies.Rows.Add((object)id);
            companies.Rows[0].Selected = true;
            string file = Path.Combine(Path.GetTempPath(), m_Name + ".csv");
            System.Windows.Forms.Timer t = Answer(file);
            try { TALTALIX.CExport.ExportCSVNamesMails(companies, new SaveFileDialog()); }
            finally { t.Stop(); }
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            Assert.Contains("Lea@acme.fr;" + m_Name + ";Lea", lines);
            Assert.Contains("Paul@acme.fr;" + m_Name + ";Paul", lines);
        }

        // A document from a pdf model whose file choice is cancelled: no file, so no document in the base
        [Fact]
        public void PdfDocument_CancelledFileChoiceRecordsNoDocument()
        {
            CCompany c = Sample();
            c.Nom = m_Name;
            TALTALIX.F_DocumentChoice f = new TALTALIX.F_DocumentChoice();
            f.Set(c, (CContact)null);
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) => { foreach (Form m in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList()) m.Close(); };
            t.Start();
            CDocParams doc;
            try { doc = f.CreateDoc("Devis_" + m_Name + ".pdf"); }
            finally { t.Stop(); }
            int count = Convert.ToInt32(m_GP.GetValue("SELECT COUNT(*) FROM t_documents WHERE nom LIKE '%" + m_Name + "%'"));
            m_GP.NonQuery("DELETE FROM t_documents WHERE nom LIKE '%" + m_Name + "%'");
            Assert.Null(doc);
            Assert.Equal(0, count);
        }

        // "Export serveur": the second base of GSM.ini (Connection2) gets every action of a company
        [Fact]
        public void ServerExport_CopiesEveryActionOfTheCompany()
        {
            int id = NewCompany();
            Assert.Equal(0, m_GP.InsertAction(new CAction(m_Name + "1", id)));
            Assert.Equal(0, m_GP.InsertAction(new CAction(m_Name + "2", id)));
            System.Windows.Forms.Timer t = Answer();
            try { new CExportMySQL().ExportDataBase(null); }
            finally { t.Stop(); m_GP.NonQuery("DELETE FROM t_actions WHERE texte LIKE '" + m_Name + "%'"); }
            m_GP.SetConnexionStringB(CConfigTALTALIX.GetValue("DIVERS", "Connection2", ""));
            Assert.Equal(0, m_GP.OpenB());
            var copied = m_GP.ExecuteReaderB("SELECT texte FROM t_actions WHERE id_societe = " + id + " ORDER BY texte");
            m_GP.CloseB();
            Assert.Equal(new[] { m_Name + "1", m_Name + "2" }, copied.Select(o => o.ToString()));
        }

        [Fact]
        public void MailingList_LeavesOutUnsubscribedAndDoubleAddresses()
        {
            string mail = m_Name + "@client.example";
            foreach (string listes in new[] { "a", "ab", "ax" })
                Assert.Equal(0, m_GP.UpdateContact(new CContact { nom = m_Name, mail = listes == "ax" ? "x" + mail : mail, listes = listes }));
            FormTools ft = new FormTools();
            ft.Init(false);
            System.Windows.Forms.Timer t = Answer();
            ft.ExportMail();
            string[] list = File.ReadAllLines(ft.m_MailsFile);
            Assert.Single(list, mail);
            Assert.DoesNotContain("x" + mail, list);
            t.Stop();
            ft.SelectionMailing(true, false, false, false, false);
            list = File.ReadAllLines(ft.m_MailsFile);
            Assert.Single(list, mail);
            Assert.DoesNotContain("x" + mail, list);
        }

        [Fact]
        public void WorkflowActionsOnly_KeepsTheCompaniesWhoseStatusHasAnAction()
        {
            new TALTALIX.UC_Company().LoadCompanies();
            // GSM.ini [WORKFLOW]: 1.Facturer=Print Facture, 2.Relancer=Mail Relance; 1.Prospect has none
            foreach (string status in new[] { "1.Prospect", "2.Relancer", "1.Prospect", "1.Facturer" })
                Assert.Equal(0, m_GP.NonQuery("INSERT INTO t_societes (nom, adresse, ville, documents, status, pays) VALUES ('" + m_Name + "', '', '', '', '" + status + "', '1')"));
            TALTALIX.F_Alarms f = new TALTALIX.F_Alarms();
            f.Set(m_GP);
            // "Rafraîchir", then "Actions!" twice
            foreach (string click in new[] { "buttonAlarms_Click", "button3_Click", "button3_Click" })
                typeof(TALTALIX.F_Alarms).GetMethod(click, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
            DataGridView g = Field<DataGridView>(f, "dataGridView1");
            Assert.Equal(new[] { "2.Relancer=Mail Relance", "1.Facturer=Print Facture" },
                g.Rows.Cast<DataGridViewRow>().Where(r => m_Name.Equals(r.Cells["nom"].Value)).Select(r => r.Cells["status"].Value + "=" + r.Cells["action"].Value));
            f.Dispose();
        }
    }
}
