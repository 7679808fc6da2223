using System.Drawing;

namespace BRIROVO.Properties
{
    /// <summary>
    /// The program's images (its resource file is not in the tree): plain placeholders made in code.
    /// </summary>
    internal static class Resources
    {
        /// <summary>The information icon of the balloon tips.</summary>
        internal static Icon W95MBX04_2
        {
            get { return SystemIcons.Information; }
        }

        /// <summary>
        /// The balloon tip's close box: three 16x16 frames side by side (normal, hover, pressed), a
        /// cross on magenta, which is drawn transparent.
        /// </summary>
        internal static Bitmap CLOSE_BUTTON
        {
            get
            {
                Bitmap bmp = new Bitmap(48, 16);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Magenta);
                    Color[] colors = { Color.Gray, Color.Black, Color.DarkRed };
                    for (int i = 0; i < 3; i++)
                    {
                        using (Pen pen = new Pen(colors[i], 2))
                        {
                            g.DrawLine(pen, i * 16 + 4, 4, i * 16 + 11, 11);
                            g.DrawLine(pen, i * 16 + 11, 4, i * 16 + 4, 11);
                        }
                    }
                }
                return bmp;
            }
        }
    }
}
