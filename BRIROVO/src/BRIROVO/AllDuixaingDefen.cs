/*
 * Holds the score records of contestant objects loaded from a table, ranks them by total, by stage
 * or by model item, and writes them to a ListView or an Excel workbook. LoadFromDB fills one list
 * and two lookup maps, keyed by aid and by dxid, that share the same record instances. Each Sort
 * method reorders the list in place and writes dense ranks back into the records, so any display
 * or export shows whatever order the last sort left. FillListView sorts by total before filling,
 * but the Excel export does not sort. The column layout built by CreatListView and CreateExcelHead
 * must match the cell order written by FillListView and FillExcel.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace BRIROVO
{
    public class AllDuixaingDefen
    {
        /// <summary>
        /// Supplies the stage list (HuanjieList, IndexOfHuanjie) that ranking and column layout
        /// read; each record is also given it in LoadFromDB.
        /// </summary>
        Form1 form1;
        /// <summary>
        /// Display and ranking order; the Sort methods reorder it in place, and both maps below
        /// point at these same instances.
        /// </summary>
        List<DuixiangAlldefen> items;

        /// <summary>
        /// Exposes the live list rather than a copy, so its order is whatever the last sort left.
        /// </summary>
        public List<DuixiangAlldefen> Items
        {
            get { return items; }
        }
        /// <summary>
        /// Lookup by the record id read from column 0 of the loaded table.
        /// </summary>
        Dictionary<int, DuixiangAlldefen> itemsMap;
        /// <summary>
        /// Lookup by the object id read from column 1; a second key for the same records.
        /// </summary>
        Dictionary<int, DuixiangAlldefen> itemsMapByDxid;

        /// <summary>
        /// Stage and model-item index of the last ranking pass, -1 meaning none; a stage pass
        /// resets the item index to -1.
        /// </summary>
        int sorthjidx = -1;
        int sortmxidx = -1;


        /// <summary>
        /// duixiangcount only presizes the list; nothing is read from the database here.
        /// </summary>
        public AllDuixaingDefen(Form1 form1,int duixiangcount) {
            this.form1 = form1;
            items = new List<DuixiangAlldefen>(duixiangcount);
            itemsMap = new Dictionary<int, DuixiangAlldefen>();
            itemsMapByDxid = new Dictionary<int, DuixiangAlldefen>();
        }

        /// <summary>
        /// 根据对象id，返回成绩记录,没找到返回null
        /// </summary>
        /// <param name="dxaid"></param>
        /// <returns></returns>
        public DuixiangAlldefen FindBydxaid(int dxaid)
        {
            // The dictionary indexer throws KeyNotFoundException for an unknown key, and the catch
            // turns that into null.
            try
            {
                return itemsMap[dxaid];
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// 根据对象id，返回成绩记录,没找到返回null
        /// </summary>
        /// <param name="dxid"></param>
        /// <returns></returns>
        public DuixiangAlldefen FindBydxid(int dxid)
        {
            // Same lookup pattern as FindBydxaid, against the map keyed by dxid.
            try
            {
                return itemsMapByDxid[dxid];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Empties the list and both maps together so a lookup never returns a record that is no
        /// longer listed.
        /// </summary>
        public void Clear() {
            items.Clear();
            itemsMap.Clear();
            itemsMapByDxid.Clear();
        }

        /// <summary>
        /// Appends to the current contents, so Clear must run first when reloading; loading the
        /// same ids twice would collide in the maps.
        /// </summary>
        public void LoadFromDB(DataTable dxTable) {
            DataRow aRow;
            int aid, dxid;
            string aname, abstracts;

            for (int l = 0; l < dxTable.Rows.Count; l++)
            {
                aRow = dxTable.Rows[l];
                // Columns 0 and 1 are read by position and must hold integer text, or int.Parse
                // throws and the load stops part way; abstracts is read by column name.
                aid = int.Parse( aRow[0].ToString());
                dxid = int.Parse(aRow[1].ToString());
                aname = aRow[2].ToString();
                abstracts = aRow["abstracts"].ToString();

                // Each record loads its own scores and computes its totals before it is stored, so
                // a ranking can run as soon as this method returns.
                DuixiangAlldefen newitem = new DuixiangAlldefen(aid,dxid,aname,abstracts,form1);
                newitem.LoadFromDB();
                newitem.Count();

                items.Add(newitem);
                // Dictionary.Add throws on a repeated aid or dxid; by then this record has already
                // been appended to items.
                itemsMap.Add(aid, newitem);
                itemsMapByDxid.Add(dxid, newitem);
            }
            
        }

        /// <summary>
        /// 根据成绩表的环节分排名
        /// </summary>
        public void SortByHj(int hjidx) {
            // An unknown stage index leaves the list order and all ranks untouched.
            Huanjie aHuanjie = form1.IndexOfHuanjie(hjidx);
            if (aHuanjie == null)
                return;
            sorthjidx = hjidx;
            sortmxidx = -1;
            foreach (DuixiangAlldefen one in items) {
                // Each record caches the stage score that the comparer reads, so this loop has to
                // run before Sort.
                one.SetCompareHj(hjidx);
            }
            // Descending by stage score, with ties ordered by ascending Dxid.
            items.Sort(DuixiangAlldefenCompare.CompareByHjfenDESC);
            int count = 0;
            // Dense ranking: the rank only goes up when a score drops below the previous one, so
            // scores 90, 90, 85, 70 get ranks 1, 1, 2, 3; the large starting value makes the first
            // record begin at rank 1.
            double lastscore = 999999999;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].CompareHjScore < lastscore)
                {
                    count++;
                    lastscore = items[i].CompareHjScore;
                }
                // The rank is stored per stage under the stage's aid, not under its index.
                items[i].SetByHjmingci(aHuanjie.aid, count);               
            }
        }

        /// <summary>
        /// Each value of sd is taken as a stage index and ranked in turn; ranks from every pass
        /// stay on the records, but the list order ends as the last enumerated value left it. Keys
        /// are not read.
        /// </summary>
        public void SortByHj(ref Dictionary<int, int> sd) {
            foreach (int one in sd.Values) {
                SortByHj(one);
            }
        }

        /// <summary>
        /// 对指定环节的所有模型项派名次
        /// </summary>
        /// <param name="hjidx">环节下标</param>
        public void SortByMx(int hjidx) {
            Huanjie aHuanjie = form1.IndexOfHuanjie(hjidx);
            if (aHuanjie == null)
                return;
            // Ranks every model item of the stage, indices 0 to MxList.Count - 1; each pass
            // re-sorts the whole list.
            for (int i = 0; i < aHuanjie.MxList.Count; i++)
            {
                SortByMx(hjidx, i);
            }
        }

        /// <summary>
        /// 根据成绩表的模型项分排名
        /// </summary>
        public void SortByMx(int hjidx,int mxidx)
        {
            Huanjie aHuanjie = form1.IndexOfHuanjie(hjidx);
            if (aHuanjie == null)
                return;
            // An out-of-range item index yields null, and then nothing changes.
            Huanjiemx aMxiang = aHuanjie.IndexOfMx(mxidx);
            if (aMxiang == null)
                return;
            sorthjidx = hjidx;
            sortmxidx = mxidx;
            foreach (DuixiangAlldefen one in items)
            {
                // Caches the model-item score the comparer reads; it must be set before Sort.
                one.SetCompareMx(hjidx,mxidx);
            }
            items.Sort(DuixiangAlldefenCompare.CompareByMxfenDESC);
            int count = 0;
            // Same dense ranking as SortByHj, applied to the model-item score.
            double lastscore = 999999999;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].CompareMxScore < lastscore)
                {
                    count++;
                    lastscore = items[i].CompareMxScore;
                }
                // The rank is stored under the model item's aid.
                items[i].SetByMxmingci(aMxiang.aid, count);
            }
        }

        /// <summary>
        /// Runs SortByMx(int) for each value of sd taken as a stage index, so every model item of
        /// those stages is ranked; keys are not read.
        /// </summary>
        public void SortByMx(ref Dictionary<int, int> sd)
        {
            foreach (int one in sd.Values)
            {
                SortByMx(one);
            }
        }

        /// <summary>
        /// 从新排序
        /// </summary>
        public void SortByZuihoufen() {
            // Descending by total with ties by ascending Dxid, then dense ranks on
            // DuixiangZongfen: totals 88.5, 88.5, 80 give mingci 1, 1, 2, the lower Dxid listed
            // first among the tied pair.
            items.Sort(DuixiangAlldefenCompare.CompareByZuihouZongfenDESC);
            int count = 0;
            double lastscore = 999999999;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].DuixiangZongfen<lastscore )
                {
                    count++;
                    lastscore = items[i].DuixiangZongfen;
                }
                items[i].mingci = count;
            }
        }

        /// <summary>
        /// 按对象号排序, 名次按最后得分
        /// </summary>
        public void SortByDxid()
        {
            int count = 0;
            // Ranks are dense ranks of the total, as in SortByZuihoufen (the award bands read them
            // under either key); the list then goes into ascending id order.
            items.Sort(DuixiangAlldefenCompare.CompareByZuihouZongfenDESC);
            double lastscore = 999999999;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].DuixiangZongfen < lastscore)
                {
                    count++;
                    lastscore = items[i].DuixiangZongfen;
                }
                items[i].mingci = count;
            }
            items.Sort((a, b) => a.Dxid.CompareTo(b.Dxid));
        }


        /// <summary>
        /// 查询排行榜
        /// </summary>
        /// <param name="sortkey"></param>
        /// <param name="exclude_0_DuixiangZongfen"></param>
        /// <returns></returns>
        public List<DuixiangAlldefen> Queryphb(PHBSortKey sortkey, bool exclude_0_DuixiangZongfen){
            // Both branches reorder the shared list in place and rewrite mingci before the copy
            // below is taken.
            if (PHBSortKey.SortbyZongFen == sortkey)
            {
                SortByZuihoufen();
            }
            else {
                SortByDxid();
            }
            List<DuixiangAlldefen> list;
            if (exclude_0_DuixiangZongfen) {
                list = new List<DuixiangAlldefen>();
                foreach (DuixiangAlldefen d in Items) {
                    // Totals at or below 0.0009 count as zero and are dropped, for example 0.0005
                    // or any negative total, rather than comparing exactly with 0.
                    if (d.DuixiangZongfen > 0.0009)
                    {
                        list.Add(d);
                    }
                }
            }else{
                // A new list in either branch, so callers can change it without touching items,
                // though the records themselves are shared.
                list = new List<DuixiangAlldefen>();
                list.AddRange(Items);
            }
            return list;
        }

        /// <summary>
        /// Builds headers in the order FillListView writes cells: id, name, then for each stage its
        /// score column followed by one column per model item, then total and rank. Two stages with
        /// one and two items give 2 + 2 + 3 + 2 = 9 columns.
        /// </summary>
        public void CreatListView(System.Windows.Forms.ListView listView)
        {
            listView.Columns.Clear();

            // Both switches default to true when the ini lacks them; false makes the matching
            // columns zero width.
            bool showhjscore = Program.sysIni.iniFiles.ReadBool("PHB", "ShowHJscore", true);
            bool showmxscore = Program.sysIni.iniFiles.ReadBool("PHB", "ShowHJmxscore", true);
            
            System.Windows.Forms.ColumnHeader columnHeader = new System.Windows.Forms.ColumnHeader();
            columnHeader.Text = "编号";
            columnHeader.Width = 60;
            columnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            listView.Columns.Add(columnHeader);

            columnHeader = new System.Windows.Forms.ColumnHeader();
            columnHeader.Text = "姓名";
            columnHeader.Width = 60;
            columnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            listView.Columns.Add(columnHeader);

            List<Huanjie> hjList = form1.HuanjieList;
            for (int i = 0; i < hjList.Count; i++)
            {
                Huanjie hj = hjList[i];

                columnHeader = new System.Windows.Forms.ColumnHeader();
                columnHeader.Text = hj.mingcheng;
                // Zero width hides the column but keeps its position, so cell indices stay aligned
                // with what FillListView writes.
                columnHeader.Width = (showhjscore?60:0);
                columnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                listView.Columns.Add(columnHeader);

                List<Huanjiemx> mxList = hj.MxList;
                for (int mi = 0; mi < mxList.Count; mi++)
                {
                    Huanjiemx mx = mxList[mi];
                    columnHeader = new System.Windows.Forms.ColumnHeader();
                    columnHeader.Text = mx.mingcheng;
                    columnHeader.Width = (showmxscore?60:0);
                    columnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    listView.Columns.Add(columnHeader);
                }

            }

            columnHeader = new System.Windows.Forms.ColumnHeader();
            columnHeader.Text = "最后得分";
            columnHeader.Width = 60;
            columnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            listView.Columns.Add(columnHeader);

            columnHeader = new System.Windows.Forms.ColumnHeader();
            columnHeader.Text = "排名";
            columnHeader.Width = 60;
            columnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            listView.Columns.Add(columnHeader);

            //re set columns width
            int dcw = Program.sysIni.iniFiles.ReadInteger("PHB", "DefColumWidth", 100);
            // One width per column, filled from the ColumsWidth ini entry with dcw passed as the
            // default.
            int[] arry=new int[listView.Columns.Count] ;
            Program.sysIni.iniFiles.ReadIntegerArry("PHB", "ColumsWidth", ref arry, dcw);
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                // Columns hidden by the switches keep width 0; every other column takes its stored
                // width, replacing the 60 set above.
                if (listView.Columns[i].Width != 0) {
                    listView.Columns[i].Width = arry[i];
                }
            }
        }

        /// <summary>
        /// Re-ranks by total first, so rows appear in descending total with mingci up to date.
        /// </summary>
        public void FillListView(System.Windows.Forms.ListView listView)
        {
            //先排序
            SortByZuihoufen();


            listView.Items.Clear();
            
            for (int i = 0; i < items.Count; i++)
            {
                DuixiangAlldefen duixiang = items[i];

                System.Windows.Forms.ListViewItem li = new System.Windows.Forms.ListViewItem(duixiang.Dxid.ToString());
                li.SubItems.Add(duixiang.DxName);

                List<Huanjie> hjList = form1.HuanjieList;
                for (int hjidx = 0; hjidx < hjList.Count; hjidx++)
                {
                    //取出某环节的平分
                    HPScore hpscore = duixiang.FindHPScoreByIdx(hjList[hjidx].Idx);

                    // Stage and item scores use the configured decimal format, while the total
                    // written below uses the default ToString.
                    li.SubItems.Add(hpscore.HuanjieScore.ToString(Program.sysIni.CountScoreDotCountFormat));

                    // The number of item cells follows the record's MxTotalScoreList, whereas the
                    // headers follow the stage's MxList; the two counts must match or later cells
                    // shift under the wrong headers.
                    for (int mxindex = 0; mxindex < hpscore.MxTotalScoreList.Count; mxindex++)
                    {
                        li.SubItems.Add(hpscore.MxTotalScoreList[mxindex].ToString(Program.sysIni.CountScoreDotCountFormat));
                    }

                }

                li.SubItems.Add(duixiang.DuixiangZongfen.ToString());
                //有效名次按照最大分排序了，所以前后名次也就和序号相同了
                li.SubItems.Add(duixiang.mingci.ToString());

                listView.Items.Add(li);
            }

        }

        /// <summary>
        /// 根据这个数据创建一个excel
        /// </summary>
        /// <param name="excel"></param>
        public void CreateExcelHead(Microsoft.Office.Interop.Excel.Application excel)
        {
            // Excel cells are 1-based; row 1 holds the headers in the same column order as the
            // ListView.
            int column = 1;

            excel.Cells[1, column++] = "编号";
            excel.Cells[1, column++] = "姓名";

            List<Huanjie> hjList = form1.HuanjieList;
            for (int hjidx = 0; hjidx < hjList.Count; hjidx++)
            {
                Huanjie hj = hjList[hjidx];
                excel.Cells[1, column++] = hj.mingcheng;//hj平分

                List<Huanjiemx> mxList = hj.MxList;
                for (int mxindex = 0; mxindex < mxList.Count; mxindex++)
                {
                    Huanjiemx mx = mxList[mxindex];
                    excel.Cells[1, column++] = mx.mingcheng;//mx分
                }
            }

            excel.Cells[1, column++] = "最后得分";
            excel.Cells[1, column++] = "排名";
        }

        /// <summary>
        /// 根据这个数据填充一个excel
        /// </summary>
        /// <param name="excel"></param>
        public void FillExcel(Microsoft.Office.Interop.Excel.Application excel)
        {
            // Data starts under the header row; no sort runs here, so rows follow the order left
            // by the last Sort call and mingci is whatever that call set.
            int row = 2;
            int column = 1;
            for (int i = 0; i < items.Count; i++)
            {
                DuixiangAlldefen duixiang = items[i];

                // Reset for each row; the counter then walks the same layout as CreateExcelHead.
                column = 1;
                excel.Cells[row, column++] = duixiang.Dxid.ToString();
                excel.Cells[row, column++] = duixiang.DxName;


                List<Huanjie> hjList = form1.HuanjieList;
                for (int hjidx = 0; hjidx < hjList.Count; hjidx++)
                {
                    //取出某环节的平分
                    HPScore hpscore = duixiang.FindHPScoreByIdx(hjList[hjidx].Idx);

                    excel.Cells[row, column++] = hpscore.HuanjieScore.ToString(Program.sysIni.CountScoreDotCountFormat);

                    for (int mxindex = 0; mxindex < hpscore.MxTotalScoreList.Count; mxindex++)
                    {
                        excel.Cells[row, column++] = hpscore.MxTotalScoreList[mxindex].ToString(Program.sysIni.CountScoreDotCountFormat);
                    }

                }

                excel.Cells[row, column++] = duixiang.DuixiangZongfen.ToString();
                excel.Cells[row, column++] = duixiang.mingci.ToString();

                row++;
            }
        }


        /// <summary>
        /// Starts a hidden Excel instance, writes header and rows into a new workbook and saves it
        /// to fileName. On an exception it shows the message and returns false; the file is opened
        /// with its associated program only on success and when isShowExcle is true.
        /// </summary>
        public bool ExportExcel(string fileName,bool isShowExcle)
        {
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();

            Microsoft.Office.Interop.Excel.Workbook book = excel.Application.Workbooks.Add(true);
            excel.Visible = false;

            try
            {
                CreateExcelHead(excel);
                FillExcel(excel);
               

                // xlNoChange keeps the workbook's access mode as it is.
                book.SaveAs(fileName, AccessMode: Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange);

                book.Saved = true;
                excel.UserControl = false;
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message);
                return false;
            }
            finally {
                // Runs on success and on failure, so the workbook is closed and Excel quits either
                // way; xlDoNotSaveChanges keeps Close from writing the workbook again.
                book.Close(Microsoft.Office.Interop.Excel.XlSaveAction.xlDoNotSaveChanges);
                excel.Quit();
            }

            if (isShowExcle)
            {
                // Opens the saved file through the shell's file association.
                System.Diagnostics.Process.Start(fileName);
            }
            return true;
        }
    }




    /// <summary>
    /// Comparison callbacks for List.Sort: descending by the chosen score, ties ordered by
    /// ascending Dxid.
    /// </summary>
    public class DuixiangAlldefenCompare
    {
        public static int CompareByZuihouZongfenDESC(DuixiangAlldefen obj1, DuixiangAlldefen obj2)
        {
            int result = 0;
            if (obj1.DuixiangZongfen < obj2.DuixiangZongfen)
            {
                result = 1;
            }
            else if (obj1.DuixiangZongfen > obj2.DuixiangZongfen)
            {
                result = -1;
            }
            else if (obj1.Dxid < obj2.Dxid)
            {
                // Equal totals order by Dxid, so two totals of 90 with ids 7 and 3 sort as 3, then
                // 7.
                result = -1;
            }
            else
            {
                result = 1;
            }
            return result;
        }


        /// <summary>
        /// 按照局部分情况降序
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static int CompareByHjfenDESC(DuixiangAlldefen obj1, DuixiangAlldefen obj2)
        {
            int result = 0;
            // Reads the cached CompareHjScore, which SetCompareHj must have set on both records.
            if (obj1.CompareHjScore < obj2.CompareHjScore)
            {
                result = 1;
            }
            else if (obj1.CompareHjScore > obj2.CompareHjScore)
            {
                result = -1;
            }
            else if (obj1.Dxid < obj2.Dxid)
            {
                result = -1;
            }
            else
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// 按照局部分情况降序
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static int CompareByMxfenDESC(DuixiangAlldefen obj1, DuixiangAlldefen obj2)
        {
            int result = 0;
            // Reads CompareMxScore as cached by SetCompareMx on both records.
            if (obj1.CompareMxScore < obj2.CompareMxScore)
            {
                result = 1;
            }
            else if (obj1.CompareMxScore > obj2.CompareMxScore)
            {
                result = -1;
            }
            else if (obj1.Dxid < obj2.Dxid)
            {
                result = -1;
            }
            else
            {
                result = 1;
            }
            return result;
        }

    }
}
