/*
 * Answers the Windows hit-test message for the form: WndProc sends WM_NCHITTEST to WmNcHitTest,
 * which maps the cursor to a resize edge or corner within Border pixels, or else to the caption so
 * dragging anywhere moves the window. The static helpers shape any form by setting its Region from
 * a GraphicsPath, either an ellipse or a rounded rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 无边框异形窗口: a borderless form cut to a round rectangle or an ellipse, dragged by its
    /// body and resized at its edges.
    /// </summary>
    public class NForm : Form
    {
        public enum WM
        {
            WM_ERASEBKGND = 0x14,
            WM_NCHITTEST = 0x84,
        }

        private const int HTCAPTION = 2, HTLEFT = 10, HTRIGHT = 11, HTTOP = 12, HTTOPLEFT = 13, HTTOPRIGHT = 14,
            HTBOTTOM = 15, HTBOTTOMLEFT = 16, HTBOTTOMRIGHT = 17;
        private const int Border = 6;

        private int radius = 20;
        /// <summary>
        /// 圆角半径
        /// </summary>
        public int Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        public static void SetFormEllipticRgn(Form frm)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(0, 0, frm.Width, frm.Height);
            frm.Region = new Region(path);
        }

        public static void SetFormRoundRectRgn(Form frm, int radius)
        {
            // d is the corner diameter, kept between 1 and the smaller side; radius 20 on a
            // 30-pixel-high form gives d = 30.
            int d = Math.Max(1, Math.Min(2 * radius, Math.Min(frm.Width, frm.Height)));
            GraphicsPath path = new GraphicsPath();
            path.AddArc(0, 0, d, d, 180, 90);
            path.AddArc(frm.Width - d, 0, d, d, 270, 90);
            path.AddArc(frm.Width - d, frm.Height - d, d, d, 0, 90);
            path.AddArc(0, frm.Height - d, d, d, 90, 90);
            // Closing the figure joins the four arcs with straight edges.
            path.CloseFigure();
            frm.Region = new Region(path);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == (int)WM.WM_NCHITTEST)
            {
                WmNcHitTest(ref m);
                // Returning here keeps base.WndProc from replacing the result set by WmNcHitTest.
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Answers a hit test: the edges and corners resize, the rest of the window drags it like a
        /// caption.
        /// </summary>
        protected void WmNcHitTest(ref Message m)
        {
            int lp = m.LParam.ToInt32();
            // LParam holds screen x in the low word and y in the high word; the short casts keep
            // negative coordinates on monitors left of or above the primary one.
            Point p = PointToClient(new Point((short)(lp & 0xFFFF), (short)(lp >> 16)));
            bool l = p.X < Border, r = p.X >= ClientSize.Width - Border;
            bool t = p.Y < Border, b = p.Y >= ClientSize.Height - Border;
            int ht = HTCAPTION;
            // Top and bottom are tested before the sides, so a point near both the top and left
            // edges gives HTTOPLEFT.
            if (t) ht = l ? HTTOPLEFT : r ? HTTOPRIGHT : HTTOP;
            else if (b) ht = l ? HTBOTTOMLEFT : r ? HTBOTTOMRIGHT : HTBOTTOM;
            else if (l) ht = HTLEFT;
            else if (r) ht = HTRIGHT;
            m.Result = (IntPtr)ht;
        }
    }
}
