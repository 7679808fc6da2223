/*
 * Hidden message window that moves driver notifications onto its own thread. PostMessage and
 * PostQWServerMessage queue a delegate with BeginInvoke, and that delegate builds a Message and
 * passes it through WndProc. There the handler in m_DriverQWvsFrmMSGProc sees it first, and the
 * Form's default handling runs only when that handler is absent or returns false.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DriverQWvs;
using DriverQWvs.structc;

namespace Driver
{
    /// <summary>
    /// Xcqwify200 的隐藏消息窗口. The gateway callbacks run on native threads and post here; each
    /// post reaches WndProc later on the window's own thread, as a Win32 PostMessage does. A post
    /// to a closed window is dropped and returns false.
    /// </summary>
    public class DriverQWvsFrm : Form
    {
        public delegate bool DriverQWvsFrmMSGProc(ref Message msg);
        public DriverQWvsFrmMSGProc m_DriverQWvsFrmMSGProc;

        //PostQWServerMessage 的内容: WParam 为设备key, LParam 为本对象的 GCHandle (处理完后释放)
        public class QWServerMessage
        {
            public int senderobjhasid;
            public StatusCode StatusCode;
            public object info;
            public static QWServerMessage From(IntPtr lParam)
            {
                return (QWServerMessage)GCHandle.FromIntPtr(lParam).Target;
            }
        }

        public DriverQWvsFrm()
        {
            // The handle is created in the constructor because Post refuses to queue anything
            // while IsHandleCreated is false.
            CreateHandle();
        }

        public bool PostMessage(int msg, int wParam, int lParam)
        {
            return Post(msg, (IntPtr)wParam, (IntPtr)lParam, null);
        }
        public bool PostQWServerMessage(int msg, QWServer sender, StatusCode code, NetgateHardwareInfo info)
        {
            return PostObject(msg, sender, code, info);
        }
        public bool PostQWServerMessage(int msg, QWServer sender, StatusCode code, DevHardwareInfo info)
        {
            return PostObject(msg, sender, code, info);
        }
        private bool PostObject(int msg, QWServer sender, StatusCode code, object info)
        {
            QWServerMessage m = new QWServerMessage { senderobjhasid = sender.GetHashCode(), StatusCode = code, info = info };
            // The GCHandle keeps the message object alive while only its IntPtr is queued.
            // QWServerMessage.From turns lParam back into the object inside the handler, which
            // must not keep that IntPtr after returning, because the handle is freed then.
            GCHandle h = GCHandle.Alloc(m);
            if (Post(msg, (IntPtr)(int)sender.UserData, GCHandle.ToIntPtr(h), h)) return true;
            // Nothing was queued, so no delegate will run to free the handle; it is freed here
            // instead.
            h.Free();
            return false;
        }
        private bool Post(int msg, IntPtr wParam, IntPtr lParam, GCHandle? h)
        {
            try
            {
                if (IsDisposed || !IsHandleCreated) return false;
                BeginInvoke((MethodInvoker)delegate
                {
                    Message m = Message.Create(Handle, msg, wParam, lParam);
                    try { WndProc(ref m); }
                    finally { if (h.HasValue) h.Value.Free(); }
                });
                return true;
            }
            catch (InvalidOperationException) { return false; }
        }
        protected override void WndProc(ref Message m)
        {
            if (m_DriverQWvsFrmMSGProc == null || !m_DriverQWvsFrmMSGProc(ref m))
            {
                base.WndProc(ref m);
            }
        }
    }
}
