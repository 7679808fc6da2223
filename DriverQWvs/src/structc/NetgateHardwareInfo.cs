/*
 * Groups a device ID with its hardware info in one object.
 */
namespace DriverQWvs.structc
{
    public class NetgateHardwareInfo
    {
        public YFDevID DevID;
        public HardwareInfo HardwareInfo;
    }
}
