/*
 * Wraps a native protocol object behind a managed class. CreateProtocolObj opens a port at a baud
 * rate and stores the returned handle in hPObj, and every later call forwards that handle to the
 * native functions. Outgoing CPOBJ objects are copied into packed interop structures, marshaled to
 * an unmanaged buffer and sent by SendPobj. Incoming buffers arrive in one of two ways: through
 * the native callback in asynchronous mode, raised as asynRevObjEvent, or through RevPobj polling.
 * Both paths decode them with ConvertToCOBJ into CPOBJ subclasses chosen first by ptype and then
 * by pcmd. CreateProtocolObj must run before the rest, since they need its handle.
 */
using System;
using System.Runtime.InteropServices;

namespace RallaVel
{
    //////////////////////////////////////////////////////////
    public delegate void AsynRevCOBJEvent(CPOBJ cpobj);



   

    //////////////////////////////////////////////////////////
    public class Protocol
    {
        /// <summary>
        /// Length in bytes of the receive buffer that RevPobj hands to the native side, so it caps
        /// how large a synchronously received object can be.
        /// </summary>
        private const int POBJBUF_MAXLEN = 512;

        /// <summary>
        /// Holding the delegate in a field keeps it referenced, so the garbage collector does not
        /// reclaim it while native code still holds the function pointer made from it.
        /// </summary>
        private AsynRevProtocolCllBack AsyRevCallBack;
        /// <summary>
        /// Subscriber for asynchronously received objects. CallBackRevFunction raises it with each
        /// decoded object, and SetRevMode refuses asynchronous mode while it is null.
        /// </summary>
        public AsynRevCOBJEvent asynRevObjEvent;
        /// <summary>
        /// Native handle from CreateProtocolObj, where IntPtr.Zero means no object exists. It is
        /// also stamped into every decoded object so a consumer can tell which protocol object
        /// produced it.
        /// </summary>
        private IntPtr hPObj;

        #region //利用POBJBUF给改变大小的POBJ赋值,有一点问题，改变大小的OBJ用POBIBUF相应的结构,不该变大小的pobj,将POBJBUF强制转换
        private byte[] POBJBUF = new byte[POBJBUF_MAXLEN];//<--pObj 为最大大小的结构，用于创建POBJ
        /// <summary>
        /// Every RevPobj call passes this same array to the native receive, so each synchronous
        /// receive overwrites the bytes of the previous one.
        /// </summary>
        private byte[] pOBJbuf = new byte[POBJBUF_MAXLEN];//<--pObj  为最大大小的结构，用于接受POBJ数据，从子模块接受到控制台主机的数据
        #endregion

        #region  构造函数，资源初始化
        public Protocol() { }
        #endregion


       
        #region  私有方法
        /// <summary>
        /// Writes prodef.OBJCLASSNAME into the given array, followed by a zero terminator. The
        /// array must be longer than the name, or the terminator write throws
        /// IndexOutOfRangeException. For a three-character name, indexes 0-2 get the name and index
        /// 3 gets 0. In the 16-char arrays SendPobj passes, indexes 4-15 keep their default zero.
        /// </summary>
        private void FullObjName(char[] objNameArry)
        {
            int i=0;
            for (i = 0; i < prodef.OBJCLASSNAME.Length; i++)
            {
                objNameArry[i] = prodef.OBJCLASSNAME[i];
            }
            // After the loop, i equals the name length, so the terminator lands right after the
            // last copied character.
            objNameArry[i] = (char)0;
        }

        /// <summary>
        /// Target of the native callback. It returns before any decoding when nobody has
        /// subscribed, and it drops buffers that ConvertToCOBJ cannot map, so subscribers only ever
        /// receive recognised objects.
        /// </summary>
        private void CallBackRevFunction(IntPtr pPOBJBuf)
        {

            if (asynRevObjEvent == null) return;
           

            // A null result means the ptype/pcmd pair matched no case in ConvertToCOBJ.
            CPOBJ cpOBJ = ConvertToCOBJ(pPOBJBuf);
            if (cpOBJ != null)
            {
                asynRevObjEvent(cpOBJ);
            }

            
        }

        /// <summary>
        /// Copies the first len elements from src into dst, and both arrays must hold at least len
        /// elements. ConvertToCOBJ calls it with 10, matching the ten-element arrays the CPOBJ
        /// subclasses allocate.
        /// </summary>
        private void CopyArry(byte[] src,byte[] dst,int len)
        {
            for (int i = 0; i < len; i++)
            {
                dst[i] = src[i];
       
            }
        }

