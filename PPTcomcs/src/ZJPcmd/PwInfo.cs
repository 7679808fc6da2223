/*
 * Judge entry; pwid defaults to 0 and both strings to empty.
 */
using System;

namespace PPTcomcs.ZJPcmd
{
    public class PwInfo
    {
        public Int32 pwid;
        public String pwname = String.Empty;
        public String abstracts = String.Empty;
    }
}
