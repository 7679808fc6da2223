/*
 * Fills a ranking board, shown on one window or mirrored on a second screen, from a list of
 * per-object scores. SetPhbdata or SetPhbdataBangjaing installs the list and resets paging.
 * LoadTplfile loads a template into each frame and builds a column map for each ranking table.
 * SetPageText writes list entries into the rows of the first frame's tables, then copies row
 * values into the second frame. allDuixaingDefenEndIdx and fillrowcount are shared between the
 * fill code and PageUp/PageDown, and the horizontal list m_ZhPhbList is paged separately through
 * SetPageText_zhphb.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Templet;
using BRIROVO.Phb.Banjiang;

namespace BRIROVO
{
    public class PHBFrmImpl : MScreenFrmImpl
    {
        #region 成员变量

        /// <summary>
        /// Index into allDuixaingDefen_Items of the item in the first horizontal cell. Both
        /// SetPhbdata variants reset it to 0, and only the paging methods move it, after
        /// SetPageText_zhphb has drawn the new page.
        /// </summary>
        private int m_allDuixaingDefenStartIdx_zhuphb;   //横排排行榜，记录多少分好的序号
        public int Dfstartidx_zhuphb
        {
            get { return m_allDuixaingDefenStartIdx_zhuphb; }
        }
        /// <summary>
        /// Number of phbFram0 horizontal cells that got an item on the last SetPageText_zhphb call;
        /// PageDown_zhuphb uses it as its step.
        /// </summary>
        private int m_showZhuPhbCols;       //横排行榜显示的斜邓s
        public int ShowZhuPhbCols
        {
            get { return m_showZhuPhbCols; }
        }
        /// <summary>
        /// Steps back by the larger of the cell count and the shown count. With 5 cells and start
        /// 10 it moves to 5, but from start 3 the result is -2, so nothing changes rather than
        /// clamping to 0.
        /// </summary>
        public void PageUp_zhuphb()
        {
            int dfstartidx_zhuphb = m_allDuixaingDefenStartIdx_zhuphb - Math.Max(phbFram0.m_ZhPhbList.Count, m_showZhuPhbCols);
            if (dfstartidx_zhuphb < 0)
            {
                return;
            }
            SetPageText_zhphb(dfstartidx_zhuphb);
            m_allDuixaingDefenStartIdx_zhuphb = dfstartidx_zhuphb;            
        }
        public void PageDown_zhuphb()
        {
            // Steps forward by the smaller of the cell count and the shown count. Before any
            // SetPageText_zhphb call the shown count is 0, so the page does not move; with 5
            // cells, start 0 and 5 items, 5 >= 5 also leaves it unchanged.
            int dfstartidx_zhuphb = m_allDuixaingDefenStartIdx_zhuphb + Math.Min(phbFram0.m_ZhPhbList.Count, m_showZhuPhbCols);
            if (dfstartidx_zhuphb >= allDuixaingDefen_Items.Count)
            {
                return;
            }
            SetPageText_zhphb(dfstartidx_zhuphb);
            m_allDuixaingDefenStartIdx_zhuphb = dfstartidx_zhuphb;
        }
        /// <summary>
        /// 设置横排行这
        /// </summary>
        /// <param name="dfstartidx"></param>
        public void SetPageText_zhphb(int dfstartidx)
        {
            int showcount;
            int df;
            SetPageText_zhphb(phbFram0, dfstartidx, out showcount, out df);
            if (phbFram1 != null) {
                int showcount2;
                int df2;
                // The second frame gets the same start; its counts are discarded, so
                // m_showZhuPhbCols reflects phbFram0 only.
                SetPageText_zhphb(phbFram1, dfstartidx, out showcount2, out df2);
            }

            m_showZhuPhbCols = showcount;
        }

        /// <summary>
        /// Walks every cell in order and gives it the next unused item. Once the index runs past
        /// the list end, all later cells are hidden. Example: 10 items, start 8, 4 cells: cells 0
        /// and 1 show items 8 and 9, cells 2 and 3 are hidden, and showcount is 2.
        /// </summary>
        private void SetPageText_zhphb(PHBFrm phbFram, int dfstartidx, out int showcount, out int df)
        {
            df = dfstartidx;
            showcount = 0;

            for (int jdx= 0; jdx < phbFram.m_ZhPhbList.Count; jdx++)
            {
                // Each cell's TempeltItem must be a TempeltItemZF, or the cast throws
                // InvalidCastException.
                TempeltItemZF columZF = (TempeltItemZF)phbFram.m_ZhPhbList[jdx].TempeltItem;
                // A negative start never increments df, so every cell is hidden and showcount
                // stays 0.
                if (df >= 0 && df < allDuixaingDefen_Items.Count)
                {
                    DuixiangAlldefen duixiang = allDuixaingDefen_Items[df];
                    columZF.SetValueUpdateLabel(true, false);
                    columZF.SetValue(duixiang.DuixiangZongfen.ToString(Program.sysIni.CountScoreDotCountFormat));
                    if (columZF.NameLabel != null)
                    {
                        // Name and id are joined with no separator, e.g. name "A" with id 3 gives
                        // "A3".
                        columZF.NameLabel.SetValue(duixiang.DxName + duixiang.Dxid.ToString());
                    }
                    if (columZF.PercentLabel != null)
                    {
                        columZF.PercentLabel.SetValue(duixiang.mingci);//排名序号没有设置小数位数
                    }
                    columZF.Visible = true;
                    showcount++;
                    df++;
                }
                else
                {
                    columZF.Visible = false;
                }
            }

        }
        //-------------------------------------
        public PHBFrmImpl(Form1 parentfrm, bool bOnlyScreen)
            : base(parentfrm)
        {
            // The second frame is created only in dual mode when exactly two screens exist;
            // otherwise phbFram1 stays null, and the methods here that use it test for null first.
            if (bOnlyScreen == true)
            {
                phbFram0 = new PHBFrm(this);
            }
            else
            {
                //双屏幕
                phbFram0 = new PHBFrm(this);
                if (Screen.AllScreens.Length == 2)
                {
                    phbFram1 = new PHBFrm(this);
                }
            }

            OnInitScreenFram(phbFram0, phbFram1, bOnlyScreen);
        }
           
       



        /// <summary>
        /// Always created by the constructor; its tables drive all filling, and phbFram1 only
        /// receives copies.
        /// </summary>
        private PHBFrm phbFram0;   //不分屏的
        private PHBFrm phbFram1;


        /// <summary>
        /// Set only when both frames load the template; a failed load keeps the previous path.
        /// </summary>
        public string CurrTempFile;

        /// <summary>
        /// 能够修改界面的colum控件（你可以随时修改他们的值）
        /// </summary>
        private List<Templet.TempeltItem> phb0s;
        /// <summary>
        /// Tables of phbFram1, sorted the same way as phb0s so index i in both lists refers to the
        /// same table.
        /// </summary>
        private List<Templet.TempeltItem> phb1s;

        /// <summary>
        /// 邓象得分按高低排序的队列，亿对象为单位，已经计算好了的分值
        /// </summary>
        private List<DuixiangAlldefen> allDuixaingDefen_Items;

        /// <summary>
        /// 颁奖的项目名称控件，在phb0这个空间中
        /// </summary>
        private TempeltItemtxt banjiangPjnameTmp0;

        /// <summary>
        /// Award-name item in phbFram1; null when there is no second frame or the template lacks
        /// it.
        /// </summary>
        private TempeltItemtxt banjiangPjnameTmp1;



        /// <summary>
        ///已经填充的行数
        /// </summary>
        private int fillrowcount;

        /// <summary>
        /// 颁奖的排名设置
        /// </summary>
        private BanjiangItem m_banjiangItem;

        //当前模板显示的对象数量，最后一个颁奖对象的索引，在上面的对象成绩集中的索引
        private int allDuixaingDefenEndIdx;
        /// <summary>
        /// Exposes the last list index written to a row, which is -1 only while a multi-table
        /// SetPageText has filled nothing.
        /// </summary>
        public int DuixaingDefenEndIdx
        {
            get { return allDuixaingDefenEndIdx; }
        }

        #endregion


        #region 查询
        /// <summary>
        /// 查询对象
        /// </summary>
        /// <param name="sortkey"></param>
        /// <returns></returns>
        private List<DuixiangAlldefen> Query(PHBSortKey sortkey)
        {
            return null;
        }

        #endregion


        /// <summary>
        /// 直接设置没有经过排序的斜暗对象
        /// </summary>
        /// <param name="allDuixaingDefen_Items"></param>
        /// <returns></returns>
        public void SetPhbdata(List<DuixiangAlldefen> allDuixaingDefen_Items)
        {
            // Keeps the caller's list reference and clears the award setting, so SetPageText
            // writes no award name. Nothing is redrawn until SetPageText is called.
            this.allDuixaingDefenEndIdx = 0;
            this.m_allDuixaingDefenStartIdx_zhuphb = 0;
            this.m_showZhuPhbCols = 0;
            this.allDuixaingDefen_Items = allDuixaingDefen_Items;
            this.m_banjiangItem = null;
        }
        /// <summary>
        /// 根据参数，除理颁奖
        /// </summary>
        /// <param name="allPointDefcore"></param>
        /// <param name="banjiangItem"></param>
        public void SetPhbdataBangjaing(List<DuixiangAlldefen> allDuixaingDefen_Items, BanjiangItem banjiangItem)
        {
            this.allDuixaingDefenEndIdx = 0;
            this.m_allDuixaingDefenStartIdx_zhuphb = 0;
            this.m_showZhuPhbCols = 0;
            this.m_banjiangItem = banjiangItem;
            this.allDuixaingDefen_Items = new List<DuixiangAlldefen>();
            foreach (DuixiangAlldefen allPointDefencoreItem_ in allDuixaingDefen_Items)
            {
                if (allPointDefencoreItem_.mingci >= banjiangItem.bjBeginPhbmc && allPointDefencoreItem_.mingci <= banjiangItem.bjEndPhbmc)
                {
                    this.allDuixaingDefen_Items.Add(allPointDefencoreItem_);
                }
            }
        }
        /// <summary>
        /// Returns false if the file is missing, no first frame exists, or either frame fails to
        /// load. If only the second frame fails, phbFram0 and phb0s already hold the new template
        /// while CurrTempFile keeps its old value.
        /// </summary>
        public bool LoadTplfile(string stplfile)
        {
            if (!System.IO.File.Exists(stplfile))
            {
                return false;
            }

            if (phbFram0 == null)
            {
                return false;
            }

            if (phbFram0.LoadTplfile(stplfile))
            {
                // Collects the PHBTmp tables matched by the "排行榜" name; PageUp, PageDown and
                // SetPageText rely on phb0s being set here.
                phb0s = phbFram0.tempeltPanel.FindLikeTempeltItems("排行榜", typeof(PHBTmp));

                if (phb0s != null)
                {
                    if (phb0s.Count > 1)
                    {
                        // Sorting by name id keeps table order stable across both frames, which
                        // SetPageText relies on when it pairs phb0s[i] with phb1s[i].
                        phb0s.Sort(TempeltItem.SortByNameidAsc);
                    }

                    foreach (Templet.PHBTmp phbItem in phb0s)
                    {
                        PhbItemTmpItem phbtitle = phbItem.PHbtitle;

                        if (phbtitle != null)
                        {
                            // The column map is computed once per load and later read by the fill
                            // code. Rows sorted by RowSortByPointYAsc are filled in list order, so
                            // this order decides which row gets which rank. A table without a
                            // title keeps no map and is skipped when filling.
                            phbItem.AttchTmpColumIdx = AttchTmpColumIdx(phbtitle);
                            //根据控制名称算出索引值
                            //排序优先顺利，并将排序结果保存
                            phbItem.Rows.Sort(PhbItemTmpItem.RowSortByPointYAsc);
                        }
                    }
                }
                // If the lookup yields null, SetPageText skips the award name; a found item of
                // another type makes the cast throw.
                banjiangPjnameTmp0 = (TempeltItemtxt)phbFram0.tempeltPanel.FindTempeltItem("颁奖项目名称");
            }
            else
            {
                return false;
            }

            if (phbFram1 != null)
            {
                if(phbFram1.LoadTplfile(stplfile))
                {
                    phb1s = phbFram1.tempeltPanel.FindLikeTempeltItems("排行榜", typeof(PHBTmp));

                    if (phb1s != null)
                    {
                        if (phb1s.Count > 1)
                        {
                            phb1s.Sort(TempeltItem.SortByNameidAsc);
                        }

                        foreach (Templet.PHBTmp phbItem in phb1s)
                        {
                            PhbItemTmpItem phbtitle = phbItem.PHbtitle;

                            if (phbtitle != null)
                            {
                                phbItem.AttchTmpColumIdx = AttchTmpColumIdx(phbtitle);
                                //根据控制名称算出索引值
                                //排序优先顺利，并将排序结果保存
                                phbItem.Rows.Sort(PhbItemTmpItem.RowSortByPointYAsc);
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }
                banjiangPjnameTmp1 = (TempeltItemtxt)phbFram1.tempeltPanel.FindTempeltItem("颁奖项目名称");
            }
            CurrTempFile = stplfile;
            return true;
        }

        /// <summary>
        /// 下一样
        /// </summary>
        public void PageDown()
        {
            // Works only for single-table templates and needs phb0s from LoadTplfile. The next
            // page starts just after the last filled index. Example: 25 items, end 9 gives
            // SetPageText(10); end 24 gives 25 >= 25, so it stops.
            if (phb0s.Count == 1)
            {
                if (allDuixaingDefenEndIdx + 1 >= allDuixaingDefen_Items.Count)
                {
                    return;
                }

                SetPageText(allDuixaingDefenEndIdx + 1);
            }
        }

        /// <summary>
        /// 上一页
        /// </summary>
        public void PageUp()
        {
            if (phb0s.Count == 1)
            {
                PHBTmp phb0 = (PHBTmp)phb0s[0];

                // end + 1 is the next page's start; minus the rows filled it is this page's start;
                // minus the row count it is the previous page's start. Example: 10 rows, page
                // 20..24 gives 25 - 5 - 10 = 10, so items 10..19 are shown, while on the first
                // page 10 - 10 - 10 < 0 does nothing.
                if (allDuixaingDefenEndIdx + 1 - fillrowcount - phb0.Rows.Count >= 0)
                {
                    SetPageText(allDuixaingDefenEndIdx + 1 - fillrowcount - phb0.Rows.Count);
                }

            }
        }

        /// <summary>
        /// 让模板面板刷新，不是让窗体
        /// </summary>
        public void InvalidateTempeltPane()
        {

            if (phbFram0 != null)
            {
                phbFram0.tempeltPanel.Refresh();  //重新绘制实例指定的矩阵的图面
            }
            if (phbFram1 != null)
            {
                phbFram1.tempeltPanel.Refresh();
            }

        }


        #region 排行榜
        /// <summary>
        /// Builds child indexes from the title row in a fixed order, with -1 for each name not
        /// found: 对象编号, 对象名称, then per Huanjie "环节n" followed by each "明细n-m", then 最后得分, 排名, 对象简介.
        /// Two Huanjie with 3 and 1 details give 5 + 2 + 4 = 11 entries. FillRowToTmp reads it in
        /// the same order, so both must change together.
        /// </summary>
        private List<int> AttchTmpColumIdx(PhbItemTmpItem phbtitle)
        {
            List<int> AttchTmpColumIdx_ = new List<int>();
            //对象编号
            TempeltItem tit = phbtitle.FindChiled("对象编号");
            if (tit != null)
            {
                AttchTmpColumIdx_.Add(tit.Childdidx);
            }
            else
            {
                AttchTmpColumIdx_.Add(-1);
            }

            //对象名称
            tit = phbtitle.FindChiled("对象名称");
            if (tit != null)
            {
                AttchTmpColumIdx_.Add(tit.Childdidx);
            }
            else
            {
                AttchTmpColumIdx_.Add(-1);
            }


            //环节一、二、三等
            List<Huanjie> huanjieList = parentfrm.HuanjieList;
            for (int i = 0; i < huanjieList.Count; i++)
            {
                // Names are 1-based, e.g. the second Huanjie's third detail is "明细2-3".
                string s = "环节" + (i + 1).ToString();

                //添加挂靠控件
                tit = phbtitle.FindChiled(s);
                if (tit != null)
                {
                    AttchTmpColumIdx_.Add(tit.Childdidx);
                }
                else
                {
                    AttchTmpColumIdx_.Add(-1);
                }

                List<Huanjiemx> mxList = huanjieList[i].MxList;
                for (int j = 0; j < mxList.Count; j++)
                {
                    string s2 = "明细" + (i + 1).ToString() + "-" + (j + 1).ToString();
                    tit = phbtitle.FindChiled(s2);//其每显示的环节内容
                    if (tit != null)
                    {
                        AttchTmpColumIdx_.Add(tit.Childdidx);
                    }
                    else
                    {
                        AttchTmpColumIdx_.Add(-1);
                    }
                }
            }

            tit = phbtitle.FindChiled("最后得分");
            if (tit != null)
            {
                AttchTmpColumIdx_.Add(tit.Childdidx);
            }
            else
            {
                AttchTmpColumIdx_.Add(-1);
            }

            //排名
            tit = phbtitle.FindChiled("排名");
            if (tit != null)
            {
                AttchTmpColumIdx_.Add(tit.Childdidx);
            }
            else
            {
                AttchTmpColumIdx_.Add(-1);
            }


            //简介
            tit = phbtitle.FindChiled("对象简介");
            if (tit != null)
            {
                AttchTmpColumIdx_.Add(tit.Childdidx);
            }
            else
            {
                AttchTmpColumIdx_.Add(-1);
            }



            return AttchTmpColumIdx_;
        }
        /// <summary>
        /// 填充一行
        /// </summary>
        /// <param name="item"></param>
        /// <param name="tempColum"></param>
        /// <returns></returns>
        private bool FillRowToTmp(DuixiangAlldefen item, PhbItemTmpItem phbRow, List<int> AttchTmpColumIdx_)
        {
            //填充信息
            int checkidx = 0;
            // checkidx advances through the map in the order AttchTmpColumIdx wrote it. Every
            // write is guarded by the map length, but the index still advances, so a shorter map
            // just drops trailing fields; -1 entries are passed to SetChildText unchanged.
            if (checkidx < AttchTmpColumIdx_.Count)
            {
                phbRow.SetChildText(AttchTmpColumIdx_[checkidx], item.Dxid.ToString());
            }

            checkidx++;
            if (checkidx < AttchTmpColumIdx_.Count)
            {
                phbRow.SetChildText(AttchTmpColumIdx_[checkidx], item.DxName);
            }

            checkidx++;
            List<Huanjie> huanjieList = parentfrm.HuanjieList;
            for (int i = 0; i < huanjieList.Count; i++)
            {
                // The score is found by the Huanjie's Idx, not its position. Its MxTotalScoreList
                // count must equal that Huanjie's MxList count used for the map, or every later
                // column lands one slot off.
                HPScore hpscore = item.FindHPScoreByIdx(huanjieList[i].Idx);

                if (checkidx < AttchTmpColumIdx_.Count)
                {
                    phbRow.SetChildText(AttchTmpColumIdx_[checkidx], hpscore.HuanjieScore.ToString(Program.sysIni.CountScoreDotCountFormat));
                }
                checkidx++;

                for (int j = 0; j < hpscore.MxTotalScoreList.Count; j++)
                {
                    if (checkidx < AttchTmpColumIdx_.Count)
                    {
                        phbRow.SetChildText(AttchTmpColumIdx_[checkidx], hpscore.MxTotalScoreList[j].ToString(Program.sysIni.CountScoreDotCountFormat));
                    }
                    checkidx++;
                }
            }

            if (checkidx < AttchTmpColumIdx_.Count)
            {
                phbRow.SetChildText(AttchTmpColumIdx_[checkidx], item.DuixiangZongfen.ToString(Program.sysIni.CountScoreDotCountFormat));
            }

            checkidx++;
            if (checkidx < AttchTmpColumIdx_.Count)
            {
                phbRow.SetChildText(AttchTmpColumIdx_[checkidx], item.mingci.ToString());
            }
            checkidx++;
            if (checkidx < AttchTmpColumIdx_.Count)
            {
                phbRow.SetChildText(AttchTmpColumIdx_[checkidx], item.Dxabstracts);
            }

            checkidx++;



            // Always returns true.
            return true;
        }

        /// <summary>
        /// 用源行的值设置目标行的值
        /// </summary>
        /// <param name="srcRow"></param>
        /// <param name="destRow"></param>
        private static void CopyRow(PhbItemTmpItem srcRow, PhbItemTmpItem destRow)
        {
            // Copies child values by position, so destRow needs at least as many children as
            // srcRow.
            for (int idx = 0; idx < srcRow.GetChildItems.Count; idx++)
            {
                destRow.GetChildItems[idx].SetValue(srcRow.GetChildItems[idx].GetValue());
            }
        }

        private void ZeroRowToTmp(PhbItemTmpItem phbRow, List<int> tmpColumIdxlist)
        {
            // Blanks every mapped column, clearing text left from a previous page in rows that now
            // have no item.
            for (int idx = 0; idx < tmpColumIdxlist.Count; idx++)
            {
                phbRow.SetChildText(tmpColumIdxlist[idx], "");
            }
        }
        #endregion


        /// <summary>
        /// The award name is written first, on both frames when present. A single table fills from
        /// the given start. With several tables the argument is ignored: filling starts at 0 and
        /// each table continues after the previous one's last index. Example: two 10-row tables and
        /// 15 items give 0..9 and 10..14, plus 5 cleared rows.
        /// </summary>
        public void SetPageText(int allDuixaingDefenStartIdx)
        {
            if (m_banjiangItem != null && this.banjiangPjnameTmp0 != null)
            {
                banjiangPjnameTmp0.SetValue(m_banjiangItem.bjName);
            }

            if (m_banjiangItem != null && this.banjiangPjnameTmp1 != null)
            {
                banjiangPjnameTmp1.SetValue(m_banjiangItem.bjName);
            }


            if (phb0s == null || phb0s.Count == 0)
            {
                return;
            }

            if (phb0s.Count == 1)
            {
                PHBTmp phb0 = (PHBTmp)phb0s[0];
                PHBTmp phb1 = (PHBTmp)(phb1s != null && phb1s.Count > 0 ? phb1s[0] : null);  //可以是NULL，会自动跳过
                Setshow_allDuixaingDefen_Items(phb0, phb1, allDuixaingDefenStartIdx);
            }
            else if (phb0s.Count > 1)
            {
                ///设置好每张排行页的排行值
                allDuixaingDefenStartIdx = 0; ////设置为第一个值我这里旳调用的时候可能会要考虑并排问题
                // Starting at -1 makes the first table begin at index 0; a table that fills
                // nothing leaves the value unchanged, so the next table starts at the same index.
                allDuixaingDefenEndIdx = -1;
                for (int i = 0; i < phb0s.Count; i++)
                {
                    PHBTmp phb0 = (PHBTmp)phb0s[i];
                    PHBTmp phb1 = null;
                    if(phb1s != null && i < phb1s.Count)
                    {
                        phb1 = (PHBTmp)phb1s[i];
                    }
                    Setshow_allDuixaingDefen_Items(phb0,phb1, allDuixaingDefenEndIdx + 1);
                }
            }
        }

        /// <summary>
        /// 把当前的排行模板设置显示的对象的信息
        /// </summary>
        /// <param name="phb"></param>
        /// <param name="allDuixaingDefenStartIdx"></param>
        /// <returns></returns>
        private int Setshow_allDuixaingDefen_Items(PHBTmp phb0, PHBTmp phb1, int allDuixaingDefenStartIdx)
        {
            // Fills rows top to bottom from the start index and blanks rows past the list end. It
            // updates allDuixaingDefenEndIdx and fillrowcount for PageUp/PageDown, then mirrors
            // the rows into phb1. It returns the rows filled; a start past the end blanks all rows
            // and leaves the end index as it was.
            PhbItemTmpItem phbtitle = phb0.PHbtitle;           //标题组合，排行榜只有一个标题

            // A table with no title row has no column map, so it is left untouched and reports 0
            // rows.
            if(phb0==null || phbtitle==null)
            {
                return 0;
            }

            List<int> tmpColumIdxlist = phb0.AttchTmpColumIdx;
            List<PhbItemTmpItem> rowlist = phb0.Rows;   //排行榜显示需要的几行

            int referIdx = allDuixaingDefenStartIdx;
            // Reset per table, so after a multi-table fill it holds only the last table's count.
            fillrowcount = 0;
            for (int pointYidx = 0; pointYidx < rowlist.Count; pointYidx++)
            {
                if (referIdx >= 0 && referIdx < allDuixaingDefen_Items.Count)
                {
                    DuixiangAlldefen hjItem = allDuixaingDefen_Items[referIdx];
                    FillRowToTmp(hjItem, rowlist[pointYidx], phb0.AttchTmpColumIdx);
                    allDuixaingDefenEndIdx = referIdx;
                    fillrowcount++;
                    referIdx++;
                }
                else
                {
                    ZeroRowToTmp(rowlist[pointYidx], tmpColumIdxlist);
                }
            }

            phb0.Fillrowcount = fillrowcount;

            //复制肯定一致
            if(phb1!=null)
            {
                List<PhbItemTmpItem> rowlist_phb1 = phb1.Rows;
                // Loops over phb1's rows and reads phb0's row at the same position, so phb1 must
                // not have more rows than phb0.
                for (int pointYidx = 0; pointYidx < rowlist_phb1.Count; pointYidx++)
                {
                    CopyRow(rowlist[pointYidx], rowlist_phb1[pointYidx]);
                }           
            }


            return fillrowcount;
        }


        /// <summary>
        /// Only phbFram0 is added as an application message filter while shown and removed on hide,
        /// which requires PHBFrm to implement IMessageFilter.
        /// </summary>
        public override void Show(bool bShow)
        {
            base.Show(bShow);
            if (bShow)
            {
                Application.AddMessageFilter(this.phbFram0); 
            }
            else
            {
                Application.RemoveMessageFilter(this.phbFram0);
            }
        }
    }
}
