/*
 * Holds only HJdi, which starts at -1.
 */
using System;

namespace PPTcomcs.ZJPcmd
{
    public class HjpfinfoAppRequest
    {
        public Int32 HJdi = -1;
    }
}
