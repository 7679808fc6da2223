/*
 * Reports the current stage, object and scoring start or stop to one URL as form posts, each
 * carrying a requestType and integer ids. Every request goes through Post<T>, which parses the XML
 * reply and counts success only when result is "True". It also logs every call. AsyncDownPfData
 * runs on a thread-pool thread and turns each downloaded score group into a single-score or
 * multi-score object. It sends that object either to RevPOBJThread with its stage or to the
 * m_AsynRevCOBJEvent callback. The log list is shared by pool threads and the UI and is guarded by
 * locking it. Close only sets a flag that makes running downloads drop the rest of their results.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BRIROVO.NetData
{
    /// <summary>
    /// 实时网络成绩：向 [NetData] url 的 api/index.php 报告当前环节、对象和开始/停止评分，
    /// 下载网上评委的成绩，转成与评分器相同的评分对象送给 m_AsynRevCOBJEvent
    /// </summary>
    public class NetDataManger
    {
        /// <summary>
        /// Called on a thread-pool thread, not the UI thread, for results downloaded with sel other
        /// than 0. If it is null, those results are dropped.
        /// </summary>
        public RallaVel.AsynRevCOBJEvent m_AsynRevCOBJEvent;

        private Form1 m_form1;
        private string m_url;
        /// <summary>
        /// Set by Close and read by pool threads. It stops delivery of results but not a request
        /// already in flight.
        /// </summary>
        private bool m_closed;
        /// <summary>
        /// Shared by the UI and pool threads. Every access locks this list.
        /// </summary>
        private List<string> m_log = new List<string>();

        public NetDataManger(Form1 form1)
        {
            m_form1 = form1;
            // Read once here, so a later change to the setting is not seen by this instance.
            m_url = Program.sysIni.GetUpProjUrl();
        }

        public bool SendHj(int hjid, int pj)
        {
            // Each Send method returns true only when the reply parsed and its result is "True". A
            // network error, bad XML or any other result gives false.
            return Post(string.Format("requestType=3&hjid={0}&pj={1}", hjid, pj)) != null;
        }

        public bool SendDx(int dxid, int pj)
        {
            return Post(string.Format("requestType=4&dxid={0}&pj={1}", dxid, pj)) != null;
        }

        public bool SendRevSatrt(int dxid, int hjid, int pj, int yjtype)
        {
            return Post(string.Format("requestType=5&dxid={0}&hjid={1}&pj={2}&yjtype={3}", dxid, hjid, pj, yjtype)) != null;
        }

        public bool SendRevStop(int dxid, int hjid, int pj)
        {
            return Post(string.Format("requestType=6&dxid={0}&hjid={1}&pj={2}", dxid, hjid, pj)) != null;
        }

        /// <summary>
        /// sel=1 只下载 dxid 对象 hjid 环节的成绩，0 下载全部；pwid=0 为全部评委
        /// </summary>
        public void AsyncDownPfData(int sel, int dxid, int pwid, int hjid, int pj)
        {
            // All values are integers, so the body needs no escaping. It is built on the caller's
            // thread before being queued.
            string body = string.Format("requestType=7&sel={0}&dxid={1}&pwid={2}&hjid={3}&pj={4}", sel, dxid, pwid, hjid, pj);
            ThreadPool.QueueUserWorkItem(delegate
            {
                // A null reply abandons the whole download, and Post has already logged the
                // reason.
                PfRep rep = Post<PfRep>(body);
                if (rep == null)
                    return;
                foreach (NetPf pf in rep.pflist)
                {
                    Pingwei pw = m_form1.FindPingweiByID(pf.pwid);
                    // Groups for an unknown judge or with no scores are logged and skipped, and
                    // the rest of the list continues.
                    if (pw == null || pf.score.Count == 0)
                    {
                        Log("无此评委或无成绩: 评委" + pf.pwid);
                        continue;
                    }
                    RallaVel.CPOBJ obj;
                    // One score becomes a single-score object. Several become a multi-score object
                    // whose sorcecount is the full count.
                    if (pf.score.Count == 1)
                        obj = new RallaVel.CPWCMD_SORCE_OBJ() { pcmd = RallaVel.prodef.PWCMD_SORCE, tid = pw.tid, fsorce = pf.score[0] };
                    else
                    {
                        RallaVel.CPWCMD_SORCEMA_OBJ ma = new RallaVel.CPWCMD_SORCEMA_OBJ() { pcmd = RallaVel.prodef.PWCMD_SORCEMA6, tid = pw.tid, sorcecount = pf.score.Count };
                        // If there are more scores than ma.fsorce holds, only the first
                        // fsorce.Length are copied, while sorcecount still carries the full count.
                        pf.score.CopyTo(0, ma.fsorce, 0, Math.Min(pf.score.Count, ma.fsorce.Length));
                        obj = ma;
                    }
                    // Both kinds get the same header type, and idx carries the object id from the
                    // reply.
                    obj.ptype = RallaVel.prodef.PWHEAD;
                    obj.idx = pf.dxid;
                    // Checked for each group, so Close stops delivery partway through a list.
                    if (m_closed)
                        continue;
                    // 下载全部时每组成绩存到它自己的环节和对象（对象按 idx 查找）
                    if (sel == 0)
                    {
                        // Each group is looked up by its own stage id, so a single download can
                        // fill several stages.
                        Huanjie hj = m_form1.FindHuanjieByID(pf.hjid);
                        if (hj != null)
                            RevPOBJThread.AddItem(new RevPOBJThreadItem(hj, obj));
                        else
                            Log("无此环节: 环节" + pf.hjid);
                    }
                    else if (m_AsynRevCOBJEvent != null)
                        m_AsynRevCOBJEvent(obj);
                }
            });
        }

        public void ShowLog()
        {
            // The lock is held while the message box is open, so a pool thread that logs waits
            // until the box is closed.
            lock (m_log)
                MessageBox.Show(string.Join("\r\n", m_log), "网络数据日志");
        }

        public void Close()
        {
            m_closed = true;
        }

        private Rep Post(string body)
        {
            return Post<Rep>(body);
        }

        // 提交表单，应答 result 为 True 时返回应答，否则记日志返回 null
        private T Post<T>(string body) where T : Rep
        {
            // Null after the block means success. Otherwise it holds the error text to log.
            string err;
            T rep = null;
            using (Tools.Web.WebPox wp = new Tools.Web.WebPox())
            {
                string str = wp.PostWebRequest(m_url, body, "UTF-8");
                Templet.XmlSerialize xs = new Templet.XmlSerialize();
                if (wp.IsError)
                    err = wp.ErrorInfo;
                else if ((rep = xs.DeserializeXML<T>(str)) == null)
                    err = xs.ErrorInfo + str;
                else
                    err = rep.result == "True" ? null : rep.msg;
            }
            // Logs the request body with either the error or, on success, the server's msg.
            Log(body + " : " + (err ?? rep.msg));
            return err == null ? rep : null;
        }

        private void Log(string msg)
        {
            lock (m_log)
                m_log.Add(DateTime.Now.ToString("HH:mm:ss ") + msg);
        }
    }

    /// <summary>
    /// 下载成绩的应答：Rep 后跟每个评委的一组成绩
    /// </summary>
    [XmlRoot("Rep")]
    public class PfRep : Rep
    {
        /// <summary>
        /// Each "pf" element under the root becomes one NetPf, kept in document order.
        /// </summary>
        [XmlElement("pf")]
        public List<NetPf> pflist = new List<NetPf>();
    }

    public class NetPf
    {
        public int pwid;
        public int dxid;
        public int hjid;
        /// <summary>
        /// Repeated "score" elements are collected in order. The length of this list decides which
        /// object type AsyncDownPfData builds.
        /// </summary>
        [XmlElement("score")]
        public List<float> score = new List<float>();
    }
}
