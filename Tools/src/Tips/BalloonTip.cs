/*
 * Draws a borderless, topmost tooltip window shaped like a rounded balloon, with an optional icon,
 * a title, content text and a close button, and hides it after a timeout. PrepareLayout measures
 * the text, places the icon, title, content and close-button rectangles, sizes and moves the form,
 * and builds the outline path and region that OnPaint fills and strokes. ShowAt sets the text and
 * icon through the properties, lays out at the given point, shows the window without activating it
 * and starts the timer whose tick lowers the opacity and hides it. Mouse handlers track hover and
 * press on the close button, while a press elsewhere raises BalloonClick.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
namespace Tools.Tips
{
	/// <summary>
	/// None removes the icon and its space from the layout; UserDefined is selected by assigning
	/// UserDefinedIcon.
	/// </summary>
	public enum BalloonTipIconType{
									  None,Info,Warning,Error,UserDefined
								  }
	/// <summary>
	/// BalloonTipŒùπºÀøºÃ≥–”⁄Form¿‡£¨Œ™¡À…Ë÷√◊‘∂®“Â–ŒΩÓœÛ◊Ó∫√±È¿˙“ª∏ˆFormµƒ¿‡≤ﬁ¬‘‡Õº°£
	/// </summary>
	public class BalloonTip : Form
	{
		/// <summary>
		/// Showing and then hiding the form at zero opacity creates its window handle and runs a
		/// first layout without anything appearing on screen.
		/// </summary>
		public BalloonTip()
		{
			InitializeComponent();

			// The brush and pen are created once and recoloured in OnPaint, so colour changes need
			// no new drawing objects.
			m_Brush = new SolidBrush(m_ColorBackground);
			m_Pen = new Pen(m_ColorBorder);
			//±ÍÃ‚◊÷∑˚¥Æ¥”¡Ÿ∆Ù–¥‘⁄ÕºœÒÃÓ
			m_FormatTitle.Alignment = StringAlignment.Center;
			// The title is centred in its rectangle and ends with an ellipsis if it overflows;
			// trailing spaces count when measuring.
			m_FormatTitle.LineAlignment = StringAlignment.Center;
			m_FormatTitle.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
			m_FormatTitle.Trimming = StringTrimming.EllipsisCharacter;
			//ƒ⁄»›◊÷∑˚¥Æ¥”◊Û…œø™ º–¥‘⁄ÕºœÒÃÓ
			m_FormatContent.Alignment = StringAlignment.Near;
			// Content text starts at the top-left of its rectangle.
			m_FormatContent.LineAlignment = StringAlignment.Near;
			m_FormatContent.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
			m_FormatContent.Trimming = StringTrimming.EllipsisCharacter;

			//»√Œ“√««˙–Œ»‘»ª¥Ê‘⁄¥∞ÃÂ£¨µ´“≤≤ªƒ‹Ã´“∞“„£¨∑ÒÕºœÒª·À˜ÀÆ£¨÷ª” µ±Ã⁄Õ˚ºŸ¥∞ÃÂ
			this.Opacity = 0;
			//º∆À„«¯”Ú£¨‘§÷™√Ê∞Âµƒ∆Ù≤ºæ÷
			PrepareLayout(0,0);

			//–ﬁ∏ƒOpacity…Ë÷√∫Û◊‘∂Øµ˜”√Show¬ ‘Ïø¥µΩ≤ªŒ™0µƒ◊‹√Êººº≥¡£¨À˘“‘”°¡Ÿ“ª¥Œ∫Û£¨“˛≤ÿ“≤“˛¿Ô°£
			this.Show(); this.Hide();
		}
		/// <summary>
		/// Raised by a left press anywhere outside the close-button rectangle.
		/// </summary>
		public event EventHandler BalloonClick;
		#region OverriderÃÿ–‘
		public string Title
		{
			get { return this.m_Title; }
			set
			{
				// Setters act only on a changed value and relayout only while visible; a hidden
				// balloon picks the value up at the next ShowAt.
				if (this.m_Title != value)
				{
					this.m_Title = value;

					if (this.Visible)
					{
						PrepareLayout(m_FocusX, m_FocusY);
						this.Invalidate();
					}
				}
			}
		}
		public string Content
		{
			get { return this.m_Content; }
			set
			{
				if (this.m_Content != value)
				{
					this.m_Content = value;

					if (this.Visible)
					{
						PrepareLayout(m_FocusX, m_FocusY);
						this.Invalidate();
					}
				}
			}
		}
		private BalloonTipIconType m_IconType;
		public BalloonTipIconType IconType
		{
			get { return this.m_IconType; }
			set
			{
				if (this.m_IconType != value)
				{
					// Info, Warning and Error all load the same W95MBX04_2 resource; UserDefined
					// keeps whatever icon is already held until UserDefinedIcon supplies one.
					if (value == BalloonTipIconType.None)
						this.m_Icon = null;
					else if (value != BalloonTipIconType.UserDefined)
						this.m_Icon = Resource.W95MBX04_2;
					//£®◊‘∂®“Âº¥UserDefined£©¥¶¿ÌUserDefinedIcon

					this.m_IconType = value;

					if (this.Visible)
					{
						PrepareLayout(m_FocusX, m_FocusY);
						this.Invalidate();
					}
				}
			}
		}
		public Icon UserDefinedIcon
		{
			get
			{
				// Returns null unless the icon type is UserDefined.
				if (m_IconType == BalloonTipIconType.UserDefined)
					return m_Icon;
				else
					return null;
			}
			set
			{
				// A null assignment is ignored, so it cannot clear the icon; the icon is taken at
				// 16×16 to fit m_RcIcon.
				if (value != null)
				{
					m_IconType = BalloonTipIconType.UserDefined;
					m_Icon = new Icon(value, 16, 16);

					if (this.Visible)
					{
						PrepareLayout(m_FocusX, m_FocusY);
						this.Invalidate();
					}
				}
			}
		}
		/// <summary>
		/// When false, PrepareLayout gives m_RcClose zero size, which also turns off its hit tests.
		/// </summary>
		private bool b_ShowCloseButton = true;
		public bool ShowCloseButton
		{
			get { return this.b_ShowCloseButton; }
			set
			{
				if (this.b_ShowCloseButton != value)
				{
					this.b_ShowCloseButton = value;

					if (this.Visible)
					{
						PrepareLayout(m_FocusX, m_FocusY);
						this.Invalidate();
					}
				}
			}
		}
		private Color m_ColorBackground = Color.LightYellow;
		public Color ColorBackground
		{
			get { return this.m_ColorBackground; }
			set
			{
				// Colours do not affect layout, so a change only repaints.
				if (this.m_ColorBackground != value)
				{
					this.m_ColorBackground = value;

					if (this.Visible)
					{
						this.Invalidate();
					}
				}
			}
		}
		private Color m_ColorBorder = Color.Gray;
		public Color ColorBorder
		{
			get { return this.m_ColorBorder; }
			set
			{
				if (this.m_ColorBorder != value)
				{
					this.m_ColorBorder = value;

					if (this.Visible)
					{
						this.Invalidate();
					}
				}
			}
		}
		private Color m_ColorText = Color.Black;
		public Color ColorText
		{
			get { return this.m_ColorText; }
			set
			{
				if (this.m_ColorText != value)
				{
					this.m_ColorText = value;

					if (this.Visible)
					{
						this.Invalidate();
					}
				}
			}
		}
		private Font m_FontTitle = new Font("宋体", 9.0f, FontStyle.Bold);
		public Font FontTitle
		{
			get { return this.m_FontTitle; }
			set
			{
				if (this.m_FontTitle != value)
				{
					this.m_FontTitle = value;

					if (this.Visible)
					{
						PrepareLayout(m_FocusX, m_FocusY);
						this.Invalidate();
					}
				}
			}
		}
		private Font m_FontContent = new Font("宋体", 9.0f, FontStyle.Regular);
		public Font FontContent
		{
			get { return this.m_FontContent; }
			set
			{
				if (this.m_FontContent != value)
				{
					this.m_FontContent = value;

					if (this.Visible)
					{
						PrepareLayout(m_FocusX, m_FocusY);
						this.Invalidate();
					}
				}
			}
		}
		private StringFormat m_FormatTitle = new StringFormat();
		private StringFormat m_FormatContent = new StringFormat();
		/// <summary>
		/// Copied into the timer in ShowAt; zero or a negative value leaves the balloon up until it
		/// is closed.
		/// </summary>
		private int m_TimerInterval = 8000;
		public int TimeoutMilliseconds
		{
			get { return m_TimerInterval; }
			set
			{ m_TimerInterval = value;  }
		}
		/// <summary>
		/// Width limit passed to MeasureString for title and content, so longer text wraps within
		/// it.
		/// </summary>
		public int MaxContentWidth
		{
			get { return this.m_MaxContentWidth; }
			set
			{
				if (this.m_MaxContentWidth != value)
				{
					this.m_MaxContentWidth = value;

					if (this.Visible)
					{
						PrepareLayout(m_FocusX, m_FocusY);
						this.Invalidate();
					}
				}
			}
		}
		#endregion

		#region ∞Ôµœ¡ø
		private enum HoverComponent
		{
			None = 0,
			BalloonTip = 1,
			CloseButton = 2
		}
		/// <summary>
		/// Records what the last press landed on, so OnMouseUp closes only when the press started
		/// on the close button.
		/// </summary>
		HoverComponent m_CurHover;
		/// <summary>
		/// r is the corner radius, gap the spacing between parts, and extend extra form height
		/// added below the outline.
		/// </summary>
		int r = 7;		//‘≤Ω«≤Œ ˝
		int gap = 4;	//Ω¯—˘ æ÷∑Ùÿµ„◊º“Ò÷µ≤Œ ˝
		int extend = 12;//’˘∏ˆ◊¥Ãﬂﬂ”≥§Õ˘œ¬┤¶”–÷∏π⁄“Ú◊”£¨”–∏ˆ–°‘≤Ω«÷–π˝ª∫£¨÷∏π⁄’≥∑Ω∂‘◊±
		int m_MaxContentWidth = 500;
		/// <summary>
		/// Screen position of the form's top-left corner, -1 until ShowAt sets it; property setters
		/// lay out again at this point.
		/// </summary>
		int m_FocusX =-1;
		int m_FocusY =-1;
		Icon m_Icon ;
		Bitmap m_CloseButtonBitmap;
		string m_Title;
		string m_Content;
		SolidBrush m_Brush;
		Pen m_Pen;
		System.Drawing.Drawing2D.GraphicsPath m_Path;
		Region m_Region;

		bool b_MouseOverCloseButton;
		bool b_MouseDown;

		/// <summary>
		/// Client-area rectangles computed by PrepareLayout and used by OnPaint and the mouse hit
		/// tests.
		/// </summary>
		Rectangle m_RcClose;
		Rectangle m_RcIcon;
		Rectangle m_RcTitle;
		Rectangle m_RcContent;

		//”√”⁄µ˜’˚◊‘º∫¥∞ÃÂŒª÷√µƒ Win32 API
		[DllImport("user32", EntryPoint = "GetForegroundWindow")]
		private static extern IntPtr GetForegroundWindow();
		[DllImport("user32", EntryPoint = "SetForegroundWindow")]
		private static extern IntPtr SetForegroundWindow(IntPtr hWnd);
		[DllImport("user32", EntryPoint = "ShowWindow")]
		private static extern bool ShowWindow(IntPtr hWnd,int nCmdShow);
		/// <summary>
		/// Shows the window without taking focus from the current foreground window.
		/// </summary>
		private const int SW_SHOWNOACTIVATE = 4;

		//”√”⁄
		private Timer m_Timer;
		private System.ComponentModel.IContainer components;
		#endregion
		#region œ˚œ¢
		/// <summary>
		/// WndProc handles WM_LBUTTONDOWN and WM_LBUTTONUP itself.
		/// </summary>
		const int WM_MOUSEFIRST = 0x0200;
		const int WM_MOUSEMOVE = 0x200;
		const int WM_LBUTTONDOWN = 0x201;
		const int WM_LBUTTONUP = 0x0202;
		const int WM_LBUTTONDBLCLK = 0x0203;
		const int WM_RBUTTONDOWN = 0x0204;
		const int WM_RBUTTONUP = 0x0205;
		const int WM_RBUTTONDBLCLK = 0x0206;
		const int WM_MBUTTONDOWN = 0x0207;
		const int WM_MBUTTONUP = 0x0208;
		const int WM_MBUTTONDBLCLK = 0x0209;

		const int MK_LBUTTON = 0x0001;
		const int MK_RBUTTON = 0x0002;
		const int MK_SHIFT = 0x0004;
		const int MK_CONTROL = 0x0008;
		const int MK_MBUTTON = 0x0010;
		const int MK_XBUTTON1 = 0x0020;
		const int MK_XBUTTON2 = 0x0040;
		#endregion
		protected override void Dispose( bool disposing )
		{
			// Disposes the timer, which was created inside components.
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Magenta is both the back colour and TransparencyKey, so every pixel outside the painted
		/// region is see-through, which gives the balloon its shape.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_Timer = new System.Windows.Forms.Timer(components);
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
		#region “ÏŒÛ¥¶¿Ì
		/// <summary>
		/// ‘§“ÍÕ”¬˙√Êººº∆À„
		/// </summary>
		void PrepareLayout(int x, int y)
		{
			// With r = 7 this is (int)10.5 = 10; it and extend place the points of the bottom edge
			// near the right corner.
			int bottomMaxHeight = (int)(1.5*this.r);	//……±£¡Ù◊®√≈µƒø’º‰”√”⁄œ‘ æ÷∏»Î∑˘ÕÊìÿµƒª°ÀÆ∆¨
			// MeasureString needs a Graphics from the form; it is disposed once the size is known.
			Graphics g = this.CreateGraphics();

			SizeF size;
			bool hasicon = true;
			bool hastitle = true;
			//º∆À„––λ÷√∫Õ¥Û–°
			if (m_IconType == BalloonTipIconType.None)
			{
				// Without an icon the rectangle has zero size but keeps its r offset, so the next
				// parts still start at r + gap.
				m_RcIcon =  new Rectangle(r,r,0,0);
				hasicon = false;
			}
			else
				m_RcIcon = new Rectangle(r, r, 16, 16);

			if (m_Title == null || m_Title.Length <= 0)
			{
				// A 1×1 placeholder keeps m_RcTitle.Bottom usable for placing the content.
				m_RcTitle = new Rectangle(m_RcIcon.Right + gap, r + gap, 1, 1);
				hastitle = false;
			}
			else
			{
				//MeasureString ∑‘Ω‚◊÷∑˚¥Æ–Ëƒ‹”æ’ºµƒ◊Ó¥Û∞¸Œß∫–ª÷∏µΩ size÷–
				size = g.MeasureString(m_Title, m_FontTitle,m_MaxContentWidth,m_FormatTitle);
				m_RcTitle = new Rectangle(m_RcIcon.Right + gap, r, (int)(size.Width + 1), (int)(size.Height + 1));
			}

			size = g.MeasureString(m_Content, m_FontContent,m_MaxContentWidth,m_FormatContent);
			// The measured content width gets 50 extra pixels and the height 1, rounding up the
			// float size.
			m_RcContent = new Rectangle(m_RcIcon.Right + gap, m_RcTitle.Bottom + gap, (int)(size.Width + 50), (int)(size.Height + 1));

			//◊¥Ãﬂ±»ƒ⁄»›∏ﬂµƒ«Èøˆœ¬£¨µ˜’˚ƒ⁄»›≥§∂» x
			if (!hasicon || m_RcContent.Y > m_RcIcon.Bottom)
				m_RcContent.X = m_RcIcon.Left;
			// Without a title the content moves up to the title's row.
			if (!hastitle)
				m_RcContent.Y = m_RcTitle.Y;

			if (m_Content == null || m_Content.Length <= 0)
			{
				//√ª”– ±£¨æ°¡øµ˜’˚–—µ˜ƒ⁄»›◊¥Ã¨”Î≈•µƒπÿœµ
				if (b_ShowCloseButton)
					m_RcContent.Height = m_RcClose.Height;
			}

			// The close button sits right of the wider of title and content: content 200×24 at X 7
			// ends at 7 + 250 = 257, so m_RcClose is (261,7,16,16) and the form becomes 284 × (49
			// + 7 + 12) = 68.
			int maxright = Math.Max(m_RcTitle.Right, m_RcContent.Right);
			if (b_ShowCloseButton)
				m_RcClose = new Rectangle(maxright + gap, r, 16, 16);
			else
				m_RcClose = new Rectangle(maxright + gap, r, 0, 0);

			//∆Ù≤º°¢¥Û–°°¢…Ë÷√¥∞ÃÂ∞Âµƒ order
			this.Size = new Size(m_RcClose.Right + r, Math.Max(m_RcClose.Bottom, m_RcContent.Bottom) + r + extend);
			g.Dispose();

			// Form position and size are both set before the path is built, so endx below uses the
			// new width.
			this.Location = new Point(x, y);
			//Ω®¡Ì«¯”Ú
			m_Path = new System.Drawing.Drawing2D.GraphicsPath();
			// The outline ends at miny = content bottom + r (49 + 7 = 56 in the example), so the
			// extend strip below it is left unpainted and transparent.
			int endx = this.Width - 1;
			int miny = m_RcContent.Bottom + r;
			// The figure runs clockwise from the top edge with a quarter arc of radius r at each
			// corner; OnPaint fills the region made from it and strokes the path as the border.
			m_Path.StartFigure();
			m_Path.AddLine(r, 0, endx - r, 0);
			m_Path.AddArc(endx - 2 * r, 0, 2 * r, 2 * r, 270, 90);
			m_Path.AddLine(endx, r, endx, miny - r);
			m_Path.AddArc(endx - 2 * r, miny - 2 * r, 2 * r, 2 * r, 0, 90);
			m_Path.AddLine(endx - r, miny, endx - bottomMaxHeight, miny);
			m_Path.AddLine(endx - bottomMaxHeight - extend, miny, r, miny);
			m_Path.AddArc(0, miny - 2 * r, 2 * r, 2 * r, 90, 90);
			m_Path.AddLine(0, miny - r, 0, r);
			m_Path.AddArc(0, 0, 2 * r, 2 * r, 180, 90);
			m_Path.CloseFigure();
			m_Region = new Region(m_Path);
		}
		/// <summary>
		/// ªÊ÷∆πÿ±’∞¥≈•
		/// </summary>
		void DrawCloseButton(Graphics g)
		{
			// Loaded from resources on first draw and then kept.
			if (m_CloseButtonBitmap == null)
				m_CloseButtonBitmap = Resource.TIPs_CLOSE_BUTTON;

			if (m_CloseButtonBitmap != null)
			{
				//≤√«–Õºœÿ£¨œ‘ æπÿ±’∞¥≈•◊¥Ã¨
				int offsetx = 0;
				// The bitmap holds the button states side by side, each as wide as m_RcClose: for
				// a 16-pixel button, normal at offset 0, hover at 16 and pressed at 32.
				if (b_MouseOverCloseButton)
				{
					if (b_MouseDown)
						offsetx = 2 * m_RcClose.Width;
					else
						offsetx = m_RcClose.Width;
				}
				System.Drawing.Imaging.ImageAttributes imgatt =
					new System.Drawing.Imaging.ImageAttributes();
				// Magenta pixels in the bitmap are drawn transparent.
				imgatt.SetColorKey(Color.Magenta, Color.Magenta);
				g.DrawImage(m_CloseButtonBitmap, m_RcClose, offsetx, 0, m_RcClose.Width, m_RcClose.Height,GraphicsUnit.Pixel,
							imgatt);
			}
		}
		#endregion
		#region ¥∞ÃÂŒª÷√≤ﬂ¬‘
		//¿˚”√BalloonTip¿¥≥ ◊”Form¿˚”√form◊‘”–µƒµ˜’˚œÓ
		public void ShowAt(int x, int y, 
							string title, string content, 
							BalloonTipIconType icontype)
		{
			// Stops a running countdown first so an earlier show cannot hide the new balloon.
			if (m_Timer.Enabled)
				m_Timer.Enabled = false;
			//≤ª◊‘∂Øµ˜”√prepareLayout’‚¿Ô‘ÓªÏء ±º‰£¨“ÚŒ™ ‘“ÈÕº≤ º∆À„±ÍÃ‚ øÌ∂»
			//∂º√ª¥Ô µº° ˝÷µ£¨◊Ó–°¥Û–°£¨prepareLayoutw«¯”Òæˆ≤ÀµæµƒπÈº“
			Title = title;
			Content = content;
			IconType = icontype;

			//œ¬√Êº∏∏ˆ”√”⁄–ﬁ’˝µ˜”√prepareLayout ±µƒŒª÷√Œ Ã‚√‚µ¡∞·∏∫,◊¥Ã¨—œÀ‡
			m_FocusX = x; m_FocusY = y;
			PrepareLayout(m_FocusX,m_FocusY);//”–»€Õ∆∞Ûº∆À„
			//◊‘º∫ø™»¶¡À¥∞ÃÂµƒ∆ÍÕºƒ·£¨µ´Ã´ª˘±æ¡À£¨”¶∏√≤ª”–¥ÚÕºàﬂ£°
			this.Opacity = 100;
			
			//√ª”–“˝«Ê≈·Õ®÷™µ˜”√∂‘∆Î£¨∞—◊‘º∫“˛≤ÿœ¬¬˙√Êº∆À„≥¨≥ˆ∆¡ƒªıêµƒ«¯”Ú£¨Ã´÷ÿ¡À
			//Õ®œÚ“Ù≤ª”–’⁄µ⁄“£°££
			ShowWindow(this.Handle, SW_SHOWNOACTIVATE);
			//º∆ ±͇ÕÀ≥ˆ
			if (m_TimerInterval > 0)
			{
				// The interval is refreshed on every show, so TimeoutMilliseconds changes take
				// effect at the next ShowAt.
				m_Timer.Interval = m_TimerInterval;
				m_Timer.Start();
			}
		}
		/// <summary>
		/// Works like the other overload but takes showPos in the owner's client coordinates,
		/// converted to screen coordinates, and uses the given opacity.
		/// </summary>
		public void ShowAt(Control owner, double Opacity, int showTimes, Point showPos, 
			string title, string content, 
			BalloonTipIconType icontype)
		{
			if (m_Timer.Enabled)
				m_Timer.Enabled = false;
			//≤ª◊‘∂Øµ˜”√prepareLayout’‚¿Ô‘ÓªÏء ±º‰£¨“ÚŒ™ ‘“ÈÕº≤ º∆À„±ÍÃ‚ øÌ∂»
			//∂º√ª¥Ô µº° ˝÷µ£¨◊Ó–°¥Û–°£¨prepareLayoutw«¯”Òæˆ≤ÀµæµƒπÈº“
			Point pt = owner.PointToScreen(showPos);
			Title = title;
			Content = content;
			IconType = icontype;

			//œ¬√Êº∏∏ˆ”√”⁄–ﬁ’˝µ˜”√prepareLayout ±µƒŒª÷√Œ Ã‚√‚µ¡∞·∏∫,◊¥Ã¨—œÀ‡
			m_FocusX = pt.X; m_FocusY = pt.Y;
			PrepareLayout(m_FocusX, m_FocusY);//”–»€Õ∆∞Ûº∆À„
			//◊‘º∫ø™»¶¡À¥∞ÃÂµƒ∆ÍÕºƒ·£¨µ´Ã´ª˘±æ¡À£¨”¶∏√≤ª”–¥ÚÕºàﬂ£°
			this.Opacity = Opacity;

			//√ª”–“˝«Ê≈·Õ®÷™µ˜”√∂‘∆Î£¨∞—◊‘º∫“˛≤ÿœ¬¬˙√Êº∆À„≥¨≥ˆ∆¡ƒªıêµƒ«¯”Ú£¨Ã´÷ÿ¡À
			//Õ®œÚ“Ù≤ª”–’⁄µ⁄“£°££
			ShowWindow(this.Handle, SW_SHOWNOACTIVATE);
			//¥‚º∆ ±√ÔŒ™¡À∑¿÷π≥ŒÔœ­πÃ∂®£¨π˝“ª∂Œ ±º‰«ÂºıÕº◊ÿ£¨◊‘º∫ÕÀ≥ˆ
			if (m_TimerInterval > 0)
			{
				m_Timer.Interval = m_TimerInterval;
				m_Timer.Start();
			}
		}
		/// <summary>
		/// “˛≤ÿπﬂµÙ◊‘º∫µƒ«Èøˆ
		/// </summary>
		public void Disappear()
		{
			// Clears press and hover state so the next show draws the close button in its normal
			// state.
			Hide();
			b_MouseDown = false;
			b_MouseOverCloseButton = false;
		}
		#endregion
		#region Windows µÛÕº œ˚œ¢¥¶¿Ì
		// µÛÕº÷ÿªÊ∑Ω∑®£¨÷ªœ‘ æªÊ÷∆∞¸Œß◊Ó–°µƒ◊”÷∑∑˚¥Æ£¨π˝“˛ÃÂ≤ΩÀÆØ˛£¨’÷¿Ôœ¬Ω® Œ“ÏŒÛµƒÕºœÒ˜π∫œ
		protected override void OnPaint(PaintEventArgs e)
		{
			//ªÊ∞Âª˘±æ”Ú
			if (m_Region != null)
			{
				// Fills only the balloon region; the rest of the client area keeps the magenta
				// back colour and shows through.
				m_Brush.Color = m_ColorBackground;
				e.Graphics.FillRegion(m_Brush, m_Region);
			}
			//ªÊ±ﬂø÷œﬂ
			if (m_Path != null)
			{
				m_Pen.Color = m_ColorBorder;
				e.Graphics.DrawPath(m_Pen, m_Path);
			}
			//ª≠æØ∏Ê∑˚∫≈
			if(m_Icon != null)
				e.Graphics.DrawIcon(m_Icon,m_RcIcon);
			//ª≠◊÷∑˚¥Æ
			m_Brush.Color = m_ColorText;
			// The title is drawn only when non-empty; content whenever it is non-null.
			if(m_Title != null && m_Title.Length >0)
				e.Graphics.DrawString(m_Title,m_FontTitle,m_Brush,m_RcTitle,m_FormatTitle);
			if(m_Content != null)
				e.Graphics.DrawString(m_Content,m_FontContent,m_Brush,m_RcContent,m_FormatContent);
			//ª≠πÿ±’∞¥≈•
			if (b_ShowCloseButton)
				this.DrawCloseButton(e.Graphics);
		}
		// ‰»Î≤Ÿ◊˜£¨”Î≥Ã–Ú—≠ª∑ÕÍ‘⁄WinformœµÕ≥÷–µƒ◊‘––¥¶¿Ìπÿœµ
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			this.b_MouseDown = true;
			// A press on the close button only marks it hovered and pressed; hiding waits for the
			// release in OnMouseUp.
			if (m_RcClose.Contains(e.X, e.Y))
			{
				if (b_ShowCloseButton)
				{
					this.b_MouseOverCloseButton = true;
					this.Invalidate(m_RcClose);
					this.m_CurHover = HoverComponent.CloseButton;
				}
			}
			else
			{
				// With the close button hidden its rectangle has zero size, so every press lands
				// here and raises BalloonClick.
				this.m_CurHover = HoverComponent.BalloonTip;
				if(this.BalloonClick !=null )
					BalloonClick(this, EventArgs.Empty);
			}
		}
		//œÎœÎ windows œ˚œ¢Õ®÷§µƒ¥¶¿Ì£¨d∏˙÷™OnMouseDown ºØin º±»ΩœÃÿ ‚
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			this.b_MouseDown = false;
			// Hides only when the release is over the close button and the press began there, so
			// moving off before release cancels.
			if (this.b_MouseOverCloseButton)
			{
				if (m_CurHover == HoverComponent.CloseButton)
				{ 
					//“˛≤ÿπﬂµÙ◊‘º∫µƒ«Èøˆ
					this.Disappear();
				}
			}
		}
		protected override void OnMouseLeave( EventArgs e )
		{
			base.OnMouseLeave( e );
			// Leaving the window cancels any press in progress and redraws the close button in its
			// normal state.
			this.m_CurHover = HoverComponent.None;

			this.b_MouseDown = false;
			if (this.b_MouseOverCloseButton)
			{ 
				this.b_MouseOverCloseButton = false; 
				this.Invalidate(m_RcClose); 
			}
		}
		//“˛µºµΩBalloonTip_MouseMove¥¶¿Ì÷–µƒ¡Ω∏ˆ¥¶¿Ì£¨µ´◊Ó∫Û»‘»ª√ª”–µ˜,√√∏˜—˘¥¶¿ÌOK
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

			// Only a change in hover state invalidates, and only the button rectangle, so ordinary
			// moves cause no repaint.
			if (m_RcClose.Contains(e.X, e.Y))
			{
				if (!this.b_MouseOverCloseButton)
				{
					this.b_MouseOverCloseButton = true;
					this.Invalidate(m_RcClose);
				}
			}
			else
			{
				if (this.b_MouseOverCloseButton)
				{ 
					this.b_MouseOverCloseButton = false; 
					this.Invalidate(m_RcClose); 
				}
			}
		}

		/// <summary>
		/// Left button down and up are decoded here and sent straight to OnMouseDown and OnMouseUp
		/// instead of to the base; lParam holds x in the low 16 bits and y above, so 0x00280010
		/// gives x = 16, y = 40.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_LBUTTONDOWN:
					int lParam = (int )m.LParam; 
					int X = lParam & 0xFFFF; 
					int Y = lParam >> 16; 
					MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, X, Y, 0);
					OnMouseDown(mouse); 
					break;
				case WM_LBUTTONUP:
					lParam = (int )m.LParam; 
					X = lParam & 0xFFFF; 
					Y = lParam >> 16; 
					mouse = new MouseEventArgs(MouseButtons.Left, 1, X, Y, 0); 
					OnMouseUp(mouse); 
					break;
				default:
					base.WndProc (ref m);
					break;
			}
			
		}
		#endregion
		#region Åg ±ÕÀ≥ˆ÷¥––”√map
		//”√”⁄µ˜’˚¥∞ÃÂ…œœ¬¬“∆Œ£¨µ´¡¨∂˛ÃÂ≤ª◊„Ω¯µ—“Ù,∏ı,π˛π÷£°£°£°
		private void m_Timer_Tick(object sender, System.EventArgs e)
		{
			// Stopped first so the tick runs once; the loop lowers Opacity in 0.01 steps, then
			// Disappear hides the form.
			m_Timer.Stop();
			for(double d = this.Opacity; d>0 ;d-=0.01)
			{
				this.Opacity = d;
			}
			Disappear();
		}
		#endregion
	}
}
