using System;
using System.Windows.Forms;

namespace Tools.Windows.Forms
{
    /// <summary>
    /// Stand-in for user32 message delivery (PostMessage, and SetWindowPos posted to the window's
    /// thread), done through Templet.WinApi: a cross-thread post reaches the window later on its UI
    /// thread.
    /// </summary>
    public static class Formmsgqueue
    {
        public static void XQtPostMessage(IntPtr hwnd, int msg, int wParam, int lParam)
        {
            Templet.WinApi.PostMessage(hwnd, msg, wParam, lParam);
        }

        public static void XQtPostSetWindowPos(IntPtr hwnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, int flags)
        {
            Control c = Control.FromHandle(hwnd);
            if (c != null)
            {
                c.BeginInvoke((MethodInvoker)delegate { Templet.WinApi.SetWindowPos(hwnd, hWndInsertAfter, x, y, cx, cy, (uint)flags); });
            }
        }
    }
}
