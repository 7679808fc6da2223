/*
 * An owner-drawn details ListView whose subitems can host a child control. The control is added to
 * the list's Controls, and each time its subitem is drawn it is moved onto the subitem's bounds
 * shrunk by one pixel on every side, so it keeps up with scrolling and column resizing as redraws
 * happen. Headers and subitems without a control fall back to default drawing. MyProgressBar is a
 * control suited to such a cell, showing a float value as a filled bar with a percentage.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MyControls.ReDrawControl
{
    /// <summary>
    /// 详细视图列表，子项里可以放控件(进度条、按钮)，重画时控件跟随子项位置
    /// </summary>
    public class EXListView : ListView
    {
        public EXListView()
        {
            View = View.Details;
            FullRowSelect = true;
            OwnerDraw = true;
            // Created in the constructor, so it is tied to the thread that builds the list; that
            // thread must be the UI thread for posts made through SyncContext to reach it.
            SyncContext = new WindowsFormsSynchronizationContext();
        }

        /// <summary>
        /// 界面线程的同步上下文，其它线程用它更新行
        /// </summary>
        public SynchronizationContext SyncContext { get; private set; }

        public void AddControlToSubItem(Control control, EXControlListViewSubItem subitem)
        {
            subitem.MyControl = control;
            Controls.Add(control);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            EXControlListViewSubItem sub = e.SubItem as EXControlListViewSubItem;
            if (sub != null && sub.MyControl != null)
            {
                Rectangle r = Rectangle.Inflate(e.Bounds, -1, -1);
                // Bounds is assigned only when it differs, so a draw does not move the control and
                // trigger another layout each time.
                if (sub.MyControl.Bounds != r)
                    sub.MyControl.Bounds = r;
            }
            else
                e.DrawDefault = true;
        }
    }

    public class EXListViewItem : ListViewItem
    {
        public EXListViewItem(string text) : base(text)
        {
            // Without this, subitem colors and fonts would follow the item's own style.
            UseItemStyleForSubItems = false;
        }
    }

    public class EXListViewSubItem : ListViewItem.ListViewSubItem
    {
    }

    public class EXControlListViewSubItem : EXListViewSubItem
    {
        public Control MyControl;
    }

    /// <summary>
    /// 浮点值的进度条
    /// </summary>
    public class MyProgressBar : Control
    {
        private float m_value;

        public MyProgressBar()
        {
            DoubleBuffered = true;
        }

        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 1;

        public float Value
        {
            get { return m_value; }
            set { m_value = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // With Minimum 0, Maximum 100 and Value 25, rate is 0.25, giving a quarter-width bar
            // and "25%". An empty or reversed range gives 0. Only the bar is clamped, so a Value
            // of 150 fills the bar but still prints "150%".
            float rate = Maximum > Minimum ? (m_value - Minimum) / (Maximum - Minimum) : 0;
            e.Graphics.FillRectangle(Brushes.LimeGreen, 0, 0, Width * System.Math.Max(0, System.Math.Min(1, rate)), Height);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
            TextRenderer.DrawText(e.Graphics, string.Format("{0:0}%", rate * 100), Font, ClientRectangle, ForeColor);
        }
    }
}
