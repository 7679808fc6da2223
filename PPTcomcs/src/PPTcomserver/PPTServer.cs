/*
 * Wraps a native server instance from PPTServer.dll and turns its four native callbacks into
 * public delegate fields. The constructor creates the server and registers the callbacks, and
 * OpenSrv then takes the port to open. Each client is known by a UInt32 key. That key arrives in
 * the accept, close and receive callbacks and is passed back to SendPackto and CloseClientto.
 * Dispose closes the server, then destroys it, and the finalizer also calls it.
 */
using System;

namespace PPTcomcs.PPTcomserver
{
    /// <summary>
    /// Values of the native error callback. OnErrorCallback casts the raw Int32 without checking,
    /// so any other number arrives as an unnamed ErrorId value.
    /// </summary>
    public enum ErrorId
    {
        LISTEN_ERROR = 1,
        ACCEPT_CLIENT_ERROR = 2
    }

    public delegate void AcceptClientCallbackEvent(PPTServer server, UInt32 hclientkey);
    public delegate void ClientClosedCallbackEvent(PPTServer server, UInt32 hclientkey);
    public delegate void ErrorCallbackEvent(PPTServer server, ErrorId errorid, UInt32 wparam, Int32 lparam);
    public delegate void ClientRevCallbackEvent(PPTServer server, UInt32 hclientkey, Int32 cmd, Int32 version, ref String dataclassname, ref String pjsonchar);
    public class PPTServer
    {
        /// <summary>
        /// Native-facing callback shapes. Each carries the native server handle, which the wrappers
        /// drop and replace with this object.
        /// </summary>
        private delegate void AcceptClientCallback(IntPtr pptsrvhandle, UInt32 hclientkey);
        private delegate void ClientClosedCallback(IntPtr pptsrvhandle, UInt32 hclientkey);
        private delegate void ErrorCallback(IntPtr pptsrvhandle, Int32 errorid, UInt32 wparam, Int32 lparam);
        /// <summary>
        /// jsonlen is received here but is not passed on to ClientRevCallbackEvent.
        /// </summary>
        private delegate void ClientRevCallback(IntPtr pptsrvhandle, UInt32 hclientkey, Int32 cmd, Int32 version, String dataclassname, String pjsonchar, Int32 jsonlen);

        /// <summary>
        /// These fields keep the registered delegates reachable by the GC while native code holds
        /// their pointers. They are cleared only after DestorySrv.
        /// </summary>
        private AcceptClientCallback m_AcceptClientCallback;
        private ClientClosedCallback m_ClientClosedCallback;
        private ErrorCallback m_ErrorCallback;
        private ClientRevCallback m_ClientRevCallback;

        /// <summary>
        /// Public delegate fields that are read when each callback fires. A null field means that
        /// callback is ignored, and = replaces any earlier handler.
        /// </summary>
        public AcceptClientCallbackEvent AcceptClientCallbackEvent;
        public ClientClosedCallbackEvent ClientClosedCallbackEvent;
        public ErrorCallbackEvent ErrorCallbackEvent;
        public ClientRevCallbackEvent ClientRevCallbackEvent;

        [System.Runtime.InteropServices.DllImport("PPTServer.dll")]
        private static extern IntPtr CreateSrv();
        [System.Runtime.InteropServices.DllImport("PPTServer.dll")]
        private static extern void RegSrvAcceptClientCallback(IntPtr pptsrvhandle, AcceptClientCallback fncallback);
        [System.Runtime.InteropServices.DllImport("PPTServer.dll")]
        private static extern void RegSrvClientClosedCallback(IntPtr pptsrvhandle, ClientClosedCallback fncallback);
        [System.Runtime.InteropServices.DllImport("PPTServer.dll")]
        private static extern void RegSrvErrorCallback(IntPtr pptsrvhandle, ErrorCallback fncallback);
        [System.Runtime.InteropServices.DllImport("PPTServer.dll")]
        private static extern void RegSrvClientRevCallback(IntPtr pptsrvhandle, ClientRevCallback fncallback);
        [System.Runtime.InteropServices.DllImport("PPTServer.dll")]
        private static extern Int32 OpenSrv(IntPtr pptsrvhandle, Int32 port);
        [System.Runtime.InteropServices.DllImport("PPTServer.dll")]
        private static extern void CloseSrv(IntPtr pptsrvhandle);
        [System.Runtime.InteropServices.DllImport("PPTServer.dll")]
        private static extern void DestorySrv(IntPtr pptsrvhandle);
        [System.Runtime.InteropServices.DllImport("PPTServer.dll")]
        private static extern Int32 SendPackto(IntPtr pptsrvhandle, UInt32 clkey, Int32 cmd, Int32 sn, Int32 version, String classname, String pjsonchar);
        [System.Runtime.InteropServices.DllImport("PPTServer.dll")]
        private static extern void CloseClientto(IntPtr pptsrvhandle, UInt32 clkey);

