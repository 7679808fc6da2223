/*
 * Single-property body; m_info stays null until it is set.
 */
using System;

namespace PPTcomcs.ZJPcmd
{
    public class ReLoginError
    {
        public String m_info { get; set; }
    }
}
