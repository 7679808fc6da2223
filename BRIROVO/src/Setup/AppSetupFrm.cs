/*
 * Dialog that edits the tablet app's settings held in a Sysconfig. Load reads the saved
 * configuration into the controls, and OK writes every control back into that same object and
 * saves it, so m_Sysconfig must already be loaded before OK can run. Every control is placed at
 * absolute coordinates: AddRow puts a label at x 12 and its editor at x 110. Cancel only closes
 * the dialog and saves nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MyControls.MyUserControl;

namespace Setup
{
    /// <summary>
    /// APP客户端设置：平板界面的标题、打分方式和多项评分页（含键盘，KeySetupPanel），
    /// 存入 race\NetAppData\Sysconfig.xml（Sysconfig），每次保存换新版本号。
    /// </summary>
    public class AppSetupFrm : Form
    {
        private Sysconfig m_Sysconfig;
        private TextBox danweiname = new TextBox();
        private TextBox bisaizhuti = new TextBox();
        private ComboBox dfmode = new ComboBox();
        private CheckBox hideDxname = new CheckBox();
        private CheckBox hideHjname = new CheckBox();
        private CheckBox hidePageupdownButton = new CheckBox();
        private NumberBox fenshuPanelTopoffset = new NumberBox();
        private KeySetupPanel keySetupPanel = new KeySetupPanel();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public AppSetupFrm()
        {
            Text = "APP客户端设置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(380, 270);
            AddRow("单位名称:", 12, danweiname);
            AddRow("比赛主题:", 42, bisaizhuti);
            AddRow("打分方式:", 72, dfmode);
            dfmode.DropDownStyle = ComboBoxStyle.DropDownList;
            dfmode.Items.AddRange(new object[] { "固定评分", "自由评分" });   // DafengMode 的顺序
            hideDxname.Text = "隐藏对象姓名";
            hideHjname.Text = "隐藏环节名称";
            hidePageupdownButton.Text = "隐藏选手上下选择按键";
            hideDxname.SetBounds(12, 102, 110, 22);
            hideHjname.SetBounds(125, 102, 110, 22);
            hidePageupdownButton.SetBounds(238, 102, 140, 22);
            AddRow("分数面板上边距:", 130, fenshuPanelTopoffset);
            fenshuPanelTopoffset.Width = 60;
            // Only the location is set; keySetupPanel keeps its own size.
            keySetupPanel.Location = new Point(12, 162);
            btnOK.SetBounds(212, 235, 75, 25);
            btnOK.Text = "确定";
            btnOK.Click += btnOK_Click;
            btnCancel.SetBounds(293, 235, 75, 25);
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { hideDxname, hideHjname, hidePageupdownButton, keySetupPanel, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += AppSetupFrm_Load;
        }

        private void AddRow(string label, int y, Control ctrl)
        {
            // The label is placed 3 pixels below the row's y. The editor gets fixed bounds here,
            // so a later Width, as set for fenshuPanelTopoffset, overrides the 258-pixel width.
            Controls.Add(new Label { Text = label, Location = new Point(12, y + 3), AutoSize = true });
            ctrl.SetBounds(110, y, 258, 24);
            Controls.Add(ctrl);
        }

        private void AppSetupFrm_Load(object sender, EventArgs e)
        {
            // A fresh Sysconfig is loaded each time the dialog opens. Any settings this dialog
            // does not show stay in that object and are saved along with it on OK.
            m_Sysconfig = Sysconfig.LoadSyscfg();
            DuoxiangPfPageSetup dx = m_Sysconfig.DuoxiangdfPagecfg;
            danweiname.Text = m_Sysconfig.Danweinamecfg.Titletext;
            bisaizhuti.Text = m_Sysconfig.Bisaizhuticfg.Titletext;
            // The cast relies on DafengMode values matching the list order, 0 and 1; a stored
            // value outside that range makes SelectedIndex throw.
            dfmode.SelectedIndex = (int)m_Sysconfig.Dfmode;
            hideDxname.Checked = dx.HideDxname;
            hideHjname.Checked = dx.HideHjname;
            hidePageupdownButton.Checked = dx.HidePageupdownButton;
            fenshuPanelTopoffset.Number = dx.FenshuPanelTopoffset;
            keySetupPanel.KeyBoardSetup = dx.Keyboardcf;
            keySetupPanel.KeyboardTopOffset = dx.KeyboardTopOffset;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DuoxiangPfPageSetup dx = m_Sysconfig.DuoxiangdfPagecfg;
            m_Sysconfig.Danweinamecfg.Titletext = danweiname.Text;
            m_Sysconfig.Bisaizhuticfg.Titletext = bisaizhuti.Text;
            m_Sysconfig.Dfmode = (DafengMode)dfmode.SelectedIndex;
            dx.HideDxname = hideDxname.Checked;
            dx.HideHjname = hideHjname.Checked;
            dx.HidePageupdownButton = hidePageupdownButton.Checked;
            dx.FenshuPanelTopoffset = fenshuPanelTopoffset.Number;
            dx.Keyboardcf = keySetupPanel.KeyBoardSetup;
            dx.KeyboardTopOffset = keySetupPanel.KeyboardTopOffset;
            Sysconfig.SaveSyscfg(m_Sysconfig, true);
            // DialogResult is set only after SaveSyscfg returns, so an exception from the save
            // leaves the dialog open.
            DialogResult = DialogResult.OK;
        }
    }
}
