using System;
using System.Drawing;

namespace TaltalixLib
{
    /// <summary>
    /// Stands in for the designer resources (.resx) of the TALTALIX forms, which are not in the
    /// repository: every image read is a blank (white) placeholder, an icon is none (the default icon).
    /// </summary>
    public class BlankResources : System.ComponentModel.ComponentResourceManager
    {
        public BlankResources(Type t) : base(t) { }

        public override object GetObject(string name)
        {
            if (name.EndsWith("Icon"))
                return null;
            Bitmap b = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(Color.White);
            return b;
        }
    }
}
