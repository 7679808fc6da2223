/*
 * Collects layered-window flag constants and three Wd32.dll entry points, plus a helper that lets
 * that library edit a form's CreateParams style bits.
 */
namespace System.Windows
{
    using Tools.WinApis;
    using System.Runtime.InteropServices;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// 分层窗口
    /// </summary>
    public class WindLayered
    {
        /// <summary>
        /// These flag values carry the same names and values as the Win32 layered-window constants
        /// used with blend functions and window attributes.
        /// </summary>
        public const byte AC_SRC_ALPHA = 1;
        public const byte AC_SRC_OVER = 0;
        public const int LWA_ALPHA = 2;
        public const int LWA_COLORKEY = 1;
        public const int ULW_ALPHA = 2;

        [DllImport("Wd32.dll")]
        public static extern void XQtCreateParamsTrans(ref int Style, ref int ExStyle);

        [DllImport("Wd32.dll", ExactSpelling=true, SetLastError=true)]
        public static extern int XQtUpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref POINT pptDst, ref SIZE psize, IntPtr hdcSrc, ref POINT pptSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);

        [DllImport("Wd32.dll")]
        public static extern int XQtSetLayeredWindowAttributes(IntPtr Handle, int crKey, byte bAlpha, int dwFlags);

        /// <summary>
        /// Copies Style and ExStyle into locals because properties cannot be passed by ref. The
        /// native call then changes the locals, and both are written back into cp.
        /// </summary>
        public static void CreateParamsTrans(ref CreateParams cp)
        {
            int Style = cp.Style;
            int ExStyle = cp.ExStyle;
            XQtCreateParamsTrans(ref Style, ref ExStyle);
            cp.Style = Style;
            cp.ExStyle = ExStyle;
        }
    }
}