        /// <summary>
        /// Stays IntPtr.Zero if CreateSrv fails, and goes back to zero after Dispose.
        /// </summary>
        private IntPtr m_ServerHandle = IntPtr.Zero;
        public PPTServer()
        {
            m_ServerHandle = CreateSrv();
            // If CreateSrv returns zero, no callbacks are registered and the four delegate fields
            // stay null.
            if (m_ServerHandle != IntPtr.Zero)
            {
                m_AcceptClientCallback = new AcceptClientCallback(OnAcceptClientCallback);
                m_ClientClosedCallback = new ClientClosedCallback(OnClientClosedCallback);
                m_ErrorCallback = new ErrorCallback(OnErrorCallback);
                m_ClientRevCallback = new ClientRevCallback(OnClientRevCallback);

                // These registrations run inside the constructor, so they are in place before
                // OpenSrv can be called on this object.
                RegSrvAcceptClientCallback(m_ServerHandle, m_AcceptClientCallback);
                RegSrvClientClosedCallback(m_ServerHandle, m_ClientClosedCallback);
                RegSrvErrorCallback(m_ServerHandle, m_ErrorCallback);
                RegSrvClientRevCallback(m_ServerHandle, m_ClientRevCallback);
            }
        }

        ~PPTServer()
        {
            Dispose();
        }

        public void Dispose()
        {
            // The zero check stops a second Dispose, such as the finalizer after an explicit call,
            // from closing or destroying the server twice.
            if (m_ServerHandle != IntPtr.Zero)
            {
                // The order is close, then destroy, then zero the handle. After that, the
                // delegates can be released.
                CloseSrv(m_ServerHandle);
                DestorySrv(m_ServerHandle);
                m_ServerHandle = IntPtr.Zero;
                m_AcceptClientCallback = null;
                m_ClientClosedCallback = null;
                m_ErrorCallback = null;
                m_ClientRevCallback = null;
            }
        }

        public Int32 OpenSrv(Int32 port)
        {
            // The native result is returned unchanged; this wrapper does not interpret it.
            Int32 res = OpenSrv(m_ServerHandle, port);
            return res;
        }
        public void  CloseSrv()
        {
            CloseSrv(m_ServerHandle);
        }
        /// <summary>
        /// The ref strings are only read here. Their values go to native code and are never
        /// reassigned.
        /// </summary>
        public Int32 SendPackto(UInt32 clkey, Int32 cmd, Int32 sn, Int32 version, ref String classname, ref String pjsonchar)
        {
            Int32 res = SendPackto(m_ServerHandle, clkey, cmd, sn, version, classname, pjsonchar);
            return res;
        }
        public void CloseClientto(UInt32 clkey)
        {
            CloseClientto(m_ServerHandle, clkey);
        }

        private void OnAcceptClientCallback(IntPtr pptsrvhandle, UInt32 hclientkey)
        {
            if (AcceptClientCallbackEvent != null)
                AcceptClientCallbackEvent(this, hclientkey);
        }
        private void OnClientClosedCallback(IntPtr pptsrvhandle, UInt32 hclientkey)
        {
            if (ClientClosedCallbackEvent != null)
                ClientClosedCallbackEvent(this, hclientkey);
        }
        private void OnErrorCallback(IntPtr pptsrvhandle, Int32 errorid, UInt32 wparam, Int32 lparam)
        {
            if (ErrorCallbackEvent != null)
                ErrorCallbackEvent(this, (ErrorId)errorid, wparam, lparam);
        }
        private void OnClientRevCallback(IntPtr pptsrvhandle, UInt32 hclientkey, Int32 cmd, Int32 version, String dataclassname, String pjsonchar, Int32 jsonlen)
        {
            if (ClientRevCallbackEvent != null)
                ClientRevCallbackEvent(this, hclientkey, cmd, version, ref dataclassname, ref pjsonchar);
        }
    }
}
