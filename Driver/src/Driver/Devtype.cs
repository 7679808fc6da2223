namespace Driver
{
    /// <summary>
    /// 设备类型. The program names each type in two schemes, so the aliases share values: SysIni
    /// stores (int)type, and DevtypeCom is the CPW receiver that the download form drives.
    /// </summary>
    public enum Devtype
    {
        CPW = 0, COM = 0, DevtypeCom = 0,
        XCT61 = 1, RF218 = 1, HWVS8 = 1,
        XCT62 = 2, XCT26 = 2,
        QD08 = 3,
        XCQWIYF200 = 4, DEVICE_XCQW200 = 4, QWNet = 4,
    }
}
