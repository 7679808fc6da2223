/*
 * Defines the public callback signatures a QWServer raises for connection changes, errors,
 * terminal registration, heartbeats, session replies, reported TLV data and hardware-info replies,
 * each with the sending server first.
 */
using System;

namespace DriverQWvs
{
    //绑定的回调主要用于处理高速数据接收
    
    public delegate void OnConnected(QWServer sender,bool bconned);
    public delegate void OnError(QWServer sender,QWError.ERRORcode errorcode, string errormsg);
    public delegate void OnRegister(QWServer sender,string FeatureCode, string SoftVer, string DevName, string DevId);
    public delegate void OnHeart(QWServer sender, uint heartsn,bool btimeout);
    /// <summary>
    /// StatusCode here is the public enum with values 0 to 5; the internal session callback carries
    /// the same code as a plain byte.
    /// </summary>
    public delegate void OnSetSession(QWServer sender, UInt16 SeqNo, StatusCode StatusCode);
    public delegate void OnTLVData(QWServer sender, UInt16 SessionID,structc.TLVdef.TLV_TYPE_DEFINE tlvtype, IntPtr pTLVExData);
    public delegate void OnNetgateHardwareInfo(QWServer sender, bool setgetask, StatusCode StatusCode);//bool:读还是写，statuscode读或写的状态
    public delegate void OnSetTermalHardwareInfo(QWServer sender, StatusCode StatusCode, DriverQWvs.structc.DevHardwareInfo devhardwareinfo);//bool:读还是写，statuscode读或写的状态
}
