/*
 * Defines the application type codes, a delegate that receives one of them, and a fixed-layout
 * licence info struct.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using BRIROVO;
using Common;
using JSPr;
using System.Data.OleDb;
using OperatorLog;
using RALRERIX.UILib;
namespace JSPr
{
    /// <summary>
    /// Regular types run 1 to 9, and EndApptype = 10 follows the last one. Values from 2000 up form
    /// a separate range.
    /// </summary>
    public enum Apptype
    {
        /// <summary>
        /// Noexe lies outside both ranges and means no application.
        /// </summary>
        Noexe = -1,
        JSPrexe = 1,
        ZJPexe = 2,
        NVotesysexe = 3,
        VPSexe = 4,
        DtResultBrowerFStander = 5,
        DtResultBrowerFSyncShow = 6,
        DtResultBrowerFDati = 7,
        XCScoreStander = 8,
        BriveViaStander = 9,
        EndApptype = 10,
        WRPDlgexe = 2000,
        XCRegexe = 2001
    }
    public delegate void SetRegAppRight(Apptype apptype);
    /// <summary>
    /// Packed to 1 byte, with arrays inlined at fixed lengths of 128 chars, 20 chars and 500 ints.
    /// An array shorter than its SizeConst cannot be marshalled out.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct UserLinceinfo
    {
        public int apptype;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public char[] compayName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public char[] createLocalTime;
        uint LicenseDays;
        int Childfunction_used_count;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 500)]
        int[] ChildfunctionArry;
    }
}
