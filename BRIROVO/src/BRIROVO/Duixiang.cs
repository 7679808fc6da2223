/*
 * Reads and writes the duixiang table. Duixiang is one row, with XML element names for
 * serialization. DuixiangTab is a static helper that loads the whole table into a cached
 * DataTable, finds rows by aid or id, and writes inserts, updates and deletes back to the
 * database. The static field datatable is shared by all the helper methods. After a successful
 * statement, Save and the delete methods patch that cache in place, but only if it is already
 * loaded. Rows are read by index in the fixed column order aid, id, mingcheng, abstracts,
 * basescore, picture, dftype, so Fill and the cache writes depend on that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common;
using System.Data;
using System.Xml.Serialization;
using System.IO;
namespace BRIROVO
{
    [Serializable]
    public class Duixiang
    {
        /// <summary>
        /// Zero marks a record that is not yet stored: Save inserts when aid is 0 and updates that
        /// row otherwise.
        /// </summary>
        [XmlElement("aid")]
        public int aid;  //数据库id号
        [XmlElement("id")]
        public int id;   //对象号
        [XmlElement("mingcheng")]
        public string mingcheng;  //名称
        [XmlElement("abstracts")]
        public string abstracts;  //备注
        [XmlElement("basescore")]
        public float basescore;		//赋给该对象的初始分值
        [XmlElement("picture")]
        public string picture;   //图片
        /// <summary>
        /// Starts at 1 for a new object. Fill sets it to 0 when the cell does not parse, because
        /// TryParse writes 0 on failure.
        /// </summary>
        [XmlElement("dftype")]
        public int dftype=1;   //独立得分方式
        /// <summary>
        /// Reads the one row with this aid straight from the database, not from the cache. A
        /// missing row throws YstMsgException, so the method never returns false. The reader is
        /// closed in finally on both paths.
        /// </summary>
        public bool LoadFromDB(int aid)
        {
            string sql = "select aid,id,mingcheng,abstracts,basescore,picture,dftype from duixiang where aid="    + aid.ToString();
            DbHelper db = new DbHelper(Sysconfig.Currentdbfull);
            System.Data.OleDb.OleDbDataReader dr=null;
            try
            {
               dr = db.GetReader(sql);
               if (dr.Read())
               {
                   this.aid = dr.GetInt32(0);
                   this.id = dr.GetInt32(1);
                   this.mingcheng = dr.GetString(2);
                   this.abstracts = dr.GetString(3);
                   this.basescore = dr.GetFloat(4);
                   this.picture = dr.GetString(5);
                   this.dftype = dr.GetInt32(6);
               }
               else
               {
                   throw new YstMsgException("没有查询到这个对象（aid为"+aid.ToString()+"）");
               }
            }  
            finally
            {
                if (dr != null)
                   dr.Close();
            }
            return true;
        }
        /// <summary>
        /// Copies a row by column index in the GetDBTableFormDB order. aid and id are unboxed, so
        /// those cells must hold Int32 values. Text cells go through ToString, which turns DBNull
        /// into an empty string. basescore and dftype are parsed from text, so an empty cell gives
        /// 0.
        /// </summary>
        public void Fill(System.Data.DataRow dr)
        {
            this.aid = (int)dr[0];
            this.id = (int)dr[1];
            this.mingcheng = dr[2].ToString();
            this.abstracts = dr[3].ToString();
            float.TryParse(dr[4].ToString(), out this.basescore);
            this.picture = dr[5].ToString();
            int.TryParse(dr[6].ToString(),out this.dftype);
        }
        /// <summary>
        /// The picture counts as an absolute path only when a colon is its second character, as in
        /// C:\pics\a.jpg. Any other value, such as a.jpg, is appended to
        /// Sysconfig.DuixiangPicturDir after a backslash. A null picture throws.
        /// </summary>
        public string GetPicturefile()
        {
            if (picture.IndexOf(':') != 1)
                return Sysconfig.DuixiangPicturDir + "\\" + this.picture;
            else
                return this.picture;
        }
        /// <summary>
        /// Same rule as the instance method, applied to a bare file name. Delete and DeleteByid
        /// call it with the picture cell of a cached row.
        /// </summary>
        public static string GetPicturefile(string picturefile)
        {
            if (picturefile.IndexOf(':')!=1)
                return Sysconfig.DuixiangPicturDir + "\\" + picturefile;
            else
                return picturefile;
        }
    }
    /// <summary>
    /// 对象表
    /// 对象通常用于不同环节得分所需的信息登记
    /// 比如标记项角  环节的得分由对各项角每项打分得到
    /// 对象为角
    /// </summary>
    public class DuixiangTab
    {
        /// <summary>
        /// Process-wide cache of the table, loaded on demand by GetDBTable. While it is null, Save
        /// and the delete methods change only the database.
        /// </summary>
        static System.Data.DataTable datatable;
       /// <summary>
       /// Builds one Duixiang per row, in row order, through Fill, so dt must have the seven
       /// columns in the query order. An empty table gives an empty list.
       /// </summary>
       public static List<Duixiang> GetDuixiangList(DataTable dt)
       {
           List<Duixiang> dxlist = new List<Duixiang>();
               for (int i = 0; i < dt.Rows.Count; i++)
               {
                   DataRow dr=dt.Rows[i];
                   Duixiang duixiang=new Duixiang();
                   
                   duixiang.Fill(dr);
                   dxlist.Add(duixiang);
               }
           return dxlist;
       }
        /// <summary>
        /// 获得内存表
        /// </summary>
        /// <param name="breloaddb"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetDBTable(bool breloaddb)
        {
            // Queries only when nothing is cached or a reload is asked for. The new table is
            // assigned before the old one is disposed, so the field never refers to a disposed
            // table.
            if (datatable == null || breloaddb)
            {
                System.Data.DataTable t=datatable;
                datatable = GetDBTableFormDB();
                if (t != null)
                {
                    t.Dispose();
                    t = null;
                }
            }
            return datatable;
        }
        /// <summary>
        /// Unlike the bool overload, this one always reloads, running the query through the
        /// DbHelperEx the caller passes in. It swaps out the old table the same way.
        /// </summary>
        public static DataTable GetDBTable(DbHelperEx db)
        {
            System.Data.DataTable t = datatable;
            datatable = GetDBTableFormDB(db);
            if (t != null)
            {
                t.Dispose();
                t = null;
            }
            return datatable;
        }
        /// <summary>
        /// 从数据库获得
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable GetDBTableFormDB()
        {
            // ORDER BY id keeps the cached rows in object-number order, and the column list fixes
            // the indexes that Fill and Save use.
            string strsql = "SELECT aid,id,mingcheng,abstracts,basescore,picture,dftype FROM duixiang ORDER BY id asc";
            return DbHelperEx.GetDataTable(Sysconfig.Currentdbfull, strsql);
        }
        public static System.Data.DataTable GetDBTableFormDB(DbHelperEx db)
        {
            string strsql = "SELECT aid,id,mingcheng,abstracts,basescore,picture,dftype FROM duixiang ORDER BY id asc";
            return db.GetDataTable(strsql);
        }
        /// <summary>
        /// 根据aid查询对象
        /// </summary>
        /// <param name="aid"></param>
        /// <param name="dobj"></param>
        /// <returns></returns>
        public static bool GetDuixiang(System.Data.DataTable dt, int aid, ref BRIROVO.Duixiang dobj)
        {
            // Only an exact single match fills dobj. Zero or several matches return false and
            // leave dobj unchanged. dobj must not be null, because Fill is called on it.
            System.Data.DataRow[] drlist = dt.Select("aid =" + aid.ToString());
            if (drlist.Length == 1)
            {
                System.Data.DataRow dr = drlist[0];
                dobj.Fill(dr);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Works like GetDuixiang but matches the object number id, so two rows sharing an id give
        /// false.
        /// </summary>
        public static bool GetDuixiangForid(System.Data.DataTable dt, int id, ref BRIROVO.Duixiang dobj)
        {
            System.Data.DataRow[] drlist = dt.Select("id =" + id.ToString());
            if (drlist.Length == 1)
            {
                System.Data.DataRow dr = drlist[0];
                dobj.Fill(dr);
                return true;
            }
            return false;
        }
        public static int GetDuixiangMaxId()
        {
            // Reads MAX(id) from the database, not the cache. maxid starts at 0 and holds whatever
            // GetInt writes. The helper is closed in finally even if the query throws.
            DbHelperEx db = new DbHelperEx(Sysconfig.Currentdbfull);
            string sql = "select max(id) as maxid from duixiang";
            int maxid = 0;
            try
            {
                db.Open();
                db.BeginExeSql();
                db.GetInt(sql, out maxid);
            }
            finally
            {
                db.Close();
            }
            return maxid;
        }
        static string SqlText(string text)
        {
            // Doubles single quotes so the text fits in a quoted SQL literal; for example, O'Neil
            // becomes O''Neil. Null becomes an empty string.
            return text == null ? "" : text.Replace("'", "''");
        }
        /// <summary>
        /// 保存信息到数据库,返回自动赋值的aid
        /// </summary>
        /// <param name="duixiang"></param>
        /// <returns></returns>
        public static int Save(Duixiang duixiang)
        {
            string sql;
            // aid 0 means a new record, which is inserted before its generated key is read back.
            // Any other aid updates the row with that aid.
            if (duixiang.aid == 0)//插入数据库
            {
                // aid is left out so the database assigns it. Text values are quoted after
                // SqlText, and numbers are appended unquoted.
                sql = "INSERT INTO duixiang (id,mingcheng,abstracts,basescore,picture,dftype) " +
             " VALUES (" + duixiang.id.ToString() + ",'" + SqlText(duixiang.mingcheng) + "','" + SqlText(duixiang.abstracts) + "'," +
             duixiang.basescore + ",'" + SqlText(duixiang.picture) + "'" + "," + duixiang.dftype + ")";
                DbHelperEx db = new DbHelperEx(Sysconfig.Currentdbfull);
                try
                {
                    db.Open();
                    db.BeginExeSql();
                    int retaid = 0;
                    if (db.ExeNonQuerySql(sql))
                    {
                        // The new key is read as MAX(aid) on the same helper. If the insert
                        // reports failure, retaid stays 0 and the caller receives 0.
                        sql = "SELECT MAX(aid) AS maxaid FROM duixiang";
                        db.GetInt(sql, out retaid);
                        // The row is appended only if the cache is loaded. It lands at the end, so
                        // the cache is no longer sorted by id.
                        if (datatable != null)
                        {
                            DataRow dr = datatable.NewRow();
                            dr[0] = retaid;
                            dr[1] = duixiang.id;
                            dr[2] = duixiang.mingcheng;
                            dr[3] = duixiang.abstracts;
                            dr[4] = duixiang.basescore;
                            dr[5] = duixiang.picture;
                            dr[6] = duixiang.dftype;
                            datatable.Rows.Add(dr);
                        }
                    }
                    db.EndExeSql();
                    return retaid;
                }
                finally
                {
                    db.Close();
                }
            }
            else//更新数据库
            {
                // Writes every column except aid, keyed on aid. A false result or any exception
                // returns 0, so 0 signals failure on both branches.
                sql = string.Format("UPDATE duixiang SET id={0},mingcheng='{1}',abstracts='{2}',basescore={3},picture='{4}',dftype={5} WHERE aid ={6}",
                     duixiang.id, SqlText(duixiang.mingcheng), SqlText(duixiang.abstracts), duixiang.basescore, SqlText(duixiang.picture), duixiang.dftype, duixiang.aid);
                try
                {
                    if (DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, sql))
                    {
                        if (datatable != null)
                        {
                            // The cached row is patched only when exactly one row has this aid.
                            // Otherwise the cache is left as it was.
                            DataRow[] drs = datatable.Select("aid =" + duixiang.aid.ToString());
                            if(drs.Length==1)
                            {
                                DataRow dr=drs[0];
                                dr[0]=duixiang.aid;
                                dr[1]=duixiang.id;
                                dr[2]=duixiang.mingcheng;
                                dr[3]=duixiang.abstracts;
                                dr[4]=duixiang.basescore;
                                dr[5]=duixiang.picture;
                                dr[6]=duixiang.dftype;
                            }
                        }
                        return duixiang.aid;
                    }
                    else
                        return 0;
                }
                catch
                {
                    return 0;
                }
            }

        }
        /// <summary>
        /// 删除，同时删除对应的图片
        /// </summary>
        /// <param name="aid"></param>
        /// <returns></returns>
        public static bool Delete(int aid)
        {
            // The database row is deleted first. Only after that succeeds is the cached row found,
            // its picture file deleted and the row removed. If the cache is not loaded, the
            // picture stays on disk. An exception during the file step returns false even though
            // the row is already gone.
            string sql = string.Format("DELETE FROM duixiang WHERE  aid ={0}", aid);
            try
            {
                if (DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, sql))
               {
                   if (datatable != null)
                   {
                       DataRow[] drs = datatable.Select("aid =" + aid.ToString());
                       if (drs.Length == 1)
                       {
                           string picturefile = Duixiang.GetPicturefile(drs[0]["picture"].ToString());
                           if (File.Exists(picturefile))
                           {
                               File.Delete(picturefile);
                           }
                           datatable.Rows.Remove(drs[0]);
                       }
                   }
                   return true;
               }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// 根据对象id号删除对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool DeleteByid(int id)
        {
            // Follows the same order as Delete but is keyed on the object number. The SQL removes
            // every row with this id, while the picture and cached row are handled only when the
            // cache holds exactly one such row.
            string sql = string.Format("DELETE FROM duixiang WHERE  id ={0}", id);
            try
            {
                if (DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, sql))
                {
                    if (datatable != null)
                    {
                        DataRow[] drs = datatable.Select("id =" + id.ToString());
                        if (drs.Length == 1)
                        {
                            string picturefile = Duixiang.GetPicturefile(drs[0]["picture"].ToString());
                            if (File.Exists(picturefile))
                            {
                                File.Delete(picturefile);
                            }
                            datatable.Rows.Remove(drs[0]);
                        }
                    }
                    return true;
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// 删除所有纪录
        /// </summary>
        /// <returns></returns>
        public static bool DeleteAll()
        {
            // After the rows are deleted, the cache is cleared and the whole picture directory is
            // deleted recursively, but only when the cache was loaded. A missing directory throws
            // inside the try, so the method returns false although the rows are deleted.
            string sql = "DELETE FROM duixiang";
            try
            {
                if (DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, sql))
                {
                    if (datatable != null)
                    {
                        datatable.Clear();
                        DirectoryInfo dinfo = new DirectoryInfo(Sysconfig.DuixiangPicturDir);
                        dinfo.Delete(true);
                       
                    }
                    return true;
                }
            }
            catch { }
            return false;
        }
    }
}
