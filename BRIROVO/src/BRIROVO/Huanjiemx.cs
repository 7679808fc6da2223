using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using Common;

namespace BRIROVO
{
    /// <summary>
    /// One scoring item of a round (one row of the huanjiemx table). The XML element names match
    /// the column names.
    /// </summary>
    [Serializable]
    public class Huanjiemx
    {
        [XmlElement("aid")]
        public int aid;
        [XmlElement("hjaid")]
        public int hjaid;  //所属环节的aid
        [XmlElement("id")]
        public int id;
        [XmlElement("mingcheng")]
        public string mingcheng;
        [XmlElement("abstracts")]
        public string abstracts;
        [XmlElement("score")]
        public float score;  //满分
        [XmlElement("weight")]
        public float weight;
        [XmlElement("counttype")]
        public ScoreCountType counttype;
        [XmlElement("removeMaxMinScoreCount")]
        public int removeMaxMinScoreCount;
        [XmlElement("minscore")]
        public float minscore;
        [XmlElement("maxscore")]
        public float maxscore;
        /// <summary>
        /// The round's id (not aid), stamped by Huanjie.MxList.
        /// </summary>
        [XmlElement("HJID")]
        public int HJID;
        /// <summary>
        /// The judge classes whose scores this item takes, as "3,7" and as a set; see
        /// HjmxMapPwclass.
        /// </summary>
        [XmlElement("pwclassids")]
        public string pwclassids;
        [XmlIgnore]
        public Dictionary<int, int> pwclassidsMap;

        [XmlIgnore]
        public int Aid
        {
            get { return aid; }
        }

        [XmlIgnore]
        public string Mingcheng
        {
            get { return mingcheng; }
        }

        /// <summary>
        /// Column names as in HuanjiemxTab.GetDBTable.
        /// </summary>
        public void Fill(DataRow dr)
        {
            aid = (int)dr["aid"];
            hjaid = (int)dr["hjaid"];
            id = (int)dr["id"];
            mingcheng = dr["mingcheng"].ToString();
            abstracts = dr["abstracts"].ToString();
            score = (float)dr["score"];
            weight = (float)dr["weight"];
            counttype = (ScoreCountType)(int)dr["counttype"];
            removeMaxMinScoreCount = (int)dr["removeMaxMinScoreCount"];
            minscore = (float)dr["minscore"];
            maxscore = (float)dr["maxscore"];
        }

        /// <summary>
        /// A mark is valid for this item when minscore &lt;= score &lt;= maxscore.
        /// </summary>
        public bool ContainsScore(float score)
        {
            return score >= minscore && score <= maxscore;
        }

        /// <summary>
        /// True when the item takes scores from this judge class. An item mapped to no class takes
        /// every judge. The map is read from hjmxmappwclass on first use.
        /// </summary>
        public bool ContainsPwClassid(int pwclassid)
        {
            if (pwclassidsMap == null)
                pwclassidsMap = HjmxMapPwclass.load(HJID, id);
            return pwclassidsMap == null || pwclassidsMap.Count == 0 || pwclassidsMap.ContainsKey(pwclassid);
        }
    }

    /// <summary>
    /// Data access for the huanjiemx table. One cached DataTable of all items is kept in step with
    /// Save and the deletes; the Add/Update/Delete(DataTable, …) overloads touch only the table
    /// passed in (a round's copy bound to a grid).
    /// </summary>
    public class HuanjiemxTab
    {
        static DataTable datatable;
        const string SelectSql = "SELECT aid,hjaid,id,mingcheng,abstracts,score,weight,counttype,removeMaxMinScoreCount,minscore,maxscore FROM huanjiemx";

        public static DataTable GetDBTable(bool breloaddb = false)
        {
            if (datatable == null || breloaddb)
            {
                datatable = DbHelperEx.GetDataTable(Sysconfig.Currentdbfull, SelectSql + " ORDER BY hjaid,id");
                if (datatable != null)
                    datatable.PrimaryKey = new[] { datatable.Columns["aid"] };
            }
            return datatable;
        }

        /// <summary>
        /// A copy holding the items of one round, by id.
        /// </summary>
        public static DataTable GetDBTable(int hjaid, bool breloaddb)
        {
            DataTable all = GetDBTable(breloaddb);
            DataTable dt = all.Clone();
            foreach (DataRow dr in all.Select("hjaid =" + hjaid, "id ASC"))
                dt.ImportRow(dr);
            return dt;
        }

