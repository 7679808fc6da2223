/*
 * Shows judge scores for each round item and contestant in listView2 of a DefenMxFrm2, and moves
 * those scores to and from Excel. Init fills the judge and round combos and builds the columns.
 * comboBox5_selectchange refills the item combo from the chosen round. FillListView reads all
 * three selections and calls fill once for each judge it covers. ListViewExportExcel writes any
 * list view's visible columns to a new workbook through Excel automation. PWImportExcelfile reads
 * a sheet in the same layout back through OLE DB, hands each contestant's scores to
 * form1.ChangeDefFen, and reports the outcome through RevPOBJThread.SetFinishMsg on the form's
 * handle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Templet;
using System.Data;
using System.Data.OleDb;
using Driver;
using Tools;
using RallaVel;

using Excel = Microsoft.Office.Interop.Excel;

namespace BRIROVO
{
    class DefenMxFrm2_pw
    {
        /// <summary>
        /// Form whose controls this class fills; its form1 supplies the judge, round and score
        /// lists that every method reads.
        /// </summary>
        DefenMxFrm2 dfmx2;
        /// <summary>
        /// Path stored by PWImportExcelfile so that the static import routine can read it from the
        /// instance passed as its object parameter.
        /// </summary>
        string PWimportExcelfile;
        public DefenMxFrm2_pw(DefenMxFrm2 dfmx2)
        {
            this.dfmx2 = dfmx2;
        }
        /// <summary>
        /// The judge combo gets a blank new Pingwei first, and only when judges exist; FillListView
        /// treats a judge id of 0 or less as every judge. The round combo instead gets its 全部 entry
        /// last, so index 0 selects the first real round, and 全部 is selected only when no rounds
        /// exist.
        /// </summary>
        public void Init()
        {
            dfmx2.cbxPwId.DisplayMember = "PingweiIdName";
            dfmx2.cbxPwId.ValueMember = "Idx";
            List<Pingwei> pwlist = dfmx2.form1.PingweiList;

            if (pwlist.Count > 0)
            {
                Pingwei all = new Pingwei();
                dfmx2.cbxPwId.Items.Add(all);
                for (int i = 0; i < pwlist.Count; i++)
                {
                    dfmx2.cbxPwId.Items.Add(pwlist[i]);
                }

            }
            if (dfmx2.cbxPwId.Items.Count > 0)
            {
                dfmx2.cbxPwId.SelectedIndex = 0;
            }
            dfmx2.comboBox5.DisplayMember = "Mingcheng";
            dfmx2.comboBox5.ValueMember = "Aid";
            List<Huanjie> hjlist = dfmx2.form1.HuanjieList;
            for (int i = 0; i < hjlist.Count; i++)
            {
                dfmx2.comboBox5.Items.Add(hjlist[i]);
            }
            // fill treats a round id of 0 as every round; this entry sets only its name.
            Huanjie hjall = new Huanjie();
            hjall.mingcheng = "全部";
            dfmx2.comboBox5.Items.Add(hjall);
            if (dfmx2.comboBox5.Items.Count > 0)
            {
                dfmx2.comboBox5.SelectedIndex = 0;
            }
            // Columns are built from the contestants present now, and fill adds one score per
            // current contestant, so the two stay aligned only while that list is unchanged.
            CreateListViewPw();
        }
        /// <summary>
        /// A real round (id not 0) contributes its MxList in order, so an index in this combo
        /// equals the item's position in MxList, which FillListView passes on to fill. 全部 goes
        /// last, and if the round is 全部 or has no items it is the only entry.
        /// </summary>
        public void comboBox5_selectchange()
        {
            dfmx2.comboBox4.Items.Clear();
            dfmx2.comboBox4.DisplayMember = "Mingcheng";
            dfmx2.comboBox4.ValueMember = "Aid";
            if (dfmx2.comboBox5.SelectedItem != null)
            {
                Huanjie hj = (Huanjie)dfmx2.comboBox5.SelectedItem;
                if (hj.id != 0)
                {
                    for (int i = 0; i < hj.MxList.Count; i++)
                    {
                        dfmx2.comboBox4.Items.Add(hj.MxList[i]);
                    }
                }
            }
            // FillListView tells this entry apart from a real item because its aid is not greater
            // than 0.
            Huanjiemx all = new Huanjiemx();
            all.mingcheng = "全部";
            dfmx2.comboBox4.Items.Add(all);
            if (dfmx2.comboBox4.Items.Count > 0)
            {
                dfmx2.comboBox4.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Column order must match the subitems fill adds: judge id, judge name, round name, item
        /// name, then one 选手 column per contestant in AllDuixaingDefen order. Every width is
        /// non-zero, so ListViewExportExcel exports all of them.
        /// </summary>
        private void CreateListViewPw()
        {
            dfmx2.listView2.Columns.Clear();
            ColumnHeader ch = new ColumnHeader();
            ch.Text = "评委号";
            ch.Width = 60;
            ch.TextAlign = HorizontalAlignment.Center;
            dfmx2.listView2.Columns.Add(ch);

            ch = new ColumnHeader();
            ch.Text = "评委名";
            ch.Width = 60;
            ch.TextAlign = HorizontalAlignment.Center;
            dfmx2.listView2.Columns.Add(ch);

            ch = new ColumnHeader();
            ch.Text = "环节名";
            ch.Width = 80;
            ch.TextAlign = HorizontalAlignment.Center;
            dfmx2.listView2.Columns.Add(ch);

            ch = new ColumnHeader();
            ch.Text = "环节明细";
            ch.Width = 80;
            ch.TextAlign = HorizontalAlignment.Center;
            dfmx2.listView2.Columns.Add(ch);

            for (int i = 0; i < dfmx2.form1.AllDuixaingDefen.Items.Count; i++)
            {
                ch = new ColumnHeader();
                ch.Text = "选手" + dfmx2.form1.AllDuixaingDefen.Items[i].Dxid.ToString();
                ch.Width = 60;
                ch.TextAlign = HorizontalAlignment.Center;
                dfmx2.listView2.Columns.Add(ch);
            }

        }

        /// <summary>
        /// If any of the three combos has no selection, the list stays empty, so Init and
        /// comboBox5_selectchange must have run first.
        /// </summary>
        public void FillListView()
        {
            dfmx2.listView2.Items.Clear();
            Pingwei pw = (Pingwei)dfmx2.cbxPwId.SelectedItem;
            if (pw == null)
            {
                return;
            }
            Huanjie hj = (Huanjie)dfmx2.comboBox5.SelectedItem;
            if (hj == null)
            {
                return;
            }
            Huanjiemx hjmx = (Huanjiemx)dfmx2.comboBox4.SelectedItem;
            if (hjmx == null)
            {
                return;
            }
            // The item filter is the combo index, not aid, because fill compares it with positions
            // in each round's MxList. Example: selecting the third item of a round gives 2, so
            // only MxList[2] is listed; 全部 keeps -1 and lists every item.
            int hjmxcode = -1;
            if (hjmx.aid > 0)
            {
                hjmxcode = dfmx2.comboBox4.SelectedIndex;
            }
            // A judge id of 0 or less, as on the blank first entry, runs fill for each judge in
            // PingweiList, so the rows come grouped by judge.
            if (pw.id <= 0)
            {
                for (int i = 0; i < dfmx2.form1.PingweiList.Count; i++)
                {
                    fill(dfmx2.form1.PingweiList[i], hj.id, hjmxcode);
                }
            }
            else
            {
                fill(pw, hj.id, hjmxcode);
            }
        }

        /// <summary>
        /// Adds one row per round and item pair that passes the filters: round id 0 means every
        /// round, and an item index below 0 means every item. Example: two judges, all rounds and
        /// one round with 3 items give 6 rows. Rounds are filtered by id, but scores are looked up
        /// by Idx for both round and judge, while the first column shows the judge's Id.
        /// </summary>
        private void fill(Pingwei pingwei, int hjid, int hjmxidx)
        {
            for (int i = 0; i < dfmx2.form1.HuanjieList.Count; i++)
            {
                Huanjie hj = dfmx2.form1.HuanjieList[i];
                if (hjid == 0 || hjid == hj.id)
                {
                    for (int imx = 0; imx < hj.MxList.Count; imx++)
                    {
                        if (hjmxidx < 0 || hjmxidx == imx)
                        {
                            Huanjiemx hjmx = hj.MxList[imx];
                            ListViewItem lvi = new ListViewItem(pingwei.Id.ToString());
                            lvi.SubItems.Add(pingwei.mingcheng);
                            lvi.SubItems.Add(hj.mingcheng);
                            lvi.SubItems.Add(hjmx.mingcheng);
                            List<DuixiangAlldefen> duilist = dfmx2.form1.AllDuixaingDefen.Items;
                            for (int id = 0; id < duilist.Count; id++)
                            {
                                DuixiangAlldefen d = duilist[id];

                                HPScore hpadf = d.GetHPScore(hj.Idx);
                                // Each cell is contestant d's score from this judge for the item
                                // at position imx, formatted with PingWeiScoreDotCountFormat.
                                double value = hpadf.GetScore(imx, pingwei.Idx);
                                lvi.SubItems.Add(value.ToString(Program.sysIni.PingWeiScoreDotCountFormat));

                            }
                            dfmx2.listView2.Items.Add(lvi);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Static so that any list view can be exported; dfmx2 is used only for the cursor. Headers
        /// go to row 1 and items start at row 2. A column of width 0 is skipped without leaving a
        /// gap, because icol advances only when a cell is written. Example: widths 60, 0, 80 put
        /// the first and third headers in columns A and B.
        /// </summary>
        public static void ListViewExportExcel(string PWexportExcelfile, DefenMxFrm2 dfmx2, ListView listView)
        {
            Excel.Application xlapp = null;
            Excel.Workbook objBook = null;
            bool BRetSucc = false;
            try
            {
                dfmx2.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Created directly (the class of CLSID 00024500-...-000000000046): Mono has no COM activation.
                xlapp = new Excel.Application();
                if (xlapp == null)
                {
                    MessageBox.Show("导出失败！请先安装office2003级以上版本!");
                    return;
                }
                objBook = xlapp.Application.Workbooks.Add(true);
                xlapp.Visible = false;
                int icol = 1;
                for (int i = 0; i < listView.Columns.Count; i++)
                {
                    if (listView.Columns[i].Width > 0)
                    {
                        xlapp.Cells[1, icol++] = listView.Columns[i].Text;
                    }
                }
                int irow = 2;

                for (int i = 0; i < listView.Items.Count; i++)
                {
                    ListViewItem lvi = listView.Items[i];
                    icol = 1;
                    // Subitem j is tested against column j's width, so each row drops the same
                    // hidden columns as the header.
                    for (int j = 0; j < lvi.SubItems.Count; j++)
                    {
                        if (listView.Columns[j].Width > 0)
                        {
                            xlapp.Cells[irow, icol++] = lvi.SubItems[j].Text;
                        }
                    }
                    irow++;
                }
                objBook.SaveAs(PWexportExcelfile, Type.Missing,
                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                    Excel.XlSaveAsAccessMode.xlNoChange,
                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                objBook.Saved = true;
                xlapp.UserControl = false;
                BRetSucc = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (xlapp != null)
                {
                    // The workbook is closed only when Add made one; the handle is read before Quit.
                    if (objBook != null)
                        objBook.Close(Excel.XlSaveAction.xlDoNotSaveChanges, Type.Missing, Type.Missing);
                    int hWnd = xlapp.Hwnd;
                    xlapp.Quit();
                    OfficeHelper.KillSpecialExcel(new IntPtr(hWnd));
                }
                dfmx2.Cursor = System.Windows.Forms.Cursors.Default;
                // The result box comes after cleanup; on an exception, its message is shown first
                // and then 导出失败.
                if (BRetSucc)
                {
                    MessageBox.Show("导出成功！");
                }
                else
                {
                    MessageBox.Show("导出失败！");
                }
            }
        }


        /// <summary>
        /// Runs the import on the calling thread. The wait cursor is not reset here; the import's
        /// last step calls SetFinishMsg with WM_DEFENMX_FINISH and the form's handle.
        /// </summary>
        public void PWImportExcelfile(string PWimportExcelfile)
        {
            this.PWimportExcelfile = PWimportExcelfile;
            dfmx2.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            PWImportExcelfileThreadfunc(this);
        }

        /// <summary>
        /// Takes an Object so that it matches the ParameterizedThreadStart signature. The .xls is
        /// opened through Jet OLE DB 4.0, and Sheet1 is queried once per judge and round pair by
        /// 评委号 and 环节名, the layout that ListViewExportExcel writes.
        /// </summary>
        public static void PWImportExcelfileThreadfunc(Object param)
        {
            DefenMxFrm2_pw t = (DefenMxFrm2_pw)param;
            OleDbConnection dbconn=null;
            bool BRetSucc = false;
            try
            {
                string strConn = "Provider = Microsoft.Jet.OLEDB.4.0 ; Data Source = " + t.PWimportExcelfile + ";Extended Properties=Excel 8.0";
                dbconn = new OleDbConnection(strConn);
                dbconn.Open();
                List<Pingwei> pwlist=t.dfmx2.form1.PingweiList;
                List<Huanjie> hjlist=t.dfmx2.form1.HuanjieList;

                for (int i = 0; i < pwlist.Count;i++ )
                {
                    Pingwei pw = pwlist[i];
                    for (int j = 0; j < hjlist.Count; j++)
                    {
                        Huanjie hj = hjlist[j];
                        string comstr = "select * from  [Sheet1$] Where 评委号= ? and  环节名=?";
                        DataTable dt = GetDataTable(dbconn, comstr, pw.id, hj.mingcheng ?? string.Empty);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // From column 4 on, each column is a contestant, and its heading minus
                            // the first two characters is the contestant id, so 选手12 gives 12. A
                            // heading whose remainder is not a number throws and ends the whole
                            // import; an id that form1 does not know is skipped.
                            for (int ic = 4; ic < dt.Columns.Count; ic++)
                            {
                                string s = dt.Columns[ic].Caption.Substring(2, dt.Columns[ic].Caption.Length - 2);
                                Duixiang dx=t.dfmx2.form1.GetDuixiangObjByid(int.Parse(s));
                                if(dx==null)
                                {
                                    continue;
                                }
                                CPWCMD_SORCEMA_OBJ f = new CPWCMD_SORCEMA_OBJ();
                                f.ptype = 35;
                                f.pcmd = 50;
                                f.sorcecount = 0;
                                // Rows are matched to item positions by the 环节明细 text in column 3,
                                // and a row with an unknown name is ignored. A cell that does not
                                // parse leaves that score 0; sorcecount counts the matched rows.
                                for (int ir = 0; ir < dt.Rows.Count; ir++)
                                {
                                    int mxid = IndexOfHuanjieMx(hj, dt.Rows[ir][3].ToString());
                                    if (mxid >= 0)
                                    {
                                        float.TryParse(dt.Rows[ir][ic].ToString(), out f.fsorce[mxid]);
                                        f.sorcecount++;
                                    }
                                }
                                f.tid = pw.tid;
                                // Scores passed here before a later failure stay applied; only the
                                // flag sent at the end reflects the failure.
                                t.dfmx2.form1.ChangeDefFen(dx, hj, f);
                            }
                        }
                    }
                }
                BRetSucc = true;
            }
            catch (Exception)
            {
                BRetSucc = false;
            }
            finally
            {
                // The connection is closed before the result is reported: flag 1 on success, 0 on
                // any exception.
                if (dbconn != null)
                {
                    dbconn.Close();
                }
                if (BRetSucc)
                {
                    RevPOBJThread.SetFinishMsg(t.dfmx2.Handle, DefenMxFrm2.WM_DEFENMX_FINISH, 1, 0);
                }
                else
                {
                    RevPOBJThread.SetFinishMsg(t.dfmx2.Handle, DefenMxFrm2.WM_DEFENMX_FINISH, 0, 0);
                }
            }
        }

        /// <summary>
        /// Returns null on any failure, and the caller treats that like an empty result.
        /// </summary>
        private static DataTable GetDataTable(OleDbConnection dbconn, String sql, params object[] args)
        {
            try
            {
                OleDbDataAdapter da = new OleDbDataAdapter(sql, dbconn);
                for (int i = 0; i < args.Length; i++)
                {
                    // OLE DB fills ? placeholders by position, so parameters must be added in the
                    // order of the query's ? marks; the @p names play no part.
                    da.SelectCommand.Parameters.AddWithValue("@p" + i, args[i]);
                }
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataTable dt = ds.Tables[0];
                return dt;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the position of the first item whose name equals the text exactly, or -1; with
        /// duplicate names, only the first can receive scores.
        /// </summary>
        private static int IndexOfHuanjieMx(Huanjie hj,string mxmingcheng)
        {
            for (int i = 0;i<hj.MxList.Count;i++ )
            {
                if (hj.MxList[i].mingcheng == mxmingcheng)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
