/*
 * Drives one scoring screen whose output can be mirrored onto a second frame. raceFram0 is created
 * in every constructor path; raceFram1 exists only when bOnlyScreen is false and exactly two
 * monitors are attached, and nearly every method writes the same values into both frames, skipping
 * the mirror when it is null. Scores come from parentfrm.AllDuixaingDefen, looked up by the object
 * set in SetDuixiang and the round set in SetCurrentHuanjie, then formatted with Program.sysIni
 * into template value objects. LoadTplfile must run before the update methods, because it fills
 * the frames' item lists and the judge and round labels. Two animations run beside the static
 * updates: a WinForms timer that steps bar charts while a dy_ flag is set, and a
 * RacePwpfSjshowManger for judge scores. Show starts or stops both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using RacePingweiVotingResult = BRIROVO.VoteZhuValueObj;
using System.IO;
using Templet;
using BRIROVO.moban.Pwpfdy;
namespace BRIROVO
{
    /// <summary>
    /// ScreenFramImpl
    /// 计分界面
    /// </summary>
    public class RaceFramImpl : MScreenFrmImpl
    {
        /// <summary>
        /// Set by ResetPwpfDyShowInit and cleared by UnResetPwpfDyShowInit and by hiding the
        /// screen. While it is true, UpdateValues_ZuihouDefen hands the final score to the manager
        /// instead of writing it, and Show(true) restarts the manager's timer.
        /// </summary>
        private bool m_PwpfDyShowEnable;
        /// <summary>
        /// Holds the last value passed to SetPwpfMxzfcDysuijiEnable. UpdateValues_score takes the
        /// dynamic path only when this and m_PwpfDyShowEnable are both true.
        /// </summary>
        private bool m_bSetMxzfcDysuijiEnable;
        
        /// <summary>
        /// Created on the first ResetPwpfDyShowInit and kept afterwards; it is null until then, so
        /// SetPwpfMxzfcDysuijiEnable(true) and UpdateValues_score_dy_start need that call to have
        /// happened first.
        /// </summary>
        private BRIROVO.moban.Pwpfdy.RacePwpfSjshowManger m_RacePwpfSjshowManger;



        /// <summary>
        /// Each dy_ flag is set by the matching UpdateValues_*_static method when its dysetup
        /// argument is positive. TryStartDyZhuzi starts the timer only if at least one flag is
        /// true, and each tick steps only the flagged bar groups.
        /// </summary>
        private bool dy_HjzuiHouDefeng_zhu;
        private bool dy_MXzuiHouDefeng_zhu;
        private bool dy_Zuihoufen_zhu;
        /// <summary>
        /// Created once by TryStartDyZhuzi. Its Tick handler is attached only at creation, so later
        /// restarts do not add duplicate handlers.
        /// </summary>
        private System.Windows.Forms.Timer m_ZhuziDyTimer;
        /// <summary>
        /// raceFram0 is the primary frame; raceFram1 is the mirror for a second monitor and may be
        /// null for the lifetime of this instance.
        /// </summary>
        private RaceFram raceFram0;
        private RaceFram raceFram1;
        private Duixiang duixiang;
        /// <summary>
        /// Copied from parentfrm in LoadTplfile and used there to fill the judge and round label
        /// items.
        /// </summary>
        private List<Pingwei> selPingweilist;
        private List<Huanjie> selHuanjielist;
        private Huanjie selHuanjie;
        /// <summary>
        /// Path of the template last loaded; it is left unchanged when LoadTplfile returns false.
        /// </summary>
        public String CurrTempFile;
        /// <summary>
        /// 更新 对象综合总分
        /// </summary>
        public void Update_dxzhScore()
        {
            // For each overall-score item of the first frame, the matching object's totals are
            // recomputed with Count() and the formatted DuixiangZongfen is written. Items whose
            // Dxid has no record keep their old text.
            double score;
            foreach (DxfenZhuValueObj valueobj in this.raceFram0.m_Dxfen_zh_zh)
            {
                DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxid(valueobj.Dxid);
                if (duixiangAlldefen != null)
                {
                    duixiangAlldefen.Count();
                    score = duixiangAlldefen.DuixiangZongfen;
                    valueobj.SetScore(score.ToString(Program.sysIni.CountScoreDotCountFormat));
                }
            }
            // The mirror frame is walked through its own list and reads DuixiangZongfen without
            // calling Count() again.
            if (raceFram1 != null)
            {
                DuixiangAlldefen duixiangAlldefen;
                foreach (DxfenZhuValueObj valueobj in this.raceFram1.m_Dxfen_zh_zh)
                {
                    duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxid(valueobj.Dxid);
                    if (duixiangAlldefen != null)
                    {
                        score = duixiangAlldefen.DuixiangZongfen;
                        valueobj.SetScore(score.ToString(Program.sysIni.CountScoreDotCountFormat));
                    }
                }
            }
        }
        /// <summary>
        /// Names are filled pairwise by index, so entry i of the mirror list gets the name found
        /// for entry i of the first list. This pairing holds because both frames load the same
        /// template. When no record matches the Dxid, each frame falls back to its own template
        /// item's nameid.
        /// </summary>
        public void Update_dxzhScore_name()
        {
            for(int i= 0;i < raceFram0.m_Dxfen_zh_zh.Count;i++)
            {
                DxfenZhuValueObj valueobj = raceFram0.m_Dxfen_zh_zh[i];
                DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxid(valueobj.Dxid);
                if (duixiangAlldefen != null)
                {
                    valueobj.SetDxName(duixiangAlldefen.DxName);
                    if (raceFram1 != null)
                    {
                        valueobj=this.raceFram1.m_Dxfen_zh_zh[i];
                        valueobj.SetDxName(duixiangAlldefen.DxName);
                    }
                }
                else
                {
                    valueobj.SetDxName(valueobj.TempeltItem.nameid);
                    if (raceFram1 != null)
                    {
                        valueobj = this.raceFram1.m_Dxfen_zh_zh[i];
                        valueobj.SetDxName(valueobj.TempeltItem.nameid);
                    }
                }
            }
        }
        /// <summary>
        /// 更新 对象环节总分
        /// </summary>
        public void Update_dxhjScore()
        {

            // Walks the round-score items of the first frame. An item whose Hjid is 0 follows the
            // current round, using this.Huanjie.id, or 0 when no round is selected; any other Hjid
            // names a fixed round. Example: Hjid 0 with the current round id 5 shows round 5's
            // score.
            for (int i = 0; i < raceFram0.m_Dxfen_zh_hj.Count; i++)
            {
                DxfenZhuValueObj valueobj = raceFram0.m_Dxfen_zh_hj[i];
                DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxid(valueobj.Dxid);
                if (duixiangAlldefen != null)
                {
                    HPScore hpscore = null;
                    if(valueobj.Hjid != 0)
                    {
                        hpscore =duixiangAlldefen.FindHPScoreByHjid(valueobj.Hjid);
                    }
                    else
                    {
                        int Hjid = 0;
                        if(this.Huanjie != null)
                        {
                            Hjid=this.Huanjie.id;
                        }
                        hpscore = duixiangAlldefen.FindHPScoreByHjid(Hjid);
                    }
                    // The bar and percent label are hidden before the text is set, so these items
                    // show a plain number. Objects or rounds without an HPScore are skipped and
                    // keep their previous display.
                    if (hpscore != null)
                    {
                        ((TempeltItem)valueobj.TempeltItemZF.Zhuzi).Visible = false;//先隐藏柱子

                        ((TempeltItem)valueobj.TempeltItemZF.PercentLabel).Visible = false;
                        valueobj.SetScore(hpscore.HuanjieScore.ToString(Program.sysIni.CountScoreDotCountFormat));

                        if (raceFram1 != null)
                        {
                            // The mirror item at the same index gets the same hidden bar and the
                            // score already found for the first frame's item.
                            valueobj = raceFram1.m_Dxfen_zh_hj[i];
                            ((TempeltItem)valueobj.TempeltItemZF.Zhuzi).Visible = false;//先隐藏柱子
                            ((TempeltItem)valueobj.TempeltItemZF.PercentLabel).Visible = false;//先隐藏柱子
                            valueobj.SetScore(hpscore.HuanjieScore.ToString(Program.sysIni.CountScoreDotCountFormat));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same name-filling rule as Update_dxzhScore_name, applied to the per-round score items
        /// and paired by index across the two frames.
        /// </summary>
        public void Update_dxhjScore_name()
        {
            for (int i = 0; i < raceFram0.m_Dxfen_zh_hj.Count; i++)
            {
                DxfenZhuValueObj valueobj = raceFram0.m_Dxfen_zh_hj[i];
                DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxid(valueobj.Dxid);
                if (duixiangAlldefen != null)
                {
                    valueobj.SetDxName(duixiangAlldefen.DxName);
                    if (raceFram1 != null)
                    {
                        valueobj = this.raceFram1.m_Dxfen_zh_hj[i];
                        valueobj.SetDxName(duixiangAlldefen.DxName);
                    }
                }
                else
                {
                    valueobj.SetDxName(valueobj.TempeltItem.nameid);
                    if (raceFram1 != null)
                    {
                        valueobj = this.raceFram1.m_Dxfen_zh_hj[i];
                        valueobj.SetDxName(valueobj.TempeltItem.nameid);
                    }
                }
            }
        }

        /// <summary>
        /// 初始化 投票统计
        /// </summary>
        public void Init_VoteResult_zhu()
        {
            // Nothing happens until the main form reports its vote manager as initialised, so
            // calling this too early is a silent no-op.
            if (!Form1.MainForm.m_NvoteManger_init)
            {
                return;//对象还不存在 返回
            }
            // The bar range runs from 0 to VotePwTotalCount, and Update_VoteResult_zhu then sets
            // the current value. Example: a total of 20 and a count of 12 fill 12 of 20. Only the
            // first vote-result item of each frame is used.
            int voteCount = Form1.MainForm.m_NvoteManger.VotePwTotalCount;
            if (raceFram0 != null && raceFram0.m_VoteResultZhs.Count > 0)
            {
                RacePingweiVotingResult m_RacePingweiVotingResult = raceFram0.m_VoteResultZhs[0];
                if(m_RacePingweiVotingResult.TempeltItemZF.Zhuzi != null)
                {
                    m_RacePingweiVotingResult.TempeltItemZF.Zhuzi.MinRang = 0;
                    m_RacePingweiVotingResult.TempeltItemZF.Zhuzi.MaxRang = voteCount;
                    m_RacePingweiVotingResult.TempeltItemZF.Layout();
                }
                
            }
            if (raceFram1 != null && raceFram1.m_VoteResultZhs.Count > 0)
            {
                RacePingweiVotingResult m_RacePingweiVotingResult = raceFram1.m_VoteResultZhs[0];
                if (m_RacePingweiVotingResult.TempeltItemZF.Zhuzi != null)
                {
                    m_RacePingweiVotingResult.TempeltItemZF.Zhuzi.MinRang = 0;
                    m_RacePingweiVotingResult.TempeltItemZF.Zhuzi.MaxRang = voteCount;
                    m_RacePingweiVotingResult.TempeltItemZF.Layout();
                }
            }
            Update_VoteResult_zhu();
        }
        /// <summary>
        /// 更新 投票统计
        /// </summary>
        public void Update_VoteResult_zhu()
        {
            if (!Form1.MainForm.m_NvoteManger_init)
            {
                return;//对象还不存在 返回
            }
            // This reads a different counter from the one that set the range in
            // Init_VoteResult_zhu. Only the value changes here, so the range stays as
            // Init_VoteResult_zhu left it.
            int voteCount = Form1.MainForm.m_NvoteManger.VoteDataCount;

            if (raceFram0 != null && raceFram0.m_VoteResultZhs.Count > 0)
            {
                raceFram0.m_VoteResultZhs[0].SetVoteCount(voteCount);
            }
            if (raceFram1 != null && raceFram1.m_VoteResultZhs.Count > 0)
            {
                raceFram1.m_VoteResultZhs[0].SetVoteCount(voteCount);
            }
        }
        /// <summary>
        ///  显示和隐藏投票统计摸板
        /// </summary>
        /// <param name="bshow"></param>
        public void Show_VoteResult_zhu(bool bshow)
        {
            // Toggles only the first vote-result item of each frame, skipping a frame whose list
            // is empty or whose item has no template.
            if (raceFram0 != null && raceFram0.m_VoteResultZhs.Count > 0)
            {
                if(raceFram0.m_VoteResultZhs[0].TempeltItem !=null)
                    raceFram0.m_VoteResultZhs[0].TempeltItem.Visible = bshow;
            }
            if (raceFram1 != null && raceFram1.m_VoteResultZhs.Count > 0)
            {
                if (raceFram1.m_VoteResultZhs[0].TempeltItem != null)
                    raceFram1.m_VoteResultZhs[0].TempeltItem.Visible = bshow;
            }
        }
        /// <summary>
        /// 环节最后得分-柱子 初始化
        /// </summary>
        /// <param name="bshow"></param>
        public void HjzuiHouDefeng_zhu_Init(bool bshow)
        {  
                // Each frame receives the full round list from parentfrm together with the
                // visibility flag.
                if (raceFram0 != null)
                {
                    raceFram0.HjzuiHouDefeng_zhu_Init(parentfrm.HuanjieList,bshow);
                }
                if (raceFram1 != null)
                {
                    raceFram1.HjzuiHouDefeng_zhu_Init(parentfrm.HuanjieList,bshow);
                }
        }
        /// <summary>
        ///  显示和隐藏- 环节最后得分-柱子
        /// </summary>
        /// <param name="hj"></param>
        /// <param name="bshow"></param>
        public  void Show_HjzuiHouDefeng_zhu(Huanjie hj,bool bshow)
        {  
            if (raceFram0 != null)
            {
                raceFram0.Show_HjzuiHouDefeng_zhu(hj,bshow);
            }
            if (raceFram1 != null)
            {
                raceFram1.Show_HjzuiHouDefeng_zhu(hj,bshow);
            }
        }
        /// <summary>
        /// 环节最后得分-柱子 数据刷新
        /// </summary>
        public void UpdateValues_HjzuiHouDefeng_zhu_static(float dysetup)
        {
            // The flag is recorded before the object check, so a positive dysetup marks this bar
            // group for the timer even when no object is selected and no values are pushed.
            dy_HjzuiHouDefeng_zhu = dysetup > 0;

            if (this.Duixiang == null)
            {
                return;
            }
            // The record is looked up once, by the object's aid, and the same one goes to both
            // frames along with dysetup.
            DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxaid(this.Duixiang.aid);

            if (raceFram0 != null)
            {
                raceFram0.UpdateValues_HjzuiHouDefeng_zhu_static(duixiangAlldefen,dysetup);
            }
            if (raceFram1 != null)
            {
                raceFram1.UpdateValues_HjzuiHouDefeng_zhu_static(duixiangAlldefen, dysetup);
            }
        }
        /// <summary>
        /// Only the first frame's step result is returned. The mirror is stepped too but its result
        /// is dropped, so m_ZhuziDyTimer_Tick decides whether to keep running from the first frame
        /// alone.
        /// </summary>
        public int UpdateValues_HjzuiHouDefeng_zhu_dy()
        {
            int ret = 0;
            if (raceFram0 != null)
            {
                ret = raceFram0.UpdateValues_HjzuiHouDefeng_zhu_dy();
            }
            if (raceFram1 != null)
            {
                raceFram1.UpdateValues_HjzuiHouDefeng_zhu_dy();
            }
            return ret;
        }
    
        /// <summary>
        /// 初始化 环节明细里最后得分-柱子
        /// </summary>
        /// <param name="bshow"></param>
        public void MXzuiHouDefeng_zhu_init(bool bshow)
        {
            // Like HjzuiHouDefeng_zhu_Init, each frame gets the full round list and the visibility
            // flag for the detail bars.
            if (raceFram0 != null)
            {
                raceFram0.MXzuiHouDefeng_zhu_init(parentfrm.HuanjieList,bshow);
            }
            if (raceFram1 != null)
            {
                raceFram1.MXzuiHouDefeng_zhu_init(parentfrm.HuanjieList, bshow);
            }
        }
        /// <summary>
        ///  更新 环节明细里最后得分-柱子
        /// </summary>
        /// <param name="hj"></param>
        /// <param name="bshow"></param>
        public void Show_MXzuiHouDefeng_zhu(Huanjie hj, bool bshow,int mxidx)
        {
            if (raceFram0 != null)
            {
                raceFram0.Show_MXzuiHouDefeng_zhu(hj, bshow, mxidx);
            }
            if (raceFram1 != null)
            {
                raceFram1.Show_MXzuiHouDefeng_zhu(hj, bshow, mxidx);
            }
        }
        public void UpdateValues_MXzuiHouDefeng_zhu_static(float dysetup)
        {
            // As in the round-bar version, the flag is set before the object check.
            dy_MXzuiHouDefeng_zhu = dysetup > 0;
            if (this.Duixiang == null)
            {
                return;
            }
            DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxaid(this.Duixiang.aid);

            if (raceFram0 != null)
            {
                raceFram0.UpdateValues_MXzuiHouDefeng_zhu_static(duixiangAlldefen,dysetup);
            }
            if (raceFram1 != null)
            {
                raceFram1.UpdateValues_MXzuiHouDefeng_zhu_static(duixiangAlldefen,dysetup);
            }
        }
        /// <summary>
        /// Same rule as UpdateValues_HjzuiHouDefeng_zhu_dy: only the first frame's return value
        /// reaches the timer tick.
        /// </summary>
        public int UpdateValues_MXzuiHouDefeng_zhu_dy()
        {
            int ret = 0;
            if (raceFram0 != null)
            {
                ret = raceFram0.UpdateValues_MXzuiHouDefeng_zhu_dy();
            }
            if (raceFram1 != null)
            {
                raceFram1.UpdateValues_MXzuiHouDefeng_zhu_dy();
            }
            return ret;
        }
        /// <summary>
        /// 初始化 最后得分-柱子
        /// </summary>
        /// <param name="bshow"></param>
        public void ZuiHouDefenValuesZhuzi_init(bool bshow)
        {
            if (raceFram0 != null)
            {
                raceFram0.ZuiHouDefenValuesZhuzi_init(bshow);
            }
            if (raceFram1 != null)
            {
                raceFram1.ZuiHouDefenValuesZhuzi_init(bshow);
            }
        }
        /// <summary>
        ///  显示或隐藏 最后得分-柱子
        /// </summary>
        /// <param name="bshow"></param>
        public void Show_ZuiHouDefenValuesZhuzi(bool bshow)
        {
            if (raceFram0 != null)
            {
                raceFram0.Show_ZuiHouDefenValuesZhuzi(bshow);
            }
            if (raceFram1 != null)
            {
                raceFram1.Show_ZuiHouDefenValuesZhuzi(bshow);
            }
        }
       
        public  void UpdateValues_ZuiHouDefenValuesZhuzi_static(float dysetup)
        {
            // Sets dy_Zuihoufen_zhu, then recomputes the object's totals with Count(), so the bars
            // receive the current final score. The same score and dysetup go to both frames.
            dy_Zuihoufen_zhu = dysetup > 0;
            if (this.Duixiang == null)
            {
                return;
            }
            DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxaid(this.Duixiang.aid);
            duixiangAlldefen.Count();
            double score = duixiangAlldefen.DuixiangZongfen;
            if (raceFram0 != null)
            {
                raceFram0.UpdateValues_ZuiHouDefenValuesZhuzi_static(score,dysetup);
            }
            if (raceFram1 != null)
            {
                raceFram1.UpdateValues_ZuiHouDefenValuesZhuzi_static(score,dysetup);
            }
        }
        /// <summary>
        /// Only raceFram0's return value counts toward keeping the bar timer alive.
        /// </summary>
        public int UpdateValues_ZuiHouDefenValuesZhuzi_dy()
        {
            int ret = 0;
            if (raceFram0 != null)
            {
               ret= raceFram0.UpdateValues_ZuiHouDefenValuesZhuzi_dy();
            }
            if (raceFram1 != null)
            {
                raceFram1.UpdateValues_ZuiHouDefenValuesZhuzi_dy();
            }
            return ret;
        }

   
        /// <summary>
        /// Prepares the judge-score animation. It creates the manager on first use or stops its
        /// running timer, registers the current judges through UpdateValues_score_dy_start, and
        /// then enables the mode. The timer itself is started by TryStartPwpfDyShow when the screen
        /// is shown, not here.
        /// </summary>
        public void ResetPwpfDyShowInit()
        {
            if (m_RacePwpfSjshowManger == null)
            {
                m_RacePwpfSjshowManger = new RacePwpfSjshowManger(this);
            }
            else
            {  
                m_RacePwpfSjshowManger.StopPwpfDyShowTimer();
            }
            // Registration must follow manager creation, because UpdateValues_score_dy_start calls
            // IsExist and AddRegserPwpfDy on it.
            UpdateValues_score_dy_start();
              m_PwpfDyShowEnable = true;
        }
        /// <summary>
        /// Leaves dynamic mode. The manager is stopped but kept, the flag is cleared, and
        /// UpdateValues_score_dy_real writes every detail cell with its formatted score.
        /// </summary>
        public void UnResetPwpfDyShowInit()
        {
            if (m_RacePwpfSjshowManger != null)
            {  
                m_RacePwpfSjshowManger.StopPwpfDyShowTimer();
            }
             m_PwpfDyShowEnable = false;
            UpdateValues_score_dy_real();
        }
        /// <summary>
        /// 设置明细分(评委-Mx)动态显示是否启用
        /// </summary>
        /// <param name="bEnable"></param>
        public void SetPwpfMxzfcDysuijiEnable(bool bEnable)
        {
            // Enabling re-registers the judges and uses the manager directly, so
            // ResetPwpfDyShowInit must have created it. Disabling works even without a manager.
            if (bEnable)
            {
                m_bSetMxzfcDysuijiEnable = true;
                UpdateValues_score_dy_start();
                m_RacePwpfSjshowManger.SetMxzfcDysuijiEnable(true);
            }
            else
            {
                m_bSetMxzfcDysuijiEnable = false;
                if (m_RacePwpfSjshowManger != null)
                {
                    m_RacePwpfSjshowManger.SetMxzfcDysuijiEnable(false);
                }
            }
        }
        /// <summary>
        /// 判断是否是 评分规则-随机动态显示
        /// 条件 评委
        /// </summary>
        public bool IsPfpfSujiDyShow
        {
            get 
            {
                // True only when the manager exists and both its detail and total random-display
                // flags are on.
                return m_RacePwpfSjshowManger != null && m_RacePwpfSjshowManger.MxzfcRandomDyShowEnable && m_RacePwpfSjshowManger.ZhoufcRandomDyShowEnable;
            }
        }
        /// <summary>
        /// Starts the manager's timer only after dynamic mode has been enabled; it is called from
        /// Show(true).
        /// </summary>
        private void TryStartPwpfDyShow()
        {
            if (m_RacePwpfSjshowManger != null && m_PwpfDyShowEnable)
            {
                m_RacePwpfSjshowManger.StartPwpfDyShowTimer();
            }
        }

        /// <summary>
        /// Clears m_PwpfDyShowEnable as well as stopping the timer. After the screen is hidden and
        /// shown again, the animation stays off until ResetPwpfDyShowInit is called again.
        /// </summary>
        private void TryStopPwpfDyShow()
        {
            m_PwpfDyShowEnable = false;
            if (m_RacePwpfSjshowManger != null)
            {
                m_RacePwpfSjshowManger.StopPwpfDyShowTimer();
            }
        }
        /// <summary>
        /// 更新二级配位分，进入 动态处理
        /// </summary>
        /// <returns>返回加入随机处理的评委数量，0表示没有启动随机处理</returns>
        int UpdateValues_score_dy_start()
        {
            // Without both an object and a round, every judge score cell is zeroed and 0 is
            // returned.
            if (this.Duixiang == null || this.Huanjie == null)
            {
                ZeroValues_score();
                return 0;
            }
            int ret = 0;
            // The round's record is found by the round's Idx, whereas Update_dxhjScore looks
            // rounds up by id.
            DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxaid(this.Duixiang.aid);
            //环节HP分
            HPScore hpscore = duixiangAlldefen.FindHPScoreByIdx(this.Huanjie.Idx);
            PingweipingfenValuesObj tmpobj2 = null;
            for (int i = 0; i < raceFram0.pingweipingfenValuesObjList.Count; i++)
            {
                PingweipingfenValuesObj tmpobj = raceFram0.pingweipingfenValuesObjList[i];
                if (tmpobj != null)
                {
                    // Judges already registered with the manager are skipped, so repeated calls
                    // add only new ones and never count a judge twice.
                    if (tmpobj.Pingwei != null && !this.m_RacePwpfSjshowManger.IsExist(tmpobj.Pingwei.id))
                    {
                        // Rounds with no details are skipped, and those cells keep their current
                        // text.
                        if (tmpobj.Huanjie.MxList.Count > 0)   
                        {
                            // Only detail 0 decides registration. A judge whose first detail score
                            // is above 0 is handed to the manager with the mirror cell and the
                            // round record, and counted. A judge at 0 or below gets an empty text
                            // in the template colour. Example: first-detail scores 8.5, 0 and 9
                            // return 2.
                            int idx = 0;
                            double mxPf =hpscore.GetScore(idx, tmpobj.Pingwei.Idx);
                        if (mxPf > 0)
                        {
                                tmpobj2 = null;
                                if (raceFram1 != null)
                                {
                                    // The mirror cell at the same index is passed along, or null
                                    // when there is no second frame.
                                    tmpobj2 = raceFram1.pingweipingfenValuesObjList[i];
                                }
                                this.m_RacePwpfSjshowManger.AddRegserPwpfDy(tmpobj, tmpobj2,hpscore);
                                ret++;
                            }
                        else
                        {
                                // The template foreground colour of detail 0 from the first frame
                                // is reused for the mirror cell, so both screens show the blank
                                // cell in the same colour.
                                Color mxfc_clr = tmpobj.get_mxfc_tpl_fcolor(idx);
                                tmpobj.UpdateValues_socre(0, "", mxfc_clr);
                                tmpobj2 = null;
                                if (raceFram1 != null)
                                {
                                    tmpobj2 = raceFram1.pingweipingfenValuesObjList[i];

                                }
                                if (tmpobj2 != null)
                                {
                                    tmpobj2.UpdateValues_socre(idx, "", mxfc_clr);
                                }
                            }
                        }
                    }
                }
            }
            return ret ;
        }
        /// <summary>
        /// 更新二级配位分，取消 动态处理
        /// </summary>
        void UpdateValues_score_dy_real()
        {
            // Writes every detail of every judge for the current round with FormatPwpfcShow,
            // putting the same text in both frames. Unlike SetPingweiPingfen, it passes no colour
            // and leaves the judge total cell untouched.
            if (this.Duixiang == null || this.Huanjie == null)
            {
                ZeroValues_score();
                return;
            }
            DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxaid(this.Duixiang.aid);
            //环节HP分
            HPScore hpscore = duixiangAlldefen.FindHPScoreByIdx(this.Huanjie.Idx);
            PingweipingfenValuesObj tmpobj2 = null;
            for (int i = 0; i < raceFram0.pingweipingfenValuesObjList.Count; i++)
            {
                PingweipingfenValuesObj tmpobj = raceFram0.pingweipingfenValuesObjList[i];
                if (tmpobj != null)
                {
                    tmpobj2 = null;
                    if (raceFram1 != null)
                    {
                        tmpobj2 = raceFram1.pingweipingfenValuesObjList[i];
                    }

                    if (tmpobj.Huanjie != null)
                    {
                        for (int mxidx = 0; mxidx < tmpobj.Huanjie.MxList.Count; mxidx++)
                        {
                            String szScoreFomat = Program.sysIni.FormatPwpfcShow(hpscore.GetScore(mxidx, tmpobj.Pingwei.Idx));
                            tmpobj.UpdateValues_socre(mxidx, szScoreFomat);
                            if (tmpobj2 != null)
                            {
                                tmpobj2.UpdateValues_socre(mxidx, szScoreFomat);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 动态启动最后得分浮动显示
        /// </summary>
        void StartZuiHouDefGuidongShow()
        {
            // Recomputes the object's totals, formats the final score with the count format, and
            // hands the text to the manager with the first-frame and mirror final-score items,
            // either of which may be null. UpdateValues_ZuihouDefen calls this only when dynamic
            // mode is on and the manager exists.
            if (this.Duixiang == null)
            {
                return;
            }
            //最后得分
            DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxaid(this.Duixiang.aid);
            duixiangAlldefen.Count();
            double score = duixiangAlldefen.DuixiangZongfen;
            ZuiHouDefenValuesObj tmpobj = null;
            ZuiHouDefenValuesObj tmpobj2 = null;
            if (raceFram0.zuiHouDefenValuesObj != null)
            {
                tmpobj = raceFram0.zuiHouDefenValuesObj;
            }
            if (raceFram1 != null && raceFram1.zuiHouDefenValuesObj != null)
            {
                tmpobj2 = raceFram1.zuiHouDefenValuesObj;
            }
            this.m_RacePwpfSjshowManger.StartZuiHouDefGuidongShow(score.ToString(Program.sysIni.CountScoreDotCountFormat), tmpobj, tmpobj2);
       }

        

        /// <summary>
        /// 开始动态显示 环节最后得分-柱子和环节明细里最后得分-柱子和最后得分-柱子
        /// </summary>
        /// <param name="m_ZhuziDyTimer_Interval">更新柱子间隔</param>
        public void TryStartDyZhuzi(int m_ZhuziDyTimer_Interval)
        {
            // Does nothing while all three dy_ flags are false, so a static update method must
            // first have run with a positive dysetup. An existing timer is stopped before the new
            // interval is set, so the next tick is counted from the restart.
            if (dy_HjzuiHouDefeng_zhu || dy_MXzuiHouDefeng_zhu || dy_Zuihoufen_zhu)
            {
                if (m_ZhuziDyTimer == null)
                {
                    m_ZhuziDyTimer = new System.Windows.Forms.Timer();
                    m_ZhuziDyTimer.Tick += new EventHandler(m_ZhuziDyTimer_Tick);
                }
                else
                {
                    m_ZhuziDyTimer.Stop();
                }
                m_ZhuziDyTimer.Interval = m_ZhuziDyTimer_Interval;
                m_ZhuziDyTimer.Start();
            }
        }
        /// <summary>
        /// 停止动态 较分后 柱子 处理
        /// </summary>
        public void TryStopDyZhuzi()
        {
            if (m_ZhuziDyTimer != null)
            {
                m_ZhuziDyTimer.Stop();
            }
        }
        private void m_ZhuziDyTimer_Tick(object sender, EventArgs e)
        {
            // Sums the step results of the flagged groups. While the sum is positive the panels
            // are redrawn; once it is 0, the timer stops itself. Example: group results 2, 0 and 1
            // give 3, so the panels are refreshed and the timer keeps running.
            int count = 0;
            if(dy_HjzuiHouDefeng_zhu)
            {
                count+= UpdateValues_HjzuiHouDefeng_zhu_dy();
            }
            if(dy_MXzuiHouDefeng_zhu)
            {
                count+=UpdateValues_MXzuiHouDefeng_zhu_dy();
            }
            if(dy_Zuihoufen_zhu)
            {
               count+= UpdateValues_ZuiHouDefenValuesZhuzi_dy();
            }
            if (count > 0)
            {
                // RefreshTempeltPanel accepts at most one redraw per 120 ms, so a shorter timer
                // interval does not redraw more often than that.
                RefreshTempeltPanel();
            }
            else
            {//停止定时器
                m_ZhuziDyTimer.Stop();
            }

        }
        /// <summary>
        /// Showing restarts both animations, with SysIni.DyUpdateTime as the bar interval; hiding
        /// stops both.
        /// </summary>
        public override void Show(bool bShow)
        {
 	        base.Show(bShow);
            if (bShow)
            {
                TryStartDyZhuzi(SysIni.DyUpdateTime);
                TryStartPwpfDyShow();
            }
            else
            {
                TryStopDyZhuzi();
                TryStopPwpfDyShow();
            }
        }


        public Duixiang Duixiang { get { return duixiang; } }
        public Huanjie Huanjie { get { return selHuanjie; } }

        #region "构造"
        /// <summary>
        /// The mirror frame is created only when bOnlyScreen is false and exactly two screens are
        /// attached at construction time. With one or three monitors, or when only one screen is
        /// requested, raceFram1 stays null and OnInitScreenFram receives it as null.
        /// </summary>
        public RaceFramImpl(Form1 parentfrm,bool bOnlyScreen):base(parentfrm)
        { 
            if (bOnlyScreen)
            {
                raceFram0 = new RaceFram(this);
            }
            else
            {
                raceFram0 = new RaceFram(this);
                if (System.Windows.Forms.Screen.AllScreens.Length == 2)
                {
                    raceFram1 = new RaceFram(this);
                }
            }
            OnInitScreenFram(raceFram0, raceFram1,bOnlyScreen);
        }      
        /// <summary>
        /// 加载模版
        /// </summary>
        /// <param name="stplfile"></param>
        public bool LoadTplfile(String stplfile)
        {
            // The judge and round lists are copied from parentfrm before the file check, so they
            // are updated even when the call returns false because the file is missing.
            selPingweilist = parentfrm.PingweiList;
            selHuanjielist = parentfrm.HuanjieList;
            if (!File.Exists(stplfile))
            {
                return false;
            }
            if (raceFram0 != null)
            {
                // Both frames load the same file, which is what lets the other methods pair their
                // item lists by index.
                raceFram0.LoadTplfile(stplfile);
            }
            if (raceFram1 != null)
            {
                raceFram1.LoadTplfile(stplfile);
            }
            CurrTempFile = stplfile;
            // Labels are filled only after the template has built its items, since SetPingweis and
            // SetHuanjieFen write into those items.
            SetPingweis(selPingweilist);
            SetHuanjieFen(selHuanjielist);
          
            return true;
        }

        /// <summary>
        /// 重置模版并关闭所有定时器
        /// </summary>
        public void ResetInitTemplete()
        {
            // Resets both frames and stops the bar timer. The judge-score manager and the dy_
            // flags are left as they are.
            raceFram0.ResetInitTemplete();
            if(raceFram1 !=null)
            {
                raceFram1.ResetInitTemplete();
            }
            if (m_ZhuziDyTimer != null)
            {
                m_ZhuziDyTimer.Stop();
            }
        }
        /// <summary>
        /// Tick of the last accepted redraw. RefreshTempeltPanel and PostRefreshTempeltPanel share
        /// it, so a call to either blocks both for 120 ms.
        /// </summary>
        int RefreshTempeltPanel_tick;
        public void RefreshTempeltPanel()
        {
            // Environment.TickCount is in milliseconds. With the last redraw at 5000, a call at
            // 5100 returns because 100 < 120, while a call at 5130 redraws and stores 5130. The
            // int subtraction wraps, so the difference stays correct when TickCount rolls over.
            int tick = Environment.TickCount;
            if (tick - RefreshTempeltPanel_tick < 120) return;
            RefreshTempeltPanel_tick = tick;
            raceFram0.tempeltPanel.UpdatePanel();
            if (raceFram1 != null)
            {
                raceFram1.tempeltPanel.UpdatePanel();
            }

        }
        /// <summary>
        /// Same throttle as RefreshTempeltPanel, but it calls each frame's PostUpdatePanel instead
        /// of UpdatePanel on its panel.
        /// </summary>
        public void PostRefreshTempeltPanel()
        {
            int tick = Environment.TickCount;
            if (tick - RefreshTempeltPanel_tick < 120) return;
            RefreshTempeltPanel_tick = tick;
            raceFram0.PostUpdatePanel();
            if (raceFram1 != null)
            {
                raceFram1.PostUpdatePanel();
            }

        }
        #endregion "构造"

        #region methods
        /// <summary>
        /// 设置当前对象
        /// </summary>
        /// <param name="duixiang"></param>
        public void SetDuixiang(Duixiang duixiang)
        {
            // Only stores the object and refreshes the object info items. Scores, ranks and counts
            // are refreshed by the separate update methods, which read this field; several of them
            // zero or blank their output when it is null.
            this.duixiang = duixiang;
            if (raceFram0.duixiangValues != null)
            {
                raceFram0.duixiangValues.UpdateValues(duixiang);
            }
            if (raceFram1 != null)
            {
                if (raceFram1.duixiangValues != null)
                {
                    raceFram1.duixiangValues.UpdateValues(duixiang);
                }
            }
        }
        /// <summary>
        /// 设置当前环节竞赛环节
        /// </summary>
        /// <param name="currentHuanjie"></param>
        public void SetCurrentHuanjie(Huanjie currentHuanjie)
        {
            // Stores the round and passes it to the current-round item and every judge-score item
            // of both frames. Scores are not rewritten here; UpdateValues_score and related
            // methods do that afterwards.
            this.selHuanjie = currentHuanjie;
            if (raceFram0.CurrentHjzuiHouDengfenValues != null)
            {
                raceFram0.CurrentHjzuiHouDengfenValues.SetHuanjie(currentHuanjie);
            }
            for (int i = 0; i < raceFram0.pingweipingfenValuesObjList.Count; i++)
            {
                if (raceFram0.pingweipingfenValuesObjList[i] != null)
                {
                    raceFram0.pingweipingfenValuesObjList[i].SetHuanjie(currentHuanjie);
                }
            }
            if (raceFram1 != null)
            {
                if (raceFram1.CurrentHjzuiHouDengfenValues != null)
                {
                    raceFram1.CurrentHjzuiHouDengfenValues.SetHuanjie(currentHuanjie);
                }
                for (int i = 0; i < raceFram1.pingweipingfenValuesObjList.Count; i++)
                {
                    if (raceFram1.pingweipingfenValuesObjList[i] != null)
                    {
                        raceFram1.pingweipingfenValuesObjList[i].SetHuanjie(currentHuanjie);
                    }
                }


            }
          


        }
       
        /// <summary>
        /// 设置配位
        /// </summary>
        /// <param name="pingweilist"></param>
        private void SetPingweis(List<Pingwei> pingweilist)
        {
            //显示配位
            for (int i = 0; i < pingweilist.Count; i++)
            {
                // Judge i goes to label item i, so each frame's pingweiValuesObjList needs at
                // least as many entries as the judge list. Null entries are skipped.
                if (raceFram0.pingweiValuesObjList[i] != null)
                {
                    raceFram0.pingweiValuesObjList[i].UpdateValues(pingweilist[i]);
                }
            }
            if (raceFram1 != null)
            {
                for (int i = 0; i < pingweilist.Count; i++)
                {
                    if (raceFram1.pingweiValuesObjList[i] != null)
                    {
                        raceFram1.pingweiValuesObjList[i].UpdateValues(pingweilist[i]);
                    }
                }
            }
        }

        private void SetHuanjieFen(List<Huanjie> huanjielist)
        {
            // Bounded by both lengths, so extra rounds or extra items are left out. Example: 5
            // rounds and 3 items fill items 0 to 2.
            for (int i = 0; i < raceFram0.HjzuiHouDengfenValuesObjList.Count && i < huanjielist.Count; i++)
            {
                 HjZuiHouDengfenValuesObj obj = raceFram0.HjzuiHouDengfenValuesObjList[i];
                 if (obj != null)
                 {
                     obj.UpdateValues_name(huanjielist[i]);
                 }
            }
            if (raceFram1 != null)
            {
                for (int i = 0; i < raceFram1.HjzuiHouDengfenValuesObjList.Count && i < huanjielist.Count; i++)
                {
                    HjZuiHouDengfenValuesObj obj = raceFram1.HjzuiHouDengfenValuesObjList[i];
                    if (obj != null)
                    {
                        obj.UpdateValues_name(huanjielist[i]);
                    }
                }
            }
        }
        /// <summary>
        /// 设置 配位分
        /// </summary>
        /// <param name="tmpobj"></param>
        /// <param name="hpscore"></param>
        private void SetPingweiPingfen_modify_(PingweipingfenValuesObj tmpobj, HPScore hpscore)
        {
            // Writes every detail score and the judge total for one cell with the judge score
            // format, without the hide and colour handling of SetPingweiPingfen.
            if (tmpobj.Huanjie != null)
            {
                for (int mxidx = 0; mxidx < tmpobj.Huanjie.MxList.Count; mxidx++)
                {
                    tmpobj.UpdateValues_socre(mxidx, hpscore.GetScore(mxidx, tmpobj.Pingwei.Idx).ToString(Program.sysIni.PingWeiScoreDotCountFormat));
                }
            }
            if (tmpobj.Pingwei != null && tmpobj.ZongFenTmpValuse != null)
            {
                tmpobj.ZongFenTmpValuse.SetValue(hpscore.GetPingweiTotalScore(tmpobj.Pingwei.Idx).ToString(Program.sysIni.PingWeiScoreDotCountFormat));
            }
            
        }
        private void SetPingweiPingfen(PingweipingfenValuesObj tmpobj, PingweipingfenValuesObj tmpobj2, HPScore hpscore,bool PwpfHidesocre)
        { 
            // In hide mode, texts come from FormatPwpfcHide; a judge who has pressed is coloured
            // PwpfHidesocrebkclr, and one who has not keeps the template colour. Show mode uses
            // FormatPwpfcShow with template colours. The colour is taken from the first frame's
            // cell and reused for the mirror, so both screens match.
            if(PwpfHidesocre)
            {
                if (tmpobj.Huanjie != null)
                {
                    for (int mxidx = 0; mxidx < tmpobj.Huanjie.MxList.Count; mxidx++)
                    {
                        String szScoreFomat = Program.sysIni.FormatPwpfcHide(hpscore.GetScore(mxidx, tmpobj.Pingwei.Idx));
                         Color mxfc_clr;
                        // PwIsPress depends only on the judge index, so all details of one judge
                        // get the same colour within a call.
                        if (hpscore.PwIsPress(tmpobj.Pingwei.Idx))
                        {
                            mxfc_clr = Program.sysIni.PwpfHidesocrebkclr;
                        }
                        else
                        {
                           mxfc_clr =tmpobj.get_mxfc_tpl_fcolor(mxidx);
                        }
                        tmpobj.UpdateValues_socre(mxidx, szScoreFomat, mxfc_clr);
                        if (tmpobj2 != null)
                        {
                            tmpobj2.UpdateValues_socre(mxidx, szScoreFomat, mxfc_clr);
                        }
                    }
                }
               
                // The judge total follows the same hide/show and colour rule as the details, using
                // GetPingweiTotalScore from the round record.
                if (tmpobj.Pingwei != null && tmpobj.ZongFenTmpValuse != null)
                {
                    String szScoreFomat = Program.sysIni.FormatPwpfcHide(hpscore.GetPingweiTotalScore(tmpobj.Pingwei.Idx));
                    Color zf_color;
                    if (hpscore.PwIsPress(tmpobj.Pingwei.Idx))
                    {
                        zf_color = Program.sysIni.PwpfHidesocrebkclr;
                    }
                    else
                    {
                        zf_color =tmpobj.get_mxzf_tpl_fcolor();
                    }
                    tmpobj.ZongFenTmpValuse.fColor = zf_color;
                    tmpobj.ZongFenTmpValuse.SetValue(szScoreFomat);
                    if (tmpobj2 != null)
                    {
                            tmpobj2.ZongFenTmpValuse.fColor = zf_color;
                        tmpobj2.ZongFenTmpValuse.SetValue(szScoreFomat);
                    }
                }
            }
            else
            {
                if (tmpobj.Huanjie != null)
                {
                    for (int mxidx = 0; mxidx < tmpobj.Huanjie.MxList.Count; mxidx++)
                    {
                        String szScoreFomat = Program.sysIni.FormatPwpfcShow(hpscore.GetScore(mxidx, tmpobj.Pingwei.Idx));
                        Color mxfcc = tmpobj.get_mxfc_tpl_fcolor(mxidx);
                        tmpobj.UpdateValues_socre(mxidx, szScoreFomat, mxfcc);
                        if (tmpobj2 != null)
                        {
                            tmpobj2.UpdateValues_socre(mxidx, szScoreFomat, mxfcc);
                        }
                    }
                }

                if (tmpobj.Pingwei != null && tmpobj.ZongFenTmpValuse != null)
                {
                    String szScoreFomat = Program.sysIni.FormatPwpfcShow(hpscore.GetPingweiTotalScore(tmpobj.Pingwei.Idx));
                    Color clr_mxzf=tmpobj.get_mxzf_tpl_fcolor();
                    tmpobj.ZongFenTmpValuse.fColor = clr_mxzf;
                    tmpobj.ZongFenTmpValuse.SetValue(szScoreFomat);
                    if (tmpobj2 != null)
                    {
                        tmpobj2.ZongFenTmpValuse.fColor = clr_mxzf;
                        tmpobj2.ZongFenTmpValuse.SetValue(szScoreFomat);
                    }
                }
            }
            
           
        }
        /// <summary>
        /// Stops at the shorter of the round's detail list and the record's detail totals. With 4
        /// details and 3 totals, details 0 to 2 are written and detail 3 keeps its old text. The
        /// round total goes to the item's total cell when the item has one.
        /// </summary>
        private void SetHuanjieFen(HjZuiHouDengfenValuesObj tmpobj, HPScore hpscore)
        {
            for (int mxidx = 0; mxidx < tmpobj.Huanjie.MxList.Count && mxidx < hpscore.MxTotalScoreList.Count; mxidx++)
            {
                tmpobj.UpdateValues_socre(mxidx, hpscore.MxTotalScoreList[mxidx].ToString(Program.sysIni.CountScoreDotCountFormat));
            }
            if (tmpobj.ZongFenTmpValuse != null)
            {
                tmpobj.ZongFenTmpValuse.SetValue(hpscore.HuanjieScore.ToString(Program.sysIni.CountScoreDotCountFormat));
            }
        }
        #region 更新得分
        /// <summary>
        /// 更新当前对象所有配位总分
        /// </summary>
       public void UpdateValues_score()
        { 
            // When dynamic mode and random detail display are both on, the judges are only
            // registered with the manager and nothing else is written here.
            if (m_PwpfDyShowEnable && m_bSetMxzfcDysuijiEnable)
            {
                UpdateValues_score_dy_start();
                return;
            }
            // With no object or no round, every judge cell is zeroed instead.
            if (this.Duixiang == null || this.Huanjie == null)
            {
                ZeroValues_score();
                return;
            }

            DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxaid(this.Duixiang.aid);
            //环节HP分
            HPScore hpscore = duixiangAlldefen.FindHPScoreByIdx(this.Huanjie.Idx);

            PingweipingfenValuesObj tmpobj2=null;
            for (int i = 0; i < raceFram0.pingweipingfenValuesObjList.Count; i++)
            {
                PingweipingfenValuesObj tmpobj = raceFram0.pingweipingfenValuesObjList[i];
                if (tmpobj != null)
                {
                    tmpobj2 = null;
                    if (raceFram1 != null)
                    {
                        tmpobj2 = raceFram1.pingweipingfenValuesObjList[i];
                    }
                    // The global PwpfHidesocre setting chooses hidden or shown text for every
                    // judge in this pass.
                    SetPingweiPingfen(tmpobj, tmpobj2, hpscore, Program.sysIni.PwpfHidesocre);
                }
            }
        }
        /// <summary>
        /// 更新当前对象所有配位总分
        /// </summary>
        void UpdateValues_score_hide()
        {
            // Blanks every judge's scores and marks who has pressed. Pressed judges get
            // PwpfHidesocrebkclr behind their details and total; the others get their template
            // background back. Without an object or round, only the blanking is done.
            if (this.Duixiang == null || this.Huanjie == null)
            {
                ZeroValues_score_empty();
                return;
            }
            DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxaid(this.Duixiang.aid);
            //环节HP分
            HPScore hpscore = duixiangAlldefen.FindHPScoreByIdx(this.Huanjie.Idx);
            for (int i = 0; i < raceFram0.pingweipingfenValuesObjList.Count; i++)
            {
                PingweipingfenValuesObj tmpobj = raceFram0.pingweipingfenValuesObjList[i];
                if (tmpobj != null)
                {
                    tmpobj.ZeroValues_score_empty();
                    if (tmpobj.Pingwei != null)
                    {
                        if (hpscore.PwIsPress(tmpobj.Pingwei.Idx))
                        {
                            tmpobj.SetMxFenBkcolor(Program.sysIni.PwpfHidesocrebkclr, -1);
                            tmpobj.SetZongFenBkColor(Program.sysIni.PwpfHidesocrebkclr);
                        }
                        else
                        {
                            tmpobj.RestoreMxFenBkcolor(-1);
                            tmpobj.RestoreZongFenBkColor();
                        }
                    }
                }
            }
            // The mirror frame uses the same round record, so its press marks match the first
            // frame's.
            if (raceFram1 != null)
            {
                for (int i = 0; i < raceFram1.pingweipingfenValuesObjList.Count; i++)
                {
                    PingweipingfenValuesObj tmpobj = raceFram1.pingweipingfenValuesObjList[i];
                    if (tmpobj != null)
                    {
                        tmpobj.ZeroValues_score_empty();
                        if (tmpobj.Pingwei != null)
                        {
                            if (hpscore.PwIsPress(tmpobj.Pingwei.Idx))
                            {
                                tmpobj.SetMxFenBkcolor(Program.sysIni.PwpfHidesocrebkclr, -1);
                                tmpobj.SetZongFenBkColor(Program.sysIni.PwpfHidesocrebkclr);
                            }
                            else
                            {
                                tmpobj.RestoreMxFenBkcolor(-1);
                                tmpobj.RestoreZongFenBkColor();
                            }
                        }
                    }
                }
            }


        }
        /// <summary>
        /// Applies one background to every detail cell of every judge in both frames, using the
        /// same -1 detail argument as UpdateValues_score_hide. RestorePwpfBKcolor calls the
        /// matching restore on the same cells.
        /// </summary>
        public  void SetPwpfBKcolor(Color newbkColor)
        {
            for (int i = 0; i < raceFram0.pingweipingfenValuesObjList.Count; i++)
            {
                PingweipingfenValuesObj tmpobj = raceFram0.pingweipingfenValuesObjList[i];
                if (tmpobj != null)
                {
                    tmpobj.SetMxFenBkcolor(newbkColor, -1);
                }
            }
            if (raceFram1 != null)
            {
                for (int i = 0; i < raceFram1.pingweipingfenValuesObjList.Count; i++)
                {
                    PingweipingfenValuesObj tmpobj = raceFram1.pingweipingfenValuesObjList[i];
                    if (tmpobj != null)
                    {
                        tmpobj.SetMxFenBkcolor(newbkColor, -1);
                    }
                }
            }
        }
        public void RestorePwpfBKcolor()
        {
            for (int i = 0; i < raceFram0.pingweipingfenValuesObjList.Count; i++)
            {
                PingweipingfenValuesObj tmpobj = raceFram0.pingweipingfenValuesObjList[i];
                if (tmpobj != null)
                {
                    tmpobj.RestoreMxFenBkcolor(-1);
                }
            }
            if (raceFram1 != null)
            {
                for (int i = 0; i < raceFram1.pingweipingfenValuesObjList.Count; i++)
                {
                    PingweipingfenValuesObj tmpobj = raceFram1.pingweipingfenValuesObjList[i];
                    if (tmpobj != null)
                    {
                        tmpobj.RestoreMxFenBkcolor(-1);
                    }
                }
            }
        }

        /// <summary>
        /// 更新当前对象各环节得分
        /// </summary>
        public void UpdateValues_HjzuiHouDefeng()
        {
            // Fills the first frame's round items from the object's records, then copies them item
            // by item into the mirror instead of looking the scores up again. Each item's record
            // is found by its round's Idx. The current-round item is filled only while a round is
            // selected.
            if (this.Duixiang == null )
            {
                return;
            }
            DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxaid(this.Duixiang.aid);
            for (int i = 0; i < raceFram0.HjzuiHouDengfenValuesObjList.Count; i++)
            {
                HjZuiHouDengfenValuesObj tmpobj = raceFram0.HjzuiHouDengfenValuesObjList[i];
                if (tmpobj != null)
                {
                    HPScore hpscore = duixiangAlldefen.FindHPScoreByIdx(tmpobj.Huanjie.Idx);
                    SetHuanjieFen(raceFram0.HjzuiHouDengfenValuesObjList[i], hpscore);

                }
            }
            if (this.Huanjie != null)
            {
                if (raceFram0.CurrentHjzuiHouDengfenValues != null && raceFram0.CurrentHjzuiHouDengfenValues.Huanjie != null)
                {
                    HPScore hpscore = duixiangAlldefen.FindHPScoreByIdx(raceFram0.CurrentHjzuiHouDengfenValues.Huanjie.Idx);
                    SetHuanjieFen(raceFram0.CurrentHjzuiHouDengfenValues, hpscore);
                }
            }
            if (raceFram1 != null)
            {
                for (int i = 0; i < raceFram1.HjzuiHouDengfenValuesObjList.Count; i++)
                {
                    HjZuiHouDengfenValuesObj tmpobj = raceFram1.HjzuiHouDengfenValuesObjList[i];
                    if (tmpobj != null)
                    {
                        // CopyValuse pairs items by index, which relies on both frames having
                        // loaded the same template.
                        tmpobj.CopyValuse(raceFram0.HjzuiHouDengfenValuesObjList[i]);
                    }
                }
                if (raceFram1.CurrentHjzuiHouDengfenValues != null)
                {
                    raceFram1.CurrentHjzuiHouDengfenValues.CopyValuse(raceFram0.CurrentHjzuiHouDengfenValues);
                }
            }
        }
        /// <summary>
        /// 更新最后得分
        /// </summary>
        public void UpdateValues_ZuihouDefen()
        {
            // In dynamic mode the final score goes to the manager. Otherwise, the totals are
            // recomputed with Count() and written straight into both final-score items.
            if (m_PwpfDyShowEnable && m_RacePwpfSjshowManger != null)
            {
                StartZuiHouDefGuidongShow();
            }
            else
            {
                if (this.Duixiang == null)
                {
                    return;
                }
                //最后得分
                DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxaid(this.Duixiang.aid);
                duixiangAlldefen.Count();
                double score = duixiangAlldefen.DuixiangZongfen;
                if (raceFram0.zuiHouDefenValuesObj != null)
                {
                    raceFram0.zuiHouDefenValuesObj.SetValues(score.ToString(Program.sysIni.CountScoreDotCountFormat));
                }
                if (raceFram1 != null)
                {
                    if (raceFram1.zuiHouDefenValuesObj != null)
                    {
                        raceFram1.zuiHouDefenValuesObj.SetValues(score.ToString(Program.sysIni.CountScoreDotCountFormat));
                    }

                }
            }
        }

        /// <summary>
        /// 显示或隐藏最后得分
        /// </summary>
        /// <param name="bshow"></param>
        public void Show_ZuihouDefen(bool bshow)
        {
            // Visibility is changed only on frames whose final-score item and its template both
            // exist.
            if (raceFram0.zuiHouDefenValuesObj != null)
            {
                if (raceFram0.zuiHouDefenValuesObj.TempeltItem != null)
                {
                    raceFram0.zuiHouDefenValuesObj.TempeltItem.Visible = bshow;
                }
            }
            if (raceFram1 != null)
            {
                if (raceFram1.zuiHouDefenValuesObj != null)
                {
                    if (raceFram1.zuiHouDefenValuesObj.TempeltItem != null)
                    {
                        raceFram1.zuiHouDefenValuesObj.TempeltItem.Visible = bshow;
                    }
                }
            }
        }
        /// <summary>
        /// Delegates the zeroing to each judge-score item in both frames and skips null entries;
        /// used when no object or round is selected.
        /// </summary>
        public void ZeroValues_score()
        {
            for (int i = 0; i < raceFram0.pingweipingfenValuesObjList.Count; i++)
            {
                PingweipingfenValuesObj tmpobj = raceFram0.pingweipingfenValuesObjList[i];
                if (tmpobj != null)
                {
                    tmpobj.ZeroValues_score();
                }
            }
            if (raceFram1 != null)
            {
                for (int i = 0; i < raceFram1.pingweipingfenValuesObjList.Count; i++)
                {
                    PingweipingfenValuesObj tmpobj = raceFram1.pingweipingfenValuesObjList[i];
                    if (tmpobj != null)
                    {
                        tmpobj.ZeroValues_score();
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as ZeroValues_score, but calls each item's ZeroValues_score_empty instead.
        /// </summary>
        public void ZeroValues_score_empty()
        {
            for (int i = 0; i < raceFram0.pingweipingfenValuesObjList.Count; i++)
            {
                PingweipingfenValuesObj tmpobj = raceFram0.pingweipingfenValuesObjList[i];
                if (tmpobj != null)
                {
                    tmpobj.ZeroValues_score_empty();
                }
            }
            if (raceFram1 != null)
            {
                for (int i = 0; i < raceFram1.pingweipingfenValuesObjList.Count; i++)
                {
                    PingweipingfenValuesObj tmpobj = raceFram1.pingweipingfenValuesObjList[i];
                    if (tmpobj != null)
                    {
                        tmpobj.ZeroValues_score_empty();
                    }
                }
            }
        }
        /// <summary>
        /// Clears the current-round item and the round item at the current round's Idx, so the
        /// round item list is treated as indexed by round Idx.
        /// </summary>
        public void ZeroValues_CurrentHJscore()
        {
            if (raceFram0.CurrentHjzuiHouDengfenValues != null)
            {
                raceFram0.CurrentHjzuiHouDengfenValues.ZeroValues_score();
            }
            if (this.Huanjie != null)
            {
                if (raceFram0.HjzuiHouDengfenValuesObjList[this.Huanjie.Idx] != null)
                {
                    raceFram0.HjzuiHouDengfenValuesObjList[this.Huanjie.Idx].ZeroValues_score();
                }
            }
            if (raceFram1 != null)
            {
                if (raceFram1.CurrentHjzuiHouDengfenValues != null)
                {
                    raceFram1.CurrentHjzuiHouDengfenValues.ZeroValues_score();
                }
                if (this.Huanjie != null)
                {
                    if (raceFram1.HjzuiHouDengfenValuesObjList[this.Huanjie.Idx] != null)
                    {
                        raceFram1.HjzuiHouDengfenValuesObjList[this.Huanjie.Idx].ZeroValues_score();
                    }
                }
            }
        }

        /// <summary>
        /// Clears every round item and the current-round item in both frames, whatever round is
        /// selected.
        /// </summary>
        private void ZeroValues_AllHJscore()
        {
            for (int i = 0; i < raceFram0.HjzuiHouDengfenValuesObjList.Count; i++)
            {
                if (raceFram0.HjzuiHouDengfenValuesObjList[i] != null)
                {
                    raceFram0.HjzuiHouDengfenValuesObjList[i].ZeroValues_score();
                }
            }
            if (raceFram0.CurrentHjzuiHouDengfenValues != null)
            {
                raceFram0.CurrentHjzuiHouDengfenValues.ZeroValues_score();
            }
            if (raceFram1 != null)
            {
                for (int i = 0; i < raceFram1.HjzuiHouDengfenValuesObjList.Count; i++)
                {
                    if (raceFram1.HjzuiHouDengfenValuesObjList[i] != null)
                    {
                        raceFram1.HjzuiHouDengfenValuesObjList[i].ZeroValues_score();
                    }
                }
                if (raceFram1.CurrentHjzuiHouDengfenValues != null)
                {
                    raceFram1.CurrentHjzuiHouDengfenValues.ZeroValues_score();
                }
            }
        }
        /// <summary>
        ///  将总人数清0，清0之后，就无法显示什么了，主要为第一次无选手计分键准备的
        /// </summary>
        public void ZeroValues_TotalPwcount()
        {
            Upatate_TotalPwcount(0);
        }
        public void ZeroValues_PressPwcount()
        {
            Upatate_PressPwcount(0, 0);
        }
        /// <summary>
        /// The count is written as plain integer text into the total-judges item of each frame that
        /// has one.
        /// </summary>
        private void Upatate_TotalPwcount(Int32 total)
        {
            if (raceFram0.m_totlalPw != null)
            {
                raceFram0.m_totlalPw.SetValues(total.ToString());
            }
            if (raceFram1 != null)
            {
                if (raceFram1.m_totlalPw != null)
                {
                    raceFram1.m_totlalPw.SetValues(total.ToString());
                }
            }
        }
        /// <summary>
        /// The pressed and not-pressed counts are written independently, so a template may show
        /// either one alone.
        /// </summary>
        private void Upatate_PressPwcount(Int32 presscount, Int32 nopresscount)
        {
            if (raceFram0.m_pressPw != null)
            {
                raceFram0.m_pressPw.SetValues(presscount.ToString());
            }
            if (raceFram0.m_noPressPw != null)
            {
                raceFram0.m_noPressPw.SetValues(nopresscount.ToString());
            }

            if (raceFram1 != null)
            {
                if (raceFram1.m_pressPw != null)
                {
                    raceFram1.m_pressPw.SetValues(presscount.ToString());
                }
                if (raceFram1.m_noPressPw != null)
                {
                    raceFram1.m_noPressPw.SetValues(nopresscount.ToString());
                }
            }
        }
        /// <summary>
        /// 将评委进队出队的数据提交更新
        /// </summary>
        public void Upatate_PwPresscount()
        {
            // Reads the total, pressed and not-pressed judge counts from the current round's
            // record. The lookup uses this.Duixiang.aid, so an object must be selected whenever a
            // round is. With no round, all three counts become 0.
            if (this.Huanjie != null)
            {
                DuixiangAlldefen duixiangAlldefen = parentfrm.AllDuixaingDefen.FindBydxaid(this.Duixiang.aid);
                HPScore hpscore = duixiangAlldefen.FindHPScoreByIdx(this.Huanjie.Idx);
                Upatate_TotalPwcount(hpscore.TotalPwcount);
                Upatate_PressPwcount(hpscore.PwPresscount, hpscore.PwNoPresscount);
            }
            else
            {
                this.Upatate_TotalPwcount(0);
                this.Upatate_PressPwcount(0, 0);
            }
        }
        #endregion "更新得分"

        /// <summary>
        /// 更新并显示最大值
        /// </summary>
        /// <param name="recount">是否需要依据当前的计分对象和环节重新计算</param>
        public void Update_MaxScore(bool recount)
        {
            // The value comes from Form1.MainForm.GetMaxScore, which recomputes it when recount is
            // true. The mirror's item is used whenever the first frame has one, since both come
            // from the same template.
            if (raceFram0.m_maxScore != null)
            {
                 double score = Form1.MainForm.GetMaxScore(recount);
                raceFram0.m_maxScore.SetValues(score.ToString(Program.sysIni.CountScoreDotCountFormat));
                if (raceFram1 != null)
                {
                    raceFram1.m_maxScore.SetValues(score.ToString(Program.sysIni.CountScoreDotCountFormat));
                }
            }
        }

        /// <summary>
        /// 更新并显示最小值
        /// </summary>
        /// <param name="recount">是否需要依据当前的计分对象和环节重新计算</param>
        public void Update_MinScore(bool recount)
        {
            // Same rule as Update_MaxScore, using GetMinScore and the minimum-score items.
            if (raceFram0.m_minScore != null)
            {
                double score = Form1.MainForm.GetMinScore(recount);
                raceFram0.m_minScore.SetValues(score.ToString(Program.sysIni.CountScoreDotCountFormat));
                if (raceFram1 != null)
                {
                    raceFram1.m_minScore.SetValues(score.ToString(Program.sysIni.CountScoreDotCountFormat));
                }
            }
        }
        /// <summary>
        /// Toggled only when the template defines a maximum-score item; the mirror follows the
        /// first frame's check.
        /// </summary>
        public void ShowMaxScore(Boolean show)
        {
            if (raceFram0.m_maxScore != null)
            {
                raceFram0.m_maxScore.TempeltItem.Visible = show;
                if (raceFram1 != null)
                {
                    raceFram1.m_maxScore.TempeltItem.Visible = show;
                }
            }
        }
        public void ShowMinScore(Boolean show)
        {
            if (raceFram0.m_minScore != null)
            {
                raceFram0.m_minScore.TempeltItem.Visible = show;
                if (raceFram1 != null)
                {
                    raceFram1.m_minScore.TempeltItem.Visible = show;
                }
            }
        }
        /// <summary>
        /// 设置最大值的颜色
        /// </summary>
        /// <param name="clr"></param>
        public void SetShowMaxScoreColor(Color clr)
        {
            // Colour changes are forwarded to the frames only when the template has a
            // maximum-score item.
            if (raceFram0.m_maxScore != null)
            {
                raceFram0.SetShowMaxScoreColor(clr);
                if (raceFram1 != null)
                {
                    raceFram1.SetShowMaxScoreColor(clr);
                }
            }
        }
        /// <summary>
        /// 恢复默认的最大值颜色
        /// </summary>
        public void ResetShowMaxScoreColor()
        {
            if (raceFram0.m_maxScore != null)
            {
                raceFram0.ResetShowMaxScoreColor();
                if (raceFram1 != null)
                {
                    raceFram1.ResetShowMaxScoreColor();
                }
            }
        }
        /// <summary>
        /// 设置最小值的颜色
        /// </summary>
        /// <param name="clr"></param>
        public void SetShowMinScoreColor(Color clr)
        {
            // Colour changes are forwarded only when the template has a minimum-score item.
            if (raceFram0.m_minScore != null)
            {
                raceFram0.SetShowMinScoreColor(clr);
                if (raceFram1 != null)
                {
                    raceFram1.SetShowMinScoreColor(clr);
                }
            }
        }
        /// <summary>
        /// 恢复默认的最小值颜色
        /// </summary>
        public void ResetShowMinScoreColor()
        {
            if (raceFram0.m_minScore != null)
            {
                raceFram0.ResetShowMinScoreColor();
                if (raceFram1 != null)
                {
                    raceFram1.ResetShowMinScoreColor();
                }
            }
        }
        /// <summary>
        /// 显示或者隐藏 所有分
        /// </summary>
        /// <param name="bshow"></param>
        public void ShowAllfen(bool bshow)
        { 
            // Each frame applies the visibility to all of its score items.
            if (raceFram0 != null)
            {
                raceFram0.ShowAllfen(bshow);
            }
            if (raceFram1 != null)
            {
                raceFram1.ShowAllfen(bshow);
            }
        }
        /// <summary>
        /// Forwards to each frame's ShowHjZhfen with the round and the visibility flag.
        /// </summary>
        public void ShowHjMxzf(Huanjie hj, bool bshow)
        {
            if (raceFram0 != null)
            {
                raceFram0.ShowHjZhfen(hj, bshow);
            }
            if (raceFram1 != null)
            {
                raceFram1.ShowHjZhfen(hj, bshow);
            }
        }
        /// <summary>
        /// 只显示某环节某明细分
        /// </summary>
        /// <param name="hj"></param>
        /// <param name="bshow"></param>
        /// <param name="mxidx"></param>
        public void ShowHjMxf(Huanjie hj, bool bshow, Int32 mxidx)
        {
            // The frames take the detail index before the visibility flag, the reverse of this
            // method's order.
            if (raceFram0 != null)
            {
                raceFram0.ShowHjMxfen(hj, mxidx, bshow);
            }
            if (raceFram1 != null)
            {
                raceFram1.ShowHjMxfen(hj, mxidx, bshow);
            }
        }

        /// <summary>
        /// 显示 所有环节 明细分
        /// </summary>
        /// <param name="hj"></param>
        /// <param name="bshow"></param>
        public void ShowHjAllMxf(Huanjie hj, bool bshow)
        {
            // A null round is ignored rather than passed to the frames.
            if (hj != null)
            {

                if (raceFram0 != null)
                {
                    raceFram0.ShowHjALLMxfen(hj, bshow);
                }
                if (raceFram1 != null)
                {
                    raceFram1.ShowHjALLMxfen(hj, bshow);
                }
            }
        }
        /// <summary>
        /// 突出最大 配位分 显示
        /// </summary>
        /// <param name="pwaid"></param>
        public void FlashPingweipingfenMax(int pwaid)
        { 
            // pwaid is passed unchanged to both frames, which decide how to highlight the cell.
            this.raceFram0.FlashPingweipingfenMax(pwaid);
            if (raceFram1 != null)
            {
               this.raceFram1.FlashPingweipingfenMax(pwaid);
            }
        }
        /// <summary>
        /// 突出最小 配位分 显示
        /// </summary>
        /// <param name="pwaid"></param>
        public void FlashPingweipingfenMin(int pwaid)
        {
            raceFram0.FlashPingweipingfenMin(pwaid);
            if (raceFram1 != null)
            {
                raceFram1.FlashPingweipingfenMin(pwaid);
            }
        }

        /// <summary>
        /// 突出 在指定评委 指定明细里 有最小 明细分 的显示
        /// </summary>
        /// <param name="pwaids"></param>
        /// <param name="mxidx"></param>
        public void FlashPingweipingfenMinColor(int[] pwaids, int mxidx, Color clr)
        {
            // The same judge ids, detail index and colour go to both frames.
            raceFram0.FlashPingweipingfenMinColor(pwaids, mxidx, clr);
            if (raceFram1 != null)
            {
                raceFram1.FlashPingweipingfenMinColor(pwaids, mxidx, clr);
            }
        }
        /// <summary>
        /// 突出 在指定评委 指定明细里 有最大 明细分 的显示
        /// </summary>
        /// <param name="pwaids"></param>
        /// <param name="mxidx"></param>
        public void FlashPingweipingfenMaxColor(int[] pwaids, int mxidx, Color clr)
        {
            raceFram0.FlashPingweipingfenMaxColor(pwaids, mxidx, clr);
            if (raceFram1 != null)
            {
                raceFram1.FlashPingweipingfenMaxColor(pwaids, mxidx, clr);
            }
        }
        /// <summary>
        /// 均依据计分对象临时排序，分配环节排名，根据排序树形  环节
        /// </summary>
        public void HJSortMingciForTmp()
        {
            // Calls SortByHj once for every round-rank item of the first frame. A negative HJidx
            // stands for the current round and is skipped when none is selected, and a round named
            // by several items is sorted several times. Only raceFram0's items are read, since the
            // mirror has the same items.
            foreach (MingciValueObj obj in raceFram0.HJmingcilist)
            {
                if (obj.HJidx < 0)
                { 
                    //当前环节
                    if (this.Huanjie != null)
                    {
                        parentfrm.AllDuixaingDefen.SortByHj(this.Huanjie.Idx);
                    }
                }
                else
                {
                    parentfrm.AllDuixaingDefen.SortByHj(obj.HJidx);
                }
            }
        }
        public void MXSortMingciForTmp()
        {
            // Same as HJSortMingciForTmp, but calls SortByMx over the detail-rank items.
            foreach (MingciValueObj obj in raceFram0.Mxmingcilist)
            {
                if (obj.HJidx < 0)
                {
                    //当前环节
                    if (this.Huanjie != null)
                    {
                        parentfrm.AllDuixaingDefen.SortByMx(this.Huanjie.Idx);
                    }
                }
                else
                {
                    parentfrm.AllDuixaingDefen.SortByMx(obj.HJidx);
                }
            }
        }
        /// <summary>
        /// 计分对象临时排序，分配最后得分排名，根据排序树形
        /// </summary>
        public void ZuifenSortMingciForTmp()
        {
            // Sorts by final score only when the template defines a final-rank item.
            if (raceFram0.ZuifenMingci != null)
            {
                parentfrm.AllDuixaingDefen.SortByZuihoufen();
            }
        }
        /// <summary>
        /// 将环节和明细排序使用到的环节进行联合
        /// </summary>
        /// <param name="outDirectory"></param>
        public void UionSortHjidx(ref Dictionary<Int32, Int32> outDirectory)
        {
            // Collects the distinct round indices used by the round-rank items into outDirectory,
            // with the index as both key and value. Dictionary.Add throws on a duplicate key and
            // the empty catch swallows it, so repeats are dropped. Example: items -1 (current
            // round 2), 2 and 0 leave keys 2 and 0. Entries from earlier calls stay.
            foreach (MingciValueObj obj in raceFram0.HJmingcilist)
            {
                try
                {
                    if (obj.HJidx < 0)
                    {
                        //当前环节
                        if (this.Huanjie != null)
                        {
                            outDirectory.Add(this.Huanjie.Idx, this.Huanjie.Idx);
                        }
                    }
                    else
                    {
                        outDirectory.Add(obj.HJidx, obj.HJidx);
                    }
                }
                catch
                { 
                
                }
            }
        }
        public void UionSortMxHjidx(ref Dictionary<Int32, Int32> outDirectory)
        {
            // Same collection over the detail-rank items, so it can add to the dictionary already
            // filled by UionSortHjidx.
            foreach (MingciValueObj obj in raceFram0.Mxmingcilist)
            {
                try
                {
                    if (obj.HJidx < 0)
                    {
                        //当前环节
                        if (this.Huanjie != null)
                        {
                            outDirectory.Add(this.Huanjie.Idx, this.Huanjie.Idx);
                        }
                    }
                    else
                    {
                        outDirectory.Add(obj.HJidx, obj.HJidx);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// 依据 排序规则临时排名
        /// </summary>
        public void UpdateDuixiangMingci(DuixiangAlldefen df)
        {
            // If the caller passes null, the record is resolved once here, then round, detail and
            // final ranks are refreshed in that order. Each helper blanks its items when no object
            // is selected.
            if (df == null&&duixiang!=null)
            {
                df = parentfrm.AllDuixaingDefen.FindBydxaid(duixiang.aid);
            }
            UpdateHjmingci(df);
            UpdateMxmingci(df);
            UpdateZihoumingci(df);
        }
        private void UpdateHjmingci(DuixiangAlldefen df)
        {
            if (duixiang != null)
            {
                if (df == null)
                {
                    df = parentfrm.AllDuixaingDefen.FindBydxaid(duixiang.aid);
                }
                Huanjie hj;
                foreach (MingciValueObj obj in raceFram0.HJmingcilist)
                {
                    // A negative HJidx means the item follows the currently selected round.
                    if (obj.HJidx < 0)
                    {
                        //当前环节
                        hj = this.Huanjie;
                    }
                    else
                    {
                        hj = parentfrm.IndexOfHuanjie(obj.HJidx);
                    }
                    if (hj != null)
                    {
                        // The rank is looked up by the round's aid, not by its Idx.
                        obj.Setvalue(df.GetByHjmingci(hj.aid));
                    }
                    else
                    {
                        // An index with no matching round leaves the rank text empty, and
                        // CopyMingci mirrors that as empty.
                        obj.TempeltItem.SetValue("");
                    }
                }
                if (raceFram1 != null)
                {
                    // Mirror items are filled from the first frame's text rather than from the
                    // record, paired by index.
                    for (int i = 0; i < raceFram1.HJmingcilist.Count; i++)
                    {
                        CopyMingci(raceFram0.HJmingcilist[i], raceFram1.HJmingcilist[i]);
                    }
                }
            }
            else
            {
                foreach (MingciValueObj obj in raceFram0.HJmingcilist)
                {
                    obj.TempeltItem.SetValue("");
                }
                if (raceFram1 != null)
                {
                    foreach (MingciValueObj obj in raceFram1.HJmingcilist)
                    {
                        obj.TempeltItem.SetValue("");
                    }
                }
            }
        }
        /// <summary>
        /// The second frame copies a rank by parsing the first frame's text. An item blanked
        /// because its round or detail was not found is blanked here too.
        /// </summary>
        private static void CopyMingci(MingciValueObj from, MingciValueObj to)
        {
            // Example: the text "3" parses and gives Setvalue(3), while an empty text fails to
            // parse and blanks the target.
            int mc;
            if (int.TryParse(from.TempeltItem.GetValue(), out mc))
                to.Setvalue(mc);
            else
                to.TempeltItem.SetValue("");
        }
        private void UpdateMxmingci(DuixiangAlldefen df)
        {
            if (duixiang != null)
            {
                if (df == null)
                {
                    df = parentfrm.AllDuixaingDefen.FindBydxaid(duixiang.aid);
                }
                Huanjie hj;
                Huanjiemx mx;
                foreach (MingciValueObj obj in raceFram0.Mxmingcilist)
                {
                    if (obj.HJidx < 0)
                    {
                        //当前环节
                        hj = this.Huanjie;
                    }
                    else
                    {
                        hj = parentfrm.IndexOfHuanjie(obj.HJidx);
                    }
                    if (hj != null)
                    {
                        // The detail is found by Mxidx within the round, and its rank by the
                        // detail's aid. A missing round or detail blanks the item.
                        mx = hj.IndexOfMx(obj.Mxidx);
                        if (mx != null)
                        {
                            obj.Setvalue(df.GetByMxmingci(mx.aid));
                        }
                        else
                        {
                            obj.TempeltItem.SetValue("");
                        }
                    }
                    else
                    {
                        obj.TempeltItem.SetValue("");
                    }
                }
                if (raceFram1 != null)
                {
                    for (int i = 0; i < raceFram1.Mxmingcilist.Count; i++)
                    {
                        CopyMingci(raceFram0.Mxmingcilist[i], raceFram1.Mxmingcilist[i]);
                    }
                }
            }
            else
            {
                foreach (MingciValueObj obj in raceFram0.Mxmingcilist)
                {
                    obj.TempeltItem.SetValue("");
                }
                if (raceFram1 != null)
                {
                    foreach (MingciValueObj obj in raceFram1.Mxmingcilist)
                    {
                        obj.TempeltItem.SetValue("");
                    }
                }
            }
        }
        private void UpdateZihoumingci(DuixiangAlldefen df)
        {
            // Templates without a final-rank item skip this entirely. The mirror's item is used
            // without its own check because both frames share the template.
            if (raceFram0.ZuifenMingci == null)
            {
                return;
            }
            if (duixiang != null)
            {
                if (df==null)
                {
                    df = parentfrm.AllDuixaingDefen.FindBydxaid(duixiang.aid);
                }
                raceFram0.ZuifenMingci.Setvalue(df.mingci);
                if (raceFram1 != null)
                {
                    raceFram1.ZuifenMingci.Setvalue(df.mingci);
                }
            }
            else
            {
                raceFram0.ZuifenMingci.TempeltItem.SetValue("");
                if (raceFram1 != null)
                {
                    raceFram1.ZuifenMingci.TempeltItem.SetValue("");
                }
            }
        }
        /// <summary>
        /// 判断是否是最后得分排序
        /// </summary>
        public bool IsZuifenSort
        {
            get
            {
                // True exactly when the loaded template defines a final-rank item in the first
                // frame.
                return !(raceFram0.ZuifenMingci == null);
            }
        }
        #endregion "methods"
    }
}
