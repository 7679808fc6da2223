using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using XMLClass;

namespace Templet
{
    /// <summary>
    /// 排行榜。A ranking table: one title row (排行榜标题) and record rows, each a PhbItemTmpItem
    /// whose children are the cells. Every row has the title's cells in the same order, so a cell
    /// index found in the title addresses the same column in each row.
    /// </summary>
    public class PHBTmp : TempeltItem
    {
        private PhbItemTmpItem title;
        private List<PhbItemTmpItem> rows = new List<PhbItemTmpItem>();

        public PHBTmp(TempeltPanel tpanel) : base(tpanel)
        {
            type = TempeltItemType.tmpPHB;
        }

        /// <summary>
        /// A table at l,t of w×h: the title row on top and rowcount record rows below it, all of
        /// the same height.
        /// </summary>
        public PHBTmp(TempeltPanel tpanel, string nameid, int l, int t, int w, int h, int rowcount) : this(tpanel)
        {
            this.nameid = nameid;
            left = l;
            top = t;
            width = w;
            height = h;
            int rowh = h / (rowcount + 1);
            title = new PhbItemTmpItem(tpanel);
            title.nameid = "排行榜标题";
            title.left = l;
            title.top = t;
            title.width = w;
            title.height = rowh;
            title.bdrawFrm = true;
            title.EnableMoving = false;
            AddChiled(title);
            for (int i = 1; i <= rowcount; i++)
            {
                AddRow("排行榜记录" + i.ToString(), null, new Point(l, t + i * rowh));
            }
        }

        public PhbItemTmpItem PHbtitle
        {
            get { return title; }
        }

        /// <summary>
        /// Record rows in the order they were added or loaded; callers may sort it.
        /// </summary>
        public List<PhbItemTmpItem> Rows
        {
            get { return rows; }
        }

        /// <summary>
        /// Title cell index of each value the ranking board fills, -1 where the title has no such cell.
        /// </summary>
        public List<int> AttchTmpColumIdx = new List<int>();

        /// <summary>
        /// Rows filled on the current page.
        /// </summary>
        public int Fillrowcount;

        /// <summary>
        /// Adds a cell named nameid showing text at x = p.X to the title, and a copy of it to every row.
        /// </summary>
        public void AddColum(string nameid, string text, Point p)
        {
            PhbColumTmpItem cell = new PhbColumTmpItem(TPanel);
            cell.nameid = nameid;
            cell.strtxt = text;
            cell.left = p.X;
            cell.width = (int)TPanel.MeasureString(cell).Width + 1;
            if (!title.AddChiled(cell))
            {
                return;
            }
            foreach (PhbItemTmpItem row in rows)
            {
                row.AddChiled(cell.Conle());
            }
        }

        /// <summary>
        /// Removes the column of cell item from the title and from every row.
        /// </summary>
        public void DeleteColum(TempeltItem item)
        {
            int idx = item.Childdidx;
            title.RemoveChiled(title.GetChildItems[idx].ID);
            foreach (PhbItemTmpItem row in rows)
            {
                row.RemoveChiled(row.GetChildItems[idx].ID);
            }
        }

        /// <summary>
        /// Adds a copy of the title row, cells included, as a record row at y = p.Y.
        /// </summary>
        public void AddRow(string nameid, string text, Point p)
        {
            PhbItemTmpItem row = (PhbItemTmpItem)title.Conle();
            row.type = TempeltItemType.tmpPhbjilu;
            row.nameid = nameid;
            row.top = p.Y;
            if (AddChiled(row))
            {
                rows.Add(row);
            }
        }

        public void DeleteRow(TempeltItem item)
        {
            RemoveChiled(item.ID);
            rows.Remove((PhbItemTmpItem)item);
        }

        /// <summary>
        /// Rows take the title's left and width, and each cell the left and width of the title cell
        /// at its index; then every row lays out its own cells.
        /// </summary>
        public override void SupLayout()
        {
            clientRect = wndRect;
            if (title != null)
            {
                foreach (PhbItemTmpItem row in rows)
                {
                    row.left = title.left;
                    row.width = title.width;
                    for (int i = 0; i < row.GetChildItems.Count && i < title.GetChildItems.Count; i++)
                    {
                        row.GetChildItems[i].left = title.GetChildItems[i].left;
                        row.GetChildItems[i].width = title.GetChildItems[i].width;
                    }
                }
            }
            SupLayoutChiled();
        }

        private void Attach(TempeltItem item)
        {
            if (item != null && item.type == TempeltItemType.tmpPhbtitle)
            {
                title = (PhbItemTmpItem)item;
            }
            else if (item != null && item.type == TempeltItemType.tmpPhbjilu)
            {
                rows.Add((PhbItemTmpItem)item);
            }
        }

        protected override TempeltItem CreateChiled(XMLFile xmlfile, XmlNode xmlNode)
        {
            TempeltItem item = base.CreateChiled(xmlfile, xmlNode);
            Attach(item);
            return item;
        }

        protected override void ConleChiled(ref TempeltItem dest)
        {
            base.ConleChiled(ref dest);
            foreach (TempeltItem item in dest.GetChildItems)
            {
                ((PHBTmp)dest).Attach(item);
            }
        }
    }

    /// <summary>
    /// 排行榜标题 / 排行榜记录: one row of a ranking table; its cells span the row's height.
    /// </summary>
    public class PhbItemTmpItem : TempeltItem
    {
        public PhbItemTmpItem(TempeltPanel tpanel) : base(tpanel)
        {
            type = TempeltItemType.tmpPhbtitle;
        }

        /// <summary>
        /// Sets the text of the cell at idx; -1 (a column the title lacks) is ignored.
        /// </summary>
        public void SetChildText(int idx, string text)
        {
            if (idx < 0)
            {
                return;
            }
            ChildItems[idx].SetValue(text);
        }

        public static int RowSortByPointYAsc(PhbItemTmpItem obj1, PhbItemTmpItem obj2)
        {
            return obj1.top.CompareTo(obj2.top);
        }

        public override void SupLayout()
        {
            clientRect = wndRect;
            foreach (TempeltItem cell in ChildItems)
            {
                cell.top = top;
                cell.height = height;
            }
            SupLayoutChiled();
        }
    }

    /// <summary>
    /// 排行榜列: a framed text cell of a ranking row; its place is set by its row and table.
    /// </summary>
    public class PhbColumTmpItem : TempeltItemtxt
    {
        public PhbColumTmpItem(TempeltPanel tpanel) : base(tpanel)
        {
            type = TempeltItemType.tmpPhbColum;
            fColor = Color.White;
            bdrawFrm = true;
            EnableMoving = false;
        }
    }
}
