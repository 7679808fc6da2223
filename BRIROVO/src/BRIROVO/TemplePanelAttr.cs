/*
 * Edits the TempeltPanel that belongs to the SysTempeltFrm2 passed in, so every change shows on
 * the panel being edited. Size and comments are applied only on 应用. Background color and image are
 * applied as soon as they are chosen, and each change ends with UpdatePanel so it is redrawn. On
 * load, the form's window handle is stored in sysTemFrm2.HattrFrm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Templet;

namespace BRIROVO
{
    /// <summary>
    /// 模板属性：模板大小、背景颜色、背景图片和简介，直接写到编辑中的模板面板。
    /// </summary>
    public partial class TemplePanelAttr : Form
    {
        protected SysTempeltFrm2 sysTemFrm2;
        private TempeltPanel panel;

        public TemplePanelAttr(SysTempeltFrm2 sysTemFrm2)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            // With Manual, a Location set by the caller before showing is kept.
            this.StartPosition = FormStartPosition.Manual;
            this.sysTemFrm2 = sysTemFrm2;
            this.panel = sysTemFrm2.tempeltPanel;
        }

        private void TemplePanelAttr_Load(object sender, EventArgs e)
        {
            // Reading Handle here gives sysTemFrm2 this form's window handle once it exists.
            sysTemFrm2.HattrFrm = this.Handle;
            numWidth.Value = panel.PanelSize.Width;
            numHeight.Value = panel.PanelSize.Height;
            txtImage.Text = panel.BackGroundImageFile;
            txtComments.Text = panel.Comments;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // The numeric boxes limit each side to 1–10000.
            panel.SetPanelSize(new Size((int)numWidth.Value, (int)numHeight.Value));
            // The background image is scaled to the panel when it is set, so it is set again for
            // the new size.
            panel.SetTempletBackGroundImage(panel.BackGroundImageFile);
            panel.Comments = txtComments.Text;
            panel.UpdatePanel();
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            // The dialog always opens at black, not at the panel's current color.
            dialog.Color = Color.Black;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                panel.SetTempletBackGroundColor(dialog.Color);
                panel.UpdatePanel();
            }
        }

        private void btnImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Application.StartupPath + "\\sys\\syspicture";
            dialog.Filter = "图片|*.jpg;*.bmp;*.png||";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtImage.Text = dialog.FileName;
                panel.SetTempletBackGroundImage(dialog.FileName);
                panel.UpdatePanel();
            }
        }

        private void btnClearImage_Click(object sender, EventArgs e)
        {
            txtImage.Text = "";
            // An empty file name is what clears the background image.
            panel.SetTempletBackGroundImage("");
            panel.UpdatePanel();
        }
    }
}
