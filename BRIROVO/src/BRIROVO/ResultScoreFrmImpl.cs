/*
 * Drives one or two ResultScoreFrm windows: the constructor creates them and hands both to the
 * base class, which may receive a null second window. QueryCollect builds a fresh AllDuixaingDefen
 * from the parent form's DxTable. It then calls LoadFromDB, CreatListView and FillListView in that
 * order on the primary window's list view, and copies that list into the second window when one
 * exists. LoadConfig reloads settings on every window that exists and repaints those whose handles
 * are still live.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Templet;
using Common;
using BRIROVO.NetData.zjProj;
using System.Xml.Serialization;
using OperatorLog;
namespace BRIROVO
{
    public class ResultScoreFrmImpl : MScreenFrmImpl
    {
        private ResultScoreFrm rscoreFrm0;
        private ResultScoreFrm rscoreFrm1;
        private Size listsize = new Size(1024, 768);
        public Size Listsize 
        {
            get 
            {
                return listsize;
            }
            set
            {
                listsize = value;
            }
        }
        public void LoadConfig() 
        {
            rscoreFrm0.LoadConfig();
            if (rscoreFrm1 != null)
            {
                rscoreFrm1.LoadConfig();
            }
            // Only windows whose handle WinApi.IsWindow accepts are repainted; rscoreFrm1 must
            // pass the null check first because it may never have been created.
            if (WinApi.IsWindow(rscoreFrm0.Handle))
            {
                rscoreFrm0.Refresh();
            }
            if(rscoreFrm1!=null&&WinApi.IsWindow(rscoreFrm1.Handle))
            {
                rscoreFrm1.Refresh();
            }
        
        }
        AllDuixaingDefen allDuixaingDefen;
        /// <summary>
        /// A second window is created only when bOnlyScreen is false and exactly two screens are
        /// attached; in every other case rscoreFrm1 stays null, which is why the other methods
        /// check it before use.
        /// </summary>
        public ResultScoreFrmImpl(BRIROVO.Form1 parentfrm, bool bOnlyScreen)
            : base(parentfrm)
        {
            if (bOnlyScreen)
            {
                this.rscoreFrm0 = new ResultScoreFrm(this);
            }
            else
            {
                this.rscoreFrm0 = new ResultScoreFrm(this);
                if (System.Windows.Forms.Screen.AllScreens.Length == 2)
                {
                    this.rscoreFrm1 = new ResultScoreFrm(this);
                }
            }
            this.OnInitScreenFram(this.rscoreFrm0, this.rscoreFrm1, bOnlyScreen);

        }
        

        public void QueryCollect()
        {
            QueryCollect2();

        }
        public void QueryCollect2()
        {
            // A new object is built on each call and sized from the current DxTable row count, so
            // an earlier result is discarded rather than updated; the second window is filled from
            // a copy of the primary list view and runs no query of its own.
            this.allDuixaingDefen = new AllDuixaingDefen(parentfrm,parentfrm.DxTable.Rows.Count);
            this.allDuixaingDefen.LoadFromDB(this.parentfrm.DxTable);
            this.allDuixaingDefen.CreatListView(this.rscoreFrm0.listView1);
            this.allDuixaingDefen.FillListView(this.rscoreFrm0.listView1);
            //复制到备显窗口
            if (rscoreFrm1 != null)
            {
                rscoreFrm1.CopyListview(this.rscoreFrm0.listView1);
            }
        }
    }
}
