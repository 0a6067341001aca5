// ---------------------------------------------------------------------------
using System;// Exception
using System.Diagnostics;// Trace
using System.Collections.Generic;  // List
using System.IO;                            // pour StreamReader
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing;
using System.Drawing.Printing;

namespace TelneRo
{

    //##############################################################################################
    //                                   CLinePrinter
    //##############################################################################################
    public class CLinePrinter : PrintDocument
    {
        /// <summary>
        /// MARGE_X is both the left margin for every line and the vertical step after a non-Huge
        /// line. MARGE_Y is the top margin and the step after a Huge line.
        /// </summary>
        private const int MARGE_X = 20;
        private const int MARGE_Y = 40;
        private const int MAX_LINES = 100;

        /// <summary>
        /// Only Huge changes the rendering, because Small, Normal and Large all draw with the
        /// 10-point fonts in PrintNextLine.
        /// </summary>
        public enum FontSize
            { Small = 0, Normal, Large, Huge };
        /// <summary>
        /// The size is static, so a size set on any instance applies to lines later added to every
        /// instance.
        /// </summary>
        private static CLinePrinter.FontSize m_CurrentFontSize = CLinePrinter.FontSize.Normal;
        /// <summary>
        /// Each AddLine copies the current size into its CPrintLine, so a change affects only the
        /// lines added after it.
        /// </summary>
        public void SetSize(FontSize S)
        {
            m_CurrentFontSize = S;
        }
        /// <summary>
        /// This is the vertical drawing cursor. It is reset to MARGE_Y before each print run and
        /// advanced by PrintNextLine.
        /// </summary>
        private int m_YPos = MARGE_Y;
        private int m_XPos = MARGE_X;

        private Font normalFont = new Font("Verdana", 10);
        private Font boldFont = new Font("Verdana", 10, FontStyle.Bold);
        private Font hugenormalFont = new Font("Verdana", 20);
        private Font hugeboldFont = new Font("Verdana", 20, FontStyle.Bold);

