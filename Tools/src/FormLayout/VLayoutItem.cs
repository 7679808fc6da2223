/*
 * Models one collapsible section, a button and the control it shows or hides, and stores the
 * section's open state only as the button's current text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Tools.FormLayout
{
    class VLayoutItem
    {
        public readonly int labtnspan = 5;
        public readonly int gpspan = 5;

        Control m_btn;
        Control m_group;
        string m_btnDowntext;
        string m_btnUptext;//弹起状态
        public VLayoutItem(Control btn, Control group, string btnDowntext, string btnUptext)
        {
            m_btn = btn;
            m_group = group;
            m_btnDowntext = btnDowntext;
            m_btnUptext = btnUptext;

        }


        /// <summary>
        /// Matches on the button, so VLayoutExtend can find an item from the button passed in.
        /// </summary>
        public bool Equals(Control btn)
        {
            return m_btn.Equals(btn);
        }

        /// <summary>
        /// Changes only the text. The group's visibility and position follow on the next Layout
        /// call, which reads the text back.
        /// </summary>
        public void SetExtendStatus(bool bExtend)
        {
            if (bExtend)
            {
                m_btn.Text = m_btnUptext;
            }
            else
            {
                m_btn.Text = m_btnDowntext;
            }
        }

        public int Top
        {
            get { return m_btn.Location.Y; }
        }

        /// <summary>
        /// Uses the group visibility that Layout just set, so it must be read after this item's
        /// Layout for the next item's Y to be right. A 5-pixel gap is added below whichever control
        /// ends lowest.
        /// </summary>
        public int Bottom
        {
            get
            {
                if (m_group.Visible)
                {
                    return m_group.Bottom + gpspan;
                }
                return m_btn.Bottom + labtnspan;
            }
        }
        /// <summary>
        /// A button showing the up text counts as open: the button and the group both move to
        /// LocaltionY and the group is shown. Any other text hides the group. If both texts are
        /// equal, the item is always open.
        /// </summary>
        public void Layout(int LocaltionY)
        {
            if (m_btn.Text == m_btnUptext)
            {
                m_btn.Location = new System.Drawing.Point(m_btn.Location.X, LocaltionY);
                m_group.Location = new System.Drawing.Point(m_group.Location.X, LocaltionY);
                m_group.Visible = true;
            }
            else
            {
                m_btn.Location = new System.Drawing.Point(m_btn.Location.X, LocaltionY);
                m_group.Visible = false;
            }
        }
    }
}
