/*
 * Drives the contest timer and the score and ranking displays of the main form. A start click
 * reads the timer settings from the JISHIQI0 ini section into fields and starts either the digit
 * display or the clock display, chosen by jstype. timer2_Tick then routes each tick to
 * NumberDaojishiTick or ClockDaojishiTick, which count timersec up to seconds or down to zero,
 * switch colours and sounds at the reminder seconds, and restore the buttons when time is up. The
 * score buttons recount the selected object's scores and take them from the selected detail item
 * or from the judges' overall scores; they show the maximum, minimum, average or total in the
 * score windows and flash the matching judges. Other handlers load the ranking and award
 * templates, clear all scores, and open the projection, detail and export windows, all sharing
 * selDuixiang, selHuanjie, allDuixaingDefen, pingweiList and one sound player.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using Templet;




namespace BRIROVO
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// 数字计时时钟事件
        /// </summary>
        private void NumberDaojishiTick()
        {
            // Until the digit display window has been created there is nothing to update, so the
            // tick is ignored.
            if (daojishiFrmImpl == null)
                return;

            // forward is 1 for counting up and -1 for counting down, as set by the direction
            // checkbox. Counting up runs timersec from 0 to seconds.
            if (forward >= 0)
            {
                // Once timersec has reached seconds this branch does nothing, so any further ticks
                // leave the display unchanged.
                if (timersec < seconds)
                {
                    timersec++;
                    // On reaching the target it shows the final value, stops timer2, hides the
                    // window if auto close is on, restores the start and pause buttons and plays
                    // the end sound. For example, with seconds 60 the tick that moves timersec
                    // from 59 to 60 ends the run here.
                    if (timersec == seconds)
                    {
                        //结束显示
                        daojishiFrmImpl.SetValues(timersec, this.JsShowColr);
                        //关闭计时器
                        this.timer2.Stop();
                        //是否自动关闭计时器窗口
                        if (bJSQAutoClose)
                            daojishiFrmImpl.Show(false);

                        //计时开始按钮
                        this.btnStartOrStopJishi.Text = "计时开始";
                        //暂停/继续按钮
                        this.button12.Enabled = false;
                        // The pause caption is restored so the next run starts in the running
                        // state. The caption is also what button12_Click tests.
                        this.button12.Text = "暂停";

                        //播放声音
                        PlaySound(Soundfile);
                        return;
                    }
                    else
                    {

                        // Reminder seconds are compared with timersec itself. When counting up
                        // they mark elapsed seconds, and when counting down they mark remaining
                        // seconds. The first match wins, so if two reminder values are equal only
                        // the earlier branch fires.
                        if (timersec == TishiSeconds)
                        {
                            // The reminder colour is stored in JsShowColr, so every later tick
                            // keeps drawing in it until the next reminder matches or a new start
                            // resets it to JsNomalColr.
                            JsShowColr = this.TishiColor;
                            daojishiFrmImpl.SetValues(timersec, this.JsShowColr);
                            // PlaySound uses PlaySync, so this tick handler waits until the
                            // reminder sound has finished before returning.
                            PlaySound(TishiSoundfile);
                            return;
                        }
                        else if (timersec == TishiSeconds2)
                        {
                            JsShowColr = this.TishiColor2;
                            daojishiFrmImpl.SetValues(timersec, this.JsShowColr);
                            PlaySound(TishiSoundfile2);
                        }
                        else if (timersec == TishiSeconds3)
                        {
                            JsShowColr = this.TishiColor3;
                            daojishiFrmImpl.SetValues(timersec, this.JsShowColr);
                            PlaySound(TishiSoundfile3);
                        }
                        else
                        {
                            // On an ordinary tick the number is redrawn in whatever colour the
                            // last reminder left in JsShowColr.
                            daojishiFrmImpl.SetValues(timersec, this.JsShowColr);
                        }
                    }
                }

            }
            else
            {

                // Counting down: timersec starts at seconds and stops at 0. A value already at 0
                // leaves nothing to do.
                if (timersec > 0)
                {
                    timersec--;
                    // Same end sequence as the count-up branch, triggered when the remaining time
                    // reaches zero. With seconds 30 the run ends on the 30th tick.
                    if (timersec == 0)
                    {
                        //结束显示
                        daojishiFrmImpl.SetValues(timersec, this.JsShowColr);
                        //关闭计时器
                        timer2.Stop();
                        //是否自动关闭计时器窗口
                        if (bJSQAutoClose)
                            daojishiFrmImpl.Show(false);

                        //计时开始按钮
                        this.btnStartOrStopJishi.Text = "计时开始";
                        //暂停/继续按钮
                        this.button12.Enabled = false;
                        this.button12.Text = "暂停";

                        //播放声音
                        PlaySound(Soundfile);

                        return;
                    }
                    else
                    {

                        // When counting down with seconds 60 and txseconds 5, this matches on the
                        // tick that leaves 5 seconds remaining, i.e. the 55th tick.
                        if (timersec == TishiSeconds)
                        {
                            JsShowColr = this.TishiColor;
                            daojishiFrmImpl.SetValues(timersec, this.JsShowColr);
                            PlaySound(TishiSoundfile);
                            return;
                        }
                        else if (timersec == TishiSeconds2)
                        {
                            JsShowColr = this.TishiColor2;
                            daojishiFrmImpl.SetValues(timersec, this.JsShowColr);
                            PlaySound(TishiSoundfile2);
                        }
                        else if (timersec == TishiSeconds3)
                        {
                            JsShowColr = this.TishiColor3;
                            daojishiFrmImpl.SetValues(timersec, this.JsShowColr);
                            PlaySound(TishiSoundfile3);
                        }
                        else
                        {
                            daojishiFrmImpl.SetValues(timersec, this.JsShowColr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 电子钟计时开始
        /// </summary>
        private void StartClockDaojishi()
        {

            // The clock window is created on first use and then reused for every later start. The
            // two strings are passed to its constructor as they stand.
            if (daojishiClockFrmImpl == null)
            {
                daojishiClockFrmImpl = new ClockFrmImpl(this, "JSCLOCK0", "JSCLOCK1");
            }
            // Clock settings are reloaded on every start, so changes made between runs take
            // effect.
            daojishiClockFrmImpl.LoadConfig();
            this.timer2.Start();
            // The clock face is reset to a fixed start value at midnight. Each tick then calls
            // AddTimeSecond from there.
            DateTime defaultTime = new DateTime(2004, 1, 1, 0, 0, 0);
            daojishiClockFrmImpl.SetNowTime(defaultTime);
            daojishiClockFrmImpl.Show(true);
        }


        /// <summary>
        /// 电子钟计时停止
        /// </summary>
        private void StopClockDaojishi(bool hidewnd)
        {
            // Stopping the player first ends any looping reminder sound started in clock mode;
            // PlaySoundLooping keeps playing until Stop is called.
            PlaySoundStop();
            this.timer2.Stop();
            if (daojishiClockFrmImpl != null)
            {
                // hidewnd lets a caller stop the count but keep the clock on screen. The window
                // object is kept either way, so the next start reuses it.
                if (hidewnd)
                    daojishiClockFrmImpl.Show(false);
            }



        }


        /// <summary>
        /// 电子时钟计时
        /// </summary>
        private void ClockDaojishiTick()
        {
            if (daojishiClockFrmImpl == null)
                return;
            if (forward >= 0)
            {
                if (timersec < seconds)
                {
                    timersec++;
                    // AddTimeSecond is called in both directions, so the clock face moves forward
                    // on every tick even when counting down. Only timersec follows the chosen
                    // direction.
                    daojishiClockFrmImpl.AddTimeSecond();
                    // Invalidate requests a repaint so the new time is drawn.
                    daojishiClockFrmImpl.Invalidate();
                    if (timersec == seconds)
                    {
                        //关闭计时器
                        this.timer2.Stop();
                        //是否自动关闭计时器窗口
                        if (bJSQAutoClose)
                            daojishiClockFrmImpl.Show(false);

                        //计时开始按钮
                        this.btnStartOrStopJishi.Text = "计时开始";
                        //暂停/继续按钮
                        this.button12.Enabled = false;
                        this.button12.Text = "暂停";
                        // Unlike the digit mode, the clock mode also disables the reset button
                        // when time is up.
                        this.button13.Enabled = false;
                        //播放声音
                        PlaySound(Soundfile);

                        return;
                    }
                    else
                    {

                        if (timersec == TishiSeconds)
                        {
                            // The clock mode checks only the first reminder second. It starts the
                            // reminder sound looping, and the loop lasts until the end sound,
                            // pause, resume, reset or stop calls player.Stop.
                            PlaySoundLooping(TishiSoundfile);
                        }
                    }

                }

            }
            else
            {

                if (timersec > 0)
                {
                    timersec--;
                    daojishiClockFrmImpl.AddTimeSecond();
                    daojishiClockFrmImpl.Invalidate();
                    if (timersec == 0)
                    {
                        //关闭计时器
                        timer2.Stop();
                        //是否自动关闭计时器窗口
                        if (bJSQAutoClose)
                            daojishiClockFrmImpl.Show(false);

                        //计时开始按钮
                        this.btnStartOrStopJishi.Text = "计时开始";
                        //暂停/继续按钮
                        this.button12.Enabled = false;
                        this.button12.Text = "暂停";
                        this.button13.Enabled = false;

                        //播放声音
                        PlaySound(Soundfile);

                        return;
                    }
                    else
                    {


                        if (timersec == TishiSeconds)
                        {
                            // Same looping reminder as the count-up branch, here matched against
                            // the remaining seconds.
                            PlaySoundLooping(TishiSoundfile);
                        }

                    }

                }
            }
        }




        #region 计时

        /// <summary>
        /// 正计时倒记时
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Checked means count up (1) and unchecked means count down (-1). The value is written
            // at once to JISHIQI0/forward in the ini file.
            if (chekforward.Checked)
                this.forward = 1;
            else
                this.forward = -1;

            //保存到配置文件中
            Program.sysIni.iniFiles.WriteInteger("JISHIQI0", "forward", forward);
        }

        /// <summary>
        /// 单击计时开始和停止按钮
        /// </summary>
        private void btnStartOrStopJishi_Click(object sender, EventArgs e)
        {
            // The button caption doubles as the running-state flag, so the caption strings must
            // match exactly in every place that sets or tests them.
            if (btnStartOrStopJishi.Text == "计时开始")
            {
                // seconds must parse as an integer. On failure the run is not started, but
                // int.TryParse has already set seconds to 0.
                if (!int.TryParse(textBox1.Text, out seconds))
                {
                    MessageBox.Show("倒计时时间输入错误!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //如果正计时从零开始,倒记时从seconds开始
                timersec = (forward >= 0 ? 0 : seconds);

                // jstype is read once here and kept for stop, reset and tick routing. Changing it
                // in the ini while a run is going has no effect until the next start.
                jstype = Program.sysIni.iniFiles.ReadInteger("JISHIQI0", "jstype", 0);

                #region 计时到时声音
                // A configured sound that does not exist on disk becomes an empty path, which
                // PlaySound treats as silence.
                Soundfile = Program.sysIni.iniFiles.ReadSoundFile("JISHIQI0", "sound", "时间到声音.wav");
                if (!File.Exists(Soundfile))
                    Soundfile = string.Empty;
                #endregion

                //提示秒数和声音
                TishiSeconds = Program.sysIni.iniFiles.ReadInteger("JISHIQI0", "txseconds", 5);
                // Each of the three reminder points has its own second value, sound and colour.
                // The second values default to 5, 6 and 7.
                TishiSoundfile = Program.sysIni.iniFiles.ReadSoundFile("JISHIQI0", "tssound", "提醒声音.wav");
                if (!File.Exists(TishiSoundfile))
                    TishiSoundfile = string.Empty;
                //提示颜色
                TishiColor = Program.sysIni.iniFiles.ReadARGB("JISHIQI0", "fontColorARGB", Color.Red);

                TishiSeconds2 = Program.sysIni.iniFiles.ReadInteger("JISHIQI0", "txseconds2", 6);
                TishiSoundfile2 = Program.sysIni.iniFiles.ReadSoundFile("JISHIQI0", "tssound2", "提醒声音.wav");
                if (!File.Exists(TishiSoundfile2))
                    TishiSoundfile2 = string.Empty;
                //提示颜色
                TishiColor2 = Program.sysIni.iniFiles.ReadARGB("JISHIQI0", "fontColorARGB2", Color.Red);

                TishiSeconds3 = Program.sysIni.iniFiles.ReadInteger("JISHIQI0", "txseconds3", 7);
                TishiSoundfile3 = Program.sysIni.iniFiles.ReadSoundFile("JISHIQI0", "tssound3", "提醒声音.wav");
                if (!File.Exists(TishiSoundfile3))
                    TishiSoundfile3 = string.Empty;
                //提示颜色
                TishiColor3 = Program.sysIni.iniFiles.ReadARGB("JISHIQI0", "fontColorARGB3", Color.Red);


                JsNomalColr = Program.sysIni.iniFiles.ReadARGB("JISHIQI0", "JsNomalColr", Color.Yellow);
                // Each run starts in the normal colour, replacing any reminder colour left from
                // the previous run.
                JsShowColr = JsNomalColr;

                //自动关闭计时
                bJSQAutoClose = Program.sysIni.iniFiles.ReadBool("JISHIQI0", "autoclose", false);


                //数字钟
                if (jstype == 0)
                {
                    //启动数字钟
                    StartNumberDaojishi();
                }
                else
                {
                    //启动电子钟
                    StartClockDaojishi();

                }

                // Pause and reset are enabled only while a run is in progress.
                btnStartOrStopJishi.Text = "计时停止";
                button12.Enabled = true;
                button13.Enabled = true;
            }
            else
            {
                //数字钟
                if (jstype == 0)
                {
                    // Stopping follows the jstype read at start, so it always matches the display
                    // that was started.
                    StopNumberDaojishi(true);
                }
                else
                {
                    StopClockDaojishi(true);
                }
                // The buttons return to the same idle state that a finished count leaves them in.
                btnStartOrStopJishi.Text = "计时开始";
                button12.Enabled = false;
                button12.Text = "暂停";
                button13.Enabled = false;

            }

        }

        /// <summary>
        /// 单击计时暂停和继续按钮
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            // Pause and resume only stop or start timer2 while timersec is kept, so resuming
            // continues from the same second. A looping reminder sound is stopped either way.
            if (button12.Text == "暂停")
            {
                timer2.Stop();
                button12.Text = "继续";
                PlaySoundStop();

            }
            else
            {
                timer2.Start();
                button12.Text = "暂停";
                PlaySoundStop();
            }
        }

        /// <summary>
        /// 计时复位按钮事件
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            // Reset stops sound and timer, then restores the input box and direction checkbox from
            // the values used at the last start.
            PlaySoundStop();
            //要关闭计时器
            timer2.Stop();

            // The box shows seconds as last parsed. After a failed parse this is 0.
            textBox1.Text = seconds.ToString();
            // A forward value of 1 ticks the checkbox; -1 clears it.
            chekforward.Checked = (forward > 0 ? true : false);
            //如果正计时从零开始,倒记时从seconds开始
            timersec = forward >= 0 ? 0 : seconds;

            // The normal colour is read fresh from the ini before the digit display is redrawn at
            // the reset value.
            JsNomalColr = Program.sysIni.iniFiles.ReadARGB("JISHIQI0", "JsNomalColr", Color.Yellow);

            // Which window is reset depends on the last jstype, so the matching window must have
            // been created by an earlier start.
            if (jstype == 0)
            {
                daojishiFrmImpl.SetValues(timersec, JsNomalColr);
            }
            else
            {
                //电子钟复位
                DateTime defaultTime = new DateTime(2004, 1, 1, 0, 0, 0);
                daojishiClockFrmImpl.SetNowTime(defaultTime);
            }

            // The buttons are put back into the idle state before the display window is hidden.
            this.btnStartOrStopJishi.Text = "计时开始";
            this.button12.Enabled = false;
            this.button13.Enabled = false;

            //关闭计时器显示窗口
            if (jstype == 0)
                daojishiFrmImpl.Show(false);
            else
                daojishiClockFrmImpl.Show(false);

        }

        /// <summary>
        /// 计时器tick时间
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            //数字钟
            if (jstype == 0)
            {
                // jstype 0 selects the digit display; any other value selects the clock display.
                NumberDaojishiTick();
            }
            else
            {
                ClockDaojishiTick();
            }
        }

        /// <summary>
        /// Every sound helper shares this one player, so starting any sound first cuts off whatever
        /// was playing.
        /// </summary>
        private void PlaySoundStop()
        {
            player.Stop();
        }

        /// <summary>
        /// SoundLocation is assigned only when the path differs, so repeating the same file does
        /// not reset the player's source. PlayLooping repeats until player.Stop.
        /// </summary>
        private void PlaySoundLooping(string sfile)
        {
            player.Stop();
            if (player.SoundLocation != sfile)
                player.SoundLocation = sfile;
            player.PlayLooping();
        }
        /// <summary>
        /// An empty path is skipped after stopping, so an unconfigured sound still silences any
        /// loop. PlaySync returns only when playback ends, which blocks the UI thread for the
        /// length of the file.
        /// </summary>
        private void PlaySound(string sfile)
        {
            player.Stop();
            if (!string.IsNullOrEmpty(sfile))
            {
                if (player.SoundLocation != sfile)
                    player.SoundLocation = sfile;
                player.PlaySync();
            }
        }


        #endregion


        /// <summary>
        /// 加载排行帮模版,显示排行榜
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            // Any open score windows are hidden before the ranking is shown.
            btnCloseScoreWnd_Click(sender, e);
            // The template is reloaded only when the configured file differs from the one already
            // loaded. A failed load shows a message and leaves the ranking unshown.
            string tplfile = Program.sysIni.iniFiles.ReadTplFileNme("PHB", "tmpfile", "排行榜.tpl");
            if (phbFrmImpl.CurrTempFile != tplfile)
            {
                if (!phbFrmImpl.LoadTplfile(tplfile))
                {
                    MessageBox.Show("加载排行帮模版失败");
                    return;
                }
            }
            // The sort order and whether objects with a zero total are left out both come from the
            // system settings.
            PHBSortKey sortKey = Program.sysIni.GetPhbSortkey();
            bool b_exclude_0_DuixiangZongfen = Program.sysIni.Getphb_exclude_0_DuixiangZongfen();
            List<DuixiangAlldefen> list = allDuixaingDefen.Queryphb(sortKey, b_exclude_0_DuixiangZongfen);

            // The ranking data is set first, then both page texts are filled from index properties
            // that the ranking window exposes.
            phbFrmImpl.SetPhbdata(list);
            phbFrmImpl.SetPageText(phbFrmImpl.DuixaingDefenEndIdx);
            phbFrmImpl.SetPageText_zhphb(phbFrmImpl.Dfstartidx_zhuphb);
            // The window is shown only if it is hidden, then repainted and brought to front so an
            // already open ranking picks up the new data.
            if (!phbFrmImpl.IsShow())
                phbFrmImpl.Show(true);
            phbFrmImpl.InvalidateTempeltPane();
            phbFrmImpl.Activate();

            // The score display buttons are disabled once the ranking is up. The award and
            // projection handlers do the same.
            btnMaxScore.Enabled = false;
            btnMinScore.Enabled = false;
            btnAverageScore.Enabled = false;
            btnTotleScore.Enabled = false;
            button6.Enabled = false;
        }


        
        /// <summary>
        /// Fills the award list from BanjiangList.LoadFile, shows each item's bjName and selects
        /// the first item when there is one.
        /// </summary>
        private void phbBnjiangList_Load()
        {
            this.phbBnjiangList.DisplayMember = "bjName";
            BRIROVO.Phb.Banjiang.BanjiangList banjiangList = BRIROVO.Phb.Banjiang.BanjiangList.LoadFile();
            this.phbBnjiangList.DataSource = banjiangList.Bindlist;

            //缺省值
            if (phbBnjiangList.Items.Count > 0)
            {
                phbBnjiangList.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 进入颁奖程序
        /// </summary>
        private void btnBangjiang_Click(object sender, EventArgs e)
        {
            // Without a selected award item nothing is loaded.
            if (phbBnjiangList.SelectedIndex < 0)
            {
                MessageBox.Show("请选择颁奖项目!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The data source is the Bindlist assigned in phbBnjiangList_Load, so the selected
            // index maps directly to a BanjiangItem.
            BindingList<BRIROVO.Phb.Banjiang.BanjiangItem> banjiangItemlist = (BindingList<BRIROVO.Phb.Banjiang.BanjiangItem>)phbBnjiangList.DataSource;
            BRIROVO.Phb.Banjiang.BanjiangItem banjiangItem = banjiangItemlist[phbBnjiangList.SelectedIndex];

            // The award view uses its own template under PHBbanjiang, loaded only when it differs
            // from the current one.
            string tplfile = Program.sysIni.iniFiles.ReadTplFileNme("PHBbanjiang", "tmpfile", "排行榜颁奖.tpl");
            if (phbFrmImpl.CurrTempFile != tplfile)
            {
                if (!phbFrmImpl.LoadTplfile(tplfile))
                {
                    MessageBox.Show("加载排行榜颁奖模板失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            PHBSortKey sortKey = Program.sysIni.GetPhbSortkey();
            // The award ranking always keeps objects with a zero total, while the plain ranking
            // follows the setting.
            List<DuixiangAlldefen> list = allDuixaingDefen.Queryphb(sortKey, false);

            // The chosen award item is passed with the ranking so the window can lay out that
            // award.
            phbFrmImpl.SetPhbdataBangjaing(list, banjiangItem);
            phbFrmImpl.SetPageText(phbFrmImpl.DuixaingDefenEndIdx);
            if (!phbFrmImpl.IsShow())
                phbFrmImpl.Show(true);
            phbFrmImpl.InvalidateTempeltPane();
            phbFrmImpl.Activate();

            btnMaxScore.Enabled = false;
            btnMinScore.Enabled = false;
            btnAverageScore.Enabled = false;
            btnTotleScore.Enabled = false;
            button6.Enabled = false;
        }

        #region 排位显示
        /// <summary>
        /// 得到当前选择的huanjiemx
        /// </summary>
        /// <param name="idx">huanjiemx中的idx</param>
        private Huanjiemx GetSelHjmx(out int idx)
        {
            // When nothing is selected in cbxHjmx_list, idx is -1 and the result null. Otherwise
            // idx is the combo index, which the score queries use as the detail item index.
            idx = -1;
            if (this.cbxHjmx_list.SelectedIndex < 0)
            {
                return null;
            }
            idx = this.cbxHjmx_list.SelectedIndex;
            return (Huanjiemx)this.cbxHjmx_list.Items[idx];
        }
        /// <summary>
        /// 得到最高分
        /// </summary>
        /// <param name="rcount">true重新计数</param>
        public double GetMaxScore(bool rcount)
        {
            // Returns 0 when no object or no round is selected.
            if (selDuixiang == null)
            {
                return 0;
            }
            if (selHuanjie == null)
            {
                return 0;
            }

            Huanjiemx selHjmx = null;
            int hjmxidx = -1;
            string hjname = string.Empty;
            int aid = -1;
            // The maximum comes from the selected detail item only when the checkbox is ticked and
            // an item is selected. Otherwise it is the judges' overall maximum for the round.
            if (this.checkboxPfmx.Checked)
            {
                selHjmx = GetSelHjmx(out hjmxidx);
            }
            double maxscore = 0;
            int mMaxIndex = -1;
            if (selHjmx != null)
            {
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                // With rcount true the object's scores are recalculated before they are read.
                if (rcount)
                    da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                // The detail maximum is looked up by the combo index of the selected item.
                // mMaxIndex receives the position of the top judge.
                maxscore = hpscore.GetMxMaxScore(hjmxidx, out mMaxIndex);
                hjname = selHjmx.mingcheng;
                aid = selHjmx.aid;
            }
            else
            {
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                if (rcount)
                    da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                maxscore = hpscore.GetPwMaxScore(out mMaxIndex);
            }
            return maxscore;
        }

        /// <summary>
        ///  显示最高分
        /// </summary>
        private void btnMaxScore_Click(object sender, System.EventArgs e)
        {
            // The display handlers show a message and stop when no object is selected; the getter
            // methods return 0 instead.
            if (this.selDuixiang == null)
            {
                MessageBox.Show("请选择对象！");
                return;
            }
            if (this.selHuanjie == null)
            {
                MessageBox.Show("请选择环节！");
                return;
            }

            Huanjiemx selHjmx = null;
            int hjmxidx = -1;
            string hjname = string.Empty;
            int aid = 0;
            if (this.checkboxPfmx.Checked)
            {
                selHjmx = GetSelHjmx(out hjmxidx);
            }
            double maxscore = 0;
            int mMaxIndex = -1;
            if (selHjmx != null)
            {
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                // Count is always called here, so the shown value reflects the latest entered
                // scores.
                da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                maxscore = hpscore.GetMxMaxScore(hjmxidx, out mMaxIndex);
                hjname = selHjmx.mingcheng;
                aid = selHjmx.aid;
            }
            else
            {
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                maxscore = hpscore.GetPwMaxScore(out mMaxIndex);
            }

            //显示最高分editbox  
            string tilename = sFrmImps2.GetTitleText(ScoreFrmImpls.sKey.maxscorename, hjname);
            // The score is formatted with the configured decimal format. aid is 0 for the overall
            // score and the detail item's aid otherwise.
            sFrmImps2.Show(ScoreFrmImpls.sKey.maxscorename, aid, tilename, maxscore.ToString(Program.sysIni.CountScoreDotCountFormat));

            // mMaxIndex is used as an index into pingweiList to find the judge to flash, so score
            // positions follow pingweiList order.
            raceFramImpl.FlashPingweipingfenMax(pingweiList[mMaxIndex].aid);

            // Plays sys\sysmusic\最高分.wav under the program folder when it exists. PlaySound blocks
            // until it ends.
            string sfile = Application.StartupPath + @"\sys\sysmusic\最高分.wav";
            if (System.IO.File.Exists(sfile))
                PlaySound(sfile);
        }

        /// <summary>
        /// 闪动最高分，先加载模板再闪
        /// </summary>
        private void button28_Click(object sender, System.EventArgs e)
        {
            // GetShowHJMxfenTmp supplies the race template window. If it returns null nothing
            // happens.
            RaceFramImpl impl = this.GetShowHJMxfenTmp();
            if (impl == null)
            {
                return;
            }
            impl.SetPwpfMxzfcDysuijiEnable(false);
            // A null sender to the _call method suppresses its message boxes and its sound,
            // leaving only the flashing.
            button28_Click_call(sender, impl);
        }

        /// <summary>
        /// 闪动最高分
        /// </summary>
        private void button28_Click_call(object sender, RaceFramImpl impl)
        {
            if (this.selDuixiang == null)
            {
                if (sender != null)
                {
                    MessageBox.Show("请选择对象！");
                }
                return;
            }
            if (this.selHuanjie == null)
            {
                if (sender != null)
                {
                    MessageBox.Show("请选择环节！");
                }
                return;
            }


            Huanjiemx selHjmx = null;
            int hjmxindex = -1;
            if (this.checkboxPfmx.Checked)
            {
                selHjmx = GetSelHjmx(out hjmxindex);
            }
            if (selHjmx != null)
            {
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);

                // removeMaxMinScoreCount is how many top and bottom scores the detail item drops.
                // At 0 there is nothing to flash, so the method stops.
                if (selHjmx.removeMaxMinScoreCount == 0)
                {
                    if (sender != null)
                    {
                        MessageBox.Show("该明细去掉最低最高分个数为0");
                    }
                    return;
                }

                int[] arr2;
                double[] harr;
                // arr2 receives the positions of the dropped highest scores, each used below as a
                // pingweiList index, and harr receives their values.
                hpscore.GetMxMaxScore(hjmxindex, selHjmx.removeMaxMinScoreCount, out arr2, out harr);

                if (arr2.Length > 0)
                {
                    // Positions become judge aids. For example, arr2 {2, 5} yields the aids of
                    // pingweiList[2] and pingweiList[5].
                    int[] aidArr = new int[arr2.Length];
                    for (int i = 0; i < arr2.Length; i++)
                    {
                        aidArr[i] = this.pingweiList[arr2[i]].aid;
                    }
                    // The flash colour is read from ScoreTempeltShow/maxcolor in sys.inf, with
                    // orange as the default.
                    Color color = IniFileHelper.GetColor(string.Empty, "sys.inf", "ScoreTempeltShow", "maxcolor", Color.Orange);
                    impl.FlashPingweipingfenMaxColor(aidArr, hjmxindex, color);

                    if (sender != null)
                    {
                        string sfile = Application.StartupPath + @"\sys\sysmusic\最高分.wav";
                        if (System.IO.File.Exists(sfile))
                            PlaySound(sfile);
                    }
                }

            }
            else
            {
                // Without a selected detail item, the round's first detail item sets how many
                // scores are dropped. The judges' overall scores are then flashed on detail row 0,
                // so MxList must not be empty.
                selHjmx = this.selHuanjie.MxList[0];
                hjmxindex = 0;
                if (selHjmx.removeMaxMinScoreCount == 0)
                {
                    if (sender != null)
                    {
                        MessageBox.Show("该明细去掉最低最高分个数为0");
                    }
                    return;
                }


                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                int[] arr2;
                double[] harr;
                hpscore.GetPwMaxScore(selHjmx.removeMaxMinScoreCount, out arr2, out harr);

                if (arr2.Length > 0)
                {
                    int[] aidArr = new int[arr2.Length];
                    for (int i = 0; i < arr2.Length; i++)
                    {
                        aidArr[i] = this.pingweiList[arr2[i]].aid;
                    }
                    Color color = IniFileHelper.GetColor(string.Empty, "sys.inf", "ScoreTempeltShow", "maxcolor", Color.Orange);
                    impl.FlashPingweipingfenMaxColor(aidArr, 0, color);

                    if (sender != null)
                    {
                        string sfile = Application.StartupPath + @"\sys\sysmusic\最高分.wav";
                        if (System.IO.File.Exists(sfile))
                            PlaySound(sfile);
                    }

                }
            }
        }
        /// <summary>
        /// 获得最低分
        /// </summary>
        /// <param name="rcount">true重新计数</param>
        public double GetMinScore(bool rcount)
        {

            if (selDuixiang == null)
            {
                return 0;
            }
            if (selHuanjie == null)
            {
                return 0;
            }

            Huanjiemx selHjmx = null;
            int hjmxidx = -1;
            if (this.checkboxPfmx.Checked)
            {
                selHjmx = GetSelHjmx(out hjmxidx);
            }
            double minscore = 0;
            int mptIndex = -1;
            string hjname = string.Empty;
            if (selHjmx != null)
            {
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                if (rcount)
                    da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                // Same choice as GetMaxScore: the minimum of the selected detail item when one is
                // selected, otherwise the judges' overall minimum.
                minscore = hpscore.GetMxMinScore(hjmxidx, out mptIndex);
                hjname = selHjmx.mingcheng;
                int aid = selHjmx.aid;
            }
            else
            {
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                if (rcount)
                    da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                minscore = hpscore.GetPwMinScore(out mptIndex);
            }
            return minscore;
        }

        /// <summary>
        ///  显示最低分
        /// </summary>
        private void btnMinScore_Click(object sender, System.EventArgs e)
        {
            if (this.selDuixiang == null)
            {
                MessageBox.Show("请选择对象！");
                return;
            }

            if (this.selHuanjie == null)
            {
                MessageBox.Show("请选择环节！");
                return;
            }


            Huanjiemx selHjmx = null;
            int hjmxidx = -1;
            if (this.checkboxPfmx.Checked)
            {
                selHjmx = GetSelHjmx(out hjmxidx);
            }
            int mptIndex = -1;
            double minscore = 0;
            string hjname = string.Empty;
            int aid = 0;
            if (selHjmx != null)
            {
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                minscore = hpscore.GetMxMinScore(hjmxidx, out mptIndex);
                hjname = selHjmx.mingcheng;
                aid = selHjmx.aid;
            }
            else
            {
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                // The position of the lowest judge is returned in mptIndex.
                minscore = hpscore.GetPwMinScore(out mptIndex);
            }
            //显示最低分
            string tilename = sFrmImps2.GetTitleText(ScoreFrmImpls.sKey.minscorename, hjname);
            sFrmImps2.Show(ScoreFrmImpls.sKey.minscorename, aid, tilename, minscore.ToString(Program.sysIni.CountScoreDotCountFormat));

            // mptIndex indexes pingweiList to find the lowest judge to flash.
            raceFramImpl.FlashPingweipingfenMin(pingweiList[mptIndex].aid);

            string sfile = Application.StartupPath + @"\sys\sysmusic\最低分.wav";
            if (System.IO.File.Exists(sfile))
                PlaySound(sfile);
        }

        /// <summary>
        /// 闪动最低分，先加载模板再闪
        /// </summary>
        private void button29_Click(object sender, System.EventArgs e)
        {
            RaceFramImpl impl = this.GetShowHJMxfenTmp();
            if (impl == null)
            {
                return;
            }
            impl.SetPwpfMxzfcDysuijiEnable(false);
            this.button29_Click_call(sender, impl);
        }
        /// <summary>
        /// 闪动最低分
        /// </summary>
        private void button29_Click_call(object sender, RaceFramImpl impl)
        {
            if (this.selDuixiang == null)
            {
                if (sender != null)
                {
                    MessageBox.Show("请选择对象！");
                }
                return;
            }


            if (this.selHuanjie == null)
            {
                if (sender != null)
                {
                    MessageBox.Show("请选择环节！");
                }
                return;
            }

            Huanjiemx selHjmx = null;
            int hjmxindex = -1;
            int[] intarray;
            double[] hjmarray;
            // Here the selection check is part of the condition, so a ticked checkbox with no
            // selected item falls back to the first detail item.
            if (this.checkboxPfmx.Checked && this.cbxHjmx_list.SelectedIndex >= 0)
            {

                selHjmx = GetSelHjmx(out hjmxindex);
                if (selHjmx.removeMaxMinScoreCount == 0)
                {
                    if (sender != null)
                    {
                        MessageBox.Show("该明细去掉最低最高分个数为0");
                    }
                    return;
                }
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                // intarray receives the positions of the dropped lowest scores for the selected
                // item.
                hpscore.GetMxMinScore(hjmxindex, selHjmx.removeMaxMinScoreCount, out intarray, out hjmarray);

            }
            else
            {
                hjmxindex = 0;
                selHjmx = this.selHuanjie.MxList[0];
                if (selHjmx.removeMaxMinScoreCount == 0)
                {
                    if (sender != null)
                    {
                        MessageBox.Show("该明细去掉最低最高分个数为0");
                    }
                    return;
                }
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                hpscore.GetPwMinScore(selHjmx.removeMaxMinScoreCount, out intarray, out hjmarray);
            }

            // Both branches share this tail: positions are mapped to judge aids and flashed in the
            // ScoreTempeltShow/mincolor colour.
            if (intarray.Length > 0)
            {
                int[] aidArr = new int[intarray.Length];
                for (int i = 0; i < intarray.Length; i++)
                {
                    aidArr[i] = this.pingweiList[intarray[i]].aid;
                }
                Color color = IniFileHelper.GetColor(string.Empty, "sys.inf", "ScoreTempeltShow", "mincolor", Color.Orange);
                // hjmxindex is 0 in the fallback branch, so the overall case flashes detail row 0.
                impl.FlashPingweipingfenMinColor(aidArr, hjmxindex, color);

                if (sender != null)
                {
                    string sfile = Application.StartupPath + @"\sys\sysmusic\最低分.wav";
                    if (System.IO.File.Exists(sfile))
                        PlaySound(sfile);
                }
            }


        }

        /// <summary>
        /// 平均分
        /// </summary>
        private void btnAverageScore_Click(object sender, System.EventArgs e)
        {
            if (this.selDuixiang == null)
            {
                MessageBox.Show("请选择对象！");
                return;
            }

            if (this.selHuanjie == null)
            {
                MessageBox.Show("请选择环节！");
                return;
            }

            Huanjiemx selHjmx = null;
            int hjmxidx = -1;
            string hjname = string.Empty;
            int aid = 0;
            if (this.checkboxPfmx.Checked)
            {
                selHjmx = GetSelHjmx(out hjmxidx);
            }
            double avgscore = 0;
            if (selHjmx != null)
            {
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                // The average comes from the selected detail item's scores, or from
                // GetAvgePwMinScore over the judges' overall scores. No judge is flashed for the
                // average.
                avgscore = hpscore.GetMxAvageScore(hjmxidx);
                hjname = selHjmx.mingcheng;
                aid = selHjmx.aid;
            }
            else
            {
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                avgscore = hpscore.GetAvgePwMinScore();
            }
            //显示平均分
            string tilename = sFrmImps2.GetTitleText(ScoreFrmImpls.sKey.avgscorenmae, hjname);
            // The average uses its own score window key and title, with aid 0 when no detail item
            // is chosen.
            sFrmImps2.Show(ScoreFrmImpls.sKey.avgscorenmae, aid, tilename, avgscore.ToString(Program.sysIni.CountScoreDotCountFormat));


        }

        /// <summary>
        /// 总分
        /// </summary>
        private void btnTotleScore_Click(object sender, System.EventArgs e)
        {
            if (this.selDuixiang == null)
            {
                MessageBox.Show("请选择对象！");
                return;
            }

            if (this.selHuanjie == null)
            {
                MessageBox.Show("请选择环节！");
                return;
            }

            Huanjiemx selHjmx = null;
            int hjmxidx = -1;
            string hjname = string.Empty;
            int aid = 0;
            if (this.checkboxPfmx.Checked)
            {
                selHjmx = GetSelHjmx(out hjmxidx);
            }
            double totlescore = 0;
            if (selHjmx != null)
            {
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                // The total is the selected detail item's total, or the judges' overall total for
                // the round when no item is chosen.
                totlescore = hpscore.GetMxTotalScore(hjmxidx);
                hjname = selHjmx.mingcheng;
                aid = selHjmx.aid;
            }
            else
            {
                DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
                da.Count();
                HPScore hpscore = da.FindHPScoreByIdx(this.selHuanjie.Idx);
                totlescore = hpscore.GetTotalPwScore();
            }


            //显示总分
            string tilename = sFrmImps2.GetTitleText(ScoreFrmImpls.sKey.totalscorename, hjname);
            sFrmImps2.Show(ScoreFrmImpls.sKey.totalscorename, aid, tilename, totlescore.ToString(Program.sysIni.CountScoreDotCountFormat));
        }


        /// <summary>
        /// 显示最后得分
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
            if (this.selDuixiang == null)
            {
                MessageBox.Show("请选择对象！");
                return;
            }
            // The final score is the object's DuixiangZongfen after recounting. No round selection
            // is needed.
            DuixiangAlldefen da = this.allDuixaingDefen.FindBydxaid(this.selDuixiang.aid);
            da.Count();
            double zf = da.DuixiangZongfen;

            //显示总分
            string tilename = Program.sysIni.iniFiles.ReadString("ShowScore0", "lastscorename", "最后得分");
            // It reuses the total score window key with aid 0 and a title from
            // ShowScore0/lastscorename, defaulting to 最后得分.
            sFrmImps2.Show(ScoreFrmImpls.sKey.totalscorename, 0, tilename, zf.ToString(Program.sysIni.CountScoreDotCountFormat));
        }



        /// <summary>
        /// 关闭所有明细窗口
        /// </summary>
        private void btnCloseScoreWnd_Click(object sender, System.EventArgs e)
        {
            sFrmImps2.HidAll();
        }


        #endregion

        #region 清空分数,即将所有明细分清空为0

        /// <summary>
        /// Clearing shows 0 in every score window in the configured format, sets
        /// SetUpdateRaceScore, clears the stored detail table and zeroes every object's scores.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e)
        {
            float countscore = 0;

            sFrmImps2.SetAllValuse(countscore.ToString(Program.sysIni.CountScoreDotCountFormat));

            SetUpdateRaceScore = true;
            this.DfTablemx.ClearScore2();
            // Every item in allDuixaingDefen is zeroed, not only the selected object.
            allDuixaingDefen.Items.ForEach(da => da.Zero());

        }
        #endregion




        /// <summary>
        /// 显示投影
        /// </summary>
        private void btnShowTouyingOrClose_Click(object sender, System.EventArgs e)
        {
            // The projection template is loaded only when the configured file differs from the
            // current one. The window is then shown and activated.
            string tplfile = Program.sysIni.iniFiles.ReadTplFileNme("TOUYING", "touyingfile", "启动投影.tpl");
            if (tplfile != touyingFramImpl.CurrTempFile)
            {
                touyingFramImpl.LoadTplfile(tplfile);
            }
            touyingFramImpl.Show(true);
            //闪出 
            touyingFramImpl.Activate();

            btnMaxScore.Enabled = false;
            btnMinScore.Enabled = false;
            btnAverageScore.Enabled = false;
            btnTotleScore.Enabled = false;
            button6.Enabled = false;
        }

        /// <summary>
        /// 强制要重新设置分数明细表
        /// </summary>
        public void InitDefenMxTable()
        {
            // One blank record of 20 floats is reused for every row added. sorcecount tells Add2
            // how many of them the round uses.
            RallaVel.CPWCMD_SORCEMA_OBJ obj = new RallaVel.CPWCMD_SORCEMA_OBJ();
            float[] fs = new float[20];
            obj.fsorce = fs;

            int lineCoutn = this.DfTablemx.GetRecordCount2();
            int maxDxaid = this.DfTablemx.GetMaxaid("aid", "duixiang");
            int maxPwaid = this.DfTablemx.GetMaxaid("aid", "pingwei");
            int maxHjaid = this.DfTablemx.GetMaxaid("aid", "huanjie");
            // The table is rebuilt when it holds more rows than objects × judges × rounds, or when
            // the largest object, judge or round aid differs from the largest one referenced in
            // duixiangDefenMx2. For example, 10 objects, 5 judges and 3 rounds allow 150 rows, so
            // 151 rows trigger a rebuild.
            if (this.DxTable.Rows.Count * pingweiList.Count * huanjieList.Count < lineCoutn
                || maxDxaid != this.DfTablemx.GetMaxaid("dxaid", "duixiangDefenMx2")
                || maxPwaid != this.DfTablemx.GetMaxaid("pwaid", "duixiangDefenMx2")
                || maxHjaid != this.DfTablemx.GetMaxaid("hjaid", "duixiangDefenMx2"))
            {
                // One row is added for each object, judge and round combination, and the max*
                // variables are reused to hold the current aids.
                for (int i = 0; i < this.DxTable.Rows.Count; i++)
                {
                    // Column 0 of each DxTable row is read as the object's aid.
                    maxDxaid = (int)(this.DxTable.Rows[i][0]);//得到对象aid
                    for (int j = 0; j < pingweiList.Count; j++)
                    {
                        maxPwaid = pingweiList[j].aid;
                        for (int k = 0; k < huanjieList.Count; k++)
                        {
                            maxHjaid = huanjieList[k].aid;

                            // The score count is the number of detail items in the round.
                            obj.sorcecount = huanjieList[k].MxList.Count;
                            this.DfTablemx.Add2(maxPwaid, maxDxaid, maxHjaid, obj);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// winform版本明细显示
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            // If the stored handle still names a live window, that window is raised instead of
            // opening another. Flags 3 combine SWP_NOSIZE and SWP_NOMOVE, so its size and position
            // are kept.
            if (WinApi.IsWindow(this.hDefenMxFrm2))
            {
                WinApi.SetWindowPos(this.hDefenMxFrm2, IntPtr.Zero, 0, 0, 0, 0, 3);
                return;
            }

            // The new detail form is shown modeless and owned by this form.
            DefenMxFrm2 frm = new DefenMxFrm2(this);
            frm.Show(this);
        }

        /// <summary>
        /// 按评委导出
        /// </summary>
        private void btnExportByPw_Click(object sender, EventArgs e)
        {
            // The export dialog is modal, so the main form waits until it closes.
            ExportByPingwweiFrmi frm = new ExportByPingwweiFrmi(this);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// winapi版明细
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            // Unlike button7, this opens a new window on every click, with no check for one
            // already open.
            DefenMxFrm frm = new DefenMxFrm(this);
            frm.Show(this);
        }
    }
}
