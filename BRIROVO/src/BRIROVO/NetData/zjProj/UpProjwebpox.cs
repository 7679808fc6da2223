/*
 * Shows a modal ProgressFrm and answers its IProgress callbacks. The constructor creates the form
 * with itself as the callback target, and StartImport clears the abort flag and shows the form.
 * DoneProgress only sets the progress to 0 and logs two lines. AbortProgress sets m_abort, and
 * ProgressClosing drops the form reference.
 */
namespace BRIROVO.NetData.zjProj
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Tools.ImpExcel;

    public class UpProjwebpox : IProgress
    {
        private string url;
        private proj_list prjlist;
        protected IWin32Window m_parent;
        protected bool m_abort;
        protected Tools.ImpExcel.ProgressFrm m_ProgressFrm;
        private List<string> m_Upfailedfiles;

        public UpProjwebpox()
        {
            this.m_ProgressFrm = new Tools.ImpExcel.ProgressFrm("上传项目", this);
        }

        public void StartImport(IWin32Window owner, int importExcelpihao)
        {
            this.m_parent = owner;
            this.m_abort = false;
            if (this.m_parent == null)
            {
                // ShowDialog blocks until the form closes. A null owner shows the form without
                // one.
                this.m_ProgressFrm.ShowDialog();
            }
            else
            {
                this.m_ProgressFrm.ShowDialog(this.m_parent);
            }
        }

        public virtual bool DoneProgress()
        {
            this.m_ProgressFrm.SetProgress(0);
            this.m_ProgressFrm.AddLog("正在打开Excel文件");
            this.m_ProgressFrm.AddLog("正在检查Excel文件字段");
            return true;
        }

        public void AbortProgress()
        {
            this.m_abort = true;
            this.m_ProgressFrm.AddLog("用户终止导入!");
        }

        public void ProgressClosing()
        {
            // After this, m_ProgressFrm is null, so a second StartImport on the same object throws
            // NullReferenceException.
            this.m_ProgressFrm = null;
        }
    }
}
