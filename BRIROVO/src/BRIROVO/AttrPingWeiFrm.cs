/*
 * Properties window holding only the shared attribute editor: the constructor hands that editor
 * the panel and item currently selected in the SysTempeltFrm2, and loading reports this window's
 * handle back to it.
 */
using System;
using System.Windows.Forms;
using Templet;

namespace BRIROVO
{
    /// <summary>
    /// 评委、对象、评委评分、柱子和排行榜各部分的属性窗口：只有通用属性。
    /// </summary>
    public partial class AttrPingWeiFrm : Form
    {
        protected SysTempeltFrm2 sysTemFrm2;

        public AttrPingWeiFrm(SysTempeltFrm2 sysTemFrm2)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.sysTemFrm2 = sysTemFrm2;
            this.baseAttr1.SetTempeltItem(sysTemFrm2.tempeltPanel, sysTemFrm2.selectTempeltItemObj);
        }

        /// <summary>
        /// 是否允许修改名称（nameid）
        /// </summary>
        public bool NamiidEditEnable
        {
            get { return this.baseAttr1.NameidEditEnable; }
            set { this.baseAttr1.NameidEditEnable = value; }
        }

        private void AttrPingWeiFrm_Load(object sender, EventArgs e)
        {
            // The handle is published once the form loads, so HattrFrm refers to this window from
            // its first showing onward.
            sysTemFrm2.HattrFrm = this.Handle;
        }
    }
}
