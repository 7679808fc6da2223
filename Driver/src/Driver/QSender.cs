/*
 * Two settings holders with public fields and defaults: one for connecting (device type, the
 * m_mintid and m_maxtid bounds, a receive interval) and one for activation. Each Copy overwrites
 * every field from another instance.
 */
using System;
using RallaVel;
using rfWBF;
using System.Windows.Forms;
using System.Threading;     //for thread


namespace Driver
{
    public class DriverConnetParam
    {
        public int m_DeviceType = rf21x.RF21X_DT_RF218;
        public int m_maxtid = 400;
        public int m_mintid = 1;
        public TimeSpan m_RevMsgTimeSpan = new TimeSpan(0, 0, 0, 0, 50);
        public void Copy(DriverConnetParam src)
        {
            m_DeviceType = src.m_DeviceType;
            m_maxtid = src.m_maxtid;
            m_mintid = src.m_mintid;
            // The interval is rebuilt from whole milliseconds, so any fraction of a millisecond is
            // dropped; the 50 ms default copies as 50 ms.
            m_RevMsgTimeSpan = new TimeSpan(0, 0, 0, 0, (int)(src.m_RevMsgTimeSpan.TotalMilliseconds));
        }
    }
    public class DriverActivateParam
    {
        public int m_TempQuType = rf21x.RF21X_QT_Single;
        public int m_TempQuPara1 = 0;
        public int m_TempQuPara2 = 1;
        public int m_sNewQuiz = 1;
        public void Copy(DriverActivateParam src)
        {
            m_TempQuType = src.m_TempQuType;
            m_TempQuPara1 = src.m_TempQuPara1;
            m_TempQuPara2 = src.m_TempQuPara2;
            m_sNewQuiz = src.m_sNewQuiz;
        }
    }
}
