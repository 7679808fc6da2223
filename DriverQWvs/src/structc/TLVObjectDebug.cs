/*
 * Renders received TLV objects as multi-line text blocks for logs or test display, each framed by
 * a header with the caller's running index and a dashed footer. Overloads are chosen by the
 * argument's compile-time type, so an exam multi-select object held as its base type prints with
 * the plain multi-select layout and no question number.
 */
namespace DriverQWvs.structc
{
    public class TLVObjectDebug
    {
        //遥控信息
        public string Format(TLV_REMOTE_CONTROL_INFOExObj tlvobj, int idx)
        {
            // idx is only echoed in the header; nothing here counts or checks it.
            string str = string.Format("收到遥控信息:{0}-----------------------\r\n", idx);
            str += string.Format("终端sn:={0}\r\n请求号:={1}\r\n键值：={2}\r\n",
                tlvobj.DevID.sn,
                tlvobj.CtrlSeqNo,
                tlvobj.ctrlKey);

            str += "-----------------------------------\r\n";
            return str;
        }


        /*用于PC扫描控件测试的*/
        public string Format(int Devid, int CtrlSeqNo, int ctrlKey, int idx)
        {
            // Same layout as the remote-control overload but from plain integers, so it works
            // without a TLV object.
            string str = string.Format("收到遥控信息:{0}-----------------------\r\n", idx);
            str += string.Format("终端sn:={0}\r\n请求号:={1}\r\n键值：={2}\r\n",
                Devid,
                CtrlSeqNo,
                ctrlKey);

            str += "-----------------------------------\r\n";
            return str;
        }


        //投票单选
        public string Format(TLV_VOTE_SINGSELECT_VALUEExObj tlvobj, int idx)
        {
            string str = string.Format("投票(单选):{0}:---------------------------\r\n", idx);
            str += string.Format("SessionID:={0}\r\n", tlvobj.SessionID);
            str += string.Format("终端sn:={0}\r\n", tlvobj.DevID.sn);
            // KeyNull prints as "none" instead of 255.
            if (tlvobj.KeyValue == Keycode.KeyNull)
            {
                str += "按键值：无\r\n";
            }
            else
            {
                // Prints the numeric key value, e.g. 2, not the letter that Daan would give.
                str += string.Format("按键值:={0}\r\n", tlvobj.KeyValue);
            }
            str += "-------------------------------------------\r\n";
            return str;
        }
        //投票多选
        public string Format(TLV_MSRESULT_VALUEExObj tlvobj, int idx)
        {
            string str = string.Format("多选:{0}:---------------------------\r\n", idx);
            str += string.Format("SessionID:={0}\r\n", tlvobj.SessionID);
            str += string.Format("终端sn:={0}\r\n", tlvobj.DevID.sn);
            // KeyDownCount comes from the mask setter; a mask using only bits 11 to 15 has a
            // nonzero count, but the letter text is empty.
            if (tlvobj.KeyDownCount > 0)
            {
                str += "按键值:=";
                string na = Keycode.GetCodeText(tlvobj.KeyDownCodeMaskFlags);
                str += na;
                str += "\r\n";
            }
            else
            {
                str += "按键值:无\r\n";
            }
            str += "-------------------------------------------\r\n";
            return str;
        }
        //考试选择
        public string Format(TLV_TYPE_KSXUANZE_VALUEExObj tlvobj, int idx)
        {
            // Adds the question number line; otherwise it matches the multi-select layout.
            string str = string.Format("考试选择:{0}:---------------------------\r\n", idx);
            str += string.Format("SessionID:={0}\r\n", tlvobj.SessionID);
            str += string.Format("终端sn:={0}\r\n", tlvobj.DevID.sn);
            str += string.Format("题目序号:={0}\r\n", tlvobj.ItemPos);
            if (tlvobj.KeyDownCount > 0)
            {
                str += "按键值:=";
                string na = Keycode.GetCodeText(tlvobj.KeyDownCodeMaskFlags);
                str += na;
                str += "\r\n";
            }
            else
            {
                str += "按键值:无\r\n";
            }
            str += "-------------------------------------------\r\n";
            return str;
        }
        //投票评分
        public string Format(TLV_PFRESULT_VALUEExObj tlvobj, int idx)
        {
            string str = string.Format("数字填空(评分):{0}:---------------------------\r\n", idx);
            str += string.Format("SessionID:={0}\r\n", tlvobj.SessionID);
            str += string.Format("终端sn:={0}\r\n", tlvobj.DevID.sn);
            // The score prints as stored, without the times-1000 scaling used by KeyDownMask.
            str += string.Format("数值:={0}\r\n", tlvobj.score);
            str += "-------------------------------------------\r\n";
            return str;
        }
        //投票抢答
        public string Format(TLV_QIANGDA_VALUEExObj tlvobj, int idx)
        {
            string str = string.Format("抢答:{0}:---------------------------\r\n", idx);
            str += string.Format("SessionID:={0}\r\n", tlvobj.SessionID);
            str += string.Format("终端sn:={0}\r\n", tlvobj.DevID.sn);


            // PreKeyTime is printed in raw milliseconds.
            str += string.Format("抢答耗时值:={0}\r\n", tlvobj.PreKeyTime);

            str += "-------------------------------------------\r\n";
            return str;
        }
    }
}
