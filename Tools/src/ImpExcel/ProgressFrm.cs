/*
 * Shows a progress dialog that runs an IProgress job on a background thread started from Load. The
 * worker reports the range and position through SetProgressRang and SetProgress. Those methods
 * post private messages to the handle cached in Load, and WndProc applies them on the UI thread;
 * log lines go through AddLog. When the job ends, the worker signals m_ThreadOverEvent and posts
 * WM_THREADOVER, which relabels the button. Any close blocks in FormClosing until that signal,
 * then calls ProgressClosing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Tools.Windows.Forms;

namespace Tools.ImpExcel
{
    public class ProgressFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Message ids understood only by WndProc; any other id falls through to base.WndProc.
        /// </summary>
        private const int WM_THREADOVER = 0x0498;
        private const int WM_SETPROGRESSRANG = 0x0499;
        private const int WM_PROGRESS = 0x49a;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox richLog;

        #region 变量类

        //该窗口句柄
        IntPtr m_ThishWnd = IntPtr.Zero;
        //线程
        private Thread m_Thread = null;
        //线程结束事件
        private System.Threading.AutoResetEvent m_ThreadOverEvent = null;
        //工作者接口
        IProgress m_IProgress = null;

        //窗口退出标志
        public bool ProgressFrmResult = false;

        #endregion

        #region Windows 窗体设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressFrm));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.richLog = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            //
            // progressBar1
            //
            this.progressBar1.Location = new System.Drawing.Point(4, 14);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(551, 23);
            this.progressBar1.TabIndex = 0;
            //
            // linkLabel1
            //
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(59, 50);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(29, 12);
            this.linkLabel1.TabIndex = 2;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "详细";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            //
            // button1
            //
            this.button1.Location = new System.Drawing.Point(485, 45);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(62, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "取消";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 4;
            //
            // richLog
            //
            this.richLog.Location = new System.Drawing.Point(4, 90);
            this.richLog.Name = "richLog";
            this.richLog.Size = new System.Drawing.Size(551, 281);
            this.richLog.TabIndex = 15;
            this.richLog.Text = "";
            //
            // ProgressFrm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 87);
            this.Controls.Add(this.richLog);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProgressFrm";
            this.Text = "ProgressFrm";
            this.Load += new System.EventHandler(this.ProgressFrm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressFrm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public ProgressFrm(string caption, IProgress mIProgress)
        {
            InitializeComponent();

            this.Text = caption;
            this.StartPosition = FormStartPosition.CenterParent;

            m_IProgress = mIProgress;
        }

        #region 过程函数

        //打开窗体就启动线程
        private void ProgressFrm_Load(object sender, System.EventArgs e)
        {
            // The handle is read and cached here on the UI thread because the worker and the Set
            // methods post to it from other threads; until Load runs, the cached value is
            // IntPtr.Zero.
            m_ThishWnd = this.Handle;

            m_ThreadOverEvent = new System.Threading.AutoResetEvent(false);
            m_Thread = new Thread(new ParameterizedThreadStart(ImportExcelThread));
            m_Thread.Start(this);
        }

        private static void ImportExcelThread(object param)
        {
            ProgressFrm param1 = param as ProgressFrm;
            bool result = false;
            try
            {
                // With no worker object nothing runs or is logged, but the finally block still
                // signals completion.
                if (param1.m_IProgress != null)
                {
                    result = param1.m_IProgress.DoneProgress();

                    if (result)
                    {
                        param1.AddLog("导入结束--成功!");
                    }
                    else
                    {
                        param1.AddLog("导入结束--失败!");
                    }
                }
            }
            catch (Exception expt)
            {
                param1.AddLog("导入异常:" + expt.Message);
            }
            finally
            {
                // The event is set before the post because FormClosing may already hold the UI
                // thread in WaitOne, where the posted WM_THREADOVER cannot be handled until the
                // wait ends.
                param1.m_ThreadOverEvent.Set();
                Tools.Windows.Forms.Formmsgqueue.XQtPostMessage(param1.m_ThishWnd, WM_THREADOVER, 0, 0);
            }
        }

        //处理消息
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_PROGRESS) //进度条
            {
                int pro = (int)m.WParam;
                // Value must lie within Minimum..Maximum, or ProgressBar throws here on the UI
                // thread.
                this.progressBar1.Value = pro;
                // Integer arithmetic: with range 0..200 and pro 50, 50*100/200 gives 25, shown as
                // "25.0%", so the decimal place is always zero.
                float ff = pro * 100 / (this.progressBar1.Maximum - this.progressBar1.Minimum);
                this.label1.Text = string.Format("{0:0.0}%", ff);
            }
            else if (m.Msg == WM_THREADOVER)
            {
                //线程结束--改变按钮内容
                this.button1.Text = "关闭";
                m_Thread = null;

                if (m_ThreadOverEvent != null)
                {
                    m_ThreadOverEvent.Dispose();

                    m_ThreadOverEvent = null;
                }
            }
            else if (m.Msg == WM_SETPROGRESSRANG)
            {
                // SetProgressRang passes min as wParam and max as lParam.
                progressBar1.Maximum = m.LParam.ToInt32();
                progressBar1.Minimum = m.WParam.ToInt32();
            }
            else
                base.WndProc(ref m);
        }

        #endregion

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Size s;
            // Expanding grows the form by the log's height plus a 5-pixel gap. Collapsing shrinks
            // it by the distance from the log's top to the client bottom, leaving the client 90 px
            // tall: after one expansion the client is 87+281+5=373, and 373-90=283 is removed.
            if (this.linkLabel1.Text == "详细")
            {
                s = this.Size;
                s.Height += this.richLog.Height + 5;
                this.Size = s;
                this.linkLabel1.Text = "隐藏";
                return;
            }
            s = this.Size;
            Point lefttop = this.PointToScreen(this.richLog.Location);
            Point rightbottom = this.PointToScreen(new Point(0, this.ClientRectangle.Height));
            int nn = rightbottom.Y - lefttop.Y;
            s.Height -= nn;
            this.Size = s;
            this.linkLabel1.Text = "详细";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // m_Thread is non-null only until WM_THREADOVER is handled, so AbortProgress is sent
            // only while the job runs; Close then still waits in FormClosing for the worker to
            // signal.
            if (m_Thread != null)
            {
                //中断
                if (m_IProgress != null)
                {
                    m_IProgress.AbortProgress();
                }
            }

            //退出窗口
            this.Close();
        }

        private void ProgressFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks the UI thread until the worker's finally block sets the event. After
            // WM_THREADOVER has disposed and nulled the event, no wait occurs.
            if (m_ThreadOverEvent != null)
            {
                //等待线程结束
                m_ThreadOverEvent.WaitOne();
            }

            if (m_IProgress != null)
            {
                m_IProgress.ProgressClosing();
            }
        }

        public delegate void DelegateChageRichLog(string slog);
        private void delegateChageRichLog(string slog)
        {
            // Runs on the UI thread; every entry is preceded by a line break, so the log starts
            // with an empty line.
            this.richLog.AppendText("\r\n");
            this.richLog.AppendText(slog);
        }

        /// <summary>
        /// From the worker thread the text is handed to the UI thread without waiting for it, since
        /// FormClosing may be holding the UI thread until the worker ends.
        /// </summary>
        public void AddLog(string slog)
        {
            //写入日志-线程安全
            if (this.richLog.InvokeRequired)
            {
                //允许跨线程调用。交给 richLog：Mono 在窗体句柄建完后才记下窗体的创建线程，而工作线程在
                //Load（句柄创建之中）就已启动，这时 this.Invoke 不切换线程，会在工作线程上直接改写 richLog
                this.richLog.BeginInvoke(new DelegateChageRichLog(delegateChageRichLog), new object[] { slog });
            }
            else
            {
                this.richLog.AppendText("\r\n");
                this.richLog.AppendText(slog);
            }
        }

        //设置进度条范围
        public void SetProgressRang(int min, int max)
        {
            // Posts instead of setting the bar, so the worker thread never touches the control.
            Tools.Windows.Forms.Formmsgqueue.XQtPostMessage(this.m_ThishWnd, WM_SETPROGRESSRANG, min, max);
        }

        //设置进度条
        public void SetProgress(int per)
        {
            // per is an absolute bar value, not a percentage, since WndProc assigns it to Value
            // and derives the percentage from the range.
            Tools.Windows.Forms.Formmsgqueue.XQtPostMessage(this.m_ThishWnd, WM_PROGRESS, per, 0);
        }

    }
}
