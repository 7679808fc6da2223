/*
 * Command numbers for cmd in sends and receive callbacks; PCMD_HJPFINFO shares the value 5 with
 * PCMD_APP_REQUEST_HJPFINFO.
 */
using System;

namespace PPTcomcs.ZJPcmd
{
    public class PCMD
    {
        public const Int32 PCMD_LOGIN = 1;
        public const Int32 PCMD_LOGIN_RESPOSE = 2;
        public const Int32 PCMD_RELOGIN_ERROR = 3;
        public const Int32 PCMD_ZJPF_PROJECT_CONTEXT = 4;
        public const Int32 PCMD_APP_REQUEST_HJPFINFO = 5;
        public const Int32 PCMD_APP_REQUEST_HJPFINFO_RES = 6;
        public const Int32 PCMD_HJPFINFO = 5;
    }
}
