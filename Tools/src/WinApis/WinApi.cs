using System;
using System.Windows.Forms;

namespace Tools.WinApis
{
    public struct POINT
    {
        public int x, y;
    }

    public struct SIZE
    {
        public int cx, cy;
    }

    /// <summary>
    /// user32 SetForegroundWindow for the program's own windows (the handle of a live Control):
    /// activates its form on its UI thread. Other handles give false.
    /// </summary>
    public static class WinApi
    {
        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            Control c = Control.FromHandle(hWnd);
            Form f = c == null ? null : (c as Form ?? c.FindForm());
            if (f == null || !f.IsHandleCreated)
            {
                return false;
            }
            f.BeginInvoke((MethodInvoker)f.Activate);
            return true;
        }
    }
}
