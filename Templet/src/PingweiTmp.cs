using System.Drawing;

namespace Templet
{
    /// <summary>
    /// 评委。A judge card: a framed group whose children (评委名称, 评委编号, 评委图片, 评委简介) get
    /// the judge's data by nameid. It draws nothing of its own besides background and frame.
    /// </summary>
    public class PingweiTmp : TempeltItem
    {
        public PingweiTmp(TempeltPanel tpanel) : base(tpanel)
        {
            type = TempeltItemType.tmpPeiwei;
        }
    }

    /// <summary>
    /// 对象。A contestant card, like the judge card, with children 对象名称, 对象编号, 对象图片, 对象简介.
    /// </summary>
    public class DuixiangTmp : TempeltItem
    {
        public DuixiangTmp(TempeltPanel tpanel) : base(tpanel)
        {
            type = TempeltItemType.tmpDuixiang;
        }
    }

    /// <summary>
    /// 评委评分。A judge's score card; its children 明细分N and 明细总分 (text or bar chart) show the
    /// scores, and 明细分N名称 / 明细总分名称 the score names.
    /// </summary>
    public class PingweiPingfenTmp : TempeltItem
    {
        public PingweiPingfenTmp(TempeltPanel tpanel) : base(tpanel)
        {
            type = TempeltItemType.tmpPeiweiscore;
        }

        /// <summary>
        /// Adds a framed text child at p (panel coordinates), sized to its text. A nameid already
        /// present is refused by AddChiled.
        /// </summary>
        public void AddScore(string nameid, string text, Point p)
        {
            TempeltItemtxt txt = new TempeltItemtxt(TPanel);
            txt.nameid = nameid;
            txt.strtxt = text;
            txt.left = p.X;
            txt.top = p.Y;
            txt.bdrawFrm = true;
            txt.bkColor = Color.Gray;
            txt.fColor = Color.White;
            txt.fontSize = 16;
            SizeF size = TPanel.MeasureString(txt);
            txt.width = (int)size.Width + 1;
            txt.height = (int)size.Height;
            txt.Layout();
            AddChiled(txt);
        }

        /// <summary>
        /// Adds a bar chart child at p titled title. Its nameid is the score's own name (明细分N or
        /// 明细总分), so the score screen sets its value and puts the score name in its title.
        /// </summary>
        public void AddScoreThrend(string title, string nameid, Point p)
        {
            TempeltItemZF zf = new TempeltItemZF(TPanel, 150, 200);
            zf.nameid = nameid;
            zf.strtxt = title;
            zf.left = p.X;
            zf.top = p.Y;
            zf.CreateNew();
            zf.SetValue(50);
            zf.Layout();
            AddChiled(zf);
        }
    }
}
