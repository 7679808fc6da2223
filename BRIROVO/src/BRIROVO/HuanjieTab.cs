/*
 * Static data access for table huanjie, with one process-wide cached DataTable shared by all
 * calls. GetDBTable fills or reloads that cache. Save and Delete write to the database first and
 * mirror the change into the cache only after success, and only when the cache has been loaded.
 * GetHuanjie copies one cached row into a Huanjie through Huanjie.Fill. Column positions 0 to 10
 * in the SELECT match the cell indices that Save writes and Fill reads, so the three must change
 * together.
 */
namespace BRIROVO
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Common;

    public class HuanjieTab
    {
        /// <summary>
        /// Null until the first GetDBTable call, and Save and Delete skip their cache updates while
        /// it is null.
        /// </summary>
        private static DataTable datatable;

        private static string SqlText(string value)
        {
            // Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. a'b
            // becomes a''b. Null becomes a zero-length string.
            return (value == null) ? "" : value.Replace("'", "''");
        }

        public static bool Delete(int aid)
        {
            string sql = string.Format("DELETE FROM huanjie WHERE  aid ={0}", aid);
            try
            {
                if (DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, sql))
                {
                    // The cached row is removed only when exactly one row has this aid. Otherwise
                    // the cache is left as it is, but true is still returned.
                    if (datatable != null)
                    {
                        DataRow[] rows = datatable.Select("aid =" + aid.ToString());
                        if (rows.Length == 1)
                        {
                            datatable.Rows.Remove(rows[0]);
                        }
                    }
                    return true;
                }
            }
            catch
            {
            }
            // Reached when the delete reports failure or throws.
            return false;
        }

        public static DataTable GetDBTable(bool breloaddb = false)
        {
            // breloaddb forces a new query. The old table is disposed only after the new one has
            // been fetched. If the query gives null, the cache becomes null and the next call
            // queries again.
            if ((datatable == null) || breloaddb)
            {
                string sql = "SELECT aid,id,mingcheng,abstracts,weight,counttype,daojishiseconds,removeMaxMinScoreCount,pwidstart,pwidend,yjtype FROM huanjie ORDER BY id ASC";
                DataTable temtb = new DataTable();
                temtb = DbHelperEx.GetDataTable(Sysconfig.Currentdbfull, sql);
                if (datatable != null)
                {
                    datatable.Dispose();
                }
                datatable = temtb;
            }
            return datatable;
        }

        public static bool GetHuanjie(DataTable dt, int aid, ref Huanjie obj)
        {
            // Exactly one matching row is required. No match or several matches give false and
            // leave obj unchanged.
            DataRow[] rows = dt.Select("aid =" + aid.ToString());
            if (rows.Length == 1)
            {
                DataRow dr = rows[0];
                obj.Fill(dr);
                return true;
            }
            return false;
        }

        public static int GetHuanjieMaxId()
        {
            DbHelperEx p_dbConn = new DbHelperEx(Sysconfig.Currentdbfull);
            string sql = "SELECT MAX(id) AS maxaid FROM huanjie";
            int maxaid = 0;
            try
            {
                p_dbConn.Open();
                p_dbConn.BeginExeSql();
                // Reads the maximum of id, not of aid.
                p_dbConn.GetInt(sql, out maxaid);
            }
            finally
            {
                // The connection is closed even when GetInt throws, and the exception itself still
                // propagates.
                p_dbConn.Close();
            }
            return maxaid;
        }

        public static int Save(Huanjie obj, out string msg)
        {
            DataRow[] rows;
            msg = "";
            int counttype = (int) obj.counttype;
            // aid 0 marks a row not yet in the database, so it is inserted. Any other aid updates
            // the row with that aid.
            if (obj.aid == 0)
            {
                string sql = "INSERT INTO huanjie (id,mingcheng,abstracts,weight,counttype,daojishiseconds,removeMaxMinScoreCount,pwidstart,pwidend,yjtype)  VALUES (" + obj.id.ToString() + ",'" + SqlText(obj.mingcheng) + "','" + SqlText(obj.abstracts) + "'," + obj.weight.ToString() + "," + counttype.ToString() + "," + obj.Daojishi + "," + obj.removeMaxMinScoreCount +"," + obj.pwidstart+ "," + obj.pwidend +"," + obj.yjtype + ")";
                DbHelperEx p_dbConn = new DbHelperEx(Sysconfig.Currentdbfull);
                try
                {
                    p_dbConn.Open();
                    p_dbConn.BeginExeSql();
                    if (p_dbConn.ExeNonQuerySql(sql))
                    {
                        // The new aid is taken as the largest aid in the table, read on the same
                        // connection straight after the insert.
                        sql = "SELECT MAX(aid) AS maxaid FROM huanjie";
                        p_dbConn.GetInt(sql, out obj.aid);
                        // The new row is appended to the cache in the same column order as the
                        // SELECT.
                        if (datatable != null)
                        {
                            DataRow drnew = datatable.NewRow();
                            drnew[0] = obj.aid;
                            drnew[1] = obj.id;
                            drnew[2] = obj.mingcheng;
                            drnew[3] = obj.abstracts;
                            drnew[4] = obj.weight;
                            drnew[5] = (int) obj.counttype;
                            drnew[6] = obj.Daojishi;
                            drnew[7] = obj.removeMaxMinScoreCount;
                            drnew[8] = obj.pwidstart;
                            drnew[9] = obj.pwidend;
                            drnew[10] = obj.yjtype;
                            datatable.Rows.Add(drnew);
                        }
                    }
                    // Reached whether or not the insert succeeded, so a failed insert returns
                    // obj.aid still at 0. Exceptions in this branch are not caught, unlike in the
                    // update branch.
                    p_dbConn.EndExeSql();
                    return obj.aid;
                }
                finally
                {
                    p_dbConn.Close();
                }
            }
            string updatesql = string.Format("UPDATE huanjie SET id={0},mingcheng='{1}',abstracts='{2}',weight={3},counttype={4},daojishiseconds={5},removeMaxMinScoreCount={6},pwidstart={7},pwidend={8},yjtype={9} WHERE aid ={10}", new object[] { obj.id, SqlText(obj.mingcheng), SqlText(obj.abstracts), obj.weight, counttype, obj.Daojishi, obj.removeMaxMinScoreCount, obj.pwidstart, obj.pwidend, obj.yjtype, obj.aid });
            try
            {
                if (DbHelperEx.ExeNonQuerySql(Sysconfig.Currentdbfull, updatesql))
                {
                    if (datatable != null)
                    {
                        // If the cache has no single row for this aid, the database is updated but
                        // the cache is not.
                        rows = datatable.Select("aid =" + obj.aid.ToString());
                        if (rows.Length == 1)
                        {
                            DataRow drold = rows[0];
                            drold[0] = obj.aid;
                            drold[1] = obj.id;
                            drold[2] = obj.mingcheng;
                            drold[3] = obj.abstracts;
                            drold[4] = obj.weight;
                            drold[5] = (int) obj.counttype;
                            drold[6] = obj.Daojishi;
                            drold[7] = obj.removeMaxMinScoreCount;
                            drold[8] = obj.pwidstart;
                            drold[9] = obj.pwidend;
                            drold[10] = obj.yjtype;
                        }
                    }
                    return obj.aid;
                }
                // The return value 0 signals failure, both for a failed update and for an
                // exception.
                return 0;
            }
            catch
            {
            }
            return 0;
        }
    }
}
