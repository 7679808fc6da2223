/*
 * Repeats the response status codes 0 to 5 in a nested namespace, with numbers matching
 * DriverQWvs.StatusCode member for member.
 */
namespace DriverQWvs.structc
{
    namespace StatusCode
    {
        public enum SC_CODE_VALUE
        {
            SC_OK = 0,//操作正常，用于回复的statuscode字段
            SC_SYS_BUSY = 1,//系统占线，用于回复的statuscode字段
            SC_DEV_NO_REG=2,//设备为没有注册，操作设备前，根据此code重新注册设备
            SC_DEV_BUSY=3,//设备忙，无法进行操作
            SC_PARAM_ERROR=4,//设备操作参数格式不正确，用于statuscode字段
            SC_SESSION_NO_EXIST=5//会话不存在
        }
    }
}
