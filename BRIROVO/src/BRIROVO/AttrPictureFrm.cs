/*
 * Lets the user edit a picture template item. The constructor binds baseAttr1 to the panel and
 * selected item of the given SysTempeltFrm2, the load handler shows that item's image path, and
 * the button lets the user pick a jpg or bmp file, stores its path on the item and redraws the
 * panel. The selected item is cast to PictureTmp, so it must be one, or the cast throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Templet;
namespace BRIROVO
{
    public partial class AttrPictureFrm : Form
    {
        protected SysTempeltFrm2 sysTemFrm2;
       
        public AttrPictureFrm(SysTempeltFrm2 sysTemFrm2)
        {
            InitializeComponent();
            this.Icon = Form1.From1Icon;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.sysTemFrm2 = sysTemFrm2;
          
            this.baseAttr1.SetTempeltItem(sysTemFrm2.tempeltPanel, sysTemFrm2.selectTempeltItemObj);
        }

        private void AttrPictureFrm_Load(object sender, EventArgs e)
        {
            // Gives the owner this window's handle; the handle exists by the time Load runs.
            sysTemFrm2.HattrFrm = this.Handle;

            this.textBox7.Text = ((PictureTmp)(this.baseAttr1.selectTempeltItemObj)).ImageFile;
        }

        private void button7_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selection, and a cancelled dialog leaves the item
            // unchanged.
            if (this.baseAttr1.selectTempeltItemObj != null)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.InitialDirectory = Application.StartupPath + "\\sys\\syspicture";
                dialog.Filter = "图片|*.jpg;*.bmp||";
                dialog.RestoreDirectory = false;
                dialog.FilterIndex = 1;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.textBox7.Text = dialog.FileName;
                    ((PictureTmp)(this.baseAttr1.selectTempeltItemObj)).ImageFile = this.textBox7.Text;

                    // Redraws the panel so the newly chosen image appears at once.
                    this.baseAttr1.tempeltPanel.UpdatePanel();

                }
            }
        }
    }
}
