/*
 * Three public fields: Rqcmd and Resultcode default to 0, and Info to null.
 */
using System;

namespace PPTcomcs.ZJPcmd
{
    public class SrvInfo
    {
        public Int32 Rqcmd;
        public Int32 Resultcode;
        public String Info;
    }
}
