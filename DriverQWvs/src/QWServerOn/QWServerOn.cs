/*
 * Declares the native-side callback shapes and the IDs that label them. Each delegate receives the
 * server as a raw IntPtr handle and status or TLV type as a raw byte, whereas the public delegates
 * take a QWServer sender and the StatusCode and TLV_TYPE_DEFINE enums. The structure parameters
 * are passed by ref.
 */
using System;
using DriverQWvs.structc;



namespace DriverQWvs.QWServerOn
{
	//回调的标识
	enum QWServer_callbackID
	{
        /// <summary>
        /// Numbering starts at 1 and the following IDs count up by one, so the hardware-info reply
        /// from a terminal is 8.
        /// </summary>
        QWServer_OnServerError_ID = 1,
		QWServer_OnRegister_ID,
		QWServer_OnHeart_ID,
        QWServer_OnSetSession_ID,
        QWServer_OnTLVData_ID,
        QWServer_OnNetgateAckBPRbody_ID,
        QWServer_OnNetgateHardwareInfo_ID,
        QWServer_OnSetTermalHardwareInfo_ID,
	};

    //代理函数
    //通讯错误(连接失败) 收数据SOCKET错误 发数据SOCKET错误等等
    internal delegate void QWServer_OnServerError(IntPtr hqwserver, QWError.ERRORcode errorcode, string errormsg);
    //终端注册
    internal delegate void QWServer_OnRegister(IntPtr hqwserverstring, string FeatureCode, string SoftVer, string DevName, string DevId);
    //网关心跳成功
    internal delegate void QWServer_OnHeart(IntPtr hqwserver);
    //网关应答会话指令
    internal delegate void QWServer_OnSetSession(IntPtr hqwserver, UInt16 SeqNo, byte StatusCode);
    //网关将终端上报的数据传过PC
    internal delegate void QWServer_OnTLVData(IntPtr hqwserver, UInt16 SessionID, byte tlvtype, IntPtr pTLVExData);
    //网关-应答废弃
    internal delegate void QWServer_OnNetgateAckBPRbody(IntPtr hqwserver, ref DriverQWvs.structc.YFDevID ID, UInt16 SeqNo, byte ResCmd, byte scode);
    //网关应答上送硬件信息
    internal delegate void QWServer_OnNetgateHardwareInfo(IntPtr hqwserver, bool setgetask, byte StatusCode);//bool:读还是写，byte:读或写的状态
    //终端应答上送硬件信息
    internal delegate void QWServer_OnSetTermalHardwareInfo(IntPtr hqwserver, byte StatusCode, ref DriverQWvs.structc.YFDevID fromDevID, string FeatureCode, byte PowOffTime, string DevName, string SoftVer);//bool:读还是写，byte:读或写的状态

}
