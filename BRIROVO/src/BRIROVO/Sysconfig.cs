using System;
using System.IO;
using System.Windows.Forms;
using Common;

namespace BRIROVO
{
    /// <summary>
    /// Where the program keeps its data (callers name it from namespace BRIROVO without importing
    /// Common). Not Setup.Sysconfig, the APP client settings.
    /// </summary>
    public static class Sysconfig
    {
        public static string Currentdbfull;
        public static string DuixiangPicturDir;

        /// <summary>
        /// The database file is [DB] file in sys\Sys.inf (relative to the program's folder unless
        /// rooted). A fresh installation has none yet and gets an empty one from sys\BRIROVO.sql.
        /// </summary>
        public static void Load()
        {
            string dir = Application.StartupPath;
            string dbfile = new Templet.IniFiles(dir + "\\sys\\Sys.inf").ReadString("DB", "file", "race\\BRIROVO.db");
            Currentdbfull = Path.IsPathRooted(dbfile) ? dbfile : dir + "\\" + dbfile;
            DuixiangPicturDir = dir + "\\race\\duixiang\\picture";
            string schema = dir + "\\sys\\BRIROVO.sql";
            if (!File.Exists(Currentdbfull)
                && !(File.Exists(schema) && DbHelperEx.ExeNonQuerySql(Currentdbfull, File.ReadAllText(schema))))
            {
                throw new YstMsgException("无法创建数据库\r\n" + Currentdbfull);
            }
        }
    }
}
