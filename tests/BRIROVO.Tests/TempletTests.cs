/*
 * Tests for the template panel. `EveryKind` builds one item of each kind, and several tests share
 * it: one draws it off-screen, saves it, reloads it into a fresh panel and compares flattened item
 * trees. Other tests check editing the ranking table's rows and columns, how text and bar values
 * draw, panel sizing, loading a shipped template, the clock hand and background image lookup. Each
 * test creates its own panel. `Put`, `RedPicture`, `Flat` and `Lit` are shared helpers.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Templet;
using Xunit;

namespace BRIROVO.Tests
{
    public class TempletTests
    {
        /// <summary>
        /// Sets name, position, size and a white foreground on any item, then returns it with its
        /// own type so construction and setup fit in one expression; white matters because `Lit`
        /// counts every non-black pixel as drawn.
        /// </summary>
        static T Put<T>(T item, string nameid, int l, int t, int w, int h) where T : TempeltItem
        {
            item.nameid = nameid;
            item.left = l; item.top = t; item.width = w; item.height = h;
            item.fColor = Color.White;
            return item;
        }

        /// <summary>
        /// Writes an 8x8 PNG of solid red so tests can find `Color.Red` in the rendered frame where
        /// the picture or background should show.
        /// </summary>
        static string RedPicture(string path)
        {
            using (Bitmap b = new Bitmap(8, 8))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.Red);
                b.Save(path, ImageFormat.Png);
            }
            return path;
        }

        // One item of every kind, laid out as the editor leaves them.
        internal static TempeltPanel EveryKind()
        {
            TempeltPanel p = new TempeltPanel();
            List<TempeltItem> items = new List<TempeltItem>();
            items.Add(Put(new TempeltItemtxt(p), "标题", 10, 10, 400, 45));
            TempeltItemZF zf = Put(new TempeltItemZF(p, 150, 300), "最后得分(柱状图)", 450, 10, 150, 300);
            // `CreateNew` comes before `SetValue` here as in
            // `NewBarStartsAtOneAndKeepsItsValueOnResize`, where a freshly created bar reads 1.
            zf.CreateNew();
            zf.SetValue(50);
            // The full CornflowerBlue fill is what `TextAndBarValuesShow` samples at the bar's
            // centre.
            zf.Zhuzi.bfullbkColor = true;
            zf.Zhuzi.bkColor = Color.CornflowerBlue;
            items.Add(zf);
            PictureTmp pic = Put(new PictureTmp(p), "图片", 10, 60, 100, 100);
            pic.SetValue(RedPicture(Path.Combine(Path.GetTempPath(), "t4pic.png")));
            items.Add(pic);
            PingweiTmp pw = Put(new PingweiTmp(p), "评委1", 10, 320, 200, 200);
            pw.AddChiled(Put(new TempeltItemtxt(p), "评委名称", 20, 330, 180, 40));
            items.Add(pw);
            DuixiangTmp dx = Put(new DuixiangTmp(p), "对象", 220, 320, 200, 200);
            dx.AddChiled(Put(new TempeltItemtxt(p), "对象名称", 230, 330, 180, 40));
            items.Add(dx);
            PingweiPingfenTmp pf = Put(new PingweiPingfenTmp(p), "评委1评分", 430, 320, 250, 300);
            pf.AddScore("明细分1", "明细分1", new Point(440, 330));
            pf.AddScoreThrend("明细总分柱状图", "明细总分", new Point(440, 380));
            items.Add(pf);
            // Built with its own constructor rather than `Put`, so the ranking table keeps its
            // default foreground colour.
            PHBTmp phb = new PHBTmp(p, "排行榜", 620, 10, 390, 300, 2);
            phb.AddColum("对象名称", "名称", new Point(630, 20));
            phb.AddColum("最后得分", "得分", new Point(850, 20));
            items.Add(phb);
            foreach (TempeltItem item in items)
            {
                // Every item gets a frame and a `Layout` call before it joins the panel.
                item.bdrawFrm = true;
                item.Layout();
                p.AddTempeltItem(item, false);
            }
            return p;
        }

        /// <summary>
        /// Depth-first walk: an item's line comes before its children's lines, so two trees compare
        /// equal only if names, types, rectangles, text, visibility and nesting order all match.
        /// </summary>
        static void Flat(List<TempeltItem> items, List<string> into)
        {
            foreach (TempeltItem i in items)
            {
                into.Add(i.nameid + "|" + TempeltItemTypeName.Of(i.type) + "|" + i.WndRect + "|" + i.strtxt + "|" + i.Visible);
                Flat(i.GetChildItems, into);
            }
        }

        [Fact]
        public void EveryKindDrawsSavesAndLoadsBack()
        {
            TempeltPanel p = EveryKind();
            Assert.NotNull(p.GetMemPaintbmp(true));
            string file = Path.GetTempFileName();
            Assert.True(p.SaveAs(file));

            TempeltPanel back = new TempeltPanel();
            Assert.True(back.LoasAs(file));
            List<string> before = new List<string>(), after = new List<string>();
            Flat(p.GetTempeltItems(), before);
            Flat(back.GetTempeltItems(), after);
            // A fixed count catches both trees losing children in the same way, which
            // `Assert.Equal` on the two lists alone would not.
            Assert.Equal(28, before.Count);
            Assert.Equal(before, after);
            PHBTmp phb = (PHBTmp)back.FindTempeltItem("排行榜");
            // After reload, a data row's cells keep the column names in `AddColum` order.
            Assert.Equal(new[] { "对象名称", "最后得分" }, phb.Rows[1].GetChildItems.ConvertAll(c => c.nameid));
            // The title row must be the first child and the same object the `PHbtitle` property
            // returns.
            Assert.Same(phb.GetChildItems[0], phb.PHbtitle);
            File.Delete(file);
        }

        [Fact]
        public void RankingTableColumnsAndRowsAddAndRemove()
        {
            TempeltPanel p = new TempeltPanel();
            PHBTmp phb = new PHBTmp(p, "排行榜", 0, 0, 600, 300, 2);
            phb.AddColum("对象编号", "编号", new Point(10, 0));
            phb.AddColum("对象名称", "名称", new Point(200, 0));
            phb.AddRow("排行榜记录3", null, new Point(0, 250));
            phb.Layout();
            Assert.Equal(3, phb.Rows.Count);
            TempeltItem cell = phb.Rows[2].GetChildItems[1];
            // A new row's cell takes its x from its column (200), its y from the row's point (250)
            // and its width from the matching title cell.
            Assert.Equal(new Rectangle(200, 250, phb.PHbtitle.GetChildItems[1].width, 100), cell.WndRect);

            phb.Rows[2].SetChildText(1, "一队");
            // An index of -1 must be ignored without throwing or touching any cell.
            phb.Rows[2].SetChildText(-1, "x");
            Assert.Equal("一队", cell.GetValue());

            // Removing a column by one row's cell removes it from the title and every row; the 3
            // children are the title plus the two remaining rows.
            phb.DeleteColum(phb.Rows[0].GetChildItems[0]);
            phb.DeleteRow(phb.Rows[1]);
            Assert.Equal(2, phb.Rows.Count);
            Assert.Equal(3, phb.GetChildItems.Count);
            foreach (PhbItemTmpItem row in new[] { phb.PHbtitle, phb.Rows[0], phb.Rows[1] })
                Assert.Equal("对象名称", Assert.Single(row.GetChildItems).nameid);
        }

        [Fact]
        public void TextAndBarValuesShow()
        {
            TempeltPanel p = EveryKind();
            TempeltItem txt = p.FindTempeltItem("标题");
            txt.SetValue("");
            Bitmap bmp = p.GetMemPaintbmp(true);
            // `Lit` skips the frame line, so empty text must leave the whole inside black.
            Assert.Equal(0, Lit(bmp, txt.WndRect));
            txt.SetValue("88");
            Assert.True(Lit(p.GetMemPaintbmp(true), txt.WndRect) > 0);

            TempeltItemZF zf = (TempeltItemZF)p.FindTempeltItem("最后得分(柱状图)");
            zf.SetValue("75");
            // The number label shows the value with two decimals.
            Assert.Equal("75.00", zf.NumberLabel.GetValue());
            Rectangle bar = zf.Zhuzi.WndRect;
            // With the default range, 75 fills 0.75 of `MaxHeight`, and the bar ends one pixel
            // above the name label.
            Assert.Equal((int)(zf.Zhuzi.MaxHeight * 0.75), bar.Height);
            Assert.Equal(zf.NameLabel.top - 1, bar.Bottom);
            bmp = p.GetMemPaintbmp(true);
            Assert.Equal(Color.CornflowerBlue.ToArgb(), bmp.GetPixel(bar.X + bar.Width / 2, bar.Y + bar.Height / 2).ToArgb());

            // Over the range 50..100, 75 stands half way up.
            zf.Zhuzi.MinRang = 50;
            zf.SetValue("75");
            Assert.Equal((int)(zf.Zhuzi.MaxHeight * 0.5), zf.Zhuzi.WndRect.Height);
            // The same bar reports its position in the range as a whole percent.
            Assert.Equal(50, zf.Zhuzi.GetPercentInt());
        }

        /// <summary>
        /// Counts non-black pixels strictly inside `r`, leaving out the one-pixel border where the
        /// frame is drawn; for the 400x45 title it scans 398x43 pixels.
        /// </summary>
        static int Lit(Bitmap bmp, Rectangle r)
        {
            int n = 0;
            for (int x = r.Left + 1; x < r.Right - 1; x++)
                for (int y = r.Top + 1; y < r.Bottom - 1; y++)
                    if (bmp.GetPixel(x, y).ToArgb() != Color.Black.ToArgb()) n++;
            return n;
        }

        [Fact]
        public void NewBarStartsAtOneAndKeepsItsValueOnResize()
        {
            TempeltItemZF zf = new TempeltItemZF(new TempeltPanel(), 150, 300);
            zf.CreateNew();
            Assert.Equal(1, zf.GetZhuziValue());
            zf.SetValue(50);
            zf.height = 400;
            // Changing the height must keep the value of 50, not recompute it from the bar's old
            // pixel height.
            Assert.Equal(50, zf.GetZhuziValue());
        }

        [Fact]
        public void MeasureWithoutBufferGivesPanelSizeAndNewSizeGivesItsFrame()
        {
            TempeltPanel p = new TempeltPanel();
            p.SetPanelSize(new Size(800, 600));
            // With no drawing buffer, `MeasureString` falls back to the panel's size.
            p.gmem = null;
            Assert.Equal(new SizeF(800, 600), p.MeasureString(new TempeltItemtxt(p)));
            // A new panel size (the editor's 模板属性, a template's cx/cy) gives a frame of that size.
            p.SetPanelSize(new Size(1280, 1024));
            Assert.Equal(new Size(1280, 1024), p.GetMemPaintbmp(true).Size);
        }

        // The shipped templates' items move in the editor (its arrow keys and mouse need EnableMoving).
        [Fact]
        public void ShippedTemplateItemsMove()
        {
            TempeltPanel p = new TempeltPanel();
            // The template is read from `sys/tpl` under the test output folder, so `race1.tpl`
            // must be copied there.
            Assert.True(p.LoasAs(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "sys", "tpl", "race1.tpl")));
            Assert.True(p.FindTempeltItem("评委1评分").EnableMoving);
            Assert.True(p.FindTempeltItem("评委1评分").FindChiled("明细分1").EnableMoving);
        }

        // At 15:57 the hour hand (red, 600 of the face's 1000 units) points at 118.5°, nearly at 4.
        [Fact]
        public void ClockHourHandAt1557()
        {
            // At 15:57 the hour hand has moved (3×60+57)×0.5 = 118.5° from 12.
            ClockFramHelper clock = new ClockFramHelper(new Form { Width = 200, Height = 200 });
            clock.Time = new System.DateTime(2024, 1, 1, 15, 57, 0);
            using (Bitmap b = new Bitmap(200, 200))
            {
                using (Graphics g = Graphics.FromImage(b))
                    clock.OnPaint(null, new PaintEventArgs(g, new Rectangle(0, 0, 200, 200)));
                double a = 118.5 * System.Math.PI / 180;
                // A point 40 px from the centre (100,100) along the hand; y is subtracted because
                // screen y grows downward.
                Assert.Equal(Color.Red.ToArgb(), b.GetPixel(100 + (int)(40 * System.Math.Sin(a)), 100 - (int)(40 * System.Math.Cos(a))).ToArgb());
            }
        }

        // A background named relative to sys\syspicture (as .tpl files store it) is drawn.
        [Fact]
        public void BackgroundNamedUnderSyspictureDraws()
        {
            string sys = Path.Combine(Application.StartupPath, "sys");
            // Remembers whether `sys` already existed, so cleanup deletes only a folder this test
            // made.
            bool made = !Directory.Exists(sys);
            Directory.CreateDirectory(Path.Combine(sys, "syspicture"));
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<panel cx=\"100\" cy=\"100\" TempletBackGroundColor=\"-16777216\">" +
                "<tpl type=\"tmpTxt\" nameid=\"a\" visible=\"True\" left=\"0\" top=\"0\" width=\"20\" height=\"20\" " +
                "bfullbkColor=\"True\" bkColor=\"-1\" bkImageFile=\"t4bk.png\" strtxt=\"\" fontname=\"宋体\" fontSize=\"9\"/></panel>");
            try
            {
                RedPicture(Path.Combine(sys, "syspicture", "t4bk.png"));
                TempeltPanel p = new TempeltPanel();
                Assert.True(p.LoasAs(file));
                // (10,10) lies inside the 20x20 item, so it must show the red background image.
                Assert.Equal(Color.Red.ToArgb(), p.GetMemPaintbmp(true).GetPixel(10, 10).ToArgb());
            }
            finally
            {
                File.Delete(file);
                File.Delete(Path.Combine(sys, "syspicture", "t4bk.png"));
                if (made) Directory.Delete(sys, true);
            }
        }
    }
}
