/*
 * Binds the native logging functions of QWVoteServerc.dll as static methods. A bit-mask enum
 * supplies the uint mask arguments of QWLogWrite and SetLogOutMask.
 */
using System.Runtime.InteropServices;

namespace DriverQWvs
{
    public class CLog
    {
        /// <summary>
        /// Each member is a distinct single bit, from LOG_bin = 1 up to LOG_DoTlvWorkCount = 256,
        /// so categories combine with OR; for example LOG_HEART | LOG_Errorinfo gives 8 + 128 =
        /// 136.
        /// </summary>
        public enum LogMask
        {
            LOG_bin = 0x1 << 0,
            LOG_binerror = 0x1 << 1,
            LOG_TLVPack = 0x1 << 2,
            LOG_HEART = 0x1 << 3,
            LOG_general = 0x1 << 4,
            LOG_NetgateResult = 0x1 << 5,
            LOG_PaserbufSize = 0x1 << 6,
            LOG_Errorinfo =0x1 << 7,
            LOG_DoTlvWorkCount=0x1 << 8
        };

        [DllImport("QWVoteServerc.dll", EntryPoint = "QWInitLog")]
        public static extern void QWInitLog(string logfilename);

     
        [DllImport("QWVoteServerc.dll", EntryPoint = "QWUnInitLog")]
        public static extern void QWUnInitLog();

        [DllImport("QWVoteServerc.dll", EntryPoint = "QWLogWrite")]
        public static extern void QWLogWrite(bool bshow, uint logMask, string title, string strlogtxt);

        [DllImport("QWVoteServerc.dll", EntryPoint = "QWSetLogOutMask")]
        public static extern void SetLogOutMask(uint logOutMask);

        [DllImport("QWVoteServerc.dll", EntryPoint = "QWGetLogOutMask")]
        public static extern uint GetLogOutMask();
        
    }
}