        /// <summary>
        /// Char version of the byte overload above, with the same length rule.
        /// </summary>
        private void CopyArry(char[] src, char[] dst, int len)
        {
            for (int i = 0; i < len; i++)
            {
                dst[i] = src[i];

            }
        }
        /// <summary>
        /// Decodes one received object in two passes. First it marshals only the POBJ header to
        /// learn ptype, pcmd and idx; then it marshals the same pointer again as the full structure
        /// that pair selects, which relies on that structure beginning with the header. Header
        /// types are tested in this order: ONEHEAD25, PWHEAD, PSHEAD, PMSHEAD, PINMSHEAD, PQMSHEAD,
        /// PSHEAD_SORCE. A known type with an unhandled pcmd falls past the later tests and ends in
        /// null, as does an unknown type.
        /// </summary>
        private CPOBJ ConvertToCOBJ(IntPtr pPOBJBuf)
        {

            // This first read only needs the common header fields; the payload is read in the
            // branch chosen below.
            POBJ pobj = (POBJ)Marshal.PtrToStructure(pPOBJBuf,typeof(POBJ));

          

            // ONEHEAD25 objects are decoded by type alone, whatever their pcmd.
            if (pobj.ptype == prodef.ONEHEAD25)
            {
                // The pointer is re-read from its start, so the ptype and pcmd copied from baseobj
                // come from the same bytes as the header pass above.
                PWCMD_ONEHEAD25_OBJ po25 = (PWCMD_ONEHEAD25_OBJ)Marshal.PtrToStructure(pPOBJBuf, typeof(PWCMD_ONEHEAD25_OBJ));

                CPWCMD_ONEHEAD25_OBJ cpo25 = new CPWCMD_ONEHEAD25_OBJ();
                cpo25.ptype = po25.baseobj.ptype;
                cpo25.pcmd = po25.baseobj.pcmd;
                cpo25.tid = po25.tid;
                cpo25.mtid = po25.mtid;
                cpo25.selmask = po25.selmask;
                // Array assignment copies the reference, so cpo25.sels becomes the marshaled array
                // itself and its preallocated ten-element array is discarded.
                cpo25.sels = po25.sels;
                cpo25.selscount = po25.selscount;
                // Each branch stamps the owning handle and the header's idx onto the result in the
                // same way.
                cpo25.hPObj = hPObj;
                cpo25.idx = pobj.idx;

                return cpo25;
            }




            #region /*处理无线表决器的子模块返回的命令*/
            // Objects with the PWHEAD type come in five layouts, told apart only by pcmd.
            if (pobj.ptype == prodef.PWHEAD)
            {
                // pcmd values repeat across headers: 49 is PWCMD_SORCE here but PSCMD_SET_NUMBER
                // under PSHEAD. That is why each switch sits inside its own ptype test.
                switch (pobj.pcmd)
                {
                    case prodef.PWCMD_SORCE:
                        {
                            PWCMD_SORCE_OBJ ps = (PWCMD_SORCE_OBJ)Marshal.PtrToStructure(pPOBJBuf, typeof(PWCMD_SORCE_OBJ));

                            CPWCMD_SORCE_OBJ cps = new CPWCMD_SORCE_OBJ();
                            cps.ptype = ps.baseobj.ptype;
                            cps.pcmd = ps.baseobj.pcmd;
                            cps.tid = ps.tid;
                            cps.fsorce = ps.fsorce;
                            cps.hPObj = hPObj;
                            cps.idx = pobj.idx;
                            return cps;
                        }
                    case prodef.PWCMD_SORCEMA6:
                        {
                            PWCMD_SORCEMA_OBJ ps = (PWCMD_SORCEMA_OBJ)Marshal.PtrToStructure(pPOBJBuf, typeof(PWCMD_SORCEMA_OBJ));

                            CPWCMD_SORCEMA_OBJ cps = new CPWCMD_SORCEMA_OBJ();
                            cps.ptype = ps.baseobj.ptype;
                            cps.pcmd = ps.baseobj.pcmd;
                            cps.tid = ps.tid;
                            // fsorce takes the marshaled array by reference and sorcecount is
                            // copied separately; the array is not trimmed to sorcecount.
                            cps.fsorce = ps.fsorce;
                            cps.sorcecount = ps.sorcecount;
                            cps.hPObj = hPObj;
                            cps.idx = pobj.idx;

                            return cps;
                        }
                        
                    case prodef.PWCMD_ElECTION:
                        {
                            PWCMD_ElECTION_OBJ pe = (PWCMD_ElECTION_OBJ)Marshal.PtrToStructure(pPOBJBuf, typeof(PWCMD_ElECTION_OBJ));

                            CPWCMD_ElECTION_OBJ cpe = new CPWCMD_ElECTION_OBJ();
                            cpe.ptype = pe.baseobj.ptype;
                            cpe.pcmd = pe.baseobj.pcmd;
                            cpe.tid = pe.tid;
                            // Unlike the score arrays, elections are copied element by element
                            // into the object's own ten-byte array, so the source must have at
                            // least 10 entries.
                            CopyArry(pe.elections, cpe.elections, 10);
                            cpe.electioncount = pe.electioncount;
                            cpe.hPObj = hPObj;
                            cpe.idx = pobj.idx;

                            return cpe;
                        }
                        
                    case prodef.PWCMD_VOTEON:
                        {

                            PWCMD_VOTEON_OBJ pe = (PWCMD_VOTEON_OBJ)Marshal.PtrToStructure(pPOBJBuf, typeof(PWCMD_VOTEON_OBJ));

                            CPWCMD_VOTEON_OBJ cpe = new CPWCMD_VOTEON_OBJ();
                            cpe.ptype = pe.baseobj.ptype;
                            cpe.pcmd = pe.baseobj.pcmd;
                            cpe.tid = pe.tid;
                            cpe.dataresult = pe.dataresult;
                            cpe.hPObj = hPObj;
                            cpe.idx = pobj.idx;

                            return cpe;
                        }
                    case prodef.PWCMD_SUDENT_DATA:
                        {

                            PWCMD_SUDENT_DATA_OBJ pe = (PWCMD_SUDENT_DATA_OBJ)Marshal.PtrToStructure(pPOBJBuf, typeof(PWCMD_SUDENT_DATA_OBJ));

                            CPWCMD_SUDENT_DATA_OBJ cpe = new CPWCMD_SUDENT_DATA_OBJ();
                            cpe.ptype = pe.baseobj.ptype;
                            cpe.pcmd = pe.baseobj.pcmd;
                            cpe.tid = pe.tid;
                            // Same element-wise copy of ten entries, here for the char array sels.
                            CopyArry(pe.sels, cpe.sels, 10);
                            cpe.selscount = pe.selscount;
                            cpe.hPObj = hPObj;
                            cpe.idx = pobj.idx;

                            return cpe;
                        }
                    default:
                        break;
                }
            }
            #endregion

            #region /*处理单表决器的子模块返回的命令*/
            // Objects with the PSHEAD type: set and get replies for the number and for the
            // frequency band.
            if (pobj.ptype == prodef.PSHEAD)
            {
                switch (pobj.pcmd)
                {
                    // Set and get replies share one layout, so both decode to
                    // CPSCMD_NUMBER_OBJ_SG. PSCMD_SET_NUMBER_SUCCESS also equals 49, so a success
                    // reply lands here as well.
                    case  prodef.PSCMD_SET_NUMBER:
                    case prodef.PSCMD_GET_NUMBER:

                        {
                            PSCMD_NUMBER_OBJ_SG pn = (PSCMD_NUMBER_OBJ_SG)Marshal.PtrToStructure(pPOBJBuf, typeof(PSCMD_NUMBER_OBJ_SG));
                            CPSCMD_NUMBER_OBJ_SG cpn = new CPSCMD_NUMBER_OBJ_SG();
                            cpn.ptype = pn.baseobj.ptype;
                            cpn.pcmd = pn.baseobj.pcmd;
                            cpn.tid = pn.tid;
                            cpn.hPObj = hPObj;
                            cpn.idx = pobj.idx;
                            return cpn;
                        }
                        
                    // Only frequencyBand is carried over, because this layout has no tid.
                    case prodef.PSCMD_SET_FREQUENCYBAND:
                    case prodef.PSCMD_GET_FREQUENCYBAND:
                        {
                            PSCMD_FREQUENCYBAND_SG ps = (PSCMD_FREQUENCYBAND_SG)Marshal.PtrToStructure(pPOBJBuf, typeof(PSCMD_FREQUENCYBAND_SG));
                            CPSCMD_FREQUENCYBAND_SG cps = new CPSCMD_FREQUENCYBAND_SG();
                            cps.ptype = ps.baseobj.ptype;
                            cps.pcmd = ps.baseobj.pcmd;
                            cps.frequencyBand = ps.frequencyBand;
                            cps.hPObj = hPObj;
                            cps.idx = pobj.idx;
                            return cps;
                        }
                    default:
                        break;
                }
            }

            #endregion


            #region /*处理磨砂头模块返回的命令*/
            if (pobj.ptype == prodef.PMSHEAD)
            {
                switch (pobj.pcmd)
                {
   
                    // The set-channel and get-channel cases decode the same way, with the value
                    // arriving in data.
                    case prodef.PMSCMD_SET_FREQUENCYBAND:
                        {
                            PMSCMD_FREQUENCYBAND_SG ps = (PMSCMD_FREQUENCYBAND_SG)Marshal.PtrToStructure(pPOBJBuf, typeof(PMSCMD_FREQUENCYBAND_SG));
                            CPMSCMD_FREQUENCYBAND_SG cps = new CPMSCMD_FREQUENCYBAND_SG();
                            cps.ptype = ps.baseobj.ptype;
                            cps.pcmd = ps.baseobj.pcmd;
                            cps.data = ps.data;
                            cps.hPObj = hPObj;
                            cps.idx = pobj.idx;
                            return cps;
                        }
                    case prodef.PMSCMD_GET_FREQUENCYBAND_SEND:
                        {
                            PMSCMD_FREQUENCYBAND_SG ps = (PMSCMD_FREQUENCYBAND_SG)Marshal.PtrToStructure(pPOBJBuf, typeof(PMSCMD_FREQUENCYBAND_SG));
                            CPMSCMD_FREQUENCYBAND_SG cps = new CPMSCMD_FREQUENCYBAND_SG();
                            cps.ptype = ps.baseobj.ptype;
                            cps.pcmd = ps.baseobj.pcmd;
                            cps.data = ps.data;
                            cps.hPObj = hPObj;
                            cps.idx = pobj.idx;
                            return cps;
                        }
                    default:
                        break;
                }
            }
            #endregion


            #region /*处理编辑器返回的命令*/
            // Editor objects: every handled command decodes to the same work-mode class.
            if (pobj.ptype == prodef.PINMSHEAD)
            {
                switch (pobj.pcmd)
                {
                    // These three commands, and PINMSCMD_EXIT_SET below, all decode into
                    // CPINMSCMD_WORK_MODE with one data value. PINMSCMD_SUCCESS shares the value
                    // 49 with PINMSCMD_IN_SET, so it is decoded here too.
                    case prodef.PINMSCMD_IN_SET:
                    case prodef.PINMSCMD_ENTER_DOWNDATA:
                    case prodef.PINMSCMD_OUT_DOWNDATA:
                          {
                              PINMSCMD_WORK_MODE psin = (PINMSCMD_WORK_MODE)Marshal.PtrToStructure(pPOBJBuf, typeof(PINMSCMD_WORK_MODE));
                              CPINMSCMD_WORK_MODE cpin = new CPINMSCMD_WORK_MODE();
                              cpin.ptype = psin.baseobj.ptype;
                              cpin.pcmd = psin.baseobj.pcmd;
                              cpin.data = psin.data;
                              cpin.hPObj = hPObj;
                              cpin.idx = pobj.idx;
                              return cpin;
                          }
                    case prodef.PINMSCMD_EXIT_SET:
                          {
                              PINMSCMD_WORK_MODE psin = (PINMSCMD_WORK_MODE)Marshal.PtrToStructure(pPOBJBuf, typeof(PINMSCMD_WORK_MODE));
                              CPINMSCMD_WORK_MODE cpin = new CPINMSCMD_WORK_MODE();
                              cpin.ptype = psin.baseobj.ptype;
                              cpin.pcmd = psin.baseobj.pcmd;
                              cpin.data = psin.data;
                              cpin.hPObj = hPObj;
                              cpin.idx = pobj.idx;
                              return cpin;
                          }
                    default:
                        break;
                }
            }
            #endregion

            #region /*处理模块状态的响应*/
            // Every PQMSHEAD object decodes as a state reply, whatever its pcmd.
            if (pobj.ptype == prodef.PQMSHEAD)
            {

                    PQMSCMD_STATE_OBJ pQ = (PQMSCMD_STATE_OBJ)Marshal.PtrToStructure(pPOBJBuf, typeof(PQMSCMD_STATE_OBJ));
                    CPQMSCMD_STATE_OBJ cQ = new CPQMSCMD_STATE_OBJ();
                    cQ.ptype = pQ.baseobj.ptype;
                    cQ.pcmd = pQ.baseobj.pcmd;
                    cQ.state = pQ.state;
                    cQ.data = pQ.data;

                    cQ.hPObj = hPObj;
                    cQ.idx = pobj.idx;
                    return cQ;
  
            }
            #endregion

            #region /*处理遥控器的命令*/
            // Every PSHEAD_SORCE object is read with the receive layout, whose nData field
            // replaces the min/max pair used when sending.
            if (pobj.ptype == prodef.PSHEAD_SORCE)
            {
                PSHEAD_SORCE_CMD_SETSORCERANG_REV ps = (PSHEAD_SORCE_CMD_SETSORCERANG_REV)Marshal.PtrToStructure(pPOBJBuf, typeof(PSHEAD_SORCE_CMD_SETSORCERANG_REV));
                CPSHEAD_SORCE_CMD_SETSORCERANG_REV cps = new CPSHEAD_SORCE_CMD_SETSORCERANG_REV();
                cps.ptype = ps.baseobj.ptype;
                cps.pcmd = ps.baseobj.pcmd;
                cps.tid = ps.tid;
                cps.nData = ps.nData;
                cps.hPObj = hPObj;
                cps.idx = pobj.idx;
                return cps;
            }
            #endregion

            // Reached by unknown types and by known types with an unhandled pcmd.
            return null;
        }

