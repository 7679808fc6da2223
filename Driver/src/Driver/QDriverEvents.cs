/*
 * Delegate types for events about Xcqwify200 gateways and for the hardware-info replies of
 * QWServer objects. senderobjhasid is the value DriverQWvsFrm fills from sender.GetHashCode().
 */
using DriverQWvs;
using DriverQWvs.structc;

namespace Driver
{
    //Xcqwify200 事件
    public delegate void QDriverErrorEvent(Xcqwify200 sender, int devkey, string msg);
    public delegate void QDriverConnectedEvent(Xcqwify200 sender, int devkey, ConnectedEventCode error);
    public delegate void QDriverDebugOut(ref string msginfo);
    //driverkey: 网关的设备key, senderobjhasid: 发出回复的QWServer的哈希码
    public delegate void QDriverNetgateHardwareInfo(int driverkey, int senderobjhasid, bool setgetask, StatusCode StatusCode, NetgateHardwareInfo netgatehardwareinfo);
    public delegate void QDriverSetTermalHardwareInfo(int driverkey, int senderobjhasid, StatusCode StatusCode, DevHardwareInfo devhardwareinfo);
}
