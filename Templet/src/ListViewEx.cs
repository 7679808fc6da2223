/*
 * Owner-draw handlers for a ListView. Column headers get the default background with text in the
 * control's Font and ForeColor, sub-items get plain text, and selected items get a focus
 * rectangle. The handlers run only once attached to the DrawColumnHeader, DrawItem and DrawSubItem
 * events with OwnerDraw enabled. Text alignment in both headers and cells follows each column
 * header's TextAlign.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Templet
{
    /// <summary>
    /// 重新绘制 ListView 头 (增加 指定颜色）
    /// </summary>
    public class ListViewEx : ListView
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// 头绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ListViewEx_DrawColumnHeader(object sender,
   DrawListViewColumnHeaderEventArgs e)
        {
            // 声明的原因： 默认如果 e.SubItem.TextAlign 不为 Left, 文本会居于单元格正中
            using (StringFormat sf = new StringFormat())
            {
                // 设置文本对齐方式  
                switch (e.Header.TextAlign)
                {
                    // Left alignment needs no case because a new StringFormat already uses Near
                    // alignment.
                    case HorizontalAlignment.Center: 
                        sf.Alignment = StringAlignment.Center; break;
                    case HorizontalAlignment.Right: 
                        sf.Alignment = StringAlignment.Far; break;
                }

                // 显示 Header 中的文字  
                sf.LineAlignment = StringAlignment.Center;

                // 背景
                e.DrawBackground();

                // 画文字
                if (e.Header.Width>0)
                {
                  // Zero-width, hidden columns are skipped. The text is vertically centred within
                  // the header bounds by the LineAlignment set above.
                  e.Graphics.DrawString(e.Header.Text, Font, new SolidBrush(ForeColor), e.Bounds, sf);
                }
            }
        }

        /// <summary>
        /// FullRowSelect 模式选中的显示特效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ListViewEx_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // 必须保留如下判断  
            if ((e.State & ListViewItemStates.Selected) != 0)
            {
                //选中框
                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// 绘制 子项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ListViewEx_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // A sub-item takes the alignment of its column's header, so cells line up with their
            // headers.
            using (StringFormat sf = new StringFormat())
            {
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center; break;
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far; break;
                }

                // The sub-item's own column width is checked so that no text is drawn into a
                // collapsed column.
                if (Columns[e.ColumnIndex].Width>0)
                {
                    // 显示 子项 中的文字  
                    sf.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(e.SubItem.Text, Font, new SolidBrush(ForeColor), e.Bounds, sf);
                }
            }
        }
    }
}
