/*
 * Holds one scored object and keeps one HPScore per Huanjie, built in the constructor from form1's
 * HuanjieList and PingweiList so that position i in hpscorelist pairs with position i in
 * huanjielist. Scores arrive either from the duixiangDefenMx2 table through LoadFromDB, which
 * turns each row's pwaid and hjaid into list positions and forwards the row, or live through the
 * AddScore overloads. Count must follow loading: it totals each HPScore and then folds their
 * HuanjieScore values into DuixiangZongfen using each Huanjie's weight. The rank dictionaries and
 * the compare snapshots are side state that outside callers set and read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace BRIROVO
{
    /// <summary>
    /// 对象总分信息
    /// </summary>
    public class DuixiangAlldefen
    {
        /// <summary>
        /// LoadFromDB selects duixiangDefenMx2 rows by this value.
        /// </summary>
        private int dxaid;
        private int dxid;
        private string duixiangName;
        private string m_dxabstract;

        private Form1 form1;
        private List<Pingwei> pingweilist;
        private List<Huanjie> huanjielist;
        private List<HPScore> hpscorelist;//对应环节项的评分
        /// <summary>
        /// Stays 0 until CountDuixiangZongfen runs, and Zero sets it back to 0.
        /// </summary>
        private double duixiangZongfen = 0;
        public int mingci=0;

        /// <summary>
        /// 对象
        /// </summary>
        public string DxidName
        {
            get
            {
                // A dxid of 0 is shown as "ALL" instead of as a number.
                if (dxid == 0)
                {
                    return "ALL";

                }
                else
                {
                    return dxid.ToString();
                }
            }
        }




        //环节明次
        Dictionary<int, int> hjmingci = new Dictionary<int, int>();
        //明细明次
        Dictionary<int, int> mxmingci = new Dictionary<int, int>();

        /// <summary>
        /// Snapshots taken by SetCompareHj and SetCompareMx; they do not follow later recounts, so
        /// a caller has to set them again after Count to compare current values.
        /// </summary>
        double fcompareHPScore=0;
        double fcompareMxScore = 0;

        /// <summary>
        /// 生成对像考评信息
        /// </summary>
        /// <param name="dxaid">对像aid</param>
        /// <param name="dxid">对像id</param>
        public DuixiangAlldefen(int dxaid, int dxid,string duixiangName,string dxabstract, Form1 form1)
        {
            this.dxaid = dxaid;
            this.dxid = dxid;
            this.duixiangName = duixiangName;
            this.m_dxabstract = dxabstract;
            this.form1 = form1;
            // Without form1 no HPScore is built and hpscorelist stays null, so form1 must be
            // non-null before any scoring method is used; only the id, name and abstract
            // properties work without it.
            if (form1 != null)
            {
                huanjielist = form1.HuanjieList;
                pingweilist = form1.PingweiList;
                // One HPScore per Huanjie in list order, so index i in hpscorelist matches index i
                // in huanjielist; the index-based methods and CountDuixiangZongfen rely on that
                // pairing.
                hpscorelist = new List<HPScore>(huanjielist.Count);
                for (int i = 0; i < huanjielist.Count; i++)
                {
                    HPScore hpscore = new HPScore(pingweilist, huanjielist[i]);
                    hpscorelist.Add(hpscore);
                }
            }
        }

        /// <summary>
        /// 获取dxaid值
        /// </summary>
        public int Dxaid
        {
            get { return dxaid; }
        }
        /// <summary>
        /// 获取对象id值
        /// </summary>
        public int Dxid
        {
            get { return dxid; }
        }


        /// <summary>
        /// 对象姓名
        /// </summary>
        public string DxName
        {
            get { return duixiangName; }
        }
        /// <summary>
        /// 对象摘要
        /// </summary>
        public string Dxabstracts
        {
            get { return m_dxabstract; }
        }
        /// <summary>
        /// 获取所有环节的评分对象列表
        /// </summary>
        public List<HPScore> HPScorelist
        {
            get { return hpscorelist; }
        }
        /// <summary>
        /// 根据环节规则列表中的idx获取一个环节的评分
        /// </summary>
        /// <param name="idx">环节规则在环节列表中的idx</param>
        /// <returns></returns>
        public HPScore FindHPScoreByIdx(int idx)
        {
            // idx is a position in huanjielist, not a Huanjie id; an out-of-range idx throws
            // ArgumentOutOfRangeException.
            return hpscorelist[idx];
        }
        /// <summary>
        /// 根据环节id获取一个环节的评分
        /// </summary>
        /// <param name="hjid">环节的id</param>
        /// <returns></returns>
        public HPScore FindHPScoreByHjid(int hjid)
        {
            // Linear search that returns the first HPScore whose Huanjie id equals hjid, or null
            // when none does.
            for (int i = 0; i < hpscorelist.Count; i++)
            {
                if (hpscorelist[i].Huanjie.id == hjid)
                { 
                    return hpscorelist[i] ;
                }
            }
            return null;
        }

        /// <summary>
        /// 对象的总评分
        /// </summary>
        public double DuixiangZongfen
        {
            get { return duixiangZongfen; }
        }

        /// <summary>
        /// 设置比较环节评分
        /// </summary>
        /// <param name="hjidx"></param>
        public void SetCompareHj(int hjidx)
        {
            // Copies the current HuanjieScore, so the value only means something after Count has
            // run for this object.
            fcompareHPScore = hpscorelist[hjidx].HuanjieScore;
        }
        /// <summary>
        /// 获取比较环节评分
        /// </summary>
        public double CompareHjScore
        {
            get{return fcompareHPScore;}
        }
        /// <summary>
        /// 设置比较明细评分
        /// </summary>
        /// <param name="hjidx"></param>
        /// <param name="mxidx"></param>
        public void SetCompareMx(int hjidx, int mxidx)
        {
            // Reads the item total that HPScore.Count stored; mxidx follows the order of that
            // Huanjie's MxList.
            fcompareMxScore = hpscorelist[hjidx].MxTotalScoreList[mxidx];
        }
        /// <summary>
        /// 获取比较明细评分
        /// </summary>
        public double CompareMxScore
        {
            get { return fcompareMxScore; }
        }
        /// <summary>
        /// 所有分值置0
        /// </summary>
        public void Zero()
        {
            // Resets each HPScore and the object total; the rank dictionaries and the compare
            // snapshots keep their values.
            for (int i = 0; i < hpscorelist.Count; i++)
            {
                hpscorelist[i].Zero();
            }
            duixiangZongfen = 0;
        }
        /// <summary>
        /// 对象中得到的分数是存放在dt中的，需要点位的listid和环节的listid才能解释这些明细中的分数是具体环节、点位得到的分数
        /// 因此先遍历到点位和环节将其对应的listid记录下来，在调用InitAddScore（）
        /// </summary>
        /// <param name="hjlidx">环节的listidx</param>
        /// <param name="pwlidx">点位的listidx</param>
        /// <param name="tmxRow">每一个明细的条目</param>
        private void InitAddScore(int hjlidx, int pwlidx, System.Data.DataRow tmxRow)
        {
             HPScore HpScore1 = hpscorelist[hjlidx];
             HpScore1.InitAddScore(pwlidx, tmxRow);
        }
        /// <summary>
        /// 为某个对象添加评分
        /// </summary>
        /// <param name="hjlidx"></param>
        /// <param name="pwlidx"></param>
        /// <param name="cobj"></param>
        public void AddScore(int hjlidx, int pwlidx, RallaVel.CPWCMD_SORCEMA_OBJ cobj)
        {
            // The HPScore updates its grid and press counts at once; the totals change only on the
            // next Count.
            HPScore hpscore = hpscorelist[hjlidx];
            hpscore.AddScore(pwlidx, cobj);
        }

        public void AddScore(int hjlidx, int pwlidx, RallaVel.CPWCMD_SORCE_OBJ cobj)
        {
            HPScore hpscore = hpscorelist[hjlidx];
            hpscore.AddScore(pwlidx, cobj);
        }
        /// <summary>
        /// 让对象返回某个环节的总评分对象
        /// </summary>
        /// <param name="hjlidx">环节规则列表中的idx</param>
        /// <returns></returns>
        public HPScore GetHPScore(int hjlidx)
        {
            HPScore hpscore = hpscorelist[hjlidx];
            return hpscore;
        }

        /// <summary>
        /// 对象创建完后调用LoadFromDB（）从数据库中取数据将数据整理到hpscorelist,
        /// hpscorelist中的指针指向了该对象的环节规则方便将数据库中的分数给这些环节进行分配确定其在哪个环节
        /// </summary>
        public void LoadFromDB()
        {
            // Column order matters: LoadFill reads pwaid and hjaid at positions 0 and 1, and
            // HPScore.InitAddScore reads score by name and item i from column i + 3.
            string sql = "select pwaid,hjaid,score,mx0,mx1,mx2,mx3,mx4,mx5,mx6,mx7,mx8,mx9,mx10,mx11,mx12,mx13,mx14,mx15 from duixiangDefenMx2  where dxaid = "+dxaid.ToString();
            System.Data.DataTable dt = form1.DfTablemx.GetDataTable(sql);
            LoadFill(dt);
        }
        /// <summary>
        /// 在调用该对象中每个环节的Count()进行每个环节的累加评分
        /// </summary>
        public void Count()
        {
            // Each HPScore is counted first because CountDuixiangZongfen reads their fresh
            // HuanjieScore values.
            for (int i = 0; i < huanjielist.Count; i++)
            {
                hpscorelist[i].Count();
            }
            CountDuixiangZongfen();
        }
        /// <summary>
        /// 对象下总评分
        /// </summary>
        public void CountDuixiangZongfen()
        {
            duixiangZongfen = 0;
            for (int i = 0; i < hpscorelist.Count; i++)
            {
                // Weighted sum over the Huanjie list; e.g. HuanjieScore 80 and 90 with weights 0.6
                // and 0.4 give 48 + 36 = 84.
                duixiangZongfen += hpscorelist[i].HuanjieScore * huanjielist[i].weight;
            }
            // In average mode the weighted sum is divided by the number of Huanjie, not by the sum
            // of weights, so the 84 above becomes 42; with no Huanjie this divides 0 by 0 and
            // gives NaN.
            if (ResultScoreConfig.ScoreCountType == ScoreCountType.average)
                duixiangZongfen /= hpscorelist.Count * 1.0F;
            // Rounded to the number of decimal places set in Program.sysIni.CountScoreDotCount.
            duixiangZongfen = Math.Round(duixiangZongfen, Program.sysIni.CountScoreDotCount);
        }
        private void LoadFill(System.Data.DataTable dt)
        {
            Pingwei pw;
            Huanjie hj;

            for (int i = 0; i < dt.Rows.Count; i++ )
            {
                // The direct (int) casts need both columns to hold int values; a null or another
                // numeric type throws InvalidCastException.
                int pwaid = (int)dt.Rows[i][0];
                int hjaid = (int)dt.Rows[i][1];
                pw = form1.FindPingweiByaid(pwaid);
                hj = form1.FindHuanjieByaid(hjaid);
                // Rows whose pwaid or hjaid matches no known Pingwei or Huanjie are skipped; the
                // found entries' Idx values are used as positions into the lists held here.
                if (pw != null && hj != null)
                {
                    InitAddScore(hj.Idx, pw.Idx, dt.Rows[i]);
                }
            }

        }
        /// <summary>
        /// Stores or replaces the rank for one Huanjie aid; the value is only kept here for callers
        /// to read back.
        /// </summary>
        public void SetByHjmingci(int hjaid, int mingci)
        {
            try
            {
                hjmingci[hjaid] = mingci;
            }
            catch
            {
                hjmingci.Add(hjaid, mingci);
            }
        }
        public void SetByMxmingci(int mxaid, int mingci)
        {
            
            try
            {
                mxmingci[mxaid] = mingci;
            }
            catch
            {
                mxmingci.Add(mxaid, mingci);
            }
        }
        /// <summary>
        /// Returns 0 for a hjaid with no stored rank, because the missing-key exception is caught.
        /// </summary>
        public int GetByHjmingci(int hjaid)
        {
            
            try
            {
                return hjmingci[hjaid];
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns 0 for an mxaid with no stored rank.
        /// </summary>
        public int GetByMxmingci(int mxaid)
        {
            try
            {
                return mxmingci[mxaid];
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 通过环节的aid和对象的dxaid，从数据库获取该环节的评分
        /// </summary>
        /// <param name="dxaid"></param>
        /// <param name="hjaid"></param>
        /// <param name="hpScore"></param>
        /// <returns></returns>
        public static bool GetHjScoreFromDB_org_sum(int dxaid, int hjaid, out double hpScore)
        {
            // Sums all rows for this object and Huanjie in one query. When no row matches, SQL SUM
            // returns a single null whose ToString is empty, so TryParse leaves hpScore at 0 and
            // the method still returns true; false only means that no table came back.
            hpScore = 0;
            string HpScoresql = "select sum(score) as hscore  from duixiangDefenMx2 where hjaid = " + hjaid.ToString() + " and dxaid = " + dxaid;
            System.Data.DataTable hpScoretable = Form1.MainForm.DfTablemx.GetDataTable(HpScoresql);
            if (hpScoretable != null)
            {
                if(hpScoretable.Rows.Count > 0)
                    double.TryParse(hpScoretable.Rows[0][0].ToString(),out hpScore);
                return true;
            }
            return false;
        }
        
    }
}
