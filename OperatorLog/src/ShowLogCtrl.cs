/*
 * A UserControl that writes to a log file and also shows that file in its RichTextBox. Create
 * opens an append writer and a separate reader placed at the end of the file, and it keeps the
 * control's handle. WriteLog appends a timestamped line, flushes it and posts WM_LOGNOTIFY to that
 * handle. WndProc answers the message by reading every new line up to the end of the file and
 * scrolling to it. ReLoading rewinds the reader and replays the whole file. Close releases the
 * writer streams first and the reader streams after them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace OperatorLog
{
    public class ShowLogCtrl : UserControl
    {
        /// <summary>
        /// ShowLogFrm uses the same message id, and here it is handled in WndProc.
        /// </summary>
        private const int WM_LOGNOTIFY = 10024;//自定义log消息

        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.RichTextBox richTextBox1;

        private FileStream m_filestreamwrite = null;
        private StreamWriter m_streamWrite = null;
        private FileStream m_filestreamread = null;
        private StreamReader m_streamread = null;

        private IntPtr m_hwnd = IntPtr.Zero;
        private object m_lockobj = new object();
        /// <summary>
        /// Counts the lines written since the last NotifyShow. It is read and reset under
        /// m_lockobj.
        /// </summary>
        private int m_newLineCount = 0;//行数

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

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
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(678, 130);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "";
            // 
            // ShowLogCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richTextBox1);
            this.Name = "ShowLogCtrl";
            this.Size = new System.Drawing.Size(678, 130);
            this.ResumeLayout(false);

        }

        #endregion

        public ShowLogCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the write stream is checked, so this returns true even when the later open of the
        /// reader has failed.
        /// </summary>
        public bool isCreate()
        {
            if (null == m_filestreamwrite)
            {
                return false;
            }
            return true;
        }

        public bool Create(string filename)
        {
            try
            {
                // Both opens use FileShare.ReadWrite, so the writer and the reader can hold the
                // same file at once.
                m_filestreamwrite = File.Open(filename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                m_streamWrite = new StreamWriter(m_filestreamwrite);

                m_filestreamread = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // The reader starts at the end of the file, so it shows only lines written after
                // Create. ReLoading shows the earlier ones.
                m_filestreamread.Seek(0, SeekOrigin.End);
                m_streamread = new StreamReader(m_filestreamread);
                // Reading Handle creates the window handle if it does not exist yet, which gives
                // NotifyShow a target for its messages.
                m_hwnd = this.Handle;

                return true;
            }
            catch (System.Exception)
            {
                // A failure leaves open any stream that was opened before it.
                return false;
            }
        }

        public void ReLoading()
        {
            richTextBox1.Clear();
            // After the replay the reader is at the end of the file, so later notifications carry
            // on from there.
            m_filestreamread.Seek(0, SeekOrigin.Begin);

            int cnt = 0;
            for (; ; )
            {
                string strlog = this.ReadLogLine();
                if (null == strlog)
                {
                    break;
                }
                strlog += "\r\n";
                richTextBox1.AppendText(strlog);
                ++cnt;
                // Every 10 lines, the view scrolls to the end and DoEvents lets the window repaint
                // and handle input during a long replay.
                if (cnt == 10)
                {
                    richTextBox1.Select(richTextBox1.TextLength, 0);
                    richTextBox1.ScrollToCaret();//保证光标总能显示
                    Application.DoEvents();
                    cnt = 0;
                }
            }
        }

        public void Close()
        {

            if (null != m_streamWrite)
            {
                m_streamWrite.Close();
                m_streamWrite = null;
            }
            if (null != m_filestreamwrite)
            {
                m_filestreamwrite.Close();
                m_filestreamwrite = null;
            }
            if (null != m_streamread)
            {
                m_streamread.Close();
                m_streamread = null;
            }
            if (null != m_filestreamread)
            {
                m_filestreamread.Close();
                m_filestreamread = null;
            }
        }

        public void WriteLog(bool bshow, string str)
        {
            // Returns without writing before a successful Create or after Close.
            if (null == m_streamWrite)
            {
                return;
            }
            DateTime now = DateTime.Now;
            string log = now.ToString("[yyyy-MM-dd HH:mm:ss]") + str;
            lock (m_lockobj)
            {
                m_streamWrite.WriteLine(log);
                m_streamWrite.Flush();
                ++m_newLineCount;
            }
            // bshow is not read, and every write that gets this far posts a notification.
            this.NotifyShow();
        }

        public void NotifyShow()
        {
            int rows;
            lock (m_lockobj)
            {
                rows = m_newLineCount;
                m_newLineCount = 0;
            }
            // The count goes in wParam, but the handler here reads to the end of the file and does
            // not use it.
            if (m_hwnd != IntPtr.Zero)
            {
                Templet.WinApi.PostMessage(m_hwnd, WM_LOGNOTIFY, rows, 0);
            }
        }

        /// <summary>
        /// Returns null at the end of the file or when no reader is open. Callers loop until they
        /// get null.
        /// </summary>
        public string ReadLogLine()
        {
            if (null != m_streamread)
            {
                return m_streamread.ReadLine();
            }
            return null;
        }

        private void ReadShowLogs()
        {
            if (null == m_streamread)
            {
                return;
            }
            string strlog;
            try
            {
                // Reads all lines up to the current end and scrolls after each one. Any exception
                // ends the loop quietly and keeps the text added so far.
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
                }
            }
            catch (System.Exception)
            {
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The custom notification is handled here and is not passed on to base.WndProc.
            if (m.Msg == WM_LOGNOTIFY)//指定消息
            {
                this.ReadShowLogs();
                return;
            }
            base.WndProc(ref m);
        }

    }
}
