/*
 * Converts between terminal key codes, bit masks and letter answers. A key value v (1 for A, 2 for
 * B and so on) corresponds to bit v-1 of a mask and to index v-1 of a flag array; value 0 means no
 * key, and KeyNull (0xff) means nothing was pressed. The mask and flag helpers feed the
 * GetCodeText overloads, which render keys as letter strings such as "AC". GetKeyMasks and
 * KeysVisable work the other way, from the letters A to H.
 */
using System;

namespace DriverQWvs.structc
{
    //按键码
    
    public class Keycode
    {
        /// <summary>
        /// 0xff lies outside every lookup table here, so GetKeyMask returns 0 for it and the
        /// single-byte GetCodeText returns "?".
        /// </summary>
        public static readonly byte KeyNull = 0xff;
        public static readonly byte VK_A = 0x01;
        public static readonly byte VK_B = 0x02;
        public static readonly byte VK_C = 0x03;
        public static readonly byte VK_D = 0x04;
        public static readonly byte VK_E = 0x05;
        public static readonly byte VK_F = 0x06;
        public static readonly byte VK_G = 0x07;
        public static readonly byte VK_H = 0x08;
        /// <summary>
        /// Index is the key value and the entry is its bit position, always value minus one; entry
        /// 0 is never read because value 0 is rejected.
        /// </summary>
        private static readonly byte[] VK_BitFlagsPos = new byte[]
        {
            0, //0
            0, //1 VK_A = 0x01,
            1, //2 VK_B = 0x02,
            2, //3 VK_C = 0x03,
            3, //4 VK_D = 0x04,
            4, //5 = VK_E
            5, //6 = VK_F
            6, //7 = VK_G
            7, //8 = VK_H
            8,//9 = VK_I 
            9,//10 = VK_J
            10,//11 = VK_K
            11,//12 = VK_L
            12//13 = VK_M
        };

        /// <summary>
        /// 按键值转位掩码位置号
        /// 按键A=1,位掩码应该是0x0001或 Keycode.VK_BitFlagsPos[1]=0
        /// 按键H=8,位掩码应该是0x0080或 Keycode.VK_BitFlagsPos[8]=7
        /// </summary>
        /// <param name="vk"></param>
        /// <param name="BitflagsPos"></param>
        /// <returns></returns>
        public static bool GetBitMaskFlagsPos(byte vk, out int BitflagsPos)
        {
            // Accepts key values 1 to 13 only, e.g. vk 8 gives position 7, while vk 0, 14 or 0xff
            // give -1 and false.
            if (vk < VK_BitFlagsPos.Length && vk > 0)
            {
                BitflagsPos = VK_BitFlagsPos[vk];
                return true;
            }
            BitflagsPos = -1;
            return false;
        }

        //按位掩码值(32位) 转 ABDD字母组成掩码字典
        public static void GetKeyMaskFlagsArry(uint keydownmask,ref byte[] flagsArry)
        {
             
            // The array is cleared first so bits that are not set leave zeros; for mask 0x05 the
            // result begins 1,0,1,0.
            Array.Clear(flagsArry, 0, flagsArry.Length);
            uint _mask = 0x01;
            // Only the low 16 bits are read, and a shorter array stops the loop early instead of
            // overflowing.
            for (byte i = 0; i < 16 && i < flagsArry.Length; i++)
            {
                if ((keydownmask & _mask) != 0)
                    flagsArry[i] = 1;
                _mask <<= 1;
            }
        }
        //某字节(表示按键值) 转 ABDD字母组成掩码字典
        public static void GetKeyValueFlagsArry(byte vk, ref byte[] flagsArry)
        {
            // After clearing, at most one flag is set, e.g. vk 3 sets index 2; an invalid key
            // leaves the array all zeros.
            Array.Clear(flagsArry, 0, flagsArry.Length);
            int _pos;
            if(GetBitMaskFlagsPos(vk, out _pos))
            {
                // Guards against a position past the caller's array, since the position table
                // reaches 12.
                if (_pos >= 0 && _pos < flagsArry.Length)
                    flagsArry[_pos] = 1;
            }
        }
       

