/*
 * Edits the text, font, colour and alignment of one template item in place. SetTempeltItem must be
 * called before the control loads, because Load fills the controls from the item. Every later edit
 * writes straight to the item, and then Changed refreshes the font label and repaints the panel.
 * The loading flag keeps the handlers quiet while Load fills the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Templet;

namespace BRIROVO
{
    /// <summary>
    /// 文本属性：文字、字体、颜色和对齐。每次修改直接写到所选模板项并刷新模板面板。
    /// </summary>
    public partial class AttrTextcs : UserControl
    {
        public TempeltPanel tempeltPanel;
        public TempeltItem selectTempeltItemObj;
        /// <summary>
        /// True only while Load copies the item into the controls, so the TextChanged and
        /// SelectedIndexChanged events this raises don't write the same values back and repaint the
        /// panel.
        /// </summary>
        private bool loading;

        public AttrTextcs()
        {
            InitializeComponent();
            cbxAlign.Items.AddRange(new object[] { "左", "中", "右" });
            cbxLineAlign.Items.AddRange(new object[] { "上", "中", "下" });
        }

        public void SetTempeltItem(TempeltPanel tmppanel, TempeltItem selectTempeltItemObj)
        {
            this.tempeltPanel = tmppanel;
            this.selectTempeltItemObj = selectTempeltItemObj;
        }

        private void AttrTextcs_Load(object sender, EventArgs e)
        {
            // With no item set, the controls are left blank and the handlers below all return
            // early.
            if (selectTempeltItemObj == null)
                return;
            loading = true;
            txtText.Text = selectTempeltItemObj.GetValue();
            // StringAlignment Near/Center/Far are 0/1/2, the order of the combo entries.
            cbxAlign.SelectedIndex = (int)selectTempeltItemObj.Alignment;
            cbxLineAlign.SelectedIndex = (int)selectTempeltItemObj.LineAlignment;
            ShowFont();
            loading = false;
        }

        private void ShowFont()
        {
            lblFont.Text = selectTempeltItemObj.fontname + " " + selectTempeltItemObj.fontSize.ToString();
            lblFont.ForeColor = selectTempeltItemObj.fColor;
        }

        private void Changed()
        {
            ShowFont();
            tempeltPanel.UpdatePanel();
        }

        private void txtText_TextChanged(object sender, EventArgs e)
        {
            if (loading || selectTempeltItemObj == null) return;
            selectTempeltItemObj.SetValue(txtText.Text);
            Changed();
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            if (selectTempeltItemObj == null) return;
            TempeltItem item = selectTempeltItemObj;
            FontDialog dialog = new FontDialog();
            // fBold, fItalic and fUnderline each hold either a single FontStyle flag or Regular,
            // so OR-ing them rebuilds the style; for example, Bold, Regular and Underline give
            // Bold|Underline.
            dialog.Font = new Font(item.fontname, item.fontSize, item.fBold | item.fItalic | item.fUnderline);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                item.fontname = dialog.Font.Name;
                item.fontSize = dialog.Font.Size;
                // Masking splits the chosen style back into its three flags: a Bold|Italic font
                // stores Bold, Italic and Regular.
                item.fBold = dialog.Font.Style & FontStyle.Bold;
                item.fItalic = dialog.Font.Style & FontStyle.Italic;
                item.fUnderline = dialog.Font.Style & FontStyle.Underline;
                Changed();
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            if (selectTempeltItemObj == null) return;
            ColorDialog dialog = new ColorDialog();
            dialog.Color = selectTempeltItemObj.fColor;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                selectTempeltItemObj.fColor = dialog.Color;
                Changed();
            }
        }

        private void cbxAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and the guard keeps that value out of
            // the StringAlignment cast; picking 右 (index 2) stores Far.
            if (loading || selectTempeltItemObj == null || cbxAlign.SelectedIndex < 0) return;
            selectTempeltItemObj.Alignment = (StringAlignment)cbxAlign.SelectedIndex;
            Changed();
        }

        private void cbxLineAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading || selectTempeltItemObj == null || cbxLineAlign.SelectedIndex < 0) return;
            selectTempeltItemObj.LineAlignment = (StringAlignment)cbxLineAlign.SelectedIndex;
            Changed();
        }
    }
}