        /// <summary>
        /// The items of one round, by id.
        /// </summary>
        public static List<Huanjiemx> GetHuanjieMx(DataTable dt, int hjaid)
        {
            List<Huanjiemx> list = new List<Huanjiemx>();
            foreach (DataRow dr in dt.Select("hjaid =" + hjaid, "id ASC"))
            {
                Huanjiemx mx = new Huanjiemx();
                mx.Fill(dr);
                list.Add(mx);
            }
            return list;
        }

        /// <summary>
        /// Fills obj only when exactly one row has that aid.
        /// </summary>
        public static bool GetHuanjiemx(DataTable dt, int aid, ref Huanjiemx obj)
        {
            DataRow[] rows = dt.Select("aid =" + aid);
            if (rows.Length != 1)
                return false;
            obj.Fill(rows[0]);
            return true;
        }

        /// <summary>
        /// aid 0 inserts, any other aid updates. Returns the row's aid, or 0 on failure.
        /// </summary>
        public static int Save(Huanjiemx mx)
        {
            DbHelperEx db = new DbHelperEx(Sysconfig.Currentdbfull);
            try
            {
                if (!db.Open())
                    return 0;
                if (mx.aid == 0)
                {
                    if (!db.ExeNonQuerySql("INSERT INTO huanjiemx (hjaid,id,mingcheng,abstracts,score,weight,counttype,removeMaxMinScoreCount,minscore,maxscore) VALUES (?,?,?,?,?,?,?,?,?,?)",
                        mx.hjaid, mx.id, mx.mingcheng, mx.abstracts, mx.score, mx.weight, (int)mx.counttype, mx.removeMaxMinScoreCount, mx.minscore, mx.maxscore))
                        return 0;
                    db.GetInt("SELECT MAX(aid) FROM huanjiemx", out mx.aid);
                }
                else if (!db.ExeNonQuerySql("UPDATE huanjiemx SET hjaid=?,id=?,mingcheng=?,abstracts=?,score=?,weight=?,counttype=?,removeMaxMinScoreCount=?,minscore=?,maxscore=? WHERE aid=?",
                    mx.hjaid, mx.id, mx.mingcheng, mx.abstracts, mx.score, mx.weight, (int)mx.counttype, mx.removeMaxMinScoreCount, mx.minscore, mx.maxscore, mx.aid))
                    return 0;
            }
            finally
            {
                db.Close();
            }
            if (datatable != null && datatable.Rows.Find(mx.aid) != null)
                Update(datatable, mx);
            else if (datatable != null)
                Add(datatable, mx, mx.aid);
            return mx.aid;
        }

        public static void Add(DataTable dt, Huanjiemx mx, int aid)
        {
            dt.Rows.Add(aid, mx.hjaid, mx.id, mx.mingcheng, mx.abstracts, mx.score, mx.weight, (int)mx.counttype, mx.removeMaxMinScoreCount, mx.minscore, mx.maxscore);
        }

        public static void Update(DataTable dt, Huanjiemx mx)
        {
            foreach (DataRow dr in dt.Select("aid =" + mx.aid))
            {
                dr.ItemArray = new object[] { mx.aid, mx.hjaid, mx.id, mx.mingcheng, mx.abstracts, mx.score, mx.weight, (int)mx.counttype, mx.removeMaxMinScoreCount, mx.minscore, mx.maxscore };
            }
        }

        public static bool Delete(int aid)
        {
            if (!DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, "DELETE FROM huanjiemx WHERE aid=?", aid))
                return false;
            if (datatable != null)
                Delete(datatable, aid);
            return true;
        }

        public static void Delete(DataTable dt, int aid)
        {
            foreach (DataRow dr in dt.Select("aid =" + aid))
                dt.Rows.Remove(dr);
        }

        /// <summary>
        /// Deletes every item of a round.
        /// </summary>
        public static void DeleteByHuanjie(int hjaid)
        {
            if (DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, "DELETE FROM huanjiemx WHERE hjaid=?", hjaid) && datatable != null)
            {
                foreach (DataRow dr in datatable.Select("hjaid =" + hjaid))
                    datatable.Rows.Remove(dr);
            }
        }
    }
}
