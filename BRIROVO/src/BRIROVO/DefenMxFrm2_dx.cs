/*
 * Fills and edits a score table on a DefenMxFrm2 form. Its three combo boxes choose the objects,
 * the entry of each object's HPScorelist and the MxList detail to show. Init loads the first two
 * boxes from form1's lists, adds a placeholder to each and builds the table columns;
 * comboBox2_selectchange must then refill comboBox3 from the chosen entry. FillListView and
 * ClearScore read the three selections the same way and walk the same nesting of objects, score
 * lists and details. FillListView adds table rows; ClearScore sends zeroed scores through
 * form1.ChangeDefFen, one command per PingweiList entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIROVO
{
    class DefenMxFrm2_dx
    {
        DefenMxFrm2 dfmx2;
        public DefenMxFrm2_dx(DefenMxFrm2 dfmx2)
        {
            this.dfmx2 = dfmx2;
        }

        public void Init()
        {
            dfmx2.comboBox1.DisplayMember = "DxidName";
            dfmx2.comboBox1.ValueMember = "Dxaid";
            List<DuixiangAlldefen> dxlist = dfmx2.form1.AllDuixaingDefen.Items;
            // The placeholder is added only when there is at least one object. With an empty list
            // comboBox1 stays empty, SelectedItem stays null, and FillListView and ClearScore
            // return at once.
            if (dxlist.Count>0)
            {
                // This entry sits at index 0 and is selected below. FillListView and ClearScore
                // treat a selected item whose Dxaid is zero or less as meaning every object in
                // AllDuixaingDefen.
                DuixiangAlldefen dndf = new DuixiangAlldefen(0, 0, null, null, null);
                dfmx2.comboBox1.Items.Add(dndf);
                for (int i = 0; i < dxlist.Count;i++)
                {
                    dfmx2.comboBox1.Items.Add(dxlist[i]);
                }
            }
            if (dfmx2.comboBox1.Items.Count>0)
            {
                dfmx2.comboBox1.SelectedIndex = 0;
            }


            dfmx2.comboBox2.DisplayMember = "Mingcheng";
            dfmx2.comboBox2.ValueMember = "Aid";
            List<Huanjie> hjlist = dfmx2.form1.HuanjieList;
            for (int i = 0; i < hjlist.Count;i++)
            {
                dfmx2.comboBox2.Items.Add(hjlist[i]);
            }
            // Unlike in comboBox1, this placeholder is appended after the real entries, so index 0
            // selects the first real entry whenever HuanjieList is not empty. fill and ClearScore
            // treat a selected entry with Aid 0 as meaning every entry of HPScorelist.
            Huanjie hj = new Huanjie();
            hj.mingcheng = "全部";
            dfmx2.comboBox2.Items.Add(hj);
            if (dfmx2.comboBox2.Items.Count>0)
            {
                dfmx2.comboBox2.SelectedIndex = 0;
            }

            CreateListViewDx();
        }

        /// <summary>
        /// Must run whenever comboBox2's selection changes, because fill reads
        /// comboBox3.SelectedIndex as a position in the chosen entry's MxList.
        /// </summary>
        public void comboBox2_selectchange()
        {
            dfmx2.comboBox3.Items.Clear();
            dfmx2.comboBox3.DisplayMember = "Mingcheng";
            dfmx2.comboBox3.ValueMember = "Aid";

            Huanjie hj;
            if (dfmx2.comboBox2.SelectedItem!=null)
            {
                hj = (Huanjie)dfmx2.comboBox2.SelectedItem;
                // For an entry whose id is 0, comboBox3 gets only the placeholder.
                if (hj.id != 0)
                {
                    for (int i = 0; i < hj.MxList.Count; i++)
                    {
                        dfmx2.comboBox3.Items.Add(hj.MxList[i]);
                    }
                }
            }
            // The placeholder goes last, so the real details occupy indexes 0 to MxList.Count - 1
            // in MxList order. That alignment is what lets fill use SelectedIndex as an MxList
            // index.
            Huanjiemx mx = new Huanjiemx();
            mx.mingcheng = "全部";
            dfmx2.comboBox3.Items.Add(mx);
            if (dfmx2.comboBox3.Items.Count > 0)
            {
                dfmx2.comboBox3.SelectedIndex = 0;
            }
        }

        private void CreateListViewDx()
        {
            // Column order must match the order in which fill adds subitems: four fixed text
            // columns, one score column per PingweiList entry, then highest, lowest, average and
            // total.
            dfmx2.lvDfByDx.Columns.Clear();
            ColumnHeader colhead = new ColumnHeader();
            colhead.Text = "对象号";
            colhead.Width = 60;
            colhead.TextAlign = HorizontalAlignment.Center;
            dfmx2.lvDfByDx.Columns.Add(colhead);
            colhead = new ColumnHeader();
            colhead.Text = "对象名";
            colhead.Width = 60;
            colhead.TextAlign = HorizontalAlignment.Center;
            dfmx2.lvDfByDx.Columns.Add(colhead);
            colhead = new ColumnHeader();
            colhead.Text = "环节名";
            colhead.Width = 60;
            colhead.TextAlign = HorizontalAlignment.Center;
            dfmx2.lvDfByDx.Columns.Add(colhead);
            colhead = new ColumnHeader();
            colhead.Text = "环节明细";
            colhead.Width = 60;
            colhead.TextAlign = HorizontalAlignment.Center;
            dfmx2.lvDfByDx.Columns.Add(colhead);

            // One column per form1.PingweiList entry, titled with its id. fill adds one score per
            // hps.PingweiList entry, so the cells line up only while the two lists have the same
            // length and order.
            for (int i = 0; i < dfmx2.form1.PingweiList.Count; i++)
            {
                colhead = new ColumnHeader();
                colhead.Text = "评委" + dfmx2.form1.PingweiList[i].id.ToString();
                colhead.Width = 60;
                colhead.TextAlign = HorizontalAlignment.Center;
                dfmx2.lvDfByDx.Columns.Add(colhead);
            }
        
            colhead = new ColumnHeader();
            colhead.Text = "最高分";
            colhead.Width = 60;
            colhead.TextAlign = HorizontalAlignment.Center;
            dfmx2.lvDfByDx.Columns.Add(colhead);
            colhead = new ColumnHeader();
            colhead.Text = "最低分";
            colhead.Width = 60;
            colhead.TextAlign = HorizontalAlignment.Center;
            dfmx2.lvDfByDx.Columns.Add(colhead);
            colhead = new ColumnHeader();
            colhead.Text = "平均分";
            colhead.Width = 60;
            colhead.TextAlign = HorizontalAlignment.Center;
            dfmx2.lvDfByDx.Columns.Add(colhead);
            colhead = new ColumnHeader();
            colhead.Text = "总分";
            colhead.Width = 60;
            colhead.TextAlign = HorizontalAlignment.Center;
            dfmx2.lvDfByDx.Columns.Add(colhead);

            // The sorter is attached only once. With its default SortColumn of 0 it orders rows by
            // the first column, which holds the integer object id as text that mySorter can parse.
            if (sorter == null)
            {
                sorter = new mySorter();
                dfmx2.lvDfByDx.ListViewItemSorter = sorter;
                sorter.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            }
        }

        private mySorter sorter;
        /// <summary>
        /// Rebuilds the table from the current selections: every object when the selected one has a
        /// Dxaid of zero or less, otherwise just the selected object. The rows are then sorted in
        /// ascending order of object id.
        /// </summary>
        public void FillListView()
        {
            dfmx2.lvDfByDx.Items.Clear();
            DuixiangAlldefen dxdf = (DuixiangAlldefen)dfmx2.comboBox1.SelectedItem;
            if (dxdf==null)
            {
                return;
            }
            if (dxdf.Dxaid<=0)
            {
                for (int i = 0; i < dfmx2.form1.AllDuixaingDefen.Items.Count; i++)
                {
                    fill(dfmx2.form1.AllDuixaingDefen.Items[i]);
                }
            }
            else
            {
                fill(dxdf);
            }

            dfmx2.lvDfByDx.Sort();
        }

        /// <summary>
        /// Turns the two lower selections into an HPScorelist choice and an MxList index, where -1
        /// means every detail. Example: with three details listed and the second selected, mxidx is
        /// 1 if its Aid is above zero, and only that detail's row is added.
        /// </summary>
        private void fill(DuixiangAlldefen dxdf)
        {
            Huanjie hj = (Huanjie)dfmx2.comboBox2.SelectedItem;
            if (hj == null)
            {
                return;
            }
            Huanjiemx mx = (Huanjiemx)dfmx2.comboBox3.SelectedItem;
            if (mx == null)
            {
                return;
            }
            int mxidx = -1;
            if (mx.Aid > 0)
            {
                mxidx = dfmx2.comboBox3.SelectedIndex;
            }

            if (hj.Aid == 0)
            {
                for (int i = 0; i < dxdf.HPScorelist.Count; i++)
                {
                    fill(dxdf, dxdf.HPScorelist[i],mxidx);
                }
            }
            else
            {
                // hj.Idx is used as a position in this object's HPScorelist, so it must fall
                // within that list for every object being filled.
                fill(dxdf, dxdf.HPScorelist[hj.Idx],mxidx);
            }
        }

        /// <summary>
        /// Adds table rows for one HPScorelist entry: one row per MxList detail when hjmxIdx is
        /// negative, otherwise only the row for that detail.
        /// </summary>
        private void fill(DuixiangAlldefen dxdf, HPScore hps, int hjmxIdx)
        {
            //由于把分数转换为数字，显示的时候会进行一些格式化方式，所以导致了最高分，平均分，最低分有可能少了精度，特别是类似3.3333这种分数的时候
            if (hjmxIdx < 0)
            {
                Huanjie hj = hps.Huanjie;
                for (int i = 0; i < hj.MxList.Count; i++)
                {
                    int dxid = dxdf.Dxid;
                    ListViewItem lvi = new ListViewItem(dxid.ToString());
                    lvi.SubItems.Add(dxdf.DxName);
                    lvi.SubItems.Add(hj.mingcheng);
                    lvi.SubItems.Add(hj.MxList[i].mingcheng);
                    for (int j = 0; j < hps.PingweiList.Count; j++)
                    {
                        // GetScore takes the detail index first and the PingweiList index second.
                        lvi.SubItems.Add(hps.GetScore(i,j).ToString(Program.sysIni.PingWeiScoreDotCountFormat));
                    }
                    int maxTidIndex;
                    lvi.SubItems.Add(hps.GetMxMaxScore(i,out maxTidIndex).ToString(Program.sysIni.PingWeiScoreDotCountFormat));
                    lvi.SubItems.Add(hps.GetMxMinScore(i,out maxTidIndex).ToString(Program.sysIni.PingWeiScoreDotCountFormat));
                    // Highest and lowest use the per-score format from the settings, while average
                    // and total use the count format.
                    lvi.SubItems.Add(hps.GetMxAvageScore(i).ToString(Program.sysIni.CountScoreDotCountFormat));
                    lvi.SubItems.Add(hps.GetMxTotalScore(i).ToString(Program.sysIni.CountScoreDotCountFormat));
                    dfmx2.lvDfByDx.Items.Add(lvi);
                }
            }
            else
            {
                int i = hjmxIdx;
                Huanjie hj = hps.Huanjie;
                int dxid = dxdf.Dxid;
                ListViewItem lvi = new ListViewItem(dxid.ToString());
                lvi.SubItems.Add(dxdf.DxName);
                lvi.SubItems.Add(hj.mingcheng);
                lvi.SubItems.Add(hj.MxList[i].mingcheng);
                for (int j = 0; j < hps.PingweiList.Count; j++)
                {
                    lvi.SubItems.Add(hps.GetScore(i,j).ToString(Program.sysIni.PingWeiScoreDotCountFormat));
                }
                int maxTidIndex;
                lvi.SubItems.Add(hps.GetMxMaxScore(i,out maxTidIndex).ToString(Program.sysIni.PingWeiScoreDotCountFormat));
                lvi.SubItems.Add(hps.GetMxMinScore(i,out maxTidIndex).ToString(Program.sysIni.PingWeiScoreDotCountFormat));
                lvi.SubItems.Add(hps.GetMxAvageScore(i).ToString(Program.sysIni.CountScoreDotCountFormat));
                lvi.SubItems.Add(hps.GetMxTotalScore(i).ToString(Program.sysIni.CountScoreDotCountFormat));
                dfmx2.lvDfByDx.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Zeroes the scores for the same selection that FillListView shows. It does this by
        /// sending replacement score commands, and it does not refresh the table.
        /// </summary>
        public void ClearScore()
        {
            DuixiangAlldefen dxdf = (DuixiangAlldefen)dfmx2.comboBox1.SelectedItem;
            if (dxdf == null)
            {
                return;
            }
            if (dxdf.Dxaid <= 0)
            {
                for (int i = 0; i < dfmx2.form1.AllDuixaingDefen.Items.Count; i++)
                {
                    ClearScore(dfmx2.form1.AllDuixaingDefen.Items[i]);
                }
            }
            else
            {
                ClearScore(dxdf);
            }
        }

        /// <summary>
        /// Reads the selections the same way fill does, including how mxidx and hj.Idx pick the
        /// detail and the HPScorelist entry.
        /// </summary>
        private void ClearScore(DuixiangAlldefen dxdf)
        {
            Huanjie hj = (Huanjie)dfmx2.comboBox2.SelectedItem;
            if (hj == null)
            {
                return;
            }
            Huanjiemx mx = (Huanjiemx)dfmx2.comboBox3.SelectedItem;
            if (mx == null)
            {
                return;
            }
            int mxidx = -1;
            if (mx.Aid > 0)
            {
                mxidx = dfmx2.comboBox3.SelectedIndex;
            }

            if (hj.Aid == 0)
            {
                for (int i = 0; i < dxdf.HPScorelist.Count; i++)
                {
                    ClearScore(dxdf, dxdf.HPScorelist[i], mxidx);
                }
            }
            else
            {
                ClearScore(dxdf, dxdf.HPScorelist[hj.Idx], mxidx);
            }
        }

        /// <summary>
        /// Sends one command per PingweiList entry; each command carries that entry's tid and a
        /// full set of MxList.Count scores.
        /// </summary>
        private void ClearScore(DuixiangAlldefen dxdf, HPScore hps, int hjmxIdx)
        {
            if (hjmxIdx < 0)
            {
                // The object is looked up by Dxid because ChangeDefFen takes the object itself,
                // not its score summary.
                Duixiang dx = dfmx2.form1.GetDuixiangObjByid(dxdf.Dxid);
                Huanjie hj = hps.Huanjie;
                for (int i = 0; i < hps.PingweiList.Count; i++)
                {
                    RallaVel.CPWCMD_SORCEMA_OBJ obj = new RallaVel.CPWCMD_SORCEMA_OBJ();
                    obj.ptype = (int)RallaVel.CP_TYPE.CPDATA_DSCORE;
                    obj.pcmd = (int)RallaVel.CPWCMD.CPWCMD_LOAD_SORCEMA;
                    // sorcecount ends equal to MxList.Count, and fsorce is expected to hold at
                    // least that many values.
                    obj.sorcecount = 0;
                    for (int j = 0; j < hj.MxList.Count; j++)
                    {
                        obj.fsorce[j] = 0;
                        obj.sorcecount++;
                    }
                    obj.tid = hps.PingweiList[i].tid;
                    dfmx2.form1.ChangeDefFen(dx, hj, obj);
                }
            }
            else
            {
                Duixiang dx = dfmx2.form1.GetDuixiangObjByid(dxdf.Dxid);
                Huanjie hj = hps.Huanjie;
                for (int i = 0; i < hps.PingweiList.Count; i++)
                {
                    RallaVel.CPWCMD_SORCEMA_OBJ obj = new RallaVel.CPWCMD_SORCEMA_OBJ();
                    obj.ptype = (int)RallaVel.CP_TYPE.CPDATA_DSCORE;
                    obj.pcmd = (int)RallaVel.CPWCMD.CPWCMD_LOAD_SORCEMA;
                    obj.sorcecount = 0;
                    for (int j = 0; j < hj.MxList.Count; j++)
                    {
                        // Only the chosen detail is zeroed; the other details are resent with
                        // their current scores so the command keeps them. Example: with scores 8,
                        // 7 and 9 and hjmxIdx 1, the command carries 8, 0 and 9.
                        if (j == hjmxIdx)
                        {
                            obj.fsorce[j] = 0.0f;
                        }
                        else
                        {
                            // Here j is the detail index and i is the PingweiList index, the same
                            // argument order GetScore uses in fill.
                            obj.fsorce[j] = (float)hps.GetScore(j, i);
                        }
                        obj.sorcecount++;
                    }
                    obj.tid = hps.PingweiList[i].tid;
                    dfmx2.form1.ChangeDefFen(dx, hj, obj);
                }
            }
            
        }

    }
}
