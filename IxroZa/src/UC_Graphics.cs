/*
 * Draws and tabulates stock figures for up to eight product references chosen in comboBox1 to
 * comboBox8, across tabs for forecast curves, current stock as bar or pie, inbound and outbound
 * moves, stock value, a stepped past-stock chart, and whole-catalogue history and forecast grids.
 * Every database read goes through the single m_GSM helper, and each batch of reads is usually
 * wrapped in one Open and Close pair. The Refresh, Print and Export buttons branch on the Name of
 * the selected tab, and each loader clears its chart or grid before refilling it. The eight chosen
 * references can be saved under a name as one semicolon-separated line and reloaded later. The
 * Load handler opens the connection, fills the family list, drops the tabs that CConfig.Graphics
 * does not enable, and restores saved options, with m_Loading keeping list events quiet while it
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#pragma warning disable IDE0017
#pragma warning disable IDE0069
#pragma warning disable IDE0028
#pragma warning disable CA1305
#pragma warning disable CA1304

namespace IxroZa
{
    /// <summary>
    /// The eight comboBox, radioButton and series slots match by position: comboBoxN and
    /// radioButtonN drive series index N-1 of chartPrevisions and chartHistory, and the loops and
    /// switch statements below rely on that order.
    /// </summary>
    public class UC_Graphics : TelneRo.UC_Mother
    {
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.BindingSource bindingSource2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label labelFamily;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.ComboBox comboBoxFamily;
        private System.Windows.Forms.ComboBox comboBox8;
        private System.Windows.Forms.ComboBox comboBox7;
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Button buttonSaveParam;
        private System.Windows.Forms.Button buttonLoadParam;
        private System.Windows.Forms.ComboBox comboBoxLists;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.GroupBox groupBoxButtons;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.TabPage tabPageHistorique;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartHistory;
        private System.Windows.Forms.TabPage tabPageStockValue;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartStockValue;
        private System.Windows.Forms.TabPage tabPageMovement;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartMovement;
        private System.Windows.Forms.TabPage tabPageStock;
        private System.Windows.Forms.RadioButton radioButtonCam;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartStockBar;
        private System.Windows.Forms.RadioButton radioButtonGraph;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartStockPie;
        private System.Windows.Forms.TabPage tabPagePrevisions;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartPrevisions;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button buttonPrint;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.TabPage tabPageStockHist;
        private System.Windows.Forms.DataGridView dataGridViewHisto;
        private System.Windows.Forms.TabPage tabPageForecast;
        private System.Windows.Forms.DataGridView dataGridViewForecast;
        private System.Windows.Forms.GroupBox groupBoxSelection;
        private System.Windows.Forms.CheckBox checkBoxSamples;
        private System.Windows.Forms.GroupBox groupBoxDisplay;
        private System.Windows.Forms.ListBox listBoxTrace;
        /// <summary>
        /// Container for the non-visual designer components such as the binding sources; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Grid passed to Init; only the first cell of its first eight rows is read here.
        /// </summary>
        DataGridView m_DGV = null;
        /// <summary>
        /// Folder name used both for the on-disk folder that RefreshParam lists and for the key
        /// prefix that SaveParam and LoadMyList pass to TelneRo.Persistant.
        /// </summary>
        private const string DIR_GRAPHICS = "GRAPHICS";
        /// <summary>
        /// Taken from the current directory when the control is constructed, so a later change of
        /// working directory does not move it.
        /// </summary>
        private string GRAPHICS_DIRECTORY = System.Environment.CurrentDirectory + @"\" + DIR_GRAPHICS;
        /// <summary>
        /// One LibGSM instance is shared by every query in the control; Load sets its connection,
        /// and the batch methods call Open and Close on it.
        /// </summary>
        LibGSM m_GSM = new LibGSM();

        /// <summary>
        /// True only while Load runs, so setting comboBoxLists.SelectedIndex there does not set off
        /// a full Previsions run through ComboBoxLists_SelectedIndexChanged_1.
        /// </summary>
        bool m_Loading = false;
        /// <summary>
        /// Cache key for Journal: m_Past holds the journal rows of this reference, newest first,
        /// and is rebuilt only when Journal sees a different reference.
        /// </summary>
        string m_LastReference = "";
        List<CMiniLog> m_Past = new List<CMiniLog>();
        /// <summary>
        /// One journal row: its date and its Quantite value.
        /// </summary>
        class CMiniLog
        {
            public DateTime Dt;
            public decimal Qty;
        }


        public UC_Graphics()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling each quote, so l'eau becomes
        /// l''eau; null is returned as null, and string concatenation then makes it an empty
        /// literal.
        /// </summary>
        static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds the eight reference combos from the given grid, each with the same items in the
        /// same order, so that one SelectedIndex means the same reference in every combo.
        /// </summary>
        public void Init(DataGridView DGV)
        {
            m_DGV = DGV;

            comboBox1.Items.Clear();
            comboBox2.Items.Clear();
            comboBox3.Items.Clear();
            comboBox4.Items.Clear();
            comboBox5.Items.Clear();
            comboBox6.Items.Clear();
            comboBox7.Items.Clear();
            comboBox8.Items.Clear();

            // The blank first item sits at index 0, which MutualExclusion treats as no choice when
            // it looks for duplicates.
            comboBox1.Items.Add("");
            comboBox2.Items.Add("");
            comboBox3.Items.Add("");
            comboBox4.Items.Add("");
            comboBox5.Items.Add("");
            comboBox6.Items.Add("");
            comboBox7.Items.Add("");
            comboBox8.Items.Add("");

            // One item is added per grid row, capped at eight; a grid of 12 rows gives 8
            // references plus the blank, and an empty grid leaves only the blank.
            int ColCount = m_DGV.Rows.Count;
            if (ColCount > 8)
                ColCount = 8;

            for (int Row = 0; Row < ColCount; Row++)
            {
                DataGridViewRow row = m_DGV.Rows[Row];
                string Data = ReferenceFromRow(row);

                comboBox1.Items.Add(Data);
                comboBox2.Items.Add(Data);
                comboBox3.Items.Add(Data);
                comboBox4.Items.Add(Data);
                comboBox5.Items.Add(Data);
                comboBox6.Items.Add(Data);
                comboBox7.Items.Add(Data);
                comboBox8.Items.Add(Data);
            }
        }

        /// <summary>
        /// Runs only when the interface is not French, replacing the French designer captions with
        /// texts from TelneRo.Local by number; where a control is assigned twice, the later value
        /// is the one shown, so buttonDelete ends with text 274 and buttonQuit with 582.
        /// </summary>
        void SetTexts()
        {
            labelFamily.Text = TelneRo.Local.Text(591);
            buttonDelete.Text = TelneRo.Local.Text(592);
            buttonExport.Text = TelneRo.Local.Text(594);
            buttonQuit.Text = TelneRo.Local.Text(595);
            labelStart.Text = TelneRo.Local.Text(596);
            labelEnd.Text = TelneRo.Local.Text(597);
            labelFamily.Text = TelneRo.Local.Text(591);
            buttonLoadParam.Text = TelneRo.Local.Text(589);
            buttonSaveParam.Text = TelneRo.Local.Text(212);
            buttonDelete.Text = TelneRo.Local.Text(274);
            buttonExport.Text = TelneRo.Local.Text(594);
            buttonQuit.Text = TelneRo.Local.Text(582);
            labelStart.Text = TelneRo.Local.Text(596);
            labelEnd.Text = TelneRo.Local.Text(597);
            checkBoxSamples.Text = TelneRo.Local.Text(599);
            buttonRefresh.Text = TelneRo.Local.Text(46);

            // These tab captions are fixed English strings rather than numbered local texts.
            tabPageStockValue.Text = "Stock value";
            tabPageHistorique.Text = "Previous inventory";
            tabPageStock.Text = "Inventory";
            tabPageStockHist.Text = "History";
        }

        /// <summary>
        /// Reads the value in column 7 of a grid row, converts it through ConvToDouble and casts it
        /// to decimal.
        /// </summary>
        public static decimal StockFromRow(DataGridViewRow row)
        {
            var cell = row.Cells[7];
            object data = cell.Value;

            return (decimal)TelneRo.Tools.ConvToDouble(data);
        }

        /// <summary>
        /// Returns the value of column 0 as a string; a cell that holds a non-string value makes
        /// the cast throw InvalidCastException, and an empty cell gives null.
        /// </summary>
        public static string ReferenceFromRow(DataGridViewRow row)
        {
            var cell = row.Cells[0];
            object data = cell.Value;

            return (string)data;
        }

        /// <summary>
        /// Appends a line to listBoxTrace; EnCours and GetStockDate write here, and the Prévisions
        /// export later reads these lines.
        /// </summary>
        void Trace(string str)
        {
            listBoxTrace.Items.Add(str);
            int index = listBoxTrace.Items.Count;
            // Scroll to the bottom 
            listBoxTrace.SelectedIndex = index - 1;
            // Clearing the selection right after selecting the last item keeps the list scrolled
            // to the end with no row left highlighted.
            listBoxTrace.SelectedIndex = -1;
        }

        /// <summary>
        /// Returns 0 unless Obj1 is a string; Obj1 is only checked for its type, and the result
        /// comes from converting Obj2.
        /// </summary>
        decimal Decode(object Obj1, object Obj2)
        {
            decimal Result = 0;
            if (Obj1 is string == false) return 0;

            Result = TelneRo.Tools.ConvToDecimal(Obj2);

            return Result;
        }

        /// <summary>
        /// True only for a boxed double: null, a boxed int such as 3, or a decimal all give false.
        /// </summary>
        bool ValidDouble(object obj)
        {
            if (obj == null) return false;
            if (obj is double == false) return false;

            return true;
        }

        /// <summary>
        /// Sums the values returned by GetPaniersBefore for the reference and day; a null list
        /// gives 0, so [2.0, 3.5] gives 5.5, and each element must be a boxed double or the foreach
        /// cast throws.
        /// </summary>
        decimal PaniersEnCours(string reference, DateTime jour)
        {
            decimal Result = 0;

            List<object> data = m_GSM.GetPaniersBefore(reference, jour);
            if (data == null)
                return 0;

            foreach (double itr in data)
                Result += (decimal)itr;

            return Result;
        }

        /// <summary>
        /// Returns 0 when IsCompo says the reference is not a compo; otherwise it sums the
        /// quantities returned by GetFabricationDoneBefore, with 0 for a null list.
        /// </summary>
        decimal EndOfComposition(string reference, DateTime jour)
        {
            if (m_GSM.IsCompo(reference) == false)
                return (decimal)0.0;

            decimal Result = 0;

            List<object> data = m_GSM.GetFabricationDoneBefore(reference, jour);
            if (data == null)
                return 0;

            foreach (double itr in data)
                Result += (decimal)itr;

            return Result;
        }

        /// <summary>
        /// Walks every compo that GetComposUsingReference lists for this reference and adds up the
        /// quantities from GetFabricationStartedBefore for each one.
        /// </summary>
        decimal StartOfComposition(string reference, DateTime jour)
        {
            List<string> compos = m_GSM.GetComposUsingReference(reference);
            if (compos == null)
                return (decimal)0.0;


            decimal Result = 0;
            foreach (string itr in compos)
            {

                List<object> data = m_GSM.GetFabricationStartedBefore(itr, jour);
                // A null list for any compo makes the whole method return 0 at once, whatever the
                // compos before it had added.
                if (data == null)
                    return 0;

                foreach (double itr2 in data)
                {
                    Result += (decimal)itr2;
                }
            }
            return Result;
        }

        /// <summary>
        /// Passes straight through to GetCommandesPending for the reference and day.
        /// </summary>
        public decimal CommandesEnCours(string reference, DateTime jour)
        {
            return m_GSM.GetCommandesPending(reference, jour);
        }

        /// <summary>
        /// Works out the pending change for one reference on one day from the parts that CConfig
        /// enables; a part whose switch is 0 counts as 0 and is never queried.
        /// </summary>
        decimal EnCours(string reference, DateTime jour)
        {
            var paniers = 0m;
            if (TelneRo.CConfig.Panier != 0)
                paniers = PaniersEnCours(reference, jour);

            var finfab = 0m;
            if (TelneRo.CConfig.Operation != 0)
                finfab = EndOfComposition(reference, jour);

            var ordersfournisseur = 0m;
            if (TelneRo.CConfig.Operation != 0)
                ordersfournisseur = StartOfComposition(reference, jour);

            var cdes = 0m;
            if (TelneRo.CConfig.Commande != 0)
                cdes = CommandesEnCours(reference, jour);

            // Orders count negative and paniers and finished fabrication count positive: cdes 10,
            // paniers 4 and finfab 3 give -3.
            var decision = -cdes + paniers + (finfab);

            // Only nonzero days are logged, as a line such as "day;ref;-3;", which is the text the
            // Prévisions export reads from listBoxTrace.
            if (decision != 0)
            {
                Trace(jour.ToShortDateString() + ";" + reference+ ";" + decision.ToString() + ";");
            }

            return decision;
        }

        /// <summary>
        /// Gives the stock recorded for a reference on a past day from journal rows cached in
        /// m_Past, where the query range starts at the jour1 of the first call after a reference
        /// change.
        /// </summary>
        decimal Journal(string reference, DateTime jour1)
        {
            CMiniLog result;
            // The cache is loaded only on a change of reference, so later calls for the same
            // reference with later days reuse rows taken from the first day up to now.
            if (reference != m_LastReference)
            {
                m_Past = new List<CMiniLog>();
                m_LastReference = reference;
                DateTime Today = DateTime.Now;
                string query = "SELECT Dates, Quantite FROM t_journal";
                query += " WHERE (Reference = '" + SqlText(reference) + "') ";
                query += "AND (Dates BETWEEN #" + TelneRo.Tools.DateSharpToSQL(jour1) + "# AND #" + TelneRo.Tools.DateSharpToSQL(Today) + "#)";
                query += " ORDER BY Dates DESC";
                CMiniLog CM = null;
                List<object> rawdata = m_GSM.ExecuteReader(query);
                // ExecuteReader returns one flat list in which each row fills two slots, Dates
                // then Quantite; even positions start a new CMiniLog and odd ones finish it and
                // add it to the cache.
                for (int i = 0; i < rawdata .Count; i++)
                {
                    if ((i % 2) == 0)
                    {
                        CM = new CMiniLog();
                        CM.Dt = (DateTime)rawdata[i];
                    }
                    else
                    {
                        CM.Qty = TelneRo.Tools.ConvToDecimal(rawdata[i]);
                        m_Past.Add(CM);
                    }
                }
            }

            // The current product quantity is fetched on every call, even when a cached row ends
            // up being returned.
            result = new CMiniLog();
            result.Dt = DateTime.Now;
            result.Qty = m_GSM.GetProductQuantity(reference);
            // Rows are newest first, so the first row dated strictly before jour1 is the latest
            // one before that day: with rows for day 5 (40) and day 2 (55), a call for day 4
            // returns 55.
            foreach (CMiniLog itr in m_Past)
            {
                if (itr.Dt < jour1)
                    return itr.Qty;
            }
            // aucun mouvement chargé avant ce jour : le stock d'aujourd'hui moins les mouvements depuis ce jour
            return result.Qty - m_GSM.LogBookGetMoves(reference, jour1);
        }

        decimal History(string reference, DateTime jour, DateTime jour2)
        {
            decimal Result = 0;

            if (TelneRo.Tools.IsValidString(reference) == false)
                return 0;

            List<object> past = LogBookGetList(reference);
            int cpt = past.Count;

            string quer;

            quer = "SELECT Quantite, mouvement FROM t_journal";
            quer += " WHERE (Reference = '" + SqlText(reference) + "') ";
            quer += "AND (Dates BETWEEN #" + TelneRo.Tools.DateSharpToSQL(jour) + "# AND #" + TelneRo.Tools.DateSharpToSQL(jour2) + "#)";

            m_GSM.Open();
            List<object> rawdata = m_GSM.ExecuteReader(quer);

            return Result;
        }

        /// <summary>
        /// Draws one forecast curve in series Combo: one point per day from the start picker up to,
        /// but not including, the end picker, each worth the current stock plus that day's EnCours.
        /// </summary>
        void Simulate(int Combo, string reference)
        {
            if (chartPrevisions.Series[Combo] == null)
            {
                MessageBox.Show("Pas de série: " + Combo.ToString());
                return;
            }
            if (reference == null)
            {
                MessageBox.Show("Reference incorrecte: " + reference);
                return;
            }

            DateTime Start = dateTimePicker1.Value;
            DateTime End = dateTimePicker2.Value;

            decimal Stock = m_GSM.GetStock(reference);

            DateTime Test = Start;
            // With the end 3 days after the start at the same time of day, the loop adds 3 points;
            // if the end is not after the start, none are added.
            while (Test < End)
            {
                // Stock is read once before the loop, so each day is the current stock plus that
                // day's pending change, not a running total of the days before it.
                decimal Y = Stock + EnCours(reference, Test);

                chartPrevisions.Series[Combo].Points.Add((double)Y);

                Test += new TimeSpan(1, 0, 0, 0);
            }
        }

        /// <summary>
        /// Fills row `row` of dataGridViewForecast for one reference, putting day i in cell i + 1
        /// after the reference column, and returns the values joined by semicolons.
        /// </summary>
        string SimulateForecast(int row, string reference, DateTime Test, int NbDays)
        {
            string result = "";

            // Clearing the cache key makes the first Journal call for this row reload journal rows
            // starting from this row's first day.
            m_LastReference = "";
            decimal Stock = m_GSM.GetStock(reference);

            for (int i = 0; i < NbDays; i++)
            {
                decimal Y = 0;
                // Days from now on are projected as current stock plus EnCours, while earlier days
                // are read from the journal.
                if (Test >= DateTime.Now)
                    Y = Stock + EnCours(reference, Test);
                else
                    Y = Journal(reference, Test);

                // The row must already exist; GetForecastAllData adds it just before calling.
                dataGridViewForecast.Rows[row].Cells["reference"].Value = reference;
                dataGridViewForecast.Rows[row].Cells[i + 1].Value = Y;
                result += (Y).ToString() + ";" ;
                Test += new TimeSpan(1, 0, 0, 0);
            }
            return result;
        }

        /// <summary>
        /// Returns the text of a combo whose choice is repeated in a later combo, or null when no
        /// choice is repeated.
        /// </summary>
        string MutualExclusion()
        {
            string result = null;
            int[] select = new int[8];

            select[0] = comboBox1.SelectedIndex;
            select[1] = comboBox2.SelectedIndex;
            select[2] = comboBox3.SelectedIndex;
            select[3] = comboBox4.SelectedIndex;
            select[4] = comboBox5.SelectedIndex;
            select[5] = comboBox6.SelectedIndex;
            select[6] = comboBox7.SelectedIndex;
            select[7] = comboBox8.SelectedIndex;

            // Only indexes above 0 are compared, so the blank item and typed text that matches no
            // item (index -1) never count; if comboBox2 and comboBox5 are both at index 3 the
            // result is comboBox2's text, and with several duplicates the last pair found wins.
            for (int i = 0; i < 8; i++)
                for (int j = i + 1; j < 8; j++)
                    if (select[i] > 0)
                        if (select[i] == select[j])
                            switch (i)
                            {
                                case 0: result = comboBox1.Text; break;
                                case 1: result = comboBox2.Text; break;
                                case 2: result = comboBox3.Text; break;
                                case 3: result = comboBox4.Text; break;
                                case 4: result = comboBox5.Text; break;
                                case 5: result = comboBox6.Text; break;
                                case 6: result = comboBox7.Text; break;
                                case 7: result = comboBox8.Text; break;
                            }

            // Hiding the major grid lines of the forecast chart happens here on every check,
            // before the curves are drawn.
            chartPrevisions.ChartAreas[0].AxisX.MajorGrid.LineWidth = 0;
            chartPrevisions.ChartAreas[0].AxisY.MajorGrid.LineWidth = 0;
            return result;
        }

        /// <summary>
        /// Redraws all eight forecast curves: it stops with a message if a reference is chosen
        /// twice, clears every series, then simulates each combo whose text is a valid string.
        /// </summary>
        public void Previsions()
        {
            string reference;

            reference = MutualExclusion();
            if (reference != null)
            {
                MessageBox.Show("La référence figure deux fois : " + reference);
                return;
            }

            // Every series is emptied, including those whose combo is now blank, so no earlier
            // curve stays on the chart.
            for (int i = 0; i < 8; i++)
                chartPrevisions.Series[i].Points.Clear();


            // One connection is held open for the whole batch, across every Simulate call and its
            // nested EnCours queries.
            m_GSM.Open();

            if (TelneRo.Tools.IsValidString(comboBox1.Text))
                Simulate(0, comboBox1.Text);
            if (TelneRo.Tools.IsValidString(comboBox2.Text))
                Simulate(1, comboBox2.Text);
            if (TelneRo.Tools.IsValidString(comboBox3.Text))
                Simulate(2, comboBox3.Text);
            if (TelneRo.Tools.IsValidString(comboBox4.Text))
                Simulate(3, comboBox4.Text);
            if (TelneRo.Tools.IsValidString(comboBox5.Text))
                Simulate(4, comboBox5.Text);
            if (TelneRo.Tools.IsValidString(comboBox6.Text))
                Simulate(5, comboBox6.Text);
            if (TelneRo.Tools.IsValidString(comboBox7.Text))
                Simulate(6, comboBox7.Text);
            if (TelneRo.Tools.IsValidString(comboBox8.Text))
                Simulate(7, comboBox8.Text);

            m_GSM.Close();

            if (tabControl1.SelectedTab.Name == "tabPage5")
            {
                dateTimePicker1.Value = DateTime.Now;
                dateTimePicker2.Value = DateTime.Now - new TimeSpan(7, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Takes the parent's size when one is given, then relists the saved selections.
        /// </summary>
        public override void RefreshAll(Control Mother = null)
        {
            if (Mother != null) this.Size = Mother.Size;
            RefreshParam();
        }

        /// <summary>
        /// Fills all eight reference combos with the distinct references of the family chosen in
        /// comboBoxFamily, escaping the family name for the SQL literal.
        /// </summary>
        private void FillSelectedCombo()
        {
            string query;

            query = "SELECT DISTINCT reference FROM t_produits WHERE ";
            query += " (famille = '" + SqlText(comboBoxFamily.Text) + "') ";

            m_GSM.Open();

            m_GSM.FillComboBox2(comboBox1, query, false);
            m_GSM.FillComboBox2(comboBox2, query, false);
            m_GSM.FillComboBox2(comboBox3, query, false);
            m_GSM.FillComboBox2(comboBox4, query, false);
            m_GSM.FillComboBox2(comboBox5, query, false);
            m_GSM.FillComboBox2(comboBox6, query, false);
            m_GSM.FillComboBox2(comboBox7, query, false);
            m_GSM.FillComboBox2(comboBox8, query, false);

            m_GSM.Close();
        }

        /// <summary>
        /// Draws every forecast series at width 2, then widens to 5 the one whose radio button is
        /// checked.
        /// </summary>
        void FocusSerie()
        {
            // The eight radio buttons share groupBoxSelection, so at most one is checked and at
            // most one series is widened.
            for (int i = 0; i < chartPrevisions.Series.Count; i++)
                chartPrevisions.Series[i].BorderWidth = 2;
            if (radioButton1.Checked == true)
            {
                chartPrevisions.Series[0].BorderWidth = 5;
            }
            if (radioButton2.Checked == true)
            {
                chartPrevisions.Series[1].BorderWidth = 5;
            }
            if (radioButton3.Checked == true)
            {
                chartPrevisions.Series[2].BorderWidth = 5;
            }
            if (radioButton4.Checked == true)
            {
                chartPrevisions.Series[3].BorderWidth = 5;
            }
            if (radioButton5.Checked == true)
            {
                chartPrevisions.Series[4].BorderWidth = 5;
            }
            if (radioButton6.Checked == true)
            {
                chartPrevisions.Series[5].BorderWidth = 5;
            }
            if (radioButton7.Checked == true)
            {
                chartPrevisions.Series[6].BorderWidth = 5;
            }
            if (radioButton8.Checked == true)
            {
                chartPrevisions.Series[7].BorderWidth = 5;
            }
        }


        /// <summary>
        /// Saves the current eight combo texts under the name typed in comboBoxLists, then relists
        /// the saved names so a new one appears.
        /// </summary>
        void SaveParam()
        {
            if (comboBoxLists.Text == "")
            {
                TelneRo.Local.MsgBox("Saisisez un nom", 587);
                comboBoxLists.Focus();
                return;
            }

            string data1;
            string data2;
            string data3;
            string data4;
            string data5;
            string data6;
            string data7;
            string data8;
            data1 = comboBox1.Text;
            data2 = comboBox2.Text;
            data3 = comboBox3.Text;
            data4 = comboBox4.Text;
            data5 = comboBox5.Text;
            data6 = comboBox6.Text;
            data7 = comboBox7.Text;
            data8 = comboBox8.Text;
            // Blank combos still take a slot, so two chosen references give "A;B;;;;;;"; the
            // format relies on no reference holding a semicolon.
            string ligne = data1 + ";" + data2 + ";" + data3 + ";" + data4 + ";" + data5 + ";" + data6 + ";" + data7 + ";" + data8;
            // The key is GRAPHICS\<name>.csv, and the .csv suffix is what RefreshParam later looks
            // for and strips.
            TelneRo.Persistant.Set("GRAPHICS\\" + comboBoxLists.Text + ".csv",ligne);
            RefreshParam();
        }

        /// <summary>
        /// Reads the saved line for the name in comboBoxLists and writes its eight fields back into
        /// the combos in order, doing nothing if no line was found.
        /// </summary>
        void LoadMyList()
        {
            if (comboBoxLists.Text == "")
            {
                MessageBox.Show(TelneRo.Local.Text(588));
                return;
            }
            string ligne = TelneRo.Persistant.Get("GRAPHICS\\" + comboBoxLists.Text + ".csv");
            if (ligne == null)
                return;
            // The line must hold at least eight fields; a shorter one makes the param indexing
            // throw IndexOutOfRangeException.
            string[] param = ligne.Split(';');
            comboBox1.Text = param[0];
            comboBox2.Text = param[1];
            comboBox3.Text = param[2];
            comboBox4.Text = param[3];
            comboBox5.Text = param[4];
            comboBox6.Text = param[5];
            comboBox7.Text = param[6];
            comboBox8.Text = param[7];
            listBoxTrace.Items.Clear();
        }

        /// <summary>
        /// Rebuilds comboBoxLists from the .csv files found in GRAPHICS_DIRECTORY.
        /// </summary>
        void RefreshParam()
        {
            comboBoxLists.Items.Clear();
            List<string> list = TelneRo.FendatraFile.DirToList(GRAPHICS_DIRECTORY, "*.csv", true);

            // Replace strips every ".csv" in the name, not only the suffix, so "a.csv.csv" is
            // listed as "a".
            foreach (string itr in list)
                comboBoxLists.Items.Add(itr.Replace(".csv",""));
        }

        private void comboBoxFamily_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            FillSelectedCombo();
        }

        /// <summary>
        /// Each radio handler acts only on the button that became checked; the button being
        /// unchecked also raises CheckedChanged, and this guard keeps FocusSerie from running
        /// twice.
        /// </summary>
        private void radioButton1_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioButton1.Checked == true)
                FocusSerie();

        }

        private void radioButton2_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioButton2.Checked == true)
                FocusSerie();

        }

        private void radioButton3_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioButton3.Checked == true)
                FocusSerie();

        }

        private void radioButton4_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioButton4.Checked == true)
                FocusSerie();

        }

        private void radioButton5_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioButton5.Checked == true)
                FocusSerie();

        }

        private void radioButton6_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioButton6.Checked == true)
                FocusSerie();
        }

        private void radioButton7_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioButton7.Checked == true)
                FocusSerie();
        }

        private void radioButton8_CheckedChanged_1(object sender, EventArgs e)
        {
            if (radioButton8.Checked == true)
                FocusSerie();
        }

        private void buttonSaveParam_Click(object sender, EventArgs e)
        {
            SaveParam();
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            // Stores the selection-panel checkbox so Load can restore it, and must come before the
            // exit.
            TelneRo.Persistant2.SetBool("GraphicsSamples.txt", checkBoxSamples.Checked);
            // Quit the application.
            Application.Exit();
        }

        /// <summary>
        /// Clears only the trace list, not the charts or grids.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            listBoxTrace.Items.Clear();
        }

        /// <summary>
        /// Exports what the selected tab shows: the Prévisions tab sends the trace lines to a
        /// spreadsheet export, and the two grid tabs are written to CSV and opened.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            // The export works from the listBoxTrace lines left by EnCours, so it reflects the
            // last Previsions run and is empty after buttonDelete.
            if (tabControl1.SelectedTab.Name == "tabPagePrevisions")
            {
                PrintPrevisionsExcel c = new PrintPrevisionsExcel();
                if (c.PrintPrevisionsExel(listBoxTrace) != 0)
                {
                    MessageBox.Show("Erreur pendant l'export des prévisions.");
                }

            }
            if (tabControl1.SelectedTab.Name == "tabPageStockHist")
            {
                // The file name carries both picker dates in short form, and is written to the
                // current directory because the name has no folder.
                string fileName = "History_" + dateTimePicker1.Value.ToShortDateString() + "_" + dateTimePicker2.Value.ToShortDateString() + ".csv";
                // Short dates may use slashes, as in the pattern dd/MM/yyyy, which would read as
                // folders in a path, so they are replaced by dashes.
                fileName = fileName.Replace('/', '-');

                TelneRo.DGV.ExportCSV3(true, fileName, dataGridViewHisto, -1, TelneRo.CConfig.SeparatorCSV);
                TelneRo.Tools.Launcher(fileName, true);
            }
            if (tabControl1.SelectedTab.Name == "tabPageForecast")
            {
                string fileName = "Forecast_" + dateTimePicker1.Value.ToShortDateString() + "_" + dateTimePicker2.Value.ToShortDateString() + ".csv";
                fileName = fileName.Replace('/', '-');

                TelneRo.DGV.ExportCSV3(true, fileName, dataGridViewForecast, -1, TelneRo.CConfig.SeparatorCSV);
                TelneRo.Tools.Launcher(fileName, true);
            }
        }

        /// <summary>
        /// buttonLoadParam is created hidden; comboBoxLists runs the same load-and-draw pair when
        /// its selection changes outside Load.
        /// </summary>
        private void buttonLoadParam_Click(object sender, EventArgs e)
        {
            LoadMyList();
            Previsions();
        }
        /// <summary>
        /// Sums Quantite over every t_produits row with this reference and converts the total to
        /// int.
        /// </summary>
        public int GetQty(string reference)
        {
            object po = m_GSM.GetValue("SELECT SUM(Quantite) FROM t_produits WHERE Reference = '" + SqlText(reference) + "'", true);
            return TelneRo.Tools.ConvToInt(po);
        }
        /// <summary>
        /// Counts journal moves for the reference between the two pickers; it differs from
        /// LogBookGetOutput only in the final flag.
        /// </summary>
        public int LogBookGetInput(string reference)
        {
            return m_GSM.LogBookGetCount(reference, dateTimePicker1.Value, dateTimePicker2.Value, "Mouvement", "t_journal", false);
        }

        public int LogBookGetOutput(string reference)
        {
            return m_GSM.LogBookGetCount(reference, dateTimePicker1.Value, dateTimePicker2.Value, "Mouvement", "t_journal", true);
        }

        /// <summary>
        /// Gets the PTA value that GetStockNow plots on the stock value chart, cast to int.
        /// </summary>
        public int GetPTA(string reference)
        {
            return (int)m_GSM.ProdGetPTA(reference);
        }

        /// <summary>
        /// Returns date and quantity pairs for the reference between the two pickers as one flat
        /// list, which GetStockDate reads two slots at a time.
        /// </summary>
        public List<object> LogBookGetList(string reference)
        {
            return m_GSM.LogBookGetCount2(reference, dateTimePicker1.Value, dateTimePicker2.Value, "dates, quantite", "t_journal");
        }

        /// <summary>
        /// radioButtonGraph and radioButtonCam are also wired to this handler, so clicking either
        /// one reloads the current tab.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            switch (tabControl1.SelectedTab.Name)
            {
                case "tabPagePrevisions": Previsions(); break;
                // Only one of the bar and pie charts is shown at a time, following the two radio
                // buttons, while GetComboNow fills both.
                case "tabPageStock":
                    chartStockBar.Visible = radioButtonGraph.Checked;
                    chartStockPie.Visible = radioButtonCam.Checked;
                    GetComboNow();
                    break;
                case "tabPageMovement": GetMoves(); break;
                // The stock value tab uses the same loader as the stock tab, because GetComboNow
                // fills the pie, bar and value charts together.
                case "tabPageStockValue":
                    GetComboNow();
                    break;
                case "tabPageHistorique":
                    StockHistoGraph();
                    break;
                case "tabPageStockHist":
                    StockHistoAllData();
                    break;
                case "tabPageForecast":
                    GetForecastAllData();
                    break;
            }
        }

        /// <summary>
        /// Opens a landscape print preview of the chart on the current tab; the two grid tabs have
        /// no case and print nothing.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            switch (tabControl1.SelectedTab.Name)
            {
                case "tabPagePrevisions":
                    chartPrevisions.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
                    chartPrevisions.Printing.PrintPreview();
                    break;
                case "tabPageStock":
                    if (radioButtonCam.Checked)
                    {
                        chartStockPie.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
                        chartStockPie.Printing.PrintPreview();
                    }
                    if (radioButtonGraph.Checked)
                    {
                        chartStockBar.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
                        chartStockBar.Printing.PrintPreview();
                    }
                    break;
                case "tabPageMovement":
                    chartMovement.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
                    chartMovement.Printing.PrintPreview();
                    break;
                case "tabPageStockValue":
                    chartStockValue.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
                    chartStockValue.Printing.PrintPreview();
                    break;
                case "tabPageHistorique":
                    chartHistory.Printing.PrintDocument.DefaultPageSettings.Landscape = true;
                    chartHistory.Printing.PrintPreview();
                    break;
            }
        }

        /// <summary>
        /// Lays out the control from its own size, while Siz places only the stock radio buttons
        /// and the tab control.
        /// </summary>
        public void MyResize(Size Siz)
        {
            // With the selection panel visible and a width of 1246, the display box gets 1246 -
            // 282 - 10 = 954 pixels at x = 292, and each chart gets 954 - 100 = 854.
            groupBoxDisplay.Height = this.Height - 20;
            groupBoxSelection.Visible = checkBoxSamples.Checked;
            if (groupBoxSelection.Visible == true)
            {
                groupBoxDisplay.Width = this.Width - groupBoxSelection.Width - 10;
                groupBoxDisplay.Location = new System.Drawing.Point(groupBoxSelection.Width + 10, 20);
            }
            else
            {
                groupBoxDisplay.Width = this.Width - 10;
                groupBoxDisplay.Location = new System.Drawing.Point(10, 20);
            }

            System.Drawing.Size S = new System.Drawing.Size(groupBoxDisplay.Width - 100, groupBoxDisplay.Height - 20);
            chartPrevisions.Size = S;
            chartStockPie.Size = S;
            chartStockBar.Size = S;
            chartMovement.Size = S;
            chartStockValue.Size = S;
            chartHistory.Size = S;

            groupBoxButtons.Location = new System.Drawing.Point(groupBoxDisplay.Location.X, groupBoxDisplay.Location.Y + groupBoxDisplay.Height - 100);

            // These fixed offsets place the radio buttons relative to the size passed in, so they
            // assume a width of more than 1080 pixels.
            radioButtonCam.Location = new System.Drawing.Point(Siz.Width - 970, Siz.Height - 260);
            radioButtonGraph.Location = new System.Drawing.Point(Siz.Width - 1080, Siz.Height - 260);
            tabControl1.Size = new System.Drawing.Size(Siz.Width - 400, Siz.Height - 200);
        }

        /// <summary>
        /// Sets up the control once it is shown. m_Loading covers the steps that would otherwise
        /// set off list reloads, and the final MyResize runs after the saved options are restored.
        /// </summary>
        private void UserControlGraphics_Load(object sender, EventArgs e)
        {
            m_GSM.SetDefaultConnection();
            checkBoxSamples.Checked = TelneRo.Persistant2.GetBool("GraphicsSamples.txt");
            m_Loading = true;

            listBoxTrace.Visible = true;
            // File.Exists is false for a folder, so CreateDirectory runs on every load; it does
            // nothing when the folder already exists.
            if (!System.IO.File.Exists(GRAPHICS_DIRECTORY))
                System.IO.Directory.CreateDirectory(GRAPHICS_DIRECTORY);


            // The default range runs from now to one week ahead, which gives 7 forecast days.
            dateTimePicker1.Value = DateTime.Now;
            dateTimePicker2.Value = DateTime.Now + new TimeSpan(7, 0, 0, 0, 0);
            int res;
            // A result of 0 from Open is treated as success; any other value skips the family fill
            // and shows ErrorMsg once the connection is closed.
            res = m_GSM.Open();
            if (res == 0)
            {
                m_GSM.FillComboBox2(comboBoxFamily, "SELECT DISTINCT famille FROM t_produits", true);
            }
            m_GSM.Close();
            if (res != 0)
                MessageBox.Show(m_GSM.ErrorMsg);

            radioButton1.ForeColor = Color.Blue;
            radioButton2.ForeColor = Color.Orange;
            radioButton3.ForeColor = Color.Brown;
            radioButton4.ForeColor = Color.Navy;
            radioButton5.ForeColor = Color.Red;
            radioButton6.ForeColor = Color.Green;
            radioButton7.ForeColor = Color.Yellow;
            radioButton8.ForeColor = Color.Gray;

            // French is the designer language, so texts are swapped only for other languages.
            if (TelneRo.Local.IsFrench() == false) SetTexts();

            // Each letter A to G in CConfig.Graphics keeps one tab; a missing letter removes that
            // tab, and the saved tab index then counts only the tabs that remain.
            if (TelneRo.CConfig.Graphics.Contains("A") == false) tabControl1.TabPages.Remove(tabPagePrevisions);
            if (TelneRo.CConfig.Graphics.Contains("B") == false) tabControl1.TabPages.Remove(tabPageStock);
            if (TelneRo.CConfig.Graphics.Contains("C") == false) tabControl1.TabPages.Remove(tabPageMovement);
            if (TelneRo.CConfig.Graphics.Contains("D") == false) tabControl1.TabPages.Remove(tabPageStockValue);
            if (TelneRo.CConfig.Graphics.Contains("E") == false) tabControl1.TabPages.Remove(tabPageHistorique);
            if (TelneRo.CConfig.Graphics.Contains("F") == false) tabControl1.TabPages.Remove(tabPageStockHist);
            if (TelneRo.CConfig.Graphics.Contains("G") == false) tabControl1.TabPages.Remove(tabPageForecast);



            RefreshParam();

            // Setting SelectedIndex raises SelectedIndexChanged, which m_Loading turns into a
            // no-op, so the first saved list is loaded here without drawing any curves.
            if (comboBoxLists.Items.Count != 0)
            {
                comboBoxLists.SelectedIndex = 0;
                LoadMyList();
            }

            // Setting radioButtonCam also raises its CheckedChanged, which writes the same value
            // back to GraphicCam.
            radioButtonCam.Checked = TelneRo.Persistant2.GetBool("GraphicCam");
            radioButtonGraph.Checked = !radioButtonCam.Checked;
            tabControl1.SelectedIndex = TelneRo.Persistant2.GetInt("GraphicsTab.txt");
            MyResize(this.Size);
            m_Loading = false;
        }

        private void ComboBoxLists_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Returns early during Load; otherwise, picking a saved list loads it and redraws the
            // forecast chart.
            if (m_Loading)
                return;
            LoadMyList();
            Previsions();
        }

        /// <summary>
        /// Stores the pie choice so Load can restore it through radioButtonCam.
        /// </summary>
        private void RadioButtonCam_CheckedChanged(object sender, EventArgs e)
        {
            TelneRo.Persistant2.SetBool("GraphicCam", radioButtonCam.Checked);
        }

        private void RadioButtonGraph_CheckedChanged(object sender, EventArgs e)
        {
            TelneRo.Persistant2.SetBool("GraphicCam", !radioButtonCam.Checked);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Re-runs the layout so the selection panel is shown or hidden and the display box fills
        /// the freed space.
        /// </summary>
        private void checkBoxSamples_CheckedChanged(object sender, EventArgs e)
        {
            MyResize(this.Size);
        }

        /// <summary>
        /// Fills the movement chart for all eight combos inside one connection; each blank combo is
        /// skipped by the per-reference overload.
        /// </summary>
        void GetMoves()
        {
            ClearGraphs();

            m_GSM.Open();
            GetMoves(comboBox1.Text);
            GetMoves(comboBox2.Text);
            GetMoves(comboBox3.Text);
            GetMoves(comboBox4.Text);
            GetMoves(comboBox5.Text);
            GetMoves(comboBox6.Text);
            GetMoves(comboBox7.Text);
            GetMoves(comboBox8.Text);
            m_GSM.Close();
        }

        /// <summary>
        /// Fills the pie, bar and value charts for all eight combos inside one connection.
        /// </summary>
        void GetComboNow()
        {
            ClearGraphs();

            m_GSM.Open();
            GetStockNow(comboBox1.Text);
            GetStockNow(comboBox2.Text);
            GetStockNow(comboBox3.Text);
            GetStockNow(comboBox4.Text);
            GetStockNow(comboBox5.Text);
            GetStockNow(comboBox6.Text);
            GetStockNow(comboBox7.Text);
            GetStockNow(comboBox8.Text);
            m_GSM.Close();
        }

        /// <summary>
        /// Redraws the history chart for each combo, with combo N using series N-1, and totals the
        /// raw list lengths that GetStockDate returns.
        /// </summary>
        void StockHistoGraph()
        {
            ClearGraphs();

            m_GSM.Open();
            int total = GetStockDate(comboBox1.Text, 0);
            total += GetStockDate(comboBox2.Text, 1);
            total += GetStockDate(comboBox3.Text, 2);
            total += GetStockDate(comboBox4.Text, 3);
            total += GetStockDate(comboBox5.Text, 4);
            total += GetStockDate(comboBox6.Text, 5);
            total += GetStockDate(comboBox7.Text, 6);
            total += GetStockDate(comboBox8.Text, 7);
            m_GSM.Close();
            // A total of 0 means that no combo returned a single journal slot in the range.
            if (total == 0)
                TelneRo.Local.MsgBox("Aucune donnée pour ces références dans cette période", "No data for these references and period");
        }

        /// <summary>
        /// Plots the journal quantities of one reference as a stepped line in chartHistory series k
        /// and returns the raw list length, which is two slots per row.
        /// </summary>
        int GetStockDate(string reference, int k)
        {
            if (TelneRo.Tools.IsValidString(reference) == false)
                return 0;


            List<object> past = LogBookGetList(reference);
            int cpt = past.Count;

            // -99 marks that no earlier point exists yet; a real quantity of -99 would be read the
            // same way.
            double Former = -99;
            // Only whole pairs are read, so an odd trailing slot is ignored; each pair must hold a
            // boxed DateTime and a boxed double.
            for (int i = 0; i < cpt / 2; i++)
            {
                int j = i * 2;
                DateTime dt = (DateTime)past[j];
                double qty = (double)past[j + 1];
                // Repeating the previous quantity at the new date draws a step: rows (d1, 10) and
                // (d2, 7) give points (d1, 10), (d2, 10) and (d2, 7).
                if (Former != -99)
                    chartHistory.Series[k].Points.AddXY(dt, Former);
                chartHistory.Series[k].Points.AddXY(dt, qty);
                Former = qty;
                Trace(dt.ToShortDateString() + ", " + qty);
            }
            // A list of 0 or 1 slots means that no whole row was plotted.
            if (cpt < 2)
                Trace("Aucune donnée");
            return cpt;
        }

        /// <summary>
        /// Empties every chart used by the stock, movement, value and history tabs, including the
        /// starting (0, 0) point of the first history series; chartPrevisions is cleared by
        /// Previsions itself.
        /// </summary>
        void ClearGraphs()
        {
            chartStockPie.Series[0].Points.Clear();

            chartStockBar.Series["Entrees"].Points.Clear();
            chartMovement.Series["Sorties"].Points.Clear();
            chartMovement.Series["Entrees"].Points.Clear();
            chartStockValue.Series["PTA"].Points.Clear();

            for (int k = 0; k < 8; k++)
                chartHistory.Series[k].Points.Clear();
        }

        /// <summary>
        /// Adds one pair of movement bars for the reference, with outputs made negative so they sit
        /// below the axis: 12 in and 5 out give +12 and -5.
        /// </summary>
        void GetMoves(string reference)
        {
            if (TelneRo.Tools.IsValidString(reference) == false)
                return;

            int Inputs = LogBookGetInput(reference);
            int Outputs = LogBookGetOutput(reference);

            chartMovement.Series["Entrees"].Points.AddXY(reference, Inputs);
            chartMovement.Series["Sorties"].Points.AddXY(reference, Outputs * (-1));
        }

        /// <summary>
        /// Adds the current quantity to the pie and bar charts and the PTA value to the value
        /// chart, all for one reference.
        /// </summary>
        void GetStockNow(string reference)
        {
            if (TelneRo.Tools.IsValidString(reference) == false)
                return;

            int Qty = GetQty(reference);
            int PTA = GetPTA(reference);

            // The legend entry for each pie slice is the reference, since the pie series has no X
            // values.
            chartStockPie.Series[0].Points.Add(Qty).LegendText = reference;
            chartStockBar.Series["Entrees"].Points.Add(Qty);
            chartStockValue.Series["PTA"].Points.AddXY(reference, PTA);
        }

        /// <summary>
        /// Rebuilds the history grid for every distinct reference in t_produits, showing stock at
        /// the start picker, moves since then, and current stock.
        /// </summary>
        void StockHistoAllData()
        {
            dataGridViewHisto.Rows.Clear();
            dataGridViewHisto.Columns.Clear();

            // The column layout depends on language and CConfig.PrintInventory, and the row layout
            // below must match it: four columns, or five with separate in and out columns.
            if (TelneRo.Local.IsFrench())
            {
                dataGridViewHisto.Columns.Add("Reference", "Reference");
                dataGridViewHisto.Columns.Add("Passé", "Passé");
                dataGridViewHisto.Columns.Add("Mouvements", "Mouvements");
                dataGridViewHisto.Columns.Add("Actuel", "Actuel");
            }
            else
            {
                if (TelneRo.CConfig.PrintInventory == 1)
                {
                    dataGridViewHisto.Columns.Add("Barcode", "Barcode");
                    dataGridViewHisto.Columns.Add("Past", "Stock P-1");
                    dataGridViewHisto.Columns.Add("Move IN", "Move IN");
                    dataGridViewHisto.Columns.Add("Move OUT", "Move OUT");
                    dataGridViewHisto.Columns.Add("Current", "Stock P");
                }
                else
                {
                    dataGridViewHisto.Columns.Add("Reference", "Reference");
                    dataGridViewHisto.Columns.Add("Past", "Past");
                    dataGridViewHisto.Columns.Add("Moves", "Moves");
                    dataGridViewHisto.Columns.Add("Current", "Current");
                }
            }

            // The wait cursor covers the per-reference queries, which run one after another for
            // the whole catalogue.
            Cursor.Current = Cursors.WaitCursor;

            m_GSM.Open();
            List<object> data = m_GSM.ExecuteReader("SELECT DISTINCT reference FROM t_produits");

            // Each item from ExecuteReader must be a string, or the foreach cast throws.
            foreach (string itr in data)
            {
                decimal Final = m_GSM.GetStock(itr);
                decimal Move = m_GSM.LogBookGetMoves(itr, dateTimePicker1.Value);
                // Start stock is worked back from today: a current stock of 30 with 8 moves since
                // the start day gives 22. Only the start picker bounds this table.
                decimal Qty = Final - Move;

                // In the five-column layout the net move goes under IN when positive and under OUT
                // otherwise, with 0 in the other column.
                if (TelneRo.CConfig.PrintInventory == 1 && !TelneRo.Local.IsFrench())
                {
                    if (Move > 0)
                        dataGridViewHisto.Rows.Add(new object[] { itr, Qty.ToString(), Move.ToString(), 0, Final.ToString() });
                    else
                        dataGridViewHisto.Rows.Add(new object[] { itr, Qty.ToString(), 0, Move.ToString(), Final.ToString() });
                }
                else
                    dataGridViewHisto.Rows.Add(new object[] { itr, Qty.ToString(), Move.ToString(), Final.ToString() });
            }
            m_GSM.Close();

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Rebuilds the forecast grid with one column per day from the start picker and one row per
        /// distinct reference in t_produits.
        /// </summary>
        void GetForecastAllData()
        {
            dataGridViewForecast.Rows.Clear();
            dataGridViewForecast.Columns.Clear();

            DateTime start = dateTimePicker1.Value;
            DateTime end = dateTimePicker2.Value;

            Cursor.Current = Cursors.WaitCursor;

            // Counts whole-day steps until the start reaches the end, so a part day counts in
            // full: from day 1 at 10:00 to day 4 at 09:00 gives 3 columns.
            int nbdays = 0;
            while (start < end)
            {
                start += new TimeSpan(1, 0, 0, 0, 0);
                nbdays++;
            }
            // The column named "reference" is index 0, and day i lands at index i + 1, which
            // SimulateForecast writes by position.
            dataGridViewForecast.Columns.Add("reference", "Reference");


            // Day columns are named "0", "1" and so on and headed with each date in short form.
            DateTime temp = dateTimePicker1.Value;
            for (int i = 0; i < nbdays; i++)
            {
                string Numero = i.ToString();
                dataGridViewForecast.Columns.Add(Numero, temp.ToShortDateString());
                temp += new TimeSpan(1, 0, 0, 0, 0);
            }

            int Itr = 0;
            m_GSM.Open();
            List<object> data = m_GSM.ExecuteReader("SELECT DISTINCT reference FROM t_produits");

            // Rows are added in query order, and Itr keeps the index of the row just added for
            // SimulateForecast; its returned text is not used here.
            foreach (string itr in data)
            {
                dataGridViewForecast.Rows.Add();

                SimulateForecast(Itr++, itr, dateTimePicker1.Value, nbdays);
            }

            m_GSM.Close();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Releases the designer container, and with it the binding sources, before the base class
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer controls and wires their events; chartHistory series are named "ref
        /// 1" to "ref 8", and chartPrevisions series "Series1" to "Series8", in the same order as
        /// the combos.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaHistory = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series seriesHistory1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPointHistory1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.Series seriesHistory2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesHistory3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesHistory4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesHistory5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesHistory6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesHistory7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesHistory8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaStockValue = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legendStockValue = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series seriesPTA = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaMovement = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legendMovement = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series seriesMovementIn = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesMovementOut = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaStockBar = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legendStockBar = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series seriesStockBar = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaStockPie = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legendStockPie = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series seriesPieRef = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title titleStockPie = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaPrevisions = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series seriesPrevisions1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesPrevisions2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesPrevisions3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesPrevisions4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesPrevisions5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesPrevisions6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesPrevisions7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesPrevisions8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataGridViewCellStyle cellStyleHisto = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyleForecast = new System.Windows.Forms.DataGridViewCellStyle();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.labelFamily = new System.Windows.Forms.Label();
            this.labelEnd = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.comboBoxFamily = new System.Windows.Forms.ComboBox();
            this.comboBox8 = new System.Windows.Forms.ComboBox();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.buttonSaveParam = new System.Windows.Forms.Button();
            this.buttonLoadParam = new System.Windows.Forms.Button();
            this.comboBoxLists = new System.Windows.Forms.ComboBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.groupBoxButtons = new System.Windows.Forms.GroupBox();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.tabPageHistorique = new System.Windows.Forms.TabPage();
            this.chartHistory = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabPageStockValue = new System.Windows.Forms.TabPage();
            this.chartStockValue = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabPageMovement = new System.Windows.Forms.TabPage();
            this.chartMovement = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabPageStock = new System.Windows.Forms.TabPage();
            this.radioButtonGraph = new System.Windows.Forms.RadioButton();
            this.radioButtonCam = new System.Windows.Forms.RadioButton();
            this.chartStockBar = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartStockPie = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabPagePrevisions = new System.Windows.Forms.TabPage();
            this.chartPrevisions = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageStockHist = new System.Windows.Forms.TabPage();
            this.dataGridViewHisto = new System.Windows.Forms.DataGridView();
            this.tabPageForecast = new System.Windows.Forms.TabPage();
            this.dataGridViewForecast = new System.Windows.Forms.DataGridView();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.groupBoxSelection = new System.Windows.Forms.GroupBox();
            this.checkBoxSamples = new System.Windows.Forms.CheckBox();
            this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
            this.listBoxTrace = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            this.groupBoxButtons.SuspendLayout();
            this.tabPageHistorique.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartHistory)).BeginInit();
            this.tabPageStockValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartStockValue)).BeginInit();
            this.tabPageMovement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartMovement)).BeginInit();
            this.tabPageStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartStockBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartStockPie)).BeginInit();
            this.tabPagePrevisions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartPrevisions)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageStockHist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHisto)).BeginInit();
            this.tabPageForecast.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewForecast)).BeginInit();
            this.groupBoxSelection.SuspendLayout();
            this.groupBoxDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFamily
            // 
            this.labelFamily.AutoSize = true;
            this.labelFamily.Location = new System.Drawing.Point(8, 54);
            this.labelFamily.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelFamily.Name = "labelFamily";
            this.labelFamily.Size = new System.Drawing.Size(53, 17);
            this.labelFamily.TabIndex = 109;
            this.labelFamily.Text = "Famille";
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new System.Drawing.Point(687, 16);
            this.labelEnd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(25, 17);
            this.labelEnd.TabIndex = 108;
            this.labelEnd.Text = "Fin";
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(8, 16);
            this.labelStart.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(48, 17);
            this.labelStart.TabIndex = 107;
            this.labelStart.Text = "Début";
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(10, 335);
            this.radioButton8.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(53, 21);
            this.radioButton8.TabIndex = 106;
            this.radioButton8.Text = "ref 8";
            this.radioButton8.UseVisualStyleBackColor = true;
            this.radioButton8.CheckedChanged += new System.EventHandler(this.radioButton8_CheckedChanged_1);
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(10, 302);
            this.radioButton7.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(53, 21);
            this.radioButton7.TabIndex = 105;
            this.radioButton7.Text = "ref 7";
            this.radioButton7.UseVisualStyleBackColor = true;
            this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged_1);
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(10, 266);
            this.radioButton6.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(53, 21);
            this.radioButton6.TabIndex = 104;
            this.radioButton6.Text = "ref 6";
            this.radioButton6.UseVisualStyleBackColor = true;
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged_1);
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(10, 230);
            this.radioButton5.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(53, 21);
            this.radioButton5.TabIndex = 103;
            this.radioButton5.Text = "ref 5";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged_1);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(10, 192);
            this.radioButton4.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(53, 21);
            this.radioButton4.TabIndex = 102;
            this.radioButton4.Text = "ref 4";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged_1);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(10, 158);
            this.radioButton3.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(53, 21);
            this.radioButton3.TabIndex = 101;
            this.radioButton3.Text = "ref 3";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged_1);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(10, 122);
            this.radioButton2.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(53, 21);
            this.radioButton2.TabIndex = 100;
            this.radioButton2.Text = "ref 2";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged_1);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(10, 88);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(4);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(53, 21);
            this.radioButton1.TabIndex = 99;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "ref 1";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged_1);
            // 
            // comboBoxFamily
            // 
            this.comboBoxFamily.FormattingEnabled = true;
            this.comboBoxFamily.Location = new System.Drawing.Point(84, 52);
            this.comboBoxFamily.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxFamily.Name = "comboBoxFamily";
            this.comboBoxFamily.Size = new System.Drawing.Size(189, 25);
            this.comboBoxFamily.TabIndex = 97;
            this.comboBoxFamily.SelectedIndexChanged += new System.EventHandler(this.comboBoxFamily_SelectedIndexChanged_1);
            // 
            // comboBox8
            // 
            this.comboBox8.FormattingEnabled = true;
            this.comboBox8.Location = new System.Drawing.Point(84, 335);
            this.comboBox8.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox8.Name = "comboBox8";
            this.comboBox8.Size = new System.Drawing.Size(191, 25);
            this.comboBox8.TabIndex = 96;
            // 
            // comboBox7
            // 
            this.comboBox7.FormattingEnabled = true;
            this.comboBox7.Location = new System.Drawing.Point(84, 300);
            this.comboBox7.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new System.Drawing.Size(191, 25);
            this.comboBox7.TabIndex = 95;
            // 
            // comboBox6
            // 
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.Location = new System.Drawing.Point(84, 264);
            this.comboBox6.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(191, 25);
            this.comboBox6.TabIndex = 94;
            // 
            // comboBox5
            // 
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new System.Drawing.Point(84, 230);
            this.comboBox5.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(191, 25);
            this.comboBox5.TabIndex = 93;
            // 
            // comboBox4
            // 
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(84, 192);
            this.comboBox4.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(191, 25);
            this.comboBox4.TabIndex = 92;
            // 
            // comboBox3
            // 
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(84, 158);
            this.comboBox3.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(191, 25);
            this.comboBox3.TabIndex = 91;
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(84, 122);
            this.comboBox2.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(191, 25);
            this.comboBox2.TabIndex = 90;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(84, 88);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(189, 25);
            this.comboBox1.TabIndex = 89;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Location = new System.Drawing.Point(739, 14);
            this.dateTimePicker2.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(110, 23);
            this.dateTimePicker2.TabIndex = 82;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(76, 14);
            this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(4);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(110, 23);
            this.dateTimePicker1.TabIndex = 81;
            this.dateTimePicker1.Value = new System.DateTime(2019, 1, 22, 13, 58, 34, 0);
            // 
            // buttonSaveParam
            // 
            this.buttonSaveParam.Location = new System.Drawing.Point(191, 18);
            this.buttonSaveParam.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSaveParam.Name = "buttonSaveParam";
            this.buttonSaveParam.Size = new System.Drawing.Size(82, 25);
            this.buttonSaveParam.TabIndex = 111;
            this.buttonSaveParam.Text = "Enregistrer";
            this.buttonSaveParam.UseVisualStyleBackColor = true;
            this.buttonSaveParam.Click += new System.EventHandler(this.buttonSaveParam_Click);
            // 
            // buttonLoadParam
            // 
            this.buttonLoadParam.Location = new System.Drawing.Point(221, 34);
            this.buttonLoadParam.Margin = new System.Windows.Forms.Padding(2);
            this.buttonLoadParam.Name = "buttonLoadParam";
            this.buttonLoadParam.Size = new System.Drawing.Size(52, 24);
            this.buttonLoadParam.TabIndex = 112;
            this.buttonLoadParam.Text = "Charger";
            this.buttonLoadParam.UseVisualStyleBackColor = true;
            this.buttonLoadParam.Visible = false;
            this.buttonLoadParam.Click += new System.EventHandler(this.buttonLoadParam_Click);
            // 
            // comboBoxLists
            // 
            this.comboBoxLists.FormattingEnabled = true;
            this.comboBoxLists.Location = new System.Drawing.Point(5, 18);
            this.comboBoxLists.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxLists.Name = "comboBoxLists";
            this.comboBoxLists.Size = new System.Drawing.Size(179, 25);
            this.comboBoxLists.TabIndex = 113;
            this.comboBoxLists.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLists_SelectedIndexChanged_1);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(34, 20);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(6);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(162, 44);
            this.buttonDelete.TabIndex = 87;
            this.buttonDelete.Text = "Effacer";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(207, 19);
            this.buttonExport.Margin = new System.Windows.Forms.Padding(6);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(151, 45);
            this.buttonExport.TabIndex = 110;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.Location = new System.Drawing.Point(721, 18);
            this.buttonQuit.Margin = new System.Windows.Forms.Padding(6);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(153, 46);
            this.buttonQuit.TabIndex = 88;
            this.buttonQuit.Text = "Quitter";
            this.buttonQuit.UseVisualStyleBackColor = true;
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // groupBoxButtons
            // 
            this.groupBoxButtons.Controls.Add(this.buttonPrint);
            this.groupBoxButtons.Controls.Add(this.buttonQuit);
            this.groupBoxButtons.Controls.Add(this.buttonRefresh);
            this.groupBoxButtons.Controls.Add(this.buttonExport);
            this.groupBoxButtons.Controls.Add(this.buttonDelete);
            this.groupBoxButtons.Location = new System.Drawing.Point(5, 464);
            this.groupBoxButtons.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxButtons.Name = "groupBoxButtons";
            this.groupBoxButtons.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxButtons.Size = new System.Drawing.Size(874, 74);
            this.groupBoxButtons.TabIndex = 116;
            this.groupBoxButtons.TabStop = false;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(366, 19);
            this.buttonPrint.Margin = new System.Windows.Forms.Padding(2);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(150, 45);
            this.buttonPrint.TabIndex = 112;
            this.buttonPrint.Text = "Print";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(520, 19);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(2);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(163, 45);
            this.buttonRefresh.TabIndex = 111;
            this.buttonRefresh.Text = "Rafraichir";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // tabPageHistorique
            // 
            this.tabPageHistorique.Controls.Add(this.chartHistory);
            this.tabPageHistorique.Location = new System.Drawing.Point(4, 26);
            this.tabPageHistorique.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageHistorique.Name = "tabPageHistorique";
            this.tabPageHistorique.Size = new System.Drawing.Size(858, 390);
            this.tabPageHistorique.TabIndex = 4;
            this.tabPageHistorique.Text = "Historique";
            this.tabPageHistorique.UseVisualStyleBackColor = true;
            // 
            // chartHistory
            // 
            chartAreaHistory.Name = "ChartArea1";
            this.chartHistory.ChartAreas.Add(chartAreaHistory);
            this.chartHistory.Cursor = System.Windows.Forms.Cursors.Cross;
            this.chartHistory.Location = new System.Drawing.Point(26, 0);
            this.chartHistory.Margin = new System.Windows.Forms.Padding(2);
            this.chartHistory.Name = "chartHistory";
            seriesHistory1.BorderWidth = 2;
            seriesHistory1.ChartArea = "ChartArea1";
            seriesHistory1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesHistory1.IsVisibleInLegend = false;
            seriesHistory1.Name = "ref 1";
            seriesHistory1.Points.Add(dataPointHistory1);
            seriesHistory1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            seriesHistory2.BorderWidth = 2;
            seriesHistory2.ChartArea = "ChartArea1";
            seriesHistory2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesHistory2.IsVisibleInLegend = false;
            seriesHistory2.Name = "ref 2";
            seriesHistory3.BorderWidth = 2;
            seriesHistory3.ChartArea = "ChartArea1";
            seriesHistory3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesHistory3.IsVisibleInLegend = false;
            seriesHistory3.Name = "ref 3";
            seriesHistory4.BorderWidth = 2;
            seriesHistory4.ChartArea = "ChartArea1";
            seriesHistory4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesHistory4.Name = "ref 4";
            seriesHistory5.BorderWidth = 2;
            seriesHistory5.ChartArea = "ChartArea1";
            seriesHistory5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesHistory5.Name = "ref 5";
            seriesHistory6.BorderWidth = 2;
            seriesHistory6.ChartArea = "ChartArea1";
            seriesHistory6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesHistory6.Name = "ref 6";
            seriesHistory7.BorderWidth = 2;
            seriesHistory7.ChartArea = "ChartArea1";
            seriesHistory7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesHistory7.Name = "ref 7";
            seriesHistory8.BorderWidth = 2;
            seriesHistory8.ChartArea = "ChartArea1";
            seriesHistory8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesHistory8.Name = "ref 8";
            this.chartHistory.Series.Add(seriesHistory1);
            this.chartHistory.Series.Add(seriesHistory2);
            this.chartHistory.Series.Add(seriesHistory3);
            this.chartHistory.Series.Add(seriesHistory4);
            this.chartHistory.Series.Add(seriesHistory5);
            this.chartHistory.Series.Add(seriesHistory6);
            this.chartHistory.Series.Add(seriesHistory7);
            this.chartHistory.Series.Add(seriesHistory8);
            this.chartHistory.Size = new System.Drawing.Size(854, 378);
            this.chartHistory.TabIndex = 0;
            this.chartHistory.Text = "chartHistory";
            // 
            // tabPageStockValue
            // 
            this.tabPageStockValue.Controls.Add(this.chartStockValue);
            this.tabPageStockValue.Location = new System.Drawing.Point(4, 26);
            this.tabPageStockValue.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageStockValue.Name = "tabPageStockValue";
            this.tabPageStockValue.Size = new System.Drawing.Size(858, 390);
            this.tabPageStockValue.TabIndex = 3;
            this.tabPageStockValue.Text = "Valeur du stock";
            this.tabPageStockValue.UseVisualStyleBackColor = true;
            // 
            // chartStockValue
            // 
            chartAreaStockValue.Name = "ChartArea1";
            this.chartStockValue.ChartAreas.Add(chartAreaStockValue);
            legendStockValue.Name = "Legend1";
            this.chartStockValue.Legends.Add(legendStockValue);
            this.chartStockValue.Location = new System.Drawing.Point(29, 3);
            this.chartStockValue.Margin = new System.Windows.Forms.Padding(2);
            this.chartStockValue.Name = "chartStockValue";
            seriesPTA.ChartArea = "ChartArea1";
            seriesPTA.IsValueShownAsLabel = true;
            seriesPTA.IsXValueIndexed = true;
            seriesPTA.Legend = "Legend1";
            seriesPTA.Name = "PTA";
            this.chartStockValue.Series.Add(seriesPTA);
            this.chartStockValue.Size = new System.Drawing.Size(854, 328);
            this.chartStockValue.TabIndex = 0;
            this.chartStockValue.Text = "chartStockValue";
            // 
            // tabPageMovement
            // 
            this.tabPageMovement.Controls.Add(this.chartMovement);
            this.tabPageMovement.Location = new System.Drawing.Point(4, 26);
            this.tabPageMovement.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageMovement.Name = "tabPageMovement";
            this.tabPageMovement.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageMovement.Size = new System.Drawing.Size(858, 390);
            this.tabPageMovement.TabIndex = 2;
            this.tabPageMovement.Text = "Mouvements";
            this.tabPageMovement.UseVisualStyleBackColor = true;
            // 
            // chartMovement
            // 
            chartAreaMovement.Name = "ChartArea1";
            this.chartMovement.ChartAreas.Add(chartAreaMovement);
            legendMovement.DockedToChartArea = "ChartArea1";
            legendMovement.Name = "Legend1";
            this.chartMovement.Legends.Add(legendMovement);
            this.chartMovement.Location = new System.Drawing.Point(26, 0);
            this.chartMovement.Margin = new System.Windows.Forms.Padding(2);
            this.chartMovement.Name = "chartMovement";
            this.chartMovement.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            this.chartMovement.PaletteCustomColors = new System.Drawing.Color[] { System.Drawing.Color.Lime, System.Drawing.Color.Orange };
            seriesMovementIn.ChartArea = "ChartArea1";
            seriesMovementIn.EmptyPointStyle.IsValueShownAsLabel = true;
            seriesMovementIn.IsValueShownAsLabel = true;
            seriesMovementIn.Legend = "Legend1";
            seriesMovementIn.Name = "Entrees";
            seriesMovementOut.ChartArea = "ChartArea1";
            seriesMovementOut.IsValueShownAsLabel = true;
            seriesMovementOut.Legend = "Legend1";
            seriesMovementOut.Name = "Sorties";
            this.chartMovement.Series.Add(seriesMovementIn);
            this.chartMovement.Series.Add(seriesMovementOut);
            this.chartMovement.Size = new System.Drawing.Size(852, 393);
            this.chartMovement.TabIndex = 121;
            this.chartMovement.Text = "chartMovement";
            // 
            // tabPageStock
            // 
            this.tabPageStock.Controls.Add(this.radioButtonGraph);
            this.tabPageStock.Controls.Add(this.radioButtonCam);
            this.tabPageStock.Controls.Add(this.chartStockBar);
            this.tabPageStock.Controls.Add(this.chartStockPie);
            this.tabPageStock.Location = new System.Drawing.Point(4, 26);
            this.tabPageStock.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageStock.Name = "tabPageStock";
            this.tabPageStock.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageStock.Size = new System.Drawing.Size(858, 390);
            this.tabPageStock.TabIndex = 1;
            this.tabPageStock.Text = "Stock";
            this.tabPageStock.UseVisualStyleBackColor = true;
            // 
            // radioButtonGraph
            // 
            this.radioButtonGraph.AutoSize = true;
            this.radioButtonGraph.Location = new System.Drawing.Point(180, 356);
            this.radioButtonGraph.Margin = new System.Windows.Forms.Padding(2);
            this.radioButtonGraph.Name = "radioButtonGraph";
            this.radioButtonGraph.Size = new System.Drawing.Size(95, 21);
            this.radioButtonGraph.TabIndex = 119;
            this.radioButtonGraph.TabStop = true;
            this.radioButtonGraph.Text = "Graphique";
            this.radioButtonGraph.UseVisualStyleBackColor = true;
            this.radioButtonGraph.CheckedChanged += new System.EventHandler(this.RadioButtonGraph_CheckedChanged);
            this.radioButtonGraph.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // radioButtonCam
            // 
            this.radioButtonCam.AutoSize = true;
            this.radioButtonCam.Location = new System.Drawing.Point(282, 356);
            this.radioButtonCam.Margin = new System.Windows.Forms.Padding(2);
            this.radioButtonCam.Name = "radioButtonCam";
            this.radioButtonCam.Size = new System.Drawing.Size(166, 21);
            this.radioButtonCam.TabIndex = 118;
            this.radioButtonCam.TabStop = true;
            this.radioButtonCam.Text = "Diagramme circulaire";
            this.radioButtonCam.UseVisualStyleBackColor = true;
            this.radioButtonCam.CheckedChanged += new System.EventHandler(this.RadioButtonCam_CheckedChanged);
            this.radioButtonCam.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // chartStockBar
            // 
            chartAreaStockBar.Name = "ChartArea1";
            this.chartStockBar.ChartAreas.Add(chartAreaStockBar);
            legendStockBar.DockedToChartArea = "ChartArea1";
            legendStockBar.Name = "Legend1";
            this.chartStockBar.Legends.Add(legendStockBar);
            this.chartStockBar.Location = new System.Drawing.Point(26, 0);
            this.chartStockBar.Margin = new System.Windows.Forms.Padding(2);
            this.chartStockBar.Name = "chartStockBar";
            this.chartStockBar.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            this.chartStockBar.PaletteCustomColors = new System.Drawing.Color[] { System.Drawing.Color.Lime, System.Drawing.Color.Orange };
            seriesStockBar.ChartArea = "ChartArea1";
            seriesStockBar.EmptyPointStyle.IsValueShownAsLabel = true;
            seriesStockBar.IsValueShownAsLabel = true;
            seriesStockBar.Legend = "Legend1";
            seriesStockBar.Name = "Entrees";
            this.chartStockBar.Series.Add(seriesStockBar);
            this.chartStockBar.Size = new System.Drawing.Size(849, 346);
            this.chartStockBar.TabIndex = 120;
            this.chartStockBar.Text = "chartStock";
            // 
            // chartStockPie
            // 
            chartAreaStockPie.Name = "ChartArea1";
            this.chartStockPie.ChartAreas.Add(chartAreaStockPie);
            legendStockPie.Name = "Legend1";
            this.chartStockPie.Legends.Add(legendStockPie);
            this.chartStockPie.Location = new System.Drawing.Point(31, 2);
            this.chartStockPie.Margin = new System.Windows.Forms.Padding(2);
            this.chartStockPie.Name = "chartStockPie";
            seriesPieRef.ChartArea = "ChartArea1";
            seriesPieRef.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            seriesPieRef.EmptyPointStyle.IsValueShownAsLabel = true;
            seriesPieRef.IsValueShownAsLabel = true;
            seriesPieRef.IsXValueIndexed = true;
            seriesPieRef.Legend = "Legend1";
            seriesPieRef.Name = "PieRef";
            seriesPieRef.SmartLabelStyle.IsMarkerOverlappingAllowed = true;
            this.chartStockPie.Series.Add(seriesPieRef);
            this.chartStockPie.Size = new System.Drawing.Size(658, 342);
            this.chartStockPie.TabIndex = 117;
            this.chartStockPie.Text = "chartStockPie";
            titleStockPie.Name = "Title1";
            titleStockPie.Text = "Stock";
            this.chartStockPie.Titles.Add(titleStockPie);
            // 
            // tabPagePrevisions
            // 
            this.tabPagePrevisions.Controls.Add(this.chartPrevisions);
            this.tabPagePrevisions.Location = new System.Drawing.Point(4, 26);
            this.tabPagePrevisions.Margin = new System.Windows.Forms.Padding(2);
            this.tabPagePrevisions.Name = "tabPagePrevisions";
            this.tabPagePrevisions.Padding = new System.Windows.Forms.Padding(2);
            this.tabPagePrevisions.Size = new System.Drawing.Size(858, 390);
            this.tabPagePrevisions.TabIndex = 0;
            this.tabPagePrevisions.Text = "Prévisions";
            this.tabPagePrevisions.UseVisualStyleBackColor = true;
            // 
            // chartPrevisions
            // 
            chartAreaPrevisions.Name = "ChartArea1";
            this.chartPrevisions.ChartAreas.Add(chartAreaPrevisions);
            this.chartPrevisions.Cursor = System.Windows.Forms.Cursors.Cross;
            this.chartPrevisions.Location = new System.Drawing.Point(1, 0);
            this.chartPrevisions.Name = "chartPrevisions";
            seriesPrevisions1.ChartArea = "ChartArea1";
            seriesPrevisions1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesPrevisions1.IsVisibleInLegend = false;
            seriesPrevisions1.Name = "Series1";
            seriesPrevisions2.ChartArea = "ChartArea1";
            seriesPrevisions2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesPrevisions2.IsVisibleInLegend = false;
            seriesPrevisions2.Name = "Series2";
            seriesPrevisions3.ChartArea = "ChartArea1";
            seriesPrevisions3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesPrevisions3.IsVisibleInLegend = false;
            seriesPrevisions3.Name = "Series3";
            seriesPrevisions4.ChartArea = "ChartArea1";
            seriesPrevisions4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesPrevisions4.IsVisibleInLegend = false;
            seriesPrevisions4.Name = "Series4";
            seriesPrevisions5.ChartArea = "ChartArea1";
            seriesPrevisions5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesPrevisions5.IsVisibleInLegend = false;
            seriesPrevisions5.Name = "Series5";
            seriesPrevisions6.ChartArea = "ChartArea1";
            seriesPrevisions6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesPrevisions6.IsVisibleInLegend = false;
            seriesPrevisions6.Name = "Series6";
            seriesPrevisions7.ChartArea = "ChartArea1";
            seriesPrevisions7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesPrevisions7.IsVisibleInLegend = false;
            seriesPrevisions7.Name = "Series7";
            seriesPrevisions8.ChartArea = "ChartArea1";
            seriesPrevisions8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesPrevisions8.IsVisibleInLegend = false;
            seriesPrevisions8.Name = "Series8";
            this.chartPrevisions.Series.Add(seriesPrevisions1);
            this.chartPrevisions.Series.Add(seriesPrevisions2);
            this.chartPrevisions.Series.Add(seriesPrevisions3);
            this.chartPrevisions.Series.Add(seriesPrevisions4);
            this.chartPrevisions.Series.Add(seriesPrevisions5);
            this.chartPrevisions.Series.Add(seriesPrevisions6);
            this.chartPrevisions.Series.Add(seriesPrevisions7);
            this.chartPrevisions.Series.Add(seriesPrevisions8);
            this.chartPrevisions.Size = new System.Drawing.Size(844, 404);
            this.chartPrevisions.TabIndex = 58;
            this.chartPrevisions.Text = "chartPrevisions";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPagePrevisions);
            this.tabControl1.Controls.Add(this.tabPageStock);
            this.tabControl1.Controls.Add(this.tabPageMovement);
            this.tabControl1.Controls.Add(this.tabPageStockValue);
            this.tabControl1.Controls.Add(this.tabPageHistorique);
            this.tabControl1.Controls.Add(this.tabPageStockHist);
            this.tabControl1.Controls.Add(this.tabPageForecast);
            this.tabControl1.Location = new System.Drawing.Point(5, 40);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(866, 420);
            this.tabControl1.TabIndex = 118;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageStockHist
            // 
            this.tabPageStockHist.Controls.Add(this.dataGridViewHisto);
            this.tabPageStockHist.Location = new System.Drawing.Point(4, 26);
            this.tabPageStockHist.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageStockHist.Name = "tabPageStockHist";
            this.tabPageStockHist.Size = new System.Drawing.Size(858, 390);
            this.tabPageStockHist.TabIndex = 5;
            this.tabPageStockHist.Text = "Données Historique";
            this.tabPageStockHist.UseVisualStyleBackColor = true;
            // 
            // dataGridViewHisto
            // 
            this.dataGridViewHisto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyleHisto.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cellStyleHisto.BackColor = System.Drawing.SystemColors.Window;
            cellStyleHisto.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cellStyleHisto.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyleHisto.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyleHisto.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyleHisto.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewHisto.DefaultCellStyle = cellStyleHisto;
            this.dataGridViewHisto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewHisto.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewHisto.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridViewHisto.Name = "dataGridViewHisto";
            this.dataGridViewHisto.RowHeadersWidth = 62;
            this.dataGridViewHisto.RowTemplate.Height = 24;
            this.dataGridViewHisto.Size = new System.Drawing.Size(858, 390);
            this.dataGridViewHisto.TabIndex = 0;
            // 
            // tabPageForecast
            // 
            this.tabPageForecast.Controls.Add(this.dataGridViewForecast);
            this.tabPageForecast.Location = new System.Drawing.Point(4, 26);
            this.tabPageForecast.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageForecast.Name = "tabPageForecast";
            this.tabPageForecast.Size = new System.Drawing.Size(858, 390);
            this.tabPageForecast.TabIndex = 6;
            this.tabPageForecast.Text = "Forecast";
            this.tabPageForecast.UseVisualStyleBackColor = true;
            // 
            // dataGridViewForecast
            // 
            this.dataGridViewForecast.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyleForecast.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cellStyleForecast.BackColor = System.Drawing.SystemColors.Window;
            cellStyleForecast.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cellStyleForecast.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyleForecast.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyleForecast.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyleForecast.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewForecast.DefaultCellStyle = cellStyleForecast;
            this.dataGridViewForecast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewForecast.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewForecast.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridViewForecast.Name = "dataGridViewForecast";
            this.dataGridViewForecast.RowHeadersWidth = 62;
            this.dataGridViewForecast.RowTemplate.Height = 24;
            this.dataGridViewForecast.Size = new System.Drawing.Size(858, 390);
            this.dataGridViewForecast.TabIndex = 1;
            // 
            // groupBoxSelection
            // 
            this.groupBoxSelection.Controls.Add(this.comboBoxLists);
            this.groupBoxSelection.Controls.Add(this.comboBox1);
            this.groupBoxSelection.Controls.Add(this.comboBox2);
            this.groupBoxSelection.Controls.Add(this.comboBox3);
            this.groupBoxSelection.Controls.Add(this.comboBox4);
            this.groupBoxSelection.Controls.Add(this.buttonLoadParam);
            this.groupBoxSelection.Controls.Add(this.comboBox5);
            this.groupBoxSelection.Controls.Add(this.buttonSaveParam);
            this.groupBoxSelection.Controls.Add(this.comboBox6);
            this.groupBoxSelection.Controls.Add(this.labelFamily);
            this.groupBoxSelection.Controls.Add(this.comboBox7);
            this.groupBoxSelection.Controls.Add(this.comboBox8);
            this.groupBoxSelection.Controls.Add(this.comboBoxFamily);
            this.groupBoxSelection.Controls.Add(this.radioButton8);
            this.groupBoxSelection.Controls.Add(this.radioButton1);
            this.groupBoxSelection.Controls.Add(this.radioButton7);
            this.groupBoxSelection.Controls.Add(this.radioButton2);
            this.groupBoxSelection.Controls.Add(this.radioButton6);
            this.groupBoxSelection.Controls.Add(this.radioButton3);
            this.groupBoxSelection.Controls.Add(this.radioButton5);
            this.groupBoxSelection.Controls.Add(this.radioButton4);
            this.groupBoxSelection.Location = new System.Drawing.Point(3, 22);
            this.groupBoxSelection.Name = "groupBoxSelection";
            this.groupBoxSelection.Size = new System.Drawing.Size(282, 375);
            this.groupBoxSelection.TabIndex = 119;
            this.groupBoxSelection.TabStop = false;
            // 
            // checkBoxSamples
            // 
            this.checkBoxSamples.AutoSize = true;
            this.checkBoxSamples.Location = new System.Drawing.Point(9, 3);
            this.checkBoxSamples.Name = "checkBoxSamples";
            this.checkBoxSamples.Size = new System.Drawing.Size(201, 21);
            this.checkBoxSamples.TabIndex = 120;
            this.checkBoxSamples.Text = "Selection (tous les produits)";
            this.checkBoxSamples.UseVisualStyleBackColor = true;
            this.checkBoxSamples.CheckedChanged += new System.EventHandler(this.checkBoxSamples_CheckedChanged);
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Controls.Add(this.groupBoxButtons);
            this.groupBoxDisplay.Controls.Add(this.tabControl1);
            this.groupBoxDisplay.Controls.Add(this.dateTimePicker1);
            this.groupBoxDisplay.Controls.Add(this.labelEnd);
            this.groupBoxDisplay.Controls.Add(this.labelStart);
            this.groupBoxDisplay.Controls.Add(this.dateTimePicker2);
            this.groupBoxDisplay.Location = new System.Drawing.Point(301, 0);
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.Size = new System.Drawing.Size(892, 543);
            this.groupBoxDisplay.TabIndex = 121;
            this.groupBoxDisplay.TabStop = false;
            // 
            // listBoxTrace
            // 
            this.listBoxTrace.BackColor = System.Drawing.Color.LightGray;
            this.listBoxTrace.FormattingEnabled = true;
            this.listBoxTrace.ItemHeight = 17;
            this.listBoxTrace.Location = new System.Drawing.Point(4, 404);
            this.listBoxTrace.Margin = new System.Windows.Forms.Padding(4);
            this.listBoxTrace.Name = "listBoxTrace";
            this.listBoxTrace.ScrollAlwaysVisible = true;
            this.listBoxTrace.Size = new System.Drawing.Size(281, 123);
            this.listBoxTrace.TabIndex = 85;
            // 
            // UC_Graphics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxDisplay);
            this.Controls.Add(this.checkBoxSamples);
            this.Controls.Add(this.groupBoxSelection);
            this.Controls.Add(this.listBoxTrace);
            this.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.Name = "UserControlGraphics";
            this.Size = new System.Drawing.Size(1246, 572);
            this.Load += new System.EventHandler(this.UserControlGraphics_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            this.groupBoxButtons.ResumeLayout(false);
            this.tabPageHistorique.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartHistory)).EndInit();
            this.tabPageStockValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartStockValue)).EndInit();
            this.tabPageMovement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartMovement)).EndInit();
            this.tabPageStock.ResumeLayout(false);
            this.tabPageStock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartStockBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartStockPie)).EndInit();
            this.tabPagePrevisions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartPrevisions)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageStockHist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHisto)).EndInit();
            this.tabPageForecast.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewForecast)).EndInit();
            this.groupBoxSelection.ResumeLayout(false);
            this.groupBoxSelection.PerformLayout();
            this.groupBoxDisplay.ResumeLayout(false);
            this.groupBoxDisplay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
