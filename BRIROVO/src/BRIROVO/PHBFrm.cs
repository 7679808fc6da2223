using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Templet;

namespace BRIROVO
{
    /// <summary>
    /// 排行榜窗口: a full-screen form for the ranking and award boards. Its bar board is the bar
    /// charts named 排行榜柱状图N, filled in name order. While shown it filters the application's
    /// keys: PageDown / PageUp turn the table and the bar board one page on.
    /// </summary>
    public partial class PHBFrm : Form, IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private PHBFrmImpl impl;

        /// <summary>
        /// 横排排行榜的柱状图
        /// </summary>
        public List<ValuesObj> m_ZhPhbList = new List<ValuesObj>();

        public PHBFrm(PHBFrmImpl impl)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.impl = impl;
        }

        public bool LoadTplfile(string stplfile)
        {
            m_ZhPhbList.Clear();
            tempeltPanel.ClearAllTempeltItem();
            tempeltPanel.SetTempletBackGroundColor(Color.Black);
            tempeltPanel.SetTempletBackGroundImage("");
            if (!tempeltPanel.LoasAs(stplfile))
            {
                return false;
            }
            List<TempeltItem> bars = tempeltPanel.FindLikeTempeltItems("排行榜柱状图", typeof(TempeltItemZF));
            bars.Sort(TempeltItem.SortByNameidAsc);
            foreach (TempeltItem bar in bars)
            {
                OlyValue o = new OlyValue();
                o.AttchtlpItem(bar);
                m_ZhPhbList.Add(o);
            }
            return true;
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN)
            {
                return false;
            }
            Keys key = (Keys)(m.WParam.ToInt32() & 0xFFFF);
            if (key == Keys.PageDown)
            {
                impl.PageDown();
                impl.PageDown_zhuphb();
            }
            else if (key == Keys.PageUp)
            {
                impl.PageUp();
                impl.PageUp_zhuphb();
            }
            else
            {
                return false;
            }
            impl.InvalidateTempeltPane();
            return true;
        }
    }
}
