using System;
using System.Collections.Generic;

namespace BRIROVO.moban.Pwpfdy
{
    /// <summary>
    /// 评委评分随机动态显示: while its timer runs, every registered judge's first mark rolls through
    /// random values (when MxzfcRandomDyShowEnable is on) and the final score counts up to its value
    /// digit by digit. Each change repaints the race screen.
    /// </summary>
    public class RacePwpfSjshowManger
    {
        private RaceFramImpl impl;
        private System.Windows.Forms.Timer m_timer;
        /// <summary>
        /// A registered judge: its rolling mark and the objects its real mark comes from.
        /// </summary>
        private class PwpfDyItem
        {
            public PingweipingfenValuesObjDy dy = new PingweipingfenValuesObjDy();
            public PingweipingfenValuesObj tmpobj, tmpobj2;
            public HPScore hpscore;
        }
        /// <summary>
        /// Registered judges by Pingwei.id.
        /// </summary>
        private Dictionary<int, PwpfDyItem> m_pwpfDyList = new Dictionary<int, PwpfDyItem>();
        private ZuiHouDefenValuesObjDy m_zuiHouDefenDy;
        private string m_zuiHouDefen;
        private ZuiHouDefenValuesObj m_zhobj, m_zhobj2;

        /// <summary>
        /// 明细分随机动态显示是否启用
        /// </summary>
        public bool MxzfcRandomDyShowEnable { get; private set; }
        /// <summary>
        /// 动态显示是否在运行 (the timer is started)
        /// </summary>
        public bool ZhoufcRandomDyShowEnable { get; private set; }

        public RacePwpfSjshowManger(RaceFramImpl impl)
        {
            this.impl = impl;
            m_timer = new System.Windows.Forms.Timer();
            m_timer.Interval = SysIni.DyUpdateTime;
            m_timer.Tick += new EventHandler(m_timer_Tick);
        }

        public bool IsExist(int pwid)
        {
            return m_pwpfDyList.ContainsKey(pwid);
        }

        /// <summary>
        /// Registers a judge whose mark has arrived; tmpobj2 (second screen) may be null.
        /// </summary>
        public void AddRegserPwpfDy(PingweipingfenValuesObj tmpobj, PingweipingfenValuesObj tmpobj2, HPScore hpscore)
        {
            PwpfDyItem item = new PwpfDyItem();
            item.dy.SetTmpObj(tmpobj, tmpobj2, hpscore);
            item.tmpobj = tmpobj;
            item.tmpobj2 = tmpobj2;
            item.hpscore = hpscore;
            m_pwpfDyList[tmpobj.Pingwei.id] = item;
        }

        /// <summary>
        /// Turning it off stops the rolling and shows each registered judge's real first mark.
        /// </summary>
        public void SetMxzfcDysuijiEnable(bool bEnable)
        {
            MxzfcRandomDyShowEnable = bEnable;
            if (bEnable)
            {
                return;
            }
            foreach (PwpfDyItem item in m_pwpfDyList.Values)
            {
                string text = Program.sysIni.FormatPwpfcShow(item.hpscore.GetScore(0, item.tmpobj.Pingwei.Idx));
                item.tmpobj.UpdateValues_socre(0, text, item.tmpobj.get_mxfc_tpl_fcolor(0));
                if (item.tmpobj2 != null)
                {
                    item.tmpobj2.UpdateValues_socre(0, text, item.tmpobj.get_mxfc_tpl_fcolor(0));
                }
            }
            impl.RefreshTempeltPanel();
        }

        public void StartPwpfDyShowTimer()
        {
            ZhoufcRandomDyShowEnable = true;
            m_timer.Start();
        }

        /// <summary>
        /// Stops the timer, finishes a running count-up at its value and forgets the registered
        /// judges, so the next contestant's judges register afresh.
        /// </summary>
        public void StopPwpfDyShowTimer()
        {
            m_timer.Stop();
            ZhoufcRandomDyShowEnable = false;
            if (m_zuiHouDefenDy != null)
            {
                EndZuiHouDefGuidongShow();
            }
            m_pwpfDyList.Clear();
        }

        /// <summary>
        /// Counts the final score zf up on the first screen's object (and the second's, if any).
        /// A value that is not digits and '.' is shown at once.
        /// </summary>
        public void StartZuiHouDefGuidongShow(string zf, ZuiHouDefenValuesObj tmpobj, ZuiHouDefenValuesObj tmpobj2)
        {
            if (tmpobj == null)
            {
                tmpobj = tmpobj2;
                tmpobj2 = null;
            }
            if (tmpobj == null)
            {
                return;
            }
            m_zuiHouDefen = zf;
            m_zhobj = tmpobj;
            m_zhobj2 = tmpobj2;
            foreach (char c in zf)
            {
                if (!char.IsDigit(c) && c != '.')
                {
                    EndZuiHouDefGuidongShow();
                    return;
                }
            }
            m_zuiHouDefenDy = new ZuiHouDefenValuesObjDy(zf, tmpobj, tmpobj2);
        }

        /// <summary>
        /// Shows the final score as given: the count-up stops at the last digit that differs from
        /// 0, so "12.50" would stay "12.5".
        /// </summary>
        private void EndZuiHouDefGuidongShow()
        {
            m_zuiHouDefenDy = null;
            m_zhobj.SetValues(m_zuiHouDefen);
            if (m_zhobj2 != null)
            {
                m_zhobj2.SetValues(m_zuiHouDefen);
            }
        }

        private void m_timer_Tick(object sender, EventArgs e)
        {
            int count = 0;
            if (MxzfcRandomDyShowEnable)
            {
                foreach (PwpfDyItem item in m_pwpfDyList.Values)
                {
                    if (item.dy.ChangeMxzfSuijishow())
                    {
                        count++;
                    }
                }
            }
            if (m_zuiHouDefenDy != null)
            {
                if (!m_zuiHouDefenDy.GoupZuihouDefen())
                {
                    EndZuiHouDefGuidongShow();
                }
                count++;
            }
            if (count > 0)
            {
                impl.RefreshTempeltPanel();
            }
        }
    }
}
