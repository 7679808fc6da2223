/*
 * Handles the main form's panel buttons: opening the two score windows, showing or hiding parts of
 * their scores, opening configured presentation files, the computer clock, settings, device data
 * download, and the network and middle-server actions. The two score windows dxMxFenFromImpl and
 * dxHJFenFromImpl are prepared by nearly the same sequence: reload the template if the path
 * changed, set the selected Duixiang and Huanjie when the aid differs, reset, recompute values,
 * apply the show mode, then show or refresh. The window opened last is stored in
 * m_currentShowPfImpl. Every score button below reaches it through GetShowHJMxfenTmp, so those
 * buttons do nothing until one window is opened, and again after button8 clears it. Many handlers
 * test sender != null, so calling them with a null sender updates the template without redrawing
 * and without message boxes.
 */
using Driver;
using JSPr;
using MyControls;
using OperatorLog;
using PPTcomcs.PPTcomclient;
using PPTcomcs.ZJPcmd;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Templet;
using RallaVel;
using BRIROVO.NetData;
using BRIROVO.netApp;

namespace BRIROVO
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Closes the score window through btnCloseScoreWnd_Click before validating, so it is
		/// closed even when validation then stops the method.
		/// </summary>
		void button5_Click_1(object sender, EventArgs e)
		{
			btnCloseScoreWnd_Click(sender, e);
			if (cbxDuixiang_duixiang == null)
			{
				MessageBox.Show("请选择对象");
				return;
			}
			if (cbxHuanjie_huanjie == null)
			{
				MessageBox.Show("请选择环节！");
				return;
			}

			//加载模板
			string tmpfn = Program.sysIni.GetMxTplfile();
			// The template is reloaded only when the configured path differs from the loaded one,
			// so repeat clicks skip the file read; a failed load only shows a message and the
			// method goes on with whatever template is already loaded.
			if (tmpfn != dxMxFenFromImpl.CurrTempFile)
			{
				if (!dxMxFenFromImpl.LoadTplfile(tmpfn))
				{
					MessageBox.Show("加载明细模板失败");
				}
			}

			// The null test must come before reading aid; SetDuixiang runs only when nothing is
			// set yet or the combo selection has a different aid.
			if (dxMxFenFromImpl.Duixiang == null || dxMxFenFromImpl.Duixiang.aid != cbxDuixiang_duixiang.aid)
			{
				dxMxFenFromImpl.SetDuixiang(cbxDuixiang_duixiang);
			}
			if (dxMxFenFromImpl.Huanjie == null || dxMxFenFromImpl.Huanjie.aid != cbxHuanjie_huanjie.aid)
			{
				dxMxFenFromImpl.SetCurrentHuanjie(cbxHuanjie_huanjie);
			}

			//排序
			dxMxFenFromImpl.HJSortMingciForTmp();
			// The three ranking sorts run before ResetInitTemplete and before the value updates
			// below.
			dxMxFenFromImpl.MXSortMingciForTmp();
			dxMxFenFromImpl.ZuifenSortMingciForTmp();



			// Template reset comes before Init_NVoteManger, Init_Zhuzi and the value updates, so
			// these act on the freshly reset template.
			dxMxFenFromImpl.ResetInitTemplete();

			Init_NVoteManger();
			Init_Zhuzi(dxMxFenFromImpl);


			dxMxFenFromImpl.UpdateValues_score();
			dxMxFenFromImpl.UpdateValues_HjzuiHouDefeng();
			dxMxFenFromImpl.UpdateValues_ZuihouDefen();

			dxMxFenFromImpl.UpdateDuixiangMingci(null);
			dxMxFenFromImpl.UpdateValues_HjzuiHouDefeng();
			dxMxFenFromImpl.Update_VoteResult_zhu();


			//初始化显示模式
			InitTempletShowMode(dxMxFenFromImpl);
			InitTempletShowMode_zhuzi(dxMxFenFromImpl);

			// Casting both sides to object forces a reference comparison; storing this window
			// makes it the target of the max, min, final and segment buttons.
			if ((object)(m_currentShowPfImpl) != (object)(dxMxFenFromImpl))
			{
				m_currentShowPfImpl = dxMxFenFromImpl;
			}

			// A window already on screen is only redrawn and brought forward; otherwise Show(true)
			// opens it.
			if (dxMxFenFromImpl.IsShow())
			{
				dxMxFenFromImpl.RefreshTempeltPanel();
				dxMxFenFromImpl.Activate();
			}
			else
				dxMxFenFromImpl.Show(true);

			//禁用其他计分按钮
			btnMaxScore.Enabled = false;
			// These stay disabled until button8_Click enables them again.
			btnMinScore.Enabled = false;
			btnAverageScore.Enabled = false;
			btnTotleScore.Enabled = false;
			button6.Enabled = false;
		}

		/// <summary>
		/// Same preparation as button5_Click_1 but for dxHJFenFromImpl with the segment score
		/// template; it does not close the score window first, runs no ranking sorts, adds the dxzh
		/// and dxhj score and name updates, and leaves the other score buttons enabled.
		/// </summary>
		void button17_Click(object sender, EventArgs e)
		{
			if (cbxDuixiang_duixiang == null)
			{
				MessageBox.Show("请选择对象");
				return;
			}
			if (cbxHuanjie_huanjie == null)
			{
				MessageBox.Show("请选择环节！");
				return;
			}

			//加载模板
			string tmpfn = Program.sysIni.GetHjScoreTpfile();
			if (tmpfn != dxHJFenFromImpl.CurrTempFile)
			{
				if (!dxHJFenFromImpl.LoadTplfile(tmpfn))
				{
					MessageBox.Show("加载环节分模板失败");
				}
			}

			if (dxHJFenFromImpl.Duixiang == null || dxHJFenFromImpl.Duixiang.aid != cbxDuixiang_duixiang.aid)
			{
				dxHJFenFromImpl.SetDuixiang(cbxDuixiang_duixiang);
			}
			if (dxHJFenFromImpl.Huanjie == null || dxHJFenFromImpl.Huanjie.aid != cbxHuanjie_huanjie.aid)
			{
				dxHJFenFromImpl.SetCurrentHuanjie(cbxHuanjie_huanjie);
			}


			dxHJFenFromImpl.ResetInitTemplete();

			Init_NVoteManger();
			Init_Zhuzi(dxHJFenFromImpl);

			dxHJFenFromImpl.UpdateValues_score();
			dxHJFenFromImpl.UpdateValues_HjzuiHouDefeng();
			dxHJFenFromImpl.UpdateValues_ZuihouDefen();

			dxHJFenFromImpl.UpdateDuixiangMingci(null);
			dxHJFenFromImpl.Update_dxzhScore();
			dxHJFenFromImpl.Update_dxzhScore_name();
			dxHJFenFromImpl.Update_dxhjScore();
			dxHJFenFromImpl.Update_dxhjScore_name();
			dxHJFenFromImpl.Update_VoteResult_zhu();


			//初始化显示模式
			InitTempletShowMode(dxHJFenFromImpl);
			InitTempletShowMode_zhuzi(dxHJFenFromImpl);
			if ((object)(m_currentShowPfImpl) != (object)(dxHJFenFromImpl))
			{
				m_currentShowPfImpl = dxHJFenFromImpl;
			}
			if (dxHJFenFromImpl.IsShow())
			{
				dxHJFenFromImpl.RefreshTempeltPanel();
				dxHJFenFromImpl.Activate();
			}
			else
				dxHJFenFromImpl.Show(true);
		}

		#region 设置
		/// <summary>
		/// Called by SetFrm through SetFrmChangeHander when a settings tab reports a change; each
		/// case reloads only the affected component, skipping windows not yet created. The hardware
		/// tab relabels btnConnect and reconnects through button16_Click(true); the template and
		/// ranking tabs do nothing here.
		/// </summary>
		private void OnSetFrmChangeHander(emSetTab setTabType)
		{
			switch (setTabType)
			{
				case emSetTab.setTabJishiqi:
					if (daojishiFrmImpl != null)
						daojishiFrmImpl.LoadConfig();

					if (daojishiClockFrmImpl != null)
					{
						daojishiClockFrmImpl.LoadConfig();
						daojishiClockFrmImpl.Invalidate();
					}
					break;
				case emSetTab.setTabFenshu:
					if (sFrmImps2 != null)
						sFrmImps2.UpdateLoadConfig();
					break;
				case emSetTab.setTabFenshuTongji:
					ResultScoreConfig.Load();
					break;
				case emSetTab.setTabYingjian:
					btnConnect.Text = @"断开设备";
					button16_Click(true);
					break;
				case emSetTab.setTabXianshimoban:
					break;
				case emSetTab.setTabPHB:
					break;
			}
		}

		void btnSet_Click(object sender, EventArgs e)
		{
			SetFrm frm = new SetFrm(this);
			frm.SetFrmChangeHander += OnSetFrmChangeHander;

			// While the modal settings form is open the driver is stopped and its received data is
			// routed to the form through SetTest; SetTest(null) afterwards detaches it again.
			if (m_QDriver != null)
			{
				m_QDriver.Stop();
				m_QDriver.SetTest(frm as IDriverRev);
			}

			frm.ShowDialog(this);

			if (m_QDriver != null)
			{
				//手持机在系统设置完成后继续运行
				m_QDriver.SetTest(null);
			}

			if (frm.Is_phbBanjiangPage_Change)
			{
				phbBnjiangList_Load();
			}

			// The network receiver is rebuilt after every settings dialog: when enabled, an
			// existing manager is closed and replaced, and the event handler is attached to the
			// new instance; when disabled, any manager is closed and cleared.
			if (Program.sysIni.IsRevNetData())
			{
				if (m_NetDataManger == null)
					m_NetDataManger = new NetDataManger(this);
				else
				{
					m_NetDataManger.Close();
					m_NetDataManger = null;
					m_NetDataManger = new NetDataManger(this);
				}
				m_NetDataManger.m_AsynRevCOBJEvent += new RallaVel.AsynRevCOBJEvent(AsynRevCOBJEventFunc);
			}
			else
			{
				if (m_NetDataManger != null)
				{
					m_NetDataManger.Close();
					m_NetDataManger = null;
				}
			}
		}

		#endregion

		/// <summary>
		/// Clearing m_currentShowPfImpl turns the score buttons below into no-ops until a score
		/// window is opened again.
		/// </summary>
		void button8_Click(object sender, EventArgs e)
		{
			m_currentShowPfImpl = null;
			//关闭
			raceFramImpl.Show(false);
			touyingFramImpl.Show(false);
			dxMxFenFromImpl.Show(false);
			dxHJFenFromImpl.Show(false);
			phbFrmImpl.Show(false);

			//解除禁用其他计分按钮
			btnStartOrStopJishi.Enabled = true;
			btnMaxScore.Enabled = true;
			btnMinScore.Enabled = true;
			btnAverageScore.Enabled = true;
			btnTotleScore.Enabled = true;
			button6.Enabled = true;
		}

		/// <summary>
		/// Reads a file path from the tabBSXX section of the ini file and opens it maximized with
		/// its associated program; a missing or empty path gives an information message. The four
		/// handlers that follow do the same with other keys.
		/// </summary>
		void button41_Click(object sender, EventArgs e)
		{
			string txbguizhe = Program.sysIni.iniFiles.ReadString(@"tabBSXX", @"txbGuiZhe", @"");
			if (File.Exists(txbguizhe))
			{
				WinApi.ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(txbguizhe), null, null,
					(int)WindowShowStyle.Maximize);
			}
			else
				MessageBox.Show("比赛规则PPT文件不存在!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		void button42_Click(object sender, EventArgs e)
		{
			string txbxsjj = Program.sysIni.iniFiles.ReadString(@"tabBSXX", @"txbXSJJ", @"");

			if (File.Exists(txbxsjj))
			{
				WinApi.ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(txbxsjj), null, null,
					(int)WindowShowStyle.Maximize);
			}
			else
				MessageBox.Show("选手简介PPT文件不存在!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		void button43_Click(object sender, EventArgs e)
		{
			string txbpwjj = Program.sysIni.iniFiles.ReadString(@"tabBSXX", @"txbPWJJ", @"");

			if (File.Exists(txbpwjj))
			{
				WinApi.ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(txbpwjj), null, null,
					(int)WindowShowStyle.Maximize);
			}
			else
				MessageBox.Show("评委简介PPT文件不存在!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		void button44_Click(object sender, EventArgs e)
		{
			// Whether the button text contains the close word is the only on/off state of the
			// clock, so the text set at the end of each branch must stay consistent with this
			// test.
			if (button44.Text.IndexOf("关闭") >= 0)
			{
				// Stop, Dispose and null the timer so a later start creates a fresh one and no
				// tick reaches a hidden clock.
				if (computerClockTimer != null)
				{
					computerClockTimer.Stop();
					computerClockTimer.Dispose();
					computerClockTimer = null;
				}
				if (computerClock != null)
					computerClock.Show(false);

				button44.Text = @"电脑时钟";
			}
			else
			{
				if (computerClock == null)
				{
					// The clock window is created once and reused; the window itself is only
					// hidden when the clock is turned off.
					computerClock = new ClockFrmImpl(this, "COMPUTERCLOCK0", "COMPUTERCLOCK1");
				}

				computerClock.LoadConfig();

				//设置时间
				computerClock.SetNowTime();


				computerClock.Show(true);
				computerClock.Activate();


				// A Windows Forms timer raises Tick on the UI thread, so OnClockComputerTimerTick
				// can change the clock window directly; 1000 ms gives one update per second.
				computerClockTimer = new System.Windows.Forms.Timer();
				computerClockTimer.Interval = 1000;
				computerClockTimer.Tick += OnClockComputerTimerTick;
				computerClockTimer.Start();

				button44.Text = @"关闭电脑时钟";
			}
		}

		/// <summary>
		/// Each tick plays the clock sound, sets the current time, and invalidates the window so it
		/// repaints with the new time.
		/// </summary>
		void OnClockComputerTimerTick(object obj, EventArgs ea)
		{
			computerClock.PlayClockSound();

			//设置时间
			computerClock.SetNowTime();

			computerClock.Invalidate();
		}

		void groubScore_Enter(object sender, EventArgs e)
		{

		}



		void button4_Click_1(object sender, EventArgs e)
		{
			string txbzttjdz = Program.sysIni.iniFiles.ReadString(@"tabBSXX", @"txbZTbj", @"");

			if (File.Exists(txbzttjdz))
			{
				WinApi.ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(txbzttjdz), null, null,
					(int)WindowShowStyle.Maximize);
			}
			else
				MessageBox.Show("主题背景PPT文件不存在!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		void button9_Click(object sender, EventArgs e)
		{
			string txbmtgg = Program.sysIni.iniFiles.ReadString(@"tabBSXX", @"txbMeiTiGuangGao", @"");

			if (File.Exists(txbmtgg))
			{
				WinApi.ShellExecute(IntPtr.Zero, new StringBuilder("Open"), new StringBuilder(txbmtgg), null, null,
					(int)WindowShowStyle.Maximize);
			}
			else
				MessageBox.Show("媒体广告PPT文件不存在!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}



		/// <summary>
		/// Only the Com device type supports download commands; any other type only gets a message.
		/// DevType is read without a null check, so m_QDriver must exist; button10_Click checks
		/// this before opening DownDataFrm.
		/// </summary>
		public void EnterDownData()//设备进入下载模式
		{
			if (m_QDriver.DevType == Devtype.DevtypeCom)
			{
				m_QDriver.Comdev.EnterDownData();
			}
			else
			{
				MessageBox.Show(@"当前设备类型不支持该操作!", "提示", MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
		}

		public void QuitDownData()//设备退出下载模式
		{
			// Clearing downDataFrm makes button10_Click create a new download form the next time.
			downDataFrm = null;
			if (m_QDriver.DevType == Devtype.DevtypeCom)
			{
				m_QDriver.Comdev.QuitDownData();
			}
			else
			{
				MessageBox.Show(@"当前设备类型不支持该操作!", "提示", MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// tid is passed through unchanged to DownDataAll; DownData below adds idx to fetch a
		/// single record.
		/// </summary>
		public void DownDataAll(int tid)//设备全部下载
		{
			if (m_QDriver.DevType == Devtype.DevtypeCom)
			{
				m_QDriver.Comdev.DownDataAll(tid);
			}
			else
			{
				MessageBox.Show(@"当前设备类型不支持该操作!", "提示", MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
		}

		public void DownData(int tid, int idx)//设备一条条下载
		{
			if (m_QDriver.DevType == Devtype.DevtypeCom)
			{
				m_QDriver.Comdev.DownDataOne(tid, idx);
			}
			else
			{
				MessageBox.Show(@"当前设备类型不支持该操作!", "提示", MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
		}

		public void SendHexBuf(char[] phexcharbuf, int buflen)
		{
			if (m_QDriver.DevType == Devtype.DevtypeCom)
			{
				m_QDriver.Comdev.SendHexBuf(phexcharbuf, buflen);
			}
			else
			{
				MessageBox.Show(@"当前设备类型不支持该操作!", "提示", MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Opens the download form only when a driver exists and it is the Com type; the form is
		/// created once and reused until QuitDownData clears it.
		/// </summary>
		void button10_Click(object sender, EventArgs e)
		{
			if (m_QDriver == null)
			{
				MessageBox.Show(@"没有连接设备!", "警告", MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}

			if (m_QDriver.DevType != Devtype.DevtypeCom)
			{
				MessageBox.Show(@"当前设备不支持!", "警告", MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}

			if (downDataFrm == null)
			{
				downDataFrm = new DownDataFrm(this);
			}
			downDataFrm.Show();
		}

		/// <summary>
		/// After TestForm closes, builds a score notification locally and passes it to
		/// AsynRevCOBJEventFunc as if it had come from the network; selHuanjie must be set because
		/// its MxList is read.
		/// </summary>
		void button11_Click(object sender, EventArgs e)
		{
			TestForm frm = new TestForm(this);
			frm.ShowDialog();

			CPWCMD_SORCEMA_OBJ obj = new CPWCMD_SORCEMA_OBJ();
			obj.tid = frm.Tid;
			obj.ptype = (int)cpwcmdtype.PTYPE_NET;
			obj.pcmd = (int)cpwcmdunit_NET.CPWCMD_SORCEMA_NOTIFY;
			obj.sorcecount = 0;
			// One score per item of the selected Huanjie: with 3 items, fsorce[0..2] become 60.66
			// and sorcecount ends at 3. The item count must fit within fsorce.
			for (int i = 0; i < selHuanjie.MxList.Count; i++)
			{
				obj.fsorce[i] = (float)60.66;
				obj.sorcecount++;
			}

			AsynRevCOBJEventFunc(obj);
		}

		void groupBox2_Enter(object sender, EventArgs e)
		{

		}

		void button15_Click(object sender, EventArgs e)
		{
			Form1_SetRegAppRight(Apptype.WRPDlgexe);
		}

		void button14_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Same reconnect call that the hardware settings tab makes.
		/// </summary>
		void button16_Click(object sender, EventArgs e)
		{
			button16_Click(true);
		}

		void btnConnectNetDev_Click(object sender, EventArgs e)
		{
			// The existing network device driver is disconnected, disposed and cleared, and its
			// open flag reset, before QW200_Click runs, so two instances never exist at once.
			if (m_QDrivermAdd != null)
			{
				m_QDrivermAdd.Disconnect();
				m_QDrivermAdd.Dispose();
				m_QDrivermAdd = null;
				m_openQDrivermAdd = false;
			}
			// The cast requires this handler to be raised by a Button.
			Button b = (Button)sender;
			QW200_Click(b);
		}

		/// <summary>
		/// 显示系统操作日志
		/// </summary>
		void btnShowSysLog_Click(object sender, EventArgs e)
		{
			// Height is always computed from m_initsize: collapsed gives the initial height,
			// expanded adds the log panel height plus 5 pixels; either way any manual resize is
			// replaced.
			if (m_logWndExtend)
			{
				m_logWndExtend = false;
				Size = new Size(m_initsize.Width, m_initsize.Height);
			}
			else
			{
				m_logWndExtend = true;
				Size = new Size(m_initsize.Width, m_initsize.Height + m_qdXLog.Height + 5);
			}
		}

		void groupBox1_Enter(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Shows the maximum score in the current score window; the panel is redrawn only when the
		/// window is visible and the call came from a real click, while the sound plays whenever
		/// its file exists.
		/// </summary>
		void button19_Click(object sender, EventArgs e)
		{
			//计算最高分
			var tmp = GetShowHJMxfenTmp();
			if (tmp != null)
			{
				tmp.SetPwpfMxzfcDysuijiEnable(false);
				tmp.Update_MaxScore(true);
				tmp.ShowMaxScore(true);
				if (tmp.IsShow() && sender != null)
				{
					tmp.RefreshTempeltPanel();
				}

				// The sound file is looked up under the sys\sysmusic folder of the application
				// start folder; a missing file is silently skipped.
				var wavname_max = Application.StartupPath + "\\sys\\sysmusic\\最高分.wav";
				if (File.Exists(wavname_max))
				{
					PlaySound(wavname_max);
				}
			}
		}

		/// <summary>
		/// Mirror of button19_Click for the minimum score, with its own sound file.
		/// </summary>
		void button20_Click(object sender, EventArgs e)
		{
			var tmp = GetShowHJMxfenTmp();
			if (tmp != null)
			{
				tmp.SetPwpfMxzfcDysuijiEnable(false);
				tmp.Update_MinScore(true);
				tmp.ShowMinScore(true);
				if (tmp.IsShow() && sender != null)
				{
					tmp.RefreshTempeltPanel();
				}
				var wavname_min = Application.StartupPath + "\\sys\\sysmusic\\最低分.wav";
				if (File.Exists(wavname_min))
				{
					PlaySound(wavname_min);
				}
			}
		}

		/// <summary>
		/// Recomputes and shows the final score. The column value is given DySetup when the setting
		/// enables it, otherwise 0.0f; TryStartDyZhuzi starts only after a visible redraw from a
		/// real click.
		/// </summary>
		void button26_Click(object sender, EventArgs e)
		{
			var tmp = GetShowHJMxfenTmp();
			if (tmp != null)
			{
				tmp.SetPwpfMxzfcDysuijiEnable(false);
				tmp.UpdateValues_ZuihouDefen();
				tmp.Update_dxzhScore();
				tmp.Update_dxhjScore();
				tmp.Show_ZuihouDefen(true);
				if (Program.sysIni.IsDyZuihouf_zhuzi_enable)
				{
					tmp.UpdateValues_ZuiHouDefenValuesZhuzi_static(Program.sysIni.DySetup);
				}
				else
				{
					tmp.UpdateValues_ZuiHouDefenValuesZhuzi_static(0.0f);
				}
				tmp.Show_ZuiHouDefenValuesZhuzi(true);
				if (tmp.IsShow() && sender != null)
				{
					tmp.RefreshTempeltPanel();
					tmp.TryStartDyZhuzi(SysIni.DyUpdateTime);
				}
			}
		}

		/// <summary>
		/// Returns the window set by button5_Click_1 or button17_Click, or null after
		/// button8_Click.
		/// </summary>
		RaceFramImpl GetShowHJMxfenTmp()
		{
			return m_currentShowPfImpl;
		}

		//下面的环节相关按钮显示“脱离主界面”的时侯可用
		void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			// In synchronized mode the four manual show and hide buttons are disabled and all
			// scores are shown at once.
			if (tongbuShow.Checked)//同步显示
			{
				button21.Enabled = false;
				button22.Enabled = false;
				button24.Enabled = false;
				button23.Enabled = false;

				var tmp = GetShowHJMxfenTmp();
				if (tmp != null)
				{
					tmp.UpdateValues_HjzuiHouDefeng();
					tmp.ShowAllfen(true);
					tmp.RefreshTempeltPanel();
				}
			}
		}

		void radioButton2_CheckedChanged(object sender, EventArgs e)
		{
			// Detached mode enables the four manual buttons and hides all scores until they are
			// shown one by one.
			if (radioButton2.Checked)//脱离主界面
			{
				button21.Enabled = true;
				button22.Enabled = true;
				button24.Enabled = true;
				button23.Enabled = true;

				var tmp = GetShowHJMxfenTmp();
				if (tmp != null)
				{
					tmp.ShowAllfen(false);
					if (tmp.IsShow())
					{
						tmp.RefreshTempeltPanel();
					}
				}
			}
		}

		// 环节分
		void button21_Click(object sender, EventArgs e)
		{
			// Shows the segment total for the selected Huanjie; the column value uses DySetup when
			// enabled, otherwise 0.0f, the same way button26_Click does.
			if (selHuanjie == null)
				return;

			var tmp = GetShowHJMxfenTmp();
			if (tmp != null && selHuanjie != null)
			{
				tmp.UpdateValues_HjzuiHouDefeng();
				tmp.ShowHjMxzf(selHuanjie, true);
				if (Program.sysIni.IsDyHjf_zhuzi_enable)
				{
					tmp.UpdateValues_HjzuiHouDefeng_zhu_static(Program.sysIni.DySetup);
				}
				else
				{
					tmp.UpdateValues_HjzuiHouDefeng_zhu_static(0.0f);
				}
				tmp.Show_HjzuiHouDefeng_zhu(selHuanjie, true);
				if (tmp.IsShow() && sender != null)
				{
					tmp.RefreshTempeltPanel();
					tmp.TryStartDyZhuzi(SysIni.DyUpdateTime);
				}
			}
		}

		// 明细分
		void button24_Click(object sender, EventArgs e)
		{
			// Without a selected Huanjie the message appears only for a real click. With no item
			// selected the message appears but execution goes on and the negative iid is passed to
			// ShowHjMxf and Show_MXzuiHouDefeng_zhu.
			if (selHuanjie == null)
			{
				if (sender != null)
					MessageBox.Show("请选择环节！");
				return;
			}
			int iid;
			Huanjiemx mx = GetSelHjmx(out iid);
			if (iid < 0 && sender != null)
			{
				MessageBox.Show("请选择明细！");
			}

			var tmp = GetShowHJMxfenTmp();
			if (tmp != null && selHuanjie != null)
			{
				tmp.UpdateValues_HjzuiHouDefeng();
				tmp.ShowHjMxf(selHuanjie, true, iid);
				if (Program.sysIni.IsDyMxf_zhuzi_enable)
				{
					tmp.UpdateValues_MXzuiHouDefeng_zhu_static(Program.sysIni.DySetup);
				}
				else
				{
					tmp.UpdateValues_MXzuiHouDefeng_zhu_static(0.0f);
				}
				tmp.Show_MXzuiHouDefeng_zhu(selHuanjie, true, iid);
				if (tmp.IsShow() && sender != null)
				{
					tmp.RefreshTempeltPanel();
					tmp.TryStartDyZhuzi(SysIni.DyUpdateTime);
				}
			}
		}

		//隐藏，环节分
		void button22_Click(object sender, EventArgs e)
		{
			// Hides the segment total; a null sender changes the template without redrawing.
			if (selHuanjie == null)
				return;

			var tmp = GetShowHJMxfenTmp();
			if (tmp != null && selHuanjie != null)
			{
				tmp.ShowHjMxzf(selHuanjie, false);
				if (sender != null)
				{
					tmp.RefreshTempeltPanel();
				}
			}
		}

		//隐藏明细分
		void button23_Click(object sender, EventArgs e)
		{

			// Hides every item score of the selected Huanjie whatever item is selected; the
			// selection is only used for the message.
			int iid;
			Huanjiemx mx = GetSelHjmx(out iid);
			if (iid < 0 && sender != null)
			{
				MessageBox.Show("请选择明细！");
			}

			var tmp = GetShowHJMxfenTmp();
			if (tmp != null && selHuanjie != null)
			{
				tmp.ShowHjAllMxf(selHuanjie, false);
				if (sender != null)
				{
					tmp.RefreshTempeltPanel();
				}
			}
		}

		/// <summary>
		/// Hides all scores and the final score, and always redraws.
		/// </summary>
		void button27_Click(object sender, EventArgs e)
		{
			var tmp = GetShowHJMxfenTmp();
			if (tmp != null && selHuanjie != null)
			{
				tmp.ShowAllfen(false);
				tmp.Show_ZuihouDefen(false);
				tmp.RefreshTempeltPanel();
			}
		}

		/// <summary>
		/// Requests scoring data for the selected object and Huanjie ids; button32_Click makes the
		/// same call with zeros in these places.
		/// </summary>
		void button31_Click(object sender, EventArgs e)
		{


			if (m_NetDataManger == null)
			{
				MessageBox.Show("没有启用接收网络数据功能！");
				return;
			}
			if (selDuixiang == null)
			{
				MessageBox.Show("请选择对象！");
				return;
			}

			if (selHuanjie == null)
			{
				MessageBox.Show("请选择环节！");
				return;
			}
			m_NetDataManger.AsyncDownPfData(1, selDuixiang.id, 0, selHuanjie.id, 1);
		}

		void button32_Click(object sender, EventArgs e)
		{
			if (m_NetDataManger == null)
			{
				MessageBox.Show("没有启用接收网络数据功能！");
				return;
			}

			m_NetDataManger.AsyncDownPfData(0, 0, 0, 0, 1);
		}

		void button33_Click(object sender, EventArgs e)
		{
			if (m_NetDataManger == null)
			{
				MessageBox.Show("没有启用接收网络数据功能！");
				return;
			}

			m_NetDataManger.ShowLog();
		}

		void cbxHjmx_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A left click below the last item clears the selection. The item area is PWPHIGHT times
		/// the item count high: with PWPHIGHT 20 and 3 items it is 60 pixels, so a click at y = 75
		/// sets SelectedIndex to -1.
		/// </summary>
		void realtimeShowListbox1_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			ListBox lb = (ListBox)sender;
			Rectangle rect = new Rectangle();
			rect.X = 0;
			rect.Y = 0;
			rect.Width = lb.Width;
			rect.Height = PWPHIGHT * lb.Items.Count;
			Point currPoint = lb.PointToClient(Cursor.Position);
			if (!rect.Contains(currPoint))
			{
				int selectedIndex = lb.SelectedIndex;
				lb.SelectedIndex = -1;
			}
		}


		/// <summary>
		/// Recomputes and shows the vote result column in the current score window.
		/// </summary>
		void button34_Click(object sender, EventArgs e)
		{
			var tmp = GetShowHJMxfenTmp();
			if (tmp != null)
			{
				tmp.Update_VoteResult_zhu();
				tmp.Show_VoteResult_zhu(true);
				if (sender != null)
				{
					tmp.RefreshTempeltPanel();
				}
			}
		}


		/// <summary>
		/// m_brirovo is replaced only when the dialog closes with OK.
		/// </summary>
		void button34_Click_2(object sender, EventArgs e)
		{
			PCMD_ZJPF_PROJECT_CONTEXT_CLASS_setfrm frm = new PCMD_ZJPF_PROJECT_CONTEXT_CLASS_setfrm();
			if (frm.ShowDialog() == DialogResult.OK)
			{
				m_brirovo = frm.m_brirovo;
			}
		}


		void LoginSrvBtn_Click(object sender, EventArgs e)
		{

			// The client is created once and reused on later clicks. It loads m_brirovo from the
			// XML file under sys\netapp and then hooks this form's handle, the receive event and
			// the disconnect message.
			if (m_PPTcomcs == null)
			{
				XmlSerialize m_Xml = new XmlSerialize();
				m_brirovo = m_Xml.DeserializeXMLFile<PCMD_ZJPF_PROJECT_CONTEXT_CLASS>("UTF-8", Application.StartupPath + "\\sys\\netapp\\主办标题.xml");
				// Falls back to a new instance, so m_brirovo is never null after this block.
				if (m_brirovo == null)
					m_brirovo = new PCMD_ZJPF_PROJECT_CONTEXT_CLASS();

				m_PPTcomcs = new PPTclientE();
				m_PPTcomcs.SetPrtheadtype(Prtheadtype.XRPT_Pack);
				m_PPTcomcs.SetLocaladrr(0);

				m_PPTcomcs.RegisterMsgEventWnd(this.Handle);
				m_PPTcomcs.OnPPTclientRevEvent += this.PPTclientRevEvent;
				m_PPTcomcs.RegisterMsgEvent(MsgEvent.msgid_clientdisconn, WM_NETCLOSE);

			}

			// An existing connection stops the method, so the login pack is sent at most once per
			// connection.
			if (m_PPTcomcs.Isconn())
			{
				MessageBox.Show("已经登录");
				return;
			}

			// Connects to a fixed local address and port; a failed connect only shows a message.
			if (!m_PPTcomcs.Connect("127.0.0.1", 8520, 5))
			{
				MessageBox.Show("登录失败");
				return;
			}

			LoginInfo lginf = new LoginInfo();
			lginf.m_clientid = 0;
			lginf.m_loginId = "zjpctrl";
			lginf.m_loginpwd = "***";

			// The login info is sent as JSON inside a pack whose command string is login.
			string jsonstr = JsonHelper.JsonSerializer(lginf);
			m_PPTcomcs.SendPack(1, 1, 1, "login", 0xffff, jsonstr);
		}

		void disconnsrv_Click(object sender, EventArgs e)
		{
			// Does nothing when no client has been created yet.
			if (m_PPTcomcs != null)
				m_PPTcomcs.Disconn();
		}


		/// <summary>
		/// Sends the selected object and Huanjie to the middle server. The client must exist and be
		/// connected, m_brirovo must be set, and an object and a Huanjie must be selected.
		/// </summary>
		void btnSendCurrentHjpf_Click(object sender, EventArgs e)
		{
			if (m_PPTcomcs == null)
			{
				MessageBox.Show("没有连接中间服务器！");
				return;
			}

			if (!m_PPTcomcs.Isconn())
			{
				MessageBox.Show("没有连接中间服务器！");
				return;
			}

			if (m_brirovo == null)
			{
				MessageBox.Show("没有APP评分项目！");
				return;
			}
			if (selDuixiang == null)
			{
				MessageBox.Show("请选择对象！");
				return;
			}

			if (selHuanjie == null)
			{
				MessageBox.Show("请选择环节！");
				return;
			}


			HJpfinfo onehj = new HJpfinfo();

			onehj.MainTitleBox = m_brirovo.MainTitleBox;
			onehj.HJnameBox = selHuanjie.mingcheng;
			List<Huanjiemx> lmxs = selHuanjie.MxList;
			// One name and one empty input per item, in list order: 4 items give 4 names in PFBox
			// and 4 empty strings in PFBoxInput, so the two lists stay the same length.
			for (int i = 0; i < lmxs.Count; i++)
			{
				onehj.PFBox.Add(lmxs[i].mingcheng);
				onehj.PFBoxInput.Add(string.Empty);
			}

			onehj.DxIdBox = selDuixiang.id.ToString();
			onehj.DxNameBox = selDuixiang.mingcheng;
			onehj.DxPictureBox = selDuixiang.picture;

			string jsonstr = JsonHelper.JsonSerializer(onehj);

			m_PPTcomcs.SendPack(5, 1, 1, "HJPFINFO", 0xfffffffd, jsonstr);
		}

		void testbtn_Click(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// Forwards the button's menu click with its arguments to midsrv_btnAppSrv_ButtonMenuClick.
		/// </summary>
		void btnAppSrv_ButtonMenuClick(object sender, bool ismenu, string submenuName)
		{
			midsrv_btnAppSrv_ButtonMenuClick(sender, ismenu, submenuName);
		}
	}
}