        #endregion


        #region 公有方法
        /// <summary>
        /// Returns whether the native side handed back a non-zero handle.
        /// </summary>
        public bool CreateProtocolObj(int nPort, int nBaud)
        {
            // The callback is registered before the native object is created, so the delegate
            // passed in is already held by the field.
            AsyRevCallBack += new AsynRevProtocolCllBack(CallBackRevFunction);
            // The same delegate serves asynchronous receive; SetRevMode chooses whether the native
            // side uses it.
            hPObj = Protocol_import.CreateProtocolObj(nPort, nBaud, AsyRevCallBack);
            if (hPObj != IntPtr.Zero)
                return true;
            return false;
        }

        /// <summary>
        /// Asynchronous mode (true) is refused locally, with no native call, until asynRevObjEvent
        /// has a subscriber, because CallBackRevFunction would discard everything. Switching to
        /// synchronous mode always reaches the native side.
        /// </summary>
        public bool SetRevMode(bool bAnsy)
        {
            if (bAnsy)
            {
                if (asynRevObjEvent == null)
                    return false;

                return Protocol_import.SetRevMode(hPObj, bAnsy);
            }
            else
                return Protocol_import.SetRevMode(hPObj, bAnsy);
        }

        /// <summary>
        /// Returns false without a native call when no handle exists.
        /// </summary>
        public bool IsRevAnsyMode()
        {
            if (hPObj == IntPtr.Zero) return false;
            return Protocol_import.IsRevAnsyMode(hPObj);
        }

