/*
 * Wraps a single docked TextBox whose key filter lets through only digits, '-', '.' and control
 * keys; both values are read back by parsing the current text with the invariant culture, so a
 * comma as decimal separator never parses.
 */
using System.Globalization;
using System.Windows.Forms;

namespace MyControls.MyUserControl
{
    /// <summary>
    /// 数字输入框：只接受数字、负号和小数点；Number 是整数值，Float 是小数值（空或无效为 0）。
    /// InitEmpty 为 true 时初始不显示数字。
    /// </summary>
    public class NumberBox : UserControl
    {
        private TextBox m_text = new TextBox();
        private bool m_initEmpty = true;

        public NumberBox()
        {
            m_text.Dock = DockStyle.Fill;
            // Each typed character is checked alone, not its position or count, so text such as
            // "1-2" can be typed, and Float then reads it as 0.
            m_text.KeyPress += (s, e) => e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-' && e.KeyChar != '.';
            Controls.Add(m_text);
        }

        public bool InitEmpty
        {
            get { return m_initEmpty; }
            set
            {
                m_initEmpty = value;
                // Turning InitEmpty off on an empty box shows "0"; turning it on never clears text
                // already there.
                if (!value && m_text.Text.Length == 0)
                    m_text.Text = "0";
            }
        }

        public int Number
        {
            // Truncates toward zero: "2.9" gives 2 and "-2.9" gives -2.
            get { return (int)Float; }
            set { m_text.Text = value.ToString(CultureInfo.InvariantCulture); }
        }

        public float Float
        {
            get
            {
                float f;
                return float.TryParse(m_text.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0;
            }
            set { m_text.Text = value.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
