/*
 * Draws an analog clock face for a WinForms form, fitted to a square whose side is the shorter of
 * the form's width and height. The host calls OnFrmSizeChanged to build or rebuild an off-screen
 * bitmap, and calls OnPaint from its paint event. With that bitmap the face is composed off screen
 * and copied in one DrawImage; without it the face is drawn straight onto the paint Graphics.
 * InitializeCoordinates moves the origin to the centre and scales so the face spans about ±1000
 * logical units, and DrawClock then draws ticks, hands and numbers in that space from the Time
 * value. Brushes, pens and the hour-hand path are created on first use and kept between paints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;
using System.Drawing.Text;

namespace Templet
{
    public class ClockFramHelper
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public ClockFramHelper(Form form)
        {
            this.form = form;
        }
        /// <summary>
        /// 表底图大小
        /// </summary>
        public Size Size
        {
            get 
            {
                // The square's side is the shorter form edge, so an 800×600 form gives a 600×600
                // face. Width and Height below return the same number, and every size check in
                // this class goes through it, so a form with either edge at 0 yields 0.
                int w = Math.Min(form.Width, form.Height);
                return new Size(w,w);
            }
        }
        /// <summary>
        /// 表底图宽度
        /// </summary>
        public int Width
        {
            get
            {
                int w = Math.Min(form.Width, form.Height);
                return w;
            }
        }
        /// <summary>
        /// 表底图高度
        /// </summary>
        public int Height
        {
            get
            {
                int w = Math.Min(form.Width, form.Height);
                return w;
            }
        }
        /// <summary>
        /// 表背景图
        /// </summary>
        /// <param name="imagefile"></param>
        public void SetBackImage(string imagefile)
        {
            // Passing the same file name as last time keeps the already-scaled bitmap. Otherwise
            // the old bitmap is released first, so an empty or missing file leaves no image and
            // OnPaint fills with ClockBackColor instead.
            if(clockBackImagfile==imagefile)
                return;
            if(clockBackBmp!=null)
            {
                clockBackBmp.Dispose();
                clockBackBmp = null;
            }
            clockBackImagfile = imagefile;
            if (string.IsNullOrEmpty(imagefile) || !File.Exists(imagefile))
            { 
                return;
            }
            // The loaded Image is scaled into a new Bitmap at the current face size and then
            // disposed, which releases the file that Image.FromFile keeps open.
            Image img= Image.FromFile(imagefile);
            clockBackBmp = new Bitmap(img, this.Size.Width, Size.Height);
            img.Dispose();

        }
        /// <summary>
        /// 表背景图文件名
        /// </summary>
        public string ClockBackImagfile
        {
            get { return clockBackImagfile; }
        }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime Time
        {
            get { return dt; }
            set
            {
                dt = value;
            }
        }
        /// <summary>
        /// 创建内存绘制缓冲
        /// </summary>
        private void CreateMem()
        {
            // At zero size, for example with a minimized form, whatever buffer already exists is
            // kept instead of creating an empty bitmap.
            if (this.Size.Width == 0 || this.Size.Height == 0)
            {
                return;
            }
            // The buffer is replaced only when the face size has changed, so repeated calls at the
            // same size reuse it.
            if ((membmp == null) || membmp.Size != this.Size)
            {
                if (membmp != null)
                    membmp.Dispose();
                membmp = new Bitmap(this.Size.Width, this.Size.Height);
            }
            // The background is rescaled from the current bitmap rather than reloaded from the
            // file, so each resize rescales the previous result.
            if (clockBackBmp != null && clockBackBmp.Size != Size)
            {
                Bitmap bmp = clockBackBmp;
                clockBackBmp = new Bitmap(bmp, this.Size);
                bmp.Dispose();
            }
        }
        /// <summary>
        /// 窗体大小改变时
        /// </summary>
        public void OnFrmSizeChanged()
        {
            CreateMem();
        }
        /// <summary>
        /// 绘制过程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnPaint(object sender, PaintEventArgs e)
        {
            // With the buffer, the transforms and drawing go to a Graphics on membmp, which is
            // disposed afterwards. The finished bitmap is then copied to the screen at (0,0), so a
            // half-drawn face is never shown.
            if (membmp != null)
            {
                 Graphics gg=Graphics.FromImage(membmp);
                 if (clockBackBmp != null)
                     gg.DrawImage(clockBackBmp, 0, 0);
                 else
                     gg.Clear(clockBackColor);

                 this.InitializeCoordinates(gg);
                 gg.SmoothingMode = SmoothingMode.HighQuality;
                 gg.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                 this.DrawClock(gg);

                 e.Graphics.DrawImage(membmp, 0, 0);
                 gg.Dispose();
            }
            else
            {
                 // Without the buffer, the centre translation, scaling and smoothing settings are
                 // applied to the paint event's own Graphics.
                 Graphics gg = e.Graphics;
                 if (clockBackBmp != null)
                     gg.DrawImage(clockBackBmp, 0, 0);
                 else
                     gg.Clear(clockBackColor);

                 InitializeCoordinates(gg);
                gg.SmoothingMode = SmoothingMode.HighQuality;
                gg.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
              DrawClock(gg);
            }
        }
        /// <summary>
        /// 刷新控件
        /// </summary>
        public void Invalidate()
        {
            // This only queues a repaint of the host form; the helper draws when its OnPaint
            // receives the resulting paint event.
            form.Invalidate();
        }
        #region 绘图操作
        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="gg"></param>
        private void DrawClock(Graphics  gg)
        {
            // The order sets the layering: ticks first, then the hour, minute and second hands
            // over them, and the numbers last so they sit on top.
            DrawDots(gg);
            DrawHourHand(gg);
            DrawMinuteHand(gg);
            DrawSecondHand(gg);
            DrawNumbers(gg);
        }
        /// <summary>
        /// 计算表坐标
        /// </summary>
        /// <param name="grfx"></param>
        private void InitializeCoordinates(Graphics grfx)
        {
            // Skipped at zero size, which would otherwise give a zero scale.
            if (Width == 0 || Height == 0)
                return;

            grfx.TranslateTransform(Width / 2, Height / 2);

             // Width/DpiX is the face size in inches; multiplying back by the DPI and dividing by
             // 2000 maps 2000 logical units onto the face. Example: 600 px at 96 dpi gives 6.25 in
             // and a scale of 6.25*96/2000 = 0.3 px per unit, so the tick ring at radius 860 lands
             // 258 px from the centre.
             float min = Math.Min(Width / grfx.DpiX, Height / grfx.DpiY);

             grfx.ScaleTransform(min * grfx.DpiX / 2000f, min * grfx.DpiY / 2000f);
    
        }
        /// <summary>
        /// 小时刻度
        /// </summary>
        /// <param name="grfx"></param>
        protected virtual void DrawDots(Graphics grfx)
        {
            if (dotBrush == null)
                dotBrush = new SolidBrush(this.DotColor);
            // There are sixty tick positions, 6° apart. Every fifth one is 100 units wide and the
            // others 30, each centred 860 units above the origin. The 60 rotations add up to 360°,
            // which leaves the drawing direction where it started.
            for (int rotate = 0; rotate < 60; rotate++)
            {
                int size = (rotate % 5 == 0) ? 100 : 30;
                grfx.FillEllipse(dotBrush, -size / 2, -860 - size / 2, size, size);
                grfx.RotateTransform(6);
            }
        }
        /// <summary>
        /// 时针
        /// </summary>
        /// <param name="grfx"></param>
        protected virtual void DrawHourHand(Graphics grfx)
        {
            if (hourHandBrsh==null)
            {
                hourHandBrsh = new SolidBrush(this.HourHandColor);
            }
            // Save/Restore limits the rotation to this hand, so the next hand starts from the
            // unrotated centre transform.
            GraphicsState state = grfx.Save();
             // 0° points straight up because the hands are drawn toward negative y. 3:00 gives
             // 90°, pointing right, and each minute adds half a degree (15:57 gives 478.5°). Hours
             // 13–23 give angles past 360°, which draw the same as the afternoon hour minus 12.
             grfx.RotateTransform(30 * Time.Hour + 0.5f * Time.Minute);
            // The path is built once and reused: a kite running from a tail 150 units below the
            // centre, out to 100 units on each side at the centre, up to a tip 600 units above.
            if (hourHandgp == null)
             {
                 hourHandgp = new GraphicsPath();
                 Point[] pts1 = new Point[] { new Point(0, 150), new Point(100, 0), new Point(0, -600), new Point(-100, 0) };
                 hourHandgp.AddLine(pts1[0], pts1[1]);
                 hourHandgp.AddLine(pts1[1], pts1[2]);
                 hourHandgp.AddLine(pts1[2], pts1[3]);
                 hourHandgp.AddLine(pts1[3], pts1[0]);
             }
             grfx.SmoothingMode = SmoothingMode.HighQuality;
             grfx.FillPath(hourHandBrsh, hourHandgp);
              grfx.Restore(state);
        }
        /// <summary>
        /// 分针
        /// </summary>
        /// <param name="grfx"></param>
        protected virtual void DrawMinuteHand(Graphics grfx)
        {
            if (minuteBrush==null)
            {
                minuteBrush = new SolidBrush(this.MinuteHanColor);
            }
            GraphicsState state = grfx.Save();
            // The hand turns 6° per minute plus 0.1° per second, so it moves smoothly; 12:30:30
            // gives 180 + 3 = 183°.
            grfx.RotateTransform( 6 * Time.Minute + 0.1f* Time.Second);
            grfx.SmoothingMode = SmoothingMode.HighQuality;
            // These are the same four points as the hour-hand path, so the minute hand has the
            // same shape and length, rebuilt as a polygon on each draw.
            Point[] pts1 = new Point[] { new Point(0, 150), new Point(100, 0), new Point(0, -600), new Point(-100, 0) };
            grfx.FillPolygon(minuteBrush,pts1);
            grfx.Restore(state);
        }
        /// <summary>
        /// 秒针
        /// </summary>
        /// <param name="grfx"></param>
        protected virtual void DrawSecondHand(Graphics grfx)
        {
            if (this.secondPen == null)
                secondPen = new Pen(SecondHandColor,6);
            GraphicsState state = grfx.Save();
            // Only seconds move this hand, in 6° steps; the line runs from the centre 800 units
            // toward the tick ring at 860.
            grfx.RotateTransform( 6 * Time.Second);
            grfx.SmoothingMode = SmoothingMode.HighQuality;
            grfx.DrawLine(secondPen, 0, 0, 0, -800);
            grfx.Restore(state);
        }
        /// <summary>
        /// 刻度数字
        /// </summary>
        /// <param name="grfx"></param>
        protected void DrawNumbers(Graphics grfx)
        {
            if (this.fontBrush == null)
                fontBrush = new SolidBrush(this.FontColor);
            if (this.borderPen == null)
            {
                borderPen = new Pen(BorderColor, 10);
            }
             int number =1;
             int size=1900;
             int  x_offset = 20;
             int  y_offset = 20;
             int  border = 300;
             GraphicsState state= grfx.Save();
             // The two translations net to (-855, -855): first -(950+20), then +(100+15).
             grfx.TranslateTransform(-size /2- x_offset,-size /2- y_offset);
             grfx.TranslateTransform(border/3 + 15,border/3+ 15);
        
            // Each pass steps 30° and draws the next number. For the first label, max_dist =
            // (1900-360)/2 = 770 and t-60° = -60°, so textX = 385+800+25 = 1210 and textY =
            // -666.8+800+20 = 153.2. After the -855 shift that is (355, -702), up and right of
            // centre where 1 o'clock belongs. The point is the text's top-left corner, so the ring
            // of label origins is centred at (-30, -35) to allow for the glyph box.
            for (double t = 0; t < 2 * Math.PI; t += 30 * Math.PI / 180 )
            {
                double max_dist = (size - border *1.2)/2;
                double textX = max_dist * Math.Cos(t- Math.PI/3) + (size-border)/2 +25;
                double textY = max_dist * Math.Sin(t - Math.PI / 3) + (size-border)/2 + 20;
                grfx.DrawString(Convert.ToString(number), ClockFont, fontBrush, (float)textX, (float)textY, new StringFormat());
                number++;
            }
            grfx.Restore(state);
        }
        #endregion

        /// <summary>
        /// The font is sized in points but drawn through the world transform from
        /// InitializeCoordinates, so it scales with the face.
        /// </summary>
        private Font ClockFont = new Font("Arial",48,FontStyle.Bold);

        #region 颜色属性
        /// <summary>
        /// The hand, tick and number colours are each read only when their brush or pen is first
        /// created during drawing. Changing one after the first paint leaves the cached brush or
        /// pen in use. ClockBackColor, by contrast, is read on every paint.
        /// </summary>
        private Color hourHandColor = Color.Red;
        /// <summary>
        /// 小时针颜色
        /// </summary>
        public Color HourHandColor
        {
            get { return hourHandColor; }
            set { hourHandColor = value; }
        }
        private Color minuteHanColor = Color.Green ;
        /// <summary>
        /// 分针颜色
        /// </summary>
        public Color MinuteHanColor
        {
            get { return minuteHanColor; }
            set { minuteHanColor = value; }
        }
        private Color secondHandColor = Color.Blue ;
        /// <summary>
        /// 秒针颜色
        /// </summary>
        public Color SecondHandColor
        {
            get { return secondHandColor; }
            set { secondHandColor = value; }
        }
        private Color dotColor = Color.Black;
        /// <summary>
        /// 小时刻度
        /// </summary>
        public Color DotColor
        {
            get { return dotColor; }
            set { dotColor = value; }
        }
        private Color fontColor = Color.Black;
        /// <summary>
        /// 字体颜色
        /// </summary>
        public Color FontColor
        {
            get { return fontColor; }
            set { fontColor = value; }
        }
        private Color borderColor = Color.Black;
        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        private Color clockBackColor = Color.Wheat;
        /// <summary>
        /// 背景
        /// </summary>
        public Color ClockBackColor
        {
            get { return clockBackColor; }
            set { clockBackColor = value; }
        }
        #endregion

        // 私有数据
        private const float hm = (float)0.1;
        private const float ms = (float)0.1;
        /// <summary>
        /// Until Time is set this holds DateTime's zero value, midnight, so all hands point
        /// straight up.
        /// </summary>
        private DateTime dt;                      // 时间
        /// <summary>
        /// The host form sets the face size, and Invalidate repaints it.
        /// </summary>
        private Form form;                    // 宿主控件
        private Bitmap clockBackBmp;              // 表底图
        private string  clockBackImagfile;        // 表底图文件名
        private Bitmap membmp;                    // 内存绘制缓冲

        // 绘制表的资源
        private Brush dotBrush;                        // 点的刷
        private Brush hourHandBrsh;                    // 小时针 刷
        private GraphicsPath hourHandgp;               // 小时针 
        private Brush minuteBrush;                    // 分针 刷
        private Pen secondPen;                        // 秒针 笔
        private Brush fontBrush;                      // 字体 刷
        private Pen borderPen;                        // 边框 笔


    }
}
