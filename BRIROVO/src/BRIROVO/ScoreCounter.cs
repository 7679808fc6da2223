/*
 * Computes contest results from per-judge score rows and shows them in a ListView.
 * ResultScoreCollections.Query2 reads the score-detail table and builds one DuixiangDeFen per row
 * of dxTable. It routes each score row by its hjaid to that contestant's HuanjieScore, which
 * stores one PingweiDaFen per judge row. CountScore must run before SortScore: each segment drops
 * ResultScoreConfig.Removescore entries from both ends of its judge list, then sums or averages
 * the rest, and each contestant's segment results are added into a total. The contestants are then
 * sorted by that total and given dense ranks. CreatListView and FillListView must run against the
 * same hjList, because the cells FillListView adds line up with the column layout CreatListView
 * builds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using System.Windows.Forms;

namespace BRIROVO
{
    //一个评委，一个环节明细的统计
    class PingweiDaFen
    {
        HuanjieScore huanjieScore;
        int pingweiaid;
        /// <summary>
        /// One raw score per detail item of the segment, in MxList order; it stays null until
        /// AddPingWeiDafen fills it.
        /// </summary>
        public List<float> hjmxScores;
        public float score;
        /// <summary>
        /// The weighted score; CountLastScoure sums this value, while score only feeds TotalScore.
        /// </summary>
        public float wscore;
        public int PingWeiaid
        {
            get
            {
                return pingweiaid;
            }
        }
        public HuanjieScore HuanjieScore
        {
            get
            {
                return huanjieScore;
            }
        }
        public PingweiDaFen(int pingweiaid, HuanjieScore hjscore)
        {
            this.huanjieScore = hjscore;
            this.pingweiaid = pingweiaid;
            this.hjmxScores = null;
            this.score = 0;
            this.wscore = 0;
            
        }
    }
    //一个选手，一个环节的统计
    class HuanjieScore
    {
        public Huanjie hjobj;
        private float lastScore;
        private float totalwScore = 0;
        private float totalScore = 0;
        //当前的总分，依次是每个明细项目的总得分，用于在界面刷新显示。
        public List<float> HuanjieMxTotalScores;
        /// <summary>
        /// Entries keep the order in which rows reach AddPingWeiDafen; CountLastScoure trims by
        /// position, so that order decides which judges are dropped.
        /// </summary>
        public List<PingweiDaFen> PingweiDaFenList;
        public float LastScore
        {
            get
            {
                return lastScore;
            }
        }
        public float TotalwScore
        {
            get
            {
                return totalwScore;
            }
        }
        public float TotalScore
        {
            get
            {
                return totalScore;
            }
        }
        /// <summary>
        /// One zero is pre-added per detail item so that AddPingWeiDafen can accumulate into
        /// HuanjieMxTotalScores by index.
        /// </summary>
        public HuanjieScore(Huanjie hjobj)
        {
            this.hjobj = hjobj;
            lastScore = 0;
            totalwScore = 0;
            totalScore = 0;
            this.HuanjieMxTotalScores = new List<float>();
            for (int i = 0; i < hjobj.MxList.Count; i++)
            {
                HuanjieMxTotalScores.Add(0);
            }

            PingweiDaFenList = new List<PingweiDaFen>();
        }

        public void AddPingWeiDafen(DataRow darow)
        {
            // Columns are read by position in the order of Query2's select: column 1 is pwaid, and
            // column i+6 is mx{i}, so mx0 is column 6. The unboxing casts require the columns to
            // hold exactly int and float values.
            int pwid = (int)darow[1];

            PingweiDaFen hjScore = new PingweiDaFen(pwid, this);
            hjScore.hjmxScores = new List<float>();

            //赋值明细统计部分
            for (int i = 0; i < hjobj.MxList.Count; i++)
            {
                float mxscore = (float)darow[i + 6];
                hjScore.hjmxScores.Add(mxscore);

                // The detail totals add raw detail scores from every judge, with no trimming,
                // unlike LastScore.
                this.HuanjieMxTotalScores[i] += mxscore;
            }

            //赋值得分部分
            hjScore.score = (float)darow["score"];
            hjScore.wscore = (float)darow["wscore"];
            this.totalScore += hjScore.score;
            this.totalwScore += hjScore.wscore;
            this.PingweiDaFenList.Add(hjScore);
        }
        //计算最终的得分
        public void CountLastScoure()
        {
            // The same number of entries is removed from each end. With 7 judges whose wscores are
            // 9,8,8,7,7,6,5 and Removescore 1, count is 5 and lastloc is 6, so indices 1 to 5 are
            // summed to 36. Averaging gives 7.2; any other ScoreCountType keeps the sum of 36.
            int count = PingweiDaFenList.Count - ResultScoreConfig.Removescore - ResultScoreConfig.Removescore;
            this.lastScore = 0;
            if (count > 0)
            {
                int lastloc = PingweiDaFenList.Count - ResultScoreConfig.Removescore;
                for (int i = ResultScoreConfig.Removescore; i < lastloc; i++)
                {
                    this.lastScore += PingweiDaFenList[i].wscore;
                }
                if (ResultScoreConfig.ScoreCountType == ScoreCountType.average)
                {
                    this.lastScore = this.LastScore / count;
                }
            }
            else
            {
                // Too few judges to drop any, so every wscore counts. With no judges the score
                // stays 0.
                for (int i = 0; i < PingweiDaFenList.Count; i++)
                {
                    this.lastScore += PingweiDaFenList[i].wscore;
                }
                if (ResultScoreConfig.ScoreCountType == ScoreCountType.average && PingweiDaFenList.Count > 0)
                {
                    this.lastScore = this.LastScore / PingweiDaFenList.Count;
                }
            }
        }
    }
    //对象的所有得分,一个选手，所有环节的统计
    class DuixiangDeFen
    {
        public DataRow dxinfo;//对象属性，比如姓名	
        float lastTotalScore = 0;//最后总分
        /// <summary>
        /// Keyed by segment aid, with one entry for every Huanjie in the list passed to the
        /// constructor.
        /// </summary>
        public Dictionary<int, HuanjieScore> HuanjieScoreMap;
        public int mingci;
        public float LastTotalScore
        {
            get
            {
                return lastTotalScore;
            }
        }
        /// <summary>
        /// Dictionary.Add throws if hjList holds two segments with the same aid.
        /// </summary>
        public DuixiangDeFen(ref DataRow dxinfo, ref List<Huanjie> hjList)
        {
            this.dxinfo = dxinfo;
            lastTotalScore = 0;
            this.HuanjieScoreMap = new Dictionary<int, HuanjieScore>();
            
            foreach (Huanjie hjobj in hjList)
            {
                HuanjieScore hjScore = new HuanjieScore(hjobj);
                HuanjieScoreMap.Add(hjobj.aid, hjScore);
            }
        }

        //加载评委对该环节的打分
        public void AddScore(DataRow darow)
        {
            // A row whose hjaid has no entry in the map raises KeyNotFoundException; the catch
            // shows a message and the row is left out of every total.
            int hjaid = (int)darow["hjaid"];
            try
            {
                HuanjieScore huanjieScore = HuanjieScoreMap[hjaid];
                huanjieScore.AddPingWeiDafen(darow);
            }
            catch (Exception ex)
            {
                MessageBox.Show("环节aid=" + hjaid.ToString() + "不存在");
            }
        }

        //计算各个环节的得分
        public void CountLastScore()
        {
            // The loop adds onto lastTotalScore without resetting it, so it is run once per
            // object; Query2 builds new objects on each call.
            foreach (HuanjieScore score in this.HuanjieScoreMap.Values)
            {
                score.CountLastScoure();
                lastTotalScore += score.LastScore;
            }
        }
    }

    public class ResultScoreCollections
    {
        DataTable dxTable;
        List<Huanjie> hjList;
        //list.的数量等于dxCount
        List<DuixiangDeFen> DuixiangDeFenList;
        //总的打分明细。注意的是，item.dxaid对应dxtable的dxaid，不是dxtable.rows的index
        DataTable dfmxTable;

        public ResultScoreCollections(DataTable dxTable, List<Huanjie> hjList)
        {
            this.dxTable = dxTable;
            this.hjList = hjList;
        }
        /// <summary>
        /// Returns 1 when obj1 scores lower, so higher totals sort first. Equal totals give 0, and
        /// List.Sort is not stable, so tied contestants may end up in any order.
        /// </summary>
        static int CompareByZuihouZongfenDESC(DuixiangDeFen obj1, DuixiangDeFen obj2)
        {
            //排名优先级:最后总分.c#中的降序

            int ret = 0;

            if (obj1.LastTotalScore < obj2.LastTotalScore)
                ret = 1;
            else if (obj1.LastTotalScore > obj2.LastTotalScore)
                ret = -1;
            return ret;
        }
        //1.从得分明细表中得到数据
        //2.生成DuixiangDeFen并加载每个环节的分
        //3.计算得分和排名
        public bool Query2(DuixiangDefenMxTabSafe DfTablemx)
        {
            // The select fixes the column positions that AddPingWeiDafen reads by index; mx0 to
            // mx15 give room for 16 detail items per segment.
            string sql = "Select aid,pwaid,dxaid,hjaid,score,wscore,mx0,mx1,mx2,mx3,mx4,mx5,mx6,mx7,mx8,mx9,mx10,mx11,mx12,mx13,mx14,mx15 from duixiangDefenMx2 order by wscore desc";
            // Without a supplied table wrapper, the query runs directly against
            // Sysconfig.Currentdbfull.
            if (DfTablemx == null)
            {
                dfmxTable = DbHelperEx.GetDataTable(Sysconfig.Currentdbfull,sql);
            }
            else
            {
                dfmxTable = DfTablemx.GetDataTable(sql);
            }
            // On failure DuixiangDeFenList keeps its previous value, or null on a first call, and
            // FillListView returns early in the null case.
            if (dfmxTable == null)
            {
                MessageBox.Show("查询得分明细表失败");
                return false;
            }

            DuixiangDeFenList = new List<DuixiangDeFen>();
            for (int dxloc = 0; dxloc < dxTable.Rows.Count; dxloc++)
            {
                DataRow dxinfo = dxTable.Rows[dxloc];
                DuixiangDeFen dxdf = new DuixiangDeFen(ref dxinfo,ref hjList);
                //查找该对象所有打分
                sql = "dxaid = " + dxinfo["aid"].ToString();
                DataRow[] rows = dfmxTable.Select(sql);
                for (int i = 0; i < rows.Length; i++)
                {
                    dxdf.AddScore(rows[i]);
                }

                DuixiangDeFenList.Add(dxdf);
            }
            // CountScore must come first because SortScore and the ranking read LastTotalScore.
            CountScore();
            SortScore();
            return true;
        }
        //计算最终的得分
        private void CountScore()
        {
            for (int i = 0; i < DuixiangDeFenList.Count; i++)
            {
                DuixiangDeFenList[i].CountLastScore();
            }
        }
        //计算排名
        private void SortScore()
        {
            DuixiangDeFenList.Sort(CompareByZuihouZongfenDESC);
            
            int mingci = 0;
            // This gives dense ranking: totals 90, 85, 85, 80 receive ranks 1, 2, 2, 3. The
            // starting value gives the first contestant rank 1 as long as its total is below
            // 1000000000.
            float lastTotalScore=1000000000;
          
            for (int i = 0; i < this.DuixiangDeFenList.Count; i++)
            {
                if (DuixiangDeFenList[i].LastTotalScore < lastTotalScore)
                {
                    mingci++;
                    lastTotalScore = this.DuixiangDeFenList[i].LastTotalScore;
                }
                DuixiangDeFenList[i].mingci = mingci;
            }
        }
        
         public void CreatListView(ListView listView)
        {
            listView.Columns.Clear();
            // These ini flags hide segment and detail columns by giving them zero width while
            // keeping them in the layout, so FillListView's cell positions stay valid.
            bool shjscore = Program.sysIni.iniFiles.ReadBool("PHB", "ShowHJscore", true);
            bool shjmxscore = Program.sysIni.iniFiles.ReadBool("PHB", "ShowHJmxscore", true);
            ColumnHeader ch = new ColumnHeader();
            ch.Text = "编号";
            ch.Width = 60;
            ch.TextAlign = HorizontalAlignment.Center;
            listView.Columns.Add(ch);

            ch = new ColumnHeader();
            ch.Text = "姓名";
            ch.Width = 60;
            ch.TextAlign = HorizontalAlignment.Center;
            listView.Columns.Add(ch);

            for (int i = 0; i < hjList.Count; i++)
            {
                Huanjie hjobj = hjList[i];
                ch = new ColumnHeader();
                ch.Text = hjobj.mingcheng;
                ch.Width = shjscore?60:0;
                ch.TextAlign = HorizontalAlignment.Center;
                listView.Columns.Add(ch);
                // Each segment column is directly followed by one column per detail item, in
                // MxList order.
                List<Huanjiemx> mxList = hjobj.MxList;
                for(int j=0;j<mxList.Count;j++)
                {
                    Huanjiemx hjmx = mxList[j];
                    ch = new ColumnHeader();

                    ch.Text = hjmx.mingcheng;
                    ch.Width = shjmxscore?60:0;
                    ch.TextAlign = HorizontalAlignment.Center;
                    listView.Columns.Add(ch);
                }
            }
            ch = new ColumnHeader();
            ch.Text = "最后得分";
            ch.Width = 60;
            ch.TextAlign = HorizontalAlignment.Center;
            listView.Columns.Add(ch);

            ch = new ColumnHeader();
            ch.Text = "排名";
            ch.Width = 60;
            ch.TextAlign = HorizontalAlignment.Center;
            listView.Columns.Add(ch);

            // Stored widths are read into an array sized to the final column count, with defwidth
            // as the fallback, and they replace the fixed 60-pixel widths set above.
            int defwidth = Program.sysIni.iniFiles.ReadInteger("PHB", "DefColumWidth", 100);
            int[] widths = new int[listView.Columns.Count];
            Program.sysIni.iniFiles.ReadIntegerArry("PHB", "ColumsWidth",ref widths,defwidth);
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                // Columns that the flags set to zero width are skipped, so a stored width cannot
                // make a hidden column visible again.
                if (listView.Columns[i].Width != 0)
                {
                    listView.Columns[i].Width = widths[i];
                }
            }
        }

        /// <summary>
        /// For each contestant, the cells are added in the same order as CreatListView's columns:
        /// id, name, each segment's LastScore followed by its detail totals, then the final total
        /// and the rank.
        /// </summary>
        public void FillListView(ListView listView)
        {
            if (this.DuixiangDeFenList == null)
            {
                return;
            }
            listView.Items.Clear();
            for (int i = 0; i < DuixiangDeFenList.Count; i++)
            {
                DuixiangDeFen dxscore = DuixiangDeFenList[i];
                ListViewItem item = new ListViewItem(dxscore.dxinfo["id"].ToString());
                item.SubItems.Add(dxscore.dxinfo["mingcheng"].ToString());

                for (int hjloc = 0; hjloc < hjList.Count; hjloc++)
                {
                    Huanjie hjobj = hjList[hjloc];
                    List<Huanjiemx> mxList = hjobj.MxList;
                    HuanjieScore hjScore;
                    try
                    {
                        hjScore = dxscore.HuanjieScoreMap[hjobj.aid];
                    }
                    catch (Exception ex)
                    {
                        hjScore = null;
                    }

                    if (hjScore != null)
                    {
                        try
                        {
                            item.SubItems.Add(hjScore.LastScore.ToString(Program.sysIni.CountScoreDotCountFormat));
                            for (int j = 0; j < mxList.Count; j++)
                            {
                                item.SubItems.Add(hjScore.HuanjieMxTotalScores[j].ToString(Program.sysIni.CountScoreDotCountFormat));
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("显示明细异常 dxaid=" + dxscore.dxinfo["id"].ToString()
                             + "\r\nhjaid=" + hjobj.aid.ToString());
                        }
                    }
                    else
                    {
                        // A missing segment still adds one "0" per column, so the cells of later
                        // segments stay under their own headers.
                        item.SubItems.Add("0");
                        for (int j = 0; j < mxList.Count; j++)
                        {
                            item.SubItems.Add("0");
                        }
                    }
                }
                // The total uses the default float formatting, while segment and detail cells use
                // CountScoreDotCountFormat.
                item.SubItems.Add(dxscore.LastTotalScore.ToString());
                item.SubItems.Add(dxscore.mingci.ToString());
                listView.Items.Add(item);
            }
        }
    }

    
}
