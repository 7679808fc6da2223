/*
 * A read-only log viewer window for a file that another stream keeps appending to. Init opens the
 * file for shared reading and loads its current text. NotifyLog posts WM_LOGNOTIFY with a line
 * count to the form itself, and WndProc then reads about that many new lines and scrolls to them.
 * Until Close is called, a user close of the window only hides it. Close releases the reader, sets
 * the flag that lets the close go through and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace OperatorLog
{
    public class ShowLogFrm : Form
    {
        public const int WM_LOGNOTIFY = 10024;//自定义log消息

        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.RichTextBox richTextBox1;
        
        private FileStream m_filestream = null;
        private StreamReader m_streamread = null;
        /// <summary>
        /// Only Close sets this flag, and ShowLogFrm_FormClosing checks it.
        /// </summary>
        private bool m_bclose = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTextBox1.Location = new System.Drawing.Point(-1, 1);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(955, 645);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // ShowLogFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(955, 641);
            this.Controls.Add(this.richTextBox1);
            this.Name = "ShowLogFrm";
            this.Text = "ShowLogFrm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShowLogFrm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        public ShowLogFrm()
        {
            InitializeComponent();
            
        }

        protected override void WndProc(ref Message m)
        {
            

            if (m.Msg == WM_LOGNOTIFY)//指定消息
            {
                // The loop reads at most wParam lines, but it tests after reading, so it always
                // reads at least one. With wParam 0, one waiting line is still shown. With wParam
                // 3 and five new lines, two lines wait for the next message.
                int logcnt = m.WParam.ToInt32();
                int cnt = 0;
                string strlog;
                for (; ; )
                {
                    strlog = this.ReadLogLine();
                    if (null == strlog)
                    {
                        break;
                    }
                    strlog += "\r\n";
                    richTextBox1.AppendText(strlog);
                    richTextBox1.Select(richTextBox1.TextLength, 0);
                    richTextBox1.ScrollToCaret();//保证光标总能显示
                    ++cnt;
                    if (cnt >= logcnt)
                        break;
                }
                
                return;
            }

            base.WndProc(ref m);
        }

        private void ShowLogFrm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Until Close() sets m_bclose, a user close of the window only hides it. The handle and reader
            // stay alive for later notifications.
            if (false == m_bclose && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        public bool Init(string logfilename)
        {
            // If the file is missing, this returns false and opens nothing. ReadLogLine then
            // always returns null, and notifications add no text.
            if (!File.Exists(logfilename))
            {
                return false;
            }

            try
            {
                // FileShare.ReadWrite lets a writer keep appending while this reader is open.
                m_filestream = File.Open(logfilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                m_streamread = new StreamReader(m_filestream);
            }
            catch (System.Exception)
            {
                return false;
            }

            string strlog;
            try
            {
                // Loads all existing lines without scrolling after each one. The reader is then
                // left at the end of the file, where WndProc carries on.
                for (; ; )
                {
                    strlog = this.ReadLogLine();
                    if (null == strlog)
                    {
                        break;
                    }
                    strlog += "\r\n";
                    richTextBox1.AppendText(strlog);
                    
                }
            }
            catch
            {
            }
            

            return true;
        }

        new public void Close()
        {
            if (null != m_streamread)
            {
                m_streamread.Close();
                m_streamread = null;
            }
            if (null != m_filestream)
            {
                m_filestream.Close();
                m_filestream = null;
            }
            // The flag is set before base.Close so that ShowLogFrm_FormClosing does not cancel
            // this close.
            m_bclose = true;
            base.Close();
        }

        public void Show(Form owner)
        {
            if (null != owner)
            {
                // The cast selects Form.Show(IWin32Window). Without it, the call would resolve
                // back to this method.
                this.Show(owner as IWin32Window);
				return;
            }

			this.Show();
        }

        new public void Hide()
        {
            base.Hide();
        }

        public string ReadLogLine()
        {
            if (null != m_streamread)
            {
                return m_streamread.ReadLine();
            }
            return null;
        }

        public void NotifyLog(int rows)
        {
            // Reading Handle creates the window handle if it does not exist yet, so the message
            // has a target even while the form is hidden.
            Templet.WinApi.PostMessage(this.Handle, WM_LOGNOTIFY, rows, 0);
        }
    }
}
