/*
 * Highlights one score cell, at index mxidx, in the score templates of the judges listed by id,
 * and puts back the colours it replaced. Each FlashPingweipingfenColor call first restores the
 * previous highlight. It then records the templates and their current colours in two lists kept in
 * step by index, recolours the cells and refreshes the race frame.
 * Recover_FlashPingweipingfenColor writes the saved colours back and empties the lists, but does
 * not refresh the frame itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BRIROVO
{
    /// <summary>
    /// 修改评委屏评分模板颜色助手
    /// </summary>
    public class ChagePwweipingTmpColorAssistant
    {
        /// <summary>
        /// 模板名称 作为备用标识
        /// </summary>
        private string m_aName;
        /// <summary>
        /// 存储最高分模板，用于恢复颜色
        /// </summary>
        private List<PingweipingfenValuesObj> m_maxPingweiTmps;

        /// <summary>
        /// Original colours, at the same index as their template in m_maxPingweiTmps.
        /// </summary>
        private List<Color> m_maxColorTmpOlds;
        /// <summary>
        /// 最高分的第几个模板Index
        /// </summary>
        private int m_maxScoreMxidx;

        private RaceFram m_raceFram;

        public ChagePwweipingTmpColorAssistant(RaceFram raceFram, string aName)
        {
            m_aName = aName;
            m_raceFram = raceFram;
        }


        /// <summary>
        /// 闪动屏幕上最高分和最低分
        /// </summary>
        public void FlashPingweipingfenColor(int[] pwaids, int mxidx,Color clr)
        {
            //先恢复
            Recover_FlashPingweipingfenColor();

            SaveOld_FlashPingweipingfenColor(pwaids, mxidx);
            //应用 
            for (int i = 0; i < m_maxPingweiTmps.Count; i++)
            {
                var pwGetObj = m_maxPingweiTmps[i];//找到pingweiobj
                // m_maxScoreMxidx equals mxidx here, because SaveOld has just set it, and the list
                // holds only templates that passed the same bounds check.
                if (pwGetObj != null &&
                    m_maxScoreMxidx >= 0 && m_maxScoreMxidx < pwGetObj.PingfenmxTempList.Count)
                {
                    if (pwGetObj.PingfenmxTempList[mxidx] != null)
                    {
                        pwGetObj.PingfenmxTempList[mxidx].fColor = clr;
                    }
                }
            }

            //刷新
            m_raceFram.Refresh();
        }

        /// <summary>
        /// 恢复
        /// </summary>
        public void Recover_FlashPingweipingfenColor()
        {
            // Returns early when called before any flash, or a second time after a restore.
            if (m_maxPingweiTmps == null)
            {
                return;
            }

            if (m_maxPingweiTmps.Count == 0)
            {
                return;
            }
            //恢复最高分
            {
                for (int i = 0; i < m_maxPingweiTmps.Count; i++)
                {
                    PingweipingfenValuesObj getObj = m_maxPingweiTmps[i];
                    if (m_maxScoreMxidx >= 0 &&
                        m_maxScoreMxidx < getObj.PingfenmxTempList.Count)
                    {
                        if (getObj.PingfenmxTempList[m_maxScoreMxidx] != null)
                        {
                            // Each template gets back the colour saved at its own index.
                            getObj.PingfenmxTempList[m_maxScoreMxidx].fColor = m_maxColorTmpOlds[i];
                        }
                    }
                }
            }

            m_maxPingweiTmps.Clear();
            m_maxColorTmpOlds.Clear();
            m_maxScoreMxidx = 0;
        }

        /// <summary>
        /// 强行保存最初状态 未恢复也存储
        /// </summary>
        private void SaveOld_FlashPingweipingfenColor(int[] pwaids, int mxidx)
        {
            // Both lists are created together on the first flash, so m_maxColorTmpOlds is never
            // null while m_maxPingweiTmps is not.
            if (m_maxPingweiTmps == null)
            {
                m_maxPingweiTmps = new List<PingweipingfenValuesObj>();
                m_maxColorTmpOlds = new List<Color>();
            }

            m_maxScoreMxidx = mxidx;
            // Ids that are not found, or whose template has no cell at mxidx, are skipped. For
            // example, with pwaids {5, 9} and mxidx 2, a judge 9 with only two cells is left out
            // and only judge 5 is recoloured. Colours are read before any recolouring, so a
            // duplicate id stores the original colour twice.
            foreach (var pwaid in pwaids)
            {
                var pwGetObj = m_raceFram.FindPingweipingfenValuesObjByPwaid(pwaid);//找
                if (pwGetObj != null &&
                    mxidx >= 0 && mxidx < pwGetObj.PingfenmxTempList.Count)
                {
                    if (pwGetObj.PingfenmxTempList[mxidx] != null)
                    {
                        //存储原始
                        m_maxColorTmpOlds.Add(pwGetObj.PingfenmxTempList[mxidx].fColor);
                        m_maxPingweiTmps.Add(pwGetObj);
                    }
                }
            }

        }
    }
}
