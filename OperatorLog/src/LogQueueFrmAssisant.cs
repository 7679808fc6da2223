/*
 * Queues timestamped log lines under a lock. Once AttchFrm has given a window handle and a
 * positive message id, each PushLog also posts that message with zero parameters, so the window
 * can come back and call PopLog.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace OperatorLog
{
    public class LogQueueFrmAssisant
    {
        [DllImport("user32.dll")]
        private static extern void PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        private IntPtr m_hwnd = IntPtr.Zero;
        private int m_wmessageId;
        private Queue<string> m_strLogQueue = new Queue<string>();

        public void AttchFrm(IntPtr hwnd, int wmessageId)
        {
            m_hwnd = hwnd;
            m_wmessageId = wmessageId;
        }

        public void PushLog(string strlog)
        {
            // The time comes from ToShortTimeString, so its format follows the current culture and
            // carries no date or seconds.
            string logStr = "[" + DateTime.Now.ToShortTimeString() + "]" + strlog + "\r\n";   
            lock (m_strLogQueue)
            {
                m_strLogQueue.Enqueue(logStr);
            } 
            // If the message id is zero or less, which is the case until AttchFrm is called, lines
            // are only queued and no message is posted.
            if (m_wmessageId > 0)
            {
                PostMessage(m_hwnd, m_wmessageId, 0, 0);
            }
        }

        public string PopLog()
        {
            string logStr;
            lock (m_strLogQueue)
            {
                // Dequeue throws InvalidOperationException when the queue is empty.
                logStr = m_strLogQueue.Dequeue();
            } 
            return logStr;
        }
    }
}
