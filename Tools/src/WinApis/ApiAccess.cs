/*
 * Declares Win32 interop types: a window-message record, a rectangle, and a hook callback that
 * takes that record by reference.
 */
using System;

namespace Tools.WinApis
{
    //封装Win32 api的存取
    public struct CWPSTRUCT
    {
        public IntPtr lparam;

        public IntPtr wparam;

        public int message;

        public IntPtr hwnd;
    }

    public struct RECT
    {
        public int left, top, right, bottom;
    }

    public delegate int HookProc(int code, IntPtr wparam, ref CWPSTRUCT cwp);
}
