// Stand-in for the BarcodeLib barcode library (not on NuGet): the members the labels call,
// the bars being encoded by ZXing.Net and drawn on the label's Graphics.
using System;
using System.Drawing;

namespace BarcodeLib
{
    /// <summary>
    /// Draws Code 128 / Code 39 bars at (XPos, YPos), Height high. A module is Zoom units wide,
    /// or, with Zoom below 1, the bars are stretched to Width. The text goes under the bars.
    /// </summary>
    public class Barcode128
    {
        public int Width = 0;
        public int Height = 0;
        public float XPos = 0;
        public float YPos = 0;
        public int Zoom = 0;

        private static Font m_Font = new Font("Verdana", 8);
        private static bool m_Text = true;

        public static void SetFont(int Size) { m_Font = new Font("Verdana", Size); }
        public static void SetFont2(Font F) { if (F != null) m_Font = F; }
        public static void EnableBarcodeText(bool Enable) { m_Text = Enable; }

        /// <summary>0 when drawn, 1 when the text cannot be encoded.</summary>
        public int Encode128(Graphics g, string Text)
        {
            return Draw(g, new ZXing.OneD.Code128Writer(), Text, Width, Height, XPos, YPos, Zoom, m_Text ? m_Font : null);
        }
        public int Encode39(Graphics g, string Text)
        {
            return Draw(g, new ZXing.OneD.Code39Writer(), Text, Width, Height, XPos, YPos, Zoom, m_Text ? m_Font : null);
        }

        internal static int Draw(Graphics g, ZXing.OneD.OneDimensionalCodeWriter Writer, string Text, int W, int H, float X, float Y, int Zoom, Font TextFont)
        {
            bool[] Bars;
            try
            {
                Bars = Writer.encode(Text);
            }
            catch (Exception)
            {
                return 1;
            }
            float Module = Zoom >= 1 ? Zoom : (float)Math.Max(W, 1) / Bars.Length;
            for (int i = 0; i < Bars.Length; i++)
                if (Bars[i])
                    g.FillRectangle(Brushes.Black, X + i * Module, Y, Module, H);
            if (TextFont != null)
            {
                SizeF S = g.MeasureString(Text, TextFont);
                g.DrawString(Text, TextFont, Brushes.Black, X + (Bars.Length * Module - S.Width) / 2, Y + H);
            }
            return 0;
        }
    }
}
