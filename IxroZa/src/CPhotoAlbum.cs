using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelneRo;

namespace IxroZa
{
	/// <summary>
	/// Photos and documents of the products and lots: photos in the album folder (PHOTO_COMMON
	/// or .\PHOTOS) named by product id or reference, PDF documents and lot certificates in
	/// .\DOCUMENTS named by reference or lot name.
	/// </summary>
	public static class CPhotoAlbum
	{
		public const int DIMENSION = 200;
		static readonly string[] IMAGES = { ".jpg", ".jpeg", ".png", ".bmp", ".gif" };

		static string PhotoFolder() { return Tools.IsValidString(CConfig.PhotoCommon) ? CConfig.PhotoCommon : Path.Combine(Environment.CurrentDirectory, "PHOTOS"); }
		static string DocFolder() { return Path.Combine(Environment.CurrentDirectory, "DOCUMENTS"); }

		/// <summary>File name part of a key: characters not allowed in a file name become '_'.</summary>
		static string Key(string Name)
		{
			foreach (char c in Path.GetInvalidFileNameChars()) Name = Name.Replace(c, '_');
			return Name;
		}

		static string FindPhoto(string Name)
		{
			if (!Tools.IsValidString(Name)) return null;
			foreach (string ext in IMAGES)
			{
				string f = Path.Combine(PhotoFolder(), Key(Name) + ext);
				if (File.Exists(f)) return f;
			}
			return null;
		}

		/// <summary>Photo file of the product with this id, null when none.</summary>
		public static string GetPhotoFile(int Id) { return FindPhoto(Id.ToString()); }

		/// <summary>Photo file of the product with this reference, null when none.</summary>
		public static string GetPhotoFile(string Reference) { return FindPhoto(Reference); }

		public static string GetPhotoFile(CProduct Prod)
		{
			if (Prod == null) return null;
			return FindPhoto(Prod.Reference) ?? FindPhoto(Prod.Id.ToString());
		}

		/// <summary>Copies a file the user picks into Folder as Name + its extension: 0 done, 1 cancelled, 2 copy failed.</summary>
		static int Import(Form Parent, string Filter, string Folder, string Name, bool Pdf)
		{
			using (OpenFileDialog d = new OpenFileDialog())
			{
				d.Filter = Filter;
				if (d.ShowDialog(Parent) != DialogResult.OK) return 1;
				try
				{
					Directory.CreateDirectory(Folder);
					string ext = Pdf ? ".pdf" : Path.GetExtension(d.FileName).ToLower();
					foreach (string old in IMAGES)
						if (!Pdf && File.Exists(Path.Combine(Folder, Name + old))) File.Delete(Path.Combine(Folder, Name + old));
					File.Copy(d.FileName, Path.Combine(Folder, Name + ext), true);
					return 0;
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message);
					return 2;
				}
			}
		}

		const string IMAGE_FILTER = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif";

		/// <summary>Links a photo to the product with this id.</summary>
		public static int CreatePhoto(Form Parent, int Id) { return Import(Parent, IMAGE_FILTER, PhotoFolder(), Id.ToString(), false); }

		/// <summary>Links a photo to the product (by reference; by id when ById).</summary>
		public static int CreatePhoto(Form Parent, CProduct Prod, bool ById)
		{
			return Import(Parent, IMAGE_FILTER, PhotoFolder(), Key(ById ? Prod.Id.ToString() : Prod.Reference), false);
		}

		/// <summary>Archives a document (certificate) under Name; false when none was given.</summary>
		public static bool DocumentCreate(Form Parent, string Name)
		{
			return Import(Parent, "PDF|*.pdf", DocFolder(), Key(Name), true) == 0;
		}

		/// <summary>Path of the document archived under Name.</summary>
		public static string GetPDF(string Name) { return Path.Combine(DocFolder(), Key(Name) + ".pdf"); }

		/// <summary>Document of the product, null when none.</summary>
		public static string GetPdfFile(CProduct Prod)
		{
			string f = GetPDF(Prod.Reference);
			return File.Exists(f) ? f : null;
		}

		public static int CreatePdf(Form Parent, CProduct Prod) { return Import(Parent, "PDF|*.pdf", DocFolder(), Key(Prod.Reference), true); }

		/// <summary>Shows that the product has a document (its file name in the box): 0 shown, 1 none.</summary>
		public static int SafePdfLoad(CProduct Prod, PictureBox Box)
		{
			string f = GetPdfFile(Prod);
			if (f == null) return 1;
			Bitmap b = new Bitmap(Math.Max(Box.Width, 10), Math.Max(Box.Height, 10));
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.White);
				g.DrawString("PDF\r\n" + Path.GetFileName(f), SystemFonts.DefaultFont, Brushes.Black, 4, 4);
			}
			Box.Image = b;
			Box.Tag = f;
			return 0;
		}

		/// <summary>Loads a photo without keeping its file locked; false when it cannot be read.</summary>
		public static bool SafePhotoLoad(string FileName, PictureBox Box)
		{
			if (!Tools.IsValidString(FileName) || !File.Exists(FileName)) return false;
			try
			{
				using (MemoryStream m = new MemoryStream(File.ReadAllBytes(FileName)))
					Box.Image = new Bitmap(Image.FromStream(m));
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>Shows the product's web photo (URL kept in a reference column).</summary>
		public static void WebPhotoLoad(string Url, WebBrowser Browser)
		{
			if (!Tools.IsValidString(Url)) return;
			try { Browser.Navigate(Url); }
			catch (Exception e) { MessageBox.Show(e.Message); }
		}
	}
}
