// ---------------------------------------------------------------------------
using System;
using System.Collections.Generic;  // List
using System.IO;                            // File
using System.Drawing;
using System.Drawing.Printing;

namespace TelneRo
{
    //##############################################################################################
    //                                   CPrintLine2
    //##############################################################################################
    /// <summary>
    /// One element of a CLinePrinter2 document: a text, an image, a segment or a rectangle, with
    /// its page and its position on that page (1/100 inch).
    /// </summary>
    public class CPrintLine2
    {
        /// <summary>
        /// Named sizes; each value is the font size in points (SetSize(FontSize) = SetSize((int)S)).
        /// </summary>
        public enum FontSize
            { small = 7, Small = 8, Medium = 10, PRINT_FONT_REGULAR = 10 };

        internal string Text = null;
        internal Image Img = null;
        internal bool Bold = false;
        internal int Size = 10;
        internal int Page = 0;
        internal Rectangle Pos;             // Width/Height: image size, segment end, rectangle size
        internal bool Segment = false;
        internal bool Frame = false;
    }

    //##############################################################################################
    //                                   CLinePrinter2
    //##############################################################################################
    /// <summary>
    /// Page layout: lines are stored when added, each with its page and position, and painted in
    /// OnPrintPage. A line is 2 x the font size high (10 pt: 20 units). A line that would end below
    /// m_YMaxPage starts a new page at MARGE_Y. AddTextX/AddX/AddImageX place at the current Y
    /// without moving it; AddLine/AddLineX/RepeatLineX end the line. XY methods are absolute on
    /// the current page and do not move the cursor.
    /// </summary>
    public class CLinePrinter2 : PrintDocument
    {
        private const int MARGE_X = 20;
        private const int MARGE_Y = 40;

        public enum FontSize
            { Small = 8, Normal = 10 };

        private List<CPrintLine2> m_Lines = new List<CPrintLine2>();
        private int m_Size = 10;
        private int m_XPos = MARGE_X;
        private int m_YPos = MARGE_Y;
        private int m_PageCount = 0;        // index of the page being filled
        private int m_PrintPage = 0;        // index of the page being painted
        private PrinterSettings m_OwnSettings = null;
        private static string m_DefaultPrinter = null;

        public int m_YMaxPage = 1100;
        /// <summary>Set by callers before Print (true) or a preview (false).</summary>
        public bool m_MultiplePage = true;

        //----------------------------------------------------
        public CLinePrinter2() : this("Document")
        {
        }
        //----------------------------------------------------
        public CLinePrinter2(string title)
        {
            DocumentName = title;
            m_OwnSettings = PrinterSettings;
        }

        #region Printer
        //----------------------------------------------------
        // The chosen printer takes the place of the default one for the documents printed until
        // DefaultPrinterRestore.
        //----------------------------------------------------
        public static string DefaultPrinterGet()
        {
            return m_DefaultPrinter ?? new PrinterSettings().PrinterName;
        }
        public static void DefaultPrinterSet(string Name)
        {
            m_DefaultPrinter = Name;
        }
        public static void DefaultPrinterInstall(string Name)
        {
            DefaultPrinterSet(Name);
        }
        public static void SetDefaultPrinter(string Name)
        {
            DefaultPrinterSet(Name);
        }
        public static void DefaultPrinterRestore()
        {
            m_DefaultPrinter = null;
        }
        /// <summary>
        /// libgdiplus (Mono) draws as if Graphics.PageScale were 1 and places text in the image's pixels whatever
        /// the page unit: there the world transform takes the millimetre page unit and its scale, applied after the
        /// world transform as GDI+ does (as FendatraImage.PrepareGraphics2). Nothing changes on Windows.
        /// </summary>
        public static void PageScaleMono(Graphics g)
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            float k = g.PageScale * g.DpiX / 25.4f;
            g.PageUnit = GraphicsUnit.Pixel;
            g.ScaleTransform(k, k, System.Drawing.Drawing2D.MatrixOrder.Append);
        }
        public void SetLandscape(bool Landscape)
        {
            DefaultPageSettings.Landscape = Landscape;
            m_YMaxPage = Landscape ? 780 : 1100;
        }
        #endregion

        #region Position
        public void SetSize(int Size) { m_Size = Size; }
        public void SetSize(FontSize S) { m_Size = (int)S; }
        public void SetSize(CPrintLine2.FontSize S) { m_Size = (int)S; }
        public int GetY() { return m_YPos; }
        public void SetYPos(int Y) { m_YPos = Y; }
        public void MoveY(int DY) { m_YPos += DY; }
        public void GotoXY(int X, int Y) { m_XPos = X; m_YPos = Y; }
        public void SetLinePerPage(int YMax) { m_YMaxPage = YMax; }

        // Next line: a line that would end below m_YMaxPage goes to the top of a new page.
        private void NextLine(int Height)
        {
            m_YPos += Height;
            if (m_YPos + Height > m_YMaxPage)
            {
                m_PageCount++;
                m_YPos = MARGE_Y;
            }
        }
        #endregion

