namespace DriverQWvs
{
    //应答状态码
    public enum StatusCode
    {
        /// <summary>
        /// Numbering matches structc.StatusCode.SC_CODE_VALUE.
        /// </summary>
        SC_OK = 0,//操作正常
        SC_SYS_BUSY = 1,//系统占线
        SC_DEV_NO_REG = 2,//设备没有注册
        SC_DEV_BUSY = 3,//设备忙，无法进行操作
        SC_PARAM_ERROR = 4,//设备操作参数格式不正确
        SC_SESSION_NO_EXIST = 5//会话不存在
    }
    
}
