using System.Drawing;
using System.Windows.Forms;

namespace BRIROVO
{
    /// <summary>
    /// 投影窗口: a full-screen form that shows one template as it is.
    /// </summary>
    public partial class TouYingFrm : Form
    {
        public TouYingFrm(TouYingFrmImpl impl)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
        }

        /// <summary>
        /// Replaces the shown template; the background starts black, as in RaceFram.
        /// </summary>
        public bool LoadTplfile(string stplfile)
        {
            tempeltPanel.ClearAllTempeltItem();
            tempeltPanel.SetTempletBackGroundColor(Color.Black);
            tempeltPanel.SetTempletBackGroundImage("");
            return tempeltPanel.LoasAs(stplfile);
        }
    }
}
