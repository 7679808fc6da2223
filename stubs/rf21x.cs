// Stand-in for the vendor rf21x USB receiver library (RF217/RF218/RF219 HID receivers) and its SWIG
// C# wrapper: rf21x (constants), RF21xDevice, RF21xMessage. Keypad messages come from a loopback UDP
// port instead of the HID device: 127.0.0.1:(RF21X_UDP_BASE, default 47100) + device type
// (RF218 = 2, so 47102). A datagram is <int32 messageType><int32 keypadId><ASCII data>
// (stubs/feed.py rf21x). The constant values are this stand-in's own.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace rfWBF { } // named by the drivers' using lines; the wrapper's classes are global

public class rf21x
{
    public const int RF21X_DT_RF217 = 1;
    public const int RF21X_DT_RF218 = 2;
    public const int RF21X_DT_RF219 = 3;
    public const int RF21X_QT_Single = 1;
    public const int RF21X_QT_Multiple = 2;
    public const int RF21X_QT_Number = 3;
    public const int RF21X_QT_Text = 4;
    public const int RF21X_MT_Student = 1;
    public const int RF21X_MT_SetId = 2;

    //环境变量 var (缺省 def) 加上设备号 n 得到 UDP 端口
    internal static int UdpPort(string var, int def, int n)
    {
        int b;
        return (int.TryParse(Environment.GetEnvironmentVariable(var), out b) ? b : def) + n;
    }
}

public class RF21xMessage
{
    public int messageType;
    public int keypadId;
    public string data;
}

public class RF21xDevice : IDisposable
{
    private UdpClient m_udp;

    public bool open(int deviceType, string path, int minId, int maxId)
    {
        try
        {
            m_udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, rf21x.UdpPort("RF21X_UDP_BASE", 47100, deviceType)));
            return true;
        }
        catch (SocketException) { return false; }
    }
    public void close()
    {
        if (m_udp != null) { m_udp.Close(); m_udp = null; }
    }
    public void Dispose() { close(); }
    public bool startQuiz(int quType, int para1, int para2, int newQuiz) { return m_udp != null; }
    public bool stopQuiz() { return m_udp != null; }
    public bool setKeypadId(int id) { return m_udp != null; }

    //取一条键盘消息, 没有时返回 false (不等待)
    public bool getMessage(RF21xMessage msg)
    {
        if (m_udp == null || m_udp.Available == 0) return false;
        IPEndPoint from = null;
        byte[] d = m_udp.Receive(ref from);
        if (d.Length < 8) return false;
        msg.messageType = BitConverter.ToInt32(d, 0);
        msg.keypadId = BitConverter.ToInt32(d, 4);
        msg.data = Encoding.ASCII.GetString(d, 8, d.Length - 8);
        return true;
    }
}
