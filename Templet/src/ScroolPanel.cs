/*
 * Shows an off-screen bitmap inside a scrollable container. Callers get a bitmap of the size they
 * need from GetmemBmp and draw into it, and panel1's Paint handler copies that bitmap to the
 * screen at the origin. GetmemBmp keeps panel1 the same size as the bitmap, so AutoScroll shows
 * scroll bars whenever the bitmap is larger than the visible area.
 */
namespace Templet
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ScroolPanel : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Reused across calls as long as the requested size stays the same.
        /// </summary>
        private Bitmap memBmp;
        public MyPanel panel1;

        public ScroolPanel()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public Bitmap GetmemBmp(int cx, int cy)
        {
            // For example, a request for 800 by 600 while the bitmap is 766 by 460 allocates a new
            // bitmap, and a repeat request for 800 by 600 returns that same bitmap.
            if ((((this.memBmp == null) || (this.memBmp.Width != cx)) || (this.memBmp.Height != cy)))
            {
                this.memBmp = new Bitmap(cx, cy);
            }
            if (this.memBmp.Size != this.panel1.Size)
            {
                this.panel1.Size = new Size(this.memBmp.Width, this.memBmp.Height);
            }
            return this.memBmp;
        }

        private void InitializeComponent()
        {
            this.panel1 = new MyPanel();
            base.SuspendLayout();
            this.panel1.Location = new Point(0, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x2fe, 460);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new PaintEventHandler(this.panel1_Paint);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            base.Controls.Add(this.panel1);
            base.Name = "ScroolPanel";
            base.Size = new Size(0x2fe, 0x1d2);
            base.ResumeLayout(false);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Moves panel1 back to the origin after each resize; InitializeComponent had placed it
            // 3 pixels down.
            this.panel1.Location = new Point(0, 0);
            base.OnSizeChanged(e);
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            if (this.memBmp != null)
            {
                e.Graphics.DrawImage(this.memBmp, 0, 0);
            }
        }

        /// <summary>
        /// Message 0x14 is dropped here and never reaches the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x14)
            {
                return;
            }
            base.WndProc(ref m);
        }
    }
}
