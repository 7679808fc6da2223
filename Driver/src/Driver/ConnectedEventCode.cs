namespace Driver
{
    /// <summary>
    /// 网关连接事件码. The driver and the main window use different names for the same codes.
    /// opensrvportfailed has no window name and reaches its unknown-error branch.
    /// </summary>
    public enum ConnectedEventCode
    {
        conning = 0, CONNECTEDEVENTERROR_INIT = 0,
        connenable = 1, CONNECTEDEVENTERROR_CONNECTED = 1,
        connfailed = 2, CONNECTEDEVENTERROR_PORTCLOSE = 2,
        opensrvfailed = 3, CONNECTEDEVENTERROR_SERVERINITERROR = 3,
        msgNetgateInvalidTimeout = 4, CONNECTEDEVENTERROR_TIMEOUT = 4,
        msgNetgateActiveTimeout = 5, CONNECTEDEVENTERROR_HEARTBEATPACKERROR = 5,
        userclose = 6, CONNECTEDEVENTERROR_USERCLOSE = 6,
        opensrvportfailed = 7,
    }
}
