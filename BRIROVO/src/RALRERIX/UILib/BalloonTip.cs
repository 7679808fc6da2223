/*
 * Draws a borderless, always-on-top rounded tip window with an optional icon, title, content text
 * and close button, placed beside a given point without taking focus. PrepareLayout measures the
 * text, sizes and positions the form and builds the outline path; OnPaint fills and strokes that
 * path and draws each part at the rectangles it computed. Property setters store values and re-run
 * layout and repaint only while visible, while ShowAt sets all the text, lays out, shows the
 * window and starts the auto-close timer. WndProc sends left-button messages to the mouse
 * overrides, which track press and hover on the close button and raise BalloonClick; a timer tick
 * or a release on the close button calls Disappear.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;


namespace RALRERIX.UILib
{
    /// <summary>
    /// 气球提示
    /// </summary>
    public class BalloonTip : System.Windows.Forms.Form
    {
        #region enum HoverComponent

        /// <summary>
        /// Records where the last left-button press landed; OnMouseUp closes the balloon only when
        /// that press began on the close button.
        /// </summary>
        private enum HoverComponent
        {
            None,
            BalloonTip,
            CloseButton
        }

        #endregion

        #region  const

        /// <summary>
        /// Standard Win32 mouse message identifiers compared with Message.Msg in WndProc.
        /// </summary>
        private const int WM_MOUSEFIRST = 0x0200;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONUP = 0x0205;
        private const int WM_RBUTTONDBLCLK = 0x0206;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MBUTTONUP = 0x0208;
        private const int WM_MBUTTONDBLCLK = 0x0209;

        private const int MK_LBUTTON = 0x0001;
        private const int MK_RBUTTON = 0x0002;
        private const int MK_SHIFT = 0x0004;
        private const int MK_CONTROL = 0x0008;
        private const int MK_MBUTTON = 0x0010;
        private const int MK_XBUTTON1 = 0x0020;
        private const int MK_XBUTTON2 = 0x0040;

        /// <summary>
        /// ShowWindow command that shows a window without activating it, so focus stays in the
        /// window that asked for the tip.
        /// </summary>
        private const int SW_SHOWNOACTIVATE = 4;

        #endregion

        #region  win  api

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "GetForegroundWindow")]
        private static extern IntPtr GetForegroundWindow();

        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SetForegroundWindow")]
        private static extern IntPtr SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Used by ShowAt with SW_SHOWNOACTIVATE.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        #endregion

        #region  events

        /// <summary>
        /// 鼠标单击气球提示框事件
        /// </summary>
        public event EventHandler BalloonClick;

        #endregion

        #region  properties

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return m_Title; }
            set
            {
                // An unchanged value does no work. Layout is recomputed only while visible,
                // because a hidden balloon gets a fresh PrepareLayout at the next ShowAt anyway.
                if (m_Title != value)
                {
                    m_Title = value;
                    if (this.Visible == true)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// 正文
        /// </summary>
        public string Content
        {
            get { return m_Content; }
            set
            {
                if (m_Content != value)
                {
                    m_Content = value;
                    if (this.Visible == true)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// 图标类型
        /// </summary>
        public BalloonTipIconType IconType
        {
            get { return m_IconType; }
            set
            {
                if (m_IconType != value)
                {
                    // Info, Warning and Error all load the same resource icon. UserDefined keeps
                    // whatever m_Icon already holds, so the image comes from UserDefinedIcon.
                    switch (value)
                    {
                        case BalloonTipIconType.None:
                            m_Icon = null;
                            break;

                        case BalloonTipIconType.Info:
                            m_Icon = BRIROVO.Properties.Resources.W95MBX04_2;
                            break;

                        case BalloonTipIconType.Warning:
                            m_Icon = BRIROVO.Properties.Resources.W95MBX04_2;
                            break;

                        case BalloonTipIconType.Error:
                            m_Icon = BRIROVO.Properties.Resources.W95MBX04_2;
                            break;

                        case BalloonTipIconType.UserDefined:
                            break;
                    }

                    m_IconType = value;
                    if (this.Visible == true)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// 用户自定义的图标
        /// </summary>
        public Icon UserDefinedIcon
        {
            get
            {
                if (m_IconType == BalloonTipIconType.UserDefined)
                {
                    return m_Icon;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A null value is ignored and leaves the type and icon as they were. The copy is
                // taken at 16x16, the size PrepareLayout reserves for the icon.
                if (value != null)
                {
                    m_IconType = BalloonTipIconType.UserDefined;
                    m_Icon = new Icon(value, new Size(16, 16));
                    if (this.Visible == true)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// 是否显示右上角的关闭按钮
        /// </summary>
        public bool ShowCloseButton
        {
            get { return b_ShowCloseButton; }
            set
            {
                if (b_ShowCloseButton != value)
                {
                    b_ShowCloseButton = value;
                    if (this.Visible == true)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public Color ColorBackground
        {
            get { return m_ColorBackground; }
            set
            {
                // Colours change no geometry, so a repaint is enough and layout is not redone.
                if (m_ColorBackground != value)
                {
                    m_ColorBackground = value;
                    if (this.Visible == true)
                    {
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// 边框色
        /// </summary>
        public Color ColorBorder
        {
            get
            {
                return m_ColorBorder;
            }
            set
            {
                if (m_ColorBorder != value)
                {
                    m_ColorBorder = value;
                    if (this.Visible == true)
                    {
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// 文本颜色
        /// </summary>
        public Color ColorText
        {
            get
            {
                return m_ColorText;
            }
            set
            {
                if (m_ColorText != value)
                {
                    m_ColorText = value;
                    if (this.Visible == true)
                    {
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// 标题字体
        /// </summary>
        public Font FontTitle
        {
            get
            {
                return m_FontTitle;
            }
            set
            {
                if (m_FontTitle != value)
                {
                    m_FontTitle = value;
                    if (this.Visible == true)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// 正文字体
        /// </summary>
        public Font FontContent
        {
            get
            {
                return m_FontContent;
            }
            set
            {
                if (m_FontContent != value)
                {
                    m_FontContent = value;
                    if (this.Visible == true)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// 超时毫秒数。如果超过该超时时间气球提示仍未被关闭，则将自动关闭。
        /// 值 &lt;= 0 将无限等待。 默认值为 8000。
        /// </summary>
        public int TimeoutMilliseconds
        {
            get
            {
                return m_TimerInterval;
            }
            set
            {
                // Read only by ShowAt, so a new value applies from the next showing; a balloon
                // already up keeps its running interval.
                m_TimerInterval = value;
            }
        }

        /// <summary>
        /// 正文的最大宽度，即正文何时应自动换行，默认为 500。
        /// </summary>
        public int MaxContentWidth
        {
            get
            {
                return m_MaxContentWidth;
            }
            set
            {
                if (m_MaxContentWidth != value)
                {
                    m_MaxContentWidth = value;
                    if (this.Visible == true)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        #endregion

        #region  fields and prepared methods

        private HoverComponent m_CurHover;
        private Icon m_Icon;
        private BalloonTipIconType m_IconType;
        private Bitmap m_CloseButtonBitmap;
        private string m_Title;
        private string m_Content;
        private SolidBrush m_Brush;
        private Pen m_Pen;
        /// <summary>
        /// Outline built by PrepareLayout and stroked in OnPaint; m_Region is built from the same
        /// path and filled with the background colour.
        /// </summary>
        private GraphicsPath m_Path;
        private Region m_Region;
        private bool b_MouseOverCloseButton;
        private bool b_MouseDown;
        /// <summary>
        /// Client-area rectangles from PrepareLayout, used for both drawing and hit testing.
        /// m_RcClose has zero size when the close button is hidden, so Contains never matches it.
        /// </summary>
        private Rectangle m_RcClose;
        private Rectangle m_RcIcon;
        private Rectangle m_RcTitle;
        private Rectangle m_RcContent;

        private bool b_ShowCloseButton = true;

        private Color m_ColorBackground = Color.LightYellow;
        private Color m_ColorBorder = Color.Gray;
        private Color m_ColorText = Color.Black;

        private Font m_FontTitle = new Font("宋体", 9, FontStyle.Bold);
        private Font m_FontContent = new Font("宋体", 9, FontStyle.Regular);

        /// <summary>
        /// The title is centred in its rectangle and the content laid out from the top-left; both
        /// end in an ellipsis if their rectangle is too small.
        /// </summary>
        private StringFormat m_FormatTitle = new StringFormat();
        private StringFormat m_FormatContent = new StringFormat();

        /// <summary>
        /// Default auto-close delay, which replaces the designer's 15000 ms interval at each
        /// ShowAt.
        /// </summary>
        private int m_TimerInterval = 8000;

        /// <summary>
        /// r is the corner radius and outer margin, gap is the spacing between parts, and extend is
        /// the strip height below the rounded body, all in pixels.
        /// </summary>
        private int r = 7;
        private int gap = 4;
        private int extend = 12;

        private int m_MaxContentWidth = 500;

        /// <summary>
        /// Anchor point from the last ShowAt, or -1 before the first one; setters reuse it when
        /// they re-run layout while visible.
        /// </summary>
        private int m_FocusX = -1;
        private int m_FocusY = -1;

        #endregion

        #region  ctors

        public BalloonTip()
        {
            InitializeComponent();

            // OnPaint reuses this brush and pen, setting their colour before each use.
            m_Brush = new SolidBrush(m_ColorBackground);
            m_Pen = new Pen(m_ColorBorder);

            m_FormatTitle.Alignment = StringAlignment.Center;
            m_FormatTitle.LineAlignment = StringAlignment.Center;
            m_FormatTitle.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            m_FormatTitle.Trimming = StringTrimming.EllipsisCharacter;

            m_FormatContent.Alignment = StringAlignment.Near;
            m_FormatContent.LineAlignment = StringAlignment.Near;
            m_FormatContent.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            m_FormatContent.Trimming = StringTrimming.EllipsisCharacter;

            // Showing at zero opacity and hiding at once creates the window, so later calls can
            // use its handle, without the balloon ever appearing.
            Opacity = 0;
            PrepareLayout(0, 0);
            base.Show();
            this.Hide();
        }

        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Auto-close timer; ShowAt sets its Interval and m_Timer_Tick handles it.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 15000;
            this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            // 
            // BalloonTip
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.Magenta;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(256, 104);
            this.ControlBox = false;
            this.Enabled = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BalloonTip";
            this.Opacity = 0.95;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "BalloonTipForm";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Magenta;
            this.ResumeLayout(false);

        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #endregion

        #region  methods

        /// <summary>
        /// 重新计算相关区域
        /// </summary>
        private void PrepareLayout(int x, int y)
        {
            // With r = 7, ex = (int)10.5 = 10; the form's right edge ends up ex pixels right of
            // the anchor x.
            int ex = (int)(1.5 * r);

            Graphics g = this.CreateGraphics();

            #region 记算位置

            SizeF size;
            bool haveIcon = true;
            bool haveTitle = true;

            // With no icon the icon slot has zero width, so title and content start at r + gap =
            // 11 instead of 7 + 16 + 4 = 27.
            if (m_IconType == BalloonTipIconType.None)
            {
                m_RcIcon = new Rectangle(r, r, 0, 0);
                haveIcon = false;
            }
            else
            {
                m_RcIcon = new Rectangle(r, r, 16, 16);
            }

            // Without a title, a 1x1 placeholder keeps the later arithmetic on m_RcTitle valid,
            // and the content is then moved up to its Y.
            if (m_Title == null || m_Title.Length <= 0)
            {
                m_RcTitle = new Rectangle(m_RcIcon.Right + gap, r + gap, 1, 1);
                haveTitle = false;
            }
            else
            {
                // Width is capped at m_MaxContentWidth, so a long title wraps instead of widening
                // the balloon.
                size = g.MeasureString(m_Title, m_FontTitle, m_MaxContentWidth, m_FormatTitle);
                m_RcTitle = new Rectangle(m_RcIcon.Right + gap, r, (int)(size.Width + 1), (int)(size.Height + 1));
            }

            // The content rectangle gets 50 extra pixels of width and the title only 1; null
            // content measures as empty.
            size = g.MeasureString(m_Content, m_FontContent, m_MaxContentWidth, m_FormatContent);
            m_RcContent = new Rectangle(m_RcIcon.Right + gap, m_RcTitle.Bottom + gap, (int)(size.Width + 50), (int)(size.Height + 1));

            // The content returns to the left margin when there is no icon, or when it starts
            // below the icon.
            if (!haveIcon || m_RcContent.Y > m_RcIcon.Bottom)
            {
                m_RcContent.X = m_RcIcon.Left; //图标和关闭按钮都没有，正文要左对齐
            }

            if (!haveTitle)
            {
                m_RcContent.Y = m_RcTitle.Y;
            }

            // m_RcClose still holds the previous layout's rectangle here: 16 pixels high after any
            // layout with the close button, 0 on the first call from the constructor. This gives
            // empty content the close button's height.
            if ((m_Content == null || m_Content.Length <= 0) && b_ShowCloseButton == true)
            {
                m_RcContent.Height = m_RcClose.Height;
            }

            // The close button sits right of the wider of title and content, at the top margin.
            // The form is then m_RcClose.Right + r wide and as tall as the lower of the close and
            // content bottoms plus r + extend: a content bottom of 60 and a close bottom of 23
            // give 60 + 7 + 12 = 79.
            int maxRight = Math.Max(m_RcTitle.Right, m_RcContent.Right);

            if (b_ShowCloseButton == true)
            {
                m_RcClose = new Rectangle(maxRight + gap, r, 16, 16);
            }
            else
            {
                m_RcClose = new Rectangle(maxRight + gap, r, 0, 0);
            }

            #endregion

            //调整大小
            this.Size = new Size(m_RcClose.Right + r,
                Math.Max(m_RcClose.Bottom + 0, m_RcContent.Bottom + 0) + r + extend);

            // The graphics object was needed only for measuring. The Location below puts the right
            // edge at x + ex and, when the content is lower than the close button, the bottom edge
            // at y: top = y − 19 − content bottom, height = content bottom + 19.
            g.Dispose();

            //调整位置
            this.Location = new Point(x + ex - this.Width, y - extend - r - m_RcContent.Bottom);

            //重新计算形状
            m_Path = new GraphicsPath();
            // right is the last pixel column, and bottom lies r below the content, so the extend
            // strip beneath it stays outside the shape and its magenta background is transparent.
            int right = this.Width - 1;
            int bottom = m_RcContent.Bottom + r;

            // The figure is traced clockwise from the top edge. Each AddArc draws a quarter circle
            // of radius r at one corner: 270° top-right, 0° bottom-right, 90° bottom-left and 180°
            // top-left. The bottom edge is added as two segments, which the figure joins into one
            // straight run.
            m_Path.StartFigure();
            m_Path.AddLine(r, 0, right - r, 0);
            m_Path.AddArc(right - 2 * r, 0, 2 * r, 2 * r, 270, 90);
            m_Path.AddLine(right, r, right, bottom - r);
            m_Path.AddArc(right - 2 * r, bottom - 2 * r, 2 * r, 2 * r, 0, 90);
            m_Path.AddLine(right - r, bottom, right - ex, bottom);
            m_Path.AddLine(right - ex - extend, bottom, r, bottom);
            m_Path.AddArc(0, bottom - 2 * r, 2 * r, 2 * r, 90, 90);
            m_Path.AddLine(0, bottom - r, 0, r);
            m_Path.AddArc(0, 0, 2 * r, 2 * r, 180, 90);
            m_Path.CloseFigure();

            // m_Region is only filled in OnPaint, not given to the form's Region property; the
            // shape comes from TransparencyKey, which makes the unpainted magenta pixels
            // transparent.
            m_Region = new Region(m_Path);
        }

        private void DrawCloseButton(Graphics g)
        {
            // The bitmap is loaded on the first paint and then kept.
            if (m_CloseButtonBitmap == null)
            {
                m_CloseButtonBitmap = BRIROVO.Properties.Resources.CLOSE_BUTTON;
            }
            if (m_CloseButtonBitmap != null)
            {
                // The bitmap is a horizontal strip of frames as wide as m_RcClose: the normal
                // frame at 0, hover at one width (16) and pressed at two widths (32).
                int offset_x = 0;

                if (b_MouseOverCloseButton == true)
                {
                    if (b_MouseDown == true)
                    {
                        offset_x = m_RcClose.Width * 2;
                    }
                    else
                    {
                        offset_x = m_RcClose.Width;
                    }
                }

                // Magenta pixels of the bitmap are skipped, matching the form's TransparencyKey.
                ImageAttributes ia = new ImageAttributes();
                ia.SetColorKey(Color.Magenta, Color.Magenta);
                g.DrawImage(m_CloseButtonBitmap,
                    m_RcClose,
                    offset_x,
                    0,
                    m_RcClose.Width,
                    m_RcClose.Height,
                    GraphicsUnit.Pixel,
                    ia);
            }
        }

        /// <summary>
        /// 在指定的位置显示气球提示。尺寸将自动调整以适应内容。
        /// (x, y) 坐标代表气球提示的右下角处的一个固定点。
        /// </summary>
        public void ShowAt(Form parent, int x, int y, string title, string content, BalloonTipIconType icontype)
        {
            // Stops a timer left from an earlier showing, so it cannot hide the new balloon early.
            if (m_Timer.Enabled == true)
            {
                m_Timer.Enabled = false;
            }

            // The setters skip their own relayout while the balloon is hidden; the explicit
            // PrepareLayout below lays out with the new anchor.
            this.Title = title;
            this.Content = content;
            this.IconType = icontype;
            m_FocusX = x;
            m_FocusY = y;

            PrepareLayout(m_FocusX, m_FocusY);

            // Opacity is restored, because the constructor leaves it at 0 and the timer's fade
            // leaves it near 0.
            this.Opacity = 100;
            ShowWindow(this.Handle, SW_SHOWNOACTIVATE);    //显示窗口，但不获得焦点
            // Handles pending messages, such as the paint caused by showing, before the window is
            // moved.
            Application.DoEvents();
            // Places the top-left corner at (x, y − Height) with the size unchanged, so the
            // window's bottom-left corner lands on the anchor point.
            Tools.Windows.Forms.Formmsgqueue.XQtPostSetWindowPos(this.Handle, parent.Handle, x, y - this.Height, 0, 0, (0x0001 | 0x0020 | 0x0040));  //SWP_NOSIZE | SWP_FRAMECHANGED | SWP_SHOWWINDOW

            //除了需要设置气球提示的位置外，还需要设置气球提示的Z序。

            if (m_TimerInterval > 0)
            {
                m_Timer.Interval = m_TimerInterval;
                m_Timer.Start();
            }
        }

        /// <summary>
        /// 消失气球提示。
        /// </summary>
        public void Disappear()
        {
            this.Hide();

            // Clearing the press and hover flags makes the next showing draw the close button in
            // its normal frame.
            b_MouseDown = false;
            b_MouseOverCloseButton = false;

            //气球消失前，你可能应该调用类似 SetForegroundWindow(this.Parent.Handle); 的语句，
            //以保证气球消失后，当前的活动窗口仍然是目标窗口。
        }

        #endregion

        #region  overrided

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Set for any press, so DrawCloseButton can show the pressed frame.
            b_MouseDown = true;

            // With the close button hidden, m_RcClose has zero size and contains no point, so
            // every press counts as a balloon click.
            if (m_RcClose.Contains(e.X, e.Y) == true)
            {
                if (b_ShowCloseButton == true)
                {
                    b_MouseOverCloseButton = true;
                    this.Invalidate(m_RcClose);
                    m_CurHover = HoverComponent.CloseButton;
                }
            }
            else
            {
                m_CurHover = HoverComponent.BalloonTip;
                if (BalloonClick != null)
                {
                    BalloonClick(this, EventArgs.Empty);
                }
                // 某些应用程序或许希望 BalloonTip 获得输入焦点，通过让最终用户
                // 直接操作气球来执行操作，从而“抢占”该应用程序。
                // 但是，当前我们没有保存父窗口的句柄。
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            b_MouseDown = false;

            // Closes only when the pointer is still over the close button and the press began
            // there; pressing on the body and releasing on the button does nothing.
            if (b_MouseOverCloseButton == true)
            {
                if (m_CurHover == HoverComponent.CloseButton)
                {
                    Disappear();
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Leaving the form cancels any press, so a release after leaving cannot close the
            // balloon.
            m_CurHover = HoverComponent.None;
            b_MouseDown = false;

            if (b_MouseOverCloseButton == true)
            {
                b_MouseOverCloseButton = false;
                this.Invalidate(m_RcClose);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Only the close-button rectangle is invalidated, and only when its hover state
            // changes, which keeps repaints small.
            if (m_RcClose.Contains(e.X, e.Y) == true)
            {
                if (b_MouseOverCloseButton == false)
                {
                    b_MouseOverCloseButton = true;
                    this.Invalidate(m_RcClose);
                }
            }
            else
            {
                if (b_MouseOverCloseButton == true)
                {
                    b_MouseOverCloseButton = false;
                    this.Invalidate(m_RcClose);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Fill and border are skipped until PrepareLayout has built the region and path; the
            // constructor's call builds them.
            if (m_Region != null)
            {
                m_Brush.Color = m_ColorBackground;
                e.Graphics.FillRegion(m_Brush, m_Region);
            }
            if (m_Path != null)
            {
                m_Pen.Color = m_ColorBorder;
                e.Graphics.DrawPath(m_Pen, m_Path);
            }
            if (m_Icon != null)
            {
                e.Graphics.DrawIcon(m_Icon, m_RcIcon);
            }

            // The brush that filled the background is recoloured to draw the text.
            m_Brush.Color = m_ColorText;
            if (m_Title != null && m_Title.Length > 0)
            {
                e.Graphics.DrawString(m_Title, m_FontTitle, m_Brush, m_RcTitle, m_FormatTitle);
            }
            // Content is drawn whenever it is non-null, even when it is empty.
            if (m_Content != null)
            {
                e.Graphics.DrawString(m_Content, m_FontContent, m_Brush, m_RcContent, m_FormatContent);
            }

            if (b_ShowCloseButton == true)
            {
                DrawCloseButton(e.Graphics);
            }
        }

        /// <summary>
        /// 窗口消息回调
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            int lParam, param_x, param_y;
            MouseEventArgs mea;

            // The left-button down and up messages are handled here instead of in base.WndProc, so
            // only the mouse overrides above react to them; every other message goes to the base
            // handler.
            switch (m.Msg)
            {
                case WM_LBUTTONDOWN:
                    {
                        lParam = (int)m.LParam;
                        // x is the low 16 bits of lParam and y the bits above them; an lParam of
                        // 0x00140030 gives x 48 and y 20.
                        param_x = (lParam & 0x0000FFFF);     //low - signed LOWORD
                        param_y = (lParam >> 16); //high - signed HIWORD

                        mea = new MouseEventArgs(MouseButtons.Left, 1, param_x, param_y, 0);
                        OnMouseDown(mea);
                    }
                    break;

                case WM_LBUTTONUP:
                    {
                        lParam = (int)m.LParam;
                        param_x = (lParam & 0x0000FFFF);     //low - signed LOWORD
                        param_y = (lParam >> 16); //high - signed HIWORD

                        mea = new MouseEventArgs(MouseButtons.Left, 1, param_x, param_y, 0);
                        OnMouseUp(mea);
                    }
                    break;

                default:
                    {
                        base.WndProc(ref m);
                    }
                    break;
            }
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the tick run once per ShowAt. The loop then lowers Opacity in
            // 0.01 steps from its current value toward zero before hiding the window.
            m_Timer.Stop();
            for (double v = this.Opacity; v > 0; v -= 0.01)
            {
                this.Opacity = v;
            }
            Disappear();
        }


        #endregion
    }
}
