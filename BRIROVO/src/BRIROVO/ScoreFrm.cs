/*
 * Shows a borderless, topmost window that paints a title string and a score string over either a
 * background image or a solid color. LoadConfig reads position and size from the ini section named
 * by ShowScore, and every appearance setting from the fixed section ShowScore0. It drops the
 * cached image so that the next paint reloads it. SetText and SetValuse only store text and
 * request a repaint. Position is stored relative to BaseX and BaseY, which lets LoadConfig_PosSize
 * and SaveConfig_PosSize round-trip the window placement.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using Templet;
using Common;
using System.IO;
namespace BRIROVO
{
    class ScoreFrm : NForm
    {
        private Form1 mainform;
        /// <summary>
        /// Name of the ini section holding this window's X, Y, width and height.
        /// </summary>
        private string ShowScore;
        /// <summary>
        /// Origin that the stored X and Y offsets are added to when the window is placed.
        /// </summary>
        public int BaseX { get; set; }
        public int BaseY { get; set; }
        //分别是结果界面的共用参数
        private string titleText;
        private string scoreText;
        private Color backColor;   //背景颜色
        private string backImagefile;//背景图片
        private bool ShowTitleText;
        private string tiltlefontNmae;
        private float titleSzie;
        private Color titleColor;   //标题字颜色
        private string fontName;
        private float fontSize;
        private Color fontColor;   //分数字颜色
        private int titleX;
        private int titleY;
        private int scoreX;
        private int scoreY;
        
        /// <summary>
        /// While this is true, Paint loads backImagefile into bkImag on first need; bkImag then
        /// serves as a cache until LoadConfig disposes it.
        /// </summary>
        private bool bloadBkImag = true;
        private Image bkImag;
        private Rectangle titleRect, scoreRect;
        public ScoreFrm(Form1 form,string ShowScore)
            : base()
        {
            this.InitializeComponent();
           
            
            this.mainform = form;
            this.ShowScore = ShowScore;
        }
        /// <summary>
        /// Invalidate is only requested while the form is visible; a hidden form paints the stored
        /// text the next time it is shown.
        /// </summary>
        public void SetText(string titleText,
                            string scoreText)
        {
            this.titleText = titleText;
            this.scoreText = scoreText;

            if (base.Visible)
            {
                Invalidate();
            }
        }
        public void SetValuse( string scoreText)
        {
            this.scoreText = scoreText;

            if (base.Visible)
            {
                Invalidate();
            }
        }
       
        public void LoadConfig()
        {
            //读取显示配置信息	
           
            IniFiles ini = Program.sysIni.iniFiles;
            int x = ini.ReadInteger(ShowScore, "X", 0);
            int y = ini.ReadInteger(ShowScore, "Y", 0);
            int width = ini.ReadInteger(ShowScore, "width", 100);
            int height = ini.ReadInteger(ShowScore, "height", 200);

            // The ini values are offsets: with BaseX 1920 and X 80, the window lands at screen x
            // 2000.
            this.Location=new Point(this.BaseX+x,this.BaseY+y);
            this.Size=new Size(width, height);
            string str = ini.ReadString("ShowScore0", "backColorARGB", "255,255,0,0");
            string[] s1 = str.Split(',');
            // Appearance is read from ShowScore0 no matter which section ShowScore names, so every
            // instance shares these settings.
            this.backColor = ini.ReadARGB("ShowScore0", "backColorARGB", Color.FromArgb(255, 255, 0, 0));   //背景颜色
            this.backImagefile = ini.ReadPictureFileNme("ShowScore0", "backImagefile", "");//背景图片
            this.ShowTitleText= ini.ReadBool("ShowScore0", "ShowTitleText",true);   //是否显示题目
            this.tiltlefontNmae = ini.ReadString("ShowScore0", "tiltlefontNmae","黑体");   //标题字体
            this.titleSzie=ini.ReadFloat("ShowScore0", "titleSzie",15);                    //标题字号
            this.titleColor = ini.ReadARGB("ShowScore0", "titleColorARGB", Color.FromArgb(255, 255, 0, 0));   //标题字颜色
            this.fontName=ini.ReadString("ShowScore0", "fontName","黑体");          //分数字体
            this.fontSize=ini.ReadFloat("ShowScore0", "fontSize",20);                //分数字号
            this.fontColor = ini.ReadARGB("ShowScore0", "fontColorARGB", Color.FromArgb(255, 255, 0, 0));
            titleX = ini.ReadInteger("ShowScore0", "titleX", 20);
            titleY = ini.ReadInteger("ShowScore0", "titleY", 20);
            scoreX = ini.ReadInteger("ShowScore0", "scoreX", 20);
            scoreY = ini.ReadInteger("ShowScore0", "scoreY", 20);
            // The old image is disposed and the flag is set so that the next paint loads
            // backImagefile again, which may now name a different file.
            if (bkImag != null)
            {
                bkImag.Dispose();
                bkImag = null;
            }
            this.bloadBkImag = true;
            // A repaint is requested only when the window exists and is visible.
            if (WinApi.IsWindow(this.Handle)&&Visible)
            {
                this.Invalidate();   
            }
        }
        /// <summary>
        /// 读取坐标信息
        /// </summary>
        public void LoadConfig_PosSize()
        {
            IniFiles ini = Program.sysIni.iniFiles;
            int x = ini.ReadInteger(ShowScore, "X", 0);
            int y = ini.ReadInteger(ShowScore, "Y", 0);
            int width = ini.ReadInteger(ShowScore, "width", 100);
            int height = ini.ReadInteger(ShowScore, "height", 200);

            this.Location = new Point(this.BaseX + x, this.BaseY + y);
            this.Size = new Size(width, height);
        }

        public void SaveConfig_PosSize()
        {
            //保存形状信息
            IniFiles ini = Program.sysIni.iniFiles;
            // Offsets are saved relative to BaseX and BaseY: a window at x 2000 with BaseX 1920
            // stores X=80, and LoadConfig_PosSize restores x 2000.
            ini.WriteInteger(ShowScore, "X", this.Location.X - this.BaseX);
            ini.WriteInteger(ShowScore, "Y", this.Location.Y - this.BaseY);
            ini.WriteInteger(ShowScore, "width", this.Size.Width);
            ini.WriteInteger(ShowScore, "height", this.Size.Height);
        }

        #region 截获消息，实现拖动
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Returning 0 skips the background erase, because Paint fills the whole client
                // area itself.
                case (int)WM.WM_ERASEBKGND:
                    m.Result = new IntPtr(0);
                    break;

                # region  Windows Message Handling

                // Hit testing is handed to WmNcHitTest instead of base.WndProc.
                case (int)WM.WM_NCHITTEST:
                    WmNcHitTest(ref m);
                    break;

                # endregion

                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        #endregion


        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SetFormRoundRectRgn(this, this.Radius);
            // The rectangles take whatever titleX, titleY, scoreX and scoreY hold at this moment;
            // here their width is the full client width.
            titleRect = new Rectangle(this.titleX, this.titleY, this.ClientSize.Width, this.ClientSize.Height - this.titleY);
            scoreRect = new Rectangle(this.scoreX, this.scoreY, this.ClientSize.Width, this.ClientSize.Height - this.scoreY);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetFormRoundRectRgn(this,this.Radius);
            // On resize, the rectangles shrink by their offsets so they end at the client edge.
            // LoadConfig's Size assignment raises this again only when the size actually changes.
            titleRect = new Rectangle(titleX, titleY, this.ClientSize.Width - this.titleX, this.ClientSize.Height - this.titleY);
            scoreRect = new Rectangle(scoreX, scoreY, this.ClientSize.Width - this.scoreX, this.ClientSize.Height - this.scoreY);
        }
   
        #region 窗体登录代码

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ScoreFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(244, 100);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ScoreFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;

            this.FormClosing+=new FormClosingEventHandler(ScoreFrm_FormClosing);
            this.Paint+=new PaintEventHandler(ScoreFrm_Paint);

            this.ResumeLayout(false);
        }


        #endregion
        #region 窗体事件

        private void ScoreFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void ScoreFrm_Paint(object sender, PaintEventArgs e)
        {
            if (bloadBkImag)
            {
                // The image is loaded only when no cached one exists and the file is present; if
                // the file is missing, the solid backColor is used instead.
                if (bkImag == null &&File.Exists(backImagefile))
                {
                    this.bkImag = Image.FromFile(backImagefile);
                }
            }
            if (bkImag != null)
            {
                // The whole source image is stretched onto the client rectangle.
                e.Graphics.DrawImage(bkImag, ClientRectangle, new Rectangle(0,0,bkImag.Width,bkImag.Height), GraphicsUnit.Pixel);
            }
            else
            {
                e.Graphics.FillRectangle(new SolidBrush(backColor), ClientRectangle);
            }
            
                // Both strings are centred horizontally and aligned to the top within rectangles
                // that begin at their configured offsets.
                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Near;
            e.Graphics.DrawString(titleText, new Font(this.tiltlefontNmae,this.titleSzie), new SolidBrush(titleColor), titleRect, stringFormat);
            e.Graphics.DrawString(scoreText, new Font(fontName,fontSize), new SolidBrush(fontColor), scoreRect, stringFormat);
            
        }
        #endregion

        /// <summary>
        /// These hide the inherited Show and Hide with new and only forward to the base versions,
        /// so a call through a base-typed reference behaves the same.
        /// </summary>
        public new void Show()
        {
            base.Show();
        }

        public new void Hide()
        {
            base.Hide();
        }
        
    }
}
