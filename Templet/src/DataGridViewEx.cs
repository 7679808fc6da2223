/*
 * A DataGridView that keeps its own background image and, when one is set, stretches it over the
 * grid area in PaintBackground instead of using the base background painting.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Templet
{
    /// <summary>
    /// 带图片的 DataGridView
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        private Image backgroundImage;
        /// <summary>
        /// 背景图片
        /// </summary>
        public override Image BackgroundImage
        {
            get
            {
                return backgroundImage;
            }
            set
            {
                this.backgroundImage = value;
                // Setting null only clears the field; the paint styles set earlier stay on, and
                // PaintBackground falls back to the base painting.
                if (value != null)
                {
                    // 必须设置按照如下方式设置绘图，因为在绘制是需要通过 e.Graphics.DrawImage 进行全控件绘制
                    this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 绘制背景
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipBounds"></param>
        /// <param name="gridBounds"></param>
        protected override void PaintBackground(Graphics graphics, Rectangle clipBounds, Rectangle gridBounds)
        {
            if (this.backgroundImage != null)
            {
                // The image is stretched to gridBounds whatever the clip rectangle is, so its
                // aspect ratio follows the grid's.
                graphics.DrawImage(this.backgroundImage, gridBounds);
            }
            else
                base.PaintBackground(graphics, clipBounds, gridBounds);
        }
    }
}
