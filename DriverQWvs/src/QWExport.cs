/*
 * Declares the platform-invoke bindings into QWVoteServerc.dll: logging, server creation and
 * teardown, callback registration, opening a serial or UDP link, and the Snd* and Get* calls for
 * sessions, devices and displays. CreateQWServer returns an IntPtr that the other calls take as
 * hqwserver, and DestoryQWServer receives it at the end. The logging functions are the same native
 * entry points that CLog binds. All declarations use default DllImport settings, so strings go out
 * as ANSI and bool as a 4-byte Win32 BOOL.
 */
using System;
using System.Runtime.InteropServices;
using DriverQWvs.structc;

namespace DriverQWvs
{
 
    /// <summary>
    /// Has no access modifier, so it is internal and reachable only from this assembly.
    /// </summary>
    class QWExport
    {   
        
     
        [DllImport("QWVoteServerc.dll", EntryPoint = "QWInitLog")]
        public static extern void QWInitLog(string logfilename);

    
        [DllImport("QWVoteServerc.dll", EntryPoint = "QWUnInitLog")]
        public static extern void QWUnInitLog();

        /// <summary>
        /// logMask takes OR-ed CLog.LogMask values cast to uint, e.g. (uint)(LOG_general |
        /// LOG_binerror) = 16 + 2 = 18.
        /// </summary>
        [DllImport("QWVoteServerc.dll", EntryPoint = "QWLogWrite")]
        public static extern void QWLogWrite(bool bshow, uint logMask, string title, string strlogtxt);

        [DllImport("QWVoteServerc.dll", EntryPoint = "QWSetLogOutMask")]
        public static extern void QWSetLogOutMask(uint logOutMask);

        [DllImport("QWVoteServerc.dll", EntryPoint = "QWGetLogOutMask")]
        public static extern uint QWGetLogOutMask();


        [DllImport("QWVoteServerc.dll", EntryPoint = "CreateQWServer")]
        public static extern System.IntPtr CreateQWServer(uint userdata);

        [DllImport("QWVoteServerc.dll", EntryPoint = "DestoryQWServer")]
        public static extern void DestoryQWServer(IntPtr hqwserver);

        /// <summary>
        /// dwcallbackfunc is an unmanaged function pointer, such as one from
        /// Marshal.GetFunctionPointerForDelegate. The delegate behind it must stay referenced while
        /// the native side may call it, or the garbage collector can reclaim it.
        /// </summary>
        [DllImport("QWVoteServerc.dll", EntryPoint = "Registercallback")]
        public static extern void Registercallback(IntPtr hqwserver,QWServerOn.QWServer_callbackID callbackid,IntPtr dwcallbackfunc);

        [DllImport("QWVoteServerc.dll", EntryPoint = "OpenQWSerialServer")]
        public static extern bool OpenQWSerialServer(IntPtr hqwserver, int port, int rate);

        /// <summary>
        /// Two address-and-port pairs are passed, one for the local server and one for the gateway,
        /// each address as an ANSI string.
        /// </summary>
        [DllImport("QWVoteServerc.dll", EntryPoint = "OpenQWUDPServer")]
        public static extern bool OpenQWUDPServer(IntPtr hqwserver, string  srvIP,int srvPort, string gateIP, int  gatePort);
        

        [DllImport("QWVoteServerc.dll", EntryPoint = "CloseQWServer")]
        public static extern void CloseQWServer(IntPtr hqwserver);

        [DllImport("QWVoteServerc.dll", EntryPoint = "GetQWServerUserData")]
        public static extern UInt32  GetQWServerUserData(IntPtr hqwserver);

        /// <summary>
        /// ref passes the address of the caller's YFDevID, so whatever the native code writes there
        /// is seen by the caller afterwards. The int result is returned unchanged, as with the
        /// other Snd* calls.
        /// </summary>
        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetDevPowOff")]
        public static extern int SndSetDevPowOff(IntPtr hqwserver, ref YFDevID destDevid);
       
        /// <summary>
        /// Declared without public, so only code inside QWExport can call it.
        /// </summary>
        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetNetgateCtrlInfo")]
        static extern int SndSetNetgateCtrlInfo(IntPtr hqwserver,string gateinifile);
       
        /// <summary>
        /// Both structs go by reference so the native code can fill them; read pHardwareInfo only
        /// when the bool result is true.
        /// </summary>
        [DllImport("QWVoteServerc.dll", EntryPoint = "GetQwHardwareInfo")]
        public static extern bool GetQwHardwareInfo(IntPtr hqwserver, ref YFDevID pNetgateDevID, ref HardwareInfo pHardwareInfo);
        
        
        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetNetgateHardwareInfo")]
        public static extern int SndSetNetgateHardwareInfo(IntPtr hqwserver, ref YFDevID pNewDevID, ref HardwareInfo pHardwareInfo);
        
        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetDevHardwareInfo")]
        public static extern int SndSetDevHardwareInfo(IntPtr hqwserver, ref YFDevID NewDevID, string FeatureCode, byte PowOffTime, string DevName);

        /// <summary>
        /// The return is read as the underlying integer of emSessionMode; a value matching no
        /// member still converts without error.
        /// </summary>
        [DllImport("QWVoteServerc.dll", EntryPoint = "GetSessionMode")]
        public static extern emSessionMode GetSessionMode(IntPtr hqwserver);