        //将某个键值字节转换为字母
        private static char[] KeyValueCharTable = new char[] { 'X', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K' };
        //单个键值字节转字母字符
        public static string GetCodeText(byte vkValue)
        {
            // The character table maps 0 to 'X' and 1 to 11 to 'A' to 'K', so key 3 gives "C" and
            // any value of 12 or more gives "?".
            if (vkValue < KeyValueCharTable.Length)
                return KeyValueCharTable[vkValue].ToString();
            return "?";
        }
        //多个键值字节按字母并在一起
        public static string GetCodeText(byte[] vkValueArry,int count)
        {
            string result = string.Empty;
            // Stops at whichever comes first, count or the array length, so an oversized count is
            // harmless; bytes [1,3,20] give "AC?".
            for (int i = 0; i < count && i < vkValueArry.Length;i++)
            {
                if(vkValueArry[i]< KeyValueCharTable.Length)
                     result += KeyValueCharTable[vkValueArry[i]];
                else
                    result += "?";
            }
            return result;
        }
        //按键点亮字典字母转换为输出字母字符
        private static char[] KeyMaskBitFlagsPosChar = new char[] { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K' };
        //按键点亮字典
        public static string GetCodeText(byte[] KeyDownCodeMaskFlags)
        {
            string result = string.Empty;
            // Only the first 11 flags can print, so flags at indexes 11 to 15 add no letter.
            for (int i = 0; i < KeyMaskBitFlagsPosChar.Length && i < KeyDownCodeMaskFlags.Length; i++)
            {
                if (KeyDownCodeMaskFlags[i] != 0)
                    result += KeyMaskBitFlagsPosChar[i];
            }
            return result;
        }
        /// <summary>
        /// 将32位掩码转换为按键输出字母
        /// </summary>
        /// <param name="KeyDownCodeMask">掩码</param>
        /// <returns></returns>
        public static string GetCodeText(uint KeyDownCodeMask)
        {
            uint _mask = 0x01;
            string result = string.Empty;
            // Reads bits 0 to 10 as A to K, e.g. mask 0x05 gives "AC" and 0x800 gives an empty
            // string.
            for (int i=0;i < KeyMaskBitFlagsPosChar.Length;i++)
            {
                if ((KeyDownCodeMask & _mask) != 0)
                    result += KeyMaskBitFlagsPosChar[i];
                _mask <<= 1;
            }
            return result;
        }



        //键值由 0-..到位值
        private static readonly uint[] KeyValueMask = new uint[] {
            0x0000, //0                     = 0
            0x0001, //A=1                   = (1<<0)
            0x0002, //B=2                   = (1<<1)
            0x0004, //C=4                   = (1<<2)   
            0x0008, //D=8                   = (1<<3)
            0x0010, //E=16                  = (1<<4)
            0x0020, //F=32                  = (1<<5)
            0x0040, //G=64
            0x0080, //H=128                 = (1<<7)
            0x0100, //9 I
            0x0200, //J
            0x0400  //K
        };
        //按键值转掩码值
        public static uint GetKeyMask(byte keyValue)
        {
            //有无按键
            if (keyValue < KeyValueMask.Length)
                return KeyValueMask[keyValue];
            // Any out-of-range value, including KeyNull, becomes the empty mask 0.
            return KeyValueMask[0];
        }

        //大于 65 = A, 72 = H
        public static uint GetKeyMasks(string keystr)
        {
            uint result = 0;
            int count = keystr.Length;
            // Only the first eight characters are read; letters outside A to H are skipped rather
            // than rejected, so "AxC" gives 0x05.
            for (int i = 0; i < count && i < 8; i++)
            {
                // 'A' maps to table index 1, giving bit 0x01, and 'H' maps to index 8, giving
                // 0x80.
                if (keystr[i] >= 'A' && keystr[i] <= 'H')
                    result |= KeyValueMask[Convert.ToInt32(keystr[i]) - Convert.ToInt32('A') + 1];
            }
            return result;
        }

        /// <summary>
        /// True only for a non-empty string whose first eight characters all lie in A to H;
        /// characters after the eighth are not examined.
        /// </summary>
        public static bool KeysVisable(string keystr)
        {
            if (string.IsNullOrEmpty(keystr))
                return false;
            int count = keystr.Length;
            for (int i = 0; i < count && i < 8; i++)
            {
                if(keystr[i]<'A' || keystr[i]>'H')
                    return false;
            }
            return true;
        }
    }

   


}