        /// <summary>
        /// Does nothing when no handle was created.
        /// </summary>
        public void ReleaseProtocolObj()
        {
            if (hPObj != IntPtr.Zero)
                Protocol_import.ReleaseProtocolObj(hPObj);
        }

        /// <summary>
        /// Builds the wire form for a supported ptype/pcmd pair and sends it. Get requests and
        /// editor mode changes send only the POBJ header; set requests send a packed structure
        /// whose baseobj header is followed by the payload. In every branch, size is the marshaled
        /// size of the structure actually sent, the unmanaged buffer has that same size, and it is
        /// freed right after the native call returns.
        /// </summary>
        public bool SendPobj(CPOBJ pobj)
        {
            // Without a handle nothing is sent.
            if (hPObj == IntPtr.Zero) return false;
            
            // ptype is switched on first because pcmd values repeat across device families.
            switch (pobj.ptype)
            {
                case prodef.PINMSHEAD:

                    #region /*编辑器 工作模式*/
                    if (pobj.pcmd == prodef.PINMSCMD_IN_SET)
                    {
                        // Editor mode commands carry no payload, so the bare header is sent.
                        POBJ po = new POBJ();
                        po.size = Marshal.SizeOf(typeof(POBJ));
                        // FullObjName fills this new 16-char array with the class name and a
                        // terminator.
                        po.objClassName = new char[16];
                        this.FullObjName(po.objClassName);
                        po.ptype = pobj.ptype;
                        po.pcmd = pobj.pcmd;
                        IntPtr buf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(POBJ)));
                        // fDeleteOld is false because the freshly allocated buffer holds no
                        // earlier structure whose fields would need freeing.
                        Marshal.StructureToPtr(po, buf, false);
                        bool nret = Protocol_import.SendPobj(hPObj, buf);
                        Marshal.FreeHGlobal(buf);
                        // The native send result is returned after the buffer has already been
                        // freed.
                        return nret;
                    }
                    if (pobj.pcmd == prodef.PINMSCMD_EXIT_SET)
                    {
                        POBJ po = new POBJ();
                        po.size = Marshal.SizeOf(typeof(POBJ));
                        po.objClassName = new char[16];
                        this.FullObjName(po.objClassName);
                        po.ptype = pobj.ptype;
                        po.pcmd = pobj.pcmd;
                        IntPtr buf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(POBJ)));
                        Marshal.StructureToPtr(po, buf, false);
                        bool nret = Protocol_import.SendPobj(hPObj, buf);
                        Marshal.FreeHGlobal(buf);
                        return nret;
                    }
                    #endregion

                    // An editor pcmd other than enter or exit setup sends nothing and falls
                    // through to return false.
                    break;
                case prodef.PSHEAD:
                    #region /*单选器 的通道和号码*/
                    if (pobj.pcmd == prodef.PSCMD_SET_NUMBER)
                    {
                        // This cast requires callers to pass a CPSCMD_NUMBER_OBJ_SG for this
                        // command; a plain CPOBJ with the same pcmd throws InvalidCastException.
                        CPSCMD_NUMBER_OBJ_SG pn = (CPSCMD_NUMBER_OBJ_SG)pobj;


                        PSCMD_NUMBER_OBJ_SG po;
                        po = new PSCMD_NUMBER_OBJ_SG();

                        // size covers the whole packed structure, header plus tid, not just the
                        // header.
                        po.baseobj.size = Marshal.SizeOf(typeof(PSCMD_NUMBER_OBJ_SG));
                        po.baseobj.objClassName = new char[16];
                        this.FullObjName(po.baseobj.objClassName);
                        po.baseobj.ptype = pn.ptype;
                        po.baseobj.pcmd = pn.pcmd;
                        po.tid = pn.tid;

                        IntPtr buf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PSCMD_NUMBER_OBJ_SG)));
                        Marshal.StructureToPtr(po, buf, false);
                        bool nret = Protocol_import.SendPobj(hPObj, buf);
                        Marshal.FreeHGlobal(buf);
                        return nret;
                    }
                    // A get request needs no payload, so only the header is sent.
                    if (pobj.pcmd == prodef.PSCMD_GET_NUMBER)
                    {

                        POBJ po;
                        po = new POBJ();

                        po.size = Marshal.SizeOf(typeof(POBJ));
                        po.objClassName = new char[16];
                        this.FullObjName(po.objClassName);
                        po.ptype = pobj.ptype;
                        po.pcmd = pobj.pcmd;

                        IntPtr buf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(POBJ)));
                        Marshal.StructureToPtr(po, buf, false);
                        bool nret = Protocol_import.SendPobj(hPObj, buf);
                        Marshal.FreeHGlobal(buf);
                        return nret;
                    }
                    if (pobj.pcmd == prodef.PSCMD_SET_FREQUENCYBAND )
                    {
                        // Same cast rule: the caller must pass a CPSCMD_FREQUENCYBAND_SG.
                        CPSCMD_FREQUENCYBAND_SG pf = (CPSCMD_FREQUENCYBAND_SG)pobj;

                        PSCMD_FREQUENCYBAND_SG po;
                        po = new PSCMD_FREQUENCYBAND_SG();

                        po.baseobj.size = Marshal.SizeOf(typeof(PSCMD_FREQUENCYBAND_SG));
                        po.baseobj.objClassName = new char[16];
                        this.FullObjName(po.baseobj.objClassName);
                        po.baseobj.ptype = pf.ptype;
                        po.baseobj.pcmd = pf.pcmd;
                        po.frequencyBand = pf.frequencyBand;

                        IntPtr buf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PSCMD_FREQUENCYBAND_SG)));
                        Marshal.StructureToPtr(po, buf, false);
                        bool nret = Protocol_import.SendPobj(hPObj, buf);
                        Marshal.FreeHGlobal(buf);
                        return nret;
                    }
                    if (pobj.pcmd == prodef.PSCMD_GET_FREQUENCYBAND)
                    {

                        POBJ po;
                        po = new POBJ();

                        po.size = Marshal.SizeOf(typeof(POBJ));
                        po.objClassName = new char[16];
                        this.FullObjName(po.objClassName);
                        po.ptype = pobj.ptype;
                        po.pcmd = pobj.pcmd;

                        IntPtr buf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(POBJ)));
                        Marshal.StructureToPtr(po, buf, false);
                        bool nret = Protocol_import.SendPobj(hPObj, buf);
                        Marshal.FreeHGlobal(buf);
                        return nret;
                    }
                    #endregion
                    break;

                case prodef.PMSHEAD:
                    #region
                    /*磨砂头的通道*/
                    if (pobj.pcmd == prodef.PMSCMD_SET_FREQUENCYBAND)
                    {
                        // Same cast rule for CPMSCMD_FREQUENCYBAND_SG; the channel value travels
                        // in data.
                        CPMSCMD_FREQUENCYBAND_SG pf = (CPMSCMD_FREQUENCYBAND_SG)pobj;
                        
                        PMSCMD_FREQUENCYBAND_SG po;
                        po = new PMSCMD_FREQUENCYBAND_SG();

                        po.baseobj.size = Marshal.SizeOf(typeof(PMSCMD_FREQUENCYBAND_SG));
                        po.baseobj.objClassName = new char[16];
                        this.FullObjName(po.baseobj.objClassName);
                        po.baseobj.ptype = pf.ptype;
                        po.baseobj.pcmd = pf.pcmd;
                        po.data = pf.data;

                        IntPtr buf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PMSCMD_FREQUENCYBAND_SG)));
                        Marshal.StructureToPtr(po, buf, false);
                        bool nret = Protocol_import.SendPobj(hPObj, buf);
                        Marshal.FreeHGlobal(buf);
                        return nret;
                    }
                    if (pobj.pcmd == prodef.PMSCMD_GET_FREQUENCYBAND_SEND)
                    {

                        POBJ po;
                        po = new POBJ();

                        po.size = Marshal.SizeOf(typeof(POBJ));
                        po.objClassName = new char[16];
                        this.FullObjName(po.objClassName);
                        po.ptype = pobj.ptype;
                        po.pcmd = pobj.pcmd;

                        IntPtr buf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(POBJ)));
                        Marshal.StructureToPtr(po, buf, false);
                        bool nret = Protocol_import.SendPobj(hPObj, buf);
                        Marshal.FreeHGlobal(buf);
                        return nret;
                    }
                    #endregion
                    break;
                // The state request is sent as a bare header; the reply decodes to
                // CPQMSCMD_STATE_OBJ.
                case prodef.PQMSHEAD:

                    #region
                    //获得状态命令
                    if (pobj.pcmd == prodef.PQMSCMD_STATE)
                    {
                        POBJ po;
                        po = new POBJ();

                        po.size = Marshal.SizeOf(typeof(POBJ));
                        po.objClassName = new char[16];
                        this.FullObjName(po.objClassName);
                        po.ptype = pobj.ptype;
                        po.pcmd = pobj.pcmd;

                        IntPtr buf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(POBJ)));
                        Marshal.StructureToPtr(po, buf, false);
                        bool nret = Protocol_import.SendPobj(hPObj, buf);
                        Marshal.FreeHGlobal(buf);
                        return nret;
                    }
                    #endregion

                    break;
                case prodef.PSHEAD_SORCE:
                    #region prodef.PSHEAD_SORCE_CMD_SETSORCERANG
                    if (pobj.pcmd == prodef.PSHEAD_SORCE_CMD_SETSORCERANG)
                    {
                        // The caller must pass the SEND class. Its reply comes back through
                        // ConvertToCOBJ as CPSHEAD_SORCE_CMD_SETSORCERANG_REV, a different class.
                        CPSHEAD_SORCE_CMD_SETSORCERANG_SEND pss = (CPSHEAD_SORCE_CMD_SETSORCERANG_SEND)pobj;


                        PSHEAD_SORCE_CMD_SETSORCERANG_SEND po;
                        po = new PSHEAD_SORCE_CMD_SETSORCERANG_SEND();

                        po.baseobj.size = Marshal.SizeOf(typeof(PSHEAD_SORCE_CMD_SETSORCERANG_SEND));
                        po.baseobj.objClassName = new char[16];
                        this.FullObjName(po.baseobj.objClassName);
                        po.baseobj.ptype = pss.ptype;
                        po.baseobj.pcmd = pss.pcmd;
                        po.tid = pss.tid;
                        po.minSorce = pss.minSorce;
                        po.maxSorce = pss.maxSorce;

                        IntPtr buf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(PSHEAD_SORCE_CMD_SETSORCERANG_SEND)));
                        Marshal.StructureToPtr(po, buf, false);
                        bool nret = Protocol_import.SendPobj(hPObj, buf);
                        Marshal.FreeHGlobal(buf);

                        return nret;
                    }
                    #endregion
                    break;

                default:
                    break;
            }
            // Reached by any supported ptype whose pcmd matched no branch, and by unknown ptypes.
            return false;
        }

        /// <summary>
        /// Sends raw bytes through the native handle without building a POBJ, and without the
        /// handle check SendPobj makes.
        /// </summary>
        public bool SendBuf(byte[] pbuf, int buflen)
        {
            return Protocol_import.SendBuf(hPObj, pbuf, buflen);
        }
        /// <summary>
        /// Sends a buffer made of hexadecimal characters; buflen is passed through as given.
        /// </summary>
        public bool SendHexBuf(char[] phexcharbuf,int buflen)
        {
            return Protocol_import.SendHexStr(hPObj, phexcharbuf, buflen);
        }

        /// <summary>
        /// Synchronous receive: the native side writes into pOBJbuf and returns a pointer, or zero
        /// when nothing arrived within timeout. Callers must handle null either way, because
        /// ConvertToCOBJ also returns null for an unrecognised ptype/pcmd.
        /// </summary>
        public CPOBJ RevPobj(int timeout)
        {
            IntPtr pBuf=Protocol_import.RevPobj(hPObj, pOBJbuf, POBJBUF_MAXLEN, timeout);

            // A zero pointer becomes null without any decoding.
            if (pBuf != IntPtr.Zero)
                return this.ConvertToCOBJ(pBuf);
           
            return null;
        }


        /// <summary>
        /// Like the methods below, this forwards hPObj to the matching native command and returns
        /// its result unchanged.
        /// </summary>
        public bool StartRevData()
        {
            return Protocol_import.StartRevDatacmd(hPObj);    
        }

        public bool StopRevData()
        {
            return Protocol_import.StopRevDatacmd(hPObj);
        }

        public bool EnterDownData()
        {
            return Protocol_import.EnterDownData(hPObj);
        }
        public bool QuitDownData()
        {
            return Protocol_import.QuitDownData(hPObj);
        }
        /// <summary>
        /// tid and idx go to the native side unchanged.
        /// </summary>
        public bool DownDataOne(int tid,int idx)
        {
            return Protocol_import.DownDataOne(hPObj,tid,idx);
        }

        public bool DownDataAll(int tid)
        {
            return Protocol_import.DownDataAll(hPObj,tid);
        }


        #endregion
    }

    ///////////////////////////////////////////////

    public class CPOBJ
    {
        /// <summary>
        /// Set by the Protocol instance that decoded the object; SendPobj ignores it and uses its
        /// own handle.
        /// </summary>
        public IntPtr hPObj; //跟返回的PObj关联的协议对象
        /// <summary>
        /// ptype selects the device family and pcmd the command within it. idx is filled only on
        /// received objects, from their header.
        /// </summary>
        public int ptype;
        public int pcmd;
        public int idx;
        /// <summary>
        /// An alias for prodef.PWHEAD, the type of the PWHEAD replies.
        /// </summary>
        public enum PTYPE { OBJ_TYPE_QWYF200 = prodef.PWHEAD }//QW200 评分与CPW同头
    }

    /// <summary>
    /// Single-score reply; the enum member carries PWCMD_SORCE, the pcmd it is decoded from.
    /// </summary>
    public class CPWCMD_SORCE_OBJ : CPOBJ
    {
        public enum yfmcmd { YFM_CMD_ITEMSCORE = prodef.PWCMD_SORCE }
        public int tid;
        public float fsorce;
    }

    public class CPWCMD_VOTE_OBJ : CPOBJ
    {
        public int tid;
        public byte votecount;
        public byte[] votes=new byte[10];
    }

    public class CPWCMD_ElECTION_OBJ : CPOBJ
    {
        public int tid;
        public byte electioncount;
        /// <summary>
        /// Ten entries, matching the count ConvertToCOBJ copies with CopyArry.
        /// </summary>
        public byte[] elections=new byte[10];
    }

    public class CPWCMD_VOTEON_OBJ : CPOBJ
    {
        public int tid;
        public int dataresult;
    }

    public class CPWCMD_SUDENT_DATA_OBJ : CPOBJ
    {
        public int tid;
        public int selscount;
        /// <summary>
        /// Ten entries, filled element by element from the received structure.
        /// </summary>
        public char[] sels = new char[10];
    }

    public class CPSCMD_NUMBER_OBJ_SG : CPOBJ
    {
        public int tid;
    }

    public class CPSCMD_FREQUENCYBAND_SG : CPOBJ
    {
        public int frequencyBand;
    }

    /// <summary>
    /// Outgoing form of the score-range command; SendPobj copies tid, minSorce and maxSorce into
    /// the packed structure.
    /// </summary>
    public class CPSHEAD_SORCE_CMD_SETSORCERANG_SEND : CPOBJ
    {
        public int tid;
        public float maxSorce;
        public float minSorce;
    }

    /// <summary>
    /// Incoming form of the same header type, decoded for every PSHEAD_SORCE object.
    /// </summary>
    public class CPSHEAD_SORCE_CMD_SETSORCERANG_REV : CPOBJ
    {
        public int tid;
        public int nData;//实际分数范围
    }



    public class CPMSCMD_FREQUENCYBAND_SG : CPOBJ
    {
        public int data;
    }


    public class CPINMSCMD_WORK_MODE : CPOBJ
    {
        public int data;
    }


    public class CPQMSCMD_STATE_OBJ : CPOBJ
    {
        public int state;
        public int data;
    }


    public class CPWCMD_SORCEMA_OBJ : CPOBJ
    {
        public enum yfmcmd { YFM_CMD_SCORE = prodef.PWCMD_SORCEMA6 }
        public int tid;
        public int sorcecount;
        /// <summary>
        /// Preallocated, but ConvertToCOBJ replaces it with the marshaled array.
        /// </summary>
        public float[] fsorce=new float[10];
    }

    public class CPWCMD_ONEHEAD25_OBJ : CPOBJ
    {
        public int tid;
        public int mtid;
        public int selmask;
        public int selscount;
        /// <summary>
        /// Also replaced by reference during decoding, not copied into.
        /// </summary>
        public char[] sels = new char[10];
    }

}
