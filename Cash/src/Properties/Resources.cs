using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Cash.Properties
{
    /// <summary>
    /// Stands in for the resources of the till (Resources.resx and the embedded catalogue images
    /// Cash.Resources.button00-15.jpg), which are not in the repository: blank placeholders.
    /// </summary>
    internal static class Resources
    {
        static Bitmap Blank(int w, int h)
        {
            Bitmap b = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(Color.White);
            return b;
        }
        internal static Bitmap productRefund { get { return Blank(64, 64); } }
        internal static Bitmap point_dinterrogation { get { return Blank(64, 64); } }
        internal static Bitmap ok { get { return Blank(64, 64); } }
        internal static Bitmap ok1 { get { return Blank(64, 64); } }

        // Catalogue button picture (JPEG stream)
        internal static Stream Button()
        {
            MemoryStream ms = new MemoryStream();
            Blank(120, 80).Save(ms, ImageFormat.Jpeg);
            ms.Position = 0;
            return ms;
        }
    }
}
