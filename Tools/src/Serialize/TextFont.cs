/*
 * Stores a font as plain public fields so it can be serialized, and converts between those fields
 * and a System.Drawing Font. Bold, italic and underline each get their own field, holding either
 * that one style flag or Regular, and ToFont ORs them back together.
 */
using System;
using System.Drawing;

namespace Tools.Serialize
{
    [Serializable()]
    public class TextFont
    {
        public string Fname = "宋体";
        public float Fsize = 4f;

        public FontStyle FB = FontStyle.Regular;
        public FontStyle FI = FontStyle.Regular;
        public FontStyle FU = FontStyle.Regular;
        /// <summary>
        /// The field initializers are overwritten straight away by the system caption font.
        /// </summary>
        public TextFont()
        {
            this.SetDefault();
        }
        /// <summary>
        /// fb is stored as is in FB, while FI and FU stay Regular from their initializers.
        /// </summary>
        public TextFont(string fontname, float size, FontStyle fb)
        {
            Fname = fontname;
            Fsize = size;
            FB = fb;
        }
        public TextFont(Font font)
        {
            FromFont(font);
        }
        public void SetDefault()
        {
            this.FromFont(SystemFonts.CaptionFont);
        }
        public void FromFont(Font font)
        {
            this.Fname = font.Name;
            this.Fsize = font.Size;
            FB = font.Bold ? FontStyle.Bold : FontStyle.Regular;
            FI = font.Italic ? FontStyle.Italic : FontStyle.Regular;
            FU = font.Underline ? FontStyle.Underline : FontStyle.Regular;
        }
        /// <summary>
        /// A family that is not installed makes the FontFamily constructor throw. The fallback
        /// family below is then used with the same size and style.
        /// </summary>
        public Font ToFont()
        {

            try
            {
                FontFamily ff = new FontFamily(Fname);
                Font font = new Font(ff, Fsize, FB | FI | FU);
                return font;
            }
            catch
            {
                FontFamily ff = new FontFamily("宋体");
                Font font = new Font(ff, Fsize, FB | FI | FU);
                return font;
            }
        }
    }

}
