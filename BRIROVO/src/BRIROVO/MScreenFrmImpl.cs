using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 屏幕窗口驱动基类: holds the main window and one frame per screen (frm1 only with a second
    /// screen), and shows, hides, closes and repaints them together.
    /// </summary>
    public class MScreenFrmImpl
    {
        public static List<MScreenFrmImpl> ImplList = new List<MScreenFrmImpl>();

        public Form1 parentfrm;
        protected Form frm0;
        protected Form frm1;

        public MScreenFrmImpl(Form1 parentfrm)
        {
            this.parentfrm = parentfrm;
        }

        /// <summary>
        /// Keeps the frames and puts frm0 on the first screen and frm1 (when there is one) on the
        /// second.
        /// </summary>
        protected void OnInitScreenFram(Form f0, Form f1, bool bOnlyScreen)
        {
            frm0 = f0;
            frm1 = f1;
            Screen[] screens = Screen.AllScreens;
            PlaceOnScreen(frm0, screens[0]);
            if (frm1 != null && screens.Length > 1)
            {
                PlaceOnScreen(frm1, screens[1]);
            }
        }

        private static void PlaceOnScreen(Form frm, Screen scr)
        {
            frm.StartPosition = FormStartPosition.Manual;
            frm.Bounds = scr.Bounds;
        }

        public virtual void Show(bool bShow)
        {
            foreach (Form f in new Form[] { frm0, frm1 })
            {
                if (f != null)
                {
                    f.Visible = bShow;
                }
            }
        }

        public virtual void Close()
        {
            if (frm0 != null)
            {
                frm0.Close();
            }
            if (frm1 != null)
            {
                frm1.Close();
            }
        }

        public bool IsShow()
        {
            return frm0 != null && frm0.Visible;
        }

        public void Activate()
        {
            frm0.Activate();
        }

        public void Invalidate()
        {
            frm0.Invalidate();
            if (frm1 != null)
            {
                frm1.Invalidate();
            }
        }
    }
}
