using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Templet
{
    /// <summary>
    /// The user32/shell32 calls the program makes, done through WinForms so they work without user32
    /// (Mono): a handle names the live Control that owns it, and a posted message reaches that
    /// control's WndProc later on its own UI thread, whatever thread posts it.
    /// </summary>
    public static class WinApi
    {
        private static readonly MethodInfo s_wndProc = typeof(Control).GetMethod("WndProc",
            BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(Message).MakeByRefType() }, null);

        private static Control Live(IntPtr hWnd)
        {
            Control c = Control.FromHandle(hWnd);
            return (c != null && !c.IsDisposed && c.IsHandleCreated) ? c : null;
        }

        public static bool IsWindow(IntPtr hWnd)
        {
            return Live(hWnd) != null;
        }

        public static bool PostMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            Control c = Live(hWnd);
            if (c == null)
            {
                return false;
            }
            c.BeginInvoke((MethodInvoker)delegate
            {
                object[] args = { Message.Create(hWnd, msg, new IntPtr(wParam), new IntPtr(lParam)) };
                s_wndProc.Invoke(c, args);
            });
            return true;
        }

        /// <summary>
        /// Flags: SWP_NOSIZE 1, SWP_NOMOVE 2, SWP_NOZORDER 4, SWP_SHOWWINDOW 0x40; hWndInsertAfter
        /// zero (HWND_TOP) raises the window.
        /// </summary>
        public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags)
        {
            Control c = Live(hWnd);
            if (c == null)
            {
                return false;
            }
            MethodInvoker apply = delegate
            {
                if ((flags & 2) == 0) c.Location = new System.Drawing.Point(x, y);
                if ((flags & 1) == 0) c.Size = new System.Drawing.Size(cx, cy);
                if ((flags & 0x40) != 0) c.Show();
                if ((flags & 4) == 0 && hWndInsertAfter == IntPtr.Zero) c.BringToFront();
            };
            if (c.InvokeRequired) c.Invoke(apply); else apply();
            return true;
        }

        /// <summary>
        /// Opens the file with its associated program; like Windows, a result above 32 means success.
        /// </summary>
        public static IntPtr ShellExecute(IntPtr hwnd, StringBuilder lpOperation, StringBuilder lpFile, StringBuilder lpParameters, StringBuilder lpDirectory, int nShowCmd)
        {
            try
            {
                var psi = new System.Diagnostics.ProcessStartInfo(lpFile.ToString(), lpParameters == null ? "" : lpParameters.ToString());
                psi.UseShellExecute = true;
                psi.WorkingDirectory = lpDirectory == null ? "" : lpDirectory.ToString();
                psi.WindowStyle = nShowCmd == (int)WindowShowStyle.Maximize ? System.Diagnostics.ProcessWindowStyle.Maximized : System.Diagnostics.ProcessWindowStyle.Normal;
                System.Diagnostics.Process.Start(psi);
                return new IntPtr(33);
            }
            catch (Exception)
            {
                return new IntPtr(2); // ERROR_FILE_NOT_FOUND
            }
        }
    }

    public enum Msg
    {
        HTCAPTION = 2,
        WM_CLOSE = 0x10,
        WM_NCLBUTTONDBLCLK = 0xA3,
        WM_SYSCOMMAND = 0x112,
    }

    public enum WindowShowStyle
    {
        Maximize = 3,
    }
}
