/*
 * Shows a chosen color as the control's own background and lets a click replace it through the
 * standard color dialog; SelectedColor is the one place that stores the color and repaints, and
 * both SelectArgb and OnClick go through it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyControls.MyUserControl
{
    /// <summary>
    /// 颜色块：显示所选颜色，单击打开颜色对话框重新选择。SelectArgb 是所选颜色的 ARGB 值。
    /// </summary>
    public class ColorBlock : UserControl
    {
        private Color m_selectedColor = SystemColors.Control;

        public Color SelectedColor
        {
            get { return m_selectedColor; }
            set
            {
                m_selectedColor = value;
                BackColor = value;
            }
        }

        public int SelectArgb
        {
            get { return m_selectedColor.ToArgb(); }
            set { SelectedColor = Color.FromArgb(value); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = m_selectedColor;
                // On Cancel the dialog's color is discarded and the block keeps its old color.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    SelectedColor = dlg.Color;
            }
        }
    }
}
