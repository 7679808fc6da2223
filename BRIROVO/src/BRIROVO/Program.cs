/*
 * Loads configuration before any window exists. If Sysconfig.Load throws YstMsgException, the
 * message is shown and Main returns without starting the UI. Otherwise ResultScoreConfig loads,
 * and the main Form1 is created, kept in afxMainFrm for access through AfxMainFrm, and run on the
 * STA thread.
 */
using System;
using System.Windows.Forms;
using Common;
using JSPr;
namespace BRIROVO
{
    static class Program
    {
        public static Form1 AfxMainFrm
        {
            get { return Program.afxMainFrm; }
        }
        static Form1 afxMainFrm=null;
        public static SysIni sysIni = new SysIni();
        static bool ProgramInitLoad()
        {
            //加载系统配置信息
            try
            {
                Sysconfig.Load();
            }
            catch(YstMsgException e)
            {
               MessageBox.Show(e.Message);
               return false;
            }
            //加载成绩配置信息
            ResultScoreConfig.Load();
            return true;
        }
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (!ProgramInitLoad())
                return;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            afxMainFrm = new Form1();
            Application.Run(afxMainFrm);
        }
    }
}
