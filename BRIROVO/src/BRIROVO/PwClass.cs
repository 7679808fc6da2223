using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using Common;

namespace BRIROVO
{
    /// <summary>
    /// A judge class (one row of the pwclass table). pingwei.pwclassid and hjmxmappwclass.pwclassid
    /// refer to classid; 0 means no class.
    /// </summary>
    [Serializable]
    public class PwClass
    {
        [XmlElement("classid")]
        public int classid;
        [XmlElement("classname")]
        public string classname;

        static List<PwClass> pwclasslist = new List<PwClass>();

        public static DataTable GetDBTable()
        {
            return DbHelperEx.GetDataTable(Sysconfig.Currentdbfull, "SELECT classid,classname FROM pwclass ORDER BY classid");
        }

        /// <summary>
        /// Reads the table into the list GetPwClassList returns. False, with the list unchanged,
        /// when the query fails.
        /// </summary>
        public static bool Load()
        {
            DataTable dt = GetDBTable();
            if (dt == null)
                return false;
            List<PwClass> list = new List<PwClass>();
            foreach (DataRow dr in dt.Rows)
                list.Add(new PwClass { classid = (int)dr["classid"], classname = dr["classname"].ToString() });
            pwclasslist = list;
            return true;
        }

        public static List<PwClass> GetPwClassList()
        {
            return pwclasslist;
        }

        /// <summary>
        /// classid 0 inserts, any other classid renames. Returns the classid, or 0 on failure. The
        /// list is reloaded.
        /// </summary>
        public static int Save(PwClass pc)
        {
            DbHelperEx db = new DbHelperEx(Sysconfig.Currentdbfull);
            try
            {
                if (!db.Open())
                    return 0;
                if (pc.classid == 0)
                {
                    if (!db.ExeNonQuerySql("INSERT INTO pwclass (classname) VALUES (?)", new object[] { pc.classname }))
                        return 0;
                    db.GetInt("SELECT MAX(classid) FROM pwclass", out pc.classid);
                }
                else if (!db.ExeNonQuerySql("UPDATE pwclass SET classname=? WHERE classid=?", pc.classname, pc.classid))
                    return 0;
            }
            finally
            {
                db.Close();
            }
            Load();
            return pc.classid;
        }

        /// <summary>
        /// Deletes the class row only; PwMapClass.DeleteByPwClassid and
        /// HjmxMapPwclass.DeletePwcclassids clear its uses.
        /// </summary>
        public static bool Delete(int classid)
        {
            if (!DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, "DELETE FROM pwclass WHERE classid=?", classid))
                return false;
            Load();
            return true;
        }
    }
}
