/*
 * Caches in a static dictionary the class id of each pingwei row id; Load fills it from the
 * database and GetPwClassid reads it. AddPwMapClass and Delete change only the cache.
 * DeleteByPwClassid first resets the class to 0 in the database and then drops the matching cache
 * entries. Ids not in the cache read as class 0.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRIROVO
{
    public class PwMapClass
    {
        /// <summary>
        /// Static, so every caller shares one map keyed by pingwei id.
        /// </summary>
        static Dictionary<int, int> m_pcmap = new Dictionary<int, int>();
        public static bool Load()
        {
            string sql = "select id,pwclassid from pingwei";
            System.Data.DataTable dt = Common.DbHelperEx.GetDataTable(Sysconfig.Currentdbfull, sql);
            // A null table leaves the previous cache untouched; only a successful query clears and
            // refills it.
            if (dt == null)
            {
                return false;
            }
            m_pcmap.Clear();
            foreach(System.Data.DataRow row in dt.Rows)
            {
                // Both columns must hold Int32 values for the unboxing casts, and a repeated id
                // makes Add throw partway through, leaving the cache partly filled.
                m_pcmap.Add((int)row[0],(int)row[1]);
            }
            return true;
        }
        /// <summary>
        /// Inserts or overwrites and always returns true; the database is not touched.
        /// </summary>
        public static bool AddPwMapClass(int pwid,int pwclassid)
        {
            int pcid;
            if (m_pcmap.TryGetValue(pwid, out pcid))
            {
                if (pcid == pwclassid)
                {
                    return true ;
                }
                m_pcmap[pwid] = pwclassid ;
                return true;
            }
            m_pcmap.Add(pwid, pwclassid);
            return true;
        }
        public static bool Delete(int pwid)
        {
            // Removing an id that is not cached does nothing and still returns true.
            m_pcmap.Remove(pwid );
            return true;
        }
        public static bool DeleteByPwClassid(int pwclassid)
        {
            // The database is updated first, and the cache is trimmed only after that update
            // succeeds.
            string sql = string.Format("update pingwei set pwclassid=0 where pwclassid={0} ", pwclassid);
            if (!Common.DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, sql))
            {
                System.Windows.Forms.MessageBox.Show("保存到数据库失败!");
                return false;
            }
            // Keys are gathered first and removed in a second pass, because removing from a
            // Dictionary while enumerating it throws.
            List<int> pwids = new List<int>();
            foreach (var kv in m_pcmap)
            {
                if (kv.Value == pwclassid)
                {
                    pwids.Add(kv.Key);
                }
            }
            foreach (var pwid in pwids)
            {
                m_pcmap.Remove(pwid);
            }
            return true;
        }
        /// <summary>
        /// 0 stands for no class: ids never loaded and ids whose class was reset both return it.
        /// </summary>
        public static int GetPwClassid(int pwid)
        {
            int pcid;
            if (m_pcmap.TryGetValue(pwid, out pcid))
            {
                return pcid;
            }
            return 0;
        }
    }

}
