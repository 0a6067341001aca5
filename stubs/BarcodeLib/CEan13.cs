// Stand-in for the BarcodeLib barcode library (not on NuGet): EAN-13 check digit and bars,
// the bars being encoded by ZXing.Net.
using System.Drawing;

namespace BarcodeLib
{
    public class CEan13
    {
        public int Width = 0;
        public int Height = 0;
        public float XPos = 0;
        public float YPos = 0;

        /// <summary>
        /// EAN check digit of the digits given (weights 3,1,3... from the right):
        /// "370083950001" gives "2".
        /// </summary>
        public static string ChecksumDigit2(string Code)
        {
            int Sum = 0;
            for (int i = 0; i < Code.Length; i++)
                Sum += (Code[Code.Length - 1 - i] - '0') * (i % 2 == 0 ? 3 : 1);
            return ((10 - Sum % 10) % 10).ToString();
        }

        /// <summary>Bars of a 13-digit code stretched to Width; Text: digits under the bars.</summary>
        public int DrawEan(Graphics g, string Code, bool Text)
        {
            return Barcode128.Draw(g, new ZXing.OneD.EAN13Writer(), Code, Width, Height, XPos, YPos, 0, Text ? new Font("Verdana", 8) : null);
        }
    }
}
