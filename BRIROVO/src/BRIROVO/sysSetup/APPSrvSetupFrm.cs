/*
 * A port settings dialog built entirely in code. APPSrvconfig is read when the form loads, its two
 * ports fill the number boxes, and OK writes the edited ports back into the same object before
 * saving it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MyControls.MyUserControl;

namespace BRIROVO.sysSetup
{
    /// <summary>
    /// APP服务器设置：APP端端口和数据端端口，读写 FileZillaServer\FileZilla Server.xml（APPSrvconfig）。
    /// </summary>
    public class APPSrvSetupFrm : Form
    {
        /// <summary>
        /// The form's only state. Load fills it and OK edits it, so both handlers work on one
        /// object.
        /// </summary>
        private APPSrvconfig m_APPSrvconfig = new APPSrvconfig();
        private NumberBox appSrvport = new NumberBox();
        private NumberBox appDataSrvPort = new NumberBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public APPSrvSetupFrm()
        {
            Text = "APP服务器设置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(260, 110);
            Controls.Add(new Label { Text = "APP端端口:", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = "数据端端口:", Location = new Point(12, 45), AutoSize = true });
            appSrvport.SetBounds(110, 12, 100, 24);
            appDataSrvPort.SetBounds(110, 42, 100, 24);
            btnOK.SetBounds(92, 76, 75, 25);
            btnOK.Text = "确定";
            btnOK.Click += btnOK_Click;
            btnCancel.SetBounds(173, 76, 75, 25);
            btnCancel.Text = "取消";
            // Cancel closes without touching the file; only OK calls Save.
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { appSrvport, appDataSrvPort, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // The config is read when the form loads, not in the constructor, so the error box has
            // the dialog as its owner.
            Load += APPSrvSetupFrm_Load;
        }

        private void APPSrvSetupFrm_Load(object sender, EventArgs e)
        {
            // A failed load is reported but not fatal: the boxes then show whatever ports the
            // object already holds.
            if (!m_APPSrvconfig.Load())
            {
                MessageBox.Show(this, "加载APP服务器配置文件失败!\r\n配置文件可能丢失.", "信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            appSrvport.Number = m_APPSrvconfig.appSrvport;
            appDataSrvPort.Number = m_APPSrvconfig.appDataSrvPort;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_APPSrvconfig.appSrvport = appSrvport.Number;
            m_APPSrvconfig.appDataSrvPort = appDataSrvPort.Number;
            // On a failed save DialogResult stays unset, so the dialog remains open with the
            // entered ports.
            if (!m_APPSrvconfig.Save())
            {
                MessageBox.Show(this, "保存APP服务器配置失败!", "信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult closes a modal dialog, so no Close call is needed here.
            DialogResult = DialogResult.OK;
        }
    }
}
