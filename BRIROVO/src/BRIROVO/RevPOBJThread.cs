/*
 * Runs one worker thread that processes received score packets queued by AddItem. For each packet
 * it finds the Duixiang (by the packet's idx) and the Pingwei (by tid), then filters the scores
 * through CheckFenlei against the item's Huanjie into a shared buffer. It stores the result in
 * form1.DfTablemx and posts it to the UI thread through Form1.Sync. Start must run first because
 * every processing path reads form1, the queue is guarded by locking the list itself, and
 * autoEvent wakes the worker. SetFinishMsg lets the UI ask for one window message once the queue
 * has fully drained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Data;


namespace BRIROVO
{
    /// <summary>
    /// One queued packet with its context. pingwei and dxdf start null and are filled by the worker
    /// before the item is posted to the UI thread, so the UI handler can rely on them.
    /// </summary>
    public class RevPOBJThreadItem
    {
        public Duixiang duixiang = null;
        public Huanjie huanjie = null;
        public RallaVel.CPOBJ cpobj = null;

        public Pingwei pingwei = null;
        public DuixiangAlldefen dxdf = null;

        public RevPOBJThreadItem(Duixiang duixiang, Huanjie huanjie, RallaVel.CPOBJ cpobj)
        {
            this.duixiang = duixiang;
            this.huanjie = huanjie;
            this.cpobj = cpobj;
        }
        /// <summary>
        /// Leaves duixiang null, so the worker looks it up from cpobj.idx; the packet is dropped
        /// when idx is 0 or matches no id.
        /// </summary>
        public RevPOBJThreadItem(Huanjie huanjie, RallaVel.CPOBJ cpobj)
        {
            this.huanjie = huanjie;
            this.cpobj = cpobj;
        }
    }
    public class RevPOBJThread
    {
        /// <summary>
        /// Set by Start and used by the worker and the UI handlers for tables and lookups; null
        /// until Start runs.
        /// </summary>
        private static Form1 form1 = null;
        private static Thread cpobjthread = null;
        /// <summary>
        /// Pending items, oldest first. The worker reads index 0 and removes it only after
        /// processing, so the count includes the item in progress.
        /// </summary>
        private static List<RevPOBJThreadItem> cpobjList = new List<RevPOBJThreadItem>();
        /// <summary>
        /// Cleared by Stop. The worker exits only when this is false and the queue is empty, so
        /// items queued before Stop are still processed.
        /// </summary>
        private static bool bmcruning = false;
        /// <summary>
        /// Signalled by AddItem and Stop. Because it is auto-reset, several Sets before one wait
        /// collapse into a single wake-up. No item is lost, because the worker drains the whole
        /// queue before it waits again.
        /// </summary>
        private static AutoResetEvent autoEvent = new AutoResetEvent(false);
        private static AutoResetEvent autoThreadEvent = new AutoResetEvent(false);

        /// <summary>
        /// Pending finish-message target; IntPtr.Zero means no request is pending. Set by
        /// SetFinishMsg and cleared right after the message is posted.
        /// </summary>
        private static IntPtr hFinishMsg = IntPtr.Zero;
        private static int hFinishMsgId = 0;
        private static int finishMsgWParam = 0;
        private static int finishMsgLParam = 0;
        public static void Start(Form1 form)
        {
            // form1 is assigned before the thread starts, since the worker's lookups and storage
            // go through it.
            form1 = form;
            cpobjthread = new Thread(new ParameterizedThreadStart(cpobjthreadfunc));
            bmcruning = true;
            cpobjthread.Start(form);
        }
        public static void Stop()
        {
            if (autoThreadEvent != null)
            {
                // The flag is cleared before the event is set, so the woken worker sees it; it
                // then finishes any queued items and exits, and Join returns.
                bmcruning = false;
                autoEvent.Set();
                WaitStop();
                cpobjthread = null;
            }
        }
        public static void WaitStop()
        {
            // Returns once the worker has ended (at once when it was never started or is gone).
            if (cpobjthread != null)
                cpobjthread.Join();
        }

        public static void AddItem(RevPOBJThreadItem item)
        {

            lock (cpobjList)
            {
                cpobjList.Add(item);
            }
            // The event is set only after the item is in the list, so the woken worker always
            // finds it.
            autoEvent.Set();
        }
        public static void ClearAllItem()
        {
            lock (cpobjList)
            {
                // An item the worker is already processing still completes; its later Remove finds
                // nothing and has no effect.
                cpobjList.Clear();
            }
        }

        /// <summary>
        /// 当全部现有的评委分数全部收到后将调用此方法
        /// </summary>
        /// <param name="handle">窗口句柄</param>
        /// <param name="msgid">消息id</param>
        /// <param name="wparam">消息的wparam值</param>
        /// <param name="lparam">消息的lparam值</param>
        /// <returns>返回表示当前排队的评委分数数量；如果该项目大于0，当前项目以后的评委分数包实效</returns>
        public static int SetFinishMsg(IntPtr handle, int msgid, int wparam, int lparam)
        {
            // A new call replaces any request still pending, so only the latest handle and values
            // are ever posted.
            hFinishMsg = handle;
            hFinishMsgId = msgid;
            finishMsgWParam = wparam;
            finishMsgLParam = lparam;
            int cont = 0;
            lock (cpobjList)
            {
                cont = cpobjList.Count;
            }
            // With nothing queued the message is posted at once. Otherwise the handle is kept and
            // the message is posted once the last queued item has been stored. It is cleared after
            // posting, so each request is sent only once.
            if (cont == 0 && hFinishMsg != IntPtr.Zero)
            {//没有需要处理的评委评分数据
                Templet.WinApi.PostMessage(hFinishMsg, hFinishMsgId, finishMsgWParam, finishMsgLParam);
                hFinishMsg = IntPtr.Zero;
            }
            return cont;
        }



        private static Dictionary<int, Duixiang> DuixiangMap = new Dictionary<int, Duixiang>();
        /// <summary>
        /// Rebuilds the map from every row of form1.DxTable, keyed by each Duixiang's id after
        /// Fill. Dictionary.Add throws on a repeated id, leaving the map partly filled.
        /// </summary>
        private static void LoadDuixiangMap()
        {
            DuixiangMap.Clear();

            System.Data.DataTable dt = form1.DxTable;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Duixiang dx = new Duixiang();
                dx.Fill(dt.Rows[i]);
                DuixiangMap.Add(dx.id, dx);
            }

        }
        /// <summary>
        /// 获取对项列表
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, Duixiang> GetDuixiangMap()
        {
            // The map is loaded only while empty; ClearDuixiangMap empties it when the contestants
            // change, so the next lookup loads form1.DxTable again.
            if (DuixiangMap.Count == 0)
            {
                LoadDuixiangMap();
            }
            return DuixiangMap;
        }

        public static void ClearDuixiangMap()
        {
            lock (DuixiangMap)
            {
                DuixiangMap.Clear();
            }
        }

        /// <summary>
        /// Returns the Duixiang with this id, loading the map first if it is empty, or null when
        /// the id is absent, because the catch swallows the missing-key exception. Locking
        /// DuixiangMap serialises this with ClearDuixiangMap.
        /// </summary>
        static Duixiang FindDuixiangByid(int id)
        {
            lock (DuixiangMap)
            {
                if (DuixiangMap.Count == 0)
                {
                    LoadDuixiangMap();
                }
                try
                {
                    Duixiang dx = DuixiangMap[id];
                    return dx;
                }
                catch (Exception) { };
            }
            return null;
        }
        /// <summary>
        /// Scratch output buffer for CheckFenlei, reused for every item on the worker thread. Its
        /// scores are copied into the packet before the item is posted, because the next item
        /// overwrites it.
        /// </summary>
        private static RallaVel.CPWCMD_SORCEMA_OBJ chf = new RallaVel.CPWCMD_SORCEMA_OBJ();

        private static void cpobjthreadfunc(object param)
        {
            // Nothing is processed until AddItem or Stop has signalled at least once.
            autoEvent.WaitOne();
            while (true)
            {
                RevPOBJThreadItem itemdata = null;
                lock (cpobjList)
                {
                    if (cpobjList.Count > 0)
                    {
                        // Peeks without removing, so SetFinishMsg and the UI handler still count
                        // this item until it has been stored.
                        itemdata = cpobjList[0];
                    }
                }
                if (itemdata != null)
                {
                    // The item stays queued until it is stored, so SetFinishMsg counts it; once it
                    // is gone the UI thread checks again whether the finish message is due.
                    SwitchDocpobj(itemdata);
                    lock (cpobjList)
                    {
                        cpobjList.Remove(itemdata);
                    }
                    Form1.Sync.Post(delegate { SetFinishMsg(hFinishMsg, hFinishMsgId, finishMsgWParam, finishMsgLParam); }, null);
                }
                else if (bmcruning == false)
                {//停止线程
                    break;
                }
                else
                {
                    autoEvent.WaitOne();
                }
            }

            autoThreadEvent.Set();
        }
        /// <summary>
        /// Handles only OT_CMDWIFIMANGE packets carrying one of two commands; any other packet
        /// leaves the queue with no effect. Packets whose Duixiang cannot be found, or whose tid
        /// matches no Pingwei, are dropped the same way. Any exception is shown in a message box,
        /// and the worker moves on to the next item.
        /// </summary>
        private static void SwitchDocpobj(RevPOBJThreadItem item)
        {
            try
            {
                if (item.cpobj.ptype == RallaVel.CPOBJTYPE.OT_CMDWIFIMANGE)
                { //是无线扩展管理命令
                    if (item.cpobj.pcmd == RallaVel.CLIUPOBJMANCMD.MT_CMD_SORCEMAXIANGQING)
                    {//收到评委成绩命令
                        // A Duixiang passed to the constructor is kept. Otherwise a nonzero idx is
                        // looked up, and an idx of 0 leaves it null, so the packet is dropped.
                        if ((item.cpobj.idx != 0) && (item.duixiang == null))
                        {
                            item.duixiang = FindDuixiangByid(item.cpobj.idx);

                        }
                        if (item.duixiang != null)
                        {
                            RallaVel.CPWCMD_SORCEMA_OBJ cobj = (RallaVel.CPWCMD_SORCEMA_OBJ)(item.cpobj);

                            item.pingwei = form1.FindPingweiForTid(cobj.tid);

                            if (item.pingwei != null
                                && CheckFenlei(item.pingwei, item.duixiang, item.huanjie, cobj, chf)
                                )
                            {//符合分类标准入库
                                // When Add2 reports false, the same data is written through
                                // Update2 instead.
                                if (!form1.DfTablemx.Add2(item.pingwei, item.duixiang, item.huanjie, chf))
                                {
                                    form1.DfTablemx.Update2(item.pingwei, item.duixiang, item.huanjie, chf);
                                }

                                // The filtered scores overwrite the received packet's own array,
                                // so the UI handler reads filtered values, not raw ones; slots
                                // past chf.sorcecount keep what they held.
                                Array.Copy(chf.fsorce, cobj.fsorce, chf.sorcecount);
                                cobj.sorcecount = chf.sorcecount;

                                item.dxdf = form1.AllDuixaingDefen.FindBydxaid(item.duixiang.aid);

                                // Posted while the item is still queued, so the UI handler's queue
                                // count may still include it; the SetFinishMsg post made after
                                // removal covers that case.
                                Form1.Sync.Post(dxdfunc_CPWCMD_SORCEMA_OBJ, item);
                            }
                        }

                    }
                    else if (item.cpobj.pcmd == RallaVel.CLIUPOBJMANCMD.MT_CMD_SORCECMD)
                    {//收到评委分数命令，进行修正为 详情命令
                        if ((item.cpobj.idx != 0) && (item.duixiang == null))
                        {
                            item.duixiang = FindDuixiangByid(item.cpobj.idx);

                        }
                        if (item.duixiang != null)
                        {
                            RallaVel.CPWCMD_SORCE_OBJ cobj = (RallaVel.CPWCMD_SORCE_OBJ)(item.cpobj);
                            item.pingwei = form1.FindPingweiForTid(cobj.tid);
                            if (item.pingwei != null
                                && CheckFenlei(item.pingwei, item.duixiang, item.huanjie, cobj, chf)
                                )
                            {//符合分类标准入库
                                if (!form1.DfTablemx.Add2(item.pingwei, item.duixiang, item.huanjie, chf))
                                {
                                    form1.DfTablemx.Update2(item.pingwei, item.duixiang, item.huanjie, chf);
                                }

                                // A SORCE packet carries a single score, so it is replaced by a
                                // new SORCEMA packet holding the filtered array and the same tid;
                                // the UI handler then treats both commands alike.
                                RallaVel.CPWCMD_SORCEMA_OBJ newobj = new RallaVel.CPWCMD_SORCEMA_OBJ();
                                Array.Copy(chf.fsorce, newobj.fsorce, chf.sorcecount);
                                newobj.sorcecount = chf.sorcecount;
                                newobj.tid = cobj.tid;

                                item.cpobj = newobj;
                                item.dxdf = form1.AllDuixaingDefen.FindBydxaid(item.duixiang.aid);

                                Form1.Sync.Post(dxdfunc_CPWCMD_SORCE_OBJ, item);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\r\n" + e.StackTrace);
            }
        }
        /// <summary>
        /// Runs on the UI thread. Adds the filtered scores to item.dxdf under the Huanjie and
        /// Pingwei Idx values, recounts, and flags the race score for refresh. It then logs the
        /// packet and posts the finish message if the queue is empty and a request is pending.
        /// </summary>
        static void dxdfunc_CPWCMD_SORCEMA_OBJ(object obj)
        {
            RevPOBJThreadItem item = (RevPOBJThreadItem)obj;
            RallaVel.CPWCMD_SORCEMA_OBJ cobj = (RallaVel.CPWCMD_SORCEMA_OBJ)(item.cpobj);
            item.dxdf.AddScore(item.huanjie.Idx, item.pingwei.Idx, cobj);
            item.dxdf.Count();


            form1.SetUpdateRaceScore = true;

            // Logs tid and the first score with two decimals, e.g. tid 12 and score 8.5 give
            // "pingfen tid=12,fsc=8.50".
            string mstr = String.Format("pingfen tid={0},fsc={1:F2}\r\n", cobj.tid, cobj.fsorce[0]);
            form1.m_qdXLog.WriteLog(true, mstr);


            int cont = 0;
            lock (cpobjList)
            {
                cont = cpobjList.Count;
            }
            if (cont == 0 && hFinishMsg != IntPtr.Zero)
            {//没有需要处理的评委评分数据

                Templet.WinApi.PostMessage(hFinishMsg, hFinishMsgId, finishMsgWParam, finishMsgLParam);
                hFinishMsg = IntPtr.Zero;
            }
        }
        static void dxdfunc_CPWCMD_SORCE_OBJ(object obj)
        {
            dxdfunc_CPWCMD_SORCEMA_OBJ(obj);
        }
        /// <param name="outsf"> 数组是  sorcecount 个 float;不可能是null 有几个环节分类输出几个分数</param>
        public static bool CheckFenlei(Pingwei pingwei, Duixiang duixiang, Huanjie huanjie
            , RallaVel.CPWCMD_SORCEMA_OBJ cobj
            , RallaVel.CPWCMD_SORCEMA_OBJ outsf)
        {
            // Copies into outsf only the scores for which the matching MxList entry's
            // ContainsScore returns true, and always returns true. outsf is cleared first, so
            // nothing from the previous item remains, and rejected slots stay 0. When yjtype is 0,
            // the packet's first score is tried on every entry, which must also pass
            // ContainsPwClassid for the Pingwei's class; otherwise slot i's own score is tried on
            // entry i only. sorcecount is copied unchanged even past MxList.Count: 3 scores, 2
            // entries and a first score s that both accept give [s, s, 0] with count 3.
            outsf.sorcecount = 0;
            outsf.tid = cobj.tid;
            Array.Clear(outsf.fsorce, 0, outsf.fsorce.Length);

            if (huanjie.yjtype == 0)
            {//裁判分数
                float iScore = cobj.fsorce[0];
                // Looked up once per packet, since the class depends only on the Pingwei.
                int pwClasssidx = PwMapClass.GetPwClassid(pingwei.id);
                for (int i = 0; (i < cobj.sorcecount) && (i < huanjie.MxList.Count); i++)
                {//每种分数都有可能
                    if (huanjie.MxList[i].ContainsScore(iScore) && huanjie.MxList[i].ContainsPwClassid(pwClasssidx))
                    {
                        outsf.fsorce[i] = iScore;
                    }
                }
                outsf.sorcecount = cobj.sorcecount;
            }
            else
            {//计算专用
                //环节分类{
                for (int i = 0; (i < cobj.sorcecount) && (i < huanjie.MxList.Count); i++)
                {//每种分数都有可能
                    float iScore = cobj.fsorce[i];
                    if (huanjie.MxList[i].ContainsScore(iScore))
                    {
                        outsf.fsorce[i] = iScore;
                    }
                }
                outsf.sorcecount = cobj.sorcecount;
            }
            return true;
        }
        /// <summary>
        /// sorcecount 等于环节明细数量
        /// </summary>
        /// <param name="outsf"> 数组是  sorcecount 个 float;不可能是null 有几个环节分类输出几个分数</param>
        public static bool CheckFenlei(Pingwei pingwei, Duixiang duixiang, Huanjie huanjie
            , RallaVel.CPWCMD_SORCE_OBJ cobj
            , RallaVel.CPWCMD_SORCEMA_OBJ outsf)
        {
            // Same filtering for a SORCE packet, which carries one float. When yjtype is 0, that
            // score is tried on every entry up to the buffer length. Otherwise only entry 0 is
            // tried, so at most slot 0 gets a value. sorcecount is set to MxList.Count either way:
            // 3 entries where only entry 1 accepts 7.5 give [0, 7.5, 0] and count 3.
            outsf.sorcecount = 0;
            outsf.tid = cobj.tid;
            Array.Clear(outsf.fsorce, 0, outsf.fsorce.Length);

            if (huanjie.yjtype == 0)
            {//裁判分数
                float iScore = cobj.fsorce;
                int pwClasssidx = PwMapClass.GetPwClassid(pingwei.id);
                for (int i = 0; (i < outsf.fsorce.Length) && (i < huanjie.MxList.Count); i++)
                {//每种分数都有可能
                    if (huanjie.MxList[i].ContainsScore(iScore) && huanjie.MxList[i].ContainsPwClassid(pwClasssidx))
                    {
                        outsf.fsorce[i] = iScore;
                    }
                }
                outsf.sorcecount = huanjie.MxList.Count;
            }
            else
            {//计算专用
                //环节分类{
                float iScore = cobj.fsorce;
                for (int i = 0; (i < 1) && (i < huanjie.MxList.Count); i++)
                {//每种分数都有可能
                    if (huanjie.MxList[i].ContainsScore(iScore))
                    {
                        outsf.fsorce[i] = iScore;
                    }
                }
                outsf.sorcecount = huanjie.MxList.Count;
            }
            return true;
        }

        /// <summary>
        /// 检测当前分数适合哪些环节
        /// </summary>
        /// <param name="cobj"> 将进行修正，有几个环节sorcecount将等于几个环节分类</param>
        public static bool CheckFenlei__(int pingweiID, Duixiang duixiang, Huanjie huanjie, RallaVel.CPWCMD_SORCEMA_OBJ cobj)
        {
            // Filters cobj in place, with no separate buffer. A slot whose entry accepts the score
            // keeps it (or, for yjtype 0, receives the first score), and a slot that fails becomes
            // 0. An empty packet returns at once, and slots at or past MxList.Count are left as
            // received. For yjtype 0, iScore is read before the loop, so zeroing slot 0 does not
            // change what later slots get.
            if (cobj.sorcecount == 0)
                return true;
            if (huanjie.yjtype == 0)
            {//裁判分数
                float iScore = cobj.fsorce[0];
                int pwClasssidx = PwMapClass.GetPwClassid(pingweiID);
                for (int i = 0; (i < cobj.sorcecount) && (i < huanjie.MxList.Count); i++)
                {//每种分数都有可能
                    if (huanjie.MxList[i].ContainsScore(iScore) && huanjie.MxList[i].ContainsPwClassid(pwClasssidx))
                    {
                        cobj.fsorce[i] = iScore;
                    }
                    else
                    {
                        cobj.fsorce[i] = 0f;
                    }
                }
            }
            else
            {//计算专用
                //环节分类{
                for (int i = 0; (i < cobj.sorcecount) && (i < huanjie.MxList.Count); i++)
                {//每种分数都有可能
                    float iScore = cobj.fsorce[i];
                    if (huanjie.MxList[i].ContainsScore(iScore))
                    {
                        cobj.fsorce[i] = iScore;
                    }
                    else
                    {
                        cobj.fsorce[i] = 0f;
                    }
                }
            }
            return true;
        }
    }
}
