using System;
using System.Data;
using System.Data.OleDb;

namespace Common
{
    /// <summary>
    /// The program's database file over OLE DB. Errors come back as null/false, never as exceptions.
    /// One instance may be shared by the UI and the scoring worker (they lock around it); other
    /// code opens its own short-lived connections to the same file at the same time.
    /// </summary>
    public class DbHelperEx
    {
        OleDbConnection conn;

        public DbHelperEx(string dbfile)
        {
            conn = new OleDbConnection(ConnectionString(dbfile));
        }

        internal static string ConnectionString(string dbfile)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbfile;
        }

        public bool Open()
        {
            try
            {
                conn.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Close()
        {
            conn.Close();
        }

        /// <summary>
        /// Brackets a run of statements. It is no transaction and takes no lock: DfTablemx keeps one
        /// open all session, and a transaction would block the other connections and roll back on
        /// the first failed insert. Every statement commits on its own.
        /// </summary>
        public void BeginExeSql()
        {
        }

        public void EndExeSql()
        {
        }

        /// <summary>
        /// "?" in sql takes args in order.
        /// </summary>
        public DataTable GetDataTable(string sql, params object[] args)
        {
            try
            {
                OleDbDataAdapter da = new OleDbDataAdapter(sql, conn);
                foreach (object arg in args)
                    da.SelectCommand.Parameters.AddWithValue("?", arg);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds.Tables[0];
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static DataTable GetDataTable(string dbfile, string sql, params object[] args)
        {
            DbHelperEx db = new DbHelperEx(dbfile);
            try
            {
                return db.Open() ? db.GetDataTable(sql, args) : null;
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// "?" in sql takes args in order.
        /// </summary>
        public bool ExeNonQuerySql(string sql, params object[] args)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                foreach (object arg in args)
                    cmd.Parameters.AddWithValue("?", arg);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool ExeNonQuerySql(string dbfile, string sql, params object[] args)
        {
            DbHelperEx db = new DbHelperEx(dbfile);
            try
            {
                return db.Open() && db.ExeNonQuerySql(sql, args);
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// The first cell of the first row; NULL gives 0. False when the query fails or returns no row.
        /// </summary>
        public bool GetInt(string sql, out int value)
        {
            value = 0;
            try
            {
                object o = new OleDbCommand(sql, conn).ExecuteScalar();
                if (o != null && o != DBNull.Value)
                    value = Convert.ToInt32(o);
                return o != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// As GetInt; value is left unchanged when the cell is NULL or the query fails.
        /// </summary>
        public bool GetFloat(string sql, ref float value)
        {
            try
            {
                object o = new OleDbCommand(sql, conn).ExecuteScalar();
                if (o != null && o != DBNull.Value)
                    value = Convert.ToSingle(o);
                return o != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsNullOrEmpty(DataTable dt)
        {
            return dt == null || dt.Rows.Count == 0;
        }
    }

    /// <summary>
    /// One-off reads. The connection closes with the reader.
    /// </summary>
    public class DbHelper
    {
        string dbfile;

        public DbHelper(string dbfile)
        {
            this.dbfile = dbfile;
        }

        public OleDbDataReader GetReader(string sql)
        {
            OleDbConnection conn = new OleDbConnection(DbHelperEx.ConnectionString(dbfile));
            conn.Open();
            return new OleDbCommand(sql, conn).ExecuteReader(CommandBehavior.CloseConnection);
        }
    }
}
