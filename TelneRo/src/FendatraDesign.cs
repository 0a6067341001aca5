/*
 * Sets colours and looks on WinForms forms and their child controls, and holds small colour and
 * image helpers. The ChangeAppearance and ChangeAppearance2 overloads turn numbers or colours into
 * a form colour and a button colour. They then make two recursive passes over the control tree:
 * ResetAllControlsBackColor2 first, then ResetAllControlsForeColor. The second pass reads the
 * BackColor values the first one wrote, so it must run after it. GetColorFromString, ColorFromHexa
 * and GetPalette read hex text into opaque colours.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace TelneRo
{

	public class FendatraDesign
	{

		/// <summary>
		/// Maps a small theme number to a named colour. Zero, and any number without a case such as
		/// 13 or -1, returns DefaultColor unchanged.
		/// </summary>
		public static Color GetColorFromNum (int Num, Color DefaultColor)
		{
			Color mycolor = DefaultColor;

			switch (Num) {
				case 0:
					break;
				case 1:
					mycolor = Color.LightCyan;
					break;
				case 2:
					mycolor = Color.AntiqueWhite;
					break;
				//' pale yellow
				case 3:
					mycolor = Color.DarkTurquoise;
					break;
				case 4:
					mycolor = Color.PaleGreen;
					break;
				case 5:
					mycolor = Color.MediumPurple;
					break;
				case 6:
					mycolor = Color.DarkMagenta;
					break;
				case 7:
					mycolor = Color.Pink;
					break;
				case 8:
					mycolor = Color.White;
					break;
				case 9:
					mycolor = Color.Black;
					break;
				case 10:
					mycolor = Color.Navy;
					break;
				case 11:
					mycolor = Color.Lime;
					break;
				case 12:
					mycolor = Color.HotPink;
					break;
			}
			return (mycolor);
		}

		/// <summary>
		/// If the image cannot be loaded, the button gets a null image and the flat, borderless
		/// styling is still applied. The border colour has alpha 0, so it is fully transparent.
		/// </summary>
		private void SetButton (Button Bt, string ImagePath)
		{
			Image img = null;
			try {
				img = Image.FromFile(ImagePath);
			} catch {
				//image not found
			}

			Bt.Image = img;
			Bt.TabStop = false;
			Bt.FlatStyle = FlatStyle.Flat;
			Bt.FlatAppearance.BorderSize = 0;
			Bt.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
		}

		/// <summary>
		/// Builds a new balloon tooltip that appears after half a second. The caller owns it and
		/// attaches it to controls.
		/// </summary>
		public static ToolTip MyToolTip ()
		{
			ToolTip toolTip1 = new ToolTip();
			toolTip1.InitialDelay = 500;
			toolTip1.IsBalloon = true;
			toolTip1.UseAnimation = true;
			return (toolTip1);
		}

		/// <summary>
		/// A file that fails to load leaves the button's BackgroundImage as it was, but the Popup
		/// style is still set.
		/// </summary>
		public static void InitFace (System.Windows.Forms.Button button, string image)
		{
			button.FlatStyle = FlatStyle.Popup;
			try {
				button.BackgroundImage = Image.FromFile(image);
			} catch {
			}
		}

		/// <summary>
		/// A null image returns before the style changes, so ResetAllControlsBackColor can pass
		/// null to leave buttons untouched.
		/// </summary>
		public static void InitFace (System.Windows.Forms.Button button, System.Drawing.Image image)
		{
			if (image == null) {
				return;
			}
			button.FlatStyle = FlatStyle.Popup;
			try {
				button.BackgroundImage = image;
			} catch {
			}
		}
		//' Controls color

		public static void ResetAllControlsBackColor (System.Windows.Forms.Control control, Color col1, Image img)
		{
			// Recurses through containers. Buttons get the image and are not descended into, and
			// TextBox and ComboBox children keep their own colours.
			control.BackColor = col1;
			if (control.HasChildren) {
				foreach (Control c in control.Controls) {
					if (c is System.Windows.Forms.Button) {
						InitFace((System.Windows.Forms.Button)c, img);
					} else if (c is System.Windows.Forms.TextBox | c is ComboBox) {
						continue;
					} else {
						ResetAllControlsBackColor(c, col1, img);
					}
				}
			}
		}

		private static int GetColorSum (Color Col)
		{
			return Col.R + Col.G + Col.B;
		}

		/// <summary>
		/// The threshold is on the plain R+G+B sum, whose maximum is 765. For example (200,200,140)
		/// sums to 540 and counts as dark.
		/// </summary>
		public static bool IsDarkColor (Color Col)
		{
			int n = GetColorSum(Col);
			if (n < 550) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Weighted luma scaled to 0..1. Mid grey (128,128,128) gives about 0.502, so it counts as
		/// light.
		/// </summary>
		public static bool IsDarkColor2 (Color col)
		{
			double a = (0.299 * col.R + 0.587 * col.G + 0.114 * col.B) / 255;
			if (a > 0.5)
				return false;
			return true;
		}

		public static Image InvertImageColor (Image image)
		{
			if (image == null)
				image = Image.FromFile("dummy.bmp");
			// Pixels are edited on a new Bitmap copy, so the caller's image is not changed. RGB is
			// inverted, alpha is kept, and fully transparent pixels are skipped.
			Bitmap bitmap = new Bitmap(image);
			for (int y = 0; y < bitmap.Height; y++) {
				for (int x = 0; x < bitmap.Width; x++) {
					Color px = bitmap.GetPixel(x, y);
					if (px.A != 0) {
						int r = 255 - px.R;
						int g = 255 - px.G;
						int b = 255 - px.B;
						Color color = Color.FromArgb((int)px.A, r, g, b);
						bitmap.SetPixel(x, y, color);
					} //If
				} //For x
			} //For y
			return (bitmap);
		}

		public static void FlatButton (System.Windows.Forms.Button btn, Color c2)
		{
			btn.BackColor = c2;
			btn.FlatStyle = FlatStyle.Flat;
			btn.FlatAppearance.BorderSize = 0;
			return;
		}

		/// <summary>
		/// Buttons are recoloured only when colorButton differs from SystemColors.Control. A
		/// nonzero style keeps the border and makes it black, while zero removes it. Other controls
		/// take colorControl and pass it down to their children. RichTextBox, TextBox, ListBox,
		/// ComboBox, DataGridView and NumericUpDown children are skipped and keep their own
		/// colours.
		/// </summary>
		public static void ResetAllControlsBackColor2 (System.Windows.Forms.Control control, Color colorControl, Color colorButton, int style = 0)
		{
			if (control is System.Windows.Forms.Button) {
				if (colorButton != System.Drawing.SystemColors.Control) {
					control.BackColor = colorButton;
					((System.Windows.Forms.Button)control).FlatStyle = System.Windows.Forms.FlatStyle.Flat;
					if (style != 0)
						((System.Windows.Forms.Button)control).FlatAppearance.BorderColor = System.Drawing.Color.Black; else
						((System.Windows.Forms.Button)control).FlatAppearance.BorderSize = 0;
				}
				// Buttons that carry an image put it at the left and the text at the right,
				// whether or not they were recoloured.
				if (((System.Windows.Forms.Button)control).Image != null) {
					((System.Windows.Forms.Button)control).TextAlign = System.Drawing.ContentAlignment.MiddleRight;
					((System.Windows.Forms.Button)control).ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				}
			} else {
				control.BackColor = colorControl;
				if (control.HasChildren) {
					foreach (Control myC in control.Controls) {
						if (myC is System.Windows.Forms.RichTextBox) {
						} else if (myC is System.Windows.Forms.TextBox) {
						} else if (myC is System.Windows.Forms.ListBox) {
						} else if (myC is System.Windows.Forms.ComboBox) {
						} else if (myC is System.Windows.Forms.DataGridView) {
						} else if (myC is System.Windows.Forms.NumericUpDown) {
						} else {
							ResetAllControlsBackColor2(myC, colorControl, colorButton, style);
						}
					}
				}
			}
		}

		public static Color ColorFromString (string sColor)
		{
			// An unknown name is read as hex instead.
			Color myColor = Color.FromName(sColor);
			if (!myColor.IsKnownColor)
				myColor = GetColorFromString(sColor);
			return (myColor);
		}

		public static void ResetAllControlsForeColor (System.Windows.Forms.Control control)
		{
			// Each control starts black and becomes white on a dark background. TextBox, ComboBox
			// and DataGridView stay black. Recursion still goes into every child, including those
			// the back-colour pass skipped.
			control.ForeColor = Color.Black;
			if (IsDarkColor2(control.BackColor)) {
				if (!(control is System.Windows.Forms.TextBox | control is ComboBox | control is System.Windows.Forms.DataGridView)) {
					control.ForeColor = Color.White;
				}
			}
			if (control.HasChildren) {
				foreach (Control myC in control.Controls) {
					ResetAllControlsForeColor(myC);
				}
			}
		}

		public static void ResetAllControlsBackColor2 (System.Windows.Forms.Control control, Color colorControl, Color colorButton, bool style = false)
		{
			// Forwards with style 0, so buttons end up flat and borderless.
			ResetAllControlsBackColor2(control, colorControl, colorButton, 0);
		}

		public static Color GetColorFromString (string HexColor)
		{
			if (!Tools.IsValidString2(HexColor))
				return (Color.White);
			// An eight-digit ARGB string loses its first two characters. For example "FF336699"
			// becomes "336699", and the alpha is always forced to FF below.
			if (HexColor.Length > 6)
				HexColor = HexColor.Substring(2);
			// keep "FF" which is interpreted as opaque
			long Col = (long)(0xFF000000);
			try {
				Col += int.Parse(HexColor, System.Globalization.NumberStyles.HexNumber);
			} catch {
				// Text that does not parse gives opaque gray rather than an exception.
				Col = (long)(0xFF808080);
				// gray
			}
			return (Color.FromArgb((int)Col));
		}

		/// <summary>
		/// changes colors following an integer WColor/BColor between 0 and 50
		/// Examples: http://colorbrewer2.org
		/// </summary>
		public static void ChangeAppearance (System.Windows.Forms.Form MyForm, int WColor, int BColor, int style = 0)
		{
			Color couleurFond = MyForm.BackColor;
			Color couleurControles = System.Drawing.SystemColors.Control;
			// Values 0 to 49 go through GetColorFromNum, where 13 to 49 fall back to
			// SystemColors.Control. Other values are read as 0xRRGGBB with full alpha, for example
			// 0x336699 gives FF336699.
			if (WColor >= 0 && WColor < 50) {
				couleurFond = GetColorFromNum(WColor, System.Drawing.SystemColors.Control);
			} else {
				long c = 0xFF000000 + WColor;
				couleurFond = Color.FromArgb((int)c);
			}

			if (BColor >= 0 && BColor < 50) {
				couleurControles = GetColorFromNum(BColor, System.Drawing.SystemColors.Control);
			} else {
				long c = 0xFF000000 + (long)BColor;
				couleurControles = Color.FromArgb((int)c);
			}
			ResetAllControlsBackColor2(MyForm, couleurFond, couleurControles, style);
			ResetAllControlsForeColor(MyForm);
		}

		public static void ChangeAppearance (Form form, int style = 0)
		{
			Color colorForm = form.BackColor;
			// Requires at least one child control. The first child's colour is used as the button
			// colour.
			Color colorControls = form.Controls[0].BackColor;
			ChangeAppearance(form, colorForm, colorControls, style);
		}

		public static void ChangeAppearance (System.Windows.Forms.Form MyForm, System.Drawing.Color WColor, System.Drawing.Color BColor, int style = 0)
		{
			// When both colours are nearly black, with an RGB sum under 50, they are replaced by
			// Orchid and LightGray. This keeps the form readable.
			MyForm.StartPosition = FormStartPosition.CenterParent;
			int colWColor = GetColorSum(WColor);
			int colBColor = GetColorSum(BColor);
			//' to PURPLE
			if (colWColor < 50 & colBColor < 50) {
				WColor = Color.Orchid;
				BColor = Color.LightGray;
			}
			ResetAllControlsBackColor2(MyForm, WColor, BColor, style);
			ResetAllControlsForeColor(MyForm);
		}
		public static void ChangePanelColor (System.Windows.Forms.Panel panel, Color PColor)
		{
			panel.BackColor = PColor;
			// Only a light panel has its text set to black. A dark panel keeps whatever ForeColor
			// it had.
			if (!IsDarkColor2(PColor)) {
				panel.ForeColor = Color.Black;
			}
		}

		/// <summary>
		/// Same as previous one with Control instead of Form as first parameter
		/// </summary>
		public static void ChangeAppearance2 (System.Windows.Forms.Control MyForm, System.Drawing.Color WColor, System.Drawing.Color BColor, int style = 0)
		{
			int colWColor = GetColorSum(WColor);
			int colBColor = GetColorSum(BColor);
			//' to PURPLE
			if (colWColor < 50 & colBColor < 50) {
				WColor = Color.Orchid;
				BColor = Color.LightGray;
			}
			ResetAllControlsBackColor2(MyForm, WColor, BColor, style);
			ResetAllControlsForeColor(MyForm);
		}

		/// <summary>
		/// Like the Form overload, this needs form.Controls[0] to exist. It does not change
		/// StartPosition.
		/// </summary>
		public static void ChangeAppearance2 (Control form, int style = 0)
		{
			Color colorForm = form.BackColor;
			Color colorControls = form.Controls[0].BackColor;
			ChangeAppearance2(form, colorForm, colorControls, style);
		}

		public static Color ColorFromHexa (string HexColor)
		{
			// If parsing fails, a message box shows the bad text and the default 0x00FFFFFF stays.
			// With alpha added, that becomes opaque white.
			int col = 0x00FFFFFF;
			try {
				col = int.Parse(HexColor, System.Globalization.NumberStyles.HexNumber);
			} catch {
				MessageBox.Show("Couleur de famille incorrecte: " + HexColor);
			}
			long Ncol = 0xFF000000 + (long)col;
			return Color.FromArgb((int)Ncol);
		}

		public static List<Color> GetPalette (string FileName)
		{
			List<Color> mylist = new List<Color>();
			// A missing palette file is first created with six default hex colours, so there is
			// always something to read.
			if (!System.IO.File.Exists(FileName)) {
				FendatraFile.StringToFile("00FF00\r\n" + "00FFFF\r\n" + "FFFF00\r\n" + "F0FFF0\r\n" + "F000F0\r\n" + "FFFFFF\r\n", FileName);
			}
			StreamReader sr = new StreamReader(FileName);
			while (!sr.EndOfStream) {
				string str = sr.ReadLine();
				// Reading stops at the first line shorter than five characters, so a blank line
				// ends the palette.
				if (str.Length < 5) {
					break;
				}
				// Anything after a '#' or a space is dropped. For example "00FF00 # green" yields
				// "00FF00".
				string[] tab = str.Split(new char[] { '#', ' ' });
				str = tab[0];
				mylist.Add(ColorFromHexa(str));
			}
			sr.Close();
			return (mylist);
		}


		public static System.Windows.Forms.DialogResult ShowForm (System.Windows.Forms.Form MotherForm, System.Windows.Forms.Form ChildForm)
		{
			// The parent is dimmed while the modal child is open and restored to full opacity
			// after ShowDialog returns.
			MotherForm.Opacity = 0.85;
			System.Windows.Forms.DialogResult DR = ChildForm.ShowDialog(MotherForm);
			try {
				MotherForm.Opacity = 1;
			} catch {
			}
			return (DR);
		}

		public static bool TestMyFont (string fontName)
		{
			System.Drawing.Text.InstalledFontCollection MyInstalledFontCollection = new System.Drawing.Text.InstalledFontCollection();
			System.Drawing.FontFamily[] MyFontFamilies = MyInstalledFontCollection.Families;
			//' Get the array of FontFamily objects.
			foreach (System.Drawing.FontFamily MyFontFamily in MyFontFamilies) {
				// The name must match exactly, including case.
				if (MyFontFamily.Name == fontName)
					return true;
			}
			return false;
		}


		/// <summary>
		/// Obtains the best representative color that is in a Bitmap preferably when it is used as a background image with constant color.
		/// </summary>
		/// <param name="bmp"> Imagen de Mapa de Bits</param>
		/// <returns>Color Promdedio de la Imágen</returns>
		public static System.Drawing.Color GetAverageColorFromImage (System.Drawing.Bitmap bmp)
		{
			int width = bmp.Width;
			int height = bmp.Height;
			long r = 0;
			long g = 0;
			long b = 0;
			// Sums are kept in long so large images do not overflow. Pixels with alpha under 20
			// are left out. For example, one (255,0,0) pixel and one (0,0,255) pixel average to
			// (127,0,127).
			int total = width * height;
			//two-dimensional for loop to iterate over all pixels in an image pixel-by-pixel
			int COUNT = 0;
			for (int y = 0; y < height; y++) {
				for (int x = 0; x < width; x++) {
					Color bitmap_pixel = bmp.GetPixel(x, y);
					if (bitmap_pixel.A < 20) {
						//too transparent
						continue;
					}
					r += (int)bitmap_pixel.R;
					g += (int)bitmap_pixel.G;
					b += (int)bitmap_pixel.B;
					COUNT += 1;
				}
			}
			// If every pixel was too transparent, the divisor becomes 1 and the result is black.
			if (COUNT == 0)
				COUNT = 1;
			int meanr = (int)(r / COUNT);
			int meang = (int)(g / COUNT);
			int meanb = (int)(b / COUNT);
			return (Color.FromArgb(meanr, meang, meanb));
		}

		/// <summary>
		/// Extracts the average color of a Control BackgroundImage (PictureBox control form and Form for example), then converts
		/// it in light or dark thanks to IsDarkColor2
		/// </summary>
		/// <param name="control">Control a modifier</param>
		public static void SetTextColorFromControlBackgroundImage (System.Windows.Forms.Control control)
		{
			if (control.BackgroundImage == null)
				return;
			// The cast requires the background image to be a Bitmap. Text turns white on a dark
			// average colour and black otherwise.
			Color cav = GetAverageColorFromImage((System.Drawing.Bitmap)control.BackgroundImage);
			if (IsDarkColor2(cav)) {
				control.ForeColor = System.Drawing.Color.White;
			} else {
				control.ForeColor = System.Drawing.Color.Black;
			}
		}
		
	}
}
