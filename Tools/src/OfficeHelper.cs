/*
 * Declares two native entry points from Wd32.dll that take window handles, and a wrapper that
 * forwards a window handle to ExpExcel.ExcelHelper.KillSpecialExcel. ExcelReader.Close calls
 * DetchClosefile with Excel's window handle after quitting it.
 */
using System;
using System.Runtime.InteropServices;

using System.Windows.Forms;
namespace Tools
{
    public class OfficeHelper
    {
        /// <summary>
        /// πÿ¡™µΩª˘¥°µƒOffice«˝∂Ø¥∞ø⁄ œ˚œ¢Ωª¥Ê£¨πÿ±’ ”Õº÷––ß
        /// </summary>
        /// <param name="hwoner">µ˜OFFICE∑˛ŒÒ◊‘º∫µƒ‘≠ ºª˘¥°æ‰±˙ Handle</param>
        /// <param name="pptfile">’˝»∑◊÷∑˚¥Æ</param>
        /// <returns></returns>
        [DllImport("Wd32.dll")]
        public static extern uint AttchOpenFile(IntPtr hwoner, string pptfile); 
        [DllImport("Wd32.dll")]
        public static extern void DetchClosefile(IntPtr hfilewnd); 

        public static void KillSpecialExcel(IntPtr hwnd)
        {
            ExpExcel.ExcelHelper.KillSpecialExcel(hwnd);
        }
    }
}
