/*
 * A WinForms control that shows dated rows of a DataTable as bolded days on a month calendar and
 * as lines in a list box, then lets the user map a selected line back to a company. The host
 * supplies the table through Set and a callback through SetCallBack. Init rebuilds the calendar
 * marks and list from column 8 (date) and column 1 or 2 (name) when the calendar's date changes,
 * when the future-only toggle flips, or when a caller runs it. The open button stores its match in
 * m_Found and m_CompanyName and then invokes the callback so the host can read them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelneRo;

namespace TALTALIX
{
    public class UC_Calendar : UserControl
    {
        private FendatraRButton buttonOpen;
        private ListBox listBox1;
        private MonthCalendar monthCalendar1;
        private FendatraRButton buttonReset;
        private IContainer components = null;

        public delegate void MyDelegate();

        /// <summary>
        /// Stores the callback that buttonOpen_Click invokes after every search, whether or not a
        /// company was found.
        /// </summary>
        public void SetCallBack(MyDelegate Proc)
        {
            m_Close = Proc;
        }

        public UC_Calendar()
        {
            InitializeComponent();

            var toolTip1 = FendatraDesign.MyToolTip();

            if (m_French)
            {
                toolTip1.SetToolTip(this.buttonOpen, "Ouvre la fiche correspondante");
            }
            else
            {
                toolTip1.SetToolTip(this.buttonOpen, "Open company form");
                this.buttonOpen.Text = "Display company";
            }

            m_GP.SetTaltalixConnection(null);
        }

        public bool m_French = true;
        private DataGridView m_DGV = null;
        private DataTable m_Table = null;
        private ELMERIA.LibSQL_TALTALIX m_GP = new ELMERIA.LibSQL_TALTALIX();
        private MyDelegate m_Close = null;
        /// <summary>
        /// Flipped by buttonReset_Click; when true, Init drops rows dated before the moment it
        /// started.
        /// </summary>
        private bool m_FutureOnly = false;

        /// <summary>
        /// Outputs of buttonOpen_Click, cleared at the start of each click and meant to be read
        /// inside the callback.
        /// </summary>
        public bool m_Found = false;
        public string m_CompanyName = null;

        public void Set(DataGridView DGV)
        {
            m_DGV = DGV;
        }

        public void Set(DataTable table)
        {
            m_Table = table;
        }

        /// <summary>
        /// Uses the current culture, e.g. 5 March 2024 in en-US gives "Mar 05 Tuesday".
        /// </summary>
        string MyDateString(DateTime Dt)
        {
            return Dt.ToString("MMM dd dddd");
        }

        public void Init()
        {
            listBox1.Items.Clear();
            monthCalendar1.RemoveAllBoldedDates();
            if (m_Table == null) return;

            m_Found = false;

            DateTime today = DateTime.Now;
            // Lets the marker line with today's date be added once, before the first row dated now
            // or later; because the list box is Sorted, its final place follows string order, not
            // insertion order.
            bool PositiveOnly = true;

            for (int i = 0; i < m_Table.Rows.Count; i++)
            {
                DataRow row = m_Table.Rows[i];

                DateTime Dt = DateTime.Now;

                object Obj = row[8];
                try
                {
                    // If conversion fails, a message is shown and Dt keeps the current time, so
                    // the row is still listed as dated now.
                    Dt = Convert.ToDateTime(Obj);
                }
                catch
                {
                    MessageBox.Show("Date incorrecte : " + Obj.ToString() + " société " + row[1].ToString());
                }

                var Rg = monthCalendar1.GetDisplayRange(true);

                if (Dt < Rg.Start) continue;
                if (m_FutureOnly && Dt < today) continue;
                // The visible range is taken from fully shown months; comparing against the day
                // after End keeps times on the last day, e.g. End 31 March makes the cutoff 1
                // April 00:00, so 31 March 18:00 stays.
                if (Dt >= Rg.End.Date.AddDays(1)) continue;

                monthCalendar1.AddBoldedDate(Dt);

                string CoName = row[1].ToString();
                // The same column choice is made in buttonOpen_Click, so the name searched for is
                // the name written here.
                if (TaltalixLib.CConfigTALTALIX.Groupe) CoName = row[2].ToString();

                string busy = MyDateString(Dt);
                // Appends five spaces to date strings shorter than 10 characters before the tab.
                if (busy.Length < 10) busy += "     ";

                busy += "\t" + CoName;

                if (PositiveOnly && Dt >= DateTime.Now)
                {
                    listBox1.Items.Add(MyDateString(DateTime.Now) + " --------------------------------");
                    PositiveOnly = false;
                }
                listBox1.Items.Add(busy);
            }

            monthCalendar1.UpdateBoldedDates();
            var Range = monthCalendar1.GetDisplayRange(true);

            // The month name comes from the first fully shown month and is used only in the
            // empty-list message.
            var MonthNum = Range.Start.Month;

            string month = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(MonthNum);

            if (listBox1.Items.Count == 0)
            {
                if (m_FutureOnly) listBox1.Items.Add("Aucun rendez-vous futur en " + month);
                else listBox1.Items.Add("Aucun rendez-vous en " + month);
            }
        }

        private void FormAgenda_Load(object sender, EventArgs e)
        {
            Init();
        }

        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
           
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            string Name = listBox1.Text;

            if (Tools.IsValidString(Name) == false)
            {
                MessageBox.Show("Selectionnez une ligne");
                return;
            }

            m_Found = false;
            m_CompanyName = null;

            foreach (DataRow row in m_Table.Rows)
            {
                var CompanyName = row[1].ToString();
                if (TaltalixLib.CConfigTALTALIX.Groupe) CompanyName = row[2].ToString();

                // Matches by substring of the selected line, ignores names of 4 characters or
                // fewer, and keeps the first hit, e.g. line "Mar 05 Tuesday\tAcme Corp" matches
                // row "Acme Corp" but skips row "Acme".
                if (CompanyName.Length > 4 && Name.Contains(CompanyName))
                {
                    m_Found = true;
                    m_CompanyName = CompanyName;
                    break;
                }
            }

            if (m_Found == false) MessageBox.Show("Introuvable");
            if (m_Close != null) m_Close.Invoke();
        }

      

        private void monthCalendar1_DateChanged_1(object sender, DateRangeEventArgs e)
        {
            Init();
        }

        private void monthCalendar1_DateSelected_1(object sender, DateRangeEventArgs e)
        {

        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            // The button text names the mode the next click switches to.
            m_FutureOnly = !m_FutureOnly;

            if (m_FutureOnly) this.buttonReset.Text = "Tous les RV";
            else this.buttonReset.Text = "Futurs RV";

            Init();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls and wires DateChanged and both button clicks; the DateSelected
        /// handler does nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOpen = new FendatraRButton();
            this.listBox1 = new ListBox();
            this.monthCalendar1 = new MonthCalendar();
            this.buttonReset = new FendatraRButton();
            this.SuspendLayout();
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new Point(1112, 17);
            this.buttonOpen.Margin = new Padding(4, 5, 4, 5);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new Size(168, 65);
            this.buttonOpen.TabIndex = 7;
            this.buttonOpen.Text = "Ouvrir la fiche";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            // 
            // listBox1
            // 
            this.listBox1.ItemHeight = 20;
            this.listBox1.Location = new Point(380, 17);
            this.listBox1.Margin = new Padding(4, 5, 4, 5);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(722, 244);
            this.listBox1.Sorted = true;
            this.listBox1.TabIndex = 6;
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new Point(21, 17);
            this.monthCalendar1.Margin = new Padding(14, 14, 14, 14);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 5;
            this.monthCalendar1.DateChanged += new DateRangeEventHandler(this.monthCalendar1_DateChanged_1);
            this.monthCalendar1.DateSelected += new DateRangeEventHandler(this.monthCalendar1_DateSelected_1);
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new Point(1113, 198);
            this.buttonReset.Margin = new Padding(4, 5, 4, 5);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new Size(168, 65);
            this.buttonReset.TabIndex = 8;
            this.buttonReset.Text = "Futurs RV";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new EventHandler(this.buttonReset_Click);
            // 
            // UC_Calendar
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.monthCalendar1);
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "CalendarControl";
            this.Size = new Size(1292, 286);
            this.ResumeLayout(false);
        }
    }
}
