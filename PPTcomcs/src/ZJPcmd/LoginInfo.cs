/*
 * Plain auto-property classes for a login request and its response; unset strings start as null.
 */
using System;

namespace PPTcomcs.ZJPcmd
{
    public class LoginInfo
    {
        public UInt32 m_clientid { get; set; }
        public String m_loginId { get; set; }
        public String m_loginpwd { get; set; }
    }

    public class LoginInfoResponse
    {
        public Int32 m_result { get; set; }
        public String m_info { get; set; }
    }
}
