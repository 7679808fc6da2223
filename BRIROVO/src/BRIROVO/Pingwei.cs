using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using Common;

namespace BRIROVO
{
    /// <summary>
    /// One row of the pingwei table (a judge). The XML element names match the column names.
    /// </summary>
    [Serializable]
    public class Pingwei
    {
        [XmlElement("aid")]
        public int aid;  //数据库id号
        [XmlElement("id")]
        public int id;   //评委号
        [XmlElement("tid")]
        public int tid;  //键盘(终端)号
        [XmlElement("mingcheng")]
        public string mingcheng;
        [XmlElement("abstracts")]
        public string abstracts;
        [XmlElement("picture")]
        public string picture;
        [XmlElement("weight")]
        public float weight = 1;  //权重
        [XmlElement("pwclassid")]
        public int pwclassid;  //评委分类, 0 = 无

        /// <summary>
        /// Position in the main window's judge list (PingweiTab.GetPingweiList); -1 outside it.
        /// </summary>
        [XmlIgnore]
        public int Idx { get; set; } = -1;

        [XmlIgnore]
        public int Id
        {
            get { return id; }
        }

        /// <summary>
        /// The judge list's display text; the blank judge (id 0) stands for all judges.
        /// </summary>
        [XmlIgnore]
        public string PingweiIdName
        {
            get { return id <= 0 ? "全部评委" : id + " " + mingcheng; }
        }

        /// <summary>
        /// Column names as in PingweiTab.GetDBTable. Null text columns become "".
        /// </summary>
        public void Fill(DataRow dr)
        {
            aid = (int)dr["aid"];
            id = (int)dr["id"];
            tid = (int)dr["tid"];
            mingcheng = dr["mingcheng"].ToString();
            abstracts = dr["abstracts"].ToString();
            picture = dr["picture"].ToString();
            weight = (float)dr["weight"];
            pwclassid = (int)dr["classid"];
        }

        /// <summary>
        /// Same rule as Duixiang.GetPicturefile, under race\pingwei\picture.
        /// </summary>
        public string GetPicturefile()
        {
            if (picture.IndexOf(':') != 1)
                return Application.StartupPath + "\\race\\pingwei\\picture\\" + picture;
            return picture;
        }
    }

    /// <summary>
    /// Data access for the pingwei table, with one cached DataTable kept in step with Save and Delete.
    /// </summary>
    public class PingweiTab
    {
        static DataTable datatable;
        const string SelectSql = "SELECT p.aid,p.id,p.mingcheng,c.classname,p.picture,p.tid,p.weight,p.abstracts,p.pwclassid AS classid FROM pingwei p LEFT JOIN pwclass c ON p.pwclassid=c.classid";

        /// <summary>
        /// Loads once, or again when breloaddb is set. Each row carries its class name (classname)
        /// and class id (classid).
        /// </summary>
        public static DataTable GetDBTable(bool breloaddb = false)
        {
            if (datatable == null || breloaddb)
            {
                datatable = DbHelperEx.GetDataTable(Sysconfig.Currentdbfull, SelectSql + " ORDER BY p.id ASC");
                if (datatable != null)
                    datatable.PrimaryKey = new[] { datatable.Columns["aid"] };
            }
            return datatable;
        }

        /// <summary>
        /// One Pingwei per row in row order, Idx set to its position.
        /// </summary>
        public static List<Pingwei> GetPingweiList(DataTable dt)
        {
            List<Pingwei> list = new List<Pingwei>();
            foreach (DataRow dr in dt.Rows)
            {
                Pingwei pw = new Pingwei();
                pw.Fill(dr);
                pw.Idx = list.Count;
                list.Add(pw);
            }
            return list;
        }

        /// <summary>
        /// Null unless exactly one row has this aid.
        /// </summary>
        public static Pingwei GetPingwei(DataTable dt, int aid)
        {
            DataRow[] rows = dt.Select("aid =" + aid);
            if (rows.Length != 1)
                return null;
            Pingwei pw = new Pingwei();
            pw.Fill(rows[0]);
            return pw;
        }

        /// <summary>
        /// aid 0 inserts, any other aid updates. Returns the row's aid, or 0 on failure. The row is
        /// read back into the cached table (with its class name), so a grid bound to it shows it.
        /// </summary>
        public static int Save(Pingwei pw)
        {
            DbHelperEx db = new DbHelperEx(Sysconfig.Currentdbfull);
            try
            {
                if (!db.Open())
                    return 0;
                if (pw.aid == 0)
                {
                    if (!db.ExeNonQuerySql("INSERT INTO pingwei (id,tid,mingcheng,abstracts,picture,weight,pwclassid) VALUES (?,?,?,?,?,?,?)",
                        pw.id, pw.tid, pw.mingcheng, pw.abstracts, pw.picture, pw.weight, pw.pwclassid))
                        return 0;
                    db.GetInt("SELECT MAX(aid) FROM pingwei", out pw.aid);
                }
                else if (!db.ExeNonQuerySql("UPDATE pingwei SET id=?,tid=?,mingcheng=?,abstracts=?,picture=?,weight=?,pwclassid=? WHERE aid=?",
                    pw.id, pw.tid, pw.mingcheng, pw.abstracts, pw.picture, pw.weight, pw.pwclassid, pw.aid))
                    return 0;
            }
            finally
            {
                db.Close();
            }
            DataTable row = datatable == null ? null : DbHelperEx.GetDataTable(Sysconfig.Currentdbfull, SelectSql + " WHERE p.aid=?", pw.aid);
            if (row != null)
                datatable.Merge(row);
            return pw.aid;
        }

        public static bool Delete(int aid)
        {
            if (!DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, "DELETE FROM pingwei WHERE aid=?", aid))
                return false;
            DataRow dr = datatable == null ? null : datatable.Rows.Find(aid);
            if (dr != null)
                datatable.Rows.Remove(dr);
            return true;
        }
    }
}
