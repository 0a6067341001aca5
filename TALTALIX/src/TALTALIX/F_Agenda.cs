/*
 * Shows a month calendar and a list of appointments taken from a caller-supplied DataTable. Each
 * row whose column 8 date falls in the displayed months gets bolded and listed with its column 1
 * text. The caller passes the table through Set before showing the form; Load sets French or
 * English tooltips and calls Init, and every calendar date change calls Init again. The open
 * button matches the selected line back to a row name, stores the result in m_Found and
 * m_CompanyName for the caller, then closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

//
// Includes
//
using static TelneRo.FendatraDesign;
using static TelneRo.Tools;

namespace TALTALIX
{
    public class F_Agenda : Form
    {
        private Button buttonQuit;
        private MonthCalendar monthCalendar1;
        private ListBox listBox1;
        private Button buttonOpen;

        //
        // Public features
        //
        public bool    m_French = true;
        private DataGridView m_DGV = null;
        private DataTable    m_Table = null;
        /// <summary>
        /// Read by the caller after the form closes; buttonOpen_Click resets both on each click.
        /// </summary>
        public bool    m_Found = false;
        public string  m_CompanyName = null;

        private System.ComponentModel.IContainer components = null;

        // Constructor
        public F_Agenda()
        {
            InitializeComponent();
        }

        //
        // Quit
        //
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void Set(DataGridView DGV)
        {
            m_DGV = DGV;
        }

        public void Set(DataTable table)
        {
            m_Table = table;
        }

        /// <summary>
        /// Clears the list and bold dates before anything else, so a null table leaves both empty
        /// and adds no placeholder line.
        /// </summary>
        public void Init()
        {
            listBox1.Items.Clear();
            monthCalendar1.RemoveAllBoldedDates();

            if (m_Table == null) return;

            m_Found = false;

            for (int i_row = 0; i_row < m_Table.Rows.Count; i_row++)
            {
                DataRow Row = m_Table.Rows[i_row];
                DateTime D = Convert.ToDateTime(Row[8]);

                // GetDisplayRange(true) covers only fully shown months, and End is midnight of the
                // last day, so adding one day keeps appointments later that day: with 1–31 March
                // shown, 31 March 14:00 stays while 1 April is skipped.
                SelectionRange dr1 = monthCalendar1.GetDisplayRange(true);
                if (D < dr1.Start ) continue;
                if (D >= dr1.End.AddDays(1) ) continue;

                monthCalendar1.AddBoldedDate(D);

                string S = Row[1].ToString();
                // "dd dddd" gives the day number and weekday name in the current culture;
                // buttonOpen_Click later searches this text for the row name.
                listBox1.Items.Add(D.ToString("dd dddd") + "  " + S);
            }

            monthCalendar1.UpdateBoldedDates();

            SelectionRange srl = monthCalendar1.GetDisplayRange( true );
            int month = srl.Start.Month;
            string sMonth = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month);

            // Placeholder only when no row fell inside the displayed range.
            if(listBox1.Items.Count == 0) listBox1.Items.Add("Aucun rendez-vous en " + sMonth);
        }

        private void FormAgenda_Load(object sender, EventArgs e)
        {
            ToolTip T = MyToolTip();

            // Toolips
            if(m_French)
            {
                T.SetToolTip(buttonOpen, "Ouvre la fiche correspondante");
                T.SetToolTip(buttonQuit, "Ferme cette fenêtre");
            }
            else
            {
                T.SetToolTip(buttonOpen, "Open company form");
                T.SetToolTip(buttonQuit, "Close this window");

                buttonOpen.Text = "Display company";
                buttonQuit.Text = "Quit";
            }

            Init();
        }

        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {

        }

        private void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
            Init();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            string RdV = listBox1.Text;
            MessageBox.Show(RdV);
            m_CompanyName = null;
            if(!IsValidString(RdV))
            {
                MessageBox.Show("Selectionnez une ligne");
                return;
            }

            m_Found = false;
            foreach (DataRow row in m_Table.Rows)
            {
                string Name = row[1].ToString();
                // Names of four characters or fewer are never matched, and the first row whose
                // name appears in the selected line wins.
                if (Name.Length <= 4) continue;
                if (RdV.Contains(Name))
                {
                    m_Found = true;
                    m_CompanyName = Name;
                    break;
                }
            }
            if(!m_Found) MessageBox.Show("Introuvable");
            // Closes whether or not a match was found.
            Close();
        }

        private void FormAgenda_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            buttonQuit = new Button();
            monthCalendar1 = new MonthCalendar();
            listBox1 = new ListBox();
            buttonOpen = new Button();
            SuspendLayout();

            // buttonQuit
            buttonQuit.Location = new Point(741, 209);
            buttonQuit.Margin = new Padding(4, 5, 4, 5);
            buttonQuit.Name = "buttonQuit";
            buttonQuit.Size = new Size(168, 65);
            buttonQuit.TabIndex = 0;
            buttonQuit.Text = "Quitter";
            buttonQuit.UseVisualStyleBackColor = true;
            buttonQuit.Click += new EventHandler(buttonQuit_Click);

            // monthCalendar1
            monthCalendar1.Location = new Point(27, 28);
            monthCalendar1.Margin = new Padding(14, 14, 14, 14);
            monthCalendar1.MaxSelectionCount = 1;
            monthCalendar1.Name = "monthCalendar1";
            monthCalendar1.TabIndex = 1;
            monthCalendar1.DateChanged += new DateRangeEventHandler(monthCalendar1_DateChanged);
            monthCalendar1.DateSelected += new DateRangeEventHandler(monthCalendar1_DateSelected);

            // listBox1
            listBox1.ItemHeight = 20;
            listBox1.Location = new Point(386, 28);
            listBox1.Margin = new Padding(4, 5, 4, 5);
            listBox1.Name = "listBox1";
            listBox1.Size = new Size(338, 244);
            listBox1.TabIndex = 2;

            // buttonOpen
            buttonOpen.Location = new Point(741, 28);
            buttonOpen.Margin = new Padding(4, 5, 4, 5);
            buttonOpen.Name = "buttonOpen";
            buttonOpen.Size = new Size(168, 65);
            buttonOpen.TabIndex = 3;
            buttonOpen.Text = "Ouvrir la fiche";
            buttonOpen.UseVisualStyleBackColor = true;
            buttonOpen.Click += new EventHandler(buttonOpen_Click);

            // F_Agenda
            AutoScaleDimensions = new SizeF(9f, 20f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(927, 288);
            ControlBox = false;
            Controls.Add(buttonOpen);
            Controls.Add(listBox1);
            Controls.Add(monthCalendar1);
            Controls.Add(buttonQuit);
            Margin = new Padding(4, 5, 4, 5);
            Name = "FormAgenda";
            Text = "Agenda";
            FormClosing += new FormClosingEventHandler(FormAgenda_FormClosing);
            Load += new EventHandler(FormAgenda_Load);
            ResumeLayout(false);
        }
    }
}
