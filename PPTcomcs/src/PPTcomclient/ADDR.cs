/*
 * UInt32 address constants used as toaddr and fromaddr in PPTclientE packs; the top three UInt32
 * values are kept for the two broadcast forms and the invalid address.
 */
using System;

namespace PPTcomcs.PPTcomclient
{
    public class ADDR
    {
        // 控制显示客户端目的地址
        public const UInt32 ADDR_CTRL = 0x00000000;
        // 声音编码目的地址
        public const UInt32 ADDR_C1 = 0x00000001;
        // 后处理目的地址
        public const UInt32 ADDR_CE = 0x0000fffe;
        // 超算服务器目的地无直接返回到ADDR_CE 方便后处理使用
        public const UInt32 ADDR_SRV = 0x0000FFFF;
        // 广播给所有主动上报版本包的客户端，限服务器上使用。
        public const UInt32 ADDR_CTRL_BOSCAST = 0xfffffffD;
        public const UInt32 ADDR_BOSCAST= 0xfffffffe;
        // 非法地址
        public const UInt32 ADDR_INVALID= 0xffffffff;
    };
}
