namespace QWError
{
    public enum ERRORcode
    {
        QWERROR_NOT = 0x00,			    // 无错误
        QWERROR_LOADINI_ERROR = 0x01,	// 日志文件初始化
        /// <summary>
        /// Transport errors start at 1000, apart from the setup codes.
        /// </summary>
        QWERROR_MAC_SND = 1000,			// 发送失败 发送的字节数和实际发送的字节数不一致
        QWERROR_MAC_READ_COM = 1001,	// 接收失败 接收时使用的缓冲区太小，不能将套接口收到的数据全部拷贝
        QWERROR_MAC_READ_NET = 1002		// 接收失败 接收的字节数和实际接收的字节数不一致
    }
}
