/*
 * Tablet messages come in on the server thread as a native buffer. The buffer is copied into a
 * managed array and handed to the UI thread with BeginInvoke. There the shared midstruct header is
 * read and its cmd chooses the action: a login gets a MidLoginResult reply, score details become a
 * score object passed to AsynRevCOBJEventFunc, and messages are only logged.
 */
using System;
using System.Runtime.InteropServices;
using BRIROVO.Midsrv;

namespace BRIROVO
{
    public partial class Form1
    {
        /// <summary>
        /// APP服务器收到平板的命令（在服务器的线程上）：数据只在回调期间有效，复制后交给界面线程处理。
        /// </summary>
        private void midsrv_OnRevmidstruct(uint userdata, uint hclient, IntPtr pmidstruct, int midstruct_size)
        {
            // Short frames read as zeros: the copy is at least as long as the largest struct.
            byte[] data = new byte[Math.Max(midstruct_size, 256)];
            Marshal.Copy(pmidstruct, data, 0, midstruct_size);
            // The lambda captures the managed copy, never pmidstruct, so processing does not
            // depend on the native buffer.
            BeginInvoke((Action)(() => midsrv_Revmidstruct(hclient, data)));
        }

        private unsafe void midsrv_Revmidstruct(uint hclient, byte[] data)
        {
            // Messages already queued are dropped when m_Midsrv is zero by the time they run.
            if (m_Midsrv == 0)
            {
                return;
            }
            // Pinning keeps one address valid for both the pointer casts and
            // Marshal.PtrToStructure while the switch runs.
            fixed (byte* p = data)
            {
                IntPtr pmid = new IntPtr(p);
                midstruct head = *(midstruct*)p;
                // Commands with no case here are ignored without a reply.
                switch ((comanddef)head.cmd)
                {
                    case comanddef.cmd_login:
                        {
                            // 平板用评委号登录
                            MidLogin login = (MidLogin)Marshal.PtrToStructure(pmid, typeof(MidLogin));
                            int id;
                            // A loginId of "12" finds the judge with id 12, while "abc" fails to
                            // parse and gives null. Either way a null result becomes
                            // passworderror.
                            Pingwei pw = int.TryParse(login.loginId, out id) ? pingweiList.Find(x => x.id == id) : null;
                            MidLoginResult result = default(MidLoginResult);
                            result.head.cmd = (int)comanddef.cmd_login_result;
                            // The reply carries the request's cmdsn back unchanged.
                            result.head.cmdsn = head.cmdsn;
                            result.head.dest = hclient;
                            result.err = (int)(pw == null ? errordef.passworderror : errordef.ok);
                            // The port is sent even when the login fails.
                            result.ftpPort = m_APPSrvconfig.appDataSrvPort;
                            if (pw != null)
                            {
                                result.id = (uint)pw.id;
                                result.tid = (uint)pw.tid;
                                result.msg = pw.mingcheng;
                            }
                            Midsrvapi.ResponseLogin(hclient, pmid, ref result);
                            m_qdXLog.WriteLog(true, string.Format("APP[{0}]登录{1}", login.loginId, pw == null ? "失败:无此评委" : "成功"));
                            break;
                        }
                    case comanddef.cmd_pfmx:
                        {
                            // 平板的评分明细按键盘评分的同一路径成为当前对象、当前环节的评委分数
                            MidPfmx* pfmx = (MidPfmx*)p;
                            int pwid = pfmx->pwid;
                            Pingwei pw = pingweiList.Find(x => x.id == pwid);
                            m_qdXLog.WriteLog(true, string.Format("APP评委[{0}]评分{1}项", pwid, pfmx->mxcount));
                            if (pw == null)
                            {
                                // An unknown judge id is logged above but never scored.
                                break;
                            }
                            RallaVel.CPWCMD_SORCEMA_OBJ obj = new RallaVel.CPWCMD_SORCEMA_OBJ();
                            obj.ptype = RallaVel.CPOBJTYPE.OT_CMDWIFIMANGE;
                            obj.pcmd = RallaVel.CLIUPOBJMANCMD.MT_CMD_SORCEMAXIANGQING;
                            // The object takes the judge's tid, not pwid.
                            obj.tid = pw.tid;
                            // The count is clamped to the range 0 to 10, so 15 becomes 10 and -3
                            // becomes 0.
                            obj.sorcecount = Math.Min(Math.Max(pfmx->mxcount, 0), 10);
                            // This copies sorcecount values starting at mxfc1's address, reading
                            // the fields that follow it in MidPfmx in order.
                            Marshal.Copy(new IntPtr(&pfmx->mxfc1), obj.fsorce, 0, obj.sorcecount);
                            AsynRevCOBJEventFunc(obj);
                            break;
                        }
                    case comanddef.cmd_msg:
                        {
                            MidMsg msg = (MidMsg)Marshal.PtrToStructure(pmid, typeof(MidMsg));
                            m_qdXLog.WriteLog(true, string.Format("APP消息[{0}]:{1}", msg.err, msg.msg));
                            break;
                        }
                }
            }
        }
    }
}
