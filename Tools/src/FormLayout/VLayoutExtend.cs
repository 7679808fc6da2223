/*
 * Stacks button-and-group pairs vertically on a form. Each pair is registered once and keeps its
 * open state on its button. Layout then walks the pairs in registration order and places each one
 * directly under the bottom of the one before.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Tools.FormLayout
{
    public class VLayoutExtend
    {
        System.Windows.Forms.Form m_MainForm;
        List<VLayoutItem> m_LayoutItems = new List<VLayoutItem>();
        int offsetY;

        public void AddLayoutItem(Control btn, Control group, string btnExtendtext, string btnSmaltext, bool initExtend)
        {
            VLayoutItem item;
            item = new VLayoutItem(btn, group, btnExtendtext, btnSmaltext);
            item.SetExtendStatus(initExtend);
            m_LayoutItems.Add(item);
        }

        /// <summary>
        /// Only the matching button's text changes here, so positions update only when Layout is
        /// called afterwards.
        /// </summary>
        public void SetExtendStatus(Control btn, bool bExtend)
        {
            foreach (VLayoutItem item in m_LayoutItems)
            {
                if (item.Equals(btn))
                {
                    item.SetExtendStatus(bExtend);
                    break;
                }
            }
        }
        /// <summary>
        /// The first button's current Y is the anchor. For example, a first button at Y 10 whose
        /// visible group is 100 high puts the next button at 10 + 100 + 5 = 115.
        /// </summary>
        public void Layout()
        {
            if (m_LayoutItems.Count == 0)
            {
                return;
            }
            int LocaltionY = m_LayoutItems[0].Top;
            
            foreach (VLayoutItem item in m_LayoutItems)
            {
                item.Layout(LocaltionY);
                LocaltionY = item.Bottom;
            }
        }
    }
}
