/*
 * Draws a picture item: ImageFile maps the stored text to a file path, and Draw loads that file
 * lazily on its first run after the path changes, then scales the whole image into the item's
 * rectangle.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Templet
{
    /// 图片
    public class PictureTmp : TempeltItem
    {
        private Image image = null;
        private bool bLoadImageFile = true;

        public PictureTmp(TempeltPanel tpanel)
            :base(tpanel)
        {
            type = TempeltItemType.tmpPicture;
            bfullbkColor = false;
        }

        /// <summary>
        /// A value with a colon at index 1, such as "C:\pics\a.png", is returned as is; any other
        /// non-empty value, such as "a.png", is resolved under StartupPath\sys\syspicture.
        /// </summary>
        public string ImageFile
        {
            get
            {
                if (string.IsNullOrEmpty(strtxt)
                    || strtxt.IndexOf(':') == 1)
                {
                    return strtxt;
                }
                else
                {
                    string filepath = Path.Combine(Application.StartupPath, "sys", "syspicture", strtxt);
                    return filepath;
                }
            }
            set
            {
                string str = Path.GetDirectoryName(value);
                // A path inside that folder is stored as its bare file name, which the getter
                // resolves back to the full path.
                if (str == Path.Combine(Application.StartupPath, "sys", "syspicture"))
                {
                    strtxt = Path.GetFileName(value);
                }
                else
                {
                    strtxt = value;
                }
                bLoadImageFile = true;
            }
        }

        protected override void Draw(Graphics g, Rectangle rect)
        {
            if (bLoadImageFile)
            {
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
                if (File.Exists(this.ImageFile))
                {
                    image = Image.FromFile(this.ImageFile);
                }
                // Cleared even when the file is missing, so the file is not checked again until
                // ImageFile is set.
                bLoadImageFile = false;
            }
            if (image != null)
            {
                g.DrawImage(image, rect, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
            }
        }
        public override void SetValue(string sval)
        {
            ImageFile = sval;
        }
    }
}
