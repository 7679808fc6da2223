namespace DriverQWvs.SerialCom
{
    /// <summary>
    /// One serial port found by SerialComCollect.Search: its name and port number.
    /// </summary>
    public class SerialComItem
    {
        /// <summary>
        /// 串口名称
        /// </summary>
        public string comname { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public int port { get; set; }
    }
}
