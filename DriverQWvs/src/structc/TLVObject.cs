/*
 * Holds the decoded form of each TLV value a terminal reports. A shared base carries the device
 * ID, session, test flag, arrival time and parse result, and each subclass adds the fields of one
 * value type. Every subclass fixes its type tag through the base constructor, and the exam
 * subclasses overwrite that tag after inheriting from the vote classes. KeyDownMask and Daan give
 * a number and a text answer whose meaning depends on the subclass.
 */
using System;
using DriverQWvs.structc.TLVdef;
namespace DriverQWvs.structc
{
    //标签内容池页构建器
    public class TLVObjectPoolsGenerator
    {

    }
    //TLV值的抽象类
    public abstract class TLVObject
    {
        /// <summary>
        /// Starts false in every constructor and is switched to true only by SetPools; nothing here
        /// sets it back.
        /// </summary>
        private bool m_IsPools = false;
        /// <summary>
        /// Protected so the exam subclasses can replace the tag after the base constructor has set
        /// the vote tag.
        /// </summary>
        protected TLV_TYPE_DEFINE m_TLVtype;
        public uint DriverKey = 0;
        public YFDevIDEx DevID; 
        //统一字段
        public int SessionID;//会话类型
        public bool Istest = false;//是否为测试数据
        public int Arrivedtimestamp = 0;//标签达到时间戳
        public object PaserResultobj = null;//解析的结果
        public TLVObject(TLV_TYPE_DEFINE mTLVtype)
        {
            m_IsPools = false;
            m_TLVtype = mTLVtype;
        }
        public bool IsPools
        {
            get
            {
                return m_IsPools;
            }
        }
        //转池所有的发送过来的转换后的值都保存在池
        public void SetPools(TLVObjectPoolsGenerator pools)
        {
            m_IsPools = true;
        }
        //返回类型
        public TLV_TYPE_DEFINE TLVtype
        {
            get
            {
                return m_TLVtype;
            }
        }
        /// <summary>
        /// Subclasses give the result different meanings: a key bit mask, a raw key value, a score
        /// times 1000 or a device serial number.
        /// </summary>
        public abstract UInt32 KeyDownMask();
        public abstract string Daan();

    }
    //输入状态类型 终端内部计时开始,计时停止
    public class TLV_INFOSTATUS_VALUEExObj : TLVObject
    {
        public float volt = 0;//电源电压
        public Byte inputpower = 0;//输入电源类型：大于3.9v（=1）为USB供电，1-3.9v（=0）电池供电，小于1v（=2）未供电
        public Byte Rssi = 0;//信号强弱0-127 
        public UInt16 ItemPos = 0;//题目序号

        public TLV_INFOSTATUS_VALUEExObj()
            : base(TLV_TYPE_DEFINE.TLV_TYPE_INFOSTATUS)
        {

        }
        public override uint KeyDownMask()
        {
            throw new NotImplementedException();
        }
        public override string Daan()
        {
            throw new NotImplementedException();
        }
    }
    //接收到遥控信息
    public class TLV_REMOTE_CONTROL_INFOExObj : TLVObject
    {
        public Byte CtrlSeqNo;//遥控高8位值
        public Byte ctrlKey;//遥控器按键值
        public TLV_REMOTE_CONTROL_INFOExObj()
            : base(TLV_TYPE_DEFINE.TLV_TYPE_REMOTE_CONTROL_INFO)
        {

        }
        public override uint KeyDownMask()
        {
            // Returns the raw key value, not a bit mask: key 3 gives 3, whereas GetKeyMask(3)
            // would give 0x04.
            return ctrlKey;
        }
        public override string Daan()
        {
            return ctrlKey.ToString();
        }
    }
    //接收到的计时变化
    public class TLV_JS_VALUEExObj : TLVObject
    {
        public UInt16 duration;//计时时长(ms)
        public TLV_JS_VALUEExObj()
            : base(TLV_TYPE_DEFINE.TLV_TYPE_JS_CHANGE)
        {

        }
        public override uint KeyDownMask()
        {
              throw new NotImplementedException("终端计时值改变,没有掩码");
            
        }
        public override string Daan()
        {
            return duration.ToString();
        }
    }
    //投票-选择结果
    public class TLV_VOTE_SINGSELECT_VALUEExObj : TLVObject
    {
        public Byte KeyValue;//按键值,如果是KeyNull,则说明没有按键

        public TLV_VOTE_SINGSELECT_VALUEExObj()
            : base(TLV_TYPE_DEFINE.TLV_TYPE_VOTE_SINGSELECT)
        {

        }
        public override uint KeyDownMask()
        {
           // KeyNull and any value above 11 yield mask 0, so "no key" and "unknown key" look the
           // same here.
           return  Keycode.GetKeyMask(KeyValue);
        }
        public override string Daan()
        {
             // No key gives an empty answer; otherwise key 2 gives "B", and values from 12 to 254
             // give "?".
             if(KeyValue == Keycode.KeyNull)
                    return string.Empty;
            return Keycode.GetCodeText(KeyValue);
        }
    }
    //投票-多选
    public class TLV_MSRESULT_VALUEExObj : TLVObject
    {
        private uint m_KeyDownCodeMask = 0;//多键盘键值掩码
        private byte m_KeyDownCount = 0;//多键盘键值个数 
        /// <summary>
        /// Sized for 32 flags, but the mask setter fills only the first 16.
        /// </summary>
        private byte[] m_KeyDownCodeMaskFlags = new byte[32];//多键盘键值掩码的标志数组

