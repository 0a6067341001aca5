// Stand-in for the framework's chart control (System.Windows.Forms.DataVisualization.Charting), whose members
// throw NotImplementedException under Mono. It holds the series the pages fill and paints them plainly:
// bars, lines or a pie scaled to the control, with the series names. Only the members the project calls.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public enum SeriesChartType { Column, Bar, Line, Pie }
	public enum ChartValueType { Auto, DateTime }
	public enum ChartColorPalette { BrightPastel, None }
	public enum LabelMarkStyle { None, Box }

	public class Chart : Control, ISupportInitialize
	{
		static readonly Color[] DefaultColors = { Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.Crimson, Color.MediumPurple, Color.Goldenrod, Color.Teal, Color.SaddleBrown };

		public NamedCollection<ChartArea> ChartAreas { get; } = new NamedCollection<ChartArea>(null);
		public NamedCollection<Series> Series { get; }
		public NamedCollection<Legend> Legends { get; } = new NamedCollection<Legend>(null);
		public NamedCollection<Title> Titles { get; } = new NamedCollection<Title>(null);
		public ChartColorPalette Palette { get; set; }
		public Color[] PaletteCustomColors { get; set; } = new Color[0];
		public PrintingManager Printing { get; }

		public Chart()
		{
			Series = new NamedCollection<Series>(this);
			Printing = new PrintingManager(this);
			BackColor = Color.White;
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		public void BeginInit() { }
		public void EndInit() { Invalidate(); }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Draw(e.Graphics, ClientRectangle);
		}

		Color ColorOf(int i)
		{
			Color[] colors = PaletteCustomColors != null && PaletteCustomColors.Length > 0 ? PaletteCustomColors : DefaultColors;
			return colors[i % colors.Length];
		}

		internal void Draw(Graphics g, Rectangle r)
		{
			Font font = Font;
			int top = r.Top + 4;
			foreach (Title t in Titles)
			{
				g.DrawString(t.Text, font, Brushes.Black, r.Left + (r.Width - g.MeasureString(t.Text, font).Width) / 2, top);
				top += font.Height + 2;
			}
			// series names, one coloured square each
			int x = r.Left + 4;
			for (int s = 0; s < Series.Count; s++)
			{
				if (Series[s].ChartType == SeriesChartType.Pie || !Series[s].IsVisibleInLegend) continue;
				using (Brush b = new SolidBrush(ColorOf(s))) g.FillRectangle(b, x, top + 3, 10, 10);
				g.DrawString(Series[s].Name, font, Brushes.Black, x + 12, top);
				x += 24 + (int)g.MeasureString(Series[s].Name, font).Width;
			}
			top += 2 * font.Height;
			Rectangle area = new Rectangle(r.Left + 40, top, Math.Max(1, r.Width - 50), Math.Max(1, r.Bottom - top - font.Height - 6));
			Series pie = Series.FirstOrDefault(s => s.ChartType == SeriesChartType.Pie);
			if (pie != null) { DrawPie(g, pie, area, font); return; }

			var all = Series.SelectMany(s => s.Points).Select(p => p.YValues[0]).ToList();
			double min = Math.Min(0, all.Count > 0 ? all.Min() : 0), max = Math.Max(0, all.Count > 0 ? all.Max() : 0);
			if (max == min) max = min + 1;
			int n = Math.Max(1, Series.Max(s => (int?)s.Points.Count) ?? 1);
			Func<double, float> Y = v => (float)(area.Bottom - (v - min) / (max - min) * area.Height);
			g.DrawLine(Pens.Gray, area.Left, Y(0), area.Right, Y(0));
			g.DrawLine(Pens.Gray, area.Left, area.Top, area.Left, area.Bottom);
			g.DrawString(max.ToString("0.##"), font, Brushes.Gray, r.Left, area.Top);
			g.DrawString(min.ToString("0.##"), font, Brushes.Gray, r.Left, area.Bottom - font.Height);
			float step = (float)area.Width / n;
			int bars = Math.Max(1, Series.Count(s => s.ChartType != SeriesChartType.Line));
			int ib = 0;
			for (int s = 0; s < Series.Count; s++)
			{
				Series se = Series[s];
				bool line = se.ChartType == SeriesChartType.Line;
				using (Pen pen = new Pen(ColorOf(s), Math.Max(1, se.BorderWidth)))
				using (Brush brush = new SolidBrush(ColorOf(s)))
				{
					PointF? last = null;
					for (int i = 0; i < se.Points.Count; i++)
					{
						DataPoint p = se.Points[i];
						double v = p.YValues[0];
						float cx = area.Left + step * (i + 0.5f);
						if (line)
						{
							PointF pt = new PointF(cx, Y(v));
							if (last != null) g.DrawLine(pen, last.Value, pt);
							last = pt;
						}
						else
						{
							float w = step * 0.8f / bars, bx = area.Left + step * (i + 0.1f) + w * ib;
							float y0 = Y(0), y1 = Y(v);
							g.FillRectangle(brush, bx, Math.Min(y0, y1), Math.Max(1, w - 1), Math.Abs(y1 - y0));
							if (s == 0 && p.AxisLabel != null) g.DrawString(p.AxisLabel, font, Brushes.Black, new RectangleF(area.Left + step * i, area.Bottom + 2, step, font.Height));
						}
						if (se.IsValueShownAsLabel) g.DrawString(v.ToString("0.##"), font, Brushes.Black, cx, Y(v) - font.Height);
					}
				}
				if (!line) ib++;
			}
		}

		void DrawPie(Graphics g, Series se, Rectangle area, Font font)
		{
			double total = se.Points.Sum(p => Math.Abs(p.YValues[0]));
			int d = Math.Min(area.Height, area.Width / 2);
			Rectangle pie = new Rectangle(area.Left, area.Top, d, d);
			float start = 0;
			for (int i = 0; i < se.Points.Count; i++)
			{
				DataPoint p = se.Points[i];
				float sweep = total > 0 ? (float)(Math.Abs(p.YValues[0]) / total * 360) : 0;
				using (Brush b = new SolidBrush(ColorOf(i)))
				{
					if (sweep > 0) g.FillPie(b, pie, start, sweep);
					g.FillRectangle(b, pie.Right + 10, area.Top + i * (font.Height + 2) + 3, 10, 10);
				}
				g.DrawString((p.LegendText ?? p.AxisLabel ?? "") + "  " + p.YValues[0].ToString("0.##"), font, Brushes.Black, pie.Right + 24, area.Top + i * (font.Height + 2));
				start += sweep;
			}
		}
	}

	/// <summary>A list whose items are also found by their Name; a change repaints the owning chart.</summary>
	public class NamedCollection<T> : Collection<T> where T : ChartElement
	{
		readonly Chart m_Chart;
		internal NamedCollection(Chart chart) { m_Chart = chart; }
		public T this[string name] => this.FirstOrDefault(o => o.Name == name);
		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			if (item is Series s) s.Points.m_Chart = m_Chart;
			m_Chart?.Invalidate();
		}
	}

	public abstract class ChartElement
	{
		public string Name { get; set; }
	}

	public class ChartArea : ChartElement
	{
		public Axis AxisX { get; } = new Axis();
		public Axis AxisY { get; } = new Axis();
	}

	public class Axis
	{
		public Grid MajorGrid { get; } = new Grid();
		public Collection<CustomLabel> CustomLabels { get; } = new Collection<CustomLabel>();
	}

	public class Grid
	{
		public int LineWidth { get; set; } = 1;
	}

	public class CustomLabel
	{
		public double FromPosition, ToPosition;
		public string Text;
		public CustomLabel(double fromPosition, double toPosition, string text, int rowIndex, LabelMarkStyle markStyle)
		{
			FromPosition = fromPosition; ToPosition = toPosition; Text = text;
		}
	}

	public class Legend : ChartElement
	{
		public string DockedToChartArea { get; set; }
	}

	public class Title : ChartElement
	{
		public string Text { get; set; }
	}

	public class Series : ChartElement
	{
		public string ChartArea { get; set; }
		public string Legend { get; set; }
		public SeriesChartType ChartType { get; set; }
		public bool IsVisibleInLegend { get; set; } = true;
		public int BorderWidth { get; set; } = 1;
		public bool IsValueShownAsLabel { get; set; }
		public bool IsXValueIndexed { get; set; }
		public ChartValueType XValueType { get; set; }
		public DataPointCustomProperties EmptyPointStyle { get; } = new DataPointCustomProperties();
		public SmartLabelStyle SmartLabelStyle { get; } = new SmartLabelStyle();
		public DataPointCollection Points { get; } = new DataPointCollection();
	}

	public class DataPointCustomProperties
	{
		public bool IsValueShownAsLabel { get; set; }
	}

	public class SmartLabelStyle
	{
		public bool IsMarkerOverlappingAllowed { get; set; }
	}

	public class DataPoint
	{
		public double XValue { get; set; }
		public double[] YValues { get; set; }
		public string AxisLabel { get; set; }
		public string LegendText { get; set; }
		public DataPoint(double xValue, double yValue) { XValue = xValue; YValues = new[] { yValue }; }
	}

	public class DataPointCollection : Collection<DataPoint>
	{
		internal Chart m_Chart;

		public DataPoint Add(double y)
		{
			DataPoint p = new DataPoint(Count + 1, y);
			Add(p);
			return p;
		}

		/// <summary>x: a number, a date or a text (then shown under the point); y: any number.</summary>
		public int AddXY(object x, object y)
		{
			double dx = Count + 1;
			string label = null;
			if (x is DateTime dt) { dx = dt.ToOADate(); label = dt.ToShortDateString(); }
			else if (x is string s) label = s;
			else if (x != null) dx = Convert.ToDouble(x);
			Add(new DataPoint(dx, Convert.ToDouble(y)) { AxisLabel = label });
			return Count - 1;
		}

		protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); m_Chart?.Invalidate(); }
		protected override void ClearItems() { base.ClearItems(); m_Chart?.Invalidate(); }
	}

	/// <summary>Prints the chart as it is drawn on screen, through a print preview.</summary>
	public class PrintingManager
	{
		readonly Chart m_Chart;
		public PrintDocument PrintDocument { get; } = new PrintDocument();

		internal PrintingManager(Chart chart)
		{
			m_Chart = chart;
			PrintDocument.PrintPage += (s, e) => m_Chart.Draw(e.Graphics, e.MarginBounds);
		}

		public void PrintPreview()
		{
			using (PrintPreviewDialog dlg = new PrintPreviewDialog { Document = PrintDocument }) dlg.ShowDialog();
		}
	}
}
