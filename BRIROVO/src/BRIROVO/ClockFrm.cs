/*
 * Hosts a borderless, double-buffered clock window whose drawing and time state live in a
 * ClockFramHelper created in the constructor. Each paint is handed to the helper, and the tick
 * handler stores the current time in the helper and invalidates it so the next paint shows that
 * time. Every size change reapplies the form's elliptic region and then notifies the helper. The
 * WM_SIZING handler and the Resize handler keep a maximized or screen-wide window square.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Templet;
using Tools;
using RECT = Tools.WinApis.RECT;


using BRIROVO.NetData;



namespace BRIROVO
{
    public partial class ClockFrm : NForm
    {
        /// <summary>
        /// Windows message sent while an edge is being dragged; its LParam points at the proposed
        /// RECT, which the handler may rewrite in place.
        /// </summary>
        private const int WM_SIZING = 0x0214;

        public Templet.ClockFramHelper clockHelper;
        Form1 mainform;
        string cfg;

        public int BaseX { get; set; }

        public int BaseY { get; set; }

        public ClockFrm(Form1 form1, string cfg)
        {
            InitializeComponent();

            // These styles route all painting through WM_PAINT into an off-screen buffer and
            // repaint the whole form on resize, so the drawn face is redrawn without flicker as it
            // changes size.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.mainform = form1;
            this.cfg = cfg;

            // Created last, so it is still null while InitializeComponent runs and raises size
            // events.
            clockHelper = new ClockFramHelper(this);
        }

        /// <summary>
        /// Time is set before Invalidate because the repaint that Invalidate queues reads the
        /// helper's stored time.
        /// </summary>
        private void OnTimerTick(Object obj, EventArgs ea)
        {

            //以下代码可以实现实时刷新
            clockHelper.Time = DateTime.Now;
            clockHelper.Invalidate();

        }

        private void ClockFrm_Paint(object sender, PaintEventArgs e)
        {
            clockHelper.OnPaint(sender, e);
        }



        /// <summary>
        /// WM_SIZING is handled entirely here and never reaches base.WndProc, while every other
        /// message goes to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SIZING)
            {
                RECT rect = (RECT)m.GetLParam(typeof(RECT));
                Screen scr = Screen.FromControl(this);
                if (this.WindowState == FormWindowState.Maximized)
                {
                    // When maximized, the rectangle becomes a square whose side is the shorter
                    // proposed side; for example, an 800×600 proposal becomes 600×600, placed from
                    // the screen's size.
                    int edge = Math.Min(rect.right - rect.left, rect.bottom - rect.top);
                    rect.left = (scr.Bounds.Width - edge) / 2;
                    rect.top = (scr.Bounds.Height - edge) / 2;
                    rect.right = scr.Bounds.Left + rect.left + edge;
                    rect.bottom = scr.Bounds.Top + rect.top + edge;
                    
                }
                // Copies the rectangle back over the one Windows passed, which is how a WM_SIZING
                // handler changes the size the drag produces.
                Marshal.StructureToPtr(rect, m.LParam, true);
            }
            else
            {
                base.WndProc(ref m);
            }

        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            NForm.SetFormEllipticRgn(this);
            // InitializeComponent sets ClientSize, which can raise this override before the
            // constructor assigns clockHelper, hence the null check.
            if (clockHelper != null)
            {
                clockHelper.OnFrmSizeChanged();
            }


        }



        private void ClockFrm_ResizeBegin(object sender, EventArgs e)
        {

        }

        private void ClockFrm_ResizeEnd(object sender, EventArgs e)
        {

        }

        private void ClockFrm_Resize(object sender, EventArgs e)
        {
            Screen scr = Screen.FromControl(this);

            // Once the window is as wide as its screen, it is pulled back to a Height×Height
            // square shifted right by half the surplus; for example, on a screen at x=0, a
            // 1920×1080 window becomes 1080×1080 at x=420, top of the screen.
            if (this.Width >= scr.Bounds.Width)
            {
                this.Location = new Point(scr.Bounds.Left + (this.Width - this.Height) / 2, scr.Bounds.Top);
                this.Size = new Size(this.Height, this.Height);
            }
        }


    }

}
