/*
 * Enables or disables a control together with the global cursor (default when enabled, wait cursor
 * when not), then pumps pending messages so both changes are painted at once.
 */
using System.Windows.Forms;

namespace Tools.FormLayout
{
    public class FormTool
    {
        /// <summary>
        /// 设置窗口的状态!
        /// </summary>
        /// <param name="btn">按钮根据情况要设置成不能点击的状态，置NULL不处理</param>
        /// <param name="enable">设置是否允许点击，鼠标的状态</param>
        public static void SetCursor(Control btn, bool enable)
        {
            // A null control still gets the cursor change.
            if (btn != null)
            {
                btn.Enabled = enable;
            }

            if (enable)
            {
                Cursor.Current = Cursors.Default;
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            Application.DoEvents();
        }

    }
}
