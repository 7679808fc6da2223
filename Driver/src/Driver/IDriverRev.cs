namespace Driver
{
    //接收RF21x原始数据 (messageType: rf21x.RF21X_MT_*)
    public interface IDriverRev
    {
        void RevData(int messageType, int tid, string data);
    }

    //RF21x表决数据 (非数字模式)
    public delegate void RevVoteDataEvent(int tid, string data);
}
