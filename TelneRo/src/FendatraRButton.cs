/*
 * Shapes a button into a rounded rectangle on every paint and inverts its image once when the
 * image's average brightness matches the background's. OnPaint builds the outline path, clips the
 * control to it, and then runs the one-time image check.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TelneRo
{
	public class FendatraRButton : Button
	{
		private int _borderRadius = 5;
		private bool m_blockAlreadyRepainted = false;

		public FendatraRButton()
		{
		}

		public int BorderRadius
		{
			get { return _borderRadius; }
			set { _borderRadius = value; }
		}

		/// <summary>
		/// Draws four quarter arcs clockwise from the top-left corner, with a diameter of twice the
		/// radius, so a radius of 7 uses 14-pixel corner squares.
		/// </summary>
		private GraphicsPath GetFigurePath(Rectangle rect, float radius)
		{
			GraphicsPath path = new GraphicsPath();
			float diameter = radius * 2f;
			path.AddArc(rect.X, rect.Y, diameter, diameter, 180f, 90f);
			path.AddArc(rect.Right - diameter, rect.Y, diameter, diameter, 270f, 90f);
			path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0f, 90f);
			path.AddArc(rect.X, rect.Bottom - diameter, diameter, diameter, 90f, 90f);
			path.CloseFigure();
			return path;
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			Rectangle rectSurface = ClientRectangle;
			int penWidth = 2;
			// This overrides any BorderRadius value that was set, so a height of 34 gives 7 and a
			// height of 29 gives 5.
			if (Height < 30) _borderRadius = 5;
			else _borderRadius = 7;

			using (GraphicsPath pathSurface = GetFigurePath(rectSurface, _borderRadius))
			using (Pen penSurface = new Pen(Parent.BackColor, penWidth))
			{
				pevent.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				// Clipping the control's region to the path cuts off the square corners, and the
				// outline drawn in the parent's back colour covers the edge.
				Region = new Region(pathSurface);
				pevent.Graphics.DrawPath(penSurface, pathSurface);
			}

			// The flag set here stops later paints from inverting the image back again.
			if (ImageNeedsRepainting())
			{
				Image = FendatraDesign.InvertImageColor(Image);
				m_blockAlreadyRepainted = true;
			}
		}

		/// <summary>
		/// Returns true only when the image and the background are both dark or both light;
		/// otherwise it sets the flag so the check is not run again.
		/// </summary>
		private bool ImageNeedsRepainting()
		{
			if (Image == null) return false;
			if (m_blockAlreadyRepainted) return false;

			bool darkBackground = FendatraDesign.IsDarkColor2(BackColor);
			Bitmap bitmap = new Bitmap(Image);
			Color averageColor = FendatraDesign.GetAverageColorFromImage(bitmap);
			bitmap.Dispose();
			bool darkImage = FendatraDesign.IsDarkColor(averageColor);
			if (darkBackground == darkImage) return true;

			m_blockAlreadyRepainted = true;
			return false;
		}
	}
}
