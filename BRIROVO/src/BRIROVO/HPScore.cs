/*
 * Keeps one Huanjie's scores as a grid mxScoreList[item][pingwei], with one row per entry of
 * huanjie.MxList and one column per Pingwei, and each value already multiplied by that Pingwei's
 * weight. Values enter through InitAddScore from a database row or through the AddScore overloads,
 * which also set a per-Pingwei press flag from item 0. Count then derives three levels in order:
 * per-Pingwei totals, per-item totals trimmed of the highest and lowest values, and the Huanjie
 * score taken from the item totals. The Get methods read either the grid or these derived lists,
 * and the derived lists are only current after Count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 环节评分
    /// 每个点位的评分  拆分明细
    /// 每个明细的最小评分 最大评分
    /// 每个点位的总评分 包含否决点位
    /// 一个环节的总分
    /// 该环节中的否决项点位和非否决项点位的评分
    /// </summary>
    public class HPScore
    {
        private List<Pingwei> pingweilist;
        /// <summary>
        /// huanjie.MxList supplies the item rows and each item's weight, trim count and count type
        /// used by Count.
        /// </summary>
        private Huanjie huanjie;
        /// <summary>
        /// 每个明细按点位的单项总评分
        /// </summary>
        private List<List<double>> mxScoreList;
        /// <summary>
        /// 每个点位的总评分 包含否决点位
        /// </summary>
        private List<double> pingweiTotalScoreList;

        /// <summary>
        /// 每个明细按权重的总分
        /// </summary>
        private List<double> mxTotalScoreList;

        /// <summary>
        /// 一个环节的评分
        /// </summary>
        private double huanjieScore;

        /// <summary>
        /// 所有点位的状态 true 评分  false 否决
        /// </summary>
        private bool[] m_pwPressflages;//点位状态true压动false否决

        /// <summary>
        /// Both counts are refreshed only by CountPwPress, which AddScore and Count call but
        /// InitAddScore does not.
        /// </summary>
        private int m_presscount;//压动点位个数
        private int m_nopresscount;//否决点位个数

        public Huanjie Huanjie
        {
            get { return huanjie; }
        }
        public List<Pingwei> PingweiList
        {
            get { return pingweilist; }
        }

        

        public HPScore(List<Pingwei> pingweilist, Huanjie huanjie)
        {
            this.pingweilist = pingweilist;
            this.huanjie = huanjie;
            // Each Pingwei starts unpressed, and the grid is sized here from the current Pingwei
            // and item counts and is not resized later.
            m_pwPressflages = new bool[pingweilist.Count];
            System.Array.Clear(m_pwPressflages, 0, m_pwPressflages.Length);
            mxScoreList = new List<List<double>>();
            mxTotalScoreList = new List<double>();
            // One row of zeros per MxList item with one column per Pingwei, plus one zero total
            // per item.
            for (int i = 0; i < huanjie.MxList.Count; i++)
            {
                //---每个明细设置一个列表保存每个点位的评分
                List<double> l = new List<double>(pingweilist.Count);
                for (int j = 0; j < pingweilist.Count; j++)
                {
                    l.Add(0);
                }
                mxScoreList.Add(l);
                mxTotalScoreList.Add(0);
            }
            //---创建每个点位的总评分列表
            pingweiTotalScoreList = new List<double>(pingweilist.Count);
            for (int i = 0; i < pingweilist.Count; i++)
            {
                pingweiTotalScoreList.Add(0);
            }
        }

        public void Zero()
        {
            // Clears the grid, both derived lists and the Huanjie score, but leaves the press
            // flags and counts as they were.
            for (int mxlistidx = 0; mxlistidx < mxScoreList.Count; mxlistidx++)
            {
                List<double> points = mxScoreList[mxlistidx];
                {
                    for (int pw = 0; pw < points.Count; pw++)
                    {
                        points[pw] = 0;
                        
                    }
                }
            }
            PingweiTotalScoreList_Zero();
            MxTotalScoreList_Zero();
            huanjieScore = 0;
        }
        /// <summary>
        /// 对象求评分时不置0 直接调用时置0
        /// </summary>
        private void PingweiTotalScoreList_Zero()
        {
            for (int i = 0; i < pingweiTotalScoreList.Count; i++)
            {
                pingweiTotalScoreList[i] = 0;
            }
        }
        private void MxTotalScoreList_Zero()
        {
            for (int i = 0; i < mxTotalScoreList.Count; i++)
            {
                mxTotalScoreList[i] = 0;
            }
        }
        /// <summary>
        /// 初始化每个明细的分值
        /// </summary>
        /// <param name="pwlistidx">点位的listidx</param>
        /// <param name="tmxRow">每个具体明细条目</param>
        public void InitAddScore(int pwlistidx, System.Data.DataRow tmxRow)
        {
            // The flag starts false and is set again at the end only when the row's score column
            // is non-null and non-zero.
            m_pwPressflages[pwlistidx] = false;
            // A null first column zeroes this Pingwei's value in every item and leaves it
            // unpressed.
            if (tmxRow[0] == DBNull.Value)
            {
                for (int i = 0; i < mxScoreList.Count; i++)
                {
                    mxScoreList[i][pwlistidx] = 0;
                }
                return ;
            }
            for (int i = 0; i < mxScoreList.Count; i++)
            {
                // Item i comes from column i + 3, so the row needs at least as many mx columns as
                // MxList has items; a null value is stored as 0.
                if (tmxRow[i + 3] == DBNull.Value)
                {
                    mxScoreList[i][pwlistidx] = 0;
                    continue;
                }
                // The (float) cast needs the column to hold a single-precision value, and the
                // stored value is weighted: 8.5 with a Pingwei weight of 0.5 is stored as 4.25.
                mxScoreList[i][pwlistidx] = (float)tmxRow[i + 3] * pingweilist[pwlistidx].weight;
            }
            double score = 0.0; 
            // A null score becomes an empty string here, so TryParse leaves score at 0.
            double.TryParse(tmxRow["score"].ToString(),out score);
            if (tmxRow["score"] != DBNull.Value && score != 0)
            {
                m_pwPressflages[pwlistidx] = true;
            }
        }
        /// <summary>
        /// 修改自开始用  
        /// </summary>
        /// <param name="mxlistidx"></param>
        /// <param name="pwlistidx"></param>
        /// <param name="tscore"></param>
        public void AddScore(int mxlistidx, int pwlistidx, double tscore)
        {
            List<double> l = mxScoreList[mxlistidx];
            // Only the grid write checks that the Pingwei index is in range.
            if (pwlistidx >= 0 && pwlistidx < l.Count)
                l[pwlistidx] = tscore * pingweilist[pwlistidx].weight;
            // Pressing follows item 0 alone, as in the other overloads: a mark on another item
            // leaves the flag as it is.
            if (mxlistidx == 0 && tscore != 0)//总明细
            {
                m_pwPressflages[pwlistidx] = true;
            }
            else if (mxlistidx == 0)
            {
                m_pwPressflages[pwlistidx] = false;
            }
            // Keeps the pressed and unpressed counts current right after each change.
            CountPwPress();
        }


        /// <summary>
        /// 修改自开始用  
        /// </summary>
        /// <param name="pwlistidx"></param>
        /// <param name="cobj"></param>
        public void AddScore(int pwlistidx, RallaVel.CPWCMD_SORCEMA_OBJ cobj)
        {
            // Copies as many values as both the item list and sorcecount allow; items past that
            // keep their earlier values.
            for (int mxlistidx = 0; mxlistidx < mxScoreList.Count && mxlistidx < cobj.sorcecount; mxlistidx++)
            {
                mxScoreList[mxlistidx][pwlistidx] = cobj.fsorce[mxlistidx] * pingweilist[pwlistidx].weight;
            }
            // A sorcecount of 0 leaves the grid unchanged and marks the Pingwei unpressed.
            if (cobj.sorcecount > 0 && cobj.fsorce[0] != 0)
            {
                m_pwPressflages[pwlistidx] = true;
            }
            else
            {
                m_pwPressflages[pwlistidx] = false;
            }
            CountPwPress();
        }
        public void AddScore(int pwlistidx, RallaVel.CPWCMD_SORCE_OBJ cobj)
        {
            // The loop runs at most once and writes this single value into item 0; with no items
            // it writes nothing, but the flag below still changes.
            for (int mxlistidx = 0; mxlistidx < mxScoreList.Count && mxlistidx < 1; mxlistidx++)
            {
                mxScoreList[mxlistidx][pwlistidx] = cobj.fsorce * pingweilist[pwlistidx].weight;
            }
            if (cobj.fsorce != 0)//一级明细
            {
                m_pwPressflages[pwlistidx] = true;
            }
            else
            {
                m_pwPressflages[pwlistidx] = false;
            }
            CountPwPress();
        }
        public double GetScore(int mxlistidx, int pwlistidx)
        {
            // Returns the weighted value as stored, not the raw mark.
            List<double> l = mxScoreList[mxlistidx];
            return l[pwlistidx];
        }
        /// <summary>
        /// 按指定的计算方式对分数进行汇总计算
        /// </summary>
        public void Count()
        {
            // Per-Pingwei and per-item totals read only the grid, but CountHuanjieScore reads the
            // item totals, so it has to come after CountMxTotalScore; CountPwPress picks up flags
            // that InitAddScore set.
            for (int i = 0; i < pingweilist.Count; i++) 
            {
                CounPingweiTotalScore(i);
            }
            for (int i = 0; i < huanjie.MxList.Count; i++)
            {
                CountMxTotalScore(i);
            }
            CountHuanjieScore();
            CountPwPress();
        }
        /// <summary>
        /// 计算一个点位的总分
        /// </summary>
        /// <param name="pingweilistidx">一个点位在评分规则中的序号</param>
        private void CounPingweiTotalScore(int pingweilistidx)
        {
            double score = 0;
            for (int i = 0; i < mxScoreList.Count; i++)
            {
                // Each weighted grid value is weighted again by its item's weight; e.g. values 4
                // and 6 with item weights 1 and 0.5 give 4 + 3 = 7.
                score += mxScoreList[i][pingweilistidx] * huanjie.MxList[i].weight;
            }
            // In average mode the sum is divided by the item count, so the 7 above becomes 3.5;
            // with no items this is 0 / 0 and gives NaN.
            if (huanjie.counttype == ScoreCountType.average)
                score /= mxScoreList.Count;
            pingweiTotalScoreList[pingweilistidx] = Math.Round(score, Program.sysIni.CountScoreDotCount);
        }


        /// <summary>
        /// 计算一个明细的总分
        /// </summary>
        /// <param name="mxlistidx">一个明细的规则中的序号</param>
        private void CountMxTotalScore(int mxlistidx)
        {
            double score = 0;
            // Sorts a copy so the grid keeps its Pingwei order.
            List<double> tlist = new List<double>(mxScoreList[mxlistidx]);
            tlist.Sort();
            int notzeroidx = 0;
            // Finds the first non-zero entry so that zeros, which sort below positive values, are
            // left out of the sum; negative values sort before the zeros and keep them in. If all
            // values are zero, notzeroidx stays 0.
            for (int i = 0; i < tlist.Count; i++)
            {
                if (tlist[i] != 0)
                {
                    notzeroidx = i;
                    break;
                }
            }
            int maxminremovecount = huanjie.MxList[mxlistidx].removeMaxMinScoreCount;
            int pccount = 0;
            // Drops removeMaxMinScoreCount values above the zeros at the low end and the same
            // number at the top. E.g. sorted [0, 3, 5, 7, 9] with a count of 1: notzeroidx is 1
            // and z runs from 2 to 3, summing 5 + 7 = 12 with pccount 2.
            for (int i = tlist.Count - maxminremovecount, z = notzeroidx + maxminremovecount; z < i; z++)// 去掉最大值和最小值
            {
                score += tlist[z];
                pccount++;
            }
            // The item weight applies to the trimmed sum, and if the item's counttype is average
            // the sum is then divided by the number kept: with weight 1 the 12 above becomes 6.
            score = score * huanjie.MxList[mxlistidx].weight;
            // When trimming leaves nothing, the item total is 0.
            if (pccount == 0)
                score = 0.0;
            else if (huanjie.MxList[mxlistidx].counttype == ScoreCountType.average)
                score /= pccount * 1.0F;
            mxTotalScoreList[mxlistidx] = Math.Round(score, Program.sysIni.CountScoreDotCount);
        }

        /// <summary>
        /// 计算一个环节的总分
        /// </summary>
        private void CountHuanjieScore()
        {
            // Sums the item totals, which already carry their item weights; e.g. totals 6 and 8
            // give 14, or 7 when the Huanjie's counttype is average.
            huanjieScore = 0;
            for (int i = 0; i < mxTotalScoreList.Count; i++)
            {
                huanjieScore += mxTotalScoreList[i];
            }
            if (huanjie.counttype == ScoreCountType.average)
                huanjieScore /= mxTotalScoreList.Count * 1.0F;
            huanjieScore = Math.Round(huanjieScore, Program.sysIni.CountScoreDotCount);
        }
        private void CountPwPress()
        {
            int pressc = 0, nopressc = 0;
            // Each call sorts all flags into the two counts, so right after it they add up to
            // TotalPwcount.
            for (int i = 0; i < m_pwPressflages.Length; i++)
            {
                if (m_pwPressflages[i])
                    pressc++;
                else
                    nopressc++;
            }
            m_presscount = pressc;
            m_nopresscount = nopressc;
        }

        /// <summary>
        /// 返回所有压动的点位数
        /// </summary>
        public int PwPresscount
        {
            get { return m_presscount; }
        }
        /// <summary>
        /// 返回所有否决的点位数
        /// </summary>
        public int PwNoPresscount
        {
            get { return m_nopresscount; }
        }
        /// <summary>
        /// 返回总共点位数
        /// </summary>
        public int TotalPwcount
        {
            get { return m_pwPressflages.Length; }
        }
        /// <summary>
        /// 环节的总评分
        /// </summary>
        public double HuanjieScore
        {
            get { return huanjieScore;}
        }









        /// <summary>
        /// 所有点位的平均分
        /// </summary>
        private List<double> PingweiTotalScoreList
        {
            get { return pingweiTotalScoreList; }
        }
        public double GetPingweiTotalScore(int pingweiidx)
        {
            // Reads the value stored by the last Count.
            return pingweiTotalScoreList[pingweiidx];
        }
        /// <summary>
        /// 所有明细的分值
        /// </summary>
        public List<double> MxTotalScoreList
        {
            // Callers get the list itself, so writing through it changes the totals that Count
            // produced.
            get { return mxTotalScoreList; }
        }
        /// <summary>
        /// 获取每个点位的总分中的最大分 
        /// </summary>
        /// <param name="pingweiidx">该最大分所在的点位的idx</param>
        /// <returns></returns>
        public double GetPwMaxScore(out int pingweiidx)
        {
            // Starting at -1 means an empty list returns -1 with index 0, and totals below -1 are
            // never picked; on ties the first Pingwei wins because the comparison is strict.
            double max = -1;
            pingweiidx = 0;
            for (int i = 0; i < pingweiTotalScoreList.Count; i++)
            {
                if (max < pingweiTotalScoreList[i])
                {
                    max = pingweiTotalScoreList[i];
                    pingweiidx = i;
                }
            }
            return max;
        }
        public void GetPwMaxScore(int count, out int[] pingweiidxs, out double[] maxscores)
        {
            // With no Pingwei both arrays are null; otherwise the totals go into an IdxFloatList,
            // are sorted, and its GetMax fills both arrays.
            if (pingweiTotalScoreList.Count == 0)
            {
                pingweiidxs = null;
                maxscores = null;
                return;
            }
            IdxFloatList pwlist = new IdxFloatList(pingweiTotalScoreList);
            pwlist.Sort();
            pwlist.GetMax(count, out pingweiidxs, out maxscores,true);
        }
        /// <summary>
        /// 获取每个点位的总分中的最小分 
        /// </summary>
        /// <param name="pingweiidx">该最小分所在的点位的idx</param>
        /// <returns></returns>
        public double GetPwMinScore(out int pingweiidx)
        {
            // Zero totals are skipped; if no total is non-zero the method returns 0 with index 0.
            // On ties the first Pingwei is kept.
            double min = 99999999999999;
            pingweiidx = 0;
            for (int i = 0; i < pingweiTotalScoreList.Count; i++)
            {
                if (pingweiTotalScoreList[i] != 0)
                {
                    if (pingweiTotalScoreList[i] < min)
                    {
                        min = pingweiTotalScoreList[i];
                        pingweiidx = i;
                    }
                }
            }
            if (min != 99999999999999)
            {
                return min;
            }
            return 0;
        }
        public void GetPwMinScore(int count, out int[] pingweiidxs, out double[] minscores)
        {
            if (pingweiTotalScoreList.Count == 0)
            {
                pingweiidxs = null;
                minscores = null;
            }
            // Sorts the totals through IdxFloatList and takes count entries from its GetMin.
            IdxFloatList pwlist = new IdxFloatList(pingweiTotalScoreList);
            pwlist.Sort();
            pwlist.GetMin(count, out pingweiidxs,out minscores,true);
        }

        /// <summary>
        /// 环节类型考评 获取所有点位的 去掉最大最小的总评分
        /// 找出最大最小的点位id
        /// </summary>
        /// <returns></returns>
        public double GetTotalPwScore()//环节类型 取消额分
        {
            // Works on a sorted copy. With total fixed at 0 nothing is trimmed, so the sum covers
            // every total from the first non-zero one upward; e.g. [0, 0, 6, 8] sums to 14.
            List<double> l = new List<double>(pingweiTotalScoreList);
            l.Sort();
            int notzeroidx = 0;
            for (int i = 0; i < l.Count; i++)
            {
                if (l[i] != 0)
                {
                    notzeroidx = i;
                    break;
                }
            }
            int total = 0;
            double score = 0;
            int pccount = 0;
            for (int i = l.Count - total, z=notzeroidx+total ; z < i; z++)
            {
                score += l[z];
                pccount++;
            }
            // Averaging here follows the global ResultScoreConfig setting, not the Huanjie's
            // counttype: the 14 above becomes 7 over 2 totals.
            if (ResultScoreConfig.ScoreCountType == ScoreCountType.average)
            {
                if (pccount == 0)
                    score = 0.0F;
                else
                score /= pccount;
            }
            score = Math.Round(score, Program.sysIni.CountScoreDotCount);
            return score;
        }
        /// <summary>
        /// 环节类型考评  
        /// 获取：去掉最小的总评分
        /// </summary>
        /// <returns></returns>
        public double GetAvgePwMinScore()//环节类型 取消额分
        {
            List<double> l = new List<double>(pingweiTotalScoreList);
            l.Sort();
            int notzeroidx = 0;
            for (int i = 0; i < l.Count; i++)
            {
                if (l[i] != 0)
                {
                    notzeroidx = i;
                    break;
                }
            }
            int total = 0;
            double score = 0;
            int pccount = 0;
            for (int i = l.Count - total, z = notzeroidx + total; z < i; z++)
            {
                score += l[z];
                pccount++;
            }

            // Unlike GetTotalPwScore, this always averages, so [0, 0, 6, 8] gives 7 whatever the
            // configured mode.
            if (pccount == 0)
                score = 0.0F;
            else
                score /= pccount;

            score = Math.Round(score, Program.sysIni.CountScoreDotCount);
            return score;
        }

        /// <summary>
        /// 获取该明细的最大分
        /// </summary>
        /// <param name="mxlistidx">修改前该明细的listidx</param>
        /// <returns></returns>
        public double GetMxMaxScore(int mxlistidx,out int pingweiidx)
        {
            pingweiidx = 0;
            // An index past the item count shows a message box and returns 0 with index 0.
            if (mxScoreList.Count <= mxlistidx)
            {
                MessageBox.Show("明细个数为0");
                return 0;
            }
            List<double> l = mxScoreList[mxlistidx];
            // Scans the weighted grid values; starting at -1, values below -1 are never picked,
            // and the first of equal maxima wins.
            double max = -1;
            for (int i = 0; i < l.Count; i++)
            {
                if ( max < l[i])
                {
                    max = l[i];
                    pingweiidx = i;
                }
            }
            return max;
        }
        public void GetMxMaxScore(int mxlistidx, int count, out int[] pingweiidxs, out double[] maxscores)
        {
            pingweiidxs = null;
            maxscores = null;
            if (mxScoreList.Count <= mxlistidx)
            {
                MessageBox.Show("明细个数为0");
                return;
            }
            // Same delegation as the Pingwei version, applied to one item's weighted values in
            // Pingwei order.
            IdxFloatList pwlist = new IdxFloatList(mxScoreList[mxlistidx]);
            pwlist.Sort();
            pwlist.GetMax(count, out pingweiidxs, out maxscores,true);
        }
        /// <summary>
        /// 评分时获取该明细的最小非零分
        /// </summary>
        /// <param name="mxlistidx">修改前该明细的listidx</param>
        /// <returns></returns>
        public double GetMxMinScore(int mxlistidx, out int pingweiidx)
        {
            pingweiidx = 0;
            if (mxScoreList.Count <= mxlistidx)
            {
                MessageBox.Show("明细个数为0");
                return 0;
            }
            List<double> l = mxScoreList[mxlistidx];
            // Zero values are skipped; when no value falls below the 999999 start, 0 is returned
            // with index 0.
            double min = 999999;
            for (int i = 0; i < l.Count; i++)
            {
                if (l[i] != 0 && l[i] < min)
                {
                    min = l[i];
                    pingweiidx = i;
                }
            }
            if (min != 999999)
            {
                return min;
            }
            return 0;
        }
        public void GetMxMinScore(int mxlistidx, int count,out int[] pingweiidxs,out double[] minscores)
        {
            pingweiidxs = null;
            minscores = null;
            if (mxScoreList.Count <= mxlistidx)
            {
                MessageBox.Show("明细个数为0");
                return;
            }
            IdxFloatList pwlist = new IdxFloatList(mxScoreList[mxlistidx]);
            pwlist.Sort();
            pwlist.GetMin(count, out pingweiidxs, out minscores,true);
        }
        /// <summary>
        /// 明细的总分
        /// 明细的中间分值非零化
        /// </summary>
        /// <param name="mxlistidx">列表显示顺序</param>
        /// <returns></returns>
        public double GetMxTotalScore(int mxlistidx)
        {
            if (mxScoreList.Count <= mxlistidx)
            {
                MessageBox.Show("明细个数为0");
                return 0;
            }
            List<double> l = new List<double>(mxScoreList[mxlistidx]);
            l.Sort();
            int notzeroidx = 0;
            for (int i = 0; i < l.Count; i++)
            {
                if (l[i] != 0)
                {
                    notzeroidx = i;
                    break;
                }
            }
            // Trims the same way CountMxTotalScore does, but applies no item weight and takes
            // averaging from the global ResultScoreConfig, so the result can differ from the
            // stored MxTotalScoreList value for the same item.
            int total = huanjie.MxList[mxlistidx].removeMaxMinScoreCount;
            double score = 0;
            int pccount = 0;
            for (int i = l.Count - total, z = notzeroidx + total; z < i; z++)
            {
                score += l[z];
                pccount++;
            }
            if (ResultScoreConfig.ScoreCountType == ScoreCountType.average)
            {
                if (pccount == 0)
                    score = 0.0F;
                else
                    score /= pccount;
            }
            score = Math.Round(score, Program.sysIni.CountScoreDotCount);
            return score;
        }
        /// <summary>
        /// 获取该明细的总平无最大最小分
        /// </summary>
        /// <param name="mxlistidx">修改前该明细的listidx</param>
        /// <returns></returns>
        public double GetMxAvageScore(int mxlistidx)
        {
            if (mxScoreList.Count <= mxlistidx)
            {
                MessageBox.Show("明细个数为0");
                return 0;
            }
            List<double> l = new List<double>(mxScoreList[mxlistidx]);
            l.Sort();
            int notzeroidx = 0;
            for (int i = 0; i < l.Count; i++)
            {
                if (l[i] != 0)
                {
                    notzeroidx = i;
                    break;
                }
            }
            int total = huanjie.MxList[mxlistidx].removeMaxMinScoreCount;
            double score = 0;
            int pccount = 0;
            for (int i = l.Count - total, z = notzeroidx + total; z < i; z++)
            {
                score += l[z];
                pccount++;
            }
            // Always divides by the number kept after trimming and applies no item weight; e.g.
            // [0, 3, 5, 7, 9] with a trim count of 1 gives 12 / 2 = 6.
            if (pccount == 0)
                score = 0.0F;
            else
                score /= pccount;

            score = Math.Round(score, Program.sysIni.CountScoreDotCount);
            return score;
        }
        /// <summary>
        /// 获取一个点位是否压动
        /// </summary>
        /// <param name="pwlistidx"></param>
        /// <returns></returns>
        public bool PwIsPress(int pwlistidx)
        {
            // An index outside the flags returns false instead of throwing.
            if (pwlistidx >= 0 && pwlistidx < m_pwPressflages.Length)
                return m_pwPressflages[pwlistidx];
            return false;
        }
    }
}
