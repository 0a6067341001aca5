// Stand-in for the DataMatrix.net encoder (not on NuGet): the members the labels call, the
// Data Matrix symbol being encoded by ZXing.Net.
using System.Drawing;

namespace DataMatrix.net
{
    public enum DmtxScheme { DmtxSchemeAscii }

    public class DmtxImageEncoderOptions
    {
        public DmtxScheme Scheme = DmtxScheme.DmtxSchemeAscii;
        public Color ForeColor = Color.Black;
        public Color BackColor = Color.White;
        public int ModuleSize = 1;
        public int MarginSize = 0;
    }

    public class DmtxImageEncoder
    {
        /// <summary>The symbol with ModuleSize pixels a module and a MarginSize border.</summary>
        public Bitmap EncodeImage(string Data, DmtxImageEncoderOptions O)
        {
            ZXing.Common.BitMatrix M = new ZXing.Datamatrix.DataMatrixWriter().encode(Data, ZXing.BarcodeFormat.DATA_MATRIX, 0, 0);
            Bitmap B = new Bitmap(M.Width * O.ModuleSize + 2 * O.MarginSize, M.Height * O.ModuleSize + 2 * O.MarginSize);
            using (Graphics g = Graphics.FromImage(B))
            using (Brush Fore = new SolidBrush(O.ForeColor))
            {
                g.Clear(O.BackColor);
                for (int y = 0; y < M.Height; y++)
                    for (int x = 0; x < M.Width; x++)
                        if (M[x, y])
                            g.FillRectangle(Fore, O.MarginSize + x * O.ModuleSize, O.MarginSize + y * O.ModuleSize, O.ModuleSize, O.ModuleSize);
            }
            return B;
        }
    }
}
