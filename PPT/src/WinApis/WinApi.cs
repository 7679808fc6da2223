/*
 * Declares Win32 interop shapes for window hooks and positioning: a hook callback delegate,
 * BLENDFUNCTION, RECT, CWPSTRUCT and the SWP_NOSIZE flag. WinApi.SetWindowPos passes its arguments
 * unchanged to Templet.WinApi.SetWindowPos and returns its result.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace PPT.WinApis
{
    public delegate int HookProc(int code, IntPtr wparam, ref CWPSTRUCT cwp);   

    /// <summary>
    /// Pack = 1 keeps the four byte fields contiguous, matching the native 4-byte BLENDFUNCTION
    /// layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BLENDFUNCTION
    {
        public byte BlendOp;
        public byte BlendFlags;
        public byte SourceConstantAlpha;
        public byte AlphaFormat;
    }

    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    /// <summary>
    /// Fields follow the native order lParam, wParam, message, hwnd, which sequential layout relies
    /// on.
    /// </summary>
    public struct CWPSTRUCT
    {
        public IntPtr lparam;
        public IntPtr wparam;
        public int message;
        public IntPtr hwnd;
    }

    
    public enum SetWindowPosFlags : uint
    {
        SWP_NOSIZE = 0x0001,
    }

    /// <summary>
    /// user32 calls, as Templet.WinApi makes them for the program's own windows.
    /// </summary>
    public class WinApi
    {
        public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags)
        {
            return Templet.WinApi.SetWindowPos(hWnd, hWndInsertAfter, X, Y, cx, cy, uFlags);
        }
    }
}
