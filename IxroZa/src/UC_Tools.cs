using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
    /// <summary>
    /// "Outils" page: hosts the configuration tools (UC_ToolsConfig), the data tools (UC_ToolsDB)
    /// and, with [DIVERS] SQL, the request screen (UC_SQL); raises the stock alarms by mail and
    /// keeps the sub-stock names table.
    /// </summary>
    public class UC_Tools : UC_Mother
    {
        public UC_ToolsConfig userControlToolsConfig1;
        private UC_ToolsDB userControlToolsDB1;
        private UC_SQL userControlSQL1;
        private TabControl tabControl1;
        private TabPage tabPageConfig;
        private TabPage tabPageData;
        private TabPage tabPageSQL;

        LibGSM m_GSM = new LibGSM();
        string m_MailTo = null;
        string m_AlarmDir = null;

        public UC_Tools()
        {
            InitializeComponent();
            m_GSM.SetDefaultConnection();
            userControlSQL1.SetGSM(m_GSM);
            if (!CConfig.SQL) tabControl1.TabPages.Remove(tabPageSQL);
        }

        private void InitializeComponent()
        {
            tabControl1 = new TabControl();
            tabPageConfig = new TabPage();
            tabPageData = new TabPage();
            tabPageSQL = new TabPage();
            userControlToolsConfig1 = new UC_ToolsConfig();
            userControlToolsDB1 = new UC_ToolsDB();
            userControlSQL1 = new UC_SQL();
            SuspendLayout();
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Name = "tabControl1";
            tabControl1.Controls.Add(tabPageConfig);
            tabControl1.Controls.Add(tabPageData);
            tabControl1.Controls.Add(tabPageSQL);
            tabPageConfig.Text = "Configuration";
            tabPageConfig.Name = "tabPageConfig";
            tabPageConfig.Controls.Add(userControlToolsConfig1);
            tabPageData.Text = Local.Text("Données", "Data");
            tabPageData.Name = "tabPageData";
            tabPageData.AutoScroll = true;
            tabPageData.Controls.Add(userControlToolsDB1);
            tabPageSQL.Text = "SQL";
            tabPageSQL.Name = "tabPageSQL";
            tabPageSQL.Controls.Add(userControlSQL1);
            userControlToolsConfig1.Location = new Point(0, 0);
            userControlToolsDB1.Location = new Point(0, 0);
            userControlSQL1.Location = new Point(0, 0);
            Controls.Add(tabControl1);
            Name = "UC_Tools";
            Size = new Size(1400, 820);
            ResumeLayout(false);
        }

        public override void RefreshAll(Control Mother = null)
        {
            base.RefreshAll(Mother);
            Size inner = tabControl1.DisplayRectangle.Size;
            userControlSQL1.MyResize(inner);
        }

        public new void SetRights(uint rights)
        {
            m_Rights = rights;
        }

        #region ALARMS

        /// <summary>Alarm mails: products under their minimum, then products near their DLC.</summary>
        public void MakeAlarms()
        {
            PrepareMail();
            CheckAlarmsQty();
            CheckAlarmsDlc();
        }

        /// <summary>Recipient [ALARME] MAIL; the SMTP settings are those of the order mails ([ORDERS]).</summary>
        public void PrepareMail()
        {
            m_MailTo = CConfig.GetValue("ALARME", "MAIL");
            m_AlarmDir = Path.Combine(Environment.CurrentDirectory, "DOC");
            if (!Directory.Exists(m_AlarmDir)) Directory.CreateDirectory(m_AlarmDir);
        }

        public int CheckAlarmsQty()
        {
            return SendAlarm("SELECT Reference, Designation, Quantite, Mini FROM t_produits WHERE Quantite < Mini",
                Local.Text("Produits sous le stock minimum", "Products under minimum stock"), "Alarmes_");
        }

        public int CheckAlarmsDlc()
        {
            if (!CConfig.ProprieteDate) return 0;
            string limit = ZentaLin.LibSQL.DateToSQL(DateTime.Now.AddDays(CConfig.Alarms_DLC), 'X');
            return SendAlarm("SELECT Reference, Designation, Quantite, Propriete FROM t_produits WHERE Quantite > 0 AND Propriete < " + limit,
                Local.Text("Produits proches de leur DLC", "Products near their use-by date"), "AlarmesDLC_");
        }

        /// <summary>Writes the lines of Sql to DOC\&lt;Prefix&gt;&lt;date&gt;.csv and mails them; 0 when nothing to send.</summary>
        int SendAlarm(string Sql, string Title, string Prefix)
        {
            if (m_AlarmDir == null) PrepareMail();
            string file = Path.Combine(m_AlarmDir, Prefix + DateTime.Now.ToString("yyyyMMdd") + ".csv");
            DataTable dt = new DataTable();
            int rc = m_GSM.LoadTable(Sql, dt);
            if (rc != 0 || dt.Rows.Count == 0) return rc;
            StringBuilder text = new StringBuilder(Title + "\r\n");
            using (StreamWriter sw = new StreamWriter(file, false, Encoding.UTF8))
            {
                foreach (DataRow row in dt.Rows)
                {
                    string line = string.Join(CConfig.SeparatorCSV.ToString(), row.ItemArray);
                    sw.WriteLine(line);
                    text.AppendLine(line);
                }
            }
            if (!Tools.IsValidString(m_MailTo)) return 0;
            return COrderMail.SendMailSMTP(m_MailTo, text.ToString(), file);
        }

        #endregion

        /// <summary>t_sousstocks holds the names of the sub-stocks with their numbers (sst1..sstN).</summary>
        public void UpdateSubstockTable()
        {
            bool opened = m_GSM.IsOpen();
            if (!opened) m_GSM.Open(null);
            m_GSM.NonQuery("DELETE FROM t_sousstocks");
            for (int i = 0; i < CConfig.SousStock; i++)
                m_GSM.NonQuery("INSERT INTO t_sousstocks (Nom, Numero) VALUES ('" + (CConfig.SousStockNames[i] ?? "").Replace("'", "''") + "', " + (i + 1) + ")");
            if (!opened) m_GSM.Close();
        }
    }
}
