/*
 * Pairs a device key with a tick count; both fields are public and can change after construction.
 */
namespace Driver
{
    //网关连接超时检查项 {key, 加入时的滴答数}
    public class QwTick
    {
        public int devkey;
        public int tick;
        public QwTick(int devkey, int tick)
        {
            this.devkey = devkey;
            this.tick = tick;
        }
    }
}