        #region Text
        private void Add(int X, int Y, string Text, bool Bold, int Size)
        {
            m_Lines.Add(new CPrintLine2 { Text = Text ?? "", Bold = Bold, Size = Size, Page = m_PageCount, Pos = new Rectangle(X, Y, 0, 0) });
        }
        public void AddTextXY(int X, int Y, string Text, bool Bold = false) { Add(X, Y, Text, Bold, m_Size); }
        public void AddTextX(int X, string Text, bool Bold = false) { Add(X, m_YPos, Text, Bold, m_Size); }
        public void AddX(int X, string Text, bool Bold) { AddTextX(X, Text, Bold); }
        public void AddLineX(int X, string Text, bool Bold = false)
        {
            AddTextX(X, Text, Bold);
            NextLine(2 * m_Size);
        }
        public void AddLine(string Text = "", bool Bold = false) { AddLineX(m_XPos, Text, Bold); }
        public void RepeatLineX(int X, string Pattern, int Count, bool Bold)
        {
            AddLineX(X, new System.Text.StringBuilder().Insert(0, Pattern, Math.Max(Count, 0)).ToString(), Bold);
        }
        // Same as RepeatLineX in half the current size.
        public void RepeatThinLineX(int X, string Pattern, int Count, bool Bold)
        {
            int Size = m_Size;
            m_Size = Math.Max(1, Size / 2);
            RepeatLineX(X, Pattern, Count, Bold);
            m_Size = Size;
        }
        // Lines of a text file from (X, max(Y, current Y)); a missing file prints nothing.
        public void PrintTextFile(string FileName, int X, int Y)
        {
            if (!File.Exists(FileName))
                return;
            m_YPos = Math.Max(m_YPos, Y);
            foreach (string S in File.ReadAllLines(FileName))
                AddLineX(X, S, true);
        }
        #endregion

        #region Graphics
        public void AddImageXY(int X, int Y, Image Img)
        {
            if (Img != null)
                m_Lines.Add(new CPrintLine2 { Img = Img, Page = m_PageCount, Pos = new Rectangle(X, Y, Img.Width, Img.Height) });
        }
        public void AddImageX(int X, Image Img) { AddImageXY(X, m_YPos, Img); }
        // The image of a file at (X, Y); the next line starts below it.
        public void PrintImageFile(string FileName, int X, int Y)
        {
            if (!File.Exists(FileName))
                return;
            Image Img = Image.FromFile(FileName);
            AddImageXY(X, Y, Img);
            m_YPos = Math.Max(m_YPos, Y + Img.Height);
        }
        public void AddSegment(int X1, int Y1, int X2, int Y2)
        {
            m_Lines.Add(new CPrintLine2 { Segment = true, Page = m_PageCount, Pos = new Rectangle(X1, Y1, X2, Y2) });
        }
        public void Rectangle(int X, int Y, int Width, int Height, bool Bold)
        {
            m_Lines.Add(new CPrintLine2 { Frame = true, Bold = Bold, Page = m_PageCount, Pos = new Rectangle(X, Y, Width, Height) });
        }
        #endregion

        #region Paint
        //----------------------------------------------------
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            m_PrintPage = 0;
            if (m_DefaultPrinter != null && ReferenceEquals(PrinterSettings, m_OwnSettings))
            {
                foreach (string P in PrinterSettings.InstalledPrinters)
                    if (P == m_DefaultPrinter)
                        PrinterSettings.PrinterName = P;
            }
            base.OnBeginPrint(e);
        }
        //----------------------------------------------------
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            Graphics Gr = e.Graphics;
            // Mono prints text to a real printer in points while images and lines stay in 1/100 inch
            bool MonoPrint = Type.GetType("Mono.Runtime") != null && !PrintController.IsPreview;
            using (StringFormat SF = new StringFormat())
            using (Pen Thin = new Pen(Color.Black, 1))
            using (Pen Thick = new Pen(Color.Black, 3))
            {
                SF.SetTabStops(0, new float[] { 100 });
                foreach (CPrintLine2 PL in m_Lines)
                {
                    if (PL.Page != m_PrintPage)
                        continue;
                    Rectangle R = PL.Pos;
                    if (PL.Img != null)
                        Gr.DrawImage(PL.Img, R);
                    else if (PL.Segment)
                        Gr.DrawLine(Thin, R.X, R.Y, R.Width, R.Height);
                    else if (PL.Frame)
                        Gr.DrawRectangle(PL.Bold ? Thick : Thin, R);
                    else if (PL.Text.Length > 0)
                    {
                        if (MonoPrint) Gr.ScaleTransform(0.72f, 0.72f);
                        using (Font F = new Font("Verdana", PL.Size, PL.Bold ? FontStyle.Bold : FontStyle.Regular))
                            Gr.DrawString(PL.Text, F, Brushes.Black, R.X, R.Y, SF);
                        if (MonoPrint) Gr.ResetTransform();
                    }
                }
            }
            m_PrintPage++;
            e.HasMorePages = m_Lines.Exists(PL => PL.Page >= m_PrintPage);
            base.OnPrintPage(e);
        }
        #endregion
    }
}
