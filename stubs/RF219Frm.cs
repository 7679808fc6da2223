// Stand-in for the RF219 receiver: the vendor's RF219 library (FindWindow, Set_Hnd_MsgNo, Connect,
// DisConnect, Set_ID, Open_Receiver, Activate_Receiver, Stop_Receiver) and its message window
// RF219Frm. The receiver's reports come from a loopback UDP port, 127.0.0.1:(RF219_UDP_BASE,
// default 47200) + COM number, and are posted to the window given to Set_Hnd_MsgNo with the
// receiver's buffer in LParam: [kind][id/32][id%32][0][result] + ASCII answer + NUL
// (stubs/feed.py rf219).
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

public delegate void RF219_MSGProc(ref Message msg);

public class RF219Frm : Form
{
    public RF219_MSGProc RF219_MSGProc;
    private static RF219Frm s_target;
    private static int s_msgno;
    private static UdpClient s_udp;
    private static Thread s_thread;

    protected override void WndProc(ref Message m)
    {
        if (s_msgno != 0 && m.Msg == s_msgno && RF219_MSGProc != null) RF219_MSGProc(ref m);
        else base.WndProc(ref m);
    }

    public static IntPtr FindWindow(string className, string windowName)
    {
        foreach (Form f in Application.OpenForms)
        {
            if (f.Name == className || (windowName != null && f.Text == windowName)) return f.Handle;
        }
        return IntPtr.Zero;
    }
    public static bool Set_Hnd_MsgNo(IntPtr src, IntPtr hwnd, int msgno)
    {
        s_target = Control.FromHandle(hwnd) as RF219Frm;
        s_msgno = msgno;
        return s_target != null;
    }
    public static int Connect(byte comNo, int maxId, int minId, int p1, int p2, byte flag)
    {
        if (s_udp != null) return 0;
        try { s_udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, rf21x.UdpPort("RF219_UDP_BASE", 47200, comNo))); }
        catch (SocketException) { return 0; }
        s_udp.Client.ReceiveTimeout = 200;
        UdpClient udp = s_udp;
        s_thread = new Thread(() => Receive(udp)) { IsBackground = true };
        s_thread.Start();
        return 1;
    }
    public static void DisConnect(byte comNo)
    {
        UdpClient udp = s_udp;
        if (udp == null) return;
        s_udp = null;
        udp.Close();
        if (s_thread != Thread.CurrentThread) s_thread.Join();
    }
    public static int Set_ID(byte comNo, int id) { return s_udp != null ? 1 : 0; }
    public static int Open_Receiver(byte comNo, int mode) { return s_udp != null ? 1 : 0; }
    public static int Activate_Receiver(byte comNo, byte quType, byte p3, byte p4, byte p5, byte p6, byte p7) { return s_udp != null ? 1 : 0; }
    public static int Stop_Receiver(byte comNo) { return s_udp != null ? 1 : 0; }

    //接收线程: 每个报文复制到非托管缓冲区, 投递给窗口, 处理后释放
    private static void Receive(UdpClient udp)
    {
        IPEndPoint from = null;
        while (s_udp == udp)
        {
            byte[] d;
            try { d = udp.Receive(ref from); }
            catch (SocketException) { continue; }
            catch (ObjectDisposedException) { return; }
            RF219Frm target = s_target;
            if (d.Length < 5 || target == null || target.IsDisposed) continue;
            IntPtr p = Marshal.AllocHGlobal(d.Length + 1);
            Marshal.Copy(d, 0, p, d.Length);
            Marshal.WriteByte(p, d.Length, 0);
            int msgno = s_msgno;
            try
            {
                target.BeginInvoke((MethodInvoker)delegate
                {
                    Message m = Message.Create(target.Handle, msgno, IntPtr.Zero, p);
                    try { target.WndProc(ref m); }
                    finally { Marshal.FreeHGlobal(p); }
                });
            }
            catch (InvalidOperationException) { Marshal.FreeHGlobal(p); }
        }
    }
}
