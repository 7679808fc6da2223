using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyControls.MyUserControl
{
    public delegate void ButtonMenuClickHandler(object sender, bool ismenu, string submenuName);

    /// <summary>
    /// 带下拉菜单的按钮：点按钮主体报告 ismenu=false；点右侧箭头弹出菜单，选中菜单项报告 ismenu=true 和该项的名称。
    /// </summary>
    public class ButtonMenu : Button
    {
        private const int ArrowWidth = 16;
        private ContextMenuStrip m_menu = new ContextMenuStrip();
        private bool m_arrowDown = false;

        public event ButtonMenuClickHandler ButtonMenuClick;

        public string ButnText
        {
            get { return Text; }
            set { Text = value; }
        }

        public void AddMenuItem(string name, string text)
        {
            ToolStripItem item = m_menu.Items.Add(text);
            item.Name = name;
            item.Click += (s, e) => ButtonMenuClick?.Invoke(this, true, name);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_arrowDown = e.X >= Width - ArrowWidth;
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            bool arrow = m_arrowDown;
            m_arrowDown = false;
            if (arrow && m_menu.Items.Count > 0)
                m_menu.Show(this, 0, Height);
            else
                ButtonMenuClick?.Invoke(this, false, string.Empty);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            int x = Width - ArrowWidth / 2, y = Height / 2;
            pevent.Graphics.DrawLine(SystemPens.ControlDark, Width - ArrowWidth, 4, Width - ArrowWidth, Height - 4);
            pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText,
                new Point[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 3) });
        }
    }
}
