/*
 * Reads and writes score detail rows in two tables through one DbHelperEx connection:
 * duixiangDefenMx, with one row per dxaid, hjaid, hjmxaid and pwaid, and duixiangDefenMx2, with
 * one row per dxaid, hjaid and pwaid holding columns mx0, mx1 and so on plus score and wscore.
 * Callers must call OpenDbHelper first, which opens the database and calls BeginExeSql. They call
 * CloseDbHelper last. Every other method works through the dbhelper field that OpenDbHelper sets.
 * Each SQL statement is built with string.Format from the arguments, and each method runs its
 * database call under the static lock slock. Failures come back to the caller as false, null or 0
 * in most methods rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Tools;
using Common;

namespace BRIROVO
{
    /// <summary>
    /// 对象得分明细表操作类。
    /// </summary>
    public  class DuixiangDefenMxTabSafe
    {
        /// <summary>
        /// Static, so every instance of the class shares this one lock object. Database calls from
        /// different instances are therefore serialized, even though each instance has its own
        /// dbhelper.
        /// </summary>
        private static string slock = "dblock";
        /// <summary>
        /// Set by OpenDbHelper and cleared by CloseDbHelper. Query methods use it without a null
        /// check, so a call outside that window raises NullReferenceException. That is a
        /// SystemException, so most methods catch it and return false, 0 or null, but GetDataTable
        /// lets it reach the caller.
        /// </summary>
        private DbHelperEx dbhelper;

        /// <summary>
        /// 打开数据库。
        /// </summary>
        public bool OpenDbHelper(string dbname)
        {
            lock (slock)
            {
                // A new helper is assigned even when Open then fails, so after a false return
                // dbhelper is non-null but not opened.
                dbhelper = new DbHelperEx(dbname);
                if (dbhelper.Open())
                {
                    // BeginExeSql runs only after a successful Open. CloseDbHelper pairs it with
                    // EndExeSql before Close.
                    dbhelper.BeginExeSql();
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        ///关闭数据库。
        /// </summary>
        public void CloseDbHelper()
        {
            lock (slock)
            {
                // The null check makes a second CloseDbHelper call do nothing instead of throwing.
                if (dbhelper != null)
                {
                    // EndExeSql runs before Close, the reverse of the order used in OpenDbHelper.
                    dbhelper.EndExeSql();
                    dbhelper.Close();
                    // Clearing the field means any further use needs another OpenDbHelper call.
                    dbhelper = null;
                }
            }
        }

        /// <summary>
        /// 返回数据集。
        /// </summary>
        public DataTable GetDataTable(string sql)
        {
            lock (slock)
            {
                // Unlike most methods here there is no try/catch, so errors from the helper
                // propagate to the caller.
                return dbhelper.GetDataTable(sql);
            }
        }

        /// <summary>
        /// 添加记录。
        /// </summary>
        private bool Add(int dxaid,int hjaid,int hjmxaid,int pwaid,float score,float wscore)
        {
            lock (slock)
            {
                try
                {
                    // The column list and the placeholders {0} to {5} follow the parameter order
                    // one to one.
                    string sql =
                        string.Format("insert into duixiangDefenMx (dxaid,hjaid,hjmxaid,pwaid,score,wscore) values ({0},{1},{2},{3},{4},{5})",
                        dxaid,hjaid, hjmxaid, pwaid, score,wscore);
                    return dbhelper.ExeNonQuerySql(sql);
                }
                catch (SystemException)
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// 修改记录。
        /// </summary>
        private bool Update(int dxaid, int hjaid, int hjmxaid, int pwaid, float score, float wscore)
        {
            lock (slock)
            {
                try
                {
                    // Placeholders are not in argument order: {0} is score, {5} is wscore, and {1}
                    // to {4} are the four key columns. Reordering the arguments means renumbering
                    // the placeholders.
                    string sql = string.Format("update duixiangDefenMx set score={0},wscore={5} where dxaid={1}and hjaid={2} and hjmxaid={3} and pwaid={4}",
                        score, dxaid, hjaid,hjmxaid, pwaid,wscore);
                    return dbhelper.ExeNonQuerySql(sql);
                }
                catch (SystemException)
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// 添加记录。
        /// </summary>
        public bool Add2(Pingwei pingwei, Duixiang duixiang, Huanjie huanjie, RallaVel.CPWCMD_SORCEMA_OBJ cobj)
        {
            // Builds one duixiangDefenMx2 row from a multi-score object. Each score goes into mx0,
            // mx1 and so on, followed by the raw sum and the weighted sum.
            lock (slock)
            {
                float score = 0;
                float wscore = 0;
                string KeyList = "";
                string valueList = "";

                int i;
                // The loop stops at the smaller of cobj.sorcecount and huanjie.MxList.Count. For
                // example, 3 scores and 2 items write only mx0 and mx1, and the third score is
                // ignored.
                for (i = 0; i < cobj.sorcecount&& i<huanjie.MxList.Count; i++)
                {
                    // score is the plain sum of the scores. wscore adds each score multiplied by
                    // the weight of the item at the same index.
                    score += cobj.fsorce[i];
                    Huanjiemx hjmx = huanjie.MxList[i];
                    wscore += cobj.fsorce[i]*hjmx.weight;
                    // Keys and values are appended in the same order, each with a trailing comma.
                    // The comma is always followed by the score and wscore entries added below.
                    KeyList += "mx" + i.ToString() + ",";
                    valueList += cobj.fsorce[i].ToString() + ",";
                }

                // Example: scores 8 and 6 with item weights 0.5 and 0.25 give 8*0.5+6*0.25 = 5.5.
                // With huanjie.weight 0.4 and pingwei.weight 2 the stored wscore is 5.5*0.4*2 =
                // 4.4, while score is 14.
                wscore = wscore * huanjie.weight*pingwei.weight;

                // Because score and wscore are always appended, the column list stays valid when
                // the loop runs zero times; the row then stores only score 0 and wscore 0.
                KeyList += "score,wscore";
                valueList +=score.ToString()+"," + wscore.ToString();
                try
                {
                    // {0} and {4} splice in the column list and the value list. The three keys
                    // come from the aid of each object.
                    string sql =
                        string.Format("insert into duixiangDefenMx2 (pwaid,dxaid,hjaid,{0}) values ({1},{2},{3},{4})",
                        KeyList,pingwei.aid, duixiang.aid,huanjie.aid,valueList);
                    return dbhelper.ExeNonQuerySql(sql);
                }
                catch (SystemException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same computation as the matching Add2, but it emits "mxN=value" pairs and updates the
        /// row found by dxaid, hjaid and pwaid. mx columns past the loop count keep their stored
        /// values.
        /// </summary>
        public bool Update2(Pingwei pingwei, Duixiang duixiang, Huanjie huanjie, RallaVel.CPWCMD_SORCEMA_OBJ cobj)
        {
            lock (slock)
            {
                float score = 0;
                float wscore = 0;
                string mx = "";

                int i;
                for (i = 0; i < cobj.sorcecount&& i<huanjie.MxList.Count; i++)
                {
                    score += cobj.fsorce[i];
                    Huanjiemx hjmx = huanjie.MxList[i];
                    wscore += cobj.fsorce[i]*hjmx.weight;
                    // Each pair ends with a comma that the score and wscore assignments after the
                    // loop follow, so the set list is well formed.
                    mx += "mx" + i.ToString() + "=" + cobj.fsorce[i].ToString() + ",";
                }
                wscore = wscore * huanjie.weight * pingwei.weight;
                mx += "score=" + score.ToString() + ",";
                mx += "wscore=" + wscore.ToString();
                try
                {
                    string sql =
                        string.Format("update duixiangDefenMx2 set {0} where dxaid={1} and hjaid={2} and pwaid={3}",
                        mx,  duixiang.aid,huanjie.aid, pingwei.aid);
                    return dbhelper.ExeNonQuerySql(sql);
                }
                catch (SystemException)
                {
                    return false;
                }
            }
        }

        
        /// <summary>
        /// 增加
        /// </summary>
        public bool Add2(int pwaid,int dxaid, int hjaid, RallaVel.CPWCMD_SORCEMA_OBJ cobj)
        {
            // Writes only mx columns, with no score or wscore. The loop is not bounded by any item
            // list, so every one of the cobj.sorcecount scores gets a column.
            lock (slock)
            {
                // With nothing to write, the Remove calls below would get a start index of -1.
                if (cobj.sorcecount <= 0)
                {
                    return false;
                }

                string KeyList = "";
                string valueList = "";
                for (int i = 0; i < cobj.sorcecount; i++)
                {
                    KeyList += "mx" + i.ToString() + ",";
                    valueList += cobj.fsorce[i].ToString() + ",";
                }

                // Strips the trailing comma, so "mx0,mx1," becomes "mx0,mx1"; the value list is
                // trimmed the same way.
                KeyList = KeyList.Remove(KeyList.Length - 1, 1);
                valueList = valueList.Remove(valueList.Length - 1, 1);
                try
                {
                    string sql =
                        string.Format("insert into duixiangDefenMx2 (pwaid,dxaid,hjaid,{0}) values ({1},{2},{3},{4})",
                        KeyList, pwaid, dxaid, hjaid, valueList);
                    return dbhelper.ExeNonQuerySql(sql);
                }
                catch (SystemException)
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// 更新
        /// </summary>
        public bool Update2(int pwaid, int dxaid, int hjaid, RallaVel.CPWCMD_SORCEMA_OBJ cobj)
        {
            lock (slock)
            {
                // As in Add2: without a score, Remove(-1, 1) below would throw outside the try block.
                if (cobj.sorcecount <= 0)
                {
                    return false;
                }

                string mx = "";
                // Score i is paired with column mxi, in order.
                for (int i = 0; i < cobj.sorcecount; i++)
                {
                    mx += "mx" + i.ToString() + "=" + cobj.fsorce[i].ToString() + ",";
                }

                // Drops the comma after the last pair so the set clause ends on a value.
                mx = mx.Remove(mx.Length - 1, 1);
                try
                {
                    string sql =
                        string.Format("update duixiangDefenMx2 set {0} where dxaid={1} and hjaid={2} and pwaid={3}",
                        mx, dxaid, hjaid, pwaid);
                    return dbhelper.ExeNonQuerySql(sql);
                }
                catch (SystemException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 添加记录。只支持一个模型cobj.sorcecount ==1
        /// </summary>
        public bool Add2(Pingwei pingwei, Duixiang duixiang, Huanjie huanjie, RallaVel.CPWCMD_SORCE_OBJ cobj)
        {

            // CPWCMD_SORCE_OBJ carries a single fsorce value. The loop runs once, or not at all
            // when MxList is empty, and in that case only score 0 and wscore 0 are stored.
            lock (slock)
            {

                float score = 0;
                float wscore = 0;
                string KeyList = "";
                string valueList = "";

                int i = 0;
                for (i = 0; i < 1 && i < huanjie.MxList.Count; i++)
                {
                    score += cobj.fsorce;
                    Huanjiemx hjmx = huanjie.MxList[i];
                    wscore += cobj.fsorce *hjmx.weight;
                    KeyList += "mx" + i.ToString() + ",";
                    valueList += cobj.fsorce.ToString() + ",";
                }
                // Example: fsorce 7, first item weight 0.5, huanjie.weight 1 and pingwei.weight 2
                // give wscore 7*0.5*1*2 = 7, and score 7.
                wscore = wscore * huanjie.weight * pingwei.weight;

                KeyList += "score,wscore";
                valueList += score.ToString() + "," + wscore.ToString();
                try
                {
                    string sql =
                        string.Format("insert into duixiangDefenMx2 (pwaid,dxaid,hjaid,{0}) values ({1},{2},{3},{4})",
                        KeyList,pingwei.aid, duixiang.aid, huanjie.aid, valueList);
                    return dbhelper.ExeNonQuerySql(sql);
                }
                catch (SystemException)
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Single-score form of the update: it sets mx0 when an item exists, then score and wscore,
        /// on the row matched by dxaid, hjaid and pwaid.
        /// </summary>
        public bool Update2(Pingwei pingwei, Duixiang duixiang, Huanjie huanjie, RallaVel.CPWCMD_SORCE_OBJ cobj)
        {
            lock (slock)
            {
                float score = 0;
                float wscore = 0;
                string mx = "";
                for (int i = 0; i < 1 && i < huanjie.MxList.Count; i++)
                {
                    score += cobj.fsorce;
                    Huanjiemx hjmx = huanjie.MxList[i];
                    wscore += cobj.fsorce * hjmx.weight;
                    mx += "mx" + i.ToString() + "=" + cobj.fsorce.ToString() + ",";
                }
                wscore = wscore * huanjie.weight * pingwei.weight;
                mx += "score=" + score.ToString() + ",";
                mx += "wscore=" + wscore.ToString();
                try
                {
                    string sql =
                        string.Format("update duixiangDefenMx2 set {0} where dxaid={1} and hjaid={2} and pwaid={3}",
                        mx, duixiang.aid, huanjie.aid, pingwei.aid);
                    return dbhelper.ExeNonQuerySql(sql);
                }
                catch (SystemException)
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// 得到记录ID。
        /// </summary>
        public bool Getaid(int dxaid, int hjaid, int hjmxaid, int pwaid,out int aid)
        {
            lock (slock)
            {
                // aid is set before the try, so it is already 0 when the catch returns false.
                aid = 0;
                try
                {
                    string sql =string.Format("select aid from duixiangDefenMx  where dxaid={0}and hjaid={1} and hjmxaid={2} and pwaid={3}",
                    dxaid, hjaid, hjmxaid, pwaid);
                    // Both the success flag and the value in aid come from the helper's GetInt.
                    return dbhelper.GetInt(sql, out aid);
                }
                catch (SystemException)
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// 记录分数
        /// </summary>
        private bool GetScore(int dxaid, int hjaid, int hjmxaid, int pwaid, bool bweight, out float score)
        {
            lock (slock)
            {
                bweight = true;
                string sql;
                if (bweight)
                {
                    // Matches a single duixiangDefenMx row by all four key columns.
                    sql = string.Format("select wscore from duixiangDefenMx  where dxaid={0}and hjaid={1} and hjmxaid={2} and pwaid={3}",
                    dxaid, hjaid,hjmxaid, pwaid);
                }
                else
                {
                    sql = string.Format("select score from duixiangDefenMx  where dxaid={0}and hjaid={1} and hjmxaid={2} and pwaid={3}",
                                        dxaid,  hjaid,hjmxaid, pwaid);
                }
                // score is passed by ref, so it must be assigned first; it stays 0 if the call
                // throws.
                score = 0;
                try
                {
                    return dbhelper.GetFloat(sql, ref score);
                }
                catch (SystemException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 记录分数
        ///列表的hjmxaid和分数
        /// </summary>
        private DataTable GetScore(int dxaid, int hjaid, int pwaid, bool bweight)
        {
            lock (slock)
            {
                bweight = true;
                string sql;
                if (bweight)
                {
                    // Returns one row per hjmxaid for the given dxaid, hjaid and pwaid, with the
                    // weighted column.
                    sql = string.Format(
    "select hjmxaid,wscore from duixiangDefenMx  where dxaid={0}and hjaid={1}  and pwaid={2}",
                    dxaid, hjaid, pwaid);
                }
                else
                {
                    sql = string.Format("select hjmxaid,score from duixiangDefenMx  where dxaid={0}and hjaid={1}  and pwaid={2}",
                                        dxaid, hjaid, pwaid);
                }
                try
                {
                    // Returns null on a SystemException, so callers must check for null as well as
                    // for zero rows.
                    return dbhelper.GetDataTable(sql);
                }
                catch (SystemException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 取得环节最后得分
        /// 每个环节里面按环节明细分组的得分求和
        /// </summary>
        private DataTable GetHuanjieZuihouDefeng(int hjaid, bool bweight)
        {
            lock (slock)
            {
                bweight = true;
                string sql;
                if (bweight)
                {
                    // Aggregates over every dxaid and pwaid in the hjaid. The result has one row
                    // per hjmxaid, with the sum named wtscore.
                    sql = 
                    string.Format("SELECT  hjmxaid, sum(wscore) AS wtscore FROM duixiangDefenMx where hjaid={0} group by hjmxaid", hjaid);
                }
                else
                {
                    sql = string.Format(
                        "SELECT  hjmxaid, sum(score) AS wtscore FROM duixiangDefenMx where hjaid={0} group by hjmxaid",hjaid);                                        
                }
                try
                {
                    return dbhelper.GetDataTable(sql);
                }
                catch (SystemException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 记录总分数,该对象在该环节明细内的总分数
        /// </summary>

        private bool GetTotleScore(int dxaid, int hjaid, int hjmxaid, bool bWeight, out float score)
        {
            lock (slock)
            {
                bWeight = true;
                score = 0;
                string sql;
                if (bWeight)
                {
                    // Sums over all pwaid values for the given dxaid, hjaid and hjmxaid.
                    sql = string.Format("select sum(wscore) as tscore from duixiangDefenMx where dxaid={0}and hjaid={1} and hjmxaid={2}",
                    dxaid, hjaid, hjmxaid);
                }
                else
                {
                    sql = string.Format("select sum(score) as tscore from duixiangDefenMx where dxaid={0}and hjaid={1} and hjmxaid={2}",
                    dxaid, hjaid, hjmxaid);
                }
                   
                try
                {
                    return dbhelper.GetFloat(sql, ref score);
                }
                catch (SystemException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 指定对象环节详细评估数据
        /// </summary>
        public DataTable GetScoreDetail(int dxaid, int hjaid,int pwaid)
        {
            lock (slock)
            {
                // The column list is fixed at mx0 to mx15, so duixiangDefenMx2 must have these
                // sixteen columns, and no mx column past mx15 is returned.
                string sql = string.Format("select aid,mx0,mx1,mx2,mx3,mx4,mx5,mx6,mx7,mx8,mx9,mx10,mx11,mx12,mx13,mx14,mx15,score,wscore from duixiangDefenMx2  where dxaid={0}and hjaid={1}  and pwaid={2}",
                dxaid,hjaid, pwaid);
                try
                {
                    return dbhelper.GetDataTable(sql);
                }
                catch (SystemException)
                {
                    return null;
                }

            }
        }

        /// <summary>
        /// 取得具体一个评估下的所有模型分值 模型分值*权重的结果
        /// </summary>
        public bool GetPWMxScore(Pingwei pingwei, Huanjie huanjie, int dxaid, List<float> WmxScoreList)
        {
            lock (slock)
            {
                // The list is cleared first, so on failure or when no row matches, the caller is
                // left with an empty list.
                WmxScoreList.Clear();

                StringBuilder sb = new StringBuilder(256);
                sb.Append("select");
                // Adds one "mxI*weight as wmxI" term per item. For example, 2 items and
                // pingwei.weight 1.5 give "select mx0*1.5 as wmx0, mx1*1.5 as wmx1 from ...". Only
                // pingwei.weight is applied here.
                for (int i = 0; i < huanjie.MxList.Count; i++)
                {
                    sb.AppendFormat(" mx{0}*{1} as wmx{2},", i, pingwei.weight, i);
                }
                // Drops the trailing comma after the last term before the from clause is appended.
                sb.Remove(sb.Length - 1, 1);
                sb.AppendFormat(" from duixiangDefenMx2  where dxaid={0}and hjaid={1}  and pwaid={2}",
                    dxaid, huanjie.aid, pingwei.aid);
                try
                {
                    DataTable dt= dbhelper.GetDataTable(sb.ToString());
                    if (!DbHelperEx.IsNullOrEmpty(dt))
                    {
                        // Only the first row is read, one value per selected column in column
                        // order, so list index i matches item i.
                        for(int i =0;i<dt .Columns.Count ;i++)
                        {
                            // A NULL cell turns into empty text, and float.Parse then throws
                            // FormatException. That is a SystemException, so it ends in the catch
                            // below.
                            float scorevalue= float.Parse(dt.Rows[0][i].ToString());
                            WmxScoreList.Add(scorevalue);
                        }
                    }
                    return true;
                }
                catch (SystemException ex)
                {
                    // This is the one method here that reports an error on screen, showing the
                    // message and stack trace before returning false.
                    MessageBox.Show(ex.Message +"\r\n" +ex.StackTrace);
                    return false;
                }

            }
        }
        /// <summary>
        /// 指定对象指定环节详细总分数据
        /// </summary>
        public DataTable GetTotalScoreDetail(int dxaid, int hjaid)
        {
            lock (slock)
            {
                string sql_mx="";
                string sql_l = "";
                // Always sums mx0 to mx5, whatever the item count, into tmx0 to tmx5, followed by
                // tscore and twscore. The totals cover every pwaid for the dxaid and hjaid pair.
                for (int i = 0; i < 6; i++)
                {
                    sql_l = string.Format("sum(mx{0}) as tmx{1},", i, i);
                    sql_mx += sql_l;
                }
                sql_mx += "sum(score) as tscore,";
                sql_mx += "sum(wscore) as twscore";
                string sql = string.Format("select {0} from duixiangDefenMx2 where dxaid={1}  and hjaid={2}",
                sql_mx, dxaid, hjaid);
                try
                {
                    return dbhelper.GetDataTable(sql);
                }
                catch (Exception)
                {
                    return null;
                }

            }
        }

        /// <summary>
        /// 取最大分数。
        /// </summary>
        public float GetMaxScore(int dxaid, int hjaid)
        {
            lock (slock)
            {
                // Maximum wscore over all pwaid rows for the dxaid and hjaid pair.
                string sql = string.Format("select  max(wscore) from duixiangDefenMx2 where hjaid={0} and dxaid={1}",
                hjaid, dxaid);
                try
                {
                    DataTable dt= dbhelper.GetDataTable(sql);
                    // An aggregate without group by gives one row even when nothing matches. Its
                    // NULL value parses from empty text and throws FormatException, which the
                    // catch turns into 0.
                    if (dt.Rows.Count > 0)
                    {
                        float score= float.Parse(dt.Rows[0][0].ToString());
                        return score;
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch (SystemException)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 取最小分数。
        /// </summary>
        public float GetMinScore(int dxaid, int hjaid)
        {
            lock (slock)
            {
                // Same pattern as GetMaxScore, with min; it also yields 0 when no rows match.
                string sql = string.Format("select  min(wscore) from duixiangDefenMx2 where hjaid={0} and dxaid={1}",
                hjaid, dxaid);
                try
                {
                    DataTable dt = dbhelper.GetDataTable(sql);
                    if (dt.Rows.Count > 0)
                    {
                        float score = float.Parse(dt.Rows[0][0].ToString());
                        return score;
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch (SystemException)
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 取平均分数。
        /// </summary>
        public float GetAvgScore(int dxaid, int hjaid)
        {
            lock (slock)
            {
                // Same pattern with avg, computed by the database over the matching rows; it
                // yields 0 when none match.
                string sql = string.Format("select  avg(wscore) from duixiangDefenMx2 where hjaid={0} and dxaid={1}",
                hjaid, dxaid);
                try
                {
                    DataTable dt = dbhelper.GetDataTable(sql);
                    if (dt.Rows.Count > 0)
                    {
                        float score = float.Parse(dt.Rows[0][0].ToString());
                        return score;
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch (SystemException)
                {
                    return 0;
                }
            }
        }


        /// <summary>
        /// 取总分数。
        /// </summary>
        public float GetSumScore(int dxaid, int hjaid)
        {
            // The descending order does not change the sum. The lock is held only while fetching,
            // and the summing works on the local table.
            string sql = string.Format("select  wscore from duixiangDefenMx2 where hjaid={0} and dxaid={1} order by wscore desc",
            hjaid, dxaid);
            DataTable dt;
            try
            {
                lock (slock)
                {
                    dt = dbhelper.GetDataTable(sql); 
                }

                float sum = 0;
                for (int i = 0; i < dt.Rows.Count;i++)
                {
                    // The cast unboxes the cell, so the column must come back as Single. Any other
                    // stored type or a NULL cell raises InvalidCastException, which the catch
                    // turns into 0.
                    sum += (float)dt.Rows[i][0];
                  }
                return sum;
            }
            catch (SystemException)
            {
                return 0;
            }
            
        }


        /// <summary>
        /// 清除分数。
        /// </summary>
        public void ClearScore2()
        {
            // Removes every row of duixiangDefenMx2. Errors are swallowed and no result is
            // returned.
            string sql = "delete  from  duixiangDefenMx2";
            try
            {
                lock (slock)
                {
                    dbhelper.ExeNonQuerySql(sql);                    
                }
                    
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// 删除指定评估结果
        /// </summary>
        public bool DeleteScore2(int dxaid, int pwaid, int hjaid)
        {
            // Deletes only rows that match all three keys. The helper's result is returned, or
            // false on any exception.
            string sql = string.Format("delete  from  duixiangDefenMx2 where dxaid={0} and pwaid={1} and hjaid={2}",
            dxaid, pwaid, hjaid);
            try
            {
                lock (slock)
                {
                    return dbhelper.ExeNonQuerySql(sql);
                }
                
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// 执行无返回语句
        /// </summary>
        public bool ExeNonQuerySql(string sql)
        {
            try
            {
                // Runs any caller-supplied statement under the shared lock; any exception becomes
                // false.
                lock (slock)
                {
                    return dbhelper.ExeNonQuerySql(sql);
                }
                   
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// 取最大记录ID。
        /// </summary>

        public bool GMaxaid2(out int aid)
        {
            string sql;
            try
            {
                lock (slock)
                {
                    // Highest aid in duixiangDefenMx2, read through GetInt.
                    sql = "select max(aid) from  duixiangDefenMx2";
                    return dbhelper.GetInt(sql, out aid);
                }
                  
            }
            catch (Exception)
            {
                // The out parameter must be assigned on this path too, so it is set to 0 alongside
                // the false result.
                aid = 0;
                return false;
            }
        }
        /// <summary>
        /// 取得记录aid
        /// </summary>
        public bool Getaid2(int dxaid, int hjaid, int pwaid, out int aid)
        {
            string sql;
            try
            {
                lock (slock)
                {
                    // Matches the duixiangDefenMx2 row by its three keys.
                    sql = string.Format("select aid from  duixiangDefenMx2 where dxaid= {0} and hjaid={1} and pwaid ={2}",
                    dxaid, hjaid, pwaid);
                    return dbhelper.GetInt(sql, out aid);
                }
                   
            }
            catch (Exception)
            {
                aid = 0;
                return false;
            }
        }


        /// <summary>
        /// 删除数据库指定记录。
        /// </summary>
        public void Delete2(string key, int aid)
        {
            string sql;
            try
            {
                lock (slock)
                {
                    // key is spliced in as a column name and aid as its value. For example, key
                    // "dxaid" with aid 3 deletes every row whose dxaid is 3. Errors are ignored.
                    sql = string.Format("delete from duixiangDefenMx2 where {0}={1} ", key, aid);
                    dbhelper.ExeNonQuerySql(sql);
                }
                  
            }
            catch (Exception)
            {

            }
        }

         /// <summary>
        /// 得到记录数。
        /// </summary>
        public int GetRecordCount2()
        {
            string sql;
            int count;
            try
            {
                lock (slock)
                {
                    sql = "select count(*) from  duixiangDefenMx2";
                    // The bool from GetInt is ignored, so the method returns whatever value GetInt
                    // leaves in count.
                    count = 0;
                    dbhelper.GetInt(sql, out count);
                    return count;
                }
                  
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 取最大值
        /// </summary>
        public int GetMaxaid(string aid, string tableName)
        {
            lock (slock)
            {
                string sql;
                int count;
                try
                {
                    // Both arguments are spliced in as names: ("aid", "duixiangDefenMx2") gives
                    // "select max(aid) as mxaid from duixiangDefenMx2". As in GetRecordCount2,
                    // GetInt's success flag is ignored.
                    sql = string.Format("select max({0}) as mxaid from  {1}", aid, tableName);
                    
                    count = 0;
                    dbhelper.GetInt(sql, out count);
                    return count;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
    }
}
