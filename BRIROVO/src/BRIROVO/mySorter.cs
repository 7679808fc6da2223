/*
 * Orders ListView rows by the integer value of the text in one column, in ascending or descending
 * order.
 */
using System.Collections;
using System.Windows.Forms;

namespace BRIROVO
{
    public class mySorter : IComparer
    {
        private Comparer comparer;
        private int sortColumn;
        private SortOrder sortOrder;

        public mySorter()
        {
            sortColumn = 0;
            sortOrder = SortOrder.None;
            comparer = Comparer.Default;
        }

        public int SortColumn
        {
            get { return sortColumn; }
            set { sortColumn = value; }
        }

        public SortOrder SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; }
        }

        public int Compare(object x, object y)
        {
            ListViewItem itemX = (ListViewItem)x;
            ListViewItem itemY = (ListViewItem)y;
            // Both cells go through int.Parse, so a cell whose text is not an integer throws
            // FormatException during sorting.
            int result = comparer.Compare(int.Parse(itemX.SubItems[sortColumn].Text), int.Parse(itemY.SubItems[sortColumn].Text));
            if (SortOrder == SortOrder.Ascending)
            {
                return result;
            }
            if (SortOrder == SortOrder.Descending)
            {
                return -result;
            }
            // With SortOrder None every pair compares as equal, so the comparison imposes no
            // order.
            return 0;
        }
    }
}
