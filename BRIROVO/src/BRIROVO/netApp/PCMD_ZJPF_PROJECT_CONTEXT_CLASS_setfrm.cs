/*
 * A dialog that edits the project title fields. The constructor loads them from an XML file into
 * five text boxes, and OK copies the boxes back into the same object and serializes it to that
 * file.
 */
using System;
using System.Windows.Forms;
using PPTcomcs.ZJPcmd;
using Templet;

namespace BRIROVO.netApp
{
    /// <summary>
    /// APP评分项目：编辑主办标题等内容，确定后保存到 sys\netapp\主办标题.xml（登录中间服务器时读取的文件）。
    /// </summary>
    public partial class PCMD_ZJPF_PROJECT_CONTEXT_CLASS_setfrm : Form
    {
        public PCMD_ZJPF_PROJECT_CONTEXT_CLASS m_brirovo;
        /// <summary>
        /// The path is built from the executable's folder, not from the current directory.
        /// </summary>
        private string xmlfile = Application.StartupPath + "\\sys\\netapp\\主办标题.xml";

        public PCMD_ZJPF_PROJECT_CONTEXT_CLASS_setfrm()
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.Text = "APP评分项目";
            m_brirovo = new XmlSerialize().DeserializeXMLFile<PCMD_ZJPF_PROJECT_CONTEXT_CLASS>("UTF-8", xmlfile);
            // A missing or unreadable file yields a fresh object, so the dialog still opens and OK
            // can save.
            if (m_brirovo == null)
                m_brirovo = new PCMD_ZJPF_PROJECT_CONTEXT_CLASS();
            txtMainTitle.Text = m_brirovo.MainTitleBox;
            txtSubTitle.Text = m_brirovo.SubTitleBox;
            txtZhuban.Text = m_brirovo.ZhuBanNeiRongBox;
            txtChengban.Text = m_brirovo.ChengbanNeiRongBox;
            txtShijian.Text = m_brirovo.ShijianNeiRongBox;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Every box is copied back, so a field the user cleared is saved as empty text rather
            // than kept.
            m_brirovo.MainTitleBox = txtMainTitle.Text;
            m_brirovo.SubTitleBox = txtSubTitle.Text;
            m_brirovo.ZhuBanNeiRongBox = txtZhuban.Text;
            m_brirovo.ChengbanNeiRongBox = txtChengban.Text;
            m_brirovo.ShijianNeiRongBox = txtShijian.Text;
            XmlSerialize xml = new XmlSerialize();
            // On failure the dialog stays open with the edits intact, so saving can be retried.
            if (!xml.SerializeXMLFile<PCMD_ZJPF_PROJECT_CONTEXT_CLASS>(m_brirovo, "UTF-8", xmlfile))
            {
                MessageBox.Show("保存失败!\r\n" + xml.ErrorInfo);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
