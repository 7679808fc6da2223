/*
 * Stores and reads the set of pwclassid values mapped to one hjid and hjmxid pair in table
 * hjmxmappwclass, and converts such sets to and from comma-separated text. A set is carried as a
 * Dictionary<int, int> whose key and value are the same id, so it holds each id at most once. load
 * returns the ids in ascending order. AddPwclassids replaces the stored set by deleting the pair's
 * rows before inserting one row per key, and DeletePwcclassids removes one id from every pair.
 * ConvertTostr and ConvertToKv turn a set into text and back.
 */
namespace BRIROVO
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using Common;

    public class HjmxMapPwclass
    {
        //根据环节和环节明细获得映射的评位类型ID
        public static Dictionary<int, int> load(int hjid, int hjmxid)
        {
            Dictionary<int, int> pwclassids = new Dictionary<int, int>();

            string sql = string.Format("select pwclassid from hjmxmappwclass where hjid={0} and hjmxid={1} order by pwclassid asc", hjid, hjmxid);
            DataTable tab = DbHelperEx.GetDataTable(Sysconfig.Currentdbfull, sql);
            // If the query gives a null table, the result is null rather than an empty dictionary,
            // so callers must check for both.
            if (tab == null)
            {
                return null;
            }

            foreach (DataRow row in tab.Rows)
            {
                // A pwclassid stored twice for the same pair makes Add throw ArgumentException,
                // and nothing here catches it.
                pwclassids.Add((int)row[0], (int)row[0]);
            }
            return pwclassids;
        }

        //保存到数据库
        public static int AddPwclassids(int hjid, int hjmxid, Dictionary<int, int> pwclassids)
        {
            // The old rows are deleted even when pwclassids is null, so passing null clears the
            // pair's mapping and returns 0. The delete's result is not checked.
            DeletePwclassids(hjid, hjmxid);
            if (pwclassids == null)
            {
                return 0;
            }
            int scount = 0;
            string sql;
            foreach (KeyValuePair<int, int> kv in pwclassids)
            {
                sql = string.Format("insert into hjmxmappwclass(hjid,hjmxid,pwclassid) values({0},{1},{2})", hjid, hjmxid, kv.Key);
                // Stops at the first failed insert. Rows already inserted stay, and the returned
                // count is then below pwclassids.Count, e.g. 2 of 3.
                if (!DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, sql))
                {
                    break;
                }
                scount++;
            }
            return scount;

        }

        //删除环节映射的评位类型
        public static bool DeletePwclassids(int hjid, int hjmxid)
        {
            string sql = string.Format("delete from hjmxmappwclass where hjid={0} and hjmxid={1}", hjid, hjmxid);
            if (!DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, sql))
            {
                return false;
            }
            return true;
        }

        //删除评卫类型图 回溯环节图数据
        public static bool DeletePwcclassids(int classid)
        {
            string sql = string.Format("delete from hjmxmappwclass where pwclassid={0}", classid);
            if (!DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, sql))
            {
                return false;
            }
            return true;
        }

        //将id列表转成字符串 xx,xx,xx,xx
        public static string ConvertTostr(Dictionary<int, int> pwclassids)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<int, int> kv in pwclassids)
            {
                // The comma goes only before the second and later ids, so keys 3, 7 and 12 give
                // "3,7,12", in the dictionary's enumeration order.
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                sb.Append(kv.Key.ToString());
            }
            return sb.ToString();
        }

        //将xx,xx,xxx字符串 转换成Dictionary<int, int>
        public static Dictionary<int, int> ConvertToKv(string strpwclassids)
        {
            Dictionary<int, int> pwclassids = new Dictionary<int, int>();
            // A zero-length string gives an empty dictionary, while a null string throws at
            // Length.
            if (strpwclassids.Length == 0)
            {
                return pwclassids;
            }
            string[] ids = strpwclassids.Split(',');
              int id;
            for(int i = 0; i < ids.Length; i++)
            {
                // The catch swallows Add's exception for a repeated id. So "5,abc,7,5" gives {5,
                // 7}: "abc" fails TryParse and the second 5 is dropped.
                try
                {
                    if (int.TryParse(ids[i], out id))
                    {
                        pwclassids.Add(id, id);
                    }
                }
                catch
                {
                }
            }
            return pwclassids;
        }
    }

}
