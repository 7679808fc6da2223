/*
 * Wraps a DaoJishiFrm as the form of an MScreenFrmImpl: the constructor creates it, hands it to
 * the base through frm0 and applies the JISHIQI0 settings, and SetValues passes each countdown
 * update straight to it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 数字倒计时 ([JISHIQI0] jstype=0): one DaoJishiFrm placed and styled from section JISHIQI0
    /// (X, Y from the first screen's corner; width, height, 0 = maximised; fontName, fontSize,
    /// backColorARGB).
    /// </summary>
    public class DaoJishiFrmImpl : MScreenFrmImpl
    {
        private DaoJishiFrm daojishiFrm0;

        public DaoJishiFrmImpl(Form1 parentfrm)
            : base(parentfrm)
        {
            daojishiFrm0 = new DaoJishiFrm();
            // Assigning frm0 gives the base class the same instance that LoadConfig and SetValues
            // reach through daojishiFrm0.
            frm0 = daojishiFrm0;
            LoadConfig();
        }

        public void LoadConfig()
        {
            Templet.IniFiles ini = Program.sysIni.iniFiles;
            Rectangle scr = Screen.AllScreens[0].Bounds;
            // X and Y are offsets from the first screen's top-left corner, so X=100, Y=50 on a
            // screen starting at (1920,0) puts the form at (2020,50).
            daojishiFrm0.Location = new Point(scr.Left + ini.ReadInteger("JISHIQI0", "X", 0), scr.Top + ini.ReadInteger("JISHIQI0", "Y", 0));
            int width = ini.ReadInteger("JISHIQI0", "width", 0);
            int height = ini.ReadInteger("JISHIQI0", "height", 0);
            // A zero in either dimension maximises the form; width 800 with height 0 still
            // maximises, and the size is not applied.
            if (width == 0 || height == 0)
            {
                daojishiFrm0.WindowState = FormWindowState.Maximized;
            }
            else
            {
                daojishiFrm0.WindowState = FormWindowState.Normal;
                daojishiFrm0.Size = new Size(width, height);
            }
            daojishiFrm0.TimeFontName = ini.ReadString("JISHIQI0", "fontName", "黑体");
            daojishiFrm0.TimeFontSize = ini.ReadFloat("JISHIQI0", "fontSize", 120);
            daojishiFrm0.BackColor = ini.ReadARGB("JISHIQI0", "backColorARGB", Color.Black);
            // Queues a repaint so the new font and colour appear without waiting for the next
            // value.
            daojishiFrm0.Invalidate();
        }

        /// <summary>
        /// Shows seconds as mm:ss in clr.
        /// </summary>
        public void SetValues(int seconds, Color clr)
        {
            daojishiFrm0.SetValues(seconds, clr);
        }
    }
}
