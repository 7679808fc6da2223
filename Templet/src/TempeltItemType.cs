namespace Templet
{
    /// <summary>
    /// 模板类型。The tmp names are the ones written to .tpl files; the program's own names are
    /// aliases of the same kinds.
    /// </summary>
    public enum TempeltItemType
    {
        tmpTxt = 0, txt = tmpTxt,
        tmpTrend = 1, zf = tmpTrend, BarType = tmpTrend, tlpI_ZF = tmpTrend,
        tmpTrendInfo = 2,
        tempZhzi = 3, Thread = tempZhzi,
        tmpPicture = 4, picture = tmpPicture,
        tmpPeiwei = 5, PingweiName = tmpPeiwei,
        tmpDuixiang = 6, Duixiang = tmpDuixiang,
        tmpPeiweiscore = 7, PingweiPingfen = tmpPeiweiscore,
        tmpPhbtitle = 8, PHBTitle = tmpPhbtitle,
        tmpPhbjilu = 9, PHBRow = tmpPhbjilu,
        tmpPhbColum = 10, PHBItem = tmpPhbColum,
        tmpPHB = 11, PHB = tmpPHB,
    }

    /// <summary>
    /// ToString() of an aliased value may give either name, so the name written to a .tpl file
    /// comes from here: always the one TempeltItemFactory.TempeltItemTypePaser reads.
    /// </summary>
    public static class TempeltItemTypeName
    {
        private static readonly string[] names = { "tmpTxt", "tmpTrend", "tmpTrendInfo", "tempZhzi", "tmpPicture", "tmpPeiwei",
            "tmpDuixiang", "tmpPeiweiscore", "tmpPhbtitle", "tmpPhbjilu", "tmpPhbColum", "tmpPHB" };

        public static string Of(TempeltItemType type)
        {
            return names[(int)type];
        }
    }

    public delegate void SelectTempeltItemChange(TempeltItem item);

    public delegate void MouseRBottonDown(TempeltItem item, System.Windows.Forms.MouseEventArgs e);
}
