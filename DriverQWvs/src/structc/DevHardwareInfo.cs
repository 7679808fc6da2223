namespace DriverQWvs.structc
{
    /// <summary>
    /// 终端设备的硬件信息
    /// </summary>
    public class DevHardwareInfo
    {
        //当前数据的来源ID
        public YFDevID fromDevID;
        /// <summary>
        /// These fields match the arguments of QWServer_OnSetTermalHardwareInfo.
        /// </summary>
        public string FeatureCode;//设备特征码
        public byte PowOffTime;//断电钮按键时间
        public string DevName;//设备名称
        public string SoftVer;//终端软件版本
    }
}
