using System;
using System.Drawing;

namespace Tools.Serialize
{
    /// <summary>
    /// A colour that XmlSerializer can store (Color itself serializes no value), as TextFont does for fonts.
    /// </summary>
    [Serializable()]
    public class ColorF
    {
        public int A = 255;
        public int R;
        public int G;
        public int B;
        public ColorF()
        {
        }
        public ColorF(Color clr)
        {
            A = clr.A;
            R = clr.R;
            G = clr.G;
            B = clr.B;
        }
        public Color GetColor()
        {
            return Color.FromArgb(A, R, G, B);
        }
    }
}
