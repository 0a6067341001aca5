using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;


namespace TelneRo
{
	public class FendatraImage {
		/// <summary>
		/// Under Mono a font is as many world units high as pixels at 96 dpi in the target's unit (image pixels, printer
		/// points), whatever the page unit and scale: the font made to print at F's size on g (F itself elsewhere).
		/// </summary>
		public static Font MonoFont(Graphics g, Font F) {
			if (System.Type.GetType("Mono.Runtime") == null) return F;
			float[] m = g.Transform.Elements;
			float k = (g.PageUnit == GraphicsUnit.Point ? 0.75f : 1) / (float)System.Math.Sqrt(m[0] * m[0] + m[1] * m[1]);
			return k == 1 ? F : new Font(F.FontFamily, F.Size * k, F.Style);
		}
		/// <summary>
		/// Without print arguments it draws into the given image and shows it in the picture box
		/// when one is given.
		/// </summary>
		public static Graphics PrepareGraphics2(PrintPageEventArgs ev, Image Image1, PictureBox pict, bool Rotation)
		{
			Graphics g = null;
			if (ev == null) {
				if (pict != null) pict.Image = Image1;
				g = Graphics.FromImage(Image1);
			} else
				g = ev.Graphics;
			if (Rotation) {
				// Shift then rotate by 90 degrees turns the page to landscape; the shift is
				// applied before rotation and is in device units as set at that point.
				g.TranslateTransform(100, 0);
				g.RotateTransform(90);
			}
			g.PageUnit = GraphicsUnit.Millimeter;
			// Half-millimetre units: a coordinate of 200 lands 100 mm from the origin.
			g.PageScale = (float)0.5;
			// Mono places text in the unit of the target (image pixels, printer points) whatever the page unit: the
			// page unit goes into the world transform, and the fonts drawn here are made by MonoFont.
			if (System.Type.GetType("Mono.Runtime") != null) {
				g.PageUnit = ev == null ? GraphicsUnit.Pixel : GraphicsUnit.Point;
				float k = (ev == null ? g.DpiX : 72f) / 25.4f / 2;
				g.ScaleTransform(k, k, MatrixOrder.Append);
			}
			return g;
		}

		public static Graphics PrepareGraphics(PrintPageEventArgs ev, Image Image1, PictureBox pict, bool Rotation) {
			Graphics g = PrepareGraphics2(ev, Image1, pict, Rotation);
			if (g != null) g.Clear(Color.White);
			return g;
		}

		/// <summary>
		/// Fits the image inside MaxX by MaxY keeping its aspect ratio, using the larger of the two
		/// shrink ratios; for example 800x600 into 400x400 gives ratio 2 and 400x300.
		/// </summary>
		public static Image ScaleByPercent(Image img, int MaxX, int MaxY) {
			int OriginalWidth = img.Width;
			int OriginalHeight = img.Height;

			double ratio = 100;
			double ratioX = (double)OriginalWidth / (double)MaxX;
			double ratioY = (double)OriginalHeight / (double)MaxY;

			if (ratioX > ratioY)
				ratio = ratioX;
			else
				ratio = ratioY;


			int sourceX = 0, sourceY = 0;
			int destX = 0, destY = 0;
			// Truncation can give 0 for a very thin image, which the Bitmap constructor rejects.
			int destWidth = (int)(OriginalWidth / ratio);
			int destHeight = (int)(OriginalHeight / ratio);

			Bitmap bmp = new Bitmap(destWidth, destHeight,
				PixelFormat.Format24bppRgb);
			bmp.SetResolution(img.HorizontalResolution, img.VerticalResolution);
			Graphics g = Graphics.FromImage(bmp);
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.DrawImage(img, new Rectangle(destX, destY, destWidth, destHeight),
				new Rectangle(sourceX, sourceY, OriginalWidth, OriginalHeight),
				GraphicsUnit.Pixel);
			g.Dispose();

			return bmp;
		}

		public static void Resize(string OriginalFile, string NewFile, int MaxWidth, int MaxHeight) {
			using (Image img = Image.FromFile(OriginalFile))
			using (Image img2 = FendatraImage.ScaleByPercent(img, MaxWidth, MaxHeight))
				img2.Save(NewFile);
		}

		public static Image Resize(Image originalImage, int height, int width) {
			return new Bitmap(originalImage, new Size(width, height));
		}

		public static Image ResizeKeepProportion(Image originalImage, int newHeight) {
			// Width follows the aspect ratio; for example 400x200 at height 50 gives width 100.
			decimal propo = ((decimal)originalImage.Width / originalImage.Height);
			decimal lWidth = newHeight * propo;
			return Resize(originalImage, newHeight, (int)lWidth);
		}

		/// <summary>
		/// Trims white borders; any pixel not exactly opaque white counts as content, so
		/// transparent pixels are kept.
		/// </summary>
		public static Bitmap CropToContent(Bitmap sourceBmp) {
			int minX = sourceBmp.Width;
			int minY = sourceBmp.Height;
			int maxX = 0;
			int maxY = 0;

			// Search for non-white pixels
			for (int y = 0; y < sourceBmp.Height; y++) {
				for (int x = 0; x < sourceBmp.Width; x++) {
					// GetPixel per pixel is slow on large images.
					if (sourceBmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) {
						if (x < minX) minX = x;
						if (y < minY) minY = y;
						if (x > maxX) maxX = x;
						if (y > maxY) maxY = y;
					}
				}
			}

			// No non-white pixel found ? return the original image
			if (maxX < minX || maxY < minY)
				return sourceBmp;

			// We have a rectangle to crop
			int cropWidth = maxX - minX + 1;
			int cropHeight = maxY - minY + 1;
			Rectangle cropRect = new Rectangle(minX, minY, cropWidth, cropHeight);

			// Create a new Bitmap for cropped image
			Bitmap cropped = new Bitmap(cropRect.Width, cropRect.Height);

			using (Graphics g = Graphics.FromImage(cropped)) {
				g.DrawImage(sourceBmp, new Rectangle(0, 0, cropped.Width, cropped.Height), cropRect, GraphicsUnit.Pixel);
			}

			// The source is disposed when a cropped copy is returned, but returned unchanged
			// otherwise, so the caller must not use the original afterwards.
			sourceBmp.Dispose();
			return cropped;
		}

	}
}
