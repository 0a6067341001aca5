/*
 * Charts outflows from t_journal as a pie or bar chart, either per product family or for the ten
 * references with the largest outflows, over a period chosen with the radio buttons or the two
 * date pickers. Each option change sets the matching flag and calls MyRefresh, which clears the
 * chart, opens the connection and calls MyrefreshFamilies or MyRefreshTop. Those resolve the dates
 * with GetPeriod and query one SUM per label through Display, which adds one point each. The
 * chosen options are saved as a string of '0'/'1' flags when the control loses focus and read back
 * on load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TelneRo;

namespace GSM {
	public partial class UC_DashBoard : UC_Mother {
		public UC_DashBoard() {
			InitializeComponent();
		}

		/// <summary>
		/// Later checks override earlier ones. For example, Month in February 2024 gives 1 to 29
		/// February. If no radio button is checked, the raw picker values are returned.
		/// </summary>
		private Tuple<DateTime, DateTime> GetPeriod() {
			DateTime dBegin = dateTimePicker1.Value;
			DateTime dEnd = dateTimePicker2.Value;
			// The picker end date is passed through CPeriod.GetNextDay before being used as the
			// range end.
			if(radioButtonPeriod.Checked) dEnd = CPeriod.GetNextDay(dEnd);
			if(radioButtonYear.Checked) {
				dBegin = new DateTime(DateTime.Now.Year, 1, 1);
				dEnd = new DateTime(DateTime.Now.Year, 12, 31);
			}
			if(radioButtonMonth.Checked) {
				int Year = DateTime.Now.Year;
				int Month = DateTime.Now.Month;
				dBegin = new DateTime(Year, Month, 1);
				dEnd = new DateTime(Year, Month, DateTime.DaysInMonth(Year, Month));
			}
			if(radioButtonWeek.Checked) {
				var MyWeek = CPeriod.GetWeek(DateTime.Today);
				dBegin = MyWeek.Item1;
				dEnd = MyWeek.Item2;
			}
			if(radioButtonDay.Checked) {
				dBegin = DateTime.Today;
				dEnd = dBegin.AddDays(1);
			}
			return Tuple.Create(dBegin, dEnd);
		}

		/// <summary>
		/// Label k spans k-0.5 to k+0.5, centred on the k-th bar. For example, three labels give
		/// 0.5–1.5, 1.5–2.5 and 2.5–3.5.
		/// </summary>
		private void SetLegend(List<string> Lst) {
			double i = 0.5;
			foreach(string label in Lst) {
				CustomLabel theLabel = new CustomLabel(i, i + 1, label, 0, LabelMarkStyle.Box);
				i++;
				chart1.ChartAreas[0].AxisX.CustomLabels.Add(theLabel);
			}
		}

		/// <summary>
		/// Returns 1 when a nonzero point was added and 0 otherwise, so callers can count how many
		/// labels had data. A null result adds no point.
		/// </summary>
		private int Display(string req, string arg) {
			List<object> sL = m_GSM.ExecuteReader(req);
			if(sL == null) return 0;
			double dVal = 0.0;
			// The query only sums negative values, so the sign is flipped to plot positive
			// amounts.
			if(sL.Count > 0) dVal = -Tools.ConvToDouble(sL[0]);
			string S = arg + "  " + dVal.ToString();
			if(m_PTA) S += "€";
			chart1.Series["Series1"].Points.AddXY(S, dVal);
			if(dVal == 0.0)	return 0; else return 1;
		}

		/// <summary>
		/// Same as RefreshPeriod2, but the filter column is fixed to famille.
		/// </summary>
		private int RefreshPeriod(List<string> Lst, DateTime dBegin, DateTime dEnd) {
			if(!m_Pie) SetLegend(Lst);
			int n = 0;
			foreach(string label in Lst) {
				string req = "SELECT SUM(Mouvement) ";
				if(m_PTA) req = "SELECT SUM(PTA) ";
				req += " from t_journal ";
				// Single quotes in the label are doubled, and a null label is treated as empty.
				req += " WHERE " + "famille" + " = '" + (label ?? "").Replace("'", "''") + "'";
				if(m_PTA)
					req += " AND (PTA < 0) ";
				else
					req += " AND (Mouvement < 0) ";
				req += " AND dates " + CPeriod.DateRangeSQL(dBegin, dEnd);
				n += Display(req, label);
			}
			return n;
		}

		private int RefreshPeriod2(List<string> Lst, DateTime dBegin, DateTime dEnd, string Condition) {
			if(!m_Pie) SetLegend(Lst);
			int n = 0;
			foreach(string label in Lst) {
				string req = "SELECT SUM(Mouvement) ";
				if(m_PTA) req = "SELECT SUM(PTA) ";
				req += " from t_journal ";
				// Only the label is escaped; Condition is inserted into the SQL as given.
				req += " WHERE " + Condition + " = '" + (label ?? "").Replace("'", "''") + "'";
				if(m_PTA)
					req += " AND (PTA < 0) ";
				else
					req += " AND (Mouvement < 0) ";
				req += " AND dates " + CPeriod.DateRangeSQL(dBegin, dEnd);
				n += Display(req, label);
			}
			return n;
		}

		int MyrefreshFamilies() {
			List<string> Familly = m_GSM.GetMyStringList("SELECT DISTINCT FAMILLE FROM t_produits ORDER BY Famille");
			chart1.Series["Series1"].Points.Clear();
			var DT = GetPeriod();
			return RefreshPeriod(Familly, DT.Item1, DT.Item2);
		}

		/// <summary>
		/// Builds t_outputs with one summed outflow per reference, then charts the first ten
		/// references from it.
		/// </summary>
		int MyRefreshTop() {
			int n = 0;
			var DT = GetPeriod();
			string sum = "SUM(" + (m_PTA ? "PTA" : "mouvement") + ")";
			string req = "SELECT reference, " + sum + " INTO t_outputs from t_journal ";
			if(m_PTA)
				req += " WHERE (PTA < 0) ";
			else
				req += " WHERE (Mouvement < 0) ";
			req += " AND dates " + CPeriod.DateRangeSQL(DT.Item1, DT.Item2);
			req += "  GROUP BY reference ";
			// The sums are negative, so ascending order puts the largest outflows first. For
			// example, -50 comes before -5.
			req += " ORDER BY " + sum;
			int N = m_GSM.Open();
			// SELECT INTO needs the table to be absent, so any previous t_outputs is dropped
			// first.
			N += m_GSM.DropTable("t_outputs");
			N = m_GSM.NonQuery(req);
			// The summed column has no alias, so it is referenced by its expression text inside
			// backticks.
			string sql = "SELECT TOP 10 reference from t_outputs ORDER BY `" + sum + "`";
			List<string> L = m_GSM.GetMyStringList(sql);
			if(L != null) n = RefreshPeriod2(L, DT.Item1, DT.Item2, "reference");
			m_GSM.Close();
			return n;
		}

		/// <summary>
		/// Clears the custom axis labels and the points before redrawing, because SetLegend and
		/// Display only ever add to them.
		/// </summary>
		private void MyRefresh() {
			chart1.ChartAreas[0].AxisX.CustomLabels.Clear();
			chart1.Series["Series1"].Points.Clear();
			if(m_Pie) {
				chart1.Series[0].ChartType = SeriesChartType.Pie;
			} else {
				chart1.Series[0].ChartType = SeriesChartType.Bar;
			}
			int n = 0;
			int r = m_GSM.Open();
			if(m_Top10)
				n = MyRefreshTop();
			else
				n = MyrefreshFamilies();
			m_GSM.Close();
			// Reports the code returned by Open after the connection has been closed again.
			m_GSM.Error(r);
			// n is zero when every label summed to zero or returned no result.
			if(n == 0) Local.Popup(this ,"Aucune données sur cette période", "No data for this period", "");
			}

		private void ShowPeriod(bool show) {
			dateTimePicker1.Visible = show;
			dateTimePicker2.Visible = show;
			labelBegin.Visible = show;
			labelEnd.Visible = show;
		}

		private string sBool(bool val) {
			if(val) return "1"; else return "0";
		}

		private bool bBool(string str, int num) {
			return (str[num] == '1');
		}

		/// <summary>
		/// Reads the first seven flags in the order SaveCheckBoxes writes them. A missing value
		/// leaves the controls unchanged, and a value shorter than seven characters sets every flag
		/// to false.
		/// </summary>
		private void LoadCheckBoxes() {
			string sCheck = Persistant2.Get("Dashboard.txt");
			if(sCheck != null) {
				if(sCheck.Length < 7) sCheck = "0000000";
				int num = 0;
				// Changing Checked raises CheckedChanged, so each change made here can trigger a
				// redraw through the handlers.
				radioButtonPeriod.Checked = bBool(sCheck, num++);
				radioButtonWeek.Checked = bBool(sCheck, num++);
				radioButtonMonth.Checked = bBool(sCheck, num++);
				radioButtonYear.Checked = bBool(sCheck, num++);
				checkBoxPUA.Checked = bBool(sCheck, num++);
				checkBoxPie.Checked = bBool(sCheck, num++);
				checkBoxTop10.Checked = bBool(sCheck, num++);
				m_PTA = checkBoxPUA.Checked;
				m_Pie = checkBoxPie.Checked;
				m_Top10 = checkBoxTop10.Checked;
			}
		}

		/// <summary>
		/// Writes eight characters: period, week, month, year, price, pie, top 10 and day.
		/// </summary>
		private void SaveCheckBoxes() {
			string sCheck = sBool(radioButtonPeriod.Checked);
			sCheck += sBool(radioButtonWeek.Checked);
			sCheck += sBool(radioButtonMonth.Checked);
			sCheck += sBool(radioButtonYear.Checked);
			sCheck += sBool(checkBoxPUA.Checked);
			sCheck += sBool(checkBoxPie.Checked);
			sCheck += sBool(checkBoxTop10.Checked);
			sCheck += sBool(radioButtonDay.Checked);
			Persistant2.Set("Dashboard.txt", sCheck);
		}

		//------------------ EVENTS
		private void SetTexts() {
			checkBoxTop10.Text = "Top10/Categories";
			checkBoxPie.Text = "Pie/Bars";
			checkBoxPUA.Text = "Prices.Qties";
			radioButtonDay.Text = "Day";
			radioButtonWeek.Text = "Week";
			radioButtonMonth.Text = "Month";
			radioButtonPeriod.Text = "Other";
			radioButtonYear.Text = "Year";
			groupBoxPeriod.Text = "Period";
			labelBegin.Text = "Begin";
			labelEnd.Text = "End";
			}

		/// <summary>
		/// The date pickers start hidden, and radioButtonPeriod_CheckedChanged shows them.
		/// </summary>
		private void UC_Chart1_Load(object sender, EventArgs e) {
			int res = CConfig.Open("GSM.ini");
			m_GSM.SetDefaultConnection();
			LoadCheckBoxes();
			ShowPeriod(false);
			if(!Local.IsFrench()) SetTexts();
		}

		private void radioButtonPeriod_CheckedChanged(object sender, EventArgs e) {
			ShowPeriod(radioButtonPeriod.Checked);
			MyRefresh();
		}

		private void radioButtonDay_CheckedChanged(object sender, EventArgs e) {
			MyRefresh();
		}

		private void radioButtonWeek_CheckedChanged(object sender, EventArgs e) {
			MyRefresh();
		}
		private void radioButtonMonth_CheckedChanged(object sender, EventArgs e) {
			MyRefresh();
		}

		private void radioButtonYear_CheckedChanged(object sender, EventArgs e) {
			MyRefresh();
		}

		private void dateTimePicker1_ValueChanged(object sender, EventArgs e) {
			MyRefresh();
		}

		private void buttonRefresh_Click(object sender, EventArgs e) {
			MyRefresh();
		}

		private void dateTimePicker2_ValueChanged(object sender, EventArgs e) {
			MyRefresh();
		}

		private void checkBoxPie_CheckedChanged(object sender, EventArgs e) {
			m_Pie = checkBoxPie.Checked;
			MyRefresh();
		}

		private void checkBoxPUA_CheckedChanged(object sender, EventArgs e) {
			m_PTA = checkBoxPUA.Checked;
			MyRefresh();
		}

		private void UC_DashBoard_Leave(object sender, EventArgs e) {
			SaveCheckBoxes();
		}
		private void checkBoxTop10_CheckedChanged(object sender, EventArgs e) {
			m_Top10 = checkBoxTop10.Checked;
			MyRefresh();
		}

		/// <summary>
		/// Only resizes the control to the parent's size; the chart is not redrawn.
		/// </summary>
		public override void RefreshAll(Control Mother = null) {
			if(Mother != null) {
				Width = Mother.Width; Height = Mother.Height;
			}
		}
	}
}