        /// <summary>
        /// Each instance is one queued line, holding its text, its boldness and the size captured
        /// when it was added. The constructors that take no size leave it at Normal.
        /// </summary>
        class CPrintLine
        {
            public string Text = "";
            public bool Bold = false;
            public System.Drawing.Brush InkBrush = Brushes.Black;
            public System.Drawing.Point Position = new System.Drawing.Point();
            public FontSize Size = FontSize.Normal;
            public CPrintLine(string str, bool bold)
            {
                Text = str; Bold = bold;
            }
            public CPrintLine(string str)
            {
                Text = str; Bold = false;
            }
            public CPrintLine(string str, bool bold, FontSize S)
            {
                Text = str; Bold = bold; Size = S;
            }
            public CPrintLine(string str, bool bold, System.Drawing.Point Pos)
            {
                Text = str; Bold = bold; Position = Pos;
            }
        }
        /// <summary>
        /// The lines are kept in the order they were added. Nothing removes them, so previewing and
        /// then printing renders the same content.
        /// </summary>
        List<CPrintLine> m_Page = new List<CPrintLine>();
        //----------------------------------------------------
        public CLinePrinter(string line1, string line2)
        {
            m_YPos = MARGE_Y;
            this.DocumentName = "My Simple Document";
        }
        //----------------------------------------------------
        // La première ligne s'appelle sur "OK" du PrintDialog
        //----------------------------------------------------
        protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            // Each rendering starts at the top, with the fonts that the last page released.
            m_YPos = MARGE_Y;
            normalFont = new Font("Verdana", 10);
            boldFont = new Font("Verdana", 10, FontStyle.Bold);
        }
        //----------------------------------------------------
        public int AddLine(string line)
        {
            // Both overloads always return 0 and use the size last set through SetSize. This one
            // adds the line in regular weight.
            m_Page.Add(new CPrintLine(line, false, m_CurrentFontSize));
            return 0;
        }
        //----------------------------------------------------
        public int AddLine(string line, bool Bold)
        {
            m_Page.Add(new CPrintLine(line, Bold, m_CurrentFontSize));
            return 0;
        }
        //----------------------------------------------------
        private void PrintNextLine(System.Drawing.Graphics Gr, CPrintLine PL)
        {
            // Each line is drawn at the shared cursor, which then steps down. A Normal line drawn
            // at y = 40 leaves the cursor at 60, and a Huge line drawn at 40 leaves it at 80.
            if (PL.Size == FontSize.Huge)
            {
                if (PL.Bold)
                    Gr.DrawString(PL.Text, hugeboldFont, PL.InkBrush, m_XPos, m_YPos);
                else
                    Gr.DrawString(PL.Text, hugenormalFont, PL.InkBrush, m_XPos, m_YPos);
                m_YPos += MARGE_Y;
            }
            else
            {
                if (PL.Bold)
                    Gr.DrawString(PL.Text, boldFont, PL.InkBrush, m_XPos, m_YPos);
                else
                    Gr.DrawString(PL.Text, normalFont, PL.InkBrush, m_XPos, m_YPos);
                m_YPos += MARGE_X;
            }
        }
        //----------------------------------------------------
        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Every queued line is drawn in one pass and HasMorePages keeps its default of false,
            // so the whole queue goes onto a single page.
            foreach (CPrintLine PL in m_Page)
            {

                PrintNextLine(e.Graphics, PL);
            }
            // The 10-point fonts are released after the page, and OnBeginPrint creates new ones
            // before the next run draws.
            normalFont.Dispose();
            boldFont.Dispose();

        }
    }
    //##############################################################################################
    //                                       CFilePrinter
    //##############################################################################################
    public class CFilePrinter
    {
        /// <summary>
        /// A value of 1 means the last Print failed and 0 means it finished. Print also returns
        /// this value.
        /// </summary>
        public int m_Error = 0;
        /// <summary>
        /// Counts the pages that pd_PrintPage rendered during the last Print call, and is reset
        /// when Print starts.
        /// </summary>
        public int m_PageCount = 0;
        /// <summary>
        /// Print sets both fields before printing starts, and pd_PrintPage reads them on every
        /// page, so the reader's position carries the file across pages.
        /// </summary>
        System.Drawing.Font printFont;
        StreamReader streamToPrint;

        /// <summary>
        /// A "\r\n" is appended after every max + 1 characters of a run, and a '\r' in the input
        /// restarts the run as its first character. With max 3, "abcdefg" becomes "abcd\r\nefg".
        /// </summary>
        public static string FormattedLine(string str, int max)
        {
            System.Text.StringBuilder log = new System.Text.StringBuilder();
            int count = 0;
            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                log.Append(ch);
                if (ch == '\r')
                    count = 0;
                count++;
                if (count > max)
                {
                    log.Append("\r\n");
                    count = 0;
                }
            }
            return log.ToString();
        }

        public int Print(string FileName)
        {
            // Print assumes failure until pd.Print returns. Any exception, including a missing
            // file, is shown through Local.MsgBox and leaves the value at 1.
            m_Error = 1;
            m_PageCount = 0;
            try
            {
                streamToPrint = new StreamReader(FileName);
                try
                {
                    printFont = new Font("Arial", 10);
                    PrintDocument pd = new PrintDocument();
                    pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
                    // PrintDocument.Print runs the page loop synchronously and calls pd_PrintPage
                    // until HasMorePages is false, so the stream is still open while the pages
                    // render.
                    pd.Print();
                    m_Error = 0;
                }
                finally
                {
                    streamToPrint.Close();
                }
            }
            catch (Exception ex)
            {
                Local.MsgBox(ex.Message);
            }
            return m_Error;
        }
        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            // A page holds the margin height divided by the font height. With a height of 1000 and
            // a 20-unit line that gives 50, so counts 0 to 49 print.
            float leftMargin = ev.MarginBounds.Left;
            float topMargin = ev.MarginBounds.Top;
            string line = null;

            // Calculate the number of lines per page.
            linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);

            // Print each line of the file.
            while (count < linesPerPage &&
               ((line = streamToPrint.ReadLine()) != null))
            {
                yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(line, printFont, Brushes.Black,
                   leftMargin, yPos, new StringFormat());
                count++;
            }
            // When the loop stops on the page limit, short-circuiting skips ReadLine, so line
            // still holds the last drawn text and another page is requested. Line is null only
            // once the file is exhausted.
            m_PageCount++;
            // If more lines exist, print another page.
            if (line != null)
                ev.HasMorePages = true;
            else
                ev.HasMorePages = false;
        }
    }
}
