/*
 * Finds the process that owns a window handle and kills it, using the user32 thread/process
 * lookup, so a process can be ended from one of its windows.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace Tools.ExpExcel
{
    public class ExcelHelper
    {
        
        
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        public static extern bool SetMouseHook(IntPtr hwnd);

        //加载user32.dll
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        //GetWindowThreadProcessId 调用user32.dll foexcel使用 释放生成的程序
        private static extern int GetWindowThreadProcessId(IntPtr hwnd, out int ID);

        /// <summary>
        /// Any exception from the process lookup or from Kill is swallowed, so the caller cannot
        /// tell whether the process actually ended.
        /// </summary>
        public static void KillSpecialExcel(IntPtr hwnd)
        {
            try
            {
                int id;
                GetWindowThreadProcessId(hwnd, out id);
                Process.GetProcessById(id).Kill();
            }
            catch (Exception)
            {                
            }
            
        }

    }
}
