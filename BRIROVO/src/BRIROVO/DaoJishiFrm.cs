/*
 * Borderless, topmost countdown window. SetValues turns a count of seconds into an mm:ss string
 * and stores the colour, and the invalidation it triggers repaints that text centred in the client
 * area.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 数字倒计时窗口: draws the remaining time as mm:ss, centred, in the given colour.
    /// </summary>
    public class DaoJishiFrm : Form
    {
        private string timeText = "00:00";
        private Color timeColor = Color.Yellow;
        public string TimeFontName = "黑体";
        public float TimeFontSize = 120;

        public DaoJishiFrm()
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
        }

        public void SetValues(int seconds, Color clr)
        {
            // For example, 125 seconds gives 02:05; minutes are not capped, so 6000 seconds shows
            // 100:00.
            timeText = string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
            timeColor = clr;
            Invalidate();
        }

        private void DaoJishiFrm_Paint(object sender, PaintEventArgs e)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // The font is built from the public fields on every paint, so changes to them show at
            // the next repaint.
            using (Font font = new Font(TimeFontName, TimeFontSize))
            using (SolidBrush brush = new SolidBrush(timeColor))
            {
                e.Graphics.DrawString(timeText, font, brush, ClientRectangle, sf);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DaoJishiFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(480, 240);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DaoJishiFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "倒计时";
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DaoJishiFrm_Paint);
            this.ResumeLayout(false);

        }
    }
}