        /// <summary>
        /// Each session setter takes a 16-bit sessionID (0 to 65535) and a
        /// SessionParamFeaturesBitEx by reference, beside mode-specific arguments.
        /// </summary>
        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetSessionIndle")]
        public static extern int SndSetSessionIndle(IntPtr hqwserver, UInt16 sessionID, ref SessionParamFeaturesBitEx pFeatures);


        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetSessionVote")]
        public static extern int SndSetSessionVote(IntPtr hqwserver, UInt16 sessionID, byte ExShowMode, byte GradeMax, ref SessionParamFeaturesBitEx pFeatures);

        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetSessionQiangda")]
        public static extern int SndSetSessionQiangda(IntPtr hqwserver, UInt16 sessionID, ref SessionParamFeaturesBitEx pFeatures);

        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetSessionMSelect")]
        public static extern int SndSetSessionMSelect(IntPtr hqwserver, UInt16 sessionID, byte OptionNum, byte OptionalNum, ref SessionParamFeaturesBitEx pFeatures);


        /// <summary>
        /// The upper and lower limits travel as strings, not numbers, while dotnum is a byte and
        /// inputfuhao a 4-byte BOOL.
        /// </summary>
        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetSessionPF")]
        public static extern int SndSetSessionPF(IntPtr hqwserver, UInt16 sessionID,byte dotnum, string lpzUpNumStr,string  lpzLowNumStr,bool inputfuhao, ref SessionParamFeaturesBitEx pFeatures);



        [DllImport("QWVoteServerc.dll", EntryPoint = "GetQwRegisterInfo")]
        public static extern bool GetQwRegisterInfo(IntPtr hqwserver, ref RegisterBody outregionfo);

        [DllImport("QWVoteServerc.dll", EntryPoint = "SndRestartNetgate")]
        public static extern int SndRestartNetgate(IntPtr hqwserver, byte resetSign);

        [DllImport("QWVoteServerc.dll", EntryPoint = "SndLedColor")]
        public static extern int SndLedColor(IntPtr hqwserver, ref YFDevID DevID, int Ctrl);

        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetDevDisplayScoure")]
        public static extern int SndSetDevDisplayScoure(IntPtr hqwserver, ref YFDevID displayDevID, float scoure, byte dotnum,byte coloridx);

        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetDevDisplayJS")]
        public static extern int SndSetDevDisplayJS(IntPtr hqwserver, ref YFDevID displayDevID, byte opt,byte jstype, UInt16 times, byte coloridx);

        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetDevDisplayTexiao")]
        public static extern int SndSetDevDisplayTexiao(IntPtr hqwserver, ref YFDevID displayDevID, byte texiaoIdx, byte coloridx);

        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetDevDisplayColor")]
        public static extern int SndSetDevDisplayColor(IntPtr hqwserver, ref YFDevID displayDevID, byte coloridx);

        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetSessionKSxuanju")]
        public static extern int SndSetSessionKSxuanju(IntPtr hqwserver, UInt16 sessionID,UInt16 ItemTotal, UInt16 OptionalTotal ,ref SessionParamFeaturesBitEx pFeatures);

        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetSessionKSxuanze")]
        public static extern int SndSetSessionKSxuanze(IntPtr hqwserver, UInt16 sessionID, byte OptionNum, byte OptionalNum, UInt16 ItemTotal, ref SessionParamFeaturesBitEx pFeatures);

        /// <summary>
        /// Same parameters as SndSetSessionPF plus ItemTotal before the features struct.
        /// </summary>
        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetSessionKSPF")]
        public static extern int SndSetSessionKSPF(IntPtr hqwserver, UInt16 sessionID, byte dotnum, string lpzUpNumStr, string lpzLowNumStr, bool inputfuhao,UInt16 ItemTotal, ref SessionParamFeaturesBitEx pFeatures);

        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetSessionZuoyebuzhi")]
        public static extern int SndSetSessionZuoyebuzhi(IntPtr hqwserver, UInt16 sessionID, byte OptionNum, byte OptionalNum, UInt16 ItemTotal, ref SessionParamFeaturesBitEx pFeatures);

        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetSessionZuoyeshouji")]
        public static extern int SndSetSessionZuoyeshouji(IntPtr hqwserver, UInt16 sessionID, ref SessionParamFeaturesBitEx pFeatures);

        /// <summary>
        /// Here the features struct comes before the byte arguments, unlike the other session
        /// setters, so calls must follow this order exactly.
        /// </summary>
        [DllImport("QWVoteServerc.dll", EntryPoint = "SndSetSessionAutoCommTest")]
        public static extern int SndSetSessionAutoCommTest(IntPtr hqwserver, UInt16 sessionID, ref SessionParamFeaturesBitEx pFeatures,byte Mode,byte PressKeyMS,byte Param1,UInt16 ItemTotal);

        /// <summary>
        /// ItemPos is 16-bit, so positions above 65535 cannot be expressed.
        /// </summary>
        [DllImport("QWVoteServerc.dll", EntryPoint = "SndGetDevResult")]
        public static extern int SndGetDevResult(IntPtr hqwserver, ref YFDevID DevID, UInt16 ItemPos);
        
    }
}