        public TLV_MSRESULT_VALUEExObj()
            : base(TLV_TYPE_DEFINE.TLV_TYPE_MSRESULT)
        {

        }

        //[0]对应A键,依次到.. 的按键,KeyDownCount变量保存按键个数
        public uint MultiSelValuesMask
        {
            // Setting the mask rebuilds the flags and the count from scratch; mask 0x0B sets flags
            // 0, 1 and 3, count 3, and Daan then gives "ABD".
            set
            {
                m_KeyDownCount = 0;
                Array.Clear(m_KeyDownCodeMaskFlags, 0, m_KeyDownCodeMaskFlags.Length);
                m_KeyDownCodeMask = value;
                uint _mask = 0x01;
                // Bits 16 to 31 are kept in the stored mask but are not counted or flagged.
                for (byte i = 0; i < 16; i++)
                {
                    if ((m_KeyDownCodeMask & _mask) != 0)
                    {
                        m_KeyDownCodeMaskFlags[i] = 1;
                        m_KeyDownCount++;
                    }
                    _mask <<= 1;
                }
            }
            get
            {
                return m_KeyDownCodeMask;
            }
        }

        //按键的个数
        public byte KeyDownCount
        {
            get
            {
                return m_KeyDownCount;
            }
        }

        //按钮说按下的键值
        public byte[] KeyDownCodeMaskFlags
        {
            // Returns the internal array itself, so writing into it changes what Daan and the
            // debug formatter print.
            get
            {
                return m_KeyDownCodeMaskFlags;
            }
        }

        public override uint KeyDownMask()
        {
            return m_KeyDownCodeMask;
        }

        public override string Daan()
        {
            return Keycode.GetCodeText(m_KeyDownCodeMaskFlags);
        }
    }
    //投票-评分
    public class TLV_PFRESULT_VALUEExObj : TLVObject
    {
        public float score;//分值
        public TLV_PFRESULT_VALUEExObj()
            : base(TLV_TYPE_DEFINE.TLV_TYPE_PFRESULT)
        {

        }
        public override uint KeyDownMask()
        {
            // Scales to thousandths, e.g. 2.5 gives 2500; Convert.ToUInt32 rounds to the nearest
            // whole number and throws OverflowException for a negative score.
            return Convert.ToUInt32(score * 1000);
        }

        public override string Daan()
        {
            string str = this.score.ToString();
            return str;
        }
    }
    //投票-抢答
    public class TLV_QIANGDA_VALUEExObj : TLVObject
    {
        public UInt16 PreKeyTime;//预抢键时间(从次按键到抢答命令到达的时长，单位ms)
        public TLV_QIANGDA_VALUEExObj()
            : base(TLV_TYPE_DEFINE.TLV_TYPE_QIANGDA)
        {

        }
        public override uint KeyDownMask()
        {
            // The mask slot carries the answering device's serial number instead of a key.
            return this.DevID.sn;
        }
        public override string Daan()
        {
            throw new NotImplementedException();
        }
    }
    /********************考试类型对象*********************/
    //考试-单选
    public class TLV_TYPE_KSXUANJU_VALUEExObj : TLV_VOTE_SINGSELECT_VALUEExObj
    {
        private UInt16 ItemPos;//题目序号
        /// <summary>
        /// The base vote constructor runs first and sets the single-select tag, which this line
        /// then overwrites with the exam tag.
        /// </summary>
        public TLV_TYPE_KSXUANJU_VALUEExObj()
        {
            this.m_TLVtype = TLV_TYPE_DEFINE.TLV_TYPE_KSXUANJU;
        }
    }
    //考试-多选
    public class TLV_TYPE_KSXUANZE_VALUEExObj : TLV_MSRESULT_VALUEExObj
    {
        public UInt16 ItemPos;//题目序号
        public TLV_TYPE_KSXUANZE_VALUEExObj()
        {
            this.m_TLVtype = TLV_TYPE_DEFINE.TLV_TYPE_KSXUANZE;
        }
    }
    //考试-评分
    public class TLV_TYPE_KSPF_VALUEExObj : TLV_PFRESULT_VALUEExObj
    {
        public UInt16 ItemPos;//题目序号
        public TLV_TYPE_KSPF_VALUEExObj()
        {
            this.m_TLVtype = TLV_TYPE_DEFINE.TLV_TYPE_KSPF;
        }
    }




    //应答未用到的EX结构
    public class RegisterBodyInfo
    {
        /// <summary>
        /// Fields default to empty strings rather than null.
        /// </summary>
        public string FeatureCode = string.Empty;//设备特征码
        public string SoftVer = string.Empty;//固件版本
        public string DevName = string.Empty;//设备类型
    }
}
